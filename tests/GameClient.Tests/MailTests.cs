/*
 * Opens the lobby's mail panel, with an empty bag reply added to each test's replies, and checks
 * the list, reading a mail, claiming one mail, claiming all and deleting all against the shipped
 * mail replies. Open brings a game to the mail list and returns it for a using block; Boxes reads
 * the texts of the message boxes the panel has opened.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// EmaiFromCanvas, opened from the lobby's mail button.
public class MailTests
{
    /// <summary>
    /// List has no trailing '/', so paths under it start with "/".
    /// </summary>
    const string Lobby = Game.Layer + "MainCanvas(Clone)/";
    const string Panel = Game.Layer + "EmaiFromCanvas(Clone)/";
    const string List = Panel + "Left/EmailList/Makes/Content";

    // The mail panel asks for the bag too: here the bag starts empty.
    static Game Open(params string[] replies)
    {
        // Append puts the bag line after the test's own lines; as an own line it replaces the
        // shipped bag reply.
        Game game = new Game(replies.Append("CSLogic_GetPlayerProp => SCLogic_GetPlayerProp $I1 I:0").ToArray());
        game.EnterLobby();
        game.Click(Lobby + "b_Email");
        // The first list item appearing shows that the mail list reply has been drawn.
        Assert.True(game.WaitFor(() => game.Has(List + "/EmailMsg(Clone)")));
        return game;
    }

    // The texts of the message boxes the panel shows, oldest first.
    static string[] Boxes(Game game)
    {
        // Cast<Transform> walks only the panel's direct children, so just boxes placed directly
        // under the panel are counted.
        return game.Find(Panel.TrimEnd('/')).transform.Cast<Transform>().Where(t => t.name == "Message(Clone)")
            .Select(t => t.Find("Message/Body/Text").GetComponent<Text>().text).ToArray();
    }

    [Fact]
    public void ReadAMailAndClaimItsGoldDiamondsAndProps()
    {
        using (Game game = Open())
        {
            Assert.Equal("1001", game.Received("CSLogic_GetPlayerMailList").Fields[0]);
            Transform list = game.Find(List).transform;
            // The shipped list has two mails: 31, not yet claimed, with its Image shown, and one
            // already claimed, with it hidden.
            Assert.Equal(2, list.childCount);
            Assert.Equal("31", list.GetChild(0).Find("ID").GetComponent<Text>().text);
            Assert.Equal("2017-06-01", list.GetChild(0).Find("Date").GetComponent<Text>().text);
            Assert.True(list.GetChild(0).Find("Image").gameObject.activeSelf);   // not claimed yet
            Assert.False(list.GetChild(1).Find("Image").gameObject.activeSelf);
            game.Click(List + "/EmailMsg(Clone)");
            Assert.Equal(new[] { "1001", "31" }, game.Received("CSLogic_GetPlayerMailById").Fields);
            Assert.True(game.WaitFor(() => game.Has(Panel + "Right")));
            // Opening a mail reports it with UpdateMailState before anything is claimed.
            Assert.Equal(new[] { "1001", "31", "0" }, game.Received("CSLogic_UpdateMailState").Fields);
            Assert.Equal("系统补偿", game.Text(Panel + "Right/Title_Val"));
            Assert.Equal("维护补偿，请查收。", game.Text(Panel + "Right/SendPeople_Val"));
            string reward = Panel + "Right/Reward/Makes/Content1/";
            Assert.Equal("x500", game.Text(reward + "jinbi/Text"));
            Assert.Equal("x20", game.Text(reward + "zuanshi/Text"));
            Assert.Equal("x3", game.Text(reward + "Horn/Text"));
            // Only the rewards the mail holds get an entry; there is no Sweep item here.
            Assert.False(game.Has(reward + "Sweep"));
            game.Click(Panel + "Right/Receive");
            Assert.Equal(new[] { "1001", "31", "0" }, game.Received("CSLogic_UpdateMailGetState").Fields);
            // One box for each reward kind, diamonds first, then gold, then the horns.
            Assert.Equal(new[] { "邮件奖励提取成功：恭喜获得钻石20", "邮件奖励提取成功：恭喜获得金币500", "邮件奖励提取成功：恭喜获得喇叭3个" }, Boxes(game));
            // Gold and Masonry already include the mail's 500 gold and 20 diamonds in the user
            // data.
            Assert.Equal(5500, Root.data.MyUser.Gold);
            Assert.Equal(140, Root.data.MyUser.Masonry);
            Assert.False(list.GetChild(0).Find("Image").gameObject.activeSelf);
            // After claiming, Receive is off, so the same mail cannot be claimed twice from the
            // panel.
            Assert.False(game.Find(Panel + "Right/Receive").GetComponent<Button>().interactable);
            // The lobby's labels show the new totals only after frames have passed.
            game.Frames(1.4f);
            Assert.Equal("5500", game.Text(Lobby + "o_Gold/t_GoldNumber"));
            Assert.Equal("140", game.Text(Lobby + "o_Masonry/t_MasonryNumber"));
        }
    }

    [Fact]
    public void ClaimAllTakesEveryUnclaimedMail()
    {
        using (Game game = Open())
        {
            game.Click(Panel + "Left/EmailList/GetAll");
            // Claim all sends only the unclaimed mail, 31.
            Assert.Equal(new[] { "1001", "31" }, game.Received("CSLogic_OneKeyExtraction").Fields);
            // The bag starts empty, so three horns in it show the claim's answer has been applied.
            Assert.True(game.WaitFor(() => Root.data.goods.Any(g => g.GoodsName == "喇叭" && g.GoodsNumber == 3)));
            game.Frames(1.5f);
            // After 1.5 s of frames there is still one request: the click is not repeated.
            Assert.Single(game.Sent("CSLogic_OneKeyExtraction"));
            Assert.Equal(5500, Root.data.MyUser.Gold);
            Assert.Equal(new[] { "一键提取邮件成功：共获得  金币：500 钻石：20 喇叭：3" }, Boxes(game));
            Assert.Equal("5500", game.Text(Lobby + "o_Gold/t_GoldNumber"));
            game.Click(Panel + "Message(Clone)/Message/Yes");
            game.Click(Panel + "Left/EmailList/GetAll");
            // With nothing left to claim the answer is a box from the client, and no second
            // request goes out.
            Assert.Equal(new[] { "暂无奖励可领取！" }, Boxes(game));
        }
    }

    [Fact]
    public void DeleteAllRemovesTheClaimedMails()
    {
        using (Game game = Open())
        {
            game.Click(Panel + "Left/EmailList/DeleteAll");
            // Delete all sends only the already claimed mail, 32, and 31 stays in the list.
            Assert.Equal(new[] { "1001", "32" }, game.Received("CSLogic_DeletePlayerMail").Fields);
            Assert.Equal(new[] { "一键删除成功！" }, Boxes(game));
            Assert.Equal("31", game.Text(List + "/EmailMsg(Clone)/ID"));
            Assert.Equal(1, game.Find(List).transform.childCount);
            game.Click(Panel + "Message(Clone)/Message/Yes");
            game.Click(Panel + "Left/EmailList/DeleteAll");
            Assert.Equal(new[] { "暂无可删除邮件" }, Boxes(game));
            // The second delete all only shows its box; just one delete request was sent.
            Assert.Single(game.Sent("CSLogic_DeletePlayerMail"));
        }
    }
}
