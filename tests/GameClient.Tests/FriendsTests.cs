using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// FriendsFromCanvas, opened from the lobby's friends button.
public class FriendsTests
{
    const string Panel = Game.Layer + "FriendsFromCanvas(Clone)/";
    const string List = Panel + "FriendPanel/UserAvatarList/Makes/Content/";

    static Game Open(params string[] replies)
    {
        Game game = new Game(replies);
        game.EnterLobby();
        game.Click(Game.Layer + "MainCanvas(Clone)/b_Friends");
        // the lobby asked for the friends too: both lists have come once the panel's own has
        Assert.True(game.WaitFor(() => game.Sent("CSLogic_GetFriendInfo").Count == 2));
        // The extra 100 ms lets a late second list land first, so it does not rebuild the list
        // after the test starts.
        System.DateTime settled = System.DateTime.Now.AddMilliseconds(100);
        Assert.True(game.WaitFor(() => System.DateTime.Now > settled && game.Has(List + "Friend(Clone)")));
        return game;
    }

    static string Box(Game game) { return game.Text(Panel + "Message(Clone)/Message/Body/Text"); }

    [Fact]
    public void TheFriendListShowsAndAMessageGoesToTheChosenFriend()
    {
        using (Game game = Open())
        {
            Assert.Equal("1001", game.Received("CSLogic_GetFriendInfo").Fields[0]);
            Assert.Equal("Bob", game.Text(List + "Friend(Clone)/Name"));
            Assert.Equal("LV:14", game.Text(List + "Friend(Clone)/Level"));
            Assert.Equal("Bob", Root.data.MyUser.FriendList.Single().userName);
            game.Click(List + "Friend(Clone)");
            Assert.Equal("Bob", game.Text(Panel + "FriendPanel/NameImg/UserName"));
            game.Type(Panel + "FriendPanel/InputField", "good game");
            game.Click(Panel + "FriendPanel/Send");
            Assert.Equal(new[] { "1001", "1002", "good game" }, game.Received("CSLogic_SendFriendCharMsg").Fields);
            Assert.Equal("good game", game.Text(Panel + "FriendPanel/MessageList/Makes/Content/MySelfMsg(Clone)/MegDi/Text"));
            Assert.Equal("", game.Text(Panel + "FriendPanel/InputField"));
            // the friend answers while the panel shows him
            game.Server.Push("SCLogic_SendFriendCharMsg I:0 I:1002 S:\"thanks\"");
            Assert.True(game.WaitFor(() => game.Has(Panel + "FriendPanel/MessageList/Makes/Content/FriendMsg(Clone)")));
            Assert.Equal("thanks", game.Text(Panel + "FriendPanel/MessageList/Makes/Content/FriendMsg(Clone)/MegDi/Text"));
            // One message sent and one received.
            Assert.Equal(2, Root.data.ChatMsg.Count);
        }
    }

    [Fact]
    public void AMessageToAnOffLineFriendIsTakenBack()
    {
        using (Game game = Open("CSLogic_SendFriendCharMsg => SCLogic_SendMsg $I1 I:0"))
        {
            game.Click(List + "Friend(Clone)");
            game.Type(Panel + "FriendPanel/InputField", "are you there");
            game.Click(Panel + "FriendPanel/Send");
            Assert.True(game.WaitFor(() => game.Has(Panel + "Message(Clone)")));
            Assert.Equal("好友离线不能发送消息！", Box(game));
            // Waits so that a bubble added late would still be caught.
            game.Frames(0.1f);
            Assert.False(game.Has(Panel + "FriendPanel/MessageList/Makes/Content/MySelfMsg(Clone)"));
            Assert.Empty(Root.data.ChatMsg);
        }
    }

