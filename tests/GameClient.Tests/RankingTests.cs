/*
 * Opens the ranking panel from the lobby and checks which list each tab requests, how rows fill
 * from the replies, and what a row's player card offers. Names reads only the rows built from the
 * Ranking prefab. Asked polls the requests sent so far, judging each tab by its own latest
 * request. The list kind travels as the second field of each request: 1 for the total list, 2 for
 * level, 3 for diamonds and 4 for gold, and 1 and 7 for the week list's first and MVP views.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The ranking panel, opened from the lobby: the lists, a player's info from a list, add friend / blacklist from it.
public class RankingTests
{
    const string Lobby = Game.Layer + "MainCanvas(Clone)/";
    const string Panel = Game.Layer + "RankingListFromCanvas(Clone)/";

    // The names shown by the list's rows made from the "Ranking" prefab.
    static string[] Names(Game game, string list)
    {
        // Only rows whose name contains "Clone" count. The fixed Ranking1 row, which shows the
        // user's own rank, is left out. For the shipped list this gives Alice, then Tester.
        return game.Find(Panel + list + "/Makes/Content").transform.Cast<Transform>().Where(t => t.name.Contains("Clone"))
            .Select(t => t.Find("NameValue").GetComponent<Text>().text).ToArray();
    }


    // Waits until the last request of that name asked for that list.
    static bool Asked(Game game, string request, string list)
    {
        // Looks at the last request of that name, so a tab clicked after others is judged by its
        // own request. The Count check keeps Last from running on an empty list.
        return game.WaitFor(() => game.Sent(request).Count > 0 && game.Sent(request).Last().Fields[1] == list);
    }

    /// <summary>
    /// Clicking Alice's row asks for player 1002's info. AddFriend and AddBlackList then each send
    /// the pair of IDs 1001 and 1002.
    /// </summary>
    [Fact]
    public void TheTotalListShowsThePlayersAndAPlayersInfoLeadsToAFriendRequest()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "b_RankingList");
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSLogic_GetRankingVal").Fields);
            Assert.True(game.WaitFor(() => Names(game, "RankingList").Length == 2));
            Assert.Equal(new[] { "姓名：Alice", "姓名：Tester" }, Names(game, "RankingList"));
            Assert.Equal("2", game.Text(Panel + "RankingList/Makes/Content/Ranking1/RankValue"));

            // The player card does not exist until a row is clicked.
            Assert.False(game.Has(Panel + "UserInformation"));
            game.Click(Panel + "RankingList/Makes/Content/Ranking(Clone)");
            Assert.Equal(new[] { "1001", "1002" }, game.Received("CSLogic_GetOtherUserInfo").Fields);
            Assert.True(game.Shows(Panel + "UserInformation/Information/ID_zhi", "Alice"));
            Assert.Equal("20", game.Text(Panel + "UserInformation/Information/Level_zhi"));
            Assert.Equal("20", game.Text(Panel + "UserInformation/Information/Arena_zhi"));
            Assert.Equal("5", game.Text(Panel + "UserInformation/Information/Masonry_zhi"));

            game.Click(Panel + "UserInformation/AddFriend");
            Assert.Equal(new[] { "1001", "1002" }, game.Received("CSLogic_AddFriend").Fields);
            Assert.True(game.WaitFor(() => game.Has(Panel + "Message(Clone)")));
            Assert.Equal("好友申请已发送，等待对方同意！", game.Text(Panel + "Message(Clone)/Message/Body/Text"));
            game.Click(Panel + "UserInformation/AddBlackList");
            Assert.Equal(new[] { "1001", "1002" }, game.Received("CSLogic_AddBlackList").Fields);
        }
    }

    [Fact]
    public void TheLevelDiamondAndGoldListsAskForTheirOwnRanking()
    {
        // This level list fills the fixed Ranking1 row with the user's level 12 and the cloned row
        // with Alice's 20.
        using (Game game = new Game("CSLogic_GetRankingVal => SCLogic_RankLv $I1 I:3 I:1001 I:12 S:Tester I:0 I:3 I:5000 I:120 I:1 I:300 I:3 I:0 I:0 I:3 I:0 I:3 I:1000 I:1000 I:1 I:1002 I:20 S:Alice I:2 I:2 I:800 I:9000 I:300 I:20 I:5 I:1 I:15 I:5 I:20"))
        {
            game.EnterLobby();
            game.Click(Lobby + "b_RankingList");
            game.Click(Panel + "Level");
            Assert.True(Asked(game, "CSLogic_GetRankingVal", "2"));
            Assert.True(game.Shows(Panel + "RankingList/Makes/Content/Ranking1/SroceValue", "等级：12"));
            Assert.Equal("等级：20", game.Text(Panel + "RankingList/Makes/Content/Ranking(Clone)/SroceValue"));
            game.Click(Panel + "Masonry");
            Assert.True(Asked(game, "CSLogic_GetRankingVal", "3"));
            game.Click(Panel + "Gold");
            Assert.True(Asked(game, "CSLogic_GetRankingVal", "4"));
            // The selected tab's button stays off while its list is shown.
            Assert.False(game.Find(Panel + "Gold").GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void TheWeekListShowsEachStatisticOfTheWeek()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "b_RankingList");
            // The week list's MVP tab appears only after the week tab opens, and the total list's
            // content goes away.
            Assert.False(game.Has(Panel + "mvp"));
            game.Click(Panel + "ZhouBang");
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSLogic_GetGameStatisticDataValue").Fields);
            Assert.True(game.WaitFor(() => Names(game, "ZhouRankingList").Length == 2));
            Assert.Equal("灌篮：4", game.Text(Panel + "ZhouRankingList/Makes/Content/Ranking(Clone)/SroceValue"));
            Assert.False(game.Has(Panel + "RankingList/Makes/Content"));
            game.Click(Panel + "mvp");
            Assert.True(Asked(game, "CSLogic_GetGameStatisticDataValue", "7"));
            Assert.True(game.Shows(Panel + "ZhouRankingList/Makes/Content/Ranking(Clone)/SroceValue", "MVP：1"));
        }
    }
}
