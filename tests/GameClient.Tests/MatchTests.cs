/*
 * Drives GameLayout through a match against scripted server replies. Each test creates a Game,
 * sometimes with an extra scripted reply, and calls OpenMatch to seat six players and open the
 * layout. It then clicks UI paths, pushes server messages with game.Server.Push, and checks the
 * protocol fields the client sent as well as the resulting UI and Root.data state. Paths are
 * strings built from G, Hand and Hint; small helpers read active flags, the dim colour and alpha
 * from those paths. Server effects are awaited with game.WaitFor, timed UI is advanced with
 * game.Frames, and each Game is disposed by its using block.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The match: GameLayout from its start to the settlement, and the rules it rests on.
public class MatchTests
{
    /// <summary>
    /// Every path starts from the GameLayout clone. The trailing slash lets names be appended, and
    /// Part trims it to find the root itself.
    /// </summary>
    const string G = Game.Layer + "GameLayout(Clone)/";
    const string Hand = G + "Midle/MySelfCard/";
    const string Hint = G + "Midle/SystemHint/";

    // As the room leaves it (six seats, room type 1), the lobby closed, GameLayout opened as SelectRole.EnterGame
    // opens it; the shipped replies deal Tester three cards (shot, pass, speed) and give Tester the ball.
    static void OpenMatch(Game game)
    {
        game.EnterLobby();
        // Seat i gets ID 1001 + i, so Tester is 1001 at index 0, Ann 1002, Bob 1003 and Cat 1004.
        // That is why 1001 leads most sent field lists and why Player4 stands for Cat.
        string[] names = { "Tester", "Ann", "Bob", "Cat", "Dan", "Eve" };
        for (int i = 0; i < 6; i++)
        {
            RoomUserInfo user = Root.data.matcRoom.UserInfoList[i];
            user.ID = 1001 + i;
            user.userName = names[i];
            user.Postion = i + 1;
        }
        Root.data.matcRoom.RoomType = 1;
        PanelMgr.instance.ClosePanel("MainCanvas");
        PanelMgr.instance.OpenPanel<GameLayout>("GameLayout", Root.data);
        // The match counts as open once the last dealt card, Card_3_3, is in the hand and Tester's
        // Player1 timer bar is active.
        Assert.True(game.WaitFor(() => game.Has(Hand + "Card_3_3(Clone)") && Shown(game, "Player1/TimeProgressBar")));
    }

    // Whether a part of the match's skin is shown (GameObject.Find sees active objects only).
    static Transform Part(Game game, string path) { return game.Find(G.TrimEnd('/')).transform.Find(path); }

    /// <summary>
    /// activeSelf reads only the object's own flag, so a part can count as shown even while a
    /// parent is inactive.
    /// </summary>
    static bool Shown(Game game, string path) { return Part(game, path).gameObject.activeSelf; }

    /// <summary>
    /// Compares against the same 0.68 grey that Prompt_one writes to each hand card's CardName
    /// image.
    /// </summary>
    static bool Dimmed(GameObject card) { return card.transform.Find("CardName").GetComponent<Image>().color == new Color(0.68f, 0.68f, 0.68f); }

    [Fact]
    public void DealPlayACardNextTurnThenGameOverIntoTheSettlementAndBackToTheRoom()
    {
        // Tester has played the arena's 100 games of the day: no bar to the classic room
        using (Game game = new Game("CSLogic_GetUserInfo => SCLogic_GetUserInfo $I1 S:Tester I:0 I:12 I:5000 I:120 I:3 I:300 I:1000 I:1000 I:0 I:3 I:0 I:10 I:4 I:3 I:0 I:0 I:0 S:0 I:1 I:10 I:3 I:0 I:0 I:0 I:0 I:3 I:0 I:0 I:0 I:100 I:0"))
        {
            OpenMatch(game);
            // The deal gives card names 0, 1 and 3. With their colours they become the prefabs
            // Card_0_1, Card_1_2 and Card_3_3 used below.
            Assert.Equal(new[] { 0, 1, 3 }, Root.data.CardList.Select(c => c.CardName));
            Assert.Equal("Tester", game.Text(G + "Player1/name/UserName"));
            Assert.Equal("80", game.Text(G + "Midle/CardNumber/Number"));
            // At the start the shot card is lit and the pass card dimmed.
            Assert.False(Dimmed(game.Find(Hand + "Card_0_1(Clone)")));
            Assert.True(Dimmed(game.Find(Hand + "Card_1_2(Clone)")));

            game.Click(Hand + "Card_0_1(Clone)");
            Assert.Equal("是否使用投篮牌", game.Text(Hint + "Message"));
            game.Click(Hint + "Yes");
            // Confirming the shot sends CSRoom_OutCard with Tester's ID as its first field.
            Assert.Equal(new[] { "1001", "1", "0", "0", "1" }, game.Received("CSRoom_OutCard").Fields);
            // played: out of the hand and onto the table; Ann's turn and timer
            Assert.True(game.WaitFor(() => !game.Has(Hand + "Card_0_1(Clone)") && Shown(game, "Player2/TimeProgressBar")));
            // The shot (name 0) has left data.CardList, leaving names 1 and 3.
            Assert.Equal(new[] { 1, 3 }, Root.data.CardList.Select(c => c.CardName));
            Assert.False(Shown(game, "Player1/TimeProgressBar"));
            Assert.True(game.WaitFor(() => game.Find(G + "Midle/ShowOutHandCard").transform.childCount > 0));

            // game over (the surrender's answer), the settlement's data arrives meanwhile
            game.Click(G + "Menu");
            game.Click(G + "MenuClick/Surrender");
            // Experience reaching 320 is taken as the sign that the game-over reply has been
            // applied.
            Assert.True(game.WaitFor(() => Root.data.MyUser.CurrentExperience == 320));
            Assert.Equal("EXP:+20", game.Text(G + "GameOver/Midle/EXP/Text"));
            game.Received("CSRoom_SelectSettlementData");
            // Once the settlement data request has been received, 0.3 s of frames pass before the
            // GameOver button is clicked.
            game.Frames(0.3f);
            game.Click(G + "GameOver/Midle/Button");
            string s = Game.Layer + "SettlementCanvas(Clone)";
            // The settlement canvas replaces the layout, whose root is gone once it opens.
            Assert.True(game.Has(s), "settlement"); Assert.False(game.Has(G.TrimEnd('/')), "layout");
            Assert.Equal("Tester", game.Text(s + "/User1/UserName"));
            // Only User1, Tester, carries the Shine marker.
            Assert.True(game.Has(s + "/User1/Shine"));
            Assert.False(game.Has(s + "/User2/Shine"));
            Assert.Equal("<color=#ff0000ff>2</color>", game.Text(s + "/User1/GL"));
            game.Click(s + "/OKBtn");
            // OK sends Tester's ID to return to the room, and the Room panel then replaces the
            // settlement.
            Assert.Equal("1001", game.Received("CSRoom_GameOverEnterRoom").Fields[0]);
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "Room(Clone)") && !game.Has(s)));
        }
    }

    [Fact]
    public void ACardThatCannotBePlayedShowsItsHintAndSendsNothing()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // The pass card is dimmed here, so clicking it shows its rule text instead of the play
            // hint. Closing that hint with No leaves CSRoom_OutCard unsent.
            game.Click(Hand + "Card_1_2(Clone)");
            Assert.True(Shown(game, "Midle/UnavailableCardHint"));
            Assert.Equal("进攻方持球球员使用，可将球权转移给本队其它球员。", game.Text(G + "Midle/UnavailableCardHint/Message"));
            game.Click(G + "Midle/UnavailableCardHint/No");
            Assert.False(Shown(game, "Midle/UnavailableCardHint"));
            Assert.Empty(game.Sent("CSRoom_OutCard"));
        }
    }

    [Fact]
    public void DuXinSwapsAHandCardWithTheChosenPlayers()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // Skill1 asks for a player. Clicking seat Player4 and then Yes sends
            // CSRoom_DUXINGetTarget, whose second field must be Cat's ID.
            game.Click(G + "SkillContent/Skill1");
            Assert.Equal("选中玩家头像后，点击确定", game.Text(Hint + "Message"));
            game.Click(G + "Player4");
            game.Click(Hint + "Yes");
            string target = game.Received("CSRoom_DUXINGetTarget").Fields[1];
            Assert.Equal("Cat", Root.data.matcRoom.UserInfoList.Find(u => u.ID.ToString() == target).userName);
            // Cat's card arrives in OtherSelfCard as Card_4_2. Picking it and Tester's pass card
            // Card_1_2, then confirming, sends both cards in CSRoom_DUXINSkill.
            Assert.True(game.WaitFor(() => game.Has(G + "Midle/OtherSelfCard/Card_4_2(Clone)")));
            game.Click(G + "Midle/OtherSelfCard/Card_4_2(Clone)");
            game.Click(Hand + "Card_1_2(Clone)");
            game.Click(Hint + "Yes");
            Assert.Equal(new[] { "1001", target, "1", "4", "2", "1", "1", "2" }, game.Received("CSRoom_DUXINSkill").Fields);
            Assert.True(game.WaitFor(() => Root.data.CardList.Exists(c => c.CardName == 4)));
            // The swap shows in data.CardList: names 0, 1, 3 become 0, 3, 4, with the pass traded
            // for Cat's card 4.
            Assert.Equal(new[] { 0, 3, 4 }, Root.data.CardList.Select(c => c.CardName));
        }
    }

    [Fact]
    public void TrusteeshipGoesOnAndOff()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            string button = G + "MenuClick/Trusteeship";
            game.Click(G + "Menu");
            // The same menu button toggles. The first press sends state 1 and shows the TouGuan
            // icon over Tester's portrait; the second sends 2, hides it, and leaves the label
            // reading 托管.
            game.Click(button);
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSRoom_TrusteeshipButtonClick").Fields);
            Assert.True(game.WaitFor(() => Shown(game, "Player1/userImg/TouGuan")));
            game.Click(G + "Menu");
            game.Click(button);
            Assert.True(game.WaitFor(() => !Shown(game, "Player1/userImg/TouGuan")));
            Assert.Equal(new[] { "1001", "2" }, game.Sent("CSRoom_TrusteeshipButtonClick").Last().Fields);
            Assert.Equal("托管", Part(game, "MenuClick/Trusteeship/Text").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void ThePassCardIsLitWhenTheBallAllowsIt()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            game.Server.Push("SCRoom_BallByOperator I:0 I:1001 I:15 I:2 I:0 I:1");  // shot and pass playable
            // The push lights the pass card, which starts out dimmed, while the shot stays lit.
            Assert.True(game.WaitFor(() => !Dimmed(game.Find(Hand + "Card_1_2(Clone)"))));
            Assert.False(Dimmed(game.Find(Hand + "Card_0_1(Clone)")));
        }
    }

    [Fact]
    public void WhenTheTurnsTimerRunsOutTheBarGoesAndTheHandDims()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // The push first lights the hand. Once Tester's bar hides by itself, the hand is
            // dimmed again.
            game.Server.Push("SCRoom_BallByOperator I:0 I:1001 I:1 I:1 I:0");
            Assert.True(game.WaitFor(() => !Dimmed(game.Find(Hand + "Card_0_1(Clone)"))));
            Assert.True(game.WaitFor(() => !Shown(game, "Player1/TimeProgressBar")));
            Assert.True(Dimmed(game.Find(Hand + "Card_0_1(Clone)")));
        }
    }

    [Fact]
    public void ASkillStateShowsItsIconOnThePlayer()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // 自负 put on Cat twice: one icon, one state
            game.Server.Push("SCRoom_ZiBeiHuoZiFu I:0 I:1004 I:2 I:1 I:0");
            game.Server.Push("SCRoom_ZiBeiHuoZiFu I:0 I:1004 I:2 I:1 I:0");
            // 封禁 on Cat (an opponent's seat: the icon's "1" variant), then lifted
            game.Server.Push("SCRoom_StateBuf I:0 I:1004 I:1 I:1 I:0");
            Assert.True(game.WaitFor(() => game.Has(G + "Player4/statelist/FengJin")));
            // The doubled 自负 push still leaves a single ZIFU icon in Cat's statelist.
            Assert.Single(Part(game, "Player4/statelist").Cast<Transform>(), t => t.name == "ZIFU");
            Assert.Contains(6, Root.data.matcRoom.UserInfoList[3].UserState);
            // Right after 封禁 arrives, the inner Image uses FengJin1; after the next check, the
            // outer icon's sprite is FengJin.
            Assert.Equal("FengJin1", game.Find(G + "Player4/statelist/FengJin/Image").GetComponent<Image>().sprite.name);
            game.Frames(2.1f);  // its icon is checked every 2 s
            Assert.Equal("FengJin", game.Find(G + "Player4/statelist/FengJin").GetComponent<Image>().sprite.name);
            game.Server.Push("SCRoom_StateBuf I:0 I:1004 I:1 I:0 I:0");
            Assert.True(game.WaitFor(() => !game.Has(G + "Player4/statelist/FengJin")));
            game.Server.Push("SCRoom_ZiBeiHuoZiFu I:0 I:1004 I:2 I:0 I:0");
            Assert.True(game.WaitFor(() => !game.Has(G + "Player4/statelist/ZIFU")));
        }
    }

    /// <summary>
    /// A skill button counts as lit when its Image alpha is exactly 1.
    /// </summary>
    static bool Bright(Game game, string path) { return Part(game, path).GetComponent<Image>().color.a == 1f; }

    static AudioSource Sound(GameObject source) { return source.GetComponent<AudioSource>(); }

    [Fact]
    public void ATeammatesCallIsAnsweredWithAPassThenTesterCallsTheBall()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // Ann calls while Tester holds the ball: the pass card comes up, Yes passes it to her
            game.Server.Push("SCRoom_CallBallTip I:1 I:1001 I:1002 I:2 I:0");
            Assert.True(game.WaitFor(() => Shown(game, "Midle/SystemHint")));
            Assert.Equal("有球员叫球，是否传球？?", game.Text(Hint + "Message"));
            game.Click(Hint + "Yes");
            // Yes answers the call with CSRoom_QDCQXY from Tester (1001) to Ann (1002).
            Assert.Equal(new[] { "1001", "1002", "1", "0", "1", "2" }, game.Received("CSRoom_QDCQXY").Fields);
            // The pass is applied when the pass card leaves the hand and Ann's record at index 1
            // has HoldBallStart 0.
            Assert.True(game.WaitFor(() => !game.Has(Hand + "Card_1_2(Clone)") && Root.data.matcRoom.UserInfoList[1].HoldBallStart == 0));
            // now a teammate holds it and Tester has a shot card: 叫球 is on; calling says so over Tester's head
            Assert.Equal("叫球", game.Text(G + "SkillContent/CallBall/Text"));
            Assert.True(Bright(game, "SkillContent/CallBall"));
            game.Click(G + "SkillContent/CallBall");
            Assert.Equal(new[] { "1001", "这里！" }, game.Received("CSRoom_ChatMessage").Fields);
            Assert.Equal("这里！", game.Text(G + "Player1/ShowChatMsg/Text"));
            // After one call the button dims. A second click only shows the rule text, and the
            // single chat message sent shows that no second call went out.
            Assert.False(Bright(game, "SkillContent/CallBall"));
            game.Click(G + "SkillContent/CallBall");
            Assert.Equal("队友持球时，本人有投篮或传球牌，方可叫球！", game.Text(G + "Midle/UnavailableCardHint/Message"));
            Assert.Single(game.Sent("CSRoom_ChatMessage"));
        }
    }

    [Fact]
    public void TheServeHintsYesMovesTheBallAndItsNoDeclines()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // SCRoom_Prompt: user, time, 1 x (user, hint 1, -); no player is chosen in this hint: 0 lets the server pick
            game.Server.Push("SCRoom_Prompt I:1001 I:15 I:1 I:1001 I:1 I:0");
            Assert.True(game.WaitFor(() => Shown(game, "Midle/SystemHint")));
            Assert.Equal("是否转换发球权？", game.Text(Hint + "Message"));
            game.Click(Hint + "Yes");
            Assert.Equal(new[] { "1001", "0" }, game.Received("CSRoom_MoveHoldBall").Fields);
            // The ball has moved once Ann's HoldBallStart is 0, and the hint has closed.
            Assert.True(game.WaitFor(() => Root.data.matcRoom.UserInfoList[1].HoldBallStart == 0));
            Assert.False(Shown(game, "Midle/SystemHint"));
            game.Server.Push("SCRoom_Prompt I:1001 I:15 I:1 I:1001 I:1 I:0");
            Assert.True(game.WaitFor(() => Shown(game, "Midle/SystemHint")));
            // The same prompt again, declined: No sends CSRoom_QuitOutCard with Tester's ID and
            // hint value 1, and Tester's timer bar hides.
            game.Click(Hint + "No");
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSRoom_QuitOutCard").Fields);
            Assert.True(game.WaitFor(() => !Shown(game, "Player1/TimeProgressBar")));
            // Declining sent no CSRoom_MoveHoldBall; the single one is from the earlier Yes.
            Assert.Single(game.Sent("CSRoom_MoveHoldBall"));
            // the pass-ball tip asks the same: Yes serves to the player it names
            game.Server.Push("SCRoom_PassBallTip I:1001 I:1002 I:15 I:1 I:1001 I:1 I:-1");
            Assert.True(game.Shows(Hint + "Message", "是否发球?"));
            game.Click(Hint + "Yes");
            // Waits for a second CSRoom_MoveHoldBall, then checks that it carries Tester and the
            // named player 1002.
            Assert.True(game.WaitFor(() => game.Sent("CSRoom_MoveHoldBall").Count == 2));
            Assert.Equal(new[] { "1001", "1002" }, game.Sent("CSRoom_MoveHoldBall")[1].Fields);
        }
    }

    [Fact]
    public void MatchChatIsSentAndReceivedAndTheMatchHasItsSounds()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            Music music = game.Find("Root").GetComponent<Music>();
            // During the match the background source plays BackGroundMusic[1].
            Assert.Same(music.BackGroundMusic[1], Sound(music.BackGroundObj).clip);
            Assert.True(Sound(music.BackGroundObj).isPlaying);
            game.Click(G + "Chat");
            game.Type(G + "ChatObj/NewsInput", "pass me");
            game.Click(G + "ChatObj/Button");
            Assert.Equal(new[] { "1001", "pass me" }, game.Received("CSRoom_ChatMessage").Fields);
            // A sent line appears in the chat list as 【当前】 plus sender and text, appears over the
            // sender's seat, and the chat panel closes.
            Assert.Equal("【当前】Tester:pass me", Part(game, "ChatObj/News/NewsConter/Makes/Content/ChatList(Clone)").GetComponent<Text>().text);
            Assert.Equal("pass me", game.Text(G + "Player1/ShowChatMsg/Text"));
            Assert.False(Shown(game, "ChatObj"));
            // Ann answers (shown over her seat), then plays a shot: her card voice
            game.Server.Push("SCRoom_ChatMessage I:0 I:1002 S:Ann S:ok");
            Assert.True(game.WaitFor(() => game.Has(G + "Player2/ShowChatMsg") && game.Text(G + "Player2/ShowChatMsg/Text") == "ok"));
            // Bob's line 2 s later does not keep Ann's up past its 4 s
            game.Frames(2);
            game.Server.Push("SCRoom_ChatMessage I:0 I:1003 S:Bob S:hi");
            Assert.True(game.WaitFor(() => game.Has(G + "Player3/ShowChatMsg") && game.Text(G + "Player3/ShowChatMsg/Text") == "hi"));
            game.Frames(3);
            // Ann's line is 5 s old (2 s + 3 s), past its 4 s, so her bubble is hidden even though
            // Bob's 3-second-old line arrived after it.
            Assert.False(Shown(game, "Player2/ShowChatMsg"));
            // Ann's sound push sets the card source to CardMusic[1] and plays it.
            game.Server.Push("SCRoom_RoomSound I:0 I:1002 I:1 I:1");
            Assert.True(game.WaitFor(() => Sound(music.CardObj).clip == music.CardMusic[1] && Sound(music.CardObj).isPlaying));
        }
    }

    [Fact]
    public void LeavingTheMatchEndsTheTurnAndPutsTheSeatInTrusteeship()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            game.Click(G + "Menu");
            game.Click(G + "MenuClick/Exit");
            // Exit sends only Tester's ID. The answer puts the seat in trusteeship, hides the
            // timer, dims the hand and closes the menu.
            Assert.Equal(new[] { "1001" }, game.Received("CSRoom_ExitButtonClick").Fields);
            Assert.True(game.WaitFor(() => Shown(game, "Player1/userImg/TouGuan")));
            Assert.False(Shown(game, "Player1/TimeProgressBar"));
            Assert.True(Dimmed(game.Find(Hand + "Card_0_1(Clone)")));
            Assert.False(Shown(game, "MenuClick"));
        }
    }

    [Fact]
    public void WithTooFewUsablePlayersTheSettlementLeadsToTheLobbyWithTheReason()
    {
        // The extra scripted reply answers CSLogic_GetRoleAvailable. The test later waits for
        // roleClassicalNumber 2, below the three players the lobby message asks for.
        using (Game game = new Game("CSLogic_GetRoleAvailable => SCLogic_RoleAvailableBack $I1 I:3 I:2 I:0 I:0"))
        {
            OpenMatch(game);
            // A game result is pushed directly instead of surrendering from the menu.
            game.Server.Push("SCRoom_GameResult I:0 I:0 I:1 I:0 I:20 I:12 I:120 I:320 I:1000 I:0 I:0 I:0 I:0 I:0");
            game.Received("CSRoom_SelectSettlementData");
            Assert.True(game.WaitFor(() => Root.data.MyUser.roleClassicalNumber == 2));
            game.Frames(0.3f);
            game.Click(G + "GameOver/Midle/Button");
            game.Click(Game.Layer + "SettlementCanvas(Clone)/OKBtn");
            // The settlement's OK leads to MainCanvas with the reason in a Message. After 0.3 s,
            // neither Room nor the settlement is open.
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "MainCanvas(Clone)/Message(Clone)")));
            Assert.Equal("经典场可用球员不足3人，无法进入游戏！请前往商店购买运动饮料增加球员使用场次！",
                game.Text(Game.Layer + "MainCanvas(Clone)/Message(Clone)/Message/Body/Text"));
            game.Received("CSRoom_GameOverEnterRoom");
            game.Frames(0.3f);
            Assert.False(game.Has(Game.Layer + "Room(Clone)"));
            Assert.False(game.Has(Game.Layer + "SettlementCanvas(Clone)"));
        }
    }

    [Fact]
    public void TianYanShowsTheTopCardOfTheDeck()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            game.Server.Push("SCRoom_SkillTy I:1001 I:3 I:1");
            // A single push opens UnavailableCardHint naming the top card of the deck.
            Assert.True(game.WaitFor(() => Shown(game, "Midle/UnavailableCardHint")));
            Assert.Equal("天眼：牌堆顶部的牌是红桃“加速”。", game.Text(G + "Midle/UnavailableCardHint/Message"));
        }
    }

    [Fact]
    public void ThePassiveChongYingPlaysARedCardAsAFake()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // Hint 48 asks for 重影. The first Yes only tells the server with CSRoom_QuitOtherPrompt
            // and turns the dialog into a card choice.
            game.Server.Push("SCRoom_Prompt I:1001 I:15 I:1 I:1001 I:48 I:0");
            Assert.True(game.WaitFor(() => Shown(game, "Midle/SystemHint")));
            Assert.Equal("是否发动技能“重影”？", game.Text(Hint + "Message"));
            game.Click(Hint + "Yes");
            Assert.Equal(new[] { "1001" }, game.Received("CSRoom_QuitOtherPrompt").Fields);
            Assert.Equal("重影技能发动、任意红色非“假动作”手牌当假动作牌！", game.Text(Hint + "Message"));
            game.Click(Hint + "Yes");  // the first red card (shot, color 1) is up
            // The second Yes sends Tester's ID with the chosen card's name 0 and colour 1, which
            // is Card_0_1, and the hint closes.
            Assert.Equal(new[] { "1001", "0", "1" }, game.Received("CSRoom_CHONGYINGSkill").Fields);
            Assert.False(Shown(game, "Midle/SystemHint"));
        }
    }

    [Fact]
    public void ASkillsAnswerLeavesTheBallHoldersHandPlayable()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // 读心 is tried; the server's answer closes it and the ball holder's hand is lit again
            game.Click(G + "SkillContent/Skill1");
            // The server's answer to the skill attempt closes the hint, and the shot card is lit
            // again.
            game.Server.Push("SCRoom_SkillIsSuccess I:1001 I:0");
            Assert.True(game.WaitFor(() => !Shown(game, "Midle/SystemHint")));
            Assert.False(Dimmed(game.Find(Hand + "Card_0_1(Clone)")));
        }
    }

    [Fact]
    public void TheFengChiDunkPromptsYesTellsTheServer()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            game.Server.Push("SCRoom_Prompt I:1001 I:15 I:1 I:1001 I:60 I:0");
            Assert.True(game.WaitFor(() => Shown(game, "Midle/SystemHint")));
            Assert.Equal("是否 发动技能“风驰”进行灌篮？", game.Text(Hint + "Message"));
            game.Click(Hint + "Yes");
            Assert.Equal(new[] { "1001" }, game.Received("CSRoom_QuitOtherPrompt").Fields);
        }
    }

    /// <summary>
    /// Whether SystemHint's Yes button accepts clicks.
    /// </summary>
    static bool YesOn(Game game) { return game.Find(Hint + "Yes").GetComponent<Button>().interactable; }

    [Fact]
    public void ASkillsConfirmStaysOffWithoutWhatItNeeds()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // 自卑: a spade is up, but no opponent is chosen yet
            game.Server.Push("SCRoom_CardData I:1 I:1 I:0 I:2");
            // SCRoom_CardData carries colour before name: colour 0 with name 2 becomes Card_2_0,
            // and later colour 4 with name 7 becomes Card_7_4.
            Assert.True(game.WaitFor(() => game.Has(Hand + "Card_2_0(Clone)")));
            game.Server.Push("SCRoom_Prompt I:1001 I:15 I:1 I:1001 I:32 I:0");
            Assert.True(game.WaitFor(() => Shown(game, "Midle/SystemHint")));
            game.Click(Hint + "Yes");
            game.Click(Hand + "Card_2_0(Clone)");
            // After the spade is chosen, the confirm stays off until an opponent's seat, Player4
            // (Cat), is clicked.
            Assert.False(YesOn(game));
            game.Click(G + "Player4");
            Assert.True(YesOn(game));
            // Tester shakes off the marking (摆脱盯防, region 2) and gets a blank-suit card
            game.Server.Push("SCRoom_Roleontra I:0 I:1 I:1001 I:1004 I:2 I:0 I:3 I:3");
            game.Server.Push("SCRoom_CardData I:1 I:1 I:4 I:7");
            Assert.True(game.WaitFor(() => game.Has(Hand + "Card_7_4(Clone)")));
            // 镜像: no opposite player to copy
            game.Server.Push("SCRoom_Prompt I:1001 I:15 I:1 I:1001 I:42 I:0");
            Assert.True(game.Shows(Hint + "Message", "是否发动技能“镜像”？"));
            // For 镜像 and 迅捷, the first Yes only checks the conditions: each shows why it cannot go
            // on and leaves Yes disabled.
            game.Click(Hint + "Yes");
            Assert.Equal("没有对位球员时不能发动技能，点击取消继续出牌！", game.Text(Hint + "Message"));
            Assert.False(YesOn(game));
            // 迅捷 dunk outside the paint: shot and speed, no jump card
            game.Server.Push("SCRoom_Prompt I:1001 I:15 I:1 I:1001 I:63 I:0");
            Assert.True(game.Shows(Hint + "Message", "是否发动技能“迅捷”进行灌篮？"));
            game.Click(Hint + "Yes");
            Assert.Equal("牌数不足不能发动技能，点击取消继续出牌！", game.Text(Hint + "Message"));
            Assert.False(YesOn(game));
        }
    }

    [Fact]
    public void DiscardingAnOpponentsCardSendsItAndClearsThePile()
    {
        using (Game game = new Game())
        {
            OpenMatch(game);
            // Tester discards 1 of Cat's 4 cards (color, name each)
            game.Server.Push("SCRoom_DiscardSelectPa I:0 I:1001 I:15 I:1004 I:1 I:4 I:1 I:0 I:2 I:1 I:3 I:3 I:4 I:7");
            Assert.True(game.WaitFor(() => Part(game, "Midle/DisCard").childCount == 4));
            game.Click(G + "Midle/DisCard/Card_0_1(Clone)");
            game.Click(Hint + "Yes");
            // The chosen Card_0_1 is sent after Tester's and Cat's IDs, and the pile is already
            // empty when checked.
            Assert.Equal(new[] { "1001", "1004", "1", "0", "1" }, game.Received("CSRoom_DisCardSuccessBackData").Fields);
            Assert.Equal(0, Part(game, "Midle/DisCard").childCount);
        }
    }
}
