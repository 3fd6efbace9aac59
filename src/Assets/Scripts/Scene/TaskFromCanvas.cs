/*
 * Drives a daily-task panel built on PanelBase. Init stores the shared Data object, and then
 * OnShowing sends three requests to the server and subscribes eight reply handlers, which
 * OnClosing removes again. The reply handlers fill and refresh a fixed set of task buttons plus
 * one generated task row, update player currency, experience and role records, and pop up message
 * boxes whose confirm buttons destroy them. Clicking a row or button sends a claim request, and
 * its reply handler disables the button and marks it as claimed. Init must run before OnShowing,
 * because every request reads data.MyUser.ID.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TaskFromCanvas:PanelBase
{
    /// <summary>
    /// Both buttons route to OnCloseClick, so closing through the background mask behaves exactly
    /// like the close button.
    /// </summary>
    private Button exit, mask;   //关闭面板按钮
    /// <summary>
    /// Root of the instantiated skin, set in OnShowing; task rows are found under it and result
    /// dialogs are parented to it or to its parent.
    /// </summary>
    private Transform Main;
    /// <summary>
    /// Content container of the task list; GetTaskList adds the generated task row here, and
    /// Back_TaskGoods and the explain listeners walk its children.
    /// </summary>
    private Transform TaskList;



    /// <summary>
    /// The ten button fields below are assigned by path in OnShowing, each to the "Button" child of
    /// a fixed row under TaskList/Makes/Content, so the skin prefab must contain all ten rows.
    /// </summary>
    [HideInInspector]
    public Button LJQD;
    [HideInInspector]
    public Button DLJL;
    [HideInInspector]
    public Button MRJJ;
    [HideInInspector]
    public Button MRGL;
    [HideInInspector]
    public Button MRSS;
    [HideInInspector]
    public Button MRZG;
    [HideInInspector]
    public Button MRGM;
    [HideInInspector]
    public Button MRLB;
    [HideInInspector]
    public Button MRQD;
    [HideInInspector]
    public Button MRMVP;

    /// <summary>
    /// Arena match count for today; GetTaskList and GetDailyTasks both overwrite it from their
    /// replies, and GetTaskList compares it against the target of 5 for the MRJJ row.
    /// </summary>
    private int UserCurrentArenaNumber;

    /// <summary>
    /// Placeholder instance that Init replaces with the caller's Data, so the handlers below read
    /// and change the caller's object.
    /// </summary>
    Data data = new Data();
    public TaskFromCanvas() {}
    /// <summary>
    /// Callers must pass a Data as the first argument: an empty args array throws
    /// IndexOutOfRangeException and any other type throws InvalidCastException at the cast below.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);

        skinPath = "TaskFromCanvas";
        layer = PanelLayer.Layer1;
        // Keeping this reference lets currency changes made in Back_Currency and role changes made
        // in InitInfo reach the caller's Data object.
        this.data = (Data)args[0];

    }
    //显示时
    public override void OnShowing()
    {
        // The base call comes first because the lookups below use skin, which these steps expect
        // to be ready once it returns.
        base.OnShowing();

        /// 定位面板物体
        Transform skinTrans = skin.transform;
        Main = skin.transform;
        // Find returns null if the skin has no child with this name, and GetComponent would then
        // throw, so these names must match the prefab.
        exit = skinTrans.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick);
        mask = skinTrans.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);
        //发送获取每日任务请求
        ProtocolBytes protocol6 = new ProtocolBytes();
        // Each request is the message name followed by the user id; the replies are handled by the
        // listeners registered further down.
        protocol6.AddString("CSLogic_GetDailyTasks");
        protocol6.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol6);

        // This path is also the prefix of the ten button paths below, so TaskList is the shared
        // parent of every task row.
        TaskList = Main.Find("TaskList/Makes/Content");
        //发送获取任务列表请求
        ProtocolBytes protocol2 = new ProtocolBytes();
        protocol2.AddString("CSLogic_GetTaksList");
        protocol2.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol2);

        //发送获取球员信息请求
        ProtocolBytes protocol3 = new ProtocolBytes();
        protocol3.AddString("CSLogic_GetSelectRoleStart");
        protocol3.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol3);

        // Assigned on every show; AddBtnOnClick adds listeners to these instances, and GetTaskList
        // later sets their text and interactable state from the server flags.
        LJQD = Main.Find("TaskList/Makes/Content/LJQD/Button").GetComponent<Button>();
        DLJL = Main.Find("TaskList/Makes/Content/DLJL/Button").GetComponent<Button>();
        MRJJ = Main.Find("TaskList/Makes/Content/MRJJ/Button").GetComponent<Button>();
        MRGL = Main.Find("TaskList/Makes/Content/MRGL/Button").GetComponent<Button>();
        MRSS = Main.Find("TaskList/Makes/Content/MRSS/Button").GetComponent<Button>();
        MRZG = Main.Find("TaskList/Makes/Content/MRZG/Button").GetComponent<Button>();
        MRGM = Main.Find("TaskList/Makes/Content/MRGM/Button").GetComponent<Button>();
        MRLB = Main.Find("TaskList/Makes/Content/MRLB/Button").GetComponent<Button>();
        MRQD = Main.Find("TaskList/Makes/Content/MRQD/Button").GetComponent<Button>();
        MRMVP = Main.Find("TaskList/Makes/Content/MRMVP/Button").GetComponent<Button>();

        // Runs after the lookups above because it only wires buttons that are non-null.
        AddBtnOnClick();

        // Each name and handler pair here has a matching DelListener in OnClosing; adding a
        // subscription without its removal would keep this panel receiving messages after it
        // closes.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetTaksList", GetTaskList);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetDailyTasks", GetDailyTasks);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Getcurrency", Back_Currency);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_TakeReward", Back_TaskGoods);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetWeeklyRankAward", GetDayTaskBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UpdateRoleEffeTime", UpdateRoleEffectTime);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UserSports", MRJJ_GetBack);
        // Shows a waiting overlay that GetTaskList hides at the end of its work, so the overlay
        // remains until the task list reply has been handled.
        WaitResponController.GetInstance().LoadWaitResponseCanvas();

    }
    //关闭时
    public override void OnClosing()
    {
        // Removes exactly the eight subscriptions made in OnShowing, using the same names and
        // handlers.
        base.OnClosing();
       NetMgr.srvConn.msgDist.DelListener("SCLogic_GetTaksList", GetTaskList);
       NetMgr.srvConn.msgDist.DelListener("SCLogic_GetDailyTasks", GetDailyTasks);
       NetMgr.srvConn.msgDist.DelListener("SCLogic_Getcurrency", Back_Currency);
       NetMgr.srvConn.msgDist.DelListener("SCLogic_TakeReward", Back_TaskGoods);
       NetMgr.srvConn.msgDist.DelListener("SCLogic_GetWeeklyRankAward", GetDayTaskBack);
       NetMgr.srvConn.msgDist.DelListener("SCLogic_UpdateRoleEffeTime", UpdateRoleEffectTime);
       NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);
       NetMgr.srvConn.msgDist.DelListener("SCLogic_UserSports", MRJJ_GetBack);

    }

    //点击关闭按钮
    public void OnCloseClick()
    {
        // Closes the panel first, then plays effect 0 through the Music component on the "Root"
        // object if that object exists, and then tells the server with CSLogic_isShow and the user
        // id.
        Close();
        GameObject relObj = GameObject.Find("Root");
        if (relObj != null)
        {
            Music rootscript = relObj.GetComponent<Music>();
            rootscript.PlayEffectMusic(0);
        }
        // Sent after Close, so this request still goes out even though the panel's listeners have
        // already been removed.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_isShow");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }






    //收到获取信息
    public void GetTaskList(ProtocolBase protoBase)
    {
        // Sibling index for the generated task row; GetTaskList increments it only after placing a
        // claimable row.
        int i = 2;
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        // Each Get call reads at start and moves start past the value, so the reads below must
        // follow the server's field order exactly; a missing or extra read shifts every later
        // field.
        string protoName = protocol.GetString(start, ref start);

        int id = protocol.GetInt(start, ref start);//账号id


        int isIn = protocol.GetInt(start, ref start);//领取连胜奖

        int secIn = protocol.GetInt(start, ref start);//领取连续登录


        int mrjjIn = protocol.GetInt(start, ref start);//领取竞技领取

        // Stored in the field rather than a local so the arena count survives after this reply has
        // been handled.
        UserCurrentArenaNumber = protocol.GetInt(start, ref start);//竞技场进行次数

        int mrglIn = protocol.GetInt(start, ref start);//灌篮超过5
        int mrssIn = protocol.GetInt(start, ref start);//射手超过11
        int mrzgIn = protocol.GetInt(start, ref start);//助攻大于5
        int mrgmIn = protocol.GetInt(start, ref start);//盖帽大于5
        int mrlbIn = protocol.GetInt(start, ref start);//篮板大于5
        int mrqdIn = protocol.GetInt(start, ref start);//抢断大于5
        int mrmvpIn = protocol.GetInt(start, ref start);//MVP大于2
        int ggl = protocol.GetInt(start, ref start);//灌篮次数
        int sss = protocol.GetInt(start, ref start);//射手次数
        int zgs = protocol.GetInt(start, ref start);//助攻次数
        int gms = protocol.GetInt(start, ref start);//盖帽次数
        int lbs = protocol.GetInt(start, ref start);//篮板次数
        int qds = protocol.GetInt(start, ref start);//抢断次数
        int mvps = protocol.GetInt(start, ref start);//MVP次数



        // Target counts for the stat rows; TaskExplain's texts state the same numbers, so the two
        // places must be changed together.
        int ggl2 = 6; ;//灌篮任务数  
        int sss2 = 15;//射手任务数  
        int zgs2 = 6; ;//助攻任务数  
        int lbs3 = 9; ;//篮板任务数  
        int qds3 = 6; ;//抢断任务数  
        int mvs3 = 6; ;//盖帽任务数  
        int jjs3 = 3; ;//MVP任务数  
        int jjs = 5;//竞技场任务数
        // For the LJQD row a flag of 0 means claimable; any other value shows the claimed label
        // and disables the button.
        if (isIn == 0)
        {
            Main.Find("TaskList/Makes/Content/LJQD/Info").gameObject.SetActive(true);
            LJQD.interactable = true;
            LJQD.transform.Find("Text").GetComponent<Text>().text = "打开领取";
        }
        else
        {
            LJQD.transform.Find("Text").GetComponent<Text>().text = "已领取";
            LJQD.interactable = false;
        }
        // The DLJL row uses the opposite convention from the others: only a value of 2 makes it
        // claimable, and every other value, including 0, shows it as claimed.
        if (secIn == 2)
        {
            Main.Find("TaskList/Makes/Content/DLJL/Info").gameObject.SetActive(true);
            DLJL.interactable = true;
            DLJL.transform.Find("Text").GetComponent<Text>().text = "打开领取";
        }
        else
        {
            DLJL.transform.Find("Text").GetComponent<Text>().text = "已领取";
            DLJL.interactable = false;
        }
        // Rows with a goal check the claim flag first and the progress second: flag 0 with the
        // count at or above the target enables the button, flag 0 below the target shows progress,
        // and any other flag shows the claimed label.
        if (mrjjIn == 0)
        {
            // Example: UserCurrentArenaNumber 3 against jjs 5 shows "3/5" and disables the button,
            // while a count of 5 or more enables claiming.
            if (UserCurrentArenaNumber >= jjs)
            {
                Main.Find("TaskList/Makes/Content/MRJJ/Info").gameObject.SetActive(true);
                MRJJ.interactable = true;
                MRJJ.transform.Find("Text").GetComponent<Text>().text = "打开领取";
            }
            else
            {
                MRJJ.transform.Find("Text").GetComponent<Text>().text = (UserCurrentArenaNumber).ToString() + "/" + (jjs).ToString();
                MRJJ.interactable = false;

            }
        }
        else
        {
            MRJJ.transform.Find("Text").GetComponent<Text>().text = "已领取";
            MRJJ.interactable = false;
        }
        if (mrglIn == 0)
        {
            // Example: ggl 4 against ggl2 6 shows "4/6" and leaves the button disabled, while ggl
            // 6 enables it and wires it to GetDayTask(1).
            if (ggl >= ggl2)
            {
                Main.Find("TaskList/Makes/Content/MRGL/Info").gameObject.SetActive(true);
                MRGL.interactable = true;
                // Listeners are cleared before adding, so repeated task list replies leave only
                // one claim handler; the numbers 1 to 7 passed to GetDayTask are the indices
                // GetDayTaskBack switches on.
                MRGL.onClick.RemoveAllListeners();
                MRGL.onClick.AddListener(() =>
                {
                    GetDayTask(1);
                });
                MRGL.transform.Find("Text").GetComponent<Text>().text = "打开领取";
            }
            else
            {
                MRGL.transform.Find("Text").GetComponent<Text>().text = (ggl).ToString() + "/" + (ggl2).ToString();
                MRGL.interactable = false;
            }
        }
        else
        {
            MRGL.transform.Find("Text").GetComponent<Text>().text = "已领取";
            MRGL.interactable = false;
        }
        if (mrssIn == 0)
        {
            if (sss >= sss2)
            {
                Main.Find("TaskList/Makes/Content/MRSS/Info").gameObject.SetActive(true);
                MRSS.interactable = true;
                MRSS.onClick.RemoveAllListeners();
                MRSS.onClick.AddListener(() =>
                {
                    GetDayTask(2);
                });
                MRSS.transform.Find("Text").GetComponent<Text>().text = "打开领取";
            }
            else
            {
                MRSS.transform.Find("Text").GetComponent<Text>().text = (sss).ToString() + "/" + (sss2).ToString();
                MRSS.interactable = false;
            }
        }
        else
        {
            MRSS.transform.Find("Text").GetComponent<Text>().text = "已领取";
            MRSS.interactable = false;
        }
        if (mrzgIn == 0)
        {
            if (zgs >= zgs2)
            {
                Main.Find("TaskList/Makes/Content/MRZG/Info").gameObject.SetActive(true);
                MRZG.interactable = true;
                MRZG.onClick.RemoveAllListeners();
                MRZG.onClick.AddListener(() =>
                {
                    GetDayTask(3);
                });
                MRZG.transform.Find("Text").GetComponent<Text>().text = "打开领取";
            }
            else
            {
                MRZG.transform.Find("Text").GetComponent<Text>().text = (zgs).ToString() + "/" + (zgs2).ToString();
                MRZG.interactable = false;

            }
        }
        else
        {
            MRZG.transform.Find("Text").GetComponent<Text>().text = "已领取";
            MRZG.interactable = false;
        }
        if (mrgmIn == 0)
        {
            // The MRGM row compares gms with mvs3, which holds 6.
            if (gms >= mvs3)
            {
                Main.Find("TaskList/Makes/Content/MRGM/Info").gameObject.SetActive(true);
                MRGM.interactable = true;
                MRGM.onClick.RemoveAllListeners();
                MRGM.onClick.AddListener(() =>
                {
                    GetDayTask(4);
                });
                MRGM.transform.Find("Text").GetComponent<Text>().text = "打开领取";
            }
            else
            {
                MRGM.transform.Find("Text").GetComponent<Text>().text = (gms).ToString() + "/" + (mvs3).ToString();
                MRGM.interactable = false;
            }
        }
        else
        {
            MRGM.transform.Find("Text").GetComponent<Text>().text = "已领取";
            MRGM.interactable = false;
        }
        if (mrlbIn == 0)
        {
            if (lbs >= lbs3)
            {
                Main.Find("TaskList/Makes/Content/MRLB/Info").gameObject.SetActive(true);
                MRLB.interactable = true;
                MRLB.onClick.RemoveAllListeners();
                MRLB.onClick.AddListener(() =>
                {
                    GetDayTask(5);
                });
                MRLB.transform.Find("Text").GetComponent<Text>().text = "打开领取";
            }
            else
            {
                MRLB.transform.Find("Text").GetComponent<Text>().text = (lbs).ToString() + "/" + (lbs3).ToString();
                MRLB.interactable = false;
            }
        }
        else
        {
            MRLB.transform.Find("Text").GetComponent<Text>().text = "已领取";
            MRLB.interactable = false;
        }
        if (mrqdIn == 0)
        {
            if (qds >= qds3)
            {
                Main.Find("TaskList/Makes/Content/MRQD/Info").gameObject.SetActive(true);
                MRQD.interactable = true;
                MRQD.onClick.RemoveAllListeners();
                MRQD.onClick.AddListener(() =>
                {
                    GetDayTask(6);
                });
                MRQD.transform.Find("Text").GetComponent<Text>().text = "打开领取";
            }
            else
            {
                MRQD.transform.Find("Text").GetComponent<Text>().text = (qds).ToString() + "/" + (qds3).ToString();
                MRQD.interactable = false;
            }
        }
        else
        {
            MRQD.transform.Find("Text").GetComponent<Text>().text = "已领取";
            MRQD.interactable = false;
        }
        if (mrmvpIn == 0)
        {
            // The MRMVP row compares mvps with jjs3, which holds 3.
            if (mvps >= jjs3)
            {
                Main.Find("TaskList/Makes/Content/MRMVP/Info").gameObject.SetActive(true);
                MRMVP.interactable = true;
                MRMVP.onClick.RemoveAllListeners();
                MRMVP.onClick.AddListener(() =>
                {
                    GetDayTask(7);
                });
                MRMVP.transform.Find("Text").GetComponent<Text>().text = "打开领取";
            }
            else
            {
                MRMVP.transform.Find("Text").GetComponent<Text>().text = (mvps).ToString() + "/" + (jjs3).ToString();
                MRMVP.interactable = false;
            }
        }
        else
        {
            MRMVP.transform.Find("Text").GetComponent<Text>().text = "已领取";
            MRMVP.interactable = false;
        }

        //创建任务

        int type = protocol.GetInt(start, ref start);//任务类型
        int taskId = protocol.GetInt(start, ref start);//第几个任务
        int schedule = protocol.GetInt(start, ref start);//进度
        int teskScheduleSum = protocol.GetInt(start, ref start);//完成进度
        int isComplete = protocol.GetInt(start, ref start);//是否完成
        int execution = protocol.GetInt(start, ref start);//是否执行（领取）
        string taskInfo = protocol.GetString(start, ref start);//任务说明


        // The reply ends with one task record; a row is created only when its id is 8 and its
        // execution flag is not 1, so an already executed record adds nothing.
        if (taskId == 8 && execution != 1)
        {
            // Instantiate clones the loaded prefab, and the clone is named "yueka" so TaskExplain
            // can match it by name.
            GameObject Main = Resources.Load<GameObject>("other/TaskLine");
            GameObject Task = Instantiate(Main);
            Task.name = "yueka";
            Task.transform.SetParent(TaskList, false);

            Task.transform.Find("Text").GetComponent<Text>().text = taskInfo;
            Task.transform.Find("TaskID").GetComponent<Text>().text = taskId.ToString();
            Task.transform.Find("TaskType").GetComponent<Text>().text = type.ToString();
            // The hidden TaskID and TaskType texts hold the values that TakeReward parses back out
            // and that Back_TaskGoods uses to find this row again.
            if (isComplete == 0)
            {
                Task.transform.Find("Button").GetComponent<Button>().interactable = false;
                Task.transform.Find("Button/Text").GetComponent<Text>().text = schedule.ToString() + "/" + teskScheduleSum.ToString();
                // An incomplete task keeps a disabled button showing its progress and is placed at
                // sibling index i.
                Task.transform.SetSiblingIndex(i);
            }
            else
            {
                // Execution 0 on a complete task makes the row claimable; its click passes the row
                // itself to TakeReward, which reads the id and type from its texts.
                if (execution == 0)
                {
                    Task.transform.Find("Button").GetComponent<Button>().interactable = true;
                    Task.transform.Find("Button/Text").GetComponent<Text>().text = schedule.ToString() + "/" + teskScheduleSum.ToString();
                    Task.transform.Find("Button").GetComponent<Button>().onClick.RemoveAllListeners();
                    Task.transform.Find("Button").GetComponent<Button>().onClick.AddListener(() =>
                   {
                       TakeReward(Task);
                   });
                    Task.transform.Find("Info").gameObject.SetActive(true);
                    Task.transform.SetSiblingIndex(i);
                    i++;
                }
                else
                {
                    Task.transform.Find("Button").GetComponent<Button>().interactable = false;
                    Task.transform.Find("Button/Text").GetComponent<Text>().text = schedule.ToString() + "/" + teskScheduleSum.ToString();
                    // Any other execution value leaves the row disabled and moves it to the last
                    // position in the list.
                    Task.transform.SetSiblingIndex(TaskList.childCount - 1);
                }
            }
        }
        // Adds an explain handler to the "Text" child of every row, so each child of TaskList must
        // have a "Text" child with a Button; TaskExplain receives the row itself through the
        // text's parent.
        foreach (Transform child in TaskList)
        {
            Button text_btn = child.Find("Text").GetComponent<Button>();
            text_btn.onClick.AddListener(() =>
            {
                TaskExplain(text_btn.transform.parent);
            });
        }
        // Hides the overlay loaded in OnShowing once the whole list has been filled.
        WaitResponController.GetInstance().Hidden();
    }


    //领取奖励按钮
    public void TakeReward(GameObject Task)
    {
        // The id and type come from the row's hidden texts; int.Parse throws if either text is not
        // a valid integer.
        string idStr = Task.transform.Find("TaskID").GetComponent<Text>().text;
        string typeStr = Task.transform.Find("TaskType").GetComponent<Text>().text;
        int Id = int.Parse(idStr);
        int Type = int.Parse(typeStr);

        // Request layout is the name, the user id, the type and then the id; the reply is handled
        // by Back_TaskGoods.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_TakeReward");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(Type);
        protocol.AddInt(Id);
        NetMgr.srvConn.Send(protocol);

        //领取按钮音效
        GameObject relObj = GameObject.Find("Root");
        if (relObj != null)
        {
            Music rootscript = relObj.GetComponent<Music>();
            rootscript.PlayEffectMusic(0);
        }
    }






    /// <summary>
    /// 收到奖励回应
    /// </summary>
    /// <param name="protoBase"></param>
    public void Back_Currency(ProtocolBase protoBase)
    {
        // Handles the currency reply: a type code picks the balance to raise, the main canvas is
        // refreshed, and a reward box is shown.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);

        int id = protocol.GetInt(start, ref start);//账号id


        // Example: result 2 with num 500 adds 500 to Gold and sets the message to the gold text
        // with 500; a result outside 1 to 3 changes nothing and leaves the message empty.
        int result = protocol.GetInt(start, ref start); //1：是钻石，2：是金币，3：是竞技分
        int num = protocol.GetInt(start, ref start);//获得数量


        // The reward box below is shown even when the message stays empty.
        string message = String.Empty;
        if (result == 1)
        { //获得钻石
            data.MyUser.Masonry += num;//钻石增加
            message = "获得钻石" + num.ToString() + "。点击确定继续";
        }
        else if (result == 2)
        { //获得金币
            data.MyUser.Gold += num;//金币增加
            message = "获得金币" + num.ToString() + "。点击确定继续";
        }
        else if (result == 3)
        { //获得竞技分
            data.MyUser.ArenaScore += num;//竞技场分数
            message = "获得竞技分" + num.ToString() + "。点击确定继续";
        }

        // GameObject.Find returns null when no object is named "Canvas", and GetComponent would
        // then throw before the null check.
        MainCanvas panelScript = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (panelScript != null)
        {
            panelScript.UpdataUserInfo();
        }


        GameObject mainObj = Resources.Load<GameObject>("other/Message");
        GameObject ShopMessage = GameObject.Instantiate(mainObj);
        // This dialog is parented to the parent of the panel root, while the other dialogs in this
        // class use Main itself or the object named "Canvas".
        ShopMessage.transform.SetParent(Main.parent, false);

        Text titleText = ShopMessage.transform.Find("Message/Title").GetComponent<Text>();
        Text bgText = ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>();
        titleText.text = "奖  励";
        bgText.text = message;
        // The Yes button passes itself to Back_Yes, which destroys the dialog through the button's
        // grandparent; the No button only has its listeners cleared.
        Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {
            Back_Yes(YesBtn.transform);
        });

        Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();

    }
    /// <summary>
    /// 收到经验回应
    /// </summary>
    /// <param name="protoBase"></param>
    public void Back_LevelExp(ProtocolBase protoBase)
    {
        // Reads the level, current experience, experience needed for the next level and the amount
        // gained, and writes the first three to MyUser.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);

        int id = protocol.GetInt(start, ref start);//账号id


        int level = protocol.GetInt(start, ref start);
        int currentNumber = protocol.GetInt(start, ref start);
        int upNumber = protocol.GetInt(start, ref start);

        int sum = protocol.GetInt(start, ref start);//获得数量


        data.MyUser.Level = level;
        data.MyUser.CurrentExperience = currentNumber;
        data.MyUser.UpGradeExperience = upNumber;
        // The total is computed here as the sum of current and upgrade experience; for example,
        // 120 current and 380 to upgrade gives 500.
        data.MyUser.TotalExperience = currentNumber + upNumber;
        MainCanvas panelScript = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (panelScript != null)
        {
            panelScript.UpdataUserInfo();
        }

        GameObject mainObj = Resources.Load<GameObject>("other/Message");
        GameObject ShopMessage = GameObject.Instantiate(mainObj);
        // The experience dialog is a child of Main, so the dialog goes away if the panel's skin is
        // destroyed.
        ShopMessage.transform.SetParent(Main, false);
        string message = "获得经验值<color=#f00>" + sum.ToString() + "</color>。点击确定继续";

        Text titleText = ShopMessage.transform.Find("Message/Title").GetComponent<Text>();
        Text bgText = ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>();
        titleText.text = "奖  励";
        bgText.text = message;
        Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {

            Back_Yes(YesBtn.transform);
        });

        Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 收到奖励提示框确定回应
    /// </summary>
    /// <param name="Btn"></param>
    public void Back_Yes(Transform Btn)
    {
        // The Yes button sits at Message/Yes inside the prefab, so parent.parent is the
        // instantiated dialog root and the whole box is destroyed.
        Destroy(Btn.parent.parent.gameObject);//删除消息窗口


        //点击按钮音效
        GameObject relObj = GameObject.Find("Root");
        if (relObj != null)
        {
            Music rootscript = relObj.GetComponent<Music>();
            rootscript.PlayEffectMusic(0);
        }


    }
    /// <summary>
    /// 收到领取任务奖励回应
    /// </summary>
    public void Back_TaskGoods(ProtocolBase protoBase)
    {
        // Handles the reply to TakeReward: on success it finds the matching generated row and
        // retires it, then always shows a message box.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);

        int id = protocol.GetInt(start, ref start);//账号id


        int result = protocol.GetInt(start, ref start);
        int Type = protocol.GetInt(start, ref start);
        int taskid = protocol.GetInt(start, ref start);


        string tips = String.Empty;
        // Result 1 is success; any other value only sets the failure tip.
        if (result == 1)
        { //领取成功
            foreach (Transform child in TaskList)
            {
                string idStr = child.transform.Find("TaskID").GetComponent<Text>().text;
                string typeStr = child.transform.Find("TaskType").GetComponent<Text>().text;
                // Rows whose hidden id or type text is empty are skipped, since int.Parse would
                // throw on an empty string.
                if (idStr.Length > 0 && typeStr.Length > 0)
                {
                    int Id = int.Parse(idStr);
                    int type = int.Parse(typeStr);
                    if (Type == type)
                    {
                        if (taskid == Id)
                        {

                            tips = "领取成功，单击确定继续！";

                            child.Find("Button").GetComponent<Button>().interactable = false;
                            child.Find("Info").gameObject.SetActive(false);
                            // Rows are matched on both type and id; the matched row is disabled,
                            // loses its highlight and moves to the end of the list, and the loop
                            // stops after the first match.
                            child.SetSiblingIndex(TaskList.childCount - 1);
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            tips = "领取失败，单击确定继续！";
        }


        GameObject mainObj = Resources.Load<GameObject>("other/Message");
        GameObject ShopMessage = GameObject.Instantiate(mainObj);
        ShopMessage.transform.SetParent(Main, false);

        Text titleText = ShopMessage.transform.Find("Message/Title").GetComponent<Text>();
        Text bgText = ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>();
        titleText.text = "消  息";
        bgText.text = tips;
        Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {

            Back_Yes(YesBtn.transform);
        });

        Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        // A successful claim for task id 8 replaces the text with a role reveal: the body is
        // cleared, both reward views are enabled, the same sprite is set in both, and effect 24 is
        // played.
        if (taskid == 8 && result == 1)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = string.Empty;
            // Resources.Load returns null when nothing exists at this path, in which case both
            // images get no sprite.
            Sprite Role = Resources.Load<Sprite>("Player/Player/18");
            ShopMessage.transform.Find("GetRole").gameObject.SetActive(true);
            ShopMessage.transform.Find("GetAwardRole").gameObject.SetActive(true);
            ShopMessage.transform.Find("GetRole/RoleCard/role").GetComponent<Image>().sprite = Role;
            ShopMessage.transform.Find("GetAwardRole/RoleImg").GetComponent<Image>().sprite = Role;
            ShopMessage.transform.Find("GetAwardRole/RoleImg/Text").GetComponent<Text>().text = "获得球员！\nUFO";
            ShopMessage.transform.Find("GetRole/Text").GetComponent<Text>().text = "获得球员！\nUFO";
            // Clicking the mask calls Yesbtn with RoleCard, which destroys RoleCard's parent,
            // GetRole, and leaves the rest of the message box in place.
            ShopMessage.transform.Find("GetRole/Mask").GetComponent<Button>().onClick.AddListener(() =>
            {
                Yesbtn(ShopMessage.transform.Find("GetRole/RoleCard"));
            });
            GameObject relObj = GameObject.Find("Root");
            if (relObj != null)
            {
                Music rootscript = relObj.GetComponent<Music>();
                rootscript.PlayEffectMusic(24);
            }
        }
    }
    /// <summary>
    /// 每日任务按钮单机处理
    /// </summary>
    /// <param name="val"></param>
    public void BackDayTask(int val)
    {
        // Values 1 to 3 open DailyTasksCanvas with the shared data and the same value; any other
        // value does nothing.
        if (val == 1)
        {
            PanelMgr.instance.OpenPanel<DailyTasksCanvas>("DailyTasksCanvas", new object[] { data, 1 });
        }
        else if (val == 2)
        {
            PanelMgr.instance.OpenPanel<DailyTasksCanvas>("DailyTasksCanvas", new object[] { data, 2 });
        }
        else if (val == 3)
        {
            PanelMgr.instance.OpenPanel<DailyTasksCanvas>("DailyTasksCanvas", new object[] { data, 3 });
        }
    }
    /// <summary>
    /// 添加功能
    /// </summary>
    public void AddBtnOnClick()
    {
        // Each button is wired only if it was found; interactable is set to true here, but
        // GetTaskList later sets it again from the server flags.
        if (LJQD != null)
        {
            LJQD.interactable = true;
            // The LJQD and DLJL clicks open DailyTasksCanvas with modes 1 and 2, while the MRJJ
            // click sends the arena claim request through Sports_Onclick.
            LJQD.onClick.AddListener(() =>
            {
                BackDayTask(1);
            });
        }
        if (DLJL != null)
        {
            DLJL.interactable = true;
            DLJL.onClick.AddListener(() =>
            {
                BackDayTask(2);
            });
        }
        if (MRJJ != null)
        {
            MRJJ.interactable = true;
            MRJJ.onClick.AddListener(Sports_Onclick);
        }
    }
    /// <summary>
    /// 任务解释
    /// </summary>
    /// <param name="father"></param>
    public void TaskExplain(Transform father)
    {

        // The row name picks the text, so the row objects must keep these exact names, including
        // "yueka" for the generated row.
        string txt = father.name;

        string name = string.Empty;

        // A name that matches no case leaves the text empty, and no prompt is shown.
        switch (txt)
        {
            case "LJQD":
                name = "每天签到获得相应的奖励。";
                break;
            case "DLJL":
                name = "每天登陆即可获得1000金币，100钻石。";
                break;
            case "MRJJ":
                name = "每天完成竞技场比赛5场或以上即可获得奖励";
                break;
            case "MRGL":
                name = "每天完成灌篮次数6次或以上即可获得奖励。";
                break;
            case "MRSS":
                name = "每天得分15分或以上即可获得奖励。";
                break;
            case "MRZG":
                name = "每天完成助攻次数6次或以上即可获得奖励。";
                break;
            case "MRGM":
                name = "每天完成封盖次数6次或以上即可获得奖励。";
                break;
            case "MRLB":
                name = "每天完成篮板次数9次或以上即可获得奖励。";
                break;
            case "MRQD":
                name = "每天完成抢断次数6次或以上即可获得奖励。";
                break;
            case "MRMVP":
                name = "每天获得MVP次数3次或以上即可获得奖励。";
                break;
            case "yueka":
                name = "购买一张月卡，赠送球员UFO永久使用权。";
                break;
        }

        // The prompt is parented to the object named "Canvas" rather than to this panel, so it
        // does not depend on the task panel's skin.
        if (!string.IsNullOrEmpty(name))
        {
            GameObject mainObj = Resources.Load<GameObject>("other/Prompt");
            GameObject ShopMessage = GameObject.Instantiate(mainObj);
            // GameObject.Find returns null if nothing is named "Canvas", and reading its transform
            // would then throw.
            ShopMessage.transform.SetParent(GameObject.Find("Canvas").transform, false);

            ShopMessage.transform.Find("Text").GetComponent<Text>().text = name;
            Button YesBtn = ShopMessage.transform.Find("Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                Yesbtn(YesBtn.transform);
            });
        }
    }
    /// <summary>
    /// 退出提示
    /// </summary>
    /// <param name="Btn"></param>
    public void Yesbtn(Transform Btn)
    {
        // Destroys only the direct parent of the given transform, which for the prompt is its root
        // because Yes is a direct child; callers must pass a transform whose parent is the object
        // to remove.
        Destroy(Btn.parent.gameObject);//删除消息窗口
        //点击按钮音效
        GameObject relObj = GameObject.Find("Root");
        if (relObj != null)
        {
            Music rootscript = relObj.GetComponent<Music>();
            rootscript.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 每日任务请求
    /// </summary>
    /// <param name="type"></param>
    public void GetDayTask(int type)
    {

        // Sends the stat-task index 1 to 7 chosen in GetTaskList; GetDayTaskBack reads the same
        // index back as Streak.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetWeeklyRankAward");
        // The user id is taken from Root.data here, while the other requests in this class read it
        // from the data field set in Init.
        protocol.AddInt(Root.data.MyUser.ID);
        protocol.AddInt(type);
        NetMgr.srvConn.Send(protocol);
    }
    /// <summary>  
    /// 领取每日任务回应
    /// </summary>  
    public void GetDayTaskBack(ProtocolBase protoBase)
    {


        // Reads the result, the task index and four more ints; a result of 0 marks success.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);

        int id = protocol.GetInt(start, ref start);//账号id
        


        int result = protocol.GetInt(start, ref start);//成功与否
        int Streak = protocol.GetInt(start, ref start);//第几个
        int dlsStreak = protocol.GetInt(start, ref start);
        int jbStreak = protocol.GetInt(start, ref start);
        int zsStreak = protocol.GetInt(start, ref start);
        int jfStreak = protocol.GetInt(start, ref start);

        string relMsg = string.Empty;
        // On success the index picks the row to disable and label as claimed: 1 is MRGL, 2 MRSS, 3
        // MRZG, 4 MRGM, 5 MRLB, 6 MRQD and 7 MRMVP.
        if (result == 0)
        {
            switch (Streak)
            {
                case 1:
                    relMsg = "每日灌篮任务奖励领取成功。";
                    MRGL.interactable = false;
                    MRGL.transform.Find("Text").GetComponent<Text>().text = "已领取";
                    break;
                case 2:
                    relMsg = "每日射手任务奖励领取成功。";
                    MRSS.interactable = false;
                    MRSS.transform.Find("Text").GetComponent<Text>().text = "已领取";
                    break;
                case 3:
                    relMsg = "每日助攻任务奖励领取成功。";
                    MRZG.interactable = false;
                    MRZG.transform.Find("Text").GetComponent<Text>().text = "已领取";
                    break;
                case 4:
                    relMsg = "每日盖帽任务奖励领取成功。";
                    MRGM.interactable = false;
                    MRGM.transform.Find("Text").GetComponent<Text>().text = "已领取";
                    break;
                case 5:
                    relMsg = "每日篮板任务奖励领取成功。";
                    MRLB.interactable = false;
                    MRLB.transform.Find("Text").GetComponent<Text>().text = "已领取";
                    break;
                case 6:
                    relMsg = "每日抢断任务奖励领取成功。";
                    MRQD.interactable = false;
                    MRQD.transform.Find("Text").GetComponent<Text>().text = "已领取";
                    break;
                case 7:
                    relMsg = "每日MVP任务奖励领取成功。";
                    MRMVP.interactable = false;
                    MRMVP.transform.Find("Text").GetComponent<Text>().text = "已领取";
                    break;
            }

        }

        // The message box is shown in every case, with an empty body when the result is not 0 or
        // the index is outside 1 to 7.
        GameObject Message = Resources.Load<GameObject>("other/Message");
        GameObject Messages = GameObject.Instantiate(Message);
        Messages.transform.SetParent(GameObject.Find("Canvas").transform, false);
        Messages.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        Messages.transform.Find("Message/Body/Text").GetComponent<Text>().text = relMsg;
        Button YesBtn = Messages.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {
            Back_Yes(YesBtn.transform);
        });
    }
    /// <summary>
    /// 收到月卡返回
    /// </summary>
    /// <param name="protoBase"></param>
    public void UpdateRoleEffectTime(ProtocolBase protoBase)
    {

        // Updates the get time and effective time of every role in Root.data.RoleInfoList with the
        // received id; if no role matches, nothing changes.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);

        int id = protocol.GetInt(start, ref start);//账号id

        int roleId = protocol.GetInt(start, ref start);
        string roleGetTime = protocol.GetString(start, ref start);
        string roleEffectiveTime = protocol.GetString(start, ref start);

        // The loop does not stop at the first match, so duplicate ids in the list all receive the
        // same times.
        foreach (Role role in Root.data.RoleInfoList)
        {
            if (role.roleId == roleId)
            {
                role.roleGetTime = roleGetTime;
                role.roleEffectiveTime = roleEffectiveTime;
            }
        }
    }
    /// <summary>
    /// 加载球衣
    /// </summary>
    public void InitInfo(ProtocolBase protoBase)
    {

        // Merges the received role records into data.RoleInfoList and then stores three
        // owned-count totals on Root.data.MyUser.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);

        int id = protocol.GetInt(start, ref start);//账号id
        
        // Counts sets how many fixed-layout records follow; every field of a record must be read
        // even when a record only updates an existing role, so the cursor stays aligned.
        int Counts = protocol.GetInt(start, ref start);

        for (int i = 0; i < Counts; i++)
        {
            int roleId = protocol.GetInt(start, ref start);
            int roleNumber = protocol.GetInt(start, ref start);
            int isActivate = protocol.GetInt(start, ref start);
            string rolePosition = protocol.GetString(start, ref start);
            string acquisitionMode = protocol.GetString(start, ref start);
            string supplementaryInstructions = protocol.GetString(start, ref start);//获取的说明（用于白球衣说明）
            int roleCategory = protocol.GetInt(start, ref start);//种类（白金钻 一般）
            string roleGetTime = protocol.GetString(start, ref start);//获取时间
            string roleActivateTime = protocol.GetString(start, ref start);//激活时间
            string roleEffectiveTime = protocol.GetString(start, ref start);//有效时间
            int roleClassicCount = protocol.GetInt(start, ref start);//经典球衣战场进入次数
            int roleClassicWin = protocol.GetInt(start, ref start);//经典球衣战场胜利次数
            int roleArenaCount = protocol.GetInt(start, ref start);//球场进入次数
            int roleArenaWin = protocol.GetInt(start, ref start);//球场胜利次数
            int roleAiamondCount = protocol.GetInt(start, ref start);//钻石赛进入次数
            int roleAiamondWin = protocol.GetInt(start, ref start);//钻石赛胜利次数

            // When the list is empty the record is appended whole with isHave set to 1; after that
            // first append the list is no longer empty, so the rest of the records go through the
            // merge branch.
            if (data.RoleInfoList.Count == 0)
            {
                Role roleNew = new Role();
                roleNew.roleId = roleId; 
                roleNew.roleNumber = roleNumber;
                roleNew.isActivate = isActivate;
                roleNew.isHave = 1;
                roleNew.rolePosition = rolePosition;
                roleNew.acquisitionMode = acquisitionMode;
                roleNew.supplementaryInstructions = supplementaryInstructions;
                roleNew.roleCategory = roleCategory;
                roleNew.roleGetTime = roleGetTime;
                roleNew.roleActivateTime = roleActivateTime;
                roleNew.roleEffectiveTime = roleEffectiveTime;
                roleNew.roleClassicCount = roleClassicCount;
                roleNew.roleClassicWin = roleClassicWin;
                roleNew.roleArenaCount = roleArenaCount;
                roleNew.roleArenaWin = roleArenaWin;
                roleNew.roleAiamondCount = roleAiamondCount;
                roleNew.roleAiamondWin = roleAiamondWin;
                data.RoleInfoList.Add(roleNew);
            }
            else
            {
                // _index counts the roles with this id; matches only get isHave set to 1 and their
                // isActivate refreshed, and their other fields are kept.
                int _index = 0;
                foreach (Role role in data.RoleInfoList)
                {
                    if (role.roleId == roleId)
                    {
                        role.isHave = 1;
                        role.isActivate = isActivate;
                        _index++;
                    }
                }
                // Example: with roles 3 and 5 already stored, a record for role 5 updates that
                // entry, while a record for role 7 finds no match and is appended with all its
                // fields.
                if (_index == 0)
                {
                    Role roleNew = new Role();
                    roleNew.roleId = roleId;
                    roleNew.roleNumber = roleNumber;
                    roleNew.isHave = 1;
                    roleNew.isActivate = isActivate;
                    roleNew.rolePosition = rolePosition;
                    roleNew.acquisitionMode = acquisitionMode;
                    roleNew.supplementaryInstructions = supplementaryInstructions;
                    roleNew.roleCategory = roleCategory;
                    roleNew.roleGetTime = roleGetTime;
                    roleNew.roleActivateTime = roleActivateTime;
                    roleNew.roleEffectiveTime = roleEffectiveTime;
                    roleNew.roleClassicCount = roleClassicCount;
                    roleNew.roleClassicWin = roleClassicWin;
                    roleNew.roleArenaCount = roleArenaCount;
                    roleNew.roleArenaWin = roleArenaWin;
                    roleNew.roleAiamondCount = roleAiamondCount;
                    roleNew.roleAiamondWin = roleAiamondWin;
                    data.RoleInfoList.Add(roleNew);
                }
            }
        }
        // These three totals follow the last record, so they are only read correctly when Counts
        // matches the number of records actually sent.
        int ClassicNumber = protocol.GetInt(start, ref start);
        int EliteNumber = protocol.GetInt(start, ref start);
        int GeniusNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.userOwnClassicNumber = ClassicNumber;
        Root.data.MyUser.userOwnEliteNumber = EliteNumber;
        Root.data.MyUser.userOwnGeniusNumber = GeniusNumber;


    }
    /// <summary>
    /// 收到获取任务返回请求
    /// </summary>
    /// <param name="protoBase"></param>
    public void GetDailyTasks(ProtocolBase protoBase)
    {
        // Reads the claim flags into locals, and only the final arena count is kept, in
        // UserCurrentArenaNumber.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int id = protocol.GetInt(start, ref start);//账号id

        int LJQD = protocol.GetInt(start, ref start);

        int LXDL = protocol.GetInt(start, ref start);

        int JJC = protocol.GetInt(start, ref start);

        int GL = protocol.GetInt(start, ref start);

        int SS = protocol.GetInt(start, ref start);

        int ZG = protocol.GetInt(start, ref start);

        int GM = protocol.GetInt(start, ref start);

        int LB = protocol.GetInt(start, ref start);

        // This overwrites the value GetTaskList stored, so the arena count from whichever reply
        // arrives last wins.
        UserCurrentArenaNumber = protocol.GetInt(start, ref start);

    }

    /// <summary>
    /// 每日任务竞技
    /// </summary>
    public void Sports_Onclick()
    {

        // The request carries only the user id; the reply is handled by MRJJ_GetBack.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_UserSports");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }

    /// <summary>
    /// 每日任务竞技领取回应
    /// </summary>
    public void MRJJ_GetBack(ProtocolBase protoBase)
    {
        // Handles the arena claim reply: 0 marks the MRJJ row as claimed, -1 reports it as already
        // claimed, and any other value reports it as not yet claimable.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);

        int id = protocol.GetInt(start, ref start);//账号id
        
        int reslut = protocol.GetInt(start, ref start);//成功与否
        // On success the row is updated both through the object named "TaskFromCanvas(Clone)",
        // when found, and through the MRJJ field.
        if (reslut == 0)
        {
            // Find returns null when no active object has this name, and in that case only the
            // field updates below take effect.
            GameObject TaskFromCanvasObj = GameObject.Find("TaskFromCanvas(Clone)");
            if (TaskFromCanvasObj != null)
            {
                TaskFromCanvasObj.transform.Find("TaskList/Makes/Content/MRJJ/Info").gameObject.SetActive(false);
                TaskFromCanvasObj.transform.Find("TaskList/Makes/Content/MRJJ/Button").GetComponent<Button>().interactable = false;
            }
            MRJJ.interactable = false;
            MRJJ.transform.Find("Text").GetComponent<Text>().text = "已领取";
        }
        else if (reslut == -1)
        {
            // The failure boxes disable their No button, so only Yes, through SignFailYesBtn, can
            // close them.
            GameObject Message = Resources.Load<GameObject>("other/Message");
            GameObject Messages = GameObject.Instantiate(Message);
            Messages.transform.SetParent(Main.parent, false);
            Messages.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
            Messages.transform.Find("Message/Body/Text").GetComponent<Text>().text = "领取失败，该奖励已领取！";
            Button YesBtn = Messages.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                SignFailYesBtn(YesBtn.transform);
            });

            Button NoBtn = Messages.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;
        }
        else
        {

            // Same box as the -1 case except for the body text.
            GameObject Message = Resources.Load<GameObject>("other/Message");
            GameObject Messages = GameObject.Instantiate(Message);
            Messages.transform.SetParent(Main.parent, false);
            Messages.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
            Messages.transform.Find("Message/Body/Text").GetComponent<Text>().text = "领取失败，该奖励暂时不可领取！";
            Button YesBtn = Messages.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                SignFailYesBtn(YesBtn.transform);
            });

            Button NoBtn = Messages.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;
        }


    }
    /// <summary>
    /// 签到失败窗口
    /// </summary>
    /// <param name="Btn"></param>
    public void SignFailYesBtn(Transform Btn)
    {
        // Yes sits at Message/Yes, so parent.parent is the dialog root and the whole box is
        // destroyed, and no sound is played.
        Destroy(Btn.parent.parent.gameObject);//删除消息窗口
    }

}