    [Fact]
    public void ActionsWithoutAChosenFriendAskForOne()
    {
        using (Game game = Open())
        {
            game.Click(Panel + "FriendPanel/DeleteBtn");
            Assert.Equal("请选择删除玩家头像再单击删除按钮！", Box(game));
            // Yes closes the box before the next action.
            game.Click(Panel + "Message(Clone)/Message/Yes");
            game.Type(Panel + "FriendPanel/InputField", "hello");
            game.Click(Panel + "FriendPanel/Send");
            Assert.Equal("请选择要发送消息玩家头像,发送消息！", Box(game));
            Assert.Empty(game.Sent("CSLogic_SendFriendCharMsg"));
        }
    }

    [Fact]
    public void FindAPlayerAndAskToBeFriends()
    {
        using (Game game = Open("CSLogic_AddFriend => SCLogic_AddFriendApply $I1 I:1"))
        {
            game.Click(Panel + "Add");
            game.Type(Panel + "AddPanel/InputField", "Carol");
            game.Click(Panel + "AddPanel/Find");
            Assert.Equal(new[] { "1001", "Carol" }, game.Received("CSLogic_FindFriendName").Fields);
            string found = Panel + "AddPanel/FriendList/Makes/Content/ApplyFriend(Clone)";
            Assert.True(game.WaitFor(() => game.Has(found)));
            Assert.Equal("是否添加玩家Carol为你的好友?", game.Text(found + "/Message"));
            game.Click(found + "/Yes");
            Assert.Equal(new[] { "1001", "1004" }, game.Received("CSLogic_AddFriend").Fields);
            Assert.True(game.WaitFor(() => game.Has(Panel + "Message(Clone)")));
            Assert.Equal("好友申请已发送，等待对方同意！", Box(game));
            Assert.False(game.Has(found));
        }
    }

    [Fact]
    public void ANameNobodyHasIsNotFound()
    {
        using (Game game = Open("CSLogic_FindFriendName => SCLogic_SearchFriend $I1 I:0"))
        {
            game.Click(Panel + "Add");
            game.Type(Panel + "AddPanel/InputField", "Nobody");
            game.Click(Panel + "AddPanel/Find");
            Assert.True(game.WaitFor(() => game.Has(Panel + "Message(Clone)")));
            Assert.Equal("该玩家不存在，请核实玩家昵称！", Box(game));
        }
    }

    [Fact]
    public void ARequestIsAgreedOrRefused()
    {
        using (Game game = Open())
        {
            // Two requests: Dan (1006) first, then Eve (1007).
            game.Server.Push("SCLogic_GetPlayerApplyFriend I:0 I:2 I:1006 S:Dan I:0 I:9 I:2 I:1007 S:Eve I:0 I:11 I:4");
            string requests = Panel + "AddPanel/FriendList/Makes/Content";
            Assert.True(game.WaitFor(() => game.Has(requests + "/ApplyFriend(Clone)")));
            game.Click(Panel + "Add");
            Transform list = game.Find(requests).transform;
            Assert.Equal("玩家Dan希望加你为好友是否同意?", list.GetChild(0).Find("Message").GetComponent<Text>().text);
            Engine.Click(list.GetChild(0).Find("Yes").gameObject);
            Assert.Equal(new[] { "1001", "1006", "1" }, game.Received("CSLogic_AgreeFriend").Fields);
            Assert.True(game.WaitFor(() => game.Has(Panel + "Message(Clone)")));
            Assert.Equal("添加好友成功！", Box(game));
            // Dan's entry was taken off after the agreement, so Eve's is now child 0.
            Engine.Click(list.GetChild(0).Find("No").gameObject);
            Assert.True(game.WaitFor(() => game.Sent("CSLogic_AgreeFriend").Count == 2));
            Assert.Equal(new[] { "1001", "1007", "0" }, game.Received("CSLogic_AgreeFriend").Fields);
            game.Frames(0.2f);
            // Both answered requests are gone from the list.
            Assert.Equal(0, list.childCount);
        }
    }

