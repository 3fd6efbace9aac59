/*
 * Timed UI effects for the teaching panel, all run as Unity coroutines. The BigAndSmall family
 * pulses a Transform between scale 1.0 and 1.3, or blinks its GameObject on and off, in 0.4-second
 * steps. Some of these variants then bind the Chapter4 mask and the game background so that a
 * click on either calls PlanClick4 with the Chapter4 message widgets. HiddenUserImage hides an
 * object after a delay. The two QiangDuan coroutines script a steal turn in Chapter5: they show
 * the played card and a message, play a sound, rebuild the player's hand as four new cards placed
 * by hand, then open the system hint, whose Yes button calls OnClick_2 and carries a pointing
 * hand. Every path they look up must exist under Main.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// 放大缩小动画 
    /// </summary>
    private IEnumerator BigAndSmall(Transform obj)
    {
        // Three pulses, each 0.4 s at 1.3 and then 0.4 s back at 1.0, so the object is back at
        // normal size 2.4 s after the start; the Chapter4 click handlers are bound only after
        // that.
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // These widgets are looked up once and captured by both lambdas below, so each click
        // reuses these references; a missing path makes the chained call throw and ends the
        // coroutine.
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;

        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        //遮罩层
        Transform MaskButton = Chapter4.transform.Find("MsgPlan/Mask");
        // Binding is skipped when the mask has no Button component.
        if (MaskButton.GetComponent<Button>() != null)
        {
            // Clearing first keeps a repeated run from stacking a second PlanClick4 call onto one
            // click; RemoveAllListeners drops only listeners added from script.
            MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
            MaskButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });
        }
        // The background gets the same handler, so a click on either the mask or the background
        // triggers the same PlanClick4 call; Transition.None keeps the background from tinting
        // when pressed.
        GameObject bgBtn = Main.Find("Game/Background").gameObject;
        bgBtn.GetComponent<Button>().transition = Selectable.Transition.None;
        if (bgBtn.GetComponent<Button>() != null)
        {
            bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
            bgBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });
        }

    }

    /// <summary>
    /// 放大缩小动画
    /// </summary>
    private IEnumerator BigAndSmall2(Transform obj)
    {

        // Same 2.4 s pulse as BigAndSmall, but this one also raises StepVal and binds both buttons
        // without checking that they carry a Button component.
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // StepVal goes up by one only after the pulse has finished, so code that reads it sees the
        // new step once the animation is done.
        StepVal += 1;

        GameObject Chapter4 = Main.Find("Chapter4").gameObject;

        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        //遮罩层
        Transform MaskButton = Chapter4.transform.Find("MsgPlan/Mask");
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        MaskButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject bgBtn = Main.Find("Game/Background").gameObject;
        bgBtn.GetComponent<Button>().transition = Selectable.Transition.None;

        bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        bgBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });

    }

    /// <summary>
    /// 放大缩小动画3
    /// </summary>
    private IEnumerator BigAndSmall3(Transform obj)
    {

        // Each step checks obj again because Unity's overloaded == treats a destroyed object as
        // null; if obj is destroyed during the 2.4 s of waits, the remaining steps are skipped
        // instead of throwing.
        yield return new WaitForSeconds(0.4f);
        if (obj != null)
        {
            obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
        yield return new WaitForSeconds(0.4f);
        if (obj != null)
        {
            obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        yield return new WaitForSeconds(0.4f);
        if (obj != null)
        {
            obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
        yield return new WaitForSeconds(0.4f);
        if (obj != null)
        {
            obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        yield return new WaitForSeconds(0.4f);
        if (obj != null)
        {
            obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
        yield return new WaitForSeconds(0.4f);
        if (obj != null)
        {
            obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        if (obj != null)
        {
            obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }

    /// <summary>
    /// 隐藏用户头像
    /// </summary>
    IEnumerator HiddenUserImage(GameObject tempObj)
    {
        // Waits 1.7 s, then hides tempObj only if it still exists; a destroyed object is skipped
        // by the same null check.
        yield return new WaitForSeconds(1.7f);
        if (tempObj != null)
        {
            tempObj.SetActive(false);
        }
    }

    /// <summary>
    /// 放大缩小动画
    /// </summary>
    private IEnumerator BigAndSmall4(Transform obj)
    {

        // The first pulse starts 2.6 + 0.4 = 3.0 s after the call, and the last reset to 1.0
        // happens at 5.0 s.
        yield return new WaitForSeconds(2.6f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        yield return new WaitForSeconds(0.4f);
        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        obj.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // Only an object named Player6 binds the Chapter4 mask and background to PlanClick4; any
        // other object just pulses.
        if (obj.name == "Player6")
        {
            GameObject Chapter4 = Main.Find("Chapter4").gameObject;

            Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
            //遮罩层
            Transform MaskButton = Chapter4.transform.Find("MsgPlan/Mask");
            MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
            MaskButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });
            GameObject bgBtn = Main.Find("Game/Background").gameObject;
            bgBtn.GetComponent<Button>().transition = Selectable.Transition.None;
            bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
            bgBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });
        }
    }

    /// <summary>
    /// Blinks instead of scaling: shown at 0.4 s, hidden at 0.8 s, and so on for three cycles over
    /// 2.4 s.
    /// </summary>
    private IEnumerator BigAndSmall5(Transform obj)
    {
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        // The hide on the line above and the show here run in the same frame, so the object ends
        // visible.
        obj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs in the opposite phase to BigAndSmall5: hidden at 0.4 s and shown at 0.8 s, three times,
    /// ending visible at 2.4 s.
    /// </summary>
    private IEnumerator BigAndSmall5_2(Transform obj)
    {
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        obj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Slower rhythm: each cycle keeps the current state for 1.4 s, shows the object for 0.4 s,
    /// then hides it, so three flashes take 3 × 1.8 = 5.4 s before it is left visible.
    /// </summary>
    private IEnumerator BigAndSmall5_1(Transform obj)
    {
        yield return new WaitForSeconds(1.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        obj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Four on-off cycles of 0.8 s each, 3.2 s in all, and the object is then left visible.
    /// </summary>
    private IEnumerator ShineCard(Transform obj)
    {
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.gameObject.SetActive(false);
        obj.gameObject.SetActive(true);
    }

    #region 进攻被抢断之后，选择是否使用假动作
    //大鸟对小白出牌抢断
    IEnumerator OutCard2S_QiangDuan1()
    {
        // Waits 1.5 s before the steal card appears; the message then stays up for 2.5 s, so the
        // hand is rebuilt 4.0 s after the start.
        yield return new WaitForSeconds(1.5f);

        ShowOutCard4(6, 0, 5, 2, 20);

        Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();

        // Only the other side's bubble and portrait are shown, and the player's own are hidden, so
        // the two sides never appear together.
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(true);
        Img2.gameObject.SetActive(true);

        text2.text = "大鸟使用“抢断”牌进行抢断。";
        Img2.sprite = UserNoLight[19];

        // The card sound plays only when a Root object exists in the scene; otherwise this step is
        // silent and the sequence goes on.
        GameObject Obj = GameObject.Find("Root");
        if (Obj != null)
        {
            Music Music = Obj.GetComponent<Music>();
            Music.PlayCardMusic(6);//我的出牌声音
        }

        yield return new WaitForSeconds(2.5f);

        // After 2.5 s all four widgets are hidden, which clears the message before the hand is
        // rebuilt.
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);

        // Both counters are set to 4, matching the four cards created below.
        Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
        Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";

        //自己的所有牌
        Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");
        //重新出牌
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            // Each old card is handed to DeleteCard through name-based StartCoroutine and
            // deactivated at once, so the layout loop below skips it even if it has not been
            // removed yet.
            StartCoroutine("DeleteCard", MySelfCard.GetChild(i).transform);
            MySelfCard.GetChild(i).gameObject.SetActive(false);
        }

        //重新出牌
        for (int j = 0; j < 4; j++)
        {
            // Four copies of the Cards/Card_7_0 prefab are parented without keeping their world
            // position; this variant scales them by myselfCardFixSize and uses sprite index 3 of
            // UserOutCardColor and UserOutCardColor_kuang.
            string path = string.Format("Cards/Card_{0}_{1}", 7, 0);
            GameObject card = Resources.Load<GameObject>(path);
            GameObject temCard = GameObject.Instantiate(card);
            temCard.transform.localScale = new Vector2(1, 1) * myselfCardFixSize;
            temCard.GetComponent<Image>().sprite = UserOutCardColor[3];
            temCard.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
            temCard.transform.SetParent(MySelfCard, false);
        }

        //显示卡牌，不能用飞的原因是因为，牌不会真正的显示
        int k = 0;
        // Only children whose Image is active and enabled are placed, so k counts the new cards 0
        // to 3. With s = Screen.width / 1334, x = container x + myselfCardDistance × s + 780 × s /
        // 7 × k. On a 1334-wide screen s = 1 and the cards sit about 111.4 units apart; on a
        // 2668-wide screen they sit about 222.9 apart. The first card is raised 20 units.
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            if (MySelfCard.GetChild(i).GetComponent<Image>().IsActive())
            {
                if (k == 0)
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3((MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f)) + 780 * (Screen.width / 1334f) / 7 * k, MySelfCard.transform.position.y + 20, MySelfCard.transform.position.z);
                }
                else
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3((MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f)) + 780 * (Screen.width / 1334f) / 7 * k, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                }

                k += 1;
            }

        }

        // The hint object is reused, so the Yes listeners are cleared before OnClick_2 is added;
        // this keeps handlers from an earlier sequence from firing as well.
        Transform SystemHint = Main.Find("Game/Midle/SystemHint");
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Message").GetComponent<Text>().text = "是否使用“假动作”牌替换打出的“进攻”牌？";
        SystemHint.Find("Yes").gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
        {
            OnClick_2(7, 2, 3, 5, 19);
        });

        //手
        Transform hand = SystemHint.Find("Yes/HandObj(Clone)");
        if (hand == null)
        {
            GameObject tempHandGroup2 = Resources.Load<GameObject>(string.Format("Image/Teacher/HandObj"));
            GameObject tempHand2 = GameObject.Instantiate(tempHandGroup2);
            tempHand2.transform.SetParent(SystemHint.transform.Find("Yes"), false);

            // HandUpAndDown is started by name with the new hand, and the hand is then shrunk to
            // half size.
            StartCoroutine("HandUpAndDown", tempHand2);
            tempHand2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else
        {
            hand.gameObject.SetActive(true);
            StartCoroutine("HandUpAndDown", hand.gameObject);
        }
    }

    //大鸟对小白出牌抢断
    IEnumerator OutCard2S_QiangDuan()
    {
        // Same sequence and timing as OutCard2S_QiangDuan1; it differs only in card sprites and
        // scale, the hint text and the second OnClick_2 argument.
        yield return new WaitForSeconds(1.5f);

        ShowOutCard4(6, 0, 5, 2, 20);

        Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();

        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(true);
        Img2.gameObject.SetActive(true);

        text2.text = "大鸟使用“抢断”牌进行抢断。";
        Img2.sprite = UserNoLight[19];

        GameObject Obj = GameObject.Find("Root");
        if (Obj != null)
        {
            Music Music = Obj.GetComponent<Music>();
            Music.PlayCardMusic(6);//我的出牌声音
        }

        yield return new WaitForSeconds(2.5f);

        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);

        Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
        Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";

        //自己的所有牌
        Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");
        //重新出牌
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            StartCoroutine("DeleteCard", MySelfCard.GetChild(i).transform);
            MySelfCard.GetChild(i).gameObject.SetActive(false);
        }

        //重新出牌
        for (int j = 0; j < 4; j++)
        {
            string path = string.Format("Cards/Card_{0}_{1}", 7, 0);
            GameObject card = Resources.Load<GameObject>(path);
            GameObject temCard = GameObject.Instantiate(card);
            // Unlike the first variant, these cards keep the prefab's scale and use sprite index
            // 0.
            temCard.GetComponent<Image>().sprite = UserOutCardColor[0];
            temCard.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[0];
            temCard.transform.SetParent(MySelfCard, false);
        }

        //显示卡牌，不能用飞的原因是因为，牌不会真正的显示
        int k = 0;
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            if (MySelfCard.GetChild(i).GetComponent<Image>().IsActive())
            {
                if (k == 0)
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3((MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f)) + 780 * (Screen.width / 1334f) / 7 * k, MySelfCard.transform.position.y + 20, MySelfCard.transform.position.z);
                }
                else
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3((MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f)) + 780 * (Screen.width / 1334f) / 7 * k, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                }

                k += 1;
            }
        }

        Transform SystemHint = Main.Find("Game/Midle/SystemHint");
        SystemHint.gameObject.SetActive(true);
        // The prompt here names the pass card instead of the attack card, and Yes passes 1 instead
        // of 2 as the second OnClick_2 argument.
        SystemHint.Find("Message").GetComponent<Text>().text = "是否使用“假动作”牌替换打出的“传球”牌？";
        SystemHint.Find("Yes").gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
        {
            OnClick_2(7, 1, 3, 5, 19);
        });

        //手
        Transform hand = SystemHint.Find("Yes/HandObj(Clone)");
        if (hand == null)
        {
            GameObject tempHandGroup2 = Resources.Load<GameObject>(string.Format("Image/Teacher/HandObj"));
            GameObject tempHand2 = GameObject.Instantiate(tempHandGroup2);
            tempHand2.transform.SetParent(SystemHint.transform.Find("Yes"), false);

            StartCoroutine("HandUpAndDown", tempHand2);
            tempHand2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else
        {
            hand.gameObject.SetActive(true);
            StartCoroutine("HandUpAndDown", hand.gameObject);
        }
    }
    #endregion
}
