/*
 * Holds the control references, timers, sprite lists, layout constants and match data of a
 * game-layer panel derived from PanelBase, and sets the panel up in Init. Init runs the base
 * initialisation, then sets the skin path to "GameLayout" and the layer to PanelLayer.Layer1, and
 * takes the panel's Data from the first argument. The class is partial, and this part only
 * declares state plus Init. Every List and Dictionary field starts as an empty instance, while
 * control, Timer and array fields have no initializer here.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏层面板
/// </summary>

public partial class GameLayout : PanelBase
{
    #region 控件
    private Transform Tips;
    private Button Skill;
    private Button CallBall;
    private Button Chat;
    private Button Menu;
    private Button Settlement;
    private Button trumpet;
    public Image MenuClick;
    public Image SkillClick;
    public Button SkillClick1;
    public Button SkillClick2;
    public Button SkillClick3;
    public Button SkillClick4;

    public Button Guanlan;
    private Sprite zhudongjineng;
    private Sprite zhudongjineng2;
    private Sprite beidong;
    private Sprite beidong2;
    private GameObject skilllight;

    private Transform Midle;
    private Text CardNumber;

    private Transform SystemHint;
    private CanvasGroup SystemHintGroup;
    private Transform UnavailableCardHint;
    private Transform ShowOutHandCard;
    private Text ShowMessage;

    private Transform MySelfCard;
    private Transform OtherSelfCard;
    private Transform DisCard;

    private Transform GameOver;
    private GameObject CurrentSettlementData;

    private Transform Main;

    /// <summary>
    /// Six matching sets exist, numbered 1 to 6: a float TimeN, a Timer Time_timeN and a float list
    /// TimeNList declared further down.
    /// </summary>
    private float Time1;
    private Timer Time_time1;

    private float Time2;
    private Timer Time_time2;

    private float Time3;
    private Timer Time_time3;

    private float Time4;
    private Timer Time_time4;

    private float Time5;
    private Timer Time_time5;

    private float Time6;
    private Timer Time_time6;

    /// <summary>
    /// Unlike the six numbered sets, the game-over and call-ball pairs hold int values, and their
    /// lists TimeGameOverList and CallBallButtonList are int lists too.
    /// </summary>
    private int GameOverTimeVal;
    private Timer GameOverTime;

    private int CallBallButtonShowVal;
    private Timer CallBallButtonTime;

    private Slider slider1;
    private Slider slider2;
    private Slider slider3;
    private Slider slider4;
    private Slider slider5;
    private Slider slider6;

    private Text MyTeam;
    private Text OtherTeam;


    private Transform UserInformation;

    private float MoveHeigth;
    private float MoveDown;

    /// <summary>
    /// Neither array has an initializer, so both stay null until something assigns them.
    /// </summary>
    private RoomUserInfo[] Team1;
    private RoomUserInfo[] Team2;

    /// <summary>
    /// Each of these lists is created at construction, so code can add to it without a null check
    /// even before Init runs.
    /// </summary>
    private List<float> Time1List = new List<float>();
    private List<float> Time2List = new List<float>();
    private List<float> Time3List = new List<float>();
    private List<float> Time4List = new List<float>();
    private List<float> Time5List = new List<float>();
    private List<float> Time6List = new List<float>();
    private List<int> TimeGameOverList = new List<int>();
    private List<int> CallBallButtonList = new List<int>();
    private List<Sprite> VIPMin = new List<Sprite>();
    private List<Sprite> VIPMax = new List<Sprite>();

    private List<Transform> CardPosition = new List<Transform>();
    private List<GameObject> PlayerOutCard_obj = new List<GameObject>();
    private List<Vector3> PlayerPosition = new List<Vector3>();
    private List<Sprite> RoleCardImg = new List<Sprite>();
    private List<GameObject> DynamicHeadPortrait = new List<GameObject>();
    private List<Sprite> UserPng = new List<Sprite>();
    private List<Sprite> UserImgColor = new List<Sprite>();
    private List<Sprite> YesLightRoleCardImg = new List<Sprite>();
    private List<Sprite> NoLightRoleCardImg = new List<Sprite>();
    private List<Sprite> UserOutCardColor = new List<Sprite>();
    private List<Sprite> UserOutCardColor_kuang = new List<Sprite>();
    private List<Sprite> OutCardName = new List<Sprite>();
    private List<Sprite> OutCardColor = new List<Sprite>();

    private List<CardClass> DiscardList_self = new List<CardClass>();

    private Transform Candidate;
    private Button SelectBtn;
    private Button WorldBtn;
    private Button RoomBtn;

    private GameTime gameTime;

    private Text SelectTxt;
    private Text WorldTxt;
    private Text RoomTxt;

    private List<string> OutCardRecordList = new List<string>();

    private Transform RuleCard;
    private Button RuleCardMask;
    private Button hexin;
    private Button kapai;
    private Button qita;
    private Transform hexintxt;
    private Transform kapaitxt;
    private Transform qitatxt;
    private List<Sprite> CardNameImage = new List<Sprite>();
    private List<Sprite> GuanLanImage = new List<Sprite>();


    private float ClearMySelfCardTimer = 0.2f;

    /// <summary>
    /// 自己出牌时卡牌缩小的倍数
    /// </summary>
    private float outCardFixSize = 0.85f;
    /// <summary>
    /// 玩家手牌缩小比例
    /// </summary>
    private float myselfCardFixSize = 0.9f;
    /// <summary>
    /// 玩家手牌间隔
    /// </summary>
    private float myselfCardDistance = 40.5f;

    /// <summary>
    /// 玩家手牌间隔 太多牌2
    /// </summary>
    private float myselfCardDistance2 = 12f;
    /// <summary>
    /// 箭头
    /// </summary>
    private Vector2 CardFlagPos = new Vector2(48, -113);


    private int otherCardCount;
    private int myCardCount;
    private int lastBall;
    private int currentBall;
    #endregion


    private Transform chooseOtherFlag;
    private Transform roomNews;
    private Transform worldNews;
    private Button chatMask;
    #region 数据
    /// <summary>
    /// The fresh Data instance is only a default, because Init overwrites this field with args[0];
    /// the default survives only if Init is never called.
    /// </summary>
    private Data data = new Data();
    private int MyPosition;
    private bool isServe;
    private GameObject RedFlag;
    private GameObject BlueFlag;
    private int overtimeCount;
    private bool isShensu;
    private bool bDiscardSelectPa;
    private int GAMESTATE;

    #endregion

    #region 协议缓存
    /// <summary>
    /// Starts as an empty ProtocolBase rather than null, so reading it before any assignment does
    /// not throw.
    /// </summary>
    private ProtocolBase settlementProto = new ProtocolBase();
    #endregion
    private int nXiaoHao;

    /// <summary>
    /// Both dictionaries start empty and are keyed by string; userStateDic maps each key to its own
    /// list of ints.
    /// </summary>
    private Dictionary<string, List<int>> userStateDic = new Dictionary<string, List<int>>();
    private Dictionary<string, Sprite> SkillStateIcon = new Dictionary<string, Sprite>();

    public override void Init(params object[] args)
    {
        // The base initialisation runs first, and the three assignments come after it, so
        // skinPath, layer and data hold the values set here when Init returns, whatever base.Init
        // assigned to them.
        base.Init(args);
        skinPath = "GameLayout";
        layer = PanelLayer.Layer1;
        // args must hold at least one element and args[0] must convert to Data; an empty array
        // throws IndexOutOfRangeException and an argument of another type throws
        // InvalidCastException, leaving data as it was.
        data = (Data)args[0];      
    }
}
