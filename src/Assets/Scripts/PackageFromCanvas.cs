/*
 * Runs an inventory panel for five consumable items and exchanges messages with a game server
 * through NetMgr.srvConn. Each item has a slot under PostionList with a count label and a use
 * button. OnShowing wires the buttons, sends two requests and registers seven reply handlers, and
 * OnClosing removes those handlers again. GetPlayerProp merges the item list into data.goods and
 * arranges the slots, while InitInfo merges the role list into data.RoleInfoList. Each use button
 * opens a sub-popup whose confirm sends CSLogic_UseGoods with a numeric item id; the matching
 * reply handler updates counts and data and shows a message prefab. When the player holds none of
 * an item, the confirm closes this panel and opens a shop panel instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Follows the PanelBase lifecycle: Init runs first and stores its arguments, OnShowing runs once
/// skin is set, and OnClosing runs on close. Every Transform lookup below is a relative path under
/// the skin root. If an object in the prefab is renamed, Find returns null and the GetComponent
/// call that follows throws.
/// </summary>
public class PackageFromCanvas : PanelBase
{
    /// <summary>
    /// Close button and full-screen mask. Both call OnCloseClick, so tapping outside the panel also
    /// closes it.
    /// </summary>
    private Button exit;
    private Button mask;
    /// <summary>
    /// Skin root that every Find in this class starts from, including the lookups in the reply
    /// handlers. It is assigned in OnShowing, so a reply handled before that point would hit a null
    /// reference.
    /// </summary>
    private Transform Main;
    /// <summary>
    /// Use buttons inside each item slot. Their click handlers are bound once in OnShowing; the
    /// slot roots get a separate Button in AddGoodsOnclick.
    /// </summary>
    private Button Sweep;
    private Button Horn;
    private Button SportDrinks;
    private Button ChangeName;
    private Button YaoShi;

    /// <summary>
    /// Key count cached from the last GetPlayerProp reply. UseKeyBack puts this value minus one
    /// into yaoshitext.
    /// </summary>
    private int yaoshiNum;
    /// <summary>
    /// Count label inside the yaoshi slot. GetPlayerProp and UseKeyBack both write to it.
    /// </summary>
    private Text yaoshitext;

    /// <summary>
    /// Goods detail popup (GoodsInfo) and its two controls that hide it again. The popup is filled
    /// by OnClickShowGoodsInfo.
    /// </summary>
    private Transform GoodsClose;
    private Transform GoodsInfo;
    private Transform GoodsMask;

    /// <summary>
    /// Shared game data. Init replaces this initial instance with args[0], so every read and write
    /// of data below works on whatever object opened the panel.
    /// </summary>
    private Data data = new Data();
    /// <summary>
    /// Head sprites for role ids 1 to 36. AddUserImg stores the sprite for id n at index n minus 1.
    /// </summary>
    private List<Sprite> PlayerImg = new List<Sprite>();

    public override void Init(params object[] args)
    {
        // Init runs before any skin lookup. Setting skinPath and layer tells PanelBase which
        // prefab to load and on which layer to place it.
        base.Init(args);
        skinPath = "PackageFromCanvas";
        layer = PanelLayer.Layer1;

        // The first argument must be a Data. An empty args array throws an index error, and an
        // argument of another type makes the cast throw.
        data = (Data)args[0];
    }

    public override void OnShowing()
    {
        base.OnShowing();

        // skinTrans and Main refer to the same root. Main is the field that later methods and
        // reply handlers rely on.
        Transform skinTrans = skin.transform;
        Main = skin.transform;

        // Close and Mask are direct children of the root, unlike the item slots, which sit under
        // PostionList.
        exit = skinTrans.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick);
        mask = skinTrans.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);

        // Each use button opens that item's own sub-popup (UseSweep, UseHorn and so on), which is
        // found under Main by name when the button is clicked.
        Sweep = Main.Find("PostionList/Sweep/use").GetComponent<Button>();//扫荡券
        Sweep.onClick.AddListener(UseSweep);

        Horn = Main.Find("PostionList/Horn/use").GetComponent<Button>();//喇叭
        Horn.onClick.AddListener(UseHorn);

        SportDrinks = Main.Find("PostionList/SportDrinks/use").GetComponent<Button>();//运动饮料
        SportDrinks.onClick.AddListener(UseSportDrinks);

        ChangeName = Main.Find("PostionList/ChangeName/use").GetComponent<Button>();//改名符
        ChangeName.onClick.AddListener(UseChangeName);

        // The key slot's node is named yaoshi, in lower case. The other slots use the names Sweep,
        // Horn, SportDrinks and ChangeName.
        YaoShi = Main.Find("PostionList/yaoshi/use").GetComponent<Button>();//钥匙
        YaoShi.onClick.AddListener(UseYaoShi);
        // Cached here so that UseKeyBack can update the key label without another Find.
        yaoshitext = Main.Find("PostionList/yaoshi/Text").GetComponent<Text>();

        // GoodsInfo is found once and kept. OnClickShowGoodsInfo turns it on, and both the mask
        // and the close button turn it off through InformationClose.
        GoodsInfo = Main.Find("GoodsInfo");
        GoodsMask = Main.Find("GoodsInfo/Mask");
        GoodsMask.GetComponent<Button>().onClick.AddListener(() => { InformationClose(GoodsInfo); });

        GoodsClose = Main.Find("GoodsInfo/Close");
        GoodsClose.GetComponent<Button>().onClick.AddListener(() => { InformationClose(GoodsInfo); });

        // Must run after Main is assigned, because it finds the slot roots through Main.
        // AddUserImg fills PlayerImg, which UseSportDrinks indexes by role id when it builds its
        // player list.
        AddGoodsOnclick();

        AddUserImg();

        //获取球员道具
        ProtocolBytes protocol = new ProtocolBytes();
        // The first of two requests, both keyed by the user id. This one asks for the item list;
        // its reply arrives as SCLogic_GetPlayerProp.
        protocol.AddString("CSLogic_GetPlayerProp");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);


        // Asks for the role list. The reply arrives as SCLogic_GetSelectRoleStart and is handled
        // by InitInfo.
        ProtocolBytes protocol1 = new ProtocolBytes();
        protocol1.AddString("CSLogic_GetSelectRoleStart");
        protocol1.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol1);

        // One handler per reply name. OnClosing removes these same seven, using the same method
        // groups. A reply added here needs a matching DelListener there.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerProp", GetPlayerProp);//获取球员道具返回
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UseSaoDangJuan", BackUseSaoDangJuan);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UseLaBa", UseLaBaBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UseSportsDrinks", UseSportsDrinksBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UseNameCard", UseChangeNameBack);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_UseKey", UseKeyBack);
    }

    public override void OnClosing()
    {
        base.OnClosing();
        // Mirrors the registrations in OnShowing one for one. Each removal names the same method
        // as its registration, so the correct handler is detached.
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerProp", GetPlayerProp);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_UseSaoDangJuan", BackUseSaoDangJuan);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_UseLaBa", UseLaBaBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_UseSportsDrinks", UseSportsDrinksBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_UseNameCard", UseChangeNameBack);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_UseKey", UseKeyBack);
    }

    public void OnCloseClick()
    {
        // Closes the panel first. It then plays effect 0 through the Music component on the Root
        // object, but only if Root exists. Most click handlers below repeat this sound pattern.
        this.Close();
        GameObject game = GameObject.Find("Root");
        if (game != null)
        {
            Music music = game.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }

    //添加UserImg。
    public void AddUserImg()
    {
        // Loads Player/UserPng/1 through Player/UserPng/36 from Resources. Resources.Load returns
        // null for a missing sprite, and that null is still added, so id n stays at index n minus
        // 1 (id 5 is at index 4). Each call appends 36 more entries, but lookups use only the
        // first 36.
        for (int i = 1; i < 37; i++)
        {
            string iconPath = string.Format("Player/UserPng/{0}", i); ;//在Resources下的路径 
            Sprite icon = Resources.Load<Sprite>(iconPath);
            PlayerImg.Add(icon);
        }
    }

    /// <summary>
    /// Handles SCLogic_GetSelectRoleStart. Each Get call advances start, so fields must be read in
    /// exactly the order the server writes them: name, result, role count, then 16 fields per role,
    /// then three play counts. protoName and ret are read only to move past them. A field read out
    /// of order shifts every value after it.
    /// </summary>
    public void InitInfo(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int ret = protocol.GetInt(start, ref start);

        // RoleNumb controls how many 16-field role records follow. If it is 0, the loop is skipped
        // and the three counts are read straight away.
        int RoleNumb = protocol.GetInt(start, ref start);

        for (int i = 0; i < RoleNumb; i++)
        {
            int roleId = protocol.GetInt(start, ref start);//角色ID 
            int roleNumber = protocol.GetInt(start, ref start);//编号 
            int isActivate = protocol.GetInt(start, ref start);//是否激活（是否属于球队中的一员）
            string rolePosition = protocol.GetString(start, ref start);//位置类型 
            string acquisitionMode = protocol.GetString(start, ref start);//获取方式 
            string supplementaryInstructions = protocol.GetString(start, ref start);//特殊说明 
            int roleCategory = protocol.GetInt(start, ref start);//球员类别 
            string roleGetTime = protocol.GetString(start, ref start);//获取时间 
            string roleActivateTime = protocol.GetString(start, ref start);//转为活跃时间 
            string roleEffectiveTime = protocol.GetString(start, ref start);//有效时间 
            int roleClassicCount = protocol.GetInt(start, ref start);//经典场参与总次数 
            int roleClassicWin = protocol.GetInt(start, ref start);//经典场胜利总次数 
            int roleArenaCount = protocol.GetInt(start, ref start);//竞技场参与总次数 
            int roleArenaWin = protocol.GetInt(start, ref start);//竞技场胜利总次数 
            int roleAiamondCount = protocol.GetInt(start, ref start);//钻石场参与总次数 
            int roleAiamondWin = protocol.GetInt(start, ref start);//钻石场胜利总次数 

            // A role is added whole only while the list is empty. After the first add, the
            // remaining roles in the same reply go to the merge branch, which also appends roles
            // it has not seen, so the end result is the same.
            if (data.RoleInfoList.Count == 0)
            {
                Role role = new Role();
                role.roleId = roleId;
                role.roleNumber = roleNumber;
                role.isActivate = isActivate;
                // isHave marks a role as reported by the server. UseSportDrinks lists only roles
                // whose isHave and isActivate are both 1.
                role.isHave = 1;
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
            else
            {
                // Merge by roleId. A matching entry has only isHave and isActivate refreshed and
                // keeps its other fields from the first time it was added. Every entry that shares
                // the id is updated. number counts the matches; when it stays 0, the role is
                // appended with all its fields.
                int number = 0;
                foreach (Role role in data.RoleInfoList)
                {
                    if (role.roleId == roleId)
                    {
                        role.isHave = 1;
                        role.isActivate = isActivate;
                        number++;
                    }
                }

                if (number == 0)
                {
                    Role role = new Role();
                    role.roleId = roleId;
                    role.roleNumber = roleNumber;
                    role.isHave = 1;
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

        //刷新球员数量
        int ClassicNumber = protocol.GetInt(start, ref start); //经典场可上场次数 
        int EliteNumber = protocol.GetInt(start, ref start);//精英场可上场次数 
        int GeniusNumber = protocol.GetInt(start, ref start);//钻石场可上场次数

        // These three counts go to Root.data.MyUser, not to data.MyUser. They are the last fields
        // in the reply.
        Root.data.MyUser.userOwnClassicNumber = ClassicNumber;
        Root.data.MyUser.userOwnEliteNumber = EliteNumber;
        Root.data.MyUser.userOwnGeniusNumber = GeniusNumber;
    }

    //获取球员道具
    public void GetPlayerProp(ProtocolBase protoBase)
    {
        // Handles SCLogic_GetPlayerProp. Slot transforms are looked up again on each reply. Inside
        // this method, the locals SportDrinks, ChangeName and YaoShi hide the Button fields with
        // the same names.
        Transform SweepObj = Main.Find("PostionList/Sweep");
        Transform HornObj = Main.Find("PostionList/Horn");
        Transform SportDrinks = Main.Find("PostionList/SportDrinks");
        Transform ChangeName = Main.Find("PostionList/ChangeName");
        Transform YaoShi = Main.Find("PostionList/yaoshi");

        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int ret = protocol.GetInt(start, ref start);

        // Each item record has four fields: an id, an item id, the name and the count. Only the
        // name and the count are used.
        int Number = protocol.GetInt(start, ref start);
        for (int i = 0; i < Number; i++)
        {
            int Id = protocol.GetInt(start, ref start);
            int PropId = protocol.GetInt(start, ref start);
            string PropName = protocol.GetString(start, ref start);
            int PropNumber = protocol.GetInt(start, ref start);

            // Items are matched to data.goods by name. An existing entry has its count overwritten
            // with the server's figure, and an unknown name is appended as a new Goods.
            bool IsHave = false;
            foreach (Goods goods in data.goods)
            {
                if (goods.GoodsName == PropName)
                {
                    IsHave = true;
                    goods.GoodsNumber = PropNumber;
                }
            }
            if (IsHave == false)//没有道具
            {
                Goods goods1 = new Goods();
                goods1.GoodsName = PropName;
                goods1.GoodsNumber = PropNumber;
                data.goods.Add(goods1);
            }
        }
        // Second pass: arranges the slots. A slot is shown only when its item count is above zero.
        // A slot that is already visible is not hidden here when its count falls to zero.
        foreach (Goods goods in data.goods)
        {
            if (goods.GoodsName == "扫荡券")//扫荡券
            {
                if (goods.GoodsNumber > 0)
                {
                    if (SweepObj != null)
                    {
                        SweepObj.Find("Text").GetComponent<Text>().text = "x" + goods.GoodsNumber.ToString();
                        // Num counts the slots that are currently active and selects PostionN,
                        // where N is Num plus 1. Slots therefore fill positions in the order the
                        // goods list reaches them. For example, if Horn and SportDrinks are shown
                        // and Sweep is hidden, Num is 2 and Sweep moves to Postion3. With all five
                        // active, Num is 5, no branch matches, and the position stays as it was.
                        int Num = 0;
                        if (SweepObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (HornObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (SportDrinks.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (ChangeName.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (YaoShi.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (Num == 0)
                        {
                            SweepObj.localPosition = Main.Find("PostionList/Postion1").localPosition;
                        }
                        else if (Num == 1)
                        {
                            SweepObj.localPosition = Main.Find("PostionList/Postion2").localPosition;
                        }
                        else if (Num == 2)
                        {
                            SweepObj.localPosition = Main.Find("PostionList/Postion3").localPosition;
                        }
                        else if (Num == 3)
                        {
                            SweepObj.localPosition = Main.Find("PostionList/Postion4").localPosition;
                        }
                        else if (Num == 4)
                        {
                            SweepObj.localPosition = Main.Find("PostionList/Postion5").localPosition;
                        }
                        // The slot is activated only after it has been placed, so its own active
                        // state does not count toward Num on this pass.
                        SweepObj.gameObject.SetActive(true);
                    }
                }
            }
            else if (goods.GoodsName == "喇叭")//喇叭
            {
                if (goods.GoodsNumber > 0)
                {
                    if (HornObj != null)
                    {
                        HornObj.Find("Text").GetComponent<Text>().text = "x" + goods.GoodsNumber.ToString();
                        // Same layout rule as the Sweep branch: this slot goes to the first
                        // position after the slots already shown.
                        int Num = 0;
                        if (SweepObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (HornObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (SportDrinks.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (ChangeName.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (YaoShi.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (Num == 0)
                        {
                            HornObj.localPosition = Main.Find("PostionList/Postion1").localPosition;
                        }
                        else if (Num == 1)
                        {
                            HornObj.localPosition = Main.Find("PostionList/Postion2").localPosition;
                        }
                        else if (Num == 2)
                        {
                            HornObj.localPosition = Main.Find("PostionList/Postion3").localPosition;
                        }
                        else if (Num == 3)
                        {
                            HornObj.localPosition = Main.Find("PostionList/Postion4").localPosition;
                        }
                        else if (Num == 4)
                        {
                            HornObj.localPosition = Main.Find("PostionList/Postion5").localPosition;
                        }
                        HornObj.gameObject.SetActive(true);
                    }
                }
            }
            else if (goods.GoodsName == "运动饮料")//运动饮料
            {
                if (goods.GoodsNumber > 0)
                {
                    if (SportDrinks != null)
                    {
                        SportDrinks.Find("Text").GetComponent<Text>().text = "x" + goods.GoodsNumber.ToString();
                        // Same layout rule as the Sweep branch, applied to the sport drink slot.
                        int Num = 0;
                        if (SweepObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (HornObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (SportDrinks.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (ChangeName.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (YaoShi.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (Num == 0)
                        {
                            SportDrinks.localPosition = Main.Find("PostionList/Postion1").localPosition;
                        }
                        else if (Num == 1)
                        {
                            SportDrinks.localPosition = Main.Find("PostionList/Postion2").localPosition;
                        }
                        else if (Num == 2)
                        {
                            SportDrinks.localPosition = Main.Find("PostionList/Postion3").localPosition;
                        }
                        else if (Num == 3)
                        {
                            SportDrinks.localPosition = Main.Find("PostionList/Postion4").localPosition;
                        }
                        else if (Num == 4)
                        {
                            SportDrinks.localPosition = Main.Find("PostionList/Postion5").localPosition;
                        }
                        SportDrinks.gameObject.SetActive(true);
                    }
                }
            }
            else if (goods.GoodsName == "改名符")//改名符
            {
                if (goods.GoodsNumber > 0)
                {
                    if (ChangeName != null)
                    {
                        ChangeName.Find("Text").GetComponent<Text>().text = "x" + goods.GoodsNumber.ToString();
                        // Same layout rule as the Sweep branch, applied to the rename card slot.
                        int Num = 0;
                        if (SweepObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (HornObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (SportDrinks.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (ChangeName.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (YaoShi.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (Num == 0)
                        {
                            ChangeName.localPosition = Main.Find("PostionList/Postion1").localPosition;
                        }
                        else if (Num == 1)
                        {
                            ChangeName.localPosition = Main.Find("PostionList/Postion2").localPosition;
                        }
                        else if (Num == 2)
                        {
                            ChangeName.localPosition = Main.Find("PostionList/Postion3").localPosition;
                        }
                        else if (Num == 3)
                        {
                            ChangeName.localPosition = Main.Find("PostionList/Postion4").localPosition;
                        }
                        else if (Num == 4)
                        {
                            ChangeName.localPosition = Main.Find("PostionList/Postion5").localPosition;
                        }
                        ChangeName.gameObject.SetActive(true);
                    }
                }
            }
            else if (goods.GoodsName == "钥匙")//钥匙
            {
                if (goods.GoodsNumber > 0)
                {
                    if (YaoShi != null)
                    {
                        YaoShi.Find("Text").GetComponent<Text>().text = "x" + goods.GoodsNumber.ToString();
                        // Caches the key count for UseKeyBack, which shows this value minus one
                        // after a successful unlock.
                        yaoshiNum = goods.GoodsNumber;

                        // Same layout rule as the Sweep branch, applied to the key slot.
                        int Num = 0;
                        if (SweepObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (HornObj.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (SportDrinks.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (ChangeName.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (YaoShi.gameObject.activeSelf)
                        {
                            Num++;
                        }
                        if (Num == 0)
                        {
                            YaoShi.localPosition = Main.Find("PostionList/Postion1").localPosition;
                        }
                        else if (Num == 1)
                        {
                            YaoShi.localPosition = Main.Find("PostionList/Postion2").localPosition;
                        }
                        else if (Num == 2)
                        {
                            YaoShi.localPosition = Main.Find("PostionList/Postion3").localPosition;
                        }
                        else if (Num == 3)
                        {
                            YaoShi.localPosition = Main.Find("PostionList/Postion4").localPosition;
                        }
                        else if (Num == 4)
                        {
                            YaoShi.localPosition = Main.Find("PostionList/Postion5").localPosition;
                        }
                        YaoShi.gameObject.SetActive(true);

                        print(Root.data.MyUser.deblockingTime + "Root.data.MyUser.deblockingTime");

                        // deblockingTime holds a date string, or the text "0" when there is no
                        // cooldown. The label shows the time left until seven days after that
                        // date. For example, a time 2 days 5 hours ago gives ts of about 4 days 19
                        // hours, shown as 4天19小时. Convert.ToDateTime throws on a string it cannot
                        // parse.
                        if (Root.data.MyUser.deblockingTime != "0")
                        {
                            System.DateTime currentTime = System.DateTime.Now;
                            System.DateTime dt = System.Convert.ToDateTime(Root.data.MyUser.deblockingTime);
                            System.DateTime datatime = dt.AddDays(7);
                            System.TimeSpan ts = (datatime - currentTime);

                            Text time = YaoShi.Find("delockTme").GetComponent<Text>();

                            print(ts.Days);
                            print(ts.Hours);

                            // Once the seven days have passed, the countdown label is hidden and
                            // cleared, the same as when no cooldown exists.
                            if (datatime > currentTime)
                            {
                                time.gameObject.SetActive(true);
                                time.text = "剩余解锁时间\n" + ts.Days.ToString() + "天" + ts.Hours.ToString() + "小时";
                            }
                            else
                            {
                                time.gameObject.SetActive(false);
                                time.text = string.Empty;
                            }
                        }
                        else
                        {
                            // With "0", the label is hidden so that a countdown from an earlier
                            // reply does not stay visible.
                            Text time = YaoShi.Find("delockTme").GetComponent<Text>();
                            time.gameObject.SetActive(false);
                            time.text = string.Empty;
                        }
                    }
                }
            }
        }
    }

    //扫荡券
    public void UseSweep()
    {
        // Takes the count from the first goods entry with the sweep ticket's name. If there is no
        // such entry, the count is 0 and the popup opens in its empty state.
        int NumberCard = 0;
        foreach (Goods goods in data.goods)
        {
            if (goods.GoodsName == "扫荡券")
            {
                NumberCard = goods.GoodsNumber;
                break;
            }
        }

        Transform UseSweep = Main.Find("UseSweep");
        if (UseSweep != null)
        {
            UseSweep.gameObject.SetActive(true);
            UseSweep.Find("Number/Val").GetComponent<Text>().text = NumberCard.ToString() + "个";
            UseSweep.Find("UseNumber/Val").GetComponent<Text>().text = "1个";
            // The popup is reused on every click, so each listener is removed before it is added.
            // Without this, a second opening would run each handler twice.
            UseSweep.Find("Jia").GetComponent<Button>().onClick.RemoveAllListeners();
            UseSweep.Find("Jia").GetComponent<Button>().onClick.AddListener(Sweep_JiaOnClick);
            UseSweep.Find("Jian").GetComponent<Button>().onClick.RemoveAllListeners();
            UseSweep.Find("Jian").GetComponent<Button>().onClick.AddListener(Sweep_JianOnClick);
            // maxValue is set before value. With a count of 0, the Slider clamps value to 0, which
            // Sweep_UseOnClick treats as the route to the shop.
            UseSweep.Find("UseNumber").GetComponent<Slider>().maxValue = NumberCard;
            UseSweep.Find("UseNumber").GetComponent<Slider>().minValue = 0;
            UseSweep.Find("UseNumber").GetComponent<Slider>().value = 1;
            UseSweep.Find("UseNumber").GetComponent<Slider>().onValueChanged.RemoveAllListeners();
            UseSweep.Find("UseNumber").GetComponent<Slider>().onValueChanged.AddListener(Sweep_onValueChanged);
            UseSweep.Find("Button").GetComponent<Button>().onClick.RemoveAllListeners();
            // The lambda captures NumberCard as it was when the popup opened.
            UseSweep.Find("Button").GetComponent<Button>().onClick.AddListener(() => { Sweep_UseOnClick(NumberCard); });

            // GetComponent returns null when the Mask has no Button. In that case one is added
            // with no transition effect and bound to hide the popup. Otherwise the existing Button
            // is cleared and rebound the same way.
            Button _mask = UseSweep.Find("Mask").GetComponent<Button>();
            if (_mask == null)
            {
                UseSweep.Find("Mask").gameObject.AddComponent<Button>();
                UseSweep.Find("Mask").GetComponent<Button>().transition = Selectable.Transition.None;
                UseSweep.Find("Mask").GetComponent<Button>().onClick.AddListener(() => { HideObj(UseSweep.gameObject); });
            }
            else
            {
                _mask.onClick.RemoveAllListeners();
                _mask.transition = Selectable.Transition.None;
                _mask.onClick.AddListener(() => { HideObj(UseSweep.gameObject); });
            }

        }

        // The click sound plays whether or not the popup was found.
        GameObject game = GameObject.Find("Root");
        if (game != null)
        {
            Music music = game.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }

    //喇叭
    public void UseHorn()
    {
        // Same count lookup as UseSweep, for the horn. 0 when the item is absent.
        int NumberHorn = 0;
        foreach (Goods goods in data.goods)
        {
            if (goods.GoodsName == "喇叭")
            {
                NumberHorn = goods.GoodsNumber;
                break;
            }
        }

        Transform UseHorn = Main.Find("UseHorn");
        if (UseHorn != null)
        {
            UseHorn.gameObject.SetActive(true);
            UseHorn.Find("SurplusNumber/Image/Val").GetComponent<Text>().text = NumberHorn.ToString() + "个";
            UseHorn.Find("Button").GetComponent<Button>().onClick.RemoveAllListeners();
            // The horn confirm receives the count captured here. A count of 0 makes it open the
            // shop instead of sending a request.
            UseHorn.Find("Button").GetComponent<Button>().onClick.AddListener(() => { UseHorn_UseOnClick(NumberHorn); });

            // Same Mask binding as in UseSweep: add a Button if none exists, otherwise rebind the
            // existing one to HideObj.
            Button _mask = UseHorn.Find("Mask").GetComponent<Button>();
            if (_mask == null)
            {
                UseHorn.Find("Mask").gameObject.AddComponent<Button>();
                UseHorn.Find("Mask").GetComponent<Button>().transition = Selectable.Transition.None;
                UseHorn.Find("Mask").GetComponent<Button>().onClick.AddListener(() => { HideObj(UseHorn.gameObject); });
            }
            else
            {
                _mask.onClick.RemoveAllListeners();
                _mask.transition = Selectable.Transition.None;
                _mask.onClick.AddListener(() => { HideObj(UseHorn.gameObject); });
            }

        }

        GameObject game = GameObject.Find("Root");
        if (game != null)
        {
            Music music = game.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }

    //运动饮料
    public void UseSportDrinks()
    {
        // Count of sport drinks, captured for the confirm handler.
        int NumberSportDrinks = 0;
        foreach (Goods goods in data.goods)
        {
            if (goods.GoodsName == "运动饮料")
            {
                NumberSportDrinks = goods.GoodsNumber;
                break;
            }
        }

        Transform UseSportDrinks = Main.Find("UseSportDrinks");
        if (UseSportDrinks != null)
        {
            UseSportDrinks.gameObject.SetActive(true);
            UseSportDrinks.Find("SurplusNumber/Image/Val").GetComponent<Text>().text = NumberSportDrinks.ToString() + "个";
            UseSportDrinks.Find("Button").GetComponent<Button>().onClick.RemoveAllListeners();
            UseSportDrinks.Find("Button").GetComponent<Button>().onClick.AddListener(() => { UseSportDrinks_UseOnCkick(NumberSportDrinks); });

            // Destroys the old player entries before rebuilding the list. Destroy is deferred to
            // the end of the frame, so childCount does not change during the loop and index i
            // reaches every child.
            Transform OldContent = Main.Find("UseSportDrinks/FriendList/Mask/Content");
            if (OldContent != null)
            {
                for (int i = 0; i < OldContent.childCount; i++)
                {
                    Destroy(OldContent.GetChild(i).gameObject);
                }
            }

            // Adds one entry per role that is owned and active, as merged by InitInfo. The head
            // sprite is PlayerImg[roleId - 1], so roleId must be between 1 and 36; for example,
            // role 7 uses index 6, the sprite loaded from Player/UserPng/7.
            foreach (Role role in data.RoleInfoList)
            {
                if (role.isHave == 1 && role.isActivate == 1)
                {
                    GameObject prefab = Resources.Load<GameObject>("Package/PackagePlayerImg");
                    GameObject go = GameObject.Instantiate(prefab);
                    Transform Content = Main.Find("UseSportDrinks/FriendList/Mask/Content");
                    if (Content != null)
                    {
                        go.transform.SetParent(Content, false);
                        go.transform.Find("HeadImg").GetComponent<Image>().sprite = PlayerImg[role.roleId - 1];
                        // The ID label is the only link back to the role.
                        // UseSportDrinks_UseOnCkick parses it into the id it sends.
                        go.transform.Find("ID").GetComponent<Text>().text = role.roleId.ToString();
                        Button Btn = go.GetComponent<Button>();
                        if (Btn != null)
                        {
                            Btn.transition = Selectable.Transition.None;
                            Btn.onClick.RemoveAllListeners();
                            // go and Content are declared inside the loop, so each closure selects
                            // its own entry and not the last one created.
                            Btn.onClick.AddListener(() => { UseSportDrinks_SelectPlayer(Content, go.transform); });
                        }
                        else
                        {
                            // Prefabs without a Button get one here with no transition, so every
                            // entry can be tapped.
                            go.gameObject.AddComponent<Button>();
                            go.transform.GetComponent<Button>().transition = Selectable.Transition.None;
                            go.transform.GetComponent<Button>().onClick.RemoveAllListeners();
                            go.transform.GetComponent<Button>().onClick.AddListener(() => { UseSportDrinks_SelectPlayer(Content, go.transform); });
                        }
                    }
                }
            }

            // Same Mask binding as in UseSweep.
            Button _mask = UseSportDrinks.Find("Mask").GetComponent<Button>();
            if (_mask == null)
            {
                UseSportDrinks.Find("Mask").gameObject.AddComponent<Button>();
                UseSportDrinks.Find("Mask").GetComponent<Button>().transition = Selectable.Transition.None;
                UseSportDrinks.Find("Mask").GetComponent<Button>().onClick.AddListener(() => { HideObj(UseSportDrinks.gameObject); });
            }
            else
            {
                _mask.onClick.RemoveAllListeners();
                _mask.transition = Selectable.Transition.None;
                _mask.onClick.AddListener(() => { HideObj(UseSportDrinks.gameObject); });
            }
        }

        GameObject game = GameObject.Find("Root");
        if (game != null)
        {
            Music music = game.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }

    //改名符
    public void UseChangeName()
    {
        // Count of rename cards, captured for the confirm handler.
        int NumberChangeName = 0;
        foreach (Goods goods in data.goods)
        {
            if (goods.GoodsName == "改名符")
            {
                NumberChangeName = goods.GoodsNumber;
                break;
            }
        }

        Transform UseChangeName = Main.Find("UseChangeName");
        if (UseChangeName != null)
        {
            UseChangeName.gameObject.SetActive(true);
            UseChangeName.Find("SurplusNumber/Image/Val").GetComponent<Text>().text = NumberChangeName.ToString() + "个";
            UseChangeName.Find("Button").GetComponent<Button>().onClick.RemoveAllListeners();
            UseChangeName.Find("Button").GetComponent<Button>().onClick.AddListener(() => { UseChangeName_UseOnClick(NumberChangeName); });

            Button _mask = UseChangeName.Find("Mask").GetComponent<Button>();
            if (_mask == null)
            {
                UseChangeName.Find("Mask").gameObject.AddComponent<Button>();
                UseChangeName.Find("Mask").GetComponent<Button>().transition = Selectable.Transition.None;
                UseChangeName.Find("Mask").GetComponent<Button>().onClick.AddListener(() => { HideObj(UseChangeName.gameObject); });
            }
            else
            {
                _mask.onClick.RemoveAllListeners();
                _mask.transition = Selectable.Transition.None;
                _mask.onClick.AddListener(() => { HideObj(UseChangeName.gameObject); });
            }

        }

        GameObject game = GameObject.Find("Root");
        if (game != null)
        {
            Music music = game.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }

    //使用钥匙
    public void UseYaoShi()
    {
        // Count of keys, captured for the confirm handler. With a count of 0, the confirm opens
        // MasonryFromCanvas instead of sending.
        int NumberKey = 0;
        foreach (Goods goods in data.goods)
        {
            if (goods.GoodsName == "钥匙")
            {
                NumberKey = goods.GoodsNumber;
                break;
            }
        }

        Transform UseYaoShi = Main.Find("UseYaoShi");
        if (UseYaoShi != null)
        {
            UseYaoShi.gameObject.SetActive(true);
            UseYaoShi.Find("SurplusNumber/Image/Val").GetComponent<Text>().text = NumberKey.ToString() + "个";
            UseYaoShi.Find("Button").GetComponent<Button>().onClick.RemoveAllListeners();
            UseYaoShi.Find("Button").GetComponent<Button>().onClick.AddListener(() => { UseYaoShi_UseOnClick(NumberKey); });

            Button _mask = UseYaoShi.Find("Mask").GetComponent<Button>();
            if (_mask == null)
            {
                UseYaoShi.Find("Mask").gameObject.AddComponent<Button>();
                UseYaoShi.Find("Mask").GetComponent<Button>().transition = Selectable.Transition.None;
                UseYaoShi.Find("Mask").GetComponent<Button>().onClick.AddListener(() => { HideObj(UseYaoShi.gameObject); });
            }
            else
            {
                _mask.onClick.RemoveAllListeners();
                _mask.transition = Selectable.Transition.None;
                _mask.onClick.AddListener(() => { HideObj(UseYaoShi.gameObject); });
            }

        }

        GameObject game = GameObject.Find("Root");
        if (game != null)
        {
            Music music = game.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }

    //公共方法
    public void Back_Yes(Transform Btn)
    {
        // Destroys the button's grandparent. In the Message prefab, Yes sits at Message/Yes under
        // the instantiated root, so this removes the whole popup. A button placed at a different
        // depth would destroy a different object.
        Destroy(Btn.parent.parent.gameObject);
        GameObject game = GameObject.Find("Root");
        if (game != null)
        {
            Music music = game.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }

    //返回扫荡券
    public void BackUseSaoDangJuan(ProtocolBase protoBase)
    {
        // Handles SCLogic_UseSaoDangJuan. Unlike the other use replies, success here is retCode 1.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议
        string protoName = protocol.GetString(start, ref start);
        // After the name and ret come twelve ints in a fixed order: retCode, the base gold and
        // experience, the new ticket count, bouts, wins, losses, MVPs, then the VIP and MVP gold
        // and experience bonuses.
        int ret = protocol.GetInt(start, ref start);
        int retCode = protocol.GetInt(start, ref start);
        int newGold = protocol.GetInt(start, ref start);
        int newCombat = protocol.GetInt(start, ref start);
        int goodsNumber = protocol.GetInt(start, ref start);//扫荡券数量
        int boutNumber = protocol.GetInt(start, ref start);//参加场次
        int winNumber = protocol.GetInt(start, ref start);//胜利次数
        int failNumber = protocol.GetInt(start, ref start);//失败次数
        int mvpNumber = protocol.GetInt(start, ref start);//获得MVP次数
        int vipGold = protocol.GetInt(start, ref start);//VIP金币
        int vipCombat = protocol.GetInt(start, ref start);//VIP经验
        int MVPGold = protocol.GetInt(start, ref start);//MVP金币
        int MVPCombat = protocol.GetInt(start, ref start);//MVP经验

        // Totals shown to the player are the base plus the VIP bonus plus the MVP bonus. For
        // example, newGold 100, vipGold 20 and MVPGold 30 give 150, shown with both bonuses
        // listed.
        int OldGold = newGold + vipGold + MVPGold;//获得的金币总数
        int OldCombat = newCombat + vipCombat + MVPCombat;//获得的经验总数

        string message = string.Empty;
        // The message variant depends on which gold bonuses are non-zero: MVP only, VIP only,
        // both, or neither. The matching experience bonuses are printed in the same branch.
        // Numbers are wrapped in rich-text color tags.
        if (retCode == 1)
        {
            if ((MVPGold > 0) && (vipGold == 0))
            {
                message = "扫荡券使用成功，参加经典场比赛<color=#bb0000>" + boutNumber.ToString() + "</color>场、获得MVP<color=#bb0000>" +
                    mvpNumber.ToString() + "</color>场、胜利<color=#bb0000>" + winNumber.ToString() + "</color>场、失败<color=#bb0000>" +
                    failNumber.ToString() + "</color>场、获得金币<color=#bb0000>" + OldGold.ToString() + "</color>（MVP奖励<color=#bb0000>" +
                    MVPGold.ToString() + "</color>）,经验<color=#bb0000>" + OldCombat.ToString() + "</color>（MVP奖励<color=#bb0000>" + MVPCombat.ToString() + "</color>）。";
            }
            else if ((MVPGold == 0) && (vipGold > 0))
            {
                message = "扫荡券使用成功，参加经典场比赛<color=#bb0000>" + boutNumber.ToString() + "</color>场、获得MVP<color=#bb0000>" +
                    mvpNumber.ToString() + "</color>场、胜利<color=#bb0000>" + winNumber.ToString() + "</color>场、失败<color=#bb0000>" +
                    failNumber.ToString() + "</color>场、获得金币<color=#bb0000>" + OldGold.ToString() + "</color>（VIP奖励<color=#bb0000>" +
                    vipGold.ToString() + "</color>）,经验<color=#bb0000>" + OldCombat.ToString() + "</color>（VIP奖励<color=#bb0000>" + vipCombat.ToString() + "</color>）。";
            }
            else if ((vipGold > 0) && (MVPGold > 0))//VIP和MVP金币奖励
            {
                message = "扫荡券使用成功，参加经典场比赛<color=#bb0000>" + boutNumber.ToString() + "</color>场、获得MVP<color=#bb0000>" +
                    mvpNumber.ToString() + "</color>场、胜利<color=#bb0000>" + winNumber.ToString() + "</color>场、失败<color=#bb0000>" +
                    failNumber.ToString() + "</color>场、获得金币<color=#bb0000>" + OldGold.ToString() + "</color>（MVP奖励<color=#bb0000>" +
                    MVPGold.ToString() + "</color>,VIP奖励<color=#bb0000>" + vipGold.ToString() + "</color>）,经验<color=#bb0000>" +
                    OldCombat.ToString() + "</color>（MVP奖励<color=#bb0000>" + MVPCombat.ToString() + "</color>,VIP奖励<color=#bb0000>" + vipCombat.ToString() + "</color>）。";
            }
            else
            {
                message = "扫荡券使用成功，参加经典场比赛<color=#bb0000>" + boutNumber.ToString() + "</color>场、获得MVP<color=#bb0000>" +
                    mvpNumber.ToString() + "</color>场、胜利<color=#bb0000>" + winNumber.ToString() + "</color>场、失败<color=#bb0000>" +
                    failNumber.ToString() + "</color>场、获得金币<color=#bb0000>" + OldGold.ToString() + "</color>,经验<color=#bb0000>" +
                    OldCombat.ToString() + "</color>。";
            }

            //更道具
            foreach (Goods goods in data.goods)
            {
                if (goods.GoodsName == "扫荡券")
                {
                    goods.GoodsNumber = goodsNumber;
                    Main.Find("PostionList/Sweep/Text").GetComponent<Text>().text = "x" + goods.GoodsNumber.ToString();
                }
            }
            //金币
            data.MyUser.Gold = data.MyUser.Gold + newGold;
        }
        else if (retCode == -1)//没有道具
        {
            message = "使用扫荡券失败，没有该道具！";
        }
        else if (retCode == -2)//道具不足
        {
            message = "使用扫荡券失败，道具数量不足！";
        }
        else if (retCode == -3)
        {
            message = "使用扫荡券失败，该道具已使用！";
        }
        else if (retCode == -4)//球员数量不足，无法扫荡
        {
            message = "使用扫荡券失败，球员数量不足无法使用扫荡券！";
        }
        else if (retCode == -5)//参加场次已达到今天最大值
        {
            message = "使用扫荡券失败，参加场次已达到今天最大值！";
        }
        else if (retCode == -6)//使用数量大于球员可参赛场次数量
        {
            message = "使用扫荡券失败，使用数量大于球员可参赛场次数量！";
        }
        else if (retCode == -7)
        {
            message = "使用扫荡券失败，没有球员有可参赛场次数量！";
        }

        // Runs for every retCode so that MainCanvas redraws the user info. A code outside 1 and -1
        // to -7 leaves the message empty.
        MainCanvas script = GameObject.Find("Canvas").GetComponent<MainCanvas>() as MainCanvas;
        if (script != null)
        {
            script.UpdataUserInfo();
        }

        // The Message prefab is parented to Main with worldPositionStays false, so it keeps its
        // prefab layout. Its No button is disabled, which leaves Yes, and Yes destroys the popup
        // through Back_Yes.
        GameObject prefab = Resources.Load<GameObject>("other/Message");
        GameObject go = GameObject.Instantiate(prefab);
        go.transform.SetParent(Main, false);
        go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
        go.transform.Find("Message/Body/Text").GetComponent<Text>().text = message;
        Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
        Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.interactable = false;
    }

    //使用扫荡券
    public void Sweep_JiaOnClick()
    {
        Transform trans = Main.Find("UseSweep");
        Slider slider = trans.Find("UseNumber").GetComponent<Slider>();
        // Steps the slider up by one unless it is already at the maximum, then rewrites the label.
        // The int casts drop any fraction the slider holds.
        int value = (int)slider.value;
        if (value != (int)slider.maxValue)
        {
            slider.value = value + 1;
        }
        trans.Find("UseNumber/Val").GetComponent<Text>().text = slider.value.ToString() + "个";
    }

    public void Sweep_JianOnClick()
    {
        // Mirror of Sweep_JiaOnClick: steps down by one and stops at 0, the slider's minimum.
        Transform trans = Main.Find("UseSweep");
        Slider slider = trans.Find("UseNumber").GetComponent<Slider>();
        int value = (int)slider.value;
        if (value != 0)
        {
            slider.value = value - 1;
        }
        trans.Find("UseNumber/Val").GetComponent<Text>().text = slider.value.ToString() + "个";
    }

    public void Sweep_UseOnClick(int Number)
    {
        // The amount sent comes from the slider, not from the argument.
        Transform trans = Main.Find("UseSweep");
        Slider slider = trans.Find("UseNumber").GetComponent<Slider>();
        if ((int)slider.value > 0)
        {
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_UseGoods");
            protocol.AddInt(data.MyUser.ID);
            // Server item id 18 is the sweep ticket, followed by the amount. The reply arrives as
            // SCLogic_UseSaoDangJuan.
            protocol.AddInt(18);//道具ID
            protocol.AddInt((int)slider.value);//使用数量
            NetMgr.srvConn.Send(protocol);
            trans.gameObject.SetActive(false);

            // Reports the use to Umeng analytics with the item name, the amount and a fixed
            // number. Each confirm below makes a similar call.
            Umeng.GA.Use("Sweep", (int)slider.value, 10);
        }

        // maxValue 0 means the player had no tickets when the popup opened. For example, 0 tickets
        // sets max to 0 and value clamps to 0, so nothing is sent and only this branch runs: the
        // popup hides, this panel closes, and the shop opens with the same data.
        if (slider.maxValue == 0)
        {
            trans.gameObject.SetActive(false);

            Close();
            PanelMgr.instance.OpenPanel<MallsFromCanvas>("MallsFromCanvas", data);
        }
    }

    public void Sweep_onValueChanged(float val)
    {
        // Keeps the amount label in step when the slider is dragged. The +/- buttons write the
        // same label themselves.
        Transform trans = Main.Find("UseSweep");
        trans.Find("UseNumber/Val").GetComponent<Text>().text = val.ToString() + "个";
    }

    public void HideObj(GameObject Obj)
    {
        // Guards against a destroyed or missing object, so a mask tap after teardown does nothing.
        if (Obj != null)
        {
            Obj.SetActive(false);
        }
    }

    //喇叭
    public void UseHorn_UseOnClick(int Number)
    {
        // Number is the horn count captured when the popup opened.
        Transform UseHorn = Main.Find("UseHorn");
        if (Number > 0)
        {
            InputField _InputField = UseHorn.Find("InputField").GetComponent<InputField>();
            string Text = _InputField.text;

            if (Text.Length > 0)
            {
                // Only spaces are removed, and only to test whether the text is empty; the text is
                // sent exactly as typed. For example, three spaces give an empty NewText, so
                // nothing is sent, but the field is still cleared and the popup hidden.
                string NewText = Text.Replace(" ", string.Empty);
                if (NewText.Length > 0)
                {
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogic_UseGoods");
                    protocol.AddInt(data.MyUser.ID);
                    protocol.AddInt(19);//道具ID
                    // Item id 19, then the world-chat message. The reply arrives as
                    // SCLogic_UseLaBa.
                    protocol.AddString(Text);//世界发言说的话
                    NetMgr.srvConn.Send(protocol);

                    Umeng.GA.Use("Horn", 1, 5);
                }
            }

            _InputField.text = string.Empty;
            UseHorn.gameObject.SetActive(false);
        }
        else
        {
            // With no horns, the panel closes and the shop opens.
            UseHorn.gameObject.SetActive(false);

            Close();
            PanelMgr.instance.OpenPanel<MallsFromCanvas>("MallsFromCanvas", data);
        }
    }

    //运动饮料
    public void UseSportDrinks_UseOnCkick(int Number)
    {
        Transform UseSportDrinks = Main.Find("UseSportDrinks");
        Transform Content = Main.Find("UseSportDrinks/FriendList/Mask/Content");
        if (Number > 0)
        {
            // Scans the entries for a visible SelectImg. A request goes out only when exactly one
            // entry is selected and its parsed id is non-zero. int.Parse throws if an ID label is
            // not a number.
            int Num = 0;
            int FriendID = 0;
            foreach (Transform tran in Content)
            {
                if (tran.Find("SelectImg").gameObject.activeSelf == true)
                {
                    FriendID = int.Parse(tran.Find("ID").GetComponent<Text>().text);
                    Num++;
                }
            }

            if (Num == 1)
            {
                if (FriendID != 0)
                {
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogic_UseGoods");
                    protocol.AddInt(data.MyUser.ID);
                    protocol.AddInt(20);//道具ID
                    // Item id 20, then the chosen role id. The reply arrives as
                    // SCLogic_UseSportsDrinks.
                    protocol.AddInt(FriendID);//使用的球员id
                    NetMgr.srvConn.Send(protocol);

                    Umeng.GA.Use("SportDrink", 1, 50);
                }
            }
        }
        else
        {
            Close();
            PanelMgr.instance.OpenPanel<MallsFromCanvas>("MallsFromCanvas", data);
        }

        // Runs on every path: the popup hides and its entries are destroyed. UseSportDrinks
        // rebuilds them the next time it opens.
        UseSportDrinks.gameObject.SetActive(false);

        for (int i = 0; i < Content.childCount; i++)
        {
            Destroy(Content.GetChild(i).gameObject);
        }
    }
    public void UseSportDrinks_SelectPlayer(Transform Content, Transform OnClickObj)
    {
        // Behaves like a radio group: every SelectImg in Content is cleared, then the tapped
        // entry's SelectImg is turned on, so at most one entry is selected.
        if (Content != null && OnClickObj != null)
        {
            foreach (Transform trans in Content)//默认全部都不勾选
            {
                trans.Find("SelectImg").gameObject.SetActive(false);
            }
            OnClickObj.Find("SelectImg").gameObject.SetActive(true);//找到自身并勾选
        }
    }

    //改名符
    public void UseChangeName_UseOnClick(int Number)
    {
        Transform UseChangeName = Main.Find("UseChangeName");
        if (Number > 0)
        {
            InputField _InputField = UseChangeName.Find("InputField").GetComponent<InputField>();
            string Text = _InputField.text;
            // Text1 is the input after SensitiveWords. Any '*' in it means a listed word or symbol
            // matched, or the input already contained '*', so the name is rejected. For example,
            // "AB1" contains a listed entry and becomes "A*1".
            string Text1 = SensitiveWords(_InputField.text);
            int Num = Text1.IndexOf("*");

            if (Num < 0)
            {
                // Same emptiness test as the horn, where only spaces are removed. The untrimmed
                // text is what gets sent.
                if (Text.Length > 0)
                {
                    string NewText = Text.Replace(" ", string.Empty);
                    if (NewText.Length > 0)
                    {
                        ProtocolBytes protocol = new ProtocolBytes();
                        protocol.AddString("CSLogic_UseGoods");
                        protocol.AddInt(data.MyUser.ID);
                        protocol.AddInt(21);//道具ID
                        // Item id 21, then the new name. The reply arrives as SCLogic_UseNameCard.
                        protocol.AddString(Text);//要修改的名字
                        NetMgr.srvConn.Send(protocol);

                        Umeng.GA.Use("ChangeNameCard", 1, 500);
                    }
                }

                _InputField.text = string.Empty;
                UseChangeName.gameObject.SetActive(false);
            }
            else
            {
                GameObject prefab = Resources.Load<GameObject>("other/Prompt");
                GameObject go = GameObject.Instantiate(prefab);
                // The Prompt is parented to Main.parent, outside this panel's skin. Its Yes button
                // calls Yes_btn(-1), which finds the prompt by its clone name and destroys it. The
                // input is cleared, but the rename popup stays open for another try.
                go.transform.SetParent(Main.parent, false);
                go.transform.Find("Text").transform.GetComponent<Text>().text = "名字中包含敏感词或特殊字符请重新输入！";
                go.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
                _InputField.text = string.Empty;
            }
        }
        else
        {
            // With no rename cards, the panel closes and the shop opens.
            UseChangeName.gameObject.SetActive(false);

            Close();
            PanelMgr.instance.OpenPanel<MallsFromCanvas>("MallsFromCanvas", data);
        }
    }

    //钥匙
    public void UseYaoShi_UseOnClick(int Number)
    {
        Transform UseYaoShi = Main.Find("UseYaoShi");
        if (Number > 0)
        {
            // Item id 22 with no extra payload. The reply arrives as SCLogic_UseKey.
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_UseGoods");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(22);//道具ID
            NetMgr.srvConn.Send(protocol);

            UseYaoShi.gameObject.SetActive(false);
            Umeng.GA.Use("Key", 1, 500);
        }
        else
        {
            UseYaoShi.gameObject.SetActive(false);

            // Unlike the other items, a key count of 0 leads to MasonryFromCanvas rather than
            // MallsFromCanvas.
            Close();
            PanelMgr.instance.OpenPanel<MasonryFromCanvas>("MasonryFromCanvas", data);
        }
    }

    //返回使用喇叭
    public void UseLaBaBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议
        string protoName = protocol.GetString(start, ref start);
        // Success is retCode 0. The new horn count is read only when a horn entry exists in
        // data.goods, so the trailing int is consumed only in that case.
        int ret = protocol.GetInt(start, ref start);
        int retCode = protocol.GetInt(start, ref start);
        // Any non-zero code leaves the data unchanged and shows no message.
        if (retCode == 0)
        {
            foreach (Goods goods in data.goods)
            {
                if (goods.GoodsName == "喇叭")
                {
                    goods.GoodsNumber = protocol.GetInt(start, ref start);
                    Main.Find("PostionList/Horn/Text").GetComponent<Text>().text = "x" + goods.GoodsNumber.ToString();
                    break;
                }
            }
        }
    }

    //使用运动饮料的返回
    public void UseSportsDrinksBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议
        string protoName = protocol.GetString(start, ref start);
        // Success is retCode 0. The rest of the reply is read only inside the matching goods
        // entry.
        int ret = protocol.GetInt(start, ref start);
        int retCode = protocol.GetInt(start, ref start);

        if (retCode == 0)
        {
            string Text = string.Empty;
            foreach (Goods goods in data.goods)
            {
                if (goods.GoodsName == "运动饮料")
                {
                    // The reply gives a string first and then the new count, the reverse of the
                    // order in UseChangeNameBack. The string is inserted into the success message
                    // before the fixed text about five extra games.
                    Text = protocol.GetString(start, ref start);
                    goods.GoodsNumber = protocol.GetInt(start, ref start);
                    Main.Find("PostionList/SportDrinks/Text").GetComponent<Text>().text = "x" + goods.GoodsNumber.ToString();
                    break;
                }
            }

            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "运动饮料使用成功" + Text + "增加5场上场次数!";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
        else if (retCode == -1 || retCode == -2 || retCode == -3 || retCode == -4)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "运动饮料使用失败！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
    }

    //使用改名符返回
    public void UseChangeNameBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议
        string protoName = protocol.GetString(start, ref start);
        // Success is retCode 0. The new count comes first, then the new name.
        int ret = protocol.GetInt(start, ref start);
        int retCode = protocol.GetInt(start, ref start);

        if (retCode == 0)
        {
            string Text = string.Empty;
            foreach (Goods goods in data.goods)
            {
                if (goods.GoodsName == "改名符")
                {
                    goods.GoodsNumber = protocol.GetInt(start, ref start);
                    Text = protocol.GetString(start, ref start);
                    Main.Find("PostionList/ChangeName/Text").GetComponent<Text>().text = "x" + goods.GoodsNumber.ToString();
                    break;
                }
            }

            // The name is written locally and MainCanvas redraws it. If no rename-card entry
            // matched above, Text is still empty at this point.
            data.MyUser.userName = Text;
            MainCanvas script = GameObject.Find("Canvas").GetComponent<MainCanvas>() as MainCanvas;
            if (script != null)
            {
                script.UpdataUserInfo();
            }

            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "修改名称成功！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
        else if (retCode == -1)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "你已使用过一次该名符，该道具每个帐号限用一次！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
        else if (retCode == -4)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "修改失败，该名称已存在，请重新输入！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
        else
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "改名符使用失败！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
    }

    //使用钥匙返回
    public void UseKeyBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议
        string protoName = protocol.GetString(start, ref start);
        // Success is retCode 0, followed by the new key count.
        int ret = protocol.GetInt(start, ref start);
        int retCode = protocol.GetInt(start, ref start);

        if (retCode == 0)
        {
            foreach (Goods goods in data.goods)
            {
                if (goods.GoodsName == "钥匙")
                {
                    // The reply's count goes into data.goods. The slot label shows the cached
                    // yaoshiNum minus one instead, and yaoshiNum itself is not changed here.
                    goods.GoodsNumber = protocol.GetInt(start, ref start);

                    yaoshitext.text = (yaoshiNum - 1).ToString();
                    break;
                }
            }

            // Clears the lock flag locally so that MainCanvas can show the account as unlocked
            // without waiting for another request.
            data.MyUser.IsLock = 0;

            MainCanvas script = GameObject.Find("Canvas").GetComponent<MainCanvas>() as MainCanvas;
            if (script != null)
            {
                script.UpdataUserInfo();
            }

            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "账号解锁成功！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
        else if (retCode == -2)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "没有找到该道具！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
        else if (retCode == -3)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "道具数量不够！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
        else if (retCode == -4)
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "账号未锁定不需使用道具解锁！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
        else if (retCode == -5)
        {

            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "此道具7天内不可重复使用！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
        else
        {
            GameObject prefab = Resources.Load<GameObject>("other/Message");
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(Main, false);
            go.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
            go.transform.Find("Message/Body/Text").GetComponent<Text>().text = "道具使用失败！";
            Button YesBtn = go.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { Back_Yes(YesBtn.transform); });
            Button NoBtn = go.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.interactable = false;
        }
    }

    public void InformationClose(Transform InformationPlanel)
    {
        // Hides the detail popup and plays the click sound. Used by both the mask and the close
        // button of GoodsInfo.
        InformationPlanel.gameObject.SetActive(false);

        GameObject game = GameObject.Find("Root");
        if (game != null)
        {
            Music music = game.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }

    public void OnClickShowGoodsInfo(int GoodsID)
    {
        // Display ids 1 to 5 map to the SportDrinks, ChangeName, Sweep, Horn and Key icons. They
        // belong to this panel only and are separate from the server item ids 18 to 22. An id
        // outside 1 to 5 shows the popup with whatever text and icon it last had.
        GoodsInfo.gameObject.SetActive(true);
        Text InfoText = GoodsInfo.Find("Info/Mask/Text").GetComponent<Text>();
        Button BuyBtn = GoodsInfo.Find("Buy").GetComponent<Button>();
        if (InfoText != null && BuyBtn != null)
        {
            if (GoodsID == 1)//运动饮料
            {
                InfoText.text = "简介：补充球员体力，额外增加一名球员参加经典场、竞技场、钻石场比赛各5个场次。每名球员每天限用一次。";

                // Only the icon for the chosen item stays visible under Goods; the other four are
                // turned off.
                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(true);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(false);
                BuyBtn.onClick.RemoveAllListeners();
                // The Buy button is rebound on each display, so it carries the id of the item
                // currently shown.
                BuyBtn.onClick.AddListener(() => { BuyGoodsOnClick(GoodsID); });
            }
            else if (GoodsID == 2)//改名符
            {
                InfoText.text = "简介：可修改昵称，每个账号限购买一次。";

                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(true);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(false);
                BuyBtn.onClick.RemoveAllListeners();
                BuyBtn.onClick.AddListener(() => { BuyGoodsOnClick(GoodsID); });
            }
            else if (GoodsID == 3)//扫荡券
            {
                InfoText.text = "简介：可对经典场进行扫荡，胜率为60%，MVP率为20%。\n<color=#bb0000>注</color>：使用扫荡券时，系统随机消耗球员的参赛场次，并按60%的胜率，20%的MVP比例直接发布奖励，不计入个人比赛胜率。";

                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(true);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(false);
                BuyBtn.onClick.RemoveAllListeners();
                BuyBtn.onClick.AddListener(() => { BuyGoodsOnClick(GoodsID); });
            }
            else if (GoodsID == 4)//喇叭
            {
                InfoText.text = "简介：可在世界频道说话。";

                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(true);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(false);
                BuyBtn.onClick.RemoveAllListeners();
                BuyBtn.onClick.AddListener(() => { BuyGoodsOnClick(GoodsID); });
            }
            else if (GoodsID == 5)//钥匙
            {
                InfoText.text = "简介：可解除账号锁定，并把逃跑场次清零。使用一次钥匙七天内不可再次使用。";

                GoodsInfo.Find("Goods/SportDrinks").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/ChangeName").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Sweep").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Horn").gameObject.SetActive(false);
                GoodsInfo.Find("Goods/Key").gameObject.SetActive(true);
                BuyBtn.onClick.RemoveAllListeners();
                BuyBtn.onClick.AddListener(() => { BuyGoodsOnClick(GoodsID); });
            }
        }
    }

    public void BuyGoodsOnClick(int GoodsID)
    {
        // Closes this panel, then calls b_Malls_Btn on the MainCanvas attached to the Canvas
        // object. GoodsID does not change what happens here.
        Close();
        GameObject game = GameObject.Find("Canvas");
        MainCanvas script = game.GetComponent<MainCanvas>() as MainCanvas;
        if (script != null)
        {
            script.b_Malls_Btn();//外面的商场图标
            GameObject Othergame = GameObject.Find("Canvas");
            // Looks for a MallsFromCanvas on the Canvas object itself and calls Masonry_OnClick
            // only if one is found there.
            MallsFromCanvas script1 = game.GetComponent<MallsFromCanvas>() as MallsFromCanvas;
            if (script1 != null)
            {
                script1.Masonry_OnClick();
            }
        }

        GameObject gamezhuyin = GameObject.Find("Root");
        if (gamezhuyin != null)
        {
            Music music = gamezhuyin.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }

    public void AddGoodsOnclick()
    {
        // Adds a Button to each slot root, separate from the use button inside the slot. Tapping
        // the slot opens the detail popup with display ids 1 to 5.
        Main.Find("PostionList/SportDrinks").gameObject.AddComponent<Button>();
        Main.Find("PostionList/SportDrinks").GetComponent<Button>().onClick.AddListener(() => { OnClickShowGoodsInfo(1); });

        Main.Find("PostionList/ChangeName").gameObject.AddComponent<Button>();
        Main.Find("PostionList/ChangeName").GetComponent<Button>().onClick.AddListener(() => { OnClickShowGoodsInfo(2); });

        Main.Find("PostionList/Sweep").gameObject.AddComponent<Button>();
        Main.Find("PostionList/Sweep").GetComponent<Button>().onClick.AddListener(() => { OnClickShowGoodsInfo(3); });

        Main.Find("PostionList/Horn").gameObject.AddComponent<Button>();
        Main.Find("PostionList/Horn").GetComponent<Button>().onClick.AddListener(() => { OnClickShowGoodsInfo(4); });

        Main.Find("PostionList/yaoshi").gameObject.AddComponent<Button>();
        Main.Find("PostionList/yaoshi").GetComponent<Button>().onClick.AddListener(() => { OnClickShowGoodsInfo(5); });
    }

    //输入文本中含有敏感词屏蔽
    public string SensitiveWords(string str)
    {
        // The list holds words and single symbols. Each entry is replaced by '*', in list order,
        // with case-sensitive ordinal matching.
        string[] strs = {
                        //骂人
                        "屁眼", "傻逼", "sb", "日你", "日你妈", "妈逼", "日逼",
                        "B", "b,", "贱人", "贱货", "操你",
                        //赌博
                        "赌", "赌球", "罂粟", "冰毒", "海洛因",
                        //性器官
                        "阴蒂", "阴道", "阴唇", "性交", "泡友", "pao友", "阴户", "乳房",
                        //武器
                        "手枪", "炸弹", "枪", "炮",
                        //色情东西
                        "婊子", "成人片", "淫靡", "迷昏药", "淫水", "淫兽", "阴毛", "小穴",
                        "色情片", "色情电影", "三级片", "三秒倒", "三级电影",
                        "肉棒", "免费电影", "裸照", "奸杀", "乱伦",
                        "口交", "禁网禁片", "激情视频", "激情电影", "黄色电影",
                        "肛交", "SM", "性奴", "h图", "h漫", "口淫",
                        "卖身", "JJ", "幼交", "骚女", "嫩逼", "一夜激情",
                        "母子乱伦", "足交", "群交", "乳交", "屁眼", "性服务",
                        "犬交", "兽交", "裸聊", "菊暴", "菊爆", "暴菊", "爆菊",
                        "性爱", "性奴集中营", "妓女",

                        //迷魂药
                        "昏药", "蒙汗药粉", "古方迷香", "迷奸药", "催情药", "女伟哥",
                        "迷药", "迷魂药", "迷昏药", "迷幻药", "迷情粉",
                        "迷情药", "蒙汗药", "春药", "妓院",

                        "肉棍", "强奸", "强暴", "春宫",
                        "鸡巴", "激情", "妓女", "嫩穴", "嫖鸡", "嫖妓",
                        "玉蒲团",

                        //敏感组织
                        "法轮", "打砸抢", "中功", "轮功", "法0功", "法O功", "法伦",
                        "法L", "fa轮", "自fen", "法X功", "轮子功", "FL功"
                        , "flg", "法某功", "LHZ", "自焚",
                        "共产党", "wenjiabao", "温家宝", "邓小平", "反对共产主义", "反对共产党", "反党", "反共",
                        "疆独", "现在的党", "共产觉", "灭共", "共X党",
                        "中共洗脑",
                        "中共腐败", "中共独裁", "亡党",
                        "毛泽东", "刘少奇", "李先念", "杨尚昆", "江泽民", "胡锦涛", "习近平", "挂", "台独"
                        //标点符号 
                        , "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "_",
                        "-", "=", "+", "<", ",", ".", ">", "/", "?", ";", ":", "；",
                        "：", "“", "‘", "{", "'", "}", "[", "]", "...", "~", "`", "\\",
                        "gm", "GM", "%", "$", "￥", "¥", "‰", "％", "℃", "℉", "﹩"
                        };

        // Later entries are matched against text already rewritten by earlier ones. Once a short
        // entry is replaced, a longer entry that contains it can no longer match. The caller only
        // checks for a '*', so the rejection happens anyway.
        for (int i = 0; i < strs.Length; i++)
        {
            str = str.Replace(strs[i], "*");
        }

        // The masked string is returned. UseChangeName_UseOnClick uses it only to search for '*'
        // and sends the unmasked input.
        return str;
    }

    public void Yes_btn(int val)
    {
        // Destroys the first object named Prompt(Clone), the name Unity gives an instantiated
        // Prompt prefab. If no such object exists, Destroy receives null.
        GameObject go = GameObject.Find("Prompt(Clone)");
        Destroy(go);
        // Any non-zero val also logs a message. The only caller, the rename rejection, passes -1,
        // so it always logs.
        if (val != 0)
        {
            Debug.Log("未知错误！");
        }
        GameObject game = GameObject.Find("Root");
        if (game != null)
        {
            Music music = game.GetComponent<Music>() as Music;
            music.PlayEffectMusic(0);
        }
    }
}
