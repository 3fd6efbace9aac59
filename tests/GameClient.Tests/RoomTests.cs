/*
 * Drives the game client through its room screens with scripted server replies, then checks what
 * each screen shows and which requests it sends. A Game takes reply lines of the form request =>
 * reply, built here from Rooms' builders plus a test's own lines. Tests then click, type or push
 * server messages and wait for the prefabs to change. Rooms holds the panel paths, the reply-line
 * builders and small input helpers. RoomListTests covers the classic room list, MatchingRoomTests
 * the waiting room of the novice, sports and diamond rooms, and RoomTests the classic room and the
 * player pick. Besides the UI text, tests read Root.data, the state the screens share.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Reply lines and prefab states that the room tests share.
static class Rooms
{
    /// <summary>
    /// Each panel path ends in a slash so that a child name can be appended directly; Shown trims
    /// the slash to test the panel object itself.
    /// </summary>
    public const string Lobby = Game.Layer + "MainCanvas(Clone)/";
    public const string List = Game.Layer + "RoomList(Clone)/";
    public const string Matching = Game.Layer + "MatchingRoom(Clone)/";
    public const string Room = Game.Layer + "Room(Clone)/";

    // The shipped user at another level, with 3 players for every kind of room.
    public static string[] User(int level, int diamonds = 120)
    {
        // Only the level and the diamonds vary. The second line answers the role request with 3
        // four times, which EnterLobby waits for as roleNoviceNumber.
        return new[] {
            "CSLogic_GetUserInfo => SCLogic_GetUserInfo $I1 S:Tester I:1 I:" + level + " I:5000 I:" + diamonds + " I:3 I:300 I:1000 I:1000 I:0 I:3 I:0 I:10 I:4 I:3 I:0 I:0 I:0 S:\"\" I:1 I:10 I:3 I:0 I:0 I:0 I:0 I:3 I:0 I:0 I:0 I:0 I:0",
            "CSLogic_GetRoleAvailable => SCLogic_RoleAvailableBack $I1 I:3 I:3 I:3 I:3" };
    }

    // SCLogic_GetRoomInfo's player: ID, name, VIP, level, arena score, win, total, flee, seat, master, ready, head, 9 counts.
    public static string RoomUser(int id, string name, int seat, int master, int ready)
    {
        // For RoomUser(1001, "Tester", 1, 1, 0) this yields Tester in seat 1, as master and not
        // ready. The other fields are fixed, so every room player shows level 20 (the test reads
        // "Lv.20" for Rival).
        return $" I:{id} S:{name} I:1 I:20 I:0 I:3 I:10 I:0 I:{seat} I:{master} I:{ready} I:3 I:10 I:3 I:0 I:0 I:0 I:0 I:3 I:0 I:0";
    }

    // SCLogic_GetMatchingRoomInfo's player: ID, name, VIP, level, arena score, win, flee, total, head, seat, master, ready, 9 counts.
    public static string MatchingUser(int id, string name, int seat, int master, int ready)
    {
        // The fields of RoomUser in another order: seat, master and ready come after the head, one
        // place later than in RoomUser. The level is fixed at 30.
        return $" I:{id} S:{name} I:1 I:30 I:0 I:3 I:0 I:10 I:3 I:{seat} I:{master} I:{ready} I:10 I:3 I:0 I:0 I:0 I:0 I:3 I:0 I:0";
    }

    // SCLogic_GetPlayerFriend's online friend: ID, name, VIP, level, head, state 1, flee, total, 23 counts (3 players each kind, unless given).
    public static string Friend(int id, string name, int level, int head = 1, int diamonds = 500, int diamondPlayers = 3)
    {
        // The defaults give a friend who passes the diamond room's checks, with 500 diamonds and 3
        // diamond players. ADiamondRoomInvitesNoFriendWithoutDiamondPlayersOrDiamonds lowers one
        // of these per friend. A head of 0 is used for a friend with no head image.
        return $" I:{id} S:{name} I:0 I:{level} I:{head} I:1 I:0 I:10 I:100 I:10 I:5 I:0 I:100 I:0 I:0 I:0 I:100 I:0 I:0 I:0 I:1000 I:{diamonds} I:3 I:3 I:{diamondPlayers} I:3 I:3 I:0 I:0 I:3 I:0";
    }

    /// <summary>
    /// The panel constants end in a slash, which is removed before the lookup. Tests take false as
    /// the panel being closed.
    /// </summary>
    public static bool Shown(Game game, string panel) { return game.Has(panel.TrimEnd('/')); }

    /// <summary>
    /// A short click, followed by 0.2 seconds of frames so the seat handlers run before the next
    /// press.
    /// </summary>
    public static void Press(Game game, string path) { Engine.Click(game.Find(path)); game.Frames(0.2f); }

    /// <summary>
    /// A long press: the pointer stays down for one second of frames before it is released. The
    /// classic room treats this as a friend invite instead of a seat switch;
    /// ALongPressOnASeatInvitesFriendsOfTheRoomsLevel checks that no CSLogic_SwitchPostion is sent.
    /// </summary>
    public static void Hold(Game game, string path)
    {
        GameObject go = game.Find(path);
        Engine.PointerDown(go);
        game.Frames(1);
        Engine.PointerUp(go);
        game.Frames(0.2f);
    }

    // The lobby, once the players usable in each kind of room have come.
    public static void EnterLobby(Game game)
    {
        game.EnterLobby();
        // Waiting until roleNoviceNumber reaches 3 keeps any later room-button clicks behind the
        // role reply being stored in Root.data.
        Assert.True(game.WaitFor(() => Root.data.MyUser.roleNoviceNumber == 3));
    }

    /// <summary>
    /// Returns the i-th child of the object at path. Tests use it to reach friend rows, which
    /// appear in the order the reply lists them.
    /// </summary>
    public static Transform Child(Game game, string path, int i) { return game.Find(path).transform.GetChild(i); }
}

// RoomList: the classic rooms by page, creating, joining, quick enter.
public class RoomListTests
{
    /// <summary>
    /// One page of six classic rooms after a leading 0 and the count 6. Each room takes seven
    /// fields, starting with its index. Only the entry for 2002 ends in 1, and RoomInfo2 is the row
    /// drawn with a lock.
    /// </summary>
    static readonly string[] Page = {
        "CSLogic_GetRoomList => SCLogic_GetRoomList I:0 I:6 I:1 I:2001 I:0 I:20 I:3 I:0 I:0 I:2 I:2002 I:0 I:10 I:2 I:0 I:1 I:3 I:2003 I:1 I:30 I:1 I:0 I:0"
            + " I:4 I:2004 I:0 I:30 I:5 I:0 I:0 I:5 I:2005 I:2 I:0 I:4 I:0 I:0 I:6 I:2006 I:0 I:20 I:1 I:0 I:0" };

    /// <summary>
    /// Level 20 clears the classic room's level-15 gate. The page reply is always included and the
    /// test's lines follow it. Waiting for RoomInfo6's name means the whole page is drawn before
    /// the test acts.
    /// </summary>
    static Game Open(params string[] lines)
    {
        Game game = new Game(Rooms.User(20).Concat(Page).Concat(lines).ToArray());
        Rooms.EnterLobby(game);
        game.Click(Rooms.Lobby + "b_ClassicRoom");
        Assert.True(game.WaitFor(() => game.Has(Rooms.List + "Body/RoomInfo6/RoomName/Text")));
        return game;
    }

    [Fact]
    public void TheListShowsTheRoomsAndTurnsPages()
    {
        using (Game game = Open())
        {
            // The opening request carries the user ID 1001 followed by two zeros.
            Assert.Equal(new[] { "1001", "0", "0" }, game.Received("CSLogic_GetRoomList").Fields);
            string room = Rooms.List + "Body/RoomInfo3/";
            Assert.Equal("2003", game.Text(room + "RoomName/Text"));
            // Room 2003's band, 30-44, lies above the user's level 20, which
            // ARoomOfAnotherLevelIsNotJoined relies on.
            Assert.Equal("30-44", game.Text(room + "Level/Text"));
            Assert.Equal("30s", game.Text(room + "OutTime/Text"));
            Assert.Equal("1", game.Text(room + "PeopleNumber/Text"));
            Assert.False(game.Has(room + "RoomName/Lock"));
            Assert.True(game.Has(Rooms.List + "Body/RoomInfo2/RoomName/Lock"));
            // Turning down sends 2 and 6, the index of the last room on the page. Turning up from
            // that same page then sends 1 and 1, the index of its first room.
            game.Click(Rooms.List + "Bottom/DownPage");
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_GetRoomList").Count == 2));
            Assert.Equal(new[] { "1001", "2", "6" }, game.Sent("CSLogic_GetRoomList")[1].Fields);
            game.Click(Rooms.List + "Bottom/UpPage");
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_GetRoomList").Count == 3));
            Assert.Equal(new[] { "1001", "1", "1" }, game.Sent("CSLogic_GetRoomList")[2].Fields);
            // the first page (Max_Min 1) can't be turned up
            game.Server.Push("SCLogic_GetRoomList I:1 I:1 I:1 I:2001 I:0 I:20 I:3 I:1 I:0");
            // With Max_Min 1 the up button is disabled. RoomInfo2 is blanked because the pushed
            // page lists only one room, so rows past the count are cleared.
            Assert.True(game.WaitFor(() => !game.Find(Rooms.List + "Bottom/UpPage").GetComponent<Button>().interactable));
            Assert.Equal("", game.Text(Rooms.List + "Body/RoomInfo2/RoomName/Text"));
        }
    }

    [Fact]
    public void APageOfFewerRoomsTurnsDown()
    {
        string page = "CSLogic_GetRoomList => SCLogic_GetRoomList I:0 I:2 I:1 I:2001 I:0 I:20 I:3 I:0 I:0 I:2 I:2002 I:1 I:30 I:1 I:0 I:1";
        using (Game game = new Game(Rooms.User(20).Append(page).ToArray()))
        {
            Rooms.EnterLobby(game);
            game.Click(Rooms.Lobby + "b_ClassicRoom");
            Assert.True(game.Shows(Rooms.List + "Body/RoomInfo2/RoomName/Text", "2002"));
            game.Click(Rooms.List + "Bottom/DownPage");
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_GetRoomList").Count == 2));
            // The page holds only two rooms, so turning down sends the last index, 2, where the
            // full page sent 6.
            Assert.Equal(new[] { "1001", "2", "2" }, game.Sent("CSLogic_GetRoomList")[1].Fields);
        }
    }

    [Fact]
    public void CreatingARoomEntersIt()
    {
        using (Game game = Open())
        {
            game.Click(Rooms.List + "Bottom/CreatRoom");
            game.Type(Rooms.List + "CreatRoom/RoomID", "2010");
            game.Type(Rooms.List + "CreatRoom/Password", "1234");
            // The dropdown values are set directly on the components. The 0.1 seconds of frames
            // before CreatBtn let the form pick up the typed and chosen values.
            game.Find(Rooms.List + "CreatRoom/Level").GetComponent<Dropdown>().value = 0;
            game.Find(Rooms.List + "CreatRoom/OutHandTime").GetComponent<Dropdown>().value = 2;
            game.Frames(0.1f);
            game.Click(Rooms.List + "CreatRoom/CreatBtn");
            // After the ID come the room ID, the password, level choice 0, out-hand-time choice 2,
            // and 0 for the room type. The type becomes 1 when DontTalk is on, as the next test
            // shows.
            Assert.Equal(new[] { "1001", "2010", "1234", "0", "2", "0" }, game.Received("CSLogic_CreatRoom").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Head")));
            Assert.False(Rooms.Shown(game, Rooms.List));
            Assert.False(Rooms.Shown(game, Rooms.Lobby));
            // The level choice 0 ends up as the entered room's Level_limit in Root.data.
            Assert.Equal(0, Root.data.matcRoom.Level_limit);
        }
    }

    [Fact]
    public void ARoomIdIsFourDigitsAndARefusalIsShown()
    {
        using (Game game = Open("CSLogic_CreatRoom => SCLogic_CreatRoom $I1 I:-3"))
        {
            game.Click(Rooms.List + "Bottom/CreatRoom");
            // A three-digit room ID is refused on the client, so no CSLogic_CreatRoom goes out.
            game.Type(Rooms.List + "CreatRoom/RoomID", "201");
            game.Frames(0.1f);
            game.Click(Rooms.List + "CreatRoom/CreatBtn");
            Assert.Empty(game.Sent("CSLogic_CreatRoom"));
            game.Type(Rooms.List + "CreatRoom/RoomID", "2011");
            game.Find(Rooms.List + "CreatRoom/DontTalk").GetComponent<Toggle>().isOn = true;  // no talk: the room's type
            game.Frames(0.1f);
            game.Click(Rooms.List + "CreatRoom/CreatBtn");
            // Field 5 is the room type, 1 with DontTalk on. The I:-3 reply then brings up a
            // message box under the list, and no room opens.
            Assert.Equal("1", game.Received("CSLogic_CreatRoom").Fields[5]);
            Assert.True(game.WaitFor(() => game.Has(Rooms.List + "Message(Clone)")));
            Assert.Equal("创建房间与自己等级不符合！", game.Text(Rooms.List + "Message(Clone)/Message/Body/Text"));
            Assert.False(Rooms.Shown(game, Rooms.Room));
        }
    }

    [Fact]
    public void JoiningARoomOfTheListAndQuickEnter()
    {
        using (Game game = Open())
        {
            // Clicking a list entry sends only the user ID and that room's ID.
            game.Click(Rooms.List + "Body/RoomInfo2");
            Assert.Equal(new[] { "1001", "2002" }, game.Received("CSLogic_EnterRoom").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Head")));
            Assert.False(Rooms.Shown(game, Rooms.List));
        }
        using (Game game = Open())
        {
            game.Click(Rooms.List + "Bottom/QuickJoinRoom");
            // Quick enter needs no entry to be chosen; it sends the ID and 1.
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSLogic_QuickEnterRoom").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Head")));
        }
    }

    [Fact]
    public void ARoomOfAnotherLevelIsNotJoined()
    {
        using (Game game = Open())
        {
            // The band 30-44 excludes level 20, so the refusal appears at once. Even after 0.3
            // seconds, no CSLogic_EnterRoom has been sent.
            game.Click(Rooms.List + "Body/RoomInfo3");
            Assert.Equal("等级不符合房间要求，不能进入房间！", game.Text(Rooms.List + "Message(Clone)/Message/Body/Text"));
            game.Frames(0.3f);
            Assert.Empty(game.Sent("CSLogic_EnterRoom"));
        }
    }

    [Fact]
    public void APasswordRoomAsksForThePassword()
    {
        // CSLogic_EnterRoom is answered -3 with a second value of 1, which opens the password
        // form. The password join is then answered 0, which lets the user into the room.
        using (Game game = Open("CSLogic_EnterRoom => SCLogic_EnterRoom $I1 I:-3 $I2 I:1",
                                "CSLogic_JoinPasswordRoom => SCLogic_EnterRoom $I1 I:0 $I2 I:0"))
        {
            game.Click(Rooms.List + "Body/RoomInfo1");
            Assert.True(game.WaitFor(() => game.Has(Rooms.List + "JoinRoom/JoinBtn")));
            Assert.Equal("2001", game.Text(Rooms.List + "JoinRoom/RoomID/Text"));
            game.Type(Rooms.List + "JoinRoom/Password", "1234");
            game.Click(Rooms.List + "JoinRoom/JoinBtn");
            // The password join sends the room ID again, with 1 and the typed password.
            Assert.Equal(new[] { "1001", "2001", "1", "1234" }, game.Received("CSLogic_JoinPasswordRoom").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Head")));
        }
    }

    [Fact]
    public void AWrongPasswordOrAFullRoomIsRefused()
    {
        using (Game game = Open("CSLogic_EnterRoom => SCLogic_EnterRoom $I1 I:-3 $I2 I:1",
                                "CSLogic_JoinPasswordRoom => SCLogic_EnterRoom $I1 I:-5"))
        {
            game.Click(Rooms.List + "Body/RoomInfo1");
            Assert.True(game.WaitFor(() => game.Has(Rooms.List + "JoinRoom/JoinBtn")));
            // A two-digit password is refused on the client, with a prompt under the list, before
            // anything is sent.
            game.Type(Rooms.List + "JoinRoom/Password", "12");
            game.Click(Rooms.List + "JoinRoom/JoinBtn");
            Assert.Equal("密码格式不正确，无法进入房间！", game.Text(Rooms.List + "Prompt(Clone)/Text"));
            Assert.Empty(game.Sent("CSLogic_JoinPasswordRoom"));
            game.Type(Rooms.List + "JoinRoom/Password", "9999");
            game.Click(Rooms.List + "JoinRoom/JoinBtn");
            // Once the request goes out, the -5 reply brings up a prompt on the top layer, not
            // under the list.
            game.Received("CSLogic_JoinPasswordRoom");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "Prompt(Clone)/Text")));
            Assert.Equal("密码不正确！", game.Text(Game.Layer + "Prompt(Clone)/Text"));
            Assert.False(Rooms.Shown(game, Rooms.Room));
        }
        // -4 from CSLogic_EnterRoom is the full-room case, which is also shown as a prompt on the
        // top layer.
        using (Game game = Open("CSLogic_EnterRoom => SCLogic_EnterRoom $I1 I:-4"))
        {
            game.Click(Rooms.List + "Body/RoomInfo1");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "Prompt(Clone)/Text")));
            Assert.Equal("该房间人满，无法进入游戏！", game.Text(Game.Layer + "Prompt(Clone)/Text"));
            Assert.False(Rooms.Shown(game, Rooms.Room));
        }
    }

    [Fact]
    public void TheClassicRoomsWantLevel15()
    {
        // The bare Game gives the shipped user, who is shown at Lv.12 in the novice test. That is
        // under 15, so the list never opens.
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Rooms.Lobby + "b_ClassicRoom");
            Assert.Equal("等级未达到15级无法加入经典场！", game.Text(Game.Layer + "Prompt(Clone)/Text"));
            Assert.False(Rooms.Shown(game, Rooms.List));
        }
    }
}

// MatchingRoom: the novice, sports and diamond rooms' waiting room, alone or as a team.
public class MatchingRoomTests
{
    // A team of two in the sports room, with these players in the waiting room.
    static Game OpenTeam(string players, params string[] lines)
    {
        // Level 30 is above the sports room's 25. The given players are appended to the $I1
        // prefix, so the players string must begin with their count.
        Game game = new Game(Rooms.User(30).Concat(new[] { "CSLogic_GetMatchingRoomInfo => SCLogic_GetMatchingRoomInfo $I1 " + players }).Concat(lines).ToArray());
        Rooms.EnterLobby(game);
        game.Click(Rooms.Lobby + "b_SportsRoom");
        // The Many choice is the team mode and is sent as 2.
        game.Click(Rooms.Lobby + "b_SportsRoom/ShowSportsBtn/Many");
        Assert.Equal(new[] { "1001", "2" }, game.Received("CSLogic_SportsMatching").Fields);
        // Waiting for User2 ensures the second player is drawn before the test starts.
        Assert.True(game.WaitFor(() => game.Has(Rooms.Matching + "Body/User2/UserName")));
        return game;
    }

    [Fact]
    public void AloneInTheNoviceRoomMatchingFindsARoom()
    {
        // The bare Game's shipped user is one the novice room lets in.
        using (Game game = new Game())
        {
            Rooms.EnterLobby(game);
            game.Click(Rooms.Lobby + "b_NewmanRoom");
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSLogic_NoviceMatching").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Matching + "Body/User1/UserName")));
            Assert.False(Rooms.Shown(game, Rooms.Lobby));
            Assert.Equal("Tester", game.Text(Rooms.Matching + "Body/User1/UserName"));
            Assert.Equal("Lv.12", game.Text(Rooms.Matching + "Body/User1/Level"));
            Assert.StartsWith("新手场", game.Text(Rooms.Matching + "Shuoming"));
            Assert.False(game.Has(Rooms.Matching + "InvitationFriend"));
            Assert.Equal("开始匹配", game.Text(Rooms.Matching + "StartMatching/Text"));
            // Alone, the button sends CSLogic_StartMatching_One, and the matched room then
            // replaces the waiting room.
            game.Click(Rooms.Matching + "StartMatching");
            Assert.Equal(new[] { "1001", "4", "1" }, game.Received("CSLogic_StartMatching_One").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Body/User2/UserName")));
            Assert.Equal("Rookie", game.Text(Rooms.Room + "Body/User2/UserName"));
            Assert.StartsWith("新手场", game.Text(Rooms.Room + "Shuoming"));
            // A matched room has no ready step, so its Ready button is absent.
            Assert.False(game.Has(Rooms.Room + "Right/Ready"));
            Assert.False(Rooms.Shown(game, Rooms.Matching));
        }
    }

    [Fact]
    public void TheRoomsWantTheirLevels()
    {
        using (Game game = new Game(Rooms.User(20)))
        {
            Rooms.EnterLobby(game);
            // Level 20 is too high for the novice room and too low for the sports room's 25. Each
            // refusal is a prompt, and neither matching request goes out.
            game.Click(Rooms.Lobby + "b_NewmanRoom");
            Assert.Equal("你已经是高手级人物，不能进入新手场欺负新人哦！", game.Text(Game.Layer + "Prompt(Clone)/Text"));
            game.Click(Game.Layer + "Prompt(Clone)/Yes");
            game.Click(Rooms.Lobby + "b_SportsRoom");
            Assert.Equal("等级未达到25级无法进入竞技场！", game.Text(Game.Layer + "Prompt(Clone)/Text"));
            game.Frames(0.3f);
            Assert.Empty(game.Sent("CSLogic_NoviceMatching"));
            Assert.Empty(game.Sent("CSLogic_SportsMatching"));
        }
    }

    [Fact]
    public void TheDiamondRoomWants300Diamonds()
    {
        // User(30) keeps the default 120 diamonds, below the 300 the diamond room wants. With 500
        // the user passes, but a message must be accepted before CSLogic_MasonryMatching is sent.
        using (Game game = new Game(Rooms.User(30)))
        {
            Rooms.EnterLobby(game);
            game.Click(Rooms.Lobby + "b_MasonryRoom");
            Assert.Equal("钻石不足，不能进入钻石场。", game.Text(Game.Layer + "Prompt(Clone)/Text"));
        }
        using (Game game = new Game(Rooms.User(30, 500)))
        {
            Rooms.EnterLobby(game);
            game.Click(Rooms.Lobby + "b_MasonryRoom");
            game.Click(Rooms.Lobby + "b_MasonryRoom/ShowMasonryBtn/one");
            game.Click(Rooms.Lobby + "Message(Clone)/Message/Yes");
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSLogic_MasonryMatching").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Matching + "Body/User1/UserName")));
            Assert.StartsWith("每名玩家每天最多参加100场钻石场比赛", game.Text(Rooms.Matching + "Shuoming"));
        }
    }

    [Fact]
    public void TheMasterStartsWithThreePlayersReady()
    {
        // Tester is master in seat 1 with one ready mate, so the team lacks its third player.
        using (Game game = OpenTeam("I:2" + Rooms.MatchingUser(1001, "Tester", 1, 1, 0) + Rooms.MatchingUser(1003, "Mate", 2, 0, 1)))
        {
            game.Server.Push("SCLogic_LeaveMatchingRoom I:1001 I:1001 I:0");  // the user is out: the lobby, then the same room again
            Assert.True(game.WaitFor(() => Rooms.Shown(game, Rooms.Lobby) && !Rooms.Shown(game, Rooms.Matching)));
            // Entering again shows the same two players, because the reply line for
            // CSLogic_GetMatchingRoomInfo is unchanged.
            game.Click(Rooms.Lobby + "b_SportsRoom");
            game.Click(Rooms.Lobby + "b_SportsRoom/ShowSportsBtn/Many");
            Assert.True(game.WaitFor(() => game.Has(Rooms.Matching + "Body/User2/UserName")));
            Assert.Equal("开始匹配", game.Text(Rooms.Matching + "StartMatching/Text"));
            Assert.True(game.Has(Rooms.Matching + "InvitationFriend"));
            game.Click(Rooms.Matching + "StartMatching");
            // With only two players the start is refused by a message under Canvas, not inside the
            // matching panel.
            Assert.Equal("组队匹配必须满足人数为3人，请添加好友。", game.Text("Canvas/Message(Clone)/Message/Body/Text"));
            game.Click("Canvas/Message(Clone)/Message/Yes");
            // The push carries only the third player, in seat 3 and ready. The start then goes
            // out, so the two players already seated are kept.
            game.Server.Push("SCLogic_GetMatchingRoomInfo I:1001 I:1" + Rooms.MatchingUser(1004, "Mate2", 3, 0, 1));
            Assert.True(game.WaitFor(() => game.Has(Rooms.Matching + "Body/User3/UserName")));
            game.Click(Rooms.Matching + "StartMatching");
            Assert.Equal(new[] { "1001", "3", "1" }, game.Received("CSLogic_StartMatching_Many").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Head")));
        }
    }

    [Fact]
    public void FriendsAreInvitedOnceIn10Seconds()
    {
        string friends = "CSLogic_GetFriendInfo => SCLogic_GetPlayerFriend $I1 I:2" + Rooms.Friend(2001, "Ally", 30) + Rooms.Friend(2002, "Newbie", 20, 0);  // Newbie: no head image (0)
        using (Game game = OpenTeam("I:2" + Rooms.MatchingUser(1001, "Tester", 1, 1, 0) + Rooms.MatchingUser(1003, "Mate", 2, 0, 1), friends))
        {
            int asked = game.Sent("CSLogic_GetFriendInfo").Count;  // the lobby asks too
            game.Click(Rooms.Matching + "InvitationFriend");
            // The invite button asks for the friend list once more.
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_GetFriendInfo").Count == asked + 1));
            string content = Rooms.Matching + "Friend/FriendList/Mask/Content";
            Assert.True(game.WaitFor(() => game.Has(content + "/RoomFriendList(Clone)")));
            Assert.Equal("Ally", Rooms.Child(game, content, 0).Find("Name").GetComponent<Text>().text);
            // The row buttons are fetched once and reused, so every later click hits the same row.
            GameObject ally = Rooms.Child(game, content, 0).Find("Button").gameObject, newbie = Rooms.Child(game, content, 1).Find("Button").gameObject;
            Engine.Click(ally);
            Assert.Equal(new[] { "1001", "2001" }, game.Received("CSLogic_InvitationFriend").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Matching + "Message(Clone)")));
            Assert.Equal("邀请信息已发送，等待对方同意！", game.Text(Rooms.Matching + "Message(Clone)/Message/Body/Text"));
            Engine.Click(ally);
            // A second click straight away is refused by the cooldown. The prompt must be closed
            // before the next click.
            Assert.Equal("邀请过于频繁，请稍后再邀请哦！", game.Text(Rooms.Matching + "Prompt(Clone)/Text"));
            game.Click(Rooms.Matching + "Prompt(Clone)/Yes");
            Engine.Click(newbie);
            // Newbie's level 20 is under the sports room's 25, so Newbie is refused and no invite
            // is sent.
            Assert.Equal("该好友等级未达到25级，不能进入竞技场", game.Text(Rooms.Matching + "Prompt(Clone)/Text"));
            // After ten seconds of frames the cooldown has passed, and the second
            // CSLogic_InvitationFriend goes out; the Newbie click added none.
            game.Frames(10);
            Engine.Click(ally);
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_InvitationFriend").Count == 2));
        }
    }

    [Fact]
    public void AMemberGetsReadyChatsAndSeesThePlayersCard()
    {
        // Here Mate is master in seat 1 and Tester is a member in seat 2, so the button is the
        // ready button.
        using (Game game = OpenTeam("I:2" + Rooms.MatchingUser(1003, "Mate", 1, 1, 0) + Rooms.MatchingUser(1001, "Tester", 2, 0, 0),
                                    "CSLogic_AddFriend => SCLogic_AddFriendApply $I1 I:1"))
        {
            Assert.Equal("准备", game.Text(Rooms.Matching + "StartMatching/Text"));
            game.Click(Rooms.Matching + "StartMatching");
            // The request sends 0 to get ready (the classic room sends 1 to cancel).
            // UserInfoList[1] is seat 2's entry and turns ready once the reply is handled.
            Assert.Equal(new[] { "1001", "0" }, game.Received("CSLogic_RoomReady").Fields);
            Assert.True(game.WaitFor(() => game.Text(Rooms.Matching + "StartMatching/Text") == "取消准备"));
            Assert.Equal(1, Root.data.matcRoom.UserInfoList[1].Ready);

            game.Click(Rooms.Matching + "Chat");
            game.Type(Rooms.Matching + "ChatObj/NewsInput", "gogo");
            game.Click(Rooms.Matching + "ChatObj/Button");
            Assert.Equal(new[] { "1001", "gogo" }, game.Received("CSRoom_ChatMessage").Fields);
            // The chat line is reached from the panel root through Body's parent. Here it carries
            // no color tag, unlike the classic room's own line.
            Assert.Equal("【当前】Tester:gogo", game.Find(Rooms.Matching + "Body").transform.parent.Find("ChatObj/News/NewsConter/Makes/Content/ChatList(Clone)").GetComponent<Text>().text);
            // The bubble appears over the sender's seat, User2.
            Assert.Equal("gogo", game.Text(Rooms.Matching + "Body/User2/ShowChatMsg/Text"));

            game.Click(Rooms.Matching + "Body/User1");
            Assert.Equal("Mate", game.Text(Rooms.Matching + "UserInformation/Information/Name_zhi"));
            game.Click(Rooms.Matching + "UserInformation/AddFriend");
            Assert.Equal(new[] { "1001", "1003" }, game.Received("CSLogic_AddFriend").Fields);
            game.Click(Rooms.Matching + "UserInformation/AddBlackList");
            Assert.Equal(new[] { "1001", "1003" }, game.Received("CSLogic_AddBlackList").Fields);
            // On the user's own card the friend button is absent.
            game.Click(Rooms.Matching + "Body/User2");
            Assert.False(game.Has(Rooms.Matching + "UserInformation/AddFriend"));

            game.Click(Rooms.Matching + "Back");
            // Back sends the leave request and the lobby returns at once, without waiting for a
            // reply.
            Assert.Equal(new[] { "1001" }, game.Received("CSLogic_LeaveMatchingRoom").Fields);
            Assert.True(Rooms.Shown(game, Rooms.Lobby));
            Assert.False(Rooms.Shown(game, Rooms.Matching));
        }
    }
}

// Room: the classic room (seats, ready, switching, kicking out, inviting, chat) and the matched rooms' start.
public class RoomTests
{
    // Quick enter from the classic room list into room 3001 (levels 15-29) with these players.
    static Game Open(string players, params string[] lines) { return Open(1, players, lines); }

    // The same into a room of this type (1 classic, 2 diamond, 3 arena).
    static Game Open(int type, string players, params string[] lines)
    {
        // The GetRoomInfo reply carries the room type and the room ID 3001 ahead of the players.
        // Level 20 both opens the classic list and fits the room's band.
        Game game = new Game(Rooms.User(20).Concat(new[] { $"CSLogic_GetRoomInfo => SCLogic_GetRoomInfo $I1 I:{type} I:3001 I:20 " + players }).Concat(lines).ToArray());
        Rooms.EnterLobby(game);
        game.Click(Rooms.Lobby + "b_ClassicRoom");
        game.Click(Rooms.List + "Bottom/QuickJoinRoom");
        // Waits until seat 1 is drawn in room 3001.
        Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Body/User1/UserName")));
        return game;
    }

    /// <summary>
    /// Tester is master in seat 1 and not ready; Rival sits in seat 2 and is ready.
    /// </summary>
    static readonly string MasterAndRival = "I:2 I:0" + Rooms.RoomUser(1001, "Tester", 1, 1, 0) + Rooms.RoomUser(1002, "Rival", 2, 0, 1);

    [Fact]
    public void TheMasterSeesTheSeatsAndStartsTheGameAfterTheCountDown()
    {
        using (Game game = Open(MasterAndRival))
        {
            Assert.Equal("3001", game.Text(Rooms.Room + "Head/RoomName_zhi"));
            Assert.Equal("Tester", game.Text(Rooms.Room + "Body/User1/UserName"));
            Assert.Equal("Rival", game.Text(Rooms.Room + "Body/User2/UserName"));
            Assert.Equal("Lv.20", game.Text(Rooms.Room + "Body/User2/Level"));
            Assert.True(game.Has(Rooms.Room + "Body/User1/HeadPortrait/RoomBoss"));
            Assert.False(game.Has(Rooms.Room + "Body/User2/HeadPortrait/RoomBoss"));
            Assert.Equal("开始", game.Text(Rooms.Room + "Right/Ready/Text"));
            Button ready = game.Find(Rooms.Room + "Right/Ready").GetComponent<Button>();
            // The master's start button stays disabled until a countdown arrives.
            Assert.False(ready.interactable);
            // The pushed countdown ends in 15, which the head shows as TimeCount. The countdown
            // also enables the start button.
            game.Server.Push("SCLogic_Countdown I:1001 I:1 I:1 I:1001 I:15");
            Assert.True(game.WaitFor(() => game.Text(Rooms.Room + "Head/TimeCount") == "15"));
            Assert.True(ready.interactable);
            game.Click(Rooms.Room + "Right/Ready");
            Assert.Equal(new[] { "1001" }, game.Received("CSLogic_StartGame").Fields);
            // Starting closes the room and opens the player pick. The game layout appears only
            // after SCRoom_EnterGame.
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "SelectRole(Clone)")));
            Assert.False(Rooms.Shown(game, Rooms.Room));
            game.Server.Push("SCRoom_EnterGame I:1001 I:0");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "GameLayout(Clone)")));
        }
    }

    [Fact]
    public void ThePlayerPickShowsEachPickAndFiltersByPosition()
    {
        using (Game game = Open(MasterAndRival))
        {
            game.Server.Push("SCLogic_Countdown I:1001 I:1 I:1 I:1001 I:15");
            Assert.True(game.WaitFor(() => game.Find(Rooms.Room + "Right/Ready").GetComponent<Button>().interactable));
            game.Click(Rooms.Room + "Right/Ready");
            // pick is the player pick panel; roles is its scrolled list of rows named Player plus
            // a number.
            string pick = Game.Layer + "SelectRole(Clone)/", roles = pick + "Layout/LayoutAll/Makes/Content/";
            Assert.True(game.WaitFor(() => game.Has(pick.TrimEnd('/'))));
            // Information and the teammate heads stay empty until a role is chosen.
            Assert.False(game.Has(pick + "Information"));
            Assert.False(game.Has(pick + "TeamMateRoles/HeadImg1"));
            Assert.True(game.WaitFor(() => game.Has(roles + "Player35/Image/own(Clone)")));  // the roles not owned are marked
            game.Click(roles + "Player3");
            // Clicking a row asks for that role's details by its number, 3. Select then sends the
            // same number to take the role.
            Assert.Equal(new[] { "1001", "3" }, game.Received("CSRoom_SelectRoleInfo").Fields);
            Assert.True(game.WaitFor(() => game.Has(pick + "Information")));
            Assert.Equal(198f, game.Find(pick + "Information/sg").GetComponent<Slider>().value);
            game.Click(pick + "Select");
            Assert.Equal(new[] { "1001", "3" }, game.Received("CSRoom_SelectRole").Fields);
            // The user's own pick fills the first teammate head, and another teammate's
            // SCRoom_SelectRole fills the next.
            Assert.True(game.Has(pick + "TeamMateRoles/HeadImg1"));
            Assert.False(game.Has(pick + "TeamMateRoles/HeadImg2"));
            game.Server.Push("SCRoom_SelectRole I:1001 I:1002 I:20");
            Assert.True(game.WaitFor(() => game.Has(pick + "TeamMateRoles/HeadImg2")));
            game.Server.Push("SCRoom_OtherTeamSelectRole I:1001 I:1005 I:30");
            // Picks by the other team go to EnemyRoles, one head each.
            Assert.True(game.WaitFor(() => game.Has(pick + "EnemyRoles/HeadImg1")));
            Assert.False(game.Has(pick + "EnemyRoles/HeadImg2"));
            game.Server.Push("SCRoom_TempSelectRole I:1001 I:1002 I:5 I:-1");  // the mate's tentative pick
            // The last field of SCRoom_TempSelectRole is the earlier pick, -1 when there was none.
            // The new pick's row gets the otherSelect mark.
            Assert.True(game.WaitFor(() => game.Has(roles + "Player5/Image/otherSelect(Clone)")));
            // qianfengbtn keeps rows such as Player20 and hides Player3 and Player30. houweibtn
            // then shows Player3 and hides Player20.
            game.Click(pick + "qianfengbtn");
            Assert.True(game.Has(roles + "Player20"));
            Assert.False(game.Has(roles + "Player3") || game.Has(roles + "Player30"));
            game.Server.Push("SCRoom_TempSelectRole I:1001 I:1002 I:18 I:5");  // changed, from a row the filter hides
            Assert.True(game.WaitFor(() => game.Has(roles + "Player18/Image/otherSelect(Clone)")));
            game.Click(pick + "houweibtn");
            Assert.True(game.Has(roles + "Player3"));
            Assert.False(game.Has(roles + "Player20"));
        }
    }

    [Fact]
    public void AMemberSwitchesSeatThenGetsReady()
    {
        // Rival is master in seat 1 and Tester a member in seat 2, so there is no kick button and
        // the button reads as ready.
        using (Game game = Open("I:2 I:0" + Rooms.RoomUser(1002, "Rival", 1, 1, 0) + Rooms.RoomUser(1001, "Tester", 2, 0, 0)))
        {
            Assert.False(game.Has(Rooms.Room + "Body/User1/HeadPortrait/KickOutOneBtn"));
            Assert.Equal("准备", game.Text(Rooms.Room + "Right/Ready/Text"));
            // Pressing the occupied seat 1 sends nothing. Pressing the empty seat 3 sends one
            // switch carrying the seat number, and User2 disappears once Tester has moved.
            Rooms.Press(game, Rooms.Room + "Body/BackGround1");
            Rooms.Press(game, Rooms.Room + "Body/BackGround3");
            Assert.Equal(new[] { "1001", "3" }, game.Received("CSLogic_SwitchPostion").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Body/User3/UserName")));
            Assert.Equal("Tester", game.Text(Rooms.Room + "Body/User3/UserName"));
            Assert.False(game.Has(Rooms.Room + "Body/User2"));
            // Exactly one switch request, which shows the press on seat 1 was not sent.
            Assert.Single(game.Sent("CSLogic_SwitchPostion"));

            game.Click(Rooms.Room + "Right/Ready");
            // 0 asks to get ready. The label flips at once, before the reply sets Ready in
            // UserInfoList[1].
            Assert.Equal(new[] { "1001", "0" }, game.Received("CSLogic_Ready").Fields);
            Assert.Equal("取消准备", game.Text(Rooms.Room + "Right/Ready/Text"));
            Assert.True(game.WaitFor(() => Root.data.matcRoom.UserInfoList[1].Ready == 1));
            // While the player is ready, a seat press sends no switch.
            Rooms.Press(game, Rooms.Room + "Body/BackGround4");
            Assert.Single(game.Sent("CSLogic_SwitchPostion"));
            game.Click(Rooms.Room + "Right/Ready");
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_Ready").Count == 2));
            // The second click sends 1 to cancel, and the label returns to the ready text.
            Assert.Equal(new[] { "1001", "1" }, game.Sent("CSLogic_Ready")[1].Fields);
            Assert.Equal("准备", game.Text(Rooms.Room + "Right/Ready/Text"));
        }
    }

    [Fact]
    public void TheMasterKicksAPlayerOutAndLeaves()
    {
        using (Game game = Open(MasterAndRival))
        {
            // The kick button shows only for the master, on the other seats. It sends the kicked
            // player's ID, 1002.
            game.Click(Rooms.Room + "Body/User2/HeadPortrait/KickOutOneBtn");
            Assert.Equal(new[] { "1001", "1002" }, game.Received("CSLogic_KickRoom").Fields);
            Assert.True(game.WaitFor(() => !game.Has(Rooms.Room + "Body/User2")));
            // The kicked seat's entry stays in UserInfoList with ID 0 instead of being removed.
            Assert.Equal(0, Root.data.matcRoom.UserInfoList[1].ID);
            game.Click(Rooms.Room + "Back");
            // Leaving sends just the ID; the lobby comes back and the room closes.
            Assert.Equal(new[] { "1001" }, game.Received("CSLogic_LeaveRoom").Fields);
            Assert.True(game.WaitFor(() => Rooms.Shown(game, Rooms.Lobby)));
            Assert.False(Rooms.Shown(game, Rooms.Room));
        }
    }

    [Fact]
    public void ALongPressOnASeatInvitesFriendsOfTheRoomsLevel()
    {
        // Ally's level 20 lies inside room 3001's band of 15-29; Pro's 35 does not.
        string friends = "CSLogic_GetFriendInfo => SCLogic_GetPlayerFriend $I1 I:2" + Rooms.Friend(2001, "Ally", 20) + Rooms.Friend(2002, "Pro", 35);
        using (Game game = Open(MasterAndRival, friends))
        {
            int asked = game.Sent("CSLogic_GetFriendInfo").Count;  // the lobby asks too
            // Holding the empty seat 4 asks for the friend list instead of switching seats.
            Rooms.Hold(game, Rooms.Room + "Body/BackGround4");
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_GetFriendInfo").Count == asked + 1));
            Assert.Empty(game.Sent("CSLogic_SwitchPostion"));
            string content = Rooms.Room + "Friend/FriendList/Mask/Content";
            Assert.True(game.WaitFor(() => game.Has(content + "/RoomFriendList(Clone)")));
            GameObject ally = Rooms.Child(game, content, 0).Find("Button").gameObject, pro = Rooms.Child(game, content, 1).Find("Button").gameObject;
            Engine.Click(pro);
            // Pro is refused locally with a prompt, which must be closed before the next click.
            Assert.Equal("该好友等级不符合房间要求，不能进入房间！", game.Text(Rooms.Room + "Prompt(Clone)/Text"));
            game.Click(Rooms.Room + "Prompt(Clone)/Yes");
            Engine.Click(ally);
            Assert.Equal(new[] { "1001", "2001" }, game.Received("CSLogic_InvitationFriend").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Message(Clone)")));
            Assert.Equal("邀请信息已发送，等待对方同意！", game.Text(Rooms.Room + "Message(Clone)/Message/Body/Text"));
            Engine.Click(ally);
            Assert.Equal("邀请过于频繁，请稍后再邀请哦！", game.Text(Rooms.Room + "Prompt(Clone)/Text"));
            // Ten seconds of frames clear the cooldown, so the third click on Ally is sent.
            game.Frames(10);
            Engine.Click(ally);
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_InvitationFriend").Count == 2));
            // The InviteFriend button asks for the friend list, as the long press does.
            game.Click(Rooms.Room + "Right/InviteFriend");
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_GetFriendInfo").Count == asked + 2));
        }
    }

    [Fact]
    public void ADiamondRoomInvitesNoFriendWithoutDiamondPlayersOrDiamonds()
    {
        // Each friend fails one diamond check: Ally has 0 diamond players and Bea has 100
        // diamonds. The other value keeps its passing default.
        string friends = "CSLogic_GetFriendInfo => SCLogic_GetPlayerFriend $I1 I:2" + Rooms.Friend(2001, "Ally", 25, diamondPlayers: 0) + Rooms.Friend(2002, "Bea", 25, diamonds: 100);
        // Type 2 makes room 3001 a diamond room.
        using (Game game = Open(2, MasterAndRival, friends))
        {
            Rooms.Hold(game, Rooms.Room + "Body/BackGround4");
            string content = Rooms.Room + "Friend/FriendList/Mask/Content";
            Assert.True(game.WaitFor(() => game.Has(content + "/RoomFriendList(Clone)")));
            Engine.Click(Rooms.Child(game, content, 0).Find("Button").gameObject);
            Assert.Equal("该好友今天可用钻石场球员不足3人，不能进入钻石场", game.Text(Rooms.Room + "Prompt(Clone)/Text"));
            game.Click(Rooms.Room + "Prompt(Clone)/Yes");
            Engine.Click(Rooms.Child(game, content, 1).Find("Button").gameObject);
            Assert.Equal("该好友今天可用钻石不足300，不能进入钻石场", game.Text(Rooms.Room + "Prompt(Clone)/Text"));
            // Both refusals are local, so no invite is sent.
            Assert.Empty(game.Sent("CSLogic_InvitationFriend"));
        }
    }

    [Fact]
    public void ChatAndThePlayersCard()
    {
        using (Game game = Open(MasterAndRival, "CSLogic_AddFriend => SCLogic_AddFriendApply $I1 I:1"))
        {
            game.Click(Rooms.Room + "Chat");
            game.Type(Rooms.Room + "ChatObj/NewsInput", "hello");
            game.Click(Rooms.Room + "ChatObj/Button");
            // The classic room sends chat as CSLogic_ChatMessage, while the matching room uses
            // CSRoom_ChatMessage.
            Assert.Equal(new[] { "1001", "hello" }, game.Received("CSLogic_ChatMessage").Fields);
            Transform news = game.Find(Rooms.Room + "Head").transform.parent.Find("ChatObj/News/NewsConter/Makes/Content");
            // The user's own line wraps the name in an orange color tag. The pushed line from
            // Rival shows as a plain name and text, with no prefix.
            Assert.Equal("【当前】<color=orange>Tester</color>:hello", news.GetChild(0).GetComponent<Text>().text);
            Assert.Equal("hello", game.Text(Rooms.Room + "Body/User1/ShowChatMsg/Text"));
            // The push names Rival, and the bubble appears over Rival's seat, User2.
            game.Server.Push("SCLogic_ChatMessage I:1001 I:0 S:Rival S:hi");
            Assert.True(game.WaitFor(() => news.childCount == 2));
            Assert.Equal("Rival:hi", news.GetChild(1).GetComponent<Text>().text);
            Assert.Equal("hi", game.Text(Rooms.Room + "Body/User2/ShowChatMsg/Text"));

            game.Click(Rooms.Room + "Body/User2");
            Assert.Equal("Rival", game.Text(Rooms.Room + "UserInformation/Information/ID_zhi"));
            game.Click(Rooms.Room + "UserInformation/AddFriend");
            Assert.Equal(new[] { "1001", "1002" }, game.Received("CSLogic_AddFriend").Fields);
            Assert.True(game.WaitFor(() => game.Has(Rooms.Room + "Message(Clone)")));
            // The AddFriendApply reply of 1 brings up the request-sent message.
            Assert.Equal("好友申请已发送，等待对方同意！", game.Text(Rooms.Room + "Message(Clone)/Message/Body/Text"));
            game.Click(Rooms.Room + "UserInformation/AddBlackList");
            Assert.Equal(new[] { "1001", "1002" }, game.Received("CSLogic_AddBlackList").Fields);
            game.Click(Rooms.Room + "Body/User1");
            // The user's own card again lacks the friend button.
            Assert.False(game.Has(Rooms.Room + "UserInformation/AddFriend"));
        }
    }
}
