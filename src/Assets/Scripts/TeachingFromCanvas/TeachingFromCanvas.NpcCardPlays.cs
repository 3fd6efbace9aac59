/*
 * These coroutines script the NPC turns of the tutorial. Each one waits, shows the NPC's played
 * card through ShowOutCard4, and hides the chat bubbles and portraits under a chapter's MsgPlan
 * node. It then either opens the SystemHint yes/no prompt or advances StepVal. The prompting
 * versions first re-lay the active cards under MySelfCard, then wire the Yes button to OnClick_2
 * with fixed arguments and show a bobbing hand pointer on it. All of them read and write shared
 * class state (Main, StepVal, the sprite arrays, myselfCardDistance), and they only run when
 * started as coroutines through StartCoroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.EventSystems;

/// <summary>
/// 教学关卡
/// </summary>
public partial class TeachingFromCanvas : PanelBase
{
    #region 私有方法
    /// <summary>
    /// 大鸟陪打
    /// </summary>
    private System.Collections.IEnumerator OutCard2s()
    {
        // WaitForSeconds counts scaled time, so a Time.timeScale of 0 would hold the NPC turn here
        // indefinitely.
        yield return new WaitForSeconds(1.5f);
        // The five ShowOutCard4 arguments are fixed per scripted turn; each coroutine in this
        // class passes its own set.
        ShowOutCard4(5, 0, 5, 2, 20);
        // Transform.Find returns null for a path that does not exist, so a renamed node under
        // Chapter5 makes the GetComponent calls below throw NullReferenceException.
        Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text Text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text Text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        // The bubbles and portraits are hidden before their text and sprite are assigned.
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);
        Text2.text = "大鸟使用“跳跃”进行封盖。";
        Img2.sprite = UserNoLight[19];
        // The banner text is set and activated before BigAndSmall5 starts on its parent, so the
        // animation runs with the new text already visible.
        Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "大鸟对小皇帝使用“跳跃”牌进行封盖";
        Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
        // The string form of StartCoroutine only finds IEnumerator methods on this component by
        // name and passes at most one argument; renaming BigAndSmall5 compiles fine but fails at
        // run time.
        StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        GameObject Obj = GameObject.Find("Root");
        Music music = GameObject.Find("Root").GetComponent<Music>();
        // EffectMusic must hold at least 15 clips for index 14. Assigning the clip and calling
        // Play restarts the source on child "3" even if it was already playing.
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = music.EffectMusic[14];
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
        music.PlayCardMusic(16);
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);
        // Both counter labels are overwritten with the literal "4"; they are not computed from the
        // number of cards.
        Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
        Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
        Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");
        // This loop runs before the new cards are added, so childCount here covers only the old
        // hand. Each old card is deactivated right after DeleteCard starts, which makes
        // Image.IsActive false for it, so the layout loop below skips it.
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            StartCoroutine("DeleteCard", MySelfCard.GetChild(i).transform);
            MySelfCard.GetChild(i).gameObject.SetActive(false);
        }
        // Four copies of the same card prefab are built. Resources.Load returns null if
        // "Cards/Card_7_0" is missing, and Instantiate would then throw.
        for (int i = 0; i < 4; i++)
        {
            string path = string.Format("Cards/Card_{0}_{1}", 7, 0);
            GameObject prefab = Resources.Load<GameObject>(path);
            GameObject cardItem = Instantiate<GameObject>(prefab);
            // The scale is a Vector2, so z is set to 0.
            cardItem.transform.localScale = Vector2.one * myselfCardFixSize;
            cardItem.GetComponent<Image>().sprite = UserOutCardColor[3];
            cardItem.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
            // SetParent with worldPositionStays false keeps the prefab's local values under
            // MySelfCard instead of preserving its world pose.
            cardItem.transform.SetParent(MySelfCard, false);
        }
        // j counts only active cards, so hidden children leave no gaps in the row.
        int j = 0;
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            // Image.IsActive is false when the component is disabled or its GameObject is inactive
            // in the hierarchy, so cards hidden in either way are skipped.
            if (MySelfCard.GetChild(i).GetComponent<Image>().IsActive())
            {
                if (j == 0)
                {
                    // x = parent x + myselfCardDistance·s + (780·s/7)·j, with s =
                    // Screen.width/1334. At a width of 1334, s = 1 and the step is about 111.43,
                    // so the third card (j = 2) sits myselfCardDistance + 222.86 to the right. At
                    // a width of 667 both terms halve. The first card is raised a flat 20 units in
                    // y, which does not scale with the screen.
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width * 1.0f / 1334) + 780f * (Screen.width * 1.0f / 1334) / 7f * j, MySelfCard.transform.position.y + 20, MySelfCard.transform.position.z);
                }
                else
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width * 1.0f / 1334) + 780f * (Screen.width * 1.0f / 1334) / 7f * j, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                }
                j++;
            }
        }
        Transform SystemHint = Main.Find("Game/Midle/SystemHint");
        SystemHint.gameObject.SetActive(true);
        // The prompt offers the player a card to play in response.
        SystemHint.Find("Message").GetComponent<Text>().text = "是否使用“假动作”牌替换打出的“投篮”牌？";
        SystemHint.Find("Yes").gameObject.SetActive(true);
        // RemoveAllListeners drops the runtime listeners left by earlier prompts, so one tap calls
        // OnClick_2 once. Listeners wired in the inspector are not affected.
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(
        () =>
        {
            OnClick_2(7, 0, 2, 5, 19);
        });
        // Instantiate names the copy "HandObj(Clone)", so this lookup finds a pointer created on
        // an earlier turn and reuses it instead of stacking a second one.
        Transform hand = SystemHint.Find("Yes/HandObj(Clone)");
        if (hand == null)
        {
            GameObject prefab = Resources.Load<GameObject>("Image/Teacher/HandObj");
            GameObject obj = Instantiate<GameObject>(prefab);
            obj.transform.SetParent(SystemHint.transform.Find("Yes"), false);
            StartCoroutine("HandUpAndDown", obj);
            // The scale is set after HandUpAndDown has started; the coroutine's code before its
            // first yield has already run with the prefab's original scale.
            obj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else
        {
            hand.gameObject.SetActive(true);
            StartCoroutine("HandUpAndDown", hand.gameObject);
        }

    }
    /// <summary>
    /// 威少打法
    /// </summary>
    private System.Collections.IEnumerator OutCard2s_1()
    {
        // The mask and background listeners are cleared before the 1.5 s wait. The mask Button is
        // used without a null check and must exist, while the background's Button is optional and
        // is checked first.
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform MaskButton = Chapter4.transform.Find("MsgPlan/Mask");
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        GameObject bgBtn = Main.Find("Game/Background").gameObject;
        if (bgBtn.GetComponent<Button>() != null)
        {
            bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        yield return new WaitForSeconds(1.5f);
        ShowOutCard4(1, 0, 6, 2, 7);
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text Text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text Text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        // Root must carry a Music component. GameObject.Find only sees active objects, so an
        // inactive Root also makes this line throw.
        Music music = GameObject.Find("Root").GetComponent<Music>();
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = music.EffectMusic[6];
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
        music.PlayCardMusic(0);
        Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "威少使用“传球”牌向大鸟传球";
        Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
        StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);
        // No cards are added or removed on this turn; the hand that is already active is only
        // re-laid out with the same formula as in OutCard2s.
        Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");
        int j = 0;
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            if (MySelfCard.GetChild(i).GetComponent<Image>().IsActive())
            {
                if (j == 0)
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width * 1.0f / 1334) + 780f * (Screen.width * 1.0f / 1334) / 7f * j, MySelfCard.transform.position.y + 20, MySelfCard.transform.position.z);
                }
                else
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width * 1.0f / 1334) + 780f * (Screen.width * 1.0f / 1334) / 7f * j, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                }
                j++;
            }
        }
        Transform SystemHint = Main.Find("Game/Midle/SystemHint");
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Message").GetComponent<Text>().text = "是否使用“抢断”牌进行抢断";
        SystemHint.Find("Yes").gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(
        () =>
        {
            // The Yes button on this turn calls OnClick_2 with a different set of arguments from
            // OutCard2s.
            OnClick_2(6, 0, 2, 4, 19);
        }
        );
        Transform hand = SystemHint.Find("Yes/HandObj(Clone)");
        if (hand == null)
        {
            GameObject prefab = Resources.Load<GameObject>("Image/Teacher/HandObj");
            GameObject obj = Instantiate<GameObject>(prefab);
            obj.transform.SetParent(SystemHint.transform.Find("Yes"), false);
            StartCoroutine("HandUpAndDown", obj);
            obj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else
        {
            hand.gameObject.SetActive(true);
            StartCoroutine("HandUpAndDown", hand.gameObject);
        }
        // Clearing again at the end also removes any listener attached to the mask or background
        // by other code while this coroutine was waiting.
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        if (bgBtn.GetComponent<Button>() != null)
        {
            bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        }
    }
    /// <summary>
    /// 李云打法
    /// </summary>
    private System.Collections.IEnumerator OutCard_LiYun()
    {
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform MaskButton = Chapter4.transform.Find("MsgPlan/Mask");
        // This turn has no player prompt. It shows the card, plays its sound and advances the step
        // counter.
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        GameObject bgBtn = Main.Find("Game/Background").gameObject;
        if (bgBtn.GetComponent<Button>() != null)
        {
            bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        yield return new WaitForSeconds(1.5f);
        // PlayCardMusic(18) runs here without the effect clip on source "3", unlike the other
        // turns.
        ShowOutCard4(0, 0, 5, 2, 20);
        Music music = GameObject.Find("Root").GetComponent<Music>();
        music.PlayCardMusic(18);
        // This second clearing comes after the wait, so listeners added during those 1.5 s do not
        // survive.
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        if (bgBtn.GetComponent<Button>() != null)
        {
            bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text Text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text Text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);

        // StepVal is incremented only after the wait has finished. If the coroutine is stopped or
        // its object is disabled during the wait, the step never advances.
        StepVal += 1;

    }
    /// <summary>
    /// This follows the same flow as OutCard_LiYun, with a different ShowOutCard4 argument set and
    /// EffectMusic[9] played on source "3" before PlayCardMusic(8).
    /// </summary>
    private System.Collections.IEnumerator OutCard_LiYun2()
    {
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform MaskButton = Chapter4.transform.Find("MsgPlan/Mask");
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        GameObject bgBtn = Main.Find("Game/Background").gameObject;
        if (bgBtn.GetComponent<Button>() != null)
        {
            bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        yield return new WaitForSeconds(1.5f);
        ShowOutCard4(2, 0, 5, 2, 20);
        Music music = GameObject.Find("Root").GetComponent<Music>();
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = music.EffectMusic[9];
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
        music.PlayCardMusic(8);
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text Text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text Text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        MaskButton.GetComponent<Button>().onClick.RemoveAllListeners();
        if (bgBtn.GetComponent<Button>() != null)
        {
            bgBtn.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        // As in OutCard_LiYun, the tutorial step advances only once the whole coroutine has run.
        StepVal += 1;
    }
    /// <summary>
    /// 司汤达的打法教程
    /// </summary>
    private System.Collections.IEnumerator OutCard_SiYuan1()
    {
        // No sound or banner is played on this turn; it goes straight from the card display to the
        // player prompt.
        yield return new WaitForSeconds(1.5f);
        ShowOutCard4(0, 0, 6, 2, 31);


        // This turn uses the Chapter5 bubble nodes, while OutCard_SiYuan3 uses the Chapter4 nodes.
        Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text Text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text Text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);
        Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");
        int j = 0;
        // This is the same layout pass as in the other prompting turns: the first active card is
        // lifted by 20 and the rest are spaced by 780·s/7.
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            if (MySelfCard.GetChild(i).GetComponent<Image>().IsActive())
            {
                if (j == 0)
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width * 1.0f / 1334) + 780f * (Screen.width * 1.0f / 1334) / 7f * j, MySelfCard.transform.position.y + 20, MySelfCard.transform.position.z);
                }
                else
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width * 1.0f / 1334) + 780f * (Screen.width * 1.0f / 1334) / 7f * j, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                }
                j++;
            }
        }
        Transform SystemHint = Main.Find("Game/Midle/SystemHint");
        SystemHint.gameObject.SetActive(true);
        // The same prompt text is used by OutCard_SiYuan3; only the OnClick_2 arguments differ
        // between the two.
        SystemHint.Find("Message").GetComponent<Text>().text = "是否使用“失误”牌？";
        SystemHint.Find("Yes").gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(
                () =>
                {
                    OnClick_2(8, 0, 3, 5, 19);
                }
            );
        // The pointer lookup relies on the "(Clone)" suffix that Instantiate adds, as in the other
        // turns.
        Transform hand = SystemHint.Find("Yes/HandObj(Clone)");
        if (hand == null)
        {
            GameObject prefab = Resources.Load<GameObject>("Image/Teacher/HandObj");
            GameObject obj = Instantiate<GameObject>(prefab);
            obj.transform.SetParent(SystemHint.transform.Find("Yes"), false);
            StartCoroutine("HandUpAndDown", obj);
            obj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else
        {
            hand.gameObject.SetActive(true);
            StartCoroutine("HandUpAndDown", hand.gameObject);
        }
    }
    /// <summary>
    /// This mirrors OutCard_SiYuan1 under the Chapter4 nodes. Its ShowOutCard4 call differs in the
    /// first argument, and its Yes button calls OnClick_2 with 2 instead of 0 as the second
    /// argument.
    /// </summary>
    private System.Collections.IEnumerator OutCard_SiYuan3()
    {
        yield return new WaitForSeconds(1.5f);
        ShowOutCard4(2, 0, 6, 2, 31);

        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text Text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text Text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);
        Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");
        int j = 0;
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            if (MySelfCard.GetChild(i).GetComponent<Image>().IsActive())
            {
                if (j == 0)
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width * 1.0f / 1334) + 780f * (Screen.width * 1.0f / 1334) / 7f * j, MySelfCard.transform.position.y + 20, MySelfCard.transform.position.z);
                }
                else
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width * 1.0f / 1334) + 780f * (Screen.width * 1.0f / 1334) / 7f * j, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                }
                j++;
            }
        }
        Transform SystemHint = Main.Find("Game/Midle/SystemHint");
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Message").GetComponent<Text>().text = "是否使用“失误”牌？";
        SystemHint.Find("Yes").gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(
                () =>
                {
                    // Only the second argument differs from the OnClick_2 call in OutCard_SiYuan1.
                    OnClick_2(8, 2, 3, 5, 19);
                }
            );
        // A pointer left on the Yes button by an earlier turn is reactivated and animated again
        // rather than duplicated.
        Transform hand = SystemHint.Find("Yes/HandObj(Clone)");
        if (hand == null)
        {
            GameObject prefab = Resources.Load<GameObject>("Image/Teacher/HandObj");
            GameObject obj = Instantiate<GameObject>(prefab);
            obj.transform.SetParent(SystemHint.transform.Find("Yes"), false);
            StartCoroutine("HandUpAndDown", obj);
            obj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else
        {
            hand.gameObject.SetActive(true);
            StartCoroutine("HandUpAndDown", hand.gameObject);
        }
    }

    /// <summary>
    /// This turn only times out the chat bubbles. It plays no card, prompts nothing and leaves
    /// StepVal unchanged.
    /// </summary>
    private System.Collections.IEnumerator OutCard_JunKun()
    {
        // The lookups run before the 2.5 s wait, so the coroutine acts on the objects that existed
        // when it started.
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text Text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text Text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();


        // The bubbles and portraits stay as they are for 2.5 s of scaled time before being hidden.
        yield return new WaitForSeconds(2.5f);
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);
    }
    #endregion
}
