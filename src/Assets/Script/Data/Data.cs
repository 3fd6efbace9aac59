/*
 * Plain data classes with public fields and no methods, so other code does all the reading and
 * writing. Data is the root of the local state: it owns the player's User, the current MatchRoom
 * and lists of Role, CardClass, Goods and Message. A User nests its friends as further User
 * objects, a MatchRoom starts with six RoomUserInfo seats already created, and a Role holds
 * RoleSkill entries. Every List field is created with its object, so none starts null, and all but
 * the seat list start empty. Strings, Mail.MailPropArray and the GameObject fields start null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 本地数据
/// </summary>
public class Data
{
    /// <summary>
    /// A fresh Data already holds a User and a MatchRoom with its six seats, so code can read
    /// MyUser.ID or matcRoom.UserInfoList[5] before any server data arrives; the int fields just
    /// read 0.
    /// </summary>
    public User MyUser = new User();                             //自己
    public MatchRoom matcRoom = new MatchRoom();                 //当前房间
    public List<Role> RoleInfoList = new List<Role>();           //球员
    public List<CardClass> CardList = new List<CardClass>();     //手牌
    public List<Goods> goods = new List<Goods>();                //物品
    public List<Message> ChatMsg = new List<Message>();          //好友聊天
    /// <summary>
    /// MyTeam and RoomType start at 0. This RoomType is a separate field from matcRoom.RoomType,
    /// and nothing here keeps the two in step.
    /// </summary>
    public int MyTeam;
    public int RoomType;
}

/// <summary>
/// 玩家（自己和好友）
/// </summary>
public class User
{
    public int ID;
    public string userName;
    public int UserImg;
    public int Level;
    public int VIPLevel;
    public int Gold;
    public int Masonry;
    public int IsLock;
    public string deblockingTime;
    public int IsUpDateName;
    public int UserState;
    /// <summary>
    /// Each friend is a full User with its own FriendList, so the structure can nest; the list
    /// starts empty, not null.
    /// </summary>
    public List<User> FriendList = new List<User>();
    //经验
    public int CurrentExperience;
    public int UpGradeExperience;
    public int TotalExperience;
    //战绩
    public int Win;
    /// <summary>
    /// Win is an int while Flee and Total are floats, so Win / Total divides in floating point: 3 /
    /// 4f gives 0.75, where 3 / 4 in ints would give 0.
    /// </summary>
    public float Flee;
    public float Total;
    public int ArenaScore;
    /// <summary>
    /// Every new User starts with 100 here. Nothing in this class reads VIPLevel, so any other
    /// limit has to be assigned by outside code.
    /// </summary>
    public int MaxGameNum = 100;     //每天比赛场数上限（VIP6起150）
    public int userClassicCount;
    public float userClassicWin;
    public int userArenaCount;
    public float userArenaWin;
    public int userMasonryCount;
    public float userMasonryWin;
    public int userMaxClassicalNumber;
    public int userCurrentClassicalNumber;
    public int userMaxArenaNumber;
    public int userCurrentArenaNumber;
    public int userMaxMasonryNumber;
    public int userCurrentMasonryNumber;
    //球员
    public int RoleNumber;
    public int userOwnRoleNumber;
    public int userOwnClassicNumber;
    public int userOwnEliteNumber;
    public int userOwnGeniusNumber;
    //剩余场次
    public int roleNoviceNumber;
    public int roleClassicalNumber;
    public int roleArenaNumber;
    public int roleMasonryNumber;
    public int ClassicNumber;
    public int ArenaNumber;
    public int MasonryNumber;
    //教学、每日
    public int TeachingChapterVal;
    public int LJQD;
    public int DLJL;
}

/// <summary>
/// 房间
/// </summary>
public class MatchRoom
{
    //六个座位，按位置取用
    public List<RoomUserInfo> UserInfoList = new List<RoomUserInfo>
    {
        new RoomUserInfo(), new RoomUserInfo(), new RoomUserInfo(),
        new RoomUserInfo(), new RoomUserInfo(), new RoomUserInfo(),
    };
    public int RoomID;
    public int RoomType;
    public int Level_limit;
    /// <summary>
    /// UserNumber is its own field, not a count of UserInfoList, which starts with six entries
    /// whether or not a seat is taken.
    /// </summary>
    public int UserNumber;
    public int OutTiem;
    public int CantTalk;
    public int AllCardNumber;
    public int MyTeamScore;
    public int OtherTeamScore;
}

/// <summary>
/// 房间里的玩家
/// </summary>
public class RoomUserInfo
{
    public int ID;
    public string userName;
    public int HeadImg;
    public int Level;
    public int VIPLevel;
    public int Postion;
    public int RoomMaster;
    public int Ready;
    public int RoleID;
    public int RoleNumber;
    public int Team;
    public int Region;
    public int CardNumber;
    public int MakerState;
    public int ContraPositionID;
    public int HoldBallStart;
    public int HitRate;
    public int TuoGuanState;
    /// <summary>
    /// A list of ints here, unlike User.UserState, which is a single int; it starts empty.
    /// </summary>
    public List<int> UserState = new List<int>();
    //战绩
    public float Win;
    public float Flee;
    public float Total;
    public int ArenaScore;
    public float userClassicCount;
    public float userClassicWin;
    public float userArenaCount;
    public float userArenaWin;
    public float userMasonryCount;
    public float userMasonryWin;
    public int userOwnClassicNumber;
    public int userOwnEliteNumber;
    public int userOwnGeniusNumber;
}

/// <summary>
/// 房间列表项
/// </summary>
public class RoomListInfo
{
    public int orderID;
    public int roomID;
    public int LevelLimit;
    public int Max_Min;
    public int Number;
    public int OutTime;
    public int isPaswd;
}

/// <summary>
/// 球员
/// </summary>
public class Role
{
    /// <summary>
    /// NotActivated is 0, the default of an int, so a new Role's isActivate equals
    /// (int)IsActivateRole.NotActivated until it is assigned.
    /// </summary>
    public enum IsActivateRole
    {
        NotActivated = 0,
        Active = 1,
    }

    public int roleId;
    public string roleName;
    public int roleNumber;
    public string roleEpithet;
    public string rolePosition;
    public string roleStyle;
    public string roleSex;
    public int roleAttack;
    public int roleDefense;
    public int roleTwoPointBall;
    public int roleThreePointBall;
    public int roleHeight;
    public List<RoleSkill> SkillList = new List<RoleSkill>();
    public string roleProfiles;
    public string supplementaryInstructions;
    public string acquisitionMode;
    public int isInfo;
    public int isActivate;
    public int isHave;
    public int roleCategory;
    public string roleGetTime;
    public string roleActivateTime;
    public string roleEffectiveTime;
    public int roleClassicCount;
    public int roleClassicWin;
    public int roleArenaCount;
    public int roleArenaWin;
    public int roleAiamondCount;
    public int roleAiamondWin;
}

/// <summary>
/// 球员技能
/// </summary>
public class RoleSkill
{
    public int SkillID;
    public string SkillsName;
    public string SkillsType;
    public string SkillsIntroduce;
}

/// <summary>
/// 卡牌
/// </summary>
public class CardClass
{
    public int CardName;
    public int CardColor;
}

/// <summary>
/// 物品
/// </summary>
public class Goods
{
    public string GoodsName;
    public int GoodsNumber;
}

/// <summary>
/// 邮件
/// </summary>
public class Mail
{
    public int mailNumber;
    public int mailType;
    public string mailName;
    public string mailTheme;
    public string mailContent;
    public string mailSendName;
    public string mailTime;
    public int mailState;
    public int mailGetState;
    public int mailRewardGold;
    public int mailRewardDiamond;
    /// <summary>
    /// Unlike the List fields, this array is not created with the object, so it is null until
    /// assigned and must be checked before iterating.
    /// </summary>
    public MailProp[] MailPropArray;
}

/// <summary>
/// 邮件附带的道具
/// </summary>
public class MailProp
{
    public int PropId;
    public int PropCount;
}

/// <summary>
/// 好友聊天消息
/// </summary>
public class Message
{
    public int ID;
    public int FriendID;
    public string Msg;
    public bool isNewMgs;
}

/// <summary>
/// 升级信息
/// </summary>
public class UpLevelClass
{
    /// <summary>
    /// The values from before and after a gain sit side by side; the three GameObject fields start
    /// null until assigned.
    /// </summary>
    public int OldLevel;
    public int OldcurrentExp;
    public int OldUpNeedExp;
    public int NewLevel;
    public int NewcurrentExp;
    public int NewTotalExperience;
    public int GteExp;
    public GameObject UpLevel;
    public GameObject LevelText;
    public GameObject UpLevelText;
}
