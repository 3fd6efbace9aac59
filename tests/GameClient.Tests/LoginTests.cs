/*
 * Plays the login screens as a user would, through Game: each test starts a Game whose own reply
 * lines replace the shipped ones for the same request, clicks and types by scene path, then checks
 * the prompt texts and which requests reached the server with which fields. Open, Dismiss,
 * ResetPassword and AssertChapter1 are shared steps built on the path prefixes Phone, Reg and
 * Find. Tests run in order within the UI flow: a panel must be open before its paths can be found.
 */
using UnityEngine;
using Xunit;

// Phone login's errors, registration, the password reset, QQ login, quitting, and the way of a new player.
public class LoginTests
{
    /// <summary>
    /// Each prefix ends in '/' so a child's name can be appended directly.
    /// </summary>
    const string Phone = Game.Layer + "Login_Phone(Clone)/";
    const string Reg = Game.Layer + "Register_Phone(Clone)/";
    const string Find = Game.Layer + "FindPassword(Clone)/";

    // Login_Main -> Login_Phone -> the button that opens PANEL.
    static void Open(Game game, string button)
    {
        // Login_Main appears only after the loading page, so the helper waits for it instead of
        // clicking at once.
        Assert.True(game.WaitFor(() => game.Has(Game.Layer + "Login_Main(Clone)")));
        game.Click(Game.Layer + "Login_Main(Clone)/PhoneLogin");
        game.Click(Phone + button);
    }

    // Clicks the prompt's Yes under PANEL and checks that it is gone.
    static void Dismiss(Game game, string panel)
    {
        // Game.Click runs 0.2 s of frames after the click, so the prompt has been removed by the
        // time Has is checked.
        game.Click(panel + "Prompt(Clone)/Yes");
        Assert.False(game.Has(panel + "Prompt(Clone)"));
    }

    [Fact]
    public void EmptyPasswordShowsThePromptAndSendsNothing()
    {
        using (Game game = new Game())
        {
            game.PhoneLogin("13800000000", "");
            Assert.Equal("帐号或密码不能为空，修改后重新登录！", game.Text(Phone + "Prompt(Clone)/Text"));
            Dismiss(game, Phone);
            // Frames pass so a request, had one been sent, would have time to reach the server
            // before the empty check.
            game.Frames(0.3f);
            Assert.Empty(game.Sent("CSLogin_Login"));
        }
    }

    [Fact]
    public void RefusedLoginShowsThePromptAndStaysOnTheLoginPage()
    {
        // The override makes the server answer the login with -1, the refused case.
        using (Game game = new Game("CSLogin_Login => SCLogin_Login I:-1"))
        {
            game.PhoneLogin("13800000000", "wrong1");
            Assert.True(game.WaitFor(() => game.Has(Phone + "Prompt(Clone)")));
            Assert.Equal("帐号或密码错误，修改后重新登录！", game.Text(Phone + "Prompt(Clone)/Text"));
            Dismiss(game, Phone);
            // After the prompt is dismissed the login page is still open and server selection
            // never opened.
            Assert.True(game.Has(Game.Layer + "Login_Phone(Clone)"));
            Assert.False(game.Has(Game.Layer + "SelectServerCanvas(Clone)"));
        }
    }

