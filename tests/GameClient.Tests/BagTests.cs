/*
 * Tests that drive the lobby's bag and VIP panels through a Game made from the shipped user record
 * and strings of the form REQUEST => REPLY for the server. Each bag test opens the bag through
 * OpenBag, uses one item by its use button, checks the fields of the CSLogic_UseGoods request the
 * client sent, then waits for the reply to reach the user data, the popup text and the item
 * counts. The VIP tests open the VIP panel, switch levels and check the claim button: one claim
 * goes out when allowed, none when the reward was taken today or the account has no VIP level.
 * Refusal tests run frames before asserting that nothing was sent, so a late send would still be
 * caught.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The bag (PackageFromCanvas) and the VIP panel from the lobby.
public class BagTests
{
    // The shipped user, with deblockingTime "0" (never unlocked), which the bag's key reads.
    public const string UserInfo = "CSLogic_GetUserInfo => SCLogic_GetUserInfo $I1 S:Tester I:1 I:12 I:5000 I:120 I:3 I:300 I:1000 I:1000 I:0 I:3 I:0 I:10 I:4 I:3 I:0 I:0 I:0 S:0 I:1 I:10 I:3 I:0 I:0 I:0 I:0 I:3 I:0 I:0 I:0 I:0 I:0";
    /// <summary>
    /// Paths below Game.Layer in GameObject.Find form; the panels are the cloned prefabs the lobby
    /// opens.
    /// </summary>
    const string Lobby = Game.Layer + "MainCanvas(Clone)/";
    const string Bag = Game.Layer + "PackageFromCanvas(Clone)/";
    /// <summary>
    /// The body text of the popup the bag shows once a use reply is handled.
    /// </summary>
    const string Message = Bag + "Message(Clone)/Message/Body/Text";
    const string Vip = Game.Layer + "VIPLevelFrom(Clone)/";

    /// <summary>
    /// The only scripted reply besides the user info answers CSLogic_UseGoods with useReply, so
    /// each test passes the reply for the item it uses.
    /// </summary>
    static Game OpenBag(string useReply)
    {
        Game game = new Game(UserInfo, "CSLogic_UseGoods => " + useReply);
        game.EnterLobby();
        game.Click(Lobby + "b_Package");
        // The key's count reading x1 shows that the bag has filled its list; clicking before that
        // would find no item rows.
        Assert.True(game.WaitFor(() => ShopTests.TextOf(game, Bag + "PostionList/yaoshi/Text") == "x1"));
        return game;
    }

    [Fact]
    public void BagUsesSweepTicketsForGold()
    {
        // One click on Jia takes the count to 2, so the request carries 2 and the shown count
        // falls from x10 to x8; the lobby's gold then reads 5600, against 5000 in UserInfo.
        using (Game game = OpenBag("SCLogic_UseSaoDangJuan $I1 I:1 I:600 I:120 I:8 I:2 I:2 I:0 I:0 I:0 I:0 I:0 I:0"))
        {
            Assert.Equal("x10", game.Text(Bag + "PostionList/Sweep/Text"));
            game.Click(Bag + "PostionList/Sweep/use");
            game.Click(Bag + "UseSweep/Jia");
            Assert.Equal("2个", game.Text(Bag + "UseSweep/UseNumber/Val"));
            game.Click(Bag + "UseSweep/Button");
            // The second field differs per item across these tests: 18 sweep ticket, 19 horn, 20
            // sports drink, 21 name card, 22 key.
            Assert.Equal(new[] { "1001", "18", "2" }, game.Received("CSLogic_UseGoods").Fields);
            Assert.True(game.WaitFor(() => Root.data.MyUser.Gold == 5600));
            Assert.StartsWith("扫荡券使用成功", game.Text(Message));
            Assert.Equal("x8", game.Text(Bag + "PostionList/Sweep/Text"));
            Assert.Equal("5600", game.Text(Lobby + "o_Gold/t_GoldNumber"));
        }
    }

    [Fact]
    public void BagUsesAHornToSpeak()
    {
        // The typed text itself is the request's third field.
        using (Game game = OpenBag("SCLogic_UseLaBa $I1 I:0 I:4"))
        {
            game.Click(Bag + "PostionList/Horn/use");
            game.Type(Bag + "UseHorn/InputField", "大家好");
            game.Click(Bag + "UseHorn/Button");
            Assert.Equal(new[] { "1001", "19", "大家好" }, game.Received("CSLogic_UseGoods").Fields);
            // The horn count follows the reply's last field, 4.
            Assert.True(game.WaitFor(() => game.Text(Bag + "PostionList/Horn/Text") == "x4"));
        }
    }

    [Fact]
    public void BagGivesASportsDrinkToTheChosenPlayer()
    {
        // The reply names the player, and the popup text is expected to include that name.
        using (Game game = OpenBag("SCLogic_UseSportsDrinks $I1 I:0 S:将军 I:1"))
        {
            game.Click(Bag + "PostionList/SportDrinks/use");
            string players = Bag + "UseSportDrinks/FriendList/Mask/Content";
            Assert.Equal(3, game.Find(players).transform.childCount);
            // Closing through the mask and opening again must still leave 3 rows, so reopening
            // does not add a second set.
            game.Click(Bag + "UseSportDrinks/Mask");
            game.Click(Bag + "PostionList/SportDrinks/use");
            Assert.Equal(3, game.Find(players).transform.childCount);
            // PackagePlayerImg(Clone)[2] is the second active row, and its place, 2, is what the
            // request carries.
            game.Click(players + "/PackagePlayerImg(Clone)[2]");
            game.Click(Bag + "UseSportDrinks/Button");
            Assert.Equal(new[] { "1001", "20", "2" }, game.Received("CSLogic_UseGoods").Fields);
            Assert.True(game.WaitFor(() => game.Has(Bag + "Message(Clone)")));
            Assert.Equal("运动饮料使用成功将军增加5场上场次数!", game.Text(Message));
            Assert.Equal("x1", game.Text(Bag + "PostionList/SportDrinks/Text"));
        }
    }

    [Fact]
    public void BagRenamesTheUserWithTheNameCard()
    {
        // Both the user data and the lobby's name label must show the new name.
        using (Game game = OpenBag("SCLogic_UseNameCard $I1 I:0 I:0 $S3"))
        {
            game.Click(Bag + "PostionList/ChangeName/use");
            game.Type(Bag + "UseChangeName/InputField", "Newman");
            game.Click(Bag + "UseChangeName/Button");
            Assert.Equal(new[] { "1001", "21", "Newman" }, game.Received("CSLogic_UseGoods").Fields);
            Assert.True(game.WaitFor(() => Root.data.MyUser.userName == "Newman"));
            Assert.Equal("修改名称成功！", game.Text(Message));
            Assert.Equal("Newman", game.Text(Lobby + "t_UserName"));
        }
    }

    [Fact]
    public void BagUnlocksTheAccountWithAKey()
    {
        using (Game game = OpenBag("SCLogic_UseKey $I1 I:0 I:0"))
        {
            // The lock is set here, after the bag opened, so the key has something to undo; this
            // request has no third field.
            Root.data.MyUser.IsLock = 1;
            game.Click(Bag + "PostionList/yaoshi/use");
            game.Click(Bag + "UseYaoShi/Button");
            Assert.Equal(new[] { "1001", "22" }, game.Received("CSLogic_UseGoods").Fields);
            Assert.True(game.WaitFor(() => Root.data.MyUser.IsLock == 0));
            Assert.Equal("账号解锁成功！", game.Text(Message));
            Assert.Equal("0", game.Text(Bag + "PostionList/yaoshi/Text"));
        }
    }

    [Fact]
    public void BagSendsNoEmptyNameNorMessage()
    {
        // The scripted reply is never needed: an empty name, a name with '!' and a message of
        // spaces must all stay unsent.
        using (Game game = OpenBag("SCLogic_UseLaBa $I1 I:0 I:4"))
        {
            game.Click(Bag + "PostionList/ChangeName/use");
            game.Type(Bag + "UseChangeName/InputField", "");
            game.Click(Bag + "UseChangeName/Button");
            game.Click(Bag + "PostionList/ChangeName/use");
            game.Type(Bag + "UseChangeName/InputField", "a!b");
            game.Click(Bag + "UseChangeName/Button");
            // Only the name with '!' is checked for this prompt; the empty name is checked just by
            // the absence of a send.
            Assert.Equal("名字中包含敏感词或特殊字符请重新输入！", game.Text(Game.Layer + "Prompt(Clone)/Text"));
            game.Click(Bag + "PostionList/Horn/use");
            game.Type(Bag + "UseHorn/InputField", "   ");
            game.Click(Bag + "UseHorn/Button");
            // 0.3 s of frames lets any send go out before asserting that none did.
            game.Frames(0.3f);
            Assert.Empty(game.Sent("CSLogic_UseGoods"));
        }
    }

    [Fact]
    public void VipPanelShowsTheLevelsAndClaimsTodaysReward()
    {
        // Beside VipRewardIsClaimedOnceADay only the reply's first field differs, 0 here and 1
        // there, and there the button starts as 已领取.
        using (Game game = new Game(UserInfo, "CSLogic_SelectVIPLevel => SCLogic_SelectVIPLevel $I1 I:0 I:10",
            "CSLogic_GetVIPProp => SCLogic_GetVipProp $I1 I:1 S:扫荡券 I:5"))
        {
            game.EnterLobby();
            game.Click(Lobby + "b_VIPLevel");
            Assert.True(game.WaitFor(() => (ShopTests.TextOf(game, Vip + "VIPInfo") ?? "").Contains("当前VIP等级<color=red>1</color>")));
            Assert.StartsWith("累积充值金额10元，达到VIP1", game.Text(Vip + "Information/Info/Mask/Text"));
            // With the user at VIP1, picking VIP3 shows that level's text and prizes but leaves
            // the claim button off.
            game.Click(Vip + "LayouMain/Makes/Content/VIP3");
            Assert.StartsWith("累积充值金额50元，达到VIP3", game.Text(Vip + "Information/Info/Mask/Text"));
            Assert.Equal("x15", game.Text(Vip + "Prizes/sweep/Text"));
            Assert.False(game.Find(Vip + "Button").GetComponent<Button>().interactable);
            // Picking VIP1 again turns the button on, so this click sends the claim and the
            // reply's item and count fill the popup.
            game.Click(Vip + "LayouMain/Makes/Content/VIP1");
            game.Click(Vip + "Button");
            Assert.Equal("1001", game.Received("CSLogic_GetVIPProp").Fields[0]);
            Assert.True(game.WaitFor(() => game.Has(Vip + "Message(Clone)")));
            Assert.Equal("今日VIP奖励领取成功，获得扫荡券5个 。", game.Text(Vip + "Message(Clone)/Message/Body/Text"));
            Assert.Equal("已领取", game.Text(Vip + "Button/Text"));
        }
    }

    [Fact]
    public void VipRewardIsClaimedOnceADay()
    {
        // The reply's first field 1 makes the button read 已领取 from the start, and a click on it
        // sends nothing.
        using (Game game = new Game(UserInfo, "CSLogic_SelectVIPLevel => SCLogic_SelectVIPLevel $I1 I:1 I:10"))
        {
            game.EnterLobby();
            game.Click(Lobby + "b_VIPLevel");
            Assert.True(game.WaitFor(() => ShopTests.TextOf(game, Vip + "Button/Text") == "已领取"));
            game.Click(Vip + "Button");
            game.Frames(0.3f);
            Assert.Empty(game.Sent("CSLogic_GetVIPProp"));
        }
    }

    [Fact]
    public void VipPanelRefusesTheClaimOfAnUnpaidAccount()
    {
        // Without scripted replies the account shows 0 paid and VIP level 0, so even VIP1 keeps
        // the button off.
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "b_VIPLevel");
            Assert.True(game.WaitFor(() => (ShopTests.TextOf(game, Vip + "VIPInfo") ?? "") == "当前充值<color=red>0</color>元    当前VIP等级<color=red>0</color>"));
            game.Click(Vip + "LayouMain/Makes/Content/VIP1");
            Assert.False(game.Find(Vip + "Button").GetComponent<Button>().interactable);
            game.Click(Vip + "Button");
            game.Frames(0.3f);
            Assert.Empty(game.Sent("CSLogic_GetVIPProp"));
        }
    }
}
