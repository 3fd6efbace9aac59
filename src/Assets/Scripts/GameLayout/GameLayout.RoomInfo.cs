/*
 * Handles two room messages for the game panel and then redraws its six seats. GetRoomInfo reads
 * each player's team and role from a ProtocolBytes message into data.matcRoom.UserInfoList, and
 * caches full role details in data.RoleInfoList. GetDefaultState reads each player's opponent,
 * region, ball flag, hit rate and holding state. Both methods read the buffer in sequence through
 * one shared offset, so every field must be consumed in the order it was written. GetDefaultState
 * ends by calling RefreshInformation, which splits the room into Team1 (the local player's side)
 * and Team2, orders them, and writes names, stats, portraits, VIP icons, flames and the local
 * highlight into the Player1–Player6 nodes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏界面面板
/// </summary>
public partial class GameLayout : PanelBase
{
    #region 方法
    /// <summary>
    /// 获取房间内玩家信息
    /// </summary>
    /// <param name="protoBase"></param>
    public void GetRoomInfo(ProtocolBase protoBase)
    {
        // start is the read cursor: each GetString/GetInt call reads at start and carries the
        // offset forward through the ref argument, so these calls must stay in the order the
        // fields were written.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        // Header layout: message name, then result code, then the player count.
        string ProtoName = protocol.GetString(start, ref start);
        int ret = protocol.GetInt(start, ref start);

        // Count player entries follow. With zero, the loop is skipped, but the buttons are still
        // wired and the StartGame swap below still runs.
        int Count = protocol.GetInt(start, ref start);
        for (int i = 0; i < Count; i++)
        {
            int userid = protocol.GetInt(start, ref start);
            int Team = protocol.GetInt(start, ref start);
            int RoleID = protocol.GetInt(start, ref start);
            // Team and role are copied onto the room entry whose ID matches; a userid with no
            // matching entry changes nothing in the list.
            foreach (RoomUserInfo userInfo in data.matcRoom.UserInfoList)
            {
                if (userInfo.ID == userid)
                {
                    userInfo.RoleID = RoleID;
                    userInfo.Team = Team;
                }
                // data.MyTeam is what RefreshInformation compares against when deciding which
                // players go into Team1.
                if (userid == data.MyUser.ID)
                {
                    data.MyTeam = Team;
                }
            }

            //查看本地是否存储该角色详情信息
            int isRole = 0;
            // After its three ints, every user entry carries a full role record, whether or not
            // the client already has it. isRole counts the cached entries with this RoleID, so the
            // role is not appended a second time below.
            for (int j = 0; j < data.RoleInfoList.Count; j++)
            {
                if (data.RoleInfoList[j].roleId == RoleID)
                {
                    isRole++;
                    // isInfo 0 marks a cached role that still lacks details. Such a role is filled
                    // from the record and flagged as filled.
                    if (data.RoleInfoList[j].isInfo == 0)
                    {
                        data.RoleInfoList[j].isInfo = 1;
                        data.RoleInfoList[j].roleName = protocol.GetString(start, ref start);//角色名字
                        data.RoleInfoList[j].roleEpithet = protocol.GetString(start, ref start);//角色称号
                        data.RoleInfoList[j].rolePosition = protocol.GetString(start, ref start);//角色位置
                        data.RoleInfoList[j].roleStyle = protocol.GetString(start, ref start);//角色类型
                        data.RoleInfoList[j].roleSex = protocol.GetString(start, ref start);//角色性别
                        data.RoleInfoList[j].roleAttack = protocol.GetInt(start, ref start);//角色攻击值
                        data.RoleInfoList[j].roleDefense = protocol.GetInt(start, ref start);//角色防守值
                        data.RoleInfoList[j].roleTwoPointBall = protocol.GetInt(start, ref start);//角色二分球命中
                        data.RoleInfoList[j].roleThreePointBall = protocol.GetInt(start, ref start);//角色三分球命中
                        data.RoleInfoList[j].roleHeight = protocol.GetInt(start, ref start);//角色身高
                        // A skill count comes first, followed by that many (int id, name, type,
                        // intro) groups.
                        int SkillListCount = protocol.GetInt(start, ref start);//角色技能初始化数量
                        for (int k = 0; k < SkillListCount; k++)
                        {
                            RoleSkill roleSkill = new RoleSkill();
                            roleSkill.SkillID = protocol.GetInt(start, ref start);
                            roleSkill.SkillsName = protocol.GetString(start, ref start);//角色技能名字
                            roleSkill.SkillsType = protocol.GetString(start, ref start);//角色技能类型
                            roleSkill.SkillsIntroduce = protocol.GetString(start, ref start);//角色技能介绍
                            // Skills are appended, not replaced; this branch runs only while
                            // isInfo is 0, so a role's skills are added once.
                            data.RoleInfoList[j].SkillList.Add(roleSkill);
                        }
                        data.RoleInfoList[j].supplementaryInstructions = protocol.GetString(start, ref start);//天赋技能说明
                        data.RoleInfoList[j].roleProfiles = protocol.GetString(start, ref start);//角色简介
                        data.RoleInfoList[j].acquisitionMode = protocol.GetString(start, ref start);//角色获取方式
                        data.RoleInfoList[j].roleCategory = protocol.GetInt(start, ref start);//角色种类
                        //---------阵营-------------
                        data.RoleInfoList[j].roleClassicCount = protocol.GetInt(start, ref start);//角色经典赛阵营数量
                        data.RoleInfoList[j].roleClassicWin = protocol.GetInt(start, ref start);//角色经典赛阵营胜利
                        data.RoleInfoList[j].roleArenaCount = protocol.GetInt(start, ref start);//角色竞技赛阵营数量
                        data.RoleInfoList[j].roleArenaWin = protocol.GetInt(start, ref start);//角色竞技赛阵营胜利
                        data.RoleInfoList[j].roleAiamondCount = protocol.GetInt(start, ref start);//角色钻石赛阵营数量
                        data.RoleInfoList[j].roleAiamondWin = protocol.GetInt(start, ref start);//角色钻石赛阵营胜利
                    }
                    else
                    {
                        // The details are already present, but the record is still read into
                        // locals and dropped. Skipping it would leave start inside this record,
                        // and the next user's id would be misread.
                        string roleName = protocol.GetString(start, ref start);//角色名字
                        string roleEpithet = protocol.GetString(start, ref start);//角色称号
                        string rolePosition = protocol.GetString(start, ref start);//角色位置
                        string roleStyle = protocol.GetString(start, ref start);//角色类型
                        string roleSex = protocol.GetString(start, ref start);//角色性别
                        int roleAttack = protocol.GetInt(start, ref start);//角色攻击值
                        int roleDefense = protocol.GetInt(start, ref start);//角色防守值
                        int roleTwoPointBall = protocol.GetInt(start, ref start);//角色二分球命中
                        int roleThreePointBall = protocol.GetInt(start, ref start);//角色三分球命中
                        int roleHeight = protocol.GetInt(start, ref start);//角色身高

                        int SkillListCount = protocol.GetInt(start, ref start);//角色技能初始化数量
                        List<RoleSkill> SkillList = new List<RoleSkill>();
                        for (int k = 0; k < SkillListCount; k++)
                        {
                            RoleSkill roleSkill = new RoleSkill();
                            roleSkill.SkillID = protocol.GetInt(start, ref start);
                            roleSkill.SkillsName = protocol.GetString(start, ref start);//角色技能名字
                            roleSkill.SkillsType = protocol.GetString(start, ref start);//角色技能类型
                            roleSkill.SkillsIntroduce = protocol.GetString(start, ref start);//角色技能介绍
                            SkillList.Add(roleSkill);
                        }

                        string supplementaryInstructions = protocol.GetString(start, ref start);//天赋技能说明
                        string roleProfiles = protocol.GetString(start, ref start);//角色简介
                        string acquisitionMode = protocol.GetString(start, ref start);//角色获取方式

                        int roleCategory = protocol.GetInt(start, ref start);//角色种类
                        //---------阵营-------------
                        int roleClassicCount = protocol.GetInt(start, ref start);//角色经典赛阵营数量
                        int roleClassicWin = protocol.GetInt(start, ref start);//角色经典赛阵营胜利
                        int roleArenaCount = protocol.GetInt(start, ref start);//角色竞技赛阵营数量
                        int roleArenaWin = protocol.GetInt(start, ref start);//角色竞技赛阵营胜利
                        int roleAiamondCount = protocol.GetInt(start, ref start);//角色钻石赛阵营数量
                        int roleAiamondWin = protocol.GetInt(start, ref start);//角色钻石赛阵营胜利
                    }
                }
            }
            // No cached entry has this RoleID, so a new Role is built from the record, marked as
            // filled, and appended.
            if (isRole == 0)
            {
                Role role = new Role();
                role.isInfo = 1;
                role.roleId = RoleID;
                role.roleName = protocol.GetString(start, ref start);//角色名字
                role.roleEpithet = protocol.GetString(start, ref start);//角色称号
                role.rolePosition = protocol.GetString(start, ref start);//角色位置
                role.roleStyle = protocol.GetString(start, ref start);//角色类型
                role.roleSex = protocol.GetString(start, ref start);//角色性别
                role.roleAttack = protocol.GetInt(start, ref start);//角色攻击值
                role.roleDefense = protocol.GetInt(start, ref start);//角色防守值
                role.roleTwoPointBall = protocol.GetInt(start, ref start);//角色二分球命中
                role.roleThreePointBall = protocol.GetInt(start, ref start);//角色三分球命中
                role.roleHeight = protocol.GetInt(start, ref start);//角色身高

                int SkillListCount = protocol.GetInt(start, ref start);//角色技能初始化数量
                for (int k = 0; k < SkillListCount; k++)
                {
                    RoleSkill roleSkill = new RoleSkill();
                    roleSkill.SkillID = protocol.GetInt(start, ref start);
                    roleSkill.SkillsName = protocol.GetString(start, ref start);//角色技能名字
                    roleSkill.SkillsType = protocol.GetString(start, ref start);//角色技能类型
                    roleSkill.SkillsIntroduce = protocol.GetString(start, ref start);//角色技能介绍
                    role.SkillList.Add(roleSkill);
                }

                role.supplementaryInstructions = protocol.GetString(start, ref start);//天赋技能说明
                role.roleProfiles = protocol.GetString(start, ref start);//角色简介
                role.acquisitionMode = protocol.GetString(start, ref start);//角色获取方式

                role.roleCategory = protocol.GetInt(start, ref start);//角色种类
                //---------阵营-------------
                role.roleClassicCount = protocol.GetInt(start, ref start);//角色经典赛阵营数量
                role.roleClassicWin = protocol.GetInt(start, ref start);//角色经典赛阵营胜利
                role.roleArenaCount = protocol.GetInt(start, ref start);//角色竞技赛阵营数量
                role.roleArenaWin = protocol.GetInt(start, ref start);//角色竞技赛阵营胜利
                role.roleAiamondCount = protocol.GetInt(start, ref start);//角色钻石赛阵营数量
                role.roleAiamondWin = protocol.GetInt(start, ref start);//角色钻石赛阵营胜利

                // Added to the list right away, so a later user in the same message with the same
                // RoleID finds it and only reads past the repeated record.
                data.RoleInfoList.Add(role);
            }
        }
        AddButtonClick();
        AddSkillButtonClick();

        // The null check lets this run when Main has no StartGame child; in that case trumpet is
        // left as it was.
        Transform CateGory = Main.Find("StartGame");
        if (CateGory != null)
        {
            CateGory.gameObject.SetActive(false);
            trumpet.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 获取座位及相应最初状态
    /// </summary>
    /// <param name="protoBase"></param>
    public void GetDefaultState(ProtocolBase protoBase)
    {
        // Same sequential cursor as in GetRoomInfo: name, result code and count come first.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;

        string ProtoName = protocol.GetString(start, ref start);
        int ret = protocol.GetInt(start, ref start);

        // Each entry is a user ID followed by five ints. The five are read only when the ID
        // matches one of the first six room entries, so every listed ID must be in the room for
        // the cursor to stay in step.
        int Count = protocol.GetInt(start, ref start);
        for (int i = 0; i < Count; i++)
        {
            int userid = protocol.GetInt(start, ref start);//玩家ID
            // Entries 0–5 are indexed directly, so UserInfoList must hold at least six players.
            for (int j = 0; j < 6; j++)
            {
                if (data.matcRoom.UserInfoList[j].ID == userid)
                {
                    data.matcRoom.UserInfoList[j].ContraPositionID = protocol.GetInt(start, ref start);//敌对id
                    data.matcRoom.UserInfoList[j].Region = protocol.GetInt(start, ref start);//区域
                    data.matcRoom.UserInfoList[j].HoldBallStart = protocol.GetInt(start, ref start);//1是叫球，0其他
                    data.matcRoom.UserInfoList[j].HitRate = protocol.GetInt(start, ref start);//命中率
                    data.matcRoom.UserInfoList[j].MakerState = protocol.GetInt(start, ref start);//持球状态
                }
            }
        }
        //叫球判断负责人
        for (int i = 0; i < 6; i++)
        {
            // The CallBall label is set only when the local player's HoldBallStart is 1; otherwise
            // its text stays as it was.
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID && data.matcRoom.UserInfoList[i].HoldBallStart == 1)
            {
                CallBall.transform.Find("Text").GetComponent<Text>().text = "叫球";
                break;
            }
        }
        //关闭按钮
        CallBall.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        // The CallBall image is already dimmed to half alpha. Its pending list and show counter
        // are now reset before CheckCallBallBtn re-evaluates the button, and RefreshInformation
        // then redraws every seat from the values just stored.
        CallBallButtonTime.Change(-1, -1);
        CallBallButtonList.Clear();
        CallBallButtonShowVal = 0;
        CheckCallBallBtn();
        RefreshInformation();
    }

    /// <summary>
    /// 数据刷新
    /// </summary>
    public void RefreshInformation()
    {
        // NoBallTeam records which side has a player with HoldBallStart 0 (1 = local team, 2 =
        // other). When several players qualify, the last one scanned wins; 0 falls through to the
        // else branch, which orders by Team2.
        int NoBallTeam = 0;
        // Fresh arrays are built on each call. The later reads of Team1[0..2] and Team2[0..2]
        // assume the six room entries split three per side.
        Team1 = new RoomUserInfo[3];
        Team2 = new RoomUserInfo[3];
        // MyTeam is re-derived from the room list before the split, so Team1 follows the team
        // currently stored for the local user.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                data.MyTeam = data.matcRoom.UserInfoList[i].Team;
            }
        }
        for (int i = 0; i < 6; i++)
        {
            // Each entry is copied field by field into a new RoomUserInfo, so later writes through
            // Team1/Team2 do not touch UserInfoList.
            RoomUserInfo info = new RoomUserInfo();
            info.Postion = data.matcRoom.UserInfoList[i].Postion;
            info.Ready = data.matcRoom.UserInfoList[i].Ready;
            info.RoomMaster = data.matcRoom.UserInfoList[i].RoomMaster;
            info.HeadImg = data.matcRoom.UserInfoList[i].HeadImg;
            info.ID = data.matcRoom.UserInfoList[i].ID;
            info.userName = data.matcRoom.UserInfoList[i].userName;
            info.Level = data.matcRoom.UserInfoList[i].Level;
            info.VIPLevel = data.matcRoom.UserInfoList[i].VIPLevel;
            info.ArenaScore = data.matcRoom.UserInfoList[i].ArenaScore;
            info.Win = data.matcRoom.UserInfoList[i].Win;
            info.Flee = data.matcRoom.UserInfoList[i].Flee;
            info.Total = data.matcRoom.UserInfoList[i].Total;
            info.RoleID = data.matcRoom.UserInfoList[i].RoleID;
            info.Team = data.matcRoom.UserInfoList[i].Team;
            info.ContraPositionID = data.matcRoom.UserInfoList[i].ContraPositionID;
            info.Region = data.matcRoom.UserInfoList[i].Region;
            info.HoldBallStart = data.matcRoom.UserInfoList[i].HoldBallStart;
            info.CardNumber = data.matcRoom.UserInfoList[i].CardNumber;
            info.HitRate = data.matcRoom.UserInfoList[i].HitRate;
            info.MakerState = data.matcRoom.UserInfoList[i].MakerState;
            if (info.Team == data.MyTeam)
            {//我的阵营放到固定组
                // Each player takes the first empty slot; a fourth player on one side would find
                // no slot and not be shown.
                for (int j = 0; j < 3; j++)
                {
                    if (Team1[j] == null)
                    {
                        Team1[j] = info;
                        break;
                    }
                }
                if (info.HoldBallStart == 0)
                {
                    NoBallTeam = 1;
                }
            }
            else
            {
                for (int j = 0; j < 3; j++)
                {
                    if (Team2[j] == null)
                    {
                        Team2[j] = info;
                        break;
                    }
                }
                if (info.HoldBallStart == 0)
                {
                    NoBallTeam = 2;
                }
            }
        }

        //处理按角色ID排序的方法
        if (NoBallTeam == 1)
        {
            // The three RoleIDs are ordered without a general sort. p1 and p2 are the larger and
            // smaller of t1 and t2; max and min compare them with t3; mid is whichever value is
            // neither. Example: t1=5, t2=2, t3=8 gives p1=5, p2=2, max=8, min=2. Since max is t3
            // and min is t2, mid = t1 = 5.
            int t1 = Team1[0].RoleID;
            int t2 = Team1[1].RoleID;
            int t3 = Team1[2].RoleID;
            int p1 = t1 > t2 ? t1 : t2;
            int p2 = t1 > t2 ? t2 : t1;
            int max = p1 > t3 ? p1 : t3;
            int min = p2 > t3 ? t3 : p2;
            int mid = 0;

            if (max == t1)
            {
                if (min == t2)
                {
                    mid = t3;
                }
                else
                {
                    mid = t2;
                }
            }
            else if (max == t2)
            {
                if (min == t1)
                {
                    mid = t3;
                }
                else
                {
                    mid = t1;
                }
            }
            else
            {
                if (min == t2)
                {
                    mid = t1;
                }
                else
                {
                    mid = t2;
                }
            }

            // Each player is swapped into slot 0, 1 or 2 by its max, mid or min RoleID. After each
            // swap, the Team2 player whose ID equals that player's ContraPositionID is pulled into
            // the same index, so seat n faces seat n+3.
            for (int i = 0; i < 3; i++)
            {
                if (Team1[i].RoleID == max)
                {
                    RoomUserInfo info = new RoomUserInfo();
                    info = Team1[0];
                    Team1[0] = Team1[i];
                    Team1[i] = info;
                    for (int j = 0; j < 3; j++)
                    {
                        if (Team2[j].ID == Team1[0].ContraPositionID)
                        {
                            RoomUserInfo info2 = new RoomUserInfo();
                            info2 = Team2[0];
                            Team2[0] = Team2[j];
                            Team2[j] = info2;
                        }
                    }
                }
                // The mid and min checks run on the same i after earlier swaps, so one pass can
                // move several players. Tracing RoleIDs [5,2,8]: at i=0, 5 matches mid, giving
                // [2,5,8]; then Team1[0]=2 matches min, giving [8,5,2]; i=1 and i=2 only swap in
                // place.
                if (Team1[i].RoleID == mid)
                {
                    RoomUserInfo info = new RoomUserInfo();
                    info = Team1[1];
                    Team1[1] = Team1[i];
                    Team1[i] = info;
                    for (int j = 0; j < 3; j++)
                    {
                        if (Team2[j].ID == Team1[1].ContraPositionID)
                        {
                            RoomUserInfo info2 = new RoomUserInfo();
                            info2 = Team2[1];
                            Team2[1] = Team2[j];
                            Team2[j] = info2;
                        }
                    }
                }
                if (Team1[i].RoleID == min)
                {
                    RoomUserInfo info = new RoomUserInfo();
                    info = Team1[2];
                    Team1[2] = Team1[i];
                    Team1[i] = info;
                    for (int j = 0; j < 3; j++)
                    {
                        if (Team2[j].ID == Team1[2].ContraPositionID)
                        {
                            RoomUserInfo info2 = new RoomUserInfo();
                            info2 = Team2[2];
                            Team2[2] = Team2[j];
                            Team2[j] = info2;
                        }
                    }
                }
            }
        }
        else
        {
            // The same ordering with Team2 as the driving side, taken when NoBallTeam is 2 or 0.
            // Team1 is pulled into line through each Team2 player's ContraPositionID.
            int t1 = Team2[0].RoleID;
            int t2 = Team2[1].RoleID;
            int t3 = Team2[2].RoleID;
            int p1 = t1 > t2 ? t1 : t2;
            int p2 = t1 > t2 ? t2 : t1;
            int max = p1 > t3 ? p1 : t3;
            int min = p2 > t3 ? t3 : p2;
            int mid = 0;
            if (max == t1)
            {
                if (min == t2)
                {
                    mid = t3;
                }
                else
                {
                    mid = t2;
                }
            }
            else if (max == t2)
            {
                if (min == t1)
                {
                    mid = t3;
                }
                else
                {
                    mid = t1;
                }
            }
            else
            {
                if (min == t2)
                {
                    mid = t1;
                }
                else
                {
                    mid = t2;
                }
            }


            for (int i = 0; i < 3; i++)
            {
                if (Team2[i].RoleID == max)
                {
                    RoomUserInfo info = new RoomUserInfo();
                    info = Team2[0];
                    Team2[0] = Team2[i];
                    Team2[i] = info;
                    for (int j = 0; j < 3; j++)
                    {
                        if (Team1[j].ID == Team2[0].ContraPositionID)
                        {
                            RoomUserInfo info2 = new RoomUserInfo();
                            info2 = Team1[0];
                            Team1[0] = Team1[j];
                            Team1[j] = info2;

                        }
                    }
                }
                if (Team2[i].RoleID == mid)
                {
                    RoomUserInfo info = new RoomUserInfo();
                    info = Team2[1];
                    Team2[1] = Team2[i];
                    Team2[i] = info;
                    for (int j = 0; j < 3; j++)
                    {
                        if (Team1[j].ID == Team2[1].ContraPositionID)
                        {
                            RoomUserInfo info2 = new RoomUserInfo();
                            info2 = Team1[1];
                            Team1[1] = Team1[j];
                            Team1[j] = info2;
                        }
                    }
                }
                if (Team2[i].RoleID == min)
                {
                    RoomUserInfo info = new RoomUserInfo();
                    info = Team2[2];
                    Team2[2] = Team2[i];
                    Team2[i] = info;
                    for (int j = 0; j < 3; j++)
                    {
                        if (Team1[j].ID == Team2[2].ContraPositionID)
                        {
                            RoomUserInfo info2 = new RoomUserInfo();
                            info2 = Team1[2];
                            Team1[2] = Team1[j];
                            Team1[j] = info2;
                        }
                    }
                }
            }
        }

        /*界面显示*/

        Transform player_1 = Main.Find("Player1");
        // Player1–3 show Team1 slots 0–2 and Player4–6 show Team2 slots 0–2. MarkState, Limit and
        // Region turn the raw ints into display text, and ReSetRegion receives the seat number
        // together with its node.
        player_1.Find("name/UserName").GetComponent<Text>().text = Team1[0].userName;//昵称
        player_1.Find("zhuangtai/State").GetComponent<Text>().text = MarkState(Team1[0].MakerState);//状态
        player_1.Find("cardnum/CardNumber").GetComponent<Text>().text = Team1[0].CardNumber.ToString();//牌数
        player_1.Find("mingzhonglv/HitRate").GetComponent<Text>().text = Limit(Team1[0].HitRate); //命中率
        player_1.Find("Region/CurrentRegion").GetComponent<Text>().text = Region(Team1[0].Region);//区域
        ReSetRegion(1, player_1, Team1[0].Region);
        //动态加载头像
        GameObject PlayerImg_1 = GameObject.Instantiate(DynamicHeadPortrait[Team1[0].RoleID - 1]);
        Transform Player_1_UserImg = player_1.Find("UserImg");
        // Existing portrait children under UserImg are destroyed before the new instance is
        // attached. SetParent with false keeps the prefab's local transform instead of its world
        // position.
        foreach (Transform child in Player_1_UserImg)
        {
            GameObject.DestroyImmediate(child.gameObject);
        }
        PlayerImg_1.transform.SetParent(player_1.Find("UserImg"), false);
        // Local-team portraits are turned 180° on Y, while Player4–6 keep rotation 0, so the two
        // sides face opposite ways.
        PlayerImg_1.transform.localRotation = Quaternion.Euler(0, 180, 0);
        // VIPLevel 0 hides the icon; level n uses sprite VIPMax[n-1].
        if (Team1[0].VIPLevel == 0)
        {
            player_1.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        }
        else
        {
            player_1.Find("VIPLevel").GetComponent<Image>().sprite = VIPMax[Team1[0].VIPLevel - 1];
        }

        // Player2 and Player3 repeat the Player1 steps for Team1[1] and Team1[2].
        Transform player_2 = Main.Find("Player2");
        player_2.Find("name/UserName").GetComponent<Text>().text = Team1[1].userName;
        player_2.Find("zhuangtai/State").GetComponent<Text>().text = MarkState(Team1[1].MakerState);
        player_2.Find("cardnum/CardNumber").GetComponent<Text>().text = Team1[1].CardNumber.ToString();
        player_2.Find("mingzhonglv/HitRate").GetComponent<Text>().text = Limit(Team1[1].HitRate);
        player_2.Find("Region/CurrentRegion").GetComponent<Text>().text = Region(Team1[1].Region);
        ReSetRegion(2, player_2, Team1[1].Region);
        GameObject PlayerImg_2 = GameObject.Instantiate(DynamicHeadPortrait[Team1[1].RoleID - 1]);
        Transform Player_2_UserImg = player_2.Find("UserImg");
        foreach (Transform child in Player_2_UserImg)
        {
            GameObject.DestroyImmediate(child.gameObject);
        }
        PlayerImg_2.transform.SetParent(player_2.Find("UserImg"), false);
        PlayerImg_2.transform.localRotation = Quaternion.Euler(0, 180, 0);
        if (Team1[1].VIPLevel == 0)
        {
            player_2.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        }
        else
        {
            player_2.Find("VIPLevel").GetComponent<Image>().sprite = VIPMax[Team1[1].VIPLevel - 1];
        }

        Transform player_3 = Main.Find("Player3");
        player_3.Find("name/UserName").GetComponent<Text>().text = Team1[2].userName;
        player_3.Find("zhuangtai/State").GetComponent<Text>().text = MarkState(Team1[2].MakerState);
        player_3.Find("cardnum/CardNumber").GetComponent<Text>().text = Team1[2].CardNumber.ToString();
        player_3.Find("mingzhonglv/HitRate").GetComponent<Text>().text = Limit(Team1[2].HitRate);
        player_3.Find("Region/CurrentRegion").GetComponent<Text>().text = Region(Team1[2].Region);
        ReSetRegion(3, player_3, Team1[2].Region);
        GameObject PlayerImg_3 = GameObject.Instantiate(DynamicHeadPortrait[Team1[2].RoleID - 1]);
        Transform Player_3_UserImg = player_3.Find("UserImg");
        foreach (Transform child in Player_3_UserImg)
        {
            GameObject.DestroyImmediate(child.gameObject);
        }
        PlayerImg_3.transform.SetParent(player_3.Find("UserImg"), false);
        PlayerImg_3.transform.localRotation = Quaternion.Euler(0, 180, 0);
        if (Team1[2].VIPLevel == 0)
        {
            player_3.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        }
        else
        {
            player_3.Find("VIPLevel").GetComponent<Image>().sprite = VIPMax[Team1[2].VIPLevel - 1];
        }

        // The opponent seats start here and use the same steps with Team2; only the portrait
        // rotation differs.
        Transform player_4 = Main.Find("Player4");
        player_4.Find("name/UserName").GetComponent<Text>().text = Team2[0].userName;
        player_4.Find("zhuangtai/State").GetComponent<Text>().text = MarkState(Team2[0].MakerState);
        player_4.Find("cardnum/CardNumber").GetComponent<Text>().text = Team2[0].CardNumber.ToString();
        player_4.Find("mingzhonglv/HitRate").GetComponent<Text>().text = Limit(Team2[0].HitRate);
        player_4.Find("Region/CurrentRegion").GetComponent<Text>().text = Region(Team2[0].Region);
        ReSetRegion(4, player_4, Team2[0].Region);
        GameObject PlayerImg_4 = GameObject.Instantiate(DynamicHeadPortrait[Team2[0].RoleID - 1]);
        Transform Player_4_UserImg = player_4.Find("UserImg");
        foreach (Transform child in Player_4_UserImg)
        {
            GameObject.DestroyImmediate(child.gameObject);
        }
        PlayerImg_4.transform.SetParent(player_4.Find("UserImg"), false);
        PlayerImg_4.transform.localRotation = Quaternion.Euler(0, 0, 0);
        if (Team2[0].VIPLevel == 0)
        {
            player_4.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        }
        else
        {
            player_4.Find("VIPLevel").GetComponent<Image>().sprite = VIPMax[Team2[0].VIPLevel - 1];
        }

        Transform player_5 = Main.Find("Player5");
        player_5.Find("name/UserName").GetComponent<Text>().text = Team2[1].userName;
        player_5.Find("zhuangtai/State").GetComponent<Text>().text = MarkState(Team2[1].MakerState);
        player_5.Find("cardnum/CardNumber").GetComponent<Text>().text = Team2[1].CardNumber.ToString();
        player_5.Find("mingzhonglv/HitRate").GetComponent<Text>().text = Limit(Team2[1].HitRate);
        player_5.Find("Region/CurrentRegion").GetComponent<Text>().text = Region(Team2[1].Region);
        ReSetRegion(5, player_5, Team2[1].Region);
        GameObject PlayerImg_5 = GameObject.Instantiate(DynamicHeadPortrait[Team2[1].RoleID-1]);
        Transform Player_5_UserImg = player_5.Find("UserImg");
        foreach (Transform child in Player_5_UserImg)
        {
            GameObject.DestroyImmediate(child.gameObject);
        }
        PlayerImg_5.transform.SetParent(player_5.Find("UserImg"), false);
        PlayerImg_5.transform.localRotation = Quaternion.Euler(0, 0, 0);
        if (Team2[1].VIPLevel == 0)
        {
            player_5.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        }
        else
        {
            player_5.Find("VIPLevel").GetComponent<Image>().sprite = VIPMax[Team2[1].VIPLevel - 1];
        }

        Transform player_6 = Main.Find("Player6");
        player_6.Find("name/UserName").GetComponent<Text>().text = Team2[2].userName;
        player_6.Find("zhuangtai/State").GetComponent<Text>().text = MarkState(Team2[2].MakerState);
        player_6.Find("cardnum/CardNumber").GetComponent<Text>().text = Team2[2].CardNumber.ToString();
        player_6.Find("mingzhonglv/HitRate").GetComponent<Text>().text = Limit(Team2[2].HitRate);
        player_6.Find("Region/CurrentRegion").GetComponent<Text>().text = Region(Team2[2].Region);
        ReSetRegion(6, player_6, Team2[2].Region);
        GameObject PlayerImg_6 = GameObject.Instantiate(DynamicHeadPortrait[Team2[2].RoleID -1]);
        Transform Player_6_UserImg = player_6.Find("UserImg");
        foreach (Transform child in Player_6_UserImg)
        {
            GameObject.DestroyImmediate(child.gameObject);
        }
        PlayerImg_6.transform.SetParent(player_6.Find("UserImg"), false);
        PlayerImg_6.transform.localRotation = Quaternion.Euler(0, 0, 0);
        if (Team2[2].VIPLevel == 0)
        {
            player_6.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        }
        else
        {
            player_6.Find("VIPLevel").GetComponent<Image>().sprite = VIPMax[Team2[2].VIPLevel - 1];
        }
        CardNumber.text = data.matcRoom.AllCardNumber.ToString();//总牌数

        //先关闭所有火焰
        for (int i = 1; i < 7; i++)
        {
            // All six flames are switched off first, so only the players chosen below end up lit;
            // seats without a Flame child are skipped.
            string name = string.Format("Player{0}", i);
            Transform Player = Main.Find(name);
            Transform flame = Player.Find("Flame");
            if (flame != null)
            {
                flame.gameObject.SetActive(false);
            }
        }
        // When GAMESTATE is 2, every flame stays off and lastBall/currentBall keep their previous
        // values.
        if (GAMESTATE != 2)
        {
            for (int i = 0; i < 3; i++)//初始状态
            {
                if (Team1[i].HoldBallStart == 0)//1为叫球方
                {
                    string name = string.Format("Player{0}", i + 1);
                    Transform Player = Main.Find(name);
                    Transform flame = Player.Find("Flame");
                    if (flame != null)
                    {
                        // lastBall and currentBall hold a seat number from 1 to 6: Team1 slot i is
                        // seat i+1 and Team2 slot i is seat i+4. If several players qualify, the
                        // one checked last is kept; the check order is Team1[0], Team2[0],
                        // Team1[1], Team2[1], and so on.
                        lastBall = i + 1;
                        currentBall = i + 1;
                        flame.gameObject.SetActive(true);
                    }
                }
                if (Team2[i].HoldBallStart == 0)
                {
                    string name = string.Format("Player{0}", i + 4);
                    Transform Player = Main.Find(name);
                    Transform flame = Player.Find("Flame");
                    if (flame != null)
                    {
                        lastBall = i + 4;
                        currentBall = i + 4;
                        flame.gameObject.SetActive(true);
                    }
                }
            }
        }

        //本地玩家头像框状态显示
        for (int i = 0; i < 6; i++)
        {
            // The local seat is found by matching the UserName text written above against the
            // local user's name. Shine is turned on for every seat showing that name and off for
            // the rest.
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                for (int j = 0; j < 6; j++)
                {
                    string name = string.Format("Player{0}", j + 1);
                    if (Main.Find(name).Find("name/UserName").GetComponent<Text>().text == data.matcRoom.UserInfoList[i].userName)
                    {
                        Main.Find(name + "/Shine").gameObject.SetActive(true);
                    }
                    else
                    {
                        Main.Find(name + "/Shine").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    #endregion
}
