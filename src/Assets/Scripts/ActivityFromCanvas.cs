/*
 * Shows an activity panel. On showing, it loads prop and head sprites, asks the server for
 * activity info, and registers three reply handlers; OnClosing removes those handlers again.
 * GetActiviyuInfoBack parses the reply, fills in reward counts, the task list, dates and progress,
 * and wires the Receive button to SnedReceive with the activity ID. ReceiveActivityPropBack
 * applies a granted claim to the user and the goods list and shows a prompt. Back_LevelExp stores
 * the new level and experience, builds a reward popup and starts the UpLevel coroutine to animate
 * the experience bar. Init must run first, because the requests use the user ID from the Data
 * passed in args.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ActivityFromCanvas : PanelBase
{
    Transform Main;
    Button exit;
    Button mask;
    Button Receive;
    /// <summary>
    /// Replaced in Init by the Data passed as the first argument; the reward and level handlers
    /// write to its user fields and goods list.
    /// </summary>
    Data data = new Data();
    List<Sprite> PropList = new List<Sprite>();
    /// <summary>
    /// Head sprites from AddData, indexed from zero, so resource file n sits at index n-1.
    /// </summary>
    List<Sprite> UserHeadImg = new List<Sprite>();
    /// <summary>
    /// Expects args[0] to be the Data for this panel; a missing argument throws, and an argument of
    /// another type fails the cast.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args); ;
        skinPath = "ActivityFromCanvas";
        layer = PanelLayer.Layer1;
        data = (Data)args[0]; //赋值
    }

    public override void OnShowing()
    {
        base.OnShowing();
        Main = skin.transform;

        exit = Main.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick); //关闭

        mask = skin.transform.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick); //关闭

        // No click handler is attached here; GetActiviyuInfoBack attaches one once the activity ID
        // is known.
        this.Receive = Main.Find("Activity").Find("Receive").GetComponent<Button>();

        // AddData appends rather than replaces, so the lists grow by 6 and 36 entries on each
        // showing; the fixed index used in Back_LevelExp still hits the first batch.
        this.AddData();

        // Request body is the protocol name followed by the user ID; the answer arrives as
        // SCLogic_GetActiviyuInfo.
        ProtocolBytes Protocol = new ProtocolBytes();
        Protocol.AddString("CSLogic_GetActiviyuInfo");
        Protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(Protocol);

        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetActiviyuInfo", GetActiviyuInfoBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_ReceiveActivityProp", ReceiveActivityPropBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Upgrade", Back_LevelExp);
    }

    public override void OnClosing()
    {
        base.OnClosing();
        // Each handler is removed with the same delegate it was added with, so a closed panel
        // stops reacting to these three messages.
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetActiviyuInfo", GetActiviyuInfoBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_ReceiveActivityProp", ReceiveActivityPropBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Upgrade", Back_LevelExp);
    }

    /// <summary>
    /// Loads sprites by numeric resource name, Image/Activity/1 to 6 and Player/UserPng/1 to 36;
    /// Resources.Load gives null for a missing asset, and that null is still added, so list
    /// positions stay aligned with the file numbers.
    /// </summary>
    public void AddData()
    {
        //赋值道具图标
        for (int i = 1; i < 7; i++)
        {
            string Path = string.Format("Image/Activity/{0}", i);
            Sprite goods = Resources.Load<Sprite>(Path);
            PropList.Add(goods);
        }
        //赋值用户头像
        for (int i = 1; i < 37; i++)
        {
            string Path = string.Format("Player/UserPng/{0}", i);
            Sprite goods = Resources.Load<Sprite>(Path);
            UserHeadImg.Add(goods);
        }
    }

    //关闭按钮
    public void OnCloseClick()
    {
        this.Close();
    }

    /// <summary>
    /// Reads the reply field by field; each Get call reads at start and advances it through ref, so
    /// the read order must match the server's write order exactly or every later field shifts.
    /// </summary>
    private void GetActiviyuInfoBack(ProtocolBase protoBase)
    {
        // Giftstr collects descriptions and task lines, Rcevicepropcnt sums required task counts
        // and ReceiveVal sums completed counts, all across every activity in the reply.
        string Giftstr = string.Empty;
        int ReceiveVal = 0;
        int Rcevicepropcnt = 0;
        int HasReceive = 0;
        int start = 0;

        ProtocolBytes proto = (ProtocolBytes)protoBase;
        //解析协议
        string protoName = proto.GetString(start, ref start);         //获取协议名
        // Result is read only to move start past it; this handler does not branch on it.
        int Result = proto.GetInt(start, ref start);       //获取协议ID 
        int Count = proto.GetInt(start, ref start);

        // A count of zero or less means no activity is running, and a notice popup is shown
        // instead.
        if (Count > 0)
        {
            for (int index = 0; index < Count; index++)
            {
                int ActivityID = proto.GetInt(start, ref start);
                string title = proto.GetString(start, ref start);
                string Describe = proto.GetString(start, ref start);
                // Descriptions from several activities are joined with no separator.
                Giftstr = Giftstr + Describe;
                long Starttime = proto.GetLong(start, ref start);
                long EndTime = proto.GetLong(start, ref start);

                // Gold is read but has no label; Goods1 to Goods6 show Masonry through drink, in
                // that order.
                int Gold = proto.GetInt(start, ref start);
                int Masonry = proto.GetInt(start, ref start);
                int Sweep = proto.GetInt(start, ref start);
                int prestige = proto.GetInt(start, ref start);
                int horn = proto.GetInt(start, ref start);
                int movedown = proto.GetInt(start, ref start);
                int drink = proto.GetInt(start, ref start);
                // A value of 1 means the reward was already claimed; this is checked below to lock
                // Receive.
                HasReceive = proto.GetInt(start, ref start);
                // These labels are overwritten for each activity, so with several activities the
                // last one's values remain.
                this.Main.Find("Activity/Goods1/Text").GetComponent<Text>().text = "x" + Masonry.ToString();
                this.Main.Find("Activity/Goods2/Text").GetComponent<Text>().text = "x" + Sweep.ToString();
                this.Main.Find("Activity/Goods3/Text").GetComponent<Text>().text = "x" + prestige.ToString();
                this.Main.Find("Activity/Goods4/Text").GetComponent<Text>().text = "x" + horn.ToString();
                this.Main.Find("Activity/Goods5/Text").GetComponent<Text>().text = "x" + movedown.ToString();
                this.Main.Find("Activity/Goods6/Text").GetComponent<Text>().text = "x" + drink.ToString();
                // Each task record holds mark, required count, completed count, image, param and
                // description, read in that order.
                int tasks = proto.GetInt(start, ref start); //任务数
                for (int i = 0; i < tasks; i++)
                {
                    int task_mark = proto.GetInt(start, ref start);
                    int task_tatalnum = proto.GetInt(start, ref start);//需要完成的数量
                    Rcevicepropcnt += task_tatalnum;
                    int hasnum = proto.GetInt(start, ref start); // 已经完成的数量
                    ReceiveVal += hasnum;
                    int task_img = proto.GetInt(start, ref start);//图像
                    int task_param = proto.GetInt(start, ref start);
                    string task_describe = proto.GetString(start, ref start);//描述
                    // Builds lines like "1.description（5/3）", with the required count first and
                    // the completed count second.
                    Giftstr = Giftstr + "\n" + (i + 1).ToString() + "." + task_describe + "（" + task_tatalnum.ToString() + "/" + hasnum.ToString() + "）";
                }



                this.Main.Find("Title").GetComponent<Text>().text = title;
                string mTime = "开始时间：";
                // Times are Unix seconds: the epoch is moved into local time and the seconds are
                // then added, so for example 86400 shows the day after the epoch date; only the
                // date part is displayed.
                DateTime staDt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                DateTime StartDateTime = staDt.AddSeconds(Starttime);
                DateTime EndDateTime = staDt.AddSeconds(EndTime);
                mTime += StartDateTime.ToString("yyyy-MM-dd") + " 结束时间：";
                mTime += EndDateTime.ToString("yyyy-MM-dd");
                this.Main.Find("Time").GetComponent<Text>().text = mTime;
                this.Main.Find("Activity/Content/Mask/Text").GetComponent<Text>().text = Giftstr;
                // Progress shows required over completed; for example, tasks needing 10 with 4
                // done show "10/4".
                this.Main.Find("Activity/Receive/Text").GetComponent<Text>().text = Rcevicepropcnt.ToString() + "/" + ReceiveVal.ToString();

                // Receive is enabled only when the reward is unclaimed and the completed count
                // equals the required count; an unclaimed 10/10 enables it, while 10/4 or a
                // claimed reward disables it.
                if (HasReceive == 1)
                {
                    this.Receive.interactable = false;
                }
                else
                {
                    this.Receive.interactable = true;
                    if (ReceiveVal != Rcevicepropcnt)
                    {
                        this.Receive.interactable = false;
                    }
                }

                // Clearing first keeps a single click handler per reply; the lambda captures this
                // activity's ID, so with several activities the last one is claimed.
                this.Receive.onClick.RemoveAllListeners();
                this.Receive.onClick.AddListener(() =>
                {
                    SnedReceive(ActivityID);
                });
            }
        }
        else
        {
            GameObject Message = Resources.Load<GameObject>("other/Message");
            GameObject ShopMessage = GameObject.Instantiate(Message);
            // The notice is parented inside the panel skin; its No button is disabled, so only Yes
            // dismisses it.
            ShopMessage.transform.SetParent(Main, false);

            ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "当前未开启活动！";

            Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                YesOnclick(ShopMessage.transform);
            });

            Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }

    }

    /// <summary>
    /// Removes the notice popup, closes the whole panel, then plays sound effect 0 if a Root object
    /// is present.
    /// </summary>
    public void YesOnclick(Transform obj)
    {
        GameObject.Destroy(obj.gameObject);
        this.Close();

        //测试音效
        GameObject roots = GameObject.Find("Root");
        if (roots != null)
        {
            Music Obj = roots.GetComponent<Music>();
            Obj.PlayEffectMusic(0);//点击音效
        }
    }

    /// <summary>
    /// Claim request with the protocol name, user ID and activity ID; the answer arrives as
    /// SCLogic_ReceiveActivityProp.
    /// </summary>
    public void SnedReceive(int ActivityID)
    {
        ProtocolBytes Protocol = new ProtocolBytes();
        Protocol.AddString("CSLogic_ReceiveActivityProp");
        Protocol.AddInt(data.MyUser.ID);
        Protocol.AddInt(ActivityID);

        NetMgr.srvConn.Send(Protocol);
    }

    /// <summary>
    /// Result 0 is followed by seven reward ints and applies them; -1 and -2 only show a prompt;
    /// any other result does nothing.
    /// </summary>
    public void ReceiveActivityPropBack(ProtocolBase protoBase)
    {
        int start = 0;

        ProtocolBytes proto = (ProtocolBytes)protoBase;
        //解析协议
        string protoName = proto.GetString(start, ref start);         //获取协议名
        int Result = proto.GetInt(start, ref start);       //获取协议ID 

        if (Result == 0)
        {
            string Text = "领取成功获得：";
            int Gold = proto.GetInt(start, ref start);
            int Masonry = proto.GetInt(start, ref start);
            int SweepCoupon = proto.GetInt(start, ref start);
            int Prestige = proto.GetInt(start, ref start);
            int Horn = proto.GetInt(start, ref start);
            int PlayrunNumber = proto.GetInt(start, ref start);
            int RestCard = proto.GetInt(start, ref start);

            // Only positive amounts are added to the text; for example, Gold 100 and Horn 2 give
            // "…金币：100 喇叭：2".
            if (Gold > 0)
            {
                Text = Text + "金币：" + Gold.ToString();
            }
            if (Masonry > 0)
            {
                Text = Text + " 钻石：" + Masonry.ToString();
            }
            if (SweepCoupon > 0)
            {
                Text = Text + " 扫荡券：" + SweepCoupon.ToString();
            }
            if (Prestige > 0)
            {
                Text = Text + " 该名符：" + Prestige.ToString();
            }
            if (Horn > 0)
            {
                Text = Text + " 喇叭：" + Horn.ToString();
            }
            if (PlayrunNumber > 0)
            {
                Text = Text + " 运动饮料：" + PlayrunNumber.ToString();
            }

            // Only Gold and Masonry are stored on the user; the other rewards go to the goods list
            // below, and the main canvas is asked to refresh its user display.
            data.MyUser.Gold = data.MyUser.Gold + Gold;
            data.MyUser.Masonry = data.MyUser.Masonry + Masonry;
            MainCanvas mainpj = GameObject.Find("Canvas").GetComponent<MainCanvas>();
            if (mainpj != null)
            {
                mainpj.UpdataUserInfo();
            }

            // Each counter records whether an entry with that name exists; a matching entry has
            // the reward amount added to its number.
            int count = 0;
            int count1 = 0;
            int count2 = 0;
            int count3 = 0;
            foreach (Goods good in data.goods)
            {
                if (good.GoodsName == "扫荡券")
                {
                    count++;
                    good.GoodsNumber = good.GoodsNumber + SweepCoupon;
                }
                else if (good.GoodsName == "该名符")
                {
                    count1++;
                    good.GoodsNumber = good.GoodsNumber + Prestige;
                }
                else if (good.GoodsName == "喇叭")
                {
                    count2++;
                    good.GoodsNumber = good.GoodsNumber + Horn;
                }
                else if (good.GoodsName == "运动饮料")
                {
                    count3++;
                    good.GoodsNumber = good.GoodsNumber + PlayrunNumber;
                }

            }
            // Each name that was not found gets a new entry, even when the amount is 0, so after
            // any success all four names exist in data.goods.
            if (count == 0)
            {
                Goods good = new Goods();
                good.GoodsName = "扫荡券";
                good.GoodsNumber = SweepCoupon;
                data.goods.Add(good);
            }
            if (count1 == 0)
            {
                Goods good = new Goods();
                good.GoodsName = "该名符";
                good.GoodsNumber = Prestige;
                data.goods.Add(good);
            }
            if (count2 == 0)
            {
                Goods good = new Goods();
                good.GoodsName = "喇叭";
                good.GoodsNumber = Horn;
                data.goods.Add(good);
            }
            if (count3 == 0)
            {
                Goods good = new Goods();
                good.GoodsName = "运动饮料";
                good.GoodsNumber = PlayrunNumber;
                data.goods.Add(good);
            }

            // Locks Receive after a grant until a later info reply re-enables it.
            this.Receive.interactable = false;
            GameObject prefab = Resources.Load<GameObject>("other/Prompt");
            GameObject Prompt = GameObject.Instantiate(prefab);
            // The prompt goes under Main's parent, outside the panel skin; Yes_btn later finds it
            // by its clone name.
            Prompt.transform.SetParent(Main.parent, false);
            Prompt.transform.Find("Text").transform.GetComponent<Text>().text = Text;
            Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                // -1 makes Yes_btn only remove the prompt and play the sound.
                Yes_btn(-1);
            });
        }
        else if (Result == -1)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Prompt");
            GameObject Prompt = GameObject.Instantiate(prefab);
            Prompt.transform.SetParent(Main.parent, false);
            Prompt.transform.Find("Text").transform.GetComponent<Text>().text = "该活动奖励已领取！";
            Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Yes_btn(-1);
            });
        }
        else if (Result == -2)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Prompt");
            GameObject Prompt = GameObject.Instantiate(prefab);
            Prompt.transform.SetParent(Main.parent, false);
            Prompt.transform.Find("Text").transform.GetComponent<Text>().text = "该活动未完成！";
            Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Yes_btn(-1);
            });
        }
    }

    /// <summary>
    /// Destroys the first scene object named "Prompt(Clone)", which is the name Unity gives an
    /// instance of the Prompt prefab; if several prompts exist, GameObject.Find decides which one
    /// goes. Then 0 closes this panel and opens Login_Main, and any value other than -1 or 0 is
    /// logged.
    /// </summary>
    public void Yes_btn(int val)
    {
        //回调事件 点击确认
        GameObject canvas = GameObject.Find("Prompt(Clone)");
        GameObject.Destroy(canvas);
        switch (val)
        {
            case -1:
                //关闭提示框
                break;
            case 0:
                //跳转登录界面
                this.Close();
                PanelMgr.instance.OpenPanel<Login_Main>(string.Empty);
                break;
            default:
                Debug.Log("未知错误！");
                //关闭提示框
                break;
        }

        //音效
        GameObject Obj1 = GameObject.Find("Root");
        if (Obj1 != null)
        {
            Music Obj = Obj1.GetComponent<Music>();
            Obj.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Reply layout is name, result, new level, current experience, the new value stored as
    /// UpGradeExperience, and the experience gained.
    /// </summary>
    public void Back_LevelExp(ProtocolBase protoBase)
    {
        // Holds old level, current and total at positions 0 to 2 and the new ones at 3 to 5; only
        // positions 1 and 2 are read below.
        float[] ArrExp = new float[6];

        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);      //获取协议名	
        int Result = proto.GetInt(start, ref start);     //获取协议ID
        int NewLevel = proto.GetInt(start, ref start);
        int newcurrentExp = proto.GetInt(start, ref start);
        int NewTotalExperience = proto.GetInt(start, ref start);
        int getExp = proto.GetInt(start, ref start);

        // Old values are copied before data.MyUser is overwritten, because UpLevel animates from
        // the old values to the new ones.
        UpLevelClass upLevelClass = new UpLevelClass();
        upLevelClass.OldLevel = data.MyUser.Level;
        upLevelClass.OldcurrentExp = data.MyUser.CurrentExperience;
        upLevelClass.OldUpNeedExp = data.MyUser.UpGradeExperience;
        upLevelClass.NewLevel = NewLevel;
        upLevelClass.NewcurrentExp = newcurrentExp;
        upLevelClass.NewTotalExperience = NewTotalExperience;
        upLevelClass.GteExp = getExp;

        Debug.LogError("弹窗 ：获得经验值" + getExp);

        ArrExp[0] = data.MyUser.Level;
        ArrExp[1] = data.MyUser.CurrentExperience;
        ArrExp[2] = data.MyUser.TotalExperience;

        data.MyUser.Level = NewLevel;
        data.MyUser.CurrentExperience = newcurrentExp;
        data.MyUser.UpGradeExperience = NewTotalExperience;
        // Total becomes current plus requirement; for example, 40 and 100 give 140.
        data.MyUser.TotalExperience = newcurrentExp + NewTotalExperience;

        ArrExp[3] = data.MyUser.Level;
        ArrExp[4] = data.MyUser.CurrentExperience;
        ArrExp[5] = data.MyUser.TotalExperience;

        MainCanvas mainpj = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (mainpj != null)
        {
            mainpj.UpdataUserInfo();
        }

        GameObject prefab = Resources.Load<GameObject>("other/Message");
        GameObject ShopMessage = GameObject.Instantiate(prefab);
        // The popup is parented to the Tips child of Main's grandparent, outside this panel.
        ShopMessage.transform.SetParent(Main.parent.parent.Find("Tips"), false);

        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "奖  励";
        ShopMessage.transform.Find("Message/Body/Text").gameObject.SetActive(false);
        ShopMessage.transform.Find("UpLevel").gameObject.SetActive(true);
        Transform temp = ShopMessage.transform.Find("UpLevel");
        upLevelClass.LevelText = temp.Find("UserLevel").gameObject;
        temp.Find("UserName").GetComponent<Text>().text = data.MyUser.userName;
        // The head image is always the sprite at index 27, which is resource file 28.
        temp.Find("UserImg").Find("Img").GetComponent<Image>().sprite = UserHeadImg[27];
        temp.Find("EXP").Find("Text").GetComponent<Text>().text = "Exp+" + getExp.ToString();
        // The first fill is the old current over the old total, for example 40/140 ≈ 0.29; the
        // coroutine then sets its own starting fill.
        float fillVal = ArrExp[1] / ArrExp[2];
        temp.Find("EXP").Find("Process").GetComponent<Image>().fillAmount = fillVal;
        Transform ProcessComponent = temp.Find("EXP").Find("Process");
        upLevelClass.UpLevelText = temp.Find("ShowText").gameObject;
        if (ProcessComponent != null)
        {
            upLevelClass.UpLevel = ProcessComponent.gameObject;
        }
        // The string form of StartCoroutine passes upLevelClass as the coroutine's only argument.
        StartCoroutine("UpLevel", upLevelClass);

        Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {
            // Back_Yes destroys the Yes button's grandparent, which is the whole popup.
            Back_Yes(YesBtn.transform);
        });

        Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.interactable = false;

        // Reaching exactly level 30 while TeachingChapterVal is below 7 closes this panel and
        // opens MainCanvas with data and 2.
        if (data.MyUser.Level == 30 && data.MyUser.TeachingChapterVal < 7)
        {
            Close();
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", data, 2);
        }
    }



    /// <summary>
    /// Animates the experience bar in 0.03 steps, one every 0.05 seconds. If the level did not
    /// change, the bar rises from the old fill toward the new fill. On a level-up, each
    /// intermediate level fills to 1 and the final level rises from 0. After each level it plays
    /// sound effect 13, shows "back" and clears the popup title.
    /// </summary>
    IEnumerator UpLevel(UpLevelClass upLevelClass)
    {
        // For example, old level 3 and new level 5 give two passes: the first shows LV:4 and fills
        // the bar, the second shows LV:5 and rises from 0.
        int UpCount = upLevelClass.NewLevel - upLevelClass.OldLevel;

        if (UpCount == 0)
        {
            if (upLevelClass.LevelText != null)
            {
                upLevelClass.LevelText.GetComponent<Text>().text = "LV:" + upLevelClass.NewLevel;
            }

            int val1 = upLevelClass.OldcurrentExp;
            int val2 = upLevelClass.OldUpNeedExp;
            float OldFillVal = 0;
            if (val2 == 0)
            {
                OldFillVal = 0;
            }
            else
            {
                OldFillVal = (float)val1 / (float)val2;
            }
            if (upLevelClass.UpLevel != null)
            {
                upLevelClass.UpLevel.GetComponent<Image>().fillAmount = OldFillVal;
            }
            float NewFillVal = ((float)upLevelClass.NewcurrentExp / (float)upLevelClass.NewTotalExperience);
            for (int i = 1; i <= 100; i++)
            {
                if (upLevelClass.UpLevel != null)
                {
                    // Stops before a step would pass the target, so the bar can end up to 0.03
                    // short; for example, 0.2 toward 0.45 ends at 0.44. The loop is capped at 100
                    // steps, about 5 seconds.
                    if ((upLevelClass.UpLevel.GetComponent<Image>().fillAmount + 0.03f) > NewFillVal)
                    {
                        break;
                    }
                    else
                    {
                        OldFillVal += 0.03f;
                        upLevelClass.UpLevel.GetComponent<Image>().fillAmount = OldFillVal;
                    }
                }
                yield return new WaitForSeconds(0.05f);
            }
        }
        else
        {
            for (int i = 1; i <= UpCount; i++)
            {
                if (upLevelClass.LevelText != null)
                {
                    upLevelClass.LevelText.GetComponent<Text>().text = "LV:" + (upLevelClass.OldLevel + i);
                }
                if (i != UpCount)
                {
                    // Every intermediate level restarts from the old fill ratio, not from the
                    // previous level's end.
                    float val1 = upLevelClass.OldcurrentExp;
                    float val2 = upLevelClass.OldUpNeedExp;
                    float OldFillVal = 0;
                    if (val2 == 0)
                    {
                        OldFillVal = 0;
                    }
                    else
                    {
                        OldFillVal = val1 / val2;
                    }
                    if (upLevelClass.UpLevel != null)
                    {
                        upLevelClass.UpLevel.GetComponent<Image>().fillAmount = OldFillVal;
                    }


                    if (upLevelClass.UpLevelText != null)
                    {
                        upLevelClass.UpLevelText.GetComponent<Text>().text = "恭喜你，等级提升至" + (upLevelClass.OldLevel + i) + "级。";
                    }
                    for (int v = 0; v <= 100; v++)
                    {
                        float val = 0;

                        //当UI界面被关闭后，也能判读出来本存储的显示内容更改界面
                        if (upLevelClass.UpLevel.GetComponent<Image>() != null)
                        {
                            val = upLevelClass.UpLevel.GetComponent<Image>().fillAmount;
                            // Image clamps fillAmount to 0..1, so repeated +0.03 steps reach
                            // exactly 1 and end the loop; 101 iterations bound it.
                            if (val == 1)
                            {
                                break;
                            }
                            else
                            {
                                upLevelClass.UpLevel.GetComponent<Image>().fillAmount = val + 0.03f;
                                yield return new WaitForSeconds(0.05f);
                            }
                        }
                    }

                }
                else
                {
                    if (upLevelClass.UpLevel != null)
                    {
                        // The final level always starts from an empty bar.
                        upLevelClass.UpLevel.GetComponent<Image>().fillAmount = 0;
                    }
                    int val1 = upLevelClass.NewcurrentExp;
                    int val2 = upLevelClass.NewTotalExperience;
                    float NewFillVal = 0;
                    // Zero current experience leaves the target at 0, so the bar stays empty.
                    if (val1 == 0)
                    {
                        NewFillVal = 0;
                    }
                    else
                    {
                        NewFillVal = (float)val1 / (float)val2;
                    }


                    if (upLevelClass.UpLevelText != null)
                    {
                        upLevelClass.UpLevelText.GetComponent<Text>().text = "恭喜你，等级提升至" + (upLevelClass.OldLevel + i) + "级。";
                    }
                    float oldVal = 0;
                    for (int v = 0; v <= 100; v++)
                    {
                        if (upLevelClass.UpLevel != null)
                        {
                            // Uses >=, so unlike the same-level branch, a step that would land
                            // exactly on the target is not taken.
                            if ((oldVal + 0.03f) >= NewFillVal)
                            {
                                break;
                            }
                            else
                            {
                                oldVal += 0.03f;
                                upLevelClass.UpLevel.GetComponent<Image>().fillAmount = oldVal;
                                yield return new WaitForSeconds(0.05f);
                            }
                        }
                    }
                }

                //播放音效、闪烁
                GameObject Obj = GameObject.Find("Root");
                if (Obj != null)
                {
                    Music obj = Obj.GetComponent<Music>();
                    obj.PlayEffectMusic(13);
                }
                // "back" is searched under UpLevel, two levels above the Process image, and
                // Message/Title three levels up, at the popup root.
                if (upLevelClass.UpLevel.GetComponent<Image>().transform.parent.parent.Find("back") != null)
                {
                    upLevelClass.UpLevel.GetComponent<Image>().transform.parent.parent.Find("back").gameObject.SetActive(true);
                }
                if (upLevelClass.UpLevel.GetComponent<Image>().transform.parent.parent.parent.Find("Message/Title") != null)
                {
                    upLevelClass.UpLevel.GetComponent<Image>().transform.parent.parent.parent.Find("Message/Title").GetComponent<Text>().text = string.Empty;
                }

            }

        }

        //经验条满 停顿 更换亮度 音效 文字闪烁
        //经验条置为0 重新更新
        yield return 0;
    }

    /// <summary>
    /// Btn is the Yes button under Message, so its grandparent is the popup root, which is
    /// destroyed whole; then click sound 0 plays.
    /// </summary>
    public void Back_Yes(Transform Btn)
    {
        //关闭窗口 返回游戏内
        GameObject.Destroy(Btn.parent.parent.gameObject);

        GameObject Obj1 = GameObject.Find("Root");
        if (Obj1 != null)
        {
            Music Obj = Obj1.GetComponent<Music>();
            Obj.PlayEffectMusic(0);
        }
    }
}
