/*
 * Drives the game from the loading page through phone login into the lobby, then checks the
 * requests the reply server received and that the lobby shows the name and gold held in Root.data.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The way from the start to the lobby.
public class StartTests
{
    [Fact]
    public void PhoneLoginReachesTheLobbyWithTheUsersData()
    {
        using (Game game = new Game())
        {
            game.Frames(0.5f);  // the loading page's bar fills, then the login opens
            // Half a second in, the bar is only partly filled and the login page is not open yet,
            // so EnterLobby below has to drive the login itself.
            Assert.InRange(game.Find(Game.Layer + "LoadPageCanvas(Clone)/Bar/Process").GetComponent<Image>().fillAmount, 0.4f, 0.6f);
            Assert.False(game.Has(Game.Layer + "Login_Main(Clone)"));
            game.EnterLobby();
            ReplyServer.Request login = game.Received("CSLogin_Login");
            Assert.Equal(new[] { "13800000000", "secret123" }, login.Fields);
            Assert.Equal("1001", game.Received("CSLogic_GetUserInfo").Fields[0]);
            Assert.Equal("Tester", Root.data.MyUser.userName);
            string lobby = Game.Layer + "MainCanvas(Clone)/";
            Assert.Equal("Tester", game.Text(lobby + "t_UserName"));
            Assert.Equal("5000", game.Text(lobby + "o_Gold/t_GoldNumber"));
        }
    }
}
