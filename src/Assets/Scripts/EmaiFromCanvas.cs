/*
 * Shows the player's mail list, opens one mail with its rewards, and claims or deletes mail by
 * sending requests to the server. OnShowing finds the UI nodes, requests the mail list and the
 * player's props, and registers five reply handlers; OnClosing removes the same five. The list
 * reply builds one row per mail, and each row's hidden ID text is the key that row clicks, claim
 * loops and delete loops parse back into a mail number. Opening a row requests that mail, and its
 * reply fills the right-hand pane and wires the Receive button. Claim-all snapshots the balances,
 * then a delayed coroutine compares them with the updated data to build one summary message.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Init must run before OnShowing, because Init supplies the Data object that the handlers read and
/// change.
/// </summary>
public class EmaiFromCanvas : PanelBase
{
    /// <summary>
    /// Root of the instantiated skin; all later lookups use paths relative to it, so a renamed
    /// prefab node makes Find return null and the following GetComponent call throw.
    /// </summary>
    private Transform Main;
    private Button exit;
    private Button mask;

    private Button DeleteAll;
    private Button GetAll;
    private Button Receive;
    /// <summary>
    /// Detail pane for one opened mail; it stays hidden until GetPlayerMailByIdBack shows it.
    /// </summary>
    private Transform Right;

    /// <summary>
    /// Parent of the mail rows; every child must have Image, Email_NO, Email_Yes, Select, Date and
    /// ID children for the loops below to work.
    /// </summary>
    private Transform Msg_parent;
    /// <summary>
    /// Overwritten for each row built and again when a mail is opened, so it only ever refers to
    /// the latest one.
    /// </summary>
    private GameObject Msg_obj;
    /// <summary>
    /// Replaced with a new list on each successful list reply; it stays null before that, so
    /// FindPlayerMail throws if called earlier.
    /// </summary>
    private List<Mail> playerMailList;
    private List<MailProp> mailPropList;
    /// <summary>
    /// Replaced in Init by args[0]; gold, masonry and goods are read and changed through this
    /// object, while request user IDs come from Root.data.
    /// </summary>
    private Data data = new Data();

    /// <summary>
    /// One instance shared by every row the list reply parses; each row's button captures its own
    /// ID text rather than this object, so later rows overwriting these fields does not change
    /// earlier rows' clicks.
    /// </summary>
    Mail mail = new Mail();
    /// <summary>
    /// Sets the skin path and layer the base panel uses; args must hold a Data object first, or the
    /// cast or the index throws.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "EmaiFromCanvas";
        layer = PanelLayer.Layer1;
        data = (Data)args[0];
    }

    public override void OnShowing()
    {
        base.OnShowing();
        Transform skinTransform = skin.transform;
        // Main and skinTransform are the same transform, so paths from either resolve alike.
        Main = skin.transform;
        Msg_parent = Main.Find("Left/EmailList/Makes/Content");
        exit = skinTransform.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick);
        mask = skinTransform.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);
        DeleteAll = Main.Find("Left").Find("EmailList").Find("DeleteAll").GetComponent<Button>();
        DeleteAll.onClick.AddListener(DeleteAll_Click);
        GetAll = Main.Find("Left").Find("EmailList").Find("GetAll").GetComponent<Button>();
        GetAll.onClick.AddListener(GetAll_Click);
        Right = Main.Find("Right");
        // Hidden until a mail is opened, so the panel first shows only the list.
        Right.gameObject.SetActive(false);
        #region 获得玩家邮件
        // Each request carries the user ID; the answers come back as the SCLogic_ messages
        // registered below.
        ProtocolBytes proto3 = new ProtocolBytes();
        proto3.AddString("CSLogic_GetPlayerMailList");
        proto3.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(proto3);
        ProtocolBytes proto5 = new ProtocolBytes();
        proto5.AddString("CSLogic_GetPlayerProp");
        proto5.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(proto5);
        #endregion
        // Each AddListener here has a matching DelListener in OnClosing; keep them paired when
        // adding a reply type.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerMailListBack", GetPlayerMailListBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerMailByIdBack", GetPlayerMailByIdBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_OneKeyExtractionBack", OneKeyExtractionBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Getprop", ShopPropBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerProp", GetPlayerProp);
    }

    public override void OnClosing()
    {
        base.OnClosing();
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerMailListBack", GetPlayerMailListBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerMailByIdBack", GetPlayerMailByIdBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_OneKeyExtractionBack", OneKeyExtractionBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Getprop", ShopPropBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerProp", GetPlayerProp);
    }

    /// <summary>
    /// Both the Close button and the Mask route here.
    /// </summary>
    public void OnCloseClick()
    {
        Close();
    }

    /// <summary>
    /// 删除所有已领取奖励的邮件
    /// </summary>
    public void DeleteAll_Click()
    {
        // Set when at least one row qualifies, and it decides which message the dialog shows.
        bool temp = false;
        // A row qualifies when its Image marker is inactive, which the list and claim code set for
        // claimed mail.
        foreach (Transform item in Msg_parent)
        {
            if (!(item.Find("Image").gameObject.activeSelf))
            {
                ProtocolBytes proto5 = new ProtocolBytes();
                proto5.AddString("CSLogic_DeletePlayerMail");
                proto5.AddInt(Root.data.MyUser.ID);
                proto5.AddInt(int.Parse(item.Find("ID").GetComponent<Text>().text));
                NetMgr.srvConn.Send(proto5);
                // The row is destroyed 0.1 s later by DeleteMail, so the child list stays
                // unchanged while this loop enumerates it. The string name must match the
                // coroutine method exactly, because a rename is not caught at compile time.
                StartCoroutine("DeleteMail", item);
                temp = true;
            }
        }
        string message = string.Empty;
        if (temp)
        {
            message = "一键删除成功！";
        }
        else
        {
            message = "暂无可删除邮件";
        }
        // Same dialog prefab as ShowMsg with a different title; Yes and No both only close it.
        GameObject loadObj = UnityEngine.Resources.Load<GameObject>("other/Message");
        GameObject LockMessage = GameObject.Instantiate(loadObj);
        LockMessage.transform.SetParent(Main, false);
        LockMessage.transform.Find("Message/Title").GetComponent<Text>().text = "邮件删除";
        LockMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = message;
        Button YesBtn = LockMessage.transform.Find("Message/Yes").GetComponent<Button>();
        // Clears listeners already on the prefab's button, so only the close action remains.
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() => { YesOnclick(LockMessage.transform); });
        Button NoBtn = LockMessage.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.onClick.AddListener(() => { YesOnclick(LockMessage.transform); });
    }

    /// <summary>
    /// 一键领取
    /// </summary>
    public void GetAll_Click()
    {
        //一键领取成功之前
        int beforMasonry = data.MyUser.Masonry;
        // Balances before claiming; Calculation later subtracts them from the values
        // OneKeyExtractionBack has raised by then.
        int beforGold = data.MyUser.Gold;
        bool Istrue = false;
        #region 点击一键领取
        // An active Image marks an unclaimed row; each one sends its own extraction request and is
        // switched to the claimed look at once, without waiting for the reply.
        foreach (Transform item in Msg_parent)
        {
            if ((item.Find("Image").GetComponent<Image>()).gameObject.activeSelf)
            {
                ProtocolBytes proto5 = new ProtocolBytes();
                proto5.AddString("CSLogic_OneKeyExtraction");
                proto5.AddInt(Root.data.MyUser.ID);
                proto5.AddInt(int.Parse(item.Find("ID").GetComponent<Text>().text));
                item.Find("Image").GetComponent<Image>().gameObject.SetActive(false);
                item.Find("Email_NO").GetComponent<Image>().gameObject.SetActive(false);
                item.Find("Email_Yes").GetComponent<Image>().gameObject.SetActive(true);
                Istrue = true;
                NetMgr.srvConn.Send(proto5);
            }
        }
        #endregion
        #region 提取到的钻石和金币的数据
        // Only runs when at least one row was claimed; otherwise a no-reward message is shown
        // instead.
        if (Istrue)
        {
            MainCanvas Scritp = GameObject.Find("Canvas").GetComponent<MainCanvas>();
            if (Scritp != null) { StartCoroutine("RefreshUserInfo", Scritp); }
            // Layout: [gold, masonry, goods count, then a code from 1 to 6 and a count for each
            // goods]. For example, gold 100, masonry 20 and goods code 1 ×3 and code 5 ×1 give
            // [100, 20, 2, 1, 3, 5, 1]. Each goods entry is expected to match one of the six
            // names, so that it adds exactly two numbers.
            List<int> tempList = new List<int>();
            tempList.Add(beforGold);
            tempList.Add(beforMasonry);
            tempList.Add(data.goods.Count);
            foreach (var item in data.goods)
            {
                if (item.GoodsName == "扫荡券")
                {
                    tempList.Add(1);
                }
                else if (item.GoodsName == "喇叭")
                {
                    tempList.Add(2);
                }
                else if (item.GoodsName == "运动饮料")
                {
                    tempList.Add(3);
                }
                else if (item.GoodsName == "改名符")
                {
                    tempList.Add(4);
                }
                else if (item.GoodsName == "钥匙")
                {
                    tempList.Add(5);
                }
                else if (item.GoodsName == "月卡")
                {
                    tempList.Add(6);
                }
                tempList.Add(item.GoodsNumber);
            }
            // The 1.4 s wait gives the extraction replies time to update data before the
            // difference is taken; anything that arrives after that is not counted in the summary.
            StartCoroutine("Calculation", tempList);
        }
        else
        {
            ShowMsg("暂无奖励可领取！");
        }
        #endregion
    }

    /// <summary>
    /// 点击领取
    /// </summary>
    /// <param name="mail"></param>
    public void Receive_Click(int mailID, Mail mail, int ishave)
    {
        // Disabled at once, so a second click on the same mail cannot send the request again.
        Button recBtn = Main.Find("Right/Receive").GetComponent<Button>();
        recBtn.interactable = false;
        #region 领取奖励
        // Finds the row whose ID text matches and switches it to the claimed look: Image is hidden
        // and Email_Yes is shown.
        foreach (Transform item in Msg_parent)
        {
            if (mailID == int.Parse(item.Find("ID").GetComponent<Text>().text))
            {
                item.Find("Image").GetComponent<Image>().gameObject.SetActive(false);
                item.Find("Email_NO").GetComponent<Image>().gameObject.SetActive(false);
                item.Find("Email_Yes").GetComponent<Image>().gameObject.SetActive(true);
                recBtn.interactable = false;
            }
        }
        string msg = string.Empty;
        // Diamonds and gold are added to data.MyUser here, and each positive amount opens its own
        // dialog. A mail with gold, diamonds and two props therefore stacks four dialogs.
        if (mail.mailRewardDiamond > 0)
        {
            msg = "邮件奖励提取成功：恭喜获得钻石"+ mail.mailRewardDiamond;
            data.MyUser.Masonry += mail.mailRewardDiamond;
            ShowMsg(msg);
        }
        if (mail.mailRewardGold > 0)
        {
            msg = "邮件奖励提取成功：恭喜获得金币" + mail.mailRewardGold;
            data.MyUser.Gold += mail.mailRewardGold;
            ShowMsg(msg);
        }
        // ishave is the flag read with the mail; props only produce messages here and are not
        // added to data.goods. IDs 1 to 5 have messages, and any other ID is skipped silently.
        if (ishave == 1)
        {
            foreach (var item in mail.MailPropArray)
            {
                switch (item.PropId)
                {
                    case 1:
                        msg = "邮件奖励提取成功：恭喜获得扫荡卷" + item.PropCount + "张";
                        ShowMsg(msg);
                        break;
                    case 2:
                        msg = "邮件奖励提取成功：恭喜获得喇叭" + item.PropCount + "个";
                        ShowMsg(msg);
                        break;
                    case 3:
                        msg = "邮件奖励提取成功：恭喜获得运动饮料" + item.PropCount + "瓶";
                        ShowMsg(msg);
                        break;
                    case 4:
                        msg = "邮件奖励提取成功：恭喜获得改名符" + item.PropCount + "张";
                        ShowMsg(msg);
                        break;
                    case 5:
                        msg = "邮件奖励提取成功：恭喜获得钥匙" + item.PropCount + "把";
                        ShowMsg(msg);
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion
        #region 修改邮件领取状态
        // Sends the user ID, the mail number and the get-state value that GetPlayerMailByIdBack
        // loaded for this mail.
        ProtocolBytes proto5 = new ProtocolBytes();
        proto5.AddString("CSLogic_UpdateMailGetState");
        proto5.AddInt(Root.data.MyUser.ID);//玩家ID
        proto5.AddInt(mailID);//邮件ID
        proto5.AddInt(mail.mailGetState);//邮件领取状态
        NetMgr.srvConn.Send(proto5);
        #endregion
        //状态栏刷新
        MainCanvas Scritp = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        // The status bar refresh waits 1.35 s in RefreshUserInfo before it runs.
        if (Scritp != null) { StartCoroutine("RefreshUserInfo", Scritp); }
    }

    /// <summary>
    /// 奖励提示框
    /// </summary>
    /// <param name="str_msg"></param>
    public void ShowMsg(string str_msg)
    {
        // The prefab is loaded and instantiated on every call, so repeated calls stack dialogs.
        // SetParent with false keeps the prefab's local layout under Main.
        GameObject loadObj = UnityEngine.Resources.Load<GameObject>("other/Message");
        GameObject LockMessage = GameObject.Instantiate(loadObj);
        LockMessage.transform.SetParent(Main, false);
        LockMessage.transform.Find("Message/Title").GetComponent<Text>().text = "奖  励";
        LockMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = str_msg;
        Button YesBtn = LockMessage.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() => { YesOnclick(LockMessage.transform); });
        Button NoBtn = LockMessage.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.onClick.AddListener(() => { YesOnclick(LockMessage.transform); });
    }

    /// <summary>
    /// 点击确定
    /// </summary>
    public void YesOnclick(Transform obj)
    {
        // Destroys the dialog root, then plays effect 0 when a Root object with Music exists;
        // without that object the dialog still closes silently.
        Destroy(obj.gameObject);
        //播放音效
        GameObject obj1 = GameObject.Find("Root");
        if (obj1 != null)
        {
            Music tempScript = obj1.GetComponent<Music>();
            tempScript.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 获得邮件
    /// </summary>
    public void GetPlayerMailById(int mailID)
    {
        // The reply arrives as SCLogic_GetPlayerMailByIdBack.
        ProtocolBytes proto5 = new ProtocolBytes();
        proto5.AddString("CSLogic_GetPlayerMailById");
        proto5.AddInt(Root.data.MyUser.ID);
        proto5.AddInt(mailID);
        NetMgr.srvConn.Send(proto5);
    }

    /// <summary>
    /// 获得邮件返回
    /// </summary>
    /// <param name="protoBase"></param>
    public void GetPlayerMailListBack(ProtocolBase protoBase)
    {
        // Reads in the server's write order, with start advanced by ref on each read. The order is
        // name, result, isBack, then on 1 a count followed by seven fields per mail. One read out
        // of order shifts every later field.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int result = proto.GetInt(start, ref start);
        int isBack = proto.GetInt(start, ref start);
        if (isBack == 1)
        {

            int count = proto.GetInt(start, ref start);
            playerMailList = new List<Mail>();
            for (int i = 0; i < count; i++)
            {
                // This leading int is read only to keep the offset aligned.
                int propId = proto.GetInt(start, ref start);
                mail.mailType = proto.GetInt(start, ref start);
                mail.mailNumber = proto.GetInt(start, ref start);
                mail.mailName = proto.GetString(start, ref start);
                mail.mailState = proto.GetInt(start, ref start);
                mail.mailTime = proto.GetString(start, ref start);
                mail.mailGetState = proto.GetInt(start, ref start);
                GameObject loadObj = Resources.Load<GameObject>("other/EmailMsg");
                Msg_obj = GameObject.Instantiate(loadObj, Msg_parent);
                Image Email_NO = Msg_obj.transform.Find("Email_NO").GetComponent<Image>();
                Image Email_Yes = Msg_obj.transform.Find("Email_Yes").GetComponent<Image>();
                Image Msg_Image = Msg_obj.transform.Find("Image").GetComponent<Image>();
                Image Msg_Select = Msg_obj.transform.Find("Select").GetComponent<Image>();
                Text Date1 = Msg_obj.transform.Find("Date").GetComponent<Text>();
                Text mailid = Msg_obj.transform.Find("ID").GetComponent<Text>();
                mailid.text = mail.mailNumber.ToString();
                // mailState 0 shows Email_NO and 1 shows Email_Yes; other values leave both icons
                // as the prefab set them.
                if (mail.mailState ==0)
                {
                    Email_NO.gameObject.SetActive(true);
                    Email_Yes.gameObject.SetActive(false);
                }
                else if (mail.mailState == 1)
                {
                    Email_Yes.gameObject.SetActive(true);
                    Email_NO.gameObject.SetActive(false);
                }
                // The Image marker tells unclaimed (0, active) from claimed (1, inactive);
                // DeleteAll_Click and GetAll_Click rely only on this marker.
                if (mail.mailGetState == 0)
                {
                    Msg_Image.gameObject.SetActive(true);
                }
                else if (mail.mailGetState == 1)
                {
                    Msg_Image.gameObject.SetActive(false);
                }
                Date1.text = mail.mailTime;
                Button MailButton = Msg_obj.GetComponent<Button>();
                MailButton.onClick.RemoveAllListeners();
                // The closure captures this row's own mailid Text, so each button requests its own
                // mail even though the mail field is reused.
                MailButton.onClick.AddListener(() =>
               {
                   GetPlayerMailById(int.Parse(mailid.text));
               });
            }
        }
    }

    /// <summary>
    /// 点击获得邮件返回
    /// </summary>
    /// <param name="protoBase"></param>
    public void GetPlayerMailByIdBack(ProtocolBase protoBase)
    {
        // Same header as the list reply, with theme, content, sender, gold and diamond added, then
        // an isHave flag. When the flag is 1, a prop count follows with five ints per prop, of
        // which the first is kept as PropId and the third as PropCount.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int result = proto.GetInt(start, ref start);
        int isBack = proto.GetInt(start, ref start);
        if (isBack == 1)
        {
            // A fresh local Mail hides the field, so the Receive closure keeps this mail's values
            // even if another mail is opened later.
            Mail mail = new Mail();
            int propId = proto.GetInt(start, ref start);
            mail.mailType = proto.GetInt(start, ref start);
            mail.mailNumber = proto.GetInt(start, ref start);
            mail.mailName = proto.GetString(start, ref start);
            mail.mailState = proto.GetInt(start, ref start);
            mail.mailTime = proto.GetString(start, ref start);
            mail.mailTheme = proto.GetString(start, ref start);
            mail.mailContent = proto.GetString(start, ref start);
            mail.mailSendName = proto.GetString(start, ref start);
            mail.mailGetState = proto.GetInt(start, ref start);
            mail.mailRewardGold = proto.GetInt(start, ref start);
            mail.mailRewardDiamond = proto.GetInt(start, ref start);

            int isHave = proto.GetInt(start, ref start);
            if (isHave == 1)
            {
                int count = proto.GetInt(start, ref start);
                mail.MailPropArray = new MailProp[count];
                mailPropList = new List<MailProp>();
                for (int i = 0; i < count; i++)
                {
                    MailProp mailProp3 = new MailProp();
                    mailProp3.PropId = proto.GetInt(start, ref start);
                    // The second, fourth and fifth ints of each prop are read only to advance the
                    // offset.
                    proto.GetInt(start, ref start);
                    mailProp3.PropCount = proto.GetInt(start, ref start);
                    proto.GetInt(start, ref start);
                    proto.GetInt(start, ref start);
                    mail.MailPropArray[i] = mailProp3;
                }
            }
            #region 修改邮件状态
            // Opening a mail with state 0 reports it to the server, sending the number and the
            // current state value.
            if (mail.mailState == 0)
            {
                ProtocolBytes proto5 = new ProtocolBytes();
                proto5.AddString("CSLogic_UpdateMailState");
                proto5.AddInt(Root.data.MyUser.ID);
                proto5.AddInt(mail.mailNumber);
                proto5.AddInt(mail.mailState);
                NetMgr.srvConn.Send(proto5);
            }
            #endregion
            // Transform.Find returns the first child with this name.
            Transform mailTransform = Main.Find("Left/EmailList/Makes/Content/EmailMsg(Clone)");
            Msg_obj= mailTransform.transform.gameObject;
            Text mailid = Msg_obj.transform.Find("ID").GetComponent<Text>();
            Right.gameObject.SetActive(true);
            Text title = Main.Find("Right/Title_Val").GetComponent<Text>();
            Text sendPeople = Main.Find("Right/SendPeople_Val").GetComponent<Text>();
            Button ReceiveBut = Main.Find("Right/Receive").GetComponent<Button>();
            #region 按钮事件
            // Removes the listener left from the previously opened mail; a new one is added only
            // when the mail is unclaimed, otherwise the button stays disabled.
            ReceiveBut.onClick.RemoveAllListeners();
            if (mail.mailGetState == 0)
            {
                ReceiveBut.interactable = true;
                ReceiveBut.onClick.AddListener(() => { Receive_Click(mail.mailNumber, mail, isHave); });
            }
            else
            {
                ReceiveBut.interactable = false;
            }
            #endregion
            foreach (Transform item in Msg_parent)
            {
                if (mail.mailNumber == int.Parse(item.Find("ID").GetComponent<Text>().text))
                {
                    if (mail.mailState == 0)
                    {
                        item.Find("Email_NO").GetComponent<Image>().gameObject.SetActive(true);
                        item.Find("Email_Yes").GetComponent<Image>().gameObject.SetActive(false);
                    }
                    else if (mail.mailState == 1)
                    {
                        item.Find("Email_NO").GetComponent<Image>().gameObject.SetActive(false);
                        item.Find("Email_Yes").GetComponent<Image>().gameObject.SetActive(true);
                    }
                    if (mail.mailGetState == 0)
                    {
                        item.Find("Image").GetComponent<Image>().gameObject.SetActive(true);
                    }
                    else if (mail.mailGetState == 1)
                    {
                        item.Find("Image").GetComponent<Image>().gameObject.SetActive(false);
                    }
                    Image Msg_img = item.Find("Image").GetComponent<Image>();
                    // Whatever mailState was, the matching row ends with Email_Yes shown, because
                    // the mail has now been opened.
                    item.Find("Email_NO").GetComponent<Image>().gameObject.SetActive(false);
                    item.Find("Email_Yes").GetComponent<Image>().gameObject.SetActive(true);
                }
            }
            sendPeople.text = mail.mailContent;
            title.text = mail.mailName;
            // All six reward slots are hidden first, so slots from a previously opened mail do not
            // stay visible.
            Main.Find("Right/Reward/Makes/Content1/Sweep").gameObject.SetActive(false);
            Main.Find("Right/Reward/Makes/Content1/Horn").gameObject.SetActive(false);
            Main.Find("Right/Reward/Makes/Content1/SportDrinks").gameObject.SetActive(false);
            Main.Find("Right/Reward/Makes/Content1/ChangeName").gameObject.SetActive(false);
            Main.Find("Right/Reward/Makes/Content1/jinbi").gameObject.SetActive(false);
            Main.Find("Right/Reward/Makes/Content1/zuanshi").gameObject.SetActive(false);

            if (mail.MailPropArray != null)
            {
                for (int i = 0; i < mail.MailPropArray.Length; i++)
                {
                    MailProp prop = mail.MailPropArray[i];
                    int PropId = prop.PropId;
                    int PropCount = prop.PropCount;
                    // Only IDs 1 to 4 have a slot here. A repeated ID writes the same slot again,
                    // so the last count wins.
                    if (PropId == 1)
                    {
                        Main.Find("Right/Reward/Makes/Content1/Sweep").gameObject.SetActive(true);
                        Main.Find("Right/Reward/Makes/Content1/Sweep/Text").GetComponent<Text>().text = "x" + PropCount;
                    }
                    else if (PropId == 2)
                    {
                        Main.Find("Right/Reward/Makes/Content1/Horn").gameObject.SetActive(true);
                        Main.Find("Right/Reward/Makes/Content1/Horn/Text").GetComponent<Text>().text = "x" + PropCount;
                    }
                    else if (PropId == 3)
                    {
                        Main.Find("Right/Reward/Makes/Content1/SportDrinks").gameObject.SetActive(true);
                        Main.Find("Right/Reward/Makes/Content1/SportDrinks/Text").GetComponent<Text>().text = "x" + PropCount;
                    }
                    else if (PropId == 4)
                    {
                        Main.Find("Right/Reward/Makes/Content1/ChangeName").gameObject.SetActive(true);
                        Main.Find("Right/Reward/Makes/Content1/ChangeName/Text").GetComponent<Text>().text = "x" + PropCount;
                    }
                }
            }

            // Gold and diamond slots are shown for any nonzero value, including negative ones.
            if (mail.mailRewardGold != 0)
            {
                Main.Find("Right/Reward/Makes/Content1/jinbi").gameObject.SetActive(true);
                Main.Find("Right/Reward/Makes/Content1/jinbi/Text").GetComponent<Text>().text = "x" + mail.mailRewardGold;
            }
            if (mail.mailRewardDiamond != 0)
            {
                Main.Find("Right/Reward/Makes/Content1/zuanshi").gameObject.SetActive(true);
                Main.Find("Right/Reward/Makes/Content1/zuanshi/Text").GetComponent<Text>().text = "x" + mail.mailRewardDiamond;
            }
        }
    }

    /// <summary>
    /// 根据邮件ID获得邮件
    /// </summary>
    /// <param name="maileNumber"></param>
    /// <returns></returns>
    public Mail FindPlayerMail(int maileNumber)
    {
        // Linear search that returns the first mail with the number, or null when none matches.
        foreach (var item in playerMailList)
        {
            if (item.mailNumber == maileNumber)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// One reply per extraction request sent by GetAll_Click. Gold and masonry are added to data
    /// only when positive, and Calculation's summary depends on these additions.
    /// </summary>
    public void OneKeyExtractionBack(ProtocolBase protoBase)
    {
        int kind = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        //协议名
        string protoName = proto.GetString(kind, ref kind);
        int Result = proto.GetInt(kind, ref kind);
        int Result_val = proto.GetInt(kind, ref kind);
        if (Result_val == 1)
        {
            int Result_Gold = proto.GetInt(kind, ref kind);
            int Result_Masonry = proto.GetInt(kind, ref kind);
            int isNull = proto.GetInt(kind, ref kind);
            if (isNull == 1)
            {
                //道具数量
                int count = proto.GetInt(kind, ref kind);
                // The prop pairs are read to advance the offset but are not applied to data.goods
                // here.
                for (int i = 0; i < count; i++)
                {
                    int PropID = proto.GetInt(kind, ref kind);
                    int PropCount = proto.GetInt(kind, ref kind);


                }
            }
            if (Result_Gold > 0)
            {
                data.MyUser.Gold += Result_Gold;
            }
            if (Result_Masonry > 0)
            {
                data.MyUser.Masonry += Result_Masonry;
            }
        }
    }

    public void ShopPropBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        // Result, isBack and Price are read to advance the offset and are not checked.
        string protoName = proto.GetString(start, ref start);
        int Result = proto.GetInt(start, ref start);
        int isBack = proto.GetInt(start, ref start);
        int Price = proto.GetInt(start, ref start);
        string Name = proto.GetString(start, ref start);
        int Count = proto.GetInt(start, ref start);
        bool Isbool = false;
        // Adds Count to every goods entry with the same name; when none matches, a new entry is
        // appended with Count as its number.
        foreach (Goods item in data.goods)
        {
            if (item.GoodsName == Name)
            {
                Isbool = true;
                item.GoodsNumber = item.GoodsNumber + Count;

            }
        }
        if (!Isbool)
        {
            Goods gooditem = new Goods();
            gooditem.GoodsName = Name;
            gooditem.GoodsNumber = Count;
            data.goods.Add(gooditem);
        }
    }


    /// <summary>
    /// 点击是
    /// </summary>
    public void Back_Yes(Transform Btn)
    {
        // Expects the button two levels below the dialog root, as Message/Yes is; a different
        // depth would destroy the wrong object.
        Destroy(Btn.parent.parent.gameObject);
        //播放音效
        GameObject obj = GameObject.Find("Root");
        if (obj != null)
        {
            Music tempScript = obj.GetComponent<Music>();
            tempScript.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Unlike ShopPropBack, counts are set here rather than added, so this reply acts as a full
    /// snapshot of the player's props.
    /// </summary>
    public void GetPlayerProp(ProtocolBase protoBase)
    {
        Transform Sweep = Main.Find("PostionList/Sweep");
        Transform Horn = Main.Find("PostionList/Horn");
        Transform SportDrinks = Main.Find("PostionList/SportDrinks");
        Transform ChangeName = Main.Find("PostionList/ChangeName");
        Transform yaoshi = Main.Find("PostionList/yaoshi");

        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int Result = proto.GetInt(start, ref start);
        int count = proto.GetInt(start, ref start);
        for (int i = 0; i < count; i++)
        {
            // Each prop is id, price, name and count, and it is matched to data.goods by name, not
            // by id.
            int PropId = proto.GetInt(start, ref start);
            int PropPrice = proto.GetInt(start, ref start);
            string PropName = proto.GetString(start, ref start);
            int PropCount = proto.GetInt(start, ref start);
            bool IsBool = false;
            foreach (Goods item in data.goods)
            {
                if (item.GoodsName == PropName)
                {
                    IsBool = true;
                    item.GoodsNumber = PropCount;
                }
            }
            if (!IsBool)
            {
                Goods Goodsitem = new Goods();
                Goodsitem.GoodsName = PropName;
                Goodsitem.GoodsNumber = PropCount;
                data.goods.Add(Goodsitem);
            }
        }
    }

    private IEnumerator RefreshUserInfo(MainCanvas Scritp)
    {
        // After the wait, the null check also covers a MainCanvas destroyed in the meantime, since
        // Unity's == treats destroyed objects as null.
        yield return new WaitForSeconds(1.35f);
        if (Scritp != null)
        {
            Scritp.UpdataUserInfo();
        }
    }

    private IEnumerator Calculation(List<int> tempList)
    {
        yield return new WaitForSeconds(1.4f);
        int tempGold = tempList[0];
        int tempMasonry = tempList[1];
        int sdqCount = 0;
        int lbCount = 0;
        int ylCount = 0;
        int gmfCount = 0;
        int ysCount = 0;
        int ykCount = 0;
        int goodsCount = tempList[2];
        // i advances by two per pass (once in the loop header and once at 695), reading pairs at
        // 3+i and 4+i. With [100, 20, 2, 1, 3, 5, 1], i=0 gives code 1 count 3, and i=2 gives code
        // 5 count 1.
        for (int i = 0; i < goodsCount * 2; i++)
        {
            int Key = tempList[3 + i];
            int Val = tempList[4 + i];
            i++;
            if (Key == 1)
            {
                sdqCount = Val;
            }
            else if (Key == 2)
            {
                lbCount = Val;
            }
            else if (Key == 3)
            {
                ylCount = Val;
            }
            else if (Key == 4)
            {
                gmfCount = Val;
            }
            else if (Key == 5)
            {
                ysCount = Val;
            }
            else if (Key == 6)
            {
                ykCount = Val;
            }
        }
        int sdq = 0;
        int lb = 0;
        int yl = 0;
        int gmf = 0;
        int ys = 0;
        // Each gain is the current count minus the snapshot; for example, code 1 with 3 before and
        // 5 now gives sdq = 2. A goods not in the snapshot keeps a count of 0 there, so its whole
        // number counts as gained.
        foreach (Goods item in data.goods)
        {
            if (item.GoodsName == "扫荡券")
            {
                sdq = item.GoodsNumber - sdqCount;
            }
            else if (item.GoodsName == "喇叭")
            {
                lb = item.GoodsNumber - lbCount;
            }
            else if (item.GoodsName == "运动饮料")
            {
                yl = item.GoodsNumber - ylCount;
            }
            else if (item.GoodsName == "改名符")
            {
                gmf = item.GoodsNumber - gmfCount;
            }
            else if (item.GoodsName == "钥匙")
            {
                ys = item.GoodsNumber - ysCount;
            }
        }
        // Only positive differences are added to the message, so when nothing rose the dialog
        // shows just the prefix.
        int gold = data.MyUser.Gold - tempGold;
        int masonry = data.MyUser.Masonry - tempMasonry;
        string temp = "一键提取邮件成功：共获得 ";
        if (gold > 0)
        {
            temp += " 金币：" + gold;
        }
        if (masonry > 0)
        {
            temp += " 钻石：" + masonry;
        }
        if (sdq > 0)
        {
            temp += " 扫荡券：" + sdq;
        }
        if (lb > 0)
        {
            temp += " 喇叭：" + lb;
        }
        if (yl > 0)
        {
            temp += " 运动饮料：" + yl;
        }
        if (gmf > 0)
        {
            temp += " 改名符：" + gmf;
        }
        if (ys > 0)
        {
            temp += " 钥匙：" + ys;
        }
       ShowMsg(temp);
        
    }

    private IEnumerator DeleteMail(Transform mail)
    {
        // The null check uses Unity's destroyed-object comparison, so a row already removed in the
        // 0.1 s wait is skipped.
        yield return new WaitForSeconds(0.1f);
        if (mail != null)
        {
            DestroyImmediate(mail.gameObject);
        }
    }
}