    [Fact]
    public void DeleteAFriend()
    {
        using (Game game = Open())
        {
            game.Click(List + "Friend(Clone)");
            game.Click(Panel + "FriendPanel/DeleteBtn");
            Assert.Equal("是否确定删除好友Bob？", Box(game));
            game.Click(Panel + "Message(Clone)/Message/Yes");
            Assert.Equal(new[] { "1001", "1002" }, game.Received("CSLogic_DeleteFriend").Fields);
            Assert.False(game.Has(List + "Friend(Clone)"));
            Assert.False(game.Has(Panel + "Message(Clone)"));
        }
    }

    [Fact]
    public void BlacklistAFriendThenTakeAPlayerOffTheBlacklist()
    {
        using (Game game = Open())
        {
            game.Click(List + "Friend(Clone)");
            game.Click(Panel + "FriendPanel/Blacklist");
            Assert.Equal(new[] { "1001", "1002" }, game.Received("CSLogic_AddBlackList").Fields);
            Assert.True(game.WaitFor(() => !game.Has(List + "Friend(Clone)")));
            game.Click(Panel + "Black");
            Assert.Equal("1001", game.Received("CSLogic_GetBlackInfo").Fields[0]);
            Assert.True(game.WaitFor(() => game.Has(List + "Friend(Clone)")));
            Assert.Equal("Troll", game.Text(List + "Friend(Clone)/Name"));
            game.Click(List + "Friend(Clone)");
            game.Click(Panel + "FriendPanel/Black_DeleteBtn");
            Assert.Equal(new[] { "1001", "1005" }, game.Received("CSLogic_DeleteBlack").Fields);
            Assert.False(game.Has(List + "Friend(Clone)"));
        }
    }

    [Fact]
    public void AMessageLeftUnreadShowsTheLobbysBadgeOnClosing()
    {
        using (Game game = Open())
        {
            game.Server.Push("SCLogic_SendFriendCharMsg I:0 I:1002 S:psst");
            // The unread message puts an Info badge on the friend's entry.
            Assert.True(game.WaitFor(() => game.Has(List + "Friend(Clone)/Info")));
            game.Click(Panel + "Add");
            // The lobby's badge stays hidden while the panel is open and appears only once it
            // closes.
            Assert.False(game.Has(Game.Layer + "MainCanvas(Clone)/b_Friends/Info"));
            game.Click(Panel + "Close");
            Assert.True(game.Has(Game.Layer + "MainCanvas(Clone)/b_Friends/Info"));
        }
    }

    [Fact]
    public void MessagesThatCameWhileAwayShowWhenTheFriendIsChosen()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Server.Push("SCLogic_SendFriendCharMsg I:0 I:1002 S:first");
            game.Server.Push("SCLogic_SendFriendCharMsg I:0 I:1002 S:second");
            game.Server.Push("SCLogic_SendFriendCharMsg I:0 I:1002 S:third");
            // All three come in while the friends panel is closed.
            Assert.True(game.WaitFor(() => Root.data.ChatMsg.Count == 3));
            Assert.True(game.Has(Game.Layer + "MainCanvas(Clone)/b_Friends/Info"));
            game.Click(Game.Layer + "MainCanvas(Clone)/b_Friends");
            Assert.True(game.WaitFor(() => game.Has(List + "Friend(Clone)/Info")));
            game.Click(List + "Friend(Clone)");
            Transform messages = game.Find(Panel + "FriendPanel/MessageList/Makes/Content").transform;
            // The stored messages show in the order they came.
            Assert.Equal(new[] { "first", "second", "third" }, messages.Cast<Transform>().Select(m => m.Find("MegDi/Text").GetComponent<Text>().text));
            Assert.False(game.Has(Game.Layer + "MainCanvas(Clone)/b_Friends/Info"));
            Assert.False(game.Has(List + "Friend(Clone)/Info"));
            // Choosing the friend marks every stored message as read.
            Assert.DoesNotContain(Root.data.ChatMsg, m => m.isNewMgs);
        }
    }
}
