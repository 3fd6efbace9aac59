/*
 * Drives the seventh step of a guided tutorial on a Unity UI canvas. Two coroutines fade in or
 * wait, then advance the shared StepVal counter and hand dialogue progress to PlanClick7. They
 * also wire the Chapter7 mask button so that each later click calls PlanClick7 again.
 * InitGamePanel7 fills the Game table with fixed scores, six scripted players and new head
 * portraits, then clears leftover hand and played cards through the DeleteCard coroutine. The
 * GoToGoTo methods open or reuse the MainCanvas(Clone) panel, remove runtime listeners from its
 * buttons and parent a hand prefab onto the button the learner is guided to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    #region 第七步
    /*第七步的前置对话*/
    IEnumerator GameContinue7()
    {
        // Every UI reference is looked up once here and captured by the mask lambda, so later
        // clicks reuse these same objects; a wrong path makes Find return null and the chained
        // GetComponent throw.
        GameObject Chapter7 = Main.Find("Chapter7").gameObject;

        Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();

        Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();

        yield return new WaitForSeconds(1);
        // The overlay is switched on and forced to zero alpha before the loop, so the fade starts
        // from transparent rather than from whatever alpha the image last had.
        Main.Find("Chapter7/Color").gameObject.SetActive(true);
        Main.Find("Chapter7/Color").GetComponent<Image>().color = new Color(1, 1, 1, 0);
        // Eleven steps, each waiting 0.2 s before setting alpha to 0.1*i: i=0 gives 0 at 0.2 s and
        // i=10 gives 1.0 at about 2.2 s.
        for (int i = 0; i <= 10; i++)
        {
            yield return new WaitForSeconds(0.2f);
            Main.Find("Chapter7/Color").GetComponent<Image>().color = new Color(1, 1, 1, 0.1f * i);
        }
        // After the opaque overlay has been held for 2 s, StepVal is advanced once, before the
        // first PlanClick7 call.
        yield return new WaitForSeconds(2);
        StepVal++;
        // The first dialogue advance happens immediately; the listener added below makes each
        // later mask click advance it once more.
        PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
        Transform MaskButton = Chapter7.transform.Find("MsgPlan/Mask");
        // Clearing runtime listeners first leaves exactly one PlanClick7 handler on the mask, so
        // one click advances the dialogue once even if earlier steps wired the same button.
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        MaskButton.GetComponent<Button>().onClick.AddListener(()=> {
            PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
        });
        // The overlay is hidden in the same frame in which the dialogue and the mask handler are
        // set up.
        Main.Find("Chapter7/Color").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same dialogue setup as GameContinue7, but without the fade: after 1.5 s it advances StepVal
    /// and attaches the mask handler, and only then makes the first PlanClick7 call.
    /// </summary>
    IEnumerator NullAndVoid()
    {
        GameObject Chapter7 = Main.Find("Chapter7").gameObject;

        Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();

        Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();

        yield return new WaitForSeconds(1.5f);
        StepVal++;
        Transform MaskButton = Chapter7.transform.Find("MsgPlan/Mask");
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        MaskButton.GetComponent<Button>().onClick.AddListener(() => {
            PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
        });
        PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
    }
    /*第七步的前置对话*/

    public void InitGamePanel7()
    {
        // Transform.Find also reaches inactive children; activating Game here makes the table
        // visible for the scripted round.
        Transform Game = Main.Find("Game");
        Game.gameObject.SetActive(true);
        //初始化所有数据
        Game.Find("Midle").Find("Score").Find("HomeTeamScore").GetComponent<Text>().text = "09";
        // Both scores are fixed at "09", so every run of this setup starts from the same tied
        // score.
        Game.Find("Midle").Find("Score").Find("VisitingTeamScore").GetComponent<Text>().text = "09";

        #region 玩家1---两分区自己
        //名字
        Transform Pln1 = Game.Find("Player1");
        // Each player block writes fixed display strings; all six use CardNumber "5", and the
        // State text marks players 1-3 as 被盯防 and players 4-6 as 盯防.
        Pln1.Find("UserName").GetComponent<Text>().text = "邮差";
        Pln1.Find("State").GetComponent<Text>().text = "被盯防";
        Pln1.Find("CardNumber").GetComponent<Text>().text = "5";
        Pln1.Find("HitRate").GetComponent<Text>().text = "20%";
        Pln1.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        // localPosition comes from a preset field, so the seat layout does not depend on where
        // earlier steps left the object.
        Pln1.localPosition = PosTwoAreaLeftPlayer1;
        //头像
        GameObject head1 = Instantiate(DynamicHeadPortrait[25], Vector3.zero, Quaternion.Euler(0f, 180f, 0f));
        Transform userImg1 = Pln1.Find("userImg");
        // Portraits left from earlier runs are passed to DeleteCard by coroutine name, which works
        // only for methods on this behaviour and takes one argument.
        foreach (Transform child in userImg1)
        {
            StartCoroutine("DeleteCard",child);
        }
        // With worldPositionStays false, the prefab keeps its local position, rotation and scale
        // relative to userImg instead of keeping its world placement.
        head1.transform.SetParent(Pln1.Find("userImg"), false);
        //皇冠
        Pln1.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        //自己
        Pln1.Find("MySelf").gameObject.SetActive(false);
        // Timer and flame objects are hidden, so no seat starts with them showing.
        Pln1.Find("TimeProgressBar").gameObject.SetActive(false);
        Pln1.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家2---左边三分区
        //名字
        Transform Pln2 = Game.Find("Player2");
        Pln2.Find("UserName").GetComponent<Text>().text = "关键先生";
        Pln2.Find("State").GetComponent<Text>().text = "被盯防";
        Pln2.Find("CardNumber").GetComponent<Text>().text = "5";
        Pln2.Find("HitRate").GetComponent<Text>().text = "0%";
        Pln2.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        // Player2 repeats Player1's setup in the left three-point slot, with a 0% hit rate.
        Pln2.localPosition = PosThreeAreaLeftPlayer2;
        //头像
        GameObject head2 = Instantiate(DynamicHeadPortrait[13], Vector3.zero, Quaternion.Euler(0f, 180f, 0f));
        Transform userImg2 = Pln2.Find("userImg");
        foreach (Transform child in userImg2)
        {
            StartCoroutine("DeleteCard",child);
        }
        head2.transform.SetParent(Pln2.Find("userImg"), false);
        //皇冠
        Pln2.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        //自己
        Pln2.Find("MySelf").gameObject.SetActive(false);
        Pln2.Find("TimeProgressBar").gameObject.SetActive(false);
        Pln2.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家3---左边三分区
        //名字
        Transform Pln3 = Game.Find("Player3");
        Pln3.Find("UserName").GetComponent<Text>().text = "魔术师";
        Pln3.Find("State").GetComponent<Text>().text = "被盯防";
        Pln3.Find("CardNumber").GetComponent<Text>().text = "5";
        Pln3.Find("HitRate").GetComponent<Text>().text = "2%";
        Pln3.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Pln3.localPosition = PosThreeAreaLeftPlayer3;
        //头像
        GameObject head3 = Instantiate(DynamicHeadPortrait[1], Vector3.zero, Quaternion.Euler(0f, 180f, 0f));
        Transform userImg3 = Pln3.Find("userImg");
        foreach (Transform child in userImg3)
        {
            StartCoroutine("DeleteCard",child);
        }
        head3.transform.SetParent(Pln3.Find("userImg"), false);
        //皇冠
        Pln3.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        //自己
        Pln3.Find("MySelf").gameObject.SetActive(false);
        Pln3.Find("TimeProgressBar").gameObject.SetActive(false);
        Pln3.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家4---右边两分区
        //名字
        Transform Pln4 = Game.Find("Player4");
        // Player4 starts the right-side group: State switches to 盯防 and positions use the
        // right-side preset fields.
        Pln4.Find("UserName").GetComponent<Text>().text = "耀然";
        Pln4.Find("State").GetComponent<Text>().text = "盯防";
        Pln4.Find("CardNumber").GetComponent<Text>().text = "5";
        Pln4.Find("HitRate").GetComponent<Text>().text = "20%";
        Pln4.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Pln4.localPosition = PosTwoAreaRightPlayer1;
        //头像
        GameObject head4 = Instantiate(DynamicHeadPortrait[35]);
        Transform userImg4 = Pln4.Find("userImg");
        foreach (Transform child in userImg4)
        {
            StartCoroutine("DeleteCard",child);
        }
        head4.transform.SetParent(Pln4.Find("userImg"), false);
        //皇冠
        Pln4.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        //自己
        Pln4.Find("MySelf").gameObject.SetActive(false);
        Pln4.Find("TimeProgressBar").gameObject.SetActive(false);
        Pln4.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家5---右边三分区
        //名字
        Transform Pln5 = Game.Find("Player5");
        Pln5.Find("UserName").GetComponent<Text>().text = "蓝澈";
        Pln5.Find("State").GetComponent<Text>().text = "盯防";
        Pln5.Find("CardNumber").GetComponent<Text>().text = "5";
        Pln5.Find("HitRate").GetComponent<Text>().text = "40%";
        Pln5.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Pln5.localPosition = PosThreeAreaRightPlayer2;
        //头像
        GameObject head5 = Instantiate(DynamicHeadPortrait[16]);
        Transform userImg5 = Pln5.Find("userImg");
        foreach (Transform child in userImg5)
        {
            StartCoroutine("DeleteCard",child);
        }
        head5.transform.SetParent(Pln5.Find("userImg"), false);
        //皇冠
        Pln5.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        //自己
        Pln5.Find("MySelf").gameObject.SetActive(false);
        Pln5.Find("TimeProgressBar").gameObject.SetActive(false);
        Pln5.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家6---右边三分区
        //名字
        Transform Pln6 = Game.Find("Player6");
        Pln6.Find("UserName").GetComponent<Text>().text = "贯厘";
        Pln6.Find("State").GetComponent<Text>().text = "盯防";
        Pln6.Find("CardNumber").GetComponent<Text>().text = "5";
        Pln6.Find("HitRate").GetComponent<Text>().text = "20%";
        Pln6.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Pln6.localPosition = PosThreeAreaRightPlayer3;
        //头像
        GameObject head6 = Instantiate(DynamicHeadPortrait[14]);
        Transform userImg6 = Pln6.Find("userImg");
        foreach (Transform child in userImg6)
        {
            StartCoroutine("DeleteCard",child);
        }
        head6.transform.SetParent(Pln6.Find("userImg"), false);
        //皇冠
        Pln6.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        //自己
        Pln6.Find("MySelf").gameObject.SetActive(false);
        Pln6.Find("TimeProgressBar").gameObject.SetActive(false);
        Pln6.Find("Flame").gameObject.SetActive(false);
        #endregion

        //销毁所有玩家的牌
        Transform MySelfCard7 = Main.Find("Game/Midle/MySelfCard");
        // The loop counts down because SetParent(Main) removes each card from MySelfCard. With 3
        // cards it takes indices 2, 1, 0 while childCount shrinks from 3 to 2 to 1, so no index
        // goes stale.
        for (int i = MySelfCard7.childCount - 1; i >= 0; i--)
        {
            Transform Card = MySelfCard7.GetChild(i);
            // Each card is moved under Main and deactivated first, so it leaves the hand area at
            // once even if DeleteCard waits before acting.
            Card.SetParent(Main,false);
            Card.gameObject.SetActive(false);
            StartCoroutine("DeleteCard",Card);
        }

        // The list is drained from the front: each pass reads index 0 and then removes it, so the
        // loop ends after Count passes and leaves the list empty.
        while (PlayerOutCard_obj.Count > 0)
        {
            PlayerOutCard_obj[0].transform.SetParent(Main, false);
            PlayerOutCard_obj[0].SetActive(false);
            StartCoroutine("DeleteCard", PlayerOutCard_obj[0].transform);
            PlayerOutCard_obj.RemoveAt(0);
        }
    }

    /// <summary>
    /// GameObject.Find only sees active objects, so this early return applies only when an active
    /// clone exists.
    /// </summary>
    public void GoToGoTo7()
    {
        if (GameObject.Find("MainCanvas(Clone)") != null)
        {
            return;
        }

        // The lookup by instantiated name right after opening requires OpenPanel to create the
        // object synchronously under that name.
        PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
        GameObject MainCanvas = GameObject.Find("MainCanvas(Clone)");
        Transform content = MainCanvas.transform;
        #region 为了不发生错误，这里现将前面的脚本点击都给清除掉
        // Runtime listeners are stripped from the listed menu buttons so that handlers added
        // earlier cannot fire during this step.
        content.Find("o_Masonry").transform.Find("b_Masonry").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("o_Gold").transform.Find("b_Gold").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Email").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Activity").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_SportsRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Friends").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_VIPLevel").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_UserMessage").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Role").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Teaching").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_RankingList").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Settings").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Package").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Task").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Malls").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_MasonryRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        Button B = content.Find("b_ClassicRoom").GetComponent<Button>();
        B.onClick.RemoveAllListeners();
        #endregion
        #region 创建手势，引导用户点击比赛场，下面是关键
        // The hand prefab is loaded from a Resources path, parented to b_SportsRoom with local
        // coordinates kept, and passed by name to HandUpAndDown6_1.
        GameObject cube1 = Resources.Load<GameObject>("Image/Teacher/HandObj");
        GameObject handgameobj = Instantiate(cube1);
        handgameobj.transform.SetParent(content.Find("b_SportsRoom"), false);
        StartCoroutine("HandUpAndDown6_1", handgameobj);
        #endregion
        StartCoroutine("CloseMainPage");
    }

    /// <summary>
    /// Unlike GoToGoTo7, this lookup uses Transform.Find under Main.parent, which also finds
    /// inactive children, so a hidden clone is reactivated instead of a second one being opened.
    /// </summary>
    public void GoToGoTo7_1()
    {
        if (Main.parent.Find("MainCanvas(Clone)") != null)
        {
            Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
        }
        else
        {
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
        }
        // This lookup requires OpenPanel to place a new canvas under Main.parent.
        Transform MainCanvas = Main.parent.Find("MainCanvas(Clone)");
        MainCanvas.gameObject.SetActive(true);
        Transform content = MainCanvas.transform;
        #region 为了不发生错误，这里现将前面的脚本点击都给清除掉
        // b_SportsRoom is not in this list because it receives the tutorial handlers below; Rule
        // and b_NewmanRoom are cleared here as well.
        content.Find("o_Masonry").transform.Find("b_Masonry").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("o_Gold").transform.Find("b_Gold").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Email").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Activity").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Friends").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_VIPLevel").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_UserMessage").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Role").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Teaching").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_RankingList").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Settings").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Package").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Task").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Malls").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("Rule").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_NewmanRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_MasonryRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_ClassicRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        #endregion
        //创比赛场点击按钮
        content.Find("b_SportsRoom/ShowSportsBtn/Many").GetComponent<Button>().onClick.RemoveAllListeners();
        // The Many entry loses its listeners and is made non-interactable, so it cannot be pressed
        // while CreateHand guides the learner to the "one" entry.
        content.Find("b_SportsRoom/ShowSportsBtn/Many").GetComponent<Button>().interactable = false;
        Button SportsRoom = content.Find("b_SportsRoom").GetComponent<Button>();
        // Removing CreateHand before adding it keeps a single copy if this method runs again,
        // because method-group delegates for the same instance and method compare equal.
        SportsRoom.onClick.RemoveListener(CreateHand);
        SportsRoom.onClick.AddListener(CreateHand);
        GameObject cube1 = Resources.Load<GameObject>("Image/Teacher/HandObj");
        GameObject handObj = Instantiate(cube1);
        handObj.transform.SetParent(content.Find("b_SportsRoom"), false);
        // CreateHand was added before this lambda, so on a sports-room click the second hand is
        // placed before this first hand is destroyed.
        SportsRoom.onClick.AddListener(() => { DestroyHand(handObj); });
        StartCoroutine("HandUpAndDown6_1", handObj);
        StartCoroutine("ButtonNotCanUse7");
    }

    /// <summary>
    /// Runs on a b_SportsRoom click. It puts a half-size hand on ShowSportsBtn/one and wires that
    /// button to remove the hand and open the MatchingRoom teaching canvas.
    /// </summary>
    public void CreateHand()
    {
        Transform content = Main.parent.Find("MainCanvas(Clone)");
        Transform one = content.Find("b_SportsRoom/ShowSportsBtn/one");
        GameObject cube1 = Resources.Load<GameObject>("Image/Teacher/HandObj");
        GameObject handObj = Instantiate(cube1);
        // Scale is set before SetParent(..., false), which keeps the local scale, so this hand
        // ends up at 0.5 of its parent's scale rather than the full size used on b_SportsRoom.
        handObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        handObj.transform.SetParent(content.Find("b_SportsRoom/ShowSportsBtn/one"), false);
        StartCoroutine("HandUpAndDown6_1", handObj);
        one.GetComponent<Button>().onClick.AddListener(() => { DestroyHand(handObj); });
        one.GetComponent<Button>().onClick.RemoveListener(() => { OpenTeachingCanvas2("MatchingRoom"); });
        // Listeners run in the order they were added, so the hand is destroyed before
        // OpenTeachingCanvas2 receives "MatchingRoom".
        one.GetComponent<Button>().onClick.AddListener(() => { OpenTeachingCanvas2("MatchingRoom"); });
    }

    /// <summary>
    /// Daily-task version of GoToGoTo7. It returns early when an active clone exists; otherwise it
    /// opens the menu and clears listeners, here including b_SportsRoom and its Many entry.
    /// </summary>
    public void GoToGoToDailyTask()
    {
        if (GameObject.Find("MainCanvas(Clone)") != null)
        {
            return;
        }
        PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
        GameObject MainCanvas = GameObject.Find("MainCanvas(Clone)");
        Transform content = MainCanvas.transform;
        #region 为了不发生错误，这里现将前面的脚本点击都给清除掉
        content.Find("o_Masonry").transform.Find("b_Masonry").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("o_Gold").transform.Find("b_Gold").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Email").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Activity").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Friends").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_VIPLevel").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_UserMessage").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Role").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Teaching").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_RankingList").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Settings").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Package").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_SportsRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_Malls").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_MasonryRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_ClassicRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        content.Find("b_SportsRoom/ShowSportsBtn/Many").GetComponent<Button>().onClick.RemoveAllListeners();
        Button b_Task = content.Find("b_Task").GetComponent<Button>();
        #endregion
        #region 创建手势，引导用户点击每日奖励，下面是关键
        // The hand is parented to b_Task; unlike GoToGoTo7, no CloseMainPage coroutine is started
        // after it.
        GameObject cube2 = Resources.Load<GameObject>("Image/Teacher/HandObj");
        GameObject handgameobj = Instantiate(cube2);
        handgameobj.transform.SetParent(content.Find("b_Task"), false);
        StartCoroutine("HandUpAndDown6_1", handgameobj);
        #endregion
    }
    #endregion
}
