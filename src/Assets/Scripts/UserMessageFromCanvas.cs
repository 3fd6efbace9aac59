/*
 * Drives a profile panel with two tabs. The user tab shows name, level, arena score, VIP level,
 * owned-role counts, per-mode match counts and win percentages; the role tab shows one role's name
 * and per-mode stats. OnShowing finds every widget under the skin, wires the buttons and builds
 * two 36-button head grids that start grey and disabled, then sends a request whose reply goes to
 * InitInfo. InitInfo parses the reply, merges the roles into data.RoleInfoList, fills the texts
 * and calls ShowSelfRole to un-grey owned roles. Picking a user head saves it as the avatar;
 * picking a role head shows that role's stats.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Init must run before OnShowing, because OnShowing reads data, which Init takes from its
/// arguments; the reply listener that OnShowing registers is removed again in OnClosing.
/// </summary>
public class UserMessageFromCanvas : PanelBase
{
    //当前用户昵称
    private Text t_userNickname;
    //当前用户等级
    private Text t_userLv;
    //玩家Vip等级
    private Text t_userVip;

    //贵族角色数量
    private Text t_ClassicRoleNumber;
    //精英角色数量
    private Text t_EliteRoleNumber;
    //天才角色数量
    private Text t_GeniusRoleNumber;


    //个人信息
    private Text t_ClassicNumber;
    /// <summary>
    /// Together with t_ClassicNumber, these show the user's match count per mode; InitInfo fills
    /// them from Root.data.MyUser.
    /// </summary>
    private Text t_ArenaNumber;
    private Text t_MasonryNumber;
    /// <summary>
    /// The three Win texts hold a percentage, not a count: wins divided by matches, formatted with
    /// "0.0%", or "0.0%" when no match was played.
    /// </summary>
    private Text t_ClassicNumberWin;
    private Text t_ArenaNumberWin;
    private Text t_MasonryNumberWin;


    /// <summary>
    /// The same six fields for the role tab, filled either by SelectRoleOnClick from
    /// data.RoleInfoList or by InitInfo straight from the server reply.
    /// </summary>
    private Text t_RoleClassicNumber;
    private Text t_RoleArenaNumber;
    private Text t_RoleMasonryNumber;
    private Text t_RoleClassicNumberWin;
    private Text t_RoleArenaNumberWin;
    private Text t_RoleMasonryNumberWin;


    //文本
    private Text ArenaSores;
    /// <summary>
    /// Escape rate is Flee over Total from Root.data.MyUser; the role name text also tells
    /// ShowRoleInfo whether any role has been shown yet, since it stays empty until then.
    /// </summary>
    private Text t_EscapeRate;
    private Text t_RoleName;

    //更换界面按钮
    private Button UserInfoBtn;
    /// <summary>
    /// These switch tabs; the button of the tab on show is made non-interactable so it cannot be
    /// clicked again.
    /// </summary>
    private Button RoleInfoBtn;

    //关闭界面按钮
    private Button exit;
    /// <summary>
    /// Both the close button and the mask button call OnCloseClick.
    /// </summary>
    private Button mask;

    /// <summary>
    /// Only one head image and one change button are active at a time, matching the tab on show.
    /// </summary>
    private Image HeadImage;
    private Button ChangeUserImgBtn;
    private Image RoleHeadImage;
    private Button ChangeRoleImgBtn;

    /// <summary>
    /// Grids of 36 head buttons each, hidden until a change button is clicked and hidden again
    /// after a pick or a tab switch.
    /// </summary>
    private Transform UserHeadList;
    private Transform RoleHeadList;

    //界面的主要信息
    private Transform Main;
    /// <summary>
    /// Tab containers whose active state ShowUserInfo and ShowRoleInfo flip.
    /// </summary>
    private Transform UserInfo;
    private Transform RoleInfo;
    //头像图片的存储
    private List<Sprite> UserImgList = new List<Sprite>();

    /// <summary>
    /// Replaced in Init by the first argument, so the instance created here only serves until then.
    /// </summary>
    private Data data = new Data();

    
    //在启动数据时被调用,传入的参数可以在Canvas中解析
    public override void Init(params object[] args)
    {
        base.Init(args);
        // The prefab name the panel loads as its skin, and the layer it is placed on.
        skinPath = "UserMessageFromCanvas";  //设置 所加载预制的名称
        layer = PanelLayer.Layer1;     //设置 所在的层级

        // args[0] must be a Data instance; a missing argument or another type throws here, before
        // the panel is shown.
        data = (Data)args[0];
    }


    //当 所创建的预制实例化时执行
    public override void OnShowing()
    {
        base.OnShowing();

        // All lookups below are paths relative to the prefab root; if a child is renamed, Find
        // returns null and the GetComponent call on it throws.
        Main = skin.transform;

        exit = Main.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick);
        mask = Main.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);

        // Name, level and arena score are shown at once from data; the rest of the user tab waits
        // for InitInfo.
        t_userNickname = Main.Find("UserInfo/ID_zhi").GetComponent<Text>();
        t_userNickname.text = data.MyUser.userName;
        t_userLv = Main.Find("UserInfo/Level_zhi").GetComponent<Text>();
        t_userLv.text = (data.MyUser.Level).ToString();
        ArenaSores = Main.Find("UserInfo/ArenaScores_zhi").GetComponent<Text>();
        ArenaSores.text = data.MyUser.ArenaScore.ToString();

        // The VIP text is only looked up here; InitInfo fills it from Root.data.
        t_userVip= Main.Find("UserInfo/Vip_zhi").GetComponent<Text>();

        t_ClassicRoleNumber = Main.Find("UserInfo/ClassicPlayer_zhi").GetComponent<Text>();
        t_EliteRoleNumber = Main.Find("UserInfo/ElitePlayer_zhi").GetComponent<Text>();
        t_GeniusRoleNumber = Main.Find("UserInfo/GeniusPlayer_zhi").GetComponent<Text>();

        t_ClassicNumber = Main.Find("UserInfo/Classic_zhi").GetComponent<Text>();
        t_ArenaNumber = Main.Find("UserInfo/Arena_zhi").GetComponent<Text>();
        t_MasonryNumber = Main.Find("UserInfo/Masonry_zhi").GetComponent<Text>();
        t_ClassicNumberWin = Main.Find("UserInfo/ClassicWinningPercentage_zhi").GetComponent<Text>();
        t_ArenaNumberWin = Main.Find("UserInfo/ArenaWinningPercentage_zhi").GetComponent<Text>();
        t_MasonryNumberWin = Main.Find("UserInfo/MasonryWinningPercentage_zhi").GetComponent<Text>();

        t_RoleClassicNumber = Main.Find("RoleInfo/RoleClassic_zhi").GetComponent<Text>();
        t_RoleArenaNumber = Main.Find("RoleInfo/RoleArena_zhi").GetComponent<Text>();
        t_RoleMasonryNumber = Main.Find("RoleInfo/RoleMasonry_zhi").GetComponent<Text>();
        t_RoleClassicNumberWin = Main.Find("RoleInfo/RoleClassicWinningPercentage_zhi").GetComponent<Text>();
        t_RoleArenaNumberWin = Main.Find("RoleInfo/RoleArenaWinningPercentage_zhi").GetComponent<Text>();
        t_RoleMasonryNumberWin = Main.Find("RoleInfo/RoleMasonryWinningPercentage_zhi").GetComponent<Text>();

        t_EscapeRate = Main.Find("UserInfo/EscapeRate_zhi").GetComponent<Text>();
        t_RoleName = Main.Find("RoleInfo/RoleName_zhi").GetComponent<Text>();

        // Tab buttons and containers must be found before ShowUserInfo runs at the end of this
        // method, since it uses them.
        UserInfoBtn = Main.Find("UserInfoBtn").GetComponent<Button>();
        UserInfoBtn.onClick.AddListener(ShowUserInfo);
        RoleInfoBtn = Main.Find("RoleInfoBtn").GetComponent<Button>();
        RoleInfoBtn.onClick.AddListener(ShowRoleInfo);

        UserInfo = Main.Find("UserInfo");
        RoleInfo = Main.Find("RoleInfo");

        ChangeUserImgBtn = Main.Find("ChangeHeadBtn").GetComponent<Button>();
        ChangeUserImgBtn.onClick.AddListener(ShowAllUserImg);
        ChangeRoleImgBtn = Main.Find("ChangeRoleBtn").GetComponent<Button>();
        ChangeRoleImgBtn.onClick.AddListener(ShowAllRoleImg);

        HeadImage = Main.Find("HeadImage").GetComponent<Image>();
        RoleHeadImage = Main.Find("RoleHeadImage").GetComponent<Image>();

        // The grids must exist before AddBtnToList and AddBtnToListRole run, and those must finish
        // before a reply reaches InitInfo, because ShowSelfRole hides the gray overlays they
        // create.
        UserHeadList = Main.Find("UserImg");
        RoleHeadList = Main.Find("RoleImg");

        // AddBtnToList also loads the sprites into UserImgList and sets HeadImage;
        // SelectRoleOnClick later reuses that list for role heads.
        AddBtnToList();
        AddBtnToListRole();

        //展示个人界面
        ProtocolBytes protocol = new ProtocolBytes();
        // The request carries the message name and the user ID; the reply arrives as
        // SCLogic_GetSelectRoleStart and is handled by InitInfo.
        protocol.AddString("CSLogic_GetSelectRoleStart");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        // This registers the handler for the reply, and OnClosing removes this same handler.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetSelectRoleStart", InitInfo);

        // The panel opens on the user tab with both head grids hidden.
        ShowUserInfo();
    }


    public override void OnClosing()
    {
        base.OnClosing();

        // Removes the handler added in OnShowing, so later replies no longer reach InitInfo for
        // this panel.
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);
    }

    //切换到展示个人信息的界面
    public void ShowUserInfo()
    {
        UserInfo.gameObject.SetActive(true);
        RoleInfo.gameObject.SetActive(false);

        // The active tab's button is disabled and the other enabled, so each button only ever
        // switches to the tab not on show.
        UserInfoBtn.interactable = false;
        RoleInfoBtn.interactable = true;

        HeadImage.gameObject.SetActive(true);
        RoleHeadImage.gameObject.SetActive(false);

        ChangeUserImgBtn.gameObject.SetActive(true);
        ChangeRoleImgBtn.gameObject.SetActive(false);

        RoleHeadList.gameObject.SetActive(false);
        UserHeadList.gameObject.SetActive(false);
    }
    //切换到展示角色信息的界面
    public void ShowRoleInfo()
    {
        // An empty role name means no role has been shown yet, so Player1 of the role grid is
        // selected to fill the role tab before it is displayed.
        if(string.IsNullOrEmpty(t_RoleName.text))
        {
            // Player1 lies in Line1, the same path AddBtnToListRole builds for i = 1.
            Transform btn = Main.Find("RoleImg/Makes/Content/Line1/Player1");
            SelectRoleOnClick(btn);
        }

        UserInfo.gameObject.SetActive(false);
        RoleInfo.gameObject.SetActive(true);
        
        UserInfoBtn.interactable = true;
        RoleInfoBtn.interactable = false;

        HeadImage.gameObject.SetActive(false);
        RoleHeadImage.gameObject.SetActive(true);

        ChangeUserImgBtn.gameObject.SetActive(false);
        ChangeRoleImgBtn.gameObject.SetActive(true);

        // Both grids are hidden, so a grid left open on the other tab does not stay on screen.
        RoleHeadList.gameObject.SetActive(false);
        UserHeadList.gameObject.SetActive(false);
    }

    //展示出所有角色头像的按钮
    public void ShowAllRoleImg()
    {
        // Opening the role grid has no VIP check, unlike the user grid.
        RoleHeadList.gameObject.SetActive(true);
    }
    //展示出所有用户头像的按钮
    public void ShowAllUserImg()
    {
        // Only VIP level 2 or above may open the user head grid; below that, a message popup is
        // built instead.
        if (data.MyUser.VIPLevel >= 2)
        {
            UserHeadList.gameObject.SetActive(true);
        }
        else
        {
            // The popup prefab is instantiated under the panel root, so it shows inside this
            // panel.
            GameObject message = Resources.Load<GameObject>("other/Message");
            GameObject oj = Object.Instantiate<GameObject>(message);
            oj.transform.SetParent(Main, false);
            oj.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
            oj.transform.Find("Message/Body/Text").GetComponent<Text>().text = "不是VIP2贵族及以上，不可更换头像！";
            // Yes sits at Message/Yes, so its parent's parent is the popup root, which DisMeaasge
            // destroys whole; listeners are cleared first so any handler already on the prefab
            // does not also run.
            Button YesBtn = oj.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { DisMeaasge(YesBtn.transform.parent.parent); });
            // No is cleared and disabled, leaving Yes as the only way to close the popup.
            Button NoBtn = oj.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;
        }
        // The click sound plays whether or not the grid opened, and is skipped when no Root object
        // exists.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music msc = root.GetComponent<Music>();
            msc.PlayEffectMusic(0);
        }
    }
    //消息按钮弹窗的关闭方法
    public void DisMeaasge(Transform obj)
    {
        // Destroys the object passed in (here the popup root), then plays the same click sound.
        Object.Destroy(obj.gameObject);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music msc = root.GetComponent<Music>();
            msc.PlayEffectMusic(0);
        }
    }

    //为所有的按钮添加点击方法,并将图片加载放在内存中
    public void AddBtnToList()
    {
        // Builds the user grid: rows Line1 to Line4 hold eight buttons each and Line5 the last
        // four, with names numbered across rows, so i = 9 gives Line2/Player9 and i = 33 gives
        // Line5/Player33.
        for (int i = 1; i <= 36; i++)
        {
            if (i <= 8)
            {
                string btnName = string.Format("UserImg/Makes/Content/Line1/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                // btn is declared inside the loop body, so each lambda captures its own button and
                // passes its transform to selectOnClick.
                btn.onClick.AddListener(() => { selectOnClick(btn.transform); });

                //灰图
                GameObject pp = Resources.Load<GameObject>("other/gray");
                // Each button gets a gray overlay and is disabled; Unity names the instance
                // "gray(Clone)", the name ShowSelfRole looks for to hide it.
                GameObject grayPoint = Object.Instantiate<GameObject>(pp);
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
            else if (i <= 16)
            {
                string btnName = string.Format("UserImg/Makes/Content/Line2/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                btn.onClick.AddListener(() => { selectOnClick(btn.transform); });

                //灰图
                GameObject pp = Resources.Load<GameObject>("other/gray");
                GameObject grayPoint = Object.Instantiate<GameObject>(pp);
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
            else if (i <= 24)
            {
                string btnName = string.Format("UserImg/Makes/Content/Line3/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                btn.onClick.AddListener(() => { selectOnClick(btn.transform); });

                //灰图
                GameObject pp = Resources.Load<GameObject>("other/gray");
                GameObject grayPoint = Object.Instantiate<GameObject>(pp);
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
            else if (i <= 32)
            {
                string btnName = string.Format("UserImg/Makes/Content/Line4/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                btn.onClick.AddListener(() => { selectOnClick(btn.transform); });
                
                //灰图
                GameObject pp = Resources.Load<GameObject>("other/gray");
                GameObject grayPoint = Object.Instantiate<GameObject>(pp);
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
            else if (i<=36)
            {
                string btnName = string.Format("UserImg/Makes/Content/Line5/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                btn.onClick.AddListener(() => { selectOnClick(btn.transform); });

                //灰图
                GameObject pp = Resources.Load<GameObject>("other/gray");
                GameObject grayPoint = Object.Instantiate<GameObject>(pp);
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
        }

        // Loads sprites 1 to 36 in order, so the sprite for head n sits at index n - 1; a missing
        // resource adds null and keeps the later indexes aligned.
        for (int i = 1; i < 37; i++)
        {
            string imgPath = string.Format("Player/UserPng/{0}",i);
            Sprite sprite = Resources.Load<Sprite>(imgPath);
            UserImgList.Add(sprite);
        }

        // UserImg holds a head number from 1 to 36, so UserImg = 5 shows UserImgList[4]; 0 means
        // none chosen and falls back to index 18, head 19.
        if (data.MyUser.UserImg != 0)
        {
            HeadImage.sprite = UserImgList[data.MyUser.UserImg - 1];
        }
        else
            HeadImage.sprite = UserImgList[18];
    }
    //为所有的按钮添加点击方法
    public void AddBtnToListRole()
    {
        //灰图
        GameObject pp = Resources.Load<GameObject>("other/gray");
            
        // Same layout as the user grid but under RoleImg, with clicks going to SelectRoleOnClick;
        // the gray prefab is loaded once before the loop and instantiated for each button.
        for (int i = 1; i <= 36; i++)
        {
            if (i <= 8)
            {
                string btnName = string.Format("RoleImg/Makes/Content/Line1/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                btn.onClick.AddListener(() => { SelectRoleOnClick(btn.transform); });

                GameObject grayPoint = Object.Instantiate<GameObject>(pp);//灰图
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
            else if (i <= 16)
            {
                string btnName = string.Format("RoleImg/Makes/Content/Line2/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                btn.onClick.AddListener(() => { SelectRoleOnClick(btn.transform); });

                GameObject grayPoint = Object.Instantiate<GameObject>(pp);//灰图
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
            else if (i <= 24)
            {
                string btnName = string.Format("RoleImg/Makes/Content/Line3/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                btn.onClick.AddListener(() => { SelectRoleOnClick(btn.transform); });

                GameObject grayPoint = Object.Instantiate<GameObject>(pp);//灰图
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
            else if (i <= 32)
            {
                string btnName = string.Format("RoleImg/Makes/Content/Line4/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                btn.onClick.AddListener(() => { SelectRoleOnClick(btn.transform); });

                GameObject grayPoint = Object.Instantiate<GameObject>(pp);//灰图
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
            else if (i <= 36)
            {
                string btnName = string.Format("RoleImg/Makes/Content/Line5/Player{0}", i);
                Button btn = Main.Find(btnName).transform.GetComponent<Button>();
                btn.onClick.AddListener(() => { SelectRoleOnClick(btn.transform); });

                GameObject grayPoint = Object.Instantiate<GameObject>(pp);//灰图
                grayPoint.transform.SetParent(btn.transform, false);
                btn.transform.GetComponent<Button>().interactable = false;
            }
        }
    }

    //每个头像按钮的点击通用方法
    //设置个人信息对应界面的头像,并且进入数据库保存切换的头像
    public void selectOnClick(Transform btn)
    {
        // Hides the grid first, so it closes even when nothing is saved.
        UserHeadList.gameObject.SetActive(false);

        string btnName = btn.name;
        string replaceName = btnName.Replace("Player", string.Empty);
        // The head number comes from the button name: Player12 gives 12; int.Parse throws on a
        // name that is not Player followed by digits.
        int number = int.Parse(replaceName);

        // Number 0 would index -1, so it is skipped and only the sound plays.
        if (number != 0)
        {
            HeadImage.sprite = UserImgList[number - 1];
            // The choice is written into data first, so the MainCanvas refresh below can read the
            // new head.
            data.MyUser.UserImg = number;

            // UpdataImg is called on the MainCanvas component of the Canvas object so the main
            // view shows the new head.
            MainCanvas mainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
            if (mainCanvas != null)
            {
                mainCanvas.UpdataImg();
            }
            // Sends CSLogic_SaveUserImg with the user ID and head number so the server stores the
            // choice.
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogic_SaveUserImg");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(number);
            NetMgr.srvConn.Send(protocol);
        }

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music msc = root.GetComponent<Music>();
            msc.PlayEffectMusic(0);
        }
    }
    //每个角色按钮的点击通用方法
    //设置角色信息对应界面的头像,同时根据不同的头像名字查询不同的角色信息并显示到该界面
    public void SelectRoleOnClick(Transform btn)
    {
        // Parses the number from the button name like selectOnClick and shows the sprite from
        // UserImgList, so role heads share the user head images: Player7 shows UserImgList[6].
        RoleHeadList.gameObject.SetActive(false);

        string btnName = btn.name;
        string replaceName = btnName.Replace("Player", string.Empty);
        int number = int.Parse(replaceName);
        RoleHeadImage.sprite = UserImgList[number - 1];

        string roleName = string.Empty;
        // Maps the head number to the role name used as the key into data.RoleInfoList; a number
        // with no case leaves the name empty.
        switch (number)
        {
            case 1:
                roleName = "魔术师";
                break;
            case 2:
                roleName = "将军";
                break;
            case 3:
                roleName = "手套";
                break;
            case 4:
                roleName = "老妖";
                break;
            case 5:
                roleName = "风之子";
                break;
            case 6:
                roleName = "CP3";
                break;
            case 7:
                roleName = "威少";
                break;
            case 8:
                roleName = "独狼";
                break;
            case 9:
                roleName = "小飞侠";
                break;
            case 10:
                roleName = "T-Mac";
                break;
            case 11:
                roleName = "答案";
                break;
            case 12:
                roleName = "闪电侠";
                break;
            case 13:
                roleName = "妖刀";
                break;
            case 14:
                roleName = "关键先生";
                break;
            case 15:
                roleName = "萌神";
                break;
            case 16:
                roleName = "君子雷";
                break;
            case 17:
                roleName = "大胡子";
                break;
            case 18:
                roleName = "UFO";
                break;
            case 19:
                roleName = "小皇帝";
                break;
            case 20:
                roleName = "大鸟";
                break;
            case 21:
                roleName = "杜少";
                break;
            case 22:
                roleName = "慈世平";
                break;
            case 24:
                roleName = "天外飞猪";
                break;
            case 23:
                roleName = "石佛";
                break;
            case 25:
                roleName = "狼王";
                break;
            case 26:
                roleName = "邮差";
                break;
            case 27:
                roleName = "大虫";
                break;
            case 28:
                roleName = "给力苏";
                break;
            case 29:
                roleName = "大鲨鱼";
                break;
            case 30:
                roleName = "张大帅";
                break;
            case 31:
                roleName = "加嫂";
                break;
            case 32:
                roleName = "魔兽";
                break;
            case 33:
                roleName = "指环王";
                break;
            case 34:
                roleName = "大本钟";
                break;
            case 35:
                roleName = "恶魔";
                break;
            default:
                break;
        }
        t_RoleName.text = roleName;

        // Finds the first entry whose roleName equals the mapped name; when none matches, count
        // stays 0 and the first entry's stats are shown.
        int count = 0;
        for (int i = 0; i < data.RoleInfoList.Count; i++)
        {
            if (data.RoleInfoList[i].roleName == roleName)
            {
                count = i;
                break;
            }
        }
        // The win rate is wins over matches as a float, formatted with "0.0%", which multiplies by
        // 100: 3 wins in 8 matches gives 0.375, shown as 37.5%. Zero matches show 0.0% without
        // dividing.
        t_RoleClassicNumber.text = data.RoleInfoList[count].roleClassicCount.ToString();
        t_RoleArenaNumber.text = data.RoleInfoList[count].roleArenaCount.ToString();
        t_RoleMasonryNumber.text = data.RoleInfoList[count].roleAiamondCount.ToString();
        if (data.RoleInfoList[count].roleClassicCount != 0)
            t_RoleClassicNumberWin.text = ((float)data.RoleInfoList[count].roleClassicWin / data.RoleInfoList[count].roleClassicCount).ToString("0.0%");
        else
            t_RoleClassicNumberWin.text = "0.0%";
        if (data.RoleInfoList[count].roleArenaCount != 0)
            t_RoleArenaNumberWin.text = ((float)data.RoleInfoList[count].roleArenaWin / data.RoleInfoList[count].roleArenaCount).ToString("0.0%");
        else
            t_RoleArenaNumberWin.text = "0.0%";
        if (data.RoleInfoList[count].roleAiamondCount != 0)
            t_RoleMasonryNumberWin.text = ((float)data.RoleInfoList[count].roleAiamondWin / data.RoleInfoList[count].roleAiamondCount).ToString("0.0%");
        else
            t_RoleMasonryNumberWin.text = "0.0%";
    }

    //初始化信息,接受到服务器传来的信息之后更改展示对应的信息展示到界面
    public void InitInfo(ProtocolBase protoBase)
    {
        // start is the read offset; each Get call reads at start and moves it past the value, so
        // the reads below must keep the exact order in which the reply's fields are laid out.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)(protoBase);
        string protoName = protocol.GetString(start, ref start);
        int ret = protocol.GetInt(start, ref start);
        // number is how many role records follow; it is also stored as the user's role count.
        int number = protocol.GetInt(start, ref start);
        data.MyUser.RoleNumber = number;
        for (int i = 0; i < number; i++)
        {
            // Each record holds, in order: role ID, count, activation flag, position, acquisition
            // mode, extra notes, category, three time strings, then match and win counts for the
            // three modes.
            int roleId = protocol.GetInt(start, ref start);
            int num = protocol.GetInt(start, ref start);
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

            // The role on show is read back from the name of RoleHeadImage's sprite, which must be
            // all digits or int.Parse throws.
            int currentRole = int.Parse(RoleHeadImage.sprite.name);
            string roleName = string.Empty;
            // The same number-to-name table as in SelectRoleOnClick, used here to label the role
            // tab.
            switch (currentRole)
            {
                case 1:
                    roleName = "魔术师";
                    break;
                case 2:
                    roleName = "将军";
                    break;
                case 3:
                    roleName = "手套";
                    break;
                case 4:
                    roleName = "老妖";
                    break;
                case 5:
                    roleName = "风之子";
                    break;
                case 6:
                    roleName = "CP3";
                    break;
                case 7:
                    roleName = "威少";
                    break;
                case 8:
                    roleName = "独狼";
                    break;
                case 9:
                    roleName = "小飞侠";
                    break;
                case 10:
                    roleName = "T-Mac";
                    break;
                case 11:
                    roleName = "答案";
                    break;
                case 12:
                    roleName = "闪电侠";
                    break;
                case 13:
                    roleName = "妖刀";
                    break;
                case 14:
                    roleName = "关键先生";
                    break;
                case 15:
                    roleName = "萌神";
                    break;
                case 16:
                    roleName = "君子雷";
                    break;
                case 17:
                    roleName = "大胡子";
                    break;
                case 18:
                    roleName = "UFO";
                    break;
                case 19:
                    roleName = "小皇帝";
                    break;
                case 20:
                    roleName = "大鸟";
                    break;
                case 21:
                    roleName = "杜少";
                    break;
                case 22:
                    roleName = "慈世平";
                    break;
                case 24:
                    roleName = "天外飞猪";
                    break;
                case 23:
                    roleName = "石佛";
                    break;
                case 25:
                    roleName = "狼王";
                    break;
                case 26:
                    roleName = "邮差";
                    break;
                case 27:
                    roleName = "大虫";
                    break;
                case 28:
                    roleName = "给力芬";
                    break;
                case 29:
                    roleName = "大鲨鱼";
                    break;
                case 30:
                    roleName = "张大帅";
                    break;
                case 31:
                    roleName = "加嫂";
                    break;
                case 32:
                    roleName = "魔兽";
                    break;
                case 33:
                    roleName = "指环王";
                    break;
                case 34:
                    roleName = "大本钟";
                    break;
                case 35:
                    roleName = "恶魔";
                    break;
                default:
                    break;
            }

            // Only the record whose ID equals the role on show updates the role tab, with the same
            // zero-match guard as SelectRoleOnClick.
            if (currentRole == roleId)
            {
                t_RoleClassicNumber.text = roleClassicCount.ToString();
                t_RoleArenaNumber.text = roleArenaCount.ToString();
                t_RoleMasonryNumber.text = roleAiamondCount.ToString();
                t_RoleName.text = roleName;

                if (roleClassicCount != 0)
                    t_RoleClassicNumberWin.text = ((float)roleClassicWin / roleClassicCount).ToString("0.0%");
                else
                    t_RoleClassicNumberWin.text = "0.0%";
                if (roleArenaCount != 0)
                    t_RoleArenaNumberWin.text = ((float)roleArenaWin / roleArenaCount).ToString("0.0%");
                else
                    t_RoleArenaNumberWin.text = "0.0%";
                if (roleAiamondCount != 0)
                    t_RoleMasonryNumberWin.text = ((float)roleAiamondWin / roleAiamondCount).ToString("0.0%");
                else
                    t_RoleMasonryNumberWin.text = "0.0%";
            }

            // An empty list takes the first record as a new owned entry (isHave = 1); every later
            // record goes to the else branch.
            if (data.RoleInfoList.Count == 0)
            {
                // A new entry copies every field of the record, including its match and win
                // counts.
                Role roles = new Role();
                roles.roleId = roleId;
                roles.roleNumber = num;
                roles.isActivate = isActivate;
                roles.isHave = 1;
                roles.rolePosition = rolePosition;
                roles.acquisitionMode = acquisitionMode;
                roles.supplementaryInstructions = supplementaryInstructions;
                roles.roleCategory = roleCategory;
                roles.roleGetTime = roleGetTime;
                roles.roleActivateTime = roleActivateTime;
                roles.roleEffectiveTime = roleEffectiveTime;
                roles.roleClassicCount = roleClassicCount;
                roles.roleClassicWin = roleClassicWin;
                roles.roleArenaCount = roleArenaCount;
                roles.roleArenaWin = roleArenaWin;
                roles.roleAiamondCount = roleAiamondCount;
                roles.roleAiamondWin = roleAiamondWin;

                data.RoleInfoList.Add(roles);
            }
            else
            {
                int count = 0;
                // Every entry with the same ID gets isHave and isActivate updated while keeping
                // its stored stats, and count shows whether any matched, so an ID already listed
                // is not added again.
                foreach (Role sss in data.RoleInfoList)
                {
                    if (sss.roleId == roleId)
                    {
                        sss.isHave = 1;
                        sss.isActivate = isActivate;
                        count++;
                    }
                }
                if (count == 0)
                {
                    var add = new Role();

                    add.roleId = roleId;
                    add.roleNumber = num;
                    add.isHave = 1;
                    add.isActivate = isActivate;
                    add.rolePosition = rolePosition;
                    add.acquisitionMode = acquisitionMode;
                    add.supplementaryInstructions = supplementaryInstructions;
                    add.roleCategory = roleCategory;
                    add.roleGetTime = roleGetTime;
                    add.roleActivateTime = roleActivateTime;
                    add.roleEffectiveTime = roleEffectiveTime;
                    add.roleClassicCount = roleClassicCount;
                    add.roleClassicWin = roleClassicWin;
                    add.roleArenaCount = roleArenaCount;
                    add.roleArenaWin = roleArenaWin;
                    add.roleAiamondCount = roleAiamondCount;
                    add.roleAiamondWin = roleAiamondWin;

                    data.RoleInfoList.Add(add);
                }
            }
        }

        // After the role records come three owned-role counts, stored on Root.data.MyUser and
        // shown on the user tab.
        int ClassicNumber = protocol.GetInt(start, ref start);
        int EliteNumber = protocol.GetInt(start, ref start);
        int GeniusNumber = protocol.GetInt(start, ref start);

        Root.data.MyUser.userOwnClassicNumber = ClassicNumber;
        Root.data.MyUser.userOwnEliteNumber = EliteNumber;
        Root.data.MyUser.userOwnGeniusNumber = GeniusNumber;

        // The user's per-mode stats come from Root.data.MyUser, not from this reply, so they show
        // whatever is already stored there.
        t_ClassicNumber.text = Root.data.MyUser.userClassicCount.ToString();
        t_ArenaNumber.text = Root.data.MyUser.userArenaCount.ToString();
        t_MasonryNumber.text = Root.data.MyUser.userMasonryCount.ToString();

        // The same zero guard as the role rates: 12 wins in 20 classic matches gives 0.6, shown as
        // 60.0%.
        if (Root.data.MyUser.userClassicCount != 0)
            t_ClassicNumberWin.text = (Root.data.MyUser.userClassicWin * 1.0f / Root.data.MyUser.userClassicCount).ToString("0.0%");
        else
            t_ClassicNumberWin.text = "0.0%";

        if (Root.data.MyUser.userArenaCount != 0)
            t_ArenaNumberWin.text = (Root.data.MyUser.userArenaWin * 1.0f / Root.data.MyUser.userArenaCount).ToString("0.0%");
        else
            t_ArenaNumberWin.text = "0.0%";

        if (Root.data.MyUser.userMasonryCount != 0)
            t_MasonryNumberWin.text = (Root.data.MyUser.userMasonryWin * 1.0f / Root.data.MyUser.userMasonryCount).ToString("0.0%");
        else
            t_MasonryNumberWin.text = "0.0%";

        t_userVip.text = Root.data.MyUser.VIPLevel.ToString();

        // Escape rate is Flee over Total: 1 of 40 shows 2.5%, and Total 0 shows 0.0%.
        if (Root.data.MyUser.Total != 0)
            t_EscapeRate.text = ((float)Root.data.MyUser.Flee / Root.data.MyUser.Total).ToString("0.0%");
        else
            t_EscapeRate.text = "0.0%";

        t_ClassicRoleNumber.text = ClassicNumber.ToString();
        t_EliteRoleNumber.text = EliteNumber.ToString();
        t_GeniusRoleNumber.text = GeniusNumber.ToString();

        // Runs after the merge, so roles added from this reply are un-greyed too.
        ShowSelfRole();
    }

    //根据拥有的角色判断是置灰图还是正常显示角色
    public void ShowSelfRole()
    {
        // For each owned role (isHave == 1), enables the button with the same number in both grids
        // and hides its gray overlay.
        foreach (Role ss in data.RoleInfoList)
        {
            if (ss.isHave == 1)
            {
                // IDs up to 8 are in Line1, 9 to 16 in Line2, 17 to 24 in Line3, 25 to 32 in Line4
                // and 33 to 37 in Line5; roleId 20, for example, resolves to Line3/Player20.
                // Higher IDs change nothing.
                if (ss.roleId <= 8)
                {
                    string btnName = string.Format("UserImg/Makes/Content/Line1/Player{0}", ss.roleId);
                    string pname = string.Format("RoleImg/Makes/Content/Line1/Player{0}", ss.roleId);
                    Button uBtn = Main.Find(btnName).transform.GetComponent<Button>();
                    Button pBtn = Main.Find(pname).transform.GetComponent<Button>();
                    if (uBtn != null)
                    {
                        uBtn.transform.GetComponent<Button>().interactable = true;
                        // Find("gray(Clone)") needs the overlay made by AddBtnToList or
                        // AddBtnToListRole, so those must run first.
                        uBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }

                    if (pBtn != null)
                    {
                        pBtn.transform.GetComponent<Button>().interactable = true;
                        pBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }
                }
                else if (ss.roleId <= 16)
                {
                    string btnName = string.Format("UserImg/Makes/Content/Line2/Player{0}", ss.roleId);
                    string pname = string.Format("RoleImg/Makes/Content/Line2/Player{0}", ss.roleId);
                    Button uBtn = Main.Find(btnName).transform.GetComponent<Button>();
                    Button pBtn = Main.Find(pname).transform.GetComponent<Button>();
                    if (uBtn != null)
                    {
                        uBtn.transform.GetComponent<Button>().interactable = true;
                        uBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }

                    if (pBtn != null)
                    {
                        pBtn.transform.GetComponent<Button>().interactable = true;
                        pBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }
                }
                else if (ss.roleId <= 24)
                {
                    string btnName = string.Format("UserImg/Makes/Content/Line3/Player{0}", ss.roleId);
                    string pname = string.Format("RoleImg/Makes/Content/Line3/Player{0}", ss.roleId);
                    Button uBtn = Main.Find(btnName).transform.GetComponent<Button>();
                    Button pBtn = Main.Find(pname).transform.GetComponent<Button>();
                    if (uBtn != null)
                    {
                        uBtn.transform.GetComponent<Button>().interactable = true;
                        uBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }

                    if (pBtn != null)
                    {
                        pBtn.transform.GetComponent<Button>().interactable = true;
                        pBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }
                }
                else if (ss.roleId <= 32)
                {
                    string btnName = string.Format("UserImg/Makes/Content/Line4/Player{0}", ss.roleId);
                    string pname = string.Format("RoleImg/Makes/Content/Line4/Player{0}", ss.roleId);
                    Button uBtn = Main.Find(btnName).transform.GetComponent<Button>();
                    Button pBtn = Main.Find(pname).transform.GetComponent<Button>();
                    if (uBtn!= null)
                    {
                        uBtn.transform.GetComponent<Button>().interactable = true;
                        uBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }

                    if (pBtn != null)
                    {
                        pBtn.transform.GetComponent<Button>().interactable = true;
                        pBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }
                }
                else if (ss.roleId <= 37)
                {
                    string btnName = string.Format("UserImg/Makes/Content/Line5/Player{0}", ss.roleId);
                    string pname = string.Format("RoleImg/Makes/Content/Line5/Player{0}", ss.roleId);
                    Button uBtn = Main.Find(btnName).transform.GetComponent<Button>();
                    Button pBtn = Main.Find(pname).transform.GetComponent<Button>();
                    if (uBtn != null)
                    {
                        uBtn.transform.GetComponent<Button>().interactable = true;
                        uBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }

                    if (pBtn != null)
                    {
                        pBtn.transform.GetComponent<Button>().interactable = true;
                        pBtn.transform.Find("gray(Clone)").gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    //关闭界面
    public void OnCloseClick()
    {
        // Closes the panel, then plays click sound effect 0 if a Root object is found.
        Close();

        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music msc = root.GetComponent<Music>();
            msc.PlayEffectMusic(0);
        }
    }
}
