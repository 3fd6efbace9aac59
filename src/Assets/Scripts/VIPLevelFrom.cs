/*
 * Shows a VIP panel that lists up to ten VIP tiers, shows the selected tier's reward text and
 * prize icons, and lets the player claim today's reward for their own tier. Init stores the user
 * data and the level passed in its arguments. OnShowing looks up the UI, wires the buttons, sends
 * a level query to the server and registers three reply handlers; OnClosing removes those handlers
 * and sends the query again. The query reply sets VIPIsGet, which VipOnClick reads to decide
 * whether the claim button is enabled. Both claim replies can show a message popup built from a
 * prefab and hide the tier's Info marker.
 */
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine; 
using UnityEngine.UI;

public class VIPLevelFrom : PanelBase
{
    /// <summary>
    /// Level passed as the second Init argument. It picks the tier highlighted on open, builds the
    /// Info marker path and appears as the current level in the summary text; zero skips the
    /// highlight and marker steps.
    /// </summary>
    private int RecvVipLevel;

    private Button exit;
    private Button Mask;
    private Transform Main;
    private Button ReceiveBtn;
    private Text ShowInfoText;
    /// <summary>
    /// 今日VIP奖励是否已领取
    /// </summary>
    private bool VIPIsGet;

    /// <summary>
    /// Replaced in Init by args[0]. MyUser.ID is sent with each request, and MyUser.VIPLevel
    /// decides which tier may claim.
    /// </summary>
    Data data = new Data();

