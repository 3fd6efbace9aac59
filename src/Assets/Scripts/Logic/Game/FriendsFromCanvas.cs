/*
 * Drives a social panel with three views: friends, added and incoming friend requests, and a
 * blacklist. The friend and blacklist views share one scroll list inside FriendPanel. OnShowing
 * looks up the controls in the skin, wires the buttons and loads the avatar sprites. It then asks
 * the server for friend info and registers nine server reply handlers, which OnClosing removes
 * again. User actions build ProtocolBytes requests that start with a CSLogic_ name and the user's
 * ID, and each matching SCLogic_ reply is read field by field to rebuild rows from prefabs under
 * Resources/other. The selected row is the one whose Select child is active, and chat history
 * lives in data.ChatMsg, which sending and row clicks both read and change.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 该界面主要是负责添加好友的事宜
/// </summary>
public class FriendsFromCanvas : PanelBase
{
    #region 管理界面类控件
    /// <summary>
    /// 关闭界面
    /// </summary>
    private Button exit;
    /// <summary>
    /// 遮罩层
    /// </summary>
    private Button mask;
    /// <summary>
    /// 好友类
    /// </summary>
    private Button Friend;
    /// <summary>
    /// 添加类
    /// </summary>
    private Button Add;
    /// <summary>
    /// 黑名单界面
    /// </summary>
    private Button Black;
    /// <summary>
    /// 好友面板类
    /// </summary>
    private Transform FriendPanel;
    /// <summary>
    /// 添加类面板
    /// </summary>
    private Transform AddPanel;
    /// <summary>
    /// 用户昵称
    /// </summary>
    private Text Friend_UserName;
    /// <summary>
    /// 删除按钮
    /// </summary>
    private Button Friend_DeleteBtn;
    /// <summary>
    /// 删除黑名单按钮
    /// </summary>
    private Button Black_DeleteBtn;
    /// <summary>
    /// 黑名单按钮
    /// </summary>
    private Button Friend_Blacklist;
    /// <summary>
    /// 输入框
    /// </summary>
    private InputField Friend_InputField;
    /// <summary>
    /// 发送按钮
    /// </summary>
    private Button Friend_Send;
    /// <summary>
    /// 输入、查找好友
    /// </summary>
    private InputField Add_InputField;
    /// <summary>
    /// 查找按钮
    /// </summary>
    private Button Add_Find;
    #endregion

    /// <summary>
    /// Shared client state: it holds the logged-in user (MyUser, with its ID, avatar id and
    /// FriendList) and the chat history ChatMsg. Init replaces this default instance with the one
    /// the caller passes.
    /// </summary>
    Data data = new Data();
    /// <summary>
    /// 界面主面板
    /// </summary>
    private Transform Main;
    /// <summary>
    /// Avatar sprites filled by AddData. Avatar id n is shown with UserImgList[n - 1], so ids run
    /// from 1 to 36. The row builders skip the lookup when an avatar id is 0.
    /// </summary>
    List<Sprite> UserImgList = new List<Sprite>();
    /// <summary>
    /// 保存好友头像ID
    /// </summary>
    List<int> FriendImgIdList = new List<int>();
    /// <summary>
    /// Has no body; all setup happens in Init and OnShowing.
    /// </summary>
    public FriendsFromCanvas()
    {

    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    /// <param name="args"></param>
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "FriendsFromCanvas";
        layer = PanelLayer.Layer1;
        // args[0] must be the shared Data object. An empty args array throws
        // IndexOutOfRangeException and any other type throws InvalidCastException. Every request
        // built later reads data.MyUser.ID from this object.
        data = (Data)args[0];
    }

    /// <summary>
    /// 出现该界面执行
    /// </summary>
    public override void OnShowing()
    {
        base.OnShowing();
        Transform skinTrans = skin.transform;
        // Main and skinTrans point at the same transform, so every path looked up below and in the
        // handlers is relative to the skin root.
        Main = skin.transform;
        exit = skinTrans.Find("Close").GetComponent<Button>();
        // The Close button and the Mask both run OnCloseClick, so both close the panel the same
        // way.
        exit.onClick.AddListener(OnCloseClick);
        mask = skinTrans.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);

        FriendPanel = Main.Find("FriendPanel");
        AddPanel = Main.Find("AddPanel");

        // Friend and Add switch between the two sub-panels. Black, wired further down, reuses
        // FriendPanel for the blacklist, so what the shared list shows depends on which of these
        // was clicked last.
        Friend = Main.Find("Friend").GetComponent<Button>();
        Friend.onClick.AddListener(Open_FriendPanel);
        Add = Main.Find("Add").GetComponent<Button>();
        Add.onClick.AddListener(Open_AddPanel);

        Friend_UserName = Main.Find("FriendPanel").Find("NameImg").Find("UserName").GetComponent<Text>();
        Friend_DeleteBtn = Main.Find("FriendPanel").Find("DeleteBtn").GetComponent<Button>();
        Friend_DeleteBtn.onClick.AddListener(Friend_DeleteBtn_Click);
        Friend_Blacklist = Main.Find("FriendPanel").Find("Blacklist").GetComponent<Button>();
        Friend_Blacklist.onClick.AddListener(Friend_Blacklist_Click);
        Friend_InputField = Main.Find("FriendPanel").Find("InputField").GetComponent<InputField>();
        Friend_Send = Main.Find("FriendPanel").Find("Send").GetComponent<Button>();
        Friend_Send.onClick.AddListener(Friend_Send_Click);

        Add_InputField = Main.Find("AddPanel").Find("InputField").GetComponent<InputField>();
        Add_Find = Main.Find("AddPanel").Find("Find").GetComponent<Button>();
        Add_Find.onClick.AddListener(Add_Find_Click);

        Black = Main.Find("Black").GetComponent<Button>();
        Black.onClick.AddListener(Open_BlackPanel);

        // Black_DeleteBtn sits inside FriendPanel and is toggled against Friend_DeleteBtn. It is
        // hidden here and in Open_FriendPanel and shown only by Open_BlackPanel, so one delete
        // button is visible at a time.
        Black_DeleteBtn = Main.Find("FriendPanel").Find("Black_DeleteBtn").GetComponent<Button>();
        Black_DeleteBtn.onClick.AddListener(Black_DeleteBtn_Click);
        Black_DeleteBtn.gameObject.SetActive(false);
        Friend_DeleteBtn.gameObject.SetActive(true);
        // Requests the initial friend list. The SCLogic_GetPlayerFriend reply is handled by
        // GetMyFriendInfo, which rebuilds the avatar list.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetFriendInfo");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        // The avatar sprites must be loaded before any reply handler below indexes UserImgList.
        AddData();
        // Each reply name is bound to one handler. OnClosing removes the same nine pairs, so a
        // handler added here needs a matching DelListener there.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerFriend", GetMyFriendInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerApplyFriend", GetFriendApply);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_RemoveFriendApplyMsg", AgreeFriendBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_RemoveApplyMsg", RefuseFriendBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_SendMsg", OffLineNotCanSendMessage);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_SearchFriend", FindFriendBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_AddFriendApply", BackAddFriend);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_AddBlackList", BackAddBlackList);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerBlack", GetMyBlackInfo);
    }

    /// <summary>
    /// 界面关闭执行
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        // Passes the same method groups that OnShowing registered, so each listener can be matched
        // and removed.
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerFriend", GetMyFriendInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerApplyFriend", GetFriendApply);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_RemoveFriendApplyMsg", AgreeFriendBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_RemoveApplyMsg", RefuseFriendBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_SendMsg", OffLineNotCanSendMessage);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_SearchFriend", FindFriendBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_AddFriendApply", BackAddFriend);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_AddBlackList", BackAddBlackList);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerBlack", GetMyBlackInfo);
    }

    /// <summary>
    /// 关闭按钮事件
    /// </summary>
    public void OnCloseClick()
    {
        Close();

        // Asks the server for friend info again as the panel closes.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetFriendInfo");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        #region 来信息时未读提示2
        // Rebuilds FriendImgIdList from the ID text of every row now in the list. The list is
        // cleared first so ids from an earlier close do not pile up. int.Parse throws
        // FormatException if a row's ID text is not a number.
        Transform fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        if (fri != null)
        {
            FriendImgIdList.Clear();
            foreach (Transform item in fri)
            {
                int id = int.Parse(item.Find("ID").GetComponent<Text>().text);

                FriendImgIdList.Add(id);
            }
        }
        //循环查看是否有未读信息
        foreach (Message item in data.ChatMsg)
        {
            Debug.LogError("MsgFriendID:" + item.FriendID + "  MsgID" + item.ID);
            // Turns on the b_Friends/Info badge on the main canvas when any message still has
            // isNewMgs set and the list holds at least one row. Example: two messages with one
            // unread and three rows turn it on, while zero rows leave the badge as it was.
            for (int i = 0; i < FriendImgIdList.Count; i++)
            {
                if (item.isNewMgs)
                {
                    GameObject.Find("MainCanvas(Clone)").transform.Find("b_Friends/Info").gameObject.SetActive(true);
                }
            }
        }

        #endregion
        // Plays effect 0 through the Music component on the object named Root. Nothing plays if no
        // such object exists.
        GameObject Root = GameObject.Find("Root");
        if (Root != null)
        {
            Music data = Root.GetComponent<Music>();
            data.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 打开好友界面
    /// </summary>
    #region 好友页
    public void Open_FriendPanel()
    {
        // Requests the friend list, shows FriendPanel with the friend delete button, then empties
        // the current rows. GetMyFriendInfo refills them when the reply arrives.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetFriendInfo");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        FriendPanel.gameObject.SetActive(true);
        AddPanel.gameObject.SetActive(false);
        Black_DeleteBtn.gameObject.SetActive(false);
        Friend_DeleteBtn.gameObject.SetActive(true);
        Transform fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        // Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay stable
        // while this loop runs and every row is removed.
        for (int i = 0; i < fri.childCount; i++)
        {
            Transform tran = fri.GetChild(i);
            Destroy(tran.gameObject);
        }
    }
    #endregion

    #region 添加页
    /// <summary>
    /// 打开添加界面
    /// </summary>
    public void Open_AddPanel()
    {
        FriendPanel.gameObject.SetActive(false);
        AddPanel.gameObject.SetActive(true);
        // Opening the add view counts as reading the requests: the badge on the Add tab and the
        // b_Friends badge on the main canvas are both hidden.
        Main.Find("Add/Info").gameObject.SetActive(false);
        GameObject.Find("MainCanvas(Clone)").transform.Find("b_Friends/Info").gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// 删除好友
    /// </summary>
    public void Friend_DeleteBtn_Click()
    {
        // ReceiveID stays 0 and iptUserName stays empty unless a row with an active Select child
        // is found. Only the first such row is used.
        int ReceiveID = 0;
        string iptUserName = string.Empty;
        bool Isselect = false;
        Transform Fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        if (Fri != null)
        {
            foreach (Transform item in Fri)
            {
                if (item.Find("Select").gameObject.activeSelf)
                {
                    Isselect = true;
                    ReceiveID = int.Parse(item.Find("ID").GetComponent<Text>().text);
                    iptUserName = item.Find("Name").GetComponent<Text>().text;
                    break;
                }
            }
            // A popup from other/Message is created in both branches. It is parented to Main with
            // worldPositionStays false, so it takes the panel's local layout.
            GameObject MessageObj = Resources.Load<GameObject>("other/Message");
            GameObject Message = Instantiate<GameObject>(MessageObj);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            Button yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
            Button No = Message.transform.Find("Message/No").GetComponent<Button>();
            if (Isselect)
            {
                Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "是否确定删除好友" + iptUserName + "？";
                yes.onClick.RemoveAllListeners();
                // Yes deletes the friend and then closes the popup; No only closes it.
                // RemoveAllListeners first clears any listeners added by script to the prefab's
                // buttons.
                yes.onClick.AddListener(() =>
                {
                    DeleteFriend(ReceiveID);
                });
                yes.onClick.AddListener(() =>
                {
                    DestoyMessage(Message);
                });
                No.onClick.RemoveAllListeners();
                No.onClick.AddListener(() =>
                {
                    DestoyMessage(Message);
                });
            }
            else
            {
                // Without a selection the popup is only informational: Yes closes it and No is
                // disabled.
                Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "请选择删除玩家头像再单击删除按钮！";
                yes.onClick.RemoveAllListeners();
                yes.onClick.AddListener(() =>
                {
                    DestoyMessage(Message);
                });
                No.onClick.RemoveAllListeners();
                No.interactable = false;
            }
        }
    }

    /// <summary>
    /// 删除好友面板
    /// </summary>
    public void DeleteFriend(int ReceiveID)
    {
        // Sends CSLogic_DeleteFriend with the user's ID and the friend's ID. It then removes the
        // row locally without waiting for a reply. Every row whose ID text equals ReceiveID is
        // destroyed, not just the first.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_DeleteFriend");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(ReceiveID);
        NetMgr.srvConn.Send(protocol);
        Transform Fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        foreach (Transform item in Fri)
        {
            int id = int.Parse(item.Find("ID").GetComponent<Text>().text);
            if (ReceiveID == id)
            {
                Destroy(item.gameObject);
            }
        }
    }
    /// <summary>
    /// 黑名单按钮
    /// </summary>
    public void Friend_Blacklist_Click()
    {
        // Uses the same selection rule as the delete button: the first row with an active Select
        // child supplies the ID.
        int ReceiveID = 0;
        //鼠标点到了那个玩家名称标志
        bool Isselect = false;
        Transform Fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        if (Fri != null)
        {
            foreach (Transform item in Fri)
            {
                //true是找到了你选择玩家头像
                if (item.Find("Select").gameObject.activeSelf)
                {
                    Isselect = true;
                    ReceiveID = int.Parse(item.Find("ID").GetComponent<Text>().text);
                    break;
                }
            }
            // The name header is cleared whether or not a row is selected.
            Main.Find("FriendPanel/NameImg/UserName").GetComponent<Text>().text = string.Empty;
            if (Isselect)
            {
                // Sends CSLogic_AddBlackList. The row is not removed here; it goes only when the
                // SCLogic_AddBlackList reply reaches BackAddBlackList.
                ProtocolBytes Data = new ProtocolBytes();
                Data.AddString("CSLogic_AddBlackList");
                Data.AddInt(data.MyUser.ID);
                Data.AddInt(ReceiveID);
                NetMgr.srvConn.Send(Data);
            }
            else
            {
                GameObject MessageObj = Resources.Load<GameObject>("other/Message");
                GameObject Message = Instantiate<GameObject>(MessageObj);
                Message.transform.SetParent(Main, false);
                Message.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "请选择要添加黑名单玩家头像在单击黑名单按钮！";
                Button yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
                yes.onClick.RemoveAllListeners();
                yes.onClick.AddListener(() =>
                {
                    DestoyMessage(Message);
                });
                Button No = Message.transform.Find("Message/No").GetComponent<Button>();
                No.onClick.RemoveAllListeners();
                No.interactable = false;
            }
        }
    }

    /// <summary>
    /// 打开黑名单界面
    /// </summary>
    #region 打开黑名单界面
    public void Open_BlackPanel()
    {
        // Turns FriendPanel into the blacklist view: same list container, with the blacklist
        // delete button in place of the friend one.
        Black_DeleteBtn.gameObject.SetActive(true);
        Friend_DeleteBtn.gameObject.SetActive(false);
        FriendPanel.gameObject.SetActive(true);
        AddPanel.gameObject.SetActive(false);
        // Requests the blacklist and empties the rows. GetMyBlackInfo fills them from the
        // SCLogic_GetPlayerBlack reply, and the deferred Destroy keeps this index loop stable as
        // in Open_FriendPanel.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetBlackInfo");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        Transform fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        for (int i = 0; i < fri.childCount; i++)
        {
            Transform tran = fri.GetChild(i);
            Destroy(tran.gameObject);
        }
    }
    #endregion


    /// <summary>
    /// 给好友发送消息
    /// </summary>
    public void Friend_Send_Click()
    {
        int ReceiveID = 0;
        bool Isselect = false;
        Transform Fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        if (Fri != null)
        {
            foreach (Transform item in Fri)
            {
                //true是找到了你选择玩家头像
                if (item.Find("Select").gameObject.activeSelf)
                {
                    Isselect = true;
                    ReceiveID = int.Parse(item.Find("ID").GetComponent<Text>().text);
                    break;
                }
            }
            if (Isselect)
            {
                // The text is filtered first. The emptiness test strips only ordinary spaces, so
                // input made only of spaces sends nothing and stays in the field. The filtered
                // text itself is sent with its spaces kept.
                string SendMsg = SensitiveWords(Friend_InputField.text);
                string s = SendMsg.Replace(" ", string.Empty);
                if (s.Length == 0)
                {
                    return;
                }
                Friend_InputField.text = string.Empty;
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_SendFriendCharMsg");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(ReceiveID);
                protocol.AddString(SendMsg);
                NetMgr.srvConn.Send(protocol);

                //加载聊天面板
                Message msg = new Message();
                // The sent message is stored in data.ChatMsg and drawn at once, before any server
                // reply. FriendID holds the receiver and ID holds the sender, which
                // FriendHeadOnClick uses to pick the bubble type. OffLineNotCanSendMessage removes
                // this entry and bubble again if the friend turns out to be offline.
                msg.FriendID = ReceiveID;
                msg.ID = data.MyUser.ID;
                msg.Msg = SendMsg;
                msg.isNewMgs = true;
                data.ChatMsg.Add(msg);

                Transform MessageList = Main.Find("FriendPanel/MessageList/Makes/Content");
                if (MessageList != null)
                {
                    GameObject MessageObj = Resources.Load<GameObject>("other/MySelfMsg");
                    GameObject Mess = Instantiate<GameObject>(MessageObj);
                    Mess.transform.SetParent(MessageList, false);
                    // Own avatar id n uses UserImgList[n - 1]. Id 0 falls back to index 18, the
                    // sprite loaded from Player/UserPng/19.
                    if (data.MyUser.UserImg != 0)
                    {
                        Mess.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[data.MyUser.UserImg - 1];
                    }
                    else
                    {
                        Mess.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
                    }
                    Mess.transform.Find("MegDi/Text").GetComponent<Text>().text = msg.Msg;
                }
            }
            else
            {
                GameObject MessageObj = Resources.Load<GameObject>("other/Message");
                GameObject Message = Instantiate<GameObject>(MessageObj);
                Message.transform.SetParent(Main, false);
                Message.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "请选择要发送消息玩家头像,发送消息！";
                Button yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
                yes.onClick.RemoveAllListeners();
                yes.onClick.AddListener(() =>
                {
                    DestoyMessage(Message);
                });
                Button No = Message.transform.Find("Message/No").GetComponent<Button>();
                No.onClick.RemoveAllListeners();
                No.interactable = false;
            }
        }
    }

    /// <summary>
    /// 查找好友
    /// </summary>
    public void Add_Find_Click()
    {
        // Only non-empty input is sent, and spaces count as content here. The field is cleared
        // after sending, and FindFriendBack shows the result.
        if (Add_InputField.text.Length > 0)
        {
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_FindFriendName");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddString(Add_InputField.text);
            NetMgr.srvConn.Send(protocol);
            Add_InputField.text = string.Empty;
        }
    }

    /// <summary>
    /// 获取用户头像
    /// </summary>
    public void AddData()
    {
        // Loads sprites 1 through 36 in order, so UserImgList[0] comes from Player/UserPng/1 and
        // UserImgList[35] from Player/UserPng/36. A missing file makes Resources.Load return null,
        // which is still added, so later indexes stay aligned.
        for (int i = 1; i < 37; i++)
        {
            string UserPng = string.Format("Player/UserPng/{0}", i);
            Sprite sprUser = Resources.Load<Sprite>(UserPng);
            UserImgList.Add(sprUser);
        }
    }

    /// <summary>
    /// 获取好友信息
    /// </summary>
    public void GetMyFriendInfo(ProtocolBase protoBase)
    {
        // FriendList is replaced, not merged, so it holds only the friends of the latest reply.
        data.MyUser.FriendList = new List<User>();
        Transform Fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        // Removes the old rows before adding the new ones; the deferred Destroy keeps GetChild(i)
        // valid during the loop.
        for (int i = 0; i < Fri.childCount; i++)
        {
            Transform tran = Fri.GetChild(i);
            Destroy(tran.gameObject);
        }

        // Reply layout: protocol name, error code, record count, then one record per friend.
        // GetString and GetInt read at start and move start past the value, so the fields must be
        // read in exactly this order.
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        int start = 0;
        string protoName = proto.GetString(start, ref start);
        int ErrorCode = proto.GetInt(start, ref start);
        int Num = proto.GetInt(start, ref start);
        for (int i = 0; i < Num; i++)
        {
            User user = new User();
            int ID = proto.GetInt(start, ref start);
            user.ID = ID;
            string userName = proto.GetString(start, ref start);
            user.userName = userName;
            int VIPLevel = proto.GetInt(start, ref start);
            user.VIPLevel = VIPLevel;
            int Level = proto.GetInt(start, ref start);
            user.Level = Level;
            int FriendImg = proto.GetInt(start, ref start);
            user.UserImg = FriendImg;
            int UserState = proto.GetInt(start, ref start);
            user.UserState = UserState;
            user.Flee = proto.GetInt(start, ref start);
            user.Total = proto.GetInt(start, ref start);
            //当玩家在线了才显示玩家系统
            if (UserState == 1)
            {
                // Only online records (UserState 1) carry these 23 extra ints. For example, an
                // offline friend takes 7 ints and a name, while an online one takes 30 ints and a
                // name. Reading one field too many or too few here shifts every later record.
                user.userMaxClassicalNumber = proto.GetInt(start, ref start);
                user.userClassicCount = proto.GetInt(start, ref start);
                user.userClassicWin = proto.GetInt(start, ref start);
                user.userCurrentClassicalNumber = proto.GetInt(start, ref start);
                user.userMaxArenaNumber = proto.GetInt(start, ref start);
                user.userArenaCount = proto.GetInt(start, ref start);
                user.userArenaWin = proto.GetInt(start, ref start);
                user.userCurrentArenaNumber = proto.GetInt(start, ref start);
                user.userMaxMasonryNumber = proto.GetInt(start, ref start);
                user.userMasonryCount = proto.GetInt(start, ref start);
                user.userMasonryWin = proto.GetInt(start, ref start);
                user.userCurrentMasonryNumber = proto.GetInt(start, ref start);
                user.Gold = proto.GetInt(start, ref start);
                user.Masonry = proto.GetInt(start, ref start);
                user.roleArenaNumber = proto.GetInt(start, ref start);
                user.roleClassicalNumber = proto.GetInt(start, ref start);
                user.roleMasonryNumber = proto.GetInt(start, ref start);
                user.roleNoviceNumber = proto.GetInt(start, ref start);
                user.userOwnClassicNumber = proto.GetInt(start, ref start);
                user.userOwnEliteNumber = proto.GetInt(start, ref start);
                user.userOwnGeniusNumber = proto.GetInt(start, ref start);
                user.userOwnRoleNumber = proto.GetInt(start, ref start);
                user.IsLock = proto.GetInt(start, ref start);
            }

            // The user object goes into FriendList even when no row can be built.
            data.MyUser.FriendList.Add(user);
            //滑动列表不为空时
            if (Fri != null)
            {
                GameObject FriendObj = Resources.Load<GameObject>("other/Friend");
                GameObject Friend = Instantiate<GameObject>(FriendObj);
                Friend.transform.SetParent(Fri, false);
                // Avatar id n maps to UserImgList[n - 1]. With id 0 the prefab's own image stays.
                if (FriendImg != 0)
                {
                    Friend.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[FriendImg - 1];
                }
                Friend.transform.Find("Level").GetComponent<Text>().text = "LV:" + Level.ToString();
                Friend.transform.Find("ID").GetComponent<Text>().text = ID.ToString();
                Friend.transform.Find("Name").GetComponent<Text>().text = userName;
                //来信息时提示
                foreach (var item in Root.data.ChatMsg)
                {
                    Debug.LogError(item.isNewMgs);
                    // The row's Info marker is turned on when some message in Root.data.ChatMsg
                    // has this friend's ID as its sender ID and is still flagged new.
                    if (item.ID == ID && item.isNewMgs)
                    {
                        Friend.transform.Find("Info").gameObject.SetActive(true);
                    }
                }
                // Offline friends (state 0) get a grey tint of 0.68 on each channel; any other
                // state shows full color.
                if (UserState == 0)
                {
                    Friend.transform.Find("TouXiang").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }
                else
                {
                    Friend.transform.Find("TouXiang").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                }

                #region 作用ScrollView滑动列表监听事件
                // The row prefab gets a Button added here for clicks. The lambda captures this row
                // and its avatar id and passes them to FriendHeadOnClick.
                Friend.gameObject.AddComponent<Button>();
                Friend.GetComponent<Button>().onClick.AddListener(() =>
                {
                    FriendHeadOnClick(Friend, FriendImg);
                });
                #endregion
            }
        }
    }
    /// <summary>
    /// //点击好友监听方法
    /// </summary>
    public void FriendHeadOnClick(GameObject Obj, int FriendImg)
    {
        #region 点击时消除来信息提示
        // Clicking a row clears its unread marker first.
        Obj.transform.Find("Info").gameObject.SetActive(false);
        #endregion

        #region 玩家点击那个玩家名称标志选择消失其他玩家没有点击状态
        // Clears Select on every row before marking the clicked one, so at most one row is
        // selected. The delete, blacklist and send actions all take the first active Select they
        // find.
        Transform fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        if (fri != null)
        {
            foreach (Transform item in fri)
            {
                item.Find("Select").gameObject.SetActive(false);
            }
        }
        #endregion

        #region 来信息时未读提示（选中玩家后消除）
        // Old chat bubbles are removed 0.1 seconds later by DeleteCard. This loop runs before the
        // new bubbles are added below, so only bubbles already present are scheduled. The string
        // overload of StartCoroutine finds the coroutine by name, so renaming DeleteCard means
        // changing this literal too.
        Transform Fri = Main.Find("FriendPanel/MessageList/Makes/Content");
        foreach (Transform item in Fri)
        {
            StartCoroutine("DeleteCard", item);
        }
        #endregion

        #region 方法点击选择了那个玩家和内容及ID
        if (Obj != null)
        {
            // The clicked row's ID text identifies the friend whose chat is drawn. The row's Name
            // text is copied into the panel header.
            int Fid = int.Parse(Obj.transform.Find("ID").GetComponent<Text>().text);
            Obj.transform.Find("Select").gameObject.SetActive(true);
            string userName = Obj.transform.Find("Name").GetComponent<Text>().text;
            Main.Find("FriendPanel/NameImg/UserName").GetComponent<Text>().text = userName;

            // Each message whose FriendID equals the clicked ID is drawn in list order and has its
            // isNewMgs flag cleared. If the message's ID also equals that friend, it uses the
            // FriendMsg bubble with the friend's avatar; otherwise it uses the MySelfMsg bubble
            // with the user's own avatar.
            foreach (Message msg in data.ChatMsg)
            {
                if (msg.FriendID == Fid)
                {
                    //点击了发来信息的玩家，信息消失
                    msg.isNewMgs = false;
                    if (msg.ID == Fid)
                    {
                        GameObject MessageObj = Resources.Load<GameObject>("other/FriendMsg");
                        GameObject Mess = Instantiate<GameObject>(MessageObj);
                        Mess.transform.SetParent(Fri, false);
                        if (FriendImg != 0)
                        {
                            Mess.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[FriendImg - 1];

                        }
                        Mess.transform.Find("MegDi/Text").GetComponent<Text>().text = msg.Msg;
                        //选择了发送了信息的玩家，消除未读信息提示
                        GameObject.Find("MainCanvas(Clone)").transform.Find("b_Friends/Info").gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject MessageObj = Resources.Load<GameObject>("other/MySelfMsg");
                        GameObject Mess = Instantiate<GameObject>(MessageObj);
                        Mess.transform.SetParent(Fri, false);
                        // Same own-avatar rule as in Friend_Send_Click: id n uses index n - 1, and
                        // id 0 uses index 18.
                        if (data.MyUser.UserImg != 0)
                        {
                            Mess.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[data.MyUser.UserImg - 1];
                        }
                        else
                        {
                            Mess.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
                        }
                        Mess.transform.Find("MegDi/Text").GetComponent<Text>().text = msg.Msg;
                    }

                }
            }
        }
        #endregion
    }


    /// <summary>
    /// 好友申请时
    /// </summary>
    public void GetFriendApply(ProtocolBase protoBase)
    {
        // Clears the request list. Because Destroy is deferred, destroying children inside this
        // foreach does not disturb the enumeration.
        Transform Add = Main.Find("AddPanel/FriendList/Makes/Content");
        if (Add != null)
        {
            foreach (Transform item in Add)
            {
                Destroy(item.gameObject);
            }
        }
        // Each request record holds ID, name, VIP level, level and avatar id. VIP level is read so
        // the cursor reaches the fields after it.
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        int start = 0;
        string protoName = proto.GetString(start, ref start);
        int ErrorCode = proto.GetInt(start, ref start);
        int Num = proto.GetInt(start, ref start);
        for (int i = 0; i < Num; i++)
        {
            int ID = proto.GetInt(start, ref start);
            string name = proto.GetString(start, ref start);
            int VIPLevel = proto.GetInt(start, ref start);
            int Level = proto.GetInt(start, ref start);
            int FriendImg = proto.GetInt(start, ref start);

            if (Add != null)
            {
                GameObject FriendObj = Resources.Load<GameObject>("other/ApplyFriend");
                GameObject Friend = Instantiate<GameObject>(FriendObj);
                Friend.transform.SetParent(Add, false);
                if (FriendImg != 0)
                {
                    Friend.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[FriendImg - 1];
                }
                Friend.transform.Find("Level").GetComponent<Text>().text = "LV:" + Level.ToString();
                Friend.transform.Find("ID").GetComponent<Text>().text = ID.ToString();
                Friend.transform.Find("Message").GetComponent<Text>().text = "玩家" + name + "希望加你为好友是否同意?";
                // Yes and No both pass the row's ID child. The handlers parse its text and destroy
                // its parent, which is the whole row.
                Friend.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    Yes_AddFriend(Friend.transform.Find("ID"));
                });
                Friend.transform.Find("No").GetComponent<Button>().onClick.AddListener(() =>
                {
                    No_AddFriend(Friend.transform.Find("ID"));
                });
            }
        }
        // The badge on the Add tab is turned on after every reply, including one with zero
        // requests.
        Main.Find("Add/Info").gameObject.SetActive(true);
    }
    /// <summary>
    /// 同意好友申请
    /// </summary>
    public void Yes_AddFriend(Transform ID)
    {
        // Sends CSLogic_AgreeFriend with the user's ID, the applicant's ID and 1 for accept, then
        // removes the row at once. The result arrives in AgreeFriendBack.
        int id = int.Parse(ID.GetComponent<Text>().text);
        ProtocolBytes protoBase = new ProtocolBytes();
        protoBase.AddString("CSLogic_AgreeFriend");
        protoBase.AddInt(data.MyUser.ID);
        protoBase.AddInt(id);
        protoBase.AddInt(1);
        NetMgr.srvConn.Send(protoBase);
        Destroy(ID.parent.gameObject);
    }

    /// <summary>
    /// 不同意好友申请
    /// </summary>
    public void No_AddFriend(Transform ID)
    {
        // Sends the same CSLogic_AgreeFriend request with 0 as the last value to decline, then
        // removes the row at once. RefuseFriendBack handles the reply.
        int id = int.Parse(ID.GetComponent<Text>().text);
        ProtocolBytes protoBase = new ProtocolBytes();
        protoBase.AddString("CSLogic_AgreeFriend");
        protoBase.AddInt(data.MyUser.ID);
        protoBase.AddInt(id);
        protoBase.AddInt(0);
        NetMgr.srvConn.Send(protoBase);
        Destroy(ID.parent.gameObject);
    }

    /// <summary>
    /// 返回好友申请结果
    /// </summary>
    public void AgreeFriendBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int ErrorCode = proto.GetInt(start, ref start);
        // Error 0 only shows a popup. Any nonzero value is followed by the applicant's ID, and the
        // matching row is removed if it is still there.
        int Error = proto.GetInt(start, ref start);
        if (Error != 0)
        {
            int ID = proto.GetInt(start, ref start);
            Transform Add = Main.Find("AddPanel/FriendList/Makes/Content");
            if (Add != null)
            {
                foreach (Transform item in Add)
                {
                    int id = int.Parse(item.Find("ID").GetComponent<Text>().text);
                    if (ID == id)
                    {
                        Destroy(item.gameObject);
                    }
                }
            }
        }

        // A popup is shown for every result, whatever the code.
        GameObject MessageObj = Resources.Load<GameObject>("other/Message");
        GameObject Message = Instantiate<GameObject>(MessageObj);
        Message.transform.SetParent(Main, false);
        Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";

        // 0 reports that the two are already friends and 1 reports success. Any other value keeps
        // the prefab's own body text.
        if (Error == 0)
        {
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "你们已是好友，不要重复添加！";
        }
        else if (Error == 1)
        {
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "添加好友成功！";
        }
        Button yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
        yes.onClick.RemoveAllListeners();
        yes.onClick.AddListener(() =>
        {
            DestoyMessage(Message);
        });
        Button No = Message.transform.Find("Message/No").GetComponent<Button>();
        No.onClick.RemoveAllListeners();
        No.interactable = false;
    }

    /// <summary>
    /// Shared close action for the popup buttons created in this panel.
    /// </summary>
    public void DestoyMessage(GameObject obj)
    {
        Destroy(obj);
    }

    /// <summary>
    /// 敏感词汇过滤
    /// </summary>
    public string SensitiveWords(string str)
    {

        // Each entry is replaced, in array order, with a single asterisk using case-sensitive
        // substring matching. So matches inside longer words are masked too. Because replacements
        // run in order, an entry that begins with an earlier, shorter entry is only partly masked:
        // the earlier part becomes an asterisk and the rest of the longer entry stays.
        string[] sensitiveWords = new string[] { "屁眼", "傻逼", "sb", "日你", "日你妈", "妈逼", "日逼", "B", "b,", "贱人", "贱货", "操你", "赌", "赌球", "罂粟", "冰毒", "海洛因", "阴蒂",
        "阴道","阴唇","性交","泡友","pao友","阴户","乳房","手枪","炸弹","枪","炮","婊子","成人片","淫靡","迷昏药","淫水","淫兽","阴毛","小穴","色情片","色情电影","三级片",
        "三秒倒","三级电影","肉棒","免费电影","裸照","奸杀","乱伦","口交","禁网禁片","激情视频","激情电影","黄色电影","肛交","SM","性奴","h图","h漫","口淫","卖身","JJ","幼交",
        "骚女","嫩逼","一夜激情","母子乱伦","足交","群交","乳交","屁眼","性服务","犬交","兽交","裸聊","菊暴","菊爆","暴菊","爆菊","性爱","性奴集中营","妓女","昏药","蒙汗药粉",
        "古方迷香","迷奸药","催情药","女伟哥","迷药","迷魂药","迷昏药","迷幻药","迷情粉","迷情药","蒙汗药","春药","妓院","肉棍","强奸","强暴","春宫","鸡巴","激情","妓女",
        "嫩穴","嫖鸡","嫖妓","玉蒲团","法轮","打砸抢","中功","轮功","法0功","法O功","法伦","法L","fa轮","自fen","法X功","轮子功","FL功","flg","法某功","LHZ","自焚",
        "共产党","wenjiabao","温家宝","邓小平","反对共产主义","反对共产党","反党","反共","疆独","现在的党","共产觉","灭共","共X党","中共洗脑","中共腐败","中共独裁",
        "亡党","毛泽东","刘少奇","李先念","杨尚昆","江泽民","胡锦涛","习近平","挂","台独"};
        for (int i = 0; i < sensitiveWords.Length; i++)
        {
            str = str.Replace(sensitiveWords[i], "*");
        }
        // Returns the input unchanged when nothing matches; an empty string stays empty.
        return str;
    }

    /// <summary>
    /// 返回好友申请不同意
    /// </summary>
    public void RefuseFriendBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int ErrorCode = proto.GetInt(start, ref start);
        // The reply carries the ID whose request row is removed. Only the first matching row is
        // destroyed, and then the loop stops.
        int ID = proto.GetInt(start, ref start);
        Transform Add = Main.Find("AddPanel/FriendList/Makes/Content");
        if (Add != null)
        {
            foreach (Transform item in Add)
            {
                int id = int.Parse(item.Find("ID").GetComponent<Text>().text);
                if (ID == id)
                {
                    Destroy(item.gameObject);
                    break;
                }
            }
        }
    }

    IEnumerator DeleteCard(Transform card)
    {
        // Waits 0.1 seconds. The null check covers a bubble that was already destroyed in the
        // meantime, for example by a quick second click.
        yield return new WaitForSeconds(0.1f);
        if (card != null)
        {
            // DestroyImmediate removes the bubble in this frame instead of at frame end.
            DestroyImmediate(card.gameObject);
        }
    }

    /// <summary>
    /// 离线不能发消息
    /// </summary>
    public void OffLineNotCanSendMessage(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int ErrorCode = proto.GetInt(start, ref start);
        int str = proto.GetInt(start, ref start);
        // 0 means the friend was offline. The popup is shown, and the bubble and ChatMsg entry
        // that Friend_Send_Click added are removed. This relies on them being the last child and
        // the last entry; any other value leaves both as they are.
        if (str == 0)
        {
            GameObject MessageObj = Resources.Load<GameObject>("other/Message");
            GameObject Message = Instantiate<GameObject>(MessageObj);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "好友离线不能发送消息！";
            Button yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
            yes.onClick.RemoveAllListeners();
            yes.onClick.AddListener(() =>
            {
                DestoyMessage(Message);
            });
            Button No = Message.transform.Find("Message/No").GetComponent<Button>();
            No.onClick.RemoveAllListeners();
            No.interactable = false;
            Friend_InputField.text = string.Empty;
            Transform Fri = Main.Find("FriendPanel/MessageList/Makes/Content");
            // With an empty message list GetChild(-1) throws, and RemoveAt on an empty ChatMsg
            // throws ArgumentOutOfRangeException.
            int ChildES = Fri.childCount;
            Transform tran = Fri.GetChild(ChildES - 1);
            Destroy(tran.gameObject);
            //移除数据
            data.ChatMsg.RemoveAt(data.ChatMsg.Count - 1);
        }
    }

    /// <summary>
    /// 玩家查找好友
    /// </summary>
    /// <param name="protoBase"></param>
    public void FindFriendBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int ErrorCode = proto.GetInt(start, ref start);
        int str = proto.GetInt(start, ref start);
        // 1 means a player matched the name and is followed by ID, name, VIP level, level and
        // avatar id. Any other value shows a not-found popup.
        if (str == 1)
        {
            int ID = proto.GetInt(start, ref start);
            string name = proto.GetString(start, ref start);
            int VIPLevel = proto.GetInt(start, ref start);
            int Level = proto.GetInt(start, ref start);
            int FriendImg = proto.GetInt(start, ref start);
            Transform Add = Main.Find("AddPanel/FriendList/Makes/Content");
            if (Add != null)
            {
                // The match is shown as an ApplyFriend row in the same list as incoming requests.
                // Its buttons call AddFriendBtn_Yes/No, which send a friend request instead of
                // answering one. The next GetFriendApply reply clears this row along with the
                // rest.
                GameObject FriendObj = Resources.Load<GameObject>("other/ApplyFriend");
                GameObject Friend = Instantiate<GameObject>(FriendObj);
                Friend.transform.SetParent(Add, false);
                if (FriendImg != 0)
                {
                    Friend.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[FriendImg - 1];
                }
                Friend.transform.Find("Level").GetComponent<Text>().text = "LV:" + Level.ToString();
                Friend.transform.Find("ID").GetComponent<Text>().text = ID.ToString();
                Friend.transform.Find("Message").GetComponent<Text>().text = "是否添加玩家" + name + "为你的好友?";
                Friend.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    AddFriendBtn_Yes(Friend.transform.Find("ID"));
                });
                Friend.transform.Find("No").GetComponent<Button>().onClick.AddListener(() =>
                {
                    AddFriendBtn_No(Friend.transform.Find("ID"));
                });
            }
        }
        else
        {
            GameObject MessageObj = Resources.Load<GameObject>("other/Message");
            GameObject Message = Instantiate<GameObject>(MessageObj);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "该玩家不存在，请核实玩家昵称！";
            Button yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
            yes.onClick.RemoveAllListeners();
            yes.onClick.AddListener(() =>
            {
                DestoyMessage(Message);
            });
            Button No = Message.transform.Find("Message/No").GetComponent<Button>();
            No.onClick.RemoveAllListeners();
            No.interactable = false;
        }
    }
    /// <summary>
    /// 添加好友同意事件
    /// </summary>
    public void AddFriendBtn_Yes(Transform ID)
    {
        if (ID != null)
        {
            // Sends CSLogic_AddFriend with both IDs and removes the search row. BackAddFriend
            // reports the outcome.
            int id = int.Parse(ID.GetComponent<Text>().text);
            ProtocolBytes protoBase = new ProtocolBytes();
            protoBase.AddString("CSLogic_AddFriend");
            protoBase.AddInt(data.MyUser.ID);
            protoBase.AddInt(id);
            NetMgr.srvConn.Send(protoBase);
            Destroy(ID.parent.gameObject);
        }
    }

    /// <summary>
    /// 添加好友不同意事件
    /// </summary>
    public void AddFriendBtn_No(Transform ID)
    {
        if (ID != null)
        {
            // Declining a search result only removes the row; nothing is sent.
            Destroy(ID.parent.gameObject);
        }
    }

    /// <summary>
    /// 添加好友结果返回
    /// </summary>
    public void BackAddFriend(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int ErrorCode = proto.GetInt(start, ref start);
        int Error = proto.GetInt(start, ref start);
        GameObject MessageObj = Resources.Load<GameObject>("other/Message");
        GameObject Message = Instantiate<GameObject>(MessageObj);
        Message.transform.SetParent(Main, false);
        Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        // 1 means the request was sent, -1 that a request was already sent and -2 that the two are
        // already friends. The codes exclude each other, so at most one text is set. Any other
        // code shows the popup with the prefab's body text.
        if (Error == 1)
        {
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "好友申请已发送，等待对方同意！";
        }
        if (Error == -1)
        {
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "已发送申请，请勿重复发送。";
        }
        else if (Error == -2)
        {
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "已是好友，请勿重复添加！";
        }
        Button yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
        yes.onClick.RemoveAllListeners();
        yes.onClick.AddListener(() =>
        {
            DestoyMessage(Message);
        });
        Button No = Message.transform.Find("Message/No").GetComponent<Button>();
        No.onClick.RemoveAllListeners();
        No.interactable = false;
    }

    /// <summary>
    /// 添加、删除黑名单返回
    /// </summary>
    public void BackAddBlackList(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int ErrorCode = proto.GetInt(start, ref start);
        // Removes the first row whose ID matches and skips rows that have no ID child.
        // Blacklisting from the friend view and removal in the blacklist view use the same
        // container.
        int ID = proto.GetInt(start, ref start);
        Transform fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        foreach (Transform item in fri)
        {
            Transform id = item.Find("ID");
            if (id != null)
            {
                int F_ID = int.Parse(id.GetComponent<Text>().text);
                if (ID == F_ID)
                {
                    Destroy(item.gameObject);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 打开黑名单界面
    /// </summary>
    public void GetMyBlackInfo(ProtocolBase protoBase)
    {
        // Clears the shared list before drawing the blacklist; the deferred Destroy keeps
        // GetChild(i) valid.
        Transform Fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        for (int i = 0; i < Fri.childCount; i++)
        {
            Transform tran = Fri.GetChild(i);
            Destroy(tran.gameObject);
        }

        ProtocolBytes proto = (ProtocolBytes)protoBase;
        int start = 0;
        string protoName = proto.GetString(start, ref start);
        int ErrorCode = proto.GetInt(start, ref start);
        // Blacklist records are shorter than friend records: ID, name, VIP level, level, avatar id
        // and state, with no extra stats. Nothing from them is stored in data.
        int Num = proto.GetInt(start, ref start);
        for (int i = 0; i < Num; i++)
        {
            int ID = proto.GetInt(start, ref start);
            string userName = proto.GetString(start, ref start);
            int VIPLevel = proto.GetInt(start, ref start);
            int Level = proto.GetInt(start, ref start);
            int FriendImg = proto.GetInt(start, ref start);
            int UserState = proto.GetInt(start, ref start);

            //滑动列表不为空时
            if (Fri != null)
            {
                GameObject FriendObj = Resources.Load<GameObject>("other/Friend");
                GameObject Friend = Instantiate<GameObject>(FriendObj);
                Friend.transform.SetParent(Fri, false);
                if (FriendImg != 0)
                {
                    Friend.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[FriendImg - 1];
                }
                Friend.transform.Find("Level").GetComponent<Text>().text = "LV:" + Level.ToString();
                Friend.transform.Find("ID").GetComponent<Text>().text = ID.ToString();
                Friend.transform.Find("Name").GetComponent<Text>().text = userName;
                // Same tint rule as the friend list: state 0 is greyed and any other state is
                // shown in full color.
                if (UserState == 0)
                {
                    Friend.transform.Find("TouXiang").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }
                else
                {
                    Friend.transform.Find("TouXiang").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                }

                #region 作用ScrollView滑动列表监听事件
                // Blacklist rows use the same Friend prefab and click handler, so selection works
                // the same way for Black_DeleteBtn_Click.
                Friend.gameObject.AddComponent<Button>();
                Friend.GetComponent<Button>().onClick.AddListener(() =>
                {
                    FriendHeadOnClick(Friend, FriendImg);
                });
                #endregion
            }
        }
    }

    /// <summary>
    /// Takes the first selected row and sends CSLogic_DeleteBlack with the user's ID and that
    /// player's ID. Matching rows are removed locally at once without waiting for a reply. Without
    /// a selection it shows an informational popup.
    /// </summary>
    public void Black_DeleteBtn_Click()
    {
        int ID = 0;
        bool Isselect = false;
        Transform fri = Main.Find("FriendPanel/UserAvatarList/Makes/Content");
        if (fri != null)
        {
            foreach (Transform item in fri)
            {
                if (item.Find("Select").gameObject.activeSelf)
                {
                    Isselect = true;
                    ID = int.Parse(item.Find("ID").GetComponent<Text>().text);
                    break;
                }
            }
            if (Isselect)
            {
                ProtocolBytes Data = new ProtocolBytes();
                Data.AddString("CSLogic_DeleteBlack");
                Data.AddInt(data.MyUser.ID);
                Data.AddInt(ID);
                NetMgr.srvConn.Send(Data);

                #region 删除本地
                // Every row whose ID text equals the selected ID is destroyed, as in DeleteFriend.
                foreach (Transform item in fri)
                {
                    int id = int.Parse(item.Find("ID").GetComponent<Text>().text);
                    if (ID == id)
                    {
                        Destroy(item.gameObject);
                    }
                }
                #endregion
            }
            else
            {
                GameObject MessageObj = Resources.Load<GameObject>("other/Message");
                GameObject Message = Instantiate<GameObject>(MessageObj);
                Message.transform.SetParent(Main, false);
                Message.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "请选择删除玩家头像在单击删除按钮！";
                Button yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
                yes.onClick.RemoveAllListeners();
                yes.onClick.AddListener(() =>
                {
                    DestoyMessage(Message);
                });
                Button No = Message.transform.Find("Message/No").GetComponent<Button>();
                No.onClick.RemoveAllListeners();
                No.interactable = false;
            }
        }
    }
}
