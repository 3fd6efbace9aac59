/*
 * Drives the room-list lobby panel. When the panel is shown it finds its UI under the skin, wires
 * the six room slot buttons and the create and join sub-panels, and asks the server for the first
 * page of rooms. Server replies arrive through two message listeners that OnShowing registers and
 * OnClosing removes. GetRoomList parses a reply into the six-slot roomInfo cache, and
 * GenerateRoomUnit writes that cache into the slots. Paging reads that cache and joining reads the
 * slot texts it produced, so both only do useful work after a list reply has arrived. Room
 * creation is enabled in Update only for a four-character ID, and CreatRoomBack answers each error
 * code with a message box.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomList : PanelBase
{
    private Button quickEnterBtn;
    private Button upPageBtn;
    private Button downPageBtn;
    private Button createRoomBtn;
    private Transform body;
    private Transform CreatRoomPanel;
    private Transform JoinRoomPanel;
    private Transform Main;
    /// <summary>
    /// One entry per on-screen slot, where index i maps to child RoomInfo{i+1}. Entries stay null
    /// until the first list reply. After that, every reply zeroes them, and the slots the reply
    /// fills are replaced with new objects.
    /// </summary>
    private RoomListInfo[] roomInfo = new RoomListInfo[6];
    /// <summary>
    /// Replaced by the object passed to Init. It supplies the user ID and level used by every
    /// request, and receives RoomType and matcRoom settings when creating or joining.
    /// </summary>
    private Data data = new Data();
    private Button Back;
    private Button mask;

    //room area
    private Button Creat_CloseBtn;
    private InputField Creat_RoomID;
    private InputField Password;
    private Dropdown Level;
    private Dropdown OutHandTime;
    private Button CreatBtn;
    private Toggle DontTalk;


    public RoomList() : base()
    {

    }

    public override void Init(params object[] args)
    {
        // args[0] must be the shared Data object, because the cast below throws on any other type.
        // skinPath and layer name the skin prefab and panel layer for this panel.
        base.Init(args);
        skinPath = "RoomList";
        layer = PanelLayer.Layer1;
        //获得数据
        data = (Data)args[0];

    }

    public override void OnShowing()
    {
        base.OnShowing();
        Main = skin.transform;
        // Every lookup is by child path under the skin root. If a child is renamed in the prefab,
        // Find returns null and the chained GetComponent call throws.
        quickEnterBtn = Main.Find("Bottom").transform.Find("QuickJoinRoom").GetComponent<Button>();
        quickEnterBtn.onClick.AddListener(OnQuickEnterClick);
        downPageBtn = Main.Find("Bottom").transform.Find("DownPage").GetComponent<Button>();
        downPageBtn.onClick.AddListener(OnDownPageClick);
        upPageBtn = Main.Find("Bottom").transform.Find("UpPage").GetComponent<Button>();
        upPageBtn.onClick.AddListener(OnUpPageClick);
        createRoomBtn = Main.Find("Bottom").transform.Find("CreatRoom").GetComponent<Button>();
        createRoomBtn.onClick.AddListener(OnCreateRoomClick);
        Back = Main.Find("Close").GetComponent<Button>();
        Back.onClick.AddListener(Back_btn);
        mask = Main.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);


        body = Main.Find("Body");
        // Each slot button passes its 1-based slot number. JoinRoom_Click turns it back into the
        // RoomInfo{n} child name to read what GenerateRoomUnit wrote there.
        body.Find("RoomInfo1").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            JoinRoom_Click(1);
        });

        body.Find("RoomInfo2").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            JoinRoom_Click(2);
        });

        body.Find("RoomInfo3").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            JoinRoom_Click(3);
        });

        body.Find("RoomInfo4").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            JoinRoom_Click(4);
        });

        body.Find("RoomInfo5").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            JoinRoom_Click(5);
        });

        body.Find("RoomInfo6").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            JoinRoom_Click(6);
        });

        CreatRoomPanel = Main.Find("CreatRoom");
        // Both sub-panels start hidden. OnCreateRoomClick reveals the create panel, and the close
        // buttons hide the panels again.
        CreatRoomPanel.gameObject.SetActive(false);


        Creat_CloseBtn = CreatRoomPanel.Find("Close").GetComponent<Button>();
        Creat_CloseBtn.onClick.AddListener(Creat_CloseBtnClick);
        Creat_RoomID = CreatRoomPanel.Find("RoomID").GetComponent<InputField>();
        Password = CreatRoomPanel.Find("Password").GetComponent<InputField>();
        Level = CreatRoomPanel.Find("Level").GetComponent<Dropdown>();
        OutHandTime = CreatRoomPanel.Find("OutHandTime").GetComponent<Dropdown>();
        CreatBtn = CreatRoomPanel.Find("CreatBtn").GetComponent<Button>();
        CreatBtn.onClick.AddListener(CreatBtnClick);
        // Looked up by a path from Main rather than from CreatRoomPanel, which reaches the same
        // child.
        DontTalk = Main.Find("CreatRoom/DontTalk").GetComponent<Toggle>();

        JoinRoomPanel = Main.Find("JoinRoom");
        JoinRoomPanel.gameObject.SetActive(false);
        JoinRoomPanel.Find("Close").GetComponent<Button>().onClick.AddListener(Join_CloseBtnClick);

        // Subscribed here and removed in OnClosing with the same method groups, so replies reach
        // this panel only while it is shown.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetRoomList", GetRoomList);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_CreatRoom", CreatRoomBack);

        // The first request uses mode 0 with orderID 0 to fetch the initial page; its reply is
        // handled by GetRoomList.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetRoomList");  //协议名称
        proto.AddInt(data.MyUser.ID);          //玩家的账户ID;
        proto.AddInt(0);                  //0：总的搜索；1：向上翻页；2：向下翻页
        proto.AddInt(0);                  //0 表示为第一次获取增量，此时无实际意义；否则表示当前服务器端最小的房间ID，和首次请求一致。
        NetMgr.srvConn.Send(proto);
    }

    public override void OnClosing()
    {
        base.OnClosing();
        // These calls must name the same handlers as the AddListener calls in OnShowing so the
        // dispatcher can match and drop them.
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetRoomList", GetRoomList);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_CreatRoom", CreatRoomBack);
    }

    public void OnCreateRoomClick()
    {
        //创建房间点击
        CreatRoomPanel.gameObject.SetActive(true);

        // The click sound plays only when a GameObject named Root exists, and that object must
        // carry a Music component. Every other handler below repeats this pattern.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }
    }

    public override void Update()
    {
        // The create button is enabled only while the room ID field holds exactly four characters.
        // For example, "12" disables it and "1234" enables it. CreatBtnClick parses the ID on the
        // strength of this gate.
        if (Creat_RoomID.text.Length == 4)
        {
            CreatBtn.interactable = true;
        }
        else
        {
            CreatBtn.interactable = false;
        }
    }

    public void OnDownPageClick()
    {
        // Paging down makes an upward page possible again. GenerateRoomUnit may disable a page
        // button when the reply marks an end of the list.
        upPageBtn.interactable = true;
        //向下翻页
        int min = roomInfo[0].orderID;


        // min ends as the largest orderID of all six slots, empty slots included, since they hold
        // 0 after a reset. Example: orderIDs 7, 8, 9, 10, 0, 0 give min = 10, which is sent with
        // mode 2.
        for (int i = 1; i < 6; i++)
        {
            if (min < roomInfo[i].orderID)
            {
                min = roomInfo[i].orderID;
            }
        }

        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetRoomList");  //协议名称
        proto.AddInt(data.MyUser.ID);          //玩家的账户ID;                                 
        proto.AddInt(2);                  //0：总的搜索；1：向上翻页；2：向下翻页
        proto.AddInt(min);                //0 表示为第一次获取增量，此时无实际意义；否则表示当前服务器端最小的房间ID，和首次请求一致。
        NetMgr.srvConn.Send(proto);

        // 打开 Music 音效
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }
       
    }

    public void OnUpPageClick()
    {
        // Mirror of OnDownPageClick: leaving one end re-enables the opposite page button.
        downPageBtn.interactable = true;
        //向上翻页
        int max = roomInfo[0].orderID;
        // max ends as the smallest orderID among slot 0 and the slots with a nonzero roomID. Empty
        // slots are skipped, but slot 0 is taken as it is. Example: orderIDs 7, 8, 9, 10, 0, 0
        // with four filled slots give max = 7, which is sent with mode 1.
        for (int i = 1; i < 6; i++)
        {
            if (max > roomInfo[i].orderID && roomInfo[i].roomID != 0)
            {
                max = roomInfo[i].orderID;
            }
        }

        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetRoomList");  //协议名称
        proto.AddInt(data.MyUser.ID);          //玩家的账户ID;
        proto.AddInt(1);                  //0：总的搜索；1：向上翻页；2：向下翻页
        proto.AddInt(max);                //0 表示为第一次获取增量，此时无实际意义；否则表示当前服务器端最小的房间ID，和首次请求一致。
        NetMgr.srvConn.Send(proto);

        // 打开 Music 音效
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }
        
    }

    public void OnQuickEnterClick()
    {
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_QuickEnterRoom");  //协议名称
        proto.AddInt(data.MyUser.ID);          //玩家的账户ID;         
        proto.AddInt(1);                        //0 表示无特殊要求，需产生一个随机的级别进入房间	非0 ,表示房间类型；需产生一个匹配房间型级别进入房间

        // RoomType is set to 1 when the request is sent, the same value JoinRoom_Click stores when
        // entering a listed room.
        data.RoomType = 1;
        NetMgr.srvConn.Send(proto);

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }

        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }

    public void GetRoomList(ProtocolBase protoBase)
    {
        // All six slots are cleared first. Without this, rooms from an earlier, longer page would
        // remain when the new reply carries fewer entries.
        for (int i = 0; i < 6; i++)
        {
            if (roomInfo[i] == null)
            {
                roomInfo[i] = new RoomListInfo();
            }
            else
            {
                roomInfo[i].LevelLimit = 0;
                roomInfo[i].Max_Min = 0;
                roomInfo[i].Number = 0;
                roomInfo[i].orderID = 0;
                roomInfo[i].OutTime = 0;
                roomInfo[i].roomID = 0;
                roomInfo[i].isPaswd = 0;
            }
        }
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        // Fields are read in the exact order the server wrote them, with each Get call advancing
        // start. The order is: protocol name, a Max_Min value, the entry count, then seven ints
        // per entry.
        int start = 0;
        string protoName = proto.GetString(start, ref start);
        int Max_Min = proto.GetInt(start, ref start);
        int Num = proto.GetInt(start, ref start);
        // Entry i fills slot i, so the count must not exceed six. Slots from Num up to 5 keep
        // their zeroed values.
        for (int i = 0; i < Num; i++)
        {
            RoomListInfo r = new RoomListInfo();
            r.orderID = proto.GetInt(start, ref start);
            r.roomID = proto.GetInt(start, ref start);
            r.LevelLimit = proto.GetInt(start, ref start);
            r.OutTime = proto.GetInt(start, ref start);
            r.Number = proto.GetInt(start, ref start);
            r.Max_Min = proto.GetInt(start, ref start);
            r.isPaswd = proto.GetInt(start, ref start);
            roomInfo[i] = r;
        }
        // The wait overlay is shown here, and GenerateRoomUnit hides it again at its end.
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
        GenerateRoomUnit(Num);
    }

    public void GenerateRoomUnit(int val)
    {
        // All six text fields are blanked before filling. JoinRoom_Click later treats a slot with
        // empty room text as empty because of this.
        for (int i = 0; i < 6; i++)
        {
            string name = string.Format("RoomInfo{0}", i + 1);
            body.Find(name).Find("RoomName").Find("Text").GetComponent<Text>().text = string.Empty;
            body.Find(name).Find("Level").Find("Text").GetComponent<Text>().text = string.Empty;
            body.Find(name).Find("OutTime").Find("Text").GetComponent<Text>().text = string.Empty;
            body.Find(name).Find("PeopleNumber").Find("Text").GetComponent<Text>().text =string.Empty;
        }
        for (int i = 0; i < val; i++)
        {
            string name = string.Format("RoomInfo{0}", i + 1);
            body.Find(name).Find("RoomName").Find("Text").GetComponent<Text>().text = roomInfo[i].roomID.ToString();
            // LevelLimit 0 maps to "15-29", 1 to "30-44", and any other value to "45-60".
            // JoinRoom_Click parses these exact strings back into a level range.
            if (roomInfo[i].LevelLimit == 0)
            {
                body.Find(name).Find("Level").Find("Text").GetComponent<Text>().text = "15-29";
            }
            else if (roomInfo[i].LevelLimit == 1)
            {
                body.Find(name).Find("Level").Find("Text").GetComponent<Text>().text = "30-44";
            }
            else
            {
                body.Find(name).Find("Level").Find("Text").GetComponent<Text>().text = "45-60";
            }

            body.Find(name).Find("OutTime").Find("Text").GetComponent<Text>().text = roomInfo[i].OutTime.ToString() + "s";
            body.Find(name).Find("PeopleNumber").Find("Text").GetComponent<Text>().text = roomInfo[i].Number.ToString();
            // The lock icon is shown only when isPaswd is 1.
            if (roomInfo[i].isPaswd == 1)
            {
                body.Find(name).Find("RoomName/Lock").gameObject.SetActive(true);
            }
            else
            {
                body.Find(name).Find("RoomName/Lock").gameObject.SetActive(false);
            }
            // A room's Max_Min of 1 disables the up-page button and 2 disables the down-page
            // button. Other values leave both buttons as they are, and the page click handlers
            // re-enable the opposite one.
            if (roomInfo[i].Max_Min == 1)
            {
                upPageBtn.interactable = false;

            }
            else if (roomInfo[i].Max_Min == 2)
            {
                downPageBtn.interactable = false;
            }
        }

        WaitResponController.GetInstance().Hidden();
    }

    public void Yes_btn(int val)
    {
        // Unity names instantiated copies with a "(Clone)" suffix, so this finds the prompt that
        // SendJoinRoomPassword created from the "other/Prompt" prefab. That handler is what passes
        // -1.
        GameObject pgo = GameObject.Find("Prompt(Clone)");
        Destroy(pgo);
        if (val == -1)
        {
            Debug.Log("未知错误！");
        }

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }
    }

    public void Back_btn()
    {
        // Closes this panel and hands the same Data object back to MainCanvas.
        Close();
        PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", data, 1);

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }
    }

    public void JoinRoom_Click(int val)
    {

        // Reads the slot's displayed texts instead of roomInfo, so it depends on GenerateRoomUnit
        // having written them.
        string name = string.Format("RoomInfo{0}", val);
        string ID = body.Find(name).Find("RoomName").Find("Text").GetComponent<Text>().text;
        string lev = body.Find(name).Find("Level").Find("Text").GetComponent<Text>().text;
        int max = 0;
        int min = 0;
        int number = 0;
        // Turns the level label back into a range and a 1-based number equal to LevelLimit + 1. An
        // empty slot matches no label, which leaves min, max and number at 0.
        if (lev == "15-29")
        {
            min = 15;
            max = 29;
            number = 1;
        }
        if (lev == "30-44")
        {
            min = 30;
            max = 44;
            number = 2;
        }
        if (lev == "45-60")
        {
            min = 45;
            max = 60;
            number = 3;
        }

        // Example: a level 35 user clicking a "15-29" room fails 35 > 29 and gets the message box
        // instead of a request. An empty slot skips both branches and only plays the sound.
        if (ID != string.Empty && (data.MyUser.Level < min || data.MyUser.Level > max))
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject Message = GameObject.Instantiate(prefab);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "等级不符合房间要求，不能进入房间！";
            Button Yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
            Yes.onClick.RemoveAllListeners();
            Yes.onClick.AddListener(() => { DestoyMessage(Message); });
            Button No = Message.transform.Find("Message/No").GetComponent<Button>();
            No.onClick.RemoveAllListeners();
            // The box offers only Yes, which destroys the box through DestoyMessage.
            No.interactable = false;
        }
        else if (ID != string.Empty)
        {

            // The room text came from roomID.ToString(), so it parses back to the same ID.
            int roomID = int.Parse(ID);
            ProtocolBytes proto = new ProtocolBytes();
            proto.AddString("CSLogic_EnterRoom");  //协议名称
            proto.AddInt(data.MyUser.ID);          //玩家的账户ID;
            proto.AddInt(roomID);                //进入的房间ID
            NetMgr.srvConn.Send(proto);

            // data is updated after sending, with number stored as the room's level limit.
            data.RoomType = 1;
            data.matcRoom.Level_limit = number;

        }

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }
    }

    public void Creat_CloseBtnClick()
    {
        CreatRoomPanel.gameObject.SetActive(false);

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }
    }

    public void Join_CloseBtnClick()
    {
        JoinRoomPanel.gameObject.SetActive(false);

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }
    }
    public void CreatBtnClick()
    {
        // The DontTalk toggle sets CantTalk to 0 or 1, and that same value is sent as the room
        // type below.
        if (DontTalk.isOn == false)
        {
            data.matcRoom.CantTalk = 0;
        }
        else
        {
            data.matcRoom.CantTalk = 1;
        }

        //连接服务器创建房间
        int type = data.matcRoom.CantTalk;
        // Parses the four-character ID that Update required before enabling this button.
        int id = int.Parse(Creat_RoomID.text);
        string password = string.Empty;
        // Both branches end with the field's own text, so an empty field gives a zero-length
        // string.
        if (Password.text.Length == 0)
        {
            password = string.Empty;
        }
        else
        {
            password = Password.text;
        }
        // Dropdown indices are sent unchanged, so the option order in the Level and OutHandTime
        // dropdowns must match the codes listed in the request comments.
        int level = Level.value;
        int outTime = OutHandTime.value;


        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_CreatRoom");  //协议名称
        proto.AddInt(data.MyUser.ID);          //玩家的账户ID;
        proto.AddInt(id);                //创建的房间ID
        proto.AddString(password);          //创建者输入的进入密码，无密码则为长度0 
        proto.AddInt(level);                //创建的房间等级，0,1,2 分别对应 15-29,30-44,45-60 
        proto.AddInt(outTime);              //创建的房间限制出牌时间，0,1,2,3分别对应 10秒,20秒,30秒,无限制      	
        proto.AddInt(type);                //房间类型：0：普通房间1：比赛房间 当为比赛房间的时候，四个选手需要先匹配好
        NetMgr.srvConn.Send(proto);

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }

        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }

    public void CreatRoomBack(ProtocolBase protoBase)
    {
        int start=0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        // Reply layout is protocol name, room ID, then a state code. The ID is read only to
        // advance start.
        string protoName = proto.GetString(start,ref start);
        int id = proto.GetInt(start,ref start);
        int state = proto.GetInt(start,ref start);

        // Each state from -1 to -5 builds the same Yes-only message box with its own text; for
        // example, -2 reports that the room already exists. Any other state shows nothing. Every
        // path then hides the wait overlay that CreatBtnClick showed.
        if (state == -1)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject Message = GameObject.Instantiate(prefab);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "创建房间失败！";
            Button Yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
            Yes.onClick.RemoveAllListeners();
            Yes.onClick.AddListener(() => { DestoyMessage(Message); });
            Button No = Message.transform.Find("Message/No").GetComponent<Button>();
            No.onClick.RemoveAllListeners();
            No.interactable = false;
        }
        else if (state == -2)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject Message = GameObject.Instantiate(prefab);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "该房间已存在！";
            Button Yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
            Yes.onClick.RemoveAllListeners();
            Yes.onClick.AddListener(() => { DestoyMessage(Message); });
            Button No = Message.transform.Find("Message/No").GetComponent<Button>();
            No.onClick.RemoveAllListeners();
            No.interactable = false;
        }
        else if (state == -3)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject Message = GameObject.Instantiate(prefab);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "创建房间与自己等级不符合！";
            Button Yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
            Yes.onClick.RemoveAllListeners();
            Yes.onClick.AddListener(() => { DestoyMessage(Message); });
            Button No = Message.transform.Find("Message/No").GetComponent<Button>();
            No.onClick.RemoveAllListeners();
            No.interactable = false;
        }
        else if (state == -4)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject Message = GameObject.Instantiate(prefab);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "可参加比赛球员不足！";
            Button Yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
            Yes.onClick.RemoveAllListeners();
            Yes.onClick.AddListener(() => { DestoyMessage(Message); });
            Button No = Message.transform.Find("Message/No").GetComponent<Button>();
            No.onClick.RemoveAllListeners();
            No.interactable = false;
        }
        else if (state == -5)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject Message = GameObject.Instantiate(prefab);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "参加比赛场次大于今天可参加比赛场次！";
            Button Yes = Message.transform.Find("Message/Yes").GetComponent<Button>();
            Yes.onClick.RemoveAllListeners();
            Yes.onClick.AddListener(() => { DestoyMessage(Message); });
            Button No = Message.transform.Find("Message/No").GetComponent<Button>();
            No.onClick.RemoveAllListeners();
            No.interactable = false;
        }
       
        WaitResponController.GetInstance().Hidden();
               
    }

    /// <summary>
    /// Used as the Yes handler of each message box so the box destroys itself.
    /// </summary>
    public void DestoyMessage(GameObject obj)
    {
        Destroy(obj);
    }

    public void SendJoinRoomPassword(int roomId,int roomType)
    {
        // Only a password of exactly four characters sends the request. Otherwise a prompt appears
        // whose Yes button calls Yes_btn(-1).
        string password = JoinRoomPanel.Find("Password").GetComponent<InputField>().text;
        if (password.Length == 4)
        {
            //密码格式正确，发送进出房间协议
            ProtocolBytes proto = new ProtocolBytes();
            proto.AddString("CSLogic_JoinPasswordRoom");  //协议名称
            proto.AddInt(data.MyUser.ID);          //玩家的账户ID;
            proto.AddInt(roomId);
            proto.AddInt(roomType);
            proto.AddString(password);
            NetMgr.srvConn.Send(proto);
        }
        else
        {
            GameObject prefab = Resources.Load<GameObject>("other/Prompt");
            GameObject m_Go = GameObject.Instantiate(prefab);
            m_Go.transform.SetParent(Main, false);
            m_Go.transform.Find("Text").transform.GetComponent<Text>().text = "密码格式不正确，无法进入房间！";
            Button Yes = m_Go.transform.Find("Yes").transform.GetComponent<Button>();
            Yes.onClick.AddListener(() => { Yes_btn(-1); });
        }
    }

    /// <summary>
    /// Bound to the Mask button. It closes this panel without opening MainCanvas, unlike Back_btn.
    /// </summary>
    public void OnCloseClick()
    {
        Close();
    }
}
