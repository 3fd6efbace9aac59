/*
 * Builds the in-game table panel each time it is shown. It picks the background, active air wall
 * line and effects from the room type, and caches the child transforms, buttons, texts and sliders
 * of the skin into fields that the other parts of GameLayout use. It wires every click handler,
 * and creates the turn and game-over timers in a stopped state. It then asks the server for the
 * starting panel data and registers handlers for the room, skill, chat, statistics and account
 * messages the server pushes during the match.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    public override void OnShowing()
    {
        // Runs the PanelBase showing logic first; everything below works from skin's transform.
        base.OnShowing();
        // All and Main hold the same transform; lookups through either start from the skin root.
        Transform All = skin.transform;
        Main = skin.transform;
        //设置主动技能按钮上的图片
        LoadSkillStateIcon();
        //如果房间的类型为“熊战争”
        if (data.matcRoom.RoomType == 1)
        {
            //获取“熊战争”场景的背景
            Sprite image = Resources.Load<Sprite>("Image/BackuGrondImage/1");
            //为背景赋值
            Main.Find("Background").GetComponent<Image>().sprite = image;
        }
        //如果房间的类型为“死火山”
        if (data.matcRoom.RoomType == 2)
        {
            //获取“死火山”场景的背景
            Sprite image = Resources.Load<Sprite>("Image/BackuGrondImage/2");
            //为背景赋值
            Main.Find("Background").GetComponent<Image>().sprite = image;
        }
        //如果房间的类型为“荒原”
        else if(data.matcRoom.RoomType == 3)
        {
            //获取“荒原”场景的背景
            Sprite image = Resources.Load<Sprite>("Image/BackuGrondImage/3");
            //为背景赋值
            Main.Find("Background").GetComponent<Image>().sprite = image;
        }
        else if (data.matcRoom.RoomType == 4)
        {
            // Room type 4 reuses the first background image and is the only type that also gets
            // the player breathing effect.
            Sprite image = Resources.Load<Sprite>("Image/BackuGrondImage/1");
            Main.Find("Background").GetComponent<Image>().sprite = image;
            //根据玩家的信息添加他的呼吸特效
            AddNewPlayerBuff();
        }
        //根据房间类型开启对应的空气墙
        if (data.matcRoom.RoomType < 1 || data.matcRoom.RoomType > 3)
        {
            // Any room type outside 1 to 3 falls back to the first air wall. For example, type 4
            // or 0 activates "line1".
            Main.Find("line" + 1).gameObject.SetActive(true);
        }
        else
        {
            // Types 1 to 3 map straight to a child name, so type 2 activates "line2".
            Main.Find("line" + data.matcRoom.RoomType).gameObject.SetActive(true);
        }
        // Midle is cached here because the hint, card, score and record lookups further down
        // search under it.
        Midle = Main.Find("Midle").GetComponent<Transform>();
        CallBall = Main.Find("SkillContent/CallBall").GetComponent<Button>();
        CallBall.onClick.AddListener(CallBall_Click);
        Chat = Main.Find("Chat").GetComponent<Button>();
        // CantTalk 0 shows the chat button and 1 hides it. Any other value leaves it in whatever
        // state the skin already has.
        if (data.matcRoom.CantTalk == 0)
            Chat.gameObject.SetActive(true);
        else if (data.matcRoom.CantTalk == 1)
            Chat.gameObject.SetActive(false);
        // The chat listener is attached even when the button is hidden, so showing the button
        // later makes it work without rewiring.
        Chat.onClick.AddListener(OpenAndCloseChatPlanel);
        // These are the parts of the chat channel dropdown: the Select button with its label, and
        // the Candidate list holding the World and Room options.
        Candidate = Main.Find("ChatObj/DropDownList/Candidate").GetComponent<Transform>();
        SelectBtn = Main.Find("ChatObj/DropDownList/Select").GetComponent<Button>();
        WorldBtn = Main.Find("ChatObj/DropDownList/Candidate/World").GetComponent<Button>();
        RoomBtn = Main.Find("ChatObj/DropDownList/Candidate/Room").GetComponent<Button>();
        SelectTxt = Main.Find("ChatObj/DropDownList/Select/Text").GetComponent<Text>();
        WorldTxt = Main.Find("ChatObj/DropDownList/Candidate/World/Text").GetComponent<Text>();
        RoomTxt = Main.Find("ChatObj/DropDownList/Candidate/Room/Text").GetComponent<Text>();

        Menu = All.Find("Menu").GetComponent<Button>();
        Menu.onClick.AddListener(Menu_Click);

        //设置结算界面的“关闭”按钮回调函数
        CurrentSettlementData = Main.Find("Settlement").gameObject;
        // The Close button and the Mask behind the settlement view both run CloseSettlement, so a
        // click outside the window also dismisses it.
        Main.Find("Settlement/Close").GetComponent<Button>().onClick.AddListener(CloseSettlement);
        Main.Find("Settlement/Mask").GetComponent<Button>().onClick.AddListener(CloseSettlement);

        Skill = All.Find("Skill").GetComponent<Button>();
        Skill.onClick.AddListener(Skill_Click);
        // The four skill buttons and Guanlan are only cached here. This method attaches no click
        // handler to them.
        SkillClick1 = Main.Find("SkillContent/Skill1").GetComponent<Button>();

        SkillClick2 = Main.Find("SkillContent/Skill2").GetComponent<Button>();


        SkillClick3 = Main.Find("SkillContent/Skill3").GetComponent<Button>();

        SkillClick4 = Main.Find("SkillContent/Skill4").GetComponent<Button>();

        Guanlan = Main.Find("SkillContent/Guanlan").GetComponent<Button>();

        // Two sprite states each for the active and passive skill icons, loaded once so the icons
        // can be swapped without reloading.
        zhudongjineng = Resources.Load<Sprite>("Skill/zhudongjineng");
        zhudongjineng2 = Resources.Load<Sprite>("Skill/zhudongjineng2");
        beidong = Resources.Load<Sprite>("Skill/beidong");
        beidong2 = Resources.Load<Sprite>("Skill/beidong2");

        // The red and blue flag prefabs are kept as loaded assets so copies can be created from
        // them later.
        RedFlag = Resources.Load<GameObject>("CardFlag/RedFlag");
        BlueFlag = Resources.Load<GameObject>("CardFlag/BlueFlag");
        //重置房间聊天记录（避免玩家没有从房间退出场景而导致的BUG）
        Root.instance.ClearRoomChat();
        MenuClick = Main.Find("MenuClick").GetComponent<Image>();
        SkillClick = Main.Find("SkillClick").GetComponent<Image>();

        //桌子上剩余的牌
        CardNumber = Midle.transform.Find("CardNumber").transform.Find("Number").transform.GetComponent<Text>();
        //系统提示文本根，用于渐隐渐现动画
        SystemHint = Midle.transform.Find("SystemHint").transform;
        // The system hint starts hidden, and its CanvasGroup is kept so the hint can fade in and
        // out through alpha.
        SystemHint.gameObject.SetActive(false);
        SystemHintGroup = SystemHint.GetComponent<CanvasGroup>();
        //不能出牌的原因的默认界面根节点
        UnavailableCardHint = Midle.transform.Find("UnavailableCardHint").transform;
        // The "cannot play this card" hint starts hidden until a play is rejected.
        UnavailableCardHint.gameObject.SetActive(false);
        //出牌记录默认状态设定为滑动到最下方
        Midle.Find("RecordCard").GetComponent<Button>().onClick.AddListener(ShowOutCardRevord);
        // A vertical normalized position of 0 is the bottom of a ScrollRect. Setting both the rect
        // and its scrollbar opens the play record at the newest entries.
        Main.Find("OutCardRecord/OutCardConter").GetComponent<ScrollRect>().verticalNormalizedPosition = 0;
        Main.Find("OutCardRecord/OutCardConter").GetComponent<ScrollRect>().verticalScrollbar.value = 0;
        Midle.Find("GetScore").GetComponent<Button>().onClick.AddListener(GetCurrentSettlementData);
        Midle.Find("StartRotating").GetComponent<Button>().onClick.AddListener(StartRotating);
        Main.Find("OutCardRecord/Close").GetComponent<Button>().onClick.AddListener(CloseOutCardRevord);
        // As with the settlement view, the record's Close and Mask both run CloseOutCardRevord.
        Main.Find("OutCardRecord/Mask").GetComponent<Button>().onClick.AddListener(CloseOutCardRevord);
        //规则设置回调
        Midle.Find("Rule").GetComponent<Button>().onClick.AddListener(ShowRuleRevord);
        Main.Find("RuleCard/Close").GetComponent<Button>().onClick.AddListener(CloseRule);
        RuleCard = Main.Find("RuleCard");

        // The rule view's mask also closes it, matching the Close button wired just above.
        RuleCardMask = RuleCard.Find("Mask").GetComponent<Button>();
        RuleCardMask.onClick.AddListener(CloseRule);

       // hexin, kapai and qita are the tab buttons of the rule view. hexintxt, kapaitxt and
       // qitatxt are the text roots that their handlers work with.
       hexin = Main.Find("RuleCard/hexin").GetComponent<Button>();
        hexin.onClick.AddListener(HexinBtn);

      kapai= Main.Find("RuleCard/kapai").GetComponent<Button>();
        kapai.onClick.AddListener(KapaiBtn);

      qita =Main.Find("RuleCard/qita").GetComponent<Button>();
        qita.onClick.AddListener(QitaBtn);

       hexintxt = Main.Find("RuleCard/hexintxt");


        kapaitxt = Main.Find("RuleCard/kapaitxt");

       qitatxt = Main.Find("RuleCard/qitatxt");

        ShowOutHandCard = Midle.transform.Find("ShowOutHandCard").transform;
        // The area that shows another player's played hand starts hidden.
        ShowOutHandCard.gameObject.SetActive(false);
        ShowMessage = Midle.transform.Find("ShowMessage/ShowMessage").GetComponent<Text>();
        MySelfCard = Midle.transform.Find("MySelfCard").transform;
        OtherSelfCard = Midle.transform.Find("OtherSelfCard").transform;
        DisCard = Main.transform.Find("Midle/DisCard");

        // Home and visiting team score labels, both found under Midle/Score.
        MyTeam = Main.Find("Midle").Find("Score").Find("HomeTeamScore").GetComponent<Text>();
        OtherTeam = Main.Find("Midle").Find("Score").Find("VisitingTeamScore").GetComponent<Text>();
        UserInformation = Main.Find("UserInformation");
        GameOver = Main.Find("GameOver");

        // The button on the game-over screen opens the settlement view.
        GameOver.Find("Midle/Button").GetComponent<Button>().onClick.AddListener(OpenSettlementCanvas);


        // Background must end up with a Button that has no visual transition and no listeners
        // added through AddListener. A Button is added only when none exists, so repeated showings
        // never stack duplicate components.
        if (Main.Find("Background").gameObject.GetComponent<Button>() == null)
        {
            Main.Find("Background").gameObject.AddComponent<Button>().transition = Selectable.Transition.None;
            Main.Find("Background").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        else
        {
            Main.Find("Background").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        }

        // A due time and period of -1 (Timeout.Infinite) create each timer stopped, so no callback
        // fires until Change starts it. Once started, the callbacks run on thread-pool threads
        // with this panel as their state.
        Time_time1 = new Timer(new TimerCallback(Time_Call_1), this, -1, -1);
        Time_time2 = new Timer(new TimerCallback(Time_Call_2), this, -1, -1);
        Time_time3 = new Timer(new TimerCallback(Time_Call_3), this, -1, -1);
        Time_time4 = new Timer(new TimerCallback(Time_Call_4), this, -1, -1);
        Time_time5 = new Timer(new TimerCallback(Time_Call_5), this, -1, -1);
        Time_time6 = new Timer(new TimerCallback(Time_Call_6), this, -1, -1);
        GameOverTime = new Timer(new TimerCallback(Time_Call_Gameover), this, -1, -1);
        // This timer has a period of 1, but its due time of -1 still keeps it from firing until
        // Change is called.
        CallBallButtonTime= new Timer(new TimerCallback(CallBallButton), this, -1, 1);
        // Each of the six seats has its own turn progress bar. All of them start hidden.
        slider1 = Main.Find("Player1").Find("TimeProgressBar").GetComponent<Slider>();
        slider1.gameObject.SetActive(false);

        slider2 = Main.Find("Player2").Find("TimeProgressBar").GetComponent<Slider>();
        slider2.gameObject.SetActive(false);
        slider3 = Main.Find("Player3").Find("TimeProgressBar").GetComponent<Slider>();
        slider3.gameObject.SetActive(false);
        slider4 = Main.Find("Player4").Find("TimeProgressBar").GetComponent<Slider>();
        slider4.gameObject.SetActive(false);
        slider5 = Main.Find("Player5").Find("TimeProgressBar").GetComponent<Slider>();
        slider5.gameObject.SetActive(false);
        slider6 = Main.Find("Player6").Find("TimeProgressBar").GetComponent<Slider>();
        slider6.gameObject.SetActive(false);

        //开始显示界面为玩家信息和技能，以及聊天等信息的初始化
        //获取聊天信息

        AddData();

        // Background music only plays when a Root object is in the scene. Track 1 is requested
        // from its Music component.
        if (GameObject.Find("Root") != null)
        {
            GameObject g = GameObject.Find("Root");
            Music m = g.GetComponent<Music>();
            m.PlayBackGroundMusic(1);
        }

        // GameObject.Find only returns active objects, so an active object named Tips must exist
        // here, or the Trumpet lookup throws.
        Tips = GameObject.Find("Tips").transform;
        trumpet = Tips.Find("Trumpet").GetComponent<Button>();

        //获取开始时玩家的详细信息
        ProtocolBytes protocol = new ProtocolBytes();
        // The request is the protocol name followed by the user ID. Its reply arrives as
        // "SCRoom_StartGamePanel" and is handled by ShowStartPanel.
        protocol.AddString("CSRoom_StartGamePanel");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        // Each listener binds a server protocol name to a handler on this panel, and msgDist calls
        // it when a message with that name arrives.
        NetMgr.srvConn.msgDist.AddListener("SCRoom_StartGamePanel", ShowStartPanel);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_StartRoomPlayerInfo", RoleInfoBack);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_GetRoomInfo", GetRoomInfo);

        //获取玩家角色扑克
        NetMgr.srvConn.msgDist.AddListener("SCRoom_Roleontra", GetDefaultState);

        //获取到发出来的第一张牌
        NetMgr.srvConn.msgDist.AddListener("SCRoom_CardData", ReceiveCard);

        //重新发牌剩余的牌的数量
        NetMgr.srvConn.msgDist.AddListener("SCRoom_CardNumber", ShowCardNumber);
        //重新获取牌数据
        NetMgr.srvConn.msgDist.AddListener("SCRoom_ReGetCardDataBack", ReShowPlayerCardData);
        //系统信息提示
        NetMgr.srvConn.msgDist.AddListener("SCRoom_Prompt", Prompt);
        //接受其他玩家弃牌的消息
        NetMgr.srvConn.msgDist.AddListener("SCRoom_OutCard", OtherUserOutCard);
        //接受其他玩家使用技能的消息
        NetMgr.srvConn.msgDist.AddListener("SCRoom_OutCardSkill", OtherUserSkillOutCard);
        //指挥者标记(做头家）
        NetMgr.srvConn.msgDist.AddListener("SCRoom_Mark", ChangeMakerState);
        // Results of this player's own normal plays, score and hit-rate changes, ball possession
        // and the discard selection steps all come back through the handlers below.
        NetMgr.srvConn.msgDist.AddListener("SCRoom_OutCardNormal", OutCardIsSuccess);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_OutCardNormalName", OutCardNameIsSuccess);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_Score", ChangeScore);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_Hitrate", ChangeHitrate);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_Ball", ChangeHoldBall);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_Regin", ChangeRegin);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_QuitOutCard", QuitPrompt);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_Discard", Discard);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_DiscardSelectIn", DiscardSelectIn);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_InDiscard", DiscardSelectIn_);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_DiscardSelectPa", DiscardSelectPa);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_PassBallTip", Prompt_one);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_FakeAation", TakeBackCard);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_BallByOperator", HoldBallOutCard);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_DiscardSucess", DIscardIsSuccess);

        //显示"头家""第一圈""第二圈""第三圈"等信息
        NetMgr.srvConn.msgDist.AddListener("SCRoom_RoomStage", ShowRoomState);
        //射门后信息反馈
        NetMgr.srvConn.msgDist.AddListener("SCRoom_Shoot", ShootHitback);
        //判定牌
        NetMgr.srvConn.msgDist.AddListener("SCRoom_DetermineCard", ShowDetermineCard);
        // The final game result drives the game-over panel. The GameOver button wired above then
        // leads to the settlement view.
        NetMgr.srvConn.msgDist.AddListener("SCRoom_GameResult", GameOverPanel);
        //死球后的信息反馈
        NetMgr.srvConn.msgDist.AddListener("SCRoom_DieProtocol", DieBallReadTime);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SecondTip", ReturnUserSecondInfo);
        //游戏系统提示
        NetMgr.srvConn.msgDist.AddListener("SCRoom_ParaPrompt", UserParaPrompt);
        //召回提示
        NetMgr.srvConn.msgDist.AddListener("SCRoom_CallBallTip", UserCallBallPrompt);
        //接受单人技能使用成功的消息
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SkillIsSuccess", SkillUesIsSuccess);
        //接受出牌技能使用成功的消息
        NetMgr.srvConn.msgDist.AddListener("SCRoom_OutCardSkillIsSuccess", OutCardSkillUesIsSuccess);
        //游戏中系统提示
        NetMgr.srvConn.msgDist.AddListener("SCRoom_ParaPromptMore", PromptManyPeople);
        //在发牌完成后重新获取出牌记录
        NetMgr.srvConn.msgDist.AddListener("SCRoom_CardRecords", ReceiveOutCardRecord);
        //获取声音
        NetMgr.srvConn.msgDist.AddListener("SCRoom_RoomSound", ReceiveSound);
        // This shows the trusteeship state the server returns for players.
        NetMgr.srvConn.msgDist.AddListener("SCRoom_ReturnPlayerTrusteeship", ShowTrusteeship);
        //添加好友时获取到申请信息
        NetMgr.srvConn.msgDist.AddListener("SCLogic_AddFriendApply", BackAddFriend);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_CloseDiscardBox", CloseDiscardBox);
        //不出时弃牌的消息反馈（与SCRoom_InDiscard一样）
        NetMgr.srvConn.msgDist.AddListener("SCRoom_BuShuDiscard", BUSHU_DisCard_Collocation);
        // Each skill's server result has its own handler. Shen Su has two: one for use and one for
        // cancellation.
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SkillTy", TIANYAN); NetMgr.srvConn.msgDist.AddListener("SCRoom_SkillJingXiang", JINGXIANG); NetMgr.srvConn.msgDist.AddListener("SCRoom_SkillBuShu", BUSHU);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SkillDuXin", DuXinBack);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SkillShenSu", SHENSU); NetMgr.srvConn.msgDist.AddListener("SCRoom_SkillShenSuCanel", SHENSUBack);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_ZiBeiHuoZiFu", ZiBeiHuoZiFuUseSuccess);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_StateBuf", FengJinShenZhuChangHuanSuccess);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_ParaCardData", DUXIN_FANHUI);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_IsTalk", NotTalk);
        // Imitated cards go through the same ReceiveCard handler as dealt cards, so both are shown
        // the same way.
        NetMgr.srvConn.msgDist.AddListener("SCRoom_ImitateCard", ReceiveCard);
        //游戏统计数据
        NetMgr.srvConn.msgDist.AddListener("SCRoom_GameCurrentStatisticData", ReceiveCurrentSettlementData);
        // Account messages from the logic server (user info, currency lock, role selection and
        // role availability) are also handled while the match runs.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetUserInfo", MsgSCLogic_GetUserInfo);
        //货币锁定状态
        NetMgr.srvConn.msgDist.AddListener("SCLogic_CurrencyLock", UserLockState);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_StartRotate", StartRotate);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_GameStatisticData", ShowSettlementData);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_RoleAvailableBack", GetRoleAvailable);
        // Records the start of the "Game" level in Umeng analytics.
        Umeng.GA.StartLevel("Game");
    }
}
