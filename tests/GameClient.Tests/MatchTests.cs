using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The match: GameLayout from its start to the settlement, and the rules it rests on.
public class MatchTests
{
    const string G = Game.Layer + "GameLayout(Clone)/";
    const string Hand = G + "Midle/MySelfCard/";
    const string Hint = G + "Midle/SystemHint/";

    // As the room leaves it (six seats, room type 1), the lobby closed, GameLayout opened as SelectRole.EnterGame
    // opens it; the shipped replies deal Tester three cards (shot, pass, speed) and give Tester the ball.
    static void OpenMatch(Game game)
    {
        game.EnterLobby();
        string[] names = { "Tester", "Ann", "Bob", "Cat", "Dan", "Eve" };
        for (int i = 0; i < 6; i++)
        {
            RoomUserInfo user = Root.data.matcRoom.UserInfoList[i];
            user.ID = 1001 + i;
            user.userName = names[i];
            user.Postion = i + 1;
        }
        Root.data.matcRoom.RoomType = 1;
        PanelMgr.instance.ClosePanel("MainCanvas");
        PanelMgr.instance.OpenPanel<GameLayout>("GameLayout", Root.data);
        Assert.True(game.WaitFor(() => game.Has(Hand + "Card_3_3(Clone)") && Shown(game, "Player1/TimeProgressBar")));
    }

    // Whether a part of the match's skin is shown (GameObject.Find sees active objects only).
    static Transform Part(Game game, string path) { return game.Find(G.TrimEnd('/')).transform.Find(path); }

    static bool Shown(Game game, string path) { return Part(game, path).gameObject.activeSelf; }

    static bool Dimmed(GameObject card) { return card.transform.Find("CardName").GetComponent<Image>().color == new Color(0.68f, 0.68f, 0.68f); }

    [Fact]
    public void DealPlayACardNextTurnThenGameOverIntoTheSettlementAndBackToTheRoom()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            Assert.Equal(new[] { 0, 1, 3 }, Root.data.CardList.Select(c => c.CardName));
            Assert.Equal("Tester", game.Text(G + "Player1/name/UserName"));
            Assert.Equal("80", game.Text(G + "Midle/CardNumber/Number"));
            Assert.False(Dimmed(game.Find(Hand + "Card_0_1(Clone)")));
            Assert.True(Dimmed(game.Find(Hand + "Card_1_2(Clone)")));

            game.Click(Hand + "Card_0_1(Clone)");
            Assert.Equal("是否使用投篮牌", game.Text(Hint + "Message"));
            game.Click(Hint + "Yes");
            Assert.Equal(new[] { "1001", "1", "0", "0", "1" }, game.Received("CSRoom_OutCard").Fields);
            // played: out of the hand and onto the table; Ann's turn and timer
            Assert.True(game.WaitFor(() => !game.Has(Hand + "Card_0_1(Clone)") && Shown(game, "Player2/TimeProgressBar")));
            Assert.Equal(new[] { 1, 3 }, Root.data.CardList.Select(c => c.CardName));
            Assert.False(Shown(game, "Player1/TimeProgressBar"));
            Assert.True(game.WaitFor(() => game.Find(G + "Midle/ShowOutHandCard").transform.childCount > 0));

