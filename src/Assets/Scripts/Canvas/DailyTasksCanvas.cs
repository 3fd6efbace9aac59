/*
 * Drives the daily-tasks panel, which has three tabs: cumulative sign-in, login reward and daily
 * arena reward. OnShowing finds the skin's child nodes, wires the buttons and loads 36 player
 * portraits. It then sends the daily-task and owned-role requests, opens the tab chosen by the
 * second Init argument, and registers seven reply handlers that OnClosing removes again. The sign,
 * login and arena buttons each send one request carrying the user ID, and the matching handler
 * reads the reply in a fixed field order. Each handler then updates the shared Data object and
 * refreshes buttons, the 64-day grid, popups and, when present, the main canvas and task list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using System.IO;
using DG.Tweening;


/// <summary>
/// 任务界面
/// </summary>
public class DailyTasksCanvas : PanelBase
{
    private Button exit;//关闭按钮
    private Button mask;//关闭遮罩按钮
    /// <summary>
    /// Root transform of the loaded skin. Every Find in this class starts from it, so it is only
    /// usable after OnShowing has assigned it.
    /// </summary>
    private Transform Main;
    private Button LJQD;//累计签到栏目按钮
    private Button DLJL;//登录奖励栏目按钮
    private Button MRJJ;//每日竞技栏目按钮
    private Transform LJQD_Panel;//累积签到面板
    private Transform DLJL_Panel;//登录奖励面板
    private Transform MRJJ_Panel;//每日竞技面板

    /// <summary>
    /// Read once in OnShowing. Any value other than 1, 2 or 3 opens no tab, so panels and tab
    /// buttons keep the state the prefab gave them.
    /// </summary>
    private int ShowPanelVal;//显示面板参数标识 1:累积签到 2：登录奖励 3:每日竞迹

    private Button Sign_btn;//签到按钮
    private Button Login_btn;//领取按钮

    /// <summary>
    /// Filled by AddData with sprites for role ids 1 to 36 in order, so role id N is shown with
    /// element N - 1. For example, id 7 uses element 6, loaded from "Player/Player/7".
    /// </summary>
    public List<Sprite> UserPlayerImg = new List<Sprite>();//球员头像集合

    /// <summary>
    /// Queue of reward popups created by GetPlayerEffect. Element 0 is the visible one; later ones
    /// stay inactive until Back_Yes removes the head and activates the next.
    /// </summary>
    public List<GameObject> MessageList = new List<GameObject>();//消息集合

    private Button Sports_btn;//领取竞技按钮

    /// <summary>
    /// Role detail panel, filled either from cached Role data in SelectPlayewrInfo or from a server
    /// reply in GetRoleInfo.
    /// </summary>
    private Transform Information;//球员信息面板

    /// <summary>
    /// Replaced by the Data passed to Init. The reply handlers read and write sign state, currency
    /// and the role-list cache through it.
    /// </summary>
    private Data data = new Data();

    /// <summary>
    /// Expects args[0] to be the Data instance and args[1] an int tab selector. A missing or
    /// wrongly typed argument makes the index or the cast throw here.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        // The skin loaded under this name must contain every child path searched in OnShowing and
        // in the handlers. Most Find results are dereferenced directly, so a missing node throws.
        skinPath = "DailyTasksCanvas";
        layer = PanelLayer.Layer1;
        data = (Data)args[0];//保存用户数据
        ShowPanelVal = (int)args[1];//保存显示界面参数
    }
    public override void OnShowing()
    {
        base.OnShowing();
         // Main is taken from skin after base.OnShowing() has run, and every later lookup in this
         // method depends on it.
         Main = skin.transform;

        exit = Main.Find("Close").GetComponent<Button>();//获取关闭按钮
        exit.onClick.AddListener(OnCloseClick);//绑定关闭事件

        mask = Main.Find("Mask").GetComponent<Button>();//获取关闭遮罩
        mask.onClick.AddListener(OnCloseClick);//绑定关闭事件

        Information = Main.Find("RoleInfo");
        // Clearing first leaves exactly one close handler on the detail panel's mask, even if the
        // node already had listeners.
        Information.Find("Mask").GetComponent<Button>().onClick.RemoveAllListeners();
        Information.Find("Mask").GetComponent<Button>().onClick.AddListener(() =>
        {
            InformationClose(Information);
        });
        LJQD = Main.Find("LJQD_Btn").GetComponent<Button>();//获取累积签到按钮
        // These checks only test the Button component. Main.Find itself must succeed, or
        // GetComponent throws before the check is reached.
        if (LJQD != null)
        {
            LJQD.onClick.AddListener(LJQD_OnClick);//绑定累积签到按钮
        }
        DLJL = Main.Find("DLJL_Btn").GetComponent<Button>();//获取登录奖励按钮
        if (DLJL != null)
        {
            DLJL.onClick.AddListener(DLJL_OnClick);//绑定登录奖励按钮
        }
        MRJJ = Main.Find("MRJJ_Btn").GetComponent<Button>();//获取每日竞技按钮
        if (MRJJ != null)
        {
            MRJJ.onClick.AddListener(MRJJ_OnClick);//绑定每日竞技按钮
        }
        LJQD_Panel = Main.Find("LJQD");//获取累积签到面板
        DLJL_Panel = Main.Find("DLJL");//获取登录奖励面板
        MRJJ_Panel = Main.Find("MRJJ");//获取每日竞技面板
        // The three claim buttons sit inside the tab panels, so their paths are relative to Main
        // and start with the panel name.
        Sign_btn = Main.Find("LJQD/SignBtn").GetComponent<Button>();//获取签到按钮
        Sign_btn.onClick.AddListener(Sign_Onclick);
        Login_btn = Main.Find("DLJL/Background/Button").GetComponent<Button>();//获取领取按钮
        Login_btn.onClick.AddListener(Login_Onclick);

        Sports_btn = Main.Find("MRJJ/Background/Button").GetComponent<Button>();//获取领取按钮
        Sports_btn.onClick.AddListener(Sports_Onclick);

        // Portraits must be loaded before any reward popup or detail panel indexes UserPlayerImg.
        // ShowPlayerInfo binds the grid cells that open the detail panel.
        AddData();
        ShowPlayerInfo();

        //请求每日任务信息
        ProtocolBytes protocol = new ProtocolBytes();
        // The payload is the command name followed by the user ID. The reply arrives as
        // SCLogic_GetDailyTasks and is handled by GetDailyTasks.
        protocol.AddString("CSLogic_GetDailyTasks");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        // Each tab method shows one panel, hides the other two and swaps the tab sprites. It must
        // run after the panel and tab fields above are assigned, or those methods dereference
        // null.
        if (ShowPanelVal == 1)//打开界面显示对应面板
        {
            LJQD_OnClick();
        }
        else if (ShowPanelVal == 2)
        {
            DLJL_OnClick();
        }
        else if (ShowPanelVal == 3)
        {
            MRJJ_OnClick();
        }

        // Asks for the owned-role list, which InitInfo stores in data.RoleInfoList for use when a
        // sign-in day cell is clicked. Both requests are sent before the reply listeners below are
        // added, so the listeners must be in place before the dispatcher delivers the replies.
        ProtocolBytes protocol2 = new ProtocolBytes();
        protocol2.AddString("CSLogic_GetSelectRoleStart");
        protocol2.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol2);

        //获得每日任务信息事件监听
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetDailyTasks", GetDailyTasks);
        //签到按钮
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UserSign", UserSign_Back);
        //登录领取按钮
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Userlogin", Userlogin_Back);
        //月卡福利按钮
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Yueka", Yueka_Back);

        //球员信息
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SelectRoleInfo", GetRoleInfo);
        //获取球员信息
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);
        //领取竞技按钮
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UserSports", MRJJ_GetBack);

    }

    /// <summary>
    /// 移除事件
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        // Each removal mirrors one AddListener in OnShowing, with the same name and method. A
        // handler left registered would keep running against this panel's nodes after it closes.
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetDailyTasks", GetDailyTasks);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_UserSign", UserSign_Back);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Userlogin", Userlogin_Back);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Yueka", Yueka_Back);

        NetMgr.srvConn.msgDist.DelListener("SCRoom_SelectRoleInfo", GetRoleInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_UserSports", MRJJ_GetBack);
    }

    /// <summary>
    /// 关闭按钮事件
    /// </summary>
    public void OnCloseClick()
    {
        Close();
    }

    /// <summary>
    /// 点击球员展示按钮 演示效果
    /// </summary>
    /// <param name="str">展示提示</param>
    /// <param name="roleID">节点下标</param>
    public void GetPlayerEffect(string str,int roleID)
    {
        // Each call instantiates a fresh copy of the shared message prefab. Unlike the plain
        // message popups, it is parented under Main's parent rather than Main.
        var msg = Resources.Load<GameObject>("other/Message");
        var Msg = GameObject.Instantiate(msg);
        Msg.transform.SetParent(Main.parent,false);
        
        //获取组件 初始化
        Msg.transform.Find("UpLevel").gameObject.SetActive(false);//档位升级
        Msg.transform.Find("Message/Body/Text").gameObject.SetActive(true);//提示框
        Msg.transform.Find("Message/Title").GetComponent<Text>().text = "奖  励";//标题

        // The body text ends up hidden, leaving the two reward frames, the title and the Yes
        // button as the visible parts.
        Msg.transform.Find("Message/Body/Text").gameObject.SetActive(false);
        Msg.transform.Find("GetRole").gameObject.SetActive(true);//获得新球员奖励框
        Msg.transform.Find("GetAwardRole").gameObject.SetActive(true);//发放球员奖励框

        //头像更换
        if(roleID != 0)
        {
            // roleID 0 keeps the prefab's portraits. Otherwise roleID must be 1 to 36 to index
            // UserPlayerImg; for example, 21 reads element 20.
            Msg.transform.Find("GetRole/RoleCard/role").GetComponent<Image>().sprite = UserPlayerImg[roleID - 1];
            Msg.transform.Find("GetAwardRole/RoleImg").GetComponent<Image>().sprite = UserPlayerImg[roleID - 1];
        }

        //点击任意区域
        var tween = Msg.transform.Find("GetRole/Mask").GetComponent<Button>();
        // Clicking the reward frame's mask destroys only the GetRole frame (the mask's parent).
        // The message box stays, so Yes can still close the rest.
        tween.onClick.AddListener(() =>
        {
            Tween_Yes(tween.transform.parent);
        });

        Msg.transform.Find("GetRole/Text").GetComponent<Text>().text = str;

        // Yes is the only way to dismiss the whole popup and advance MessageList. No has its
        // listeners cleared and is disabled, so it does nothing.
        var YesBtn = Msg.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {
            Back_Yes(YesBtn.transform);
        });
        var NoBtn = Msg.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.interactable = false;


        // If a popup is already queued, the new one is hidden and appended. If the queue is empty,
        // the new one stays visible and becomes element 0. Example: two rewards in a row give the
        // list [A visible, B hidden].
        if (MessageList.Count >= 1)
        {
            Msg.SetActive(false);
            MessageList.Add(Msg.gameObject);
        }
        else
        {
            MessageList.Add(Msg.gameObject);
        }
        //音效
        Music music = GameObject.Find("Root").GetComponent<Music>();
        // Looks up the scene's Root object on each call and plays EffectMusic element 24 on the
        // AudioSource of the child "3" of music.EffectObj.
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = music.EffectMusic[24];
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();

    }

    /// <summary>
    /// 演示界面按钮
    /// </summary>
    /// <param name="Btn"></param>
    public void Tween_Yes(Transform Btn)
    {
        // Btn is the GetRole frame passed by the mask handler, so only that frame is removed and
        // MessageList is left unchanged.
        Destroy(Btn.gameObject);

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);//点击按钮音效
        }
    }

    /// <summary>
    /// 展示提示界面 确定按钮
    /// </summary>
    /// <param name="Btn"></param>
    public void Back_Yes(Transform Btn)
    {
        // Btn is Message/Yes, so its grandparent is the instantiated popup root, and destroying it
        // removes the whole reward popup.
        Destroy(Btn.parent.parent.gameObject);

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);//点击按钮音效
        }
        // The head of MessageList is treated as the popup just closed. After it is removed, the
        // next queued popup, if any, is shown. Example: [A, B] becomes [B] and B is activated.
        if (MessageList.Count > 0)
        {
            MessageList.RemoveAt(0);
        }
        if(MessageList.Count != 0)
        {
            MessageList[0].SetActive(true);
        }
    }

    /// <summary>
    /// 累积签到菜单栏按钮 事件
    /// </summary>
    public void LJQD_OnClick()
    {

        LJQD_Panel.gameObject.SetActive(true);//显示累积签到面板
        DLJL_Panel.gameObject.SetActive(false);//隐藏登录奖励面板
        MRJJ_Panel.gameObject.SetActive(false);//隐藏每日竞技面板

        // Only the selected tab's own button stays active; the other two tab buttons are hidden
        // while this tab is open.
        LJQD.gameObject.SetActive(true);
        DLJL.gameObject.SetActive(false);
        MRJJ.gameObject.SetActive(false);

        // The selected tab takes the sprite of its child "huang" and the others take the sprite of
        // their child "hong". Those child images must exist under every tab button.
        LJQD.transform.GetComponent<Image>().sprite = LJQD.transform.Find("huang").GetComponent<Image>().sprite;
        DLJL.transform.GetComponent<Image>().sprite = DLJL.transform.Find("hong").GetComponent<Image>().sprite;
        MRJJ.transform.GetComponent<Image>().sprite = MRJJ.transform.Find("hong").GetComponent<Image>().sprite;

    }

    /// <summary>
    /// 登录奖励菜单栏按钮 事件
    /// </summary>
    public void DLJL_OnClick()
    {
        // Same pattern as LJQD_OnClick, with the login reward panel and tab selected.
        LJQD_Panel.gameObject.SetActive(false);//隐藏累积签到面板
        DLJL_Panel.gameObject.SetActive(true);//显示登录奖励面板
        MRJJ_Panel.gameObject.SetActive(false);//隐藏竞技管理面板

        LJQD.gameObject.SetActive(false);
        DLJL.gameObject.SetActive(true);
        MRJJ.gameObject.SetActive(false);

        LJQD.transform.GetComponent<Image>().sprite = LJQD.transform.Find("hong").GetComponent<Image>().sprite;
        DLJL.transform.GetComponent<Image>().sprite = DLJL.transform.Find("huang").GetComponent<Image>().sprite;
        MRJJ.transform.GetComponent<Image>().sprite = MRJJ.transform.Find("hong").GetComponent<Image>().sprite;
    }
    /// <summary>
    /// 每日竞迹菜单栏按钮 事件
    /// </summary>
    public void MRJJ_OnClick()
    {
        // Same pattern as LJQD_OnClick, with the daily arena panel and tab selected.
        LJQD_Panel.gameObject.SetActive(false);//隐藏累积签到面板
        DLJL_Panel.gameObject.SetActive(false);//隐藏签到奖励面板
        MRJJ_Panel.gameObject.SetActive(true);//显示竞技管理面板

        LJQD.gameObject.SetActive(false);
        DLJL.gameObject.SetActive(false);
        MRJJ.gameObject.SetActive(true);

        LJQD.transform.GetComponent<Image>().sprite = LJQD.transform.Find("hong").GetComponent<Image>().sprite;
        DLJL.transform.GetComponent<Image>().sprite = DLJL.transform.Find("hong").GetComponent<Image>().sprite;
        MRJJ.transform.GetComponent<Image>().sprite = MRJJ.transform.Find("huang").GetComponent<Image>().sprite;
    }

    /// <summary>
    /// 每日任务获得信息回调方法
    /// </summary>
    /// <param name="protoBase">协议</param>
    public void GetDailyTasks(ProtocolBase protoBase)
    {
        // start is the read cursor: each GetString or GetInt reads at start and advances it.
        // Fields must be read in exactly the order the server wrote them, even when a value is
        // never used.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolname = protocol.GetString(start, ref start);//协议名
        int ID = protocol.GetInt(start, ref start);//用户Id
        int taskId1 = protocol.GetInt(start, ref start);//累积签到
        int isFinish1 = protocol.GetInt(start, ref start);//是否签到
        int taskId2 = protocol.GetInt(start, ref start);//用户登录状态 2为已经登录
        int sportsMasonry = protocol.GetInt(start, ref start);//每日竞技奖励钻石
        int taskId3 = protocol.GetInt(start, ref start);
        int isFinish3 = protocol.GetInt(start, ref start);
        int canGet = protocol.GetInt(start, ref start);//是否可以领取
        int isGet = protocol.GetInt(start, ref start);//是否已领取
        int taskId4 = protocol.GetInt(start, ref start);

        //判断签到是否领取
        if (isFinish1 == 1)
        {
            // isFinish1 == 1 marks today's sign-in as done: the local flag becomes 1 and the sign
            // button is disabled. Any other value sets the flag to 0 and re-enables the button.
            data.MyUser.LJQD = 1;
            Main.Find("LJQD/SignBtn").GetComponent<Button>().interactable = false;
        }
        else
        {
            data.MyUser.LJQD = 0;
            Main.Find("LJQD/SignBtn").GetComponent<Button>().interactable = true;
        }

        //判断用户是否登录 如果登录领取按钮为可点击
        if (taskId2 == 2)
        {
            // taskId2 == 2 enables the login claim button and any other value disables it. Both
            // branches store 0 in data.MyUser.DLJL.
            data.MyUser.DLJL = 0;
            Main.Find("DLJL/Background/Button").GetComponent<Button>().interactable = true;
        }
        else
        {
            data.MyUser.DLJL = 0;
            Main.Find("DLJL/Background/Button").GetComponent<Button>().interactable = false;
        }

        // Masks the first taskId1 day cells of the 8 by 8 sign grid. Masks are only switched on
        // here, never off.
        Transform Content = Main.Find("LJQD/SignMain/Makes/Content");//获取累积签到容器
        // Day i sits in row (i - 1) / 8 + 1, and the chain below picks that row. Example: taskId1
        // = 10 masks Line1/Day1 to Line1/Day8, then Line2/Day9 and Line2/Day10. A taskId1 of 0 or
        // less masks nothing; 64 or more masks every cell.
        for (int i = 1; i < 65; i++)
        {
            if (i <= 8)
            {
                if (i <= taskId1)
                {
                    // Day numbers run on across rows, so row 2 holds Day9 to Day16 rather than
                    // restarting at Day1.
                    string Path = string.Format("Line{0}/Day{1}/Mask", 1, i);
                    Content.Find(Path).gameObject.SetActive(true);
                }
            }
            else if (i <= 16)
            {
                if (i <= taskId1)
                {
                    string Path = string.Format("Line{0}/Day{1}/Mask", 2, i);
                    Content.Find(Path).gameObject.SetActive(true);
                }
            }
            else if (i <= 24)
            {
                if (i <= taskId1)
                {
                    string Path = string.Format("Line{0}/Day{1}/Mask", 3, i);
                    Content.Find(Path).gameObject.SetActive(true);
                }
            }
            else if (i <= 32)
            {
                if (i <= taskId1)
                {
                    string Path = string.Format("Line{0}/Day{1}/Mask", 4, i);
                    Content.Find(Path).gameObject.SetActive(true);
                }
            }
            else if (i <= 40)
            {
                if (i <= taskId1)
                {
                    string Path = string.Format("Line{0}/Day{1}/Mask", 5, i);
                    Content.Find(Path).gameObject.SetActive(true);
                }
            }
            else if (i <= 48)
            {
                if (i <= taskId1)
                {
                    string Path = string.Format("Line{0}/Day{1}/Mask", 6, i);
                    Content.Find(Path).gameObject.SetActive(true);
                }
            }
            else if (i <= 56)
            {
                if (i <= taskId1)
                {
                    string Path = string.Format("Line{0}/Day{1}/Mask", 7, i);
                    Content.Find(Path).gameObject.SetActive(true);
                }
            }
            else if (i <= 64)
            {
                if (i <= taskId1)
                {
                    string Path = string.Format("Line{0}/Day{1}/Mask", 8, i);
                    Content.Find(Path).gameObject.SetActive(true);
                }
            }
        }
        //单连签到时间到64时 已经全部签到
        if (taskId1 == 64)
        {
            // 64 is the last grid cell. This runs after the isFinish1 branch, so a full grid
            // leaves the sign button disabled whatever isFinish1 reported.
            Sign_btn.interactable = false;
        }

        // The arena message text is cleared, and the reward amount is shown with a leading plus;
        // for example, 30 becomes "+30".
        Main.Find("MRJJ/Background/Message").GetComponent<Text>().text = string.Empty;//重制文本信息
        //重新赋值
        Main.Find("MRJJ/Background/MasonryBg/Text").GetComponent<Text>().text = "+" + sportsMasonry.ToString();
        //不可领取竞技奖励
        if (canGet == 0)
        {
            // The arena claim button ends up enabled only when canGet is non-zero and isGet is 0;
            // every other combination disables it.
            Main.Find("MRJJ/Background/Button").GetComponent<Button>().interactable = false;
        }
        else
        {
            if (isGet == 0)//未领取竞技奖励 可领取
            {
                Main.Find("MRJJ/Background/Button").GetComponent<Button>().interactable = true;
            }
            else//已领取竞技奖励
            {
                Main.Find("MRJJ/Background/Button").GetComponent<Button>().interactable = false;
            }
        }
    }

    /// <summary>
    /// 签到按钮事件
    /// </summary>
    public void Sign_Onclick()
    {
        // Sends only the user ID; the result comes back in UserSign_Back.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_UserSign");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }

    /// <summary>
    /// 领取登录奖励按钮事件
    /// </summary>
    public void Login_Onclick()
    {
        // Sends only the user ID; the result comes back in Userlogin_Back.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_Userlogin");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }

    /// <summary>
    /// 领取竞技按钮事件
    /// </summary>
    public void Sports_Onclick()
    {
        // Sends only the user ID; the result comes back in MRJJ_GetBack.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_UserSports");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }

    /// <summary>
    /// 签到按钮回调方法
    /// </summary>
    /// <param name="protoBase"></param>
    public void UserSign_Back(ProtocolBase protoBase)
    {
        // Reads the name, user ID, return code and the day number just signed. daily drives both
        // the reward message and how far the grid is masked.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolname = protocol.GetString(start, ref start);//协议名
        int ID = protocol.GetInt(start, ref start);
        int returnCode = protocol.GetInt(start, ref start);
        int daily = protocol.GetInt(start, ref start);

        //签到失败
        if (returnCode == 0)
        {
            // returnCode 0 shows a failure message parented under Main, and its Yes button
            // destroys it through SignFailYesBtn. The grid and the sign button are left as they
            // were.
            GameObject msg = Resources.Load<GameObject>("other/Message");
            GameObject Msg = GameObject.Instantiate(msg);
            Msg.transform.SetParent(Main, false);
            string str = "签到失败，请检测你的网络！";
            Msg.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
            Msg.transform.Find("Message/Body/Text").GetComponent<Text>().text = str;
            var YesBtn = Msg.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                SignFailYesBtn(YesBtn.transform);
            });
            var NoBtn = Msg.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;
        }
        else if (returnCode == 1)
        {
            //获得奖励
            string str = string.Empty;

            // Days in this list grant 500 gold, which is added to the local total in data.MyUser.
            // The reply carries no new gold total.
            if (daily == 2 || daily == 5 || daily == 6 || daily == 7 || daily == 9 || daily == 10 || daily == 12 || daily == 13 || daily == 14 || daily == 16 || daily == 17 || daily == 19 || daily == 20 || daily == 21 || daily == 23 || daily == 35 || daily == 24 || daily == 26 || daily == 27 || daily == 28 || daily == 30 || daily == 31 || daily == 33 || daily == 34 || daily == 35 || daily == 37 || daily == 38 || daily == 40 || daily == 41 || daily == 42 || daily == 44 || daily == 45 || daily == 48 || daily == 49 || daily == 51 || daily == 52 || daily == 47 || daily == 54 || daily == 55 || daily == 56 || daily == 58 || daily == 59 || daily == 61 || daily == 62 || daily == 63)
            {
                str = "签到成功，获得金币500！";
                data.MyUser.Gold = data.MyUser.Gold + 500;
                GameObject msg = Resources.Load<GameObject>("other/Message");
                GameObject Msg = GameObject.Instantiate(msg);
                Msg.transform.SetParent(Main, false);
                Msg.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
                Msg.transform.Find("Message/Body/Text").GetComponent<Text>().text = str;
                var YesBtn = Msg.transform.Find("Message/Yes").GetComponent<Button>();
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    SignFailYesBtn(YesBtn.transform);
                });
                var NoBtn = Msg.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.interactable = false;
            }
            else if (daily == 4 || daily == 11 || daily == 18 || daily == 25 || daily == 32 || daily == 39 || daily == 46 || daily == 53 || daily == 60)
            {
                // Every seventh day from 4 to 60 grants 50 diamonds, which are also added to the
                // local total.
                str = "签到成功，获得钻石50！";
                data.MyUser.Masonry = data.MyUser.Masonry + 50;
                GameObject msg = Resources.Load<GameObject>("other/Message");
                GameObject Msg = GameObject.Instantiate(msg);
                Msg.transform.SetParent(Main, false);
                Msg.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
                Msg.transform.Find("Message/Body/Text").GetComponent<Text>().text = str;
                var YesBtn = Msg.transform.Find("Message/Yes").GetComponent<Button>();
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    SignFailYesBtn(YesBtn.transform);
                });
                var NoBtn = Msg.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.interactable = false;
            }
            else if(daily == 1)
            {
                // Player-reward days are 1, 3 and 8, then every seventh day from 15 to 57. Each
                // passes its role id to GetPlayerEffect, the same id ShowPlayerInfo binds to that
                // day's grid cell.
                str = "签到成功，获得球员威少！";
                GetPlayerEffect(str, 7);
            }
            else if (daily == 3)
            {
                str = "签到成功，获得球员杜少！";
                GetPlayerEffect(str, 21);
            }
            else if (daily == 8)
            {
                str = "签到成功，获得球员小飞侠！";
                GetPlayerEffect(str, 9);
            }
            else if (daily == 15)
            {
                str = "签到成功，获得球员风之子！";
                GetPlayerEffect(str, 5);
            }
            else if (daily == 22)
            {
                str = "签到成功，获得球员萌神！";
                GetPlayerEffect(str, 15);
            }
            else if (daily == 29)
            {
                str = "签到成功，获得球员T-Mac！";
                GetPlayerEffect(str, 10);
            }
            else if (daily == 36)
            {
                str = "签到成功，获得球员大本钟！";
                GetPlayerEffect(str, 34);
            }
            else if (daily == 43)
            {
                str = "签到成功，获得球员恶魔！";
                GetPlayerEffect(str, 35);
            }
            else if (daily == 50)
            {
                str = "签到成功，获得球员指环王！";
                GetPlayerEffect(str, 33);
            }
            else if (daily == 57)
            {
                str = "签到成功，获得球员闪电侠！";
                GetPlayerEffect(str, 12);
            }
            else if(daily == 64)
            {
            }
            else
            {
                // Day 64 shows no popup, and any day not covered above is only logged as an error.
                // The grid update below still runs in both cases.
                Debug.LogError("报错！");
            }

            // Uses the same row mapping as GetDailyTasks, driven by the returned day count. For
            // example, daily = 17 masks Day1 to Day16 in rows 1 and 2, then Day17 in row 3.
            Transform Content = Main.Find("LJQD/SignMain/Makes/Content");//获取累积签到容器
            for (int i = 1; i < 65; i++)
            {
                if (i <= 8)
                {
                    if (i <= daily)
                    {
                        string Path = string.Format("Line{0}/Day{1}/Mask", 1, i);
                        Content.Find(Path).gameObject.SetActive(true);
                    }
                }
                else if (i <= 16)
                {
                    if (i <= daily)
                    {
                        string Path = string.Format("Line{0}/Day{1}/Mask", 2, i);
                        Content.Find(Path).gameObject.SetActive(true);
                    }
                }
                else if (i <= 24)
                {
                    if (i <= daily)
                    {
                        string Path = string.Format("Line{0}/Day{1}/Mask", 3, i);
                        Content.Find(Path).gameObject.SetActive(true);
                    }
                }
                else if (i <= 32)
                {
                    if (i <= daily)
                    {
                        string Path = string.Format("Line{0}/Day{1}/Mask", 4, i);
                        Content.Find(Path).gameObject.SetActive(true);
                    }
                }
                else if (i <= 40)
                {
                    if (i <= daily)
                    {
                        string Path = string.Format("Line{0}/Day{1}/Mask", 5, i);
                        Content.Find(Path).gameObject.SetActive(true);
                    }
                }
                else if (i <= 48)
                {
                    if (i <= daily)
                    {
                        string Path = string.Format("Line{0}/Day{1}/Mask", 6, i);
                        Content.Find(Path).gameObject.SetActive(true);
                    }
                }
                else if (i <= 56)
                {
                    if (i <= daily)
                    {
                        string Path = string.Format("Line{0}/Day{1}/Mask", 7, i);
                        Content.Find(Path).gameObject.SetActive(true);
                    }
                }
                else if (i <= 64)
                {
                    if (i <= daily)
                    {
                        string Path = string.Format("Line{0}/Day{1}/Mask", 8, i);
                        Content.Find(Path).gameObject.SetActive(true);
                    }
                }
            }

            // After a successful sign-in the button stays disabled until a later GetDailyTasks
            // reply re-enables it.
            Main.Find("LJQD/SignBtn").GetComponent<Button>().interactable = false;

            // MainCanvas is looked up on the scene object named "Canvas", and only the component
            // is null-checked, so that object must exist. Refreshing it shows the new gold or
            // diamond values there.
            MainCanvas mainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
            if(mainCanvas != null)
            {
                mainCanvas.UpdataUserInfo();
            }
        }

        // Runs for every return code, including failure. If a task-list canvas instance exists,
        // its sign-in entry info is hidden and its button disabled.
        GameObject task = GameObject.Find("TaskFromCanvas(Clone)");
        if (task != null)
        {
            task.transform.Find("TaskList/Makes/Content/LJQD/Info").gameObject.SetActive(false);
            task.transform.Find("TaskList/Makes/Content/LJQD/Button").GetComponent<Button>().interactable = false;
        }
    }
    /// <summary>
    /// Loads "Player/Player/1" to "Player/Player/36" and appends them in id order. Resources.Load
    /// returns null for a missing asset, so later ids keep their positions.
    /// </summary>
    public void AddData()
    {
        for (int i = 1; i < 37; i++)
        {
            //实例化球员头像
            Sprite img;
            string Id = i.ToString();
            img = Resources.Load<Sprite>("Player/Player/" + Id);//球员头像
            UserPlayerImg.Add(img);
        }
    }

    /// <summary>
    /// 登录领取按钮回调方法
    /// </summary>
    /// <param name="protoBase"></param>
    public void Userlogin_Back(ProtocolBase protoBase)
    {
        // Reads only the name, user ID and return code. 0 means failure and any other value means
        // success.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolname = protocol.GetString(start, ref start);//协议名
        int ID = protocol.GetInt(start, ref start);
        int returnCode = protocol.GetInt(start, ref start);


        //领取奖励失败
        if (returnCode == 0)
        {
            // The failure popup is parented under Main and closed by SignFailYesBtn; the claim
            // button state is not changed.
            GameObject msg = Resources.Load<GameObject>("other/Message");
            GameObject Msg = GameObject.Instantiate(msg);
            Msg.transform.SetParent(Main, false);
            string str = "领取奖励失败，请检测你的网络！";
            Msg.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
            Msg.transform.Find("Message/Body/Text").GetComponent<Text>().text = str;
            var YesBtn = Msg.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                SignFailYesBtn(YesBtn.transform);
            });
            var NoBtn = Msg.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;
        }
        else
        {
            //获得奖励
            Transform login = Main.Find("DLJL/Background/Button");
            // Success disables the login claim button. If a task-list canvas is open, its login
            // entry info is hidden and its button disabled.
            if (login != null)
            {
                login.GetComponent<Button>().interactable = false;
            }


            GameObject task = GameObject.Find("TaskFromCanvas(Clone)");
            if (task != null)
            {
                task.transform.Find("TaskList/Makes/Content/DLJL/Info").gameObject.SetActive(false);
                task.transform.Find("TaskList/Makes/Content/DLJL/Button").GetComponent<Button>().interactable = false;
            }
        }
    }
    /// <summary>
    /// Shared Yes handler for plain message popups. Btn is Message/Yes, so its grandparent is the
    /// instantiated popup root. Unlike Back_Yes, it does not touch MessageList.
    /// </summary>
    public void SignFailYesBtn(Transform Btn)
    {
        // Destroys the popup's root object; the button itself goes with it as a descendant.
        Destroy(Btn.parent.parent.gameObject);
    }

    /// <summary>
    /// 月卡福利按钮回调方法
    /// </summary>
    /// <param name="protoBase"></param>
    public void Yueka_Back(ProtocolBase protoBase)
    {
        // Handles SCLogic_Yueka replies. No return code is read, so every reply is shown as a
        // successful claim.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolname = protocol.GetString(start, ref start);//协议名
        int ID = protocol.GetInt(start, ref start);
        // masonry1 is the amount shown in the popup, while masonry becomes the new diamond total.
        // The two must be read in this order.
        int masonry1 = protocol.GetInt(start, ref start);//钻石
        int masonry = protocol.GetInt(start, ref start);//钻石
        int sweepTickets = protocol.GetInt(start, ref start);//扫荡符

        //获得奖励
        GameObject msg = Resources.Load<GameObject>("other/Message");
        GameObject Msg = GameObject.Instantiate(msg);
        Msg.transform.SetParent(Main, false);
        Msg.transform.Find("Message/Title").GetComponent<Text>().text = "月卡福利";
        Msg.transform.Find("Message/Body/Text").GetComponent<Text>().text = "今日月卡福利领取成功，获得钻石 " + masonry1.ToString() + " 扫荡券 " + sweepTickets.ToString() + "!";
        var YesBtn = Msg.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {
            SignFailYesBtn(YesBtn.transform);
        });
        var NoBtn = Msg.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.interactable = false;


        // The diamond total is overwritten with the server value rather than incremented;
        // sweepTickets is only displayed.
        data.MyUser.Masonry = masonry;//修改钻石
        MainCanvas mainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (mainCanvas != null)
        {
            mainCanvas.UpdataUserInfo();
        }
    }


    /// <summary>
    /// 获取球员界面
    /// </summary>
    private void ShowPlayerInfo()
    {
        // Binds the player-reward day cells so that clicking one calls SelectPlayewrInfo with that
        // day's role id. Day64 is bound to role 21, the same id as Day3.
        Transform Content = Main.Find("LJQD/SignMain/Makes/Content");


        //威少
        Button CXF_Btn = Content.Find("Line1/Day1").GetComponent<Button>();
        if (CXF_Btn != null)
        {
            CXF_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(7);

            });
        }
        //杜少
        Button DLT_Btn = Content.Find("Line1/Day3").GetComponent<Button>();
        if (DLT_Btn != null)
        {
            DLT_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(21);

            });
        }
        //小飞侠
        Button KB_Btn = Content.Find("Line1/Day8").GetComponent<Button>();
        if (KB_Btn != null)
        {
            KB_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(9);

            });
        }
        //风之子
        Button YG_Btn = Content.Find("Line2/Day15").GetComponent<Button>();
        if (YG_Btn != null)
        {
            YG_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(5);

            });
        }
        //萌神
        Button ZMS_Btn = Content.Find("Line3/Day22").GetComponent<Button>();
        if (ZMS_Btn != null)
        {
            ZMS_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(15);

            });
        }

        //tmac
        Button TMac_Btn = Content.Find("Line4/Day29").GetComponent<Button>();
        if (TMac_Btn != null)
        {
            TMac_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(10);

            });
        }
        //大本钟
        Button BZ_Btn = Content.Find("Line5/Day36").GetComponent<Button>();
        if (BZ_Btn != null)
        {

            BZ_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(34);

            });
        }
        //恶魔
        Button KD_Btn = Content.Find("Line6/Day43").GetComponent<Button>();
        if (KD_Btn != null)
        {
            KD_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(35);

            });
        }
        //指环王
        Button AFS_Btn = Content.Find("Line7/Day50").GetComponent<Button>();
        if (AFS_Btn != null)
        {
            AFS_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(33);

            });
        }
        //闪电侠
        Button SDX_Btn = Content.Find("Line8/Day57").GetComponent<Button>();
        if (SDX_Btn != null)
        {
            SDX_Btn.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(12);

            });
        }
        //杜少
        Button KB_Btn64 = Content.Find("Line8/Day64").GetComponent<Button>();
        if (KB_Btn64 != null)
        {
            KB_Btn64.onClick.AddListener(() =>
            {
                SelectPlayewrInfo(21);

            });
        }
    }
    /// <summary>
    /// Looks the role up in data.RoleInfoList. A cached entry with isInfo == 1 fills the detail
    /// panel locally. A known entry without details, or an id not in the list, sends
    /// CSRoom_SelectRoleInfo, and GetRoleInfo then fills the panel and caches the details.
    /// </summary>
    private void SelectPlayewrInfo(int RoleID)
    {
        // ispass records whether the id was found at all. The loop stops at the first matching
        // entry.
        bool ispass = false;

        foreach (Role info in data.RoleInfoList)
        {
            if (info.roleId == RoleID)//已获得过球员信息
            {
                if (info.isInfo == 1)
                {
                    Information.gameObject.SetActive(true);//打开球员信息界面
                    Information.Find("Close").GetComponent<Button>().onClick.RemoveAllListeners();
                    Information.Find("Close").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        InformationClose(Information);
                    });

                    // info.roleId must be 1 to 36 to index UserPlayerImg.
                    Information.Find("Image/UserImg").GetComponent<Image>().sprite = UserPlayerImg[info.roleId - 1];//修改球员头像
                                                                                                                    //修改球员属性 
                    Information.Find("Attribute/Information/jg").GetComponent<Slider>().value = info.roleAttack;
                    Information.Find("Attribute/Information/jg").Find("Text").GetComponent<Text>().text = info.roleAttack.ToString();
                    Information.Find("Attribute/Information/fs").GetComponent<Slider>().value = info.roleDefense;
                    Information.Find("Attribute/Information/fs").Find("Text").GetComponent<Text>().text = info.roleDefense.ToString();
                    Information.Find("Attribute/Information/lfq").GetComponent<Slider>().value = info.roleTwoPointBall;
                    Information.Find("Attribute/Information/lfq").Find("Text").GetComponent<Text>().text = info.roleTwoPointBall.ToString();
                    Information.Find("Attribute/Information/sfq").GetComponent<Slider>().value = info.roleThreePointBall;
                    Information.Find("Attribute/Information/sfq").Find("Text").GetComponent<Text>().text = info.roleThreePointBall.ToString();
                    Information.Find("Attribute/Information/sg").GetComponent<Slider>().value = info.roleHeight;
                    Information.Find("Attribute/Information/sg").Find("Text").GetComponent<Text>().text = info.roleHeight.ToString();

                    Information.Find("Attribute/BaseInfo/Name/Text").GetComponent<Text>().text = info.roleName;
                    Information.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = info.roleNumber.ToString();
                    Information.Find("Attribute/BaseInfo/Name_/Text").GetComponent<Text>().text = info.roleEpithet;
                    Information.Find("Attribute/BaseInfo/Postion/Text").GetComponent<Text>().text = info.rolePosition;
                    Information.Find("Attribute/BaseInfo/Style/Text").GetComponent<Text>().text = info.roleStyle;
                    Information.Find("Attribute/Scroll View/Viewport/Content/Info").GetComponent<Text>().text = info.roleProfiles;
                    // Skills are joined as "name:introduction " with a trailing space per skill;
                    // for example, two skills give "A:x B:y ". An empty skill list shows the
                    // no-skill text in both fields instead of the supplementary text.
                    string SkillStr = string.Empty;
                    for (int i = 0; i < info.SkillList.Count; i++)
                    {
                        SkillStr = SkillStr + (info.SkillList[i].SkillsName + ":");
                        SkillStr = SkillStr + info.SkillList[i].SkillsIntroduce + " ";
                    }
                    if (SkillStr.Length == 0)
                    {
                        Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = "技能：无";
                        Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = "技能：无";
                    }
                    else
                    {
                        Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = SkillStr;
                        Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = info.supplementaryInstructions;
                    }
                    // The acquisition label is set to the sign-in text, since every cell bound in
                    // ShowPlayerInfo belongs to the sign-in grid.
                    Information.Find("GetMethod/Text").GetComponent<Text>().text = "签到";
                }
                else
                {
                    // A known role without cached details: request them and let GetRoleInfo show
                    // the panel.
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSRoom_SelectRoleInfo");
                    protocol.AddInt(data.MyUser.ID);
                    protocol.AddInt(info.roleId);
                    NetMgr.srvConn.Send(protocol);
                }
                ispass = true;

                break;
            }
        }
        //未获得过球员信息
        if (!ispass)
        {
            // The role id is not in the list, for example while the list is still empty, so the
            // details are requested directly.
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSRoom_SelectRoleInfo");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(RoleID);
            NetMgr.srvConn.Send(protocol);
        }
    }
    /// <summary>
    /// Hides the detail panel, and plays click effect 0 when a Root object exists.
    /// </summary>
    public void InformationClose(Transform InformationPlanel)
    {
        InformationPlanel.gameObject.SetActive(false);

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);//点击提示音效
        }
    }
    /// <summary>
    /// 球员详细信息回调方法
    /// </summary>
    /// <param name="protoBase"></param>
    public void GetRoleInfo(ProtocolBase protoBase)
    {
        // Field order: name, user ID, role id, number, and five strings. Then come five attribute
        // ints and a skill count, followed by that many skill records (id, name, type,
        // introduction). The reply ends with the profile and the supplementary text.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolname = protocol.GetString(start, ref start);//协议名
        int ID = protocol.GetInt(start, ref start);
        int roleID = protocol.GetInt(start, ref start);
        int roleNum = protocol.GetInt(start, ref start);
        string roleName = protocol.GetString(start, ref start);
        string roleEpithet = protocol.GetString(start, ref start);
        string rolePosition = protocol.GetString(start, ref start);
        string roleStyle = protocol.GetString(start, ref start);
        string roleSex = protocol.GetString(start, ref start);
        int roleAttack = protocol.GetInt(start, ref start);
        int roleDefense = protocol.GetInt(start, ref start);
        int roleTwoPointBall = protocol.GetInt(start, ref start);
        int roleThreePointBall = protocol.GetInt(start, ref start);
        int roleHeight = protocol.GetInt(start, ref start);
        int SkillCount = protocol.GetInt(start, ref start);
        List<RoleSkill> skillsList = new List<RoleSkill>();
        for (int i = 0; i < SkillCount; i++)
        {
            RoleSkill skills = new RoleSkill();
            skills.SkillID = protocol.GetInt(start, ref start);
            skills.SkillsName = protocol.GetString(start, ref start);
            skills.SkillsType = protocol.GetString(start, ref start);
            skills.SkillsIntroduce = protocol.GetString(start, ref start);
            skillsList.Add(skills);
        }

        string roleProfiles = protocol.GetString(start, ref start);
        string supplementaryInstructions = protocol.GetString(start, ref start);

        //保存球员信息
        foreach (Role info in data.RoleInfoList)
        {
            // Every list entry with this id is updated and marked isInfo = 1, so SelectPlayewrInfo
            // can later show it without a request. roleNumber and supplementaryInstructions are
            // not written here, so the cached view uses the values stored by InitInfo.
            if (info.roleId == roleID)
            {
                info.isInfo = 1;
                info.roleName = roleName;
                info.roleEpithet = roleEpithet;
                info.rolePosition = rolePosition;
                info.roleStyle = roleStyle;
                info.roleSex = roleSex;
                info.roleAttack = roleAttack;
                info.roleDefense = roleDefense;
                info.roleTwoPointBall = roleTwoPointBall;
                info.roleThreePointBall = roleThreePointBall;
                info.roleHeight = roleHeight;
                // Skills are appended to the entry's existing SkillList rather than replacing it.
                for (int i = 0; i < SkillCount; i++)
                {
                    info.SkillList.Add(skillsList[i]);
                }
                info.roleProfiles = roleProfiles;
            }

        }

        // The panel is shown from the reply values even when no list entry matched roleID.
        Information.gameObject.SetActive(true);//打开球员信息界面
        Information.Find("Close").GetComponent<Button>().onClick.RemoveAllListeners();
        Information.Find("Close").GetComponent<Button>().onClick.AddListener(() =>
        {
            InformationClose(Information);
        });
        // roleID must be 1 to 36 here as well, or the index throws.
        Information.Find("Image/UserImg").GetComponent<Image>().sprite = UserPlayerImg[roleID - 1];//修改球员头像
                                                                                                   //修改球员属性 
        Information.Find("Attribute/Information/jg").GetComponent<Slider>().value = roleAttack;
        Information.Find("Attribute/Information/jg").Find("Text").GetComponent<Text>().text = roleAttack.ToString();
        Information.Find("Attribute/Information/fs").GetComponent<Slider>().value = roleDefense;
        Information.Find("Attribute/Information/fs").Find("Text").GetComponent<Text>().text = roleDefense.ToString();
        Information.Find("Attribute/Information/lfq").GetComponent<Slider>().value = roleTwoPointBall;
        Information.Find("Attribute/Information/lfq").Find("Text").GetComponent<Text>().text = roleTwoPointBall.ToString();
        Information.Find("Attribute/Information/sfq").GetComponent<Slider>().value = roleThreePointBall;
        Information.Find("Attribute/Information/sfq").Find("Text").GetComponent<Text>().text = roleThreePointBall.ToString();
        Information.Find("Attribute/Information/sg").GetComponent<Slider>().value = roleHeight;
        Information.Find("Attribute/Information/sg").Find("Text").GetComponent<Text>().text = roleHeight.ToString();

        Information.Find("Attribute/BaseInfo/Name/Text").GetComponent<Text>().text = roleName;
        Information.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = roleNum.ToString();
        Information.Find("Attribute/BaseInfo/Name_/Text").GetComponent<Text>().text = roleEpithet;
        Information.Find("Attribute/BaseInfo/Postion/Text").GetComponent<Text>().text = rolePosition;
        Information.Find("Attribute/BaseInfo/Style/Text").GetComponent<Text>().text = roleStyle;
        Information.Find("Attribute/Scroll View/Viewport/Content/Info").GetComponent<Text>().text = roleProfiles;
        string str = string.Empty;
        // Unlike the cached path, skills are joined without a separator, giving for example
        // "A:xB:y".
        for (int i = 0; i < skillsList.Count; i++)
        {
            str = str + skillsList[i].SkillsName + ":";
            str = str + skillsList[i].SkillsIntroduce;
        }
        if (str.Length == 0)
        {
            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = "技能：无";
            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = "技能：无";
        }
        else
        {
            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = str;
            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = supplementaryInstructions;
        }
        Information.Find("GetMethod/Text").GetComponent<Text>().text = "签到";
    }

    /// <summary>
    /// Reply to CSLogic_GetSelectRoleStart: a role count, then 16 fields per role in fixed order,
    /// then three owned-count totals. Every field is read even for roles already in the list, which
    /// keeps the cursor aligned.
    /// </summary>
    public void InitInfo(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolname = protocol.GetString(start, ref start);//协议名
        int ID = protocol.GetInt(start, ref start);
        int roleCount = protocol.GetInt(start, ref start);

        for (int i = 0; i < roleCount; i++)
        {
            int roleID = protocol.GetInt(start, ref start);//球员ID
            int roleNumber = protocol.GetInt(start, ref start);//球员编号
            int isActivate = protocol.GetInt(start, ref start);//球员激活状态
            string rolePosition = protocol.GetString(start, ref start);//球员位置
            string acquisitionMode = protocol.GetString(start, ref start);//球员获取方式
            string supplementaryInstructions = protocol.GetString(start, ref start);//球员获取方式补充说明
            int roleCategory = protocol.GetInt(start, ref start);//球员阵容类型
            string roleGetTime = protocol.GetString(start, ref start);//球员拥有时间
            string roleActivateTime = protocol.GetString(start, ref start);//球员激活时间
            string roleEffectiveTime = protocol.GetString(start, ref start);//球员有效时间
            int roleClassicCount = protocol.GetInt(start, ref start);//传奇赛执教场次
            int roleClassicWin = protocol.GetInt(start, ref start);//传奇赛执教胜场
            int roleArenaCount = protocol.GetInt(start, ref start);//竞技场场次
            int roleArenaWin = protocol.GetInt(start, ref start);//竞技场胜场
            int roleAiamondCount = protocol.GetInt(start, ref start);//钻石联赛执教场次
            int roleAiamondWin = protocol.GetInt(start, ref start);//钻石联赛执教胜场
            // This is checked per role, not once. On an empty list only the first role is added
            // without a lookup; the list is then non-empty, so later roles go through the
            // duplicate check.
            if (data.RoleInfoList.Count == 0)//第一次获取球员列表
            {
                Role role = new Role();
                role.roleId = roleID;
                role.roleNumber = roleNumber;
                role.isActivate = isActivate;
                role.isHave = 1;//主页拥有球员
                role.rolePosition = rolePosition;
                role.acquisitionMode = acquisitionMode;
                role.supplementaryInstructions = supplementaryInstructions;
                role.roleCategory = roleCategory;
                role.roleGetTime = roleGetTime;
                role.roleActivateTime = roleActivateTime;
                role.roleEffectiveTime = roleEffectiveTime;
                role.roleClassicCount = roleClassicCount;
                role.roleClassicWin = roleClassicWin;
                role.roleArenaCount = roleArenaCount;
                role.roleArenaWin = roleArenaWin;
                role.roleAiamondCount = roleAiamondCount;
                role.roleAiamondWin = roleAiamondWin;
                data.RoleInfoList.Add(role);
            }
            else//多次获取球员列表 防止发生重复记录
            {
                // n counts entries that already hold this id. Existing entries only get isHave = 1
                // and the new activation state, keeping their other fields and any cached details.
                // A new entry is appended only when n is 0.
                int n = 0;
                foreach (Role info in data.RoleInfoList)
                {
                    if (info.roleId == roleID)//判断集合中是否存在该球员Id
                    {
                        info.isHave = 1;//主页拥有球员
                        info.isActivate = isActivate;//修改激活状态
                        n++;

                    }
                }
                if (n == 0)//集合中不存在该球员
                {
                    Role role = new Role();
                    role.roleId = roleID;
                    role.roleNumber = roleNumber;
                    role.isHave = 1;//主页拥有球员
                    role.isActivate = isActivate;
                    role.rolePosition = rolePosition;
                    role.acquisitionMode = acquisitionMode;
                    role.supplementaryInstructions = supplementaryInstructions;
                    role.roleCategory = roleCategory;
                    role.roleGetTime = roleGetTime;
                    role.roleActivateTime = roleActivateTime;
                    role.roleEffectiveTime = roleEffectiveTime;
                    role.roleClassicCount = roleClassicCount;
                    role.roleClassicWin = roleClassicWin;
                    role.roleArenaCount = roleArenaCount;
                    role.roleArenaWin = roleArenaWin;
                    role.roleAiamondCount = roleAiamondCount;
                    role.roleAiamondWin = roleAiamondWin;
                    data.RoleInfoList.Add(role);
                }
            }
        }
        // The three totals follow the role records and are written to Root.data.MyUser, not to the
        // Data passed to Init.
        int ownClassicCount = protocol.GetInt(start, ref start);
        int ownEliteCount = protocol.GetInt(start, ref start);
        int ownGeniusCount = protocol.GetInt(start, ref start);
        Root.data.MyUser.userOwnClassicNumber = ownClassicCount;
        Root.data.MyUser.userOwnEliteNumber = ownEliteCount;
        Root.data.MyUser.userOwnGeniusNumber = ownGeniusCount;
    }

    /// <summary>
    /// 每日竞技领取回调方法
    /// </summary>
    /// <param name="protoBase"></param>
    public void MRJJ_GetBack(ProtocolBase protoBase)
    {
        // Unlike the other replies, returnCode 0 means success here. -1 means already claimed, and
        // any other value means not claimable.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protocolname = protocol.GetString(start, ref start);//协议名
        int ID = protocol.GetInt(start, ref start);
        int returnCode = protocol.GetInt(start, ref start);

        if (returnCode == 0)//领取成功
        {
            // The amount and the new total are read only in this branch, after the return code.
            int Amount = protocol.GetInt(start, ref start);//获得钻石
            int Masonry = protocol.GetInt(start, ref start);

            // Amount is only shown in the popup; Masonry replaces the local diamond total.
            data.MyUser.Masonry = Masonry;
            MainCanvas mainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
            if (mainCanvas != null)
            {
                mainCanvas.UpdataUserInfo();
            }

            Main.Find("MRJJ/Background/Button").GetComponent<Button>().interactable = false;

            //提示获得钻石
            GameObject msg = Resources.Load<GameObject>("other/Message");
            GameObject Msg = GameObject.Instantiate(msg);
            Msg.transform.SetParent(Main, false);
            // The second SetParent leaves the popup under Main's parent, where the failure popups
            // below are also placed.
            Msg.transform.SetParent(Main.parent, false);
            Msg.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
            Msg.transform.Find("Message/Body/Text").GetComponent<Text>().text = "领取每日竞技奖励成功，获得钻石：" + Amount.ToString();
            var YesBtn = Msg.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                SignFailYesBtn(YesBtn.transform);
            });
            var NoBtn = Msg.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;

            // Same task-list update as the other claims, done only on success.
            GameObject task = GameObject.Find("TaskFromCanvas(Clone)");
            if (task != null)
            {
                task.transform.Find("TaskList/Makes/Content/MRJJ/Info").gameObject.SetActive(false);
                task.transform.Find("TaskList/Makes/Content/MRJJ/Button").GetComponent<Button>().interactable = false;
            }
        }
        else if (returnCode == -1)//已领取
        {
            // Neither failure popup changes the claim button state.
            GameObject msg = Resources.Load<GameObject>("other/Message");
            GameObject Msg = GameObject.Instantiate(msg);
            Msg.transform.SetParent(Main.parent, false);
            Msg.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
            Msg.transform.Find("Message/Body/Text").GetComponent<Text>().text = "领取失败，该奖励已领取！";
            var YesBtn = Msg.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                SignFailYesBtn(YesBtn.transform);
            });
            var NoBtn = Msg.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;
        }
        else//不满足条件
        {
            GameObject msg = Resources.Load<GameObject>("other/Message");
            GameObject Msg = GameObject.Instantiate(msg);
            Msg.transform.SetParent(Main.parent, false);
            Msg.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
            Msg.transform.Find("Message/Body/Text").GetComponent<Text>().text = "领取失败，该奖励暂时不可领取！";
            var YesBtn = Msg.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                SignFailYesBtn(YesBtn.transform);
            });
            var NoBtn = Msg.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;
        }
    }

    /// <summary>
    /// Destroys the first scene object named "Prompt(Clone)", then plays click effect 0 when a Root
    /// object exists.
    /// </summary>
    public void Yes_btn()
    {
        GameObject go = GameObject.Find("Prompt(Clone)");

        Destroy(go);

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);//点击按钮音效
        }
    }
}
