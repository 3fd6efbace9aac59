/*
 * Runs part of a scripted tutorial. Two entry methods open the main canvas, clear the click
 * listeners from most of its buttons, attach a bobbing hand to the masonry room button, and start
 * coroutines that later lock more of the UI. A family of BigAndSmall coroutines pulses a target
 * Transform by switching its scale every 0.4 seconds, often after a fixed delay, while showing and
 * hiding highlight frames under Main's "Game" node. The chapter 4 and chapter 7 coroutines rebind
 * both the Mask button and the Game/Background button to PlanClick4 or PlanClick7, so a click on
 * either one advances the dialogue. Polling coroutines wait by name for panels that are spawned
 * elsewhere and then change their buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase {
    /// <summary>
    /// 自动教学步骤7前半部分
    /// </summary>
    public void GoToGoTo7_3() {
        // The early return turns the method into a no-op while a main canvas clone already exists.
        // The setup below therefore runs only on a panel it has just opened, and a second call
        // does not add a second overlay or hand.
        if (GameObject.Find("MainCanvas(Clone)") != null) {
            return;
        }

        PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
        // The lookup relies on OpenPanel creating the panel synchronously, under the "(Clone)"
        // suffix that Unity gives to instantiated objects.
        GameObject _MainCanvas = GameObject.Find("MainCanvas(Clone)");
        Transform CanvasTrans = _MainCanvas.transform;

        // RemoveAllListeners leaves each button visible and clickable but inert. b_MasonryRoom is
        // not in this list, so it is the only one of these buttons whose handlers survive, and it
        // is the button the hand points at.
        CanvasTrans.Find("o_Masonry/b_Masonry").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("o_Gold/b_Gold").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Email").GetComponent<Button>().onClick.RemoveAllListeners();

        CanvasTrans.Find("b_Activity").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_SportsRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Friends").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_VIPLevel").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_UserMessage").GetComponent<Button>().onClick.RemoveAllListeners();

        CanvasTrans.Find("b_Role").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Teaching").GetComponent<Button>().onClick.RemoveAllListeners();

        CanvasTrans.Find("b_RankingList").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Settings").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Package").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Task").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Malls").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_MasonryRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_ClassicRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        // The kk overlay is parented to b_MasonryRoom with worldPositionStays false, so it takes
        // the button's local layout. The hand is parented to the overlay, so it moves with it and
        // is destroyed with it.
        GameObject Masons = Resources.Load<GameObject>("Image/Teacher/kk");
        GameObject MasonsOB = Instantiate(Masons);
        MasonsOB.transform.SetParent(CanvasTrans.Find("b_MasonryRoom"), false);


        
        GameObject Hand = Resources.Load<GameObject>("Image/Teacher/HandObj");
        GameObject HandOB = Instantiate(Hand);
        HandOB.transform.SetParent(MasonsOB.transform, false);
        // The string form of StartCoroutine passes the hand as the coroutine's single argument and
        // lets the coroutine be stopped later by the same name.
        StartCoroutine("HandUpAndDown6_1", HandOB);


        // CloseMainPage runs alongside the hand animation and waits 2.5 s before it calls
        // Close_other.
        StartCoroutine("CloseMainPage");
    }

    /// <summary>
    /// 自动教学步骤7后半部分
    /// </summary>
    public void GoToGoTo7_4() {
        // This is the same guard as in GoToGoTo7_3: nothing happens while a main canvas clone
        // exists.
        if (GameObject.Find("MainCanvas(Clone)") != null) {
            return;
        }

        PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
        GameObject _MainCanvas = GameObject.Find("MainCanvas(Clone)");
        Transform CanvasTrans = _MainCanvas.transform;

        CanvasTrans.Find("o_Masonry/b_Masonry").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("o_Gold/b_Gold").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Email").GetComponent<Button>().onClick.RemoveAllListeners();

        CanvasTrans.Find("b_Activity").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Friends").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_VIPLevel").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_UserMessage").GetComponent<Button>().onClick.RemoveAllListeners();

        CanvasTrans.Find("b_Role").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Teaching").GetComponent<Button>().onClick.RemoveAllListeners();

        CanvasTrans.Find("b_RankingList").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Settings").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Package").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Task").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_Malls").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_SportsRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        CanvasTrans.Find("b_ClassicRoom").GetComponent<Button>().onClick.RemoveAllListeners();

        // Unlike the first half of step 7, this half also clears ShowMasonryBtn/Many. The hand is
        // placed directly on b_MasonryRoom, with no kk overlay between them.
        CanvasTrans.Find("ShowMasonryBtn/Many").GetComponent<Button>().onClick.RemoveAllListeners();
        Button MasonsOB = CanvasTrans.Find("b_MasonryRoom").GetComponent<Button>();
        GameObject Hand = Resources.Load<GameObject>("Image/Teacher/HandObj");
        GameObject HandOB = Instantiate(Hand);
        HandOB.transform.SetParent(CanvasTrans.Find("b_MasonryRoom"), false);
        StartCoroutine("HandUpAndDown6_1", HandOB);
        // ButtonNotCanUse7 starts polling for a MatchingRoom clone so that its buttons can be
        // cleared once it appears.
        StartCoroutine("ButtonNotCanUse7");
    }

    /// <summary>
    /// 关闭主界面所有按钮
    /// </summary>
    /// <returns></returns>
    IEnumerator CloseMainPage() {
        yield return new WaitForSeconds(2.5f);
        // This looks up an object named "Canvas", not the "MainCanvas(Clone)" used above.
        // Close_other runs only when that object carries a MainCanvas component.
        MainCanvas onj = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (onj != null) {
            onj.Close_other();
        }
    }

    /// <summary>
    /// 大小放大步骤7
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator BigAndSmall7(Transform obj) {
        // The method pulses three times. Each cycle waits 0.4 s and sets the scale to 1.3×, then
        // waits 0.4 s and sets it back to 1×, about 2.4 s in total. obj is checked again after
        // every wait because Unity's null comparison is true for an object destroyed while the
        // coroutine sleeps.
        if (obj != null) {
            for (int i = 0; i < 3; i++) {
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
            }

            // This reset leaves the Transform at its normal size even after the loop has ended.
            if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// 大小放大步骤8
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator BigAndSmall8(Transform obj) {
        // The left frame appears before the first wait. It is hidden only at the end and only if
        // obj still exists, so a null or destroyed obj leaves the frame on.
        Main.Find("Game/KuangLeft").gameObject.SetActive(true);

        if (obj != null) {
            for (int i = 0; i < 3; i++) {
                yield return new WaitForSeconds(0.4f);
                // A scale of zero hides the object without deactivating it, so three cycles make
                // it blink for about 2.4 s.
                if (obj != null) obj.localScale = new Vector3(0f, 0f, 0f);
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
            }

            if (obj != null) Main.Find("Game/KuangLeft").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 大小变化步骤9
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator BigAndSmall9(Transform obj) {
        // Step 9 waits 2.6 s before it shows the right frame. It then blinks obj three times (2.4
        // s) and hides the frame while obj still exists.
        yield return new WaitForSeconds(2.6f);
        Main.Find("Game/KuangRight").gameObject.SetActive(true);
        if (obj != null) {
            for (int i = 0; i < 3; i++) {
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(0f, 0f, 0f);
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
            }

            if (obj != null) Main.Find("Game/KuangRight").gameObject.SetActive(false);
        }

        // After the blink, the coroutine gathers the chapter 4 dialogue pieces once. Both click
        // handlers then capture these same references.
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();

        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        Transform MaskButton = Chapter4.transform.Find("MsgPlan/Mask");
        // Listeners are cleared before one is added, so repeated runs do not stack several
        // PlanClick4 calls on a single click.
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        MaskButton.GetComponent<Button>().onClick.AddListener(() => {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject bgBtn = Main.Find("Game/Background").gameObject;
        // With transition set to None, the full-screen background shows no tint when pressed even
        // though it acts as a button.
        bgBtn.GetComponent<Button>().transition = Selectable.Transition.None;
        bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        bgBtn.GetComponent<Button>().onClick.AddListener(() => {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
    }

    /// <summary>
    /// 大小变化步骤10
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator BigAndSmall10(Transform obj) {
        // Step 10 has no initial delay and only two blink cycles (1.6 s). It leaves KuangDown
        // active; BigAndSmall13 hides it after its own pulses.
        Main.Find("Game/KuangDown").gameObject.SetActive(true);

        if (obj != null) {
            for (int i = 0; i < 2; i++) {
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(0f, 0f, 0f);
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// 大小变化步骤11
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator BigAndSmall11(Transform obj) {
        // The right-hand blink starts 5 s after the coroutine does. KuangMiddle stays on until
        // BigAndSmall14 hides it.
        yield return new WaitForSeconds(5f);
        Main.Find("Game/KuangMiddle").gameObject.SetActive(true);

        if (obj != null) {
            for (int i = 0; i < 3; i++) {
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(0f, 0f, 0f);
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// 大小变化步骤12
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator BigAndSmall12(Transform obj) {
        // After a 10 s delay the up frame appears; BigAndSmall15 is the code that deactivates
        // KuangUp.
        yield return new WaitForSeconds(10f);
        Main.Find("Game/KuangUp").gameObject.SetActive(true);

        if (obj != null) {
            for (int i = 0; i < 3; i++) {
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(0f, 0f, 0f);
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }


    /// <summary>
    /// 大小变化步骤13
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator BigAndSmall13(Transform obj) {
        // Timing example: 2.5 s delay plus three 0.8 s cycles, so KuangDown is hidden about 4.9 s
        // after the start.
        yield return new WaitForSeconds(2.5f);
        if (obj != null) {
            for (int i = 0; i < 3; i++) {
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
            }

            obj.localScale = new Vector3(1f, 1f, 1f);
            Main.Find("Game/KuangDown").gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// 大小变化步骤14
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator BigAndSmall14(Transform obj) {
        // This coroutine waits 7.5 s, pulses for 2.4 s and hides KuangMiddle about 9.9 s after it
        // starts.
        yield return new WaitForSeconds(7.5f);
        if (obj != null) {
            for (int i = 0; i < 3; i++) {
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
            }

            obj.localScale = new Vector3(1f, 1f, 1f);
            Main.Find("Game/KuangMiddle").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 大小变化步骤15
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator BigAndSmall15(Transform obj) {
        // The 12.5 s delay plus 2.4 s of pulses turns KuangUp off about 14.9 s after the start.
        yield return new WaitForSeconds(12.5f);
        if (obj != null) {
            for (int i = 0; i < 3; i++) {
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                yield return new WaitForSeconds(0.4f);
                if (obj != null) obj.localScale = new Vector3(1f, 1f, 1f);
            }

            obj.localScale = new Vector3(1f, 1f, 1f);
            Main.Find("Game/KuangUp").gameObject.SetActive(false);
        }
    }

    IEnumerator ButtonNotCanUse7() {
        while (true) {
            // The room is looked up before the 0.5 s wait, so each check uses a lookup made half a
            // second earlier. The loop repeats until a MatchingRoom clone is found.
            GameObject Room = GameObject.Find("MatchingRoom(Clone)");
            yield return new WaitForSeconds(0.5f);
            if (Room == null) continue;
            // Only InvitationFriend and Back lose their handlers. The loop then exits, so the
            // clearing happens once per run.
            Room.transform.Find("InvitationFriend").GetComponent<Button>().onClick.RemoveAllListeners();
            Room.transform.Find("Back").GetComponent<Button>().onClick.RemoveAllListeners();
            StopCoroutine("ButtonNotCanUse");
            break;
        }

        yield return 0;
    }

    /// <summary>
    /// 展示Chapter7中的玩家图片和VS
    /// </summary>
    /// <param name="Chapter7"></param>
    /// <returns></returns>
    IEnumerator ShowImgAndVs(GameObject Chapter7) {
        // The four dialogue elements are looked up under the passed-in Chapter7 and hidden while
        // the matchmaking animation plays.
        Transform Message1 = Chapter7.transform.Find("MsgPlan/MyMessage");
        Text text1 = Chapter7.transform.Find("MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Chapter7.transform.Find("MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Chapter7.transform.Find("MsgPlan/OtherMessage");
        Text text2 = Chapter7.transform.Find("MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Chapter7.transform.Find("MsgPlan/OtherRole").GetComponent<Image>();
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);

        // Timeline: Text appears; after 1.5 s StartGame appears with users 1 to 3; after another
        // 1.5 s users 4 to 6 appear; after another 1.5 s VS pops in at 1.5× for 0.3 s and then
        // holds for 1.5 s. That is about 6.3 s in total.
        Chapter7.transform.Find("MsgPlan/Img/Text").gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        Chapter7.transform.Find("MsgPlan/Img/StartGame").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User1/UseImg").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User2/UseImg").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User3/UseImg").gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User4/UseImg").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User5/UseImg").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User6/UseImg").gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/VS").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/VS").transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        yield return new WaitForSeconds(0.3f);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/VS").transform.localScale = new Vector3(1f, 1f, 1f);
        yield return new WaitForSeconds(1.5f);

        // StepVal is advanced before PlanClick7 is called with the same dialogue references, and
        // PlanClick7 runs before the animation objects are hidden.
        StepVal++;

        PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
        // Every object that was shown is deactivated again, so the next run of this coroutine
        // starts from the same hidden state.
        Chapter7.transform.Find("MsgPlan/Img/StartGame").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/Text").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User1/UseImg").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User2/UseImg").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User3/UseImg").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User4/UseImg").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User5/UseImg").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/User6/UseImg").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/StartGame/VS").gameObject.SetActive(false);
    }


    /// <summary>
    /// 动态展示图片
    /// </summary>
    /// <param name="Chapter7"></param>
    /// <returns></returns>
    IEnumerator Show4Img(GameObject Chapter7) {
        yield return new WaitForSeconds(0.4f);
        Chapter7.transform.Find("MsgPlan/Img/Image2").gameObject.SetActive(true);
        // The four images get fixed UserNoLight sprites at indices 18, 1, 13 and 30, so the array
        // needs at least 31 entries. They stay visible for 1.2 s.
        Chapter7.transform.Find("MsgPlan/Img/Image2").GetComponent<Image>().sprite = UserNoLight[18];
        Chapter7.transform.Find("MsgPlan/Img/Image3").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/Image3").GetComponent<Image>().sprite = UserNoLight[1];
        Chapter7.transform.Find("MsgPlan/Img/Image4").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/Image4").GetComponent<Image>().sprite = UserNoLight[13];
        Chapter7.transform.Find("MsgPlan/Img/Image5").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/Image5").GetComponent<Image>().sprite = UserNoLight[30];
        yield return new WaitForSeconds(1.2f);
        Chapter7.transform.Find("MsgPlan/Img/Image2").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/Image3").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/Image4").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/Image5").gameObject.SetActive(false);
        Chapter7.transform.Find("MsgPlan/Img/vs").gameObject.SetActive(true);
        Chapter7.transform.Find("MsgPlan/Img/vs").GetComponent<Image>().sprite = UserNoLight[18];
        Chapter7.transform.Find("MsgPlan/Img/vs").localScale = new Vector3(1.5f, 1.5f, 1.5f);
        // i takes the values 0, 0.4, 0.8, 1.2, 1.6 and 2.0, and 2.4 fails the < 2.3 test. That
        // gives six steps 0.2 s apart, growing vs from 1.5× to a final 3.5×. Float rounding cannot
        // change the count because 2.4 is far from 2.3.
        for (float i = 0; i < 2.3f; i += 0.4f) {
            yield return new WaitForSeconds(0.2f);
            Chapter7.transform.Find("MsgPlan/Img/vs").localScale = new Vector3(1.5f + i, 1.5f + i, 1.5f + i);
        }

        // The fields are appended in sequence: the command string, the user ID, then the ints 1
        // and 3. Their order is therefore part of the message format.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetTeachingGoods");
        protocol.AddInt(Root.data.MyUser.ID);
        protocol.AddInt(1);
        protocol.AddInt(3);
        NetMgr.srvConn.Send(protocol);
        
        // The dialogue references come from Main.Find("Chapter7/..."), while the Mask comes from
        // the Chapter7 parameter. They match only when the parameter is Main's Chapter7 child.
        Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();

        Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
        Transform MaskButton = Chapter7.transform.Find("MsgPlan/Mask");
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        // As in step 9, the Mask and the background are both bound to PlanClick7, after clearing,
        // so either click advances the dialogue exactly once.
        MaskButton.GetComponent<Button>().onClick.AddListener(() => {
            PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject bgBtn = Main.Find("Game/Background").gameObject;
        bgBtn.GetComponent<Button>().transition = Selectable.Transition.None;
        bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        bgBtn.GetComponent<Button>().onClick.AddListener(() => {
            PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
        });
    }

    /// <summary>
    /// 等待TaskFromCanvas(Clone)出现，并给关闭按钮绑定UserMessageFromCanvasOnClick事件
    /// </summary>
    /// <returns></returns>
    IEnumerator TaskFromCanvasClose() {
        while (true) {
            // The coroutine polls every 0.1 s and keeps looping for as long as no TaskFromCanvas
            // clone exists.
            yield return new WaitForSeconds(0.1f);
            GameObject TaskFromCanvas = GameObject.Find("TaskFromCanvas(Clone)");
            if (TaskFromCanvas != null) {
                // AddListener appends UserMessageFromCanvasOnClick and keeps the Close button's
                // existing handlers, so both run on a click.
                TaskFromCanvas.transform.Find("Close").GetComponent<Button>().onClick
                    .AddListener(UserMessageFromCanvasOnClick);
                break;
            }
        }

        StopCoroutine("TaskFromCanvasClose");
        yield return 0;
    }
}
