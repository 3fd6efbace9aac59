/*
 * Five xUnit tests each open a new Game, enter the lobby and click the task button, then drive the
 * task list and the daily tasks panel by object path. They check the request fields the client
 * sends, the text and button state shown, and the player's gold. Every path is built from the four
 * constants below, so a renamed canvas object only needs changing there. One test passes a line to
 * the Game constructor that shapes the sign-in reply, and two tests push a second reply whose
 * second field is 0 to check the failure message.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The task panel and the daily tasks panel, opened from the lobby: the task list, taking rewards, sign-in, login reward.
public class TaskTests
{
    const string Lobby = Game.Layer + "MainCanvas(Clone)/";
    const string Tasks = Game.Layer + "TaskFromCanvas(Clone)/";
    /// <summary>
    /// Each task row (yueka, MRGL, MRSS, LJQD, DLJL) is addressed as List plus the row name.
    /// </summary>
    const string List = Tasks + "TaskList/Makes/Content/";
    const string Daily = Game.Layer + "DailyTasksCanvas(Clone)/";


    [Fact]
    public void TheNewPlayersRewardFromTheTaskListShowsTheRoleGot()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Task");
            // 1001 is also the first field of the reward, sign-in and login requests checked
            // below.
            Assert.Equal("1001", game.Received("CSLogic_GetTaksList").Fields[0]);
            Assert.True(game.Shows(List + "yueka/Text", "新手奖励：球员UFO"));
            Assert.Equal("打开领取", game.Text(List + "MRGL/Button/Text"));
            Assert.Equal("3/15", game.Text(List + "MRSS/Button/Text"));

            game.Click(List + "yueka/Button");
            Assert.Equal(new[] { "1001", "1", "8" }, game.Received("CSLogic_TakeReward").Fields);
            // GetRole appears only after the reply arrives, so the test polls with WaitFor instead
            // of checking at once.
            Assert.True(game.WaitFor(() => game.Has(Tasks + "Message(Clone)/GetRole")));
            Assert.False(game.Find(List + "yueka/Button").GetComponent<Button>().interactable);
            Assert.False(game.Has(Tasks + "Message(Clone)/GetRole/Mask"));   // the card turns first
            // Advancing frames lets the card turn finish before the Mask is clicked and the text
            // is read.
            game.Frames(1.2f);
            Assert.Equal("获得球员！\nUFO", game.Text(Tasks + "Message(Clone)/GetRole/Text"));
            Sprite other = Resources.Load<Sprite>("Image/BackuGrondImage/2");
            // SetRoleImage must put that exact sprite on RoleCard/role, which Assert.Same checks
            // by instance.
            game.Find(Tasks + "Message(Clone)/GetRole").GetComponent<GetRoleAnimation>().SetRoleImage(other);
            Assert.Same(other, game.Find(Tasks + "Message(Clone)/GetRole/RoleCard/role").GetComponent<Image>().sprite);
            // Clicking the Mask removes the GetRole card.
            game.Click(Tasks + "Message(Clone)/GetRole/Mask");
            Assert.False(game.Has(Tasks + "Message(Clone)/GetRole"));
            game.Click(Tasks + "Message(Clone)/Message/Yes");
            game.Server.Push("SCLogic_TakeReward I:1001 I:0 I:1 I:8");  // a refusal gets no role
            Assert.True(game.Shows(Tasks + "Message(Clone)/Message/Body/Text", "领取失败，单击确定继续！"));
            Assert.False(game.Has(Tasks + "Message(Clone)/GetRole"));
        }
    }

    [Fact]
    public void ADailyTaskDoneIsTaken()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Task");
            Assert.True(game.Shows(List + "MRGL/Button/Text", "打开领取"));
            game.Click(List + "MRGL/Button");
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSLogic_GetWeeklyRankAward").Fields);
            // This message is found under Canvas/Message(Clone), not under the task canvas.
            Assert.True(game.Shows("Canvas/Message(Clone)/Message/Body/Text", "每日灌篮任务奖励领取成功。"));
            Assert.Equal("已领取", game.Text(List + "MRGL/Button/Text"));
        }
    }

    [Fact]
    public void SignInFromTheTaskListGivesTheDaysGold()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Task");
            Assert.True(game.Shows(List + "LJQD/Button/Text", "打开领取"));
            game.Click(List + "LJQD/Button");
            // Day1/Mask existing shows that the daily panel has built its sign-in days.
            Assert.True(game.WaitFor(() => game.Has(Daily + "LJQD/SignMain/Makes/Content/Line1/Day1/Mask")));
            Assert.True(game.Find(Daily + "LJQD/SignBtn").GetComponent<Button>().interactable);
            game.Click(Daily + "LJQD/SignBtn");
            Assert.Equal("1001", game.Received("CSLogic_UserSign").Fields[0]);
            Assert.True(game.Shows(Daily + "Message(Clone)/Message/Body/Text", "签到成功，获得金币500！"));
            // 5500 is the lobby's starting gold of 5000 plus the 500 in the message.
            Assert.Equal(5500, Root.data.MyUser.Gold);
            // The lobby's gold counter must be refreshed to match the user data.
            Assert.Equal("5500", game.Text(Lobby + "o_Gold/t_GoldNumber"));
            Assert.False(game.Find(Daily + "LJQD/SignBtn").GetComponent<Button>().interactable);
            // Signing in on the daily panel also disables the LJQD row in the task list.
            Assert.False(game.Find(List + "LJQD/Button").GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void TheLoginRewardIsTakenOnce()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Task");
            Assert.True(game.Shows(List + "DLJL/Button/Text", "打开领取"));
            game.Click(List + "DLJL/Button");
            // The login button turns interactable only after the panel loads, so the test waits
            // for it.
            Assert.True(game.WaitFor(() => game.Find(Daily + "DLJL/Background/Button").GetComponent<Button>().interactable));
            game.Click(Daily + "DLJL/Background/Button");
            Assert.Equal("1001", game.Received("CSLogic_Userlogin").Fields[0]);
            // Polling for the button to turn non-interactable is how "taken once" is checked.
            Assert.True(game.WaitFor(() => !game.Find(Daily + "DLJL/Background/Button").GetComponent<Button>().interactable));
            Assert.False(game.Find(List + "DLJL/Button").GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void TheFirstDaysSignInGivesARoleAndAFailedOneSaysSo()
    {
        // This constructor line changes the sign-in reply for this test, so signing in gives a
        // role card instead of gold.
        using (Game game = new Game("CSLogic_UserSign => SCLogic_UserSign $I1 I:1 I:1"))
        {
            game.EnterLobby();
            game.Click(Lobby + "b_Task");
            Assert.True(game.Shows(List + "LJQD/Button/Text", "打开领取"));
            game.Click(List + "LJQD/Button");
            game.Click(Daily + "LJQD/SignBtn");
            // Here the GetRole card sits under Canvas/Layer1, not under the daily canvas.
            Assert.True(game.WaitFor(() => game.Has("Canvas/Layer1/Message(Clone)/GetRole")));
            Assert.False(game.Has("Canvas/Layer1/Message(Clone)/GetRole/Mask"));
            game.Frames(1.2f);
            Assert.Equal("签到成功，获得球员威少！", game.Text("Canvas/Layer1/Message(Clone)/GetRole/Text"));
            game.Server.Push("SCLogic_UserSign I:1001 I:0 I:0");
            Assert.True(game.Shows(Daily + "Message(Clone)/Message/Body/Text", "签到失败，请检测你的网络！"));
        }
    }
}
