  /*
   * Drives a player-card collection panel: showing it wires its buttons, loads 36 card sprites,
   * requests the user's roles and room-mode 1 usage, and subscribes to four server replies.
   * InitInfo merges the owned roles into data.RoleInfoList and calls AddRoleClick, which tints
   * each card to encode its state and binds it to UserClick. UserClick branches on that tint to
   * fill the detail panel from cached fields or request them, and GetRoleInfo caches and shows the
   * reply. Activation runs through a popup, PlayerActivateYes and Back_ActivatePlayer, which
   * rewrites that popup.
   */
  using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;

/// <summary>
/// The card tints set in AddRoleClick and Back_ActivatePlayer are also the state that UserClick
/// reads back, so the three color values (0.35, 0.45 and white) must stay identical in every place
/// that sets or compares them.
/// </summary>
public class RoleFromCanvas : PanelBase
{
    /// <summary>
    /// Root transform of the loaded skin; every card, tab and bottom-label path used below is
    /// resolved relative to it.
    /// </summary>
    private Transform Main;
    private Button exit, mask;
    /// <summary>
    /// Detail panel "RoleInfo"; UserClick and GetRoleInfo fill and open it, and InformationClose
    /// hides it.
    /// </summary>
    private Transform Information;
    private Button RoleInfoMask;
    /// <summary>
    /// Replaced in Init by args[0], so the role list is shared with whoever opened the panel and
    /// changes made here stay on that object after the panel closes.
    /// </summary>
    Data data = new Data();

