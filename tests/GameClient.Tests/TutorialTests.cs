using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tutorial: the chapter list (TechFromCanvas) and the chapters' scripted matches (TeachingFromCanvas).
public class TutorialTests
{
    const string Tech = Game.Layer + "TechFromCanvas(Clone)/";
    const string Teach = Game.Layer + "TeachingFromCanvas(Clone)/";

    /// <summary>
    /// Depth first, inactive objects included. Active filters them afterwards.
    /// </summary>
    static IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        foreach (Transform t in go.transform)
            foreach (GameObject c in Tree(t.gameObject)) yield return c;
    }

    static IEnumerable<GameObject> Active(string name)
    {
        return Engine.Roots.SelectMany(Tree).Where(g => g.name == name && g.activeInHierarchy);
    }

    // Opens a chapter from the lobby's chapter list.
    static void OpenChapter(Game game, int chapter)
    {
        game.Click(Game.Layer + "MainCanvas(Clone)/b_Teaching");
        game.Click(Tech + "TaskList/Makes/Content/" + chapter + "/Button");
        // Has takes the panel's path without its trailing slash.
        Assert.True(game.Has(Teach.TrimEnd('/')));
    }

    // Clicks what the current step waits for (a pop-up's Yes, the button under the pointing hand, the step's Mask, the
    // match's Background) until the tutorial panel is closed or the step no longer moves; returns the clicks it took.
    // after: looks at what each click led to.
    static List<string> PlayThrough(Game game, int chapter, int most = 400, Action after = null)
    {
        List<string> clicks = new List<string>();
        HashSet<GameObject> used = new HashSet<GameObject>();  // lobby hands already followed: a step may leave its hand behind
        string last = null;
        // The loop stops when the tutorial component leaves Canvas, after most clicks, or after 12
        // clicks in a row on the same step and target.
        for (int same = 0; GameObject.Find("Canvas").GetComponent<TeachingFromCanvas>() != null && clicks.Count < most && same < 12; )
        {
            // a panel the step opened over the tutorial: what its hand points at, else its Close; in the lobby, the hand
            // in the Mask that the step lays over it
            Transform top = GameObject.Find("Canvas/Layer1").transform.Cast<Transform>().LastOrDefault(t => t.gameObject.activeSelf);
            GameObject panel = top != null && top.name != "TeachingFromCanvas(Clone)" && top.name != "MainCanvas(Clone)" ? top.gameObject : null;
            // Targets are tried in a fixed order. Hands inside a lobby Mask sort first, because
            // false orders before true. A hand only counts inside the top panel, if there is one.
            GameObject target = Active("Yes").FirstOrDefault(g => g.transform.parent.name == "Message")
                ?? Active("HandObj(Clone)").Where(h => !used.Contains(h)).OrderBy(h => !Path(h).Contains("(Clone)/Mask/")).Select(h => Clickable(h.transform.parent)).FirstOrDefault(g => g != null && (panel == null || Path(g).StartsWith(Path(top.gameObject) + "/")))
                ?? (panel != null ? panel.transform.Find("Close").gameObject : null)
                ?? game.Find(Teach + "Chapter" + chapter + "/MsgPlan/Mask")
                ?? game.Find(Teach + "Game/Background");
            if (target == null) break;
            // A click counts as stuck only if both the step and the target repeat.
            string now = Step() + " " + Path(target);
            same = now == last ? same + 1 : 0;
            last = now;
            clicks.Add(Path(target));
            // Lobby hands are marked before the click, while they still point at the target.
            used.UnionWith(Active("HandObj(Clone)").Where(h => Clickable(h.transform.parent) == target && Path(target).Contains("MainCanvas(Clone)/")));
            Engine.Click(target);
            game.Frames(0.5f);
            System.Threading.Thread.Sleep(5);  // the server's answer to what the step sent
            if (after != null) after();
        }
        return clicks;
    }

    /// <summary>
    /// Reads the private StepVal field, or -1 once the tutorial is closed.
    /// </summary>
    static int Step()
    {
        TeachingFromCanvas t = GameObject.Find("Canvas").GetComponent<TeachingFromCanvas>();
        return t == null ? -1 : (int)typeof(TeachingFromCanvas).GetField("StepVal", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(t);
    }

    // What a click on the object reaches: its own button, or the nearest one above it (as Unity passes clicks up).
    static GameObject Clickable(Transform t)
    {
        for (; t != null && t.name != "Layer1"; t = t.parent)
        {
            Button b = t.gameObject.GetComponents<Component>().OfType<Button>().FirstOrDefault();
            // The first button found decides. A disabled one stops the search rather than passing
            // the click further up.
            if (b != null) return b.interactable ? t.gameObject : null;
        }
        return null;
    }

    /// <summary>
    /// The "-" keeps a null printable in the logged clicks.
    /// </summary>
    static string Path(GameObject g) { return g == null ? "-" : g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name; }

    [Fact]
    public void Chapter1RunsFromTheListToItsEndAndIsRecorded()
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            OpenChapter(game, 1);
            List<string> clicks = PlayThrough(game, 1);
            // its steps point at the lobby's tutorial button, then at chapter 1 in the list, then at the reward pop-up
            int hand = clicks.IndexOf(Game.Layer + "MainCanvas(Clone)/Mask/b_Teaching");
            // The tutorial button must be clicked after the first click, and the list entry right
            // after it.
            Assert.True(hand > 0);
            Assert.Equal(Tech + "TaskList/Makes/Content/1/Button", clicks[hand + 1]);
            Assert.Equal(Teach + "Message(Clone)/Message/Yes", clicks.Last());
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSLogic_TeacherEnd").Fields);
            // Replaying a finished chapter only reports its end.
            Assert.Empty(game.Sent("CSLogic_GetTeachingGoods"));  // a review: no rewards again
            Assert.True(game.Has(Game.Layer + "MainCanvas(Clone)"));
            Assert.Equal(4, Root.data.MyUser.TeachingChapterVal);
        }
    }

    // Chapter 2 plays a scripted match (passing to 加嫂 by her picture); chapter 3 a match, then points at the lobby's
    // tasks, shop, players, bag, gold and diamonds in turn; chapter 4 opens the user info, the tasks and the ranking over
    // the lobby, each closed again by the user. Chapter 2 turns over the judgement card (a 2: its picture, whatever the
    // card's colour); chapter 3 deals the next hand at step 25 with none of the last left, and points at the shop one
    // hand at a time; after chapter 4 the lobby's tasks open as usual.
    [Theory]
    [InlineData(2, 4, "TeachingFromCanvas(Clone)/Game/Player1")]
    [InlineData(3, 5, "MainCanvas(Clone)/Mask/b_Masonry")]
    [InlineData(4, 7, "TaskFromCanvas(Clone)/Close")]
    public void AChapterRunsFromTheListToItsEndAndIsRecorded(int chapter, int part, string pointed)
    {
        using (Game game = new Game())
        {
            game.EnterLobby();
            OpenChapter(game, chapter);
            Dictionary<int, string> judged = new Dictionary<int, string>();  // by step: the judgement card's picture
            int? cardsAt25 = null, mallHands = null;
            List<string> clicks = PlayThrough(game, part, after: () =>
            {
                foreach (GameObject card in Active("ShowDetermineCard(Clone)"))
                    judged[Step()] = card.transform.Find("Image/Image").GetComponent<Image>().sprite.name;
                // Only the first visit to step 25 is counted.
                if (Step() == 25 && cardsAt25 == null)
                    cardsAt25 = game.Find(Teach + "Game/Midle/MySelfCard").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf);
                if (game.Has(Game.Layer + "MallsFromCanvas(Clone)"))
                    mallHands = Math.Max(mallHands ?? 0, Active("HandObj(Clone)").Count());
            });
            Assert.Contains(Game.Layer + pointed, clicks);
            Assert.Equal(Teach + "Message(Clone)/Message/Yes", clicks.Last());
            Assert.Equal(new[] { "1001", chapter.ToString() }, game.Received("CSLogic_TeacherEnd").Fields);
            Assert.Null(GameObject.Find("Canvas").GetComponent<TeachingFromCanvas>());
            Assert.True(game.Has(Game.Layer + "MainCanvas(Clone)"));
            if (chapter == 2)
                Assert.Equal("2", judged[28]);
            if (chapter == 3)
            {
                Assert.Equal(0, cardsAt25);
                Assert.Equal(1, mallHands);
            }
            if (chapter == 4)
            {
                game.Click(Game.Layer + "MainCanvas(Clone)/b_Task");
                Assert.True(game.Has(Game.Layer + "TaskFromCanvas(Clone)"));
                Assert.True(game.Has(Game.Layer + "MainCanvas(Clone)"));
            }
        }
    }

    // A player new to chapter 4 gets a notice of the arena; its Yes goes on to the next step, not past it.
    [Fact]
    public void Chapter4sNoticeGoesOnByOneStep()
    {
        using (Game game = new Game("CSLogic_GetUserInfo => SCLogic_GetUserInfo $I1 S:Tester I:0 I:12 I:5000 I:120 I:3 I:300 I:1000 I:1000 I:0 I:3 I:0 I:10 I:3 I:3 I:0 I:0 I:0 S:0 I:1 I:10 I:3 I:0 I:0 I:0 I:0 I:3 I:0 I:0 I:0 I:0 I:0"))
        {
            game.EnterLobby();
            OpenChapter(game, 4);
            // Chapter 4 plays in node Chapter7.
            game.Click(Teach + "Chapter7/MsgPlan/Mask");
            game.Click(Teach + "Message(Clone)/Message/Yes");
            Assert.StartsWith("邮差：每名玩家每天可参与", game.Text(Teach + "Chapter7/MsgPlan/OtherMessage/bg/Text"));
        }
    }

    // A new player goes from the loading page straight into chapter 1, skips it, gets its rewards, and chapter 2 follows.
    [Fact]
    public void ANewPlayerSkipsChapter1AndGoesOnToChapter2()
    {
        // Chapter 1 opens straight from the server list for this user.
        using (Game game = new Game("CSLogin_Login => SCLogin_Login I:0 I:1001 I:0",
            "CSLogic_GetUserInfo => SCLogic_GetUserInfo $I1 S:Tester I:1 I:1 I:5000 I:120 I:3 I:0 I:100 I:0 I:0 I:0 I:0 I:0 I:0 I:3 I:0 I:0 I:0 S:\"\" I:1 I:0 I:0 I:0 I:0 I:0 I:0 I:3 I:0 I:0 I:0 I:0 I:0",
            "CSLogic_TeacherEnd => SCLogic_Chapters $I1 $I2 I:0"))
        {
                game.PhoneLogin("13800000000", "secret123");
            Assert.True(game.WaitFor(() => game.Has(Game.Layer + "SelectServerCanvas(Clone)")));
            game.Click(Game.Layer + "SelectServerCanvas(Clone)/Main/Enter");
            Assert.True(game.WaitFor(() => game.Has(Teach + "Chapter1")));
            game.Click(Teach + "Chapter1/Skip");
            // Skipping still asks for chapter 1's goods, then reports its end.
            Assert.Equal(new[] { "1001", "1", "12" }, game.Received("CSLogic_GetTeachingGoods").Fields);
            Assert.Equal(new[] { "1001", "1" }, game.Received("CSLogic_TeacherEnd").Fields);
            Assert.True(game.WaitFor(() => game.Has(Teach + "Message(Clone)")));
            Assert.Equal("第一章“序言”教学完成，单击确定按钮继续。", game.Text(Teach + "Message(Clone)/Message/Body/Text"));
            game.Click(Teach + "Message(Clone)/Message/Yes");
            // The skipped chapter is recorded as 1.
            Assert.Equal(1, Root.data.MyUser.TeachingChapterVal);
            Assert.False(game.Has(Teach + "Chapter1"));
            // Chapter 2 plays in node Chapter4.
            Assert.True(game.Has(Teach + "Chapter4/MsgPlan"));
        }
    }
}
