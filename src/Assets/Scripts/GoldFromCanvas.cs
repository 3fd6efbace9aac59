/*
 * Sells gold for the Masonry currency through a panel of six fixed offers. Each offer button calls
 * Btn_confirm with its amount, which opens a confirmation popup whose Yes button calls Btn_Click.
 * Btn_Click checks the local Masonry balance, then either sends a CSLogic_ByGold request or shows
 * a popup saying the balance is too low. While the panel is shown, two server replies are handled:
 * BackReturn subtracts the spent amount on success, and Back_Currency adds to Masonry, Gold or
 * ArenaScore. Both handlers are registered in OnShowing and removed in OnClosing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GoldFromCanvas : PanelBase
{
    /// <summary>
    /// Root transform of the loaded skin. Every popup is parented here and every offer button is
    /// found under it. It is set in OnShowing, so it is null until the panel has been shown.
    /// </summary>
    Transform Main;

    /// <summary>
    /// 关闭
    /// </summary>
    Button exit;
    Button mask;

    /// <summary>
    /// Each field holds the Button under GoodsN. The amount sent is the one passed to Btn_confirm
    /// in OnShowing, not the number in the field name: Btn_10 sends 20 and Btn_500 sends 1000.
    /// </summary>
    Button Btn_10;
    Button Btn_50;
    Button Btn_100;
    Button Btn_200;
    Button Btn_300;
    Button Btn_500;


    /// <summary>
    /// Player state that this panel reads and changes. The default instance is replaced in Init by
    /// the Data passed as args[0].
    /// </summary>
    Data data = new Data();

    public GoldFromCanvas()
    {
    }
    /// <summary>
    /// Expects args[0] to be a Data. An empty args array throws IndexOutOfRangeException, and an
    /// argument of another type throws InvalidCastException.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "GoldFromCanvas";
        layer = PanelLayer.Layer1;
        data = (Data)args[0];
    }
    public override void OnShowing()
    {
        base.OnShowing();

        Transform skintransform = skin.transform;
        Main = skin.transform;
        // Both Close and Mask close the panel. Each Find path must exist in the skin, because a
        // null from Find makes GetComponent throw.
        exit = skintransform.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick);
        mask = skintransform.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);


        /// 不同类别商品购买按钮添加功能
        Btn_10 = Main.Find("Goods1").Find("Button").GetComponent<Button>();
        Btn_10.onClick.AddListener(
            () => {
                Btn_confirm(20);
            }
            );
        Btn_50 = Main.Find("Goods2").Find("Button").GetComponent<Button>();
        Btn_50.onClick.AddListener(
            () => {
                Btn_confirm(100);
            }
            );
        Btn_100 = Main.Find("Goods3").Find("Button").GetComponent<Button>();
        Btn_100.onClick.AddListener(
            () => {
                Btn_confirm(200);
            }
            );
        Btn_200 = Main.Find("Goods4").Find("Button").GetComponent<Button>();
        Btn_200.onClick.AddListener(
            () => {
                Btn_confirm(400);
            }
            );
        Btn_300 = Main.Find("Goods5").Find("Button").GetComponent<Button>();
        Btn_300.onClick.AddListener(
            () => {
                Btn_confirm(600);
            }
            );
        Btn_500 = Main.Find("Goods6").Find("Button").GetComponent<Button>();
        Btn_500.onClick.AddListener(
            () => {
                Btn_confirm(1000);
            }
            );












        // The same method groups must be passed to DelListener in OnClosing so that the handlers
        // are removed when the panel closes.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Getcurrency", Back_Currency);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_ByGold", BackReturn);
    }
    public override void OnClosing()
    {
        base.OnClosing();
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Getcurrency", Back_Currency);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_ByGold", BackReturn);
    }
    /// <summary>
    /// Closes first, then plays effect 0 if an object named Root exists. Without Root, the panel
    /// still closes, just without sound.
    /// </summary>
    public void OnCloseClick()
    {
        Close();


        GameObject MusicObject = GameObject.Find("Root");
        if (MusicObject != null)
        {
            Music Music = MusicObject.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }
    }

    //商品单击事件
    public void Btn_Click(int Val)
    {
        // Every accepted value runs the same steps. If Masonry covers Val, a CSLogic_ByGold
        // message with the user ID and Val is sent; otherwise an insufficient-balance popup is
        // built with only Yes enabled. Masonry is not reduced here; BackReturn does that when the
        // reply arrives. Example: with Masonry 150, Val 100 sends a request and Val 200 shows the
        // popup.
        if (Val == 20)
        {
            if (data.MyUser.Masonry >= Val)
            {

                // Written as protocol name, user ID, amount; this order is the message layout.
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_ByGold");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Val);
                NetMgr.srvConn.Send(protocol);
            }
            else
            {
                // A fresh instance of the other/Message prefab, parented to Main with
                // worldPositionStays false so it keeps its local layout inside the panel.
                GameObject ShopMessageResources = Resources.Load<GameObject>("other/Message");
                GameObject ShopMessage = GameObject.Instantiate(ShopMessageResources);
                ShopMessage.transform.SetParent(Main, false);

                string Message = "钻石不足，兑换失败！";

                ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
                ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Message;

                Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                // Yes removes the popup through SignFailYesBtn. No is disabled because there is
                // nothing to cancel.
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    SignFailYesBtn(YesBtn.transform);
                });

                Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.interactable = false;
            }
        }
        else if (Val == 100)
        {
            if (data.MyUser.Masonry >= Val)
            {

                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_ByGold");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Val);
                NetMgr.srvConn.Send(protocol);
            }
            else
            {
                GameObject ShopMessageResources = Resources.Load<GameObject>("other/Message");
                GameObject ShopMessage = GameObject.Instantiate(ShopMessageResources);
                ShopMessage.transform.SetParent(Main, false);

                string Message = "钻石不足，兑换失败！";

                ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
                ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Message;

                Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    SignFailYesBtn(YesBtn.transform);
                });

                Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.interactable = false;
            }
        }
        else if (Val == 200)
        {
            if (data.MyUser.Masonry >= Val)
            {

                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_ByGold");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Val);
                NetMgr.srvConn.Send(protocol);
            }
            else
            {
                GameObject ShopMessageResources = Resources.Load<GameObject>("other/Message");
                GameObject ShopMessage = GameObject.Instantiate(ShopMessageResources);
                ShopMessage.transform.SetParent(Main, false);

                string Message = "钻石不足，兑换失败！";

                ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
                ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Message;

                Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    SignFailYesBtn(YesBtn.transform);
                });

                Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.interactable = false;
            }
        }
        else if (Val == 400)
        {
            if (data.MyUser.Masonry >= Val)
            {

                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_ByGold");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Val);
                NetMgr.srvConn.Send(protocol);
            }
            else
            {
                GameObject ShopMessageResources = Resources.Load<GameObject>("other/Message");
                GameObject ShopMessage = GameObject.Instantiate(ShopMessageResources);
                ShopMessage.transform.SetParent(Main, false);

                string Message = "钻石不足，兑换失败！";

                ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
                ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Message;

                Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    SignFailYesBtn(YesBtn.transform);
                });

                Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.interactable = false;
            }
        }
        else if (Val == 600)
        {
            if (data.MyUser.Masonry >= Val)
            {

                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_ByGold");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Val);
                NetMgr.srvConn.Send(protocol);
            }
            else
            {
                GameObject ShopMessageResources = Resources.Load<GameObject>("other/Message");
                GameObject ShopMessage = GameObject.Instantiate(ShopMessageResources);
                ShopMessage.transform.SetParent(Main, false);

                string Message = "钻石不足，兑换失败！";

                ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
                ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Message;

                Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    SignFailYesBtn(YesBtn.transform);
                });

                Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.interactable = false;
            }
        }
        else if (Val == 1000)
        {
            if (data.MyUser.Masonry >= Val)
            {

                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_ByGold");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Val);
                NetMgr.srvConn.Send(protocol);
            }
            else
            {
                GameObject ShopMessageResources = Resources.Load<GameObject>("other/Message");
                GameObject ShopMessage = GameObject.Instantiate(ShopMessageResources);
                ShopMessage.transform.SetParent(Main, false);

                string Message = "钻石不足，兑换失败！";

                ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";
                ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Message;

                Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    SignFailYesBtn(YesBtn.transform);
                });

                Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.interactable = false;
            }
        }
        else
        {
            // A value other than the six listed only logs. No request is sent and no popup
            // appears, though the sound below still plays.
            Debug.Log("单击出错，钻石兑换金币。钻石数据出错！");
        }
        // Runs after every branch, so each click plays effect 0 when Root exists.
        GameObject MusicObject = GameObject.Find("Root");
        if (MusicObject != null)
        {
            Music Music = MusicObject.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }
    }


    public void Btn_confirm(int Val)
    {

        // Zero or negative amounts return before any popup or sound.
        if (Val <= 0)
        {
            return;
        }
        
            GameObject ShopMessageResources = Resources.Load<GameObject>("other/Message");
            GameObject ShopMessage = GameObject.Instantiate(ShopMessageResources);
            ShopMessage.transform.SetParent(Main, false);

            ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "信  息";

            // No is enabled here, unlike in the failure popups, and destroys the popup at once
            // without sending anything.
            Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = true;
            NoBtn.onClick.AddListener(() =>
            {
                GameObject.Destroy(ShopMessage);
            });

            Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            // Yes sends through Btn_Click, then disables itself so that a second click during the
            // 0.1 s before the popup is destroyed cannot send a second request.
            YesBtn.onClick.AddListener(() =>
            {
                Btn_Click(Val);
                YesBtn.interactable = false;
                GameObject.Destroy(ShopMessage, 0.1f);
            });

            // The amount in the text is Val, the same value later passed to Btn_Click, for example
            // 400 for Goods4.
            string Message = "是否确定使用" + Val.ToString() + "钻石购买金币？";
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Message;
        
        GameObject MusicObject = GameObject.Find("Root");
        if (MusicObject != null)
        {
            Music Music = MusicObject.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }


    }

    /// <summary>
    /// Yes sits at Message/Yes inside the popup, so its parent is Message and its grandparent is
    /// the popup root. Destroying that grandparent removes the whole popup. Any button passed here
    /// must sit exactly two levels below the popup root.
    /// </summary>
    public void SignFailYesBtn(Transform Btn)
    {
        GameObject.Destroy(Btn.parent.parent.gameObject);
    }

    public void Back_Currency(ProtocolBase protoBase)
    {
        // Reads name, user ID, Type and amount in that order, each read advancing start. Type 1
        // adds to Masonry, 2 to Gold and 3 to ArenaScore. Any other Type changes nothing and still
        // shows the popup, with empty text.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int Username = protocol.GetInt(start, ref start);
        int Type = protocol.GetInt(start, ref start);
        int CurrencyNumber = protocol.GetInt(start, ref start);

        string Message = string.Empty;
        if (Type == 1)
        {
            data.MyUser.Masonry = data.MyUser.Masonry + CurrencyNumber;
            Message = "获得钻石" + CurrencyNumber.ToString() + "。点击确定继续。";
        }
        else if (Type == 2)
        {
            data.MyUser.Gold = data.MyUser.Gold + CurrencyNumber;
            Message = "兑换成功,获得金币" + CurrencyNumber.ToString() +"。点击确定继续。";
        }
        else if (Type == 3)
        {
            data.MyUser.ArenaScore = data.MyUser.ArenaScore + CurrencyNumber;
            Message = "获得竞技分" + CurrencyNumber.ToString() +"。点击确定继续。";
        }

        // An object named Canvas must exist. The null check only skips the refresh when that
        // object has no MainCanvas component.
        MainCanvas MyScript = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (MyScript != null)
        {
            MyScript.UpdataUserInfo();
        }

        // Shown after the balance update, so the main view already reflects the new amount when
        // the popup appears.
        GameObject ShopMessageResources = Resources.Load<GameObject>("other/Message");
        GameObject ShopMessage = GameObject.Instantiate(ShopMessageResources);
        ShopMessage.transform.SetParent(Main, false);

        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
        ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = Message;

        Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {
            SignFailYesBtn(YesBtn.transform);
        });

        Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.interactable = false;
    }

    public void BackReturn(ProtocolBase protoBase)
    {
        // Same reply layout as Back_Currency: name, user ID, Result, amount.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int Username = protocol.GetInt(start, ref start);
        int Result = protocol.GetInt(start, ref start);
        int CurrencyNumber = protocol.GetInt(start, ref start);

        
        // Result 0 means failure: a popup is shown and no balance changes. Any other Result
        // subtracts the amount; for example, Masonry 500 and amount 200 gives 300. Gold is not
        // raised here; it grows only in Back_Currency on a Type 2 reply.
        if (Result == 0)
        {
            GameObject ShopMessageResources = Resources.Load<GameObject>("other/Message");
            GameObject ShopMessage = GameObject.Instantiate(ShopMessageResources);
            ShopMessage.transform.SetParent(Main, false);

            ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "兑换失败！";

            Button YesBtn = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                SignFailYesBtn(YesBtn.transform);
            });

            Button NoBtn = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;
        }
        else
        {
            data.MyUser.Masonry = data.MyUser.Masonry - CurrencyNumber;
            MainCanvas MyScript = GameObject.Find("Canvas").GetComponent<MainCanvas>();
            if (MyScript != null)
            {
                MyScript.UpdataUserInfo();
            }
        }
    }
}
