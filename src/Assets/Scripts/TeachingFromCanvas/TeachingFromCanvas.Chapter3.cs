/*
 * Drives two scripted card plays in the teaching round and the dialogue that opens chapter 3.
 * SkillBtn_onClick and ChuanQiu_onClick build a played card from a Resources prefab and animate it
 * to the table. They then trim and re-lay the hand, advance the shared StepVal and return control
 * to the chapter 2 dialogue through PlanClick2. StartOpenChapter3 wires a mask button to
 * PlanClick3, a switch on StepVal that shows one line per click and advances. SkipClick3 jumps
 * StepVal forward so the closing steps run, which send the server messages and clear the played
 * and hand cards.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// Plays the "快手" skill card, keeps five cards in hand, then hands control to the chapter 2
    /// dialogue at the next step.
    /// </summary>
    public void SkillBtn_onClick()
    {
        // Stopping by name only affects coroutines that were also started by name on this
        // component.
        StopCoroutine("HandUpAndDown");
        Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝发动技能“快手”";
        StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

        Transform Pos = Main.Find("Game/Midle/ShowOutHandCard").transform;

        // Both the loaded prefab asset and its instance are passed to PlayerOutCardDoTween below.
        GameObject OutC1 = Resources.Load<GameObject>("other/ShowSkillCard");
        GameObject goin2 = GameObject.Instantiate(OutC1);
        goin2.transform.localScale = Vector2.one * outCardFixSize;
        // The sprite array indices are fixed for this scripted step, so each array must hold at
        // least as many entries as the highest index used here.
        goin2.GetComponent<Image>().sprite = UserOutCardColor[3];
        goin2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[0];
        goin2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
        goin2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[3];
        goin2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
        goin2.transform.Find("SkillName").GetComponent<Text>().text = "快 手";
        goin2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
        AddCardFlag(RedFlag, goin2.transform, UserHeadImg[18]);
        Vector3 targetPos = Main.Find("Game/PlayerPoint1").transform.localPosition;
        // The zero vector is only the starting input; SetOutCardPos computes the real landing spot
        // from the ShowOutHandCard node.
        Vector3 PosVec = new Vector3(0, 0, 0);
        PosVec = SetOutCardPos(Pos, PosVec);
        PlayerOutCardDoTween(OutC1, goin2, targetPos, PosVec);

        StartCoroutine("ShowSkillOutHandCard", goin2);
        GameObject Root = GameObject.Find("Root");
        // The skill sound is optional here; without a Root object the card still plays silently.
        if (Root != null)
        {
            Music MusicRoot = Root.GetComponent<Music>();
            MusicRoot.PlaySkillMusic(16);
        }

        Main.Find("Chapter2/MsgPlan/UserImage").gameObject.SetActive(true);
        Main.Find("Chapter2/MsgPlan/UserImage").GetComponent<Image>().sprite = UserLight[18];
        // Each channel is 255/255f, which is 1f, so the portrait is drawn opaque and untinted.
        Main.Find("Chapter2/MsgPlan/UserImage").GetComponent<Image>().color = new Color(255 / 255f, 255 / 255f, 255 / 255f, 255 / 255f);
        //几张牌派发完成之后
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);
        Main.Find("Game/Midle/SystemHint/Yes").gameObject.SetActive(false);
        StopCoroutine("HandMoveAnimation");
        Transform MyselfCardNode = Main.Find("Game/Midle/MySelfCard");
        int index = 0;
        foreach (Transform go in MyselfCardNode)
        {
            // Cards are spaced on a 1334-pixel-wide reference scaled to the current screen. At
            // width 1334 the scale is 1, so the card at index 2 sits at node.x +
            // myselfCardDistance + 780/7*2 ≈ node.x + myselfCardDistance + 222.9.
            go.transform.position = new Vector3(MyselfCardNode.transform.position.x + myselfCardDistance * ((float)Screen.width / 1334f) + (780 * (Screen.width / 1334f)) / 7f * index, MyselfCardNode.transform.position.y, MyselfCardNode.transform.position.z);
            // The sixth child is hidden and moved under Main so it leaves the hand container, and
            // DeleteCard takes care of it. The count label below then shows the five that remain.
            if (index == 5)
            {
                go.gameObject.SetActive(false);
                go.SetParent(Main, false);
                StartCoroutine("DeleteCard", go);
            }
            index++;
        }
        Main.Find("Game/Player1/CardNumber").GetComponent<Text>().text = "5";
        // StepVal must be advanced before PlanClick2 runs, because PlanClick2 chooses its line
        // from this value.
        StepVal++;

        GameObject Chapter2 = Main.Find("Chapter2").gameObject;

        Transform Message1 = Main.Find("Chapter2/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter2/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter2/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter2/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter2/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter2/MsgPlan/OtherRole").GetComponent<Image>();
        // Called once now to show the next line at once; the listeners below make later clicks
        // continue the dialogue.
        PlanClick2(Chapter2, Message1, text1, Img1, Message2, text2, Img2);

        Transform tranMask = Chapter2.transform.Find("MsgPlan/Mask");
        // Clearing the mask's listeners first keeps repeated calls from stacking several
        // PlanClick2 handlers on one click.
        tranMask.GetComponent<Button>().onClick.RemoveAllListeners();
        tranMask.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick2(Chapter2, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject MaskGame = Main.Find("Game/Background").gameObject;
        // The background button's earlier listeners are not cleared, so this handler is added
        // alongside any already present.
        MaskGame.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick2(Chapter2, Message1, text1, Img1, Message2, text2, Img2);
        });
    }


    /// <summary>
    /// Plays the pass card, removes the first hand card, closes the gap and returns to the chapter
    /// 2 dialogue.
    /// </summary>
    public void ChuanQiu_onClick()
    {
        StopCoroutine("HandUpAndDown");
        Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝把球传给邮差";
        StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

        Transform Pos = Main.Find("Game/Midle/ShowOutHandCard").transform;

        GameObject OutC1 = Resources.Load<GameObject>("other/ShowCard");
        GameObject goin2 = GameObject.Instantiate(OutC1);
        goin2.transform.localScale = Vector2.one * outCardFixSize;
        goin2.GetComponent<Image>().sprite = UserOutCardColor[3];
        goin2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[1];
        goin2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
        goin2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[1];
        goin2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
        goin2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
        // This needs a Root object with a Music component; GameObject.Find returns null otherwise,
        // and the GetComponent call would then throw.
        Music Root = GameObject.Find("Root").GetComponent<Music>();
        // The effect clip is assigned and played directly on the AudioSource of the child named
        // "3", then the card sound is played as well.
        Root.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Root.EffectMusic[6];
        Root.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
        Root.PlayCardMusic(0);

        Vector3 targetPos = Main.Find("Game/PlayerPoint1").transform.localPosition;
        Vector3 PosVec = new Vector3(0, 0, 0);
        PosVec = SetOutCardPos(Pos, PosVec);
        AddCardFlag(RedFlag, goin2.transform, UserHeadImg[18]);
        PlayerOutCardDoTween(OutC1, goin2, targetPos, PosVec);
        StartCoroutine("ShowOutHandCard", goin2);

        //几张牌派发完成之后
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);
        Main.Find("Game/Midle/SystemHint/Yes").gameObject.SetActive(false);
        StopCoroutine("HandMoveAnimation");
        Transform MyselfCardNode = Main.Find("Game/Midle/MySelfCard");
        // Because of the break, only the first child is taken out of the hand. It is hidden, moved
        // under Main, scheduled for destruction after 2 seconds and also handed to DeleteCard.
        foreach (Transform go in MyselfCardNode)
        {
            go.gameObject.SetActive(false);
            go.SetParent(Main, false);
            Destroy(go.gameObject, 2f);
            StartCoroutine("DeleteCard", go);
            break;
        }
        // The remaining cards are re-laid from index 0, so the old second card moves into the
        // first slot and the gap closes.
        int index = 0;
        foreach (Transform go in MyselfCardNode)
        {
            go.transform.position = new Vector3(MyselfCardNode.transform.position.x + myselfCardDistance * ((float)Screen.width / 1334f) + (780 * (Screen.width / 1334f)) / 7f * index, MyselfCardNode.transform.position.y, MyselfCardNode.transform.position.z);
            index++;
        }
        // The label is set to a fixed "4" for this scripted step rather than counted from the
        // children.
        Main.Find("Game/Player1/CardNumber").GetComponent<Text>().text = "4";
        StepVal++;

        GameObject Chapter2 = Main.Find("Chapter2").gameObject;

        Transform Message1 = Main.Find("Chapter2/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter2/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter2/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter2/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter2/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter2/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick2(Chapter2, Message1, text1, Img1, Message2, text2, Img2);

        Transform tranMask = Chapter2.transform.Find("MsgPlan/Mask");
        tranMask.GetComponent<Button>().onClick.RemoveAllListeners();
        tranMask.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick2(Chapter2, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject MaskGame = Main.Find("Game/Background").gameObject;
        MaskGame.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick2(Chapter2, Message1, text1, Img1, Message2, text2, Img2);
        });
    }
    /// <summary>
    /// Opens the chapter 3 dialogue panel. StepVal is read here, not reset, so the caller must
    /// leave it at the step the dialogue should start from, normally 0.
    /// </summary>
    public void StartOpenChapter3()
    {
        GameObject Chapter3 = Main.Find("Chapter3").gameObject;
        Transform Message1 = Main.Find("Chapter3/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter3/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter3/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter3/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter3/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter3/MsgPlan/OtherRole").GetComponent<Image>();
        Chapter3.gameObject.SetActive(true);

        Transform tranMask = Chapter3.transform.Find("MsgPlan/Mask");
        tranMask.gameObject.SetActive(true);
        // A Button is added at runtime if the mask lacks one, so the click handler can always be
        // attached.
        if (tranMask.GetComponent<Button>() == null)
        {
            tranMask.gameObject.AddComponent<Button>();
        }
        // Removing old listeners first means each mask click runs PlanClick3 exactly once.
        tranMask.GetComponent<Button>().onClick.RemoveAllListeners();
        tranMask.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick3(Chapter3, Message1, text1, Img1, Message2, text2, Img2);
        });
        // The first call happens right away so a line appears without waiting for a click.
        PlanClick3(Chapter3, Message1, text1, Img1, Message2, text2, Img2);

        Button btnSkip = Chapter3.transform.Find("Skip").GetComponent<Button>();
        btnSkip.onClick.RemoveAllListeners();
        btnSkip.onClick.AddListener(() =>
        {
            SkipClick3();
        });

    }
    /// <summary>
    /// Each call shows the line for the current StepVal, then advances it by one. Message1/Img1
    /// hold the protagonist's bubble and portrait, and Message2/Img2 hold the other speaker's.
    /// Every case sets all four visibilities so that no bubble from the previous step stays on
    /// screen.
    /// </summary>
    public void PlanClick3(GameObject Chapter3, Transform Message1, Text text1, Image Img1, Transform Message2, Text text2, Image Img2)
    {
        switch (StepVal)
        {
            case 0:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "小皇帝：今天是篮球训练的第一天。能认识一堆高大威猛，天赋异禀的队友，想想都有些小激动呢。";
                Img1.sprite = UserNoLight[18];
                StepVal++;
                break;
            case 1:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "小皇帝：待我推开这扇门，一定铺面而来一股浓浓的荷尔蒙气息。";
                Img1.sprite = UserNoLight[18];
                StepVal++;
                break;
            case 2:

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                // Here the single speaker portrait stays hidden even though its sprite is set; the
                // three group portraits under MsgPlan/Img are shown instead.
                Img2.gameObject.SetActive(false);
                text2.text = "魔术师、关键先生、加嫂：你好~";
                Chapter3.transform.Find("MsgPlan/Img/Image1").gameObject.SetActive(true);
                Chapter3.transform.Find("MsgPlan/Img/Image1").GetComponent<Image>().sprite = UserNoLight[13];
                Chapter3.transform.Find("MsgPlan/Img/Image2").gameObject.SetActive(true);
                Chapter3.transform.Find("MsgPlan/Img/Image2").GetComponent<Image>().sprite = UserNoLight[1];
                Chapter3.transform.Find("MsgPlan/Img/Image3").gameObject.SetActive(true);
                Chapter3.transform.Find("MsgPlan/Img/Image3").GetComponent<Image>().sprite = UserNoLight[30];
                Img2.sprite = UserNoLight[1];
                StepVal++;
                break;
            case 3:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "小皇帝：我是不是来错地方了？";
                // The group portraits shown in step 2 are hidden again once the protagonist
                // replies.
                Chapter3.transform.Find("MsgPlan/Img/Image1").gameObject.SetActive(false);
                Chapter3.transform.Find("MsgPlan/Img/Image2").gameObject.SetActive(false);
                Chapter3.transform.Find("MsgPlan/Img/Image3").gameObject.SetActive(false);
                Img1.sprite = UserNoLight[18];
                StepVal++;
                break;
            case 4:

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：你没走错。我们H市理工学校有史以来就是篮球强校。两年前的全国大赛上，在我哥哥的带领下，更是杀入了决赛，夺得了亚军。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 5:

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：我心中的梦想，就是撑起H市理工学校的篮球大旗，完成哥哥的志愿，朝着总冠军的目标奋进！";
                Img2.sprite = UserNoLight[25];
                // The sprite is loaded from Resources and passed to ShowPeople5, which is stopped
                // by name at the next step.
                Sprite jy = Resources.Load<Sprite>("Image/Teacher/jianying");
                StartCoroutine("ShowPeople5", jy);
                StepVal++;
                break;
            case 6:
                StopCoroutine("ShowPeople5");
                Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<Image>().color = new Color(255 / 255f, 255 / 255f, 255 / 255f, 255 / 255f);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：我来挨个给你介绍一下。魔术师，人称“教练”，前职业篮球选手，有着极其丰富的篮球经验。";
                Img2.sprite = UserNoLight[25];
                // ShowImage3 subtracts one from its argument, so 2 fades in UserNoLight[1]; 13 and
                // 31 in later steps show UserNoLight[12] and UserNoLight[30].
                StartCoroutine("ShowImage3", 2);
                StepVal++;
                break;
            case 7:
                // Each reply after an introduction hides the faded-in portrait and stops its fade,
                // so an unfinished fade cannot show it again.
                Main.Find("Chapter3/MsgPlan/UserImage").gameObject.SetActive(false);
                StopCoroutine("ShowImage3");

                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "小皇帝：分明就是一个糟老头死胖子好吧？";
                Img1.sprite = UserNoLight[18];
                StepVal++;
                break;
            case 8:

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：关键先生，人称“神童”，14岁考上大学，是一个慢热型的三分射手。";
                Img2.sprite = UserNoLight[25];
                StartCoroutine("ShowImage3", 13);
                StepVal++;
                break;


            case 9:
                Main.Find("Chapter3/MsgPlan/UserImage").gameObject.SetActive(false);
                StopCoroutine("ShowImage3");

                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "小皇帝：明明就是一个幼稚小屁孩好吧？";
                Img1.sprite = UserNoLight[18];
                StepVal++;
                break;
            case 10:

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：加嫂，人称“骷髅”，身高204cm,我们的核心大中锋。";
                Img2.sprite = UserNoLight[25];
                StartCoroutine("ShowImage3", 31);
                StepVal++;
                break;
            case 11:
                Main.Find("Chapter3/MsgPlan/UserImage").gameObject.SetActive(false);
                StopCoroutine("ShowImage3");

                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "小皇帝：看样子也活不了几天了…";
                Img1.sprite = UserNoLight[18];
                StepVal++;
                break;
            case 12:

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：在此我宣布，主力五虎聚齐，我们H市理工学校篮球队成军！";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 13:

                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "小皇帝：喂喂，我怎么就成为了主力球员了，分明连篮球规则都还不懂好吧？";
                Img1.sprite = UserNoLight[18];
                StepVal++;
                break;
            case 14:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：这就说来话长了…你以为我这个队长很好当啊，明明这一届男生那么多，可是能打篮球的却那么少，江湖都在传言，我们是垮掉的一代啊…";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 15:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "小皇帝：好吧…";
                Img1.sprite = UserNoLight[18];
                StepVal++;
                break;
            case 16:
                // Sends a request built from the command string, the user's ID and the two fixed
                // integers 1 and 13.
                ProtocolBytes protocolBytes = new ProtocolBytes();
                protocolBytes.AddString("CSLogic_GetTeachingGoods");
                protocolBytes.AddInt(Root.data.MyUser.ID);
                protocolBytes.AddInt(1);
                protocolBytes.AddInt(13);
                NetMgr.srvConn.Send(protocolBytes);
                StepVal++;
                
                // This is the second increment, so a call at 16 leaves StepVal at 18 and the next
                // click goes straight to the closing step. Case 17 runs only if StepVal is already
                // 17 when PlanClick3 is called.
                StepVal++;
                break;
            case 17:

                StepVal++;
                break;
            case 18:
                ProtocolBytes protocolBytes1 = new ProtocolBytes();
                // Sends the closing message with the user's ID and the fixed value 3.
                protocolBytes1.AddString("CSLogic_TeacherEnd");
                protocolBytes1.AddInt(Root.data.MyUser.ID);
                protocolBytes1.AddInt(3);
                NetMgr.srvConn.Send(protocolBytes1);

                Transform tranMask = Chapter3.transform.Find("MsgPlan/Mask");
                // Removing the mask's listeners ends click-driven progress. StepVal stays at 18,
                // since this case does not advance it.
                tranMask.GetComponent<Button>().onClick.RemoveAllListeners();

                foreach (GameObject go in PlayerOutCard_obj)
                {
                    // Unity's null check also skips cards that have already been destroyed.
                    if (go != null)
                    {
                        Destroy(go);
                    }
                }
                // The list is emptied so it no longer holds references to destroyed cards.
                PlayerOutCard_obj.Clear();
                Transform MyselfCardNode = Main.Find("Game/Midle/MySelfCard");
                if (MyselfCardNode != null)
                {
                    // The loop runs backwards because DestroyImmediate detaches each child at
                    // once; counting forward would shift the indices and skip every other card.
                    for (int i = MyselfCardNode.childCount - 1; i >= 0; i--)
                    {
                        DestroyImmediate(MyselfCardNode.GetChild(i).gameObject);
                    }
                }
                break;
            default:
                // Any StepVal outside 0–18 logs this error with the value and shows no line.
                Debug.LogError("单击出错，玩家教学单击出错！" + StepVal);
                break;
        }
        // The click sound plays after every call, including the error case, whenever a Root object
        // exists.
        GameObject RootObj = GameObject.Find("Root");
        if (RootObj != null)
        {
            Music MusicRoot = RootObj.GetComponent<Music>();
            MusicRoot.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Skips the chapter 3 dialogue. It shows the protagonist's last line and moves StepVal to at
    /// least 16, then calls PlanClick3. From step 5, for example, StepVal becomes 16, case 16 sends
    /// the goods request and leaves StepVal at 18, and the next mask click runs the closing step. A
    /// StepVal already at 16 or higher is left unchanged.
    /// </summary>
    public void SkipClick3()
    {
        GameObject Chapter3 = Main.Find("Chapter3").gameObject;
        Transform Message1 = Main.Find("Chapter3/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter3/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter3/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter3/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter3/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter3/MsgPlan/OtherRole").GetComponent<Image>();

        Message1.gameObject.SetActive(true);
        Img1.gameObject.SetActive(true);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);
        // Case 16 does not touch the bubbles, so this text stays on screen after the skip.
        text1.text = "小皇帝：好吧…";
        Img1.sprite = UserNoLight[18];
        if (StepVal < 16)
        {
            StepVal = 16;
        }
        PlanClick3(Chapter3, Message1, text1, Img1, Message2, text2, Img2);
    }
    /// <summary>
    /// Fades a portrait in over about 0.9 seconds. The sprite is UserNoLight[Val - 1], so Val must
    /// be at least 1. Alpha starts at 0, and after each 0.15-second wait it is set to 0.2 × i. For
    /// i from 0 to 5 this gives 0, 0.2, 0.4, 0.6, 0.8 and 1.0.
    /// </summary>
    IEnumerator ShowImage3(int Val)
    {
        Main.Find("Chapter3/MsgPlan/UserImage").gameObject.SetActive(true);
        Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<Image>().sprite = UserNoLight[Val - 1];
        Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<Image>().color = new Color(255 / 255f, 255 / 255f, 255 / 255f, 0 / 255f);
        for (int i = 0; i <= 5; i++)
        {
            yield return new WaitForSeconds(0.15f);
            Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<Image>().color = new Color(255 / 255f, 255 / 255f, 255 / 255f, 0.2f * i);
        }
        // Stopping by name halts every ShowImage3 started by name on this component, not only this
        // one.
        StopCoroutine("ShowImage3");
    }
}
