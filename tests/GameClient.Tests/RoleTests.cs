using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The role panel, opened from the lobby: the role list, a role's info, activating a role.
public class RoleTests
{
    const string Lobby = Game.Layer + "MainCanvas(Clone)/";
    const string Panel = Game.Layer + "RoleFromCanvas(Clone)/";
    const string List = Panel + "RoleList/Makes/Content/People1/";
    // Role 1 activated for good, role 2 got but not activated.
    const string Roles = "CSLogic_GetSelectRoleStart => SCLogic_GetSelectRoleStart $I1 I:2 I:1 I:1 I:1 S:F S:签到 S:\"\" I:1 S:\"2017-01-01 00:00:00\" S:\"\" S:\"\" I:0 I:0 I:0 I:0 I:0 I:0 I:2 I:2 I:0 S:M S:商城 S:\"\" I:1 S:\"2017-01-01 00:00:00\" S:\"\" S:\"\" I:0 I:0 I:0 I:0 I:0 I:0 I:2 I:0 I:0";


    [Fact]
    public void ARoleGotIsActivatedForItsGold()
    {
        using (Game game = new Game(Roles))
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Role");
            Assert.True(game.Shows(Panel + "Bottom/Get", "已获得 3/35"));
            Assert.Equal("3/10", game.Text(List + "user1/Number/Text"));
            Assert.True(game.Shows(List + "user2/Text", "<color=orange>未激活</color>"));
            Assert.Equal("未获得", game.Text(List + "user3/Text"));
            Assert.False(game.Has(List + "user1/Text"));

            Assert.False(game.Has(Panel + "RoleInfo"));
            game.Click(List + "user2");
            // Opening a role's info asks for user 1001's role 2, the row clicked.
            Assert.Equal(new[] { "1001", "2" }, game.Received("CSRoom_SelectRoleInfo").Fields);
            Assert.True(game.Shows(Panel + "RoleInfo/Attribute/BaseInfo/Name/Text", "君子雷"));
            Assert.Equal("80", game.Text(Panel + "RoleInfo/Attribute/Information/jg/Text"));
            // The attribute slider carries the same 80 as its label.
            Assert.Equal(80f, game.Find(Panel + "RoleInfo/Attribute/Information/jg").GetComponent<Slider>().value);
            Assert.Equal("F", game.Text(Panel + "RoleInfo/Attribute/BaseInfo/Postion/Text"));
            game.Click(Panel + "RoleInfo/Active");
            Assert.Contains("激活消耗<color=#f90>金币</color><color=#f00>5000</color>", game.Text(Panel + "Message(Clone)/Message/Body/Text"));
            game.Click(Panel + "Message(Clone)/Message/Yes");
            Assert.Equal(new[] { "1001", "2" }, game.Received("CSLogic_ActivatePlayer").Fields);
            Assert.True(game.Shows(Panel + "Message(Clone)/Message/Body/Text", "恭喜你，成功激活球员将军！"));
            // Activation costs 5000 and leaves 0, so the user came in with exactly 5000: 5000 -
            // 5000 = 0. The lobby's gold label follows the data.
            Assert.Equal(0, Root.data.MyUser.Gold);
            Assert.Equal("0", game.Text(Lobby + "o_Gold/t_GoldNumber"));
            // A white image marks the row as activated.
            Assert.Equal(new Color(1f, 1f, 1f), game.Find(List + "user2/Image").GetComponent<Image>().color);
            // The Active button is disabled after activating, so the role can't be activated twice
            // from this panel.
            Assert.False(game.Find(Panel + "RoleInfo/Active").GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void ActivatingWithoutTheGoldIsRefusedAndOtherGamesNeedLevel25()
    {
        using (Game game = new Game(Roles))
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Role");
            Assert.True(game.Shows(List + "user2/Text", "<color=orange>未激活</color>"));
            // One short of the 5000 cost, so the client refuses and sends no activation request.
            Root.data.MyUser.Gold = 4999;
            game.Click(List + "user2");
            Assert.True(game.WaitFor(() => game.Has(Panel + "RoleInfo/Attribute")));
            game.Click(Panel + "RoleInfo/Active");
            game.Click(Panel + "Message(Clone)/Message/Yes");
            Assert.Equal("激活球员失败，金币不足！", game.Text(Game.Layer + "Prompt(Clone)/Text"));
            Assert.Empty(game.Sent("CSLogic_ActivatePlayer"));
            game.Click(Game.Layer + "Prompt(Clone)/Yes");
            game.Click(Panel + "b_MasonryRoom");
            // One info request is already sent before this click, so a count of 2 and index 1 pick
            // out the one this click sends.
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_GetPlayerDataInfo").Count == 2));
            Assert.Equal(new[] { "1001", "2" }, game.Sent("CSLogic_GetPlayerDataInfo")[1].Fields);
            // The default user is below level 25, so the request goes out but the view is refused.
            Assert.Equal("等级未达到25级无法查看！", game.Text(Game.Layer + "Prompt(Clone)/Text"));
        }
    }
}
