/*
 * Root is the scene's central MonoBehaviour. In Awake it caches the chat panel widgets and wires
 * their buttons. In Start it creates the shared Data, opens the loading panel, connects to the
 * server and registers one handler per server protocol name. Update ticks NetMgr every frame and
 * shows an exit dialog when Escape is pressed. Each handler reads its ProtocolBytes fields in a
 * fixed order with a running offset, then updates the UI: broadcast banners on an 8-second
 * countdown, a capped history list, friend chat, the level-up animation, forced logout, and room
 * and world chat with speech bubbles hidden after 4 seconds. The chat members depend on the
 * transforms found in Awake, and the protocol handlers depend on the Data created in Start.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;




/// <summary>
/// OpenAndCloseChatPlanel reads a Music component from this same GameObject, so the object carrying
/// Root needs one. Other methods reach Music through GameObject.Find("Root"). Static instance and
/// data let other scripts reach this object and the shared state.
/// </summary>
public class Root : MonoBehaviour
{
    //Tips
    Transform tips;
    /// <summary>
    /// Background of the main-screen broadcast banner; it is the only banner piece that
    /// ShwowWorldMessage hides when the countdown ends.
    /// </summary>
    Transform t_WorldMessage_Img;  //提示窗口背景
    Transform t_WorldMessage;  //文本
    /// <summary>
    /// MessBackImg and ShowMessage form the banner used while a GameLayout clone is active;
    /// t_WorldMessage_Img and t_WorldMessage are used otherwise.
    /// </summary>
    Transform MessBackImg;     //飘窗背景
    Transform ShowMessage;      //飘窗文本
    /// <summary>
    /// The trumpet button toggles the broadcast history list through ShowMessageList.
    /// </summary>
    UnityEngine.UI.Button Notice;
    /// <summary>
    /// Built in Start with SetAutoKill(false) and then paused, so DOPlayForward and DOPlayBackwards
    /// on the trumpet transform can replay it in either direction any number of times.
    /// </summary>
    Tween noticeTween;     //啦叭动作

    /// <summary>
    /// Seconds left before the banner text is cleared. Every broadcast resets it to 8, and
    /// ShwowWorldMessage decrements it once per second until it reaches 0.
    /// </summary>
    private int Time_Val;  //文本显示时间   

    //实例
    public EnumClass enumClass = new EnumClass();
    /// <summary>
    /// Created in Start before any protocol listener is registered; the handlers read and overwrite
    /// data.MyUser and data.ChatMsg through this static.
    /// </summary>
    public static Data data;
    //Message
    private List<string> MessageList = new List<string>();
    //获取所有头像
    private List<Sprite> UserImgList = new List<Sprite>();
    //聊天界面
    Transform Chat;
    /// <summary>
    /// Target of ChatTween; DOPlayForward and DOPlayBackwards on this transform slide the chat
    /// panel in and out.
    /// </summary>
    Transform ChatPanel;
    /// <summary>
    /// Slides ChatPanel to local x = -345 in 0.5 s. It is kept alive and paused so
    /// OpenAndCloseChatPlanel can play it forward to open and backward to close.
    /// </summary>
    Tween ChatTween;
    Transform Candidate;
    UnityEngine.UI.Button SelectBtn;
    Toggle WorldBtn;
    Toggle RoomBtn;
    /// <summary>
    /// The label text here selects the channel in ChatSnedBtnOnClick, which compares it against
    /// literal labels, so the World and Room Text components must hold exactly those strings.
    /// </summary>
    Text SelectTxt;
    Text WorldTxt;
    Text RoomTxt;
    UnityEngine.UI.Button b_Chat;
    UnityEngine.UI.Button mask_Chat;

    /// <summary>
    /// roomNews holds the current-chat list and worldNews the world list; the tab handlers show one
    /// and hide the other.
    /// </summary>
    Transform roomNews;
    Transform worldNews;
    /// <summary>
    /// Unread-message marker on the chat button; GetWorldMessage shows it while the panel is
    /// closed, and opening the panel hides it.
    /// </summary>
    Transform MessageTip;



    /// <summary>
    /// Assigned in Awake, so if several Root objects exist the last one to wake is the one
    /// reachable here.
    /// </summary>
    public static Root instance;
    /// <summary>
    /// True while the chat panel is slid open; it also drives the Mask's active state and the
    /// unread marker.
    /// </summary>
    public bool isIn;
    /// <summary>
    /// Keys each speech-bubble object to its pending hide coroutine, so a new message on the same
    /// bubble restarts the 4-second timer instead of letting an older timer hide the new text.
    /// </summary>
    private Dictionary<GameObject, Coroutine> hideChatRoutines = new Dictionary<GameObject, Coroutine>();

    void Awake()
    {         
        instance = this;
        //适配
        float designw = 1334f;
        float designh = 750F;
        float screenw = 0f;
        float screenh = 0f;
        float matchWidthOrHeight;
        screenw = Screen.width;
        screenh = Screen.height;
        float sw = designw / designh;
        float hw = screenw / screenh;
        if (hw < sw)
        {
            matchWidthOrHeight = sw / hw;
        }
        else
        {
            matchWidthOrHeight = 0;
        }
        CanvasScaler cs = GameObject.Find("Canvas").GetComponent<CanvasScaler>();        
        //Chat
        Chat = GameObject.Find("Canvas").transform.Find("Chat");
        // The Chat hierarchy starts inactive. The Chat.Find calls below still work because
        // Transform.Find also searches inactive children, unlike GameObject.Find, which needs
        // "Canvas" to be active.
        Chat.gameObject.SetActive(false);
        ChatPanel = Chat.Find("ChatObj");
        ChatPanel.gameObject.AddComponent<DOTweenAnimation>();
        // Local move to (-345, 0, 0) over 0.5 seconds; Pause keeps it at its start until the first
        // toggle.
        ChatTween = ChatPanel.DOLocalMove(new Vector3(-345f, 0, 0), 0.5f).SetAutoKill(false);
        ChatTween.Pause();
        b_Chat = Chat.Find("ChatObj/b_Chat").GetComponent<UnityEngine.UI.Button>();//按钮
        mask_Chat = Chat.Find("ChatObj/Mask").GetComponent<UnityEngine.UI.Button>();
        // The chat button and the panel's Mask both call the same toggle, so tapping the mask
        // while the panel is open closes it.
        b_Chat.onClick.AddListener(OpenAndCloseChatPlanel);
        mask_Chat.onClick.AddListener(OpenAndCloseChatPlanel);
        
        
        Candidate = Chat.Find("ChatObj/DropDownList/Candidate").GetComponent<Transform>();
        SelectBtn = Chat.Find("ChatObj/DropDownList/Select").GetComponent<UnityEngine.UI.Button>();
        WorldBtn = Chat.Find("ChatObj/DropDownList/Candidate/World").GetComponent<Toggle>();
        RoomBtn = Chat.Find("ChatObj/DropDownList/Candidate/Room").GetComponent<Toggle>();
        SelectTxt = Chat.Find("ChatObj/DropDownList/Select/Text").GetComponent<Text>();
        WorldTxt = Chat.Find("ChatObj/DropDownList/Candidate/World/Text").GetComponent<Text>();
        RoomTxt = Chat.Find("ChatObj/DropDownList/Candidate/Room/Text").GetComponent<Text>();



        roomNews = ChatPanel.Find("News");
        worldNews = ChatPanel.Find("WorldNews");
        // The unread marker is a child of the chat button, not of the panel, so it stays visible
        // while the panel is slid away.
        MessageTip = b_Chat.transform.Find("MessageTip");//新的消息提示
        

        //发送消息
        Transform ChatSendBtn= Chat.Find("ChatObj/Button");
        // The send listener is attached only when the button exists; the toggle listeners below
        // are guarded the same way.
        if (ChatSendBtn != null)
        {
            ChatSendBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ChatSnedBtnOnClick);
        }
        //世界按钮
        WorldBtn = Chat.Find("ChatObj/DropDownList/Candidate/World").GetComponent<Toggle>();
        if (WorldBtn != null)
        {
            // onValueChanged passes the toggle's new on/off state, which WorldBtnOnClick receives
            // as ischeck.
            WorldBtn.GetComponent<Toggle>().onValueChanged.AddListener(WorldBtnOnClick);
        }
        //房间按钮
        RoomBtn = Chat.Find("ChatObj/DropDownList/Candidate/Room").GetComponent<Toggle>();
        if (RoomBtn != null)
        {
            // RoomBtnOnClick gets the Room toggle's new state and mirrors the World handler's
            // panel swap.
            RoomBtn.GetComponent<Toggle>().onValueChanged.AddListener(RoomBtnOnClick);
        }
    }

    // Use this for initialization
    void Start()
    {        
        //后台运行
        Application.runInBackground = true;
        // Data must exist before the listeners at the end of Start are registered, because every
        // handler reads data.MyUser.
        data = new Data();

        // The loading panel receives the freshly created Data instance.
        PanelMgr.instance.OpenPanel<LoadPageCanvas>("LoadPageCanvas", data);

        //链接服务器
        NetMgr.srvConn.Connect(enumClass.IpAddress, 10010);
        //协议
        NetMgr.srvConn.proto = new ProtocolBytes();
        //Tips
        tips = GameObject.Find("Tips").transform;
        // Tips children are looked up by exact name; a missing child makes the later SetActive
        // calls in the broadcast handlers throw.
        t_WorldMessage_Img = tips.Find("t_WorldMessage_Img");
        t_WorldMessage = tips.Find("t_WorldMessage");
        MessBackImg = tips.Find("MessBackImg");
        ShowMessage = tips.Find("ShowMessage");
        Notice = tips.Find("Trumpet").GetComponent<UnityEngine.UI.Button>();
        Notice.gameObject.AddComponent<DOTweenAnimation>();
        // Moves the trumpet to local (668, 239, 0) in 0.5 seconds. It is kept paused until
        // ShowMessageList plays it forward when the history list opens and backward when it
        // closes.
        noticeTween = Notice.transform.DOLocalMove(new Vector3(668, 239, 0), 0.5f).SetAutoKill(false);        
        noticeTween.Pause();
        // With the transition set to None, pressing the trumpet gives no tint or sprite-swap
        // feedback; the slide tween is the only visual response.
        Notice.GetComponent<UnityEngine.UI.Button>().transition = Selectable.Transition.None;
        Notice.onClick.AddListener(ShowMessageList);

        //添加玩家头像图片源
        AddData();

        //手机端屏幕常亮
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Only Android and iPhone players disable screen dimming; other platforms keep their
            // default sleep timeout.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        //Dist
        NetMgr.srvConn.msgDist.AddListener("SCBroad_UseLaBa", ShowGuangBo);
        // Each listener is keyed by a protocol name. Every handler casts the message to
        // ProtocolBytes and reads the name string first, then the int result, then its own fields
        // in order, so field order must match what the server writes.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_SendFriendCharMsg", ReceiveFriendChatMsg);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Upgrade", Back_LevelExp);
        // 系统广播
        NetMgr.srvConn.msgDist.AddListener("SCBroad_System", SystemLaBa);
        //强制下线
        NetMgr.srvConn.msgDist.AddListener("SCQuit", Quit);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerApplyFriend", GetFriendApply);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_ChatMessage", ChatMessageBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_WorldMessage", GetWorldMessage);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_ChatMessage", ChatMessageBackRoom);
    }
    void Update()
    {
        // Root is the object that ticks NetMgr every frame, so disabling or destroying it stops
        // that per-frame call.
        NetMgr.Update();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //此处退出全局询问！
            GameObject MainCanvas = GameObject.Find("Canvas");
            // Instantiate appends "(Clone)" to the prefab name, so this checks whether an exit
            // dialog already sits directly under Canvas. Repeated Escape presses therefore never
            // stack dialogs.
            if (MainCanvas.transform.Find("Message(Clone)") == null)
            {
                //加载预制体
                GameObject messobj = Resources.Load<GameObject>("other/Message");
                //克隆对象
                GameObject obj = GameObject.Instantiate(messobj) as GameObject;
                //设置对象挂载位置
                obj.transform.SetParent(MainCanvas.transform, false);
                //消息标题
                obj.transform.Find("UpLevel").gameObject.SetActive(false);
                // The same Message prefab serves the level-up reward; here the UpLevel section is
                // hidden and the plain body text is shown.
                obj.transform.Find("Message/Body/Text").gameObject.SetActive(true);
                obj.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                obj.transform.Find("Message/Body/Text").GetComponent<Text>().text = "是否确认退出游戏？";
                Button YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
                // RemoveAllListeners clears any runtime listeners before the one below is added,
                // so a press runs exactly one handler.
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    Quit_Yes();
                });
                Button NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.onClick.AddListener(() =>
                {
                    // Quit_No receives the No button's transform and climbs two parents (No, then
                    // Message, then the dialog root) to destroy the whole dialog.
                    Quit_No(NoBtn.transform);
                });
            }
        }
    }


    //删除消息(退出游戏)
    public void Quit_No(Transform Btn)
    {
        //删除
        Destroy(Btn.parent.parent.gameObject);
        // The click sound comes from the Music component on the object named "Root"; if no such
        // object exists, the dialog is removed silently.
        GameObject Manger = GameObject.Find("Root");
        if (Manger != null)
        {
            Music Music = Manger.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    //消息确定
    public void Quit_Yes()
    {
        // Application.Quit closes the built player; it has no effect inside the Unity editor.
        Application.Quit();
    }

    //显示message
    /// <summary>
    /// 啦叭广播
    /// </summary>
    public void ShowGuangBo(ProtocolBase protoBase)
    {
        // start is the running read offset; each Get call reads at start and advances it through
        // ref. The fields are read as name, result, size, sender name, then text.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int result = protocol.GetInt(start, ref start);
        int size = protocol.GetInt(start, ref start);
        string Name = protocol.GetString(start, ref start);
        string show = protocol.GetString(start, ref start);
        // The incoming text is filtered before the sender's name is added, so the name itself is
        // never filtered.
        show = SensitiveWords(show);
        // Unity rich text colours the sender name and colon orange; the message follows in the
        // default colour.
        show = "<color=orange>" + Name + ":</color>" + show;
        //飘字
        if (tips != null)
        {
            //飘字给自己看  
            //在战斗场景内查找酒杯游戏界面
            GameObject gameLayout = GameObject.Find("GameLayout(Clone)");
            // GameObject.Find only returns active objects, so the in-game banner is used only
            // while a GameLayout clone is active in the scene.
            if (gameLayout != null)
            {
                t_WorldMessage_Img.gameObject.SetActive(false);
                t_WorldMessage.gameObject.SetActive(false);

                MessBackImg.gameObject.SetActive(true);
                ShowMessage.gameObject.SetActive(true);
                //有显示啦叭背景图片
                if (ShowMessage != null)
                {
                    //显示啦叭文字
                    ShowMessage.Find("ShowMessage").GetComponent<Text>().text = show;
                }
                // Resetting to 8 gives roughly 9 seconds of display: ShwowWorldMessage waits,
                // checks and decrements 8, 7 … 1, then sees 0 after the ninth wait.
                Time_Val = 8;   //文本显示时间

                StartCoroutine("ShwowWorldMessage");

            }
            else     //在主界面
            {
                t_WorldMessage_Img.gameObject.SetActive(true);
                t_WorldMessage.gameObject.SetActive(true);

                MessBackImg.gameObject.SetActive(false);
                ShowMessage.gameObject.SetActive(false);

                if (t_WorldMessage != null)
                {
                    t_WorldMessage.GetComponent<Text>().text = show;
                }
                Time_Val = 8;  //文本显示时间

                StartCoroutine("ShwowWorldMessage");
            }
        }

        // The history keeps the newest entries and drops the oldest. With 20 entries this branch
        // still appends, making 21; after that, each broadcast appends and removes index 0,
        // holding the count at 21.
        if (MessageList.Count <= 20)
        {
            MessageList.Add(show);
        }
        else
        {
            MessageList.Add(show);
            MessageList.RemoveAt(0);
        }
    }
    //系统广播   由服务器直接发送给客户端
    void SystemLaBa(ProtocolBase protoBase)
    {
        // System broadcasts carry only name, result and text; there is no sender field, and the
        // text is not passed through SensitiveWords.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int result = protocol.GetInt(start, ref start);
        string show = protocol.GetString(start, ref start);
        // A red rich-text tag marks system announcements, so they stand out from player trumpet
        // messages in the banner and the history list.
        show = "<color=red>【公告】</color>" + show;
        //飘字
        if (tips != null)
        {
            //飘字给自己看  
            //在战斗场景内查找酒杯游戏界面
            GameObject gameLayout = GameObject.Find("GameLayout(Clone)");
            if (gameLayout != null)
            {
                t_WorldMessage_Img.gameObject.SetActive(false);
                t_WorldMessage.gameObject.SetActive(false);

                MessBackImg.gameObject.SetActive(true);
                ShowMessage.gameObject.SetActive(true);
                //有显示啦叭背景图片
                if (ShowMessage != null)
                {
                    //显示啦叭文字
                    ShowMessage.Find("ShowMessage").GetComponent<Text>().text = show;
                }
                Time_Val = 8;   //文本显示时间

                StartCoroutine("ShwowWorldMessage");

            }
            else     //在主界面
            {
                t_WorldMessage_Img.gameObject.SetActive(true);
                t_WorldMessage.gameObject.SetActive(true);

                MessBackImg.gameObject.SetActive(false);
                ShowMessage.gameObject.SetActive(false);

                if (t_WorldMessage != null)
                {
                    t_WorldMessage.GetComponent<Text>().text = show;
                }
                Time_Val = 8;  //文本显示时间

                StartCoroutine("ShwowWorldMessage");
            }
        }
        // Here the cap test is < 20, so once the list holds 20 entries each system message appends
        // one and removes the oldest. A list already grown to 21 by ShowGuangBo stays at 21.
        if (MessageList.Count < 20)
        {
            MessageList.Add(show);
        }
        else
        {
            MessageList.Add(show);
            MessageList.RemoveAt(0);
        }
    }

    //定时器
    IEnumerator ShwowWorldMessage()
    {
        // The loop wakes once per second. It clears both banner texts when Time_Val reaches 0 and
        // otherwise counts down by one, so a new broadcast that resets Time_Val extends the
        // display without restarting this loop.
        while (true)
        {
            //等待1秒
            yield return new WaitForSeconds(1f);
            //等待使用有更改内容  Time_Val起始默认为8
            if (Time_Val == 0)
            {
                //查找自定义预设体
                t_WorldMessage.GetComponent<Text>().text = string.Empty;
                // Only the text is cleared and only t_WorldMessage_Img is hidden; MessBackImg,
                // ShowMessage and t_WorldMessage stay active with empty text.
                ShowMessage.Find("ShowMessage").GetComponent<Text>().text = string.Empty;
                t_WorldMessage_Img.gameObject.SetActive(false);
                //跳出循环（停止当前协程）
                StopCoroutine("ShwowWorldMessage");

                GameObject MessageList = tips.Find("LaBaMessageList").gameObject;
                break;
            }
            //每1秒减少1秒
            Time_Val--;
        }
        yield return 0;
    }

    //天朝敏感词过滤
    public string SensitiveWords(string str)
    {
        // 填写需要过滤的词组  
        string[] INVText = { "屁眼", "傻逼", "sb", "日你", "日你妈", "妈逼", "日逼", "B", "b,", "贱人", "贱货", "操你", "赌"
            , "赌球", "罂粟", "冰毒","海洛因" ,"阴蒂" , "阴道" , "阴唇" , "性交" , "泡友" , "pao友" , "阴户", "乳房", "手枪", "炸弹"
            , "枪", "炮", "婊子", "成人片" , "淫靡", "迷昏药", "淫水" , "淫兽", "阴毛" , "小穴" , "色情片","色情电影", "三级片"
            , "三秒倒", "三级电影", "肉棒", "免费电影", "裸照", "奸杀", "乱伦", "口交", "禁网禁片", "激情视频"
            , "激情电影", "黄色电影", "肛交" , "SM", "性奴", "h图", "h漫", "口淫", "卖身", "JJ", "幼交", "骚女", "嫩逼"
            , "一夜激情", "母子乱伦", "足交", "群交" , "乳交", "屁眼" , "性服务", "犬交", "兽交", "裸聊", "菊暴", "菊爆"
            , "暴菊", "爆菊", "性爱", "性奴集中营", "妓女", "昏药", "蒙汗药粉", "古方迷香", "迷奸药", "催情药", "女伟哥"
            , "迷药", "迷魂药", "迷昏药", "迷幻药", "迷情粉", "迷情药", "蒙汗药" , "春药" , "妓院", "肉棍", "强奸", "强暴"
            , "春宫", "鸡巴", "激情", "妓女", "嫩穴" , "嫖鸡", "嫖妓" , "玉蒲团" , "法轮", "打砸抢" , "中功", "轮功", "法0功"
            , "法O功", "法伦", "法L", "fa轮" , "自fen", "法X功", "轮子功", "FL功", "flg", "法某功", "LHZ", "自焚", "共产党"
            , "wenjiabao", "温家宝" , "邓小平", "反对共产主义", "反对共产党", "反党", "反共", "疆独", "现在的党", "共产觉"
            , "灭共", "共X党", "中共洗脑", "中共腐败", "中共独裁", "亡党", "毛泽东", "刘少奇", "李先念", "杨尚昆", "江泽民"
            , "胡锦涛", "习近平" , "挂", "台独" };

        // Replacements run one after another on the updated string. An entry that contains an
        // earlier, shorter entry never matches, because the shorter one has already been turned
        // into "*".
        for (int i = 0; i < INVText.Length; i++)
        {
            str = str.Replace(INVText[i], "*");
        }
        return str;
    }



    //显示消息列表
    public void ShowMessageList()
    {
        // The list panel and its Content cells are looked up by name under Tips on every click.
        GameObject MessageListObj = tips.Find("LaBaMessageList").gameObject;
        Transform Content = MessageListObj.transform.Find("Makes/Content");
        if (MessageListObj != null)
        {
            print(MessageList.Count);
            // An open list closes: the cells are hidden, the panel is hidden, and the trumpet
            // tween plays back to its start.
            if (MessageListObj.activeSelf)
            {
                for (int i = 0; i < MessageListObj.transform.childCount; i++)
                {
                    Content.GetChild(i).gameObject.SetActive(false);
                }
                MessageListObj.SetActive(false);
                Notice.transform.DOPlayBackwards();
            }
            else
            {
                // Opening slides the trumpet forward and shows the panel before the cells are
                // filled.
                Notice.transform.DOPlayForward();
                MessageListObj.SetActive(true);
                GameObject Field = MessageListObj.transform.Find("Makes/Content/obj").gameObject;
                // The Content child "obj" serves as the template. It is cloned until the cell
                // count matches the message count; for example, 1 existing cell and 5 messages
                // create 4 clones, giving 5 cells.
                if (Content.childCount < MessageList.Count)
                {
                    int InstantiateCount = MessageList.Count - Content.childCount;
                    for (int i = 0; i < InstantiateCount; i++)
                    {
                        GameObject obj = Instantiate(Field) as GameObject;
                        obj.transform.SetParent(Field.transform.parent, false);
                    }
                }
                // Cells are filled newest first: with messages [a, b, c], cell 0 shows c, cell 1
                // shows b and cell 2 shows a. Cells beyond the message count keep the hidden state
                // set by the closing branch.
                for (int j = 0; j < MessageList.Count; j++)
                {
                    Transform CellField = Content.GetChild(j);
                    CellField.gameObject.SetActive(true);
                    CellField.transform.Find("Text").GetComponent<Text>().text = MessageList[MessageList.Count - 1 - j];
                }

            }
        }
    }

    //接收私人聊天       
    public void ReceiveFriendChatMsg(ProtocolBase protoBase)
    {
        // Fields are read as name, result, sender ID, then text. The message is stored in
        // data.ChatMsg as new before any UI is touched, so it is kept even when no friend panel is
        // open.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int result = protocol.GetInt(start, ref start);
        int From_ID = protocol.GetInt(start, ref start);
        string Msg = protocol.GetString(start, ref start);
        Message info = new Message();
        info.FriendID = From_ID;
        info.ID = From_ID;
        info.Msg = Msg;
        info.isNewMgs = true;
        data.ChatMsg.Add(info);
        GameObject FriendsFrom = GameObject.Find("FriendsFromCanvas(Clone)");
        if (FriendsFrom != null)
        {
            Transform FriendsList = FriendsFrom.transform.Find("FriendPanel/UserAvatarList/Makes/Content");
            if (FriendsList != null)
            {
                foreach (Transform item in FriendsList)
                {
                    int ID;
                    // Each friend row keeps its ID as text; int.Parse throws if that text is not a
                    // plain integer.
                    ID = int.Parse(item.Find("ID").GetComponent<Text>().text);
                    if (ID == From_ID)
                    {
                        // If this friend's row is selected, the conversation is on screen, so a
                        // bubble is appended. Otherwise only the row's Info badge is shown.
                        if (item.Find("Select").gameObject.activeSelf)
                        {
                            Transform MsgList = FriendsFrom.transform.Find("FriendPanel/MessageList/Makes/Content");
                            GameObject FriendMsgObj = Resources.Load<GameObject>("other/FriendMsg");
                            GameObject obj = Instantiate(FriendMsgObj);
                            obj.transform.SetParent(MsgList, false);
                            int StyleValue;
                            // The avatar sprite's name is its number. For example, sprite "5" maps
                            // to UserImgList[4], because AddData stores file N at index N-1; 0
                            // keeps the prefab's default image.
                            StyleValue = int.Parse(item.Find("TouXiang").GetComponent<Image>().sprite.name);
                            if (StyleValue != 0)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[StyleValue - 1];
                            }
                            obj.transform.Find("MegDi/Text").GetComponent<Text>().text = Msg;
                        }
                        else
                        {
                            item.Find("Info").gameObject.SetActive(true);
                        }
                        // Only the first row whose ID matches the sender is handled.
                        break;
                    }

                }
            }

        }
        else     //否则如果玩家不再好友界面:好友按钮变成感叹号！！
        {
            // When the friends canvas is not open, the Info badge on the main canvas's friends
            // button is lit instead; if neither canvas exists, only the stored message remains.
            GameObject MainCanvas = GameObject.Find("MainCanvas(Clone)");
            //闪烁按钮
            if (MainCanvas != null)
            {
                MainCanvas.transform.Find("b_Friends/Info").gameObject.SetActive(true);
            }
        }
    }

    //添加玩家头像
    public void AddData()
    {
        // Loads Player/UserPng/1 through 36 into indices 0 to 35, so avatar number N is
        // UserImgList[N-1]. Resources.Load returns null for a missing file, and that null still
        // takes its slot, so later indices stay aligned.
        for (int i = 1; i < 37; ++i)
        {
            //获取头像
            string StyleValue = string.Format("Player/UserPng/{0}", i);
            Sprite StyleTextures = Resources.Load<Sprite>(StyleValue);
            UserImgList.Add(StyleTextures);
        }
    }
    //处理可能升级消息返回
    public void Back_LevelExp(ProtocolBase protoBase)
    {
        // OIdInfo holds the old level, current experience and total experience in slots 0 to 2 and
        // the new values in slots 3 to 5; only slots 1 and 2 feed the initial bar.
        float[] OIdInfo = new float[6];
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        // Fields are read as name, result, new level, new current experience, new experience
        // needed, then experience gained.
        string protoName = protocol.GetString(start, ref start);
        int result = protocol.GetInt(start, ref start);
        int NewLevel = protocol.GetInt(start, ref start);
        int NewcurrentExp = protocol.GetInt(start, ref start);
        int NewTotalExperience = protocol.GetInt(start, ref start);
        int GteExp = protocol.GetInt(start, ref start);
        UpLevelClass upLevelRule = new UpLevelClass();
        // The old values are copied into upLevelRule before data.MyUser is overwritten below,
        // because the UpLevel animation starts from them.
        upLevelRule.OldLevel = data.MyUser.Level;
        upLevelRule.OldcurrentExp = data.MyUser.CurrentExperience;
        upLevelRule.OldUpNeedExp = data.MyUser.UpGradeExperience;
        upLevelRule.NewLevel = NewLevel;
        upLevelRule.NewcurrentExp = NewcurrentExp;
        upLevelRule.NewTotalExperience = NewTotalExperience;
        upLevelRule.GteExp = GteExp;

        OIdInfo[0] = data.MyUser.Level;
        OIdInfo[1] = data.MyUser.CurrentExperience;
        OIdInfo[2] = data.MyUser.TotalExperience;
        data.MyUser.Level = NewLevel;
        data.MyUser.CurrentExperience = NewcurrentExp;
        // UpGradeExperience takes the new amount needed, and TotalExperience is current plus
        // needed. For example, 40 current and 100 needed give UpGradeExperience 100 and
        // TotalExperience 140.
        data.MyUser.UpGradeExperience = NewTotalExperience;
        data.MyUser.TotalExperience = NewcurrentExp + NewTotalExperience;
        OIdInfo[3] = data.MyUser.Level;
        OIdInfo[4] = data.MyUser.CurrentExperience;
        OIdInfo[5] = data.MyUser.TotalExperience;
        //和玩家升级显示UI方式： 替换当前提示框  
        GameObject messobj = Resources.Load<GameObject>("other/Message");
        GameObject obj = Instantiate(messobj) as GameObject;
        // The reward dialog is parented under Tips rather than Canvas, so the Escape check for an
        // existing Message clone under Canvas does not see it.
        obj.transform.SetParent(GameObject.Find("Tips").transform, false);
        //预制体移动到当前界面部分
        obj.transform.Find("Message/Title").GetComponent<Text>().text = "奖  励";
        obj.transform.Find("Message/Body/Text").gameObject.SetActive(false);
        obj.transform.Find("UpLevel").gameObject.SetActive(true);
        Transform Other = obj.transform.Find("UpLevel");
        //玩家展示升级界面
        if (GteExp > NewTotalExperience)
        {
            obj.transform.Find("UpLevel/back").gameObject.SetActive(true);
        }
        upLevelRule.LevelText = Other.Find("UserLevel").gameObject;
        Other.Find("UserName").GetComponent<Text>().text = data.MyUser.userName;
        // UserImg 0 means no avatar chosen yet. The code shows UserImgList[18] and stores 19,
        // keeping the rule that UserImg is the list index plus one.
        if (data.MyUser.UserImg == 0)
        {
            Other.Find("UserImg/Img").GetComponent<Image>().sprite = UserImgList[18];
            data.MyUser.UserImg = 19;
        }
        else
        {
            Other.Find("UserImg/Img").GetComponent<Image>().sprite = UserImgList[data.MyUser.UserImg - 1];
        }
        Other.Find("EXP/Text").GetComponent<Text>().text = "Exp+" + GteExp.ToString();

        //初始化经验条
        float upProcessVal = OIdInfo[1] / OIdInfo[2];
        Other.Find("EXP/Process").GetComponent<Image>().fillAmount = upProcessVal;
        Transform UpLevelRoot = Other.Find("EXP/Process");
        upLevelRule.UpLevelText = Other.Find("ShowText").gameObject;
        if (UpLevelRoot != null)
        {
            upLevelRule.UpLevel = UpLevelRoot.gameObject;
        }
        //开启动画
        StartCoroutine("UpLevel", upLevelRule);
        //确定消息按钮
        Button YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {
            Back_Yes(YesBtn.transform);
        });
        // While a TeachingFromCanvas clone is active, Yes also calls ShowRole after closing the
        // dialog.
        if (GameObject.Find("TeachingFromCanvas(Clone)") != null)
        {
            YesBtn.onClick.AddListener(ShowRole);
        }
        Button NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        // The No button is disabled and keeps no listeners, so Yes is the only way to close the
        // reward dialog.
        NoBtn.interactable = false;
        //发送等级满30的教学信息转到教学界面
        if (data.MyUser.Level == 30 && data.MyUser.TeachingChapterVal < 7)
        {
            CloseAllPanel();
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", data, 2);
        }
        MainCanvas MainCanvasjs = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (MainCanvasjs != null)
        {
            MainCanvasjs.UpdataUserInfo();
        }
        //检查房间开启
        CheckRoomOpen();
    }
    //删除Message
    public void Back_Yes(Transform Btn)
    {
        // As in Quit_No, the Yes button's grandparent is the dialog root, so the whole reward
        // dialog is destroyed.
        Destroy(Btn.parent.parent.gameObject);
        GameObject Manger = GameObject.Find("Root");
        if (Manger != null)
        {
            Music Music = Manger.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }
    }
    //Images UpLevel
    IEnumerator UpLevel(UpLevelClass upLevelClass)
    {
        //计算升级的等级数
        int UpCount = upLevelClass.NewLevel - upLevelClass.OldLevel;
        if (UpCount == 0)
        {
            //等级处理
            if (upLevelClass.LevelText != null)
            {
                upLevelClass.LevelText.GetComponent<Text>().text = "LV:" + upLevelClass.NewLevel.ToString();
            }
            int val1 = upLevelClass.OldcurrentExp;
            int val2 = upLevelClass.OldUpNeedExp;
            float OldFillVal = 0f;
            // A zero experience requirement gives an empty starting bar instead of a division by
            // zero.
            if (val2 == 0)
            {
                OldFillVal = 0f;
            }
            else
            {
                OldFillVal = (float)val1 / (float)val2;
            }

            if (upLevelClass.UpLevel != null)
            {
                upLevelClass.UpLevel.GetComponent<Image>().fillAmount = OldFillVal;
            }
            float NewFillVal = (float)upLevelClass.NewcurrentExp / (float)upLevelClass.NewTotalExperience;
            // The bar rises by 0.03 every 0.05 seconds while the next step stays within the
            // target, for at most 100 steps. For example, a start of 0.2 and a target of 0.45
            // stops at 0.44 after 8 steps; the bar can end up to 0.03 short of the target.
            for (int j = 1; j <= 100; ++j)
            {

                if (upLevelClass.UpLevel != null)
                {
                    if (upLevelClass.UpLevel.GetComponent<Image>().fillAmount + 0.03f > NewFillVal)
                    {
                        break;
                    }
                    else
                    {
                        OldFillVal += 0.03f;
                    }
                    upLevelClass.UpLevel.GetComponent<Image>().fillAmount = OldFillVal;
                }

                yield return new WaitForSeconds(0.05f);
            }
        }
        else
        {
            //玩家升级处理
            for (int i = 1; i <= UpCount; i++)
            {
                //等级处理
                if (upLevelClass.LevelText != null)
                {
                    upLevelClass.LevelText.GetComponent<Text>().text = "LV:" + (upLevelClass.OldLevel + i).ToString();
                }
                //表示为中间循环的
                if (i != UpCount)
                {
                    // Every intermediate pass restarts from the old current-to-needed ratio, not
                    // from 0.
                    float val1 = upLevelClass.OldcurrentExp;
                    float val2 = upLevelClass.OldUpNeedExp;
                    float OldFillVal = 0f;
                    if (val2 == 0f)
                    {
                        OldFillVal = 0f;
                    }
                    else
                    {
                        OldFillVal = val1 / val2;
                    }
                    if (upLevelClass.UpLevel != null)
                    {
                        upLevelClass.UpLevel.GetComponent<Image>().fillAmount = OldFillVal;
                    }
                    //显示升级文本
                    if (upLevelClass.UpLevelText != null)
                    {
                        upLevelClass.UpLevelText.GetComponent<Text>().text = "恭喜你，等级提升至" + (upLevelClass.OldLevel + i).ToString() + "级。";
                    }
                    // Image.fillAmount is clamped to the 0 to 1 range, so repeated +0.03 steps
                    // land exactly on 1 and the equality check ends the loop; at most 101 steps
                    // run.
                    for (int j = 0; j <= 100; ++j)
                    {
                        float val = 0;
                        Image UpLevel = upLevelClass.UpLevel.GetComponent<Image>();
                        if (UpLevel != null)
                        {
                            val = upLevelClass.UpLevel.GetComponent<Image>().fillAmount;
                            if (val == 1f)
                            {
                                break;
                            }
                            upLevelClass.UpLevel.GetComponent<Image>().fillAmount = val + 0.03f;
                            yield return new WaitForSeconds(0.05f);
                        }
                    }
                }
                else
                {
                    //将最后一次升级不需要动画重置为最小
                    if (upLevelClass.UpLevel != null)
                    {
                        // The final pass starts the bar from empty and animates toward the new
                        // current-to-needed ratio.
                        upLevelClass.UpLevel.GetComponent<Image>().fillAmount = 0;
                    }
                    int val1 = upLevelClass.NewcurrentExp;
                    int val2 = upLevelClass.NewTotalExperience;
                    float NewFillVal = 0f;
                    // A current value of 0 gives a target of 0, and the loop then exits on its
                    // first check.
                    if (val1 == 0)
                    {
                        NewFillVal = 0f;
                    }
                    else
                    {
                        NewFillVal = (float)val1 / (float)val2;
                    }
                    //显示升级文本
                    if (upLevelClass.UpLevelText != null)
                    {
                        upLevelClass.UpLevelText.GetComponent<Text>().text = "恭喜你，等级提升至" + (upLevelClass.OldLevel + i).ToString() + "级。";
                    }
                    float oldVal = 0f;
                    for (int j = 0; j <= 100; ++j)
                    {
                        if (upLevelClass.UpLevel != null)
                        {
                            // oldVal tracks the animated fill apart from the Image, and stepping
                            // stops once the next step would reach or pass the target.
                            if (oldVal + 0.03f >= NewFillVal)
                            {
                                break;
                            }
                            else
                            {
                                oldVal += 0.03f;
                            }
                            upLevelClass.UpLevel.GetComponent<Image>().fillAmount = oldVal;
                            yield return new WaitForSeconds(0.05f);
                        }
                    }
                }



                //播放音效
                GameObject Obj = GameObject.Find("Root");
                if (Obj != null)
                {
                    Music Music = Obj.GetComponent<Music>();
                    Music.PlayEffectMusic(13);
                }
            }
        }
        yield return 0;
    }


    //关闭主界面所有打开的界面
    public void CloseAllPanel()
    {
        // Only components attached directly to the "Canvas" object are checked; GetComponent does
        // not search child panels. Each close method found is called in the fixed order below.
        GameObject MainCanvas = GameObject.Find("Canvas");
        if (MainCanvas != null)
        {
            //ActivityFromCanvas
            ActivityFromCanvas ActivityFromCanvasjs = MainCanvas.GetComponent<ActivityFromCanvas>();
            if (ActivityFromCanvasjs != null)
            {
                ActivityFromCanvasjs.OnCloseClick();
            }
            DailyTasksCanvas DailyTasksCanvasjs = MainCanvas.GetComponent<DailyTasksCanvas>();
            if (DailyTasksCanvasjs != null)
            {
                DailyTasksCanvasjs.OnCloseClick();
            }
            EmaiFromCanvas EmaiFromCanvasjs = MainCanvas.GetComponent<EmaiFromCanvas>();
            if (EmaiFromCanvasjs != null)
            {
                EmaiFromCanvasjs.OnCloseClick();
            }
            FindPassword FindPasswordjs = MainCanvas.GetComponent<FindPassword>();
            if (FindPasswordjs != null)
            {
                FindPasswordjs.OnCloseClick();
            }
            FriendsFromCanvas FriendsFromCanvasjs = MainCanvas.GetComponent<FriendsFromCanvas>();
            if (FriendsFromCanvasjs != null)
            {
                FriendsFromCanvasjs.OnCloseClick();
            }
            GameLayout GameLayoutjs = MainCanvas.GetComponent<GameLayout>();
            if (GameLayoutjs != null)
            {
                GameLayoutjs.OnCloseClick();
            }
            GoldFromCanvas GoldFromCanvasjs = MainCanvas.GetComponent<GoldFromCanvas>();
            if (GoldFromCanvasjs != null)
            {
                GoldFromCanvasjs.OnCloseClick();
            }
            LoadPageCanvas LoadPageCanvasjs = MainCanvas.GetComponent<LoadPageCanvas>();
            if (LoadPageCanvasjs != null)
            {
                LoadPageCanvasjs.OnCloseClick();
            }
            Login_Main Login_Mainjs = MainCanvas.GetComponent<Login_Main>();
            if (Login_Mainjs != null)
            {
                Login_Mainjs.OnCloseClick();
            }
            Login_Phone Login_Phonejs = MainCanvas.GetComponent<Login_Phone>();
            if (Login_Phonejs != null)
            {
                Login_Phonejs.OnCloseClick();
            }
            // The local variable named MainCanvas hides the type name, so global:: is needed to
            // reach the MainCanvas class; its close call is Close_other rather than OnCloseClick.
            global::MainCanvas MainCanvasjs = MainCanvas.GetComponent<global::MainCanvas>();
            if (MainCanvasjs != null)
            {
                MainCanvasjs.Close_other();
            }
            MallsFromCanvas MallsFromCanvasjs = MainCanvas.GetComponent<MallsFromCanvas>();
            if (MallsFromCanvasjs != null)
            {
                MallsFromCanvasjs.OnCloseClick();
            }
            MasonryFromCanvas MasonryFromCanvasjs = MainCanvas.GetComponent<MasonryFromCanvas>();
            if (MasonryFromCanvasjs != null)
            {
                MasonryFromCanvasjs.OnCloseClick();
            }
            MatchingRoom MatchingRoomjs = MainCanvas.GetComponent<MatchingRoom>();
            if (MatchingRoomjs != null)
            {
                MatchingRoomjs.OnCloseClick();
            }
            PackageFromCanvas PackageFromCanvasjs = MainCanvas.GetComponent<PackageFromCanvas>();
            if (PackageFromCanvasjs != null)
            {
                PackageFromCanvasjs.OnCloseClick();
            }
            RankingListFromCanvas RankingListFromCanvasjs = MainCanvas.GetComponent<RankingListFromCanvas>();
            if (RankingListFromCanvasjs != null)
            {
                RankingListFromCanvasjs.OnCloseClick();
            }
            Register_Phone Register_Phonejs = MainCanvas.GetComponent<Register_Phone>();
            if (Register_Phonejs != null)
            {
                Register_Phonejs.OnCloseClick();
            }
            RoleFromCanvas RoleFromCanvasjs = MainCanvas.GetComponent<RoleFromCanvas>();
            if (RoleFromCanvasjs != null)
            {
                RoleFromCanvasjs.OnCloseClick();
            }
            Room Roomjs = MainCanvas.GetComponent<Room>();
            if (Roomjs != null)
            {
                Roomjs.OnCloseClick();
            }
            RoomList RoomListjs = MainCanvas.GetComponent<RoomList>();
            if (RoomListjs != null)
            {
                RoomListjs.OnCloseClick();
            }
            SelectRole SelectRolejs = MainCanvas.GetComponent<SelectRole>();
            if (SelectRolejs != null)
            {
                SelectRolejs.OnCloseClick();
            }
            SelectServerCanvas SelectServerCanvasjs = MainCanvas.GetComponent<SelectServerCanvas>();
            if (SelectServerCanvasjs != null)
            {
                SelectServerCanvasjs.OnCloseClick();
            }
            SettlementCanvas SettlementCanvasjs = MainCanvas.GetComponent<SettlementCanvas>();
            if (SettlementCanvasjs != null)
            {
                SettlementCanvasjs.OnCloseClick();
            }
            TaskFromCanvas TaskFromCanvasjs = MainCanvas.GetComponent<TaskFromCanvas>();
            if (TaskFromCanvasjs != null)
            {
                TaskFromCanvasjs.OnCloseClick();
            }
            TeachingFromCanvas TeachingFromCanvasjs = MainCanvas.GetComponent<TeachingFromCanvas>();
            if (TeachingFromCanvasjs != null)
            {
                TeachingFromCanvasjs.OnCloseClick();
            }
            UserMessageFromCanvas UserMessageFromCanvasjs = MainCanvas.GetComponent<UserMessageFromCanvas>();
            if (UserMessageFromCanvasjs != null)
            {
                UserMessageFromCanvasjs.OnCloseClick();
            }
            VIPLevelFrom VIPLevelFromjs = MainCanvas.GetComponent<VIPLevelFrom>();
            if (VIPLevelFromjs != null)
            {
                VIPLevelFromjs.OnCloseClick();
            }
        }
    }

    //强制下线
    public void Quit(ProtocolBase protoBase)
    {
        //加载预制体
        GameObject PromptObj = Resources.Load<GameObject>("other/Prompt");
        //克隆对象
        GameObject obj = Instantiate(PromptObj) as GameObject;
        GameObject Layer1 = GameObject.Find("Layer1");
        // The prompt text and the Yes listener are set only when Layer1 is found.
        if (Layer1 != null)
        {
            //设置对象挂载位置
            obj.transform.SetParent(Layer1.transform, false);
            obj.transform.Find("Text").transform.GetComponent<Text>().text = "帐号已在其它地方登录！";
            obj.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Yes_btn(0);
            });
        }
    }
    public void Yes_btn(int val)
    {
        // GameObject.Find returns the first active Prompt clone, which is then destroyed.
        GameObject obj = GameObject.Find("Prompt(Clone)");
        Destroy(obj);
        // Only 0, as sent by Quit, closes every panel and opens Login_Main; -1 only closes the
        // prompt, and any other value logs a message.
        switch (val)
        {
            case -1:
                break;
            case 0:
                CloseAllPanel();//关闭所有界面
                PanelMgr.instance.OpenPanel<Login_Main>(string.Empty);
                break;
            default:
                Debug.Log("未知错误！");
                break;
        }
        GameObject Manger = GameObject.Find("Root");
        if (Manger != null)
        {
            Music Music = Manger.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Only the friends-button badge is lit; the message contents are not read.
    /// </summary>
    public void GetFriendApply(ProtocolBase protoBase)
    {
        GameObject MainCanvas = GameObject.Find("MainCanvas(Clone)");
        //闪烁按钮
        if (MainCanvas != null)
        {
            MainCanvas.transform.Find("b_Friends/Info").gameObject.SetActive(true);
        }
    }
    public void ShowRole()
    {
        //当玩能够购买武器角色时提示：通过检查该提示如果存在而加入相关判断：
        if (GameObject.Find("Layer1/Message(Clone)") != null)
        {
            GameObject.Find("Layer1/Message(Clone)/GetRole").gameObject.SetActive(true);
        }
    }
    public void CheckRoomOpen()
    {
        int UserLevel = data.MyUser.Level;
        Transform MainCanvansFind = null;
        // Unity objects convert to bool, so this is true only when an active MainCanvas clone sits
        // at that exact path. Without it, nothing is recoloured.
        if (GameObject.Find("Canvas/Layer1/MainCanvas(Clone)"))
        {
            MainCanvansFind = GameObject.Find("Canvas/Layer1/MainCanvas(Clone)").transform;
        }
        if (MainCanvansFind == null)
        {
            return;
        }
        Button Newbie = MainCanvansFind.Find("b_NewmanRoom").GetComponent<Button>();
        Button Classics = MainCanvansFind.Find("b_ClassicRoom").GetComponent<Button>();
        Button Sports = MainCanvansFind.Find("b_SportsRoom").GetComponent<Button>();
        Button Masonry = MainCanvansFind.Find("b_MasonryRoom").GetComponent<Button>();
        //所有都不开启，只有新手场
        if (UserLevel < 15)
        {
            Newbie.transform.GetComponent<Image>().color = Color.white;
            Newbie.transform.Find("Image").GetComponent<Image>().color = Color.white;
            Newbie.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;

            Classics.transform.GetComponent<Image>().color = Color.gray;
            Classics.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Classics.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
            Sports.transform.GetComponent<Image>().color = Color.gray;
            Sports.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Sports.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
            Masonry.transform.GetComponent<Image>().color = Color.gray;
            Masonry.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Masonry.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        //只有经典场
        if (UserLevel >= 15 && UserLevel < 25)
        {
            Newbie.transform.GetComponent<Image>().color = Color.gray;
            Newbie.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Newbie.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
            Classics.transform.GetComponent<Image>().color = Color.white;
            Classics.transform.Find("Image").GetComponent<Image>().color = Color.white;
            Classics.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;
            Sports.transform.GetComponent<Image>().color = Color.gray;
            Sports.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Sports.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
            Masonry.transform.GetComponent<Image>().color = Color.gray;
            Masonry.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Masonry.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        if (UserLevel >= 25)
        {
            Newbie.transform.GetComponent<Image>().color = Color.gray;
            Newbie.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Newbie.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
            Classics.transform.GetComponent<Image>().color = Color.white;
            Classics.transform.Find("Image").GetComponent<Image>().color = Color.white;
            Classics.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;
            Sports.transform.GetComponent<Image>().color = Color.white;
            Sports.transform.Find("Image").GetComponent<Image>().color = Color.white;
            Sports.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;
            Masonry.transform.GetComponent<Image>().color = Color.white;
            Masonry.transform.Find("Image").GetComponent<Image>().color = Color.white;
            Masonry.transform.Find("ImageFont").GetComponent<Image>().color = Color.white;
        }
        //单独检查角色，然后修改颜色,同等级功能开启
        if (data.MyUser.roleClassicalNumber < 3)
        {
            Classics.transform.GetComponent<Image>().color = Color.gray;
            Classics.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Classics.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        if (data.MyUser.roleArenaNumber < 3)
        {
            Sports.transform.GetComponent<Image>().color = Color.gray;
            Sports.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Sports.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
        if (data.MyUser.roleMasonryNumber < 3)
        {
            Masonry.transform.GetComponent<Image>().color = Color.gray;
            Masonry.transform.Find("Image").GetComponent<Image>().color = Color.gray;
            Masonry.transform.Find("ImageFont").GetComponent<Image>().color = Color.gray;
        }
    }


    public void OpenAndCloseChatPlanel()
    {
        // Opening always switches to the world tab and hides the unread marker; closing leaves the
        // tab as it is.
        if (!isIn)
        {
            ChatPanel.DOPlayForward();
            isIn = true;
            WorldBtnOnClick(true);
            //按钮消息提示
            MessageTip.gameObject.SetActive(false);
        }
        else
        {
            ChatPanel.DOPlayBackwards();
            isIn = false;
        }
        // The Mask follows isIn, so it catches outside taps only while the panel is open.
        ChatPanel.Find("Mask").gameObject.SetActive(isIn);
        Music Music = gameObject.GetComponent<Music>();
        Music.PlayEffectMusic(0);
    }

    public void WorldBtnOnClick(bool ischeck)
    {
        // The label is set to the world text even when ischeck is false.
        SelectTxt.text = WorldTxt.text;
        worldNews.gameObject.SetActive(ischeck);
        roomNews.gameObject.SetActive(!ischeck);
        // The selected tab's toggle is made non-interactable so it cannot be clicked again, and
        // the other tab is enabled.
        RoomBtn.interactable = ischeck;
        WorldBtn.interactable = !ischeck;
    }

    public void RoomBtnOnClick(bool ischeck)
    {
        // Mirror of WorldBtnOnClick: the room list is shown and the Room toggle is locked while
        // selected.
        SelectTxt.text = RoomTxt.text;
        roomNews.gameObject.SetActive(ischeck);
        worldNews.gameObject.SetActive(!ischeck);
        RoomBtn.interactable = !ischeck;
        WorldBtn.interactable = ischeck;
    }

    public void ChatSnedBtnOnClick()
    {
        string chatMsg = string.Empty;
        Transform NewsInput = Chat.Find("ChatObj/NewsInput");
        if (NewsInput != null)
        {
            chatMsg = NewsInput.GetComponent<InputField>().text;
        }
        // Removing spaces and checking the length rejects input that is empty or made only of
        // spaces; other whitespace such as tabs is not removed.
        string Stemp = chatMsg.Replace(" ", string.Empty);

        if (Stemp.Length == 0)//如果输入框仅仅是空格
        {
            return;
        }
        if (chatMsg.Length == 0)//如果输入框为空
        {
            return;
        }
        // Input longer than 35 characters keeps only its first 35; for example, 50 characters
        // become 35. If those 35 are all spaces, nothing is sent.
        if (chatMsg.Length > 35)//如果输入框字符过长
        {
            //截断
            string jieduan = string.Empty;
            jieduan = chatMsg.Substring(0, 35);
            chatMsg = jieduan;
            string Stemp2 = chatMsg.Replace(" ", string.Empty);

            if (Stemp2.Length == 0)//如果输入框仅仅是空格
            {
                return;
            }
            //敏感词检测
            chatMsg = SensitiveWords(jieduan);
        }
        else
        {
            //敏感词检测
            chatMsg = SensitiveWords(chatMsg);
        }


        //如果选中的是当前聊天
        if (SelectTxt.text.ToString() == "当前聊天")
        {
            Debug.Log("SelectTxt.text.ToString() == 当前聊天");
            ProtocolBytes protocol = new ProtocolBytes();

            // The current-chat protocol depends on the active screen: CSRoom_ChatMessage in a
            // game, CSLogic_ChatMessage in Room, MatchingRoom or SelectRole. On any other screen
            // nothing is sent, but the local echo below still appears.
            if (GameObject.Find("Canvas/Layer1/GameLayout(Clone)"))
            {
                //发送消息(聊天，发送者，消息内容)
                protocol.AddString("CSRoom_ChatMessage");
                // The payload is the protocol name, the sender's ID, then the text, in that order.
                protocol.AddInt(data.MyUser.ID);
                protocol.AddString(chatMsg);
                NetMgr.srvConn.Send(protocol);
            }
            else if (GameObject.Find("Canvas/Layer1/Room(Clone)") || GameObject.Find("Canvas/Layer1/MatchingRoom(Clone)") || GameObject.Find("Canvas/Layer1/SelectRole(Clone)"))
            {
                //发送消息(聊天，发送者，消息内容)
                protocol.AddString("CSLogic_ChatMessage");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddString(chatMsg);
                NetMgr.srvConn.Send(protocol);
            }
            Transform NewsObj = Chat.Find("ChatObj/News/NewsConter/Makes/Content");

            GameObject PanelChat = Resources.Load<GameObject>("other/ChatList");
            GameObject ObjPanel = Instantiate(PanelChat);
            ObjPanel.transform.SetParent(NewsObj, false);
            // The sender's own line is added locally right away, with the same rich-text format
            // the receive handlers use.
            ObjPanel.GetComponent<Text>().text = "【当前】<color=orange>" + data.MyUser.userName + "</color>:" + chatMsg;

        }
        else if (SelectTxt.text.ToString() == "世界聊天")
        {
            Debug.Log("SelectTxt.text.ToString() == 世界聊天");
            ProtocolBytes protocol = new ProtocolBytes();
            //发送消息(聊天，发送者，消息内容)
            protocol.AddString("CSLogic_WorldMessage");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddString(chatMsg);
            NetMgr.srvConn.Send(protocol);

            Transform WorldObj = Chat.Find("ChatObj/WorldNews/NewsConter/Makes/Content");

            GameObject PanelChat = Resources.Load<GameObject>("other/ChatList");
            GameObject ObjPanel = Instantiate(PanelChat);
            ObjPanel.transform.SetParent(WorldObj, false);
            ObjPanel.GetComponent<Text>().text = "【世界】<color=orange>" + data.MyUser.userName + "</color>:" + chatMsg;

        }
        NewsInput.GetComponent<InputField>().text = string.Empty;



        // Own speech bubble: the code finds the local user among the first 6 entries of
        // data.matcRoom.UserInfoList, then searches seat slots 1 to 6 on the active screen for a
        // matching displayed name.
        if (SelectTxt.text.ToString() == "当前聊天")
        {

            //显示游戏内头像聊天内容
            for (int i = 0; i < 6; i++)
            {
                if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID)
                {
                    for (int j = 1; j < 7; j++)
                    {
                        string SaveStrtemp = string.Empty;
                        Transform ParentPath = null;
                        //在主界面
                        if (GameObject.Find("Canvas/Layer1/Room(Clone)"))
                        {
                            ParentPath = GameObject.Find("Canvas/Layer1/Room(Clone)").transform;
                            SaveStrtemp = string.Format("Body/User{0}", j);
                        }
                        else if (GameObject.Find("Canvas/Layer1/MatchingRoom(Clone)"))
                        {
                            ParentPath = GameObject.Find("Canvas/Layer1/MatchingRoom(Clone)").transform;
                            SaveStrtemp = string.Format("Body/User{0}", j);
                        }
                        else if (GameObject.Find("Canvas/Layer1/SelectRole(Clone)"))
                        {
                            //选人没聊天框！跳过本次循环
                            break;
                        }
                        else if (GameObject.Find("Canvas/Layer1/GameLayout(Clone)"))
                        {
                            ParentPath = GameObject.Find("Canvas/Layer1/GameLayout(Clone)").transform;
                            SaveStrtemp = string.Format("Player{0}", j);
                        }
                        Transform UserObj = ParentPath.Find(SaveStrtemp);
                        if (UserObj != null)
                        {
                            string Name = string.Empty;
                            if (GameObject.Find("Canvas/Layer1/GameLayout(Clone)"))
                            {
                                Name = ParentPath.Find(SaveStrtemp + "/name/UserName").GetComponent<Text>().text;
                            }
                            else
                            {
                                Name = ParentPath.Find(SaveStrtemp + "/UserName").GetComponent<Text>().text;
                            }
                            // Seats are matched by displayed name, not by ID, so the first seat
                            // showing the same user name gets the bubble.
                            if (Name == data.matcRoom.UserInfoList[i].userName)
                            {
                                GameObject Sdta = ParentPath.Find(SaveStrtemp + "/ShowChatMsg").gameObject;
                                if (Sdta != null)
                                {
                                    Sdta.SetActive(true);
                                    Sdta.transform.Find("Text").GetComponent<Text>().text = chatMsg;
                                    RestartHideChatMsg(Sdta);
                                }

                                break;
                            }
                        }
                    }
                    // The outer loop stops after the local user's entry, whether or not a seat
                    // matched.
                    break;
                }
            }
        }

        GameObject Manger = GameObject.Find("Root");
        if (Manger != null)
        {
            Music Music = Manger.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }
    }
    private void RestartHideChatMsg(GameObject obj)
    {
        Coroutine running;
        // An existing hide timer for this bubble is stopped, so only the newest message's timer
        // can hide it.
        if (hideChatRoutines.TryGetValue(obj, out running) && running != null)
        {
            StopCoroutine(running);
        }
        // The dictionary entry is overwritten, not removed, when the coroutine finishes; a stopped
        // or finished entry is simply replaced on the next message.
        hideChatRoutines[obj] = StartCoroutine(HideChatMsg(obj));
    }
    IEnumerator HideChatMsg(GameObject obj)
    {
        //等待4秒
        yield return new WaitForSeconds(4f);
        // Unity's overloaded null check skips bubbles destroyed during the 4-second wait.
        if (obj)
        {
            obj.SetActive(false);
            obj.transform.Find("Text").GetComponent<Text>().text = string.Empty;

        }

    }

    /// <summary>
    /// Handles SCRoom_ChatMessage. Fields are read as name, result, sender ID, sender name, then
    /// text; the line is added to the current-chat list before the seat bubble is looked up.
    /// </summary>
    public void ChatMessageBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int result = protocol.GetInt(start, ref start);
        int ID = protocol.GetInt(start, ref start);
        string Name = protocol.GetString(start, ref start);
        string Msg = protocol.GetString(start, ref start);

        Transform NewsObj = Chat.Find("ChatObj/News/NewsConter/Makes/Content");

        GameObject PanelChat = Resources.Load<GameObject>("other/ChatList");
        GameObject ObjPanel = Instantiate(PanelChat);
        ObjPanel.transform.SetParent(NewsObj, false);
        ObjPanel.GetComponent<Text>().text = "【当前】<color=orange>" + Name + "</color>:" + Msg;

        //显示游戏内头像聊天内容
        for (int i = 0; i < 6; i++)
        {
            // The seat search runs only when the local user appears in the first 6 room entries.
            // The bubble then goes to the seat whose displayed name equals the sender name from
            // the message.
            if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID)
            {
                for (int j = 1; j < 7; j++)
                {
                    string SaveStrtemp = string.Empty;
                    Transform ParentPath = null;
                    //在主界面
                    if (GameObject.Find("Canvas/Layer1/Room(Clone)"))
                    {
                        ParentPath = GameObject.Find("Canvas/Layer1/Room(Clone)").transform;
                        SaveStrtemp = string.Format("Body/User{0}", j);
                    }
                    else if (GameObject.Find("Canvas/Layer1/MatchingRoom(Clone)"))
                    {
                        ParentPath = GameObject.Find("Canvas/Layer1/MatchingRoom(Clone)").transform;
                        SaveStrtemp = string.Format("Body/User{0}", j);
                    }
                    else if (GameObject.Find("Canvas/Layer1/SelectRole(Clone)"))
                    {
                        //选人没聊天框！跳过本次循环
                        break;
                    }
                    else if (GameObject.Find("Canvas/Layer1/GameLayout(Clone)"))
                    {
                        ParentPath = GameObject.Find("Canvas/Layer1/GameLayout(Clone)").transform;
                        SaveStrtemp = string.Format("Player{0}", j);
                    }
                    Transform UserObj = ParentPath.Find(SaveStrtemp);
                    if (UserObj != null)
                    {
                        string name = string.Empty;
                        if (GameObject.Find("Canvas/Layer1/GameLayout(Clone)"))
                        {
                            name = ParentPath.Find(SaveStrtemp + "/name/UserName").GetComponent<Text>().text;
                        }
                        else
                        {
                            name = ParentPath.Find(SaveStrtemp + "/UserName").GetComponent<Text>().text;
                        }
                        // Matching uses the sender name from the message, not its ID.
                        if (name == Name)
                        {
                            GameObject Sdta = ParentPath.Find(SaveStrtemp + "/ShowChatMsg").gameObject;
                            if (Sdta != null)
                            {
                                Sdta.SetActive(true);
                                Sdta.transform.Find("Text").GetComponent<Text>().text = Msg;
                                RestartHideChatMsg(Sdta);
                            }

                            break;
                        }
                    }
                }
                break;
            }
        }

    }
    //消息处理//CSLogic_ChatMessage
    public void ChatMessageBackRoom(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //协议可用于不同界面
        string protoName = protocol.GetString(start, ref start);
        int result = protocol.GetInt(start, ref start);
        int ID = protocol.GetInt(start, ref start);
        string Name = protocol.GetString(start, ref start);
        string Msg = protocol.GetString(start, ref start);
        Transform NewsObj = Chat.Find("ChatObj/News/NewsConter/Makes/Content");

        GameObject PanelChat = Resources.Load<GameObject>("other/ChatList");
        GameObject ObjPanel = Instantiate(PanelChat);
        ObjPanel.transform.SetParent(NewsObj, false);
        ObjPanel.GetComponent<Text>().text = "【当前】<color=orange>" + Name + "</color>:" + Msg;

        //显示游戏内头像聊天内容
        for (int i = 0; i < 6; i++)
        {
            if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID)
            {
                for (int j = 1; j < 7; j++)
                {
                    string SaveStrtemp = string.Empty;
                    Transform ParentPath = null;
                    //在主界面
                    if (GameObject.Find("Canvas/Layer1/Room(Clone)"))
                    {
                        ParentPath = GameObject.Find("Canvas/Layer1/Room(Clone)").transform;
                        SaveStrtemp = string.Format("Body/User{0}", j);
                    }
                    else if (GameObject.Find("Canvas/Layer1/MatchingRoom(Clone)"))
                    {
                        ParentPath = GameObject.Find("Canvas/Layer1/MatchingRoom(Clone)").transform;
                        SaveStrtemp = string.Format("Body/User{0}", j);
                    }
                    else if (GameObject.Find("Canvas/Layer1/SelectRole(Clone)"))
                    {
                        //选人没聊天框！跳过本次循环
                        break;
                    }
                    else if (GameObject.Find("Canvas/Layer1/GameLayout(Clone)"))
                    {
                        ParentPath = GameObject.Find("Canvas/Layer1/GameLayout(Clone)").transform;
                        SaveStrtemp = string.Format("Player{0}", j);
                    }
                    Transform UserObj = ParentPath.Find(SaveStrtemp);
                    if (UserObj != null)
                    {
                        // Unlike the other two bubble searches, this reads SaveStrtemp/UserName on
                        // every screen, including GameLayout.
                        string name = ParentPath.Find(SaveStrtemp + "/UserName").GetComponent<Text>().text;
                        if (name ==Name)
                        {
                            GameObject Sdta = ParentPath.Find(SaveStrtemp + "/ShowChatMsg").gameObject;
                            if (Sdta != null)
                            {
                                Sdta.SetActive(true);
                                Sdta.transform.Find("Text").GetComponent<Text>().text = Msg;
                                RestartHideChatMsg(Sdta);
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
    /// Fields are read as name, result, sender ID, sender name, then text. Every world message goes
    /// to the world list, whatever screen is active.
    /// </summary>
    public void GetWorldMessage(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int result = protocol.GetInt(start, ref start);
        int ID = protocol.GetInt(start, ref start);
        string Name = protocol.GetString(start, ref start);
        string Msg = protocol.GetString(start, ref start);

        Transform WorldObj = Chat.Find("ChatObj/WorldNews/NewsConter/Makes/Content");



        GameObject PanelChat = Resources.Load<GameObject>("other/ChatList");
        GameObject ObjPanel = Instantiate(PanelChat);
        ObjPanel.transform.SetParent(WorldObj, false);
        ObjPanel.GetComponent<Text>().text = "【世界】<color=orange>" + Name + "</color>:" + Msg;

        //设置消息提示
        MessageTip.gameObject.SetActive(!isIn);

    }

    //设置房间内聊天开启与关闭属性
    public void SetRoomChat(bool b)
    {
        RoomBtn.gameObject.SetActive(b);
        roomNews.gameObject.SetActive(b);
        if (!b)
        {
            SelectTxt.text = WorldTxt.text;
            worldNews.gameObject.SetActive(true);

        }
    }

    public void ClearRoomChat()
    {
        // Only ChatList clones are destroyed, so any non-clone children of the content stay.
        // Destroy takes effect at the end of the frame, which lets the foreach over the
        // transform's children finish unchanged.
        Transform NewsObj = Chat.Find("ChatObj/News/NewsConter/Makes/Content");
        foreach (Transform item in NewsObj)
        {
            if (item.name == "ChatList(Clone)")
            {
                Destroy(item.gameObject);
            }
        }
    }
}
