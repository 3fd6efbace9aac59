/*
 * Shows a ranking panel whose content comes entirely from request and reply messages on
 * NetMgr.srvConn. Init keeps the Data argument. OnShowing binds every button, sends a first
 * CSLogic_GetRankingVal request with category 1, registers seven reply handlers that OnClosing
 * removes again, and loads the avatar and award sprites into lists addressed by index. Each tab
 * click sends a request with a category number, disables its own button and raises the wait
 * overlay. Each reply handler reads the message in a fixed field order, replaces the rows it
 * cloned earlier, fills the player's own row and hides the overlay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The handlers share the cached transforms, the two sprite lists and data. Every handler assumes
/// OnShowing has already looked those up and filled the lists, so none of them may run before
/// OnShowing.
/// </summary>
public class RankingListFromCanvas : PanelBase
{
    private Button exit;
    private Button mask;
    /// <summary>
    /// Set to the skin root in OnShowing. Every named child (tabs, lists, UserInformation) is
    /// looked up below it, and message popups are parented to it.
    /// </summary>
    private Transform Main;
    private Button SportsBtn;
    private Button LevelBtn;
    private Button MasonryBtn;
    private Button GoldBtn;
    /// <summary>
    /// Content container of the list that RankArenaScore, RankLv, RankMasonry and RankGold replies
    /// fill. It holds a fixed child named Ranking1 for the player's own entry, plus cloned rows.
    /// </summary>
    private Transform RankingParent;
    private Button ZhouBangBtn;
    private Button ZongBangBtn;
    /// <summary>
    /// Content container of the list that GameStatisticData replies fill. Like RankingParent, it
    /// keeps a fixed Ranking1 child and receives cloned rows.
    /// </summary>
    private Transform ZhouRankingParent;
    private Button GuanlanBtn;
    private Button SheshouBtn;
    private Button ZhugongBtn;
    private Button GaimaoBtn;
    private Button LanbanBtn;
    private Button QiangduanBtn;
    private Button MvpBtn;
    /// <summary>
    /// A profile panel that stays in the skin and is only switched on and off. RankUserInfo
    /// activates it and fills it, and ExitUserInfo hides it.
    /// </summary>
    private Transform UserInformation;
    /// <summary>
    /// Replaced in Init by the caller's Data. Its MyUser.ID is the sender ID in every outgoing
    /// request from this panel.
    /// </summary>
    private Data data = new Data();
    /// <summary>
    /// Avatar sprites in load order: index k holds Player/UserPng/{k+1}. Handlers map an avatar
    /// number n (1 to 36) to index n-1 and use index 18 when the number is 0.
    /// </summary>
    private List<Sprite> UserImgList = new List<Sprite>();
    /// <summary>
    /// Award sprites in load order: index k holds Image/AwardList/{k+1}. The handlers use indexes 0
    /// to 5, so all six loads must stay in this order.
    /// </summary>
    private List<Sprite> AwardImgList = new List<Sprite>();
    #region
    //  层的初始化
    public override void Init(params object[] args)
    {

        //基类的初始化，不能省略
        base.Init(args);

        //  设置皮肤路径
        skinPath = "RankingListFromCanvas";

        //  设置Panel层级
        layer = PanelLayer.Layer1;
        // The caller must pass a Data object as the first argument. An empty args array throws
        // IndexOutOfRangeException, and any other type throws InvalidCastException before the
        // panel is shown.
        data = (Data)args[0];
    }

    //  打开时触发
    public override void OnShowing()
    {
        //  基类的显示
        base.OnShowing();
        // trans and Main both point at the skin root. The close buttons are found through trans
        // and everything else through Main, so either name can be used for a child of the root.
        Transform trans = skin.transform;
        Main = skin.transform;
        //  获取关闭按钮
        exit = trans.Find("Close").GetComponent<Button>();
        // The Close button and the Mask background both route to OnCloseClick, so the panel closes
        // the same way from either.
        exit.onClick.AddListener(OnCloseClick);
        mask = trans.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);
        // Each lookup is by exact child name. If a child is missing, Find returns null and
        // GetComponent throws, which stops OnShowing before the network listeners are registered.
        SportsBtn = Main.Find("Sports").GetComponent<Button>();
        SportsBtn.onClick.AddListener(SportsClick);
        LevelBtn = Main.Find("Level").GetComponent<Button>();
        LevelBtn.onClick.AddListener(LevelClick);
        MasonryBtn = Main.Find("Masonry").GetComponent<Button>();
        MasonryBtn.onClick.AddListener(MasonryClick);
        GoldBtn = Main.Find("Gold").GetComponent<Button>();
        GoldBtn.onClick.AddListener(GoldClick);
        ZhouBangBtn = Main.Find("ZhouBang").GetComponent<Button>();
        ZhouBangBtn.onClick.AddListener(ZhouBangClick);
        ZongBangBtn = Main.Find("ZongBang").GetComponent<Button>();
        ZongBangBtn.onClick.AddListener(ZongBangClick);
        // These seven buttons form the second tab group. Their handlers send
        // CSLogic_GetGameStatisticDataValue with categories 1 to 7 in this order, and
        // ZhouBangInfo's switch uses the same numbers.
        GuanlanBtn = Main.Find("guanlan").GetComponent<Button>();
        GuanlanBtn.onClick.AddListener(GuanlanClick);
        SheshouBtn = Main.Find("sheshou").GetComponent<Button>();
        SheshouBtn.onClick.AddListener(SheshouClick);
        ZhugongBtn = Main.Find("zhugong").GetComponent<Button>();
        ZhugongBtn.onClick.AddListener(ZhugongClick);
        GaimaoBtn = Main.Find("gaimao").GetComponent<Button>();
        GaimaoBtn.onClick.AddListener(GaimaoClick);
        LanbanBtn = Main.Find("lanban").GetComponent<Button>();
        LanbanBtn.onClick.AddListener(LanbanClick);
        QiangduanBtn = Main.Find("qiangduan").GetComponent<Button>();
        QiangduanBtn.onClick.AddListener(QiangduanClick);
        MvpBtn = Main.Find("mvp").GetComponent<Button>();
        MvpBtn.onClick.AddListener(MvpClick);
        // Kept as a Transform because RankUserInfo switches the whole object on and reads its
        // children each time.
        UserInformation = Main.Find("UserInformation");

        // Both paths go three levels deep below the root. The handlers search these containers for
        // Ranking1 and clone rows into them, so renaming any level in the skin breaks both lists.
        RankingParent = Main.Find("RankingList/Makes/Content");
        ZhouRankingParent = Main.Find("ZhouRankingList/Makes/Content");
        // A request is the message name, then the sender's user ID, then a category. Category 1
        // matches SportsClick, so the panel opens on the same list that the Sports tab shows.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetRankingVal");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(1);
        NetMgr.srvConn.Send(proto);
        // Each reply name is bound to one handler, and every pair here is removed in OnClosing
        // with the same name and method. Any listener added here needs a matching DelListener
        // there, or it stays registered after the panel closes.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_RankArenaScore", BackRankSportsScore);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_RankLv", BackRankLevelsScore);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_RankMasonry", BackRankMasonry);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_RankGold", BackRankGold);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetOtherUserInfo", RankUserInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_AddFriendApply", BackAddFriend);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GameStatisticData", ZhouBangInfo);

        // The handlers index UserImgList and AwardImgList, so these lists must be filled before
        // any reply is processed. If OnShowing runs again on the same instance, the sprites are
        // appended a second time, and the indexes used stay on the first set.
        AddData();
        // Raised here and taken down by the Hidden call that ends each reply handler.
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //  关闭时触发
    public override void OnClosing()
    {

        //  基类的关闭
        base.OnClosing();
        // Mirrors the seven AddListener calls in OnShowing one for one, so a reply that arrives
        // after closing is not routed to this panel.
        NetMgr.srvConn.msgDist.DelListener("SCLogic_RankArenaScore", BackRankSportsScore);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_RankLv", BackRankLevelsScore);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_RankMasonry", BackRankMasonry);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_RankGold", BackRankGold);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetOtherUserInfo", RankUserInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_AddFriendApply", BackAddFriend);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GameStatisticData", ZhouBangInfo);
    }

    //  存储资源
    public void AddData()
    {


        // 添加头像图片
        for (int i = 1; i < 37; i++)
        {
            // The loop runs i = 1 to 36 and gives 36 entries at indexes 0 to 35. For example,
            // avatar number 5 maps to index 4, which is Player/UserPng/5.
            string url = string.Format("Player/UserPng/{0}", i);
            Sprite CacheSp = Resources.Load<Sprite>(url);
            UserImgList.Add(CacheSp);

        }
        // 添加奖励图片
        for (int i = 1; i < 7; i++)
        {
            // The loop runs i = 1 to 6 and gives six entries at indexes 0 to 5.
            string url = string.Format("Image/AwardList/{0}", i);
            Sprite CacheSp = Resources.Load<Sprite>(url);
            AwardImgList.Add(CacheSp);

        }

    }
    // 关闭界面
    public void OnCloseClick()
    {
        // The panel closes first and the sound plays after. The Root lookup does not depend on
        // this panel, so the order does not change the sound.
        Close();
        // The click sound needs a scene object named exactly Root. If none exists, the sound is
        // skipped without error.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    //竞技排行榜
    public void SportsClick()
    {
        // Category 1 on CSLogic_GetRankingVal, the same request OnShowing sends. The
        // RankArenaScore reply refills RankingParent.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetRankingVal");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(1);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        // After any of the four tab handlers, exactly one of Sports, Level, Masonry and Gold is
        // non-interactable. That marks the active tab and blocks sending the same request again
        // until another tab is chosen.
        SportsBtn.interactable = false;
        LevelBtn.interactable = true;
        MasonryBtn.interactable = true;
        GoldBtn.interactable = true;
        // The overlay stays up until BackRankSportsScore calls Hidden.
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //总榜
    public void ZongBangClick()
    {
        // Switches back to the first tab group and reloads category 1, so this tab always lands on
        // the Sports list.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetRankingVal");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(1);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        // Shows the first group's tabs and container and hides the second group's tabs and
        // container. ZhouBangClick does the exact inverse, so the two groups are never visible
        // together.
        RankingParent.gameObject.SetActive(true);
        GoldBtn.gameObject.SetActive(true);
        LevelBtn.gameObject.SetActive(true);
        MasonryBtn.gameObject.SetActive(true);
        SportsBtn.gameObject.SetActive(true);
        ZhouRankingParent.gameObject.SetActive(false);
        GuanlanBtn.gameObject.SetActive(false);
        SheshouBtn.gameObject.SetActive(false);
        ZhugongBtn.gameObject.SetActive(false);
        LanbanBtn.gameObject.SetActive(false);
        QiangduanBtn.gameObject.SetActive(false);
        GaimaoBtn.gameObject.SetActive(false);
        MvpBtn.gameObject.SetActive(false);
        // Disables ZongBang as the active group tab, and sets Sports as the active inner tab to
        // match the category 1 request above.
        ZongBangBtn.interactable = false;
        ZhouBangBtn.interactable = true;
        SportsBtn.interactable = false;
        LevelBtn.interactable = true;
        MasonryBtn.interactable = true;
        GoldBtn.interactable = true;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //周榜查询
    public void ZhouBangClick()
    {
        // Opens the second group on category 1, the same request GuanlanClick sends, so Guanlan is
        // marked as the active inner tab below.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetGameStatisticDataValue");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(1);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        // Hides every first-group element that ZongBangClick shows, and shows the seven category
        // buttons and ZhouRankingParent.
        SportsBtn.gameObject.SetActive(false);
        LevelBtn.gameObject.SetActive(false);
        GoldBtn.gameObject.SetActive(false);
        MasonryBtn.gameObject.SetActive(false);
        RankingParent.gameObject.SetActive(false);

        ZhouRankingParent.gameObject.SetActive(true);
        GuanlanBtn.gameObject.SetActive(true);
        SheshouBtn.gameObject.SetActive(true);
        ZhugongBtn.gameObject.SetActive(true);
        LanbanBtn.gameObject.SetActive(true);
        QiangduanBtn.gameObject.SetActive(true);
        GaimaoBtn.gameObject.SetActive(true);
        MvpBtn.gameObject.SetActive(true);


        // Exactly one of the seven category buttons is left non-interactable, and the two group
        // tabs swap state: ZhouBang disabled, ZongBang enabled.
        GuanlanBtn.interactable = false;
        SheshouBtn.interactable = true;
        ZhugongBtn.interactable = true;
        GaimaoBtn.interactable = true;
        QiangduanBtn.interactable = true;
        LanbanBtn.interactable = true;
        MvpBtn.interactable = true;
        ZongBangBtn.interactable = true;
        ZhouBangBtn.interactable = false;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //等级排行榜
    public void LevelClick()
    {
        // Category 2 of CSLogic_GetRankingVal. The reply is routed to BackRankLevelsScore.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetRankingVal");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(2);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        SportsBtn.interactable = true;
        LevelBtn.interactable = false;
        MasonryBtn.interactable = true;
        GoldBtn.interactable = true;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //砖石排行榜
    public void MasonryClick()
    {
        // Category 3. The reply is routed to BackRankMasonry.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetRankingVal");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(3);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        SportsBtn.interactable = true;
        LevelBtn.interactable = true;
        MasonryBtn.interactable = false;
        GoldBtn.interactable = true;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //金币排行榜
    public void GoldClick()
    {
        // Category 4. The reply is routed to BackRankGold.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetRankingVal");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(4);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        SportsBtn.interactable = true;
        LevelBtn.interactable = true;
        MasonryBtn.interactable = true;
        GoldBtn.interactable = false;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //灌篮排行榜
    public void GuanlanClick()
    {
        // Category 1 of CSLogic_GetGameStatisticDataValue. The handler that renders the reply uses
        // its paiming value to choose the matching switch case.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetGameStatisticDataValue");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(1);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

        // The seven category handlers differ only in the number sent and in which button is left
        // non-interactable.
        GuanlanBtn.interactable = false;
        SheshouBtn.interactable = true;
        ZhugongBtn.interactable = true;
        GaimaoBtn.interactable = true;
        QiangduanBtn.interactable = true;
        LanbanBtn.interactable = true;
        MvpBtn.interactable = true;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //射手排行榜
    public void SheshouClick()
    {
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetGameStatisticDataValue");
        proto.AddInt(data.MyUser.ID);
        // Category 2. Case 2 of ZhouBangInfo's switch displays the points value.
        proto.AddInt(2);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

        GuanlanBtn.interactable = true;
        SheshouBtn.interactable = false;
        ZhugongBtn.interactable = true;
        GaimaoBtn.interactable = true;
        QiangduanBtn.interactable = true;
        LanbanBtn.interactable = true;
        MvpBtn.interactable = true;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //助攻排行榜
    public void ZhugongClick()
    {
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetGameStatisticDataValue");
        proto.AddInt(data.MyUser.ID);
        // Category 3. Case 3 of the switch displays assists.
        proto.AddInt(3);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        GuanlanBtn.interactable = true;
        SheshouBtn.interactable = true;
        ZhugongBtn.interactable = false;
        GaimaoBtn.interactable = true;
        QiangduanBtn.interactable = true;
        LanbanBtn.interactable = true;
        MvpBtn.interactable = true;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //盖帽排行榜
    public void GaimaoClick()
    {
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetGameStatisticDataValue");
        proto.AddInt(data.MyUser.ID);
        // Category 4. Case 4 of the switch displays blocks.
        proto.AddInt(4);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        GuanlanBtn.interactable = true;
        SheshouBtn.interactable = true;
        ZhugongBtn.interactable = true;
        GaimaoBtn.interactable = false;
        QiangduanBtn.interactable = true;
        LanbanBtn.interactable = true;
        MvpBtn.interactable = true;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //篮板排行榜
    public void LanbanClick()
    {
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetGameStatisticDataValue");
        proto.AddInt(data.MyUser.ID);
        // Category 5. Case 5 of the switch displays rebounds.
        proto.AddInt(5);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        GuanlanBtn.interactable = true;
        SheshouBtn.interactable = true;
        ZhugongBtn.interactable = true;
        GaimaoBtn.interactable = true;
        QiangduanBtn.interactable = true;
        LanbanBtn.interactable = false;
        MvpBtn.interactable = true;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //抢断排行榜
    public void QiangduanClick()
    {
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetGameStatisticDataValue");
        proto.AddInt(data.MyUser.ID);
        // Category 6. Case 6 of the switch displays steals.
        proto.AddInt(6);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        GuanlanBtn.interactable = true;
        SheshouBtn.interactable = true;
        ZhugongBtn.interactable = true;
        GaimaoBtn.interactable = true;
        QiangduanBtn.interactable = false;
        LanbanBtn.interactable = true;
        MvpBtn.interactable = true;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    //Mvp排行榜
    public void MvpClick()
    {
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetGameStatisticDataValue");
        proto.AddInt(data.MyUser.ID);
        // Category 7. Case 7 of the switch displays mvp.
        proto.AddInt(7);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        GuanlanBtn.interactable = true;
        SheshouBtn.interactable = true;
        ZhugongBtn.interactable = true;
        GaimaoBtn.interactable = true;
        QiangduanBtn.interactable = true;
        LanbanBtn.interactable = true;
        MvpBtn.interactable = false;
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    /// <summary>
    /// Handles the RankArenaScore reply. The message holds the player's own record, then a row
    /// count, then that many row records, and everything is read strictly in order.
    /// </summary>
    public void BackRankSportsScore(ProtocolBase protoBase)
    {
        //清除列表
        foreach (Transform child in RankingParent)
        {
            // Instantiated objects get "(Clone)" in their names, so this test removes only rows
            // added by earlier replies and keeps the fixed Ranking1 row. Destroy is deferred until
            // the end of the frame, so removing children while iterating does not disturb the
            // loop.
            if (child.name.Contains("Clone"))
            {
                Destroy(child.gameObject);
            }
        }
        //填充排行	
        //参数读取
        int Count = 0;
        // Count is passed to each Get call as the start position and by ref. The reads consume the
        // message in the order written, so adding, removing or reordering one read shifts every
        // field after it, including the row count.
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(Count, ref Count);
        // This integer is read only to move Count past it. Its value is not kept.
        proto.GetInt(Count, ref Count);
        int Rank = proto.GetInt(Count, ref Count);
        int ID = proto.GetInt(Count, ref Count);
        int lv = proto.GetInt(Count, ref Count);
        string userName = proto.GetString(Count, ref Count);
        int score = proto.GetInt(Count, ref Count);
        int touxiang = proto.GetInt(Count, ref Count);
        // Most of the own-record fields below are not shown, but each must still be read to keep
        // Count aligned with the row count that follows.
        int gold = proto.GetInt(Count, ref Count);
        int diamonds = proto.GetInt(Count, ref Count);
        int vip = proto.GetInt(Count, ref Count);
        int exp = proto.GetInt(Count, ref Count);
        int victory = proto.GetInt(Count, ref Count);
        int defeat = proto.GetInt(Count, ref Count);
        int escape = proto.GetInt(Count, ref Count);
        int TotalScoreVictory = proto.GetInt(Count, ref Count);
        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
        int TotalScoreNumber = proto.GetInt(Count, ref Count);
        int TotalScore = proto.GetInt(Count, ref Count);
        int HistoryHighestScores = proto.GetInt(Count, ref Count);

        // A zero score shows the 无 placeholder instead of the server rank. Any non-zero score, for
        // example 1200 with rank 7, shows "7".
        if (score == 0)
        {
            RankingParent.Find("Ranking1").Find("RankValue").GetComponent<Text>().text = "无";
        }
        else
        {
            RankingParent.Find("Ranking1").Find("RankValue").GetComponent<Text>().text = Rank.ToString();
        }
        // 奖励图片
        RankingParent.Find("Ranking1/AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
        RankingParent.Find("Ranking1").Find("LevelValue").GetComponent<Text>().text = "LV：" + lv.ToString();
        RankingParent.Find("Ranking1").Find("NameValue").GetComponent<Text>().text = "姓名：" + userName;
        RankingParent.Find("Ranking1").Find("SroceValue").GetComponent<Text>().text = "竞技分：" + score.ToString();
        RankingParent.Find("Ranking1").Find("ID").GetComponent<Text>().text = ID.ToString();
        // Avatar number 0 falls back to index 18 (Player/UserPng/19). Any other number n uses
        // index n-1, so values outside 1 to 36 throw from the list indexer.
        if (touxiang == 0)
        {
            RankingParent.Find("Ranking1").Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];

        }
        else
        {
            RankingParent.Find("Ranking1").Find("TouXiang").GetComponent<Image>().sprite = UserImgList[touxiang - 1];
        }

        //角色
        int Count1 = proto.GetInt(Count, ref Count);
        // The row prefab is loaded once per reply and cloned for each row shown.
        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");

        for (int i = 0; i < Count1; i++)
        {

            // Each row is an int, an int, a string and twelve more ints. Rows skipped below are
            // still read in full, so Count stays aligned for the next row.
            int ID1 = proto.GetInt(Count, ref Count);
            int lv2 = proto.GetInt(Count, ref Count);
            string userName1 = proto.GetString(Count, ref Count);
            int score1 = proto.GetInt(Count, ref Count);
            int touxiang1 = proto.GetInt(Count, ref Count);
            int vip1 = proto.GetInt(Count, ref Count);
            int exp1 = proto.GetInt(Count, ref Count);
            int gold1 = proto.GetInt(Count, ref Count);
            int diamonds1 = proto.GetInt(Count, ref Count);
            int victory1 = proto.GetInt(Count, ref Count);
            int defeat1 = proto.GetInt(Count, ref Count);
            int escape1 = proto.GetInt(Count, ref Count);
            int TotalScoreVictory1 = proto.GetInt(Count, ref Count);
            int TotalScoreDefeat1 = proto.GetInt(Count, ref Count);
            int TotalScoreNumber1 = proto.GetInt(Count, ref Count);

            // Rows with a zero score get no clone, but i still advances. The rank text therefore
            // shows the server position rather than the number of rows shown: scores 900, 0, 500
            // give rows labelled 1 and 3.
            if (score1 == 0)
            {
                continue;
            }
            GameObject obj =
                GameObject.Instantiate(awardList1, RankingParent); //克隆预设体
            // Position 1 gets award index 2, position 2 gets index 3, position 3 gets index 4, and
            // every later position gets index 1. The choice uses i, so a skipped top row also
            // skips its award.
            if (i + 1 == 1)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
            }
            else if (i + 1 == 2)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
            }
            else if (i + 1 == 3)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
            }
            else
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
            }

            // The rank shown is the loop position plus one, not a rank field from the message.
            obj.transform.Find("RankValue").GetComponent<Text>().text = (i + 1).ToString();
            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + lv2.ToString();
            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + userName1;
            obj.transform.Find("SroceValue").GetComponent<Text>().text =
                "竞技分：" + score1.ToString();
            obj.transform.Find("ID").GetComponent<Text>().text = ID1.ToString();


            // Same avatar rule as the own row: 0 maps to index 18, and n maps to n-1.
            if (touxiang1 == 0)
            {
                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
            }
            else
            {
                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[touxiang1 - 1];
            }

            // Uses the prefab's Button if it has one, otherwise adds one. ID1 is declared inside
            // the loop body, so each lambda captures its own row's ID and clicking a row requests
            // that user's profile.
            Button button = obj.GetComponent<Button>();
            if (button == null)
            {
                obj.gameObject.AddComponent<Button>();
                obj.GetComponent<Button>().onClick.AddListener(() =>
                {
                    RankBtnOnClick(ID1);
                });
            }
            else
            {
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    RankBtnOnClick(ID1);
                });

            }
        }

        // Hiding the overlay is the last step, so an exception earlier in the handler, such as an
        // out-of-range avatar number, leaves the overlay up.
        WaitResponController.GetInstance().Hidden();
    }
    /// <summary>
    /// Handles the RankLv reply. The own record has the same layout as in BackRankSportsScore, but
    /// rows are one field shorter and none are skipped.
    /// </summary>
    public void BackRankLevelsScore(ProtocolBase protoBase)
    {
        //清除列表
        foreach (Transform child in RankingParent)
        {
            if (child.name.Contains("Clone"))
            {
                Destroy(child.gameObject);
            }
        }
        //填充排行	
        //参数读取
        int Count = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(Count, ref Count);
        proto.GetInt(Count, ref Count);
        int Rank = proto.GetInt(Count, ref Count);
        int ID = proto.GetInt(Count, ref Count);
        int lv = proto.GetInt(Count, ref Count);
        string userName = proto.GetString(Count, ref Count);
        int score = proto.GetInt(Count, ref Count);
        int touxiang = proto.GetInt(Count, ref Count);
        int gold = proto.GetInt(Count, ref Count);
        int diamonds = proto.GetInt(Count, ref Count);
        int vip = proto.GetInt(Count, ref Count);
        int exp = proto.GetInt(Count, ref Count);
        int victory = proto.GetInt(Count, ref Count);
        int defeat = proto.GetInt(Count, ref Count);
        int escape = proto.GetInt(Count, ref Count);
        int TotalScoreVictory = proto.GetInt(Count, ref Count);
        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
        int TotalScoreNumber = proto.GetInt(Count, ref Count);
        int TotalScore = proto.GetInt(Count, ref Count);
        int HistoryHighestScores = proto.GetInt(Count, ref Count);

        // Here the level decides the placeholder: level 0 shows 无 instead of the rank.
        if (lv == 0)
        {
            RankingParent.Find("Ranking1").Find("RankValue").GetComponent<Text>().text = "无";
        }
        else
        {
            RankingParent.Find("Ranking1").Find("RankValue").GetComponent<Text>().text = Rank.ToString();
        }
        // 奖励图片
        RankingParent.Find("Ranking1/AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
        RankingParent.Find("Ranking1").Find("LevelValue").GetComponent<Text>().text = "LV：" + lv.ToString();
        RankingParent.Find("Ranking1").Find("NameValue").GetComponent<Text>().text = "姓名：" + userName;
        // The value column shows the level again, with a different label from the LV column.
        RankingParent.Find("Ranking1").Find("SroceValue").GetComponent<Text>().text = "等级：" + lv.ToString();
        RankingParent.Find("Ranking1").Find("ID").GetComponent<Text>().text = ID.ToString();
        if (touxiang == 0)
        {
            RankingParent.Find("Ranking1").Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];

        }
        else
        {
            RankingParent.Find("Ranking1").Find("TouXiang").GetComponent<Image>().sprite = UserImgList[touxiang - 1];
        }

        // Level rows have no score field: an int, an int, a string and then eleven ints. If this
        // read order is copied from the other handlers, every row after the first is misread.
        int Count1 = proto.GetInt(Count, ref Count);
        for (int i = 0; i < Count1; i++)
        {
            // Every row read here is cloned, including level 0 rows, because there is no skip
            // test.
            int ID1 = proto.GetInt(Count, ref Count);
            int lv2 = proto.GetInt(Count, ref Count);
            string userName1 = proto.GetString(Count, ref Count);
            int touxiang1 = proto.GetInt(Count, ref Count);
            int vip1 = proto.GetInt(Count, ref Count);
            int exp1 = proto.GetInt(Count, ref Count);
            int gold1 = proto.GetInt(Count, ref Count);
            int diamonds1 = proto.GetInt(Count, ref Count);
            int victory1 = proto.GetInt(Count, ref Count);
            int defeat1 = proto.GetInt(Count, ref Count);
            int escape1 = proto.GetInt(Count, ref Count);
            int TotalScoreVictory1 = proto.GetInt(Count, ref Count);
            int TotalScoreDefeat1 = proto.GetInt(Count, ref Count);
            int TotalScoreNumber1 = proto.GetInt(Count, ref Count);

            // Unlike the other handlers, this one loads the prefab once per row. Each Load returns
            // the same asset, so the result is the same.
            GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
            GameObject obj =
                GameObject.Instantiate(awardList1, RankingParent); //克隆预设体
            // Positions 1 to 3 get award indexes 2 to 4 and later positions get index 1, the same
            // mapping as BackRankSportsScore.
            if (i + 1 == 1)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
            }
            else if (i + 1 == 2)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
            }
            else if (i + 1 == 3)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
            }
            else
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
            }

            obj.transform.Find("RankValue").GetComponent<Text>().text = (i + 1).ToString();
            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + lv2.ToString();
            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + userName1;
            obj.transform.Find("SroceValue").GetComponent<Text>().text = "等级：" + lv2.ToString();
            obj.transform.Find("ID").GetComponent<Text>().text = ID1.ToString();

            if (touxiang1 == 0)
            {
                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
            }
            else
            {
                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[touxiang1 - 1];
            }

            // Each row gets its own click binding carrying its ID1, as in the other list handlers.
            Button button = obj.GetComponent<Button>();
            if (button == null)
            {
                obj.gameObject.AddComponent<Button>();
                obj.GetComponent<Button>().onClick.AddListener(() =>
                {
                    RankBtnOnClick(ID1);

                });
            }
            else
            {
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    RankBtnOnClick(ID1);
                });

            }
        }
        // Ends the wait started by LevelClick.
        WaitResponController.GetInstance().Hidden();
    }

    /// <summary>
    /// Handles the RankMasonry reply. The reading and row building are the same as
    /// BackRankSportsScore, but the own row shows the diamonds field and rows are labelled with the
    /// diamond text.
    /// </summary>
    public void BackRankMasonry(ProtocolBase protoBase)
    {
        //清除列表
        foreach (Transform child in RankingParent)
        {
            if (child.name.Contains("Clone"))
            {
                Destroy(child.gameObject);
            }
        }
        //填充排行	
        //参数读取
        int Count = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(Count, ref Count);
        proto.GetInt(Count, ref Count);
        int Rank = proto.GetInt(Count, ref Count);
        int ID = proto.GetInt(Count, ref Count);
        int lv = proto.GetInt(Count, ref Count);
        string userName = proto.GetString(Count, ref Count);
        int score = proto.GetInt(Count, ref Count);
        int touxiang = proto.GetInt(Count, ref Count);
        int gold = proto.GetInt(Count, ref Count);
        int diamonds = proto.GetInt(Count, ref Count);
        int vip = proto.GetInt(Count, ref Count);
        int exp = proto.GetInt(Count, ref Count);
        int victory = proto.GetInt(Count, ref Count);
        int defeat = proto.GetInt(Count, ref Count);
        int escape = proto.GetInt(Count, ref Count);
        int TotalScoreVictory = proto.GetInt(Count, ref Count);
        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
        int TotalScoreNumber = proto.GetInt(Count, ref Count);
        int TotalScore = proto.GetInt(Count, ref Count);
        int HistoryHighestScores = proto.GetInt(Count, ref Count);

        // A zero diamonds value shows 无 instead of the rank.
        if (diamonds == 0)
        {
            RankingParent.Find("Ranking1").Find("RankValue").GetComponent<Text>().text = "无";
        }
        else
        {
            RankingParent.Find("Ranking1").Find("RankValue").GetComponent<Text>().text = Rank.ToString();
        }
        // 奖励图片
        RankingParent.Find("Ranking1/AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
        RankingParent.Find("Ranking1").Find("LevelValue").GetComponent<Text>().text = "LV：" + lv.ToString();
        RankingParent.Find("Ranking1").Find("NameValue").GetComponent<Text>().text = "姓名：" + userName;
        // The own row shows the diamonds field, while list rows show score1. Both sit at fixed
        // positions in their records.
        RankingParent.Find("Ranking1").Find("SroceValue").GetComponent<Text>().text = "钻石：" + diamonds.ToString();
        RankingParent.Find("Ranking1").Find("ID").GetComponent<Text>().text = ID.ToString();
        if (touxiang == 0)
        {
            RankingParent.Find("Ranking1").Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];

        }
        else
        {
            RankingParent.Find("Ranking1").Find("TouXiang").GetComponent<Image>().sprite = UserImgList[touxiang - 1];
        }

        // The row count follows the own record, as in the other handlers, and rows use the
        // fifteen-field layout.
        int Count1 = proto.GetInt(Count, ref Count);
        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
        for (int i = 0; i < Count1; i++)
        {
            int ID1 = proto.GetInt(Count, ref Count);
            int lv2 = proto.GetInt(Count, ref Count);
            string userName1 = proto.GetString(Count, ref Count);
            int score1 = proto.GetInt(Count, ref Count);
            int touxiang1 = proto.GetInt(Count, ref Count);
            int vip1 = proto.GetInt(Count, ref Count);
            int exp1 = proto.GetInt(Count, ref Count);
            int gold1 = proto.GetInt(Count, ref Count);
            int diamonds1 = proto.GetInt(Count, ref Count);
            int victory1 = proto.GetInt(Count, ref Count);
            int defeat1 = proto.GetInt(Count, ref Count);
            int escape1 = proto.GetInt(Count, ref Count);
            int TotalScoreVictory1 = proto.GetInt(Count, ref Count);
            int TotalScoreDefeat1 = proto.GetInt(Count, ref Count);
            int TotalScoreNumber1 = proto.GetInt(Count, ref Count);

            // score1, the first int after the name, is both the skip test and the displayed value.
            // For example, 0 skips the row and 350 shows as 350.
            if (score1 == 0)
            {
                continue;
            }
            GameObject obj =
                GameObject.Instantiate(awardList1, RankingParent); //克隆预设体
            // The award mapping is the same as the other list handlers: positions 1, 2 and 3 get
            // indexes 2, 3 and 4, and later positions get index 1.
            if (i + 1 == 1)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
            }
            else if (i + 1 == 2)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
            }
            else if (i + 1 == 3)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
            }
            else
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
            }

            obj.transform.Find("RankValue").GetComponent<Text>().text = (i + 1).ToString();
            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + lv2.ToString();
            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + userName1;
            obj.transform.Find("SroceValue").GetComponent<Text>().text =
                "钻石：" + score1.ToString();
            obj.transform.Find("ID").GetComponent<Text>().text = ID1.ToString();


            if (touxiang1 == 0)
            {
                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
            }
            else
            {
                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[touxiang1 - 1];
            }

            // The row's click sends CSLogic_GetOtherUserInfo for ID1 through RankBtnOnClick.
            Button button = obj.GetComponent<Button>();
            if (button == null)
            {
                obj.gameObject.AddComponent<Button>();
                obj.GetComponent<Button>().onClick.AddListener(() =>
                {
                    RankBtnOnClick(ID1);
                });
            }
            else
            {
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    RankBtnOnClick(ID1);
                });

            }
        }
        // Ends the wait started by MasonryClick.
        WaitResponController.GetInstance().Hidden();
    }
    /// <summary>
    /// Handles the RankGold reply. The layout and rules are the same as BackRankMasonry, with gold
    /// as the own-row value and the gold text as the label.
    /// </summary>
    public void BackRankGold(ProtocolBase protoBase)
    {
        //清除列表
        foreach (Transform child in RankingParent)
        {
            if (child.name.Contains("Clone"))
            {
                Destroy(child.gameObject);
            }
        }
        //填充排行	
        //参数读取
        int Count = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(Count, ref Count);
        proto.GetInt(Count, ref Count);
        int Rank = proto.GetInt(Count, ref Count);
        int ID = proto.GetInt(Count, ref Count);
        int lv = proto.GetInt(Count, ref Count);
        string userName = proto.GetString(Count, ref Count);
        int score = proto.GetInt(Count, ref Count);
        int touxiang = proto.GetInt(Count, ref Count);
        int gold = proto.GetInt(Count, ref Count);
        int diamonds = proto.GetInt(Count, ref Count);
        int vip = proto.GetInt(Count, ref Count);
        int exp = proto.GetInt(Count, ref Count);
        int victory = proto.GetInt(Count, ref Count);
        int defeat = proto.GetInt(Count, ref Count);
        int escape = proto.GetInt(Count, ref Count);
        int TotalScoreVictory = proto.GetInt(Count, ref Count);
        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
        int TotalScoreNumber = proto.GetInt(Count, ref Count);
        int TotalScore = proto.GetInt(Count, ref Count);
        int HistoryHighestScores = proto.GetInt(Count, ref Count);

        // A zero gold value shows 无 instead of the rank.
        if (gold == 0)
        {
            RankingParent.Find("Ranking1").Find("RankValue").GetComponent<Text>().text = "无";
        }
        else
        {
            RankingParent.Find("Ranking1").Find("RankValue").GetComponent<Text>().text = Rank.ToString();
        }
        RankingParent.Find("Ranking1/AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
        RankingParent.Find("Ranking1").Find("LevelValue").GetComponent<Text>().text = "LV：" + lv.ToString();
        RankingParent.Find("Ranking1").Find("NameValue").GetComponent<Text>().text = "姓名：" + userName;
        // The own row shows the gold field, and list rows below show their score1 value under the
        // same label.
        RankingParent.Find("Ranking1").Find("SroceValue").GetComponent<Text>().text = "金币：" + gold.ToString();
        RankingParent.Find("Ranking1").Find("ID").GetComponent<Text>().text = ID.ToString();
        if (touxiang == 0)
        {
            RankingParent.Find("Ranking1").Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];

        }
        else
        {
            RankingParent.Find("Ranking1").Find("TouXiang").GetComponent<Image>().sprite = UserImgList[touxiang - 1];
        }

        // Loading the prefab before reading the count does not affect parsing, because
        // Resources.Load does not touch Count.
        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
        int Count1 = proto.GetInt(Count, ref Count);
        for (int i = 0; i < Count1; i++)
        {
            int ID1 = proto.GetInt(Count, ref Count);
            int lv2 = proto.GetInt(Count, ref Count);
            string userName1 = proto.GetString(Count, ref Count);
            int score1 = proto.GetInt(Count, ref Count);
            int touxiang1 = proto.GetInt(Count, ref Count);
            int vip1 = proto.GetInt(Count, ref Count);
            int exp1 = proto.GetInt(Count, ref Count);
            int gold1 = proto.GetInt(Count, ref Count);
            int diamonds1 = proto.GetInt(Count, ref Count);
            int victory1 = proto.GetInt(Count, ref Count);
            int defeat1 = proto.GetInt(Count, ref Count);
            int escape1 = proto.GetInt(Count, ref Count);
            int TotalScoreVictory1 = proto.GetInt(Count, ref Count);
            int TotalScoreDefeat1 = proto.GetInt(Count, ref Count);
            int TotalScoreNumber1 = proto.GetInt(Count, ref Count);

            // Zero rows are skipped, but i keeps counting, so the positions shown can have gaps as
            // in the sports list.
            if (score1 == 0)
            {
                continue;
            }
            GameObject obj =
                GameObject.Instantiate(awardList1, RankingParent); //克隆预设体
            if (i + 1 == 1)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
            }
            else if (i + 1 == 2)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
            }
            else if (i + 1 == 3)
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
            }
            else
            {
                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
            }

            obj.transform.Find("RankValue").GetComponent<Text>().text = (i + 1).ToString();
            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + lv2.ToString();
            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + userName1;
            obj.transform.Find("SroceValue").GetComponent<Text>().text =
                "金币：" + score1.ToString();
            obj.transform.Find("ID").GetComponent<Text>().text = ID1.ToString();

            if (touxiang1 == 0)
            {
                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
            }
            else
            {
                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[touxiang1 - 1];
            }

            // Binds the click to this row's ID1, which opens that user's profile through
            // RankBtnOnClick.
            Button button = obj.GetComponent<Button>();
            if (button == null)
            {
                obj.gameObject.AddComponent<Button>();
                obj.GetComponent<Button>().onClick.AddListener(() =>
                {
                    RankBtnOnClick(ID1);
                });
            }
            else
            {
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    RankBtnOnClick(ID1);
                });

            }
        }
        // Ends the wait started by GoldClick.
        WaitResponController.GetInstance().Hidden();
    }
    /// <summary>
    /// Sends the local user's ID and the clicked row's ID. The reply is handled by RankUserInfo,
    /// which shows the profile panel.
    /// </summary>
    public void RankBtnOnClick(int ID)
    {
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetOtherUserInfo");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(ID);
        NetMgr.srvConn.Send(proto);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        // RankUserInfo hides this overlay when the profile reply arrives.
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    /// <summary>
    /// Fills the UserInformation panel from a GetOtherUserInfo reply. The reply is read in its own
    /// fixed order, which differs from the ranking row layout.
    /// </summary>
    public void RankUserInfo(ProtocolBase protoBase)
    {

        int Count = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(Count, ref Count);
        // ID is read first and OtherID second. The friend and blacklist buttons below act on
        // OtherID.
        int ID = proto.GetInt(Count, ref Count);
        int OtherID = proto.GetInt(Count, ref Count);
        string userName = proto.GetString(Count, ref Count);
        int exp = proto.GetInt(Count, ref Count);
        int lv = proto.GetInt(Count, ref Count);
        int vip = proto.GetInt(Count, ref Count);
        int escape = proto.GetInt(Count, ref Count);
        int TotalScoreNumber = proto.GetInt(Count, ref Count);
        int Touxiang = proto.GetInt(Count, ref Count);
        int defeat = proto.GetInt(Count, ref Count);
        int victory = proto.GetInt(Count, ref Count);
        int ArenaNumber = proto.GetInt(Count, ref Count);
        int TotalScoreVictory = proto.GetInt(Count, ref Count);
        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
        int TotalScore = proto.GetInt(Count, ref Count);
        int ClassicPlayer = proto.GetInt(Count, ref Count);
        int ElitePlayer = proto.GetInt(Count, ref Count);
        int GeniusPlayer = proto.GetInt(Count, ref Count);
        int HistoryHighestScores = proto.GetInt(Count, ref Count);

        // The same panel object is reused for every profile, so everything shown on it is
        // overwritten each time.
        GameObject Obj1 = UserInformation.gameObject;
        Obj1.SetActive(true);
        Transform trans1 = Obj1.transform;

        // Each Text is found by its full child path under Information. A missing child throws
        // before any value is written.
        Image Image = trans1.Find("UserImage").GetComponent<Image>();
        Text IDText = trans1.Find("Information").transform.Find("ID_zhi").GetComponent<Text>();
        Text LevelText = trans1.Find("Information").transform.Find("Level_zhi").GetComponent<Text>();
        Text VipText = trans1.Find("Information").transform.Find("Vip_zhi").GetComponent<Text>();
        Text ArenaScoresText = trans1.Find("Information").transform.Find("ArenaScores_zhi").GetComponent<Text>();
        Text ElitePlayerText = trans1.Find("Information").transform.Find("ElitePlayer_zhi").GetComponent<Text>();
        Text GeniusPlayerText = trans1.Find("Information").transform.Find("GeniusPlayer_zhi").GetComponent<Text>();
        Text ClassicPlayerText = trans1.Find("Information").transform.Find("ClassicPlayer_zhi").GetComponent<Text>();
        Text ClassicText = trans1.Find("Information").transform.Find("Classic_zhi").GetComponent<Text>();
        Text ClassicWinningPercentageText = trans1.Find("Information").transform.Find("ClassicWinningPercentage_zhi").GetComponent<Text>();
        Text ArenaText = trans1.Find("Information").transform.Find("Arena_zhi").GetComponent<Text>();
        Text ArenaWinningPercentageText = trans1.Find("Information").transform.Find("ArenaWinningPercentage_zhi").GetComponent<Text>();
        Text MasonryText = trans1.Find("Information").transform.Find("Masonry_zhi").GetComponent<Text>();
        Text MasonryWinningPercentageText = trans1.Find("Information").transform.Find("MasonryWinningPercentage_zhi").GetComponent<Text>();
        Text EscapeText = trans1.Find("Information").transform.Find("EscapeRate_zhi").GetComponent<Text>();
        Button AddFriend = trans1.Find("AddFriend").GetComponent<Button>();
        Button AddBlackList = trans1.Find("AddBlackList").GetComponent<Button>();
        Button ExitButton = trans1.Find("Exit").GetComponent<Button>();
        Button MaskButton = trans1.Find("Mask").GetComponent<Button>();
        // Listeners are cleared before binding, so repeated profile views do not stack extra close
        // handlers on Exit and Mask.
        ExitButton.onClick.RemoveAllListeners();
        ExitButton.onClick.AddListener(() =>
        {
            ExitUserInfo(Obj1);
        });
        MaskButton.onClick.RemoveAllListeners();
        MaskButton.onClick.AddListener(() =>
        {
            ExitUserInfo(Obj1);
        });
        // Avatar number 0 uses index 18, and n uses index n-1, as in the ranking rows.
        if (Touxiang == 0)
        {

            Image.sprite = UserImgList[18];

        }
        else
        {

            Image.sprite = UserImgList[Touxiang - 1];
        }

        IDText.text = userName;
        LevelText.text = lv.ToString();
        ClassicText.text = defeat.ToString();
        ArenaText.text = ArenaNumber.ToString();
        MasonryText.text = TotalScoreDefeat.ToString();
        ElitePlayerText.text = ElitePlayer.ToString();
        ClassicPlayerText.text = ClassicPlayer.ToString();
        GeniusPlayerText.text = GeniusPlayer.ToString();
        ArenaScoresText.text = HistoryHighestScores.ToString();
        // Each rate guards its divisor and shows "0%" when the divisor is 0, so no division by
        // zero reaches the text.
        if (defeat > 0)
        {
            // The float result is cut to an int before formatting. For example, victory 3 and
            // defeat 4 give 75, which "0.0" formats as "75.0", shown as "75.0%".
            int percentage = (int)((float)victory / (float)defeat * 100);
            ClassicWinningPercentageText.text = percentage.ToString("0.0") + "%";
        }
        else
        {
            ClassicWinningPercentageText.text = "0%";
        }
        if (ArenaNumber > 0)
        {
            // Same rule: TotalScoreVictory 2 and ArenaNumber 3 give 66.66, cut to 66, shown as
            // "66.0%".
            int percentage1 = (int)((float)TotalScoreVictory / (float)ArenaNumber * 100);
            ArenaWinningPercentageText.text = percentage1.ToString("0.0") + "%";
        }
        else
        {
            ArenaWinningPercentageText.text = "0%";
        }
        if (TotalScoreDefeat > 0)
        {
            // Same rule with TotalScore over TotalScoreDefeat. For example, 1 over 3 is cut to 33
            // and shown as "33.0%".
            int percentage2 = (int)((float)TotalScore / (float)TotalScoreDefeat * 100);
            MasonryWinningPercentageText.text = percentage2.ToString("0.0") + "%";
        }
        else
        {
            MasonryWinningPercentageText.text = "0%";
        }
        if (TotalScoreNumber == 0)
        {
            EscapeText.text = "0%";
        }
        else
        {
            // This rate stays a float, so the decimal digit is kept: escape 1 with
            // TotalScoreNumber 3 gives 33.333, shown as "33.3%".
            EscapeText.text = ((float)escape / (float)TotalScoreNumber * 100.0f).ToString("0.0") + "%";
        }

        // Clearing first matters here: the lambdas capture OtherID, so an old binding would send
        // the friend or blacklist request for a previously viewed user.
        AddFriend.onClick.RemoveAllListeners();
        AddFriend.onClick.AddListener(() =>
        {
            AddFriendClick(OtherID);
        });
        AddBlackList.onClick.RemoveAllListeners();
        AddBlackList.onClick.AddListener(() =>
        {
            AddBlackListClick(OtherID);
        });
        // Ends the wait started by RankBtnOnClick.
        WaitResponController.GetInstance().Hidden();
    }
    /// <summary>
    /// Renders a GameStatisticData reply into ZhouRankingParent. It reads a user ID, a row count
    /// and a category, then builds rows using only the part of the switch that matches the
    /// category.
    /// </summary>
    public void ZhouBangInfo(ProtocolBase protoBase)
    {
        //参数读取
        int Count = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(Count, ref Count);
        int ID = proto.GetInt(Count, ref Count);
        int count = proto.GetInt(Count, ref Count);
        // paiming picks the case below. Unknown values match no case, so no rows are added, and
        // only the Ranking1 handling above takes effect before the overlay is hidden.
        int paiming = proto.GetInt(Count, ref Count);
        // Re-enables Ranking1, which an earlier reply may have hidden, and removes clones from
        // earlier replies. Destroy is deferred, so iterating the children while destroying is
        // fine.
        foreach (Transform child in ZhouRankingParent)
        {
            if (child.name == "Ranking1")
            {
                child.gameObject.SetActive(true);
            }
            if (child.name.Contains("Clone"))
            {
                Destroy(child.gameObject);
            }
        }
        //填充排行	
        Transform MyInfo = ZhouRankingParent.Find("Ranking1");
        // With no rows, Ranking1 shows the local user from Root.data rather than from the data
        // passed to Init, with 无 as its rank and award index 5. Root.data.MyUser.UserImg must be 1
        // to 36, or the index throws.
        if (count == 0)
        {
            MyInfo.Find("RankValue").GetComponent<Text>().text = "无";
            MyInfo.Find("LevelValue").GetComponent<Text>().text = "LV：" + Root.data.MyUser.Level.ToString();
            MyInfo.Find("NameValue").GetComponent<Text>().text = "姓名：" + Root.data.MyUser.userName;
            MyInfo.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
            MyInfo.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
        }
        else
        {
            // When rows exist, Ranking1 is hidden and the first cloned row takes over its role.
            MyInfo.gameObject.SetActive(false);
        }
        // Every case reads the same 24-field row layout. Only the label and the field tested and
        // shown differ (dunk, points, assists, blocks, rebounds, steals, mvp for cases 1 to 7).
        switch (paiming)
        {
            // Case 1 shows the dunk field.
            case 1:
                {
                    // The zero-row value text is set only for this category. The other texts on
                    // Ranking1 were set above.
                    if (count == 0)
                    {
                        MyInfo.Find("SroceValue").GetComponent<Text>().text = "灌篮：0";
                    }

                    // The rows come right after paiming in the message, one block of 24 fields per
                    // row.
                    for (int i = 0; i < count; i++)
                    {

                        // All 24 fields must be read even though only a few are shown, so Count
                        // stays aligned for the next row.
                        int userId = proto.GetInt(Count, ref Count);
                        string name1 = proto.GetString(Count, ref Count);
                        int level = proto.GetInt(Count, ref Count);
                        int score = proto.GetInt(Count, ref Count);
                        int dunk = proto.GetInt(Count, ref Count);
                        int points = proto.GetInt(Count, ref Count);
                        int assists = proto.GetInt(Count, ref Count);
                        int blocks = proto.GetInt(Count, ref Count);
                        int rebounds = proto.GetInt(Count, ref Count);
                        int steals = proto.GetInt(Count, ref Count);
                        int LifeTime = proto.GetInt(Count, ref Count);
                        int mvp = proto.GetInt(Count, ref Count);
                        int IconIndex = proto.GetInt(Count, ref Count);
                        int numScore = proto.GetInt(Count, ref Count);
                        int vip = proto.GetInt(Count, ref Count);
                        int exp = proto.GetInt(Count, ref Count);
                        int gold = proto.GetInt(Count, ref Count);
                        int diamonds = proto.GetInt(Count, ref Count);
                        int victory = proto.GetInt(Count, ref Count);
                        int defeat = proto.GetInt(Count, ref Count);
                        int escape = proto.GetInt(Count, ref Count);
                        int TotalScoreVictory = proto.GetInt(Count, ref Count);
                        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
                        int TotalScoreNumber = proto.GetInt(Count, ref Count);

                        // Loads the prefab once per row. Every clone is switched on explicitly, so
                        // the prefab's saved active state does not decide visibility.
                        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
                        GameObject obj =
                            GameObject.Instantiate(awardList1, ZhouRankingParent); //克隆预设体
                        obj.transform.gameObject.SetActive(true);
                        // Row 0 is drawn as the own row with award index 5. Its rank comes from
                        // numScore unless the user ID is 0 or the category value is 0.
                        if (i == 0)
                        {
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            // A user ID of 0 means the level and name come from Root.data.MyUser,
                            // and the rank shows 无.
                            if (userId == 0)
                            {

                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + Root.data.MyUser.Level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + Root.data.MyUser.userName;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }
                            else
                            {
                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            }
                            // This test comes after the assignment above, so a zero dunk shows 无
                            // even when the row has a real user and numScore.
                            if (dunk == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }

                        }

                        else if (i == 1)
                        {
                            // Row 1 always gets the fixed "历史最高" label and award index 0. A zero
                            // value deactivates the clone, but its fields are still written.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = "历史最高";
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[0];
                            if (dunk == 0)
                            {
                                obj.transform.gameObject.SetActive(false);
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }
                        else
                        {
                            // Rows from index 2 on show numScore as their rank and pick the award
                            // from it: 1, 2 and 3 map to indexes 2, 3 and 4, and any other value
                            // maps to index 1.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            if (numScore == 1)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
                            }
                            else if (numScore == 2)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
                            }
                            else if (numScore == 3)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
                            }
                            else
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
                            }
                            // A zero value replaces the rank with 无 and the award with index 5,
                            // overriding the numScore mapping just applied.
                            if (dunk == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }

                        // Every row, including hidden ones, shows the category value and its user
                        // ID.
                        obj.transform.Find("SroceValue").GetComponent<Text>().text = "灌篮：" + dunk.ToString();
                        obj.transform.Find("ID").GetComponent<Text>().text = userId.ToString();


                        // An icon number of 0 on row 0 uses the local user's avatar from
                        // Root.data, and 0 on other rows uses index 18. A non-zero number uses the
                        // local avatar when the row's user ID is the local ID, otherwise index
                        // IconIndex-1.
                        if (IconIndex == 0)
                        {
                            if (i == 0)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
                            }
                        }
                        else
                        {
                            if (userId == Root.data.MyUser.ID)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[IconIndex - 1];
                            }
                        }

                        // userId is declared inside the loop body, so each row's click captures
                        // that row's user and opens that profile.
                        Button button = obj.GetComponent<Button>();
                        if (button == null)
                        {
                            obj.transform.gameObject.AddComponent<Button>();
                            obj.transform.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });
                        }
                        else
                        {
                            button.onClick.RemoveAllListeners();
                            button.onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });

                        }
                    }


                    // Each case ends with break. The cases share no code, so a change to the row
                    // rules must be repeated in all seven.
                    break;
                }

            // Case 2 tests and shows the points field. Everything else matches case 1.
            case 2:
                {
                    if (count == 0)
                    {
                        MyInfo.Find("SroceValue").GetComponent<Text>().text = "得分：0";
                    }
                    // Rows are read in the same 24-field order as case 1.
                    for (int i = 0; i < count; i++)
                    {

                        int userId = proto.GetInt(Count, ref Count);
                        string name1 = proto.GetString(Count, ref Count);
                        int level = proto.GetInt(Count, ref Count);
                        int score = proto.GetInt(Count, ref Count);
                        int dunk = proto.GetInt(Count, ref Count);
                        int points = proto.GetInt(Count, ref Count);
                        int assists = proto.GetInt(Count, ref Count);
                        int blocks = proto.GetInt(Count, ref Count);
                        int rebounds = proto.GetInt(Count, ref Count);
                        int steals = proto.GetInt(Count, ref Count);
                        int LifeTime = proto.GetInt(Count, ref Count);
                        int mvp = proto.GetInt(Count, ref Count);
                        int IconIndex = proto.GetInt(Count, ref Count);
                        int numScore = proto.GetInt(Count, ref Count);
                        int vip = proto.GetInt(Count, ref Count);
                        int exp = proto.GetInt(Count, ref Count);
                        int gold = proto.GetInt(Count, ref Count);
                        int diamonds = proto.GetInt(Count, ref Count);
                        int victory = proto.GetInt(Count, ref Count);
                        int defeat = proto.GetInt(Count, ref Count);
                        int escape = proto.GetInt(Count, ref Count);
                        int TotalScoreVictory = proto.GetInt(Count, ref Count);
                        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
                        int TotalScoreNumber = proto.GetInt(Count, ref Count);

                        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
                        GameObject obj =
                            GameObject.Instantiate(awardList1, ZhouRankingParent); //克隆预设体
                        obj.transform.gameObject.SetActive(true);
                        // Row 0 follows the own-row rules of case 1, with points as the value that
                        // forces 无.
                        if (i == 0)
                        {
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            if (userId == 0)
                            {

                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + Root.data.MyUser.Level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + Root.data.MyUser.userName;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }
                            else
                            {
                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            }
                            if (points == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }

                        }

                        else if (i == 1)
                        {
                            // Row 1 is hidden when points is 0.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = "历史最高";
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[0];
                            if (points == 0)
                            {
                                obj.transform.gameObject.SetActive(false);
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }
                        else
                        {
                            // Later rows map numScore 1, 2 and 3 to awards 2, 3 and 4, and zero
                            // points forces 无 and award 5.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            if (numScore == 1)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
                            }
                            else if (numScore == 2)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
                            }
                            else if (numScore == 3)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
                            }
                            else
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
                            }
                            if (points == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }

                        // The displayed value is points under the points label.
                        obj.transform.Find("SroceValue").GetComponent<Text>().text = "得分：" + points.ToString();
                        obj.transform.Find("ID").GetComponent<Text>().text = userId.ToString();


                        // Same avatar rules as case 1, including the use of Root.data for the
                        // local user.
                        if (IconIndex == 0)
                        {
                            if (i == 0)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
                            }
                        }
                        else
                        {
                            if (userId == Root.data.MyUser.ID)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[IconIndex - 1];
                            }
                        }

                        // Click binding per row, capturing that row's userId.
                        Button button = obj.GetComponent<Button>();
                        if (button == null)
                        {
                            obj.transform.gameObject.AddComponent<Button>();
                            obj.transform.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });
                        }
                        else
                        {
                            button.onClick.RemoveAllListeners();
                            button.onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });

                        }
                    }


                    break;
                }

            // Case 3 tests and shows the assists field.
            case 3:
                {
                    if (count == 0)
                    {
                        MyInfo.Find("SroceValue").GetComponent<Text>().text = "助攻：0";
                    }
                    // Same row layout as the other cases.
                    for (int i = 0; i < count; i++)
                    {

                        int userId = proto.GetInt(Count, ref Count);
                        string name1 = proto.GetString(Count, ref Count);
                        int level = proto.GetInt(Count, ref Count);
                        int score = proto.GetInt(Count, ref Count);
                        int dunk = proto.GetInt(Count, ref Count);
                        int points = proto.GetInt(Count, ref Count);
                        int assists = proto.GetInt(Count, ref Count);
                        int blocks = proto.GetInt(Count, ref Count);
                        int rebounds = proto.GetInt(Count, ref Count);
                        int steals = proto.GetInt(Count, ref Count);
                        int LifeTime = proto.GetInt(Count, ref Count);
                        int mvp = proto.GetInt(Count, ref Count);
                        int IconIndex = proto.GetInt(Count, ref Count);
                        int numScore = proto.GetInt(Count, ref Count);
                        int vip = proto.GetInt(Count, ref Count);
                        int exp = proto.GetInt(Count, ref Count);
                        int gold = proto.GetInt(Count, ref Count);
                        int diamonds = proto.GetInt(Count, ref Count);
                        int victory = proto.GetInt(Count, ref Count);
                        int defeat = proto.GetInt(Count, ref Count);
                        int escape = proto.GetInt(Count, ref Count);
                        int TotalScoreVictory = proto.GetInt(Count, ref Count);
                        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
                        int TotalScoreNumber = proto.GetInt(Count, ref Count);

                        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
                        GameObject obj =
                            GameObject.Instantiate(awardList1, ZhouRankingParent); //克隆预设体
                        obj.transform.gameObject.SetActive(true);
                        // Row 0 uses the own-row rules, with zero assists forcing 无.
                        if (i == 0)
                        {
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            if (userId == 0)
                            {

                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + Root.data.MyUser.Level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + Root.data.MyUser.userName;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }
                            else
                            {
                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            }
                            if (assists == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }

                        }

                        else if (i == 1)
                        {
                            // Row 1 is hidden when assists is 0.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = "历史最高";
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[0];
                            if (assists == 0)
                            {
                                obj.transform.gameObject.SetActive(false);
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }
                        else
                        {
                            // Later rows take rank and award from numScore, with zero assists
                            // overriding both.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            if (numScore == 1)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
                            }
                            else if (numScore == 2)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
                            }
                            else if (numScore == 3)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
                            }
                            else
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
                            }
                            if (assists == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }

                        // Shows the assists value for every row.
                        obj.transform.Find("SroceValue").GetComponent<Text>().text = "助攻：" + assists.ToString();
                        obj.transform.Find("ID").GetComponent<Text>().text = userId.ToString();


                        // Avatar choice as in case 1.
                        if (IconIndex == 0)
                        {
                            if (i == 0)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
                            }
                        }
                        else
                        {
                            if (userId == Root.data.MyUser.ID)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[IconIndex - 1];
                            }
                        }

                        // Row click opens that row user's profile.
                        Button button = obj.GetComponent<Button>();
                        if (button == null)
                        {
                            obj.transform.gameObject.AddComponent<Button>();
                            obj.transform.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });
                        }
                        else
                        {
                            button.onClick.RemoveAllListeners();
                            button.onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });

                        }
                    }


                    break;
                }

            // Case 4 tests and shows the blocks field.
            case 4:
                {
                    if (count == 0)
                    {
                        MyInfo.Find("SroceValue").GetComponent<Text>().text = "盖帽：0";
                    }
                    // Same 24-field row reads.
                    for (int i = 0; i < count; i++)
                    {

                        int userId = proto.GetInt(Count, ref Count);
                        string name1 = proto.GetString(Count, ref Count);
                        int level = proto.GetInt(Count, ref Count);
                        int score = proto.GetInt(Count, ref Count);
                        int dunk = proto.GetInt(Count, ref Count);
                        int points = proto.GetInt(Count, ref Count);
                        int assists = proto.GetInt(Count, ref Count);
                        int blocks = proto.GetInt(Count, ref Count);
                        int rebounds = proto.GetInt(Count, ref Count);
                        int steals = proto.GetInt(Count, ref Count);
                        int LifeTime = proto.GetInt(Count, ref Count);
                        int mvp = proto.GetInt(Count, ref Count);
                        int IconIndex = proto.GetInt(Count, ref Count);
                        int numScore = proto.GetInt(Count, ref Count);
                        int vip = proto.GetInt(Count, ref Count);
                        int exp = proto.GetInt(Count, ref Count);
                        int gold = proto.GetInt(Count, ref Count);
                        int diamonds = proto.GetInt(Count, ref Count);
                        int victory = proto.GetInt(Count, ref Count);
                        int defeat = proto.GetInt(Count, ref Count);
                        int escape = proto.GetInt(Count, ref Count);
                        int TotalScoreVictory = proto.GetInt(Count, ref Count);
                        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
                        int TotalScoreNumber = proto.GetInt(Count, ref Count);

                        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
                        GameObject obj =
                            GameObject.Instantiate(awardList1, ZhouRankingParent); //克隆预设体
                        obj.transform.gameObject.SetActive(true);
                        // Row 0 uses the own-row rules, with zero blocks forcing 无.
                        if (i == 0)
                        {
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            if (userId == 0)
                            {

                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + Root.data.MyUser.Level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + Root.data.MyUser.userName;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }
                            else
                            {
                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            }
                            if (blocks == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }

                        }

                        else if (i == 1)
                        {
                            // Row 1 is hidden when blocks is 0.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = "历史最高";
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[0];
                            if (blocks == 0)
                            {
                                obj.transform.gameObject.SetActive(false);
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }
                        else
                        {
                            // Later rows use the numScore award mapping, with zero blocks
                            // overriding it.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            if (numScore == 1)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
                            }
                            else if (numScore == 2)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
                            }
                            else if (numScore == 3)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
                            }
                            else
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
                            }
                            if (blocks == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }

                        // Shows the blocks value for every row.
                        obj.transform.Find("SroceValue").GetComponent<Text>().text = "盖帽：" + blocks.ToString();
                        obj.transform.Find("ID").GetComponent<Text>().text = userId.ToString();


                        // Avatar choice as in case 1.
                        if (IconIndex == 0)
                        {
                            if (i == 0)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
                            }
                        }
                        else
                        {
                            if (userId == Root.data.MyUser.ID)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[IconIndex - 1];
                            }
                        }

                        // Row click opens that row user's profile.
                        Button button = obj.GetComponent<Button>();
                        if (button == null)
                        {
                            obj.transform.gameObject.AddComponent<Button>();
                            obj.transform.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });
                        }
                        else
                        {
                            button.onClick.RemoveAllListeners();
                            button.onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });

                        }
                    }


                    break;
                }

            // Case 5 tests and shows the rebounds field.
            case 5:
                {
                    if (count == 0)
                    {
                        MyInfo.Find("SroceValue").GetComponent<Text>().text = "篮板：0";
                    }
                    // Same 24-field row reads.
                    for (int i = 0; i < count; i++)
                    {

                        int userId = proto.GetInt(Count, ref Count);
                        string name1 = proto.GetString(Count, ref Count);
                        int level = proto.GetInt(Count, ref Count);
                        int score = proto.GetInt(Count, ref Count);
                        int dunk = proto.GetInt(Count, ref Count);
                        int points = proto.GetInt(Count, ref Count);
                        int assists = proto.GetInt(Count, ref Count);
                        int blocks = proto.GetInt(Count, ref Count);
                        int rebounds = proto.GetInt(Count, ref Count);
                        int steals = proto.GetInt(Count, ref Count);
                        int LifeTime = proto.GetInt(Count, ref Count);
                        int mvp = proto.GetInt(Count, ref Count);
                        int IconIndex = proto.GetInt(Count, ref Count);
                        int numScore = proto.GetInt(Count, ref Count);
                        int vip = proto.GetInt(Count, ref Count);
                        int exp = proto.GetInt(Count, ref Count);
                        int gold = proto.GetInt(Count, ref Count);
                        int diamonds = proto.GetInt(Count, ref Count);
                        int victory = proto.GetInt(Count, ref Count);
                        int defeat = proto.GetInt(Count, ref Count);
                        int escape = proto.GetInt(Count, ref Count);
                        int TotalScoreVictory = proto.GetInt(Count, ref Count);
                        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
                        int TotalScoreNumber = proto.GetInt(Count, ref Count);

                        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
                        GameObject obj =
                            GameObject.Instantiate(awardList1, ZhouRankingParent); //克隆预设体
                        obj.transform.gameObject.SetActive(true);
                        // Row 0 uses the own-row rules, with zero rebounds forcing 无.
                        if (i == 0)
                        {
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            if (userId == 0)
                            {

                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + Root.data.MyUser.Level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + Root.data.MyUser.userName;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }
                            else
                            {
                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            }
                            if (rebounds == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }

                        }

                        else if (i == 1)
                        {
                            // Row 1 is hidden when rebounds is 0.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = "历史最高";
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[0];
                            if (rebounds == 0)
                            {
                                obj.transform.gameObject.SetActive(false);
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }
                        else
                        {
                            // Later rows use the numScore award mapping, with zero rebounds
                            // overriding it.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            if (numScore == 1)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
                            }
                            else if (numScore == 2)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
                            }
                            else if (numScore == 3)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
                            }
                            else
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
                            }
                            if (rebounds == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }

                        // Shows the rebounds value for every row.
                        obj.transform.Find("SroceValue").GetComponent<Text>().text = "篮板：" + rebounds.ToString();
                        obj.transform.Find("ID").GetComponent<Text>().text = userId.ToString();


                        // Avatar choice as in case 1.
                        if (IconIndex == 0)
                        {
                            if (i == 0)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
                            }
                        }
                        else
                        {
                            if (userId == Root.data.MyUser.ID)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[IconIndex - 1];
                            }
                        }

                        // Row click opens that row user's profile.
                        Button button = obj.GetComponent<Button>();
                        if (button == null)
                        {
                            obj.transform.gameObject.AddComponent<Button>();
                            obj.transform.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });
                        }
                        else
                        {
                            button.onClick.RemoveAllListeners();
                            button.onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });

                        }
                    }


                    break;
                }

            // Case 6 tests and shows the steals field.
            case 6:
                {
                    if (count == 0)
                    {
                        MyInfo.Find("SroceValue").GetComponent<Text>().text = "抢断：0";
                    }
                    // Same 24-field row reads.
                    for (int i = 0; i < count; i++)
                    {

                        int userId = proto.GetInt(Count, ref Count);
                        string name1 = proto.GetString(Count, ref Count);
                        int level = proto.GetInt(Count, ref Count);
                        int score = proto.GetInt(Count, ref Count);
                        int dunk = proto.GetInt(Count, ref Count);
                        int points = proto.GetInt(Count, ref Count);
                        int assists = proto.GetInt(Count, ref Count);
                        int blocks = proto.GetInt(Count, ref Count);
                        int rebounds = proto.GetInt(Count, ref Count);
                        int steals = proto.GetInt(Count, ref Count);
                        int LifeTime = proto.GetInt(Count, ref Count);
                        int mvp = proto.GetInt(Count, ref Count);
                        int IconIndex = proto.GetInt(Count, ref Count);
                        int numScore = proto.GetInt(Count, ref Count);
                        int vip = proto.GetInt(Count, ref Count);
                        int exp = proto.GetInt(Count, ref Count);
                        int gold = proto.GetInt(Count, ref Count);
                        int diamonds = proto.GetInt(Count, ref Count);
                        int victory = proto.GetInt(Count, ref Count);
                        int defeat = proto.GetInt(Count, ref Count);
                        int escape = proto.GetInt(Count, ref Count);
                        int TotalScoreVictory = proto.GetInt(Count, ref Count);
                        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
                        int TotalScoreNumber = proto.GetInt(Count, ref Count);

                        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
                        GameObject obj =
                            GameObject.Instantiate(awardList1, ZhouRankingParent); //克隆预设体
                        obj.transform.gameObject.SetActive(true);
                        // Row 0 uses the own-row rules, with zero steals forcing 无.
                        if (i == 0)
                        {
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            if (userId == 0)
                            {

                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + Root.data.MyUser.Level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + Root.data.MyUser.userName;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }
                            else
                            {
                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            }
                            if (steals == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }

                        }

                        else if (i == 1)
                        {
                            // Row 1 is hidden when steals is 0.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = "历史最高";
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[0];
                            if (steals == 0)
                            {
                                obj.transform.gameObject.SetActive(false);
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }
                        else
                        {
                            // Later rows use the numScore award mapping, with zero steals
                            // overriding it.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            if (numScore == 1)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
                            }
                            else if (numScore == 2)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
                            }
                            else if (numScore == 3)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
                            }
                            else
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
                            }
                            if (steals == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }

                        // Shows the steals value for every row.
                        obj.transform.Find("SroceValue").GetComponent<Text>().text = "抢断：" + steals.ToString();
                        obj.transform.Find("ID").GetComponent<Text>().text = userId.ToString();


                        // Avatar choice as in case 1.
                        if (IconIndex == 0)
                        {
                            if (i == 0)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
                            }
                        }
                        else
                        {
                            if (userId == Root.data.MyUser.ID)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[IconIndex - 1];
                            }
                        }

                        // Row click opens that row user's profile.
                        Button button = obj.GetComponent<Button>();
                        if (button == null)
                        {
                            obj.transform.gameObject.AddComponent<Button>();
                            obj.transform.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });
                        }
                        else
                        {
                            button.onClick.RemoveAllListeners();
                            button.onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });

                        }
                    }

                    break;
                }
            // Case 7 tests and shows the mvp field.
            case 7:
                {
                    if (count == 0)
                    {
                        MyInfo.Find("SroceValue").GetComponent<Text>().text = "MVP：0";
                    }
                    // Same 24-field row reads.
                    for (int i = 0; i < count; i++)
                    {

                        int userId = proto.GetInt(Count, ref Count);
                        string name1 = proto.GetString(Count, ref Count);
                        int level = proto.GetInt(Count, ref Count);
                        int score = proto.GetInt(Count, ref Count);
                        int dunk = proto.GetInt(Count, ref Count);
                        int points = proto.GetInt(Count, ref Count);
                        int assists = proto.GetInt(Count, ref Count);
                        int blocks = proto.GetInt(Count, ref Count);
                        int rebounds = proto.GetInt(Count, ref Count);
                        int steals = proto.GetInt(Count, ref Count);
                        int LifeTime = proto.GetInt(Count, ref Count);
                        int mvp = proto.GetInt(Count, ref Count);
                        int IconIndex = proto.GetInt(Count, ref Count);
                        int numScore = proto.GetInt(Count, ref Count);
                        int vip = proto.GetInt(Count, ref Count);
                        int exp = proto.GetInt(Count, ref Count);
                        int gold = proto.GetInt(Count, ref Count);
                        int diamonds = proto.GetInt(Count, ref Count);
                        int victory = proto.GetInt(Count, ref Count);
                        int defeat = proto.GetInt(Count, ref Count);
                        int escape = proto.GetInt(Count, ref Count);
                        int TotalScoreVictory = proto.GetInt(Count, ref Count);
                        int TotalScoreDefeat = proto.GetInt(Count, ref Count);
                        int TotalScoreNumber = proto.GetInt(Count, ref Count);

                        GameObject awardList1 = Resources.Load<GameObject>("other/Ranking");
                        GameObject obj =
                            GameObject.Instantiate(awardList1, ZhouRankingParent); //克隆预设体
                        obj.transform.gameObject.SetActive(true);
                        // Row 0 uses the own-row rules, with a zero mvp value forcing 无.
                        if (i == 0)
                        {
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            if (userId == 0)
                            {

                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + Root.data.MyUser.Level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + Root.data.MyUser.userName;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }
                            else
                            {
                                obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                                obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                                obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            }
                            if (mvp == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                            }

                        }

                        else if (i == 1)
                        {
                            // Row 1 is hidden when mvp is 0.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = "历史最高";
                            obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[0];
                            if (mvp == 0)
                            {
                                obj.transform.gameObject.SetActive(false);
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }
                        else
                        {
                            // Later rows use the numScore award mapping, with a zero mvp value
                            // overriding it.
                            obj.transform.Find("RankValue").GetComponent<Text>().text = numScore.ToString();
                            if (numScore == 1)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[2];
                            }
                            else if (numScore == 2)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[3];
                            }
                            else if (numScore == 3)
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[4];
                            }
                            else
                            {
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[1];
                            }
                            if (mvp == 0)
                            {
                                obj.transform.Find("RankValue").GetComponent<Text>().text = "无";
                                obj.transform.Find("AwardImg").GetComponent<Image>().sprite = AwardImgList[5];
                            }
                            obj.transform.Find("LevelValue").GetComponent<Text>().text = "LV：" + level.ToString();
                            obj.transform.Find("NameValue").GetComponent<Text>().text = "姓名：" + name1;
                        }

                        // Shows the mvp value for every row.
                        obj.transform.Find("SroceValue").GetComponent<Text>().text = "MVP：" + mvp.ToString();
                        obj.transform.Find("ID").GetComponent<Text>().text = userId.ToString();


                        // Avatar choice as in case 1.
                        if (IconIndex == 0)
                        {
                            if (i == 0)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[18];
                            }
                        }
                        else
                        {
                            if (userId == Root.data.MyUser.ID)
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[Root.data.MyUser.UserImg - 1];
                            }
                            else
                            {
                                obj.transform.Find("TouXiang").GetComponent<Image>().sprite = UserImgList[IconIndex - 1];
                            }
                        }

                        // Row click opens that row user's profile.
                        Button button = obj.GetComponent<Button>();
                        if (button == null)
                        {
                            obj.transform.gameObject.AddComponent<Button>();
                            obj.transform.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });
                        }
                        else
                        {
                            button.onClick.RemoveAllListeners();
                            button.onClick.AddListener(() =>
                            {
                                RankBtnOnClick(userId);
                            });

                        }
                    }
                    break;
                }
        }
        // Runs after the switch whatever paiming was, so an unmatched category still ends the
        // wait.
        WaitResponController.GetInstance().Hidden();
    }
    /// <summary>
    /// Only deactivates the shared profile panel, so RankUserInfo can show it again for the next
    /// user.
    /// </summary>
    public void ExitUserInfo(GameObject Obj1)
    {
        Obj1.SetActive(false);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    public void AddFriendClick(int AddFriendID)
    {
        // No request is sent when the profile is the local user's own. The sound and the wait
        // overlay below still run in both cases.
        if (AddFriendID != data.MyUser.ID)
        {
            ProtocolBytes proto = new ProtocolBytes();
            proto.AddString("CSLogic_AddFriend");
            proto.AddInt(data.MyUser.ID);
            proto.AddInt(AddFriendID);
            // The server's answer arrives as SCLogic_AddFriendApply and is shown by BackAddFriend,
            // which hides the overlay.
            NetMgr.srvConn.Send(proto);
        }
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }
    public void AddBlackListClick(int AddBlackListID)
    {
        // Skips the request for the local user's own ID, as AddFriendClick does.
        if (AddBlackListID != data.MyUser.ID)
        {
            ProtocolBytes proto = new ProtocolBytes();
            proto.AddString("CSLogic_AddBlackList");
            proto.AddInt(data.MyUser.ID);
            proto.AddInt(AddBlackListID);
            NetMgr.srvConn.Send(proto);
        }
        // This action raises no wait overlay, so no reply handler here has to hide one.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    //添加好友
    public void BackAddFriend(ProtocolBase protoBase)
    {
        //参数读取
        int Count = 0;
        // Reads the reply name, a user ID and a result code, in that order.
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(Count, ref Count);
        int ID = proto.GetInt(Count, ref Count);
        int msg = proto.GetInt(Count, ref Count);

        // Each reply creates a new popup from the Message prefab. It lives until its Yes button
        // destroys it.
        GameObject awardList = Resources.Load<GameObject>("other/Message");
        GameObject ShopMessage = GameObject.Instantiate(awardList);
        // Passing false keeps the prefab's local layout rather than its world position under Main.
        ShopMessage.transform.SetParent(Main, false);
        //设置文本内容
        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";

        // Code 1, -1 and -2 each set their own body text. Any other code leaves the prefab's
        // original text.
        if (msg == 1)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "好友申请已发送，等待对方同意！";
        }
        if (msg == -1)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "已发送申请，请勿重复发送。";

        }
        else if (msg == -2)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "已是好友，请勿重复添加！";
        }

        //设置点击按钮的回调
        Button yes = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        // Yes is the only way to close the popup. It destroys this popup instance and plays the
        // click sound.
        yes.onClick.RemoveAllListeners();
        yes.onClick.AddListener(() =>
        {
            DestoyMessage(ShopMessage);
        });
        Button no = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        no.onClick.RemoveAllListeners();
        // No loses its listeners and is disabled, so the popup offers a single acknowledgement.
        no.interactable = false;
        // Ends the wait started by AddFriendClick.
        WaitResponController.GetInstance().Hidden();
    }
    /// <summary>
    /// Destroys the given popup, then plays the click sound if a Root object exists.
    /// </summary>
    public void DestoyMessage(GameObject obj)
    {
        Destroy(obj);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
}
#endregion
