/*
 * Drives the main hub screen: on show it finds dozens of controls by fixed child paths, wires
 * their click handlers, sends a batch of server requests tagged with the user ID, and registers
 * handlers for the server replies, which OnClosing removes again. Player state lives in the shared
 * Root.data.MyUser object; reply handlers write into it and then repaint labels, avatar, badges
 * and the tint of the four room-entry buttons. Those buttons are first tinted white or gray by
 * level, and later checks on role counts, daily game counts, diamonds and account lock can only
 * turn them gray. Entry buttons repeat the same gate checks before sending a matching request or
 * opening another panel, and result codes in the replies pick which panel or prompt follows. A
 * slide-out chat panel with world and room tabs sends and receives lines, masking listed words
 * before sending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Panel built on PanelBase: Init takes the arguments, OnShowing builds and wires the UI, and
/// OnClosing detaches every server listener that OnShowing attached. Most members read and write
/// the shared Root.data.MyUser record rather than keeping their own copy.
/// </summary>
public class MainCanvas : PanelBase
{
    //主节点
    private Transform Main;
    //聊天界面
    private Transform ChatPanel;
    //背景
    private Transform Tips;
    //玩家头像图片列表
    private List<Sprite> UserImgList = new List<Sprite>();
    /// <summary>
    /// Filled by AddData with 36 sprites in the same order as UserImgList, so both lists are
    /// indexed by UserImg - 1 and an avatar and its background always come from the same position.
    /// Index 18 is the fallback used when UserImg is 0.
    /// </summary>
    private List<Sprite> UserBgImgList = new List<Sprite>();
    //****************
    // UI控件声明 - Start -
    //****************
    //兵工厂按钮
    private Button b_Masonry;
    //金币添加按钮
    private Button b_Gold;
    //邮箱按钮
    private Button b_Email;
    //活动我按钮
    private Button b_Activity;
    //竞技房间按钮
    private Button b_SportsRoom;
    //好友按钮
    private Button b_Friends;
    //VIP等级按钮
    private Button b_VIPLevel;
    //玩家信息按钮
    private Button b_UserMessage;
    //角色界面按钮
    private Button b_Role;
    //新手教学按钮
    private Button b_Teaching;
    //排行榜按钮
    private Button b_RankingList;
    //设置按钮
    private Button b_Settings;
    //背包按钮
    private Button b_Package;
    //任务按钮
    private Button b_Task;
    //金钻房间按钮
    private Button b_MasonryRoom;
    //商城按钮
    private Button b_Malls;
    //经典场按钮
    private Button b_ClassicRoom;
    //新手场按钮
    private Button b_NewmanRoom;
    //聊天按钮
    private Button b_Chat;
    //Mask按钮
    private Button mask_Chat;

    //世界消息页面
    private Transform roomNews;
    /// <summary>
    /// Only one of roomNews and worldNews is active at a time; WorldBtnOnClick and RoomBtnOnClick
    /// flip them together with the interactable state of the two channel toggles.
    /// </summary>
    private Transform worldNews;

    //新消息 提示 标识
    private Transform MessageTip;

    //喇叭界面
    private Button trumpet;

    //角色状态备选框
    private Transform Candidate;

    //下拉列表选择按钮
    private Button SelectBtn;
    /// <summary>
    /// The world and room toggles live inside the Candidate list that SelectBtnOnClick shows and
    /// hides; their onValueChanged events are wired in AddData.
    /// </summary>
    private Toggle WorldBtn;
    private Toggle RoomBtn;

    /// <summary>
    /// SelectTxt shows the label of the current chat channel. ChatSnedBtnOnClick compares its text
    /// against two fixed strings to decide which server message to send, so the labels copied into
    /// it from WorldTxt and RoomTxt must match those strings exactly.
    /// </summary>
    private Text SelectTxt;
    private Text WorldTxt;
    private Text RoomTxt;
    //公告
    private Text t_WorldMessage;
    //用户名
    private Text t_UserName;
    //VIP等级
    private Text t_VipLv;
    //等级
    private Text t_Level;
    //经验
    private Text t_Exp;
    //金币
    private Text t_Gold;
    //金钻
    private Text t_Masonry;
    //头像
    private Image HeadImage;
    //经验条
    private Image Explorer;
    //用户信息背景
    private Image userInfoBackground;
    //** UI控件声明 - End -
    
    //数据更新数值
    private int UpdataVal = 0;
    //跑马灯
    private string str_Msg = string.Empty;

    //欢迎信息父节点
    private Transform MessBackImg;

    /// <summary>
    /// ShowMessage and MessBackImg sit outside this panel's skin, under a Tips node two levels
    /// above Main; OnShowing shows ShowMessage and hides MessBackImg, which ShowWorldMessage turns
    /// back on.
    /// </summary>
    private Transform ShowMessage;

    //规则
    private Transform RuleCard;
    /// <summary>
    /// Rule card controls: the three buttons act as tabs, each paired with one text block. Exactly
    /// one block is visible at a time and its button is made non-interactable so the active tab
    /// cannot be pressed again.
    /// </summary>
    private Button RuleCardMask;
    private Button hexin;
    private Button kapai;
    private Button qita;
    private Transform hexintxt;
    private Transform kapaitxt;
    private Transform qitatxt;

    //是否有弹窗
    private bool IsHaveMessage = false;

    //聊天界面动画
    private Tween ChatTween;
    /// <summary>
    /// True while the chat panel is slid in. OpenAndCloseChatPlanel flips it, and the incoming chat
    /// handlers show the new-message tip only while it is false.
    /// </summary>
    public bool isIn;
    /// <summary>
    /// Expects args[0] to be the shared Data object and args[1] an int mode read by OnShowing: 2
    /// asks the server for fresh user info, 3 paints the screen with CreateUserInfo, and any other
    /// value repaints from cached data. A third string argument becomes popup text shown on open;
    /// with only two arguments no popup text is set here. Wrong types or fewer than two arguments
    /// make the casts or indexing throw.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        //初始化类--这个界面是类名
        skinPath = "MainCanvas";
        //界面位置 
        layer = PanelLayer.Layer1;
        // Root.data is replaced with the passed object, so every later read of Root.data.MyUser in
        // this panel and in the panels it opens with Root.data sees the caller's data.
        Root.data = (Data)args[0];
        UpdataVal = (int)args[1];
        //如果为刷新界面则跑马灯文字不会被赋值
        if (args.Length == 3)
        {
            // Only a call with exactly three arguments sets the popup text; OnShowing opens the
            // message box when str_Msg is not empty.
            str_Msg = (string)args[2];
        }
    }

    /// <summary>
    /// Runs in a fixed order: find and wire controls, load avatar sprites and chat listeners
    /// through AddData, wire the rule card and chat drop-down, send startup requests, paint user
    /// info according to UpdataVal, register reply listeners, then tint the room buttons by level
    /// and let GetGameNumber, CheckMasonry and CheckRunRate darken them further. Every Find uses a
    /// literal path, so renaming a node in the prefab breaks the lookup at that point.
    /// </summary>
    public override void OnShowing()
    {
        base.OnShowing();
        #region 初始化控件
        //获取主节点
        Main = skin.transform;
        // All labels and buttons are looked up by child name under the skin root; Main must be
        // assigned first because every lookup below starts from it.
        t_Level = Main.Find("t_Level").GetComponent<Text>();
        t_Exp = Main.Find("t_Exp").GetComponent<Text>();
        t_UserName = Main.Find("t_UserName").GetComponent<Text>();
        t_WorldMessage = Main.Find("t_WorldMessage").GetComponent<Text>();
        // Gold and diamond labels and their add buttons sit one level deeper, inside the o_Gold
        // and o_Masonry containers.
        t_Gold = Main.Find("o_Gold").transform.Find("t_GoldNumber").GetComponent<Text>();
        // The VIP label is the Text child of the VIP button itself; the button's Info child is the
        // badge toggled by MsgSCLogic_GetUserInfo, CreateUserInfo and SelectVIPLevelBack.
        t_VipLv = Main.Find("b_VIPLevel").transform.Find("Text").GetComponent<Text>();
        t_Masonry = Main.Find("o_Masonry").transform.Find("t_MasonryNumber").GetComponent<Text>();
        b_Masonry = Main.Find("o_Masonry").transform.Find("b_Masonry").GetComponent<Button>();
        b_Masonry.onClick.AddListener(b_Masonry_Btn);
        b_Gold = Main.Find("o_Gold").transform.Find("b_Gold").GetComponent<Button>();
        b_Gold.onClick.AddListener(b_Gold_Btn);
        b_Email = Main.Find("b_Email").GetComponent<Button>();
        b_Email.onClick.AddListener(b_Email_Btn);
        b_Activity = Main.Find("b_Activity").GetComponent<Button>();
        b_Activity.onClick.AddListener(b_Activity_Btn);

        b_SportsRoom = Main.Find("b_SportsRoom").GetComponent<Button>();
        b_SportsRoom.onClick.AddListener(b_SportsRoom_Btn);
        b_Friends = Main.Find("b_Friends").GetComponent<Button>();
        b_Friends.onClick.AddListener(b_Friends_Btn);

        b_VIPLevel = Main.Find("b_VIPLevel").GetComponent<Button>();
        b_VIPLevel.onClick.AddListener(b_VIPLevel_Btn);

        b_UserMessage = Main.Find("b_UserMessage").GetComponent<Button>();
        b_UserMessage.onClick.AddListener(b_UserMessage_Btn);

        b_Role = Main.Find("b_Role").GetComponent<Button>();
        b_Role.onClick.AddListener(b_Role_Btn);
        
        b_Teaching = Main.Find("b_Teaching").GetComponent<Button>();
        b_Teaching.onClick.AddListener(b_Teaching_Btn);

        b_RankingList = Main.Find("b_RankingList").GetComponent<Button>();
        b_RankingList.onClick.AddListener(b_RankingList_Btn);
        
        b_Settings = Main.Find("b_Settings").GetComponent<Button>();
        b_Settings.onClick.AddListener(b_Settings_Btn);

        b_Package = Main.Find("b_Package").GetComponent<Button>();
        b_Package.onClick.AddListener(b_Package_Btn);

        b_Task = Main.Find("b_Task").GetComponent<Button>();
        b_Task.onClick.AddListener(b_Task_Btn);
        
        b_MasonryRoom = Main.Find("b_MasonryRoom").GetComponent<Button>();
        b_MasonryRoom.onClick.AddListener(b_MasonryRoom_Btn);
        
        b_Malls = Main.Find("b_Malls").GetComponent<Button>();
        b_Malls.onClick.AddListener(b_Malls_Btn);

        b_ClassicRoom = Main.Find("b_ClassicRoom").GetComponent<Button>();
        b_ClassicRoom.onClick.AddListener(b_ClassicRoom_Btn);
        
        b_NewmanRoom = Main.Find("b_NewmanRoom").GetComponent<Button>();
        b_NewmanRoom.onClick.AddListener(b_NewmanRoom_Btn);
        //头像图片
        HeadImage = Main.Find("b_UserMessage").GetComponent<Image>();
        //获取聊天按钮
        b_Chat = Main.Find("ChatObj/b_Chat").GetComponent<Button>();

        // The Mask covers the screen while chat is open; clicking it runs the same toggle as the
        // chat button, which at that moment closes the panel.
        mask_Chat = Main.Find("ChatObj/Mask").GetComponent<Button>();

        userInfoBackground = Main.Find("userInfoBackground").GetComponent<Image>();

        //获取聊天节点(动画)
        ChatPanel = Main.Find("ChatObj");
        ChatPanel.gameObject.AddComponent<DOTweenAnimation>();
        //初始化动画
        ChatTween = ChatPanel.DOLocalMove(new Vector3(-345, 0, 0), 0.5f, false);
        ChatTween.SetAutoKill(false);
        ChatTween.Pause();
        //经验
        Explorer = Main.Find("Explorer/Filld").GetComponent<Image>();

        #region Add data
        // AddData must run before any user info is painted, because it fills the avatar lists that
        // UpdataUserInfo and CreateUserInfo index into.
        AddData();
        #endregion

        //玩家说明
        Main.Find("Rule").GetComponent<Button>().onClick.AddListener(ShowRuleRevord);
        RuleCard = Main.Find("RuleCard");
        RuleCardMask = RuleCard.Find("Mask").GetComponent<Button>();
        Main.Find("RuleCard/Close").GetComponent<Button>().onClick.AddListener(CloseRule);
        hexin = Main.Find("RuleCard/hexin").GetComponent<Button>();
        kapai = Main.Find("RuleCard/kapai").GetComponent<Button>();
        qita = Main.Find("RuleCard/qita").GetComponent<Button>();
        hexintxt = Main.Find("RuleCard/hexintxt");
        kapaitxt = Main.Find("RuleCard/kapaitxt");
        qitatxt = Main.Find("RuleCard/qitatxt");
        RuleCardMask.onClick.AddListener(CloseRule);
        hexin.onClick.AddListener(HexinBtn);
        kapai.onClick.AddListener(KapaiBtn);
        qita.onClick.AddListener(QitaBtn);


        // The chat button and the mask share one handler that decides between opening and closing
        // from isIn.
        b_Chat.onClick.AddListener(OpenAndCloseChatPlanel);
        mask_Chat.onClick.AddListener(OpenAndCloseChatPlanel);
        // SelectBtn, WorldBtn and RoomBtn are fetched again from the same paths AddData already
        // used, so they resolve to the same objects; Candidate and the three labels are first
        // assigned here.
        Candidate = Main.Find("ChatObj/DropDownList/Candidate").GetComponent<Transform>();
        SelectBtn = Main.Find("ChatObj/DropDownList/Select").GetComponent<Button>();
        WorldBtn = Main.Find("ChatObj/DropDownList/Candidate/World").GetComponent<Toggle>();
        RoomBtn = Main.Find("ChatObj/DropDownList/Candidate/Room").GetComponent<Toggle>();

        SelectTxt = Main.Find("ChatObj/DropDownList/Select/Text").GetComponent<Text>();
        WorldTxt = Main.Find("ChatObj/DropDownList/Candidate/World/Text").GetComponent<Text>();
        RoomTxt = Main.Find("ChatObj/DropDownList/Candidate/Room/Text").GetComponent<Text>();

        // roomNews and worldNews are the News and WorldNews children of ChatObj; chat lines are
        // appended under their NewsConter/Makes/Content nodes.
        roomNews = ChatPanel.Find("News");
        worldNews = ChatPanel.Find("WorldNews");

        // MessageTip is the new-message dot on the chat button, shown by incoming chat while the
        // panel is closed and hidden when it opens.
        MessageTip = b_Chat.transform.Find("MessageTip");

        #endregion

        #region 开始游戏初始化界面数据       
        // Room chat state on the shared Root instance is switched off and cleared before the hub
        // requests go out.
        Root.instance.SetRoomChat(false);
        Root.instance.ClearRoomChat();
        //角色列表信息
        ProtocolBytes p_SelectRoleStart = new ProtocolBytes();
        p_SelectRoleStart.AddString("CSLogic_GetSelectRoleStart");
        p_SelectRoleStart.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(p_SelectRoleStart);
        //如果值为2 则说明是游戏结束从竞技场或赛场返回需要更新游戏数据
        if (UpdataVal == 2)
        {
            // With mode 2 the cached data is painted now by UpdataUserInfo below, and the
            // SCLogic_GetUserInfo reply later overwrites it through MsgSCLogic_GetUserInfo.
            ProtocolBytes p_GetUserInfo = new ProtocolBytes();
            p_GetUserInfo.AddString("CSLogic_GetUserInfo");
            p_GetUserInfo.AddInt(Root.data.MyUser.ID);
            NetMgr.srvConn.Send(p_GetUserInfo);
        }
        // Mode 3 runs CreateUserInfo, which besides painting also sends the friend, VIP,
        // role-count, mail and notice requests; every other mode only repaints labels and avatar
        // via UpdataUserInfo.
        if (UpdataVal == 3)
        {
            CreateUserInfo();
        }
        else
        {
            UpdataUserInfo();
        }
        #endregion
        //判断是否有弹框信息   如果str_msg 里面赋值  则打开界面弹出框
        if (str_Msg != string.Empty)
        {
            //显示信息
            GameObject ShopMessage_reg = Resources.Load<GameObject>("other/Message");
            // The popup prefab is loaded from Resources and parented under Main with
            // worldPositionStays false, so it takes the panel's local layout. Both of its buttons
            // only close it through the one-argument Back_No, sending nothing.
            GameObject ShopMessage = Instantiate(ShopMessage_reg) as GameObject;
            ShopMessage.transform.SetParent(Main, false);
            ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            //文本替换
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = str_Msg;

            //确认 按钮事件 
            Button o_Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
            // RemoveAllListeners clears any handlers the prefab carries, so each button ends with
            // only the close action added here.
            o_Yes.onClick.RemoveAllListeners();
            o_Yes.onClick.AddListener(() =>
            {
                Back_No(ShopMessage.transform);
            });
            //否
            Button o_No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
            o_No.onClick.RemoveAllListeners();
            o_No.onClick.AddListener(() =>
            {
                Back_No(ShopMessage.transform);
            });


        }

        //查询好友信息
        ProtocolBytes protocol_GetFriendMessageInfo = new ProtocolBytes();
        // Friend message info and the task badge query go out on every show; the task reply is
        // handled by ShowTaskPanelInfo, which shows or hides the Info badge on b_Task.
        protocol_GetFriendMessageInfo.AddString("CSLogic_GetFriendMessageInfo");
        protocol_GetFriendMessageInfo.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol_GetFriendMessageInfo);

        //查询任务弹直
        ProtocolBytes protocol_ShowTips = new ProtocolBytes();
        protocol_ShowTips.AddString("CSLogic_isShow");
        protocol_ShowTips.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol_ShowTips);

        // Each listener added here has a matching DelListener in OnClosing with the same method; a
        // listener added without its removal would keep running against this panel's controls
        // after it closes.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetUserInfo", MsgSCLogic_GetUserInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_InvitationInform", ShowInvitationInformMessage);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_AgreeInvitation", OpRoomPanel);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_EnterRoom", Quick_JoinRoom);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_SportsMatching", SportsMatchingBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_MasonryMatching", MasonryMatchingBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_NoviceMatching", NoviceMatchingBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_BecomeVIP", BecomeVIPBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_isShow", ShowTaskPanelInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_WorldMessage", GetWorldMessage);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_SelectVIPLevel", SelectVIPLevelBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerMailBack", GetPlayerMailBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_RoleAvailableBack", GetRoleAvailable);

        // MessBackImg and ShowMessage are found relative to Main's grandparent, while Tips and its
        // Trumpet button come from a scene-wide GameObject.Find, which only returns an active
        // object named Tips.
        MessBackImg = Main.parent.parent.Find("Tips/MessBackImg");
        ShowMessage = Main.parent.parent.Find("Tips/ShowMessage");
        Tips = GameObject.Find("Tips").transform;
        trumpet = Tips.Find("Trumpet").GetComponent<Button>();
        trumpet.gameObject.SetActive(true);
        MessBackImg.gameObject.SetActive(false);
        ShowMessage.gameObject.SetActive(true);
        // UpdataUserInfo assigns the background sprite without activating its object, so this
        // check makes it visible whenever a sprite is present; Resources.Load yields null for a
        // missing asset, and then the object is left as it was.
        if (userInfoBackground.sprite != null)
        {
            userInfoBackground.gameObject.SetActive(true);
        }

        //查询当前可用球员数量
        ProtocolBytes protocol_GetRoleAvailable = new ProtocolBytes();
        // The role-count reply is handled by GetRoleAvailable, which stores per-mode counts and
        // grays modes with fewer than three roles; the same request is sent again from
        // MsgSCLogic_GetUserInfo and CreateUserInfo.
        protocol_GetRoleAvailable.AddString("CSLogic_GetRoleAvailable");
        protocol_GetRoleAvailable.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol_GetRoleAvailable);

        //如果玩家级别为 0-15 级则只能开启新手场
        if (Root.data.MyUser.Level < 15)
        {
            // Level tiers set the base tint of the four room buttons, each made of its own Image
            // plus Image and ImageFont children: below 15 only the novice room is white, from 15
            // to 24 only the classic room, and from 25 up the classic, arena and diamond rooms are
            // white while novice stays gray. Level 20, for example, gives classic white and the
            // other three gray. The same three-tier block appears in MsgSCLogic_GetUserInfo and
            // CreateUserInfo.
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.white;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;


            b_ClassicRoom.transform.GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_SportsRoom.transform.GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        else if (Root.data.MyUser.Level >= 15 && Root.data.MyUser.Level < 25)//如果玩家级别为 15-25 级则只能开启新手,经典
        {
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_ClassicRoom.transform.GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            b_SportsRoom.transform.GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        else if (Root.data.MyUser.Level >= 25)//如果玩家级别为 25 级以上  则全部开启
        {
            // At 25 and above the novice room stays gray; b_NewmanRoom_Btn itself refuses any
            // level from 15 up with a prompt.
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_ClassicRoom.transform.GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            b_SportsRoom.transform.GetComponent<Image>().color = Color.white;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            b_MasonryRoom.transform.GetComponent<Image>().color = Color.white;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

        }

        // The scene object named Canvas must have a child named Chat; it is activated on every
        // show of this panel.
        GameObject.Find("Canvas").transform.Find("Chat").gameObject.SetActive(true);
        // These checks run after the level tint because they can only turn buttons gray, never
        // white; running them first would let the tier block undo them. Example: level 30 with
        // ArenaNumber equal to MaxGameNum is first tinted white, then GetGameNumber grays the
        // arena button.
        GetGameNumber();
        CheckMasonry();
        CheckRunRate();

        //等待层关闭
        WaitResponController.GetInstance().Hidden();
        // The loading overlay is hidden once the screen is built, and the analytics level named
        // Hall is started; OnClosing finishes the same level.
        Umeng.GA.StartLevel("Hall");
    }
    //显示世界公告
    private void ShowWorldMessage()
    {

        // Only turns on the MessBackImg node that OnShowing hid and logs the call; it sets no
        // text.
        MessBackImg.gameObject.SetActive(true);
        Debug.Log("ShowWorldMessage");
    }

    /// <summary>
    /// Toggles the chat panel by replaying the paused ChatTween forward or backward on ChatPanel.
    /// Opening also forces the world tab and clears the new-message tip, and the Mask's active
    /// state follows isIn so that a click outside the open panel closes it.
    /// </summary>
    public void OpenAndCloseChatPlanel()
    {

        if (!isIn)
        {
            ChatPanel.DOPlayForward();
            isIn = true;
            WorldBtnOnClick(true);
            MessageTip.gameObject.SetActive(false);
        }
        else
        {
            ChatPanel.DOPlayBackwards();
            isIn = false;
        }
        ChatPanel.Find("Mask").gameObject.SetActive(isIn);
        //播放音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    //下拉列表经典场和竞技场显示
    public void SelectBtnOnClick()
    {
        // Shows or hides the channel list by flipping its current active state.
        Candidate.gameObject.SetActive(!Candidate.gameObject.activeSelf);
    }
    //设置世界显示界面(隐藏房间界面)
    public void WorldBtnOnClick(bool ischeck)
    {
        // Receives the toggle's new value. With true the world list is shown and the room list
        // hidden, the world toggle is locked and the room toggle unlocked; with false those four
        // states are reversed. SelectTxt takes the world label in both cases.
        SelectTxt.text = WorldTxt.text;

        worldNews.gameObject.SetActive(ischeck);
        roomNews.gameObject.SetActive(!ischeck);
        RoomBtn.interactable = ischeck;
        WorldBtn.interactable = !ischeck;
    }
    //设置房间显示界面(隐藏世界界面)
    public void RoomBtnOnClick(bool ischeck)
    {
        // Mirror of WorldBtnOnClick for the room channel: SelectTxt always takes the room label,
        // and true shows the room list and locks the room toggle.
        SelectTxt.text = RoomTxt.text;

        roomNews.gameObject.SetActive(ischeck);
        worldNews.gameObject.SetActive(!ischeck);
        RoomBtn.interactable = !ischeck;
        WorldBtn.interactable = ischeck;
    }
    //发送聊天信息
    public void ChatSnedBtnOnClick()
    {
        //聊天输入框
        string input = string.Empty;
        // Sends the typed line to the channel named in SelectTxt and echoes it locally. Text is
        // read from the NewsInput field; when that node is missing, input stays empty and the
        // blank check below returns.
        Transform i = Main.Find("ChatObj/NewsInput");
        if (i != null)
        {
            input = i.GetComponent<InputField>().text;
        }
        //去除空格
        string removeBlankStr_input = input.Replace(" ", string.Empty);
        // Only ASCII spaces are stripped for this check, so a line of plain spaces is rejected
        // while one made of tabs or full-width spaces is not.
        if (removeBlankStr_input.Length == 0)
        {
            return;
        }
        if (input.Length == 0)
        {
            return;
        }

        //过滤敏感词
        if (input.Length > 35)
        {
            // Lines longer than 35 characters are cut to at most 50 before filtering: a
            // 60-character line keeps its first 50, while a 40-character line passes whole because
            // Math.Min picks its own length. The space-only check is repeated on the cut text.
            string a = string.Empty;
            a = input.Substring(0, Math.Min(50, input.Length));
            input = a;
            //去除空格
            string removeBlankStr_a = input.Replace(" ", string.Empty);
            if (removeBlankStr_a.Length == 0)
            {
                return;
            }
            // Filtering runs on the possibly shortened text in both branches, so the line sent and
            // echoed is always the masked one.
            input = SensitiveWords(a);
        }
        else
        {
            input = SensitiveWords(input);
        }

        //当前聊天
        if (SelectTxt.text.ToString() =="当前聊天")
        {
            // Room channel, chosen only when the label equals the literal 当前聊天: CSRoom_ChatMessage
            // carries the user ID and the text, and the same text is appended locally to the room
            // list at once.
            Debug.Log("SelectTxt.text.ToString() == 当前聊天");
            //发送聊天内容
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSRoom_ChatMessage");
            protocol.AddInt(Root.data.MyUser.ID);
            protocol.AddString(input);
            NetMgr.srvConn.Send(protocol);
            //聊天列表
            Transform root = Main.Find("ChatObj/News/NewsConter/Makes/Content");
            // Each chat line is a fresh ChatList prefab instance loaded from Resources and
            // parented to the list's Content node; nothing here removes older lines, so the list
            // grows with every message.
            GameObject Text_obj = Resources.Load<GameObject>("other/ChatList");
            GameObject Text_obj1 = Instantiate(Text_obj) as GameObject;
            Text_obj1.transform.SetParent(root, false);
            // Unity rich-text color tags draw the sender's name in orange; the filtered text
            // follows the colon unchanged.
            Text_obj1.GetComponent<Text>().text = "【当前】"+ "<color=orange>" + Root.data.MyUser.userName + "</color>"+":" + input;

        }
        else if(SelectTxt.text.ToString() == "世界聊天")
        {
            // World channel: same layout with CSLogic_WorldMessage and the world list. Any other
            // label sends nothing, though the input field is still cleared and the click sound
            // still plays.
            Debug.Log("SelectTxt.text.ToString() == 世界聊天");
            //发送世界聊天内容
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_WorldMessage");
            protocol.AddInt(Root.data.MyUser.ID);
            protocol.AddString(input);
            NetMgr.srvConn.Send(protocol);
            //聊天列表
            Transform root = Main.Find("ChatObj/WorldNews/NewsConter/Makes/Content");
            GameObject Text_obj = Resources.Load<GameObject>("other/ChatList");
            GameObject Text_obj1 = Instantiate(Text_obj) as GameObject;
            Text_obj1.transform.SetParent(root, false);
            Text_obj1.GetComponent<Text>().text = "【世界】" + "<color=orange>" + Root.data.MyUser.userName + "</color>" + ":" + input;
        }
        //清除文本框
        i.GetComponent<InputField>().text = string.Empty;


        GameObject root1 = GameObject.Find("Root");
        if (root1 != null)
        {
            Music music = root1.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Handler for SCLogic_WorldMessage. Fields are read in the server's order: command name,
    /// sender ID, room ID, nickname, text; the two IDs are read only to move past them. Each read
    /// takes start by ref and advances it past the value, so skipping or reordering one read shifts
    /// every later field.
    /// </summary>
    public void GetWorldMessage(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //聊天id
        int ID = protocol.GetInt(start, ref start);
        //房间号
        int roomID = protocol.GetInt(start, ref start);
        //昵称
        string username = protocol.GetString(start, ref start);
        //聊天信息
        string inputStr = protocol.GetString(start, ref start);
        //聊天列表
        Transform root = Main.Find("ChatObj/WorldNews/NewsConter/Makes/Content");
        GameObject Text_obj = Resources.Load<GameObject>("other/ChatList");
        GameObject Text_obj1 = Instantiate(Text_obj) as GameObject;
        Text_obj1.transform.SetParent(root, false);
        Text_obj1.GetComponent<Text>().text = "【世界】" + "<color=orange>" + username + "</color>" + ":" + inputStr;
        // The tip dot lights only while chat is closed, and the world tab is then selected even if
        // the room tab was showing.
        MessageTip.gameObject.SetActive(!isIn);
        WorldBtnOnClick(true);
    }

    //隐藏聊天消息坐标
    IEnumerator HideChatMsg(GameObject obj)
    {
        // After 4 seconds the given object is hidden and the Text child under it is cleared.
        yield return new WaitForSeconds(4f);
        obj.SetActive(false);
        obj.transform.Find("Text").GetComponent<Text>().text = string.Empty;
    }

    //过滤敏感词汇
    public string SensitiveWords(string str)
    {
        //敏感词库
        string[] ChatList = new string[] {"屁眼","傻逼","sb","日你","日你妈","妈逼","日逼","B","b,","贱人","贱货","操你","赌","赌球","罂粟","冰毒","海洛因","阴蒂","阴道","阴唇","性交","泡友","pao友","阴户","乳房",
            "手枪","炸弹","枪","炮","婊子","成人片","淫靡","迷昏药","淫水","淫兽","阴毛","小穴","色情片","色情电影","三级片","三秒倒","三级电影","肉棒","免费电影","裸照","奸杀","乱伦","口交","禁网禁片","激情视频","激情电影",
            "黄色电影","肛交","SM","性奴","h图","h漫","口淫","卖身","JJ","幼交","骚女","嫩逼","一夜激情","母子乱伦","足交","群交","乳交","屁眼","性服务","犬交","兽交","裸聊","菊暴","菊爆","暴菊","爆菊","性爱","性奴集中营",
            "妓女","昏药","蒙汗药粉","古方迷香","迷奸药","催情药","女伟哥","迷药","迷魂药","迷昏药","迷幻药","迷情粉","迷情药","蒙汗药","春药","妓院","肉棍","强奸","强暴","春宫","鸡巴","激情","妓女","嫩穴","嫖鸡","嫖妓","玉蒲团",
            "法轮","打砸抢","中功","轮功","法0功","法O功","法伦","法L","fa轮","自fen","法X功","轮子功","FL功","flg","法某功","LHZ","自焚","共产党","wenjiabao","温家宝","邓小平","反对共产主义","反对共产党","反党","反共",
            "疆独","现在的党","共产觉","灭共","共X党","中共洗脑","中共腐败","中共独裁","亡党","毛泽东","刘少奇","李先念","杨尚昆","江泽民","胡锦涛","习近平","挂","台独" };

        // Each list entry is replaced in array order by a single asterisk using String.Replace,
        // which matches case-sensitively, so a match of any length collapses to one character:
        // with an entry bc the text abcd becomes a*d. Because replacement is sequential, an entry
        // listed after a shorter entry it contains no longer matches once the shorter one has been
        // replaced. The array is rebuilt on every call.
        for (int i = 0; i < ChatList.Length; i++)
        {
            str = str.Replace(ChatList[i], "*");
        }
        return str;
    }

    /// <summary>
    /// Parses a room chat message with the same field layout as GetWorldMessage, appends it to the
    /// room list as plain nickname:text with no tag or color, shows the tip dot while chat is
    /// closed and selects the room tab.
    /// </summary>
    public void ReceiveChatMessage(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //聊天id
        int ID = protocol.GetInt(start, ref start);
        //房间号
        int roomID = protocol.GetInt(start, ref start);
        //昵称
        string username = protocol.GetString(start, ref start);
        //聊天信息
        string inputStr = protocol.GetString(start, ref start);
        //聊天列表
        Transform root = Main.Find("ChatObj/News/NewsConter/Makes/Content");
        GameObject Text_obj = Resources.Load<GameObject>("other/ChatList");
        GameObject Text_obj1 = Instantiate(Text_obj) as GameObject;
        Text_obj1.transform.SetParent(root, false);
        Text_obj1.GetComponent<Text>().text = username + ":" + inputStr;
        MessageTip.gameObject.SetActive(!isIn);
        RoomBtnOnClick(true);
    }

    /// <summary>
    /// Removes the fourteen reply listeners that OnShowing added, each with the same method, and
    /// finishes the Hall analytics level; any listener added in OnShowing needs its removal here.
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();

        //销毁监听方法
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetUserInfo", MsgSCLogic_GetUserInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_InvitationInform", ShowInvitationInformMessage);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_AgreeInvitation", OpRoomPanel);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_EnterRoom", Quick_JoinRoom);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_SportsMatching", SportsMatchingBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_MasonryMatching", MasonryMatchingBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_NoviceMatching", NoviceMatchingBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_BecomeVIP", BecomeVIPBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_isShow", ShowTaskPanelInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_WorldMessage", GetWorldMessage);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_SelectVIPLevel", SelectVIPLevelBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerMailBack", GetPlayerMailBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_RoleAvailableBack", GetRoleAvailable);
        Umeng.GA.FinishLevel("Hall");
    }
    //************
    // 点击按键事件添加 - Start -
    //************
    public void b_Masonry_Btn()
    {
        // The wait overlay is shown before opening the diamond panel; no other panel-opening
        // button here does this.
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
        PanelMgr.instance.OpenPanel<MasonryFromCanvas>("MasonryFromCanvas", Root.data);
        OnClickMusic();
    }
    public void b_Gold_Btn()
    {
        // The gold, activity, friends, user info, role, teaching, ranking, settings and package
        // buttons all follow one pattern: open the named panel with Root.data, then play the click
        // sound.
        PanelMgr.instance.OpenPanel<GoldFromCanvas>("GoldFromCanvas", Root.data);
        OnClickMusic();
    }
    /// <summary>
    /// Reply to CSLogic_GetPlayerMail. After the name, the user ID and a status int that is read
    /// but not checked, a count is followed by that many ints. The flag starts true and turns false
    /// as soon as any entry is 0, and a false flag lights the Info badge on the mail button.
    /// Example: entries -1, 0 show the badge; entries -1, -1, or a count of 0, hide it.
    /// </summary>
    public void GetPlayerMailBack(ProtocolBase protocol)
    {
        int start = 0;
        ProtocolBytes protocol_Rec = (ProtocolBytes)protocol;
        //协议名
        string protoName_Rec = protocol_Rec.GetString(start, ref start);
        //用户Id
        int userId_Rec = protocol_Rec.GetInt(start, ref start);
        //邮箱查询状态。0为成功，其他为失败。
        int stateType_Rec = protocol_Rec.GetInt(start, ref start);
        //当前用户是否存在未领取的邮箱信息
        int contTotl_Rec = protocol_Rec.GetInt(start, ref start);
        //是否存在未领取的邮箱信息
        bool IsHaveEmail_Rec = true;

        for (int i = 0; i < contTotl_Rec; i++)
        {
            //该玩家是否拥有未领取的邮件。0为没有.-1为有
            int userEmailState_Rec = protocol_Rec.GetInt(start, ref start);
            if (userEmailState_Rec == 0)
            {
                IsHaveEmail_Rec = false;
            }
        }
        if (IsHaveEmail_Rec == false)
        {
            b_Email.transform.Find("Info").gameObject.SetActive(true);
        }
        else
        {
            b_Email.transform.Find("Info").gameObject.SetActive(false);
        }
    }
    public void b_Email_Btn()
    {
        // Opening the mailbox clears the badge locally before the mail panel opens.
        b_Email.transform.Find("Info").gameObject.SetActive(false);
        PanelMgr.instance.OpenPanel<EmaiFromCanvas>("EmaiFromCanvas", Root.data);
        OnClickMusic();
    }
    public void b_Activity_Btn()
    {
        PanelMgr.instance.OpenPanel<ActivityFromCanvas>("ActivityFromCanvas", Root.data);
        OnClickMusic();
    }
    /// <summary>
    /// Checks arena gates in order and stops at the first failure: level below 25, account locked,
    /// fewer than 3 usable arena roles, then today's ArenaNumber at or above MaxGameNum. Example:
    /// level 30, unlocked, 2 roles gives the role message even if the daily count is also used up.
    /// When all pass, RoomType becomes 3 and the choice node under the button is toggled.
    /// </summary>
    public void b_SportsRoom_Btn()
    {
        OnClickMusic();
        string promptObj_Str = string.Empty;
        if (Root.data.MyUser.Level < 25)
        {
            promptObj_Str = "等级未达到25级无法进入竞技场！";
        }
        else if (Root.data.MyUser.IsLock == 1)
        {
            promptObj_Str = "由于您的逃跑率过高，账号已锁定，不能进入比赛，请前往商店购买钥匙解锁账号！";
        }
        else if (Root.data.MyUser.roleArenaNumber < 3)
        {
            promptObj_Str = "由于您的可用球员人数不足3人，不能进入竞技场。";
        }
        else if (Root.data.MyUser.ArenaNumber >= Root.data.MyUser.MaxGameNum)
        {
            promptObj_Str = "当天比赛场次用完，不能进入竞技场。";
        }
        else
        {
            Root.data.RoomType = 3;
            // A second click hides the open choice node. Each time it opens, its one and Many
            // buttons are cleared and rewired so that one calls SnedOpenRoomProtocol with count 1
            // and Many with count 2, both with room type 3.
            Transform ShowCashBtn = Main.Find("b_SportsRoom/ShowSportsBtn");
            if (ShowCashBtn != null)
            {
                if (ShowCashBtn.gameObject.activeSelf)
                {
                    ShowCashBtn.gameObject.SetActive(false);
                }
                else
                {
                    ShowCashBtn.gameObject.SetActive(true);
                    ShowCashBtn.Find("one").GetComponent<Button>().onClick.RemoveAllListeners();
                    ShowCashBtn.Find("one").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        SnedOpenRoomProtocol(1, 3);
                    });
                    ShowCashBtn.Find("Many").GetComponent<Button>().onClick.RemoveAllListeners();
                    ShowCashBtn.Find("Many").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        SnedOpenRoomProtocol(2, 3);
                    });

                }
            }
            return;
        }
        // Failure path: a Prompt prefab instance is parented to Main's parent with the chosen
        // message, and its Yes button calls Yes_btn(-1), which destroys the prompt it finds by the
        // name Prompt(Clone).
        GameObject Prompt = Resources.Load<GameObject>("other/Prompt");
        GameObject PromptObj = Instantiate(Prompt) as GameObject;
        PromptObj.transform.SetParent(Main.parent, false);
        PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = promptObj_Str;
        PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            Yes_btn(-1);
        });
    }
    
    public void b_Friends_Btn()
    {
        PanelMgr.instance.OpenPanel<FriendsFromCanvas>("FriendsFromCanvas", Root.data);
        OnClickMusic();
    }
    public void b_VIPLevel_Btn()
    {
        // The VIP panel gets the current VIP level as an extra argument after Root.data.
        PanelMgr.instance.OpenPanel<VIPLevelFrom>("VIPLevelFrom", Root.data,Root.data.MyUser.VIPLevel);
        OnClickMusic();
    }
    public void b_UserMessage_Btn()
    {
        PanelMgr.instance.OpenPanel<UserMessageFromCanvas>("UserMessageFromCanvas", Root.data);
        OnClickMusic();
    }
    public void b_Role_Btn()
    {
        PanelMgr.instance.OpenPanel<RoleFromCanvas>("RoleFromCanvas", Root.data);
        OnClickMusic();
    }
    public void b_Teaching_Btn()
    {
        PanelMgr.instance.OpenPanel<TechFromCanvas>("TechFromCanvas", Root.data);
        OnClickMusic();
    }
    public void b_RankingList_Btn()
    {
        PanelMgr.instance.OpenPanel<RankingListFromCanvas>("RankingListFromCanvas", Root.data);
        OnClickMusic();
    }
    public void b_Settings_Btn()
    {
        PanelMgr.instance.OpenPanel<SettingsFromCanvas>("SettingsFromCanvas", Root.data);
        OnClickMusic();
    }
    public void b_Package_Btn()
    {
        PanelMgr.instance.OpenPanel<PackageFromCanvas>("PackageFromCanvas", Root.data);
        OnClickMusic();
    }
    public void b_Task_Btn()
    {
        PanelMgr.instance.OpenPanel<TaskFromCanvas>("TaskFromCanvas", Root.data);
        OnClickMusic();
        // The task badge is cleared locally once the task panel is opened.
        b_Task.transform.Find("Info").gameObject.SetActive(false);
    }
    /// <summary>
    /// Same gate chain as the arena button with the diamond-room counters, plus a last check that
    /// at least 300 diamonds are held; 299 diamonds stops here after all other checks pass. On
    /// success the ShowMasonryBtn choice node is toggled and its buttons call SnedOpenRoomProtocol
    /// with room type 2, which asks for confirmation first.
    /// </summary>
    public void b_MasonryRoom_Btn()
    {
        OnClickMusic();
        string promptObj_Str = string.Empty;
        if (Root.data.MyUser.Level < 25)
        {
            promptObj_Str = "等级未达到25级无法进入钻石场！";
        }
        else if (Root.data.MyUser.IsLock == 1)
        {
            promptObj_Str = "由于您的逃跑率过高，账号已锁定，不能进入比赛，请前往商店购买钥匙解锁账号！";
        }
        else if (Root.data.MyUser.roleMasonryNumber < 3)
        {
            promptObj_Str = "由于您的可用球员人数不足3人，不能进入钻石场。";
        }
        else if (Root.data.MyUser.MasonryNumber >= Root.data.MyUser.MaxGameNum)
        {
            promptObj_Str = "当天比赛场次用完，不能进入钻石场。";
        }
        else if (Root.data.MyUser.Masonry < 300)
        {
            promptObj_Str = "钻石不足，不能进入钻石场。";
        }
        else
        {
            Transform ShowCashBtn = Main.Find("b_MasonryRoom/ShowMasonryBtn");
            if (ShowCashBtn != null)
            {
                if (ShowCashBtn.gameObject.activeSelf)
                {
                    ShowCashBtn.gameObject.SetActive(false);
                    
                }
                else
                {
                    ShowCashBtn.gameObject.SetActive(true);
                    ShowCashBtn.Find("one").GetComponent<Button>().onClick.RemoveAllListeners();
                    ShowCashBtn.Find("one").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        SnedOpenRoomProtocol(1, 2);
                    });
                    ShowCashBtn.Find("Many").GetComponent<Button>().onClick.RemoveAllListeners();
                    ShowCashBtn.Find("Many").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        SnedOpenRoomProtocol(2, 2);
                    });

                }
            }
            return;
        }

        GameObject Prompt = Resources.Load<GameObject>("other/Prompt");
        GameObject PromptObj = Instantiate(Prompt) as GameObject;
        PromptObj.transform.SetParent(Main.parent, false);
        PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = promptObj_Str;
        PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            Yes_btn(-1);
        });
    }
    public void b_Malls_Btn()
    {
        PanelMgr.instance.OpenPanel<MallsFromCanvas>("MallsFromCanvas", Root.data);
        OnClickMusic();
        // An analytics event named shop is recorded each time the mall opens.
        Umeng.Analytics.Event("shop");
    }
    /// <summary>
    /// Classic room gate: level at least 15, not locked, 3 or more classic roles, and daily classic
    /// games below MaxGameNum. Passing opens the RoomList panel rather than starting a match.
    /// </summary>
    public void b_ClassicRoom_Btn()
    {
        OnClickMusic();
        string promptObj_Str = string.Empty;
        if (Root.data.MyUser.Level < 15)
        {
            promptObj_Str = "等级未达到15级无法加入经典场！";
        }
        else if (Root.data.MyUser.IsLock == 1)
        {
            promptObj_Str = "由于您的逃跑率过高，账号已锁定，不能进入比赛，请前往商店购买钥匙解锁账号！";
        }
        else if (Root.data.MyUser.roleClassicalNumber < 3)
        {
            promptObj_Str = "由于您的可用球员人数不足3人，不能进入经典场。";
        }
        else if (Root.data.MyUser.ClassicNumber >= Root.data.MyUser.MaxGameNum)
        {
            promptObj_Str = "当天比赛场次用完，不能进入经典场。";
        }
        else
        {
            PanelMgr.instance.OpenPanel<RoomList>("RoomList", Root.data);
            return;
        }
        GameObject Prompt = Resources.Load<GameObject>("other/Prompt");
        GameObject PromptObj = Instantiate(Prompt) as GameObject;
        PromptObj.transform.SetParent(Main.parent, false);
        PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = promptObj_Str;
        PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            Yes_btn(-1);
        });
    }
    /// <summary>
    /// The novice room accepts levels below 15 only, and refuses a locked account. Passing sends
    /// CSLogic_NoviceMatching with count 1 at once, with no confirmation; NoviceMatchingBack
    /// handles the reply.
    /// </summary>
    public void b_NewmanRoom_Btn()
    {
        OnClickMusic();
        string promptObj_Str = string.Empty;
        if (Root.data.MyUser.Level >= 15)
        {
            promptObj_Str = "你已经是高手级人物，不能进入新手场欺负新人哦！";
        }
        else if (Root.data.MyUser.IsLock == 1)
        {
            promptObj_Str = "由于您的逃跑率过高，账号已锁定，不能进入比赛，请前往商店购买钥匙解锁账号！";
        }
        else
        {
            //发送开始匹配网络通信
            ProtocolBytes protocol_OneMatching = new ProtocolBytes();
            protocol_OneMatching.AddString("CSLogic_NoviceMatching");
            protocol_OneMatching.AddInt(Root.data.MyUser.ID);
            //开始匹配1人
            protocol_OneMatching.AddInt(1);
            NetMgr.srvConn.Send(protocol_OneMatching);
            return;
        }

        GameObject Prompt = Resources.Load<GameObject>("other/Prompt");
        GameObject PromptObj = Instantiate(Prompt) as GameObject;
        PromptObj.transform.SetParent(Main.parent, false);
        PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = promptObj_Str;
        PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            Yes_btn(-1);
        });
        // The wait overlay is hidden on the refusal path only.
        WaitResponController.GetInstance().Hidden();
    }
    //************
    // 点击按键事件添加 - End -
    //************
    public void YesOnclick(Transform obj)
    {
        // Destroys the given popup object, then closes this whole panel and plays the click sound.
        Destroy(obj.gameObject);
        Close();
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    //关闭玩家说明界面
    public void CloseRule()
    {
        RuleCard.gameObject.SetActive(false);
    }

    //打开玩家须知界面
    public void ShowRuleRevord()
    {
        // The card is reset to the first tab before its visibility is flipped, so each opening
        // starts on the hexin text with that tab locked.
        hexintxt.gameObject.SetActive(true);
        kapaitxt.gameObject.SetActive(false);
        qitatxt.gameObject.SetActive(false);
        hexin.interactable = false;
        kapai.interactable = true;
        qita.interactable = true;
        bool isshow = RuleCard.gameObject.activeSelf;

        if (isshow)
        {
            RuleCard.gameObject.SetActive(false);
        }
        else
        {
            RuleCard.gameObject.SetActive(true);
        }

        //播放音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    //规则 -曲棍球
    public void HexinBtn()
    {
        // Each of the three tab handlers shows its own text block, hides the other two, and makes
        // only its own button non-interactable.
        hexintxt.gameObject.SetActive(true);
        kapaitxt.gameObject.SetActive(false);
        qitatxt.gameObject.SetActive(false);
        hexin.interactable = false;
        kapai.interactable = true;
        qita.interactable = true;
    }
    //规则 -卡牌
    public void KapaiBtn()
    {
        hexintxt.gameObject.SetActive(false);
        kapaitxt.gameObject.SetActive(true);
        qitatxt.gameObject.SetActive(false);
        hexin.interactable = true;
        kapai.interactable = false;
        qita.interactable = true;
    }
    //规则 - 其他
    public void QitaBtn()
    {
        hexintxt.gameObject.SetActive(false);
        kapaitxt.gameObject.SetActive(false);
        qitatxt.gameObject.SetActive(true);
        hexin.interactable = true;
        kapai.interactable = true;
        qita.interactable = false;
    }

    /// <summary>
    /// Reply to CSLogic_GetUserInfo. The payload is a fixed sequence of ints and strings written
    /// straight into Root.data.MyUser; the read order must match the server's write order exactly,
    /// since each GetInt or GetString moves start past the value it read. Values kept in locals are
    /// read only to stay aligned.
    /// </summary>
    public void MsgSCLogic_GetUserInfo(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //用户ID
        Root.data.MyUser.ID = protocol.GetInt(start, ref start);
        //用户名
        Root.data.MyUser.userName = protocol.GetString(start, ref start);
        //VIP等级
        Root.data.MyUser.VIPLevel = protocol.GetInt(start, ref start);
        //级别
        Root.data.MyUser.Level = protocol.GetInt(start, ref start);
        //金币
        Root.data.MyUser.Gold = protocol.GetInt(start, ref start);
        //钻石
        Root.data.MyUser.Masonry = protocol.GetInt(start, ref start);
        //角色数量
        Root.data.MyUser.RoleNumber = protocol.GetInt(start, ref start);
        //当前经验
        Root.data.MyUser.CurrentExperience = protocol.GetInt(start, ref start);
        //升级经验
        Root.data.MyUser.UpGradeExperience = protocol.GetInt(start, ref start);
        //总经验
        Root.data.MyUser.TotalExperience = protocol.GetInt(start, ref start);
        //竞技场分数
        Root.data.MyUser.ArenaScore = protocol.GetInt(start, ref start);
        //胜利数
        Root.data.MyUser.Win = protocol.GetInt(start, ref start);
        //逃跑数
        Root.data.MyUser.Flee = protocol.GetInt(start, ref start);
        //总数
        Root.data.MyUser.Total = protocol.GetInt(start, ref start);
        //教学关卡值
        Root.data.MyUser.TeachingChapterVal = protocol.GetInt(start, ref start);
        //用户头像
        Root.data.MyUser.UserImg = protocol.GetInt(start, ref start);
        //经典
        int userClassicWin = protocol.GetInt(start, ref start);
        //新手
        int userNoviceWin = protocol.GetInt(start, ref start);
        //锁定状态
        Root.data.MyUser.IsLock = protocol.GetInt(start, ref start);
        //解锁时间
        Root.data.MyUser.deblockingTime = protocol.GetString(start, ref start);

        //是否可以修改用户昵称 0为否。1是
        Root.data.MyUser.IsUpDateName = protocol.GetInt(start, ref start);

        //获取用户经典场，竞技场，钻石场比赛场次，和获胜场次
        //经典场总场次
        Root.data.MyUser.userClassicCount = protocol.GetInt(start, ref start);
        //经典场获胜场次
        Root.data.MyUser.userClassicWin = protocol.GetInt(start, ref start);
        //竞技场总场次
        Root.data.MyUser.userArenaCount = protocol.GetInt(start, ref start);
        //竞技场获胜场次
        Root.data.MyUser.userArenaWin = protocol.GetInt(start, ref start);
        //钻石场总场次
        Root.data.MyUser.userMasonryCount = protocol.GetInt(start, ref start);
        //钻石场获胜场次
        Root.data.MyUser.userMasonryWin = protocol.GetInt(start, ref start);
        //玩家获得的球员总数
        Root.data.MyUser.userOwnClassicNumber = protocol.GetInt(start, ref start);
        // Owned role totals arrive as three ints, classic then elite then genius; InitInfo writes
        // the same three fields from its own reply.
        Root.data.MyUser.userOwnEliteNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.userOwnGeniusNumber = protocol.GetInt(start, ref start);
        //经典场比赛次数
        Root.data.MyUser.ClassicNumber = protocol.GetInt(start, ref start);
        //竞技场比赛次数
        Root.data.MyUser.ArenaNumber = protocol.GetInt(start, ref start);
        //钻石场比赛次数
        Root.data.MyUser.MasonryNumber = protocol.GetInt(start, ref start);
        //比赛总数
        float fActual = (float)Root.data.MyUser.Flee;
        float fDemand = (float)Root.data.MyUser.Total;
        float resultFloat = fActual / fDemand;
        // Labels are painted here with bare numbers and then repainted by UpdataUserInfo at the
        // end of this method with the LV: and EXP: prefixes, so for level 12 the label ends as
        // LV:12.
        t_UserName.text = Root.data.MyUser.userName;
        t_Level.text = Root.data.MyUser.Level.ToString();
        t_Exp.text = Root.data.MyUser.TotalExperience.ToString();
        // A VIP level of 0 leaves the VIP label untouched and hides the VIP badge.
        if (Root.data.MyUser.VIPLevel != 0)
        {
            t_VipLv.text = Root.data.MyUser.VIPLevel.ToString();
        }
        else if (Root.data.MyUser.VIPLevel == 0)
        {
            Main.Find("b_VIPLevel/Info").gameObject.SetActive(false);
        }
        t_Gold.text = Root.data.MyUser.Gold.ToString();
        t_Masonry.text = Root.data.MyUser.Masonry.ToString();
        //经验条
        if (Root.data.MyUser.TotalExperience != 0)
        {
            // Skipped when TotalExperience is 0, which leaves the bar at its previous fill.
            Explorer.fillAmount = (float)Root.data.MyUser.CurrentExperience / (float)Root.data.MyUser.TotalExperience;
        }
        // VIP 6 and above raises the daily game cap to 150; below 6 MaxGameNum keeps whatever
        // value it already had. The room gates and GetGameNumber compare daily counts against it.
        if(Root.data.MyUser.VIPLevel>=6)
        {
            Root.data.MyUser.MaxGameNum = 150;
        }
        // UserImg n maps to index n - 1 of the two 36-entry sprite lists, so values from 1 to 36
        // can be shown; 5 picks the sprites loaded under the name 5. A value of 0 falls back to
        // index 18, the sprites named 19, and UserImg is stored as 19 so later paints agree.
        if (Root.data.MyUser.UserImg != 0)
        {
            HeadImage.sprite = UserImgList[Root.data.MyUser.UserImg - 1];
            userInfoBackground.sprite = UserBgImgList[Root.data.MyUser.UserImg - 1];
            userInfoBackground.gameObject.SetActive(true);
        }
        else
        {
            HeadImage.sprite = UserImgList[18];
            userInfoBackground.sprite = UserBgImgList[18];
            userInfoBackground.gameObject.SetActive(true);
            Root.data.MyUser.UserImg = 19;
        }

        // Tutorial chapters 0 and 1 open plans 1 and 2 at once, chapter 2 opens plan 3 only from
        // level 15, and chapter 3 opens plan 4 only from level 25; 4 and above opens nothing.
        // StartTeacherPlan closes this panel, but the rest of this method still runs afterwards.
        if (Root.data.MyUser.TeachingChapterVal < 4)
        {
            //如果值为1 则说明是创建角色完成返回需要判断跳转至新手教程界面还是游戏界面
            if (Root.data.MyUser.TeachingChapterVal == 0)
            {
                StartTeacherPlan(1);
            }
            else if (Root.data.MyUser.TeachingChapterVal == 1)
            {
                StartTeacherPlan(2);
            }
            else if (Root.data.MyUser.TeachingChapterVal == 2)
            {
                if (Root.data.MyUser.Level >= 15)
                {
                    StartTeacherPlan(3);
                }
            }
            else if (Root.data.MyUser.TeachingChapterVal == 3)
            {
                if (Root.data.MyUser.Level >= 25)
                {
                    StartTeacherPlan(4);
                }
            }
        }

        // Same level-tier tint as in OnShowing, reapplied with the fresh level.
        if (Root.data.MyUser.Level < 15)
        {
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.white;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;


            b_ClassicRoom.transform.GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_SportsRoom.transform.GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        else if (Root.data.MyUser.Level >= 15 && Root.data.MyUser.Level < 25)
        {
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_ClassicRoom.transform.GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            b_SportsRoom.transform.GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        else if (Root.data.MyUser.Level >= 25)
        {
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_ClassicRoom.transform.GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            b_SportsRoom.transform.GetComponent<Image>().color = Color.white;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            b_MasonryRoom.transform.GetComponent<Image>().color = Color.white;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

        }
        // The fresh level is reported to analytics.
        Umeng.GA.SetUserLevel(Root.data.MyUser.Level);


        // Follow-up requests, each carrying only the user ID: friend info, VIP gift state
        // (answered in SelectVIPLevelBack), usable roles (GetRoleAvailable), unclaimed mail
        // (GetPlayerMailBack) and notices. CreateUserInfo sends the same five.
        ProtocolBytes protocol_GetFriendInfo = new ProtocolBytes();
        protocol_GetFriendInfo.AddString("CSLogic_GetFriendInfo");
        protocol_GetFriendInfo.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol_GetFriendInfo);

        //查询是否显示当前VIP等级礼包
        ProtocolBytes protocol_SelectVIPLevel = new ProtocolBytes();
        protocol_SelectVIPLevel.AddString("CSLogic_SelectVIPLevel");
        protocol_SelectVIPLevel.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol_SelectVIPLevel);

        //查询当前可用球员数量
        ProtocolBytes protocol_GetRoleAvailable = new ProtocolBytes();
        protocol_GetRoleAvailable.AddString("CSLogic_GetRoleAvailable");
        protocol_GetRoleAvailable.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol_GetRoleAvailable);

        //未领取的邮箱
        ProtocolBytes PlayerMail = new ProtocolBytes();
        PlayerMail.AddString("CSLogic_GetPlayerMail");
        PlayerMail.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(PlayerMail);

        //增加公告
        ProtocolBytes CharRecordMsg = new ProtocolBytes();
        CharRecordMsg.AddString("CSLogic_GetCharRecordMsg");
        CharRecordMsg.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(CharRecordMsg);

        // UpdataUserInfo repaints the labels with prefixes, then the three gray-only checks run
        // after the tier tint for the same reason as in OnShowing.
        UpdataUserInfo();
        GetGameNumber();
        CheckMasonry();
        CheckRunRate();
    }
    /// <summary>
    /// Destroys the first active object named Prompt(Clone), whichever prompt that is, then acts on
    /// val: -1 does nothing more, 0 closes this panel and opens Login_Main, and any other value
    /// only logs. The click sound plays in every case.
    /// </summary>
    public void Yes_btn(int val)
    {
        GameObject obj_Prompt = GameObject.Find("Prompt(Clone)");
        Destroy(obj_Prompt);
        switch (val)
        {
            case -1:
                break;
            //返回按键（关闭当前界面）
            case 0:
                Close();
                PanelMgr.instance.OpenPanel<Login_Main>("");
                break;
            default:
                Debug.Log("未知错误！");
                break;
        }
        OnClickMusic();
    }

    //************
    // 界面信息更新
    //************
    //界面数据更新
    public void UpdataUserInfo()
    {
        // Repaints from cached Root.data.MyUser with LV: and EXP: prefixes. Unlike CreateUserInfo
        // it leaves the VIP badge, the background's active state and a zero UserImg as they are,
        // only showing the fallback sprites for 0.
        t_UserName.text = Root.data.MyUser.userName;
        if (Root.data.MyUser.VIPLevel != 0)
        {
            t_VipLv.text = Root.data.MyUser.VIPLevel.ToString();
        }
        t_Level.text = "LV:" + Root.data.MyUser.Level.ToString();
        t_Gold.text = Root.data.MyUser.Gold.ToString();
        t_Exp.text = "EXP:" + Root.data.MyUser.TotalExperience.ToString();
        t_Masonry.text = Root.data.MyUser.Masonry.ToString();
        //经验条
        if (Root.data.MyUser.TotalExperience != 0)
        {
            Explorer.fillAmount = (float)Root.data.MyUser.CurrentExperience / (float)Root.data.MyUser.TotalExperience;
        }
        if (Root.data.MyUser.UserImg != 0)
        {
            HeadImage.sprite = UserImgList[Root.data.MyUser.UserImg - 1];
            userInfoBackground.sprite = UserBgImgList[Root.data.MyUser.UserImg - 1];
        }
        else
        {
            HeadImage.sprite = UserImgList[18];
            userInfoBackground.sprite = UserBgImgList[18];
        }

    }

    public void CheckTeachinngChapter()
    {
        // Same chapter-to-plan mapping used inside MsgSCLogic_GetUserInfo, run on cached data.
        if (Root.data.MyUser.TeachingChapterVal < 4)
        {
            //如果值为1 则说明是创建角色完成返回需要判断跳转至新手教程界面还是游戏界面
            if (Root.data.MyUser.TeachingChapterVal == 0)
            {
                StartTeacherPlan(1);
            }
            else if (Root.data.MyUser.TeachingChapterVal == 1)
            {
                StartTeacherPlan(2);
            }
            else if (Root.data.MyUser.TeachingChapterVal == 2)
            {
                if (Root.data.MyUser.Level >= 15)
                {
                    StartTeacherPlan(3);
                }
            }
            else if (Root.data.MyUser.TeachingChapterVal == 3)
            {
                if (Root.data.MyUser.Level >= 25)
                {
                    StartTeacherPlan(4);
                }
            }
        }



    }

    //初始化用户信息
    public void CreateUserInfo()
    {
        // Paints the screen from cached data the way MsgSCLogic_GetUserInfo does after parsing,
        // including the VIP cap, avatar fallback, level tint and the five follow-up requests, but
        // without the tutorial redirect. OnShowing calls it for mode 3.
        t_UserName.text = Root.data.MyUser.userName;
        t_Level.text = Root.data.MyUser.Level.ToString();
        t_Exp.text = Root.data.MyUser.TotalExperience.ToString();
        if (Root.data.MyUser.VIPLevel != 0)
        {
            t_VipLv.text = Root.data.MyUser.VIPLevel.ToString();
        }
        else if (Root.data.MyUser.VIPLevel == 0)
        {
            Main.Find("b_VIPLevel/Info").gameObject.SetActive(false);
        }
        t_Gold.text = Root.data.MyUser.Gold.ToString();
        t_Masonry.text = Root.data.MyUser.Masonry.ToString();
        //经验条
        if (Root.data.MyUser.TotalExperience != 0)
        {
            Explorer.fillAmount = (float)Root.data.MyUser.CurrentExperience / (float)Root.data.MyUser.TotalExperience;
        }
        if (Root.data.MyUser.VIPLevel >=6)
        {
            Root.data.MyUser.MaxGameNum = 150;
        }
        if (Root.data.MyUser.UserImg != 0)
        {
            HeadImage.sprite = UserImgList[Root.data.MyUser.UserImg - 1];
            userInfoBackground.sprite = UserBgImgList[Root.data.MyUser.UserImg - 1];
            userInfoBackground.gameObject.SetActive(true);
        }
        else
        {
            HeadImage.sprite = UserImgList[18];
            userInfoBackground.sprite = UserBgImgList[18];
            userInfoBackground.gameObject.SetActive(true);
            Root.data.MyUser.UserImg = 19;
        }
        if (Root.data.MyUser.Level < 15)
        {
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.white;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;


            b_ClassicRoom.transform.GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_SportsRoom.transform.GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        else if (Root.data.MyUser.Level >= 15 && Root.data.MyUser.Level < 25)
        {
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_ClassicRoom.transform.GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            b_SportsRoom.transform.GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        else if (Root.data.MyUser.Level >= 25)
        {
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

            b_ClassicRoom.transform.GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            b_SportsRoom.transform.GetComponent<Image>().color = Color.white;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            b_MasonryRoom.transform.GetComponent<Image>().color = Color.white;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.white;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

        }
        Umeng.GA.SetUserLevel(Root.data.MyUser.Level);

        //查询用户好友信息
        ProtocolBytes protocol_GetFriendInfo = new ProtocolBytes();
        protocol_GetFriendInfo.AddString("CSLogic_GetFriendInfo");
        protocol_GetFriendInfo.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol_GetFriendInfo);

        //查询是否显示当前VIP等级礼包
        ProtocolBytes protocol_SelectVIPLevel = new ProtocolBytes();
        protocol_SelectVIPLevel.AddString("CSLogic_SelectVIPLevel");
        protocol_SelectVIPLevel.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol_SelectVIPLevel);

        //查询当前可用球员数量
        ProtocolBytes protocol_GetRoleAvailable = new ProtocolBytes();
        protocol_GetRoleAvailable.AddString("CSLogic_GetRoleAvailable");
        protocol_GetRoleAvailable.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol_GetRoleAvailable);

        //未领取的邮箱
        ProtocolBytes PlayerMail = new ProtocolBytes();
        PlayerMail.AddString("CSLogic_GetPlayerMail");
        PlayerMail.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(PlayerMail);

        //增加公告
        ProtocolBytes CharRecordMsg = new ProtocolBytes();
        CharRecordMsg.AddString("CSLogic_GetCharRecordMsg");
        CharRecordMsg.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(CharRecordMsg);

        UpdataUserInfo();
        GetGameNumber();
        CheckMasonry();
        CheckRunRate();
    }
    //关闭其他界面
    public void Close_other()
    {
        // Closes this panel and plays the click sound.
        Close();
        OnClickMusic();
    }

    IEnumerator DelayedShowChat()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
        }
    }


    public void StartTeacherPlan(int val)
    {
        // This panel closes before the teaching panel opens with Root.data and the chapter number,
        // so the hub is gone while the tutorial runs.
        Close();

        PanelMgr.instance.OpenPanel<TeachingFromCanvas>("TeachingFromCanvas", Root.data, val);
        OnClickMusic();
    }
    public void AddData()
    {
        //加载图片成员
        for (int i = 1; i < 37; i++)
        {
            // Loads sprites named 1 to 36 from Player/UserPng, then from Player/NoLight in the
            // loop below. Resources.Load returns null for a missing name and the null is still
            // added, keeping both lists aligned at 36 entries.
            string name = string.Format("Player/UserPng/{0}", i);
            Sprite Headimh = Resources.Load<Sprite>(name);
            UserImgList.Add(Headimh);
        }

        //加载图片成员背景
        for (int i = 1; i < 37; i++)
        {
            string name = string.Format("Player/NoLight/{0}", i);
            Sprite HeadNoLightimh = Resources.Load<Sprite>(name);
            UserBgImgList.Add(HeadNoLightimh);
        }

        //发送按钮
        Transform ChatSnedBtn = Main.Find("ChatObj/Button");
        if (ChatSnedBtn != null)
        {
            ChatSnedBtn.GetComponent<Button>().onClick.AddListener(ChatSnedBtnOnClick);
        }
        //下拉菜单按钮（展开图片）
        SelectBtn = Main.Find("ChatObj/DropDownList/Select").GetComponent<Button>();
        if (SelectBtn != null)
        {
            SelectBtn.GetComponent<Button>().onClick.AddListener(SelectBtnOnClick);
        }
        //世界按钮  
        WorldBtn = Main.Find("ChatObj/DropDownList/Candidate/World").GetComponent<Toggle>();
        if (WorldBtn != null)
        {
            WorldBtn.GetComponent<Toggle>().onValueChanged.AddListener(WorldBtnOnClick);
        }
        //房间按钮
        RoomBtn = Main.Find("ChatObj/DropDownList/Candidate/Room").GetComponent<Toggle>();
        if (RoomBtn != null)
        {
            RoomBtn.GetComponent<Toggle>().onValueChanged.AddListener(RoomBtnOnClick);
        }

        base.StartCoroutine("DelayedShowChat");
    }

    //更新头像
    public void UpdataImg()
    {
        // Refreshes only the avatar and background sprites; a UserImg of 0 is replaced by 19, as
        // in the full paint methods.
        if (Root.data.MyUser.UserImg != 0)
        {
            HeadImage.sprite = UserImgList[Root.data.MyUser.UserImg - 1];
            userInfoBackground.sprite = UserBgImgList[Root.data.MyUser.UserImg - 1];
        }
        else
        {
            HeadImage.sprite = UserImgList[18];
            userInfoBackground.sprite = UserBgImgList[18];
            Root.data.MyUser.UserImg = 19;
        }
    }

    //切换界面音乐播放
    public void OnClickMusic()
    {
        // Shared click-sound helper used by most button handlers.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Reply to CSLogic_GetSelectRoleStart. A count is followed by that many role records of fixed
    /// layout, then three owned-role totals. Every field of a record is read even when it is not
    /// stored, because skipping a read would misalign the next record.
    /// </summary>
    public void InitInfo(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //自己的ID
        int ID = protocol.GetInt(start, ref start);
        //角色出场列表个数
        int roleCont = protocol.GetInt(start, ref start);
        for (int i = 0; i < roleCont; i++)
        {
            //角色列表Id
            int roleId = protocol.GetInt(start, ref start);
            //角色列表编号(角色唯一编号)
            int roleNumb = protocol.GetInt(start, ref start);
            //角色是否激活。1激活。0未激活
            int roleIsActivate = protocol.GetInt(start, ref start);
            //角色位置
            string roleLon = protocol.GetString(start, ref start);
            //获取方式
            string roleGetType = protocol.GetString(start, ref start);
            //补充信息
            string texUpdata = protocol.GetString(start, ref start);
            //球员类型
            int roleType = protocol.GetInt(start, ref start);
            //获取时间
            string roleHoursTime = protocol.GetString(start, ref start);

            //激活时间
            string activeTime = protocol.GetString(start, ref start);

            //有效期
            string validTime = protocol.GetString(start, ref start);
            //完成经典模式次数
            int numberClassic = protocol.GetInt(start, ref start);
            //完成经典模式次数中获胜次数
            int numberClasWin = protocol.GetInt(start, ref start);
            //完成竞技模式次数
            int arenaCount = protocol.GetInt(start, ref start);
            //完成竞技模式次数中获胜次数
            int arenaWinCount = protocol.GetInt(start, ref start);
            //完成钻石模式次数
            int diamondCount = protocol.GetInt(start, ref start);
            //完成钻石模式次数中获胜次数
            int diamondWinCount = protocol.GetInt(start, ref start);

            //先判断RoleInfoList中是否有数据，没有则添加，有数据则判断新添加的是否为重复数据，然后进行赋值，最后将其他数据设置为未取得；
            if (Root.data.RoleInfoList.Count == 0)
            {
                // An empty list gets the first record added directly; after that the list is no
                // longer empty, so the remaining records go through the matching branch below.
                Role rol = new Role();
                rol.roleId = roleId;
                rol.roleNumber = roleNumb;
                rol.isActivate = roleIsActivate;
                rol.isHave = 1;
                rol.rolePosition = roleLon;
                rol.acquisitionMode = roleGetType;
                rol.supplementaryInstructions = texUpdata;
                rol.roleCategory = roleType;
                rol.roleGetTime = roleHoursTime;
                rol.roleActivateTime = activeTime;
                rol.roleEffectiveTime = validTime;
                rol.roleClassicCount = numberClassic;
                rol.roleClassicWin = numberClasWin;
                rol.roleArenaCount = arenaCount;
                rol.roleArenaWin = arenaWinCount;
                rol.roleAiamondCount = diamondCount;
                rol.roleAiamondWin = diamondWinCount;
                Root.data.RoleInfoList.Add(rol);
            }
            else
            {
                // Existing entries with the same roleId are only marked owned and given the new
                // activation flag; their other fields keep their old values. A new roleId is
                // appended with all fields. Example: the list holds ids 3 and 7 and the reply
                // lists 7 and 9: entry 7 is updated, 9 is added, and 3 is left as it was.
                int equally = 0;
                foreach (Role item in Root.data.RoleInfoList)
                {
                    if (item.roleId == roleId)
                    {
                        item.isHave = 1;
                        item.isActivate = roleIsActivate;
                        equally++;
                    }

                }
                if (equally == 0)
                {
                    Role rol = new Role();
                    rol.roleId = roleId;
                    rol.roleNumber = roleNumb;
                    rol.isHave = 1;
                    rol.isActivate = roleIsActivate;
                    rol.rolePosition = roleLon;
                    rol.acquisitionMode = roleGetType;
                    rol.supplementaryInstructions = texUpdata;
                    rol.roleCategory = roleType;
                    rol.roleGetTime = roleHoursTime;
                    rol.roleActivateTime = activeTime;
                    rol.roleEffectiveTime = validTime;
                    rol.roleClassicCount = numberClassic;
                    rol.roleClassicWin = numberClasWin;
                    rol.roleArenaCount = arenaCount;
                    rol.roleArenaWin = arenaWinCount;
                    rol.roleAiamondCount = diamondCount;
                    rol.roleAiamondWin = diamondWinCount;
                    Root.data.RoleInfoList.Add(rol);

                }
            }
        }
        //角色拥有
        //经典球员个数
        int classicNumber = protocol.GetInt(start, ref start);
        //竞技精英个数
        int classicEliteNumber = protocol.GetInt(start, ref start);
        //钻石场天才个数
        int classicGeniusnumber = protocol.GetInt(start, ref start);

        // Owned totals from this reply overwrite the values MsgSCLogic_GetUserInfo stored in the
        // same fields; whichever reply arrives last wins.
        Root.data.MyUser.userOwnClassicNumber = classicNumber;
        Root.data.MyUser.userOwnEliteNumber = classicEliteNumber;
        Root.data.MyUser.userOwnGeniusNumber = classicGeniusnumber;
    }

    /// <summary>
    /// 邀请提示
    /// </summary>
    /// <param name="protoBase"></param>
    public void ShowInvitationInformMessage(ProtocolBase protoBase)
    {
        // Handler for SCLogic_InvitationInform. Reads the room type, the captain ID used when
        // accepting, the other ID sent when declining, and the captain's nickname.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //用户ID
        int ID = protocol.GetInt(start, ref start);
        //邀请房间类型
        int roomType = protocol.GetInt(start, ref start);
        //邀请人id
        int captainId = protocol.GetInt(start, ref start);
        //邀请方id
        int otherID = protocol.GetInt(start, ref start);
        //队长昵称
        string teamName = protocol.GetString(start, ref start);

        // While an invitation popup is flagged as open, the body text of the first active
        // Message(Clone) is compared with the nickname, and the new invitation is dropped only
        // when the two are exactly equal; otherwise another popup is added.
        if (IsHaveMessage)
        {
            Text text = GameObject.Find("Message(Clone)/Message/Body/Text").GetComponent<Text>();
            string subStr = text.text.Substring(2, 2);
            if (teamName == text.text)
            {
                return;
            }
        }

        //显示信息
        GameObject ShopMessage_reg = Resources.Load<GameObject>("other/Message");
        GameObject ShopMessage = Instantiate(ShopMessage_reg) as GameObject;
        // Invitation popups are parented two levels above Main, not under the panel root like the
        // other message boxes.
        ShopMessage.transform.SetParent(Main.parent.parent, false);

        //是否有信息栏
        IsHaveMessage = true;

        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
        //文本替换
        string tipsStr = string.Empty;
        // Room type 1 is classic, 2 diamond and 3 arena, matching the codes SnedOpenRoomProtocol
        // uses for 2 and 3; any other type leaves the body empty.
        if (roomType == 1)
        {
           tipsStr = "好友" + teamName+ "邀请你进入经典场共同游戏，是否确认前往？";
        }
        else if (roomType == 2)
        {
            tipsStr += "好友" + teamName + "邀请你进入队伍，共同进行钻石场匹配，是否确认前往？";
        }
        else if (roomType == 3)
        {
            tipsStr += "好友" + teamName + "邀请你进入队伍，共同进行竞技场匹配，是否确认前往？";
        }

        ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = tipsStr;

        //确认 按钮事件 
        Button o_Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        // Yes is cleared before wiring so only the accept action runs; accepting sends
        // CSLogic_AgreeInvitation, whose reply OpRoomPanel handles.
        o_Yes.onClick.RemoveAllListeners();
        o_Yes.onClick.AddListener(() =>
        {
            Back_Yes(captainId, roomType, ShopMessage.transform);
        });
        //否
        Button o_No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        // Declining goes through the two-argument Back_No, which also reports the declined invite
        // to the server with CSLogic_CloseInvite.
        o_No.onClick.AddListener(() =>
        {
            Back_No(ShopMessage.transform, otherID);
        });
    }
    //点击确认按钮
    public void Back_Yes(int captainId, int RoomType, Transform Message)
    {
        //发送加入房间协议
        ProtocolBytes protocol_JoinRoom = new ProtocolBytes();
        // Sends the user ID, captain ID and room type, clears the open-popup flag and destroys the
        // popup; the panel switch happens only when OpRoomPanel gets the reply.
        protocol_JoinRoom.AddString("CSLogic_AgreeInvitation");
        protocol_JoinRoom.AddInt(Root.data.MyUser.ID);
        protocol_JoinRoom.AddInt(captainId);
        protocol_JoinRoom.AddInt(RoomType);
        NetMgr.srvConn.Send(protocol_JoinRoom);

        //关闭弹框
        IsHaveMessage = false;
        Destroy(Message.gameObject);

        //播放音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    //点击取消按钮
    public void Back_No(Transform Message, int inviteId)
    {
        //关闭弹框
        IsHaveMessage = false;
        // Clears the flag, reports the declined invite with the user ID and inviteId, destroys the
        // popup and plays the click sound.
        ProtocolBytes protocol_SendAgreeInvitation = new ProtocolBytes();
        protocol_SendAgreeInvitation.AddString("CSLogic_CloseInvite");
        protocol_SendAgreeInvitation.AddInt(Root.data.MyUser.ID);
        protocol_SendAgreeInvitation.AddInt(inviteId);
        NetMgr.srvConn.Send(protocol_SendAgreeInvitation);

        Destroy(Message.gameObject);

        //播放音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    public void Back_No(Transform Message)
    {
        //关闭弹框
        IsHaveMessage = false;
        // Plain close used by informational popups: clears the flag and destroys the popup without
        // sending anything.
        Destroy(Message.gameObject);

        //播放音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    //打开房间里
    public void OpRoomPanel(ProtocolBase protoBase)
    {
        // Reply to CSLogic_AgreeInvitation. Result 0 opens the Room panel; 1 opens MatchingRoom
        // with the quick-match number first and the level limit second; in both the new panel
        // opens before this one closes. Negative results show a message box with No disabled: -1
        // too few roles, -2 daily games used up, -3 room full, -4 not enough diamonds.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //用户ID
        int ID = protocol.GetInt(start, ref start);
        //返回值
        int val = protocol.GetInt(start, ref start);
        if (val == 0)
        {
            PanelMgr.instance.OpenPanel<Room>("Room", Root.data,0);
            Close();
        }
        else if (val == 1)
        {
            // These two ints are read only in this branch, so the cursor moves past them only for
            // result 1.
            int levelFix = protocol.GetInt(start, ref start);
            int NumberQucik = protocol.GetInt(start, ref start);
            PanelMgr.instance.OpenPanel<MatchingRoom>("MatchingRoom", Root.data, NumberQucik, levelFix);
            Close();
        }
        else if (val == -1)
        {
            //显示信息
            GameObject ShopMessage_reg = Resources.Load<GameObject>("other/Message");
            GameObject ShopMessage = Instantiate(ShopMessage_reg) as GameObject;
            ShopMessage.transform.SetParent(Main, false);
            ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            //文本替换
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "可使用球员不足无法进入游戏！";

            //确认 按钮事件 
            Button o_Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
            o_Yes.onClick.RemoveAllListeners();
            o_Yes.onClick.AddListener(() =>
            {
                Back_No(ShopMessage.transform);
            });
            //否
            Button o_No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
            o_No.interactable = false;
        }
        else if (val == -2)
        {
            //显示信息
            GameObject ShopMessage_reg = Resources.Load<GameObject>("other/Message");
            GameObject ShopMessage = Instantiate(ShopMessage_reg) as GameObject;
            ShopMessage.transform.SetParent(Main, false);
            ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            //文本替换
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "当天比赛场次用完，无法进入游戏！";

            //确认 按钮事件 
            Button o_Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
            o_Yes.onClick.RemoveAllListeners();
            o_Yes.onClick.AddListener(() =>
            {
                Back_No(ShopMessage.transform);
            });
            //否
            Button o_No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
            o_No.interactable = false;
        }
        else if (val == -3)
        {
            //显示信息
            GameObject ShopMessage_reg = Resources.Load<GameObject>("other/Message");
            GameObject ShopMessage = Instantiate(ShopMessage_reg) as GameObject;
            ShopMessage.transform.SetParent(Main, false);
            ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            //文本替换
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "房间人数已满，无法进入游戏！";

            //确认 按钮事件 
            Button o_Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
            o_Yes.onClick.RemoveAllListeners();
            o_Yes.onClick.AddListener(() =>
            {
                Back_No(ShopMessage.transform);
            });
            //否
            Button o_No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
            o_No.interactable = false;
        }
        else if (val == -4)
        {
            //显示信息
            GameObject ShopMessage_reg = Resources.Load<GameObject>("other/Message");
            GameObject ShopMessage = Instantiate(ShopMessage_reg) as GameObject;
            ShopMessage.transform.SetParent(Main, false);
            ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            //文本替换
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "当前剩余钻石不足，请打开充值弹窗购买钻石。购买月卡是获得钻石最优惠的方式哦~！";

            //确认 按钮事件 
            Button o_Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
            o_Yes.onClick.RemoveAllListeners();
            o_Yes.onClick.AddListener(() =>
            {
                Back_No(ShopMessage.transform);
            });
            //否
            Button o_No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
            o_No.interactable = false;
        }
    }
    /// <summary>
    /// Reply to SCLogic_EnterRoom. Extra fields are read per result code: 0 carries room ID and
    /// level limit, -3 carries room ID and room type, and the other codes read nothing more. The
    /// wait overlay is hidden before branching on the code.
    /// </summary>
    public void Quick_JoinRoom(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        int ID = protocol.GetInt(start, ref start);
        int intVal = protocol.GetInt(start, ref start);
        Debug.Log("进入房间成功协议：" + protocolName + "返回值：" + intVal);
        if (intVal == 0)
        {
            //房间ID
            int roomId = protocol.GetInt(start, ref start);
            //房间匹配等级限制
            int roomLv = protocol.GetInt(start, ref start);
            // The level limit is stored on Root.data.matcRoom; the room ID is read only to reach
            // it.
            Root.data.matcRoom.Level_limit = roomLv;
            //成功后需要加载Room界面，将队员信息显示到界面上
        }
        //让等待层消失
        WaitResponController.GetInstance().Hidden();
        switch (intVal)
        {
            case 0:
                // Success closes this panel, opens Room with argument 0, and closes a RoomList on
                // the scene Canvas if one is attached.
                Close();
                //等待房间返回结果并打开对应的界面
                PanelMgr.instance.OpenPanel<Room>("Room", Root.data, 0);
                RoomList room = GameObject.Find("Canvas").GetComponent<RoomList>();
                if(room != null)
                {
                    room.OnCloseClick();
                }
                break;
            case -1:
                GameObject Prompt_reg1 = Resources.Load<GameObject>("other/Prompt");
                GameObject PromptObj1 = Instantiate(Prompt_reg1) as GameObject;
                PromptObj1.transform.SetParent(Main.parent, false);
                PromptObj1.transform.Find("Text").transform.GetComponent<Text>().text = "可使用球员不足无法进入游戏！";
                PromptObj1.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Yes_btn(-1);
                });
                break;
            case -2:
                GameObject Prompt_reg2 = Resources.Load<GameObject>("other/Prompt");
                GameObject PromptObj2 = Instantiate(Prompt_reg2) as GameObject;
                PromptObj2.transform.SetParent(Main.parent, false);
                PromptObj2.transform.Find("Text").transform.GetComponent<Text>().text = "比赛次数已达到上限，提升VIP等级可增加比赛的场次和奖励。";
                PromptObj2.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Yes_btn(-1);
                });
                break;
            case -3:
                // Result -3 asks for a password: the JoinRoom box inside an open RoomList(Clone)
                // gets the room ID, is shown, and its JoinBtn is rewired to send the password for
                // this room through RoomList. If that box is not found, nothing is shown.
                int roomIdRoom = protocol.GetInt(start, ref start);
                int roomTypeRoom = protocol.GetInt(start, ref start);

                Transform inputPasswordEntry = Main.parent.Find("RoomList(Clone)/JoinRoom");

                if (inputPasswordEntry != null)
                {
                    inputPasswordEntry.Find("RoomID/Text").GetComponent<Text>().text = roomIdRoom.ToString();
                    inputPasswordEntry.gameObject.SetActive(true);
                    inputPasswordEntry.Find("JoinBtn").GetComponent<Button>().onClick.RemoveAllListeners();
                    GameObject canvas = GameObject.Find("Canvas");
                    var roomList = canvas.GetComponent<RoomList>();
                    inputPasswordEntry.Find("JoinBtn").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        roomList.SendJoinRoomPassword(roomIdRoom, roomTypeRoom);
                       
                    });
                }
                break;
            case -4:
                GameObject Prompt_reg4 = Resources.Load<GameObject>("other/Prompt");
                GameObject PromptObj4 = Instantiate(Prompt_reg4) as GameObject;
                PromptObj4.transform.SetParent(Main.parent, false);
                PromptObj4.transform.Find("Text").transform.GetComponent<Text>().text = "该房间人满，无法进入游戏！";
                PromptObj4.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Yes_btn(-1);
                });
                break;
            case -5:
                GameObject Prompt_reg5 = Resources.Load<GameObject>("other/Prompt");
                GameObject PromptObj5 = Instantiate(Prompt_reg5) as GameObject;
                PromptObj5.transform.SetParent(Main.parent, false);
                PromptObj5.transform.Find("Text").transform.GetComponent<Text>().text = "密码不正确！";
                PromptObj5.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Yes_btn(-1);
                });
                break;
            case -6:
                GameObject Prompt_reg6 = Resources.Load<GameObject>("other/Prompt");
                GameObject PromptObj6 = Instantiate(Prompt_reg6) as GameObject;
                PromptObj6.transform.SetParent(Main.parent, false);
                PromptObj6.transform.Find("Text").transform.GetComponent<Text>().text = "当前剩余钻石不足，请打开充值弹窗购买钻石。购买月卡是获得钻石最优惠的方式哦~！";
                PromptObj6.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Yes_btn(-1);
                });
                break;
            default:
                Debug.Log("加入房间返回值，未知错误！");
                break;
        }
    }

    /// <summary>
    /// number is the party size sent to the server, 1 from the one button and 2 from Many. Type 2
    /// first shows a confirmation with the diamond-room rules and sends CSLogic_MasonryMatching
    /// only on Yes; type 3 sends CSLogic_SportsMatching at once; any other type does nothing.
    /// </summary>
    public void SnedOpenRoomProtocol(int number, int roomType)
    {
        if (roomType == 2)
        {
            //显示信息
            GameObject ShopMessage_reg = Resources.Load<GameObject>("other/Message");
            GameObject ShopMessage = Instantiate(ShopMessage_reg) as GameObject;
            ShopMessage.transform.SetParent(Main, false);
            ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            //文本替换
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "钻石场300钻石以上准入。比赛结束，分差1-2分，获胜方每人获得20钻石，失败方每人扣减20钻石。分差越大，获得和扣减的钻石越多。是否加入？";
            //确认 按钮事件 
            Button o_Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
            o_Yes.onClick.RemoveAllListeners();
            o_Yes.onClick.AddListener(() =>
            {
                PromptYesOnClick(number, roomType, ShopMessage);
            });
            //否
            Button o_No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
            o_No.onClick.RemoveAllListeners();
            o_No.onClick.AddListener(() =>
            {
                // No runs the one-argument overload, which destroys the popup and hides the
                // diamond choice node.
                PromptYesOnClick(ShopMessage);
            });
        }
        else if (roomType == 3)
        {
            ProtocolBytes protocol_SportsMatching = new ProtocolBytes();
            protocol_SportsMatching.AddString("CSLogic_SportsMatching");
            protocol_SportsMatching.AddInt(Root.data.MyUser.ID);
            //开始匹配几人
            protocol_SportsMatching.AddInt(number);
            NetMgr.srvConn.Send(protocol_SportsMatching);
        }
    }
    /// <summary>
    /// Sends the diamond match request with the chosen count, then destroys the confirmation popup;
    /// MasonryMatchingBack handles the reply.
    /// </summary>
    public void PromptYesOnClick(int number, int roomType, GameObject Obj)
    {
        //发送开始匹配网络通信
        ProtocolBytes protocol_OneMatching = new ProtocolBytes();
        protocol_OneMatching.AddString("CSLogic_MasonryMatching");
        protocol_OneMatching.AddInt(Root.data.MyUser.ID);
        //开始匹配几人
        protocol_OneMatching.AddInt(number);
        NetMgr.srvConn.Send(protocol_OneMatching);
        Destroy(Obj);
    }
    public void PromptYesOnClick(GameObject Obj)
    {
        Destroy(Obj);
        Transform ShowCashBtn = Main.Find("b_MasonryRoom/ShowMasonryBtn");
        if (ShowCashBtn != null)
        {
            ShowCashBtn.gameObject.SetActive(false);
        }
    }
    public void SportsMatchingBack(ProtocolBase protoBase)
    {
        // Reply to CSLogic_SportsMatching. Result 0 opens MatchingRoom with the returned level and
        // mode 3 and closes this panel; -1 and -2 show prompts for the daily limit and too few
        // roles; other values change nothing.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //用户ID
        int ID = protocol.GetInt(start, ref start);
        //当前等级
        int level = protocol.GetInt(start, ref start);
        //返回值
        int val = protocol.GetInt(start, ref start);
        if (val == 0)
        {
            PanelMgr.instance.OpenPanel<MatchingRoom>("MatchingRoom", Root.data, level, 3);
            Close();
        }
        else if (val == -1)
        {
            //已满
            GameObject Prompt_reg = Resources.Load<GameObject>("other/Prompt");
            GameObject PromptObj = Instantiate(Prompt_reg) as GameObject;
            PromptObj.transform.SetParent(Main.parent, false);
            PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = "今日竞技场比赛场次超过当天总次数！";
            //确定按钮
            PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Yes_btn(-1);
            });
        }
        else if (val == -2)
        {
            GameObject Prompt_reg = Resources.Load<GameObject>("other/Prompt");
            GameObject PromptObj = Instantiate(Prompt_reg) as GameObject;
            PromptObj.transform.SetParent(Main.parent, false);
            PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = "可使用球员不足无法进入游戏！";
            //确定按钮
            PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Yes_btn(-1);
            });
        }
    }
    //钻石匹配返回
    public void MasonryMatchingBack(ProtocolBase protoBase)
    {
        // Same layout and handling as SportsMatchingBack, with mode 2 for the diamond room.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //用户ID
        int ID = protocol.GetInt(start, ref start);
        //当前等级
        int level = protocol.GetInt(start, ref start);
        //返回值
        int val = protocol.GetInt(start, ref start);
        if (val == 0)
        {
            PanelMgr.instance.OpenPanel<MatchingRoom>("MatchingRoom", Root.data, level, 2);
            Close();
        }
        else if (val == -1)
        {
            //已满
            GameObject Prompt_reg = Resources.Load<GameObject>("other/Prompt");
            GameObject PromptObj = Instantiate(Prompt_reg) as GameObject;
            PromptObj.transform.SetParent(Main.parent, false);
            PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = "今日钻石比赛场次超过当天总次数！";
            //确定按钮
            PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Yes_btn(-1);
            });
        }
        else if (val == -2)
        {
            GameObject Prompt_reg = Resources.Load<GameObject>("other/Prompt");
            GameObject PromptObj = Instantiate(Prompt_reg) as GameObject;
            PromptObj.transform.SetParent(Main.parent, false);
            PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = "可使用球员不足无法进入游戏！";
            //确定按钮
            PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Yes_btn(-1);
            });
        }
    }

    public void NoviceMatchingBack(ProtocolBase protoBase)
    {
        // Same layout again with mode 4 for the novice room; here -1 means the level is too high.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //用户ID
        int ID = protocol.GetInt(start, ref start);
        //当前等级
        int level = protocol.GetInt(start, ref start);
        //返回值
        int val = protocol.GetInt(start, ref start);
        if (val == 0)
        {
            PanelMgr.instance.OpenPanel<MatchingRoom>("MatchingRoom", Root.data, level, 4);
            Close();
        }
        else if (val == -1)
        {
            //已满
            GameObject Prompt_reg = Resources.Load<GameObject>("other/Prompt");
            GameObject PromptObj = Instantiate(Prompt_reg) as GameObject;
            PromptObj.transform.SetParent(Main.parent, false);
            PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = "你已经是高手级人物，不能进入新手场欺负新人哦！";
            //确定按钮
            PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Yes_btn(-1);
            });
        }
        else if (val == -2)
        {
            GameObject Prompt_reg = Resources.Load<GameObject>("other/Prompt");
            GameObject PromptObj = Instantiate(Prompt_reg) as GameObject;
            PromptObj.transform.SetParent(Main.parent, false);
            PromptObj.transform.Find("Text").transform.GetComponent<Text>().text = "可使用球员不足无法进入游戏！";
            //确定按钮
            PromptObj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Yes_btn(-1);
            });
        }
    }
    //激活VIP等级返回信息
    public void BecomeVIPBack(ProtocolBase protoBase)
    {
        // Stores the new VIP level from the reply and repaints the labels through UpdataUserInfo.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //用户ID
        int ID = protocol.GetInt(start, ref start);
        //新的vip等级
        int vipLevel = protocol.GetInt(start, ref start);
        Root.data.MyUser.VIPLevel = vipLevel;
        //刷新显示信息
        UpdataUserInfo();
    }
    //查询是否显示任务标识
    public void ShowTaskPanelInfo(ProtocolBase protoBase)
    {
        // Lights the task badge only for a value of exactly 1; any other value hides it.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        int ID = protocol.GetInt(start, ref start);
        //是否弹出任务提示。返回值为1即弹出。否者不弹出。
        int val = protocol.GetInt(start, ref start);
        if (val == 1)
        {
            b_Task.transform.Find("Info").gameObject.SetActive(true);
        }
        else
        {
            b_Task.transform.Find("Info").gameObject.SetActive(false);
        }
    }

    public void CloseTeachingTask()
    {
        Close();
    }

    public void SelectVIPLevelBack(ProtocolBase protoBase)
    {
        // Ignored entirely while the local VIP level is 0, without reading the payload. Otherwise
        // the badge on the VIP button is shown when the reply's VIP field is 0 and hidden for any
        // other value; the last int is read but not used.
        if (Root.data.MyUser.VIPLevel == 0)
        {
            return;
        }
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //用户ID
        int ID = protocol.GetInt(start, ref start);
        //vip等级
        int vipLevel = protocol.GetInt(start, ref start);
        int val = protocol.GetInt(start, ref start);
        if (vipLevel == 0)
        {
            Main.Find("b_VIPLevel/Info").gameObject.SetActive(true);
        }
        else
        {
            Main.Find("b_VIPLevel/Info").gameObject.SetActive(false);
        }
    }

    //返回当前球员数量每个模式都至少需要3个才可以进入
    public void GetRoleAvailable(ProtocolBase protoBase)
    {
        // Skipped while the cached level is 0. Stores usable role counts for the novice, classic,
        // arena and diamond rooms in that payload order; the entry buttons compare them against 3.
        if (Root.data.MyUser.Level == 0)
        {
            return;
        }
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolName = protocol.GetString(start, ref start);
        //用户ID
        int ID = protocol.GetInt(start, ref start);
        //新手练场
        int Novice = protocol.GetInt(start, ref start);
        //经典模式
        int Classical = protocol.GetInt(start, ref start);
        //竞技场
        int Arena = protocol.GetInt(start, ref start);
        //钻石场
        int Masonry = protocol.GetInt(start, ref start);
        Root.data.MyUser.roleNoviceNumber = Novice;
        Root.data.MyUser.roleClassicalNumber = Classical;
        Root.data.MyUser.roleArenaNumber = Arena;
        Root.data.MyUser.roleMasonryNumber = Masonry;
        //不能进入显示灰色
        if (Root.data.MyUser.roleNoviceNumber < 3)
        {
            // Each mode with fewer than 3 usable roles is grayed; a mode with enough roles keeps
            // its current tint, since this method never sets white.
            b_NewmanRoom.transform.GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        if (Root.data.MyUser.roleClassicalNumber < 3)
        {
            b_ClassicRoom.transform.GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        if (Root.data.MyUser.roleArenaNumber < 3)
        {
            b_SportsRoom.transform.GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        if (Root.data.MyUser.roleMasonryNumber < 3)
        {
            b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }

    }

    public void GetGameNumber()
    {
        // Grays each of the classic, arena and diamond buttons whose daily game count has reached
        // MaxGameNum; with a cap of 150, 150 games grays the button and 149 leaves it.
        int classicNumber = Root.data.MyUser.ClassicNumber;
        int arenaNUmber = Root.data.MyUser.ArenaNumber;
        int masonryNumber = Root.data.MyUser.MasonryNumber;

        if (classicNumber >= Root.data.MyUser.MaxGameNum)
        {
            b_ClassicRoom.transform.GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        if (arenaNUmber >= Root.data.MyUser.MaxGameNum)
        {
            b_SportsRoom.transform.GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        if (masonryNumber >= Root.data.MyUser.MaxGameNum)
        {
            b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }

    }
    public void CheckMasonry()
    {
        // Grays the diamond room below 300 diamonds, the same threshold b_MasonryRoom_Btn
        // enforces.
        if (Root.data.MyUser.Masonry < 300)
        {
            b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
    }
    public void CheckRunRate()
    {
        // Does nothing until Total reaches 20; from then on a locked account grays all four room
        // buttons. Example: Total 19 with IsLock 1 changes nothing here, while Total 20 with
        // IsLock 1 grays every room.
        if (Root.data.MyUser.Total < 20)
        {
            return;
        }
        else
        {
            float fActual = (float)Root.data.MyUser.Flee;
            float fDemand = (float)Root.data.MyUser.Total;
            float resultFloat = fActual / fDemand;
            if (Root.data.MyUser.IsLock == 1)
            {
                b_MasonryRoom.transform.GetComponent<Image>().color = Color.gray;
                b_MasonryRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
                b_MasonryRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

                b_SportsRoom.transform.GetComponent<Image>().color = Color.gray;
                b_SportsRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
                b_SportsRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

                b_ClassicRoom.transform.GetComponent<Image>().color = Color.gray;
                b_ClassicRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
                b_ClassicRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;

                b_NewmanRoom.transform.GetComponent<Image>().color = Color.gray;
                b_NewmanRoom.transform.Find("Image").GetComponent<Image>().color = Color.gray;
                b_NewmanRoom.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
            }
            
        }
    }
}
