/*
 * Drives the scripted tutorial panel. Each click handler advances the shared StepVal counter, then
 * hands the next dialogue step to PlanClick4 or PlanClick5 using the MsgPlan message, text and
 * role-image nodes found under Main. Pointing hands are instantiated from Resources onto buttons
 * and animated by coroutines that are started and stopped by string name. Stopping by name only
 * affects coroutines that were also started by name, so the two calls must stay paired. The
 * dialogue handlers rebind the Mask and Background buttons so that a tap anywhere advances the
 * dialogue, and GetRoleName maps numeric role IDs to display names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// Maps a role ID to a fixed display name. IDs 1 to 34 are matched by case labels in any order,
    /// and ID 35 is matched inside the default branch. Every other value, including 0 and
    /// negatives, returns string.Empty, so callers should treat an empty result as "no name" rather
    /// than expect an exception.
    /// </summary>
    public string GetRoleName(int RoleID)
    {
        string str = string.Empty;
        switch (RoleID)
        {
            case 1:
                str = "魔术师";
                break;


            case 2:
                str = "将军";
                break;

            case 3:
                str = "手套";
                break;


            case 4:
                str = "老妖";
                break;


            case 5:
                str = "风之子";
                break;

            case 6:
                str = "CP3";
                break;

            case 7:
                str = "威少";
                break;

            case 8:
                str = "独狼";
                break;

            case 9:
                str = "小飞侠";
                break;

            case 10:
                str = "T-Mac";
                break;

            case 11:
                str = "答案";
                break;


            case 12:
                str = "闪电侠";
                break;

            case 13:
                str = "妖刀";
                break;


            case 14:
                str = "关键先生";
                break;

            case 15:
                str = "萌神";
                break;

            case 16:
                str = "君子雷";
                break;

            case 17:
                str = "大胡子";
                break;

            case 18:
                str = "UFO";
                break;

            case 19:
                str = "小皇帝";
                break;

            case 20:
                str = "大鸟";
                break;

            case 21:
                str = "杜少";
                break;


            case 22:
                str = "慈世平";
                break;

            case 24:
                str = "天外飞猪";
                break;

            case 23:
                str = "石佛";
                break;

            case 25:
                str = "狼王";
                break;

            case 26:
                str = "邮差";
                break;

            case 27:
                str = "大虫";
                break;

            case 28:
                str = "给力苏";
                break;

            case 29:
                str = "大鲨鱼";
                break;

            case 30:
                str = "张大帅";
                break;

            case 31:
                str = "加嫂";
                break;

            case 32:
                str = "魔兽";
                break;

            case 33:
                str = "指环王";
                break;

            case 34:
                str = "大本钟";
                break;

            default:
                if (RoleID == 35)
                {
                    str = "恶魔";
                }
                else
                {
                    str = string.Empty;
                }
                break;
        }
        return str;
    }

    public void GoToGoTo1()
    {
        // Find only searches direct children of Main.parent. The instantiated canvas keeps Unity's
        // "(Clone)" suffix, and if it is absent child is null and the next line throws.
        Transform child = Main.parent.Find("MainCanvas(Clone)");
        child.gameObject.SetActive(true);
        Transform obj_1 = child;
        // Clearing the listeners on every other main-menu button leaves them clickable but inert,
        // so b_NewmanRoom is the only button that does anything during this tutorial step.
        obj_1.Find("o_Masonry").transform.Find("b_Masonry").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("o_Gold").transform.Find("b_Gold").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_Email").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_Activity").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_SportsRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_Friends").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_VIPLevel").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_UserMessage").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_Role").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_Teaching").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_RankingList").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_Settings").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_Package").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_Task").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_Malls").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_MasonryRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        obj_1.Find("b_ClassicRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        Button button = obj_1.Find("b_NewmanRoom").GetComponent<Button>();
        button.onClick.RemoveListener(delegate ()
        {
            OpenTeachingCanvas("MatchingRoom", 4);
        });
        // Clicking the highlighted room button opens the MatchingRoom tutorial canvas with the
        // value 4.
        button.onClick.AddListener(delegate ()
        {
            OpenTeachingCanvas("MatchingRoom", 4);
        });
        GameObject original_1 = Resources.Load<GameObject>("Image/Teacher/HandObj");
        // The hand prompt is parented with worldPositionStays false, so it takes its prefab-local
        // offset relative to the button rather than keeping a world position.
        GameObject gameObject_1 = UnityEngine.Object.Instantiate(original_1);
        gameObject_1.transform.SetParent(button.transform, false);
        // Both coroutines are started by name, so HandUpAndDown6_1 and ButtonNotCanUse7 must be
        // IEnumerator methods on this class. The hand object is passed as the single argument.
        StartCoroutine("HandUpAndDown6_1", gameObject_1);
        base.StartCoroutine("ButtonNotCanUse7");
    }
    private IEnumerator NewRoom()
    {
        // Polls every 0.1 seconds until the MatchingRoom canvas and its StartMatching child exist.
        // The loop has no timeout, so it keeps running for as long as that path is missing.
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            Transform StartBtn = Main.parent.Find("MatchingRoom(Clone)/StartMatching");
            if (StartBtn != null)
            {
                GameObject original_1 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject gameObject_1 = UnityEngine.Object.Instantiate(original_1);
                gameObject_1.transform.SetParent(StartBtn.transform, false);
                // After attaching a single hand to the start button, the loop breaks so that only
                // one hand is created.
                StartCoroutine("HandUpAndDown", gameObject_1);
                break;
            }
        }
    }
    /// <summary>
    /// Starts NewRoom by name, so it can later be halted with StopCoroutine("NewRoom").
    /// </summary>
    public void NewRoomBtn()
    {
        StartCoroutine("NewRoom");
    }

    private void OnClick_TouLan()
    {
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);
        // The five literal arguments pick what ShowOutCard4 displays. OnClick_1 uses the same call
        // with 2 as the first argument instead of 0.
        ShowOutCard4(0, 0, 2, 1, 19);
        Music music_0 = GameObject.Find("Root").GetComponent<Music>();
        music_0.PlayCardMusic(18);
        Transform myCards_1 = Main.Find("Game/Midle/MySelfCard");
        // Only the first card is taken: it is moved out of MySelfCard to Main and hidden before
        // DeleteCard runs. Because it is reparented first, the layout loop below no longer counts
        // it. The break is also needed because the child list changes during iteration.
        foreach (Transform item_0 in myCards_1)
        {
            item_0.SetParent(Main, false);
            item_0.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", item_0);
            break;
        }
        int j = 0;
        foreach (Transform card in myCards_1)
        {
            // Re-spaces the remaining cards from the container's x, scaling every offset by
            // Screen.width / 1334. For example, with a screen width of 2668 the scale is 2, so
            // card j = 2 sits at x + myselfCardDistance*2 + (780*2/7)*2, roughly x +
            // 2*myselfCardDistance + 445.7.
            card.transform.position = new Vector3(myCards_1.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + 780f * (Screen.width / 1334f) / 7f * j, myCards_1.transform.position.y, myCards_1.transform.position.z);
            j++;
        }
        // StepVal is incremented before PlanClick4, so the dialogue step is read at its new value.
        StepVal++;
        base.StopCoroutine("HandUpAndDown");
        GameObject Chapter4_1 = Main.Find("Chapter4").gameObject;
        Transform Message1_1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1_1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1_1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2_1 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2_1 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2_1 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick4(Chapter4_1, Message1_1, text1_1, Img1_1, Message2_1, text2_1, Img2_1);
    }

    private void OnClick_NoGiveBall()
    {
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);
        // The hand was parented under the No hint, and its path carries the "(Clone)" suffix from
        // Instantiate. The null check covers the case where the hand was never created.
        Transform Hand1_1 = Main.Find("Game/Midle/SystemHint/No/HandObj(Clone)");
        if (Hand1_1 != null)
        {
            Hand1_1.gameObject.SetActive(false);
        }
        base.StopCoroutine("HandUpAndDown");
        Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝发球";
        StepVal++;
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        Transform Mask = Chapter4.transform.Find("MsgPlan/Mask");
        // RemoveAllListeners before AddListener keeps exactly one advance handler per button.
        // Without it, repeated calls would stack handlers and one tap would skip several dialogue
        // steps.
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject Background = Main.Find("Game/Background").gameObject;
        // Setting the transition to None stops the full-screen background from showing a press
        // tint while it is used as a tap-to-continue area.
        Background.GetComponent<Button>().transition = Selectable.Transition.None;
        Background.GetComponent<Button>().onClick.RemoveAllListeners();
        Background.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
        // The first step is shown at once. Later steps come from taps on Mask or Background.
        PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
    }

    public void OnClick_1()
    {
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);
        // Plays the same card-out sequence as OnClick_TouLan but with 2 as the first argument. It
        // also plays a different sound pair: effect clip index 9 on the AudioSource under child
        // "3", then card music 8.
        ShowOutCard4(2, 0, 2, 1, 19);
        Transform myCards_1 = Main.Find("Game/Midle/MySelfCard");
        foreach (Transform item_0 in myCards_1)
        {
            item_0.SetParent(Main, false);
            item_0.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", item_0);
            break;
        }
        Music music_0 = GameObject.Find("Root").GetComponent<Music>();
        // Swapping the clip on a fixed AudioSource child before Play means any sound already
        // playing on that source is cut off.
        music_0.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = music_0.EffectMusic[9];
        music_0.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
        music_0.PlayCardMusic(8);
        int j = 0;
        foreach (Transform card in myCards_1)
        {
            card.transform.position = new Vector3(myCards_1.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + 780f * (Screen.width / 1334f) / 7f * j, myCards_1.transform.position.y, myCards_1.transform.position.z);
            j++;
        }
        StepVal++;
        base.StopCoroutine("HandUpAndDown");
        GameObject Chapter4_1 = Main.Find("Chapter4").gameObject;
        Transform Message1_1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1_1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1_1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2_1 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2_1 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2_1 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick4(Chapter4_1, Message1_1, text1_1, Img1_1, Message2_1, text2_1, Img2_1);
    }

    public void OnClick_QingChuan()
    {
        StepVal++;
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        // Unlike OnClick_NoGiveBall, the dialogue advances before the tap handlers are rewired.
        // The ordering only matters if PlanClick4 itself changes the Mask or Background bindings.
        PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        Transform Mask = Chapter4.transform.Find("MsgPlan/Mask");
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject Background = Main.Find("Game/Background").gameObject;
        Background.GetComponent<Button>().transition = Selectable.Transition.None;
        Background.GetComponent<Button>().onClick.RemoveAllListeners();
        Background.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
    }

    public void OnClick_GuanLan()
    {
        StepVal++;
        // Uses the same pattern as the Chapter4 handlers, but against the Chapter5 hierarchy and
        // PlanClick5. The paths therefore have to exist under Main.Find("Chapter5").
        GameObject Chapter5 = Main.Find("Chapter5").gameObject;
        Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
        Transform Mask = Chapter5.transform.Find("MsgPlan/Mask");
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject Background = Main.Find("Game/Background").gameObject;
        Background.GetComponent<Button>().transition = Selectable.Transition.None;
        Background.GetComponent<Button>().onClick.RemoveAllListeners();
        Background.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
        });
        // GameObject.Find returns only one active object with this name. If several hand clones
        // exist, only the first found is destroyed.
        GameObject Hand = GameObject.Find("HandObj(Clone)");
        if (Hand != null)
        {
            UnityEngine.Object.Destroy(Hand);
        }
    }

    public void OnClick_JiaoQiu()
    {
        GameObject Hand = GameObject.Find("HandObj(Clone)");
        if (Hand != null)
        {
            UnityEngine.Object.Destroy(Hand);
        }
        // Records the pass as going from ball holder 3 to holder 2, and PassBallEffect animates it
        // with mode 1. These fields stay set for later steps to read.
        lastBall = 3;
        currentBall = 2;
        PassBallEffect(lastBall, currentBall, 1);
        // The message text is assigned before the object is activated, so the old text is never
        // shown for a frame.
        Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "关键先生把球传给了小皇帝";
        Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
        // Unlike the other dialogue handlers, this one neither increments StepVal nor calls
        // PlanClick4 directly. The dialogue only advances when the player taps Mask or Background.
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        Transform Mask = Chapter4.transform.Find("MsgPlan/Mask");
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject Background = Main.Find("Game/Background").gameObject;
        Background.GetComponent<Button>().transition = Selectable.Transition.None;
        Background.GetComponent<Button>().onClick.RemoveAllListeners();
        Background.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
    }

    /// <summary>
    /// Only waits half a second and then ends. Yielding it from another coroutine inserts a 0.5
    /// second delay.
    /// </summary>
    private IEnumerator KongDeng()
    {
        yield return new WaitForSeconds(0.5f);
    }
}
