/*
 * Drives a scripted tutorial chapter of the card game panel. StartOpenChapter5 opens the Chapter5
 * dialog, routes every mask click to PlanClick5 and the skip button to SkipClick5, and
 * InitGamePanel5 resets the Game board to a fixed six-player layout. SelectUserOnClick4 and
 * SelectUserOnClick5 react to a player portrait being picked: they move a single selection frame
 * onto that player and arm the SystemHint prompt so only its Yes button can be pressed, with an
 * animated hand pointer guiding the learner. The remaining methods toggle one speaker's bubble and
 * portrait in the Chapter5 and Chapter7 dialogs. Every method finds its objects by hierarchy path
 * under Main, so renamed scene objects make these lookups return null.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// Handles a portrait pick in one tutorial step. Name is a child path under Main for the picked
    /// player, and val picks the prompt text: 3 for Player3 and 2 for Player2. Picking anyone other
    /// than the local user frames that player, removes the hint hand over that player's portrait
    /// and shows one on the Yes button. Picking oneself leaves both prompt buttons disabled. Any
    /// other val still frames the player and enables Yes, but keeps the previous message.
    /// </summary>
    public void SelectUserOnClick4(string Name, int val)
    {
        #region 清除选中框
        // Up to six leftover selection frames are removed, one per pass. DestroyImmediate is
        // needed because Destroy only takes effect at the end of the frame, so the next
        // GameObject.Find would keep returning the same frame.
        for (int i = 1; i < 7; i++)
        {
            GameObject Obj_Bg = GameObject.Find("mySelect(Clone)");
            if (Obj_Bg != null)
            {
                DestroyImmediate(Obj_Bg);
            }
        }
        #endregion
        // The name shown on the portrait, not the Name path, decides whether the pick is the local
        // user, by comparing it with Root.data.MyUser.userName.
        string UserName = Main.Find(Name).Find("UserName").GetComponent<Text>().text;
        if (UserName != Root.data.MyUser.userName)
        {
            GameObject obj_bg = Resources.Load<GameObject>("other/mySelect");
            GameObject obj_ = GameObject.Instantiate(obj_bg);
            // Passing false keeps the prefab's local layout, so the frame sits over the portrait
            // wherever that portrait is in world space.
            obj_.transform.SetParent(Main.Find(Name + "/userImg"), false);
            Transform SystemHint_tran = Main.Find("Game/Midle/SystemHint");
            if (val == 3)
            {
                SystemHint_tran.Find("Message").GetComponent<Text>().text = "是否使用“传球”牌将球传给关键先生？";
                Transform HandObj_tran = Main.Find("Game/Player3/userImg/HandObj(Clone)");
                if (HandObj_tran != null)
                {
                    Destroy(HandObj_tran.gameObject);
                }
            }
            else if (val == 2)
            {
                SystemHint_tran.Find("Message").GetComponent<Text>().text = "是否使用“传球”牌将球传给小皇帝？";
                Transform HandObj_tran = Main.Find("Game/Player2/userImg/HandObj(Clone)");
                if (HandObj_tran != null)
                {
                    Destroy(HandObj_tran.gameObject);
                }
            }
            // No stays disabled, so the learner can only confirm the pass.
            SystemHint_tran.transform.Find("No").GetComponent<Button>().interactable = false;
            SystemHint_tran.transform.Find("Yes").GetComponent<Button>().interactable = true;
            Transform HandObj_Yes_tran = SystemHint_tran.Find("Yes/HandObj(Clone)");
            // A pointer left under Yes by an earlier pick is reactivated instead of creating
            // another, so repeated picks don't stack copies. Either way, the bobbing coroutine is
            // started on it again.
            if (HandObj_Yes_tran == null)
            {
                GameObject Hand_bg = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject Hand_ = GameObject.Instantiate(Hand_bg);
                Hand_.transform.SetParent(SystemHint_tran.transform.Find("Yes"), false);
                StartCoroutine("HandUpAndDown", Hand_);
                // Only a freshly made pointer is halved in scale. A reused one keeps whatever
                // scale it already had.
                Hand_.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }
            else
            {
                HandObj_Yes_tran.gameObject.SetActive(true);
                StartCoroutine("HandUpAndDown", HandObj_Yes_tran.gameObject);
            }
        }
        else
        {
            Transform SystemHint_tran = Main.Find("Game/Midle/SystemHint");
            SystemHint_tran.transform.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint_tran.transform.Find("No").GetComponent<Button>().interactable = false;
        }
    }
    /// <summary>
    /// Same flow as SelectUserOnClick4 for a later step, with val 3 for Player3 and 1 for Player1.
    /// Only val 1 moves the hint hand from Player1's portrait to the Yes button; val 3 changes just
    /// the message and leaves any pointers where they are. For every pick other than oneself, Yes
    /// is enabled and No disabled, whatever val is.
    /// </summary>
    public void SelectUserOnClick5(string Name, int val)
    {
        #region 清除选中框
        // As above, DestroyImmediate lets each pass find the next remaining frame rather than the
        // one just removed.
        for (int i = 1; i < 7; i++)
        {
            GameObject Obj_Bg = GameObject.Find("mySelect(Clone)");
            if (Obj_Bg != null)
            {
                DestroyImmediate(Obj_Bg);
            }
        }
        #endregion
        string UserName = Main.Find(Name).Find("UserName").GetComponent<Text>().text;
        if (UserName != Root.data.MyUser.userName)
        {
            GameObject obj_bg = Resources.Load<GameObject>("other/mySelect");
            GameObject obj_ = GameObject.Instantiate(obj_bg);
            obj_.transform.SetParent(Main.Find(Name + "/userImg"), false);
            Transform SystemHint_tran = Main.Find("Game/Midle/SystemHint");
            if (val == 3)
            {
                SystemHint_tran.Find("Message").GetComponent<Text>().text = "是否使用“传球”牌将球传给关键先生？";
            }
            else if (val == 1)
            {
                SystemHint_tran.Find("Message").GetComponent<Text>().text = "是否使用“传球”牌将球传给加嫂？";
                Transform HandObj_tran = Main.Find("Game/Player1/userImg/HandObj(Clone)");
                if (HandObj_tran != null)
                {
                    Destroy(HandObj_tran.gameObject);
                }
                Transform HandObj_Yes_tran = SystemHint_tran.Find("Yes/HandObj(Clone)");
                if (HandObj_Yes_tran == null)
                {
                    GameObject Hand_bg = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject Hand_ = GameObject.Instantiate(Hand_bg);
                    Hand_.transform.SetParent(SystemHint_tran.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", Hand_);
                    Hand_.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    HandObj_Yes_tran.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", HandObj_Yes_tran.gameObject);
                }
            }
            SystemHint_tran.transform.Find("No").GetComponent<Button>().interactable = false;
            SystemHint_tran.transform.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else
        {
            // Picking oneself leaves the prompt unanswerable until another player is picked.
            Transform SystemHint_tran = Main.Find("Game/Midle/SystemHint");
            SystemHint_tran.transform.Find("No").GetComponent<Button>().interactable = false;
            SystemHint_tran.transform.Find("Yes").GetComponent<Button>().interactable = false;
        }
    }
    /// <summary>
    /// 开启第五节引导关对话
    /// </summary>
    public void StartOpenChapter5()
    {
        // The two speakers' bubbles, texts and portraits are looked up once here and captured by
        // the mask listener, so every click passes the same references to PlanClick5.
        GameObject Chapter5 = Main.Find("Chapter5").gameObject;
        Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();


        Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();

        Chapter5.gameObject.SetActive(true);
        Transform MaskTran = Chapter5.transform.Find("MsgPlan/Mask");
        MaskTran.gameObject.SetActive(true);
        // The mask serves as a full-panel click target. A Button is added at runtime only when the
        // object lacks one.
        if (MaskTran.GetComponent<Button>() == null)
        {
            MaskTran.gameObject.AddComponent<Button>();
        }
        Debug.LogError("开始第五章第" + StepVal + "关");
        // Listeners are cleared first so that reopening the chapter doesn't make one click advance
        // the dialog several times.
        MaskTran.GetComponent<Button>().onClick.RemoveAllListeners();
        MaskTran.GetComponent<Button>().onClick.AddListener(() => PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2));
        // Called once directly so the first dialog line appears without waiting for a click.
        PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);

        Button BtnSkip = Chapter5.transform.Find("Skip").GetComponent<Button>();
        BtnSkip.gameObject.SetActive(true);
        // Cleared for the same reason as the mask, so Skip runs SkipClick5 once per press.
        BtnSkip.onClick.RemoveAllListeners();
        BtnSkip.onClick.AddListener(() => SkipClick5());
    }


    /// <summary>
    /// Resets the Game board for this chapter. Both scores go back to "00". Six fixed players are
    /// set up: players 1 to 3 share one state text and players 4 to 6 another, and each shows five
    /// cards, a hit rate, a court area and a fixed position. Portraits come from
    /// DynamicHeadPortrait by fixed index. It then clears the local hand, trims the played-card
    /// area and hides the prompt.
    /// </summary>
    public void InitGamePanel5()
    {
        Transform Game_tran = Main.Find("Game");
        Game_tran.gameObject.SetActive(true);
        Game_tran.Find("Midle/Score/HomeTeamScore").GetComponent<Text>().text = "00";
        Game_tran.Find("Midle/Score/VisitingTeamScore").GetComponent<Text>().text = "00";

        #region 玩家3
        Transform Player3_obj = Game_tran.Find("Player3");
        Player3_obj.Find("UserName").GetComponent<Text>().text = "关键先生";
        Player3_obj.Find("State").GetComponent<Text>().text = "盯防";
        Player3_obj.Find("CardNumber").GetComponent<Text>().text = "5";
        Player3_obj.Find("HitRate").GetComponent<Text>().text = "0%";
        Player3_obj.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Player3_obj.localPosition = PosThreeAreaLeftPlayer3;
        // Players 1 to 3 get a portrait turned 180 degrees about Y, mirroring them relative to
        // players 4 to 6, which keep the prefab's own rotation.
        GameObject Player3_head = (GameObject)Instantiate(DynamicHeadPortrait[13], Vector3.zero, Quaternion.Euler(0, 180, 0));
        Transform HandCard_tran = Player3_obj.Find("userImg");
        // Every child already under userImg, including a portrait from an earlier run, is handed
        // to DeleteCard. The new portrait is parented only afterwards, so it is not part of the
        // set being cleared.
        foreach (Transform Item in HandCard_tran)
        {
            StartCoroutine("DeleteCard", Item);
        }
        Player3_head.transform.SetParent(Player3_obj.Find("userImg"), false);
        // The VIP badge, self marker, timer bar and flame are hidden on every seat, here and for
        // each player below.
        Player3_obj.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player3_obj.Find("MySelf").gameObject.SetActive(false);
        Player3_obj.Find("TimeProgressBar").gameObject.SetActive(false);
        Player3_obj.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家2
        Transform Player2_obj = Game_tran.Find("Player2");
        Player2_obj.Find("UserName").GetComponent<Text>().text = "小皇帝";
        Player2_obj.Find("State").GetComponent<Text>().text = "盯防";
        Player2_obj.Find("CardNumber").GetComponent<Text>().text = "5";
        Player2_obj.Find("HitRate").GetComponent<Text>().text = "40%";
        Player2_obj.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player2_obj.localPosition = PosTwoAreaLeftPlayer2;
        GameObject Player2_head = (GameObject)Instantiate(DynamicHeadPortrait[18], Vector3.zero, Quaternion.Euler(0, 180, 0));
        Transform HandCard_tran2 = Player2_obj.Find("userImg");
        foreach (Transform Item in HandCard_tran2)
        {
            StartCoroutine("DeleteCard", Item);
        }
        Player2_head.transform.SetParent(Player2_obj.Find("userImg"), false);
        Player2_obj.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player2_obj.Find("MySelf").gameObject.SetActive(false);
        Player2_obj.Find("TimeProgressBar").gameObject.SetActive(false);
        Player2_obj.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家1
        Transform Player1_obj = Game_tran.Find("Player1");
        Player1_obj.Find("UserName").GetComponent<Text>().text = "加嫂";
        Player1_obj.Find("State").GetComponent<Text>().text = "盯防";
        Player1_obj.Find("CardNumber").GetComponent<Text>().text = "5";
        Player1_obj.Find("HitRate").GetComponent<Text>().text = "60%";
        Player1_obj.Find("CurrentRegion").GetComponent<Text>().text = "禁区";
        Player1_obj.localPosition = PosImposeAreaLeftPlayer1;
        GameObject Player1_head = (GameObject)Instantiate(DynamicHeadPortrait[30], Vector3.zero, Quaternion.Euler(0, 180, 0));
        Transform HandCard_tran3 = Player1_obj.Find("userImg");
        foreach (Transform Item in HandCard_tran3)
        {
            StartCoroutine("DeleteCard", Item);
        }
        Player1_head.transform.SetParent(Player1_obj.Find("userImg"), false);
        Player1_obj.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player1_obj.Find("MySelf").gameObject.SetActive(false);
        Player1_obj.Find("TimeProgressBar").gameObject.SetActive(false);
        Player1_obj.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家4
        Transform Player4_obj = Game_tran.Find("Player4");
        Player4_obj.Find("UserName").GetComponent<Text>().text = "天威飞猪";
        Player4_obj.Find("State").GetComponent<Text>().text = "被盯防";
        Player4_obj.Find("CardNumber").GetComponent<Text>().text = "5";
        Player4_obj.Find("HitRate").GetComponent<Text>().text = "40%";
        Player4_obj.Find("CurrentRegion").GetComponent<Text>().text = "禁区";
        Player4_obj.localPosition = PosImposeAreaRightPlayer1;
        GameObject Player4_head = (GameObject)Instantiate(DynamicHeadPortrait[22]);
        Transform HandCard_tran4 = Player4_obj.Find("userImg");
        foreach (Transform Item in HandCard_tran4)
        {
            StartCoroutine("DeleteCard", Item);
        }
        Player4_head.transform.SetParent(Player4_obj.Find("userImg"), false);
        Player4_obj.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player4_obj.Find("MySelf").gameObject.SetActive(false);
        Player4_obj.Find("TimeProgressBar").gameObject.SetActive(false);
        Player4_obj.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家5
        Transform Player5_obj = Game_tran.Find("Player5");
        Player5_obj.Find("UserName").GetComponent<Text>().text = "大鸟";
        Player5_obj.Find("State").GetComponent<Text>().text = "被盯防";
        Player5_obj.Find("CardNumber").GetComponent<Text>().text = "5";
        Player5_obj.Find("HitRate").GetComponent<Text>().text = "20%";
        Player5_obj.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player5_obj.localPosition = PosTwoAreaRightPlayer2;
        GameObject Player5_head = (GameObject)Instantiate(DynamicHeadPortrait[19]);
        Transform HandCard_tran5 = Player5_obj.Find("userImg");
        foreach (Transform Item in HandCard_tran5)
        {
            StartCoroutine("DeleteCard", Item);
        }
        Player5_head.transform.SetParent(Player5_obj.Find("userImg"), false);
        Player5_obj.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player5_obj.Find("MySelf").gameObject.SetActive(false);
        Player5_obj.Find("TimeProgressBar").gameObject.SetActive(false);
        Player5_obj.Find("Flame").gameObject.SetActive(false);
        #endregion
        #region 玩家6
        Transform Player6_obj = Game_tran.Find("Player6");
        Player6_obj.Find("UserName").GetComponent<Text>().text = "威少";
        Player6_obj.Find("State").GetComponent<Text>().text = "被盯防";
        Player6_obj.Find("CardNumber").GetComponent<Text>().text = "5";
        Player6_obj.Find("HitRate").GetComponent<Text>().text = "20%";
        Player6_obj.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Player6_obj.localPosition = PosThreeAreaRightPlayer3;
        GameObject Player6_head = (GameObject)Instantiate(DynamicHeadPortrait[6]);
        Transform HandCard_tran6 = Player6_obj.Find("userImg");
        foreach (Transform Item in HandCard_tran6)
        {
            StartCoroutine("DeleteCard", Item);
        }
        Player6_head.transform.SetParent(Player6_obj.Find("userImg"), false);
        Player6_obj.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player6_obj.Find("MySelf").gameObject.SetActive(false);
        Player6_obj.Find("TimeProgressBar").gameObject.SetActive(false);
        Player6_obj.Find("Flame").gameObject.SetActive(false);
        #endregion
        Transform MySelfCard_tran = Main.Find("Game/Midle/MySelfCard");
        // Iterates backwards because each SetParent removes the child from MySelfCard and shifts
        // the later indices; going forward would skip every other card. Each card is moved under
        // Main and hidden at once, so the hand looks empty even if DeleteCard takes effect later.
        for (int i = MySelfCard_tran.childCount - 1; i >= 0; i--)
        {
            Transform Item = MySelfCard_tran.GetChild(i);
            Item.SetParent(Main, false);
            Item.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", Item);
        }
        Transform ShowOutHandCard_tran = Main.Find("Game/Midle/ShowOutHandCard");
        // Only children from index 5 on are cleared and hidden, so the first five slots, indices 0
        // to 4, stay in place. For example, with eight children, indices 5, 6 and 7 are removed.
        for (int i = 0; i < ShowOutHandCard_tran.childCount; i++)
        {
            if (i > 4)
            {
                StartCoroutine("DeleteCard", ShowOutHandCard_tran.GetChild(i).transform);
                ShowOutHandCard_tran.GetChild(i).gameObject.SetActive(false);
            }
        }
        // The played-card list is emptied to match the cleared board.
        PlayerOutCard_obj.Clear();
        // The prompt stays hidden until a selection handler or a later step uses it again.
        Game_tran.Find("Midle/SystemHint").gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides only the local speaker's bubble and portrait in the Chapter5 dialog, leaving the other
    /// speaker visible.
    /// </summary>
    public void YinCangDuiHua()
    {
        Main.Find("Chapter5/MsgPlan/MyMessage").gameObject.SetActive(false);
        Main.Find("Chapter5/MsgPlan/MyRole").gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the Chapter5 speaker bubble and portrait that YinCangDuiHua hides.
    /// </summary>
    public void XianShiDuiHua()
    {
        Main.Find("Chapter5/MsgPlan/MyMessage").gameObject.SetActive(true);
        Main.Find("Chapter5/MsgPlan/MyRole").gameObject.SetActive(true);
    }
    /// <summary>
    /// Same toggle as YinCangDuiHua, but on the Chapter7 dialog's objects.
    /// </summary>
    public void YinCang6DuiHua()
    {
        Main.Find("Chapter7/MsgPlan/MyMessage").gameObject.SetActive(false);
        Main.Find("Chapter7/MsgPlan/MyRole").gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the Chapter7 speaker bubble and portrait that YinCang6DuiHua hides.
    /// </summary>
    public void XianShi6DuiHua()
    {
        Main.Find("Chapter7/MsgPlan/MyMessage").gameObject.SetActive(true);
        Main.Find("Chapter7/MsgPlan/MyRole").gameObject.SetActive(true);
    }
}