    [Fact]
    public void AlreadyLoggedInWarnsThenEntersTheLobby()
    {
        // The override answers with 1 and the user id 1001; the warning prompt comes first, and
        // only its Yes leads to the lobby.
        using (Game game = new Game("CSLogin_Login => SCLogin_Login I:1 I:1001"))
        {
            game.PhoneLogin("13800000000", "secret123");
            Assert.True(game.WaitFor(() => game.Has(Phone + "Prompt(Clone)")));
            Assert.Equal("该帐号已登录，如非本人操作请修改密码！", game.Text(Phone + "Prompt(Clone)/Text"));
            game.Click(Phone + "Prompt(Clone)/Yes");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "MainCanvas(Clone)")));
            // The user info request carries the id from the login reply, 1001.
            Assert.Equal("1001", game.Received("CSLogic_GetUserInfo").Fields[0]);
            // The name comes from a later reply, so the label is waited on rather than read at
            // once.
            Assert.True(game.WaitFor(() => game.Text(Game.Layer + "MainCanvas(Clone)/t_UserName") == "Tester"));
        }
    }

    [Fact]
    public void RegistrationSendsTheCodeThenRegistersAndReturnsToTheLogin()
    {
        using (Game game = new Game())
        {
            Open(game, "Register");
            game.Type(Reg + "Panel/userIDinPut", "13900000000");
            game.Click(Reg + "Panel/Send");
            // Send asks the server for the code with the typed number and starts the "60s"
            // countdown label straight away.
            Assert.Equal("13900000000", game.Received("CSLogin_GetPhoneID").Fields[0]);
            Assert.Equal("60s", game.Text(Reg + "Panel/Time"));
            game.Type(Reg + "Panel/InfoNumber", "1234");
            // A frame passes between typing the code and clicking, the same order the password
            // reset uses before its Yes.
            game.Frames(0.1f);
            game.Click(Reg + "Panel/RegisterBtn");
            Assert.Equal(new[] { "13900000000", "1234" }, game.Received("CSLogin_SendPhoneInfo").Fields);
            // Once the code is accepted the first panel goes and Panel2 takes over, its phone
            // field filled with the number the code was sent to.
            Assert.True(game.WaitFor(() => !game.Has(Reg + "Panel")));
            Assert.Equal("13900000000", game.Find(Reg + "Panel2/PhoneNumber").GetComponent<UnityEngine.UI.InputField>().text);
            game.Type(Reg + "Panel2/Password1", "abc123");
            game.Type(Reg + "Panel2/Password2", "abc123");
            game.Click(Reg + "Panel2/Enter");
            // Register sends the phone and the password once both password fields agree.
            Assert.Equal(new[] { "13900000000", "abc123" }, game.Received("CSLogin_Register").Fields);
            Assert.True(game.WaitFor(() => game.Has(Reg + "Prompt(Clone)")));
            Assert.Equal("注册成功，返回登录页面！", game.Text(Reg + "Prompt(Clone)/Text"));
            game.Click(Reg + "Prompt(Clone)/Yes");
            // Yes on the success prompt closes Register_Phone and leaves Login_Phone open.
            Assert.True(game.Has(Game.Layer + "Login_Phone(Clone)"));
            Assert.False(game.Has(Game.Layer + "Register_Phone(Clone)"));
        }
    }

    [Fact]
    public void RegistrationChecksAndTheServersRefusals()
    {
        // Both overrides answer -1: the code check and the registration are each refused.
        using (Game game = new Game("CSLogin_SendPhoneInfo => SCLogin_SendPhoneInfo I:-1", "CSLogin_Register => SCLogin_Register I:-1"))
        {
            Open(game, "Register");
            // Seven digits are too short; the check runs on the client, so GetPhoneID is never
            // sent.
            game.Type(Reg + "Panel/userIDinPut", "1390000");
            game.Click(Reg + "Panel/Send");
            Assert.Equal("手机号长度不够！", game.Text(Reg + "Prompt(Clone)/Text"));
            Dismiss(game, Reg);
            Assert.Empty(game.Sent("CSLogin_GetPhoneID"));
            game.Type(Reg + "Panel/userIDinPut", "13900000000");
            game.Type(Reg + "Panel/InfoNumber", "9999");
            game.Frames(0.1f);
            game.Click(Reg + "Panel/RegisterBtn");
            Assert.True(game.WaitFor(() => game.Has(Reg + "Prompt(Clone)")));
            Assert.Equal("验证码错误，单击确定继续。", game.Text(Reg + "Prompt(Clone)/Text"));
            Dismiss(game, Reg);
            // The second panel (made active here, as the skin is not written): its checks send nothing.
            game.Type(Reg + "Panel2/PhoneNumber", "13900000000");
            // Each case is password 1, password 2 and the expected prompt: letters only, too
            // short, and two different passwords.
            string[][] cases = {
                new[] { "abcdef", "abcdef", "密码必须包含英文字母和数字" },
                new[] { "ab12", "ab12", "密码长度至少6位" },
                new[] { "abc123", "abc124", "注册失败，两次密码不一样！单击确定继续。" },
            };
            foreach (string[] c in cases)
            {
                game.Type(Reg + "Panel2/Password1", c[0]);
                game.Type(Reg + "Panel2/Password2", c[1]);
                game.Click(Reg + "Panel2/Enter");
                Assert.Equal(c[2], game.Text(Reg + "Prompt(Clone)/Text"));
                Dismiss(game, Reg);
            }
            // Password1 still holds abc123 from the last case, so with Password2 set to match,
            // only the number differs from the verified one.
            game.Type(Reg + "Panel2/PhoneNumber", "13900000001");
            game.Type(Reg + "Panel2/Password2", "abc123");
            game.Click(Reg + "Panel2/Enter");
            Assert.Equal("注册失败，手机号与验证手机号不符合！单击确定继续。", game.Text(Reg + "Prompt(Clone)/Text"));
            Dismiss(game, Reg);
            // None of the client-side checks above sent a registration.
            Assert.Empty(game.Sent("CSLogin_Register"));
            // With the verified number back, Enter does send, and the -1 override makes the server
            // refuse it as already registered.
            game.Type(Reg + "Panel2/PhoneNumber", "13900000000");
            game.Click(Reg + "Panel2/Enter");
            Assert.True(game.WaitFor(() => game.Has(Reg + "Prompt(Clone)")));
            Assert.Equal("该帐号已注册请直接登录!", game.Text(Reg + "Prompt(Clone)/Text"));
            Dismiss(game, Reg);
            // After the refusal the register page stays open.
            Assert.True(game.Has(Game.Layer + "Register_Phone(Clone)"));
        }
    }

    // FindPassword: phone, the code's request, code and new password, then Yes.
    static void ResetPassword(Game game, string password)
    {
        Open(game, "FinPassword");
        game.Type(Find + "PhoneID", "13800000000");
        game.Click(Find + "Send");
        // The code request carries the typed phone number, and the countdown starts at "60s".
        Assert.Equal("13800000000", game.Received("CSLogin_GetFindPWDCode").Fields[0]);
        Assert.Equal("60s", game.Text(Find + "Time"));
        game.Type(Find + "VerificationCode", "1234");
        game.Type(Find + "NewPassword", password);
        game.Frames(0.1f);
        game.Click(Find + "Yes");
    }

    [Fact]
    public void PasswordResetChangesThePasswordAndLeadsToTheLogin()
    {
        using (Game game = new Game())
        {
            ResetPassword(game, "new123");
            // UpdatePWD carries phone, code and new password, in that order.
            Assert.Equal(new[] { "13800000000", "1234", "new123" }, game.Received("CSLogin_UpdatePWD").Fields);
            Assert.True(game.WaitFor(() => game.Has(Find + "Prompt(Clone)")));
            Assert.Equal("密码修改成功，点击前往登录面板！", game.Text(Find + "Prompt(Clone)/Text"));
            game.Click(Find + "Prompt(Clone)/Yes");
            // Yes on the success prompt closes FindPassword and leaves Login_Phone open.
            Assert.True(game.Has(Game.Layer + "Login_Phone(Clone)"));
            Assert.False(game.Has(Game.Layer + "FindPassword(Clone)"));
        }
    }

    [Fact]
    public void PasswordResetChecksAndAWrongCode()
    {
        // The override makes the server refuse the code with -1.
        using (Game game = new Game("CSLogin_UpdatePWD => SCLogin_UpdatePWD I:-1"))
        {
            Open(game, "FinPassword");
            game.Type(Find + "PhoneID", "1380000");
            game.Click(Find + "Send");
            Assert.Equal("手机号长度不够！", game.Text(Find + "Prompt(Clone)/Text"));
            Dismiss(game, Find);
            Assert.Empty(game.Sent("CSLogin_GetFindPWDCode"));
            game.Type(Find + "PhoneID", "13800000000");
            game.Type(Find + "VerificationCode", "1234");
            game.Type(Find + "NewPassword", "abcdef");  // letters only: Yes stays off
            game.Frames(0.1f);
            // This click must send nothing: the Single check below counts only the request sent
            // after abc123 is typed.
            game.Click(Find + "Yes");
            game.Type(Find + "NewPassword", "abc123");
            game.Frames(0.1f);
            game.Click(Find + "Yes");
            Assert.Equal("abc123", game.Received("CSLogin_UpdatePWD").Fields[2]);
            Assert.Single(game.Sent("CSLogin_UpdatePWD"));
            Assert.True(game.WaitFor(() => game.Has(Find + "Prompt(Clone)")));
            // The -1 answer shows the wrong-code prompt, and the reset page stays open.
            Assert.Equal("验证码出错，请查看手机验证码是否正确！", game.Text(Find + "Prompt(Clone)/Text"));
            Dismiss(game, Find);
            Assert.True(game.Has(Game.Layer + "FindPassword(Clone)"));
        }
    }

    [Fact]
    public void QQLoginWithSavedIdsReachesTheLobby()
    {
        using (Game game = new Game())
        {
            // The ids are saved after Game is built, since its constructor gives PlayerPrefs a new
            // file; with them saved, QQLogin sends the open id and the nickname straight to the
            // server.
            PlayerPrefs.SetString("QQopenId", "OPEN1");
            PlayerPrefs.SetString("QQNickname", "Tester");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "Login_Main(Clone)")));
            game.Click(Game.Layer + "Login_Main(Clone)/QQLogin");
            Assert.Equal(new[] { "OPEN1", "Tester" }, game.Received("CSLogin_QQLogin").Fields);
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "SelectServerCanvas(Clone)")));
            game.Click(Game.Layer + "SelectServerCanvas(Clone)/Main/Enter");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "MainCanvas(Clone)")));
            Assert.Equal("1001", game.Received("CSLogic_GetUserInfo").Fields[0]);
        }
    }

    [Fact]
    public void RefusedQQLoginForgetsTheSavedIds()
    {
        // The override answers the QQ login with -1.
        using (Game game = new Game("CSLogin_QQLogin => SCLogin_QQLoginSuccess I:-1"))
        {
            PlayerPrefs.SetString("QQopenId", "OPEN1");
            PlayerPrefs.SetString("QQNickname", "Tester");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "Login_Main(Clone)")));
            game.Click(Game.Layer + "Login_Main(Clone)/QQLogin");
            // On refusal both saved keys are cleared to "" and the page stays on Login_Main.
            Assert.True(game.WaitFor(() => PlayerPrefs.GetString("QQopenId") == ""));
            Assert.Equal("", PlayerPrefs.GetString("QQNickname"));
            Assert.True(game.Has(Game.Layer + "Login_Main(Clone)"));
        }
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        using (Game game = new Game())
        {
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "Login_Main(Clone)")));
            // Escape is simulated as a key press that the following frames see.
            Input.SimulateKeyDown(KeyCode.Escape);
            game.Frames(0.1f);
            // The quit question is a Message panel directly under Canvas, not under Layer1.
            Assert.Equal("是否确认退出游戏？", game.Text("Canvas/Message(Clone)/Message/Body/Text"));
            game.Click("Canvas/Message(Clone)/Message/No");
            Assert.False(game.Has("Canvas/Message(Clone)"));
            // No leaves the application running; QuitRequested only turns true after Yes.
            Assert.False(Application.QuitRequested);
            Input.SimulateKeyDown(KeyCode.Escape);
            game.Frames(0.1f);
            game.Click("Canvas/Message(Clone)/Message/Yes");
            Assert.True(Application.QuitRequested);
        }
    }

    [Fact]
    public void SCQuitSendsTheUserBackToTheLogin()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            // Push sends SCQuit unasked, while the lobby is open.
            game.Server.Push("SCQuit");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "Prompt(Clone)")));
            Assert.Equal("帐号已在其它地方登录！", game.Text(Game.Layer + "Prompt(Clone)/Text"));
            game.Click(Game.Layer + "Prompt(Clone)/Yes");
            // Yes on the prompt closes the lobby and opens Login_Main again.
            Assert.False(game.Has(Game.Layer + "MainCanvas(Clone)"));
            Assert.True(game.Has(Game.Layer + "Login_Main(Clone)"));
        }
    }

    /// <summary>
    /// A user info reply for a new player, shared by the last theory case and the lobby test.
    /// </summary>
    const string NewUser = "CSLogic_GetUserInfo => SCLogic_GetUserInfo $I1 S:Tester I:1 I:12 I:5000 I:120 I:3 I:300 I:1000 I:1000 I:0 I:3 I:0 I:10 I:0 I:3 I:0 I:0 I:0 S:\"\" I:1 I:10 I:3 I:0 I:0 I:0 I:0 I:3 I:0 I:0 I:0 I:0 I:0";

    /// <summary>
    /// Checks that chapter 1's plot text is shown, that the loading and lobby canvases are gone,
    /// and that the role selection start was requested for user 1001.
    /// </summary>
    static void AssertChapter1(Game game)
    {
        string teach = Game.Layer + "TeachingFromCanvas(Clone)/";
        Assert.True(game.WaitFor(() => game.Has(teach + "Chapter1/MsgPlan/PlotText")));
        Assert.StartsWith("机缘巧合", game.Text(teach + "Chapter1/MsgPlan/PlotText"));
        Assert.False(game.Has(Game.Layer + "LoadindCanvas(Clone)"));
        Assert.False(game.Has(Game.Layer + "MainCanvas(Clone)"));
        Assert.Equal("1001", game.Received("CSLogic_GetSelectRoleStart").Fields[0]);
    }

    // A new player (the login's flag 0, or the user's TeachingChapterVal 0) goes from LoadingCanvas to chapter 1.
    [Theory]
    [InlineData("CSLogin_Login => SCLogin_Login I:0 I:1001 I:0", "")]
    [InlineData("CSLogin_Login => SCLogin_Login I:0 I:1001 I:-1", NewUser)]
    public void NewPlayerStartsTheTutorialsFirstChapter(string login, string userInfo)
    {
        // Both cases go through server selection; Enter then leads to chapter 1 instead of the
        // lobby.
        using (Game game = new Game(login, userInfo))
        {
            game.PhoneLogin("13800000000", "secret123");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "SelectServerCanvas(Clone)")));
            game.Click(Game.Layer + "SelectServerCanvas(Clone)/Main/Enter");
            AssertChapter1(game);
        }
    }

    // MainCanvas, opened with fresh user data (after "already logged in"), sends a new player to chapter 1 too.
    [Fact]
    public void LobbyWithANewPlayerStartsTheTutorial()
    {
        // The already-logged-in answer is followed by the new player's user info, so the Yes on
        // the warning opens the lobby with that data, and the lobby moves on to chapter 1.
        using (Game game = new Game("CSLogin_Login => SCLogin_Login I:1 I:1001", NewUser))
        {
            game.PhoneLogin("13800000000", "secret123");
            Assert.True(game.WaitFor(() => game.Has(Phone + "Prompt(Clone)")));
            game.Click(Phone + "Prompt(Clone)/Yes");
            AssertChapter1(game);
        }
    }
}