    private Button AllPlayerBtn, ClassicPlayerBtn, ElitePlayerBtn, GeniusPlayerBtn;
    private Button ClassicBtn,SportsBtn,MasonryBtn;
    /// <summary>
    /// Expects a Data instance as the first argument: with no argument args[0] throws, and another
    /// type fails the cast. skinPath and layer are set here for the panel base to use.
    /// </summary>
    public override  void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "RoleFromCanvas";
        layer = PanelLayer.Layer1;
        data = (Data)args[0];
    }

    public override void OnShowing()
    {
        // Every lookup below uses child names of the skin, so renaming a node in the prefab makes
        // the matching Find return null and the following GetComponent call throw.
        base.OnShowing();
        Transform skinTransform = skin.transform;
        Main = skin.transform;
        exit = skinTransform.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick);
        mask = skinTransform.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);


        Information = Main.Find("RoleInfo");
        RoleInfoMask = Information.Find("Mask").GetComponent<Button>();
        // The background mask of the detail panel closes it; the panel's own Close button is
        // rebound each time the panel is filled.
        RoleInfoMask.onClick.AddListener(() => { InformationClose(Information); });


        AllPlayerBtn = Main.Find("AllPlayer").GetComponent<Button>();
        AllPlayerBtn.onClick.AddListener(AllPlayerBtn_OnClick);
        ClassicPlayerBtn = Main.Find("ClassicPlayer").GetComponent<Button>();
        ClassicPlayerBtn.onClick.AddListener(ClassicPlayerBtn_OnClick);
        ElitePlayerBtn = Main.Find("ElitePlayer").GetComponent<Button>();
        ElitePlayerBtn.onClick.AddListener(ElitePlayerBtn_OnClick);
        GeniusPlayerBtn = Main.Find("GeniusPlayer").GetComponent<Button>();
        GeniusPlayerBtn.onClick.AddListener(GeniusPlayerBtn_OnClick);
        ClassicBtn = Main.Find("b_ClassicRoom").GetComponent<Button>();
        // The three room tabs pass mode 1, 2 or 3 to ShowMatchNumber, which requests that mode's
        // usage figures and swaps the tab sprites.
        ClassicBtn.onClick.AddListener(()=> { ShowMatchNumber(1); });
        MasonryBtn = Main.Find("b_MasonryRoom").GetComponent<Button>();
        MasonryBtn.onClick.AddListener(() => { ShowMatchNumber(2); });
        SportsBtn = Main.Find("b_SportsRoom").GetComponent<Button>();
        SportsBtn.onClick.AddListener(() => { ShowMatchNumber(3); });

        //请求球员数据
        ProtocolBytes protocol = new ProtocolBytes();
        // Asks for the owned-role list with the user ID; InitInfo handles the reply, draws the
        // cards and hides the waiting overlay shown at the end of this method.
        protocol.AddString("CSLogic_GetSelectRoleStart");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        // Selects the first room tab by default, so Back_PlayerData receives mode-1 figures.
        ShowMatchNumber(1);


        //存储球员图片
        AddData();

        // These handlers are removed in OnClosing with the same method references. The sprites
        // loaded by AddData just above must be present before InitInfo or GetRoleInfo runs, since
        // both index RoleCardImg by role ID minus one.
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SelectRoleInfo", GetRoleInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_ActivatePlayer", Back_ActivatePlayer);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetPlayerDataInfo", Back_PlayerData);

        // The waiting overlay stays up until InitInfo has merged the list and drawn the cards.
        WaitResponController.GetInstance().LoadWaitResponseCanvas();

    }

    public override void OnClosing()
    {
        // Each DelListener pairs with an AddListener in OnShowing, so later replies with these
        // names no longer reach this panel.
        base.OnClosing();
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SelectRoleInfo", GetRoleInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_ActivatePlayer", Back_ActivatePlayer);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetPlayerDataInfo", Back_PlayerData);
    }
    /// <summary>
    /// 关闭按钮点击数据
    /// </summary>
    public void OnCloseClick()
    {
        // Shared by the Close button and the background mask: closes the panel, then plays effect
        // 0 through the Music component on the "Root" object when that object exists.
        Close();
        GameObject obj = GameObject.Find("Root");
        if (obj != null)
        {
            Music music = obj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// 添加角色卡片点击事件
    /// </summary>
    List<Sprite> RoleCardImg = new List<Sprite>();
    /// <summary>
    /// RoleCardImg above holds the 36 card sprites at index role ID minus one. This method redraws
    /// cards 1 to 36 from data.RoleInfoList: each card gets the not-owned look first (0.35 gray,
    /// name and count hidden, status text shown), is then upgraded from its Role entry, and finally
    /// gets a click handler passing its Transform to UserClick. Activations older than three days
    /// are expired here and reported to the server.
    /// </summary>
    public void AddRoleClick()
    {
        string Match = string.Empty;
        // Cards sit four per row container: IDs 1-4 under People1, 5-8 under People2, up to 33-36
        // under People9. Example: i = 10 fails the first two tests and passes i <= 12, giving
        // "RoleList/Makes/Content/People3/user10".
        for (int i = 1; i < 37; i++)
        {
            if (i <= 4)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 1, i);
                Main.Find(Match + "/Image").GetComponent<Image>().sprite = RoleCardImg[i - 1];
            }
            else if (i <= 8)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 2, i);
                Main.Find(Match + "/Image").GetComponent<Image>().sprite = RoleCardImg[i - 1];
            }
            else if (i <= 12)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 3, i);
                Main.Find(Match + "/Image").GetComponent<Image>().sprite = RoleCardImg[i - 1];
            }
            else if (i <= 16)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 4, i);
                Main.Find(Match + "/Image").GetComponent<Image>().sprite = RoleCardImg[i - 1];
            }
            else if (i <= 20)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 5, i);
                Main.Find(Match + "/Image").GetComponent<Image>().sprite = RoleCardImg[i - 1];
            }
            else if (i <= 24)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 6, i);
                Main.Find(Match + "/Image").GetComponent<Image>().sprite = RoleCardImg[i - 1];
            }
            else if (i <= 28)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 7, i);
                Main.Find(Match + "/Image").GetComponent<Image>().sprite = RoleCardImg[i - 1];
            }
            else if (i <= 32)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 8, i);
                Main.Find(Match + "/Image").GetComponent<Image>().sprite = RoleCardImg[i - 1];
            }
            else if (i <= 36)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 9, i);
                Main.Find(Match + "/Image").GetComponent<Image>().sprite = RoleCardImg[i - 1];
            }


            // Every i from 1 to 36 falls into one of the nine ranges, so Match always holds a card
            // path here.
            Transform Btn = Main.Find(Match);

            //将球员图片置灰
            Btn.Find("Image").GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f);

            //不显示球员姓名
            Btn.Find("Name").gameObject.SetActive(false);

            //不显示球员激活次数
            Btn.Find("Number").gameObject.SetActive(false);


            //判断球员是否拥有或者是否激活
            Btn.Find("Text").gameObject.SetActive(true);
            Btn.Find("Text").GetComponent<Text>().text = "未获得";
            // Only the first entry with this ID and isHave == 1 is used; the break at the end of
            // the if stops the scan.
            foreach (Role role in data.RoleInfoList)
            {
                if (role.roleId == i && role.isHave == 1)
                {
                    if (role.isActivate == 0)
                    {
                        // Owned but not activated: an effective-time of "1" keeps the not-owned
                        // look, otherwise the card gets the 0.45 tint and the orange status label
                        // that UserClick reads as owned but not activated.
                        if ((role.roleEffectiveTime) == "1")
                        {
                            Text Version = Btn.Find("usetime").GetComponent<Text>();
                            Btn.Find("Image").GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f);
                            Btn.Find("Name").gameObject.SetActive(false);
                            Btn.Find("Number").gameObject.SetActive(false);
                            Btn.Find("Text").gameObject.SetActive(true);
                            Btn.Find("Text").GetComponent<Text>().text = "未获得";
                        }
                        else {
                            Btn.Find("Image").GetComponent<Image>().color = new Color(0.45f, 0.45f, 0.45f);
                            Btn.Find("Name").gameObject.SetActive(true);
                            Btn.Find("Text").gameObject.SetActive(true);
                            Btn.Find("Text").GetComponent<Text>().text = "<color=orange>未激活</color>";
                        }
                    }
                    else
                    {
                        // Activated card: full white tint, name and usage count visible, status
                        // text hidden; UserClick matches this white tint for its activated branch.
                        Btn.Find("Image").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                        Btn.Find("Name").gameObject.SetActive(true);
                        Btn.Find("Number").gameObject.SetActive(true);
                        Btn.Find("Text").gameObject.SetActive(false);



                        // An effective-time of "1" clears the local isActivate flag, while the
                        // card keeps the white look set just above for this pass.
                        if (role.roleEffectiveTime == "1")
                        {
                            role.isActivate = 0;

                            Text Version = Btn.Find("usetime").GetComponent<Text>();
                        }
                        // With both time strings empty there is no countdown to show, so the scan
                        // ends here, the same exit as the break below.
                        if (role.roleEffectiveTime == string.Empty && role.roleActivateTime == string.Empty)
                        {
                            break;
                        }

                        // The countdown applies only when neither time is "0"; roleActivateTime
                        // must then be a date string that Convert.ToDateTime can parse under the
                        // current culture.
                        if (role.roleEffectiveTime != "0" && role.roleActivateTime != "0")
                        {
                            //3天后的时间
                            DateTime Acitvitetime = Convert.ToDateTime(role.roleActivateTime);
                            // Activation lasts three days from the activation time. Example:
                            // activated 42 hours ago, Endtime is 30 hours ahead, so the label
                            // shows Days = 1 and Hours = 6.
                            DateTime Endtime = Acitvitetime.AddDays(3);
                            //当前时间
                            DateTime Nowtime = System.DateTime.Now;
                            //计算剩余使用时间
                            TimeSpan timeSpan = Endtime - Nowtime;
                            if (Endtime > Nowtime)
                            {
                                //3天使用时间未到
                                Text Valid_timeone = Btn.Find("usetime").GetComponent<Text>();
                                // The remaining time is measured against DateTime.Now, the
                                // device's local clock.
                                Valid_timeone.gameObject.SetActive(true);
                                Valid_timeone.text = "剩余使用时间\n" + timeSpan.Days.ToString() + "天" + timeSpan.Hours.ToString() + "小时";
                            }
                            else
                            {
                                //3天使用时间已到,发送协议到服务器，在数据库中修改使用时间，修改前段激活状态
                                ProtocolBytes protocol = new ProtocolBytes();
                                // Expired: the server is told with the user ID and role ID, and
                                // the role is set locally to effective-time "1" and isActivate 0,
                                // so the next redraw gives the card the not-owned look.
                                protocol.AddString("CSLogic_UpdateRoleEffectTime");
                                protocol.AddInt(data.MyUser.ID);
                                protocol.AddInt(role.roleId);
                                NetMgr.srvConn.Send(protocol);
                                Text Valid_timetwo = Btn.Find("usetime").GetComponent<Text>();
                                role.roleEffectiveTime = "1";
                                role.isActivate = 0;
                            }
                        }
                    }
                    break;
                }
            }
            // Handlers are cleared before adding so that each redraw (every InitInfo reply calls
            // this method) leaves one UserClick per card; a card without a Button gets one. Btn is
            // declared inside the loop, so each lambda captures its own card. Transition None
            // turns off the button's built-in press feedback.
            Button button = Btn.gameObject.GetComponent<Button>();
            if (button != null)
            {
                button.onClick.RemoveAllListeners();
                button.transition = Selectable.Transition.None;
                button.onClick.AddListener(() => { UserClick(Btn); });
            }
            else
            {
                Btn.gameObject.AddComponent<Button>();
                Btn.gameObject.GetComponent<Button>().transition = Selectable.Transition.None;
                Btn.gameObject.GetComponent<Button>().onClick.AddListener(() => { UserClick(Btn); });
            }
        }

    }
    /// <summary>
    /// 球员卡片点击事件
    /// </summary>
    public void UserClick(Transform User)
    {
        int val = 0;
        char[] temp1 = new char[2];
        User.name.CopyTo(4, temp1, 0, User.name.Length - 4);
        string Temp = new string(temp1);
        int.TryParse(Temp, out val);
        // Not owned: a detail request is sent for any nonzero ID, and GetRoleInfo opens the panel
        // when the reply arrives; this branch itself does not activate the panel.
        if (User.Find("Image").GetComponent<Image>().color == new Color(0.35f, 0.35f, 0.35f))
        {//未拥有
            print("未拥有");
            if (val != 0)
            {
                //索要该球员数据
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_SelectRoleInfo");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(val);
                NetMgr.srvConn.Send(protocol);
                //激活按钮设置为不可交互
                Information.Find("Active").GetComponent<Button>().interactable = false;
            }
            // Fills the panel from a cached entry for this ID if one exists; GetRoleInfo
            // overwrites the same fields when the reply comes in.
            foreach (Role role in data.RoleInfoList)
            {
                if (role.roleId == val)
                {

                    Information.Find("Close").GetComponent<Button>().onClick.RemoveAllListeners();
                    Information.Find("Close").GetComponent<Button>().onClick.AddListener(() => { InformationClose(Information); });

                    // val - 1 indexes RoleCardImg, which holds entries for IDs 1 to 36.
                    Information.Find("Image/UserImg").GetComponent<Image>().sprite = RoleCardImg[val - 1];
                    Information.Find("Attribute/Information/jg").GetComponent<Slider>().value = role.roleAttack;
                    Information.Find("Attribute/Information/jg/Text").GetComponent<Text>().text = role.roleAttack.ToString();
                    Information.Find("Attribute/Information/fs").GetComponent<Slider>().value = role.roleDefense;
                    Information.Find("Attribute/Information/fs/Text").GetComponent<Text>().text = role.roleDefense.ToString();
                    Information.Find("Attribute/Information/lfq").GetComponent<Slider>().value = role.roleTwoPointBall;
                    Information.Find("Attribute/Information/lfq/Text").GetComponent<Text>().text = role.roleTwoPointBall.ToString();
                    Information.Find("Attribute/Information/sfq").GetComponent<Slider>().value = role.roleThreePointBall;
                    Information.Find("Attribute/Information/sfq/Text").GetComponent<Text>().text = role.roleThreePointBall.ToString();
                    Information.Find("Attribute/Information/sg").GetComponent<Slider>().value = role.roleHeight;
                    Information.Find("Attribute/Information/sg/Text").GetComponent<Text>().text = role.roleHeight.ToString();
                    Information.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = val.ToString();
                    Information.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = role.roleNumber.ToString();
                    Information.Find("Attribute/BaseInfo/Name/Text").GetComponent<Text>().text = role.roleName;
                    Information.Find("Attribute/BaseInfo/Name_/Text").GetComponent<Text>().text = role.roleEpithet;
                    Information.Find("Attribute/BaseInfo/Postion/Text").GetComponent<Text>().text = role.rolePosition;
                    Information.Find("Attribute/BaseInfo/Style/Text").GetComponent<Text>().text = role.roleStyle;
                    Information.Find("Attribute/Scroll View/Viewport/Content/Info").GetComponent<Text>().text = role.roleProfiles;
                    string ColorRank = string.Empty;
                    // Skills are joined as "name:introduction " per skill; with no skills both the
                    // skill and the supplementary fields show the no-skills text instead.
                    for (int i = 0; i < role.SkillList.Count; i++)
                    {
                        ColorRank += role.SkillList[i].SkillsName + ":";
                        ColorRank += role.SkillList[i].SkillsIntroduce+" ";
                    }
                    if (ColorRank.Length == 0)
                    {
                        Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = "技能：无";
                        Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = "技能：无";
                    }
                    else {
                        Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = ColorRank;
                        Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = role.supplementaryInstructions;
                    }
                        

                    Information.Find("GetMethod/Text").GetComponent<Text>().text = role.acquisitionMode;

                    //激活按钮设置为不可交互
                    Information.Find("Active").GetComponent<Button>().interactable = false;
                    break;
                }
            }
        }
        else if (User.Find("Image").GetComponent<Image>().color == new Color(0.45f, 0.45f, 0.45f))
        {//未激活
            // Owned but not activated: with details already received (isInfo == 1) the panel opens
            // from cache, otherwise a detail request goes out and GetRoleInfo opens it. Either way
            // the Active button is enabled and bound to ActivePlayerOnClick for this card.
            print("未激活");
            foreach (Role role in data.RoleInfoList)
            {
                if (role.roleId == val)
                {
                    if (role.isInfo == 1)
                    {
                        Information.gameObject.SetActive(true);
                        Debug.Log("Information1");
                        Information.Find("Close").GetComponent<Button>().onClick.RemoveAllListeners();
                        Information.Find("Close").GetComponent<Button>().onClick.AddListener(() => { InformationClose(Information); });

                        Information.Find("Image/UserImg").GetComponent<Image>().sprite = RoleCardImg[role.roleId - 1];
                        Information.Find("Attribute/Information/jg").GetComponent<Slider>().value = role.roleAttack;
                        Information.Find("Attribute/Information/jg/Text").GetComponent<Text>().text = role.roleAttack.ToString();
                        Information.Find("Attribute/Information/fs").GetComponent<Slider>().value = role.roleDefense;
                        Information.Find("Attribute/Information/fs/Text").GetComponent<Text>().text = role.roleDefense.ToString();
                        Information.Find("Attribute/Information/lfq").GetComponent<Slider>().value = role.roleTwoPointBall;
                        Information.Find("Attribute/Information/lfq/Text").GetComponent<Text>().text = role.roleTwoPointBall.ToString();
                        Information.Find("Attribute/Information/sfq").GetComponent<Slider>().value = role.roleThreePointBall;
                        Information.Find("Attribute/Information/sfq/Text").GetComponent<Text>().text = role.roleThreePointBall.ToString();
                        Information.Find("Attribute/Information/sg").GetComponent<Slider>().value = role.roleHeight;
                        Information.Find("Attribute/Information/sg/Text").GetComponent<Text>().text = role.roleHeight.ToString();
                        Information.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = role.roleNumber.ToString();
                        Information.Find("Attribute/BaseInfo/Name/Text").GetComponent<Text>().text = role.roleName;
                        Information.Find("Attribute/BaseInfo/Name_/Text").GetComponent<Text>().text = role.roleEpithet;
                        Information.Find("Attribute/BaseInfo/Postion/Text").GetComponent<Text>().text = role.rolePosition;
                        Information.Find("Attribute/BaseInfo/Style/Text").GetComponent<Text>().text = role.roleStyle;
                        Information.Find("Attribute/Scroll View/Viewport/Content/Info").GetComponent<Text>().text = role.roleProfiles;
                        string ColorRank = string.Empty;
                        for (int i = 0; i < role.SkillList.Count; i++)
                        {
                            ColorRank += role.SkillList[i].SkillsName + ":";
                            ColorRank += role.SkillList[i].SkillsIntroduce + " ";
                        }
                        if (ColorRank.Length == 0)
                        {
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = "技能：无";
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = "技能：无";
                        }
                        else
                        {
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = ColorRank;
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = role.supplementaryInstructions;
                        }
                            
                    }
                    else
                    {
                        ProtocolBytes protocol = new ProtocolBytes();
                        protocol.AddString("CSRoom_SelectRoleInfo");
                        protocol.AddInt(data.MyUser.ID);
                        protocol.AddInt(role.roleId);
                        NetMgr.srvConn.Send(protocol);
                    }

                    //激活按钮设置为可交互
                    Information.Find("Active").GetComponent<Button>().interactable = true;
                    // Removing old listeners first keeps an earlier card's activation handler from
                    // staying attached when another card is clicked.
                    Information.Find("Active").GetComponent<Button>().onClick.RemoveAllListeners();
                    Information.Find("Active").GetComponent<Button>().onClick.AddListener(() => { ActivePlayerOnClick(User); });
                    break;
                }
            }
        }
        else if (User.Find("Image").GetComponent<Image>().color == new Color(1f, 1f, 1f))
        {//已拥有
            // Activated: the same cache-or-request logic as the branch above, also filling the
            // acquisition text, but the Active button stays disabled.
            foreach (Role role in data.RoleInfoList)
            {
                if (role.roleId == val)
                {
                    if (role.isInfo == 1)
                    {
                        print("已获得球员信息");
                        Information.gameObject.SetActive(true);
                        Information.Find("Close").GetComponent<Button>().onClick.RemoveAllListeners();
                        Information.Find("Close").GetComponent<Button>().onClick.AddListener(() => { InformationClose(Information); });

                        Information.Find("Image/UserImg").GetComponent<Image>().sprite = RoleCardImg[role.roleId - 1];
                        Information.Find("Attribute/Information/jg").GetComponent<Slider>().value = role.roleAttack;
                        Information.Find("Attribute/Information/jg/Text").GetComponent<Text>().text = role.roleAttack.ToString();
                        Information.Find("Attribute/Information/fs").GetComponent<Slider>().value = role.roleDefense;
                        Information.Find("Attribute/Information/fs/Text").GetComponent<Text>().text = role.roleDefense.ToString();
                        Information.Find("Attribute/Information/lfq").GetComponent<Slider>().value = role.roleTwoPointBall;
                        Information.Find("Attribute/Information/lfq/Text").GetComponent<Text>().text = role.roleTwoPointBall.ToString();
                        Information.Find("Attribute/Information/sfq").GetComponent<Slider>().value = role.roleThreePointBall;
                        Information.Find("Attribute/Information/sfq/Text").GetComponent<Text>().text = role.roleThreePointBall.ToString();
                        Information.Find("Attribute/Information/sg").GetComponent<Slider>().value = role.roleHeight;
                        Information.Find("Attribute/Information/sg/Text").GetComponent<Text>().text = role.roleHeight.ToString();
                        Information.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = role.roleNumber.ToString();
                        Information.Find("Attribute/BaseInfo/Name/Text").GetComponent<Text>().text = role.roleName;
                        Information.Find("Attribute/BaseInfo/Name_/Text").GetComponent<Text>().text = role.roleEpithet;
                        Information.Find("Attribute/BaseInfo/Postion/Text").GetComponent<Text>().text = role.rolePosition;
                        Information.Find("Attribute/BaseInfo/Style/Text").GetComponent<Text>().text = role.roleStyle;
                        Information.Find("Attribute/Scroll View/Viewport/Content/Info").GetComponent<Text>().text = role.roleProfiles;
                        string ColorRank = string.Empty;
                        for (int i = 0; i < role.SkillList.Count; i++)
                        {
                            ColorRank += role.SkillList[i].SkillsName + ":";
                            ColorRank += role.SkillList[i].SkillsIntroduce + " ";
                        }
                        if (ColorRank.Length == 0)
                        {
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = "技能：无";
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = "技能：无";
                        }
                        else
                        {
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = ColorRank;
                            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = role.supplementaryInstructions;
                        }

                        Information.Find("GetMethod/Text").GetComponent<Text>().text = role.acquisitionMode;
                    }
                    else
                    {
                        ProtocolBytes protocol = new ProtocolBytes();
                        protocol.AddString("CSRoom_SelectRoleInfo");
                        protocol.AddInt(data.MyUser.ID);
                        protocol.AddInt(role.roleId);
                        NetMgr.srvConn.Send(protocol);
                    }

                    //激活按钮设置为不可交互
                    Information.Find("Active").GetComponent<Button>().interactable = false;
                    break;
                }
            }
        }

        // The click sound plays after every branch, including a tint that matches none of the
        // three.
        GameObject obj = GameObject.Find("Root");
        if (obj != null)
        {
            Music music = obj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// 球员卡片有数据情况下的激活按钮事件
    /// </summary>
    /// <param name="User"></param>
    public void ActivePlayerOnClick(Transform User)
    {
        int val = 0;
        char[] temp1 = new char[2];
        User.name.CopyTo(4, temp1, 0, User.name.Length - 4);
        string Temp = new string(temp1);
        int.TryParse(Temp, out val);

        GameObject Main1 = Resources.Load<GameObject>("other/Message");
        GameObject MainOne = GameObject.Instantiate<GameObject>(Main1);
        MainOne.transform.SetParent(Main, false);


        //判断vip玩家激活价格
        MainOne.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        // The quoted price follows the same rule as PlayerActivateYes and Back_ActivatePlayer: VIP
        // level 9 or above pays 4000 gold instead of 5000.
        if (data.MyUser.VIPLevel >= 9)
            MainOne.transform.Find("Message/Body/Text").GetComponent<Text>().text = "您已拥有该角色，单击确认激活球员，您是<color=#bb0000>VIP" + data.MyUser.VIPLevel + "</color>玩家，激活球员永久八折。激活消耗<color=#f90>金币</color><color=#f00>4000</color>，是否确认激活！";
        else
            MainOne.transform.Find("Message/Body/Text").GetComponent<Text>().text = "您已拥有该角色，单击确认激活球员，激活消耗<color=#f90>金币</color><color=#f00>5000</color>，是否确认激活！";

        Button YesBtn = MainOne.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() => { PlayerActivateYes(User); });

        Button NoBtn = MainOne.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.onClick.AddListener(() => { PlayerActivateNo(NoBtn.transform); });
    }
    /// <summary>
    /// 接收球员信息
    /// </summary>
    public void GetRoleInfo(ProtocolBase protoBase)
    {
        int protoIndex = 0;

        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string type = protocol.GetString(protoIndex, ref protoIndex);
        // This int is read only to move protoIndex past it.
        protocol.GetInt(protoIndex, ref protoIndex);

        //球员ID
        int Role_ID = protocol.GetInt(protoIndex, ref protoIndex);
        //球员号码
        int Role_Number = protocol.GetInt(protoIndex, ref protoIndex);
        //球员名字
        string Role_Name = protocol.GetString(protoIndex, ref protoIndex);
        //球员外号
        string Role_Epithet = protocol.GetString(protoIndex, ref protoIndex);
        //球员定位
        string Role_Position = protocol.GetString(protoIndex, ref protoIndex);
        //球员风格
        string Role_Style = protocol.GetString(protoIndex, ref protoIndex);
        //球员性别
        string Role_Sex = protocol.GetString(protoIndex, ref protoIndex);
        //球员进攻
        int Role_Attack = protocol.GetInt(protoIndex, ref protoIndex);
        //球员防守
        int Role_Defense = protocol.GetInt(protoIndex, ref protoIndex);
        //球员两分球
        int Role_TwoPointBall = protocol.GetInt(protoIndex, ref protoIndex);
        //球员三分球
        int Role_ThreePointBall = protocol.GetInt(protoIndex, ref protoIndex);
        //球员身高
        int Role_Height = protocol.GetInt(protoIndex, ref protoIndex);
        //球员技能列表
        int Role_SkillsCount = protocol.GetInt(protoIndex, ref protoIndex);
        List<RoleSkill> roleInfoList = new List<RoleSkill>();
        // Each skill takes four consecutive values: ID, name, type and introduction.
        for (int m = 0; m < Role_SkillsCount; m++)
        {
            RoleSkill skillmodel = new RoleSkill();
            //球员技能ID
            skillmodel.SkillID = protocol.GetInt(protoIndex, ref protoIndex);
            //球员技能名
            skillmodel.SkillsName = protocol.GetString(protoIndex, ref protoIndex);
            //球员技能类型
            skillmodel.SkillsType = protocol.GetString(protoIndex, ref protoIndex);
            //球员技能介绍
            skillmodel.SkillsIntroduce = protocol.GetString(protoIndex, ref protoIndex);
            roleInfoList.Add(skillmodel);
        }
        //球员简介
        string Role_Profiles = protocol.GetString(protoIndex, ref protoIndex);
        //球员说明
        string Role_Instructions = protocol.GetString(protoIndex, ref protoIndex);
        //球员获取
        string Role_AcquisitionMode = protocol.GetString(protoIndex, ref protoIndex);

        // Only entries already in RoleInfoList are updated; an ID without an entry is still
        // displayed below but not cached. Skills are appended to the entry's existing SkillList.
        foreach (Role role in data.RoleInfoList)
        {
            if (role.roleId == Role_ID)
            {
                role.isInfo = 1;
                role.roleName = Role_Name;
                role.roleNumber = Role_Number;
                role.roleEpithet = Role_Epithet;
                role.rolePosition = Role_Position;
                role.roleStyle = Role_Style;
                role.roleSex = Role_Sex;
                role.roleAttack = Role_Attack;
                role.roleDefense = Role_Defense;
                role.roleTwoPointBall = Role_TwoPointBall;
                role.roleThreePointBall = Role_ThreePointBall;
                role.roleHeight = Role_Height;
                for (int m = 0; m < Role_SkillsCount; m++)
                {
                    role.SkillList.Add(roleInfoList[m]);
                }
                role.roleProfiles = Role_Profiles;
                role.supplementaryInstructions = Role_Instructions;
                role.acquisitionMode = Role_AcquisitionMode;
            }
        }

        // Opening the panel here serves every UserClick branch that waits on the server.
        Information.gameObject.SetActive(true);

        Information.Find("Close").GetComponent<Button>().onClick.RemoveAllListeners();
        Information.Find("Close").GetComponent<Button>().onClick.AddListener(() => { InformationClose(Information); });

        // Role_ID - 1 indexes the sprite list, so the received ID must lie between 1 and 36.
        Information.Find("Image/UserImg").GetComponent<Image>().sprite = RoleCardImg[Role_ID - 1];
        Information.Find("Attribute/Information/jg").GetComponent<Slider>().value = Role_Attack;
        Information.Find("Attribute/Information/jg/Text").GetComponent<Text>().text = (Role_Attack).ToString();
        Information.Find("Attribute/Information/fs").GetComponent<Slider>().value = Role_Defense;
        Information.Find("Attribute/Information/fs/Text").GetComponent<Text>().text = (Role_Defense).ToString();
        Information.Find("Attribute/Information/lfq").GetComponent<Slider>().value = Role_TwoPointBall;
        Information.Find("Attribute/Information/lfq/Text").GetComponent<Text>().text = (Role_TwoPointBall).ToString();
        Information.Find("Attribute/Information/sfq").GetComponent<Slider>().value = Role_ThreePointBall;
        Information.Find("Attribute/Information/sfq/Text").GetComponent<Text>().text = (Role_ThreePointBall).ToString();
        Information.Find("Attribute/Information/sg").GetComponent<Slider>().value = Role_Height;
        Information.Find("Attribute/Information/sg/Text").GetComponent<Text>().text = (Role_Height).ToString();
        Information.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = (Role_Number).ToString();
        Information.Find("Attribute/BaseInfo/Name/Text").GetComponent<Text>().text = Role_Name;
        Information.Find("Attribute/BaseInfo/Name_/Text").GetComponent<Text>().text = Role_Epithet;
        Information.Find("Attribute/BaseInfo/Postion/Text").GetComponent<Text>().text = Role_Position;
        Information.Find("Attribute/BaseInfo/Style/Text").GetComponent<Text>().text = Role_Style;
        Information.Find("Attribute/Scroll View/Viewport/Content/Info").GetComponent<Text>().text = Role_Profiles;
        // Here skills are concatenated as name:introduction with no separator between entries; an
        // empty list shows the no-skills text.
        string All = string.Empty;
        for (int i = 0; i < roleInfoList.Count; i++)
        {
            All += roleInfoList[i].SkillsName + ":";
            All += roleInfoList[i].SkillsIntroduce;
        }
        if (All.Length == 0)
        {
            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = "技能：无";
            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = "技能：无";
        }
        else
        {
            Information.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = All;
            Information.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = Role_Instructions;
        }
        Information.Find("GetMethod/Text").GetComponent<Text>().text = Role_AcquisitionMode;
    }

    /// <summary>
    /// 初始化场景数据
    /// </summary>
    public void InitInfo(ProtocolBase protoBase)
    {
        int protoIndex = 0;

        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string type = protocol.GetString(protoIndex, ref protoIndex);
        protocol.GetInt(protoIndex, ref protoIndex);
        //球员数据列表
        int Role_Count = protocol.GetInt(protoIndex, ref protoIndex);
        for (int i = 0; i < Role_Count; i++)
        {
            //球员ID
            int Role_ID = protocol.GetInt(protoIndex, ref protoIndex);
            //球员号码
            int Role_Number = protocol.GetInt(protoIndex, ref protoIndex);
            //球员状态
            int Role_State = protocol.GetInt(protoIndex, ref protoIndex);
            //球员定位
            string Role_Position = protocol.GetString(protoIndex, ref protoIndex);
            //获取方式
            string Acquisition_Mode = protocol.GetString(protoIndex, ref protoIndex);
            //补充说明
            string Supplementary_Instructions = protocol.GetString(protoIndex, ref protoIndex);
            //球员类型
            int Role_Category = protocol.GetInt(protoIndex, ref protoIndex);
            //获取日期
            string Role_Gettime = protocol.GetString(protoIndex, ref protoIndex);
            //激活日期
            string Role_Activatetime = protocol.GetString(protoIndex, ref protoIndex);
            //有效日期
            string Role_Effectivetime = protocol.GetString(protoIndex, ref protoIndex);
            //普通场次数量
            int Role_ClassicCount = protocol.GetInt(protoIndex, ref protoIndex);
            //普通场次获胜
            int Role_ClassicWin = protocol.GetInt(protoIndex, ref protoIndex);
            //竞技场次数量
            int Role_ArenaCount = protocol.GetInt(protoIndex, ref protoIndex);
            //竞技场次获胜
            int Role_ArenaWin = protocol.GetInt(protoIndex, ref protoIndex);
            //钻石场次数量
            int Role_AiamondCount = protocol.GetInt(protoIndex, ref protoIndex);
            //钻石场次获胜
            int Role_AiamondWin = protocol.GetInt(protoIndex, ref protoIndex);
            // With an empty list every received role is appended as a new owned entry carrying all
            // received fields.
            if (data.RoleInfoList.Count == 0)
            {
                Role role = new Role();
                role.roleId = Role_ID;
                role.roleNumber = Role_Number;
                role.isActivate = Role_State;
                role.isHave = 1;
                role.rolePosition = Role_Position;
                role.acquisitionMode = Acquisition_Mode;
                role.supplementaryInstructions = Supplementary_Instructions;
                role.roleCategory = Role_Category;
                role.roleGetTime = Role_Gettime;
                role.roleActivateTime = Role_Activatetime;
                role.roleEffectiveTime = Role_Effectivetime;
                role.roleClassicCount = Role_ClassicCount;
                role.roleClassicWin = Role_ClassicWin;
                role.roleArenaCount = Role_ArenaCount;
                role.roleArenaWin = Role_ArenaWin;
                role.roleAiamondCount = Role_AiamondCount;
                role.roleAiamondWin = Role_AiamondWin;
                data.RoleInfoList.Add(role);
            }
            else
            {
                // Otherwise matching entries only get isHave and isActivate refreshed and keep
                // their other fields; every entry with the ID is updated. A role with no match is
                // appended with all received fields.
                int Count = 0;
                foreach (Role models in data.RoleInfoList)
                {
                    if (models.roleId == Role_ID)
                    {
                        models.isHave = 1;
                        models.isActivate = Role_State;
                        Count++;
                    }
                }
                if (Count == 0)
                {
                    Role role = new Role();
                    role.roleId = Role_ID;
                    role.roleNumber = Role_Number;
                    role.isHave = 1;
                    role.isActivate = Role_State;
                    role.rolePosition = Role_Position;
                    role.acquisitionMode = Acquisition_Mode;
                    role.supplementaryInstructions = Supplementary_Instructions;
                    role.roleCategory = Role_Category;
                    role.roleGetTime = Role_Gettime;
                    role.roleActivateTime = Role_Activatetime;
                    role.roleEffectiveTime = Role_Effectivetime;
                    role.roleClassicCount = Role_ClassicCount;
                    role.roleClassicWin = Role_ClassicWin;
                    role.roleArenaCount = Role_ArenaCount;
                    role.roleArenaWin = Role_ArenaWin;
                    role.roleAiamondCount = Role_AiamondCount;
                    role.roleAiamondWin = Role_AiamondWin;
                    data.RoleInfoList.Add(role);
                }
            }
        }


        //修改主场景拥有球员数量

        //拥有经典寄----个
        //拥有精英寄----个
        //拥有天皇寄----个
        int Classic_Player = protocol.GetInt(protoIndex, ref protoIndex);
        // Three ints follow the role list and are stored on Root.data.MyUser as owned counts.
        int Elite_Player = protocol.GetInt(protoIndex, ref protoIndex);
        int Genius_Player = protocol.GetInt(protoIndex, ref protoIndex);
        Root.data.MyUser.userOwnClassicNumber = Classic_Player;
        Root.data.MyUser.userOwnEliteNumber = Elite_Player;
        Root.data.MyUser.userOwnGeniusNumber = Genius_Player;

        // Cards are drawn only after the merge, since AddRoleClick reads isHave, isActivate and
        // the time strings from the list.
        AddRoleClick();
        WaitResponController.GetInstance().Hidden();
    }
    /// <summary>
    /// 球员详细信息器关闭
    /// </summary>
    public void InformationClose(Transform InformationPlanel)
    {
        InformationPlanel.gameObject.SetActive(false);

        Information.Find("Attribute/Scroll View/Viewport/Content").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

        GameObject obj = GameObject.Find("Root");
        if (obj != null)
        {
            Music music = obj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// 读取资源图片
    /// </summary>
    public void AddData()
    {
        for (int i = 1; i < 37; i++)
        {
            string ImgPath = string.Format("Player/Player/{0}", i);
            Sprite sprite = Resources.Load<Sprite>(ImgPath);
            RoleCardImg.Add(sprite);
        }
    }
    /// <summary>
    /// 没有拥有球员情况下的激活按钮点击事件
    /// </summary>
    /// <param name="Btn"></param>
    public void UserClickNoHave(Transform Btn)
    {
        Destroy(Btn.parent.parent.gameObject);
        GameObject obj = GameObject.Find("Root");
        if (obj != null)
        {
            Music music = obj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// 是否激活球员（确定按钮）
    /// </summary>
    public void PlayerActivateYes(Transform User)
    {
        int val = 0;
        char[] temp1 = new char[2];
        User.name.CopyTo(4, temp1, 0, User.name.Length - 4);
        string Temp = new string(temp1);
        int.TryParse(Temp, out val);

        //判定vip玩家激活价格
        int Price = 5000;
        if (data.MyUser.VIPLevel >= 9)
            Price = (int)(Price * 0.8f);


        if (val != 0 && data.MyUser.Gold >= Price)
        {
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_ActivatePlayer");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(val);
            NetMgr.srvConn.Send(protocol);
        }
        else
        {
            GameObject Message = Resources.Load<GameObject>("other/Prompt");
            GameObject MessageOver = GameObject.Instantiate<GameObject>(Message);
            MessageOver.transform.SetParent(Main.parent, false);
            MessageOver.transform.Find("Text").transform.GetComponent<Text>().text = "激活球员失败，金币不足！";

            MessageOver.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
        }
    }
    /// <summary>
    /// 是否激活球员（取消按钮）
    /// </summary>
    public void PlayerActivateNo(Transform Btn)
    {
        Destroy(Btn.parent.parent.gameObject);
        GameObject obj = GameObject.Find("Root");
        if (obj != null)
        {
            Music music = obj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// 回调激活状态
    /// </summary>
    public void Back_ActivatePlayer(ProtocolBase protoBase)
    {
        int protoIndex = 0;

        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string type = protocol.GetString(protoIndex, ref protoIndex);
        protocol.GetInt(protoIndex, ref protoIndex);

        //球员激活状态
        int RoleState = protocol.GetInt(protoIndex, ref protoIndex);
        //球员激活ID
        int AcitveRoleID = protocol.GetInt(protoIndex, ref protoIndex);

        // GetRoleName returns an empty string for IDs it does not list, so the message then shows
        // no name.
        string RoleName = GetRoleName(AcitveRoleID);


        //判定vip玩家激活价格
        int Price = 5000;
        if (data.MyUser.VIPLevel >= 9)
            Price = (int)(Price * 0.8f);

        // Both branches look up "Message(Clone)" under Main and so rely on the popup from
        // ActivePlayerOnClick still being open.
        if (RoleState == -1)
        {
            Main.Find("Message(Clone)/Message/Body/Text").GetComponent<Text>().text = "激活球员" + RoleName + ",失败！";
            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick.AddListener(() => { UserClickNoHave(Main.Find("Message(Clone)/Message/Yes")); });
        }
        else if (RoleState == 0)
        {
            Main.Find("Message(Clone)/Message/Body/Text").GetComponent<Text>().text = "恭喜你，成功激活球员" + RoleName + "！";
            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("Message(Clone)/Message/Yes").GetComponent<Button>().onClick.AddListener(() => { UserClickNoHave(Main.Find("Message(Clone)/Message/Yes")); });

            //客户端扣除金币，剩余金币（激活耗费的金币 = 当前金币 - Price）
            data.MyUser.Gold = data.MyUser.Gold - Price;
            // Gold drops by the price quoted in the popup; for example 12000 becomes 8000 at VIP
            // level 9.
            foreach (Role role in data.RoleInfoList)
            {
                if (role.roleId == AcitveRoleID)
                {
                    role.isActivate = 1;
                    break;
                }
            }

            //将资源变正
            GameObject User = GameObject.Find("user" + AcitveRoleID);

            // The card is found by its name anywhere in the scene; the white tint makes later
            // clicks on it take the activated branch of UserClick.
            User.transform.Find("Image").GetComponent<Image>().color = new Color(1f, 1f, 1f);

            User.transform.Find("Name").gameObject.SetActive(true);
            User.transform.Find("Number").gameObject.SetActive(true);
            User.transform.Find("Text").gameObject.SetActive(false);
            User.transform.Find("Number/Text").GetComponent<Text>().text = "0/10";


            //激活按钮设置为不可交互                             
            Information.Find("Active").GetComponent<Button>().interactable = false;
        }


        // Refreshes the main canvas user info when the "Canvas" object carries a MainCanvas
        // component.
        MainCanvas mainCanvas = (MainCanvas)GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (mainCanvas != null)
        {
            mainCanvas.UpdataUserInfo();
        }
    }
    /// <summary>
    /// 激活球员名称
    /// </summary>
    /// <returns></returns>
    public string GetRoleName(int RoleID)
    {
        switch (RoleID)
        {
            case 1: return "魔术师";
            case 2: return "将军";
            case 3: return "手套";
            case 4: return "老妖";
            case 5: return "风之子";
            case 6: return "CP3";
            case 7: return "威少";
            case 8: return "独狼";
            case 9: return "小飞侠";
            case 10: return "T-Mac";
            case 11: return "答案";
            case 12: return "闪电侠";
            case 13: return "妖刀";
            case 14: return "关键先生";
            case 15: return "萌神";
            case 16: return "君子雷";
            case 17: return "大胡子";
            case 18: return "UFO";
            case 19: return "小皇帝";
            case 20: return "大鸟";
            case 21: return "杜少";
            case 22: return "慈世平";
            case 24: return "天外飞猪";
            case 23: return "石佛";
            case 25: return "狼王";
            case 26: return "邮差";
            case 27: return "大虫";
            case 28: return "给力苏";
            case 29: return "大鲨鱼";
            case 30: return "张大帅";
            case 31: return "加嫂";
            case 32: return "魔兽";
            case 33: return "指环王";
            case 34: return "大本钟";
            case 35: return "恶魔";
            default: break;
        }
        return string.Empty;
    }
    /// <summary>
    /// 回调球员相关状态数
    /// </summary>
    public void Back_PlayerData(ProtocolBase protoBase)
    {
        int protoIndex = 0;

        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string type = protocol.GetString(protoIndex, ref protoIndex);
        protocol.GetInt(protoIndex, ref protoIndex);
        //已获得数量
        int Count = protocol.GetInt(protoIndex, ref protoIndex);
        //已激活数量
        int Activation = protocol.GetInt(protoIndex, ref protoIndex);
        //可使用数量
        int CanUse = protocol.GetInt(protoIndex, ref protoIndex);
        //普通场比赛场次
        int Classic = protocol.GetInt(protoIndex, ref protoIndex);
        int Players = protocol.GetInt(protoIndex, ref protoIndex);
        int Count1 = protocol.GetInt(protoIndex, ref protoIndex);
        //球员比赛场次列表
        for (int i = 0; i < Count1; i++)
        {
            int RoleId = protocol.GetInt(protoIndex, ref protoIndex);
            int Type = protocol.GetInt(protoIndex, ref protoIndex);
            int CishuSum = protocol.GetInt(protoIndex, ref protoIndex);
            string Match = string.Empty;
            // Same grouping as AddRoleClick: for example RoleId 30 fails every test up to RoleId
            // <= 28 and gives People8/user30.
            if (RoleId <= 4)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 1, RoleId);
            }
            else if (RoleId <= 8)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 2, RoleId);
            }
            else if (RoleId <= 12)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 3, RoleId);
            }
            else if (RoleId <= 16)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 4, RoleId);
            }
            else if (RoleId <= 20)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 5, RoleId);
            }
            else if (RoleId <= 24)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 6, RoleId);
            }
            else if (RoleId <= 28)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 7, RoleId);
            }
            else if (RoleId <= 32)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 8, RoleId);
            }
            else if (RoleId <= 36)
            {
                Match = string.Format("RoleList/Makes/Content/People{0}/user{1}", 9, RoleId);
            }
            Transform Btn = Main.Find(Match);
            // This also reveals the count on cards where AddRoleClick hid it.
            Btn.Find("Number").gameObject.SetActive(true);
            Btn.Find("Number/Text").GetComponent<Text>().text = Type.ToString() + "/" + CishuSum.ToString();
        }

        Main.Find("Bottom/Get").GetComponent<Text>().text = "已获得 " + Count + "/35";
        Main.Find("Bottom/Activation").GetComponent<Text>().text = "已激活 " + Activation + "/35";
        Main.Find("Bottom/CanUser").GetComponent<Text>().text = "可使用 " + CanUse + "/35";
        Main.Find("Bottom/MatchNumber").GetComponent<Text>().text = "比赛场次 " + Classic + "/" + Players;
    }

    /// <summary>
    /// The four filter tabs change only their look: the pressed tab takes the sprite of its child
    /// "hong" and the other three take the sprite of their child "huang".
    /// </summary>
    public void AllPlayerBtn_OnClick()
    {
        AllPlayerBtn.GetComponent<Image>().sprite = AllPlayerBtn.transform.Find("hong").GetComponent<Image>().sprite;
        ClassicPlayerBtn.GetComponent<Image>().sprite = ClassicPlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
        ElitePlayerBtn.GetComponent<Image>().sprite = ElitePlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
        GeniusPlayerBtn.GetComponent<Image>().sprite = GeniusPlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
    }
    public void ClassicPlayerBtn_OnClick()
    {
        AllPlayerBtn.GetComponent<Image>().sprite = AllPlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
        ClassicPlayerBtn.GetComponent<Image>().sprite = ClassicPlayerBtn.transform.Find("hong").GetComponent<Image>().sprite;
        ElitePlayerBtn.GetComponent<Image>().sprite = ElitePlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
        GeniusPlayerBtn.GetComponent<Image>().sprite = GeniusPlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
    }
    public void ElitePlayerBtn_OnClick()
    {
        AllPlayerBtn.GetComponent<Image>().sprite = AllPlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
        ClassicPlayerBtn.GetComponent<Image>().sprite = ClassicPlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
        ElitePlayerBtn.GetComponent<Image>().sprite = ElitePlayerBtn.transform.Find("hong").GetComponent<Image>().sprite;
        GeniusPlayerBtn.GetComponent<Image>().sprite = GeniusPlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
    }
    public void GeniusPlayerBtn_OnClick()
    {
        AllPlayerBtn.GetComponent<Image>().sprite = AllPlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
        ClassicPlayerBtn.GetComponent<Image>().sprite = ClassicPlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
        ElitePlayerBtn.GetComponent<Image>().sprite = ElitePlayerBtn.transform.Find("huang").GetComponent<Image>().sprite;
        GeniusPlayerBtn.GetComponent<Image>().sprite = GeniusPlayerBtn.transform.Find("hong").GetComponent<Image>().sprite;
    }
    /// <summary>
    /// 展现比赛场次
    /// </summary>
    public void ShowMatchNumber(int val)
    {
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetPlayerDataInfo");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(val);
        NetMgr.srvConn.Send(protocol);

        if (val == 1)
        {
            ClassicBtn.GetComponent<Image>().sprite = ClassicBtn.transform.Find("1").GetComponent<Image>().sprite;
            MasonryBtn.GetComponent<Image>().sprite = MasonryBtn.transform.Find("0").GetComponent<Image>().sprite;
            SportsBtn.GetComponent<Image>().sprite = SportsBtn.transform.Find("0").GetComponent<Image>().sprite;
        }
        else if (val == 2)
        {
            ClassicBtn.GetComponent<Image>().sprite = ClassicBtn.transform.Find("0").GetComponent<Image>().sprite;
            MasonryBtn.GetComponent<Image>().sprite = MasonryBtn.transform.Find("1").GetComponent<Image>().sprite;
            SportsBtn.GetComponent<Image>().sprite = SportsBtn.transform.Find("0").GetComponent<Image>().sprite;
            // Level 24 opens the prompt, level 25 does not.
            if (Root.data.MyUser.Level < 25)
            {
                GameObject Message = Resources.Load<GameObject>("other/Prompt");
                GameObject MessageOver = GameObject.Instantiate<GameObject>(Message);
                MessageOver.transform.SetParent(Main.parent, false);
                MessageOver.transform.Find("Text").transform.GetComponent<Text>().text = "等级未达到25级无法查看！";

                MessageOver.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
            }
        }
        else if (val == 3)
        {
            ClassicBtn.GetComponent<Image>().sprite = ClassicBtn.transform.Find("0").GetComponent<Image>().sprite;
            MasonryBtn.GetComponent<Image>().sprite = MasonryBtn.transform.Find("0").GetComponent<Image>().sprite;
            SportsBtn.GetComponent<Image>().sprite = SportsBtn.transform.Find("1").GetComponent<Image>().sprite;
            if (Root.data.MyUser.Level < 25)
            {
                GameObject Message = Resources.Load<GameObject>("other/Prompt");
                GameObject MessageOver = GameObject.Instantiate<GameObject>(Message);
                MessageOver.transform.SetParent(Main.parent, false);
                MessageOver.transform.Find("Text").transform.GetComponent<Text>().text = "等级未达到25级无法查看！";

                MessageOver.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
            }
        }
    }
    public void Yes_btn(int val)
    {
        GameObject Main1 = GameObject.Find("Prompt(Clone)");
        Destroy(Main1);
        GameObject obj = GameObject.Find("Root");
        if (obj != null)
        {
            Music music = obj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// 获取球员获取模式
    /// </summary>
    /// <returns></returns>
    public string GetMode(int RoleID)
    {
        if (RoleID == 8 || RoleID == 24 || RoleID == 6 || RoleID == 1 || RoleID == 14 || RoleID == 33 || RoleID == 29 || RoleID == 36 || RoleID == 35 || RoleID == 21)
        {
            return "签到";
        }
        else if (RoleID == 5 || RoleID == 12 || RoleID == 9 || RoleID == 10 || RoleID == 15 || RoleID == 25 || RoleID == 7 || RoleID == 19 || RoleID == 18 || RoleID == 23 || RoleID == 22 || RoleID == 30 || RoleID == 26 || RoleID == 32 || RoleID == 3 || RoleID == 20 || RoleID == 17 || RoleID == 16)
        {
            return "商城";
        }
        return "任务";
    }
}
