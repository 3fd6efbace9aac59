/*
 * Drives the lobby's activity, settings and user-info panels through a Game harness and checks two
 * things: the requests the client sends, and what the panels, the shared Root.data.MyUser and the
 * lobby show afterwards. Each test builds its own Game inside a using block and ends with it. One
 * test passes its own reply line in place of the shipped activity data. Every panel is reached by
 * EnterLobby followed by a click on a lobby button, and paths are built from Game.Layer plus the
 * panel's clone name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The activity, settings and user info panels, opened from the lobby.
public class ProfileTests
{
    /// <summary>
    /// Lobby buttons and labels live under this clone of the main canvas, and every test here opens
    /// its panel from it.
    /// </summary>
    const string Lobby = Game.Layer + "MainCanvas(Clone)/";


    /// <summary>
    /// Claiming works once. The shipped user starts at 5000 gold and 120 diamonds, so the reward of
    /// 1000 gold and 50 diamonds gives 6000 and 170, and the Receive button turns off.
    /// </summary>
    [Fact]
    public void TheActivitysPropsAreClaimedAndTheLevelRises()
    {
        using (Game game = new Game())
        {
            const string Panel = Game.Layer + "ActivityFromCanvas(Clone)/";
            game.EnterLobby();
            game.Click(Lobby + "b_Activity");
            // The panel asks for the activity as soon as it opens, with the user ID 1001 as the
            // request's first field.
            Assert.Equal("1001", game.Received("CSLogic_GetActiviyuInfo").Fields[0]);
            Assert.True(game.Shows(Panel + "Title", "新春活动"));
            Assert.Equal("x50", game.Text(Panel + "Activity/Goods1/Text"));
            Assert.Equal("完成对局领好礼\n1.完成3场经典赛（3/3）", game.Text(Panel + "Activity/Content/Mask/Text"));
            game.Click(Panel + "Activity/Receive");
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSLogic_ReceiveActivityProp").Fields);
            Assert.True(game.Shows(Game.Layer + "Prompt(Clone)/Text", "领取成功获得：金币：1000 钻石：50 扫荡券：1 该名符：1 喇叭：2 运动饮料：1"));
            Assert.Equal(6000, Root.data.MyUser.Gold);
            Assert.Equal(170, Root.data.MyUser.Masonry);
            Assert.False(game.Find(Panel + "Activity/Receive").GetComponent<Button>().interactable);
            // The level change arrives after the prompt, so it is polled. The UpLevel tip under
            // the root Canvas then carries the user's name.
            Assert.True(game.WaitFor(() => Root.data.MyUser.Level == 13));
            Assert.Equal("Tester", game.Text("Canvas/Tips/Message(Clone)/UpLevel/UserName"));
            // The lobby's gold label follows the new total, not the 5000 the lobby started with.
            Assert.Equal("6000", game.Text(Lobby + "o_Gold/t_GoldNumber"));
        }
    }

    /// <summary>
    /// The scripted reply puts an unfinished activity on the panel, so Receive reads "3/1" and
    /// stays off. A later reply with only two zero fields means there is no activity, and the
    /// message it brings closes the whole panel through Yes.
    /// </summary>
    [Fact]
    public void AnActivityNotDoneCannotBeClaimedAndNoActivitySaysSo()
    {
        using (Game game = new Game("CSLogic_GetActiviyuInfo => SCLogic_GetActiviyuInfo I:0 I:1 I:1 S:新春活动 S:x L:0 L:0 I:0 I:0 I:0 I:0 I:0 I:0 I:0 I:0 I:1 I:1 I:3 I:1 I:1 I:0 S:y"))
        {
            const string Panel = Game.Layer + "ActivityFromCanvas(Clone)/";
            game.EnterLobby();
            game.Click(Lobby + "b_Activity");
            Assert.True(game.Shows(Panel + "Activity/Receive/Text", "3/1"));
            Assert.False(game.Find(Panel + "Activity/Receive").GetComponent<Button>().interactable);
            game.Server.Push("SCLogic_GetActiviyuInfo I:0 I:0");
            // The no-activity message is a child of the activity panel, so pressing Yes removes
            // both.
            Assert.True(game.Shows(Panel + "Message(Clone)/Message/Body/Text", "当前未开启活动！"));
            game.Click(Panel + "Message(Clone)/Message/Yes");
            Assert.False(game.Has(Game.Layer + "ActivityFromCanvas(Clone)"));
        }
    }

    /// <summary>
    /// The Sound slider drives only the effect source and the saved EffectVal, while the Dubbing
    /// slider drives both the card and the skill sources. Quit sends CSQuit with the user ID and
    /// also asks the application to quit.
    /// </summary>
    [Fact]
    public void SettingsSetTheEffectAndCardVolumesAndQuitTellsTheServer()
    {
        using (Game game = new Game())
        {
            const string Panel = Game.Layer + "SettingsFromCanvas(Clone)/";
            game.EnterLobby();
            game.Click(Lobby + "b_Settings");
            // The audio sources hang off the Music component of the Root object, not off the
            // settings panel.
            Music music = game.Find("Root").GetComponent<Music>();
            game.Find(Panel + "Sound/Sound").GetComponent<Slider>().value = 0.3f;
            game.Find(Panel + "Sound/Dubbing").GetComponent<Slider>().value = 0.8f;
            Assert.Equal(0.3f, music.EffectObj.GetComponent<AudioSource>().volume);
            Assert.Equal(0.8f, music.CardObj.GetComponent<AudioSource>().volume);
            Assert.Equal(0.8f, music.SkillObj.GetComponent<AudioSource>().volume);
            Assert.Equal(0.3f, PlayerPrefs.GetFloat("EffectVal"));
            game.Click(Panel + "Quit");
            Assert.Equal("1001", game.Received("CSQuit").Fields[0]);
            Assert.True(Application.QuitRequested);
        }
    }

    /// <summary>
    /// Changing the head image needs VIP level 2 or more. At the shipped user's VIP level the
    /// button only shows a refusal. After VIPLevel is set to 2, the grid opens with Player2 usable
    /// and Player5 not.
    /// </summary>
    [Fact]
    public void UserInfoShowsTheUserAndChangesTheHeadImage()
    {
        using (Game game = new Game())
        {
            const string Panel = Game.Layer + "UserMessageFromCanvas(Clone)/";
            game.EnterLobby();
            game.Click(Lobby + "b_UserMessage");
            Assert.Equal("Tester", game.Text(Panel + "UserInfo/ID_zhi"));
            Assert.Equal("12", game.Text(Panel + "UserInfo/Level_zhi"));
            Assert.True(game.Shows(Panel + "UserInfo/ClassicPlayer_zhi", "3"));
            Assert.Equal("30.0%", game.Text(Panel + "UserInfo/ClassicWinningPercentage_zhi"));
            game.Click(Panel + "ChangeHeadBtn");
            Assert.True(game.Shows(Panel + "Message(Clone)/Message/Body/Text", "不是VIP2贵族及以上，不可更换头像！"));
            // Written straight into the shared data, with no server reply, before the second
            // click.
            Root.data.MyUser.VIPLevel = 2;
            game.Click(Panel + "ChangeHeadBtn");
            Assert.True(game.Find(Panel + "UserImg/Makes/Content/Line1/Player2").GetComponent<Button>().interactable);
            Assert.False(game.Find(Panel + "UserImg/Makes/Content/Line1/Player5").GetComponent<Button>().interactable);
            game.Click(Panel + "UserImg/Makes/Content/Line1/Player2");
            Assert.Equal(new[] { "1001", "2" }, game.Received("CSLogic_SaveUserImg").Fields);
            // Saving image 2 updates the shared user and two sprites: the panel's and the lobby
            // button's, both named by the image number.
            Assert.Equal(2, Root.data.MyUser.UserImg);
            Assert.Equal("2", game.Find(Panel + "HeadImage").GetComponent<Image>().sprite.name);
            Assert.Equal("2", game.Find(Lobby + "b_UserMessage").GetComponent<Image>().sprite.name);
        }
    }

    /// <summary>
    /// Picking Player3 in the role grid changes the shown role's name and head sprite to that role
    /// and closes the grid. No request is checked for it.
    /// </summary>
    [Fact]
    public void UserInfoShowsARolesGamesAndChangesTheRoleImage()
    {
        using (Game game = new Game())
        {
            const string Panel = Game.Layer + "UserMessageFromCanvas(Clone)/";
            game.EnterLobby();
            game.Click(Lobby + "b_UserMessage");
            Assert.True(game.Shows(Panel + "UserInfo/ClassicPlayer_zhi", "3"));
            game.Click(Panel + "RoleInfoBtn");
            Assert.Equal("魔术师", game.Text(Panel + "RoleInfo/RoleName_zhi"));
            game.Click(Panel + "ChangeRoleBtn");
            game.Click(Panel + "RoleImg/Makes/Content/Line1/Player3");
            Assert.Equal("手套", game.Text(Panel + "RoleInfo/RoleName_zhi"));
            Assert.Equal("3", game.Find(Panel + "RoleHeadImage").GetComponent<Image>().sprite.name);
            Assert.False(game.Has(Panel + "RoleImg"));
        }
    }
}
