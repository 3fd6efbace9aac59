/*
 * Drives a pre-match role selection panel. On showing, it wires the buttons, starts a 30-second
 * countdown, asks the server for the user's roles and for the roles still usable, and registers
 * handlers for the replies. Clicking a card previews it: the panel sends a temporary pick and
 * fetches the role's details once. The Select button then confirms the previewed card and sends
 * the final pick. Server messages about teammates and opponents place markers on cards and fill
 * three teammate and three enemy head slots, kept ordered by role ID. State is shared through the
 * Data object given to Init, marker objects found by their clone names, and tempRoleId.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each role card is a child named PlayerN under Role_Main, with an Image child that hosts overlay
/// prefabs. Handlers recover N by removing the first six characters of the card name, so card names
/// must keep exactly that form.
/// </summary>
public class SelectRole : PanelBase
{
    //头像
    private Transform Tips;
    private Button Select, trumpet;   //队友已占选择，球员选择
    private Image PlayerImg; //立绘
    //队友头像
    private Image HeadImg1;
    private Image HeadImg2;
    private Image HeadImg3;
    //敌方队员
    private Image HeadEnemyImg1;
    private Image HeadEnemyImg2;
    private Image HeadEnemyImg3;


    /*角色详情 */
    private Transform Information;
    /*倒计时*/
    private Text TimeVal;
    /// <summary>
    /// Seconds left on the countdown. time_call decrements it once per timer tick starting from 30.
    /// </summary>
    public int Time_val = 30;
    /// <summary>
    /// Replaced in Init by the caller's Data object. It carries the user, the room and
    /// RoleInfoList, and EnterGame passes it on to GameLayout.
    /// </summary>
    private Data data = new Data();
    //几个匹配用的参数

    private Timer time_time;

    private Transform Main;
    private Transform Role_Main;

    /// <summary>
    /// Countdown values queued by the timer callback and drained one per frame by Update, so the
    /// Text component is only written from Unity's main thread.
    /// </summary>
    private List<int> Time_value = new List<int>();

    private int tempHeadId;
    private int tempEnemyHeadID;

    private List<int> role_value = new List<int>();
    private List<Sprite> NoLighttRoleCardImg = new List<Sprite>();//角色名片
    private List<Sprite> UserImgList = new List<Sprite>();        //角色imh图
    /// <summary>
    /// Role IDs in slot order, kept sorted ascending after every insert. Entry k feeds slot
    /// HeadImg(k+1), so HeadImg1 always shows the lowest ID.
    /// </summary>
    private List<int> Sprite_Team_ID = new List<int>();          //队友选择角色集合
    private List<int> Sprite_Enemy_ID = new List<int>();          //敌方选择角色集合
    /// <summary>
    /// Role this user last previewed, or -1 before any preview. It is sent as the previous pick
    /// with each CSRoom_TempSelectRole so the server can tell others which card to free.
    /// </summary>
    private int tempRoleId = -1;
    private int tempId1, tempId2, tempId3;
    private int tempEnemyId1, tempEnemyId2, tempEnemyId3;

    Button qianfengbtn, zhongfengbtn, houweibtn;
    Button ClassicPlayer;
    Transform layoutAll;
    /// <summary>
    /// Every card under LayoutAll/Makes/Content, in hierarchy order. The three lists below are
    /// subsets chosen by each card's position label.
    /// </summary>
    List<Transform> AllList = new List<Transform>();
    List<Transform> QianFengList = new List<Transform>();
    List<Transform> ZhongFengList = new List<Transform>();
    List<Transform> HouWeiList = new List<Transform>();
    /// <summary>
    /// Runs before OnShowing. args[0] must be a Data instance or the cast throws; skinPath and
    /// layer tell the panel base which skin to load and on which layer.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "SelectRole";
        layer = PanelLayer.Layer1;
        data = (Data)args[0];
    }

    public override void OnShowing()
    {
        base.OnShowing();

        Main = skin.transform;
        // All lookups below depend on the skin's hierarchy names. A renamed child makes Find
        // return null, and the GetComponent that follows then throws.
        Role_Main = Main.Find("Layout").Find("LayoutAll").Find("Makes").Find("Content");
        Select = Main.Find("Select").GetComponent<Button>();
        Select.onClick.AddListener(SelectBtnClick);
        TimeVal = Main.Find("Time").GetComponent<Text>();
        PlayerImg = Main.Find("PlayerImg").GetComponent<Image>();
        HeadImg1 = Main.Find("TeamMateRoles/HeadImg1").GetComponent<Image>();
        HeadImg2 = Main.Find("TeamMateRoles/HeadImg2").GetComponent<Image>();
        HeadImg3 = Main.Find("TeamMateRoles/HeadImg3").GetComponent<Image>();


        HeadEnemyImg1 = Main.Find("EnemyRoles/HeadImg1").GetComponent<Image>();
        HeadEnemyImg2 = Main.Find("EnemyRoles/HeadImg2").GetComponent<Image>();
        HeadEnemyImg3 = Main.Find("EnemyRoles/HeadImg3").GetComponent<Image>();

        Information = Main.Find("Information");
        qianfengbtn = Main.Find("qianfengbtn").GetComponent<Button>();
        qianfengbtn.onClick.AddListener(QianFengBtn_OnClick);
        zhongfengbtn = Main.Find("zhongfengbtn").GetComponent<Button>();
        zhongfengbtn.onClick.AddListener(ZhongFengBtn_OnClick);
        houweibtn = Main.Find("houweibtn").GetComponent<Button>();
        houweibtn.onClick.AddListener(HouWeiBtn_OnClick);

        ClassicPlayer = Main.Find("ClassicPlayer").GetComponent<Button>();
        ClassicPlayer.onClick.AddListener(ClassicPlayerAllPlayer);
        layoutAll = Main.Find("Layout/LayoutAll");
        // Tips is found globally rather than inside this panel's skin, and its Trumpet button is
        // shown while this panel is up.
        Tips = GameObject.Find("Tips").transform;
        trumpet = Tips.Find("Trumpet").GetComponent<Button>();
        trumpet.gameObject.SetActive(true);
        // Room chat is switched on and its old contents cleared for this selection session.
        Root.instance.SetRoomChat(true);
        Root.instance.ClearRoomChat();

        //发送请求数据

        //获取角色面板
        ProtocolBytes protocol = new ProtocolBytes();
        // Two requests go out. The role list is answered by InitInfo, and the list of roles still
        // usable is answered by SelectCanUseRoleBack.
        protocol.AddString("CSLogic_GetSelectRoleStart");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        ProtocolBytes protocol1 = new ProtocolBytes();
        protocol1.AddString("CSLogic_SelectCanUseRole");
        protocol1.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol1);

        //为按钮添加事件
        AddBtnToList();
        // Created disabled (due time and period both -1), then started so the first tick fires at
        // once and later ones every 1000 ms. A System.Threading.Timer callback runs on a
        // thread-pool thread, not Unity's main thread.
        time_time = new Timer(new TimerCallback(time_call), this, -1, -1);
        time_time.Change(0, 1000);
        // Card and head sprites must be loaded before any handler indexes UserImgList or
        // NoLighttRoleCardImg.
        AddUserImg();

        // Each registration here has a matching DelListener in OnClosing with the same message
        // name and method; adding one without the other leaves the dispatcher calling into a
        // closed panel.
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SelectRole", selectRole);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_TempSelectRole", TempSelectRole);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_OtherTeamSelectRole", selectEnemyRole);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_OtherTeamTempSelectRole", TempSelectEnemyRole);
        NetMgr.srvConn.msgDist.AddListener("SCRoom_EnterGame", EnterGame);
        NetMgr.srvConn.msgDist.AddListener("SCQuit", Quit);//消息分发，用于退出登录
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);//消息分发，获取角色选择界面数据
        NetMgr.srvConn.msgDist.AddListener("SCRoom_SelectRoleInfo", GetRoleInfo);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_SelectCanUseRole", SelectCanUseRoleBack);
        // Runs before InitInfo has filled AllList, so at this point it mainly sets the filter
        // buttons' interactable states.
        ClassicPlayerAllPlayer();
    }

    public override void OnClosing()
    {
        base.OnClosing();
        // Removes exactly the nine handlers OnShowing registered, by the same name and method
        // pair.
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SelectRole", selectRole);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_TempSelectRole", TempSelectRole);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_OtherTeamSelectRole", selectEnemyRole);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_OtherTeamTempSelectRole", TempSelectEnemyRole);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_EnterGame", EnterGame);
        NetMgr.srvConn.msgDist.DelListener("SCQuit", Quit);//消息分发，用于退出登录
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);//消息分发，获取角色选择界面数据
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SelectRoleInfo", GetRoleInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_SelectCanUseRole", SelectCanUseRoleBack);

    }

    /// <summary>
    ///消息分发----进入游戏
    /// </summary>
    public void EnterGame(ProtocolBase protoBase)
    {
        // Reads the reply in wire order: protocol name, user ID, then a result code. Only code 0
        // closes this panel and opens GameLayout with the same Data; any other code leaves the
        // panel as it is.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int curid = protocol.GetInt(start, ref start);

        int retCode = protocol.GetInt(start, ref start);
        if (retCode == 0)
        {

            Close();
            PanelMgr.instance.OpenPanel<GameLayout>("GameLayout", data);
        }
    }

    /// <summary>
    ///消息分发----角色详情
    /// </summary>
    public void GetRoleInfo(ProtocolBase protoBase)
    {
        // Every GetString or GetInt advances start, so fields must be read in the order the server
        // writes them. Skipping or reordering one shifts every later value.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int userId = protocol.GetInt(start, ref start);

        int roleId = protocol.GetInt(start, ref start);
        int roleNumber = protocol.GetInt(start, ref start);
        string roleName = protocol.GetString(start, ref start);
        string roleEpithet = protocol.GetString(start, ref start);
        string rolePosition = protocol.GetString(start, ref start);
        string roleStyle = protocol.GetString(start, ref start);
        string roleSex = protocol.GetString(start, ref start);
        int roleAttack = protocol.GetInt(start, ref start);
        int roleDefense = protocol.GetInt(start, ref start);
        int roleTwoPointBall = protocol.GetInt(start, ref start);
        int roleThreePointBall = protocol.GetInt(start, ref start);
        int roleHeight = protocol.GetInt(start, ref start);

        //解析技能数据
        int skillNum = protocol.GetInt(start, ref start);
        List<RoleSkill> skillList = new List<RoleSkill>();
        for (int i = 0; i < skillNum; i++)
        {
            RoleSkill roleSkill = new RoleSkill();
            roleSkill.SkillID = protocol.GetInt(start, ref start);
            roleSkill.SkillsName = protocol.GetString(start, ref start);
            roleSkill.SkillsType = protocol.GetString(start, ref start);
            roleSkill.SkillsIntroduce = protocol.GetString(start, ref start);
            skillList.Add(roleSkill);
        }
        string roleProfiles = protocol.GetString(start, ref start);
        string supplementaryInstructions = protocol.GetString(start, ref start);
        string acquisitionMode = protocol.GetString(start, ref start);
        // Nine trailing ints are read only to advance start; their values are not kept.
        for (int i = 0; i < 9; i++)
        {
            protocol.GetInt(start, ref start);
        }

        // Copies the details into the matching cached Role and sets isInfo to 1. Later clicks on
        // that card in selectOnClick then fill the panel from this cache instead of asking the
        // server again. Skills are appended to the role's existing SkillList.
        foreach (Role role in data.RoleInfoList)
        {
            if (role.roleId == roleId)
            {
                role.isInfo = 1;
                role.roleName = roleName;
                role.roleNumber = roleNumber;
                role.roleEpithet = roleEpithet;
                role.rolePosition = rolePosition;
                role.roleStyle = roleStyle;
                role.roleSex = roleSex;
                role.roleAttack = roleAttack;
                role.roleDefense = roleDefense;
                role.roleTwoPointBall = roleTwoPointBall;
                role.roleThreePointBall = roleThreePointBall;
                role.roleHeight = roleHeight;
                for (int i = 0; i < skillNum; i++)
                {
                    role.SkillList.Add(skillList[i]);
                }
                role.roleProfiles = roleProfiles;
                role.supplementaryInstructions = supplementaryInstructions;
                role.acquisitionMode = acquisitionMode;
            }
        }

        // The panel is filled straight from the parsed values, not from the cache, so it shows
        // even if roleId matched no cached Role.
        Information.gameObject.SetActive(true);
        Information.Find("Name").Find("Text").GetComponent<Text>().text = roleName;
        Main.Find("PlayerImg").gameObject.SetActive(true);
        // Card art is indexed by roleId - 1: role 1 uses entry 0 and role 36 uses entry 35,
        // matching the load order in AddUserImg.
        Main.Find("PlayerImg").GetComponent<Image>().sprite = NoLighttRoleCardImg[roleId - 1];
        Information.Find("ID").GetComponent<Text>().text = "编号：" + roleNumber;
        Information.Find("Type").GetComponent<Text>().text = "类型：" + roleStyle;
        Information.Find("Position").GetComponent<Text>().text = "位置：" + rolePosition;
        Information.Find("Epithet").GetComponent<Text>().text = "绰号：" + roleEpithet;
        Information.Find("jg").GetComponent<Slider>().value = roleAttack;
        Information.Find("jg").Find("Text").GetComponent<Text>().text = roleAttack.ToString();
        Information.Find("fs").GetComponent<Slider>().value = roleDefense;
        Information.Find("fs").Find("Text").GetComponent<Text>().text = roleDefense.ToString();
        Information.Find("lfq").GetComponent<Slider>().value = roleTwoPointBall;
        Information.Find("lfq").Find("Text").GetComponent<Text>().text = roleTwoPointBall.ToString();
        Information.Find("sfq").GetComponent<Slider>().value = roleThreePointBall;
        Information.Find("sfq").Find("Text").GetComponent<Text>().text = roleThreePointBall.ToString();
        Information.Find("sg").GetComponent<Slider>().value = roleHeight;
        Information.Find("sg").Find("Text").GetComponent<Text>().text = roleHeight.ToString();
        // Builds two strings: the skill names separated by two spaces, and name:introduction
        // pairs. With no skills, the label gets its no-skill suffix and SkillInfo is left blank.
        string skillName = "技能：";
        string skillInfo = string.Empty;
        if (skillList.Count > 0)
        {
            foreach (RoleSkill roleSkill in skillList)
            {
                skillName = skillName + roleSkill.SkillsName + "  ";
                skillInfo = skillInfo + roleSkill.SkillsName + ":";
                skillInfo = skillInfo + roleSkill.SkillsIntroduce + "  ";
            }
        }
        else
        {
            skillName += "无";
        }
        Information.Find("Skill").GetComponent<Text>().text = skillName;
        Information.Find("SkillInfo").GetComponent<Text>().text = skillInfo;
    }

    /// <summary>
    /// 初始化角色数据
    /// </summary>
    public void InitInfo(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int userId = protocol.GetInt(start, ref start);

        //解析角色数据
        int roleNum = protocol.GetInt(start, ref start);
        for (int i = 0; i < roleNum; i++)
        {
            int roleId = protocol.GetInt(start, ref start);
            int roleNumber = protocol.GetInt(start, ref start);
            int isActivate = protocol.GetInt(start, ref start);
            string rolePosition = protocol.GetString(start, ref start);
            string acquisitionMode = protocol.GetString(start, ref start);
            string supplementaryInstructions = protocol.GetString(start, ref start);
            int roleCategory = protocol.GetInt(start, ref start);
            string roleGetTime = protocol.GetString(start, ref start);
            string roleActivateTime = protocol.GetString(start, ref start);
            string roleEffectiveTime = protocol.GetString(start, ref start);
            int roleClassicCount = protocol.GetInt(start, ref start);
            int roleClassicWin = protocol.GetInt(start, ref start);
            int roleArenaCount = protocol.GetInt(start, ref start);
            int roleArenaWin = protocol.GetInt(start, ref start);
            int roleAiamondCount = protocol.GetInt(start, ref start);
            int roleAiamondWin = protocol.GetInt(start, ref start);

            // An empty cache takes every record as a new Role with isHave set to 1. Otherwise a
            // matching roleId refreshes only isHave and isActivate (flag counts the matches), and
            // an unmatched record is appended, so other cached fields of known roles keep their
            // earlier values.
            if (data.RoleInfoList.Count == 0)
            {
                Role role = new Role();
                role.roleId = roleId;
                role.roleNumber = roleNumber;
                role.isActivate = isActivate;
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
                int flag = 0;
                foreach (Role Role in data.RoleInfoList)
                {
                    if (Role.roleId == roleId)
                    {
                        Role.isHave = 1;

                        Role.isActivate = isActivate;
                        flag++;
                    }
                }
                if (flag == 0)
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
        // The three counts are written to Root.data rather than to this panel's data field.
        int userOwnClassicNumber = protocol.GetInt(start, ref start);
        int userOwnEliteNumber = protocol.GetInt(start, ref start);
        int userOwnGeniusNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.userOwnClassicNumber = userOwnClassicNumber;
        Root.data.MyUser.userOwnEliteNumber = userOwnEliteNumber;
        Root.data.MyUser.userOwnGeniusNumber = userOwnGeniusNumber;
        // ShowSelfRole needs the refreshed RoleInfoList. GetALLRoleList then builds the filter
        // lists from the card hierarchy.
        ShowSelfRole();
        GetALLRoleList();
    }

    /// <summary>
    /// 显示自己的角色
    /// </summary>
    public void ShowSelfRole()
    {
        // Two passes. First, each card from Player1 to Player35 gets an "own" overlay and a click
        // that only shows a not-obtained message. Then each role in RoleInfoList has that overlay
        // destroyed and gets either a selectOnClick handler (isActivate 1) or a gray overlay with
        // a not-activated message.
        GameObject PlayerOwm = Resources.Load<GameObject>("other/own");
        GameObject PlayerGray = Resources.Load<GameObject>("other/gray");
        //显示全部的自己产生的角色
        for (int i = 1; i <= 35; i++)
        {
            string roleName = string.Format("Player{0}", i);
            Transform fatherPanel = Role_Main.Find(roleName + "/Image");
            GameObject ChildPanel = Instantiate(PlayerOwm);
            ChildPanel.transform.SetParent(fatherPanel, false);
            bool IsHave = true;
            if (i > 35)
            {
                IsHave = false;
            }
            if (IsHave)
            {
                string strText = "暂未获得该名球员！";
                fatherPanel.parent.GetComponent<Button>().interactable = true;
                // RemoveAllListeners clears earlier handlers, including those from AddBtnToList,
                // so the card runs only the handler added next.
                fatherPanel.parent.GetComponent<Button>().onClick.RemoveAllListeners();
                fatherPanel.parent.GetComponent<Button>().onClick.AddListener(() => { ShowMessage(strText); });


            }
        }
        //刷新已经拥有的角色
        foreach (var x in data.RoleInfoList)
        {
            string roleName = string.Format("Player{0}", x.roleId);
            Transform fatherPanel = Role_Main.Find(roleName + "/Image");
            GameObject ChildPanel = null;
            // The overlay is looked up by its clone name under the card's Image; if none exists,
            // ChildPanel stays null.
            if (fatherPanel.Find("own(Clone)"))
            {
                ChildPanel = fatherPanel.Find("own(Clone)").gameObject;
            }
            if (x.isActivate == 1)
            {
                Destroy(ChildPanel);
                Button btn = fatherPanel.parent.GetComponent<Button>();
                if (btn != null)
                {
                    btn.interactable = true;
                }
                fatherPanel.parent.GetComponent<Button>().onClick.RemoveAllListeners();
                // btn is captured by the lambda, so the click passes this card's own button, and
                // selectOnClick parses the role number from its name.
                fatherPanel.parent.GetComponent<Button>().onClick.AddListener(() => { selectOnClick(btn); });
            }
            else
            {
                Destroy(ChildPanel);
                // The gray overlay doubles as a flag: SelectCanUseRoleBack checks for gray(Clone)
                // to keep this not-activated message.
                GameObject grayPlayerChild = Instantiate(PlayerGray);
                grayPlayerChild.transform.SetParent(fatherPanel, false);
                string strText = "该名球员尚未激活！";
                fatherPanel.parent.GetComponent<Button>().interactable = true;
                fatherPanel.parent.GetComponent<Button>().onClick.RemoveAllListeners();
                fatherPanel.parent.GetComponent<Button>().onClick.AddListener(() => { ShowMessage(strText); });
            }
        }
    }

    /// <summary>
    /// 提示框
    /// </summary>
   public void ShowMessage(string str)
    {
        // Each call adds a new prompt under Main. Its Yes button calls the one-argument Yes_btn,
        // which removes a prompt found by clone name and plays the click sound without closing the
        // panel.
        GameObject p_Obj = Resources.Load<GameObject>("other/Prompt");
        GameObject child = GameObject.Instantiate(p_Obj);
        child.transform.SetParent(Main, false);
        child.transform.Find("Text").transform.GetComponent<Text>().text = str;
        child.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(1); });
    }

    /// <summary>
    /// 逻辑
    /// </summary>
    public override void Update()
    {
        // Takes one queued countdown value per frame. If several ticks queued between frames, they
        // show on consecutive frames in order.
        if (Time_value.Count > 0)
        {
            TimeVal.text = Time_value[0].ToString();
            Time_value.RemoveAt(0);
        }



    }

    /// <summary>
    /// 冒泡排序
    /// </summary>
    public List<int> IntSolt(List<int> listInt)
    {
        // Sorts the list in place in ascending order with a bubble sort and returns it. A null
        // list, or one with 0 or 1 items, returns null and is left unchanged; callers here ignore
        // the return and rely on the in-place effect.
        if (null == listInt || listInt.Count <= 1)
        {
            return null;
        }
        for (int i = 0; i < listInt.Count - 1; ++i)
        {
            // 所有已确定的数放在数组的尾部listInt.Count - i - 1，这是不需要比较的
            bool isSorted = false;
            // Each pass moves the largest remaining value to the end, and a pass with no swap ends
            // the sort early. For [7,3,5], the first pass swaps twice to reach [3,5,7], and the
            // second pass swaps nothing and breaks.
            for (int j = 0; j < listInt.Count - i - 1; ++j)
            {
                if (listInt[j] > listInt[j + 1])
                {
                    int temp = listInt[j];
                    listInt[j] = listInt[j + 1];
                    listInt[j + 1] = temp;
                    isSorted = true;
                }
            }
            if (false == isSorted)
            {
                break;
            }
        }
        return listInt;
    }

    /// <summary>
    /// Confirms the card holding the "click" marker that selectOnClick places. Without a marker,
    /// nothing is sent. Either way, the click sound plays when Root exists.
    /// </summary>
    public void SelectBtnClick()
    {
        if (GameObject.Find("click(Clone)") != null)
        {
            //己方队友已将该球员选择
            if (GameObject.Find("otherSelect(Clone)") != null)
            {
                if (GameObject.Find("otherSelect(Clone)").name == GameObject.Find("click(Clone)").name)
                {
                    ShowMessage("该球员队友已选择，请选择其他球员。");
                    Select.interactable = true;
                }
                else//没有己方队友没有同一角色
                {
                    string roleName = string.Empty;
                    // click(Clone) sits under PlayerN/Image, so parent.parent is the PlayerN card
                    // whose name gives the role number.
                    Transform selectRoleParen = GameObject.Find("click(Clone)").transform.parent.parent;
                    roleName = selectRoleParen.name;
                    GameObject selectPlayer = Resources.Load<GameObject>("other/mySelect");
                    GameObject mySelectPlay = GameObject.Instantiate(selectPlayer);
                    mySelectPlay.transform.SetParent(selectRoleParen.transform, false);

                    GameObject gougou = Resources.Load<GameObject>("other/gougou");
                    GameObject mygougou = GameObject.Instantiate(gougou);
                    mygougou.transform.SetParent(mySelectPlay.transform, false);

                    //添加队友头像
                    int roleNum = 0;
                    // "Player12".Remove(0, 6) leaves "12", so roleNum is 12 and its head sprite is
                    // UserImgList[11].
                    string str1 = roleName.Remove(0, 6);
                    roleNum = int.Parse(str1);
                    // The role goes into the first inactive teammate slot. If all three slots are
                    // active, it is neither shown nor added to Sprite_Team_ID.
                    if (!HeadImg1.gameObject.activeSelf)
                    {
                        HeadImg1.gameObject.SetActive(true);
                        HeadImg1.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleNum - 1];
                        Sprite_Team_ID.Add(roleNum);
                    }
                    else if (!HeadImg2.gameObject.activeSelf)
                    {
                        HeadImg2.gameObject.SetActive(true);
                        HeadImg2.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleNum - 1];
                        Sprite_Team_ID.Add(roleNum);
                    }
                    else if (!HeadImg3.gameObject.activeSelf)
                    {
                        HeadImg3.gameObject.SetActive(true);
                        HeadImg3.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleNum - 1];
                        Sprite_Team_ID.Add(roleNum);
                    }
                    //对集群进行排序
                    IntSolt(Sprite_Team_ID);
                    // After sorting, the slots are rewritten from Sprite_Team_ID. With IDs 7 then
                    // 3 added, the list becomes [3, 7], so HeadImg1 shows role 3 and HeadImg2
                    // shows role 7.
                    for (int i = 1; i < Sprite_Team_ID.Count + 1; i++)
                    {
                        Image Temp_img = Main.Find("TeamMateRoles/HeadImg" + i.ToString() + "/Img").GetComponent<Image>();
                        Temp_img.sprite = UserImgList[Sprite_Team_ID[i - 1] - 1];
                    }
                    //把按钮上那个点击动画删除
                    Select.interactable = false;
                    Destroy(GameObject.Find("click(Clone)").gameObject);
                    //刷新角色界面
                    foreach (var x in data.RoleInfoList)
                    {
                        string roleName1 = string.Format("Player{0}", x.roleId);
                        Transform fatherPanel = Role_Main.Find(roleName1 + "/Image");
                        fatherPanel.parent.GetComponent<Button>().interactable = false;
                    }
                    //发送协议
                    ProtocolBytes protocol = new ProtocolBytes();
                    // The final pick carries the user ID and role number. The server answers
                    // through selectRole, where a role of -1 for this user means the pick was
                    // refused.
                    protocol.AddString("CSRoom_SelectRole");
                    protocol.AddInt(data.MyUser.ID);
                    protocol.AddInt(roleNum);
                    NetMgr.srvConn.Send(protocol);
                    //刷新变量
                    foreach (var x in data.matcRoom.UserInfoList)
                    {
                        if (x.ID == data.MyUser.ID)
                        {
                            x.RoleID = roleNum;
                        }
                    }

                }
            }
            else
            {   //记录名字
                string roleName = string.Empty;
                Transform selectRoleParen = GameObject.Find("click(Clone)").transform.parent.parent;
                roleName = selectRoleParen.name;
                GameObject selectPlayer = Resources.Load<GameObject>("other/mySelect");
                GameObject mySelectPlay = GameObject.Instantiate(selectPlayer);
                mySelectPlay.transform.SetParent(selectRoleParen.transform, false);

                GameObject gougou = Resources.Load<GameObject>("other/gougou");
                GameObject mygougou = GameObject.Instantiate(gougou);
                mygougou.transform.SetParent(mySelectPlay.transform, false);

                //把按钮上那个点击动画删除
                Select.interactable = false;
                Destroy(GameObject.Find("click(Clone)").gameObject);
                //刷新全部球员界面
                foreach (var x in data.RoleInfoList)
                {
                    string roleName1 = string.Format("Player{0}", x.roleId);
                    Transform fatherPanel = Role_Main.Find(roleName1 + "/Image");
                    fatherPanel.GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }
                //添加队友头像
                int roleNum = 0;
                string str1 = roleName.Remove(0, 6);
                roleNum = int.Parse(str1);
                if (!HeadImg1.gameObject.activeSelf)
                {
                    HeadImg1.gameObject.SetActive(true);
                    HeadImg1.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleNum - 1];
                    Sprite_Team_ID.Add(roleNum);
                }
                else if (!HeadImg2.gameObject.activeSelf)
                {
                    HeadImg2.gameObject.SetActive(true);
                    HeadImg2.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleNum - 1];
                    Sprite_Team_ID.Add(roleNum);
                }
                else if (!HeadImg3.gameObject.activeSelf)
                {
                    HeadImg3.gameObject.SetActive(true);
                    HeadImg3.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleNum - 1];
                    Sprite_Team_ID.Add(roleNum);
                }
                //对集群进行排序
                IntSolt(Sprite_Team_ID);
                for (int i = 1; i < Sprite_Team_ID.Count + 1; i++)
                {
                    Image Temp_img = Main.Find("TeamMateRoles/HeadImg" + i.ToString() + "/Img").GetComponent<Image>();
                    Temp_img.sprite = UserImgList[Sprite_Team_ID[i - 1] - 1];
                }


                //发送协议
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_SelectRole");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(roleNum);
                NetMgr.srvConn.Send(protocol);
                //刷新变量
                foreach (var x in data.matcRoom.UserInfoList)
                {
                    if (x.ID == data.MyUser.ID)
                    {
                        x.RoleID = roleNum;
                    }
                }
            }
        }
        else
        {
            // With no previewed card, nothing is sent and Select stays usable.
            Debug.LogError("请选择自己角色！");
            ShowMessage("该球员队友已选择，请选择其他球员。");
            Select.interactable = true; ;
        }
        // Root may be absent; the click sound is played only when it is found.
        GameObject root1 = GameObject.Find("Root");
        if (root1 != null)
        {
            Music sc = root1.GetComponent<Music>();
            sc.PlayEffectMusic(0);
        }
    }
    /// <summary>
    ///消息分发----选择队友
    /// </summary>
    public void selectRole(ProtocolBase protoBase)
    {
        // Message layout: name, receiver ID, the picking user's ID and the role, with -1 meaning
        // refused.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);       //协议名
        int cur = protocol.GetInt(start, ref start);            //自己
        int userid = protocol.GetInt(start, ref start);
        int roleId = protocol.GetInt(start, ref start);
        if (roleId == -1)
        {
            // A refusal for this user undoes SelectBtnClick's lock. Select and every owned card
            // become usable again, and a mySelect marker found by clone name is destroyed.
            if (userid == data.MyUser.ID)
            {
                Select.interactable = true;
                Debug.LogError("该角色已被选择！");
                ShowMessage("该球员队友已选择，请选择其他球员。");
                foreach (var x in data.RoleInfoList)
                {
                    string roleName = string.Format("Player{0}", x.roleId);
                    Transform fatherPanel = Role_Main.Find(roleName + "/Image");
                    fatherPanel.parent.GetComponent<Button>().interactable = true;
                    GameObject temp = GameObject.Find("mySelect(Clone)");
                    if (temp != null)
                    {
                        Destroy(temp);
                    }
                }
            }

        }
        else
        {
            // A teammate's pick places an otherSelect marker with a check overlay on that card,
            // disables the card and fills the next teammate slot. This user's own accepted pick is
            // not handled here, because SelectBtnClick already filled its slot.
            if (userid != data.MyUser.ID)   //不是自己
            {
                //创建对象在选择的角色上面
                string roleName = string.Format("Player{0}", roleId);
                Transform fatherPanel = Role_Main.Find(roleName + "/Image");
                GameObject selectPlayer = Resources.Load<GameObject>("other/otherSelect");
                GameObject othergougou = GameObject.Instantiate(selectPlayer);
                othergougou.transform.SetParent(fatherPanel, false);
                GameObject gougou = Resources.Load<GameObject>("other/gougou");
                GameObject myothergougou = GameObject.Instantiate(gougou);
                myothergougou.transform.SetParent(othergougou.transform, false);
                fatherPanel.parent.GetComponent<Button>().interactable = false;


                if (!HeadImg1.gameObject.activeSelf)
                {
                    HeadImg1.gameObject.SetActive(true);
                    HeadImg1.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleId - 1];
                    Sprite_Team_ID.Add(roleId);
                }
                else if (!HeadImg2.gameObject.activeSelf)
                {
                    HeadImg2.gameObject.SetActive(true);
                    HeadImg2.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleId - 1];
                    Sprite_Team_ID.Add(roleId);
                }
                else if (!HeadImg3.gameObject.activeSelf)
                {
                    HeadImg3.gameObject.SetActive(true);
                    HeadImg3.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleId - 1];
                    Sprite_Team_ID.Add(roleId);
                }
                //对集群进行排序
                IntSolt(Sprite_Team_ID);
                for (int i = 1; i < Sprite_Team_ID.Count + 1; i++)
                {
                    Image Temp_img = Main.Find("TeamMateRoles/HeadImg" + i.ToString() + "/Img").GetComponent<Image>();
                    Temp_img.sprite = UserImgList[Sprite_Team_ID[i - 1] - 1];
                }
            }
        }

    }

    /// <summary>
    ///消息分发----敌方队员选择队员
    /// </summary>
    public void selectEnemyRole(ProtocolBase protoBase)
    {
        // Same layout as selectRole, but there is no -1 check, so roleId must be 1 to 36 to index
        // UserImgList.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);       //协议名
        int cur = protocol.GetInt(start, ref start);            //自己
        int userid = protocol.GetInt(start, ref start);
        int roleId = protocol.GetInt(start, ref start);
        // Fills the first free enemy slot and re-sorts Sprite_Enemy_ID. A fourth pick is neither
        // shown nor stored.
        if (!HeadEnemyImg1.gameObject.activeSelf)
        {
            HeadEnemyImg1.gameObject.SetActive(true);
            HeadEnemyImg1.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleId - 1];
            Sprite_Enemy_ID.Add(roleId);
        }
        else if (!HeadEnemyImg2.gameObject.activeSelf)
        {
            HeadEnemyImg2.gameObject.SetActive(true);
            HeadEnemyImg2.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleId - 1];
            Sprite_Enemy_ID.Add(roleId);
        }
        else if (!HeadEnemyImg3.gameObject.activeSelf)
        {
            HeadEnemyImg3.gameObject.SetActive(true);
            HeadEnemyImg3.transform.Find("Img").GetComponent<Image>().sprite = UserImgList[roleId - 1];
            Sprite_Enemy_ID.Add(roleId);
        }
        //对集群进行排序
        IntSolt(Sprite_Enemy_ID);
        for (int i = 1; i < Sprite_Enemy_ID.Count + 1; i++)
        {
            Image Temp_img = Main.Find("EnemyRoles/HeadImg" + i.ToString() + "/Img").GetComponent<Image>();
            Temp_img.sprite = UserImgList[Sprite_Enemy_ID[i - 1] - 1];
        }
    }

    /// <summary>
    ///消息分发----临时选择队员
    /// </summary>
    public void TempSelectRole(ProtocolBase protoBase)
    {
        // Handles previews. role_id is the newly previewed card, and temp_id is the same user's
        // previous one, or -1 on a first preview.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);       //协议名
        int cur = protocol.GetInt(start, ref start);            //自己
        int user_id = protocol.GetInt(start, ref start);
        int role_id = protocol.GetInt(start, ref start);
        int temp_id = protocol.GetInt(start, ref start);
        if (role_id == -1)
        {
            // A -1 role for this user turns Select off and re-enables all owned cards, removing
            // one mySelect marker if found.
            if (user_id == data.MyUser.ID)
            {
                Select.interactable = false;
                Debug.LogError("该角色已被选择！");
                foreach (var x in data.RoleInfoList)
                {
                    string roleName = string.Format("Player{0}", x.roleId);
                    Transform fatherPanel = Role_Main.Find(roleName + "/Image");
                    fatherPanel.parent.GetComponent<Button>().interactable = true;
                    GameObject temp = GameObject.Find("mySelect(Clone)");
                    if (temp != null)
                    {
                        Destroy(temp);
                    }
                }
            }

        }
        else
        {
            /*如果tempid不为空，证明之前有 “点击” 的产物*/
            if (temp_id != -1)
            {
                // The previous card is freed for every sender, including this user: it becomes
                // clickable again, and its otherSelect marker, if present, is destroyed.
                string temp_roleName = string.Format("Player{0}", temp_id);
                Transform temp_fatherPanel = Role_Main.Find(temp_roleName + "/Image");     //之前产生点击的路径
                temp_fatherPanel.transform.parent.GetComponent<Button>().interactable = true;   //当前该球员 可选
                Transform temp_child = temp_fatherPanel.transform.Find("otherSelect(Clone)");
                if (temp_child != null)
                {
                    Destroy(temp_child.gameObject);
                }
            }
            // Only other users' previews mark and lock a card. This user's own preview shows the
            // click marker placed by selectOnClick instead.
            if (user_id != data.MyUser.ID)   //不是自己
            {
                //创建对象在选择的角色上面
                string roleName = string.Format("Player{0}", role_id);
                Transform fatherPanel = Role_Main.Find(roleName + "/Image");    //当前产生点击的路径

                //产生点击
                GameObject click = Resources.Load<GameObject>("other/otherSelect");
                GameObject otherSlecet = GameObject.Instantiate(click);
                otherSlecet.transform.SetParent(fatherPanel, false);
                fatherPanel.parent.GetComponent<Button>().interactable = false;   //当前该球员 不可选
            }
        }
    }


    /// <summary>
    ///消息分发----临时选择敌方队员
    /// </summary>
    public void TempSelectEnemyRole(ProtocolBase protoBase)
    {
        // Reads the enemy preview message and keeps nothing; opponent previews do not change this
        // panel.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);       //协议名
        int cur = protocol.GetInt(start, ref start);            //自己
        int user_id = protocol.GetInt(start, ref start);
        int role_id = protocol.GetInt(start, ref start);
        int temp_id = protocol.GetInt(start, ref start);

    }

    //为按钮添加事件
    public void AddBtnToList()
    {
        // Covers Player1 to Player36 in rows of eight: 1-8 under Line1, 9-16 Line2, 17-24 Line3,
        // 25-32 Line4, 33-36 Line5. Player19, for example, is looked up under Line3. Missing cards
        // or buttons are skipped.
        for (int i = 1; i < 37; i++)
        {
            string level_name = "Player" + i.ToString();
            if (i <= 8)
            {
                Transform but = Main.Find("Layout/LayouMain/Makes/Content/Line1/" + level_name);
                if (but != null)
                {
                    Button one_but = but.GetComponent<Button>();
                    if (one_but != null)
                    {
                        // one_but is declared inside the loop body, so each lambda captures its
                        // own button rather than the last one assigned.
                        one_but.onClick.AddListener(() => { selectOnClick(one_but); });
                    }
                }
            }
            else if (i <= 16)
            {
                Transform but = Main.Find("Layout/LayouMain/Makes/Content/Line2/" + level_name);
                if (but != null)
                {
                    Button one_but = but.GetComponent<Button>();
                    if (one_but != null)
                    {
                        one_but.onClick.AddListener(() => { selectOnClick(one_but); });
                    }
                }
            }
            else if (i <= 24)
            {
                Transform but = Main.Find("Layout/LayouMain/Makes/Content/Line3/" + level_name);
                if (but != null)
                {
                    Button one_but = but.GetComponent<Button>();
                    if (one_but != null)
                    {
                        one_but.onClick.AddListener(() => { selectOnClick(one_but); });
                    }
                }
            }
            else if (i <= 32)
            {
                Transform but = Main.Find("Layout/LayouMain/Makes/Content/Line4/" + level_name);
                if (but != null)
                {
                    Button one_but = but.GetComponent<Button>();
                    if (one_but != null)
                    {
                        one_but.onClick.AddListener(() => { selectOnClick(one_but); });
                    }
                }
            }
            else if (i <= 36)
            {
                Transform but = Main.Find("Layout/LayouMain/Makes/Content/Line5/" + level_name);
                if (but != null)
                {
                    Button one_but = but.GetComponent<Button>();
                    if (one_but != null)
                    {
                        one_but.onClick.AddListener(() => { selectOnClick(one_but); });
                    }
                }

            }
        }

    }

    /// <summary>
    ///预选角色
    /// </summary>
    public void selectOnClick(Button btn)
    {
        // Previews a card: parses the role from the button name, shows its details, moves the
        // click marker and tells the server. "Player5" yields role 5.
        int roleNum = 0;
        string str = btn.name;
        string str1 = str.Remove(0, 6);
        roleNum = int.Parse(str1);
        foreach (var x in data.RoleInfoList)
        {
            if (x.roleId == roleNum)
            {
                // Uncached details are requested with CSRoom_SelectRoleInfo, and GetRoleInfo fills
                // the panel when the reply arrives. A role missing from RoleInfoList gets no
                // details at all, but the marker and message below still go out.
                if (x.isInfo == 0)       //角色信息没查询过
                {
                    //发送协议
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSRoom_SelectRoleInfo");
                    protocol.AddInt(data.MyUser.ID);
                    protocol.AddInt(x.roleId);
                    NetMgr.srvConn.Send(protocol);
                }
                else
                {
                    // Cached path: fills the same fields GetRoleInfo fills, from the Role object.
                    Information.gameObject.SetActive(true);
                    Information.Find("Name").Find("Text").GetComponent<Text>().text = x.roleName;
                    PlayerImg.gameObject.SetActive(true);

                    PlayerImg.sprite = NoLighttRoleCardImg[x.roleId - 1];
                    Information.Find("Type").GetComponent<Text>().text = x.roleStyle;
                    Information.Find("ID").GetComponent<Text>().text = "编号：" + x.roleNumber;
               
                    Information.Find("Type").GetComponent<Text>().text = "类型：" + x.roleStyle;
                    Information.Find("Position").GetComponent<Text>().text = "位置：" + x.rolePosition;
                    Information.Find("Epithet").GetComponent<Text>().text = "绰号：" + x.roleEpithet;
                    Information.Find("jg").GetComponent<Slider>().value = x.roleAttack;
                    Information.Find("jg").Find("Text").GetComponent<Text>().text = x.roleAttack.ToString();
                    Information.Find("fs").GetComponent<Slider>().value = x.roleDefense;
                    Information.Find("fs").Find("Text").GetComponent<Text>().text = x.roleDefense.ToString();
                    Information.Find("lfq").GetComponent<Slider>().value = x.roleTwoPointBall;
                    Information.Find("lfq").Find("Text").GetComponent<Text>().text = x.roleTwoPointBall.ToString();
                    Information.Find("sfq").GetComponent<Slider>().value = x.roleThreePointBall;
                    Information.Find("sfq").Find("Text").GetComponent<Text>().text = x.roleThreePointBall.ToString();
                    Information.Find("sg").GetComponent<Slider>().value = x.roleHeight;
                    Information.Find("sg").Find("Text").GetComponent<Text>().text = x.roleHeight.ToString();
                    string skillName = "技能：";
                    string skillInfo = string.Empty;
                    if (x.SkillList.Count > 0)
                    {
                        foreach (RoleSkill roleSkill in x.SkillList)
                        {
                            skillName = skillName + roleSkill.SkillsName + "  ";
                            skillInfo = skillInfo + roleSkill.SkillsName + ":";
                            skillInfo = skillInfo + roleSkill.SkillsIntroduce + "  ";
                        }
                    }
                    else
                    {
                        skillName += "无";
                    }
                    Information.Find("Skill").GetComponent<Text>().text = skillName;
                    Information.Find("SkillInfo").GetComponent<Text>().text = skillInfo;

                }
                break;
            }
        }


        //找到之前创建的那个东西，并删除
        if (GameObject.Find("click(Clone)") != null)
        {
            Destroy(GameObject.Find("click(Clone)").gameObject);
            //再创建
            string roleName = string.Format("Player{0}", roleNum);
            Transform fatherPanel = Role_Main.Find(roleName + "/Image");
            GameObject click = Resources.Load<GameObject>("other/click");
            GameObject clickPlay = GameObject.Instantiate(click);
            clickPlay.transform.SetParent(fatherPanel, false);
            //发送协议
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSRoom_TempSelectRole");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(roleNum);
            // tempRoleId still holds the previous preview here (-1 the first time) and is
            // overwritten only after sending, so old and new go out together. Clicking 5 then 9
            // sends (5, -1) and then (9, 5).
            protocol.AddInt(tempRoleId);
            NetMgr.srvConn.Send(protocol);
            tempRoleId = roleNum;//刷新变量
        }
        else
        {
            //给名字为btn的按钮赋点击动画
            string roleName = string.Format("Player{0}", roleNum);
            Transform fatherPanel = Role_Main.Find(roleName + "/Image");
            GameObject click = Resources.Load<GameObject>("other/click");
            GameObject clickPlay = GameObject.Instantiate(click);
            clickPlay.transform.SetParent(fatherPanel, false);
            //发送协议
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSRoom_TempSelectRole");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(roleNum);
            protocol.AddInt(tempRoleId);
            NetMgr.srvConn.Send(protocol);
            tempRoleId = roleNum;//刷新变量
        }
        GameObject root1 = GameObject.Find("Root");
        if (root1 != null)
        {
            Music sc = root1.GetComponent<Music>();
            sc.PlayEffectMusic(0);
        }


    }



    /// <summary>
    /// 倒计时
    /// </summary>
    public void time_call(object obj)
    {
        // Queues the current value, then decrements it. At 0 the timer is stopped, but 0 is still
        // queued, so 31 ticks show 30 down to 0.
        if (Time_val == 0)
        {
            time_time.Change(-1, -1);
        }
        Time_value.Add(Time_val);
        Time_val = Time_val - 1;
    }

    /// <summary>
    ///消息分发----退出登录
    /// </summary>
    public void Quit(ProtocolBase protoBase)
    {
        // Another login for this account: opens the login panel, closes other panels through
        // MainCanvas, and shows a prompt whose Yes runs the no-argument Yes_btn.
        PanelMgr.instance.OpenPanel<Login_Main>("");
        MainCanvas mainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (mainCanvas != null)
        {
            mainCanvas.Close_other();
        }
        GameObject p_Obj = Resources.Load<GameObject>("other/Prompt");
        GameObject child = GameObject.Instantiate(p_Obj);
        child.transform.SetParent(Main, false);
        child.transform.Find("Text").transform.GetComponent<Text>().text = "帐号已在其它地方登录！";
        child.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(); });
    }
    /// <summary>
    /// Removes the prompt, opens MainCanvas, closes this panel and drops the SCQuit listener
    /// itself.
    /// </summary>
    public void Yes_btn()
    {
        GameObject target = GameObject.Find("Prompt(Clone)");
        Destroy(target);
        PanelMgr.instance.OpenPanel<MainCanvas>("");
        Close();
        NetMgr.srvConn.msgDist.DelListener("SCQuit", Quit);
        GameObject root1 = GameObject.Find("Root");
        if (root1 != null)
        {
            Music sc = root1.GetComponent<Music>();
            sc.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// The int only selects this overload for ordinary prompts; its value is never read, and the
    /// panel stays open.
    /// </summary>
    public void Yes_btn(int number)
    {
        GameObject target = GameObject.Find("Prompt(Clone)");
        Destroy(target);
        GameObject root1 = GameObject.Find("Root");
        if (root1 != null)
        {
            Music sc = root1.GetComponent<Music>();
            sc.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Loads 36 card sprites and 36 head sprites from Resources. Entry i-1 of each list holds the
    /// sprite named i, which is why handlers index with roleId - 1. A missing resource adds null in
    /// its place.
    /// </summary>
    public void AddUserImg()
    {
        for (int i = 1; i < 37; i++)
        {
            string path = string.Format("Player/NoLight/{0}", i);
            Sprite temp = Resources.Load<Sprite>(path);
            NoLighttRoleCardImg.Add(temp);
        }
        for (int i = 1; i < 37; i++)
        {
            string path = string.Format("Player/UserPng/{0}", i);
            Sprite temp1 = Resources.Load<Sprite>(path);
            UserImgList.Add(temp1);
        }
    }

    /// <summary>
    ///关闭事件
    /// </summary>

    public void OnCloseClick()
    {
        Close();
    }

    /// <summary>
    /// Receives the IDs of roles still usable today. Every role in data.RoleInfoList that is absent
    /// from this list gets an "own" overlay with its text hidden. Only roles already cached are
    /// affected, so the result depends on InitInfo having filled the cache.
    /// </summary>
    public void SelectCanUseRoleBack(ProtocolBase protoBase)
    {
        List<int> roleIDList = new List<int>();
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int userId = protocol.GetInt(start, ref start);
        int roleNum = protocol.GetInt(start, ref start);
        for (int i = 0; i < roleNum; i++)
        {
            int roleId = protocol.GetInt(start, ref start);
            roleIDList.Add(roleId);
        }
        foreach (var Role in data.RoleInfoList)
        {
            bool flag = false;
            foreach (var roleId in roleIDList)
            {
                if (Role.roleId == roleId)
                {
                    flag = true;
                }
            }
            if (!flag)
            {
                string roleName = string.Format("Player{0}", Role.roleId);
                Transform fatherPanel = Role_Main.Find(roleName + "/Image");

                /*创建一个今日已经用过的角色成为的xxx按钮*/
                GameObject ChildPanelText = Resources.Load<GameObject>("other/own");
                GameObject ChildPanelText_ = Instantiate(ChildPanelText);
                ChildPanelText_.transform.Find("Text").gameObject.SetActive(false);
                ChildPanelText_.transform.SetParent(fatherPanel, false);

                // A gray overlay means ShowSelfRole marked the role as not activated, and that
                // handler is kept. Otherwise the click is replaced with the daily-limit message.
                Transform tempChildMain = fatherPanel.Find("gray(Clone)");
                bool isCreat = true;
                if (tempChildMain != null)
                {
                    isCreat = false;
                }
                if (isCreat)
                {
                    fatherPanel.parent.GetComponent<Button>().onClick.RemoveAllListeners();
                    string strText = "该名球员今日使用次数已达上限";
                    fatherPanel.parent.GetComponent<Button>().onClick.AddListener(() => { ShowMessage(strText); });
                }
            }
        }
        
    }

    /// <summary>
    /// Collects the Content children into AllList and sorts them into three lists by the text of
    /// each card's position child. Any other text leaves the card only in AllList. Each call
    /// appends to the lists without clearing them.
    /// </summary>
    public void GetALLRoleList()
    {
        Transform Login_Image = Main.Find("Layout/LayoutAll/Makes/Content");
        foreach (Transform p1 in Login_Image)
        {
            AllList.Add(p1);
        }
        
        for (int i = 0; i < AllList.Count; i++)
        {
            switch (AllList[i].Find("position").GetComponent<Text>().text)
            {
                case "前锋":
                    QianFengList.Add(AllList[i]);
                    break;
                case "中锋":
                    ZhongFengList.Add(AllList[i]);
                    break;
                case "后卫":
                    HouWeiList.Add(AllList[i]);
                    break;
                default:
                    break;
            }
        }
    }

    public void QianFengBtn_OnClick()
    {
        // Builds the lists on first use if InitInfo has not built them yet.
        if(QianFengList.Count == 0)
        {
            GetALLRoleList();
        }
        layoutAll.gameObject.SetActive(true);
        qianfengbtn.interactable = false;
        zhongfengbtn.interactable = true;
        houweibtn.interactable = true;
        ClassicPlayer.interactable = true;
        // Shows only this list's cards and hides the other two. The clicked filter button is
        // disabled to mark it as the current one.
        for (int i = 0; i < QianFengList.Count; i++)
        {
            QianFengList[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < HouWeiList.Count; i++)
        {
            HouWeiList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < ZhongFengList.Count; i++)
        {
            ZhongFengList[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern as QianFengBtn_OnClick, showing only ZhongFengList.
    /// </summary>
    public void ZhongFengBtn_OnClick()
    {
        if (ZhongFengList.Count == 0)
        {
            GetALLRoleList();
        }
        layoutAll.gameObject.SetActive(true);
        qianfengbtn.interactable = true;
        zhongfengbtn.interactable = false;
        houweibtn.interactable = true;
        ClassicPlayer.interactable = true;
        for (int i = 0; i < QianFengList.Count; i++)
        {
            QianFengList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < HouWeiList.Count; i++)
        {
            HouWeiList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < ZhongFengList.Count; i++)
        {
            ZhongFengList[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Same pattern, showing only HouWeiList.
    /// </summary>
    public void HouWeiBtn_OnClick()
    {
        if (HouWeiList.Count == 0)
        {
            GetALLRoleList();
        }
        layoutAll.gameObject.SetActive(true);
        qianfengbtn.interactable = true;
        zhongfengbtn.interactable = true;
        houweibtn.interactable = false;
        ClassicPlayer.interactable = true;
        for (int i = 0; i < QianFengList.Count; i++)
        {
            QianFengList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < HouWeiList.Count; i++)
        {
            HouWeiList[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < ZhongFengList.Count; i++)
        {
            ZhongFengList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows every card in AllList and marks ClassicPlayer as the current filter. With AllList
    /// empty, only the button states change.
    /// </summary>
    public void ClassicPlayerAllPlayer()
    {
        layoutAll.gameObject.SetActive(true);
        qianfengbtn.interactable = true;
        zhongfengbtn.interactable = true;
        houweibtn.interactable = true;
        ClassicPlayer.interactable = false;
        for (int i = 0; i < AllList.Count; i++)
        {
            AllList[i].gameObject.SetActive(true);
        }
    }







}
