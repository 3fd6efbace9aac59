/*
 * Runs the lobby panel where a solo player, or a party led by a room master, waits before server
 * matchmaking. Init stores the shared Data record, the party size and the room type. OnShowing
 * wires the buttons, asks the server for the seat list and registers six server-message handlers,
 * which OnClosing removes again. Server replies fill data.matcRoom.UserInfoList, whose six slots
 * map slot i to the seat object Body/User(i+1), and each handler redraws the affected seat. The
 * text on the StartMatching button doubles as the lobby state: StartMatchingOnClick reads it to
 * choose between start, cancel and ready requests, and the room-info and ready handlers rewrite
 * it. Friend invitations with a ten-second throttle, player detail cards, room or world chat with
 * a word filter, and leaving the room round out the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Every UI lookup below uses a path string inside the MatchingRoom skin, such as Body/User3 or
/// ChatObj/NewsInput, so renaming an object in that prefab requires changing the matching Find
/// string here.
/// </summary>
public class MatchingRoom : PanelBase 
{
    private Transform  Tips;
    private Button trumpet;
    private Transform Main;
    private int time ;
    /// <summary>
    /// Avatar sprites loaded by AddData from Player/UserPng/1 to 36, so avatar id n sits at index
    /// n-1 and id 0 falls back to index 18 everywhere an avatar is drawn.
    /// </summary>
    private List<Sprite> PlayerImg = new List<Sprite>();
    /// <summary>
    /// Small VIP badges VIP/1 to VIP/10, stored at index VIP level minus one.
    /// </summary>
    private List<Sprite> VIPMin = new List<Sprite>();
    /// <summary>
    /// Large VIP badges VIP/1d to VIP/10d; ShowRoom reads VIPLevel-1 from here, so only levels 1 to
    /// 10 have a sprite.
    /// </summary>
    private List<Sprite> VIPMax = new List<Sprite>();
    private bool isStartTimer;
    /// <summary>
    /// Party size from Init args[1]; 1 hides invitations and chat and sends the _One matching
    /// requests, any other value sends the _Many requests and requires a three-member party.
    /// </summary>
    private int manNumber;
    /// <summary>
    /// Shared game data, replaced in Init by args[0]; the room slots, the friend list and the local
    /// user record are all read and written through this one object.
    /// </summary>
    private Data data = new Data();
    /// <summary>
    /// Room type from Init args[2]; values 1 to 4 pick the rules text, and 1 to 3 also pick the
    /// level and roster checks applied to invited friends.
    /// </summary>
    private int roomType;
    private Button InvitationFriendBtn;
    private Button StartMatching;
    private Transform FriendMask;

    private Button Chat;
    private Transform ChatPanel;
    private Button ChatPanelMask;
    private Button SendChatMessageBtn;

    //好友信息面板
    private Transform UserInformation;

    private Toggle WorldBtn;
    private Toggle RoomBtn;
    private Transform roomNews;
    private Transform worldNews;
    private Transform MessageTip;
    private Text SelectTxt;
    private Text WorldTxt;
    private Text RoomTxt;
    private Text Shuoming;
    /// <summary>
    /// Friend IDs invited within the last ten seconds; each invite appends one ID and schedules
    /// TimeInvite, which removes the oldest, so the list drains in the order it filled.
    /// </summary>
    private List<int> InvitatedFriendList =new List<int>();
    /// <summary>
    /// Arguments must arrive as Data, int party size and int room type in that order, and a cast
    /// throws if a type differs. Only values are stored here; the UI is wired later in OnShowing
    /// once the skin exists.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args); skinPath = "MatchingRoom";
        layer = PanelLayer.Layer1;
        data = (Data)args[0];
        manNumber = (int)args[1];
        roomType = (int)args[2];
    }

    public override void OnShowing()
    {
        // base.OnShowing must run first because it provides skin, and every Find below starts from
        // skin.transform.
        base.OnShowing();

        Main = skin.transform;

        InvitationFriendBtn = Main.Find("InvitationFriend").GetComponent<Button>();
        InvitationFriendBtn.onClick.AddListener(OpenInvitationFriendList);

        StartMatching = Main.Find("StartMatching").GetComponent<Button>();
        StartMatching.onClick.AddListener(StartMatchingOnClick);

        // Empties the room chat held by Root before this lobby's chat is shown, so lines from an
        // earlier room don't carry over.
        Root.instance.ClearRoomChat();//清空聊天内容
        Shuoming = Main.Find("Shuoming").GetComponent<Text>();
        // Room types outside 1 to 4 leave the rules text as authored in the prefab.
        if (roomType == 1)
        {
            // This rules text is display only; the level, roster and Masonry checks in
            // InvitationFriend are separate and have to be kept in step by hand.
            Shuoming.text = "每名玩家每天最多参加100场经典场比赛；每名球员每天最多参加10场经典场比赛；经典场比赛获胜方每人获得50金币和500经验值，MVP球员额外获得100金币和1000经验值。";
        }
        else if (roomType == 2)
        {
            Shuoming.text = "每名玩家每天最多参加100场钻石场比赛；每名球员每天最多参加10场钻石场比赛；钻石场300钻石以上准入；钻石场比赛按等级匹配对手；比赛结束，分差越大，获得和扣减的钻石越多。";
        }
        else if (roomType == 3)
        {
            Shuoming.text = "每名玩家每天最多参加100场竞技场比赛；每名球员每天最多参加10场竞技场比赛；竞技场比赛按竞技分匹配对手；获胜方每人获得1竞技分和1000经验值，MVP球员额外获得2竞技分和2000经验值。";
        }
        else if (roomType == 4)
        {
            Shuoming.text = "新手场中所有球员基础投篮命中率和进攻能力值都得到了一定程度的加成；新手场比赛获胜方每人获得25金币和250经验值；MVP球员额外获得50金币和500经验值。";
        }

            // The mask behind the friend list gets a Button with no visual transition, so clicking
            // the dimmed area hides the whole Friend panel, which is the mask's parent.
            FriendMask = Main.Find("Friend/Mask");
        FriendMask.gameObject.AddComponent<Button>();
        FriendMask.GetComponent<Button>().transition = Selectable.Transition.None;
        // Existing listeners are cleared so that showing the panel again does not stack several
        // close handlers on the mask.
        FriendMask.GetComponent<Button>().onClick.RemoveAllListeners();
        FriendMask.GetComponent<Button>().onClick.AddListener(() => {
            FriendMaskOnClick(FriendMask.parent);
        });
        //当前tip
        Tips = GameObject.Find("Tips").transform;
        trumpet = Tips.Find("Trumpet").GetComponent<Button>();
        trumpet.gameObject.SetActive(true);
        Main.Find("Back").transform.GetComponent<Button>().onClick.AddListener(Back_btn);
        // Sprites must be loaded before any server reply reaches ShowRoom or GetMyFriendInfo,
        // because both index straight into PlayerImg and VIPMax.
        AddData();
        
        //聊天
        ChatPanel = Main.Find("ChatObj");
        UserInformation = Main.Find("UserInformation");

        // The chat panel's mask and the Chat button share one toggle handler, so either of them
        // opens or closes the chat panel.
        ChatPanelMask = ChatPanel.Find("Mask").GetComponent<Button>();
        Chat = Main.Find("Chat").GetComponent<Button>();
        Chat.onClick.AddListener(() => ShowOrDisChatPanel(ChatPanel));
        ChatPanelMask.onClick.AddListener(() => ShowOrDisChatPanel(ChatPanel));
        SendChatMessageBtn = Main.Find("ChatObj/Button").GetComponent<Button>();
        SendChatMessageBtn.onClick.AddListener(ChatSnedBtnOnClick);
        WorldBtn = Main.Find("ChatObj/DropDownList/Candidate/World" ).GetComponent<Toggle>();
        WorldBtn.GetComponent<Toggle>().onValueChanged.AddListener(WorldBtnOnClick);
        RoomBtn = Main.Find("ChatObj/DropDownList/Candidate/Room").GetComponent<Toggle>();
        RoomBtn.GetComponent<Toggle>().onValueChanged.AddListener(RoomBtnOnClick);
        SelectTxt = Main.Find("ChatObj/DropDownList/Select/Text").GetComponent<Text>();
        SelectTxt.text = "当前聊天";
        WorldTxt = Main.Find("ChatObj/DropDownList/Candidate/World/Text").GetComponent<Text>();
        RoomTxt = Main.Find("ChatObj/DropDownList/Candidate/Room/Text").GetComponent<Text>();
        roomNews = ChatPanel.Find("News");
        worldNews = ChatPanel.Find("WorldNews");
        // Starts on the room channel: the channel label takes the Room toggle's text, room news is
        // shown and world news hidden.
        RoomBtnOnClick( true);
        // Asks the server for the current seat occupants; the reply is drawn by
        // GetMatchingRoomInfoBack.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetMatchingRoomInfo");
        protocol.AddInt( data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        // Solo lobbies hide the invite and chat buttons and turn Root's room chat off; party
        // lobbies show the invite button and turn room chat on.
        if (manNumber == 1)
        {
            InvitationFriendBtn.gameObject.SetActive(false);
            Chat.gameObject.SetActive(false);
            Root.instance.SetRoomChat(false);
        }
        else
        {
            InvitationFriendBtn.gameObject.SetActive(true);
            Root.instance.SetRoomChat(true);
        }
            // Each handler registered here has a matching DelListener in OnClosing with the same
            // delegate; adding one without the other leaves the dispatcher calling into a closed
            // panel.
            NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerFriend", GetMyFriendInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetMatchingRoomInfo", GetMatchingRoomInfoBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_EnterRoom", Quick_JoinRoom);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_LeaveMatchingRoom", LeaveRoom);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_RoomReady", RoomReadyBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_InvitationFriend", InvitationFriendBack);
    }

    /// <summary>
    /// Removes the same six handlers OnShowing added, so server messages stop reaching this panel
    /// once it closes.
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerFriend", GetMyFriendInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetMatchingRoomInfo", GetMatchingRoomInfoBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_EnterRoom", Quick_JoinRoom);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_LeaveMatchingRoom", LeaveRoom);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_RoomReady", RoomReadyBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_InvitationFriend", InvitationFriendBack);
    }

    //数据加载(头像 VIP)
    public void AddData()
    {
        // Loads avatars 1 through 36 (the loop stops before 37); a missing resource adds null,
        // which keeps every later sprite at index id-1.
        for (int i = 1; i < 37; i++)
        {
            string path = string.Format("Player/UserPng/{0}", i);
            Sprite User = Resources.Load<Sprite>(path);
            PlayerImg.Add(User);
        }
        // VIP/1 to VIP/10 go into VIPMin at index level-1.
        for (int j = 1; j < 11; j++)
        {
            string PathMin = j.ToString();
            Sprite imgMin;
            imgMin = Resources.Load<Sprite>("VIP/" + PathMin);
            VIPMin.Add(imgMin);
        }
        // The same ten levels with a d suffix, e.g. level 3 loads VIP/3d into VIPMax[2].
        for (int k = 1; k < 11; k++)
        {
            string PathMax = k.ToString() + "d";
            Sprite imgMax;
            imgMax = Resources.Load<Sprite>("VIP/" + PathMax);
            VIPMax.Add(imgMax);
        }
    }

    //打开邀请好友列表
    public void OpenInvitationFriendList()
    {
        // Only sends the request with the local user ID; the friend list is built later by
        // GetMyFriendInfo when the server's reply arrives.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetFriendInfo");
        protocol.AddInt( data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }

    /// <summary>
    /// Hides the given panel; the mask handler passes the Friend panel itself.
    /// </summary>
    public void FriendMaskOnClick(Transform Friend)
    {
        Friend.gameObject.SetActive(false);
    }

    //获得好友信息
    public void GetMyFriendInfo(ProtocolBase protoBase)
    {
        // The friend list is rebuilt from scratch on every reply, so entries from an earlier open
        // never survive.
        data.MyUser.FriendList = new List<User>();
        // Old rows are destroyed here; Destroy takes effect at the end of the frame, so they
        // disappear before the new rows are seen.
        Transform transform = Main.Find("Friend/FriendList/Mask/Content");
        foreach (Transform child in transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        // Reply layout: name string, client ID, friend count, then one record per friend; every
        // Get call advances start, so the fields must be read in exactly this order.
        string protoName = proto.GetString(start, ref start);
        int clientID = proto.GetInt(start, ref start);
        int FriendNumber = proto.GetInt(start, ref start);
        for (int i = 0; i < FriendNumber; i++)
        {
            // Every record starts with eight common fields: ID, name, VIP level, level, avatar id,
            // state, flee count and total games.
            User MyFriend = new User();
            int ID = proto.GetInt(start, ref start);
            MyFriend.ID = ID;
            string userName = proto.GetString(start, ref start);
            MyFriend.userName = userName;
            int VIPLevel = proto.GetInt(start, ref start);
            MyFriend.VIPLevel = VIPLevel;
            int Level = proto.GetInt(start, ref start);
            MyFriend.Level = Level;
            int UserImg = proto.GetInt(start, ref start);
            MyFriend.UserImg = UserImg;
            int UserState = proto.GetInt(start, ref start);
            MyFriend.UserState = UserState;
            int Flee = proto.GetInt(start, ref start);
            MyFriend.Flee = Flee;
            int Total = proto.GetInt(start, ref start);
            MyFriend.Total = Total;

            // State 0 records stop after the eight common fields, so reading goes on with the next
            // friend; such friends are neither stored in FriendList nor drawn.
            if(UserState==0)
            {
                continue;
            }else
            {
                // Any non-zero state carries 23 more ints: per-mode limits, counts, wins and
                // current numbers for classic, arena and Masonry modes, then gold and Masonry,
                // per-mode role counts, owned-player counts and the lock flag. Skipping or
                // reordering one read shifts every later field and every later friend.
                int userMaxClassicalNumber = proto.GetInt(start, ref start);
                MyFriend.userMaxClassicalNumber = userMaxClassicalNumber;
                int userClassicCount = proto.GetInt(start, ref start);
                MyFriend.userClassicCount = userClassicCount;
                int userClassicWin = proto.GetInt(start, ref start);
                MyFriend.userClassicWin = userClassicWin;
                int userCurrentClassicalNumber = proto.GetInt(start, ref start);
                MyFriend.userCurrentClassicalNumber = userCurrentClassicalNumber;
                int userMaxArenaNumber = proto.GetInt(start, ref start);
                MyFriend.userMaxArenaNumber = userMaxArenaNumber;
                int userArenaCount = proto.GetInt(start, ref start);
                MyFriend.userArenaCount = userArenaCount;
                int userArenaWin = proto.GetInt(start, ref start);
                MyFriend.userArenaWin = userArenaWin;
                int userCurrentArenaNumber = proto.GetInt(start, ref start);
                MyFriend.userCurrentArenaNumber = userCurrentArenaNumber;
                int userMaxMasonryNumber = proto.GetInt(start, ref start);
                MyFriend.userMaxMasonryNumber = userMaxMasonryNumber;
                int userMasonryCount = proto.GetInt(start, ref start);
                MyFriend.userMasonryCount = userMasonryCount;
                int userMasonryWin = proto.GetInt(start, ref start);
                MyFriend.userMasonryWin = userMasonryWin;
                int userCurrentMasonryNumber = proto.GetInt(start, ref start);
                MyFriend.userCurrentMasonryNumber = userCurrentMasonryNumber;
                int Gold = proto.GetInt(start, ref start);
                MyFriend.Gold = Gold;
                int Masonry = proto.GetInt(start, ref start);
                MyFriend.Masonry = Masonry;
                int roleArenaNumber = proto.GetInt(start, ref start);
                MyFriend.roleArenaNumber = roleArenaNumber;
                int roleClassicalNumber = proto.GetInt(start, ref start);
                MyFriend.roleClassicalNumber = roleClassicalNumber;
                int roleMasonryNumber = proto.GetInt(start, ref start);
                MyFriend.roleMasonryNumber = roleMasonryNumber;
                int roleNoviceNumber = proto.GetInt(start, ref start);
                MyFriend.roleNoviceNumber = roleNoviceNumber;
                int userOwnClassicNumber = proto.GetInt(start, ref start);
                MyFriend.userOwnClassicNumber = userOwnClassicNumber;
                int userOwnEliteNumber = proto.GetInt(start, ref start);
                MyFriend.userOwnEliteNumber = userOwnEliteNumber;
                int userOwnGeniusNumber = proto.GetInt(start, ref start);
                MyFriend.userOwnGeniusNumber = userOwnGeniusNumber;
                int userOwnRoleNumber = proto.GetInt(start, ref start);
                MyFriend.userOwnRoleNumber = userOwnRoleNumber;
                int IsLock = proto.GetInt(start, ref start);
                MyFriend.IsLock = IsLock;

            }
            // Stored for every non-zero state so InvitationFriend can validate by ID, but only
            // state 1 gets a visible row below.
            data.MyUser.FriendList.Add(MyFriend);
            if (transform != null && UserState==1)
            {
                string friend = "other/RoomFriendList";
                GameObject friendPrefeb = Resources.Load<GameObject>(friend);
                GameObject Friend = GameObject.Instantiate(friendPrefeb) as GameObject;
                Friend.transform.SetParent(transform, false);
                // Avatar index: id 0 uses PlayerImg[18]; any other id uses id-1, e.g. avatar 7
                // shows PlayerImg[6].
                Friend.transform.Find("HeadImg/Di/Img").GetComponent<Image>().sprite = PlayerImg[UserImg == 0 ? 18 : UserImg - 1];
                // The ID text is the only link from a row back to its friend; InvitationFriend
                // parses it from here.
                Friend.transform.Find("ID").GetComponent<Text>().text = ID.ToString();
                Friend.transform.Find("Name").GetComponent<Text>().text = userName;
                Friend.transform.Find("Level").GetComponent<Text>().text = "LV." + Level.ToString();
                Button InvitationBtn = Friend.transform.Find("Button").GetComponent<Button>();
                // Listeners are cleared before adding so one click sends one invitation.
                InvitationBtn.onClick.RemoveAllListeners();
                InvitationBtn.onClick.AddListener(() => {
                    InvitationFriend(Friend.transform);
                 

                });
            }
        }
        // Only an empty reply shows the no-friends prompt; a list where no friend has state 1
        // opens an empty panel instead.
        if (FriendNumber == 0)
        {
            string Prompt = "other/Prompt";
            GameObject Prompt3Prefeb = Resources.Load<GameObject>(Prompt);
            GameObject ShopPrompt3 = GameObject.Instantiate(Prompt3Prefeb) as GameObject;
            // Parented to Main.parent rather than Main, and closed by Yes_btn, which looks it up
            // by the name Prompt(Clone).
            ShopPrompt3.transform.SetParent(Main.parent, false);
            ShopPrompt3.transform.Find("Text").transform.GetComponent<Text>().text = "未找到你拥有好友，请添加好友！";
            ShopPrompt3.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => {
                Yes_btn(-1);
            });
        }
        // The Friend panel opens whether or not any row was built.
        Main.Find("Friend").gameObject.SetActive(true);
    }
    /// <summary>
    /// Fired by Invoke ten seconds after an invite. Removing index 0 is correct because invites are
    /// appended in time order and each schedules its own call with the same delay, so the first to
    /// expire is the oldest entry.
    /// </summary>
    public void TimeInvite()
    {
        Debug.LogError("10秒时间到移除第一个邀请的玩家");
        isStartTimer = false;
        InvitatedFriendList.RemoveAt(0);
    }
    /// <summary>
    /// Waits 0.1 s, then removes the card at once if it still exists; the null check covers a card
    /// already destroyed during the wait.
    /// </summary>
    private IEnumerator DeleteCard(Transform card)
    {
        yield return new WaitForSeconds(0.1f);
        if (card != null)
        {
            DestroyImmediate(card.gameObject);
        }
    }
    //邀请好友
    public void InvitationFriend(Transform ClickObj)
    {
       
        // Invites the friend on a clicked row. Order: parse the ID, reject a repeat within ten
        // seconds, find the friend record and run the lock and per-room-type checks, then send and
        // throttle. A failed check shows a prompt and returns before sending, so that ID is not
        // added to the throttle list.
        if (ClickObj != null)
        {
            // int.Parse throws on non-numeric text; the row's ID text is written from an int in
            // GetMyFriendInfo.
            int FriendID = int.Parse(ClickObj.Find("ID").GetComponent<Text>().text);
            if (FriendID != 0)
            {
                // A friend invited in the last ten seconds only gets the too-frequent prompt, and
                // no request is sent.
                if (InvitatedFriendList.Contains(FriendID))
                {
                    InvitationBack();
                    return;
                }
                foreach (User MyFriend in data.MyUser.FriendList)
                {
                    if (MyFriend.ID == FriendID)
                    {
                        // Locked accounts are refused in every room type, before any level check.
                        if (MyFriend.IsLock == 1)
                        {
                            string Prompt = "Other/Prompt";
                            GameObject Prefeb = Resources.Load<GameObject>(Prompt);
                            GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
                            PromptObj.transform.SetParent(Main, false);
                            // Main.Find returns the first child named Prompt(Clone), so the text
                            // and listener go to the earliest prompt still under Main.
                            Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友账号处于锁定状态，不能进入游戏";
                            Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
                                Yes_btn(-1);
                            });
                            return;
                        }
                        // Room 1 needs level 15 and three classic roles; rooms 2 and 3 need level
                        // 25 and three roles of their own mode, and room 2 also 300 Masonry; room
                        // 4 has no checks. E.g. a level-20 friend in room 3 fails 20 < 25 and gets
                        // the level prompt.
                        if (roomType == 1)
                        {
                            if (MyFriend.Level < 15)
                            {
                                string Prompt = "Other/Prompt";
                                GameObject Prefeb = Resources.Load<GameObject>(Prompt);
                                GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
                                PromptObj.transform.SetParent(Main, false);
                                Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友等级未达到15级，不能进入经典场";
                                Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
                                    Yes_btn(-1);
                                });
                                return;
                            }
                            if (MyFriend.roleClassicalNumber < 3)
                            {
                                string Prompt = "Other/Prompt";
                                GameObject Prefeb = Resources.Load<GameObject>(Prompt);
                                GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
                                PromptObj.transform.SetParent(Main, false);
                                Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友今天可用经典场球员不足3人，不能进入经典场";
                                Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
                                    Yes_btn(-1);
                                });
                                return;
                            }
                        }
                        else if (roomType == 3)
                        {
                            if (MyFriend.Level < 25)
                            {
                                string Prompt = "Other/Prompt";
                                GameObject Prefeb = Resources.Load<GameObject>(Prompt);
                                GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
                                PromptObj.transform.SetParent(Main, false);
                                Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友等级未达到25级，不能进入竞技场";
                                Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
                                    Yes_btn(-1);
                                });
                                return;
                            }
                            if (MyFriend.roleArenaNumber < 3)
                            {
                                string Prompt = "Other/Prompt";
                                GameObject Prefeb = Resources.Load<GameObject>(Prompt);
                                GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
                                PromptObj.transform.SetParent(Main, false);
                                Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友今天可用竞技场球员不足3人，不能进入竞技场";
                                Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
                                    Yes_btn(-1);
                                });
                                return;
                            }
                        }else if (roomType == 2)
                        {
                            if (MyFriend.Level < 25)
                            {
                                string Prompt = "Other/Prompt";
                                GameObject Prefeb = Resources.Load<GameObject>(Prompt);
                                GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
                                PromptObj.transform.SetParent(Main, false);
                                Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友等级未达到25级，不能进入钻石场";
                                Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
                                    Yes_btn(-1);
                                });
                                return;
                            }
                            if (MyFriend.roleMasonryNumber < 3)
                            {
                                string Prompt = "Other/Prompt";
                                GameObject Prefeb = Resources.Load<GameObject>(Prompt);
                                GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
                                PromptObj.transform.SetParent(Main, false);
                                Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友今天可用钻石场球员不足3人，不能进入钻石场";
                                Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
                                    Yes_btn(-1);
                                });
                                return;
                            }
                            if (MyFriend.Masonry < 300)
                            {
                                string Prompt = "Other/Prompt";
                                GameObject Prefeb = Resources.Load<GameObject>(Prompt);
                                GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
                                PromptObj.transform.SetParent(Main, false);
                                Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友今天可用钻石不足300，不能进入钻石场";
                                Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
                                    Yes_btn(-1);
                                });
                                return;
                            }
                        }
                            // Stops at the first matching ID; a friend missing from FriendList
                            // skips every check and is still invited.
                            break;
                    }
                }
                // Send layout: name, own ID, friend ID; the server's answer is shown by
                // InvitationFriendBack.
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_InvitationFriend");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(FriendID);
                NetMgr.srvConn.Send(protocol);
                Debug.LogError("计时开始，邀请玩家=" + FriendID);
                InvitatedFriendList.Add(FriendID);//加到列表中，10s不能在邀请
        
                // Invoke calls by method name, so renaming TimeInvite without updating this string
                // means the throttle entry is never removed.
                Invoke("TimeInvite", 10.0f);
            }
            isStartTimer = true;
        }
    }
    //邀请
    public void InvitationFriend()
    {
        // Shows a friend-level prompt; only room types 2 and 3 set its text, any other type keeps
        // the prefab's text.
        string Prompt = "Other/Prompt";
        GameObject Prefeb = Resources.Load<GameObject>(Prompt);
        GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
        PromptObj.transform.SetParent(Main, false);
        if(roomType == 2)
        {
            Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友未达到25级,无法加入钻石场！";
        }
        else if (roomType == 3)
        {
            Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "该好友未达到25级,无法加入竞技场！";
        }
        
        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
            Yes_btn(-1);
        });
    }
    public void InvitationBack()
    {
        // Prompt for a repeat invitation within ten seconds; its Yes button closes it through
        // Yes_btn.
        string Prompt = "Other/Prompt";
        GameObject Prefeb = Resources.Load<GameObject>(Prompt);
        GameObject PromptObj = GameObject.Instantiate(Prefeb) as GameObject;
        PromptObj.transform.SetParent(Main, false);

        Main.Find("Prompt(Clone)/Text").GetComponent<Text>().text = "邀请过于频繁，请稍后再邀请哦！";

        Main.Find("Prompt(Clone)/Yes").GetComponent<Button>().onClick.AddListener(() => {
            Yes_btn(-1);
        });
    }

    //获取匹配房间信息返回
    public void GetMatchingRoomInfoBack(ProtocolBase protoBase)
    {
        // Each user record has 21 fields after the name, client-ID and count header, read in fixed
        // order. Postion, expected 1 to 6, picks both the data slot Postion-1 and the seat
        // Body/UserPostion.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int ClientID = proto.GetInt(start, ref start);
        int userNumber = proto.GetInt(start, ref start);
        // Adds rather than assigns, so UserNumber sums the users reported across replies;
        // StartMatchingOnClick needs it to be exactly 3 for a party start.
        data.matcRoom.UserNumber += userNumber;
        for (int i = 0; i < userNumber; i++)
        {
            int userID = proto.GetInt(start, ref start);
            string userName = proto.GetString(start, ref start);
            int VIPLevel = proto.GetInt(start, ref start);
            int Level = proto.GetInt(start, ref start);
            int ArenaScore = proto.GetInt(start, ref start);
            int Win = proto.GetInt(start, ref start);
            int Flee = proto.GetInt(start, ref start);
            int Total = proto.GetInt(start, ref start);
            int HeadImg = proto.GetInt(start, ref start);
            int Postion = proto.GetInt(start, ref start);
            int RoomMaster = proto.GetInt(start, ref start);
            int Ready = proto.GetInt(start, ref start);
            int userClassicCount = proto.GetInt(start, ref start);
            int userClassicWin = proto.GetInt(start, ref start);
            int userArenaCount = proto.GetInt(start, ref start);
            int userArenaWin = proto.GetInt(start, ref start);
            int userMasonryCount = proto.GetInt(start, ref start);
            int userMasonryWin = proto.GetInt(start, ref start);
            int userOwnClassicNumber = proto.GetInt(start, ref start);
            int userOwnEliteNumber = proto.GetInt(start, ref start);
            int userOwnGeniusNumber = proto.GetInt(start, ref start);
            // A master record sets the start label only when the master is this client; for any
            // other record the seat's state icon is set from its ready flag.
            if (RoomMaster == 1)
            {
                if (userID == data.MyUser.ID)
                    StartMatching.transform.Find("Text").GetComponent<Text>().text = "开始匹配";
            }
            else
            {
                if (Ready == 1)
                {
                    string UserposiTion = string.Format("Body/User{0}", Postion);
                    Transform TF = Main.Find(UserposiTion);
                    TF.Find("State").gameObject.SetActive(true);
                    // The visible State icon copies the sprite of child State/1 for ready or
                    // State/0 for not ready; those children serve as sprite holders.
                    TF.Find("State").GetComponent<Image>().sprite = TF.Find("State/1").GetComponent<Image>().sprite;
                    // The label only changes if a slot already stored in data holds a master other
                    // than this client; a master appearing later in the same reply has not been
                    // written yet when this loop runs.
                    for (int userNumIndex = 0; userNumIndex < 6; userNumIndex++)
                    {
                        if (data.matcRoom.UserInfoList[userNumIndex].RoomMaster ==1 && data.matcRoom.UserInfoList[userNumIndex].ID!= data.MyUser.ID)
                        {
                            StartMatching.transform.Find("Text").GetComponent<Text>().text = "取消准备";
                        }
                    }
                 }
                else
                {
                    string UserposiTion = string.Format("Body/User{0}", Postion);
                    Transform TF = Main.Find(UserposiTion);
                    TF.Find("State").gameObject.SetActive(true);
                    TF.Find("State").GetComponent<Image>().sprite = TF.Find("State/0").GetComponent<Image>().sprite;
                    for (int userNumIndex = 0; userNumIndex < 6; userNumIndex++)
                    {
                        if (data.matcRoom.UserInfoList[userNumIndex].RoomMaster == 1 && data.matcRoom.UserInfoList[userNumIndex].ID != data.MyUser.ID)
                        {
                            StartMatching.transform.Find("Text").GetComponent<Text>().text = "准备";
                        }
                    }

                }

            }
            // Party sizes 1 and 2 hide the state icon again after it was set above.
            if (manNumber == 1 || manNumber ==2)
            {
                string UserposiTion = string.Format("Body/User{0}", Postion);
                Transform TF = Main.Find(UserposiTion);
                TF.Find("State").gameObject.SetActive(false);
            }
            // Copies every field into the slot first, then ShowRoom draws the seat from that
            // stored slot.
            data.matcRoom.UserInfoList[Postion - 1].ID = userID;
            data.matcRoom.UserInfoList[Postion - 1].userName = userName;
            data.matcRoom.UserInfoList[Postion - 1].VIPLevel = VIPLevel;
            data.matcRoom.UserInfoList[Postion - 1].Level = Level;
            data.matcRoom.UserInfoList[Postion - 1].ArenaScore = ArenaScore;
            data.matcRoom.UserInfoList[Postion - 1].Win = Win;
            data.matcRoom.UserInfoList[Postion - 1].Flee = Flee;
            data.matcRoom.UserInfoList[Postion - 1].Total = Total;
            data.matcRoom.UserInfoList[Postion - 1].HeadImg = HeadImg;
            data.matcRoom.UserInfoList[Postion - 1].Postion = Postion;
            data.matcRoom.UserInfoList[Postion - 1].RoomMaster = RoomMaster;
            data.matcRoom.UserInfoList[Postion - 1].Ready = Ready;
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

    }

    //显示匹配房间
    public void ShowRoom(RoomUserInfo userInfo)
    {
        // Postion must be 1 to 6: it names the seat object, and the Find result is used without a
        // null check.
        int Postion = userInfo.Postion;
        string UserposiTion = string.Format("Body/User{0}", Postion);//找到对应租用户
        Transform User = Main.Find(UserposiTion);//租用户信息
        User.Find("UserName").GetComponent<Text>().text = userInfo.userName;//设置名字
        User.gameObject.SetActive(true);//设置激活
        //头像
        if (userInfo.HeadImg == 0)
        {
            User.Find("HeadPortrait").GetComponent<Image>().sprite = PlayerImg[18];
        }
        else
        {
            User.Find("HeadPortrait").GetComponent<Image>().sprite = PlayerImg[userInfo.HeadImg - 1];
        }
        // VIP 0 hides the badge; levels 1 to 10 use VIPMax[level-1], e.g. level 4 shows VIP/4d.
        if (userInfo.VIPLevel == 0)
        {
            User.Find("VIPLevel").gameObject.SetActive(false);
        }
        else
        {
            User.Find("VIPLevel").gameObject.SetActive(true);
            User.Find("VIPLevel").GetComponent<Image>().sprite = VIPMax[userInfo.VIPLevel - 1];
        }
        //等级
        User.Find("Level").GetComponent<Text>().text = "Lv." + userInfo.Level.ToString();
        // On the local player's own seat the avatar is taken from the logged-in user record
        // instead of the server's copy.
        if (userInfo.ID == Root.data.MyUser.ID)
        {
            //头像
            if (Root.data.MyUser.UserImg == 0)
            {
                User.Find("HeadPortrait").GetComponent<Image>().sprite = PlayerImg[18];
            }
            else
            {
                User.Find("HeadPortrait").GetComponent<Image>().sprite = PlayerImg[data.MyUser.UserImg - 1];
            }
        }
        // A seat gets a Button on first draw; its listener is replaced on every draw, so a click
        // opens the details of the current occupant.
        Button userBtn = User.GetComponent<Button>();
        if (userBtn == null)
        {
            userBtn = User.gameObject.AddComponent<Button>();
        }
        userBtn.onClick.RemoveAllListeners();
        userBtn.onClick.AddListener(() => { ShowUserInformation(userInfo); });
    }

    //查看玩家信息
    public void ShowPlayerInfo(RoomUserInfo userInfo)
    {
        //销毁对象
        GameObject UserInformationPanel = GameObject.Find("UserInformation(Clone)");
        // Only one detail card exists at a time: an earlier clone is destroyed before a new one is
        // built from the prefab.
        if (UserInformationPanel != null)
        {
            GameObject.Destroy(UserInformationPanel);
        }
        string UserInformations = "other/UserInformation";
        GameObject UserInformationsPrefeb = Resources.Load<GameObject>(UserInformations);
        GameObject UserInformationsObj = GameObject.Instantiate(UserInformationsPrefeb) as GameObject;
        UserInformationsObj.transform.SetParent(Main, false);
        UnityEngine.Transform UserInformation = UserInformationsObj.transform;
        Image UserPortrait = UserInformation.Find("UserImage").GetComponent<Image>();//玩家头像
        Text Name = UserInformation.Find("Information").transform.Find("Name_zhi").GetComponent<Text>();//玩家名字
        Text Levell = UserInformation.Find("Information").transform.Find("Level_zhi").GetComponent<Text>();//玩家等级
        Text Winn = UserInformation.Find("Information").transform.Find("Win_zhi").GetComponent<Text>();//赢
        Text Runn = UserInformation.Find("Information").transform.Find("Run_zhi").GetComponent<Text>();
        Button AddFriend = UserInformation.Find("AddFriend").GetComponent<Button>();
        Button AddBlackList = UserInformation.Find("AddBlackList").GetComponent<Button>();
        Button Exit = UserInformation.Find("Exit").GetComponent<Button>();
        Exit.onClick.AddListener(() => {
            ExitUserInfo(UserInformationsObj);
        });
        // Postion 0 marks an empty slot; then only Exit is wired and the fields keep the prefab's
        // text.
        if (userInfo.Postion != 0)
        {
            if (userInfo.HeadImg == 0)
            {
                UserPortrait.sprite = PlayerImg[18];
            }
            else
            {
                UserPortrait.sprite = PlayerImg[userInfo.HeadImg - 1];
            }
            Name.text = userInfo.userName;
            Levell.text = userInfo.Level.ToString();
            if (userInfo.Total == 0)
            {
                Winn.text = "0%";
            }
            else
            {
                // Format 0% scales by 100 and rounds, e.g. Win 7 of Total 20 gives 0.35, shown as
                // 35%; Total 0 is handled first to avoid dividing by zero.
                Winn.text = ((float)(userInfo.Win) / (float)(userInfo.Total)).ToString("0%");
            }

            if (userInfo.Total == 0)
            {
                Runn.text = "0%";
            }
            else
            {
                Runn.text = ((float)(userInfo.Flee) / (float)(userInfo.Total)).ToString("0%");
            }
       
            AddFriend.onClick.AddListener(() => { AddFriendClick(userInfo.ID); });
            AddBlackList.onClick.AddListener(() => { AddBlackListClick(userInfo.ID); });
        }
        // The comparison is by name, not ID, when hiding the add-friend and block buttons on the
        // player's own card.
        if (userInfo.userName == data.MyUser.userName)
        {
            
            AddFriend.gameObject.SetActive(false);
            AddBlackList.gameObject.SetActive(false);
        }
    }

    //好友 信息显示信息
    public void ShowUserInformation(RoomUserInfo userInfo)
    {
        //玩家名字,用于判断是不是自己
        string UserName = userInfo.userName;
        // Fills the panel kept in the scene, found in OnShowing, instead of instantiating one;
        // because that object is reused between opens, Mask and the add buttons clear their
        // listeners before adding new ones.
        int ID = userInfo.ID;
        UserInformation.gameObject.SetActive(true);
        Image UserPortrait = UserInformation.Find("UserImage").GetComponent<Image>();
        Text Name = UserInformation.Find("Information/Name_zhi").GetComponent<Text>();
        Text Levell = UserInformation.Find("Information/Level_zhi").GetComponent<Text>();
        Text ArenaScores = UserInformation.Find("Information/ArenaScores_zhi").GetComponent<Text>();
        Text ClassicAmount = UserInformation.Find("Information/Classic_zhi").GetComponent<Text>();
        Text ArenaAmount = UserInformation.Find("Information/Arena_zhi").GetComponent<Text>();
        Text MasonryAmount = UserInformation.Find("Information/Masonry_zhi").GetComponent<Text>();
        Text ClassicPlayer = UserInformation.Find("Information/ClassicPlayer_zhi").GetComponent<Text>();
        Text ElitePlayer = UserInformation.Find("Information/ElitePlayer_zhi").GetComponent<Text>();
        Text GeniusPlayer = UserInformation.Find("Information/GeniusPlayer_zhi").GetComponent<Text>();
        Text  ClassicWinningPercentage = UserInformation.Find("Information/ClassicWinningPercentage_zhi").GetComponent<Text>();
        Text ArenaWinningPercentage = UserInformation.Find("Information/ArenaWinningPercentage_zhi").GetComponent<Text>();
        Text MasonryWinningPercentage = UserInformation.Find("Information/MasonryWinningPercentage_zhi").GetComponent<Text>();
        Text Run = UserInformation.Find("Information/Run_zhi").GetComponent<Text>();
        Text VIP = UserInformation.Find("Information/VIP_zhi").GetComponent<Text>();
        Button AddFriend = UserInformation.Find("AddFriend").GetComponent<Button>();
        Button AddBlackList = UserInformation.Find("AddBlackList").GetComponent<Button>();
        Button Exit = UserInformation.Find("Exit").GetComponent<Button>();
        Exit.onClick.AddListener(() => {
            ExitUserInfo();
        });
        Button Mask = UserInformation.Find("Mask").GetComponent<Button>();

        Mask.onClick.RemoveAllListeners();
        Mask.onClick.AddListener(CloseClick_Message);
        // The player's own card hides the friend and block buttons; other cards show them again,
        // because the reused panel may have hidden them on an earlier open.
        if (UserName == data.MyUser.userName)
        {
            AddFriend.gameObject.SetActive(false);
            AddBlackList.gameObject.SetActive(false);
        }
        else
        {
            AddFriend.gameObject.SetActive(true);
            AddBlackList.gameObject.SetActive(true);
        }


        // Postion 0 is an empty slot, and the stats keep whatever was shown last.
        if (userInfo.Postion != 0)
        {
            UserInformation.Find("ID").GetComponent<Text>().text = userInfo.ID.ToString();
            if (userInfo.HeadImg == 0)
            {
                UserPortrait.sprite = PlayerImg[18];
            }
            else
            {
                UserPortrait.sprite = PlayerImg[userInfo.HeadImg - 1];
            }
            Name.text = userInfo.userName;
            Levell.text = userInfo.Level.ToString();
            ClassicAmount.text = userInfo.userClassicCount.ToString();
            ArenaAmount.text = userInfo.userArenaCount.ToString();
            MasonryAmount.text = userInfo.userMasonryCount.ToString();
            if (userInfo.userClassicCount != 0)
            {
                // 0.0% keeps one decimal, e.g. 3 wins in 8 classic games gives 0.375, shown as
                // 37.5%; a count of 0 shows 0.0% instead of dividing.
                ClassicWinningPercentage.text = ((float)(userInfo.userClassicWin)/(float)(userInfo.userClassicCount)).ToString("0.0%");
            }
            else
            {
                ClassicWinningPercentage.text = "0.0%";
            }

            if (userInfo.userArenaCount != 0)
            {
                ArenaWinningPercentage.text = ((float)(userInfo.userArenaWin) / (float)(userInfo.userArenaCount)).ToString("0.0%");
            }
            else
            {
                ArenaWinningPercentage.text = "0.0%";
            }

            if (userInfo.userMasonryCount != 0)
            {
                MasonryWinningPercentage.text = ((float)(userInfo.userMasonryWin) / (float)(userInfo.userMasonryCount)).ToString("0.0%");
            }
            else
            {
                MasonryWinningPercentage.text = "0.0%";
            }
            ClassicPlayer.text = userInfo.userOwnClassicNumber.ToString();
            ElitePlayer.text = userInfo.userOwnEliteNumber.ToString();
            GeniusPlayer.text = userInfo.userOwnGeniusNumber.ToString();
            if (userInfo.Total != 0)
            {
                // Flee rate is Flee over all games, e.g. 1 of 40 shows 2.5%.
                Run.text = (((float)(userInfo.Flee) / (float)(userInfo.Total))).ToString("0.0%");
            }
            else
            {
                Run.text = "0.0%";
            }
            ArenaScores.text = userInfo.ArenaScore.ToString();
            VIP.text = userInfo.VIPLevel.ToString();
            AddFriend.onClick.RemoveAllListeners();
            AddFriend.onClick.AddListener(() => { AddFriendClick(userInfo.ID); });
            AddBlackList.onClick.RemoveAllListeners();
            AddBlackList.onClick.AddListener(() => { AddBlackListClick(userInfo.ID); });
        }
    }

    //退出用户信息
    public void ExitUserInfo(GameObject Objec)
    {
        // Closes a card built by ShowPlayerInfo by destroying it, then plays effect sound 0
        // through the Music component on the object named Root, if that object exists.
        GameObject.Destroy(Objec);
        GameObject Music = GameObject.Find("Root");

        if (Music != null)
        {
            global::Music ThisScript = Music.GetComponent<global::Music>();
            ThisScript.PlayEffectMusic(0);
        }
    }
    public void ExitUserInfo()
    {
        // Closes the reused scene panel by hiding it, so ShowUserInformation can fill it again
        // later.
        UserInformation.gameObject.SetActive(false);
        GameObject Music = GameObject.Find("Root");

        if (Music != null)
        {
            global::Music ThisScript = Music.GetComponent<global::Music>();
            ThisScript.PlayEffectMusic(0);
        }
    }
    //关闭查看信息面板
    public void CloseClick_Message()
    {
        // The mask click hides the panel without the click sound that ExitUserInfo plays.
        UserInformation.gameObject.SetActive(false);
    }

    //添加好友
    public void AddFriendClick(int AddFriendID)
    {
        // A request for one's own ID is never sent, but the click sound plays either way.
        if (AddFriendID != data.MyUser.ID)
        {
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_AddFriend");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(AddFriendID);
            NetMgr.srvConn.Send(protocol);
        }
        GameObject Music = GameObject.Find("Root");

        if (Music != null)
        {
            global::Music ThisScript = Music.GetComponent<global::Music>();
            ThisScript.PlayEffectMusic(0);
        }
    }

    //添加黑名单
    public void AddBlackListClick(int AddBlackListID)
    {

        // Same guard as AddFriendClick; the request carries own ID, then the target ID.
        if (AddBlackListID != data.MyUser.ID)
        {
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_AddBlackList");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(AddBlackListID);
            NetMgr.srvConn.Send(protocol);
        }
        GameObject Music = GameObject.Find("Root");

        if (Music != null)
        {
            global::Music ThisScript = Music.GetComponent<global::Music>();
            ThisScript.PlayEffectMusic(0);
        }
    }

    //点击退出
    public void Back_btn()
    {
        //发送退出房间
        ProtocolBytes protocol = new ProtocolBytes();
        // Sends the leave request and resets local state at once, without waiting for a reply.
        protocol.AddString("CSLogic_LeaveMatchingRoom");
        protocol.AddInt( data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        // Clears the room record and all six slots to zero and empty names, as LeaveRoom does for
        // the local player; MyTeam is reset here as well.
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
        // Closes this panel before opening MainCanvas with the same data and the argument 1.
        Close();
        PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", data, 1);
        GameObject Music = GameObject.Find("Root");

        if (Music != null)
        {
            global::Music ThisScript = Music.GetComponent<global::Music>();
            ThisScript.PlayEffectMusic(0);
        }
    }

    //点击开始匹配
    public void StartMatchingOnClick()
    {
        //开始匹配
        string TxtValue = StartMatching.transform.Find("Text").GetComponent<Text>().text;
        // The button's label is the state: 开始匹配 starts matching, 正在匹配 cancels it, 准备 sends a ready
        // request with flag 0, and any other label sends one with flag 1.
        if (TxtValue == "开始匹配")
        {
            // Solo start sends the _One message with own ID, room type and 1, then switches the
            // label to the matching state.
            if (manNumber == 1)
            {
                //发送开始匹配
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_StartMatching_One");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(this.roomType);
                protocol.AddInt(1);
                NetMgr.srvConn.Send(protocol);
                StartMatching.transform.Find("Text").GetComponent<Text>().text = "正在匹配";
            }
            else
            {
                int UserNumber = data.matcRoom.UserNumber;
                
                // A party start needs UserNumber exactly 3 and exactly two slots with Ready 1;
                // e.g. three members with one ready give ReadyNum 1 and the not-ready message.
                if (UserNumber == 3)
                {
                    int ReadyNum = 0;
                    for (int i = 0; i < 6; i++)
                    {
                        if (data.matcRoom.UserInfoList[i].Ready == 1)
                        {
                            ReadyNum += 1;
                        }

                    }
                    if (ReadyNum == 2)
                    {
                        ProtocolBytes protocol = new ProtocolBytes();
                        protocol.AddString("CSLogic_StartMatching_Many");
                        protocol.AddInt(data.MyUser.ID);
                        protocol.AddInt(roomType);
                        protocol.AddInt(1);
                        NetMgr.srvConn.Send(protocol);
                        StartMatching.transform.Find("Text").GetComponent<Text>().text = "正在匹配";
                    }
                    else
                    {
                        string Message = "other/Message";
                        GameObject Shopinformation = Resources.Load<GameObject>(Message);
                        GameObject ShopMessage = GameObject.Instantiate(Shopinformation) as GameObject;
                        // The message box is parented two levels above the skin; No is disabled,
                        // so Yes, through Back_Yes, is the only way to close it.
                        ShopMessage.transform.SetParent(Main.parent.parent, false);
                        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                        string Value = "有玩家未准备无法开始匹配！";
                        ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Value;
                        Button Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                        Yes.onClick.RemoveAllListeners();
                        Yes.onClick.AddListener(() => {
                            Back_Yes(ShopMessage.transform);
                        });
                        Button No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                        No.interactable = false;
                    }


                }
                else
                {
                    string Message = "other/Message";
                    GameObject Shopinformation = Resources.Load<GameObject>(Message);
                    GameObject ShopMessage = GameObject.Instantiate(Shopinformation) as GameObject;
                    ShopMessage.transform.SetParent(Main.parent.parent, false);
                    ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                    string Value = "组队匹配必须满足人数为3人，请添加好友。";
                    ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Value;
                    Button Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                    Yes.onClick.RemoveAllListeners();
                    Yes.onClick.AddListener(() => {
                        Back_Yes(ShopMessage.transform);
                    });
                    Button No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                    No.interactable = false;
                }
            }
        }
        else if (TxtValue == "正在匹配")
        {
            //取消匹配
            



            if (manNumber == 1)
            {
                //发送取消匹配
                ProtocolBytes protocol = new ProtocolBytes();
                // Cancel sends the same message as start, with flag 0 in place of 1.
                protocol.AddString("CSLogic_StartMatching_One");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(this.roomType);
                protocol.AddInt(0);
                NetMgr.srvConn.Send(protocol);
            }
            else
            {
                int UserNumber = data.matcRoom.UserNumber;

                // The party cancel repeats the three-member, two-ready check; with fewer than
                // three members nothing is sent.
                if (UserNumber == 3)
                {
                    int ReadyNum = 0;
                    for (int i = 0; i < 6; i++)
                    {
                        if (data.matcRoom.UserInfoList[i].Ready == 1)
                        {
                            ReadyNum += 1;
                        }

                    }
                    if (ReadyNum == 2)
                    {
                        ProtocolBytes protocol = new ProtocolBytes();
                        protocol.AddString("CSLogic_StartMatching_Many");
                        protocol.AddInt(data.MyUser.ID);
                        protocol.AddInt(roomType);
                        protocol.AddInt(0);
                        NetMgr.srvConn.Send(protocol);
                    }
                    else
                    {
                        string Message = "other/Message";
                        GameObject Shopinformation = Resources.Load<GameObject>(Message);
                        GameObject ShopMessage = GameObject.Instantiate(Shopinformation) as GameObject;
                        ShopMessage.transform.SetParent(Main.parent.parent, false);
                        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                        string Value = "有玩家未准备无法开始匹配！";
                        ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Value;
                        Button Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                        Yes.onClick.RemoveAllListeners();
                        Yes.onClick.AddListener(() => {
                            Back_Yes(ShopMessage.transform);
                        });
                        Button No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                        No.interactable = false;
                    }


                }
            }


                // The label goes back to the start state in every cancel path, whether or not a
                // request was sent.
                StartMatching.transform.Find("Text").GetComponent<Text>().text = "开始匹配";
        }
        else if (TxtValue == "准备")
        {
            // Ready requests carry own ID and a flag; the resulting state comes back through
            // RoomReadyBack, which updates the seat and the label.
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_RoomReady");
            protocol.AddInt( data.MyUser.ID);
            protocol.AddInt(0);
            NetMgr.srvConn.Send(protocol);
        }
        else
        {
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_RoomReady");
            protocol.AddInt( data.MyUser.ID);
            protocol.AddInt(1);
            NetMgr.srvConn.Send(protocol);
        }
    }
    /// <summary>
    /// Destroys the given message box and plays the click sound.
    /// </summary>
    public void Back_Yes(Transform Message)
    {
        GameObject.Destroy(Message.gameObject);
        GameObject Music = GameObject.Find("Root");
        if (Music != null)
        {
            global::Music ThisScript = Music.GetComponent<global::Music>();
            ThisScript.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Handles the enter-room result: 0 is success, -3 asks for a room password, -1, -2, -4, -5 and
    /// -6 show fixed prompts, and any other code is only logged.
    /// </summary>
    public void Quick_JoinRoom(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int clientID = proto.GetInt(start, ref start);
        int ret = proto.GetInt(start, ref start);
        Debug.Log(string.Format("进入房间成功协议：{0}返回值：{1}", protoName, ret));

        // The room ID and level limit exist only when ret is 0, so they are read before the
        // switch; the room ID is read to advance start, and only the level limit is kept.
        if (ret == 0)
        {
            int RoomID = proto.GetInt(start, ref start);
            int LevelLimit = proto.GetInt(start, ref start);
            data.matcRoom.Level_limit = LevelLimit;
        }

        switch (ret)
        {
            case 0:
                // Closes this lobby before opening the Room panel with the same data and party
                // size.
                Close();
                PanelMgr.instance.OpenPanel<global::Room>("Room", data, this.manNumber);
                break;
            case -1:
                string Prompt = "other/Prompt";
                GameObject Prompt1Prefeb = Resources.Load<GameObject>(Prompt);
                GameObject ShopPrompt1 = GameObject.Instantiate(Prompt1Prefeb) as GameObject;
                ShopPrompt1.transform.SetParent(Main.parent, false);
                ShopPrompt1.transform.Find("Text").transform.GetComponent<Text>().text = "可使用球员不足无法进入游戏！";
                ShopPrompt1.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => {
                    Yes_btn(-1);
                });
                break;
            case -2:
                string Prompt2 = "other/Prompt";
                GameObject Prompt2Prefeb = Resources.Load<GameObject>(Prompt2);
                GameObject ShopPrompt2 = GameObject.Instantiate(Prompt2Prefeb) as GameObject;
                ShopPrompt2.transform.SetParent(Main.parent, false);
                ShopPrompt2.transform.Find("Text").transform.GetComponent<Text>().text = "比赛次数已达到上限，提升VIP等级可增加比赛的场次和奖励。";
                ShopPrompt2.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => {
                    Yes_btn(-1);
                });
                break;
            case -3:
                // These locals hide the panel's roomType field within this case.
                int roomID = proto.GetInt(start, ref start);
                int roomType = proto.GetInt(start, ref start);
                // The password dialog belongs to a RoomList panel beside this one; if that panel
                // is not open, nothing happens.
                Transform JoinRoomPrefeb = Main.parent.Find("RoomList(Clone)/JoinRoom");
                if (JoinRoomPrefeb != null)
                {
                    JoinRoomPrefeb.Find("RoomID/Text").GetComponent<Text>().text = roomID.ToString();
                    JoinRoomPrefeb.gameObject.SetActive(true);
                    JoinRoomPrefeb.Find("JoinBtn").GetComponent<Button>().onClick.RemoveAllListeners();
                    GameObject Canvas = GameObject.Find("Canvas");
                    // RoomList is taken from the object named Canvas, and the Join button sends
                    // the password request through it with this reply's room ID and type.
                    RoomList roomlist = Canvas.GetComponent<RoomList>();
                    JoinRoomPrefeb.Find("JoinBtn").GetComponent<Button>().onClick.AddListener(() => {

                    roomlist.SendJoinRoomPassword(roomID, roomType);
                    });
                }
                break;
            case -4:
                string Prompt4 = "other/Prompt";
                GameObject Prompt4Prefeb = Resources.Load<GameObject>(Prompt4);
                GameObject ShopPrompt4 = GameObject.Instantiate(Prompt4Prefeb) as GameObject;
                ShopPrompt4.transform.SetParent(Main.parent, false);
                ShopPrompt4.transform.Find("Text").transform.GetComponent<Text>().text = "该房间人满，无法进入游戏！";
                ShopPrompt4.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => {
                    Yes_btn(-1);
                });
                break;
            case -5:
                string Prompt5 = "other/Prompt";
                GameObject Prompt5Prefeb = Resources.Load<GameObject>(Prompt5);
                GameObject ShopPrompt5 = GameObject.Instantiate(Prompt5Prefeb) as GameObject;
                ShopPrompt5.transform.SetParent(Main.parent, false);
                ShopPrompt5.transform.Find("Text").transform.GetComponent<Text>().text = "密码不正确！";
                ShopPrompt5.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => {
                    Yes_btn(-1);
                });
                break;
            case -6:
                string Prompt6 = "other/Prompt";
                GameObject Prompt6Prefeb = Resources.Load<GameObject>(Prompt6);
                GameObject ShopPrompt6 = GameObject.Instantiate(Prompt6Prefeb) as GameObject;
                ShopPrompt6.transform.SetParent(Main.parent, false);
                ShopPrompt6.transform.Find("Text").transform.GetComponent<Text>().text = "钻石不足，无法进入房间！";
                ShopPrompt6.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => {
                    Yes_btn(-1);
                });
                break;
            default:
                Debug.Log("加入房间返回值，未知错误！");
                break;
        }
    }
    public void Yes_btn(int val)
    {
        // Destroys the first object named Prompt(Clone) in the scene, then acts on val: -1 only
        // closes, 0 also closes this panel and opens Login_Main, and any other value is logged.
        GameObject Prompt4 = GameObject.Find("Prompt(Clone)");
        GameObject.Destroy(Prompt4);
        switch (val)
        {
            case -1:
                //什么也不做
                break;
            case 0:
                //返回登陆页面
                Close();
                PanelMgr.instance.OpenPanel<Login_Main>("");
                break;
            default:
                Debug.Log("未知错误！");
                break;
        }
        GameObject Music = GameObject.Find("Root");

        if (Music != null)
        {
            global::Music ThisScript = Music.GetComponent<global::Music>();
            ThisScript.PlayEffectMusic(0);
        }
    }

    //玩家退出
    public void LeaveRoom(ProtocolBase protoBase)
    {
        // Reply layout: name, client ID, ID of the user who left, then a team-change flag.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int clientID = proto.GetInt(start, ref start);
        int userID = proto.GetInt(start, ref start);
        int cantChangeTeam = proto.GetInt(start, ref start);
        // If the local player left, the whole room record and all six slots are cleared and the
        // panel returns to MainCanvas.
        if (userID == data.MyUser.ID)
        {
            data.matcRoom.OutTiem = 0;
            data.matcRoom.RoomID = 0;
            data.matcRoom.RoomType = 0;
            data.matcRoom.CantTalk = 0;
            data.matcRoom.UserNumber = 0;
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
            Close();
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", data, 1);
        }
        else
        {
            // Otherwise the leaver's slot is found by ID, and the seat is found by comparing each
            // seat's UserName text with the slot's name.
            for (int i = 0; i < 6; i++)
            {
                if (userID == data.matcRoom.UserInfoList[i].ID)
                {
                    for(int j = 1; j < 7; j++)
                    {
                        string UserposiTion = string.Format("Body/User{0}", j);
                        Transform User = Main.Find(UserposiTion);
                        if (User.Find("UserName").GetComponent<Text>().text == data.matcRoom.UserInfoList[i].userName)
                        {
                            User.gameObject.SetActive(false);
                            break;
                        }
                    }                    
                    // Clearing must come after the seat search, because the slot's name is what
                    // the search compares against.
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
            }
            // UserNumber drops by one for each such message, keeping the party count that
            // StartMatchingOnClick checks.
            data.matcRoom.UserNumber -= 1;
        }
    }

    //准备返回
    public void RoomReadyBack(ProtocolBase protoBase)
    {
        // Finds the slot by user ID and stores the flag, then finds the seat by its displayed name
        // and swaps its icon; the label changes only when userID equals clientID, meaning the
        // reply concerns this client.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int clientID = proto.GetInt(start, ref start);
        int userID = proto.GetInt(start, ref start);
        int ready = proto.GetInt(start, ref start);

        // Flag 1 shows the State/1 sprite and sets the label to cancel-ready; any other flag shows
        // State/0 and sets the label to ready.
        if (ready == 1)
        {
            for (int i = 0; i < 6; i++)
            {
                if(data.matcRoom.UserInfoList[i].ID == userID)
                {
                    data.matcRoom.UserInfoList[i].Ready = ready;
                    for (int j = 1; j < 7; j++)
                    {
                        string UserposiTion = string.Format("Body/User{0}", j);
                        Transform User = Main.Find(UserposiTion);
                        if (User.Find("UserName").GetComponent<Text>().text == data.matcRoom.UserInfoList[i].userName)
                        {
                            User.Find("State").gameObject.SetActive(true);
                            User.Find("State").GetComponent<Image>().sprite = User.Find("State/1").GetComponent<Image>().sprite;
                            
                            if (userID == clientID)
                            {
                                StartMatching.transform.Find("Text").GetComponent<Text>().text = "取消准备";
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < 6; i++)
            {
                if (data.matcRoom.UserInfoList[i].ID == userID)
                {
                    data.matcRoom.UserInfoList[i].Ready = ready;
                    for (int j = 1; j < 7; j++)
                    {
                        string UserposiTion = string.Format("Body/User{0}", j);
                        Transform User = Main.Find(UserposiTion);
                        if (User.Find("UserName").GetComponent<Text>().text == data.matcRoom.UserInfoList[i].userName)
                        {
                            User.Find("State").gameObject.SetActive(true);
                            User.Find("State").GetComponent<Image>().sprite = User.Find("State/0").GetComponent<Image>().sprite;
                            if (userID == clientID)
                            {
                                StartMatching.transform.Find("Text").GetComponent<Text>().text = "准备";
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }
    }

    //邀请好友返回
    public void InvitationFriendBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int clientID = proto.GetInt(start, ref start);
        // ret picks the text: 0 sent, -1 cannot invite, -2 already in a room, -3 already invited;
        // any other value keeps the prefab's body text.
        int ret = proto.GetInt(start, ref start);
        //弹出小框
        string Message = "other/Message";
        GameObject Shopinformation = Resources.Load<GameObject>(Message);
        GameObject ShopMessage = GameObject.Instantiate(Shopinformation) as GameObject;
        // Parented under Main, unlike the start-matching messages, which go two levels higher.
        ShopMessage.transform.SetParent(Main, false);
        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        if (ret == 0)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "邀请信息已发送，等待对方同意！";
        }
        else if (ret == -1)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "好友无法邀请！";
        }
        else if (ret == -2)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "好友已在房间中，无法邀请！";
        }else if(ret == -3)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "已发送邀请，请勿重复发送。";
        }
        Button Yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        Yes.onClick.RemoveAllListeners();

        Yes.onClick.AddListener(() => {
            DestoyMessage(ShopMessage);
        });
        Button No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        // No is cleared and disabled, so only Yes closes the box.
        No.onClick.RemoveAllListeners();
        No.interactable = false;
    }
    /// <summary>
    /// Destroys the given box and plays effect sound 0.
    /// </summary>
    public void DestoyMessage(GameObject obj)
    {
        GameObject.Destroy(obj);
        GameObject Music = GameObject.Find("Root");
        if (Music != null)
        {
            global::Music ThisScript = Music.GetComponent<global::Music>();
            ThisScript.PlayEffectMusic(0);
        }
    }

    //打开聊天框
    public void ShowOrDisChatPanel(Transform ChatObj)
    {
        // Flips the object's own active flag; a null argument does nothing.
        if (ChatObj != null)
        {
            bool isr =  ChatObj.gameObject.activeSelf;
            if (isr)
            {
                ChatObj.gameObject.SetActive(false);
            }
            else
            {
                ChatObj.gameObject.SetActive(true);
            }
        }
    }

    //点击发送聊天内容
    public void ChatSnedBtnOnClick()
    {
        // A missing input field leaves info empty, which fails the space test below and returns
        // before NewsInput is used again.
        string info = string.Empty;
        Transform NewsInput = Main.Find("ChatObj/NewsInput");
        if(NewsInput != null)
        {
              info = NewsInput.GetComponent<InputField>().text;
        }
        // Only plain spaces are stripped, so text of spaces alone is rejected, while tabs or other
        // blank characters pass.
        string space = info.Replace(" ", string.Empty);
        if (space.Length == 0)
        {
            return;
        }
        if (info.Length == 0)
        {
            return;
        }
        // Over 35 characters the text is cut to at most 50: 40 characters stay 40, while 60 become
        // 50.
        if (info.Length > 35)
        {
            string clipped = string.Empty;
            clipped =  info.Substring(0, Mathf.Min(50, info.Length));
            info = clipped;
            string Value = info.Replace(" ", string.Empty);
            if (Value.Length == 0)
            {
                return;
            }
            
            // Filtering runs after the cut, so a listed word split at the 50-character boundary is
            // not matched.
            info = SensitiveWords(clipped);
        }
        else
        {
            info = SensitiveWords(info);
        }

        // The channel follows SelectTxt, which the toggles set from the Room and World labels; a
        // label matching neither string sends nothing, but the rest of the method still runs.
        if ((SelectTxt.text).ToString() == "当前聊天")
        {
            Debug.Log("SelectTxt.text.ToString() == 当前聊天");
                //发送当前聊天协议
                ProtocolBytes protocol = new ProtocolBytes();
                // Room chat sends own ID and the filtered text; the local line is added straight
                // away instead of waiting for an echo.
                protocol.AddString("CSRoom_ChatMessage");
                protocol.AddInt(Root.data.MyUser.ID);
                protocol.AddString(info);
                NetMgr.srvConn.Send(protocol);
                Transform Content = Main.Find("ChatObj/News/NewsConter/Makes/Content");//聊天
                GameObject GameObjectPrefeb = Resources.Load<GameObject>("other/ChatList");
                GameObject ChatList = GameObject.Instantiate(GameObjectPrefeb) as GameObject;
                ChatList.transform.SetParent(Content, false);
                ChatList.GetComponent<Text>().text = "【当前】" + Root.data.MyUser.userName + ":" + info;
        }
        else if ((SelectTxt.text).ToString() == "世界聊天")
        {
            Debug.Log("SelectTxt.text.ToString() == 世界聊天");
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_WorldMessage");
            protocol.AddInt(Root.data.MyUser.ID);
            protocol.AddString(info);
            NetMgr.srvConn.Send(protocol);
            Transform Content = Main.Find("ChatObj/WorldNews/NewsConter/Makes/Content");//聊天
            GameObject GameObjectPrefeb = Resources.Load<GameObject>("other/ChatList");
            GameObject ChatList = GameObject.Instantiate(GameObjectPrefeb) as GameObject;
            ChatList.transform.SetParent(Content, false);
            ChatList.GetComponent<Text>().text = "【世界】" + Root.data.MyUser.userName + ":" + info;
        }

        // The input is cleared in every case, including when no channel matched.
        NewsInput.GetComponent<InputField>().text = string.Empty;

        // The chat bubble appears over the local player's seat, found first by slot ID and then by
        // the seat's name text.
        for(int i =0; i < 6; i++)
        {
            if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID)
            {
                for (int j = 1; j < 7; j++)
                {
                    string UserposiTion = string.Format("Body/User{0}", j);
                    Transform User = Main.Find(UserposiTion);
                    
                    if (User != null)
                    {
                        string userName = Main.Find(UserposiTion + "/UserName").GetComponent<Text>().text;
                        if (userName == data.matcRoom.UserInfoList[i].userName)
                        {
                            GameObject ShowChatMsg = Main.Find(UserposiTion + "/ShowChatMsg").gameObject;
                            //显示聊天信息显示个几秒方法。
                            if (ShowChatMsg != null)
                            {
                                ShowChatMsg.SetActive(true);
                                ShowChatMsg.transform.Find("Text").GetComponent<Text>().text = info;
                                // Stops every HideChatMsg coroutine started by name on this panel
                                // before starting a new four-second one, so an earlier timer
                                // cannot hide this message early.
                                StopCoroutine("HideChatMsg");
                                StartCoroutine("HideChatMsg", ShowChatMsg);
                            }
                            break;
                        }
                    }
                }
                break;
            }
        }


        // The chat panel is open when its send button is clicked, so this toggle closes it after
        // sending.
        ShowOrDisChatPanel(ChatPanel);
        GameObject Music = GameObject.Find("Root");

        if (Music != null)
        {
            global::Music ThisScript = Music.GetComponent<global::Music>();
            ThisScript.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Replaces each listed word with a single * in list order, using case-sensitive ordinal
    /// String.Replace. Order matters: an earlier short entry rewrites longer entries that contain
    /// it, e.g. 赌 turns 赌球 into *球 before the 赌球 entry is tried. Single letters and short tokens in
    /// the list are also masked inside ordinary words.
    /// </summary>
    public string SensitiveWords(string str)
    {
        string[] Words = {"屁眼","傻逼","sb","日你","日你妈","妈逼","日逼","B","b,","贱人","贱货","操你","赌","赌球","罂粟","冰毒","海洛因","阴蒂","阴道","阴唇","性交",
            "泡友","pao友","阴户","乳房","手枪","炸弹","枪","炮","婊子","成人片","淫靡","迷昏药","淫水","淫兽","阴毛","小穴","色情片","色情电影","三级片","三秒倒",
            "三级电影","肉棒","免费电影","裸照","奸杀","乱伦","口交","禁网禁片","激情视频","激情电影","黄色电影","肛交","SM","性奴","h图","h漫","口淫","卖身","JJ","幼交",
            "骚女","嫩逼","一夜激情","母子乱伦","足交","群交","乳交","屁眼","性服务","犬交","兽交","裸聊","菊暴","菊爆","暴菊","爆菊","性爱","性奴集中营","妓女",
            "昏药","蒙汗药粉","古方迷香","迷奸药","催情药","女伟哥","迷药","迷魂药","迷昏药","迷幻药","迷情粉","迷情药","蒙汗药","春药","妓院","肉棍","强奸",
            "强暴","春宫","鸡巴","激情","妓女","嫩穴","嫖鸡","嫖妓","玉蒲团","法轮","打砸抢","中功","轮功","法0功","法O功","法伦","法L","fa轮","自fen","法X功",
            "轮子功","FL功","flg","法某功","LHZ","自焚","共产党","wenjiabao","温家宝","邓小平","反对共产主义","反对共产党","反党","反共","疆独","现在的党","共产觉",
            "灭共","共X党","中共洗脑","中共腐败","中共独裁","亡党","毛泽东","刘少奇","李先念","杨尚昆","江泽民","胡锦涛","习近平","挂","台独"};
        for (int Index = 0; Index < Words.Length; Index++)
        {
            str = str.Replace(Words[Index], "*");
        }
        return str;
    }

    //聊天返回
    public void ChatMessageBack(ProtocolBase protoBase)
    {
        // Reply layout: name, client ID, result code, sender name, text. The line is added to the
        // room chat list as name:text, and the bubble goes over the seat whose UserName text
        // equals the sender; the seat search runs only when the local player holds a slot.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int clientID = proto.GetInt(start, ref start);
        int ret = proto.GetInt(start, ref start);
        string userName = proto.GetString(start, ref start);
        string info = proto.GetString(start, ref start);
        Transform Content = Main.Find("ChatObj/News/NewsConter/Makes/Content");//聊天
        GameObject GameObjectPrefeb = Resources.Load<GameObject>("other/ChatList");
        GameObject ChatList = GameObject.Instantiate(GameObjectPrefeb) as GameObject;
        ChatList.transform.SetParent(Content, false);
        ChatList.GetComponent<Text>().text = userName +":"+info;
        for (int i = 0; i < 6; i++)
        {
            if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID)
            {
                for(int j = 1; j < 7; j++)
                {
                    string UserposiTion = string.Format("Body/User{0}", j);
                    Transform User = Main.Find(UserposiTion);
                    if (User != null)
                    {
                        string userNamePath = Main.Find(UserposiTion + "/UserName").GetComponent<Text>().text;
                        if (userNamePath == userName)
                        {
                            GameObject ShowChatMsg = Main.Find(UserposiTion + "/ShowChatMsg").gameObject;
                                             //显示聊天信息显示个几秒方法。
                            if (ShowChatMsg != null)
                            {
                                ShowChatMsg.SetActive(true);
                                ShowChatMsg.transform.Find("Text").GetComponent<Text>().text = info;
                                StartCoroutine("HideChatMsg",  ShowChatMsg);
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
    /// Started by name so that StopCoroutine can stop it by the same name; after four seconds it
    /// hides the bubble and clears its text.
    /// </summary>
    private IEnumerator HideChatMsg(GameObject obj)
    {
        yield return new WaitForSeconds(4f);
        obj.SetActive(false);
        obj.transform.Find("Text").GetComponent<Text>().text = string.Empty;
    }
    //关闭私聊界面
    public void OnCloseClick()
    {
        // Closes the panel without sending a leave request or resetting room data, unlike
        // Back_btn.
        Close();
    }

    /// <summary>
    /// Toggle callbacks fire for both on and off; the label is set to World either way, while
    /// visibility follows ischeck. The checked toggle becomes non-interactable, so it can only be
    /// switched off by picking the other one.
    /// </summary>
    public void WorldBtnOnClick(bool ischeck)
    {
        SelectTxt.text = WorldTxt.text;
        worldNews.gameObject.SetActive(ischeck);
        roomNews.gameObject.SetActive(!ischeck);
        RoomBtn.interactable = ischeck;
        WorldBtn.interactable = !ischeck;
    }
    
    /// <summary>
    /// Mirror of WorldBtnOnClick for the room channel; OnShowing calls it with true so the lobby
    /// starts on room chat.
    /// </summary>
    public void RoomBtnOnClick(bool ischeck)
    {
        SelectTxt.text = RoomTxt.text;
        roomNews.gameObject.SetActive(ischeck);
        worldNews.gameObject.SetActive(!ischeck);
        RoomBtn.interactable = !ischeck;
        WorldBtn.interactable = ischeck;
    }
}
