using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The lobby (MainCanvas) and what Root shows over every panel: the user's data, notices, chat, broadcasts, level-up.
public class LobbyTests
{
    const string Lobby = Game.Layer + "MainCanvas(Clone)/";
    const string Chat = "Canvas/Chat/ChatObj/";
    const string Tips = "Canvas/Tips/";

    [Fact]
    public void TheLobbyShowsTheUsersDataAndUpdatesIt()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            // These values come from the shipped reply file's user info.
            Assert.Equal("LV:12", game.Text(Lobby + "t_Level"));
            Assert.Equal("EXP:1000", game.Text(Lobby + "t_Exp"));
            Assert.Equal("120", game.Text(Lobby + "o_Masonry/t_MasonryNumber"));
            // Compared to three decimals.
            Assert.Equal(0.3f, game.Find(Lobby + "Explorer/Filld").GetComponent<Image>().fillAmount, 3);
            // Pushed without any request: the lobby has to update from a reply it did not ask for.
            game.Server.Push("SCLogic_GetUserInfo I:1001 S:Tester I:2 I:12 I:6000 I:150 I:3 I:500 I:1000 I:1000 I:0 I:3 I:0 I:10 I:4 I:3 I:0 I:0 I:0 S:\"\" I:1 I:10 I:3 I:0 I:0 I:0 I:0 I:3 I:0 I:0 I:0 I:0 I:0");
            // The reply arrives over the network, so the test waits on gold; the other values come
            // in the same message and are read right after.
            Assert.True(game.WaitFor(() => game.Text(Lobby + "o_Gold/t_GoldNumber") == "6000"));
            Assert.Equal("150", game.Text(Lobby + "o_Masonry/t_MasonryNumber"));
            Assert.Equal("2", game.Text(Lobby + "b_VIPLevel/Text"));
            Assert.Equal(0.5f, game.Find(Lobby + "Explorer/Filld").GetComponent<Image>().fillAmount, 3);
        }
    }

    [Fact]
    public void WorldChatIsSentAndReceived()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Chat + "b_Chat");
            // The chat opens on the world channel.
            Assert.Equal("世界聊天", game.Text(Chat + "DropDownList/Select/Text"));
            Assert.False(game.Has(Chat + "DropDownList/Candidate/Room"));   // no room channel in the lobby
            game.Type(Chat + "NewsInput", "hello all");
            game.Click(Chat + "Button");
            // The request carries the user's id, then the text.
            Assert.Equal(new[] { "1001", "hello all" }, game.Received("CSLogic_WorldMessage").Fields);
            Transform world = game.Find(Chat + "WorldNews/NewsConter/Makes/Content").transform;
            // The newest line is the list's last child.
            Assert.Equal("【世界】<color=orange>Tester</color>:hello all", world.GetChild(world.childCount - 1).GetComponent<Text>().text);
            // With the chat closed again, an incoming message also marks the button with
            // MessageTip.
            game.Click(Chat + "b_Chat");
            game.Server.Push("SCLogic_WorldMessage I:0 I:1002 S:Bob S:hi");
            Assert.True(game.WaitFor(() => world.GetChild(world.childCount - 1).GetComponent<Text>().text == "【世界】<color=orange>Bob</color>:hi"));
            Assert.True(game.Has(Chat + "b_Chat/MessageTip"));
        }
    }

    [Fact]
    public void ChatSkipsBlankMessagesFiltersWordsAndCutsLongOnes()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Chat + "b_Chat");
            // A blank message sends nothing: of the three sends only two reach the server.
            game.Type(Chat + "NewsInput", "   ");
            game.Click(Chat + "Button");
            game.Type(Chat + "NewsInput", "you sb");
            game.Click(Chat + "Button");
            // The filtered word is replaced by a single "*".
            Assert.Equal("you *", game.Received("CSLogic_WorldMessage").Fields[1]);
            game.Type(Chat + "NewsInput", new string('a', 40));
            game.Click(Chat + "Button");
            // Without this wait, Received could still return the earlier "you *".
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_WorldMessage").Count == 2));
            // 40 characters are cut to the first 35.
            Assert.Equal(new string('a', 35), game.Received("CSLogic_WorldMessage").Fields[1]);
        }
    }

    [Fact]
    public void HornAndSystemBroadcastsShowAndAreListed()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            // A horn broadcast shows in the ticker with the sender's name in orange.
            game.Server.Push("SCBroad_UseLaBa I:0 I:1 S:Bob S:\"buy low\"");
            Assert.True(game.WaitFor(() => game.Text(Tips + "t_WorldMessage") == "<color=orange>Bob:</color>buy low"));
            Assert.True(game.Has(Tips + "t_WorldMessage_Img"));
            game.Server.Push("SCBroad_System I:0 S:\"server restarts at 3\"");
            // A system notice replaces the horn's text in the ticker.
            Assert.True(game.WaitFor(() => game.Text(Tips + "t_WorldMessage") == "<color=red>【公告】</color>server restarts at 3"));
            // After 9 s of frames the ticker is empty again, though both messages stay in the horn
            // list.
            game.Frames(9);
            Assert.Equal("", game.Text(Tips + "t_WorldMessage"));
            game.Click(Tips + "Trumpet");
            Transform list = game.Find(Tips + "LaBaMessageList/Makes/Content").transform;
            // The list holds the newest first: the notice at 0, the horn at 1.
            Assert.Equal("<color=red>【公告】</color>server restarts at 3", list.GetChild(0).Find("Text").GetComponent<Text>().text);
            Assert.Equal("<color=orange>Bob:</color>buy low", list.GetChild(1).Find("Text").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void NoticesOfMailFriendRequestsFriendMessagesAndTheRules()
    {
        // This mail reply replaces the shipped one and gives the lobby unread mail to flag.
        using (Game game = new Game("CSLogic_GetPlayerMail => SCLogic_GetPlayerMailBack $I1 I:0 I:2 I:-1 I:0"))
        {
            game.EnterLobby();
            // Mail is flagged once the lobby's mail request is answered; friends are not.
            Assert.True(game.WaitFor(() => game.Has(Lobby + "b_Email/Info")));
            Assert.False(game.Has(Lobby + "b_Friends/Info"));
            game.Server.Push("SCLogic_GetPlayerApplyFriend I:0 I:1 I:1002 S:Bob I:0 I:8 I:2");
            Assert.True(game.WaitFor(() => game.Has(Lobby + "b_Friends/Info")));
            // Hidden by hand so the next check proves that a friend's message shows the mark
            // again.
            game.Find(Lobby + "b_Friends/Info").SetActive(false);
            game.Server.Push("SCLogic_SendFriendCharMsg I:0 I:1002 S:\"hi there\"");
            Assert.True(game.WaitFor(() => game.Has(Lobby + "b_Friends/Info")));
            Assert.Equal("hi there", Root.data.ChatMsg[0].Msg);
            game.Click(Lobby + "Rule");
            Assert.True(game.Has(Lobby + "RuleCard/hexintxt"));
            // Each rule tab replaces the other's text.
            game.Click(Lobby + "RuleCard/kapai");
            Assert.True(game.Has(Lobby + "RuleCard/kapaitxt"));
            Assert.False(game.Has(Lobby + "RuleCard/hexintxt"));
            game.Click(Lobby + "RuleCard/Close");
            Assert.False(game.Has(Lobby + "RuleCard"));
        }
    }

    [Fact]
    public void LevelUpPopsUpAndUpdatesTheLobby()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Server.Push("SCLogic_Upgrade I:0 I:13 I:50 I:1100 I:800");
            Assert.True(game.WaitFor(() => game.Has(Tips + "Message(Clone)")));
            // Three seconds of frames pass before the popup's texts are read.
            game.Frames(3);
            string up = Tips + "Message(Clone)/UpLevel/";
            Assert.Equal("LV:13", game.Text(up + "UserLevel"));
            Assert.Equal("恭喜你，等级提升至13级。", game.Text(up + "ShowText"));
            Assert.Equal("Exp+800", game.Text(up + "EXP/Text"));
            Assert.Equal("Tester", game.Text(up + "UserName"));
            // The level-up also changes the user's data and the lobby's texts.
            Assert.Equal(13, Root.data.MyUser.Level);
            Assert.Equal("LV:13", game.Text(Lobby + "t_Level"));
            Assert.Equal("EXP:1150", game.Text(Lobby + "t_Exp"));
            game.Click(Tips + "Message(Clone)/Message/Yes");
            Assert.False(game.Has(Tips + "Message(Clone)"));
        }
    }
}