            // game over (the surrender's answer), the settlement's data arrives meanwhile
            game.Click(G + "MenuClick/Surrender");
            Assert.True(game.WaitFor(() => Root.data.MyUser.CurrentExperience == 320));
            Assert.Equal("EXP:+20", game.Text(G + "GameOver/Midle/EXP/Text"));
            game.Received("CSRoom_SelectSettlementData");
            game.Frames(0.3f);
            game.Click(G + "GameOver/Midle/Button");
            string s = Game.Layer + "SettlementCanvas(Clone)";
            Assert.True(game.Has(s), "settlement"); Assert.False(game.Has(G.TrimEnd('/')), "layout");
            Assert.Equal("Tester", game.Text(s + "/User1/UserName"));
            Assert.Equal("<color=#ff0000ff>2</color>", game.Text(s + "/User1/GL"));
            game.Click(s + "/OKBtn");
            Assert.Equal("1001", game.Received("CSRoom_GameOverEnterRoom").Fields[0]);
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "Room(Clone)") && !game.Has(s)));
        }
    }

    [Fact]
    public void ACardThatCannotBePlayedShowsItsHintAndSendsNothing()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            game.Click(Hand + "Card_1_2(Clone)");
            Assert.True(Shown(game, "Midle/UnavailableCardHint"));
            Assert.Equal("进攻方持球球员使用，可将球权转移给本队其它球员。", game.Text(G + "Midle/UnavailableCardHint/Message"));
            game.Click(G + "Midle/UnavailableCardHint/No");
            Assert.False(Shown(game, "Midle/UnavailableCardHint"));
            Assert.Empty(game.Sent("CSRoom_OutCard"));
        }
    }

    [Fact]
    public void DuXinSwapsAHandCardWithTheChosenPlayers()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            game.Click(G + "SkillContent/Skill1");
            Assert.Equal("选中玩家头像后，点击确定", game.Text(Hint + "Message"));
            game.Click(G + "Player4");
            game.Click(Hint + "Yes");
            string target = game.Received("CSRoom_DUXINGetTarget").Fields[1];
            Assert.Equal("Cat", Root.data.matcRoom.UserInfoList.Find(u => u.ID.ToString() == target).userName);
            Assert.True(game.WaitFor(() => game.Has(G + "Midle/OtherSelfCard/Card_4_2(Clone)")));
            game.Click(G + "Midle/OtherSelfCard/Card_4_2(Clone)");
            game.Click(Hand + "Card_1_2(Clone)");
            game.Click(Hint + "Yes");
            Assert.Equal(new[] { "1001", target, "1", "4", "2", "1", "1", "2" }, game.Received("CSRoom_DUXINSkill").Fields);
            Assert.True(game.WaitFor(() => Root.data.CardList.Exists(c => c.CardName == 4)));
            Assert.Equal(new[] { 0, 3, 4 }, Root.data.CardList.Select(c => c.CardName));
        }
    }

    [Fact]
    public void TrusteeshipGoesOnAndOff()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            string button = G + "MenuClick/Trusteeship";
            Part(game, "MenuClick/Trusteeship/Text").GetComponent<Text>().text = "托管";  // the prefab's label
            game.Click(button);
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSRoom_TrusteeshipButtonClick").Fields);
            Assert.True(game.WaitFor(() => Shown(game, "Player1/userImg/TouGuan")));
            game.Click(G + "Menu");
            game.Click(button);
            Assert.True(game.WaitFor(() => !Shown(game, "Player1/userImg/TouGuan")));
            Assert.Equal(new[] { "1001", "2" }, game.Sent("CSRoom_TrusteeshipButtonClick").Last().Fields);
            Assert.Equal("托管", Part(game, "MenuClick/Trusteeship/Text").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void WhenTheTurnsTimerRunsOutTheBarGoesAndTheHandDims()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            game.Server.Push("SCRoom_BallByOperator I:0 I:1001 I:1 I:1 I:0");
            Assert.True(game.WaitFor(() => !Dimmed(game.Find(Hand + "Card_0_1(Clone)"))));
            Assert.True(game.WaitFor(() => !Shown(game, "Player1/TimeProgressBar")));
            Assert.True(Dimmed(game.Find(Hand + "Card_0_1(Clone)")));
        }
    }

    [Fact]
    public void ASkillStateShowsItsIconOnThePlayer()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // 封禁 on Cat (an opponent's seat: the icon's "1" variant), then lifted
            game.Server.Push("SCRoom_StateBuf I:0 I:1004 I:1 I:1 I:0");
            Assert.True(game.WaitFor(() => game.Has(G + "Player4/statelist/FengJin")));
            Assert.Equal("FengJin1", game.Find(G + "Player4/statelist/FengJin/Image").GetComponent<Image>().sprite.name);
            game.Server.Push("SCRoom_StateBuf I:0 I:1004 I:1 I:0 I:0");
            Assert.True(game.WaitFor(() => !game.Has(G + "Player4/statelist/FengJin")));
        }
    }
}
