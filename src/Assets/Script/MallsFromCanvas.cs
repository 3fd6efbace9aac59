/*
 * Runs a two-tab in-game shop panel: a gold page that sells roles, and a diamond page that sells
 * roles and consumable items. On showing, it wires the buttons, applies the VIP price labels,
 * loads the role sprites, registers network handlers and asks the server for the user's roles.
 * InitInfo merges that reply into data.RoleInfoList and marks owned tiles. Clicks open detail
 * panels or confirmation dialogs built from the other/Message prefab, and confirming checks the
 * local balance and sends CSLogic_Shop. ShopBack, CurrencyBack, ShopPropBack and GetRoleInfo then
 * update that open dialog, the balances, the goods list and the role panel, and OnClosing removes
 * the handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     运动饮料=1
///     改名符=2
///     扫荡券=3
///     喇叭=4
///     钥匙=5
/// </summary>
public class MallsFromCanvas : PanelBase
{
    private static readonly Dictionary<string, int> dic1;

    private static readonly Dictionary<string, int> dic3;

    private static readonly Dictionary<string, int> dic2;

    /// <summary>
    /// Role portrait sprites loaded by AddData from Player/Player/1 through 36, so the sprite for
    /// role id n sits at index n - 1. ShopBack, OnClickShowPlayerInfo and GetRoleInfo all index it
    /// this way, so ids must lie in 1 to 36 to hit the intended sprite.
    /// </summary>
    private readonly List<Sprite> UserLight = new List<Sprite>();

    /// <summary>
    /// Root of the gold tab. AddAllButtonClick resolves gold tile paths relative to it, so
    /// OnShowing must assign it before that call.
    /// </summary>
    private Transform GoldPanel;

    /// <summary>
    /// Shared game state, replaced in Init by the first argument. RoleInfoList, goods and the
    /// MyUser balances held here feed the ownership and price checks, and the network handlers
    /// update them. InitInfo and ShopBack also write to Root.data.MyUser, which may be a different
    /// object.
    /// </summary>
    private Data data = new Data();

    private Transform GoodsClose; //商品关闭按钮

    private Transform GoodsInfo; //商品界面
    private Transform GoodsInfoMask; //商品界面遮罩

    private Button exit; //关闭按钮
    /// <summary>
    /// Tab buttons for the gold and diamond pages. The page that is showing has its own button made
    /// non-interactable, so only the other tab can be clicked.
    /// </summary>
    private Button Gold_Btn;
	private Button msk;  //关闭按钮背景
    private Button Masonry;

    private Transform Information; //角色界面
    private Transform InformationMask; //角色界面遮罩
    private Transform Main; //页面

    /// <summary>
    /// Root of the diamond tab. Its tile paths are resolved relative to this transform, and
    /// SetDiscount reaches the same subtree through Main.Find("Masonry").
    /// </summary>
    private Transform MasonryPanel;

    /// <summary>
    /// Filled in the constructor with 18 pairs, each mapping a display name to a lowercase
    /// romanized key. Lookups use the default exact, case-sensitive string comparer.
    /// </summary>
    private Dictionary<string, string> RoleItemNameDict;

    #region 初始化

    /// <summary>
    ///     初始化名字字典
    /// </summary>
    public MallsFromCanvas()
    {
        // 为名字字典赋值
        RoleItemNameDict = new Dictionary<string, string>()
        {
            {"悦可","yueke"},
            {"浩宇","haoyu"},
            {"胜利","shengli"},
            {"若宸","ruochen"},
            {"展鹏","zhanpeng"},

            {"贯厘","guanli"},
            {"蓝澈","lanche"},
            {"修越","xiuyue"},
            {"亦梦","yimeng"},
            {"幽及","youji"},

            {"立允","liyun"},
            {"冷旭","lengxu"},
            {"今哲","jinzhe"},
            {"奥加","aojia"},
            {"承洲","chengzhou"},

            {"洛橙","luocheng"},
            {"羽颜","yuyan"},
            {"希兮","xixi"}
        };
    }

    /// <summary>
    ///     初始化资源路径
    /// </summary>
    public override void Init(params object[] args)
    {
        // Calls the base setup first, then sets the prefab name and layer the panel system uses to
        // build the skin. args[0] must be a Data instance: another type makes the cast throw, and
        // an empty args array throws on the index.
        base.Init(args);
        skinPath = "MallsFromCanvas";
        layer = PanelLayer.Layer1;

        data = (Data) args[0];
    }

    #endregion

    #region 显示时生命周期

    /// <summary>
    /// Every lookup below runs against the freshly built skin, so order matters. Controls and
    /// panels must be found before SetDiscount, AddAllButtonClick and Masonry_OnClick use them.
    /// </summary>
    public override void OnShowing()
    {
        base.OnShowing();

        // skinTrans and Main are the same transform; all later child paths such as
        // Gold/GoldMain/... are resolved from it.
        Transform skinTrans = skin.transform;
        Main = skin.transform;
        // Both the Close button and the full-screen Mask button close the whole shop through
        // OnCloseClick.
        exit = skinTrans.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick);

        msk = skinTrans.Find("Mask").GetComponent<Button>();
        msk.onClick.AddListener(OnCloseClick);

        // Role detail panel and its mask. The mask hides only this panel, via InformationClose,
        // and leaves the shop open.
        Information = Main.Find("RoleInfo");
        InformationMask = Main.Find("RoleInfo/Mask");

        InformationMask.GetComponent<Button>().onClick.AddListener(delegate { InformationClose(Information); });

        // Goods detail panel. Its Close button and its mask both call InformationClose with this
        // same panel.
        GoodsInfo = Main.Find("GoodsInfo");
        GoodsClose = Main.Find("GoodsInfo/Close");

        GoodsClose.GetComponent<Button>().onClick.AddListener(delegate { InformationClose(GoodsInfo); });

        GoodsInfoMask = Main.Find("GoodsInfo/Mask");

        GoodsInfoMask.GetComponent<Button>().onClick.AddListener(delegate { InformationClose(GoodsInfo); });

        // Tab buttons. Gold_Btn_OnClick and Masonry_OnClick toggle GoldPanel and MasonryPanel,
        // which are assigned a few steps below within this same call.
        Gold_Btn = Main.Find("Gold_Btn").GetComponent<Button>();
        Gold_Btn.onClick.AddListener(Gold_Btn_OnClick);

        Masonry = Main.Find("Masonry_Btn").GetComponent<Button>();
        Masonry.onClick.AddListener(Masonry_OnClick);

        GoldPanel = Main.Find("Gold");
        MasonryPanel = Main.Find("Masonry");

        //向服务器请求角色信息
        var protocol = new ProtocolBytes();
        // The request carries the command name followed by the user's ID. The reply arrives as
        // SCLogic_GetSelectRoleStart and is handled by InitInfo.
        protocol.AddString("CSLogic_GetSelectRoleStart");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        // SetDiscount changes labels only for VIP level 9 and above. The real price check is
        // repeated in the confirm handlers.
        SetDiscount();
        // Rewires every tile button. Runtime listeners are removed before adding, so reopening the
        // panel does not stack handlers on the tiles.
        AddAllButtonClick();

        // Appends 36 sprites on every showing. Earlier entries keep their indexes, so role id
        // minus one still lands on that role's sprite.
        AddData();


        // Each handler registered here has a matching DelListener in OnClosing. A handler added
        // here without a removal there would stay bound after the panel closes.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Shop", ShopBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_Getprop", ShopPropBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_CurrentPurchaseItems", CurrencyBack);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SelectRoleInfo", GetRoleInfo);
        // Opens on the diamond tab by default. This call also plays the click sound and sets both
        // tab buttons' interactable states.
        Masonry_OnClick();
        // Shows a waiting overlay, which InitInfo hides once the role list reply has been applied.
        // If that reply never comes, the overlay stays.
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
    }

    #endregion

    #region 关闭时生命周期

    /// <summary>
    /// Unregisters the same five message handlers added in OnShowing. Each name is paired with the
    /// same method group so the dispatcher can match and remove it.
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Shop", ShopBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_Getprop", ShopPropBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_CurrentPurchaseItems", CurrencyBack);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SelectRoleInfo", GetRoleInfo);
    }

    #endregion

    #region 初始化商品信息

    /// <summary>
    ///     InitInfo()
    /// </summary>
    public void InitInfo(ProtocolBase protoBase)
    {
        // Handles SCLogic_GetSelectRoleStart. Fields are read strictly in the order the server
        // wrote them, with start advanced by each Get call, so reading one field out of order
        // shifts every value after it. The payload is a role count, that many role records, then
        // three account counters.
        var start = 0;
        var proto = (ProtocolBytes) protoBase;
        // The command name and the int after it are read only to move start past them.
        proto.GetString(start, ref start);
        proto.GetInt(start, ref start);

        // A count of 0 skips the loop and leaves RoleInfoList unchanged, but the counters and
        // IsHave markers below are still refreshed.
        var userCount = proto.GetInt(start, ref start);
        for (var i = 0; i < userCount; i++)
        {
            // Each record has seventeen fields: id, number, activation flag, three strings,
            // category, three time strings and six match counters.
            var userID = proto.GetInt(start, ref start);
            var userNumber = proto.GetInt(start, ref start);
            var userisActivate = proto.GetInt(start, ref start);
            var userrolePosition = proto.GetString(start, ref start);
            var useracquisitionMode = proto.GetString(start, ref start);
            var usersupplementaryInstructions = proto.GetString(start, ref start);
            var userroleCategory = proto.GetInt(start, ref start);

            var userroleGetTime = proto.GetString(start, ref start);
            var userroleActivateTime = proto.GetString(start, ref start);
            var userroleEffectiveTime = proto.GetString(start, ref start);

            var userroleClassicCount = proto.GetInt(start, ref start);
            var userroleClassicWin = proto.GetInt(start, ref start);
            var userroleArenaCount = proto.GetInt(start, ref start);
            var userroleArenaWin = proto.GetInt(start, ref start);
            var userroleAiamondCount = proto.GetInt(start, ref start);
            var userroleAiamondWin = proto.GetInt(start, ref start);

            // Only the first record can take this branch. Once it is added the list is no longer
            // empty, so later records go through the merge path below. Example: an empty list and
            // records 2 and 8 give a fresh entry for 2, then a lookup for 8 that finds nothing and
            // appends it.
            if (data.RoleInfoList.Count == 0)
            {
                var info = new Role();
                info.roleId = userID;
                info.roleNumber = userNumber;
                info.isActivate = userisActivate;
                info.isHave = 1;
                info.rolePosition = userrolePosition;
                info.acquisitionMode = useracquisitionMode;
                info.supplementaryInstructions = usersupplementaryInstructions;
                info.roleCategory = userroleCategory;
                info.roleGetTime = userroleGetTime;
                info.roleActivateTime = userroleActivateTime;
                info.roleEffectiveTime = userroleEffectiveTime;
                info.roleClassicCount = userroleClassicCount;
                info.roleClassicWin = userroleClassicWin;
                info.roleArenaCount = userroleArenaCount;
                info.roleArenaWin = userroleArenaWin;
                info.roleAiamondCount = userroleAiamondCount;
                info.roleAiamondWin = userroleAiamondWin;
                data.RoleInfoList.Add(info);
            }
            else
            {
                // Counts entries with a matching roleId. Matched entries only get isHave and
                // isActivate refreshed and keep their other fields; if the list holds duplicate
                // ids, each one is updated.
                var id = 0;
                foreach (var info in data.RoleInfoList)
                    if (info.roleId == userID)
                    {
                        info.isHave = 1;
                        info.isActivate = userisActivate;
                        id++;
                    }

                // No match means the role is new to this list, so a full entry is built. isHave is
                // set to 1 because every role in this reply is treated as owned.
                if (id == 0)
                {
                    var info = new Role();
                    info.roleId = userID;
                    info.roleNumber = userNumber;
                    info.isHave = 1;
                    info.isActivate = userisActivate;
                    info.rolePosition = userrolePosition;
                    info.acquisitionMode = useracquisitionMode;
                    info.supplementaryInstructions = usersupplementaryInstructions;
                    info.roleCategory = userroleCategory;
                    info.roleGetTime = userroleGetTime;
                    info.roleActivateTime = userroleActivateTime;
                    info.roleEffectiveTime = userroleEffectiveTime;
                    info.roleClassicCount = userroleClassicCount;
                    info.roleClassicWin = userroleClassicWin;
                    info.roleArenaCount = userroleArenaCount;
                    info.roleArenaWin = userroleArenaWin;
                    info.roleAiamondCount = userroleAiamondCount;
                    info.roleAiamondWin = userroleAiamondWin;
                    data.RoleInfoList.Add(info);
                }
            }
        }

        //根据帐号属性给角色显示颜色
        var Classic = proto.GetInt(start, ref start);
        var Elite = proto.GetInt(start, ref start);
        var Genius = proto.GetInt(start, ref start);

        // These counters go to Root.data.MyUser, not to the panel's own data field. Code reading
        // data.MyUser sees them only when both refer to the same object.
        Root.data.MyUser.userOwnClassicNumber = Classic;
        Root.data.MyUser.userOwnEliteNumber = Elite;
        Root.data.MyUser.userOwnGeniusNumber = Genius;
        //获取数据是否改名，改名了则显示已改名
        if (Root.data.MyUser.IsUpDateName == 1)
        {
            // Shows the owned marker on diamond tile Goods2 when the rename flag is 1. Nothing
            // here hides the marker when the flag is 0.
            var dhf = Main.Find("Masonry/MasonryMain/Makes/Content/Line1/Goods2/IsHave");
            dhf.gameObject.SetActive(true);
        }

        // Gold-page roles: each id is mapped to the IsHave marker on its tile, which is shown when
        // isHave is 1 and hidden for any other value. The filter lists exactly the case ids, so
        // the default log is never reached from this loop.
        foreach (var r in data.RoleInfoList)
            if (r.roleId == 2 || r.roleId == 4 || r.roleId == 16 || r.roleId == 17 || r.roleId == 6 || r.roleId == 22
                || r.roleId == 24 || r.roleId == 23 || r.roleId == 13)
                switch (r.roleId)
                {
                    // Gold tiles run three per line: roles 2, 4, 6 on Line1, roles 13, 16, 17 on
                    // Line2, and roles 22, 23, 24 on Line3 (tiles Goods1 through Goods9).
                    // GoldClick uses the same mapping in reverse.
                    case 2:
                        var Line1Goods1IsHave1 = Main.Find("Gold/GoldMain/Makes/Content/Line1/Goods1/IsHave");
                        // Find returns null for a path that does not exist, so a missing tile is
                        // skipped instead of throwing.
                        if (Line1Goods1IsHave1 != null)
                        {
                            if (r.isHave == 1)
                                Line1Goods1IsHave1.gameObject.SetActive(true);
                            else
                                Line1Goods1IsHave1.gameObject.SetActive(false);
                        }

                        break;
                    case 4:
                        var Line1Goods2IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line1/Goods2/IsHave");
                        if (Line1Goods2IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line1Goods2IsHave.gameObject.SetActive(true);
                            else
                                Line1Goods2IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 6:
                        var Line1Goods3IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line1/Goods3/IsHave");
                        if (Line1Goods3IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line1Goods3IsHave.gameObject.SetActive(true);
                            else
                                Line1Goods3IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 13:
                        var Line2Goods4IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line2/Goods4/IsHave");
                        if (Line2Goods4IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line2Goods4IsHave.gameObject.SetActive(true);
                            else
                                Line2Goods4IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 16:
                        var Line2Goods5IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line2/Goods5/IsHave");
                        if (Line2Goods5IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line2Goods5IsHave.gameObject.SetActive(true);
                            else
                                Line2Goods5IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 17:
                        var Line2Goods6IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line2/Goods6/IsHave");
                        if (Line2Goods6IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line2Goods6IsHave.gameObject.SetActive(true);
                            else
                                Line2Goods6IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 22:
                        var Line3Goods7IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line3/Goods7/IsHave");
                        if (Line3Goods7IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line3Goods7IsHave.gameObject.SetActive(true);
                            else
                                Line3Goods7IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 23:
                        var Line3Goods8IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line3/Goods8/IsHave");
                        if (Line3Goods8IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line3Goods8IsHave.gameObject.SetActive(true);
                            else
                                Line3Goods8IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 24:
                        var Line3Goods9IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line3/Goods9/IsHave");
                        if (Line3Goods9IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line3Goods9IsHave.gameObject.SetActive(true);
                            else
                                Line3Goods9IsHave.gameObject.SetActive(false);
                        }

                        break;
                    default:
                        Debug.LogError("金币道具显示已购买出错！");
                        break;
                }

        foreach (var r in data.RoleInfoList)
            if (r.roleId == 8 || r.roleId == 11 || r.roleId == 20 || r.roleId == 25
                || r.roleId == 27 || r.roleId == 28 || r.roleId == 29 || r.roleId == 30 || r.roleId == 32)
                switch (r.roleId)
                {
                    // Role 30 sits on Line5/Goods13 and role 32 on Line5/Goods14. Roles 8, 11, 20,
                    // 25, 27, 28 and 29 fill Goods6 to Goods12 in that order.
                    case 30:
                        var Line5Goods13IsHave = Main.Find("Masonry/MasonryMain/Makes/Content/Line5/Goods13/IsHave");
                        if (Line5Goods13IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line5Goods13IsHave.gameObject.SetActive(true);
                            else
                                Line5Goods13IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 8:
                        var Line2Goods6IsHave = Main.Find("Masonry/MasonryMain/Makes/Content/Line2/Goods6/IsHave");
                        if (Line2Goods6IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line2Goods6IsHave.gameObject.SetActive(true);
                            else
                                Line2Goods6IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 11:
                        var Line3Goods7IsHave = Main.Find("Masonry/MasonryMain/Makes/Content/Line3/Goods7/IsHave");
                        if (Line3Goods7IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line3Goods7IsHave.gameObject.SetActive(true);
                            else
                                Line3Goods7IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 20:
                        var Line3Goods8IsHave = Main.Find("Masonry/MasonryMain/Makes/Content/Line3/Goods8/IsHave");
                        if (Line3Goods8IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line3Goods8IsHave.gameObject.SetActive(true);
                            else
                                Line3Goods8IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 25:
                        var Line3Goods9IsHave = Main.Find("Masonry/MasonryMain/Makes/Content/Line3/Goods9/IsHave");
                        if (Line3Goods9IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line3Goods9IsHave.gameObject.SetActive(true);
                            else
                                Line3Goods9IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 27:
                        var Line4Goods10IsHave = Main.Find("Masonry/MasonryMain/Makes/Content/Line4/Goods10/IsHave");
                        if (Line4Goods10IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line4Goods10IsHave.gameObject.SetActive(true);
                            else
                                Line4Goods10IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 28:
                        var Line4Goods11IsHave = Main.Find("Masonry/MasonryMain/Makes/Content/Line4/Goods11/IsHave");
                        if (Line4Goods11IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line4Goods11IsHave.gameObject.SetActive(true);
                            else
                                Line4Goods11IsHave.gameObject.SetActive(false);
                        }

                        break;
                    case 29:
                        var Line4Goods12IsHave = Main.Find("Masonry/MasonryMain/Makes/Content/Line4/Goods12/IsHave");
                        if (Line4Goods12IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line4Goods12IsHave.gameObject.SetActive(true);
                            else
                                Line4Goods12IsHave.gameObject.SetActive(false);
                        }

                        break;
                    // The path targets Line5/Goods14, the tile that MasonryClick_Info maps back to
                    // role 32.
                    case 32:
                        var Line4Goods14IsHave = Main.Find("Masonry/MasonryMain/Makes/Content/Line5/Goods14/IsHave");
                        if (Line4Goods14IsHave != null)
                        {
                            if (r.isHave == 1)
                                Line4Goods14IsHave.gameObject.SetActive(true);
                            else
                                Line4Goods14IsHave.gameObject.SetActive(false);
                        }

                        break;
                    default:
                        Debug.LogError("金币道具显示已购买出错！");
                        break;
                }

        // Hides the overlay shown at the end of OnShowing, now that ownership markers reflect the
        // reply.
        WaitResponController.GetInstance().Hidden();
    }

    #endregion

    #region 商城打开时生命周期

    /// <summary>
    ///     打开时计算显示属性
    /// </summary>
    public void SetDiscount()
    {
        // At VIP level 9 and above, every role tile on both pages shows its discount badge and a
        // price label of 400. Below that level nothing is touched, so the prefab's own labels
        // stay.
        if (data.MyUser.VIPLevel >= 9)
        {
            var Masonry = Main.Find("Masonry");
            // Diamond tiles 6 to 14 are the role tiles; item tiles 1 to 5 keep their price. Each
            // line holds three tiles, so i picks the line: 6 on Line2, 7 to 9 on Line3, 10 to 12
            // on Line4, 13 and 14 on Line5.
            for (var i = 6; i < 15; i++)
                if (i < 7)
                {
                    // Diamond tiles keep their price label in Button/Text, gold tiles in
                    // Value/Text. If a tile lacks the dazhe child or the label, Find returns null
                    // and the following call throws.
                    var Goods = Masonry.Find("MasonryMain/Makes/Content/Line2/Goods" + i);
                    Goods.Find("dazhe").gameObject.SetActive(true);
                    Goods.Find("Button/Text").GetComponent<Text>().text = "400";
                }
                else if (i > 6 && i < 10)
                {
                    var Goods = Masonry.Find("MasonryMain/Makes/Content/Line3/Goods" + i);
                    Goods.Find("dazhe").gameObject.SetActive(true);
                    Goods.Find("Button/Text").GetComponent<Text>().text = "400";
                }
                else if (i > 9 && i < 13)
                {
                    var Goods = Masonry.Find("MasonryMain/Makes/Content/Line4/Goods" + i);
                    Goods.Find("dazhe").gameObject.SetActive(true);
                    Goods.Find("Button/Text").GetComponent<Text>().text = "400";
                }
                else if (i > 12 && i < 15)
                {
                    var Goods = Masonry.Find("MasonryMain/Makes/Content/Line5/Goods" + i);
                    Goods.Find("dazhe").gameObject.SetActive(true);
                    Goods.Find("Button/Text").GetComponent<Text>().text = "400";
                }

            // Gold tiles 1 to 9 are all roles: 1 to 3 on Line1, 4 to 6 on Line2, 7 to 9 on Line3.
            var Gold = Main.Find("Gold");
            for (var i = 1; i < 10; i++)
                if (i < 4)
                {
                    var Goods = Gold.Find("GoldMain/Makes/Content/Line1/Goods" + i);
                    Goods.Find("dazhe").gameObject.SetActive(true);
                    Goods.Find("Value/Text").GetComponent<Text>().text = "400";
                }
                else if (i > 3 && i < 7)
                {
                    var Goods = Gold.Find("GoldMain/Makes/Content/Line2/Goods" + i);
                    Goods.Find("dazhe").gameObject.SetActive(true);
                    Goods.Find("Value/Text").GetComponent<Text>().text = "400";
                }
                else if (i > 6 && i < 10)
                {
                    var Goods = Gold.Find("GoldMain/Makes/Content/Line3/Goods" + i);
                    Goods.Find("dazhe").gameObject.SetActive(true);
                    Goods.Find("Value/Text").GetComponent<Text>().text = "400";
                }
        }
    }

    #endregion

    #region 按钮点击事件

    /// <summary>
    /// Closes the panel first, then plays click effect 0 if an object named Root exists.
    /// </summary>
    public void OnCloseClick()
    {
        Close();
        // GameObject.Find returns null when no active object is named Root, so the click is silent
        // rather than throwing. The same guard repeats in every click handler in this class.
        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Shows the gold page and hides the diamond page. It then disables this tab's button and
    /// enables the other, so the current tab cannot be re-clicked.
    /// </summary>
    public void Gold_Btn_OnClick()
    {
        GoldPanel.gameObject.SetActive(true);
        MasonryPanel.gameObject.SetActive(false);

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

        Gold_Btn.interactable = false;
        Masonry.interactable = true;
    }

    /// <summary>
    /// Mirror of Gold_Btn_OnClick for the diamond page. OnShowing also calls it directly to set the
    /// default tab.
    /// </summary>
    public void Masonry_OnClick()
    {
        GoldPanel.gameObject.SetActive(false);
        MasonryPanel.gameObject.SetActive(true);

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

        Gold_Btn.interactable = true;
        Masonry.interactable = false;
    }

    /// <summary>
    /// Gives each gold tile one button and each diamond tile two. On diamond tiles, the tile itself
    /// opens details and its Button child opens a quick purchase dialog. A Button component is
    /// added when the object has none; otherwise its runtime listeners are cleared before the new
    /// one is added.
    /// </summary>
    public void AddAllButtonClick()
    {
        // Nine gold tiles, three per line: i from 1 to 3 goes on Line1, 4 to 6 on Line2, and 7 to
        // 9 on Line3.
        for (var i = 1; i < 10; i++)
        {
            var strPath = string.Empty;
            if (i <= 3)
                strPath = string.Format("GoldMain/Makes/Content/Line{0}/Goods{1}", 1, i);
            else if (i <= 6)
                strPath = string.Format("GoldMain/Makes/Content/Line{0}/Goods{1}", 2, i);
            else
                strPath = string.Format("GoldMain/Makes/Content/Line{0}/Goods{1}", 3, i);

            // Btn is declared inside the loop body, so each delegate captures its own tile rather
            // than the last one.
            var Btn = GoldPanel.Find(strPath);
            // Gold tiles get one button, on the tile root, routed to GoldClick, which opens the
            // role detail panel.
            if (GoldPanel.Find(strPath).GetComponent<Button>() == null)
            {
                GoldPanel.Find(strPath).gameObject.AddComponent<Button>();
                GoldPanel.Find(strPath).GetComponent<Button>().onClick.AddListener(delegate { GoldClick(Btn); });
            }
            else
            {
                GoldPanel.Find(strPath).GetComponent<Button>().onClick.RemoveAllListeners();
                GoldPanel.Find(strPath).GetComponent<Button>().onClick.AddListener(delegate { GoldClick(Btn); });
            }
        }

        // Fourteen diamond tiles on five lines. i values 13 and 14 fall into the i <= 15 branch
        // and use Line5.
        for (var i = 1; i <= 14; i++)
        {
            var strPath = string.Empty;
            if (i <= 3)
                strPath = string.Format("MasonryMain/Makes/Content/Line{0}/Goods{1}", 1, i);
            else if (i <= 6)
                strPath = string.Format("MasonryMain/Makes/Content/Line{0}/Goods{1}", 2, i);
            else if (i <= 9)
                strPath = string.Format("MasonryMain/Makes/Content/Line{0}/Goods{1}", 3, i);
            else if (i <= 12)
                strPath = string.Format("MasonryMain/Makes/Content/Line{0}/Goods{1}", 4, i);
            else if (i <= 15)
                strPath = string.Format("MasonryMain/Makes/Content/Line{0}/Goods{1}", 5, i);


            var Btn = MasonryPanel.Find(strPath);

            // The tile's Button child drives MasonryClick, a direct confirmation dialog. If that
            // child is absent, Find returns null and GetComponent throws.
            var test = MasonryPanel.Find(strPath + "/Button").GetComponent<Button>();
            if (test == null)
            {
                MasonryPanel.Find(strPath + "/Button").gameObject.AddComponent<Button>();
                MasonryPanel.Find(strPath + "/Button").GetComponent<Button>().onClick
                    .AddListener(delegate { MasonryClick(Btn); });
            }
            else
            {
                MasonryPanel.Find(strPath + "/Button").GetComponent<Button>().onClick.RemoveAllListeners();
                MasonryPanel.Find(strPath + "/Button").GetComponent<Button>().onClick
                    .AddListener(delegate { MasonryClick(Btn); });
            }

            // The tile root drives MasonryClick_Info, which opens the goods panel for items 1 to 5
            // and the role panel for the rest.
            var test1 = MasonryPanel.Find(strPath).GetComponent<Button>();
            if (test1 == null)
            {
                MasonryPanel.Find(strPath).gameObject.AddComponent<Button>();
                MasonryPanel.Find(strPath).GetComponent<Button>().onClick
                    .AddListener(delegate { MasonryClick_Info(Btn); });
            }
            else
            {
                MasonryPanel.Find(strPath).GetComponent<Button>().onClick.RemoveAllListeners();
                MasonryPanel.Find(strPath).GetComponent<Button>().onClick
                    .AddListener(delegate { MasonryClick_Info(Btn); });
            }
        }
    }

    /// <summary>
    /// Converts a gold tile name into the role id it sells, then opens the role panel. Buying is
    /// enabled only when the tile's IsHave marker is hidden. Example: Goods4 gives role 13; with
    /// its marker hidden, OnClickShowPlayerInfo(13, 0) wires the Buy button.
    /// </summary>
    public void GoldClick(Transform Btn)
    {
        var GoodsID = 0;
        // An unrecognised tile name leaves GoodsID at 0, and OnClickShowPlayerInfo then treats 0
        // as a role id.
        switch (Btn.name)
        {
            case "Goods1":
                GoodsID = 2;
                break;
            case "Goods2":
                GoodsID = 4;
                break;
            case "Goods3":
                GoodsID = 6;
                break;
            case "Goods4":
                GoodsID = 13;
                break;
            case "Goods5":
                GoodsID = 16;
                break;
            case "Goods6":
                GoodsID = 17;
                break;
            case "Goods7":
                GoodsID = 22;
                break;
            case "Goods8":
                GoodsID = 23;
                break;
            case "Goods9":
                GoodsID = 24;
                break;
        }

        // IsHave visibility, set by InitInfo and ShopBack, is what gets passed on as ownership.
        // Hidden means 0 (buyable); shown means 1 (Buy disabled).
        if (Btn != null)
            if (!Btn.Find("IsHave").gameObject.activeSelf)
                OnClickShowPlayerInfo(GoodsID, 0);
            else
                OnClickShowPlayerInfo(GoodsID, 1);

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Confirm handler for a role bought from the role panel. It maps the role id to a shop goods
    /// id, checks the matching balance locally against the price, then either sends CSLogic_Shop or
    /// opens a notice. Example: at VIP level 9 with 450 gold, buying role 2 gives amount 400 and
    /// GoodsID 0, so the request is sent.
    /// </summary>
    public void Buy_YesOnClick(int RoleID)
    {
        var GoodsID = -1;
        var Have = false;
        // Every role in this method has one price: 500, or 400 at VIP level 9 and above. These
        // match the labels SetDiscount writes.
        var amount = 500;
        if (data.MyUser.VIPLevel >= 9) amount = 400;

        // Gold-page roles take goods ids 0 to 8 and are checked against Gold; diamond-page roles
        // take 9 to 17 and are checked against Masonry. The order does not follow tile order: role
        // 24 maps to 7 and role 23 to 8.
        switch (RoleID)
        {
            case 2:
                GoodsID = 0;
                if (data.MyUser.Gold >= amount) Have = true;
                break;
            case 4:
                GoodsID = 1;
                if (data.MyUser.Gold >= amount) Have = true;
                break;
            case 6:
                GoodsID = 2;
                if (data.MyUser.Gold >= amount) Have = true;
                break;
            case 13:
                GoodsID = 3;
                if (data.MyUser.Gold >= amount) Have = true;
                break;
            case 16:
                GoodsID = 4;
                if (data.MyUser.Gold >= amount) Have = true;
                break;
            case 17:
                GoodsID = 5;
                if (data.MyUser.Gold >= amount) Have = true;
                break;
            case 22:
                GoodsID = 6;
                if (data.MyUser.Gold >= amount) Have = true;
                break;
            case 24:
                GoodsID = 7;
                if (data.MyUser.Gold >= amount) Have = true;
                break;
            case 23:
                GoodsID = 8;
                if (data.MyUser.Gold >= amount) Have = true;
                break;
            case 8:
                GoodsID = 9;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 11:
                GoodsID = 10;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 20:
                GoodsID = 11;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 25:
                GoodsID = 12;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 27:
                GoodsID = 13;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 28:
                GoodsID = 14;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 29:
                GoodsID = 15;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 30:
                GoodsID = 16;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 32:
                GoodsID = 17;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
        }

        // Only a known role with enough balance is sent. The server reply goes to ShopBack, which
        // rewrites the confirmation dialog still open under Main.
        if (GoodsID != -1 && Have)
        {
            var protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_Shop");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(GoodsID);
            NetMgr.srvConn.Send(protocol);
        }
        else
        {
            // Every other case, including an unmapped role id, opens a notice from the same
            // Message prefab. Its text refers to gold for every role.
            var canvas = Resources.Load<GameObject>("other/Message");
            var obj = Instantiate(canvas);
            obj.transform.SetParent(Main, false);
            obj.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            obj.transform.Find("Message/Body/Text").GetComponent<Text>().text =
                "当前剩余金币不足，请参加经典场比赛赢取金币。使用扫荡券可以快速获得金币，购买月卡后，每天都可以获得很多扫荡券呢！";

            // Yes closes the notice via Back_Yes. No is cleared and disabled, so Yes is the only
            // way to dismiss it.
            var YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(delegate { Back_Yes(YesBtn.transform); });

            var NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;

            // Transform.Find returns the first child named Message(Clone). The confirmation dialog
            // that led here was created before the notice, so it comes first in sibling order and
            // is the one destroyed; the notice stays.
            var t = Main.Find("Message(Clone)");
            if (t != null)
                Destroy(t.gameObject);
        }

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Destroys the dialog root. The No button sits under Message, which sits under the
    /// instantiated clone, so parent.parent is the whole prefab instance.
    /// </summary>
    public void Buy_NoOnClick(Transform NoBtn)
    {
        Destroy(NoBtn.parent.parent.gameObject);

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Quick-buy dialog for a diamond tile's Button child. It builds the confirmation text for the
    /// tile, decides whether buying is still allowed, and shows either a refusal that only closes
    /// or a confirmation whose Yes goes to Masonry_YesOnClick. Example: at VIP level 9 with role 30
    /// absent from RoleInfoList, Goods13 shows the 400-diamond text and stays buyable.
    /// </summary>
    public void MasonryClick(Transform Btn)
    {
        // The dialog is parented to Main with worldPositionStays false, so it keeps the prefab's
        // local layout. Later handlers find it by its clone name.
        var canvas = Resources.Load<GameObject>("other/Message");
        var obj = Instantiate(canvas);
        obj.transform.SetParent(Main, false);

        var text = string.Empty;

        // have starts true. It turns false only for an already used rename card or a role already
        // present in RoleInfoList.
        var have = true;

        switch (Btn.name)
        {
            case "Goods1":
                text = "购买<color=#bb0000>运动饮料</color>将花费<color=#f90>50钻石</color>是否确认购买？";
                break;
            case "Goods2":
                text = "购买<color=#bb0000>改名符</color>将花费<color=#f90>500钻石</color>是否确认购买？";

                // The rename card is tracked by IsUpDateName on Root.data.MyUser, which ShopBack
                // sets to 1 after the card is bought.
                if (Root.data.MyUser.IsUpDateName == 1)
                    have = false;
                else
                    have = true;


                break;
            case "Goods3":
                text = "购买<color=#bb0000>扫荡券50个</color>将花费<color=#f90>500钻石</color>是否确认购买？";
                break;
            case "Goods4":
                text = "购买<color=#bb0000>喇叭20个</color>将花费<color=#f90>100钻石</color>是否确认购买？";
                break;
            case "Goods13":

                // Role prices read 400 at VIP level 9 and above and 500 otherwise, the same
                // amounts Masonry_YesOnClick charges.
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>张大帅</color>将花费<color=#f90>400钻石</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>张大帅</color>将花费<color=#f90>500钻石</color>，是否确认购买？";


                // Any entry with this roleId counts as owned; its isHave value is not checked.
                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 30)
                    {
                        have = false;
                        break;
                    }

                break;
            case "Goods6":
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>独狼</color>将花费<color=#f90>400钻石</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>独狼</color>将花费<color=#f90>500钻石</color>，是否确认购买？";

                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 8)
                    {
                        have = false;
                        break;
                    }

                break;
            case "Goods7":
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>答案</color>将花费<color=#f90>400钻石</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>答案</color>将花费<color=#f90>500钻石</color>，是否确认购买？";

                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 11)
                    {
                        have = false;
                        break;
                    }

                break;
            case "Goods8":
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>大鸟</color>将花费<color=#f90>400钻石</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>大鸟</color>将花费<color=#f90>500钻石</color>，是否确认购买？";

                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 20)
                    {
                        have = false;
                        break;
                    }

                break;
            case "Goods9":
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>狼王</color>将花费<color=#f90>400钻石</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>狼王</color>将花费<color=#f90>500钻石</color>，是否确认购买？";

                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 25)
                    {
                        have = false;
                        break;
                    }

                break;
            case "Goods10":
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>大虫</color>将花费<color=#f90>400钻石</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>大虫</color>将花费<color=#f90>500钻石</color>，是否确认购买？";

                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 27)
                    {
                        have = false;
                        break;
                    }

                break;
            case "Goods11":
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>给力芬</color>将花费<color=#f90>400钻石</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>给力芬</color>将花费<color=#f90>500钻石</color>，是否确认购买？";

                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 28)
                    {
                        have = false;
                        break;
                    }

                break;
            case "Goods12":
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>大鲨鱼</color>将花费<color=#f90>400钻石</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>大鲨鱼</color>将花费<color=#f90>500钻石</color>，是否确认购买？";

                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 29)
                    {
                        have = false;
                        break;
                    }

                break;
            // Item tiles Goods1, Goods3, Goods4 and Goods5 never set have to false, so these
            // consumables can be bought again and again.
            case "Goods5":
                text = "购买道具<color=#bb0000>钥匙</color>将花费<color=#f90>500钻石</color>，是否确认购买？";
                break;
            case "Goods14":
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>魔兽</color>将花费<color=#f90>400钻石</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>魔兽</color>将花费<color=#f90>500钻石</color>，是否确认购买？";

                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 32)
                    {
                        have = false;
                        break;
                    }

                break;
            // An unknown tile name leaves text empty and have true, so an empty confirmation
            // dialog opens.
            default:
                Debug.LogError("商城页面 钻石道具道具点击出错！");
                break;
        }

        // tx holds the refusal message. The Goods2 check comes first, so a rename refusal is never
        // worded as a role refusal.
        var tx = string.Empty;
        if (Root.data.MyUser.IsUpDateName == 1 && Btn.name == "Goods2")
            tx = "你已购买过改名符，请不要重复购买！";
        else if (have == false && Btn.name != "Goods2")
            tx = "你已拥有该球员，请不要重复购买！";

        // Refusal dialog: Yes closes it and No also closes it, so no purchase can start from here.
        if (!have)
        {
            obj.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            obj.transform.Find("Message/Body/Text").GetComponent<Text>().text = tx;

            var YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(delegate { Back_Yes(YesBtn.transform); });

            var NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.onClick.AddListener(delegate { Masonry_NoOnClick(NoBtn.transform); });
        }
        else
        {
            obj.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            obj.transform.Find("Message/Body/Text").GetComponent<Text>().text = text;

            // Yes passes the tile transform, not an id; Masonry_YesOnClick recovers the tile
            // number from its name.
            var YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(delegate { Masonry_YesOnClick(Btn); });

            var NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.onClick.AddListener(delegate { Masonry_NoOnClick(NoBtn.transform); });
        }

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Detail handler for a diamond tile root. Tiles Goods1 to Goods5 are items and open the goods
    /// panel with ids 1 to 5. The others are roles and open the role panel, with Buy enabled only
    /// if the tile's IsHave marker is hidden.
    /// </summary>
    public void MasonryClick_Info(Transform Btn) //钻石道具购买
    {
        if (Btn.name == "Goods1" || Btn.name == "Goods2" || Btn.name == "Goods3" || Btn.name == "Goods4" ||
            Btn.name == "Goods5")
        {
            var GoodsID = 0;
            switch (Btn.name)
            {
                case "Goods1":
                    GoodsID = 1;
                    break;
                case "Goods2":
                    GoodsID = 2;
                    break;
                case "Goods3":
                    GoodsID = 3;
                    break;
                case "Goods4":
                    GoodsID = 4;
                    break;
                case "Goods5":
                    GoodsID = 5;
                    break;
            }

            if (Btn != null)
                OnClickShowGoodsInfo(GoodsID);
        }
        else
        {
            // Diamond role tiles Goods6 to Goods14 map to roles 8, 11, 20, 25, 27, 28, 29, 30 and
            // 32 in that order. An unknown name leaves RoleID at 0.
            var RoleID = 0;
            switch (Btn.name)
            {
                case "Goods13":
                    RoleID = 30;
                    break;
                case "Goods6":
                    RoleID = 8;
                    break;
                case "Goods7":
                    RoleID = 11;
                    break;
                case "Goods8":
                    RoleID = 20;
                    break;
                case "Goods9":
                    RoleID = 25;
                    break;
                case "Goods10":
                    RoleID = 27;
                    break;
                case "Goods11":
                    RoleID = 28;
                    break;
                case "Goods12":
                    RoleID = 29;
                    break;
                case "Goods14":
                    RoleID = 32;
                    break;
            }

            // The IsHave marker decides the isBuy flag exactly as in GoldClick.
            if (Btn != null)
                if (!Btn.Find("IsHave").gameObject.activeSelf)
                    OnClickShowPlayerInfo(RoleID, 0);
                else
                    OnClickShowPlayerInfo(RoleID, 1);
        }

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Confirm handler for the quick-buy dialog. It takes the tile number from the name after the
    /// five-character Goods prefix, then maps it to a server goods id and a local price check.
    /// Example: Goods13 yields 13, GoodsID 16 and the role price; Goods3 yields 3, GoodsID 18 and a
    /// check against 500.
    /// </summary>
    public void Masonry_YesOnClick(Transform User)
    {
        // The two-slot buffer holds the one or two digits after Goods, since CopyTo copies Length
        // - 5 characters. If parsing fails, num stays 0 and reaches the default branch.
        var sre = new char[2];
        User.name.CopyTo(5, sre, 0, User.name.Length - 5);
        var str = new string(sre);
        var num = 0;
        int.TryParse(str, out num);


        var GoodsID = -1;
        var Have = false;

        // Role price is 400 at VIP level 9 and above, otherwise 500. Items 1 to 5 use fixed prices
        // whatever the VIP level.
        var amount = 500;
        if (data.MyUser.VIPLevel >= 9) amount = 400;

        // Items 1 to 5 map to goods ids 20, 21, 18, 19 and 22 at prices 50, 500, 500, 100 and 500,
        // the same table Goods_YesOnClick uses.
        switch (num)
        {
            case 1:
                GoodsID = 20;
                if (data.MyUser.Masonry >= 50) Have = true;
                break;
            case 2:
                GoodsID = 21;
                if (data.MyUser.Masonry >= 500) Have = true;
                break;
            case 3:
                GoodsID = 18;
                if (data.MyUser.Masonry >= 500) Have = true;
                break;
            case 4:
                GoodsID = 19;
                if (data.MyUser.Masonry >= 100) Have = true;
                break;
            case 5:
                GoodsID = 22;
                if (data.MyUser.Masonry >= 500) Have = true;
                break;
            // Role tiles 6 to 14 map to goods ids 9 to 17, the same ids Buy_YesOnClick sends for
            // roles 8 through 32.
            case 6:
                GoodsID = 9;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 7:
                GoodsID = 10;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 8:
                GoodsID = 11;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 9:
                GoodsID = 12;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 10:
                GoodsID = 13;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 11:
                GoodsID = 14;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 12:
                GoodsID = 15;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 13:
                GoodsID = 16;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            case 14:
                GoodsID = 17;
                if (data.MyUser.Masonry >= amount) Have = true;
                break;
            default:
                Debug.LogError("值出错！");
                GoodsID = -1;
                Have = false;
                break;
        }

        // The send path leaves the confirmation dialog open so ShopBack can write the result into
        // it.
        if (GoodsID != -1 && Have)
        {
            var protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_Shop");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(GoodsID);
            NetMgr.srvConn.Send(protocol);
        }
        else
        {
            var canvas = Resources.Load<GameObject>("other/Message");
            var obj = Instantiate(canvas);
            obj.transform.SetParent(Main, false);
            obj.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            obj.transform.Find("Message/Body/Text").GetComponent<Text>().text =
                "当前剩余钻石不足，请打开充值弹窗购买钻石。购买月卡是获得钻石最优惠的方式哦~！";

            var YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(delegate { Back_Yes(YesBtn.transform); });

            var NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;

            // As in Buy_YesOnClick, the first Message(Clone) under Main is the earlier
            // confirmation dialog. It is removed and the new shortage notice stays.
            var t = Main.Find("Message(Clone)");
            if (t != null)
                Destroy(t.gameObject);
        }

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Same teardown as Buy_NoOnClick: the button's grandparent is the instantiated dialog root.
    /// </summary>
    public void Masonry_NoOnClick(Transform NoBtn)
    {
        Destroy(NoBtn.parent.parent.gameObject);

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Handles SCLogic_Shop. It reads a status code, a role id (0 for items), a goods id and a
    /// count, then writes the outcome into the Message(Clone) dialog the confirm handler left open
    /// under Main. Status 0 is success, 1 already owned, -1 failure and -2 rename card already
    /// bought; other values leave the dialog as it is.
    /// </summary>
    public void ShopBack(ProtocolBase protoBase)
    {
        var start = 0;
        var proto = (ProtocolBytes) protoBase;
        proto.GetString(start, ref start);
        proto.GetInt(start, ref start);

        // ib is the status code. goodroleId is 0 for items and the role id for roles, and it
        // decides whether a name string follows.
        var ib = proto.GetInt(start, ref start);
        var goodroleId = proto.GetInt(start, ref start);
        var goodsId = proto.GetInt(start, ref start);
        // These two ints are read only to advance start, but they must be consumed so that
        // goodsNumber lines up.
        proto.GetInt(start, ref start);
        proto.GetInt(start, ref start);
        var goodsNumber = proto.GetInt(start, ref start);

        // The name is read only when a role id is present, so for items start stops after
        // goodsNumber.
        var Name = string.Empty;
        if (goodroleId != 0)
            Name = proto.GetString(start, ref start);

        var k = string.Empty;
        var f = 0;
        // For items, goodsId picks an analytics key and quantity: 1 Sweep 50, 2 Horn 20, 3
        // SportDrink 1, 4 ChangeNameCard 1, 33 Key 1. Any other id leaves the key empty and the
        // quantity 0.
        if (goodroleId == 0)
        {
            if (goodsId == 1)
            {
                k = "Sweep";
                f = 50;
            }

            if (goodsId == 2)
            {
                k = "Horn";
                f = 20;
            }

            if (goodsId == 3)
            {
                k = "SportDrink";
                f = 1;
            }

            if (goodsId == 4)
            {
                k = "ChangeNameCard";
                f = 1;
                // Records the rename card in IsUpDateName, which MasonryClick and InitInfo read.
                Root.data.MyUser.IsUpDateName = 1;
            }
            if (goodsId == 33)
            {
                k = "Key";
                f = 1;
            }
        }
        else
        {
            // For roles, the analytics key is the role name from the reply.
            k = Name;
        }

        // Failure: the body text changes and Yes is cleared and disabled, so the dialog can only
        // be closed through its No button.
        if (ib == -1)
        {
            Main.Find("Message(Clone)/Message/Body/Text").GetComponent<Text>().text = "购买失败！";

            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().interactable = false;
        }
        else if (ib == 0)
        {
            // Item success: Yes is rewired to close the dialog, and the purchase is reported with
            // the key, the quantity and the count from the reply.
            if (goodroleId == 0)
            {
                Main.Find("Message(Clone)/Message/Body/Text").GetComponent<Text>().text = "购买成功！";

                Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick
                    .AddListener(delegate
                    { Back_Yes(Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().transform); });
                // Sends the analytics purchase event with the item key, the fixed quantity chosen
                // above and the count from the server.
                Umeng.GA.Buy(k, f, goodsNumber);
            }
            else
            {
                // Role success: the text body is hidden and the dialog's GetRole and GetAwardRole
                // children are shown with the role's sprite. goodroleId must be 1 to 36 to index
                // UserLight.
                var text = "获得球员！\n" + Name;

                Main.transform.Find("Message(Clone)/Message/Body/Text").gameObject.SetActive(false);
                Main.transform.Find("Message(Clone)/GetRole").gameObject.SetActive(true);
                Main.transform.Find("Message(Clone)/GetAwardRole").gameObject.SetActive(true);
                Main.transform.Find("Message(Clone)/GetRole/RoleCard/role").GetComponent<Image>().sprite =
                    UserLight[goodroleId - 1];
                Main.transform.Find("Message(Clone)/GetAwardRole/RoleImg").GetComponent<Image>().sprite =
                    UserLight[goodroleId - 1];
                Main.transform.Find("Message(Clone)/GetRole/Text").GetComponent<Text>().text = text;

                Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().interactable = true;
                Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick
                    .AddListener(delegate
                    { Back_Yes(Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().transform); });

                if (goodroleId != 0)
                    Main.transform.Find("Message(Clone)/GetRole/RoleCard/role").GetComponent<Image>().sprite =
                        UserLight[goodroleId - 1];

                // The GetRole mask removes the GetRole overlay through Tween_Yes; the rest of the
                // dialog stays until Yes is pressed.
                var tween = Main.transform.Find("Message(Clone)/GetRole/Mask").GetComponent<Button>();
                tween.onClick.AddListener(delegate { Tween_Yes(tween.transform.parent); });

                // Marks the role as owned in RoleInfoList, appending a bare entry with only roleId
                // and isHave when none exists. isInfo is not set here, so the next detail click
                // may need to request full data.
                var id = 0;
                foreach (var r in data.RoleInfoList)
                    if (r.roleId == goodroleId)
                    {
                        r.isHave = 1;
                        id++;
                    }

                if (id == 0)
                {
                    var info = new Role();
                    info.roleId = goodroleId;
                    info.isHave = 1;
                    data.RoleInfoList.Add(info);
                }

                // Refreshes every IsHave marker on both pages using the same id-to-tile mapping as
                // InitInfo, so the newly bought role shows as owned.
                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 2 || r.roleId == 4 || r.roleId == 16 || r.roleId == 17 || r.roleId == 6
                        || r.roleId == 22 || r.roleId == 24 || r.roleId == 23 || r.roleId == 13)
                        switch (r.roleId)
                        {
                            case 2:
                                var Line1Goods1IsHave1 = Main.Find("Gold/GoldMain/Makes/Content/Line1/Goods1/IsHave");
                                if (Line1Goods1IsHave1 != null)
                                {
                                    if (r.isHave == 1)
                                        Line1Goods1IsHave1.gameObject.SetActive(true);
                                    else
                                        Line1Goods1IsHave1.gameObject.SetActive(false);
                                }

                                break;
                            case 4:
                                var Line1Goods2IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line1/Goods2/IsHave");
                                if (Line1Goods2IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line1Goods2IsHave.gameObject.SetActive(true);
                                    else
                                        Line1Goods2IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 6:
                                var Line1Goods3IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line1/Goods3/IsHave");
                                if (Line1Goods3IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line1Goods3IsHave.gameObject.SetActive(true);
                                    else
                                        Line1Goods3IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 13:
                                var Line2Goods4IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line2/Goods4/IsHave");
                                if (Line2Goods4IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line2Goods4IsHave.gameObject.SetActive(true);
                                    else
                                        Line2Goods4IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 16:
                                var Line2Goods5IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line2/Goods5/IsHave");
                                if (Line2Goods5IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line2Goods5IsHave.gameObject.SetActive(true);
                                    else
                                        Line2Goods5IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 17:
                                var Line2Goods6IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line2/Goods6/IsHave");
                                if (Line2Goods6IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line2Goods6IsHave.gameObject.SetActive(true);
                                    else
                                        Line2Goods6IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 22:
                                var Line3Goods7IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line3/Goods7/IsHave");
                                if (Line3Goods7IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line3Goods7IsHave.gameObject.SetActive(true);
                                    else
                                        Line3Goods7IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 23:
                                var Line3Goods8IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line3/Goods8/IsHave");
                                if (Line3Goods8IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line3Goods8IsHave.gameObject.SetActive(true);
                                    else
                                        Line3Goods8IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 24:
                                var Line3Goods9IsHave = Main.Find("Gold/GoldMain/Makes/Content/Line3/Goods9/IsHave");
                                if (Line3Goods9IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line3Goods9IsHave.gameObject.SetActive(true);
                                    else
                                        Line3Goods9IsHave.gameObject.SetActive(false);
                                }

                                break;
                            default:
                                Debug.LogError("金币道具显示已购买出错！");
                                break;
                        }

                foreach (var r in data.RoleInfoList)
                    if (r.roleId == 8 || r.roleId == 11 || r.roleId == 20 || r.roleId == 25
                        || r.roleId == 27 || r.roleId == 28 || r.roleId == 29 || r.roleId == 30 || r.roleId == 32)
                        switch (r.roleId)
                        {
                            case 30:
                                var Line5Goods13IsHave =
                                    Main.Find("Masonry/MasonryMain/Makes/Content/Line5/Goods13/IsHave");
                                if (Line5Goods13IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line5Goods13IsHave.gameObject.SetActive(true);
                                    else
                                        Line5Goods13IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 8:
                                var Line2Goods6IsHave =
                                    Main.Find("Masonry/MasonryMain/Makes/Content/Line2/Goods6/IsHave");
                                if (Line2Goods6IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line2Goods6IsHave.gameObject.SetActive(true);
                                    else
                                        Line2Goods6IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 11:
                                var Line3Goods7IsHave =
                                    Main.Find("Masonry/MasonryMain/Makes/Content/Line3/Goods7/IsHave");
                                if (Line3Goods7IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line3Goods7IsHave.gameObject.SetActive(true);
                                    else
                                        Line3Goods7IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 20:
                                var Line3Goods8IsHave =
                                    Main.Find("Masonry/MasonryMain/Makes/Content/Line3/Goods8/IsHave");
                                if (Line3Goods8IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line3Goods8IsHave.gameObject.SetActive(true);
                                    else
                                        Line3Goods8IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 25:
                                var Line3Goods9IsHave =
                                    Main.Find("Masonry/MasonryMain/Makes/Content/Line3/Goods9/IsHave");
                                if (Line3Goods9IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line3Goods9IsHave.gameObject.SetActive(true);
                                    else
                                        Line3Goods9IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 27:
                                var Line4Goods10IsHave =
                                    Main.Find("Masonry/MasonryMain/Makes/Content/Line4/Goods10/IsHave");
                                if (Line4Goods10IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line4Goods10IsHave.gameObject.SetActive(true);
                                    else
                                        Line4Goods10IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 28:
                                var Line4Goods11IsHave =
                                    Main.Find("Masonry/MasonryMain/Makes/Content/Line4/Goods11/IsHave");
                                if (Line4Goods11IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line4Goods11IsHave.gameObject.SetActive(true);
                                    else
                                        Line4Goods11IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 29:
                                var Line4Goods12IsHave =
                                    Main.Find("Masonry/MasonryMain/Makes/Content/Line4/Goods12/IsHave");
                                if (Line4Goods12IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line4Goods12IsHave.gameObject.SetActive(true);
                                    else
                                        Line4Goods12IsHave.gameObject.SetActive(false);
                                }

                                break;
                            case 32:
                                var Line4Goods14IsHave =
                                    Main.Find("Masonry/MasonryMain/Makes/Content/Line5/Goods14/IsHave");
                                if (Line4Goods14IsHave != null)
                                {
                                    if (r.isHave == 1)
                                        Line4Goods14IsHave.gameObject.SetActive(true);
                                    else
                                        Line4Goods14IsHave.gameObject.SetActive(false);
                                }

                                break;
                            default:
                                Debug.LogError("金币道具显示已购买出错！");
                                break;
                        }

                // The role panel may still be open behind the dialog. Disabling its Buy button
                // stops a second purchase of the same role from there.
                Information.Find("Buy").GetComponent<Button>().interactable = false;

                var root = GameObject.Find("Root");
                if (root != null)
                {
                    var music = root.GetComponent<Music>();
                    // Effect 24 marks a role purchase; every other click in this class plays
                    // effect 0.
                    music.PlayEffectMusic(24);
                }
            }
        }
        else if (ib == 1)
        {
            // Already owned: the server refused the purchase, so Yes is cleared and disabled as in
            // the failure case.
            Main.Find("Message(Clone)/Message/Body/Text").GetComponent<Text>().text = "该角色你已经拥有！";

            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().interactable = false;
        }
        else if (ib == -2)
        {
            // Rename card already bought: same dialog handling, with a rename-specific message.
            Main.Find("Message(Clone)/Message/Body/Text").GetComponent<Text>().text = "你已经购买过改名卡，请不要重复购买！";

            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Receives the parent of the GetRole mask, which is the GetRole object itself, and destroys
    /// only that overlay.
    /// </summary>
    public void Tween_Yes(Transform Btn)
    {
        Destroy(Btn.gameObject);

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Handles SCLogic_Getprop. It adds the received count to the data.goods entry with the same
    /// name, or appends a new entry when none matches. Example: an existing entry holding 3 and a
    /// reply of 20 leave 23.
    /// </summary>
    public void ShopPropBack(ProtocolBase protoBase)
    {
        var start = 0;
        var proto = (ProtocolBytes) protoBase;
        proto.GetString(start, ref start);
        proto.GetInt(start, ref start);

        // Matching is by goodsName only; the two ints before it just advance start.
        var invalid = proto.GetInt(start, ref start);
        var goodsId = proto.GetInt(start, ref start);

        var goodsName = proto.GetString(start, ref start);
        var goodsNumber = proto.GetInt(start, ref start);

        // Every entry with a matching name gets the count added, so duplicate names each grow.
        var id = false;
        foreach (var r in data.goods)
            if (r.GoodsName == goodsName)
            {
                id = true;
                r.GoodsNumber = r.GoodsNumber + goodsNumber;
            }

        if (!id)
        {
            var good = new Goods();
            good.GoodsName = goodsName;
            good.GoodsNumber = goodsNumber;
            data.goods.Add(good);
        }
    }

    /// <summary>
    /// Loads sprites Player/Player/1 to 36 into UserLight in order, so index 0 holds sprite 1.
    /// Resources.Load returns null for a missing asset, and that null is still appended, which
    /// keeps later indexes aligned.
    /// </summary>
    public void AddData()
    {
        for (var i = 1; i < 37; i++)
        {
            Sprite UserImg;
            var num = i.ToString();
            UserImg = Resources.Load<Sprite>("Player/Player/" + num);
            UserLight.Add(UserImg);
        }
    }

    /// <summary>
    /// Handles SCLogic_CurrentPurchaseItems. The reply's two ints replace Gold and Masonry in
    /// data.MyUser, then the main canvas redraws the user info. The confirm handlers' local balance
    /// checks read these values.
    /// </summary>
    public void CurrencyBack(ProtocolBase protoBase)
    {
        var start = 0;
        var proto = (ProtocolBytes) protoBase;
        proto.GetString(start, ref start);
        proto.GetInt(start, ref start);

        data.MyUser.Gold = proto.GetInt(start, ref start);
        data.MyUser.Masonry = proto.GetInt(start, ref start);

        // An object named Canvas must exist, since GetComponent is called on the result of Find.
        // The null check covers a Canvas that has no MainCanvas component.
        var obj = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (obj != null) obj.UpdataUserInfo();
    }

    /// <summary>
    /// Destroys the dialog root two levels above the Yes button, the same structure the No handlers
    /// rely on.
    /// </summary>
    public void Back_Yes(Transform Btn)
    {
        Destroy(Btn.parent.parent.gameObject);

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    #endregion

    #region 商城 角色信息

    /// <summary>
    /// Prepares and shows the role panel. isBuy 0 enables Buy and points it at BuyPlayerOnClick for
    /// this role; 1 disables it. Data comes from RoleInfoList when the role's detail is cached
    /// (isInfo 1); otherwise CSRoom_SelectRoleInfo is sent and GetRoleInfo shows the panel when the
    /// reply arrives.
    /// </summary>
    public void OnClickShowPlayerInfo(int RoleID, int isBuy)
    {
        // Listeners are cleared before wiring, so the Buy button only ever carries the latest role
        // id.
        if (isBuy == 0)
        {
            Information.Find("Buy").GetComponent<Button>().interactable = true;
            Information.Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
            Information.Find("Buy").GetComponent<Button>().onClick.AddListener(delegate { BuyPlayerOnClick(RoleID); });
        }
        else if (isBuy == 1)
        {
            // Any isBuy other than 0 or 1 leaves the Buy button as it was.
            Information.Find("Buy").GetComponent<Button>().interactable = false;
        }


        // ID works as a found flag, set to 1 when any entry has this roleId.
        var ID = 0;
        foreach (var r in data.RoleInfoList)
            if (r.roleId == RoleID)
            {
                ID = 1;
                break;
            }

        // A role absent from RoleInfoList is requested from the server. GetRoleInfo updates only
        // existing entries, so such a role is requested again on every click.
        if (ID == 0)
        {
            //向服务器请求角色信息
            var protocol = new ProtocolBytes();
            protocol.AddString("CSRoom_SelectRoleInfo");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(RoleID);
            NetMgr.srvConn.Send(protocol);
        }
        else
        {
            foreach (var r in data.RoleInfoList)
                if (r.roleId == RoleID)
                {
                    // isInfo 1 means GetRoleInfo already filled this entry, so the panel is filled
                    // locally without a server round trip.
                    if (r.isInfo == 1)
                    {
                        Information.gameObject.SetActive(true);
                        Information.Find("Close").GetComponent<Button>().onClick.RemoveAllListeners();
                        Information.Find("Close").GetComponent<Button>().onClick
                            .AddListener(delegate { InformationClose(Information); });
                        InformationMask.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            InformationClose(Information);
                        });

                        // The portrait index is roleId minus one, matching the order in which
                        // AddData loaded the sprites.
                        Information.Find("Image/UserImg").GetComponent<Image>().sprite =
                            UserLight[r.roleId - 1];

                        // Each attribute sets a Slider value and its text label; the slider's own
                        // range decides how full the bar looks for a given number.
                        Information.Find("Attribute/Information/jg").GetComponent<Slider>().value = r.roleAttack;
                        Information.Find("Attribute/Information/jg/Text").GetComponent<Text>().text =
                            r.roleAttack.ToString();
                        Information.Find("Attribute/Information/fs").GetComponent<Slider>().value =
                            r.roleDefense;
                        Information.Find("Attribute/Information/fs/Text").GetComponent<Text>().text =
                            r.roleDefense.ToString();
                        Information.Find("Attribute/Information/lfq").GetComponent<Slider>().value =
                            r.roleTwoPointBall;
                        Information.Find("Attribute/Information/lfq/Text").GetComponent<Text>().text =
                            r.roleTwoPointBall.ToString();
                        Information.Find("Attribute/Information/sfq").GetComponent<Slider>().value =
                            r.roleThreePointBall;
                        Information.Find("Attribute/Information/sfq/Text").GetComponent<Text>().text =
                            r.roleThreePointBall.ToString();
                        Information.Find("Attribute/Information/sg").GetComponent<Slider>().value = r.roleHeight;
                        Information.Find("Attribute/Information/sg/Text").GetComponent<Text>().text =
                            r.roleHeight.ToString();

                        Information.Find("Attribute/BaseInfo/Name/Text").GetComponent<Text>().text = r.roleName;
                        Information.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = r.roleNumber.ToString();
                        Information.Find("Attribute/BaseInfo/Name_/Text").GetComponent<Text>().text = r.roleEpithet;
                        Information.Find("Attribute/BaseInfo/Postion/Text").GetComponent<Text>().text =
                            r.rolePosition;
                        Information.Find("Attribute/BaseInfo/Style/Text").GetComponent<Text>().text = r.roleStyle;
                        Information.Find("Attribute/Scroll View/Viewport/Content/Info").GetComponent<Text>().text =
                            r.roleProfiles;

                        // Builds "name:intro " for each skill, with a trailing space after each.
                        // An empty SkillList gives an empty string, which leads to the no-skill
                        // text.
                        var Skill = string.Empty;

                        for (var i = 0; i < r.SkillList.Count; i++)
                        {
                            Skill = Skill + r.SkillList[i].SkillsName + ":";
                            Skill = Skill + r.SkillList[i].SkillsIntroduce + " ";
                        }

                        // With no skills, both the skill text and the supplementary text read
                        // 技能：无, even if supplementaryInstructions holds text.
                        if (Skill.Length == 0)
                        {
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>()
                                .text = "技能：无";

                            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup")
                                .GetComponent<Text>().text = "技能：无";
                        }
                        else
                        {
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>()
                                .text = Skill;


                            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup")
                                .GetComponent<Text>().text = r.supplementaryInstructions;
                        }
                    }
                    else
                    {
                        //向服务器请求角色信息
                        var protocol = new ProtocolBytes();
                        // The entry exists but has no detail yet, so it is requested; GetRoleInfo
                        // will fill the entry and show the panel.
                        protocol.AddString("CSRoom_SelectRoleInfo");
                        protocol.AddInt(data.MyUser.ID);
                        protocol.AddInt(r.roleId);
                        NetMgr.srvConn.Send(protocol);
                    }

                    break;
                }
        }

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Hides whichever panel is passed in, role or goods, and plays the click effect. The panel
    /// object stays for reuse.
    /// </summary>
    public void InformationClose(Transform InformationPlanel)
    {
        InformationPlanel.gameObject.SetActive(false);

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Handles SCRoom_SelectRoleInfo. It reads role details and skills in server order and copies
    /// them into every RoleInfoList entry with that id, marking each cached with isInfo 1. It then
    /// fills and shows the role panel straight from the reply.
    /// </summary>
    public void GetRoleInfo(ProtocolBase protoBase)
    {
        var start = 0;
        var proto = (ProtocolBytes) protoBase;
        proto.GetString(start, ref start);
        proto.GetInt(start, ref start);

        // After the two skipped header fields come: id, number, five strings, five attribute ints
        // and a skill count. The skill records follow, then three trailing strings.
        var roleID = proto.GetInt(start, ref start);
        var roleNumber = proto.GetInt(start, ref start);
        var roleName = proto.GetString(start, ref start);
        var roleEpithet = proto.GetString(start, ref start);
        var rolePosition = proto.GetString(start, ref start);
        var roleStyle = proto.GetString(start, ref start);
        var roleSex = proto.GetString(start, ref start);

        var roleAttack = proto.GetInt(start, ref start);
        var roleDefense = proto.GetInt(start, ref start);
        var roleTwoPointBall = proto.GetInt(start, ref start);
        var roleThreePointBall = proto.GetInt(start, ref start);
        var roleHeight = proto.GetInt(start, ref start);
        // Length is the skill count, and each skill has four fields. A count that disagrees with
        // the payload shifts every later read.
        var Length = proto.GetInt(start, ref start);

        var SkillList = new List<RoleSkill>();
        for (var i = 0; i < Length; i++)
        {
            var skill = new RoleSkill();
            skill.SkillID = proto.GetInt(start, ref start);
            skill.SkillsName = proto.GetString(start, ref start);
            skill.SkillsType = proto.GetString(start, ref start);
            skill.SkillsIntroduce = proto.GetString(start, ref start);
            SkillList.Add(skill);
        }

        var roleProfiles = proto.GetString(start, ref start);
        var supplementaryInstructions = proto.GetString(start, ref start);
        var acquisitionMode = proto.GetString(start, ref start);

        // Only existing entries are updated; a role not in the list is shown but not cached.
        foreach (var r in data.RoleInfoList)
            if (r.roleId == roleID)
            {
                r.isInfo = 1;
                r.roleName = roleName;
                r.roleEpithet = roleEpithet;
                r.rolePosition = rolePosition;
                r.roleStyle = roleStyle;
                r.roleSex = roleSex;

                r.roleAttack = roleAttack;
                r.roleDefense = roleDefense;
                r.roleTwoPointBall = roleTwoPointBall;
                r.roleThreePointBall = roleThreePointBall;
                r.roleHeight = roleHeight;

                // Skills are appended to the entry's existing SkillList rather than replacing it.
                for (var i = 0; i < Length; i++) r.SkillList.Add(SkillList[i]);

                r.roleProfiles = roleProfiles;
                r.acquisitionMode = acquisitionMode;
                r.supplementaryInstructions = supplementaryInstructions;
            }

        // The panel is shown here for uncached roles because their data exists only once this
        // reply arrives.
        Information.gameObject.SetActive(true);
        Information.Find("Close").GetComponent<Button>().onClick.RemoveAllListeners();
        Information.Find("Close").GetComponent<Button>().onClick
            .AddListener(delegate { InformationClose(Information); });

        // roleID must be 1 to 36 for this index to fall within the first block of loaded sprites.
        Information.Find("Image/UserImg").GetComponent<Image>().sprite = UserLight[roleID - 1];

        Information.Find("Attribute/Information/jg").GetComponent<Slider>().value = roleAttack;
        Information.Find("Attribute/Information/jg/Text").GetComponent<Text>().text = roleAttack.ToString();
        Information.Find("Attribute/Information/fs").GetComponent<Slider>().value = roleDefense;
        Information.Find("Attribute/Information/fs/Text").GetComponent<Text>().text = roleDefense.ToString();
        Information.Find("Attribute/Information/lfq").GetComponent<Slider>().value = roleTwoPointBall;
        Information.Find("Attribute/Information/lfq/Text").GetComponent<Text>().text = roleTwoPointBall.ToString();
        Information.Find("Attribute/Information/sfq").GetComponent<Slider>().value = roleThreePointBall;
        Information.Find("Attribute/Information/sfq/Text").GetComponent<Text>().text = roleThreePointBall.ToString();
        Information.Find("Attribute/Information/sg").GetComponent<Slider>().value = roleHeight;
        Information.Find("Attribute/Information/sg/Text").GetComponent<Text>().text = roleHeight.ToString();

        Information.Find("Attribute/BaseInfo/Name/Text").GetComponent<Text>().text = roleName;
        Information.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = roleNumber.ToString();
        Information.Find("Attribute/BaseInfo/Name_/Text").GetComponent<Text>().text = roleEpithet;
        Information.Find("Attribute/BaseInfo/Postion/Text").GetComponent<Text>().text = rolePosition;
        Information.Find("Attribute/BaseInfo/Style/Text").GetComponent<Text>().text = roleStyle;
        Information.Find("Attribute/Scroll View/Viewport/Content/Info").GetComponent<Text>().text = roleProfiles;

        // Unlike the cached path, skills are joined as "name:intro" with no separator between
        // entries.
        var Skill = string.Empty;
        for (var i = 0; i < SkillList.Count; i++)
        {
            Skill = Skill + SkillList[i].SkillsName + ":";
            Skill += SkillList[i].SkillsIntroduce;
        }

        // As in the cached path, no skills means both texts read 技能：无.
        if (Skill.Length == 0)
        {
            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text =
                "技能：无";

            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>()
                .text = "技能：无";
        }
        else
        {
            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text =
                Skill;


            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>()
                .text = supplementaryInstructions;
        }
    }

    /// <summary>
    /// Opens a confirmation for buying a role from the role panel. Yes goes to Buy_YesOnClick with
    /// the same role id, and No closes the dialog. The price text follows the VIP rule: 400 at
    /// level 9 and above, otherwise 500.
    /// </summary>
    public void BuyPlayerOnClick(int RoleID)
    {
        var canvas = Resources.Load<GameObject>("other/Message");
        var obj = Instantiate(canvas);
        obj.transform.SetParent(Main, false);

        var text = string.Empty;
        // Every role case labels the cost in gold; Buy_YesOnClick decides which balance is
        // actually checked.
        switch (RoleID)
        {
            case 16:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>君子雷</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>君子雷</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 17:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>大胡子</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>大胡子</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 22:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>慈世平</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>慈世平</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 24:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>天外飞猪</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>天外飞猪</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 23:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>石佛</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>石佛</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 2:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>将军</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>将军</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 4:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>老妖</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>老妖</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 13:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>妖刀</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>妖刀</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 8:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>独狼</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>独狼</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 11:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>答案</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>答案</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 20:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>大鸟</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>大鸟</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 6:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>CP3</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>CP3</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 25:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>狼王</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>狼王</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;

            case 27:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>大虫</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>大虫</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 28:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>给力芬</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>给力芬</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 29:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>大鲨鱼</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>大鲨鱼</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 30:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>张大帅</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>张大帅</color>将花费<color=#f90>500金币</color>，是否确认购买？";

                break;
            case 32:
                if (data.MyUser.VIPLevel >= 9)
                    text = "您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，购买球员永久八折。购买球员<color=#bb0000>魔兽</color>将花费<color=#f90>400金币</color>，是否确认购买？";
                else
                    text = "购买球员<color=#bb0000>魔兽</color>将花费<color=#f90>500金币</color>，是否确认购买？";
                break;
            // An unknown role id logs an error and opens the dialog with empty text. Yes still
            // calls Buy_YesOnClick, which then shows the shortage notice because the id does not
            // map.
            default:
                Debug.LogError("商城页面 购买球员出错！");
                break;
        }

        obj.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        obj.transform.Find("Message/Body/Text").GetComponent<Text>().text = text;

        // Buy_YesOnClick does not close this dialog when it sends, so ShopBack can write the
        // outcome into it.
        var YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(delegate { Buy_YesOnClick(RoleID); });

        // No destroys the dialog without a purchase; Buy_NoOnClick expects the button two levels
        // below the clone root.
        var NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.onClick.AddListener(delegate { Buy_NoOnClick(NoBtn.transform); });
    }
    #endregion

    #region 钻石道具信息
    /// <summary>
    /// Shows the goods panel for item ids 1 to 5: sets the description, shows only that item's icon
    /// and points Buy at BuyGoodsOnClick. Other ids open the panel but keep its previous text, icon
    /// and Buy target.
    /// </summary>
    public void OnClickShowGoodsInfo(int GoodsID)
    {
        GoodsInfo.gameObject.SetActive(true);
        var Info = GoodsInfo.Find("Info/Mask/Text").GetComponent<Text>();
        var Buy = GoodsInfo.Find("Buy").GetComponent<Button>();
        // GetComponent returns null when the text or button component is missing, in which case
        // the panel opens with no content changes.
        if (Info != null && Buy != null)
        {
            // Each branch activates exactly one of the five icons, so the icon of a previously
            // shown item does not stay visible.
            if (GoodsID == 1)
            {
                Info.text =
                    "简介：补充球员体力，额外增加一名球员参加经典场、竞技场、钻石场比赛各5个场次。每名球员每天限用一次。";
                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(true);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(false);
                Buy.onClick.RemoveAllListeners();
                Buy.onClick.AddListener(delegate { BuyGoodsOnClick(GoodsID); });
            }
            else if (GoodsID == 2)
            {
                Info.text = "简介：可修改昵称，每个账号限购买一次。";
                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(true);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(false);
                Buy.onClick.RemoveAllListeners();
                Buy.onClick.AddListener(delegate { BuyGoodsOnClick(GoodsID); });
            }
            else if (GoodsID == 3)
            {
                Info.text =
                    "简介：可对经典场进行扫荡，胜率为60%，MVP率为20%。\n<color=#bb0000>注</color>：使用扫荡券时，系统随机消耗球员的参赛场次，并按60%的胜率，20%的MVP比例直接发布奖励，不计入个人比赛胜率。";
                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(true);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(false);
                Buy.onClick.RemoveAllListeners();
                Buy.onClick.AddListener(delegate { BuyGoodsOnClick(GoodsID); });
            }
            else if (GoodsID == 4)
            {
                Info.text = "简介：可在世界频道说话。";
                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(true);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(false);
                Buy.onClick.RemoveAllListeners();
                Buy.onClick.AddListener(delegate { BuyGoodsOnClick(GoodsID); });
            }
            else if (GoodsID == 5)
            {
                Info.text = "简介：可解除账号锁定，并把逃跑场次清零。使用一次钥匙七天内不可再次使用。";
                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(true);
                Buy.onClick.RemoveAllListeners();
                Buy.onClick.AddListener(delegate { BuyGoodsOnClick(GoodsID); });
            }
        }
    }

    /// <summary>
    /// Opens a confirmation for item ids 1 to 5 at fixed prices of 50, 500, 500, 100 and 500
    /// diamonds. Yes goes to Goods_YesOnClick and No closes the dialog; an unknown id logs an error
    /// and leaves the text empty.
    /// </summary>
    public void BuyGoodsOnClick(int GoodsID)
    {
        var canvas = Resources.Load<GameObject>("other/Message");
        var obj = Instantiate(canvas);
        obj.transform.SetParent(Main, false);

        var text = string.Empty;
        switch (GoodsID)
        {
            case 1:
                text = "购买<color=#bb0000>运动饮料</color>将花费<color=#f90>50钻石</color>是否确认购买？";
                break;
            case 2:
                text = "购买<color=#bb0000>改名符</color>将花费<color=#f90>500钻石</color>是否确认购买？";
                break;
            case 3:
                text = "购买<color=#bb0000>扫荡券50个</color>将花费<color=#f90>500钻石</color>是否确认购买？";
                break;
            case 4:
                text = "购买<color=#bb0000>喇叭20个</color>将花费<color=#f90>100钻石</color>是否确认购买？";
                break;
            case 5:
                text = "购买<color=#bb0000>钥匙</color>将花费<color=#f90>500钻石</color>是否确认购买？";
                break;
            default:
                Debug.LogError("商城页面 钻石道具道具点击出错！");
                break;
        }

        obj.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        obj.transform.Find("Message/Body/Text").GetComponent<Text>().text = text;

        var YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        // The item id passes through unchanged; Goods_YesOnClick maps it to the server goods id.
        YesBtn.onClick.AddListener(delegate { Goods_YesOnClick(GoodsID); });

        var NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        // No reuses the diamond teardown, which destroys the clone two levels above the button.
        NoBtn.onClick.AddListener(delegate { Masonry_NoOnClick(NoBtn.transform); });

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    #endregion

    #region 钻石道具购买

    /// <summary>
    ///     钻石道具购买
    /// </summary>
    public void Goods_YesOnClick(int Val)
    {
        // Maps item ids 1 to 5 to server goods ids 20, 21, 18, 19 and 22 and checks Masonry
        // against 50, 500, 500, 100 and 500. Example: id 4 with 80 diamonds fails the 100 check
        // and shows the shortage notice; with 120 it sends CSLogic_Shop with goods id 19.
        var GoodsID = -1;
        var Have = false;

        switch (Val)
        {
            case 1:
                GoodsID = 20;
                if (data.MyUser.Masonry >= 50) Have = true;
                break;
            case 2:
                GoodsID = 21;
                if (data.MyUser.Masonry >= 500) Have = true;
                break;
            case 3:
                GoodsID = 18;
                if (data.MyUser.Masonry >= 500) Have = true;
                break;
            case 4:
                GoodsID = 19;
                if (data.MyUser.Masonry >= 100) Have = true;
                break;
            case 5:
                GoodsID = 22;
                if (data.MyUser.Masonry >= 500) Have = true;
                break;
            default:
                Debug.LogError("值出错！");
                GoodsID = -1;
                Have = false;
                break;
        }

        // The balance is only checked locally here; the server reply to this request decides the
        // outcome. The confirmation dialog stays open so ShopBack can rewrite it.
        if (GoodsID != -1 && Have)
        {
            var protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_Shop");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(GoodsID);
            NetMgr.srvConn.Send(protocol);
        }
        else
        {
            var canvas = Resources.Load<GameObject>("other/Message");
            var obj = Instantiate(canvas);
            obj.transform.SetParent(Main, false);
            obj.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            obj.transform.Find("Message/Body/Text").GetComponent<Text>().text =
                "当前剩余钻石不足，请打开充值弹窗购买钻石。购买月卡是获得钻石最优惠的方式哦~！";

            var YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(delegate { Back_Yes(YesBtn.transform); });

            var NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;

            // The first Message(Clone) under Main is the confirmation created by BuyGoodsOnClick,
            // so it is destroyed and the shortage notice stays.
            var t = Main.Find("Message(Clone)");
            if (t != null)
                Destroy(t.gameObject);
        }

        var root = GameObject.Find("Root");
        if (root != null)
        {
            var music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    #endregion
}
