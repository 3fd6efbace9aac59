/*
 * Runs a shop panel for diamond packs and a month card. OnShowing wires the close controls and the
 * seven goods entries under MasonryPanel, asks the server for the YUEKA state and registers four
 * reply handlers, which OnClosing removes again. Clicking an entry opens the GoodsInfo view for
 * that goods number. Its Buy button, or the entry's own buy child, opens the Payment view, whose
 * WX and ZFB buttons send a purchase request with the user ID, goods number and payment type.
 * Replies either show a confirmation dialog, update the user's Masonry value and report the
 * payment to Umeng analytics, or show a failure prompt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MasonryFromCanvas : PanelBase
{
    //把手、遮罩
    private Transform Main;
    private Button exit;
    private Button mask;
    private Button Paymentmask;

    public Transform PanelContent;

    public Button Goods1;
    public Button Goods2;
    public Button Goods3;
    public Button Goods4;
    public Button Goods5;

    public Button Goods6;

    public Button Goods7;

    /// <summary>
    /// 支付界面
    /// </summary>
    private Transform Payment;

    //装备界面
    private Transform MasonryPanel;
    //装备属性
    private static Dictionary<string, int> abi;

    /// <summary>
    /// Replaced in Init by the Data passed as the first argument; its MyUser supplies the ID sent
    /// with each request and receives the Masonry value from a diamond purchase reply.
    /// </summary>
    Data data = new Data();

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        // The skin name and layer are set during Init, ahead of OnShowing, which reads
        // skin.transform.
        skinPath = "MasonryFromCanvas";
        layer = PanelLayer.Layer1;
        // args[0] must be a Data instance: an empty args array throws IndexOutOfRangeException and
        // any other type throws InvalidCastException.
        data = (Data)args[0];
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void OnShowing()
    {
        base.OnShowing();

        // Caches the skin root; the lookups below and all later handlers resolve their children
        // from Main.
        Main = skin.transform;
        //初始化面板参数
        exit = Main.Find("Close").GetComponent<Button>();
        // Both the Close button and the Mask button close the whole panel through OnCloseClick.
        exit.onClick.AddListener(OnCloseClick);
        mask = Main.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);
        //初始化支付界面
        Payment = Main.Find("Payment");
        //初始化装备界面
        MasonryPanel = Main.Find("MasonryMain/Makes/Content");
        //初始化所有按钮点击事件
        AddAllButtonClick();


        // The close button and the mask of the GoodsInfo view both go through CloseGoodsInfo,
        // which hides the view and also resets its goods icons.
        Main.Find("GoodsInfo/Close").GetComponent<Button>().onClick.AddListener(CloseGoodsInfo);
        Main.Find("GoodsInfo/mask").GetComponent<Button>().onClick.AddListener(CloseGoodsInfo);

        //添加监听事件
        ProtocolBytes protocol = new ProtocolBytes();
        // Asks the server for the user's YUEKA state; the reply comes back under
        // SCLogic_SelectYUEKAInfo and is handled by SelectYUEKAInfoBack, which fills the days text
        // on the Goods1 entry.
        protocol.AddString("CSLogic_SelectYUEKAInfo");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);


        // Four reply names are bound to handlers here; OnClosing removes exactly these four with
        // the same delegates, so any name added here needs a matching DelListener there.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_PayResults", PayResultsBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_PayYueKa", PayYueKaBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_SelectYUEKAInfo", SelectYUEKAInfoBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_IosAlipayResultFail", DisTransactionBack);
        // Hides the wait indicator once the panel's controls and listeners are set up.
        WaitResponController.GetInstance().Hidden();
    }

    /// <summary>
    /// 关闭前
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();

        // Unregistering keeps replies that arrive after closing from reaching handlers that read
        // Main, MasonryPanel and data of this panel.
        NetMgr.srvConn.msgDist.DelListener("SCLogic_PayResults", PayResultsBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_PayYueKa", PayYueKaBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_SelectYUEKAInfo", SelectYUEKAInfoBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_IosAlipayResultFail", DisTransactionBack);
    }

    #region 点击退出
    /// <summary>
    /// 退出界面
    /// </summary>
    public void OnCloseClick()
    {
        // Close runs first; the click sound then plays only if a GameObject named Root exists, and
        // that object must carry a Music component.
        Close();
        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }


    #endregion
    #region 点击事件
    /// <summary>
    /// 点击方法添加
    /// </summary>
    public void AddAllButtonClick()
    {
        // Builds the seven entry paths by row: i 1 to 3 are in Line1, 4 to 6 in Line2 and 7 in
        // Line3, so i = 5 gives Line2/Goods5. Each entry has a buy child that starts payment and
        // is itself a Button that opens its info view.
        for (int i = 1; i <= 7; i++)
        {
            string path = string.Empty;
            if (i <= 3)
            {
                path = string.Format("Line{0}/{1}", 1, "Goods" + i.ToString());
            }
            else if (i > 3 && i < 7)
            {
                path = string.Format("Line{0}/{1}", 2, "Goods" + i.ToString());
            }
            else if (i == 7)
            {
                path = string.Format("Line{0}/{1}", 3, "Goods" + i.ToString());
            }
            Button goods1Btn = MasonryPanel.Find(path + "/buy").GetComponent<Button>();
            // The goods number is the entry name after its first five characters, the length of
            // Goods: Goods4 becomes 4. A name without digits after those characters makes
            // int.Parse throw.
            int goods1BtnID = int.Parse(goods1Btn.transform.parent.name.Remove(0, 5));
            // Clearing first keeps a single handler per button, since OnShowing calls this method
            // on every show.
            goods1Btn.onClick.RemoveAllListeners();
            // goods1BtnID and path are declared inside the loop body, so each lambda captures its
            // own values rather than those of the last iteration.
            goods1Btn.onClick.AddListener(() =>
            {
                //购买道具
                ShowPaymentInfoPanel(goods1BtnID);
            });


            // The entry button itself opens the info view; the lambda looks the transform up again
            // at click time from the captured path.
            MasonryPanel.Find(path).GetComponent<Button>().onClick.RemoveAllListeners();
            MasonryPanel.Find(path).GetComponent<Button>().onClick.AddListener(() =>
            {
                //购买道具info
                MasonryClick_Info(MasonryPanel.Find(path));
            });
        }
    }

    /// <summary>
    /// 装备介绍
    /// </summary>
    /// <param name="Btn">商品</param>
    public void MasonryClick_Info(Transform Btn)
    {
        // Only the seven entry names map to a goods number (Goods3 gives 3); any other name skips
        // the info view but still plays the click sound below.
        if (Btn.name == "Goods1" || Btn.name == "Goods2" || Btn.name == "Goods3" || Btn.name == "Goods4" || Btn.name == "Goods5" || Btn.name == "Goods6" || Btn.name == "Goods7")
        {
            int goodsID = 0;
            switch (Btn.name)
            {
                case "Goods1":
                    goodsID = 1;
                    break;
                case "Goods2":
                    goodsID = 2;
                    break;
                case "Goods3":
                    goodsID = 3;
                    break;
                case "Goods4":
                    goodsID = 4;
                    break;
                case "Goods5":
                    goodsID = 5;
                    break;
                case "Goods6":
                    goodsID = 6;
                    break;
                case "Goods7":
                    goodsID = 7;
                    break;
            }
            if (Btn != null)
            {
                // ShowGoodsInfo activates the view and the matching icon without hiding others,
                // relying on CloseGoodsInfo to have deactivated the icon of the previous goods.
                ShowGoodsInfo(goodsID);
            }
        }
        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 购买商品1
    /// </summary>
    public void Goods1Click(int PaymentType)
    {
        //发送购买商品1请求
        ProtocolBytes protocol = new ProtocolBytes();
        // Purchase request fields, in the order the server reads them: the message name, the user
        // ID, a constant 3, the goods number 1 and the PaymentType chosen in the Payment view (1
        // from WX, 2 from ZFB).
        protocol.AddString("CSLogic_Alipay");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(3);
        protocol.AddInt(1);
        protocol.AddInt(PaymentType);
        NetMgr.srvConn.Send(protocol);

        // The click sound follows the send and, as in the other click handlers, needs a Root
        // object carrying a Music component.
        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 购买商品2
    /// </summary>
    public void Goods2Click(int PaymentType)
    {
        //发送购买商品2请求
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_Alipay");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(3);
        // Same request layout as Goods1Click, with goods number 2.
        protocol.AddInt(2);
        protocol.AddInt(PaymentType);
        NetMgr.srvConn.Send(protocol);

        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 购买商品3
    /// </summary>
    public void Goods3Click(int PaymentType)
    {
        //发送购买商品3请求
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_Alipay");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(3);
        // Same request layout as Goods1Click, with goods number 3.
        protocol.AddInt(3);
        protocol.AddInt(PaymentType);
        NetMgr.srvConn.Send(protocol);

        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 购买商品4
    /// </summary>
    public void Goods4Click(int PaymentType)
    {
        //发送购买商品4请求
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_Alipay");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(3);
        // Same request layout as Goods1Click, with goods number 4.
        protocol.AddInt(4);
        protocol.AddInt(PaymentType);
        NetMgr.srvConn.Send(protocol);

        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 购买商品5
    /// </summary>
    public void Goods5Click(int PaymentType)
    {
        //发送购买商品5请求
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_Alipay");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(3);
        // Same request layout as Goods1Click, with goods number 5.
        protocol.AddInt(5);
        protocol.AddInt(PaymentType);
        NetMgr.srvConn.Send(protocol);

        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 购买商品6
    /// </summary>
    public void Goods6Click(int PaymentType)
    {
        //发送购买商品6请求
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_Alipay");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(3);
        // Same request layout as Goods1Click, with goods number 6.
        protocol.AddInt(6);
        protocol.AddInt(PaymentType);
        NetMgr.srvConn.Send(protocol);

        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 购买商品7
    /// </summary>
    public void Goods7Click(int PaymentType)
    {
        //发送购买商品7请求
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_Alipay");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(3);
        // Same request layout as Goods1Click, with goods number 7.
        protocol.AddInt(7);
        protocol.AddInt(PaymentType);
        NetMgr.srvConn.Send(protocol);

        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 购买商品8
    /// </summary>
    public void Goods8Click(int PaymentType)
    {
        //发送购买商品8请求
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_Alipay");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(3);
        // Same request layout as Goods1Click, with goods number 8.
        protocol.AddInt(8);
        protocol.AddInt(PaymentType);
        NetMgr.srvConn.Send(protocol);

        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }


    #endregion
    #region 购买结果回调
    /// <summary>
    /// 购买道具结果方法
    /// </summary>
    /// <param name="protBase">返回值</param>
    public void PayResultsBack(ProtocolBase protBase)
    {
        // Reads the reply in the order the server wrote it: name string, match, dia, dia_add,
        // money and paymentType. start advances past each field, so reordering these calls
        // misreads every later field.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protBase;
        string Ptype = protocol.GetString(start, ref start);
        int match = protocol.GetInt(start, ref start);
        int dia = protocol.GetInt(start, ref start);
        int dia_add = protocol.GetInt(start, ref start);
        int money = protocol.GetInt(start, ref start);
        int paymentType = protocol.GetInt(start, ref start);


        // Builds a dialog from the other/Message prefab under Main; SetParent with false keeps the
        // prefab's local layout instead of its world position.
        GameObject messageObj = Resources.Load<GameObject>("other/Message");
        GameObject message = (GameObject)Instantiate(messageObj);
        message.transform.SetParent(Main, false);
        message.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
        // dia is the purchased amount; a reply with dia 60 shows 购买成功获得60钻石！
        message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "购买成功获得" + dia + "钻石！";
        Button YesBtn = message.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(()=>
        {
            // Back_Yes receives the Yes transform and destroys the object two levels up, which is
            // the instantiated dialog root because Yes sits at Message/Yes.
            Back_Yes(YesBtn.transform);
        });

        Button NoBtn = message.transform.Find("Message/No").GetComponent<Button>();
        // No is disabled, so Yes is the only button that dismisses the dialog.
        NoBtn.interactable = false;


        // Masonry is overwritten with dia_add, not increased by dia, so the server's value becomes
        // the client total before the main canvas redraws the user info.
        data.MyUser.Masonry = dia_add;
        MainCanvas mMainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (mMainCanvas != null)
        {
            mMainCanvas.UpdataUserInfo();
        }
        // Reports the payment to Umeng analytics with money and dia; paymentType 1, 2 and 3 select
        // the matching PaySource, and any other value sends nothing.
        if (paymentType == 1)
            Umeng.GA.Pay((double)money, Umeng.GA.PaySource.WeChat, (double)dia);
        else if(paymentType == 2)
            Umeng.GA.Pay((double)money, Umeng.GA.PaySource.支付宝, (double)dia);
        else if (paymentType == 3)
            Umeng.GA.Pay((double)money, Umeng.GA.PaySource.AppStore, (double)dia);
    }

    public void Back_Yes(Transform Btn)//确定
    {
        // Btn is the Yes button at Message/Yes, so Btn.parent.parent is the root of the dialog
        // that PayResultsBack or PayYueKaBack instantiated.
        Destroy(Btn.parent.parent.gameObject);
        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }

    public void PayYueKaBack(ProtocolBase protBase)
    {
        // The YUEKA reply has one field fewer than the diamond reply: name, match, remaining days,
        // money and paymentType, read in that order.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protBase;
        string Ptype = protocol.GetString(start, ref start);
        int match = protocol.GetInt(start, ref start);
        int days = protocol.GetInt(start, ref start);
        int money = protocol.GetInt(start, ref start);
        int paymentType = protocol.GetInt(start, ref start);

        GameObject messageObj = Resources.Load<GameObject>("other/Message");
        GameObject message = (GameObject)Instantiate(messageObj);
        message.transform.SetParent(Main, false);
        message.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
        // days is the remaining count sent by the server, shown at the end of the message; unlike
        // PayResultsBack, no user value is changed here.
        message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "购买月卡成功、获得月卡用户特权，每日可在领取登录奖励时额外获得50钻石50扫荡券！特权剩余天数：" + days.ToString() + "天！";
        Button YesBtn = message.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {
            Back_Yes(YesBtn.transform);
        });

        Button NoBtn = message.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.interactable = false;


        // Records the item string yueka with the same paymentType mapping as PayResultsBack;
        // values other than 1, 2 and 3 send nothing.
        if (paymentType == 1)
            Umeng.GA.Pay((double)money, Umeng.GA.PaySource.WeChat, "yueka", 1, 0);
        else if (paymentType == 2)
            Umeng.GA.Pay((double)money, Umeng.GA.PaySource.支付宝, "yueka", 1, 0);
        else if (paymentType == 3)
            Umeng.GA.Pay((double)money, Umeng.GA.PaySource.AppStore, "yueka", 1, 0);
    }

    #endregion
    #region 支付与物品信息
    /// <summary>
    /// 显示支付方式
    /// </summary>
    private void ShowPaymentInfoPanel(int PropID)
    {
        // Shared entry point for the list's buy buttons and the GoodsInfo Buy button; PropID is
        // the goods number 1 to 7.
        print(PropID + "start");
        Payment.gameObject.SetActive(true);
        Button WxPayment = Main.Find("Payment/WX").GetComponent<Button>();
        Button zfbPayment = Main.Find("Payment/ZFB").GetComponent<Button>();
        Button QuitBtn = Main.Find("Payment/Quit").GetComponent<Button>();
        Text infoText = Main.Find("Payment/Info").GetComponent<Text>();
        // The bindings below run only when all four components were found.
        if (WxPayment != null && zfbPayment != null && QuitBtn != null && infoText != null)
        {
            print(PropID + "check");
            // Each branch binds WX to that goods' click method with PaymentType 1 and ZFB with
            // PaymentType 2, then sets the price question. Clearing listeners first means one
            // request per click however often the view is reopened. A PropID outside 1 to 7 leaves
            // the previous bindings and text in place.
            if (PropID == 1)
            {
                print("======1");
                WxPayment.onClick.RemoveAllListeners();
                WxPayment.onClick.AddListener(() =>
                {
                    Goods1Click(1);
                });
                zfbPayment.onClick.RemoveAllListeners();
                zfbPayment.onClick.AddListener(() =>
                {
                    Goods1Click(2);
                });
                // Goods 1 is the month card at 18; goods 2 to 7 are diamond packs of ten times the
                // price, such as 60 for 6 or 4880 for 488.
                infoText.text = "是否花费18元，购买月卡一张？";
            }
            else if (PropID == 2)
            {
                print("======2");
                WxPayment.onClick.RemoveAllListeners();
                WxPayment.onClick.AddListener(() =>
                {
                    Goods2Click(1);
                });
                zfbPayment.onClick.RemoveAllListeners();
                zfbPayment.onClick.AddListener(() =>
                {
                    Goods2Click(2);
                });
                infoText.text = "是否花费6元，购买60钻石？";
            }
            else if (PropID == 3)
            {
                print("======3");
                WxPayment.onClick.RemoveAllListeners();
                WxPayment.onClick.AddListener(() =>
                {
                    Goods3Click(1);
                });
                zfbPayment.onClick.RemoveAllListeners();
                zfbPayment.onClick.AddListener(() =>
                {
                    Goods3Click(2);
                });
                infoText.text = "是否花费18元，购买180钻石？";
            }
            else if (PropID == 4)
            {
                print("======4");
                WxPayment.onClick.RemoveAllListeners();
                WxPayment.onClick.AddListener(() =>
                {
                    Goods4Click(1);
                });
                zfbPayment.onClick.RemoveAllListeners();
                zfbPayment.onClick.AddListener(() =>
                {
                    Goods4Click(2);
                });
                infoText.text = "是否花费45元，购买450钻石？";
            }
            else if (PropID == 5)
            {
                print("======5");
                WxPayment.onClick.RemoveAllListeners();
                WxPayment.onClick.AddListener(() =>
                {
                    Goods5Click(1);
                });
                zfbPayment.onClick.RemoveAllListeners();
                zfbPayment.onClick.AddListener(() =>
                {
                    Goods5Click(2);
                });
                infoText.text = "是否花费98元，购买980钻石？";
            }
            else if (PropID == 6)
            {
                print("======6");
                WxPayment.onClick.RemoveAllListeners();
                WxPayment.onClick.AddListener(() =>
                {
                    Goods6Click(1);
                });
                zfbPayment.onClick.RemoveAllListeners();
                zfbPayment.onClick.AddListener(() =>
                {
                    Goods6Click(2);
                });
                infoText.text = "是否花费198元，购买1980钻石？";
            }
            else if (PropID == 7)
            {
                print("======7");
                WxPayment.onClick.RemoveAllListeners();
                WxPayment.onClick.AddListener(() =>
                {
                    Goods7Click(1);
                });
                zfbPayment.onClick.RemoveAllListeners();
                zfbPayment.onClick.AddListener(() =>
                {
                    Goods7Click(2);
                });
                infoText.text = "是否花费488元，购买4880钻石？";
            }
            QuitBtn.onClick.RemoveAllListeners();
            // Quit only hides the Payment view; the WX and ZFB bindings stay until the next call
            // replaces them.
            QuitBtn.onClick.AddListener(DisPaymentInfoPanel);
        }
        print(PropID + "end ");
    }

    private void DisPaymentInfoPanel()
    {
        Payment.gameObject.SetActive(false);
    }
    #endregion
    #region 商品信息的显示
    /// <summary>
    /// For goodsID 1 to 7 this activates that goods' icon under GoodsInfo/Goods, writes its
    /// description and price, and rebinds Buy to open payment for the same number; any other value
    /// shows the view with whatever it held before.
    /// </summary>
    private void ShowGoodsInfo(int goodsID)
    {
        Main.Find("GoodsInfo").gameObject.SetActive(true);
        if (goodsID == 1)
        {
            Main.Find("GoodsInfo/Goods/Goods1").gameObject.SetActive(true);
            Main.Find("GoodsInfo/Info/Mask/Text").GetComponent<Text>().text = "连续30天每天可领取50张扫荡券,50钻石。如购买多张，则延长可领取的天数。月卡奖励每天22:00时通过邮件发放，购买即时额外获得50钻石、50扫荡券的奖励";
            Main.Find("GoodsInfo/Buy/Text").GetComponent<Text>().text = "￥18";
            // Buy is cleared before binding so it opens payment only for the goods currently
            // shown.
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.AddListener(()=> {
                ShowPaymentInfoPanel(1);
            });
        }
        else if (goodsID == 2)
        {
            Main.Find("GoodsInfo/Goods/Goods2").gameObject.SetActive(true);
            Main.Find("GoodsInfo/Info/Mask/Text").GetComponent<Text>().text = "60钻石（6元）。";
            Main.Find("GoodsInfo/Buy/Text").GetComponent<Text>().text = "￥6";
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.AddListener(() => {
                ShowPaymentInfoPanel(2);
            });
        }
        else if (goodsID == 3)
        {
            Main.Find("GoodsInfo/Goods/Goods3").gameObject.SetActive(true);
            Main.Find("GoodsInfo/Info/Mask/Text").GetComponent<Text>().text = "180钻石（18元），额外赠送45钻石。";
            Main.Find("GoodsInfo/Buy/Text").GetComponent<Text>().text = "￥18";
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.AddListener(() => {
                ShowPaymentInfoPanel(3);
            });
        }
        else if (goodsID == 4)
        {
            Main.Find("GoodsInfo/Goods/Goods4").gameObject.SetActive(true);
            Main.Find("GoodsInfo/Info/Mask/Text").GetComponent<Text>().text = "450钻石（45元），额外赠送225钻石。";
            Main.Find("GoodsInfo/Buy/Text").GetComponent<Text>().text = "￥45";
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.AddListener(() => {
                ShowPaymentInfoPanel(4);
            });
        }
        else if (goodsID == 5)
        {
            Main.Find("GoodsInfo/Goods/Goods5").gameObject.SetActive(true);
            Main.Find("GoodsInfo/Info/Mask/Text").GetComponent<Text>().text = "980钻石（98元），额外赠送980钻石。";
            Main.Find("GoodsInfo/Buy/Text").GetComponent<Text>().text = "￥98";
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.AddListener(() => {
                ShowPaymentInfoPanel(5);
            });
        }
        else if (goodsID == 6)
        {
            Main.Find("GoodsInfo/Goods/Goods6").gameObject.SetActive(true);
            Main.Find("GoodsInfo/Info/Mask/Text").GetComponent<Text>().text = "1980钻石（198元），额外赠送2970钻石。";
            Main.Find("GoodsInfo/Buy/Text").GetComponent<Text>().text = "￥198";
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.AddListener(() => {
                ShowPaymentInfoPanel(6);
            });
        }
        else if (goodsID == 7)
        {
            print("*********");
            Main.Find("GoodsInfo/Goods/Goods7").gameObject.SetActive(true);
            Main.Find("GoodsInfo/Info/Mask/Text").GetComponent<Text>().text = "4880钻石（488元），额外赠送9760钻石。";
            Main.Find("GoodsInfo/Buy/Text").GetComponent<Text>().text = "￥488";
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("GoodsInfo/Buy").GetComponent<Button>().onClick.AddListener(() => {
                ShowPaymentInfoPanel(7);
            });
        }
    }

    private void CloseGoodsInfo()
    {
        // Hides the view and deactivates every active icon under GoodsInfo/Goods, so the next
        // ShowGoodsInfo leaves only its own icon visible.
        Main.Find("GoodsInfo").gameObject.SetActive(false);
        Transform Contents = Main.Find("GoodsInfo/Goods");
        foreach (Transform item in Contents)
        {
            if (item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    public void SelectYUEKAInfoBack(ProtocolBase protBase)
    {
        // Reply to the request sent in OnShowing: name, match, then the remaining YUEKA days.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protBase;
        string Ptype = protocol.GetString(start, ref start);
        int match = protocol.GetInt(start, ref start);
        int day = protocol.GetInt(start, ref start);


        // Zero and negative days both clear the Goods1 info text; a positive value such as 12
        // writes 已购买 and 剩余天数：12天 on two lines.
        if (day == 0)
        {
            MasonryPanel.Find("Line1/Goods1/Info").GetComponent<Text>().text = "";
        }
        else if (day < 0)
        {
            MasonryPanel.Find("Line1/Goods1/Info").GetComponent<Text>().text = "";
        }
        else
        {
            MasonryPanel.Find("Line1/Goods1/Info").GetComponent<Text>().text = "已购买\n剩余天数：" + day + "天";

        }
    }

    private void DisTransactionBack(ProtocolBase protBase)
    {
        // Only the name string is read; the prompt shows the fixed failure text regardless of the
        // rest of the reply.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protBase;
        string Ptype = protocol.GetString(start, ref start);


        // Prompt instance from other/Prompt, parented under Main with its local layout kept; its
        // Yes button passes the instance itself to Yes_btn.
        GameObject PromptObj = Resources.Load<GameObject>("other/Prompt");
        GameObject Prompt = (GameObject)Instantiate(PromptObj);
        Prompt.transform.SetParent(Main, false);
        Prompt.transform.Find("Text").transform.GetComponent<Text>().text = "交易失败！";
        Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(Prompt); });
    }

    public void Yes_btn(GameObject obj)
    {
        // obj is the whole prompt instance, so destroying it removes the prompt; the click sound
        // plays afterwards when Root exists.
        Destroy(obj);
        GameObject gameObject = GameObject.Find("Root");
        if (gameObject != null)
        {
            Music Music1 = gameObject.GetComponent<Music>();
            Music1.PlayEffectMusic(0);
        }
    }
    #endregion

}
