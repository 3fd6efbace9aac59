/*
 * Runs a six-seat match lobby: it keeps the shared Data.matcRoom model in step with server
 * messages and sends the player's actions (ready, start, switch seat, kick, invite, chat, leave,
 * change room) as ProtocolBytes requests. OnShowing wires the UI, asks for the room info and
 * registers twelve SCLogic_ handlers, which OnClosing removes again. GetRoomInfo fills
 * UserInfoList by 1-based seat and ShowRoom draws each seat. The Ready button's label also stores
 * the local player's state, and Ready_btn reads it to choose a request. A System.Threading.Timer
 * counts down on a pool thread by queueing values that Update displays. Leaving, changing room or
 * returning from a match clears the room model and passes the same Data object to the next panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Threading;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Text.RegularExpressions;

public class Room : PanelBase
{
    /// <summary>
    /// Shared room model, replaced in Init by the object the opener passes. Every handler reads and
    /// resets matcRoom and its six-entry UserInfoList in place, so the next panel opened with this
    /// object sees those changes.
    /// </summary>
    private Data data = new Data();

    private Transform Main;
    private Transform Tips;
    private Transform body;

    private Button ChangeRoom;
    private Button Ready;
    private Button Back;
    private Button InviteFriend;
    private Button trumpet;
    private Text t_timeCount;
    /// <summary>
    /// Seconds left on the header countdown. The pool-thread timer decrements it, and GetRoomInfo,
    /// LeaveRoom and CountDown_Back reset it.
    /// </summary>
    private int TimeCount;
    /// <summary>
    /// Created dormant in OnShowing, with both due time and period infinite. GetRoomInfo and
    /// CountDown_Back start it with Change(0, 1000); time_call and LeaveRoom stop it.
    /// </summary>
    private Timer time_time;
    private Text Shuoming;
    private Text t_roomName;
    private Text t_outTime;
    private Transform FriendMask;
    private Transform UserInformation;

    //聊天组件
    private Button Chat;            //当前
    private Button ChatMask;
    private Transform ChatPanel;        //当前
    private Button SendChatMessageBtn;  //当前
    private Transform Candidate;
    private Button SelectBtn;
    private Toggle WorldBtn;
    private Toggle RoomBtn;
    private Transform roomNews;
    private Transform worldNews;
    private Text SelectTxt;
    private Text WorldTxt;
    private Text RoomTxt;

    /// <summary>
    /// Second Init argument. When it is zero, the Ready, ChangeRoom and InviteFriend buttons are
    /// shown. Values 1 and 2 also hide every seat's State icon and the Back button. Any non-zero
    /// value hides the State icon in ShowRoom.
    /// </summary>
    private int manNumber = 0;

    //服务器图片
    private List<Sprite> UserImage = new List<Sprite>();
    //服务器图片
    private List<Sprite> PlayerImg = new List<Sprite>();
    //VIP极小
    private List<Sprite> VIPMin = new List<Sprite>();
    //VIP极大
    private List<Sprite> VIPMax = new List<Sprite>();
    //每秒倒计时
    private List<int> Time_val = new List<int>();

    private bool isWaitting = false;
    private float _timer = 0;

    /// <summary>
    /// IDs invited within the last ten seconds. Each invite appends one ID and schedules one
    /// TimeInvite, which removes index 0. The list therefore empties in the order the invites were
    /// made.
    /// </summary>
    private List<int> InvitatedFriendList = new List<int>();

    private RoomListInfo currRoom = null;

    /// <summary>
    /// Expects args[0] to be a Data and args[1] an int. A missing or wrongly typed argument throws
    /// at the cast. The skin path and layer are set here, before the base panel code builds the
    /// skin used in OnShowing.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "Room";
        layer = PanelLayer.Layer1;
        data = (Data)args[0];
        manNumber = (int)args[1];
    }
    /// <summary>
    /// Looks up every widget by hierarchy path, so renaming a child in the Room skin breaks the
    /// matching Find. It sends CSLogic_GetRoomInfo, then loads sprites through AddData, and
    /// registers the response handlers last.
    /// </summary>
    public override void OnShowing()
    {
        base.OnShowing();

        Main = skin.transform;
        body = Main.Find("Body");
        Shuoming = Main.Find("Shuoming").GetComponent<Text>();

        // Room chat is cleared first. After that, only room types 1 and 4 change the room-chat
        // flag: type 1 sets it to true and type 4 to false.
        Root.instance.ClearRoomChat();
        // Room type picks the rules text. Types 1 to 3 get one description each here, and
        // GetRoomInfo rewrites the text with the server's type once the reply arrives. Type 4 gets
        // its text only there.
        if (data.matcRoom.RoomType == 1)
        {
            Shuoming.text = "每名玩家每天最多参加100场经典场比赛；每名球员每天最多参加10场经典场比赛；" +
        "经典场比赛获胜方每人获得50金币和500经验值，MVP球员额外获得100金币和1000经验值。";
            Root.instance.SetRoomChat(true);
        }
        else if (data.matcRoom.RoomType == 2)
        {
            Shuoming.text = "每名玩家每天最多参加100场钻石场比赛；每名球员每天最多参加10场钻石场比赛；" +
        "钻石场比赛按等级匹配对手；比赛结束，获胜方分差1-2分，20钻石；分差3-4分，40钻石；分差5-6分，100钻石；分差7-11分，300钻石；失败方扣除相应钻石。。";
        }
        else if (data.matcRoom.RoomType == 3)
        {
            Shuoming.text = "每名玩家每天最多参加100场竞技场比赛；每名球员每天最多参加10场竞技场比赛；" +
        "竞技场比赛按竞技分匹配对手；获胜方每人获得1竞技分和1000经验值，MVP球员额外获得2竞技分和2000经验值，若连胜，奖励翻倍。";
        }
        else if (data.matcRoom.RoomType == 4)
        {
			Root.instance.SetRoomChat(false);
        }

        ChangeRoom = Main.Find("Right").transform.Find("ChangeRoom").GetComponent<Button>();
        ChangeRoom.onClick.AddListener(OnChangeClick);

        Ready = Main.Find("Right").transform.Find("Ready").GetComponent<Button>();
        Ready.onClick.AddListener(Ready_btn);

        Back = Main.Find("Back").transform.GetComponent<Button>();
        Back.onClick.AddListener(Back_btn);

        InviteFriend = Main.Find("Right/InviteFriend").GetComponent<Button>();
        InviteFriend.onClick.AddListener(LongPressClick);

        t_roomName = Main.Find("Head").transform.Find("RoomName_zhi").GetComponent<Text>();
        t_outTime = Main.Find("Head").transform.Find("OutTime_zhi").GetComponent<Text>();
        t_timeCount = Main.Find("Head").transform.Find("TimeCount").GetComponent<Text>();

        t_timeCount.text = string.Empty;
        t_timeCount.gameObject.SetActive(true);

        // The timer is built with no due time, so nothing ticks until a server message starts the
        // countdown.
        isWaitting = true;
        time_time = new Timer(time_call, this, Timeout.Infinite, Timeout.Infinite);

        FriendMask = Main.Find("Friend/Mask");
        // The mask gets a Button at runtime with no visual transition. Its one listener hides the
        // mask's parent, the friend list, through FriendMaskOnClick.
        FriendMask.gameObject.AddComponent<Button>();
        FriendMask.gameObject.GetComponent<Button>().transition = Selectable.Transition.None;
        FriendMask.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();

        Tips = GameObject.Find("Tips").transform;
        // Tips is found by a global name, so a scene without a "Tips" object makes this line
        // throw.
        trumpet = Tips.Find("Trumpet").GetComponent<Button>();
        trumpet.gameObject.SetActive(true);
        FriendMask.gameObject.GetComponent<Button>().onClick.AddListener(() => { FriendMaskOnClick(FriendMask.parent); });


        UserInformation = Main.Find("UserInformation");

        //聊天
        ChatPanel = Main.Find("ChatObj");
        Chat = Main.Find("Chat").GetComponent<Button>();
        // The Chat button and the panel's Mask both call the same toggle. Clicking outside the
        // panel therefore closes it exactly as the button does.
        Chat.onClick.AddListener(() => { ShowOrDisChatPanel(ChatPanel); });
        ChatMask = ChatPanel.Find("Mask").GetComponent<Button>();
        ChatMask.onClick.AddListener(() => { ShowOrDisChatPanel(ChatPanel); });
        SendChatMessageBtn = Main.Find("ChatObj/Button").GetComponent<Button>();
        SendChatMessageBtn.onClick.AddListener(ChatSnedBtnOnClick);
        //下拉    
        SelectBtn = Main.Find("ChatObj/DropDownList/Select").GetComponent<Button>();
        if (SelectBtn != null)
        {
            SelectBtn.GetComponent<Button>().onClick.AddListener(SelectBtnOnClick);
        }
        Candidate = Main.Find("ChatObj/DropDownList/Candidate").GetComponent<Transform>();
        SelectBtn = Main.Find("ChatObj/DropDownList/Select").GetComponent<Button>();
        WorldBtn = Main.Find("ChatObj/DropDownList/Candidate/World").GetComponent<Toggle>();
        WorldBtn.GetComponent<Toggle>().onValueChanged.AddListener(WorldBtnOnClick);
        RoomBtn = Main.Find("ChatObj/DropDownList/Candidate/Room").GetComponent<Toggle>();
        RoomBtn.GetComponent<Toggle>().onValueChanged.AddListener(RoomBtnOnClick);

        roomNews = ChatPanel.Find("News");
        worldNews = ChatPanel.Find("WorldNews");

        SelectTxt = Main.Find("ChatObj/DropDownList/Select/Text").GetComponent<Text>();
        WorldTxt = Main.Find("ChatObj/DropDownList/Candidate/World/Text").GetComponent<Text>();
        RoomTxt = Main.Find("ChatObj/DropDownList/Candidate/Room/Text").GetComponent<Text>();

        // Room chat is selected at start. This also sets SelectTxt, which ChatSnedBtnOnClick
        // compares against its two labels to choose the protocol.
        RoomBtnOnClick(true);

        // A non-zero manNumber opens the room in a restricted mode where the player cannot ready,
        // switch rooms or invite.
        if (manNumber != 0)
        {
            Ready.gameObject.SetActive(false);
            ChangeRoom.gameObject.SetActive(false);
            InviteFriend.gameObject.SetActive(false);
        }
        else
        {
            Ready.gameObject.SetActive(true);
            ChangeRoom.gameObject.SetActive(true);
            InviteFriend.gameObject.SetActive(true);
        }

        // Asks the server for this room's seats. The reply comes back as SCLogic_GetRoomInfo and
        // is handled by GetRoomInfo.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetRoomInfo");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        // AddData fills PlayerImg and VIPMax, which ShowRoom indexes, and attaches LongPressCS to
        // the six seat backgrounds. It must run before any seat is drawn.
        AddData();
        // For manNumber 1 or 2, the six ready icons (User1 to User6) and the Back button are
        // hidden. The player then cannot leave from this panel.
        if (manNumber == 1 || manNumber == 2)
        {
            for (int i = 1; i < 7; i++)
            {
                string str = string.Format("Body/User{0}", i);
                Main.Find(str).transform.Find("State").gameObject.SetActive(false);
            }
            Main.Find("Back").gameObject.SetActive(false);
        }
        // Each message name maps to one handler. OnClosing removes exactly these twelve pairs, so
        // any handler added here needs a matching DelListener there.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetRoomInfo", GetRoomInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_LeaveRoom", LeaveRoom);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Ready", playerPrepareState);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_StartGame", StartGame);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_SwitchPostion", SwitchPostionBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_AddFriendApply", BackAddFriend);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerFriend", GetMyFriendInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_InvitationFriend", InvitationFriendBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Countdown", CountDown_Back);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_ChatMessage", ChatMessageBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_TeamRoom", BackRoom);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_WorldMessage", GetWorldMessage);
    }
    /// <summary>
    /// Unregisters the twelve handlers added in OnShowing. Otherwise later server messages would
    /// reach a closed panel whose Transforms are gone.
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetRoomInfo", GetRoomInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_LeaveRoom", LeaveRoom);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Ready", playerPrepareState);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_StartGame", StartGame);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_SwitchPostion", SwitchPostionBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_AddFriendApply", BackAddFriend);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerFriend", GetMyFriendInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_InvitationFriend", InvitationFriendBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Countdown", CountDown_Back);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_ChatMessage", ChatMessageBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_TeamRoom", BackRoom);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_WorldMessage", GetWorldMessage);
    }
    /// <summary>
    /// Runs on a thread pool thread, so it touches no Unity objects. It only queues the current
    /// value for Update. Starting from TimeCount 3 with a one-second period, it queues 3, 2, 1, 0,
    /// and it stops the timer on the tick that sees 0.
    /// </summary>
    public void time_call(object obj)//每秒计时
    {
        // The stop happens before the add, so 0 is still queued and shown. TimeCount then drops to
        // -1, which no later tick reads because the timer is stopped.
        if (TimeCount == 0)
        {
            time_time.Change(Timeout.Infinite, Timeout.Infinite);
        }
        Time_val.Add(this.TimeCount);
        this.TimeCount--;
    }

    /// <summary>
    /// Drains one queued countdown value per frame onto the header text, on the main thread where
    /// UI calls are allowed.
    /// </summary>
    public override void Update()
    {
        if (Time_val.Count > 0)
        {
            t_timeCount.text = Time_val[0].ToString();
            Time_val.RemoveAt(0);
        }
    }

    /// <summary>
    /// Sends CSLogic_ChangRoom with the current type and ID, then clears the local room model and
    /// reopens a fresh Room panel with manNumber 0. The new panel's GetRoomInfo request then loads
    /// whatever room the server assigns.
    /// </summary>
    public void OnChangeClick()
    {
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_ChangRoom");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(data.matcRoom.RoomType);
        protocol.AddInt(data.matcRoom.RoomID);
        NetMgr.srvConn.Send(protocol);
        // The request above is built before this reset, because the reset zeroes RoomType and
        // RoomID, which the request has to carry.
        data.matcRoom.OutTiem = 0;
        data.matcRoom.RoomID = 0;
        data.matcRoom.RoomType = 0;
        data.matcRoom.CantTalk = 0;
        data.matcRoom.UserNumber = 0;
        data.MyTeam = 0;
        for (int i = 0; i < 6; i++)
        {
            data.matcRoom.UserInfoList[i].ID = 0;
            data.matcRoom.UserInfoList[i].userName = string.Empty;
            data.matcRoom.UserInfoList[i].VIPLevel = 0;
            data.matcRoom.UserInfoList[i].Level = 0;
            data.matcRoom.UserInfoList[i].ArenaScore = 0;
            data.matcRoom.UserInfoList[i].Win = 0;
            data.matcRoom.UserInfoList[i].HeadImg = 0;
            data.matcRoom.UserInfoList[i].Flee = 0;
            data.matcRoom.UserInfoList[i].Total = 0;
            data.matcRoom.UserInfoList[i].Postion = 0;
            data.matcRoom.UserInfoList[i].RoomMaster = 0;
            data.matcRoom.UserInfoList[i].Ready = 0;
            data.matcRoom.UserInfoList[i].RoleID = 0;
        }
        // Close comes before OpenPanel, so the new Room instance registers its own handlers after
        // this one has removed its own.
        Close();
        PanelMgr.instance.OpenPanel<Room>("Room", data, 0);

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Handles any player leaving. The payload holds the leaver's ID, the current room master's ID
    /// and a reason code (0 voluntary, 1 matched, 2 idle kick, 3 kicked by master, per the inline
    /// notes). The local player leaving closes the room. Anyone else leaving clears their seat and
    /// recounts.
    /// </summary>
    public void LeaveRoom(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        int lvID = proto.GetInt(start, ref start);//离开房间的id
        int FangZhuID = proto.GetInt(start, ref start);//房主的ID
        int LeaveRoomType = proto.GetInt(start, ref start);//0主动离开 1.匹配成功 2.挂机踢出 3.房主踢出

        // The self check sits inside the seat loop but ends with break on its first pass. It
        // therefore acts once, before any seat is examined.
        for (int i = 0; i < 6; i++)
        {
            // When the local player is the one leaving, the room model is wiped and the main
            // screen opens. Codes 2 and 3 also spawn a Prompt under Main's parent, so it outlives
            // this panel's skin.
            if (lvID == data.MyUser.ID)
            {
                data.matcRoom.OutTiem = 0;
                data.matcRoom.RoomID = 0;
                data.matcRoom.RoomType = 0;
                data.matcRoom.CantTalk = 0;
                data.matcRoom.UserNumber = 0;
                for (int j = 0; j < 6; j++)
                {
                    data.matcRoom.UserInfoList[j].ID = 0;
                    data.matcRoom.UserInfoList[j].userName = string.Empty;
                    data.matcRoom.UserInfoList[j].VIPLevel = 0;
                    data.matcRoom.UserInfoList[j].Level = 0;
                    data.matcRoom.UserInfoList[j].ArenaScore = 0;
                    data.matcRoom.UserInfoList[j].Win = 0;
                    data.matcRoom.UserInfoList[j].HeadImg = 0;
                    data.matcRoom.UserInfoList[j].Flee = 0;
                    data.matcRoom.UserInfoList[j].Total = 0;
                    data.matcRoom.UserInfoList[j].Postion = 0;
                    data.matcRoom.UserInfoList[j].RoomMaster = 0;
                    data.matcRoom.UserInfoList[j].RoleID = 0;
                }
                Close();
                PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", data, 1);
                string Message = string.Empty;
                // Only reasons 2 and 3 show a prompt. Reasons 0 and 1 return to the main screen
                // silently.
                if (LeaveRoomType == 2)
                {
                    GameObject obj = Resources.Load<GameObject>("other/Prompt");
                    var Prompt = GameObject.Instantiate(obj);
                    Prompt.transform.SetParent(Main.parent, false);
                    Message = "由于您长时间未准备，已被系统踢出房间！";
                    Prompt.transform.Find("Text").transform.GetComponent<Text>().text = Message;
                    Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { ExitUserInfo(Prompt); });
                }
                else if (LeaveRoomType == 3)
                {
                    GameObject obj = Resources.Load<GameObject>("other/Prompt");
                    var Prompt = GameObject.Instantiate(obj);
                    Prompt.transform.SetParent(Main.parent, false);
                    Message = "您已被房主踢出房间！";
                    Prompt.transform.Find("Text").transform.GetComponent<Text>().text = Message;
                    Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { ExitUserInfo(Prompt); });
                }

                break;
            }
            // Another player's seat is cleared in both the UI and the model, keyed by their
            // 1-based Postion. For example, Postion 5 hides Body/User5.
            if (data.matcRoom.UserInfoList[i].ID == lvID)
            {
                string UserPostion = string.Format("User{0}", data.matcRoom.UserInfoList[i].Postion);
                Transform User = body.Find(UserPostion);
                User.gameObject.SetActive(false);
                User.Find("UserName").GetComponent<Text>().text = string.Empty;
                User.Find("Level").GetComponent<Text>().text = string.Empty;
                
                User.Find("HeadPortrait").Find("RoomBoss").gameObject.SetActive(false);
                User.Find("HeadPortrait").Find("KickOutOneBtn").gameObject.SetActive(false);
                // Removes the Button that ShowRoom added to this seat, so a later occupant does
                // not inherit the old profile-click listener.
                Destroy(User.gameObject.GetComponent<Button>());
                data.matcRoom.UserInfoList[i].ID = 0;
                data.matcRoom.UserInfoList[i].userName = string.Empty;
                data.matcRoom.UserInfoList[i].VIPLevel = 0;
                data.matcRoom.UserInfoList[i].Level = 0;
                data.matcRoom.UserInfoList[i].ArenaScore = 0;
                data.matcRoom.UserInfoList[i].Win = 0;
                data.matcRoom.UserInfoList[i].HeadImg = 0;
                data.matcRoom.UserInfoList[i].Flee = 0;
                data.matcRoom.UserInfoList[i].Total = 0;
                data.matcRoom.UserInfoList[i].Postion = 0;
                data.matcRoom.UserInfoList[i].RoomMaster = 0;
                data.matcRoom.UserInfoList[i].Ready = 0;
                data.matcRoom.UserInfoList[i].RoleID = 0;
                // UserNumber is only decremented here. GetRoomInfo adds the reply's record count
                // to it rather than setting it.
                data.matcRoom.UserNumber--;
            }
        }
        // The server names the master in every leave message, so a new master after the old one
        // leaves gets the crown. If that master is the local player, the button becomes the
        // disabled "开始" (start).
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == FangZhuID)
            {
                Debug.LogError("fangzhuID:" + data.matcRoom.UserInfoList[i].ID);
                string User = string.Format("User{0}", data.matcRoom.UserInfoList[i].Postion);
                Transform FangZhu = body.Find(User);
                FangZhu.Find("HeadPortrait").Find("RoomBoss").gameObject.SetActive(true);
                if (FangZhuID == data.MyUser.ID)
                {
                    Ready.interactable = false;
                    Ready.transform.Find("Text").GetComponent<Text>().text = "开始";
                }
                data.matcRoom.UserInfoList[i].RoomMaster = 1;
                FangZhu.Find("State").gameObject.SetActive(false);
                data.matcRoom.UserInfoList[i].Ready = 0;
            }

        }
        // Re-evaluates kick buttons and seat-switch listeners, since the local player may have
        // just become master of a type 1 room.
        ClassRoomKickOut();
        // Any countdown stops. TimeCount is set to 15 and the header text is hidden until the
        // server sends a new countdown.
        time_time.Change(Timeout.Infinite, Timeout.Infinite);
        TimeCount = 15;
        t_timeCount.gameObject.SetActive(false);
    }
    /// <summary>
    /// 游戏开始
    /// </summary>
    /// <param name="protoBase"></param>
    public void StartGame(ProtocolBase protoBase)
    {
        // Reads the sender ID and a type. Only type 0 moves on to role selection. The click sound
        // plays for every type.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        int type = proto.GetInt(start, ref start);
        if (type == 0)
        {
            Close();
            PanelMgr.instance.OpenPanel<SelectRole>("SelectRole", data);
        }

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// The button label is the state machine. "准备" (ready) sends CSLogic_Ready with 0 and changes
    /// the label to "取消准备" (cancel ready). "取消准备" sends 1 and changes it back. "开始" (start) sends
    /// CSLogic_StartGame. Each of the three branches returns, so the sound block only runs when the
    /// label is none of these.
    /// </summary>
    public void Ready_btn()
    {
        // Once ready, the local player cannot switch seats: the click listeners on all six
        // backgrounds are removed. The long-press friend-list listener stays.
        if (Ready.transform.Find("Text").GetComponent<Text>().text == "准备")
        {
            for (int i = 1; i < 7; i++)
            {
                string userid = string.Format("BackGround{0}", i);
                Image userobj = Main.Find("Body/" + userid).GetComponent<Image>();
                LongPressCS longpress = userobj.gameObject.GetComponent<LongPressCS>();
                longpress.onClick.RemoveAllListeners();
            }
            // Inside this branch the label is already known to be "准备", so state becomes 0 and the
            // label becomes "取消准备".
            int state = -1;
            if (Ready.transform.Find("Text").GetComponent<Text>().text == "准备")
            {
                Ready.transform.Find("Text").GetComponent<Text>().text = "取消准备";
                state = 0;
            }
            else
            {
                Ready.transform.Find("Text").GetComponent<Text>().text = "准备";
                state = 1;
            }
            // A running countdown is hidden as soon as any of the six seats is not the local
            // player acting as master.
            if (t_timeCount.IsActive())
            {
                for (int i = 0; i < 6; i++)
                {
                    if (data.matcRoom.UserInfoList[i].RoomMaster == 1 && data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
                    {

                    }
                    else
                    {
                        t_timeCount.gameObject.SetActive(false);
                    }

                }
            }
            ProtocolBytes prb = new ProtocolBytes();
            prb.AddString("CSLogic_Ready");
            prb.AddInt(data.MyUser.ID);
            prb.AddInt(state);
            NetMgr.srvConn.Send(prb);
            return;
        }
        else if (Ready.transform.Find("Text").GetComponent<Text>().text == "取消准备")
        {
            // Cancelling restores seat switching by adding a SwitchPostion listener per
            // background. Each lambda captures its own loop-local userid, such as "BackGround4".
            for (int i = 1; i < 7; i++)
            {
                string userid = string.Format("BackGround{0}", i);
                Image userobj = Main.Find("Body/" + userid).GetComponent<Image>();
                LongPressCS longpress = userobj.gameObject.GetComponent<LongPressCS>();
                longpress.onClick.AddListener(() => { SwitchPostion(userid); });
            }
            // Inside this branch the label is already "取消准备", so state becomes 1 and the label
            // goes back to "准备".
            int state = -1;
            if (Ready.transform.Find("Text").GetComponent<Text>().text == "取消准备")
            {
                Ready.transform.Find("Text").GetComponent<Text>().text = "准备";
                state = 1;
            }
            else
            {
                Ready.transform.Find("Text").GetComponent<Text>().text = "取消准备";
                state = 0;
            }
            if (t_timeCount.IsActive())
            {
                for (int i = 0; i < 6; i++)
                {
                    if (data.matcRoom.UserInfoList[i].RoomMaster == 1 && data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
                    {

                    }
                    else
                    {
                        t_timeCount.gameObject.SetActive(false);
                    }

                }
            }
            ProtocolBytes prb = new ProtocolBytes();
            prb.AddString("CSLogic_Ready");
            prb.AddInt(data.MyUser.ID);
            prb.AddInt(state);
            NetMgr.srvConn.Send(prb);
            return;
        }
        else if (Ready.transform.Find("Text").GetComponent<Text>().text == "开始")
        {
            // Only the master sees "开始". The server answers with SCLogic_StartGame, which
            // StartGame handles.
            ProtocolBytes prb = new ProtocolBytes();
            prb.AddString("CSLogic_StartGame");
            prb.AddInt(data.MyUser.ID);
            NetMgr.srvConn.Send(prb);
            Debug.Log("游戏开始协议已发送！");
            return;
        }

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

    }

    /// <summary>
    /// Updates one seat's ready icon and its Ready flag. The flag is matched by user ID, not by
    /// seat. State 1 means ready and any other value means not ready. An ID not in the room changes
    /// nothing.
    /// </summary>
    public void playerPrepareState(ProtocolBase protoBase)
    {
        Sprite zhunbei = Resources.Load<Sprite>("Image/zhunbei/zhunbei");
        Sprite weizhunbei = Resources.Load<Sprite>("Image/zhunbei/weizhunbei");
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        // The second int is read only to advance the read offset. The third is the user ID matched
        // below.
        int point = proto.GetInt(start, ref start);
        int to = proto.GetInt(start, ref start);
        int state = proto.GetInt(start, ref start);
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == to)
            {
                string user = string.Format("User{0}", data.matcRoom.UserInfoList[i].Postion);
                Transform User = body.Find(user);
                if (state == 1)//state为1，状态 准备 
                {
                    User.Find("State").GetComponent<Image>().sprite = zhunbei;
                    data.matcRoom.UserInfoList[i].Ready = 1;
                }
                else
                {
                    User.Find("State").GetComponent<Image>().sprite = weizhunbei;
                    data.matcRoom.UserInfoList[i].Ready = 0;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Applies only to type 1 rooms whose master is the local player. Every other occupied seat
    /// gets a kick button. All six seat-switch click listeners are removed, so the master cannot
    /// move.
    /// </summary>
    public void ClassRoomKickOut()
    {
        // For other room types this method does nothing. Kick buttons and seat-switch listeners
        // keep whatever ShowRoom and AddData set.
        if (data.matcRoom.RoomType == 1)
        {
            for (int i = 0; i < 6; i++)
            {
                if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID && data.matcRoom.UserInfoList[i].RoomMaster == 1)
                {
                    // Seats are numbered 1 to 6. The master's own seat (its Postion) gets no kick
                    // button, but its background still loses its click listener below.
                    for (int j = 1; j < 7; j++)
                    {
                        if (j != data.matcRoom.UserInfoList[i].Postion)
                        {
                            string str = string.Format("User{0}", j);
                            Image userobj = Main.Find("Body/" + str + "/HeadPortrait").GetComponent<Image>();
                            bool isActive = userobj.IsActive();
                            if (isActive)
                            {
                                userobj.transform.Find("KickOutOneBtn").gameObject.SetActive(true);
                                userobj.transform.Find("KickOutOneBtn").GetComponent<Button>().onClick.RemoveAllListeners();
                                // userobj is declared inside the loop, so each listener kicks the
                                // seat it was created for. RemoveAllListeners first keeps repeated
                                // calls from stacking listeners.
                                userobj.transform.Find("KickOutOneBtn").GetComponent<Button>().onClick.AddListener(() => { KickOutClick(userobj.transform.parent); });
                            }
                        }
                        string userid = string.Format("BackGround{0}", j);
                        Image userobj2 = Main.Find("Body/" + userid).GetComponent<Image>();
                        LongPressCS longpress = userobj2.gameObject.GetComponent<LongPressCS>();
                        longpress.onClick.RemoveAllListeners();
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Parses the room header (type, ID, minimum score, record count, mute flag) and then num seat
    /// records of 21 fields each, in a fixed order that must match the server. Each record is
    /// written to UserInfoList[Postion - 1] and drawn at once.
    /// </summary>
    public void GetRoomInfo(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        data.matcRoom.RoomType = proto.GetInt(start, ref start);//场次类型
        data.matcRoom.RoomID = proto.GetInt(start, ref start);//房间ID
        t_roomName.text = data.matcRoom.RoomID.ToString();//房间ID
        data.matcRoom.OutTiem = proto.GetInt(start, ref start);//能加入的最低分
        t_outTime.text = data.matcRoom.OutTiem.ToString();//能加入的最低分
        // num is the number of seat records that follow. With num 0, only the header is applied
        // and no seat is drawn.
        int num = proto.GetInt(start, ref start);//返回房间数据的条数
        data.matcRoom.CantTalk = proto.GetInt(start, ref start);//是否被禁言 1.没有 2.被禁言
        // UserNumber is accumulated rather than assigned. The room reset paths zero it before a
        // fresh load.
        data.matcRoom.UserNumber += num;//房间人数
        for (int i = 0; i < num; i++)
        {
            int ID = proto.GetInt(start, ref start);
            string userName = proto.GetString(start, ref start);
            int VIPLevel = proto.GetInt(start, ref start);
            int Level = proto.GetInt(start, ref start);
            int ArenaScore = proto.GetInt(start, ref start);
            int Win = proto.GetInt(start, ref start);
            int Total = proto.GetInt(start, ref start);
            int Flee = proto.GetInt(start, ref start);
            int Postion = proto.GetInt(start, ref start);
            int RoomMaster = proto.GetInt(start, ref start);
            int Ready = proto.GetInt(start, ref start);
            int HeadImg = proto.GetInt(start, ref start);
            int userClassicCount = proto.GetInt(start, ref start);
            int userClassicWin = proto.GetInt(start, ref start);
            int userArenaCount = proto.GetInt(start, ref start);
            int userArenaWin = proto.GetInt(start, ref start);
            int userMasonryCount = proto.GetInt(start, ref start);
            int userMasonryWin = proto.GetInt(start, ref start);
            int userOwnClassicNumber = proto.GetInt(start, ref start);
            int userOwnEliteNumber = proto.GetInt(start, ref start);
            int userOwnGeniusNumber = proto.GetInt(start, ref start);
            // Postion is 1-based, so seat 1 uses index 0 and seat 6 uses index 5. A Postion
            // outside 1 to 6 throws here.
            data.matcRoom.UserInfoList[Postion - 1].ID = ID;
            data.matcRoom.UserInfoList[Postion - 1].userName = userName;
            data.matcRoom.UserInfoList[Postion - 1].VIPLevel = VIPLevel;
            data.matcRoom.UserInfoList[Postion - 1].Level = Level;
            data.matcRoom.UserInfoList[Postion - 1].ArenaScore = ArenaScore;
            data.matcRoom.UserInfoList[Postion - 1].Win = Win;
            data.matcRoom.UserInfoList[Postion - 1].Flee = Flee;
            data.matcRoom.UserInfoList[Postion - 1].Total = Total;
            data.matcRoom.UserInfoList[Postion - 1].Postion = Postion;
            data.matcRoom.UserInfoList[Postion - 1].RoomMaster = RoomMaster;
            data.matcRoom.UserInfoList[Postion - 1].Ready = Ready;
            data.matcRoom.UserInfoList[Postion - 1].HeadImg = HeadImg;
            data.matcRoom.UserInfoList[Postion - 1].userClassicCount = userClassicCount;
            data.matcRoom.UserInfoList[Postion - 1].userClassicWin = userClassicWin;
            data.matcRoom.UserInfoList[Postion - 1].userArenaCount = userArenaCount;
            data.matcRoom.UserInfoList[Postion - 1].userArenaWin = userArenaWin;
            data.matcRoom.UserInfoList[Postion - 1].userMasonryCount = userMasonryCount;
            data.matcRoom.UserInfoList[Postion - 1].userMasonryWin = userMasonryWin;
            data.matcRoom.UserInfoList[Postion - 1].userOwnClassicNumber = userOwnClassicNumber;
            data.matcRoom.UserInfoList[Postion - 1].userOwnEliteNumber = userOwnEliteNumber;
            data.matcRoom.UserInfoList[Postion - 1].userOwnGeniusNumber = userOwnGeniusNumber;
            ShowRoom(data.matcRoom.UserInfoList[Postion - 1]);
        }

        // Run after all seats are drawn, because it checks which HeadPortrait images are active to
        // decide where kick buttons go.
        ClassRoomKickOut();

        print(data.matcRoom.RoomType + "  data.matcRoom.RoomType");

        // Non-classic rooms start a three-second header countdown. From TimeCount 3, the header
        // shows 3, 2, 1, 0.
        if (data.matcRoom.RoomType != 1)
        {
            //房间剩余时间
            time_time.Change(0, 1000);
            TimeCount = 3;
            t_timeCount.gameObject.SetActive(true);
        }
        // If the tutorial canvas clone exists in the scene, the server is told that the tutorial
        // player stays in this room, with the room type and ID.
        GameObject Teaching = GameObject.Find("TeachingFromCanvas(Clone)");
        if (Teaching != null)
        {
            ProtocolBytes protocolNo = new ProtocolBytes();
            protocolNo.AddString("CSLogic_TeachingNotQuit");
            protocolNo.AddInt(data.MyUser.ID);
            protocolNo.AddInt(data.matcRoom.RoomType);
            protocolNo.AddInt(data.matcRoom.RoomID);
            NetMgr.srvConn.Send(protocolNo);
        }
        if (data.matcRoom.RoomType == 1)
        {
            Shuoming.text = "每名玩家每天最多参加100场经典场比赛；每名球员每天最多参加10场经典场比赛；经典场比赛获胜方每人获得50金币和500经验值，MVP球员额外获得100金币和1000经验值。";
            Root.instance.SetRoomChat(true);
        }
        else if (data.matcRoom.RoomType == 2)
        {
            Shuoming.text = "每名玩家每天最多参加100场钻石场比赛；每名球员每天最多参加10场钻石场比赛；钻石场300钻石以上准入；钻石场比赛按等级匹配对手；比赛结束，分差越大，获得和扣减的钻石越多。";
        }
        else if (data.matcRoom.RoomType == 3)
        {
            Shuoming.text = "每名玩家每天最多参加100场竞技场比赛；每名球员每天最多参加10场竞技场比赛；竞技场比赛按竞技分匹配对手；获胜方每人获得1竞技分和1000经验值，MVP球员额外获得2竞技分和2000经验值。";
        }
        else if (data.matcRoom.RoomType == 4)
        {
            Shuoming.text = "新手场中所有球员基础投篮命中率和进攻能力值都得到了一定程度的加成；新手场比赛获胜方每人获得25金币和250经验值；MVP球员额外获得50金币和500经验值。";
			Root.instance.SetRoomChat(false);
        }
        // Hides the waiting indicator last, after the whole room is drawn.
        WaitResponController.GetInstance().Hidden();
    }
    /// <summary>
    /// 初始化显示房间玩家的信息
    /// </summary>
    /// <param name="userInfo"></param>
    public void ShowRoom(RoomUserInfo userInfo)
    {
        Sprite zhunbei = Resources.Load<Sprite>("Image/zhunbei/zhunbei");
        Sprite weizhunbei = Resources.Load<Sprite>("Image/zhunbei/weizhunbei");
        // point is the seat's 1-based position. For example, 2 selects Body/User2.
        int point = userInfo.Postion;

        string user = string.Format("User{0}", point);
        Transform User = body.Find(user);
        User.Find("UserName").GetComponent<Text>().text = userInfo.userName;//显示玩家名字
        User.gameObject.SetActive(true);//显示
        // HeadImg 0 means no chosen portrait and uses PlayerImg[18]. Otherwise the value is
        // 1-based: HeadImg 7 shows PlayerImg[6]. PlayerImg holds 36 sprites, so values 1 to 36 are
        // in range.
        if (userInfo.HeadImg == 0)
        {
            User.Find("HeadPortrait").GetComponent<Image>().sprite = PlayerImg[18];
        }
        else
        {
            User.Find("HeadPortrait").GetComponent<Image>().sprite = PlayerImg[userInfo.HeadImg - 1];
        }

        // For the local player's seat, the portrait comes from the local profile's UserImg instead
        // of the server record, using the same 0 / minus-one rule.
        if (userInfo.ID == Root.data.MyUser.ID)
        {
            if (Root.data.MyUser.UserImg == 0)
            {
                User.Find("HeadPortrait").GetComponent<Image>().sprite = PlayerImg[18];
            }
            else
            {
                User.Find("HeadPortrait").GetComponent<Image>().sprite = PlayerImg[data.MyUser.UserImg - 1];
            }
        }

        // VIP levels are 1-based into the ten VIPMax sprites: level 3 shows VIPMax[2]. Level 0
        // hides the badge.
        if (userInfo.VIPLevel == 0)
        {
            User.Find("VIPLevel").gameObject.SetActive(false);
        }
        else
        {
            User.Find("VIPLevel").gameObject.SetActive(true);
            User.Find("VIPLevel").GetComponent<Image>().sprite = VIPMax[userInfo.VIPLevel - 1];
        }
        User.Find("Level").GetComponent<Text>().text = "Lv." + userInfo.Level.ToString();//玩家等级

        // The master gets the crown and no ready icon or kick button. Other seats show a ready
        // icon, whose sprite is chosen below.
        if (userInfo.RoomMaster == 1)//检测改玩家是否为房主
        {
            User.Find("HeadPortrait").Find("RoomBoss").gameObject.SetActive(true);
            User.Find("HeadPortrait").Find("KickOutOneBtn").gameObject.SetActive(false);
            User.Find("State").gameObject.SetActive(false);
        }
        else
        {
            User.Find("HeadPortrait").Find("RoomBoss").gameObject.SetActive(false);
            User.Find("State").gameObject.SetActive(true);
        }
        // In the restricted modes (non-zero manNumber), ready icons are hidden on every seat,
        // including the master's.
        if (manNumber != 0)
        {
            User.Find("State").gameObject.SetActive(false);
        }
        // For the local player, the server's flags set the Ready button's label. That label is
        // what Ready_btn branches on later: master gives a disabled "开始", ready gives "取消准备",
        // otherwise "准备".
        if (userInfo.ID == data.MyUser.ID)
        {
            if (userInfo.RoomMaster == 1)
            {
                Ready.interactable = false;
                Ready.transform.Find("Text").GetComponent<Text>().text = "开始";
            }
            else if (userInfo.Ready == 1)
            {
                Ready.interactable = true;
                Ready.transform.Find("Text").GetComponent<Text>().text = "取消准备";
                User.Find("State").GetComponent<Image>().sprite = zhunbei;
            }
            else
            {
                Ready.interactable = true;
                Ready.transform.Find("Text").GetComponent<Text>().text = "准备";
                User.Find("State").GetComponent<Image>().sprite = weizhunbei;
            }
        }
        else
        {
            if (userInfo.RoomMaster != 1)//不是房主玩家
            {
                if (userInfo.Ready == 1)
                {
                    User.Find("State").GetComponent<Image>().sprite = zhunbei;
                }
                else
                {
                    User.Find("State").GetComponent<Image>().sprite = weizhunbei;
                }
            }
        }
        // Adds a Button to the seat so clicking it opens the profile card. Callers that move or
        // clear a seat destroy this component first, so listeners do not pile up on a reused seat.
        User.gameObject.AddComponent<Button>();
        User.gameObject.GetComponent<Button>().onClick.AddListener(() => { ShowUserInformation(userInfo); });
    }
    /// <summary>
    /// Fills the profile card from the seat's record. Rates are formatted with "0.0%", which
    /// multiplies by 100. For example, 3 wins in 8 classic games shows "37.5%". A zero game count
    /// shows "0.0%" instead of dividing.
    /// </summary>
    public void ShowUserInformation(RoomUserInfo userInfo)
    {
        string userName = userInfo.userName;
        int userID = userInfo.ID;

        UserInformation.gameObject.SetActive(true);
        Image UserImage = UserInformation.Find("UserImage").GetComponent<Image>();
        Text zhi_ID_text = UserInformation.Find("Information/ID_zhi").GetComponent<Text>();
        Text zhi_level_text = UserInformation.Find("Information/Level_zhi").GetComponent<Text>();
        Text zhi_arena_sorces_text = UserInformation.Find("Information/ArenaScores_zhi").GetComponent<Text>();
        Text zhi_classic_text = UserInformation.Find("Information/Classic_zhi").GetComponent<Text>();
        Text zhi_arena_text = UserInformation.Find("Information/Arena_zhi").GetComponent<Text>();
        Text zhi_masonryt_text = UserInformation.Find("Information/Masonry_zhi").GetComponent<Text>();
        Text zhi_owncalssicplayer_text = UserInformation.Find("Information/ClassicPlayer_zhi").GetComponent<Text>();
        Text zhi_ownelitegplayer_text = UserInformation.Find("Information/ElitePlayer_zhi").GetComponent<Text>();
        Text zhi_owngeniflayer_text = UserInformation.Find("Information/GeniusPlayer_zhi").GetComponent<Text>();
        Text zhi_calssicw_text = UserInformation.Find("Information/ClassicWinningPercentage_zhi").GetComponent<Text>();
        Text zhi_arenaw_text = UserInformation.Find("Information/ArenaWinningPercentage_zhi").GetComponent<Text>();
        Text zhi_masonryw_text = UserInformation.Find("Information/MasonryWinningPercentage_zhi").GetComponent<Text>();
        Text zhi_escape_text = UserInformation.Find("Information/EscapeRate_zhi").GetComponent<Text>();
        Text zhi_vip_text = UserInformation.Find("Information/Vip_zhi").GetComponent<Text>();
        Button AddFriend = UserInformation.Find("AddFriend").GetComponent<Button>();   //加为好友
        Button AddBlackList = UserInformation.Find("AddBlackList").GetComponent<Button>();  //加入黑名单
        Button Exit = UserInformation.Find("Exit").GetComponent<Button>();  //关闭
        Exit.onClick.AddListener(() => { ExitUserInfo(); });
        Button Mask = UserInformation.Find("Mask").GetComponent<Button>();
        Mask.onClick.RemoveAllListeners();
        Mask.onClick.AddListener(CloseClick_Message);
        // Add-friend and blacklist are hidden when the card's name equals the local name. The
        // match is by name, not ID.
        if (userName == data.MyUser.userName)//屏蔽加为好友和加入黑名单组件
        {
            AddFriend.gameObject.SetActive(false);
            AddBlackList.gameObject.SetActive(false);
        }
        else
        {
            AddFriend.gameObject.SetActive(true);
            AddBlackList.gameObject.SetActive(true);
        }
        // Only records with a seat fill the fields and bind the buttons. With Postion 0, the card
        // opens with its previous contents.
        if (userInfo.Postion != 0)
        {
            UserInformation.Find("ID").GetComponent<Text>().text = userInfo.ID.ToString();

            if (userInfo.HeadImg == 0)
            {
                UserImage.sprite = PlayerImg[18];
            }
            else
            {
                UserImage.sprite = PlayerImg[userInfo.HeadImg - 1];
            }

            zhi_ID_text.text = userInfo.userName;
            zhi_level_text.text = userInfo.Level.ToString();
            zhi_classic_text.text = userInfo.userClassicCount.ToString();
            zhi_arena_text.text = userInfo.userArenaCount.ToString();
            zhi_masonryt_text.text = userInfo.userMasonryCount.ToString();
            // Each of the three modes guards its own count. A record with wins but a zero count
            // still shows 0.0%.
            if (userInfo.userClassicCount != 0)
            {
                zhi_calssicw_text.text = ((float)userInfo.userClassicWin / (float)userInfo.userClassicCount).ToString("0.0%");
            }
            else
            {
                zhi_calssicw_text.text = "0.0%";
            }
            if (userInfo.userArenaCount != 0)
            {
                zhi_arenaw_text.text = ((float)userInfo.userArenaWin / (float)userInfo.userArenaCount).ToString("0.0%");
            }
            else
            {
                zhi_arenaw_text.text = "0.0%";
            }
            if (userInfo.userMasonryCount != 0)
            {
                zhi_masonryw_text.text = ((float)userInfo.userMasonryWin / (float)userInfo.userMasonryCount).ToString("0.0%");
            }
            else
            {
                zhi_masonryw_text.text = "0.0%";
            }
            zhi_owncalssicplayer_text.text = userInfo.userOwnClassicNumber.ToString();
            zhi_ownelitegplayer_text.text = userInfo.userOwnEliteNumber.ToString();
            zhi_owngeniflayer_text.text = userInfo.userOwnGeniusNumber.ToString();
            // Escape rate is Flee over Total. For example, 1 flee in 20 games gives "5.0%".
            if (userInfo.Total != 0)
            {
                zhi_escape_text.text = ((float)userInfo.Flee / (float)userInfo.Total).ToString("0.0%");
            }
            else
            {
                zhi_escape_text.text = "0.0%";
            }
            zhi_arena_sorces_text.text = userInfo.ArenaScore.ToString();
            zhi_vip_text.text = userInfo.VIPLevel.ToString();

            AddFriend.onClick.RemoveAllListeners();
            AddFriend.onClick.AddListener(() => { AddFriendClick(userInfo.ID); });

            AddBlackList.onClick.RemoveAllListeners();
            AddBlackList.onClick.AddListener(() => { AddBlackListClick(userInfo.ID); });
        }
    }
    /// <summary>
    /// Closes a spawned prompt by destroying it, then plays the click sound.
    /// </summary>
    public void ExitUserInfo(GameObject Objec)
    {
        Destroy(Objec);
        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Hides the profile card and plays the click sound. The card object is kept for reuse by
    /// ShowUserInformation.
    /// </summary>
    public void ExitUserInfo()
    {
        UserInformation.gameObject.SetActive(false);

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Mask click path: hides the card without the sound that ExitUserInfo plays.
    /// </summary>
    public void CloseClick_Message()
    {
        UserInformation.gameObject.SetActive(false);
    }
    /// <summary>
    /// 点击加为好友按钮，传AddFriendID和MyUserID给后端
    /// </summary>
    /// <param name="AddFriendID"></param>
    public void AddFriendClick(int AddFriendID)
    {
        // Does not send a request when targeting itself. The sound plays either way, and the
        // server's reply is shown by BackAddFriend.
        if (AddFriendID != data.MyUser.ID)
        {
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_AddFriend");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(AddFriendID);
            NetMgr.srvConn.Send(protocol);
        }

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

    }
    /// <summary>
    /// 点击加入黑名单按钮，传AddBlackListID和MyUserID给后端
    /// </summary>
    /// <param name="AddBlackListID"></param>
    public void AddBlackListClick(int AddBlackListID)
    {
        if (AddBlackListID != data.MyUser.ID)
        {
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_AddBlackList");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(AddBlackListID);
            NetMgr.srvConn.Send(protocol);
        }

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// 点击踢一个出去按钮,传被踢的用户名和房主id
    /// </summary>
    /// <param name="User"></param>
    public void KickOutClick(Transform User)
    {
        // Resolves the seat's shown name back to an ID through UserInfoList, skipping empty names.
        // If no name matches, id stays 0 and that 0 is sent.
        int id = 0;
        string username = User.Find("UserName").GetComponent<Text>().text;
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].userName.Length > 0 && data.matcRoom.UserInfoList[i].userName == username)
            {
                id = data.matcRoom.UserInfoList[i].ID;
                break;
            }
        }
        // The server answers through SCLogic_LeaveRoom with reason 3, and LeaveRoom clears the
        // seat.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_KickRoom");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(id);
        NetMgr.srvConn.Send(protocol);

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Only asks the server. The panel stays open until SCLogic_LeaveRoom names the local player
    /// and LeaveRoom closes it.
    /// </summary>
    public void Back_btn()
    {
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_LeaveRoom");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Loads the sprite tables that ShowRoom, ShowUserInformation and the friend list index into.
    /// It also attaches the seat-background input handlers. It must run before the first room info
    /// is drawn.
    /// </summary>
    public void AddData()
    {
        // Loads 36 sprites from Player/Player/1 to 36 into UserImage, which this class does not
        // read again.
        for (int i = 1; i < 37; i++)
        {
            string UserName = string.Format("Player/Player/{0}", i);
            Sprite Img = Resources.Load<Sprite>(UserName);
            UserImage.Add(Img);
        }
        // Each of the six backgrounds gets a LongPressCS. A long press opens the friend list and a
        // click tries to move to that seat. ButtonName is loop-local, so each lambda keeps its own
        // name.
        for (int i = 1; i < 7; i++)
        {
            string ButtonName = string.Format("BackGround{0}", i);
            Image button = Main.Find("Body/" + ButtonName).GetComponent<Image>();
            LongPressCS longpress = button.gameObject.AddComponent<LongPressCS>();
            longpress.onLongPress.AddListener(() => { LongPressClick(); });
            longpress.onClick.AddListener(() => { SwitchPostion(ButtonName); });
        }
        // Loads 36 portraits. Index n-1 holds Player/UserPng/n, which matches the HeadImg - 1
        // lookups elsewhere.
        for (int i = 1; i < 37; i++)
        {
            string name = string.Format("Player/UserPng/{0}", i);
            Sprite img = Resources.Load<Sprite>(name);
            PlayerImg.Add(img);
        }
        // VIPMin takes VIP/1 to VIP/10. The class only reads VIPMax afterwards.
        for (int i = 1; i < 11; i++)
        {
            string name = i.ToString();
            Sprite img = Resources.Load<Sprite>("VIP/" + name);
            VIPMin.Add(img);

        }
        // VIPMax takes VIP/1d to VIP/10d, ten sprites indexed by VIPLevel - 1.
        for (int i = 1; i < 11; i++)
        {
            string name = i.ToString() + "d";
            Sprite img = Resources.Load<Sprite>("VIP/" + name);
            VIPMax.Add(img);
        }
    }

    /// <summary>
    /// Takes the seat number from the 11th character of the background name: "BackGround3" yields
    /// "3", so point is 3. Only one digit is read, which covers seats 1 to 6.
    /// </summary>
    public void SwitchPostion(string BackgroundName)
    {
        char[] ch = new char[1];
        // "BackGround" is exactly ten characters, so index 10 is the digit. If parsing fails,
        // point stays 0.
        BackgroundName.CopyTo(10, ch, 0, 1);
        string BackGround = new string(ch);
        int point = 0;
        int.TryParse(BackGround, out point);

        GameObject WantPostion = Main.Find("Body/User" + point).gameObject;
        if (WantPostion != null)
        {
            bool IsActive = WantPostion.activeInHierarchy;
            // A request is sent only when the target seat is empty (its User object is inactive).
            // The server then confirms through SwitchPostionBack.
            if (!IsActive)
            {
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_SwitchPostion");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(point);
                NetMgr.srvConn.Send(protocol);
            }
        }

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

    }

    /// <summary>
    /// Moves the named player to the confirmed seat. It hides and clears the old seat widget,
    /// updates Postion in the same UserInfoList entry and redraws through ShowRoom. The entry keeps
    /// its old list index, so after a move the index no longer equals Postion - 1.
    /// </summary>
    public void SwitchPostionBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        int MyID = proto.GetInt(start, ref start);
        int point = proto.GetInt(start, ref start);
        int num = -1;
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == MyID)
            {
                num = i;
                string user = string.Format("User{0}", data.matcRoom.UserInfoList[i].Postion);
                Transform User = body.Find(user);
                User.gameObject.SetActive(false);
                User.Find("UserName").GetComponent<Text>().text = string.Empty;
                User.Find("Level").GetComponent<Text>().text = string.Empty;
                User.Find("HeadPortrait").Find("RoomBoss").gameObject.SetActive(false);
                User.Find("HeadPortrait").Find("KickOutOneBtn").gameObject.SetActive(false);
                // The old seat's Button goes before the redraw adds a Button on the new seat.
                Destroy(User.gameObject.GetComponent<Button>());
                data.matcRoom.UserInfoList[i].Postion = point;
                ShowRoom(data.matcRoom.UserInfoList[i]);
            }
        }

        // Seats changed, so kick buttons are recomputed for a type 1 master.
        ClassRoomKickOut();
    }

    /// <summary>
    /// 添加好友返回
    /// </summary>
    /// <param name="protoBase"></param>
    public void BackAddFriend(ProtocolBase protoBase)
    {
        // Shows the server's result for a friend request in a Message popup: 1 sent, -1 already
        // sent, -2 already friends. Other codes leave the prefab's body text. The No button is
        // disabled, so only Yes closes it.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        int yunxing = proto.GetInt(start, ref start);

        GameObject Prompt = Resources.Load<GameObject>("other/Message");
        GameObject ShopMessage = Instantiate(Prompt);
        ShopMessage.transform.SetParent(Main, false);
        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        if (yunxing == 1)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "好友申请已发送，等待对方同意！";
        }
        else if (yunxing == -1)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "已发送申请，请勿重复发送。";
        }
        else if (yunxing == -2)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "你们已是好友，不要重复添加！";
        }
        Button yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        yes.onClick.RemoveAllListeners();
        yes.onClick.AddListener(() => { DestoyMessage(ShopMessage); });

        Button no = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        no.onClick.RemoveAllListeners();
        // The popup has no second choice, so No is left with no listener and made non-clickable.
        no.interactable = false;
    }
    /// <summary>
    /// Destroys the given popup and plays the click sound.
    /// </summary>
    public void DestoyMessage(GameObject obj)
    {
        Destroy(obj);

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 获得好友列表
    /// </summary>
    /// <param name="protoBase"></param>
    public void GetMyFriendInfo(ProtocolBase protoBase)
    {
        // Rebuilds the friend list from scratch. It replaces data.MyUser.FriendList and destroys
        // every row under the content. Destroy is deferred to the end of the frame, so the foreach
        // over the children is not disturbed.
        data.MyUser.FriendList = new List<User>();
        Transform friendcontent = Main.Find("Friend/FriendList/Mask/Content");
        foreach (Transform t in friendcontent)
        {
            Destroy(t.gameObject);
        }
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        // num records follow, and their length depends on state. Every record starts with ID,
        // name, VIP, level, image, state, Flee and Total. A record with state 0 stops there, while
        // any other state adds 26 more ints.
        int num = proto.GetInt(start, ref start);
        for (int i = 0; i < num; i++)
        {
            User us = new User();
            int id2 = proto.GetInt(start, ref start);
            us.ID = id2;
            string username = proto.GetString(start, ref start);
            us.userName = username;
            int VIPLevel = proto.GetInt(start, ref start);
            us.VIPLevel = VIPLevel;
            int Level = proto.GetInt(start, ref start);
            us.Level = Level;
            int userimg = proto.GetInt(start, ref start);
            us.UserImg = userimg;
            int state = proto.GetInt(start, ref start);
            us.UserState = state;
            int Flee = proto.GetInt(start, ref start);
            us.Flee = Flee;
            int Total = proto.GetInt(start, ref start);
            us.Total = Total;
            // A state 0 friend is neither stored in FriendList nor shown. The continue also skips
            // reading the fields it never sent.
            if (state == 0)
            {
                continue;
            }
            int userMaxClassicalNumber = proto.GetInt(start, ref start);
            us.userMaxClassicalNumber = userMaxClassicalNumber;
            int userClassicCount = proto.GetInt(start, ref start);
            us.userClassicCount = userClassicCount;
            int userClassicWin = proto.GetInt(start, ref start);
            us.userClassicWin = userClassicWin;
            int userCurrentClassicalNumber = proto.GetInt(start, ref start);
            us.userCurrentClassicalNumber = userCurrentClassicalNumber;
            //竞技
            int userMaxArenaNumber = proto.GetInt(start, ref start);
            us.userMaxArenaNumber = userMaxArenaNumber;
            int userArenaCount = proto.GetInt(start, ref start);
            us.userArenaCount = userArenaCount;
            int userArenaWin = proto.GetInt(start, ref start);
            us.userArenaWin = userArenaWin;
            int userCurrentArenaNumber = proto.GetInt(start, ref start);
            us.userCurrentArenaNumber = userCurrentArenaNumber;
            //砖石
            int userMaxMasonryNumber = proto.GetInt(start, ref start);
            us.userMaxMasonryNumber = userMaxMasonryNumber;
            int userMasonryCount = proto.GetInt(start, ref start);
            us.userMasonryCount = userMasonryCount;
            int userMasonryWin = proto.GetInt(start, ref start);
            us.userMasonryWin = userMasonryWin;
            int userCurrentMasonryNumber = proto.GetInt(start, ref start);
            us.userCurrentMasonryNumber = userCurrentMasonryNumber;
            int gold = proto.GetInt(start, ref start);
            us.Gold = gold;
            int masonry = proto.GetInt(start, ref start);
            us.Masonry = masonry;
            int arena = proto.GetInt(start, ref start);
            us.roleArenaNumber = arena;
            int classic = proto.GetInt(start, ref start);
            us.roleClassicalNumber = classic;
            int masonrys = proto.GetInt(start, ref start);
            us.roleMasonryNumber = masonrys;
            int nov = proto.GetInt(start, ref start);
            us.roleNoviceNumber = nov;
            int ownClassic = proto.GetInt(start, ref start);
            us.userOwnClassicNumber = ownClassic;
            int ownElite = proto.GetInt(start, ref start);
            us.userOwnEliteNumber = ownElite;
            int ownGenius = proto.GetInt(start, ref start);
            us.userOwnGeniusNumber = ownGenius;
            int ownRole = proto.GetInt(start, ref start);
            us.userOwnRoleNumber = ownRole;
            int islock = proto.GetInt(start, ref start);
            us.IsLock = islock;
            data.MyUser.FriendList.Add(us);

            // Only friends with state 1 get a row. Other non-zero states are kept in FriendList
            // but not shown.
            if (friendcontent != null && state == 1)
            {
                GameObject look = Resources.Load<GameObject>("other/RoomFriendList");
                var Friend = Instantiate(look);
                Friend.transform.SetParent(friendcontent, false);
                // Same portrait rule as the seats: 0 shows PlayerImg[18] and n shows
                // PlayerImg[n-1]. The row's ID and "LV." level texts are parsed back by
                // InvitationFriend.
                Friend.transform.Find("HeadImg/Di/Img").GetComponent<Image>().sprite = PlayerImg[userimg == 0 ? 18 : userimg - 1];
                Friend.transform.Find("ID").GetComponent<Text>().text = id2.ToString();
                Friend.transform.Find("Name").GetComponent<Text>().text = username;
                Friend.transform.Find("Level").GetComponent<Text>().text = "LV." + Level.ToString();
                Button button = Friend.transform.Find("Button").GetComponent<Button>();
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() => { InvitationFriend(Friend.transform); });
            }
        }

        // The friend panel opens only after the reply arrives, so a lost reply leaves it closed.
        Main.Find("Friend").gameObject.SetActive(true);
    }
    /// <summary>
    /// 长按显示好友列表
    /// </summary>
    public void LongPressClick()
    {
        // Entry point for both the InviteFriend button and a long press on a background. It only
        // requests the list, and GetMyFriendInfo opens the panel.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetFriendInfo");
        proto.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(proto);
    }
    /// <summary>
    /// Waits 0.1 s and then destroys the card if it still exists. The null check covers a card
    /// removed during the wait.
    /// </summary>
    private System.Collections.IEnumerator DeleteCard(Transform card)
    {
        yield return new WaitForSeconds(0.1f);
        if (card != null)
        {
            DestroyImmediate(card.gameObject);
        }

    }
    /// <summary>
    /// Called ten seconds after each invite through Invoke. It removes the oldest entry, so the
    /// friend can be invited again.
    /// </summary>
    public void TimeInvite()
    {
        Debug.LogError("10秒时间到移除第一个邀请的玩家");
        InvitatedFriendList.RemoveAt(0);
    }
    //邀请好友
    public void InvitationFriend(Transform ClickObj)
    {

        if (ClickObj != null)
        {
            // Recovers the level from the row text "LV.32" by stripping the prefix, then
            // int.Parse. Text that is not a number after the strip throws.
            string levelStr = ClickObj.Find("Level").GetComponent<Text>().text;
            string resalt = Regex.Replace(levelStr, "LV.", string.Empty);
            int level = int.Parse(resalt);
            // Level bands: 15–29 is 1, 30–44 is 2, 45–60 is 3, anything else is 0. The room's
            // Level_limit must equal band minus one. For example, level 32 gives band 2, which
            // needs Level_limit 1, and level 10 gives band 0, which needs -1.
            int level_t = 0;
            if (level >= 15 && level <= 29)
            {
                level_t = 1;
            }
            else if (level >= 30 && level <= 44)
            {
                level_t = 2;
            }
            else if (level >= 45 && level <= 60)
            {
                level_t = 3;
            }

            int id = int.Parse(ClickObj.Find("ID").GetComponent<Text>().text);
            if (id != 0)
            {
                // An ID still inside its ten-second window gets the "too frequent" prompt and no
                // request.
                if (InvitatedFriendList.Contains(id))
                {
                    InvitationBack();
                }
                else
                {
                    if (level_t - 1 != data.matcRoom.Level_limit)
                    {
                        LevelNotMatch();
                    }
                    else
                    {
                        // Per-mode entry checks run on the friend's cached record. If the ID is
                        // missing from FriendList, no check runs and the invite is still sent.
                        foreach (User user in data.MyUser.FriendList)
                        {
                            if (user.ID == id)
                            {
                                // Every refusal spawns a Prompt, finds it again by its "(Clone)"
                                // name, and wires Yes_btn(-1), which destroys it by that same
                                // name.
                                if (user.IsLock == 1)
                                {
                                    GameObject obj = Resources.Load<GameObject>("Other/Prompt");
                                    var Prompt = GameObject.Instantiate(obj);
                                    Prompt.transform.SetParent(Main, false);
                                    Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友账号处于锁定状态，不能进入游戏";
                                    Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
                                    return;
                                }
                                // Classic (type 1) needs level 15 and at least 3 classic players
                                // today. Arena (3) needs 25 and 3 arena players. Diamond (2) needs
                                // 25, 3 diamond players and at least 300 diamonds. Other types
                                // have no extra check.
                                if (Root.data.matcRoom.RoomType == 1)
                                {
                                    if (user.Level < 15)
                                    {
                                        GameObject obj = Resources.Load<GameObject>("Other/Prompt");
                                        var Prompt = GameObject.Instantiate(obj);
                                        Prompt.transform.SetParent(Main, false);
                                        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友等级未达到15级，不能进入经典场";
                                        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
                                        return;
                                    }
                                    if (user.roleClassicalNumber < 3)
                                    {
                                        GameObject obj = Resources.Load<GameObject>("Other/Prompt");
                                        var Prompt = GameObject.Instantiate(obj);
                                        Prompt.transform.SetParent(Main, false);
                                        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友今天可用经典场球员不足3人，不能进入经典场";
                                        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
                                        return;
                                    }
                                }
                                else if (Root.data.matcRoom.RoomType == 3)
                                {
                                    if (user.Level < 25)
                                    {
                                        GameObject obj = Resources.Load<GameObject>("Other/Prompt");
                                        var Prompt = GameObject.Instantiate(obj);
                                        Prompt.transform.SetParent(Main, false);
                                        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友等级未达到25级，不能进入竞技场";
                                        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
                                        return;
                                    }
                                    if (user.roleArenaNumber < 3)
                                    {
                                        GameObject obj = Resources.Load<GameObject>("Other/Prompt");
                                        var Prompt = GameObject.Instantiate(obj);
                                        Prompt.transform.SetParent(Main, false);
                                        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友今天可用竞技场球员不足3人，不能进入竞技场";
                                        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
                                        return;
                                    }
                                }
                                else if (Root.data.matcRoom.RoomType == 2)
                                {
                                    if (user.Level < 25)
                                    {
                                        GameObject obj = Resources.Load<GameObject>("Other/Prompt");
                                        var Prompt = GameObject.Instantiate(obj);
                                        Prompt.transform.SetParent(Main, false);
                                        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友等级未达到25级，不能进入钻石场";
                                        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
                                        return;
                                    }
                                    if (user.roleMasonryNumber < 3)
                                    {
                                        GameObject obj = Resources.Load<GameObject>("Other/Prompt");
                                        var Prompt = GameObject.Instantiate(obj);
                                        Prompt.transform.SetParent(Main, false);
                                        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友今天可用钻石场球员不足3人，不能进入钻石场";
                                        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
                                        return;
                                    }
                                    if (user.Masonry < 300)
                                    {
                                        GameObject obj = Resources.Load<GameObject>("Other/Prompt");
                                        var Prompt = GameObject.Instantiate(obj);
                                        Prompt.transform.SetParent(Main, false);
                                        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友今天可用钻石不足300，不能进入钻石场";
                                        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
                                        return;
                                    }
                                }
                                // The first matching friend ends the search after passing its
                                // checks.
                                break;
                            }
                        }
                        ProtocolBytes proto = new ProtocolBytes();
                        proto.AddString("CSLogic_InvitationFriend");
                        proto.AddInt(data.MyUser.ID);
                        proto.AddInt(id);
                        NetMgr.srvConn.Send(proto);
                        // The ID is recorded and a matching TimeInvite is scheduled, so each
                        // invite releases exactly one entry ten seconds later.
                        InvitatedFriendList.Add(id);
                        Invoke("TimeInvite", 10);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Prompt for an ID invited less than ten seconds ago. Yes destroys this specific instance.
    /// </summary>
    public void InvitationBack()
    {
        GameObject obj = Resources.Load<GameObject>("Other/Prompt");
        var Promptobj = GameObject.Instantiate(obj);
        Promptobj.transform.SetParent(Main, false);
        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "邀请过于频繁，请稍后再邀请哦！";
        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { DestoyMessage(Promptobj); });
    }

    /// <summary>
    /// Prompt for a friend whose level band does not match the room's Level_limit.
    /// </summary>
    public void LevelNotMatch()
    {
        GameObject obj = Resources.Load<GameObject>("Other/Prompt");
        var Promptobj = GameObject.Instantiate(obj);
        Promptobj.transform.SetParent(Main, false);
        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友等级不符合房间要求，不能进入房间！";
        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => { DestoyMessage(Promptobj); });
    }

    /// <summary>
    /// 关闭好友列表
    /// </summary>
    /// <param name="Friend"></param>
    public void FriendMaskOnClick(Transform Friend)
    {
        // Hides the friend panel passed by the mask's listener. The rows stay until the next
        // GetMyFriendInfo rebuilds them.
        Friend.gameObject.SetActive(false);
    }

    /// <summary>
    /// 邀请好友返回
    /// </summary>
    /// <param name="protoBase"></param>
    public void InvitationFriendBack(ProtocolBase protoBase)
    {
        // Shows the invitation result: 0 sent, -1 cannot invite, -2 already in a room, -3 already
        // invited. Other codes leave the prefab text. As in BackAddFriend, only Yes is usable.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        int Conter = proto.GetInt(start, ref start);

        GameObject Prompt = Resources.Load<GameObject>("other/Message");

        GameObject ShopMessage = Instantiate(Prompt);
        ShopMessage.transform.SetParent(Main, false);
        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        if (Conter == 0)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "邀请信息已发送，等待对方同意！";
        }
        else if (Conter == -1)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "好友无法邀请！";
        }
        else if (Conter == -2)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "好友已在房间中，无法邀请！";
        }
        else if (Conter == -3)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "已发送邀请，请勿重复发送。";
        }
        Button yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        yes.onClick.RemoveAllListeners();
        yes.onClick.AddListener(() => { DestoyMessage(ShopMessage); });

        Button no = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        no.onClick.RemoveAllListeners();
        no.interactable = false;
    }

    /// <summary>
    /// Server countdown control. Type 1 reads an extra NeedTime int and restarts the header
    /// countdown from it. Any other type runs one tick at zero, which stops the timer, and hides
    /// the text.
    /// </summary>
    public void CountDown_Back(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        int type = proto.GetInt(start, ref start);
        int state = proto.GetInt(start, ref start);
        int useid = proto.GetInt(start, ref start);

        if (type == 1)
        {
            isWaitting = false;
            t_timeCount.text = string.Empty;
            // NeedTime exists only in type 1 messages, so it is read inside this branch to keep
            // the offset right.
            int NeedTime = proto.GetInt(start, ref start);
            time_time.Change(0, 1000);
            TimeCount = NeedTime;
            t_timeCount.gameObject.SetActive(true);
            // If the message names the local player, state 0 disables the Ready button and any
            // other state enables it.
            if (data.MyUser.ID == useid)
            {
                if (state == 0)
                {
                    Ready.interactable = false;
                }
                else
                {
                    Ready.interactable = true;
                }
            }
        }
        else
        {
            // Starting at TimeCount 0 makes time_call queue a single 0 and stop the timer.
            time_time.Change(0, 1000);
            TimeCount = 0;
            t_timeCount.gameObject.SetActive(false);
        }
    }

    //显示聊天面板
    public void ShowOrDisChatPanel(Transform ChatObj)
    {
        // Toggles the panel. The chat button, the panel mask and a successful send all use it.
        if (ChatObj != null)
        {
            bool ActiveChat = ChatObj.gameObject.activeSelf;
            if (ActiveChat)
            {
                ChatObj.gameObject.SetActive(false);
            }
            else
            {
                ChatObj.gameObject.SetActive(true);
            }

        }
    }

    //选择下拉列表
    public void SelectBtnOnClick()
    {
        // Opens or closes the channel dropdown. It does not change the selection.
        Candidate.gameObject.SetActive(!Candidate.gameObject.activeSelf);
    }
    //世界聊天
    public void WorldBtnOnClick(bool ischeck)
    {
        // Selects world chat when checked. The world toggle becomes non-interactable and the room
        // toggle interactable, so only the other channel can be picked next. SelectTxt takes the
        // world label, which the send path compares against.
        SelectTxt.text = WorldTxt.text;
        worldNews.gameObject.SetActive(ischeck);
        roomNews.gameObject.SetActive(!ischeck);
        RoomBtn.interactable = ischeck;
        WorldBtn.interactable = !ischeck;
    }
    //房间聊天
    public void RoomBtnOnClick(bool ischeck)
    {
        // Mirror of WorldBtnOnClick for room chat. OnShowing calls it with true to make room chat
        // the default.
        SelectTxt.text = RoomTxt.text;
        roomNews.gameObject.SetActive(ischeck);
        worldNews.gameObject.SetActive(!ischeck);
        RoomBtn.interactable = !ischeck;
        WorldBtn.interactable = ischeck;
    }

    /// <summary>
    /// Sends one chat line. Messages that are empty or only spaces are dropped. Longer ones are cut
    /// to 35 characters, filtered, sent on the selected channel and echoed locally; room chat also
    /// shows a 4-second bubble over the sender's seat. Then the panel closes.
    /// </summary>
    public void ChatSnedBtnOnClick()
    {
        string ChatStr = string.Empty;
        Transform ChatInput = Main.Find("ChatObj/NewsInput");
        if (ChatInput != null)
        {
            ChatStr = ChatInput.GetComponent<InputField>().text;
        }

        // Blank input returns here, before ChatInput is used later. A missing input field also
        // leaves ChatStr empty and returns here.
        string chat = ChatStr.Replace(" ", string.Empty);
        if (chat.Length == 0)
        {
            return;
        }
        if (ChatStr.Length == 0)
        {
            return;
        }
        // Truncation comes before filtering. A 40-character message keeps its first 35 characters,
        // and is dropped if those are all spaces.
        if (ChatStr.Length > 35)
        {
            string Str = string.Empty;
            Str = ChatStr.Substring(0, 35);
            string tempstr = Str.Replace(" ", string.Empty);
            if (tempstr.Length == 0)
            {
                return;
            }
            ChatStr = SensitiveWords(Str);
        }
        else
        {
            ChatStr = SensitiveWords(ChatStr);
        }

        //房间聊天
        if (SelectTxt.text.ToString() == "当前聊天")
        {
            Debug.Log("SelectTxt.text.ToString() == 当前聊天");
            // The channel depends on SelectTxt matching one of two literal labels. If the toggles'
            // label texts differ from them, nothing is sent, though the input is still cleared.
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_ChatMessage");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddString(ChatStr);
            NetMgr.srvConn.Send(protocol);

            Transform ChatCont = Main.Find("ChatObj/News/NewsConter/Makes/Content");
            GameObject chatlist = Resources.Load<GameObject>("other/ChatList");
            GameObject ChatListObj = GameObject.Instantiate(chatlist);
            ChatListObj.transform.SetParent(ChatCont, false);
            ChatListObj.GetComponent<Text>().text = "【当前】<color=orange>" + data.MyUser.userName + "</color>:" + ChatStr;
        }
        //世界聊天
        else if (SelectTxt.text.ToString() == "世界聊天")
        {
            Debug.Log("SelectTxt.text.ToString() == 世界聊天");
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_WorldMessage");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddString(ChatStr);
            NetMgr.srvConn.Send(protocol);

            Transform ChatCont = Main.Find("ChatObj/WorldNews/NewsConter/Makes/Content");
            GameObject chatlist = Resources.Load<GameObject>("other/ChatList");
            GameObject ChatListObj = GameObject.Instantiate(chatlist);
            ChatListObj.transform.SetParent(ChatCont, false);
            ChatListObj.GetComponent<Text>().text = "【世界】<color=orange>" + data.MyUser.userName + "</color>:" + ChatStr;
        }

        
        // Cleared only after sending, so the line already holds the filtered text.
        ChatInput.GetComponent<InputField>().text = string.Empty;

        //显示当前pop
        if(SelectTxt.text.ToString() == "当前聊天")
        {
            // Finds the seat showing the local player's name and puts the message in that seat's
            // ShowChatMsg bubble.
            for (int i=0;i<6;++i)
            {
                if(data.MyUser.ID==data.matcRoom.UserInfoList[i].ID)
                {
                    for (int j = 1; j < 7; j++)
                    {
                        string str = string.Format("Body/User{0}", j);
                        Transform itemPlayer = Main.Find(str);
                        if (itemPlayer != null)
                        {
                            string playerName = Main.Find(str+"/UserName").GetComponent<Text>().text;
                            if (playerName == data.matcRoom.UserInfoList[i].userName)
                            {
                                GameObject goChatBg = Main.Find(str + "/ShowChatMsg").gameObject;
                                if (goChatBg != null)
                                {
                                    goChatBg.SetActive(true);
                                    goChatBg.transform.Find("Text").GetComponent<Text>().text = ChatStr;
                                    // Stopping the string-started coroutine first means a new
                                    // message gets a full 4 seconds and is not hidden by an
                                    // earlier timer.
                                    StopCoroutine("HideChatMsg");
                                    StartCoroutine("HideChatMsg", goChatBg);
                                }
                                break;
                            }
                        }

                    }

                    break;
                }
            }
        }

        // Toggles the panel. It was open while typing, so a send closes it.
        this.ShowOrDisChatPanel(ChatPanel);

        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Appends a world chat line tagged with the world prefix and an orange name. The num field is
    /// read only to advance the offset.
    /// </summary>
    public void GetWorldMessage(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        int num = proto.GetInt(start, ref start);
        string Name = proto.GetString(start, ref start);
        string Text = proto.GetString(start, ref start);


        Transform ChatCont = Main.Find("ChatObj/WorldNews/NewsConter/Makes/Content");
        GameObject chatlist = Resources.Load<GameObject>("other/ChatList");
        var ChatListObj = GameObject.Instantiate(chatlist);
        ChatListObj.transform.SetParent(ChatCont, false);
        ChatListObj.GetComponent<UnityEngine.UI.Text>().text = "【世界】<color=orange>" + Name + "</color>:" + Text;
    }


    /// <summary>
    /// Replaces every listed entry with a single "*" in list order, using case-sensitive ordinal
    /// matching. Each occurrence collapses to one star whatever its length: if "xy" were listed,
    /// "axyb" would become "a*b".
    /// </summary>
    public string SensitiveWords(string str)
    {
        string[] Bad = new string[] {  "屁眼", "傻逼", "sb", "日你", "日你妈", "妈逼", "日逼", "B", "b,", "贱人", "贱货", "操你",
                                        "赌", "赌球", "罂粟", "冰毒", "海洛因", "阴蒂", "阴道", "阴唇", "性交", "泡友", "pao友", "阴户",
                                        "乳房", "手枪", "炸弹", "枪", "炮", "婊子", "成人片", "淫靡", "迷昏药", "淫水", "淫兽", "阴毛",

                                        "小穴", "色情片", "色情电影", "三级片", "三秒倒", "三级电影", "肉棒", "免费电影", "裸照", "奸杀",
                                        "乱伦", "口交", "禁网禁片", "激情视频", "激情电影", "黄色电影", "肛交", "SM", "性奴", "h图", "h漫",
                                        "口淫", "卖身", "JJ", "幼交", "骚女", "嫩逼", "一夜激情", "母子乱伦", "足交", "群交", "乳交",
                                        "屁眼", "性服务", "犬交", "兽交", "裸聊", "菊暴", "菊爆", "暴菊", "爆菊", "性爱", "性奴集中营",

                                        "妓女", "昏药", "蒙汗药粉", "古方迷香", "迷奸药", "催情药", "女伟哥", "迷药", "迷魂药", "迷昏药", "迷幻药",
                                        "迷情粉", "迷情药", "蒙汗药", "春药", "妓院", "肉棍", "强奸", "强暴", "春宫", "鸡巴", "激情", "妓女",
                                        "嫩穴", "嫖鸡", "嫖妓", "玉蒲团",

                                        "法轮", "打砸抢", "中功", "轮功", "法0功", "法O功", "法伦", "法L", "fa轮", "自fen", "法X功",                                         "轮子功", "FL功", "flg", "法某功", "LHZ", "自焚", "共产党", "wenjiabao", "温家宝", "邓小平",

                                        "反对共产主义", "反对共产党", "反党", "反共", "疆独", "现在的党", "共产觉", "灭共", "共X党", "中共洗脑",
                                        "中共腐败", "中共独裁", "亡党", "毛泽东", "刘少奇", "李先念", "杨尚昆", "江泽民", "胡锦涛", "习近平", "挂", "台独" };
        // Later entries are matched against text where earlier entries are already starred. A
        // longer entry that contains an earlier one will not match afterwards.
        for (int i = 0; i < Bad.Length; i++)
        {
            str = str.Replace(Bad[i], "*");
        }
        return str;
    }

    /// <summary>
    /// Hides a seat bubble after 4 seconds and clears its text so the next message starts empty.
    /// </summary>
    private System.Collections.IEnumerator HideChatMsg(GameObject obj)
    {
        yield return new WaitForSeconds(4);
        obj.SetActive(false);
        obj.transform.Find("Text").GetComponent<Text>().text = string.Empty;
    }


    /// <summary>
    /// Adds a room chat line from another player. If the local player is seated, it also shows the
    /// bubble on whichever seat shows the sender's name.
    /// </summary>
    public void ChatMessageBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        int num = proto.GetInt(start, ref start);
        string Name = proto.GetString(start, ref start);
        string Text = proto.GetString(start, ref start);

        Transform ChatCont = Main.Find("ChatObj/News/NewsConter/Makes/Content");
        GameObject chatlist = Resources.Load<GameObject>("other/ChatList");
        var ChatListObj = GameObject.Instantiate(chatlist);
        ChatListObj.transform.SetParent(ChatCont, false);
        ChatListObj.GetComponent<UnityEngine.UI.Text>().text = Name + ":" + Text;

        // The outer loop only checks that the local ID is in the room. The bubble seat is then
        // found by the sender's name, not by the local seat.
        for (int i = 0; i < 6; ++i)
        {
            if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID)
            {
                for (int j = 1; j < 7; j++)
                {
                    string str = string.Format("Body/User{0}", j);
                    Transform itemPlayer = Main.Find(str);
                    if (itemPlayer != null)
                    {
                        string playerName = Main.Find(str + "/UserName").GetComponent<UnityEngine.UI.Text>().text;
                        if (playerName == Name)
                        {
                            GameObject goChatBg = Main.Find(str + "/ShowChatMsg").gameObject;
                            if (goChatBg != null)
                            {
                                goChatBg.SetActive(true);
                                goChatBg.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Text;
                                // Unlike the send path, this one does not stop an earlier
                                // HideChatMsg first.
                                StartCoroutine("HideChatMsg", goChatBg);
                            }
                            break;
                        }
                    }
                }

                break;
            }
        }
    }
    /// <summary>
    /// After a match, d == 0 means this client returns to a room. Types 2–4 reopen MatchingRoom
    /// with the server's roomid and type, and others reopen Room with manNumber 0. Any other d goes
    /// to the main screen.
    /// </summary>
    public void BackRoom(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int id = proto.GetInt(start, ref start);
        int d = proto.GetInt(start, ref start);
        int roomid = proto.GetInt(start, ref start);
        if (d == 0)//如果为玩家自身 
        {
            // The type is read here before the reset below, because the reset changes it to -1.
            if (data.matcRoom.RoomType == 2 || data.matcRoom.RoomType == 3 || data.matcRoom.RoomType == 4)
            {
                PanelMgr.instance.OpenPanel<MatchingRoom>("MatchingRoom", data, roomid, data.matcRoom.RoomType);
            }
            else
            {
                PanelMgr.instance.OpenPanel<Room>("Room", data, 0);

            }
            Close();
        }
        else
        {
            Close();
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", data, 1);
        }
        // The reset runs after the next panel was opened with this same data object. It zeroes
        // match counters and scores, clears the card list and wipes all six seat records.
        data.matcRoom.AllCardNumber = 0;
        data.matcRoom.OutTiem = 0;
        data.matcRoom.RoomID = 0;
        // Set to -1 here, while the other reset paths in this class use 0.
        data.matcRoom.RoomType = -1;
        data.matcRoom.UserNumber = 0;
        data.matcRoom.CantTalk = 0;
        data.matcRoom.MyTeamScore = 0;
        data.matcRoom.OtherTeamScore = 0;
        data.MyTeam = 0;
        data.CardList.Clear();
        for (int i = 0; i < 6; i++)
        {
            data.matcRoom.UserInfoList[i].Postion = 0;
            data.matcRoom.UserInfoList[i].Ready = 0;
            data.matcRoom.UserInfoList[i].RoomMaster = 0;
            data.matcRoom.UserInfoList[i].HeadImg = 0;
            data.matcRoom.UserInfoList[i].ID = 0;
            data.matcRoom.UserInfoList[i].userName = string.Empty;
            data.matcRoom.UserInfoList[i].Level = 0;
            data.matcRoom.UserInfoList[i].VIPLevel = 0;
            data.matcRoom.UserInfoList[i].ArenaScore = 0;
            data.matcRoom.UserInfoList[i].Win = 0;
            data.matcRoom.UserInfoList[i].Flee = 0;
            data.matcRoom.UserInfoList[i].Total = 0;
            data.matcRoom.UserInfoList[i].RoleID = 0;
            data.matcRoom.UserInfoList[i].Team = 0;
            data.matcRoom.UserInfoList[i].ContraPositionID = 0;
            data.matcRoom.UserInfoList[i].Region = 0;
            // HoldBallStart resets to 1, unlike the other fields, which reset to 0.
            data.matcRoom.UserInfoList[i].HoldBallStart = 1;
            data.matcRoom.UserInfoList[i].CardNumber = 0;
            data.matcRoom.UserInfoList[i].HitRate = 0;
            data.matcRoom.UserInfoList[i].MakerState = 0;
            data.matcRoom.UserInfoList[i].RoleNumber = 0;
            data.matcRoom.UserInfoList[i].RoomMaster = 0;
            data.matcRoom.UserInfoList[i].UserState.Clear();
        }
    }

    /// <summary>
    /// Closes the panel without any request or model reset.
    /// </summary>
    public void OnCloseClick()
    {
        Close();
    }
    /// <summary>
    /// Destroys the first object named "Prompt(Clone)" in the scene. -1 only dismisses, 0 also
    /// closes this panel and opens Login_Main, and other values log an error. The click sound plays
    /// in all cases.
    /// </summary>
    public void Yes_btn(int val)
    {
        GameObject obj = GameObject.Find("Prompt(Clone)");
        Destroy(obj);

        // All refusal prompts in InvitationFriend pass -1, so none of them close the room.
        switch (val)
        {
            case -1:
                break;
            case 0:
                Close();
                PanelMgr.instance.OpenPanel<Login_Main>(string.Empty);
                break;
            default:
                Debug.Log("未知错误！");
                break;
        }


        //play音乐
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
}
