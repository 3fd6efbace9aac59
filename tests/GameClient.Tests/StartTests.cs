using UnityEngine;
using Xunit;

// The way from the start to the lobby.
public class StartTests
{
    [Fact]
    public void PhoneLoginReachesTheLobbyWithTheUsersData()
    {
        using (Game game = new Game())
        {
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
