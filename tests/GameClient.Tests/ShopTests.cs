/*
 * These xUnit tests drive the lobby's shop panels through a Game harness by clicking object paths,
 * reading panel text and asserting on the requests a scripted test server records and the user
 * data in Root.data. The optional strings passed to Game each pair a trigger with the reply the
 * server sends for it, so a test can change the server's answer. Each purchase test follows the
 * same order: enter the lobby, open a panel, click an item, confirm in the Message popup, then
 * check the recorded request, wait for the reply to update the user, and check the text shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The shop panels from the lobby: the mall, diamonds into gold, buying diamonds.
public class ShopTests
{
    /// <summary>
    /// Each panel is a cloned prefab under Game.Layer, so these prefixes are joined with child
    /// names to reach buttons and labels.
    /// </summary>
    const string Lobby = Game.Layer + "MainCanvas(Clone)/";
    const string Malls = Game.Layer + "MallsFromCanvas(Clone)/";
    /// <summary>
    /// The confirm popup of the mall is a clone nested inside the mall panel, so its path hangs off
    /// Malls rather than Game.Layer.
    /// </summary>
    const string Message = Malls + "Message(Clone)/Message/";
    const string Gold = Game.Layer + "GoldFromCanvas(Clone)/";
    const string Masonry = Game.Layer + "MasonryFromCanvas(Clone)/";

    // The text at the path, or null while the panel's code has not looked the object up yet.
    internal static string TextOf(Game game, string path) { return game.Has(path) ? game.Text(path) : null; }

    [Fact]
    public void MallsSellsADiamondGoodOnConfirmation()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Malls");
            // Opening the mall must send this request before any goods are clicked.
            Assert.Equal("1001", game.Received("CSLogic_GetSelectRoleStart").Fields[0]);
            game.Click(Malls + "Masonry/MasonryMain/Makes/Content/Line1/Goods1/Button");
            Assert.Contains("运动饮料", game.Text(Message + "Body/Text"));
            game.Click(Message + "Yes");
            Assert.Equal(new[] { "1001", "20" }, game.Received("CSLogic_Shop").Fields);
            // The user starts with 120 diamonds in these tests, so reaching 70 means 50 were taken
            // for this item.
            Assert.True(game.WaitFor(() => Root.data.MyUser.Masonry == 70));
            Assert.Equal("购买成功！", game.Text(Message + "Body/Text"));
            Assert.Equal("70", game.Text(Lobby + "o_Masonry/t_MasonryNumber"));
            // The bag must now hold exactly one of the bought goods.
            Assert.Equal(1, Root.data.goods.Single(g => g.GoodsName == "运动饮料").GoodsNumber);
        }
    }

    [Fact]
    public void MallsShowsAPlayerAndSellsHimForGold()
    {
        // The first reply tells the client that role 16 is now owned, and the second sets the
        // current gold to 4500.
        using (Game game = new Game("CSLogic_Shop => SCLogic_Shop $I1 I:0 I:16 I:0 I:0 I:0 I:1 S:君子雷",
            "CSLogic_Shop => SCLogic_CurrentPurchaseItems $I1 I:4500 I:120"))
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Malls");
            game.Click(Malls + "Gold_Btn");
            string goods = Malls + "Gold/GoldMain/Makes/Content/Line2/Goods5";
            game.Click(goods);
            // Clicking a gold player asks for that role's details before the info card is filled
            // in.
            Assert.Equal(new[] { "1001", "16" }, game.Received("CSRoom_SelectRoleInfo").Fields);
            Assert.True(game.WaitFor(() => TextOf(game, Malls + "RoleInfo/Attribute/BaseInfo/Name/Text") == "君子雷"));
            Assert.Equal("80", game.Text(Malls + "RoleInfo/Attribute/Information/jg/Text"));
            Assert.Equal("F", game.Text(Malls + "RoleInfo/Attribute/BaseInfo/Postion/Text"));
            game.Click(Malls + "RoleInfo/Buy");
            Assert.Contains("500金币", game.Text(Message + "Body/Text"));
            game.Click(Message + "Yes");
            Assert.Equal(new[] { "1001", "4" }, game.Received("CSLogic_Shop").Fields);
            // The popup quoted 500 gold, and the scripted reply leaves 4500.
            Assert.True(game.WaitFor(() => Root.data.MyUser.Gold == 4500));
            game.Frames(1.2f);  // the role card turns
            Assert.Equal("获得球员！\n君子雷", game.Text(Malls + "Message(Clone)/GetRole/Text"));
            Assert.Contains(Root.data.RoleInfoList, r => r.roleId == 16 && r.isHave == 1);
            // The owned marker on the sold goods must turn on once the role is in the list.
            Assert.True(game.Find(goods + "/IsHave").activeSelf);
            game.Click(Message + "Yes");
            game.Click(Malls + "Gold/GoldMain/Makes/Content/Line2/Goods4");  // the fourth gold player
            // Waiting on the ID text makes sure the card now shows role 13 and not the stale role
            // 16.
            Assert.True(game.WaitFor(() => TextOf(game, Malls + "RoleInfo/Attribute/BaseInfo/ID/Text") == "13"));
            game.Click(Malls + "RoleInfo/Buy");
            game.Click(Message + "Yes");
            // Sent lists every CSLogic_Shop request so far, so the second purchase is at index 1
            // once the count reaches two.
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_Shop").Count == 2));
            Assert.Equal(new[] { "1001", "3" }, game.Sent("CSLogic_Shop")[1].Fields);
        }
    }

    [Fact]
    public void MallsRefusesWhatTheUserCannotBuy()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Malls");
            string content = Malls + "Masonry/MasonryMain/Makes/Content/";
            // 500 diamonds is more than the 120 the user has, so the client refuses before asking
            // the server.
            game.Click(content + "Line1/Goods3/Button");  // 50 sweep tickets, 500 diamonds
            game.Click(Message + "Yes");
            Assert.StartsWith("当前剩余钻石不足", game.Text(Message + "Body/Text"));
            game.Click(Message + "Yes");
            game.Click(content + "Line1/Goods2/Button");  // the name card, already bought
            Assert.Equal("你已购买过改名符，请不要重复购买！", game.Text(Message + "Body/Text"));
            // The short wait gives any stray request time to reach the server before the empty
            // check.
            game.Frames(0.3f);
            Assert.Empty(game.Sent("CSLogic_Shop"));
        }
    }

    [Fact]
    public void MallsGivesVip9ItsDiscount()
    {
        // This changes the leading value of that run in the user-info reply from 1 to 9, which
        // this test treats as VIP level 9.
        using (Game game = new Game(BagTests.UserInfo.Replace("I:1 I:12 I:5000", "I:9 I:12 I:5000")))
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Malls");
            string player = Malls + "Masonry/MasonryMain/Makes/Content/Line2/Goods6/";
            // The discount marker must show, and the price label and the popup must both use the
            // discounted 400.
            Assert.True(game.Find(player + "dazhe").activeSelf);
            Assert.Equal("400", game.Text(player + "Button/Text"));
            game.Click(player + "Button");
            Assert.Contains("400钻石", game.Text(Message + "Body/Text"));
        }
    }

    [Fact]
    public void GoldPanelTurnsDiamondsIntoGold()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "o_Gold/b_Gold");
            game.Click(Gold + "Goods1/Button");
            Assert.Contains("20钻石", game.Text(Gold + "Message(Clone)/Message/Body/Text"));
            game.Click(Gold + "Message(Clone)/Message/Yes");
            Assert.Equal(new[] { "1001", "20" }, game.Received("CSLogic_ByGold").Fields);
            // Both totals are checked together because a single exchange moves diamonds and gold
            // at once.
            Assert.True(game.WaitFor(() => Root.data.MyUser.Masonry == 100 && Root.data.MyUser.Gold == 7000));
            Assert.Equal("100", game.Text(Lobby + "o_Masonry/t_MasonryNumber"));
            Assert.Equal("7000", game.Text(Lobby + "o_Gold/t_GoldNumber"));
        }
    }

    [Fact]
    public void GoldPanelRefusesWithoutEnoughDiamonds()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "o_Gold/b_Gold");
            // The exchange is refused on the client after the confirm click, not before it.
            game.Click(Gold + "Goods4/Button");  // 400 diamonds, the user has 120
            game.Click(Gold + "Message(Clone)/Message/Yes");
            Assert.Equal("钻石不足，兑换失败！", game.Text(Gold + "Message(Clone)/Message/Body/Text"));
            game.Frames(0.3f);
            Assert.Empty(game.Sent("CSLogic_ByGold"));
        }
    }

    [Fact]
    public void MasonryOrderIsNeverPaidHere()
    {
        // The scripted reply leaves 12 days on the monthly card, which the first goods line must
        // show.
        using (Game game = new Game("CSLogic_SelectYUEKAInfo => SCLogic_SelectYUEKAInfo $I1 I:12"))
        {
            game.EnterLobby();
            game.Click(Lobby + "o_Masonry/b_Masonry");
            string content = Masonry + "MasonryMain/Makes/Content/";
            Assert.True(game.WaitFor(() => TextOf(game, content + "Line1/Goods1/Info") == "已购买\n剩余天数：12天"));
            game.Click(content + "Line2/Goods4/buy");
            Assert.Equal("是否花费45元，购买450钻石？", game.Text(Masonry + "Payment/Info"));
            game.Click(Masonry + "Payment/ZFB");
            // Paying by this button sends these four fields and then ends in a failed-trade
            // prompt.
            Assert.Equal(new[] { "1001", "3", "4", "2" }, game.Received("CSLogic_Alipay").Fields);
            Assert.True(game.WaitFor(() => game.Has(Masonry + "Prompt(Clone)")));
            Assert.Equal("交易失败！", game.Text(Masonry + "Prompt(Clone)/Text"));
            // A failed trade must leave the diamonds at their starting 120.
            Assert.Equal(120, Root.data.MyUser.Masonry);
        }
    }

    [Fact]
    public void PaidLinesUnderConnectAreNeverSent()
    {
        // Both lines are sent on connect: a paid result for 450 diamonds and a system broadcast.
        using (Game game = new Game("@connect => SCLogic_PayResults I:0 I:450 I:570 I:45 I:1", "@connect => SCBroad_System I:0 S:connected"))
        {
            game.EnterLobby();
            game.Click(Lobby + "o_Masonry/b_Masonry");
            Assert.True(NetMgr.srvConn.Connect("127.0.0.1", game.Server.Port));  // the connect lines again, the panel listening
            // The broadcast shows the connect lines did arrive while the panel was open.
            Assert.True(game.Shows("Canvas/Tips/t_WorldMessage", "<color=red>【公告】</color>connected"));
            game.Frames(0.3f);
            // Even so, the paid result scripted on connect must neither add diamonds nor open a
            // message.
            Assert.Equal(120, Root.data.MyUser.Masonry);
            Assert.False(game.Has(Masonry + "Message(Clone)"));
        }
    }

    [Fact]
    public void MasonryPaidResultAddsTheDiamonds()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "o_Masonry/b_Masonry");
            // The pushed result carries 450 and 570, and 120 plus 450 gives the same 570 the test
            // waits for.
            game.Server.Push("SCLogic_PayResults I:0 I:450 I:570 I:45 I:1");
            Assert.True(game.WaitFor(() => Root.data.MyUser.Masonry == 570));
            Assert.Equal("购买成功获得450钻石！", game.Text(Masonry + "Message(Clone)/Message/Body/Text"));
            // The lobby's diamond label must follow the new total as well as the popup.
            Assert.Equal("570", game.Text(Lobby + "o_Masonry/t_MasonryNumber"));
        }
    }
}
