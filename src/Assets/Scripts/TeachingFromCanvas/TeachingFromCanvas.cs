/*
 * Runs the tutorial panel. OnShowing caches the skin root, sends CSLogic_GetSelectRoleStart, loads
 * assets through AddData, opens the chapter chosen in Init and registers the reply handlers that
 * OnClosing removes again. Each chapter is a step sequence driven by the shared StepVal: a tap on
 * the chapter's Mask calls its PlanClick function, which shows what the current step needs and
 * moves StepVal on. Chapter1's last steps send CSLogic_GetTeachingGoods and CSLogic_TeacherEnd.
 * ExitClick closes the panel and brings back the main and tech canvases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public partial class TeachingFromCanvas : PanelBase {

    /// <summary>
    /// Set in Init and resolved by StarOpenTeacher: the values 1 to 4 select Chapter1, Chapter4,
    /// Chapter5 and Chapter7.
    /// </summary>
    private int ChapterValue;

    /// <summary>
    /// The panel's skin transform, set in OnShowing; every chapter path such as Chapter1/MsgPlan is
    /// looked up under it.
    /// </summary>
    private Transform Main;

    private Transform Tips;

    /// <summary>
    /// Current tutorial step, shared by all chapters. It is reset to 0 when a chapter starts,
    /// advanced by the PlanClick functions and ClosePalne_Close, and raised to 7 by SkipClick1.
    /// </summary>
    private int StepVal = 0;

    /// <summary>
    /// Set by AddData to the marker point under SystemHint/Yes, lowered by 5 on y.
    /// </summary>
    private Vector3 post_hand;

    public int IsGetGood;

    public bool WinOrDis;

    public bool IsOneMatch = false;

    public bool IsOneNewRoomMatch = false;

    public bool IsShowYueKe = false;

    public bool IsGet = true;

    /// <summary>
    /// These lists are filled by AddData from Resources. In the 36-entry lists, index k holds file
    /// k+1.
    /// </summary>
    private List<Sprite> UserNoLight = new List<Sprite>();

    private List<Sprite> UserLight = new List<Sprite>();

    private List<Sprite> UserPlayerImg = new List<Sprite>();

    private List<Sprite> RoleCardImg = new List<Sprite>();

    private List<GameObject> DynamicHeadPortrait = new List<GameObject>();

    private List<Sprite> UserHeadImg = new List<Sprite>();

    private List<Sprite> UserImgColor = new List<Sprite>();

    private List<Sprite> UserOutCardColor = new List<Sprite>();

    private List<Sprite> UserOutCardColor_kuang = new List<Sprite>();

    private List<Sprite> OutCardName = new List<Sprite>();

    private List<Sprite> OutCardColor = new List<Sprite>();

    /// <summary>
    /// Chapter1's final step destroys the live objects in this list and then clears it.
    /// </summary>
    private List<GameObject> PlayerOutCard_obj = new List<GameObject>();

    /// <summary>
    /// Holds the five slot transforms Card1 to Card5, filled by AddData.
    /// </summary>
    private List<Transform> CardPosition = new List<Transform>();

    private List<Sprite> CardNameImage = new List<Sprite>();

    private List<GameObject> MessageList = new List<GameObject>();

    private float outCardFixSize = 0.85f;

    private float myselfCardFixSize = 0.9f;

    private float myselfCardDistance = 40.5f;

    private int lastBall;

    private int currentBall;

    private float MoveHeigth;

    private GameObject RedFlag;

    private GameObject BlueFlag;

    /// <summary>
    /// Fixed positions in three rows per side at y 212, 24 and -165. Across the Impose, Two and
    /// Three groups, x moves from -638.5 to -685.5 on the left and from 454 to 492.5 on the right.
    /// </summary>
    private Vector3 PosImposeAreaLeftPlayer1 = new Vector3(-638.5f, 212f, 0f);

    private Vector3 PosImposeAreaLeftPlayer2 = new Vector3(-638.5f, 24f, 0f);

    private Vector3 PosImposeAreaLeftPlayer3 = new Vector3(-638.5f, -165f, 0f);

    private Vector3 PosTwoAreaLeftPlayer1 = new Vector3(-662.5f, 212f, 0f);

    private Vector3 PosTwoAreaLeftPlayer2 = new Vector3(-662.5f, 24f, 0f);

    private Vector3 PosTwoAreaLeftPlayer3 = new Vector3(-662.5f, -165f, 0f);

    private Vector3 PosThreeAreaLeftPlayer1 = new Vector3(-685.5f, 212f, 0f);

    private Vector3 PosThreeAreaLeftPlayer2 = new Vector3(-685.5f, 24f, 0f);

    private Vector3 PosThreeAreaLeftPlayer3 = new Vector3(-685.5f, -165f, 0f);

    private Vector3 PosImposeAreaRightPlayer1 = new Vector3(454f, 212f, 0f);

    private Vector3 PosImposeAreaRightPlayer2 = new Vector3(454f, 24f, 0f);

    private Vector3 PosImposeAreaRightPlayer3 = new Vector3(454f, -165f, 0f);

    private Vector3 PosTwoAreaRightPlayer1 = new Vector3(474f, 212f, 0f);

    private Vector3 PosTwoAreaRightPlayer2 = new Vector3(474f, 24f, 0f);

    private Vector3 PosTwoAreaRightPlayer3 = new Vector3(474f, -165f, 0f);

    private Vector3 PosThreeAreaRightPlayer1 = new Vector3(492.5f, 212f, 0f);

    private Vector3 PosThreeAreaRightPlayer2 = new Vector3(492.5f, 24f, 0f);

    private Vector3 PosThreeAreaRightPlayer3 = new Vector3(492.5f, -165f, 0f);

    private Vector2 CardFlagPos = new Vector2(48f, -113f);

    // Initialize panel.
    public override void Init(params object[] args)
    {
        // args[0] must be the Data instance and args[1] an int. The casts throw for other types,
        // and indexing throws when fewer than two arguments are passed.
        base.Init(args);
        skinPath = "TeachingFromCanvas";
        layer = PanelLayer.Layer1;
        Root.data = (Data)args[0];
        ChapterValue = (int)args[1];
    }

    public override void OnShowing()
    {
        base.OnShowing();
        Main = skin.transform;
        // Tips is found by name among active objects. Its Trumpet child stays hidden until
        // ExitClick shows it again.
        Tips = GameObject.Find("Tips").transform;
        Tips.Find("Trumpet").gameObject.SetActive(false);
        ProtocolBytes tempot = new ProtocolBytes();
        tempot.AddString("CSLogic_GetSelectRoleStart");
        tempot.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(tempot);
        RedFlag = Resources.Load<GameObject>("CardFlag/RedFlag");
        BlueFlag = Resources.Load<GameObject>("CardFlag/BlueFlag");
        // AddData has to run before StarOpenTeacher, because the Chapter1 dialogue reads
        // UserNoLight[25] and PlanClick1 fills the Skip hand animation step.
        AddData();
        StarOpenTeacher(ChapterValue);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Getcurrency", Back_Currency);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Getprop", ShopPropBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetRole", Back_Role);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Chapters", Back_Chapter);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetTeachingGoods", GetTeachingGoods);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_ReturnRoomInfo", BackDataGotoGameLayout);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetTeacherExperience", GetTeacherExpBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetTeachingHaveReceive", GoodsReceiveBack);
        WaitResponController.GetInstance().Hidden();
    }

    /// <summary>
    /// Removes exactly the handlers registered in OnShowing, so the closed panel stops receiving
    /// these replies.
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Getcurrency", Back_Currency);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Getprop", ShopPropBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetRole", Back_Role);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Chapters", Back_Chapter);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetTeachingGoods", GetTeachingGoods);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_ReturnRoomInfo", BackDataGotoGameLayout);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetTeacherExperience", GetTeacherExpBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetTeachingHaveReceive", GoodsReceiveBack);
    }

    /// <summary>
    /// Maps the menu value to a chapter, each starting from step 0: 1 opens Chapter1, 2 Chapter4, 3
    /// Chapter5 and 4 Chapter7. Any other value only logs an error.
    /// </summary>
    public void StarOpenTeacher(int Val)
    {
        switch (Val)
        {
            case 1:
                StepVal = 0;
                StartOpenChapter1();
                break;
            case 2:
                StepVal = 0;
                StartOpenChapter4();
                break;
            case 3:
                StepVal = 0;
                StartOpenChapter5();
                break;
            case 4:
                StepVal = 0;
                StartOpenChapter7();
                break;
            default:
                Debug.LogError("玩家打开教学传入值为错的+++");
                break;
        }
    }

    public void StartOpenChapter1()
    {
        GameObject Chapter1 = Main.Find("Chapter1").gameObject;
        Transform Message1 = Main.Find("Chapter1/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter1/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter1/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter1/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter1/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter1/MsgPlan/OtherRole").GetComponent<Image>();
        Chapter1.gameObject.SetActive(true);
        Transform Mask = Chapter1.transform.Find("MsgPlan/Mask");
        Mask.gameObject.SetActive(true);
        // A Button is added when the Mask has none, so the click wiring below has a component to
        // attach to.
        if (Mask.GetComponent<Button>() == null)
        {
            Mask.gameObject.AddComponent<Button>();
        }
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick1(Chapter1, Message1, text1, Img1, Message2, text2, Img2);
        });
        // Called once directly so step 0's plot text appears without waiting for a tap, which
        // leaves StepVal at 1.
        PlanClick1(Chapter1, Message1, text1, Img1, Message2, text2, Img2);
        Button SkipMask = Chapter1.transform.Find("Skip").GetComponent<Button>();
        SkipMask.gameObject.SetActive(true);
        SkipMask.onClick.RemoveAllListeners();
        SkipMask.onClick.AddListener(() =>
        {
            SkipClick1();
        });
    }

    /// <summary>
    /// Shows the Chapter1 dialogue for the current StepVal and advances it, once per Mask tap.
    /// Steps 0 to 5 change text and images, and step 6 hands over to the main canvas. Step 7
    /// requests goods when TeachingChapterVal is 0 and otherwise recurses straight into step 8,
    /// which reports the chapter ended and clears the card objects.
    /// </summary>
    public void PlanClick1(GameObject Chapter1, Transform Message1, Text text1, Image Img1, Transform Message2, Text text2, Image Img2)
    {
        switch (StepVal)
        {
            case 0:
                Text plot = Chapter1.transform.Find("MsgPlan/PlotText").GetComponent<Text>();
                plot.gameObject.SetActive(true);
                plot.text = "机缘巧合,时空扭转,各路篮球明星回到了年少时代。他们汇集街头，逐鹿群雄，一时间战火纷飞，硝烟弥漫。";
                StepVal = StepVal + 1;
                break;
            case 1:
                Chapter1.transform.Find("MsgPlan/PlotText").GetComponent<Text>().gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：欢迎来到全明星街篮。我的绰号是“邮差”，在团队里司职大前锋。接下来就由我来带你进入游戏，体会全明星街篮的魅力。";
                Img2.sprite = UserNoLight[25];
                StepVal = StepVal + 1;
                break;
            case 2:
                text2.text = "邮差：为了能够充分地享受游戏的乐趣，你需要对规则有一定的了解。接下来我们会对游戏进行详细的讲解，希望你能静心学习。";
                Img2.sprite = UserNoLight[25];
                StepVal = StepVal + 1;
                break;
            case 3:
                text2.text = "<color=#bb0000>邮差：当然，也可以点击右上方的“跳过”按钮，一键跳过所在章节的教程，并获得该章的所有奖励</color>。";
                Img2.sprite = UserNoLight[25];
                StepVal = StepVal + 1;
                break;
            case 4:
                // Starts the coroutine by name on the Skip transform; case 5 stops it by the same
                // name, so the two strings must match.
                StartCoroutine("BigAndSmall5_2", Chapter1.transform.Find("Skip"));
                StepVal = StepVal + 1;
                break;
            case 5:
                StopCoroutine("BigAndSmall5_2");
                Chapter1.transform.Find("Skip").gameObject.SetActive(true);
                text2.text = "邮差：如果有不清楚的地方，还可打开主界面的“教程”按钮，进行反复学习。";
                Img2.sprite = UserNoLight[25];
                StepVal = StepVal + 1;
                break;
            case 6:
                // Reuses an existing MainCanvas clone or opens one. It then puts a hand marker on
                // b_Teaching that is destroyed on the first click and hides this panel. StepVal is
                // not advanced in this case.
                if (Main.parent.Find("MainCanvas(Clone)") != null)
                {
                    Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
                }
                else
                {
                    PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
                }
                Transform Canvas = Main.parent.Find("MainCanvas(Clone)");
                Transform handTecObj = Canvas.Find("b_Teaching");
                GameObject hand5_2 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject handObj = GameObject.Instantiate(hand5_2);
                handObj.transform.SetParent(handTecObj, false);
                StartCoroutine("HandUpAndDown6_1", handObj);
                handObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                handTecObj.GetComponent<Button>().onClick.RemoveListener(() => GoToGoToMain("b_Teaching"));
                handTecObj.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Destroy(handObj);
                });
                handTecObj.GetComponent<Button>().onClick.AddListener(() => OpenTech());
                GoToGoToMain("b_Teaching");
                Main.gameObject.SetActive(false);
                StartCoroutine("CloseCanvasBtn1", "TechFromCanvas");
                break;
            case 7:
                StepVal = StepVal + 1;
                // When TeachingChapterVal is non-zero, StepVal is already 8, so the recursive call
                // runs case 8 immediately.
                if (Root.data.MyUser.TeachingChapterVal == 0)
                {
                    ProtocolBytes tempot = new ProtocolBytes();
                    tempot.AddString("CSLogic_GetTeachingGoods");
                    tempot.AddInt(Root.data.MyUser.ID);
                    tempot.AddInt(1);
                    tempot.AddInt(12);
                    NetMgr.srvConn.Send(tempot);
                }
                else
                {
                    PlanClick1(Chapter1, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;
            case 8:
                ProtocolBytes temp = new ProtocolBytes();
                temp.AddString("CSLogic_TeacherEnd");
                temp.AddInt(Root.data.MyUser.ID);
                temp.AddInt(1);
                NetMgr.srvConn.Send(temp);
                Transform Mask = Chapter1.transform.Find("MsgPlan/Mask");
                // Clearing the Mask listeners means later taps no longer reach this method, and
                // StepVal stays at 8.
                Mask.GetComponent<Button>().onClick.RemoveAllListeners();
                foreach (var item in PlayerOutCard_obj)
                {
                    if (item != null)
                    {
                        Destroy(item);
                    }
                }
                PlayerOutCard_obj.Clear();
                Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");
                if (MySelfCard != null)
                {
                    // Children are destroyed from the last index down, so removing one does not
                    // shift the indices still to visit.
                    for (int i = MySelfCard.childCount - 1; i >= 0; i--)
                    {
                        DestroyImmediate(MySelfCard.GetChild(i).gameObject);
                    }
                }
                break;
            default:
                Debug.LogError("单击出错，玩家教学单击出错！");
                break;
        }
        // A click sound plays after every step, including the error case, when a Root object
        // exists.
        GameObject rootObj = GameObject.Find("Root");

        if (rootObj != null)
        {
            Music musicTrans = rootObj.GetComponent<Music>();
            musicTrans.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Stops every coroutine on this panel, including the animations started by name, before
    /// closing. It then shows or opens MainCanvas and TechFromCanvas and restores the Trumpet
    /// hidden in OnShowing.
    /// </summary>
    public void ExitClick()
    {
        StopAllCoroutines();
        Close();
        if (Main.parent.transform.Find("MainCanvas(Clone)") != null)
        {
            Main.parent.transform.Find("MainCanvas(Clone)").gameObject.SetActive(true);
        }
        else
        {
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
        }
        if (Main.parent.transform.Find("TechFromCanvas(Clone)") != null)
        {
            Main.parent.transform.Find("TechFromCanvas(Clone)").gameObject.SetActive(true);
        }
        else
        {
            PanelMgr.instance.OpenPanel<TechFromCanvas>("TechFromCanvas", Root.data);
        }
        Tips.Find("Trumpet").gameObject.SetActive(true);
    }

    /// <summary>
    /// Jumps to step 7 unless StepVal is already past it, sets the skip message, then runs
    /// PlanClick1. That call sends the goods request at step 7, or ends the chapter at step 8.
    /// Cases 7 and 8 leave text2 untouched, so the skip message stays on screen.
    /// </summary>
    public void SkipClick1()
    {
        if(StepVal < 7)
        {
            StepVal = 7;
        }
        GameObject Chapter1 = Main.Find("Chapter1").gameObject;
        Transform Message1 = Main.Find("Chapter1/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter1/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter1/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter1/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter1/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter1/MsgPlan/OtherRole").GetComponent<Image>();
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(true);
        Img2.gameObject.SetActive(true);
        text2.text = "邮差：当然，如果你已经清楚游戏规则，可点击屏幕上方的“跳过”按钮，可一键跳过所有教程，立即获得所有奖励。";
        Img2.sprite = UserNoLight[25];
        PlanClick1(Chapter1, Message1, text1, Img1, Message2, text2, Img2);
    }

    #region Function

    /// <summary>
    /// Fades UserImage in over about two seconds. Alpha starts at 0 and rises by 0.1 every 0.2 s
    /// for i from 0 to 9, so the last value set is 0.9.
    /// </summary>
    private IEnumerator ShowImage1()
    {
        Main.Find("Chapter1/MsgPlan/UserImage").gameObject.SetActive(true);
        Main.Find("Chapter1/MsgPlan/UserImage").GetComponent<Image>().sprite = UserNoLight[3];
        Main.Find("Chapter1/MsgPlan/UserImage").GetComponent<Image>().color = new Color(1, 1, 1, 0);
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.2f);
            Main.Find("Chapter1/MsgPlan/UserImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.1f * i);
        }
        StopCoroutine("ShowImage1");
    }

    #endregion

    #region 教学场二

    /// <summary>
    /// Sets up Chapter2 the same way StartOpenChapter1 sets up Chapter1, except that InitGamePanel2
    /// runs first. The Skip button is wired here but not activated.
    /// </summary>
    public void StartOpenChapter2()
    {
        InitGamePanel2();
        GameObject Chapter2 = Main.Find("Chapter2").gameObject;
        Transform Message1 = Main.Find("Chapter2/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter2/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter2/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter2/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter2/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter2/MsgPlan/OtherRole").GetComponent<Image>();
        Chapter2.gameObject.SetActive(true);
        Transform Mask = Chapter2.transform.Find("MsgPlan/Mask");
        Mask.gameObject.SetActive(true);
        if (Mask.GetComponent<Button>() == null)
        {
            Mask.gameObject.AddComponent<Button>();
        }
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick2(Chapter2, Message1, text1, Img1, Message2, text2, Img2);
        });
        PlanClick2(Chapter2, Message1, text1, Img1, Message2, text2, Img2);
        Button SkipMask = Chapter2.transform.Find("Skip").GetComponent<Button>();
        SkipMask.onClick.RemoveAllListeners();
        SkipMask.onClick.AddListener(() =>
        {
            SkipClick2();
        });
    }

    #endregion
}
