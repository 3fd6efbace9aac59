/*
 * Drives the tutorial's scripted turns: each click handler plays one fixed move (a dunk skill, a
 * pass, a deployment or a blocked pass), takes cards off the player's hand, re-lays the rest and
 * shows a banner message under Main. Each handler then raises StepVal, stops the "HandUpAndDown"
 * hint coroutine and rebinds the dialog Mask and the Game/Background button so the next tap calls
 * PlanClick4 or PlanClick5 for that chapter. SkipClick4 jumps the dialog forward to step 93. The
 * hand coroutines bob the hint hand up and down for about thirty seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public partial class TeachingFromCanvas : PanelBase
{
    #region 事件点击
    //删除、隐藏、显示
    public void OnClick_2()
    {
        //实例化关揽头像，并在2秒后销毁
        GameObject prefabBuf = Resources.Load<GameObject>("other/ShowGuanLanImg");
        // The instance starts unparented; SetParent with worldPositionStays false keeps its prefab
        // local layout relative to Main.
        GameObject prefab = GameObject.Instantiate(prefabBuf);
        prefab.transform.SetParent(Main, false);
        // Both coroutines are started by string name, so they must be IEnumerator methods on this
        // component, and only a by-name StopCoroutine call can stop them.
        StartCoroutine("ShowUserImage22", prefab.transform);
        StartCoroutine("ShowUserImage2", prefab.transform);
        //使用技能之后，禁用该状态
        Button CurrentButton = Main.Find("Game/SkillContent/GuanLan").GetComponent<Button>();
        // The GuanLan skill button is greyed out so the skill can only be played once in this
        // scripted turn.
        CurrentButton.interactable = false;
        Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“加速”牌、“跳跃”牌、“投篮”牌灌篮！";
        Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
        //隐藏出牌需求
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);
        //加速卡牌--跳跃卡牌
        #region 打出技能卡牌
        ShowOutSkillCard6(0, 3, 2, 1, 19, "灌篮");
        // ShowOutSkillCard6 is called before each removal, with 0, 5 and 3 as its first argument;
        // each loop below then takes the hand's current first child.
        Transform myselfTra = Main.Find("Game/Midle/MySelfCard");
        foreach (Transform mycard in myselfTra)
        {
            // Reparenting to Main takes the card out of MySelfCard at once, so the next loop's
            // first child is the next card; Destroy alone is deferred and would leave the same
            // card first.
            mycard.SetParent(Main, false);
            mycard.gameObject.SetActive(false);
            // The card is hidden immediately and handed to the DeleteCard coroutine, and the
            // object is destroyed two seconds later.
            StartCoroutine("DeleteCard", mycard);
            GameObject.Destroy(mycard.gameObject, 2f);
            break;
        }
        // Second of the three played cards; the foreach with break again acts only on the hand's
        // current first child.
        ShowOutSkillCard6(5, 3, 2, 1, 19, "灌篮");
        foreach (Transform mycard in myselfTra)
        {
            mycard.SetParent(Main, false);
            mycard.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", mycard);
            GameObject.Destroy(mycard.gameObject, 2f);
            break;
        }
        // Third card played; after this loop three cards have left the hand.
        ShowOutSkillCard6(3, 3, 2, 1, 19, "灌篮");
        foreach (Transform mycard in myselfTra)
        {
            mycard.SetParent(Main, false);
            mycard.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", mycard);
            GameObject.Destroy(mycard.gameObject, 2f);
            break;
        }
        #endregion
        #region 卡牌动画--无过渡
        // Num_a is the slot index of each remaining card, counted from the left.
        int Num_a = 0;
        //剩余卡牌依次向左排列“无过渡”
        foreach (Transform mycard in myselfTra)
        {
            // Slot x = hand x + myselfCardDistance*s + (780*s/7)*Num_a, with s =
            // Screen.width/1334. At a 1334-pixel-wide screen s is 1 and slots are about 111.4
            // apart, so slot 2 sits at hand x + myselfCardDistance + 222.9; at 667 pixels wide
            // everything halves.
            mycard.transform.position = new Vector3(myselfTra.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f)) / 7f * Num_a, myselfTra.transform.position.y, myselfTra.transform.position.z);
            Num_a++;
        }
        #endregion
        #region 音效、震动、滚筒
        Music Music = GameObject.Find("Root").GetComponent<Music>();
        // Effect child "3" on the Root object's Music component plays the effect clips; indices 2
        // and 3 are the ball-pickup and shot clips marked alongside.
        Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[2];//拿球
        Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
        Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[3];//投篮
        Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
        Transform SuiPing = Main.Find("Game/SuiPing");
        // The screen-shatter overlay is optional: with no Game/SuiPing child, the flash, its timer
        // and the Game animation are all skipped.
        if (SuiPing != null)
        {
            SuiPing.gameObject.SetActive(true);
            StartCoroutine("SuiPing", SuiPing);
            Main.Find("Game").GetComponent<Animation>().Play();
        }
        // Vibration is limited to Android and iOS players, as the branch checks.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {//只有手机才能执行
            Handheld.Vibrate();
        }
        #endregion
        // StepVal moves one step per handled click; stopping HandUpAndDown by name ends the
        // hint-hand bobbing started for this step.
        StepVal++;
        StopCoroutine("HandUpAndDown");
        #region 宏剧情演说2
        GameObject Chapter5 = Main.Find("Chapter5").gameObject;
        Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        Transform Mask = Chapter5.transform.Find("MsgPlan/Mask");
        // Listeners are cleared first so repeated handlers never stack; each tap on the mask calls
        // PlanClick5 exactly once with the references captured here.
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
        });
        #endregion
        GameObject Background = Main.Find("Game/Background").gameObject;
        // Transition None stops the full-screen background from tinting when it is used as a
        // tap-to-continue area.
        Background.GetComponent<Button>().transition = UnityEngine.UI.Selectable.Transition.None;
        Background.GetComponent<Button>().onClick.RemoveAllListeners();
        Background.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
        });
    }
    /// <summary>
    /// Shows the shatter overlay for 0.7 seconds, then hides it; started by name from OnClick_2.
    /// </summary>
    private IEnumerator SuiPing(Transform SuiPing)
    {
        yield return new WaitForSeconds(0.7f);
        SuiPing.gameObject.SetActive(false);
    }
    //部署
    public void OnClickBuShu(int val)
    {
        //顶部显示
        Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
        Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "魔术师发动技能“部署”";
        // BigAndSmall3 is started by name on the banner text; OnClick_3 stops it by the same name.
        StartCoroutine("BigAndSmall3", Main.Find("Game/Midle/ShowMessage/ShowMessage"));
        // Removing Player2's Button keeps that player from being picked again once deployment has
        // been chosen.
        GameObject.Destroy(Main.Find("Game/Player2").GetComponent<Button>());
        // The selection marker is a runtime clone found by name; Find returns null when none
        // exists, hence the check.
        GameObject obj = GameObject.Find("mySelect(Clone)");
        if (obj != null)
        {
            GameObject.Destroy(obj);
        }
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);
        Transform myselfTra = Main.Find("Game/Midle/MySelfCard");
        // Three consecutive first-child removals take the first three cards off the hand, as in
        // OnClick_2, but without playing skill cards out.
        foreach (Transform mycard in myselfTra)
        {
            mycard.SetParent(Main, false);
            mycard.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", mycard);
            GameObject.Destroy(mycard.gameObject, 2f);
            break;
        }
        foreach (Transform mycard in myselfTra)
        {
            mycard.SetParent(Main, false);
            mycard.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", mycard);
            GameObject.Destroy(mycard.gameObject, 2f);
            break;
        }
        foreach (Transform mycard in myselfTra)
        {
            mycard.SetParent(Main, false);
            mycard.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", mycard);
            GameObject.Destroy(mycard.gameObject, 2f);
            break;
        }
        int Num_a = 0;
        foreach (Transform mycard in myselfTra)
        {
            mycard.transform.position = new Vector3(myselfTra.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f)) / 7f * Num_a, myselfTra.transform.position.y, myselfTra.transform.position.z);
            Num_a++;
        }
        // The Chapter4 user portrait is made visible at full opacity with the first UserLight
        // sprite, then passed to HiddenUserImage.
        Main.Find("Chapter4/MsgPlan/UserImage").gameObject.SetActive(true);
        Main.Find("Chapter4/MsgPlan/UserImage").GetComponent<Image>().sprite = UserLight[0];
        Main.Find("Chapter4/MsgPlan/UserImage").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        StartCoroutine("HiddenUserImage", Main.Find("Chapter4/MsgPlan/UserImage").gameObject);
        // PlaySkillMusic(0) plays the skill sound for the deployment.
        GameObject.Find("Root").GetComponent<Music>().PlaySkillMusic(0);
        StepVal++;
        StopCoroutine("HandUpAndDown");
        // The hint hand is a runtime clone; it is destroyed along with its bobbing coroutine so no
        // stale pointer remains.
        GameObject HandObj = GameObject.Find("HandObj(Clone)");
        if (HandObj != null)
        {
            GameObject.Destroy(HandObj);
        }
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        // PlanClick4 runs once right away so the dialog advances without a tap; the bindings below
        // handle later taps.
        PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        Transform Mask = Chapter4.transform.Find("MsgPlan/Mask");
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject Background = Main.Find("Game/Background").gameObject;
        Background.GetComponent<Button>().transition = UnityEngine.UI.Selectable.Transition.None;
        Background.GetComponent<Button>().onClick.RemoveAllListeners();
        Background.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
    }
    //除自己以外
    public void OnClick_3(int val)
    {
        // Stops the banner pulse started by OnClickBuShu before this pass shows its own message.
        StopCoroutine("BigAndSmall3");
        // Hides the hint text and clears any selection marker left from choosing the pass target.
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);            GameObject obj = GameObject.Find("mySelect(Clone)");
        if (obj != null)
        {
            GameObject.Destroy(obj);
        }
        // val picks the pass direction: 1 removes Player3's button and passes one way, 3 removes
        // Player2's and passes back. For other values neither branch runs, but one card is still
        // removed and the dialog still advances.
        if (val == 1)
        {
            GameObject.Destroy(Main.Find("Game/Player3").GetComponent<Button>());
        }
        if (val == 3)
        {
            GameObject.Destroy(Main.Find("Game/Player2").GetComponent<Button>());
        }
        if (val == 1)
        {
            GameObject.Destroy(Main.Find("Game/Player3").GetComponent<Button>());
        }
        if (val == 1)
        {
            // ShowOutCard4 gets the same first two arguments for both directions; only the third
            // and fifth differ (2 and 19 for val 1, 3 and 14 for val 3).
            ShowOutCard4(1, 0, 2, 1, 19);
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text ="小皇帝把球传给关键先生";
            Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
        if (val == 3)
        {
            ShowOutCard4(1, 0, 3, 1, 14);
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "关键先生把球传给小皇帝";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
       

        // Only one card leaves the hand here, with no timed Destroy; the card is reparented and
        // hidden and DeleteCard takes it.
        Transform myselfTra = Main.Find("Game/Midle/MySelfCard");
        //移除第一张卡牌“延迟”
        foreach (Transform mycard in myselfTra)
        {
            mycard.SetParent(Main, false);
            mycard.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", mycard);
            break;
        }
        Music Music = GameObject.Find("Root").GetComponent<Music>();
        Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[6];//出牌音效
        Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
        // PlayCardMusic(0) follows the played-card effect clip on child "3".
        Music.PlayCardMusic(0);
        int Num_a = 0;
        //剩余卡牌依次向左排列
        foreach (Transform mycard in myselfTra)
        {
            // Same slot formula as in OnClick_2, re-run so the gap left by the removed card closes
            // without animation.
            mycard.transform.position = new Vector3(myselfTra.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f)) / 7f * Num_a, myselfTra.transform.position.y, myselfTra.transform.position.z);
            Num_a++;
        }
        #region 宏剧情演说2
        StepVal++;
        StopCoroutine("HandUpAndDown");
        GameObject HandObj1 = GameObject.Find("HandObj(Clone)");
        if (HandObj1 != null)
        {
            GameObject.Destroy(HandObj1);
        }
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
        Background.GetComponent<Button>().transition = UnityEngine.UI.Selectable.Transition.None;
        Background.GetComponent<Button>().onClick.RemoveAllListeners();
        Background.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
        #endregion
        //执行立绘透明度显示
        PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
    }
    #endregion
    //出牌 移除 无过渡
    public void OnClick_4(int val)
    {
        Music Music = GameObject.Find("Root").GetComponent<Music>();
        #region  选择球员
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);
        GameObject obj = GameObject.Find("mySelect(Clone)");
        if (obj != null)
        {
            GameObject.Destroy(obj);
        }
        // Player1's button is removed so the blocked target cannot be tapped again.
        GameObject.Destroy(Main.Find("Game/Player1").GetComponent<Button>());
        Transform myselfTra = Main.Find("Game/Midle/MySelfCard");
        //移除第一张卡牌“延迟”
        foreach (Transform mycard in myselfTra)
        {
            mycard.SetParent(Main, false);
            mycard.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", mycard);
            break;
        }
        //增加一张手牌“动作”
        string str = string.Format("Cards/Card_{0}_{1}", 1, 0);
        GameObject prefab = Resources.Load<GameObject>(str);
        GameObject Card = GameObject.Instantiate(prefab);
        // myselfCardFixSize scales the new card to hand size; the Vector2 becomes a Vector3 with z
        // 0.
        Card.transform.localScale = Vector2.one * myselfCardFixSize;
        Card.GetComponent<Image>().sprite = UserOutCardColor[3];
        Card.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[1];
        Card.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
        Card.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[1];
        Card.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
        Card.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];//外框变动
        // Parenting last puts the new card at the end of the sibling order, so the layout loop
        // below gives it the rightmost slot.
        Card.transform.SetParent(myselfTra, false);
        int Num_a = 0;
        foreach (Transform mycard in myselfTra)
        {
            mycard.transform.position = new Vector3(myselfTra.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f)) / 7f * Num_a, myselfTra.transform.position.y, myselfTra.transform.position.z);
            Num_a++;
        }

        Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "无法向禁区球员传球";
        Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
        StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        // Player2's Flame and MySelf markers are switched on as this scripted step's visual cue.
        Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
        Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
        #endregion
        #region 4-宏剧情演说3
        // As in the other handlers, the step counter advances and the hint hand is stopped and
        // removed before the dialog is rebound.
        StepVal++;
        StopCoroutine("HandUpAndDown");
        //删除黄色手和提示方框
        GameObject HandObj = GameObject.Find("HandObj(Clone)");
        if (HandObj != null)
        {
            GameObject.Destroy(HandObj);
        }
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
        Background.GetComponent<Button>().transition = UnityEngine.UI.Selectable.Transition.None;
        Background.GetComponent<Button>().onClick.RemoveAllListeners();
        Background.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
        });
        #endregion
    }
    //游离剧情第一弹--跳过演示
    public void SkipClick4()
    {
        #region 宏剧情演说---第三弹

        // References are gathered up front because the background listener below captures them for
        // later taps.
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
       

        // Skipping only moves forward: below 93 it jumps to 93 and shows the closing line with
        // portrait 25; at 93 or more StepVal and the text stay unchanged.
        if (StepVal < 93)
        {
            StepVal = 93;

            // Only the left speaker's bubble and portrait stay visible for the final line.
            Message2.gameObject.SetActive(false);
            Img2.gameObject.SetActive(false);
            Message1.gameObject.SetActive(true);
            Img1.gameObject.SetActive(true);

          

            text1.text = "邮差：一下说了这么多，聪明如你肯定也听得云里雾里。接下来，就到新手场中锻炼一下吧~在新手场中，每名球员的投篮命中率和进攻能力值均得到了一定程度的加成。";
            Img1.sprite = UserNoLight[25];
        }
        // Game/Background may lack a Button at this point, so one is added and given no transition
        // before the listener is attached.
        if (Main.Find("Game/Background").gameObject.GetComponent<Button>() == null)
        {
            Main.Find("Game/Background").gameObject.AddComponent<Button>();
            Main.Find("Game/Background").gameObject.GetComponent<Button>().transition = UnityEngine.UI.Selectable.Transition.None;
            Main.Find("Game/Background").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("Game/Background").gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });
        }
        else
        {
            // When the Button already exists, only its listeners are replaced; its transition
            // setting is left as it is.
            Main.Find("Game/Background").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("Game/Background").gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });
        }
        // One immediate PlanClick4 call moves the dialog on from the skipped-to step.
        PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);

        #endregion

    }
    #region 手出现动画
    //点击手
    private IEnumerator HandUpAndDown101(GameObject HandObj)
    {
        //有时，都找不到HandObj
        if (HandObj != null)
        {
            // The hand bobs around the parent's local origin, not its starting position, so it
            // must be placed on a holder whose origin sits at the target.
            Vector3 post = new Vector3(0, 0, 0);
            // 30 cycles of 0.5 s up and 0.5 s down make about 30 seconds of bobbing, five local
            // units each way.
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.5f);
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
                yield return new WaitForSeconds(0.5f);
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);//一秒来回一次
            }
            // Stops any coroutines that were started under the name HandUpAndDown.
            StopCoroutine("HandUpAndDown");
        }
    }
    //移动到点击图标
    private IEnumerator HandUpAndDown(GameObject HandObj)
    {
        // Same null guard and 30-second ±5 bob as HandUpAndDown101; this is the coroutine the
        // click handlers stop by name.
        if (HandObj != null)
        {
            Vector3 post = new Vector3(0, 0, 0);
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.5f);
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
                yield return new WaitForSeconds(0.5f);
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);
            }
            // Reached only after all 30 cycles have run, unless a click handler has already
            // stopped this coroutine.
            StopCoroutine("HandUpAndDown");
        }
    }
    #endregion
}