    /// <summary>
    /// Prize icon container. The drink and sweep icons each have a Text child holding an "xN"
    /// count, and VipOnClick hides an icon whose count is zero.
    /// </summary>
    private Transform Prizes;
    private Transform drink;
    private Text drink_val;
    private Transform sweep;
    private Text sweep_val;

    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "VIPLevelFrom";
        layer = PanelLayer.Layer1;
        // args must hold a Data at index 0 and a boxed int at index 1, or these casts throw.
        data = (Data)args[0];
        RecvVipLevel = (int)args[1];
    }

    public override void OnShowing()
    {
        base.OnShowing();
        Transform skintransform = skin.transform;
        Main = skin.transform;

        exit = skintransform.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick);

        Mask = skintransform.Find("Mask").GetComponent<Button>();
        Mask.onClick.AddListener(OnCloseClick);
        ReceiveBtn = Main.Find("Button").GetComponent<Button>();
        // Starts disabled until VipOnClick finds that the shown tier matches the user's level and
        // today's reward is unclaimed.
        ReceiveBtn.interactable =false;
        ReceiveBtn.onClick.AddListener(GetVipProp);

        ShowInfoText = Main.Find("Information/Info/Mask/Text").GetComponent<Text>();

        Prizes = Main.Find("Prizes");

        drink = Prizes.Find("drink");
        drink_val = drink.Find("Text").GetComponent<Text>();

        sweep = Prizes.Find("sweep");
        sweep_val = sweep.Find("Text").GetComponent<Text>();

        AddOnClick();

        // The reply to this level query is handled by SelectVIPLevelBack, which is registered at
        // the end of this method.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_SelectVIPLevel");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        if (RecvVipLevel != 0)
        {
            string content = string.Format("LayouMain/Makes/Content/VIP{0}", RecvVipLevel);
            VipOnClick(Main.Find(content));
            // Raises Content's y by 80 for each level above 1, so level 4 moves it up 240 units
            // and scrolls that tier into view; x and z stay unchanged.
            Main.Find("LayouMain/Makes/Content").transform.localPosition = new Vector3(Main.Find("LayouMain/Makes/Content").transform.localPosition.x, Main.Find("LayouMain/Makes/Content").transform.localPosition.y + (80 * (RecvVipLevel - 1)), Main.Find("LayouMain/Makes/Content").transform.localPosition.z);

        }

        ////监听消息
        NetMgr.srvConn.msgDist.AddListener("SCLogic_SelectVIPLevel", SelectVIPLevelBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetVipProp", GetVipPropBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UserVipAward", GetVipPropDisBack);
    }

    public override void OnClosing()
    {
        base.OnClosing();

        // Removes the same three handlers OnShowing added, so a closed panel no longer reacts to
        // replies.
        NetMgr.srvConn.msgDist.DelListener("SCLogic_SelectVIPLevel", SelectVIPLevelBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetVipProp", GetVipPropBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_UserVipAward", GetVipPropDisBack);

        // Sends the level query once more on close, taking the user ID from Root.data rather than
        // from the data field.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_SelectVIPLevel");
        protocol.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }

    /// <summary>
    /// 关闭VIP界面
    /// </summary>
    public void OnCloseClick()
    {
        Close();
    }

    /// <summary>
    /// 给按钮添加事件
    /// </summary>
    public void AddOnClick()
    {
        // Binds a click handler to each child named VIP1 through VIP10 that exists, skipping any
        // that are missing.
        Transform Content = Main.Find("LayouMain/Makes/Content");
        if(Content!=null)
        {
            for (int i = 1; i <= 10; i++)
            {
                string levelName = string.Format("VIP{0}",i);
                if (Content.Find(levelName)!=null)
                {
                    // levelName is declared inside the loop, so each lambda captures its own name
                    // and looks up its own tier when clicked.
                    Content.Find(levelName).GetComponent<Button>().onClick.AddListener(()=> VipOnClick(Content.Find(levelName)));
                }            
            }
        }
    }

    /// <summary>
    /// VIP按钮点击逻辑
    /// </summary>
    /// <param name="VIPLevel"></param>
    public void VipOnClick(Transform VIPLevel)
    {
        // Takes the tier number from the object name after its first three characters, so "VIP10"
        // gives "10" and level 10. A shorter name or non-digits after the prefix makes int.Parse
        // or the array size throw.
        string s = VIPLevel.name;
        char[] digits = new char[s.Length - 3];
        int level;
        s.CopyTo(3, digits, 0, s.Length - 3);
        string digitText = new string(digits);
        level = int.Parse(digitText);
        int n_scoopCard = 0;
        int n_drink = 0;

        // Each tier sets its description and daily counts. Sweep cards rise by 5 per tier, from 5
        // at VIP1 to 50 at VIP10, and one drink is given from VIP3 onward.
        switch (level)
        {
            case 1:
                ShowInfoText.text = "累积充值金额10元，达到VIP1，VIP奖励如下：\n1.每天赠送5张扫荡券";
                n_scoopCard = 5;
                break;
            case 2:
                ShowInfoText.text = "累积充值金额20元，达到VIP2，VIP奖励如下：\n1.每天赠送10张扫荡券\n2.可更换头像";
                n_scoopCard = 10;
                break;
            case 3:
                ShowInfoText.text = "累积充值金额50元，达到VIP3，VIP奖励如下：\n1.每天赠送15张扫荡券\n2.可更换头像\n3.一瓶运动饮料";
                n_scoopCard =15;
                n_drink = 1;
                break;
            case 4:
                ShowInfoText.text = "累积充值金额100元，达到VIP4，VIP奖励如下：\n1.每天赠送20张扫荡券\n2.可更换头像\n3.一瓶运动饮料\n4.经典场比赛获胜，金币、经验奖励额外增加基础奖励的100%";
                n_scoopCard = 20;
                n_drink = 1;
                break;
            case 5:
                ShowInfoText.text = "累积充值金额200元，达到VIP5，VIP奖励如下：\n1.每天赠送25张扫荡券\n2.可更换头像\n3.一瓶运动饮料\n4.经典场比赛获胜，金币、经验奖励额外增加基础奖励的100%";
                n_scoopCard = 25;
                n_drink = 1;
                break;
            case 6:
                ShowInfoText.text = "累积充值金额500元，达到VIP6，VIP奖励如下：\n1.每天赠送30张扫荡券\n2.可更换头像\n3.一瓶运动饮料\n4.经典场比赛获胜，金币、经验奖励额外增加基础奖励的100%\n5.经典场、竞技场比赛数目均增加50场";
                n_scoopCard = 30;
                n_drink = 1;
                break;
            case 7:
                ShowInfoText.text = "累积充值金额1000元，达到VIP7，VIP奖励如下：\n1.每天赠送35张扫荡券\n2.可更换头像\n3.一瓶运动饮料\n4.经典场比赛获胜，金币、经验奖励额外增加基础奖励的100%\n5.经典场、竞技场比赛数目均增加50场\n6.竞技场比赛获胜，竞技分、经验奖励额外增加基础奖励的100%";
                n_scoopCard = 35;
                n_drink = 1;
                break;
            case 8:
                ShowInfoText.text = "累积充值金额1500元，达到VIP8，VIP奖励如下：\n1.每天赠送40张扫荡券\n2.可更换头像\n3.一瓶运动饮料\n4.经典场比赛获胜，金币、经验奖励额外增加基础奖励的100%\n5.经典场、竞技场比赛数目均增加50场\n6.竞技场比赛获胜，竞技分、经验奖励额外增加基础奖励的100%";
                n_scoopCard = 40;
                n_drink = 1;
                break;
            case 9:
                ShowInfoText.text = "累积充值金额2000元，达到VIP9，VIP奖励如下：\n1.每天赠送45张扫荡券\n2.可更换头像\n3.一瓶运动饮料\n4.经典场比赛获胜，金币、经验奖励额外增加基础奖励的100%\n5.经典场、竞技场比赛数目均增加50场\n6.竞技场比赛获胜，竞技分、经验奖励额外增加基础奖励的100%\n7.球员购买和激活永久8折";
                n_scoopCard = 45;
                n_drink = 1;
                break;
            case 10:
                ShowInfoText.text = "累积充值金额3000元，达到VIP10，VIP奖励如下：\n1.每天赠送50张扫荡券\n2.可更换头像\n3.一瓶运动饮料\n4.经典场比赛获胜，金币、经验奖励额外增加基础奖励的100%\n5.经典场、竞技场比赛数目均增加50场\n6.竞技场比赛获胜，竞技分、经验奖励额外增加基础奖励的100%\n7.球员购买和激活永久8折";
                n_scoopCard = 50;
                n_drink = 1;
                break;
            // An unknown level leaves both counts at 0, so both prize icons are hidden below.
            default:
                Debug.LogError("VIP等级按钮传值出错!");
                break;
        }
        sweep_val.text = "x" + n_scoopCard.ToString();
        drink_val.text = "x" + n_drink.ToString();

        // An icon is shown only when its count is above zero.
        if(n_scoopCard>0)
        {
            sweep.gameObject.SetActive(true);
        }else
        {
            sweep.gameObject.SetActive(false);
        }
        if (n_drink > 0)
        {
            drink.gameObject.SetActive(true);
        }
        else
        {
            drink.gameObject.SetActive(false);
        }

        ////判断按钮状态是否禁用
        if (level== data.MyUser.VIPLevel)
        {
            if(VIPIsGet)
            {
                ReceiveBtn.interactable = false;
            }else
            {
                ReceiveBtn.interactable = true;
            }
        }else
        {
            ReceiveBtn.interactable = false;
        }

        if (VIPLevel!=null)
        {
            // Gives every tier the sprite of the sibling named "hong", then gives the clicked tier
            // the "huang" sprite, so only the clicked tier keeps the highlight.
            Transform Content = Main.Find("LayouMain/Makes/Content");
            for (int i = 1; i <= 10; i++)
            {
                string levelName = string.Format("VIP{0}", i);
                if (Content.Find(levelName) != null)
                {
                    Content.Find(levelName).GetComponent<Image>().sprite = VIPLevel.parent.Find("hong").GetComponent<Image>().sprite;
                }
            }
            VIPLevel.GetComponent<Image>().sprite = VIPLevel.parent.Find("huang").GetComponent<Image>().sprite;
        }
    }

    /// <summary>
    /// 获取返回协议
    /// </summary>
    /// <param name="protoBase"></param>
    public void SelectVIPLevelBack(ProtocolBase protoBase)
    {
        // Reads the reply fields in order: name, a result code, the claimed flag and the recharge
        // amount. protoName and ret are read only to move the offset forward.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议参数
        string protoName = protocol.GetString(start, ref start);
        int ret = protocol.GetInt(start, ref start);

        int Hased = protocol.GetInt(start, ref start);
        int Amount = protocol.GetInt(start, ref start);


        // Zero means today's reward is unclaimed, so the tier's Info marker is shown. The button
        // itself is enabled only by the next VipOnClick.
        if (Hased == 0)
        {
            VIPIsGet = false;
            string VIP = string.Format("LayouMain/Makes/Content/VIP{0}", RecvVipLevel);
            if (RecvVipLevel != 0)
            {
                Main.Find(VIP + "/Info").gameObject.SetActive(true);
            }
        }
        else
        {
            // Already claimed: the button is locked and relabelled, whichever tier is shown.
            VIPIsGet = true;
            ReceiveBtn.interactable = false;
            ReceiveBtn.transform.Find("Text").GetComponent<Text>().text = "已领取";
        }


        print(RecvVipLevel+"RecvVipLevel");
        // Summary line showing the recharge Amount and RecvVipLevel in red rich text.
        Main.Find("VIPInfo").GetComponent<Text>().text = "当前充值"+"<color=red>"+Amount.ToString()+"</color>"+"元"+"    "+ "当前VIP等级"+"<color=red>"+RecvVipLevel.ToString()+"</color>";
    }

    public void GetVipProp()
    {
        // Claim request carrying the user ID. Replies arrive at GetVipPropBack or
        // GetVipPropDisBack.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetVIPProp");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }

    public void GetVipPropBack(ProtocolBase protoBase)
    {
        // Marks the reward claimed and locks the button before the reply is parsed, so the lock
        // holds whatever the reply contains.
        string s = "今日VIP奖励领取成功，获得";
        /////领取成功
        VIPIsGet = true;
        ReceiveBtn.interactable = false;
        ReceiveBtn.transform.Find("Text").GetComponent<Text>().text = "已领取";

        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议参数
        string protoName = protocol.GetString(start, ref start);
        int ret = protocol.GetInt(start, ref start);
        // Count is the number of name and count pairs that follow. For example, Count 2 with ("A",
        // 5) and ("B", 1) appends "A5个 B1个 " before the closing "。".
        int Count = protocol.GetInt(start, ref start);

        for(int i=0;i<Count;i++)
        {
            string name = protocol.GetString(start, ref start);
            int count = protocol.GetInt(start, ref start);
            s = s + name + count.ToString() + "个 ";
        }
        s = s + "。";
        // Loads the popup prefab from Resources and parents it under Main while keeping its local
        // layout. Yes removes it through DisMeaasge and No is disabled.
        GameObject Resource = Resources.Load<GameObject>("other/Message");
        GameObject Message = Instantiate(Resource);
        Message.transform.SetParent(Main, false);
        Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = s;

        Button YesBtn = Message.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() => {
            // The button sits at Message/Yes, so its parent's parent is the instantiated popup
            // root that gets destroyed.
            DisMeaasge(YesBtn.transform.parent.parent);
        });
        Button NoBtn = Message.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.interactable = false;
        // Hides the tier's Info marker now that the reward is taken.
        string VIP = string.Format("LayouMain/Makes/Content/VIP{0}", RecvVipLevel);
        if (RecvVipLevel != 0)
        {
            Main.Find(VIP + "/Info").gameObject.SetActive(false);
        }
    }

    public void GetVipPropDisBack(ProtocolBase protoBase)
    {
        int start = 0;

        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议参数
        string protoName = protocol.GetString(start, ref start);
        // Skips one int and then reads ret; only ret equal to zero, meaning already claimed today,
        // shows the popup. Other values do nothing.
        protocol.GetInt(start, ref start);
        int ret = protocol.GetInt(start, ref start);

        ///已领取
        if (ret == 0)
        {
            GameObject Resource = Resources.Load<GameObject>("other/Message");
            GameObject Message = Instantiate(Resource);
            Message.transform.SetParent(Main, false);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "今日Vip奖励已领取，明日再来!";

            Button YesBtn = Message.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                DisMeaasge(YesBtn.transform.parent.parent);
            });
            Button NoBtn = Message.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;


            string VIP = string.Format("LayouMain/Makes/Content/VIP{0}", RecvVipLevel);
            if (RecvVipLevel != 0)
            {
                Main.Find(VIP + "/Info").gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 关闭提示
    /// </summary>
    public void DisMeaasge(Transform obj)
    {
        // Destroys the given popup root, then plays effect 0 on the Music component of the object
        // named Root, if that object exists.
        Destroy(obj.gameObject);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }


}
