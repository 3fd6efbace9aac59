/*
 * Runs chapter four of the tutorial for a 3v3 card basketball game as a fixed script: each call to
 * PlanClick4 performs the step chosen by the shared StepVal field, and most steps end by adding
 * one to it. A step toggles the narration panels, starts or stops pulse coroutines by name, edits
 * labels and positions under Main, rebuilds the local player's hand under Game/Midle/MySelfCard,
 * or opens a Yes prompt on the shared SystemHint panel. Because a coroutine started in one step is
 * usually stopped in the next, and later steps read the labels, flames and cards earlier steps
 * left, the steps are meant to run in ascending order. Prompt steps leave StepVal unchanged, so
 * calling again repeats them. The last steps branch on the user's TeachingChapterVal, send reward
 * or end messages through NetMgr, and may call PlanClick4 again so that several steps run in one
 * click.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public partial class TeachingFromCanvas : PanelBase
{


    #region 新手教学——第四章
    /// <summary>
    /// 新手教学——第四章
    /// </summary>
    /// <param name="Chapter4"></param>
    /// <param name="Message1"></param>
    /// <param name="text1"></param>
    /// <param name="Img1"></param>
    /// <param name="Message2"></param>
    /// <param name="text2"></param>
    /// <param name="Img2"></param>
    public void PlanClick4(GameObject Chapter4, Transform Message1, Text text1, Image Img1, Transform Message2, Text text2, Image Img2)
    {
        
        // Each case is one click of the script and depends on what earlier cases left in the
        // scene. Apart from the jump in case 21 and the late cases that set StepVal to 95 or call
        // this method again, moving forward is always a single StepVal++. A value with no case,
        // such as 96 or a negative number, reaches default, which only logs. Narration always goes
        // through Message2, Img2 and text2 with the sprite UserNoLight[25]. Every case that
        // touches Message1 and Img1 switches them off.
        switch (StepVal)
        {
            //点击发球玩法
            case 0:

                #region 我的手牌
                // The hand is made of the children of Game/Midle/MySelfCard. Each child is handed
                // to the DeleteCard coroutine by name and is also deactivated at once, so it
                // disappears this frame whenever the coroutine gets to it. Many later layout loops
                // skip inactive children for this reason.
                Transform Content = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < Content.childCount; i++)
                {
                    StartCoroutine("DeleteCard", Content.GetChild(i).transform);
                    Content.GetChild(i).gameObject.SetActive(false);
                }
                #endregion

                #region 文字提醒
                // The centre phase banner starts hidden. Case 12 writes the first phase name into
                // it and shows it again.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                #endregion

                #region 移除我的选牌界面监听 取消显示留白遮罩
                Transform MaskMessage = Chapter4.transform.Find("MsgPlan/Mask");
                // Clearing the listeners on the MsgPlan mask and on the board background leaves
                // both inert for this step. The background is null-checked because it may have no
                // Button. The mask's GetComponent result is used directly, so MsgPlan/Mask must
                // carry a Button here and in every later case that repeats this block.
                MaskMessage.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskBg = Main.Find("Game/Background").gameObject;
                if (MaskBg.GetComponent<Button>() != null)
                {
                    MaskBg.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                #region 邮差介绍发球玩法
                // The full-screen Mask and the MsgPlan mask are both turned off, and narration
                // moves from panel 1 to panel 2. Panel 1 stays off for the rest of the chapter.
                Chapter4.transform.Find("Mask").gameObject.SetActive(false);
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Opening rule: the three left panels are the player's team and the three right
                // panels are the opponents. The <color> tags are Unity rich-text markup, so text2
                // must keep rich text enabled or the tags appear as literal text. The same holds
                // for every later narration string.
                text2.text = "邮差：接下来先教你游戏的基本规则。街头篮球以3V3斗牛为主，<color=#bb0000>左侧三个橙色面板为我方球员，右侧三个红色面板为敌方球员。</color>。";
                Img2.sprite = UserNoLight[25];
                #endregion

                // Advancing at the end of the case means the next call runs case 1. A case that
                // skips this line repeats on the next call.
                StepVal++;
                break;

            // Case 1 hides all narration so the two pulsing score frames are in clear view. They
            // keep pulsing until case 2 stops them by name.
            case 1:
                //显示分数和分区
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                // Starting coroutines by method name is what lets a later step end them with
                // StopCoroutine and the same string, without keeping a Coroutine handle between
                // calls.
                StartCoroutine("BigAndSmall8", Main.Find("Game/KuangLeft"));
                StartCoroutine("BigAndSmall9", Main.Find("Game/KuangRight"));

                StepVal++;
                break;

            case 2:
                // StopCoroutine with a method name stops every coroutine this component started
                // under that name. The frames are hidden straight afterwards, so whatever scale
                // the pulse left them at is never seen.
                StopCoroutine("BigAndSmall8");
                StopCoroutine("BigAndSmall9");

                Main.Find("Game/KuangRight").gameObject.SetActive(false);
                Main.Find("Game/KuangLeft").gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Marking rule narration: players on the two sides are paired by number, lowest
                // with lowest, for one-on-one defence.
                text2.text = "邮差：篮球3V3通常采用一对一盯防战术。<color=#bb0000>攻防双方按球员编号从小到大一对一盯防。</color>";
                Img2.sprite = UserNoLight[25];

                // Repeats the hand clean-up from case 0. Any card still parented here, hidden or
                // not, is passed to DeleteCard again.
                Transform ContentB = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < ContentB.childCount; i++)
                {
                    StartCoroutine("DeleteCard", ContentB.GetChild(i).transform);
                    ContentB.GetChild(i).gameObject.SetActive(false);
                }


                StepVal++;
                break;

            case 3:
                //显示分数和分区
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                // Nine pulses run together, one per zone frame plus the State labels of the pair
                // in that zone: Player3 and Player6 with KuangDown, Player2 and Player5 with
                // KuangMiddle, Player1 and Player4 with KuangUp. BigAndSmall13, 14 and 15 are each
                // started twice, so the single StopCoroutine per name in case 4 ends both copies.
                StartCoroutine("BigAndSmall10", Main.Find("Game/KuangDown"));
                StartCoroutine("BigAndSmall13", Main.Find("Game/Player3/State"));
                StartCoroutine("BigAndSmall13", Main.Find("Game/Player6/State"));

                StartCoroutine("BigAndSmall11", Main.Find("Game/KuangMiddle"));
                StartCoroutine("BigAndSmall14", Main.Find("Game/Player2/State"));
                StartCoroutine("BigAndSmall14", Main.Find("Game/Player5/State"));

                StartCoroutine("BigAndSmall12", Main.Find("Game/KuangUp"));
                StartCoroutine("BigAndSmall15", Main.Find("Game/Player1/State"));
                StartCoroutine("BigAndSmall15", Main.Find("Game/Player4/State"));

                StepVal++;
                break;

            case 4:
                // The three zone frames are hidden before their pulses are stopped. The six State
                // labels stay visible and are not rescaled here, so they keep the scale the pulse
                // reached when it was stopped.
                Main.Find("Game/KuangUp").gameObject.SetActive(false);
                Main.Find("Game/KuangMiddle").gameObject.SetActive(false);
                Main.Find("Game/KuangDown").gameObject.SetActive(false);

                StopCoroutine("BigAndSmall10");
                StopCoroutine("BigAndSmall11");
                StopCoroutine("BigAndSmall12");

                StopCoroutine("BigAndSmall13");
                StopCoroutine("BigAndSmall14");
                StopCoroutine("BigAndSmall15");
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // The arrow narration is written in the same step that turns on Player2/MySelf, so
                // the arrow is visible while the text explains that it marks the local player.
                text2.text = "邮差：<color=#bb0000>跳动的箭头标注的是你本人。</color>";
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);

                StepVal++;
                break;

            // Case 5 hides narration and pulses the arrow with BigAndSmall5. Case 6 stops that
            // name and leaves the arrow on.
            case 5:
                //写界面提示

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Player2/MySelf"));
                StepVal++;
                break;

            case 6:
                StopCoroutine("BigAndSmall5");
                //写界面提示
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Flame narration. The flame on Player3 is pulsed in case 7 and made steady in
                // case 8.
                text2.text = "邮差：<color=#bb0000>持球球员的身旁显示着一团动态的火焰。</color>";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;

            case 7:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                // BigAndSmall5 is reused for the flame, so case 8's single StopCoroutine ends it.
                // lastBall and currentBall both become 3, which marks Player3 as the ball holder.
                // Case 15 passes from this lastBall.
                StartCoroutine("BigAndSmall5", Main.Find("Game/Player3/Flame"));
                lastBall = 3;
                currentBall = 3;
                StepVal++;
                break;

            case 8:
                // After the pulse is stopped, the flame is explicitly set active again, so it
                // stays shown whatever state the animation left it in.
                StopCoroutine("BigAndSmall5");

                //恢复系统效果
                Main.Find("Game/Player3/Flame").gameObject.SetActive(true);

                //写界面提示
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Position narration: guard, forward and centre start in the three-point,
                // two-point and paint zones. The defender's zone sets the attacker's default zone.
                text2.text = "邮差：球员分为后卫、前锋和中锋，<color=#bb0000>默认所在的区域分别为三分区、两分区和禁区。</color>防守方球员所在的区域为进攻方的默认区域。";
                Img2.sprite = UserNoLight[25];

                StepVal++;
                break;

            case 9:
                //显示分数和分区
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                // All six CurrentRegion labels pulse under one coroutine name, so case 10 stops
                // every one of them with a single call.
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player1/CurrentRegion"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player2/CurrentRegion"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player3/CurrentRegion"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player4/CurrentRegion"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player5/CurrentRegion"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player6/CurrentRegion"));

                StepVal++;
                break;

            case 10:
                //显示分数和分区
                StopCoroutine("BigAndSmall3");
                // Stopping the pulse leaves each label at whatever scale it had reached, so all
                // six are forced back to 1 before the narration appears.
                Main.Find("Game/Player1/CurrentRegion").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player2/CurrentRegion").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player3/CurrentRegion").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player4/CurrentRegion").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player5/CurrentRegion").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player6/CurrentRegion").localScale = new Vector3(1, 1, 1);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Dealing narration: five cards per player in the first round, two per player in
                // each round after that.
                text2.text = "邮差：首轮每名球员获得<color=#bb0000>5张手牌</color>，之后每轮每人获得<color=#bb0000>2张手牌。</color>";
                Img2.sprite = UserNoLight[25];

                StepVal++;
                break;

            case 11:
                //写自己的手牌
                Transform GetMyselfCardObj = Main.Find("Game/Midle/MySelfCard");
                // Builds a sample hand of five clones of the Cards/Card_0_0 prefab, then
                // overwrites the clones' sprites from the shared arrays. Resources.Load runs once
                // per card, and the prefab must exist at that path or Instantiate has nothing to
                // clone. Every hand rebuild later in this method follows the same pattern with
                // different prefabs.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 0, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;

                    // localScale was set from a Vector2 just above, so its z becomes 0. The base,
                    // CardName, CardColor, inner image and frame take indices 3, 0, 0, 3 and 3 of
                    // UserOutCardColor, OutCardName, OutCardColor, CardNameImage and
                    // UserOutCardColor_kuang. The inner text is a fixed label.
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[0];
                    GreateObj2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
                    GreateObj2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[3];
                    GreateObj2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];

                    // SetParent with worldPositionStays false keeps the clone's local transform,
                    // so the scale set above still applies once the card sits inside the
                    // container.
                    GreateObj2.transform.SetParent(GetMyselfCardObj, false);
                }
                // Lays the cards out left to right: x = container x + myselfCardDistance·s +
                // (780·s/7)·index, where s = Screen.width / 1334. On a 1334-pixel-wide screen s is
                // 1 and cards sit about 111.4 px apart. On a 2668-pixel screen s is 2 and the gap
                // is about 222.9. This foreach places every child, hidden ones included, and each
                // child takes a slot.
                int GetChild2 = 0;
                foreach (Transform child in GetMyselfCardObj)
                {
                    // MoveHeigth is overwritten for every card, so after the loop it holds the
                    // last card's y plus 15·s. That is 15 units above the card on a 1334-wide
                    // screen and 30 on a 2668-wide one. The card itself is placed on the
                    // container's y.
                    MoveHeigth = child.transform.position.y + 15f * (Screen.width / 1334f);
                    child.transform.position = new Vector3(GetMyselfCardObj.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild2, GetMyselfCardObj.transform.position.y, GetMyselfCardObj.transform.position.z);
                    GetChild2++;
                }
                //播放缩小

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // The card-count labels of all six players pulse together under one name. Case 12
                // stops them and resets their scale.
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player1/CardNumber"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player2/CardNumber"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player3/CardNumber"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player4/CardNumber"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player5/CardNumber"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player6/CardNumber"));

                StepVal++;
                break;

            case 12:
                StopCoroutine("BigAndSmall3");
                Main.Find("Game/Player1/CardNumber").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player2/CardNumber").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player3/CardNumber").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player4/CardNumber").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player5/CardNumber").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player6/CardNumber").localScale = new Vector3(1, 1, 1);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                text2.text = "邮差：游戏分为<color=#bb0000>发球阶段、攻防阶段、篮板球阶段、罚球阶段和弃牌阶段。</color>";
                Img2.sprite = UserNoLight[25];
                // The banner text is written before the banner is shown, so the previous text
                // never flashes. Case 13 pulses it.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "发球阶段";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);


                StepVal++;
                break;
            
            case 13://缩大动画
            
                // Case 13 hides narration and pulses only the ShowMessage container, whose child
                // holds the banner text. Case 14 stops the pulse by name.
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
                StepVal++;

                break;

            case 14://选优先发球者 转移发球权值
                // Stops the banner pulse from case 13, then clears the hand built in case 11 with
                // the usual hide-and-delete loop.
                StopCoroutine("BigAndSmall5");


                #region 移除我的选牌界面监听 取消显示留白遮罩
                Transform ContentF = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < ContentF.childCount; i++)
                {
                    StartCoroutine("DeleteCard", ContentF.GetChild(i).transform);
                    ContentF.GetChild(i).gameObject.SetActive(false);
                }
                #endregion

                //写界面提示
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                text2.text = "邮差：在发球阶段，编号较小的球员优先发球。球员可转移发球权。当然，<color=#bb0000>如果手牌不错，建议不转移发球权。</color>";
                Img2.sprite = UserNoLight[25];
                // The next banner text is loaded but kept hidden. Case 15 reveals it and pulses
                // the container.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "关键先生转移发球权";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);

                StepVal++;
                break;

            case 15://发球前 选继续发球 恢复发球系统效果
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Case 15 hides the narration and shows the banner with the text set in case 14.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
                // The serve moves: currentBall becomes 2 while lastBall still holds 3 from case 7,
                // so PassBallEffect receives a pass from Player3 to Player2. The arrow goes to
                // Player2, and Player3's flame and arrow are turned off. lastBall is not updated
                // here.
                currentBall = 2;
                PassBallEffect(lastBall, currentBall, 1);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                Main.Find("Game/Player3/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player3/MySelf").gameObject.SetActive(false);
                StepVal++;
                break;
            case 16://点击发球 
                #region 赋初始值
                // Case 16 is a waiting step. It hides the banner, stops its pulse and sets up a
                // prompt, but it does not advance StepVal, so calling it again rebuilds the hand
                // and the prompt.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                StopCoroutine("BigAndSmall5");
                #endregion


                #region 点击(确定)阻断遮罩
                // Both masks lose their listeners before the prompt opens, so stray clicks on them
                // do nothing while the prompt is up.
                Transform MaskMessageYes = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageYes.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject Mask2betting = Main.Find("Game/Background").gameObject;
                if (Mask2betting.GetComponent<Button>() != null)
                {
                    Mask2betting.GetComponent<Button>().onClick.RemoveAllListeners();
                }

                #endregion


                
                Transform SetMyOutContent = Main.Find("Game/Midle/MySelfCard");
                #region 取消界面遮罩
                Chapter4.transform.Find("Mask").gameObject.SetActive(false);
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion


                #region 我的手牌
                // Rebuilds the same five-card hand as case 11, except that the inner image uses
                // CardNameImage[0] instead of index 3.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 0, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[0];
                    GreateObj2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
                    GreateObj2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[0];
                    GreateObj2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetMyOutContent, false);

                }
                // Same spacing formula as case 11, without touching MoveHeigth. The foreach
                // positions every child, so cards hidden in case 14 that are still parented here
                // take the first slots and push the new cards to the right.
                int GetChild3 = 0;
                foreach (Transform child in SetMyOutContent)
                {
                    child.transform.position = new Vector3(SetMyOutContent.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild3, SetMyOutContent.transform.position.y, SetMyOutContent.transform.position.z);
                    GetChild3++;
                }

                #endregion

                #region 我的选牌界面 发球
                // SystemHint is shared by every prompt in this chapter. Each use rewrites Message,
                // shows Yes and replaces Yes's listeners. Calling RemoveAllListeners before
                // AddListener means a repeated visit does not stack PlantoYes2 calls.
                Transform SystemHintContent = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContent.gameObject.SetActive(true);
                SystemHintContent.Find("Message").GetComponent<Text>().text = "是否发球？";
                SystemHintContent.Find("Yes").gameObject.SetActive(true);

                SystemHintContent.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContent.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes2());

                // No is made non-interactable, so Yes, which calls PlantoYes2, is the only button
                // that responds.
                SystemHintContent.Find("No").GetComponent<Button>().interactable = false;

                //手指的生成
                Transform SystemHint = SystemHintContent.Find("Yes/HandObj(Clone)");
                // Instantiate names clones with a "(Clone)" suffix, so the lookup above finds a
                // pointer left under Yes by an earlier visit. That pointer's bob animation is
                // restarted instead of creating a second pointer. A new pointer is shrunk to half
                // size after its coroutine starts.
                if (SystemHint == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContent.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    StartCoroutine("HandUpAndDown", SystemHint.gameObject);
                }

                #endregion




                #region 第二个界面
                // The region directive closes after break, so this case ends here without changing
                // StepVal.
                break;
            #endregion

            // Case 17 shows and pulses the banner with whatever text it last held. Case 18 hides
            // it again.
            case 17:
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
                StepVal++;

                break;
            case 18:
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Serve narration: the serving player and the defender marking them move to the
                // three-point zone.
                text2.text = "邮差：<color=#bb0000>发球球员和他的对位盯防球员会自动移步到三分区。</color>";
                Img2.sprite = UserNoLight[25];

                StepVal++;
                break;
            case 19:
                //写界面提示

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Carries out that move: Player2 and Player5 get the three-point label and are
                // moved to the stored three-point positions. Only Player2's hit rate changes, to
                // 20%. Both region labels pulse until case 20 stops them.
                Main.Find("Game/Player2/CurrentRegion").GetComponent<Text>().text = "三分区";
                Main.Find("Game/Player5/CurrentRegion").GetComponent<Text>().text = "三分区";
                Main.Find("Game/Player2").transform.localPosition = PosThreeAreaLeftPlayer2;
                Main.Find("Game/Player5").transform.localPosition = PosThreeAreaRightPlayer2;
                Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "20%";


                StartCoroutine("BigAndSmall3", Main.Find("Game/Player2/CurrentRegion"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player5/CurrentRegion"));

                StepVal++;
                break;
            #region 发球教学完成
            case 20:
                // Stops the two region pulses and resets both labels to scale 1 so neither is left
                // enlarged.
                StopCoroutine("BigAndSmall3");
                Main.Find("Game/Player2/CurrentRegion").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player5/CurrentRegion").localScale = new Vector3(1, 1, 1);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                text2.text = "邮差：接下来进入攻防阶段。目前有<color=#bb0000>投篮、传球、进攻、卡位、跳跃、抢断6种卡牌</color>可以使用。";
                Img2.sprite = UserNoLight[25];

                // The banner switches to the attack-and-defence phase and is shown. Case 21 pulses
                // it.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "攻防阶段";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);

                StepVal++;
                break;
            #endregion
            #region 点击攻防投篮
            case 21:
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
                // Jumps straight to 24. Cases 22 and 23 are empty, and nothing in this method sets
                // StepVal to either value.
                StepVal = 24;
                break;

            // Case 22 and case 23 neither act nor advance, so if StepVal ever held one of these
            // values, every call would leave it there.
            case 22:
                break;

            case 23:
                break;
            #endregion
            #region 第一轮攻防
            //点击投篮
            case 24:
                // Case 24 stops the banner pulse from case 21 and empties the hand before the
                // shot-card narration.
                StopCoroutine("BigAndSmall5");
                //取消策略遮罩
                Transform SetMMContent = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetMMContent.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetMMContent.GetChild(i).transform);
                    SetMMContent.GetChild(i).gameObject.SetActive(false);
                }

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Shot narration: a shot from the two-point zone scores two, from the three-point
                // zone scores three, and the first team to 11 wins.
                text2.text = "邮差：首先是“投篮”牌，持球球员在两分区使用视为投掷一个两分球，在三分区使用视为投掷一个三分球。<color=#bb0000>率先得到11分的队伍获得比赛的胜利。</color>";
                Img2.sprite = UserNoLight[25];

                StepVal++;
                break;

            case 25:

                #region 点击(确定)阻断遮罩
                // Case 25 is a prompt step: it clears both masks, builds the hand and opens the
                // shot prompt without advancing StepVal.
                Transform MaskMessageTouZ3 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ3.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting.GetComponent<Button>() != null)
                {
                    MaskTouZBetting.GetComponent<Button>().onClick.RemoveAllListeners();
                }

                #endregion
                // The container is fetched once and used both for building and for laying out the
                // new cards.
                Transform SetOutBallCard2 = Main.Find("Game/Midle/MySelfCard");

                #region 取消界面遮罩
                Chapter4.transform.Find("Mask").gameObject.SetActive(false);
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                #region 我的手牌
                // Five more Card_0_0 clones styled as in case 16. Nothing here removes hidden
                // cards left over from case 24, and the foreach below gives every child a slot.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 0, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[0];
                    GreateObj2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
                    GreateObj2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[0];
                    GreateObj2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCard2, false);

                }
                // Lays out as before, but the first child in sibling order, which may be an older
                // hidden card, is raised by 20 world units. The lift is not scaled by screen
                // width, unlike the x spacing: at Screen.width 667 the gap is 780·0.5/7 ≈ 55.7
                // while the lift stays 20.
                int GetChild5 = 0;
                foreach (Transform child in SetOutBallCard2)
                {
                    if (GetChild5 == 0)
                    {
                        child.transform.position = new Vector3(SetOutBallCard2.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild5, SetOutBallCard2.transform.position.y + 20, SetOutBallCard2.transform.position.z);
                    }
                    else
                    {
                        child.transform.position = new Vector3(SetOutBallCard2.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild5, SetOutBallCard2.transform.position.y, SetOutBallCard2.transform.position.z);
                    }
                    GetChild5++;
                }

                #endregion

                #region 我的选牌界面 投篮
                // Shot prompt: Yes calls PlantoYes3. The No button is left as earlier steps set
                // it.
                Transform SystemHintContentT = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentT.gameObject.SetActive(true);
                SystemHintContentT.Find("Message").GetComponent<Text>().text = "是否投篮？";
                SystemHintContentT.Find("Yes").gameObject.SetActive(true);

                SystemHintContentT.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentT.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes3());


                //手指的生成
                Transform SystemHintT = SystemHintContentT.Find("Yes/HandObj(Clone)");
                // The Yes pointer is found by its clone name, as in case 16, and reused if it
                // exists.
                if (SystemHintT == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2T = GameObject.Instantiate(GreateObjH);
                    GreateObjH2T.transform.SetParent(SystemHintContentT.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2T);
                    GreateObjH2T.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    StartCoroutine("HandUpAndDown", SystemHintT.gameObject);
                }
                #endregion

                #region 点击投篮

                // lastBall and currentBall are both 2, so PassBallEffect gets Player2 as both
                // source and target. The arrow shows on Player2 only, and Player3's flame is
                // turned off. StepVal is not advanced.
                lastBall = 2;
                currentBall = 2;
                PassBallEffect(lastBall, currentBall, 1);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                Main.Find("Game/Player1/MySelf").gameObject.SetActive(false);
                Main.Find("Game/Player3/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player3/MySelf").gameObject.SetActive(false);
                #endregion
                break;

            case 26:
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Judgement narration: after a shot, the top card of the deck is turned over to
                // decide it.
                text2.text = "邮差：投篮后，<color=#bb0000>系统将自动翻开牌堆顶部的牌进行判定。</color>";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 27:
                // Player2's flame is hidden before the judgement card is revealed.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(false);


                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                // The judgement card is shown through ShowCard4 with the literal arguments written
                // here.
                ShowCard4(1, 0, 3, 19, "ShowDetermineCard", 1);


                StepVal++;
                break;

            case 28:
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Judgement rule narration: each 20% of hit rate adds one winning suit, from a
                // single suit at 20% up to all four at 80%.
                text2.text = "邮差：若投篮命中率为80%，判定牌花色为黑桃、红桃、草花、方片命中；若投篮命中率为60%，判定牌花色为黑桃、红桃、草花命中；若投篮命中率为40%，判定牌为黑桃、红桃命中；若投篮命中率为20%，判定牌为黑桃命中。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;

            case 29:

                // Sound goes through the Music component on the scene object named Root. In this
                // case it is used without a null check, so Root and its Music component must exist
                // when case 29 runs.
                GameObject RootMusic2 = GameObject.Find("Root");
                Music musicManager2 = RootMusic2.GetComponent<Music>();

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Shot result: the banner reports a made shot, and the home score label is set
                // directly to the literal "03" rather than computed.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "投篮命中";
                Main.Find("Game/Midle/Score/HomeTeamScore").GetComponent<Text>().text = "03";

                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

                //音效控制
                AudioSource[] audios2 = (musicManager2.EffectObj.transform.Find("3")).GetComponents<AudioSource>();
                // Both clips go to the first AudioSource on EffectObj's child "3". Assigning the
                // second clip and calling Play again on the same source replaces the first clip,
                // so only the later clip keeps playing.
                audios2[0].clip = musicManager2.EffectMusic[15];
                audios2[0].Play();
                //攻防
                AudioSource[] audios22 = (musicManager2.EffectObj.transform.Find("3")).GetComponents<AudioSource>();
                audios22[0].clip = musicManager2.EffectMusic[3];
                audios22[0].Play();
                StepVal++;
                break;

            case 30:
                // The banner pulse ends and the score label pulses in its place. Case 31 stops it.
                StopCoroutine("BigAndSmall5");

                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/Score/HomeTeamScore"));

                StepVal++;
                break;

            case 31:
                StopCoroutine("BigAndSmall5");
                // The score label is re-activated explicitly after its pulse is stopped, and the
                // banner is hidden.
                Main.Find("Game/Midle/Score/HomeTeamScore").GetComponent<Text>().gameObject.SetActive(true);

                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);

                //清空翻出来的牌
                Transform GetOutContent = Main.Find("Game/Midle/ShowOutHandCard");
                // Clears cards revealed during play. Only children past index 4 are removed, so
                // the first five children always stay. With seven children, indices 5 and 6 are
                // hidden and passed to DeleteCard. Hiding does not change childCount, so the loop
                // bound holds while the loop runs.
                for (int i = 0; i < GetOutContent.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent.GetChild(i).transform);
                        GetOutContent.GetChild(i).gameObject.SetActive(false);
                    }
                }
                // The tracking list PlayerOutCard_obj is emptied to match. Its entries are only
                // dropped from the list here, not destroyed.
                PlayerOutCard_obj.Clear();



                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Pass narration: a player in the three-point zone can pass to a teammate in the
                // paint only after getting free of their marker.
                text2.text = "邮差：使用“传球”牌可将球权转移给队友。<color=#bb0000>位于三分区的球员，摆脱盯防后方可向位于禁区的球员传球。</color>";
                Img2.sprite = UserNoLight[25];

                StepVal++;
                break;
            #endregion

            #region 第二轮攻防
            case 32:
                #region 点击(确定)阻断遮罩
                // Case 32 is a prompt step: masks cleared, hand rebuilt, pass prompt opened, and
                // StepVal left unchanged.
                Transform MaskMessageTouZ4 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ4.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting2 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting2.GetComponent<Button>() != null)
                {
                    MaskTouZBetting2.GetComponent<Button>().onClick.RemoveAllListeners();
                }

                #endregion

                // Old hand cards are hidden and passed to DeleteCard before the new ones are added
                // beside them.
                Transform SetMMContent2 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetMMContent2.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetMMContent2.GetChild(i).transform);
                    SetMMContent2.GetChild(i).gameObject.SetActive(false);
                }

                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                //我的传球界面
                for (int i = 0; i < 5; i++)
                {
                    // Five clones of Cards/Card_1_0, with name and inner image at index 1 of their
                    // arrays.
                    string strName = String.Format("Cards/Card_{0}_{1}", 1, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[1];
                    GreateObj2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
                    GreateObj2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[1];
                    GreateObj2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetMMContent2, false);

                }

                // Unlike the foreach layouts, this loop counts only children whose Image is
                // active, so the cards hidden above get no slot. With five old hidden cards and
                // five new ones, children 5 to 9 take slots 0 to 4, and child 5 gets the 20-unit
                // lift.
                int GetChild7 = 0;
                for (int i = 0; i < SetMMContent2.childCount; i++)
                {
                    if (SetMMContent2.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (GetChild7 == 0)
                        {
                            SetMMContent2.GetChild(i).transform.position = new Vector3(SetMMContent2.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild7, SetMMContent2.transform.position.y + 20, SetMMContent2.transform.position.z);
                        }
                        else
                        {
                            SetMMContent2.GetChild(i).transform.position = new Vector3(SetMMContent2.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild7, SetMMContent2.transform.position.y, SetMMContent2.transform.position.z);
                        }
                        GetChild7++;
                    }
                }

                #region 我的选牌界面 传球
                // The prompt asks the player to tap a teammate's portrait instead of Yes.
                Transform SystemHintContent5 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContent5.gameObject.SetActive(true);
                SystemHintContent5.Find("Message").GetComponent<Text>().text = "点击加嫂头像，传球给加嫂！";
                SystemHintContent5.Find("Yes").gameObject.SetActive(true);

                SystemHintContent5.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes is made non-interactable in the same block that gives it PlantoYes3_1, so
                // that listener cannot fire from a click while this step is set up.
                // AddPlayerImgClick5 is called with 1 for Player1's portrait below.
                SystemHintContent5.Find("Yes").GetComponent<Button>().interactable = false;
                SystemHintContent5.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes3_1());


                //手指的生成
                Transform SystemHint5 = Main.Find("Game/Player1/HandObj(Clone)");
                // This time the pointer is parented under Player1's userImg so it points at the
                // portrait to tap. It is not rescaled.
                if (SystemHint5 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(Main.Find("Game/Player1/userImg"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                }
                else
                {
                    StartCoroutine("HandUpAndDown", SystemHint5.gameObject);
                }

                //添加加嫂的头像监听
                AddPlayerImgClick5(1);

                // A pointer left on Yes by an earlier prompt is hidden, since Yes cannot be
                // clicked in this step.
                Transform HandObjYuMoon = SystemHintContent5.Find("Yes/HandObj(Clone)");
                if (HandObjYuMoon != null)
                {
                    HandObjYuMoon.gameObject.SetActive(false);
                }

                #endregion
                #region 恢复传球
                // Player2 keeps the flame and the arrow while this pass prompt is open.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);



                // StepVal is only logged, not advanced, so calling case 32 again repeats the whole
                // setup.
                Debug.Log("val = " + StepVal);
                break;
            #endregion
            case 33:
                // Case 33 only hides narration and advances.
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);


                StepVal++;
                break;
            case 34:

                #region 清空翻出来的牌
                // Case 34 clears revealed cards past index 4, as case 31 did.
                Transform GetOutContent1 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent1.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent1.GetChild(i).transform);
                        GetOutContent1.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();
                #endregion
                #region 文本显示
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Narration for getting free: when one team makes three passes in a row, the last
                // player to receive the ball is free of their marker.
                text2.text = "邮差：那么，如何摆脱盯防呢？<color=#bb0000>同一队连续使用三次传球，最后一名接球球员摆脱盯防。</color>";
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                #endregion
                StepVal++;
                break;
            case 35:
                #region 点击(确定)阻断遮罩
                // Case 35 starts the first pass of a three-pass sequence. Like cases 36 and 37, it
                // opens a portrait prompt and does not advance StepVal.
                Transform MaskMessageTouZuc9 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZuc9.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZucBettinguc9 = Main.Find("Game/Background").gameObject;
                if (MaskTouZucBettinguc9.GetComponent<Button>() != null)
                {
                    MaskTouZucBettinguc9.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // text2 itself is switched off here as well. Case 39 turns it back on, and cases
                // 36 to 38 write no narration in between.
                text2.gameObject.SetActive(false);
                #endregion


                #region 取消策略遮罩
                Transform SetMMContent3 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetMMContent3.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetMMContent3.GetChild(i).transform);
                    SetMMContent3.GetChild(i).gameObject.SetActive(false);
                }
                #endregion

                #region 传球牌

                // Five Card_1_0 clones, the same as in case 32.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 1, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[1];
                    GreateObj2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
                    GreateObj2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[1];
                    GreateObj2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetMMContent3, false);

                }

                // Active-only layout again, so the cards hidden just above take no slot.
                int GetChild8 = 0;
                for (int i = 0; i < SetMMContent3.childCount; i++)
                {
                    if (SetMMContent3.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (GetChild8 == 0)
                        {
                            SetMMContent3.GetChild(i).transform.position = new Vector3(SetMMContent3.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild8, SetMMContent3.transform.position.y + 20, SetMMContent3.transform.position.z);
                        }
                        else
                        {
                            SetMMContent3.GetChild(i).transform.position = new Vector3(SetMMContent3.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild8, SetMMContent3.transform.position.y, SetMMContent3.transform.position.z);
                        }
                        GetChild8++;
                    }
                }
                #endregion

                #region 我的选牌界面 传球
                // Pass prompt aimed at Player3's portrait. Yes is disabled but gets PlantoYes4,
                // and AddPlayerImgClick4 is called with 3.
                Transform SystemHintContentZ9 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentZ9.gameObject.SetActive(true);
                SystemHintContentZ9.Find("Message").GetComponent<Text>().text = "点击关键先生头像 传球给关键先生！";
                SystemHintContentZ9.Find("Yes").gameObject.SetActive(true);

                SystemHintContentZ9.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Disabling Yes here mirrors case 32: the portrait, not the button, is the
                // intended target.
                SystemHintContentZ9.Find("Yes").GetComponent<Button>().interactable = false;
                SystemHintContentZ9.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes4());

                //手指的生成
                Transform SystemHintZ9 = Main.Find("Game/Player3/HandObj(Clone)");
                // The portrait pointer is parented under Player3's userImg without rescaling.
                if (SystemHintZ9 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(Main.Find("Game/Player3/userImg"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                }
                else
                {
                    StartCoroutine("HandUpAndDown", SystemHintZ9.gameObject);
                }

                //添加关键先生的头像监听
                AddPlayerImgClick4(3);

                Transform HandObjYuMoonZ9 = SystemHintContentZ9.Find("Yes/HandObj(Clone)");
                if (HandObjYuMoonZ9 != null)
                {
                    HandObjYuMoonZ9.gameObject.SetActive(false);
                }
                #endregion
                #region 恢复传球
                // The indicators are reset before the pass: the flame and arrow move from Player1
                // to Player2, so the sequence starts from the local player.
                Main.Find("Game/Player1/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player1/MySelf").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                #endregion
                break;
            case 36:

                #region 点击(确定)阻断遮罩
                // Case 36 continues the sequence. It clears the masks first, and at the end it
                // opens the next portrait prompt without advancing.
                Transform MaskMessageTouZZ10 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ10.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ10 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ10.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ10.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                #region 恢复传球
                // Records the pass 2 → 3 and animates it. Player2's count label drops to 4 and its
                // arrow is turned off. The arrow goes to Player3 at the end of this case.
                currentBall = 3;
                lastBall = 2;
                PassBallEffect(lastBall, currentBall, 1);
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(false);
                #endregion
                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                Transform SetOutBallCard3 = Main.Find("Game/Midle/MySelfCard");
                #region 取消策略遮罩
                for (int i = 0; i < SetOutBallCard3.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCard3.GetChild(i).transform);
                    SetOutBallCard3.GetChild(i).gameObject.SetActive(false);
                }
                #endregion

                #region 我的手牌
                // Five Card_1_0 clones again, laid out by active-only counting.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 1, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[1];
                    GreateObj2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
                    GreateObj2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[1];
                    GreateObj2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCard3, false);

                }

                int GetChild20 = 0;
                for (int i = 0; i < SetOutBallCard3.childCount; i++)
                {
                    if (SetOutBallCard3.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (GetChild20 == 0)
                        {
                            SetOutBallCard3.GetChild(i).transform.position = new Vector3(SetOutBallCard3.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild20, SetOutBallCard3.transform.position.y + 20, SetOutBallCard3.transform.position.z);
                        }
                        else
                        {
                            SetOutBallCard3.GetChild(i).transform.position = new Vector3(SetOutBallCard3.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild20, SetOutBallCard3.transform.position.y, SetOutBallCard3.transform.position.z);
                        }
                        GetChild20++;
                    }
                }
                #endregion

                #region 我的选牌界面 传球

                // Prompt for the return pass to Player2's portrait. Yes is disabled with
                // PlantoYes4_0 attached, and AddPlayerImgClick4 is called with 2.
                Transform SystemHintContentZ10 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentZ10.gameObject.SetActive(true);
                SystemHintContentZ10.Find("Message").GetComponent<Text>().text = "点击小皇帝头像 传球给小皇帝！";
                SystemHintContentZ10.Find("Yes").gameObject.SetActive(true);
                SystemHintContentZ10.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentZ10.Find("Yes").GetComponent<Button>().interactable = false;
                SystemHintContentZ10.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes4_0());



                //手指的生成
                Transform SystemHintZ10 = Main.Find("Game/Player2/HandObj(Clone)");
                // This pointer sits under Player2's userImg.
                if (SystemHintZ10 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(Main.Find("Game/Player2/userImg"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                }
                else
                {
                    StartCoroutine("HandUpAndDown", SystemHintZ10.gameObject);
                }

                //添加小皇帝的头像监听
                AddPlayerImgClick4(2);

                Transform HandObjYuMoonZ10 = SystemHintContentZ10.Find("Yes/HandObj(Clone)");
                if (HandObjYuMoonZ10 != null)
                {
                    HandObjYuMoonZ10.gameObject.SetActive(false);
                }
                #endregion
                #region 恢复传球
                // Player3 shows the arrow as the current ball holder in this exchange. StepVal is
                // unchanged.
                Main.Find("Game/Player3/MySelf").gameObject.SetActive(true);

                break;
                #endregion

            case 37:

                #region 点击(确定)阻断遮罩
                // Case 37 sets up the third pass in the same way.
                Transform MaskMessageTouZZ11 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ11.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ11 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ11.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ11.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                #region 恢复传球
                // Records the return pass 3 → 2 and animates it. Player2's hit rate is shown as
                // 20%, Player3's count becomes 4 and Player3's arrow is turned off.
                lastBall = 3;
                currentBall = 2;
                PassBallEffect(lastBall, currentBall, 1);
                Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "20%"; //投射命中率为20%
                Main.Find("Game/Player3/CardNumber").GetComponent<Text>().text = "4";
                Main.Find("Game/Player3/MySelf").gameObject.SetActive(false);
                #endregion
                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                Transform SetOutBallCard4 = Main.Find("Game/Midle/MySelfCard");
                #region 取消策略遮罩
                for (int i = 0; i < SetOutBallCard4.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCard4.GetChild(i).transform);
                    SetOutBallCard4.GetChild(i).gameObject.SetActive(false);
                }
                #endregion

                #region 我的手牌
                // Only four Card_1_0 cards are built this time instead of five. The layout below
                // still skips the hidden old ones.
                for (int i = 0; i < 4; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 1, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[1];
                    GreateObj2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
                    GreateObj2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[1];
                    GreateObj2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCard4, false);

                }
                int GetChild21 = 0;
                for (int i = 0; i < SetOutBallCard4.childCount; i++)
                {
                    if (SetOutBallCard4.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (GetChild21 == 0)
                        {
                            SetOutBallCard4.GetChild(i).transform.position = new Vector3(SetOutBallCard4.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild21, SetOutBallCard4.transform.position.y + 20, SetOutBallCard4.transform.position.z);
                        }
                        else
                        {
                            SetOutBallCard4.GetChild(i).transform.position = new Vector3(SetOutBallCard4.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild21, SetOutBallCard4.transform.position.y, SetOutBallCard4.transform.position.z);
                        }
                        GetChild21++;
                    }
                }
                #endregion

                #region 我的选牌界面 传球

                // Prompt for the third pass to Player3's portrait, with Yes disabled and
                // PlantoYes4_1 attached. AddPlayerImgClick4 is called with 3 again.
                Transform SystemHintContentZ11 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentZ11.gameObject.SetActive(true);
                SystemHintContentZ11.Find("Message").GetComponent<Text>().text = "点击关键先生头像 传球给关键先生！";
                SystemHintContentZ11.Find("Yes").gameObject.SetActive(true);
                SystemHintContentZ11.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentZ11.Find("Yes").GetComponent<Button>().interactable = false;
                SystemHintContentZ11.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes4_1());


                //手指的生成

                Transform SystemHintZ11 = Main.Find("Game/Player3/HandObj(Clone)");
                // The Player3 pointer is found or created as in case 35.
                if (SystemHintZ11 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(Main.Find("Game/Player3/userImg"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                }
                else
                {
                    StartCoroutine("HandUpAndDown", SystemHintZ11.gameObject);
                }

                //添加关键先生的头像监听
                AddPlayerImgClick4(3);

                Transform HandObjYuMoonZ11 = SystemHintContentZ11.Find("Yes/HandObj(Clone)");
                if (HandObjYuMoonZ11 != null)
                {
                    HandObjYuMoonZ11.gameObject.SetActive(false);
                }
                #endregion
                #region 恢复传球
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                break;
            #endregion
            #endregion

            case 38:
                #region 点击(确定)阻断遮罩
                Transform MaskMessageTouZZ12 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ12.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ12 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ12.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ12.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                #region 恢复传球
                // Third pass 2 → 3. Following the case 34 narration, the last receiver is now
                // free: Player3's state shows the freed text, Player6's shows the lost-marking
                // text and Player3's count drops to 3. Of cases 35 to 38, this is the only one
                // that advances StepVal.
                lastBall = 2;
                currentBall = 3;
                PassBallEffect(lastBall, currentBall, 1);
                Main.Find("Game/Player3/HitRate").GetComponent<Text>().text = "20%"; //投射命中率为20%
                Main.Find("Game/Player3/State").GetComponent<Text>().text = "摆脱盯防";
                Main.Find("Game/Player3/CardNumber").GetComponent<Text>().text = "3";
                Main.Find("Game/Player6/State").GetComponent<Text>().text = "失去盯防";
                // Uses the plain BigAndSmall coroutine. Case 39 stops that name.
                StartCoroutine("BigAndSmall", Main.Find("Game/Player3/State"));
                StepVal++;
                break;
            #endregion

            case 39:
                // Case 39 stops the state pulse, hides the banner and removes Player2's arrow.
                StopCoroutine("BigAndSmall");
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(false);
                //清空传球牌
                #region 清空翻出来的牌
                Transform GetOutContent3 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent3.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent3.GetChild(i).transform);
                        GetOutContent3.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();
                #endregion

                #region 清空手牌
                // The hand cards are passed to DeleteCard but not hidden here, so they stay
                // visible until that coroutine removes them.
                Transform SetOutMyHandContent = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutMyHandContent.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutMyHandContent.GetChild(i).transform);
                }
                #endregion
                #region 文本显示
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // text2 was switched off in case 35 and must be active again before new narration
                // is written into it.
                text2.gameObject.SetActive(true);
                // Attack narration: when the ball holder's attack value is higher than the
                // marker's defence value, playing an attack card frees the ball holder.
                text2.text = "邮差：持球球员进攻能力值大于对位盯防球员的防守能力值，<color=#bb0000>使用“进攻”牌，使自身摆脱盯防。</color>";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);

                Img2.sprite = UserNoLight[25];
                #endregion
                StepVal++;
                break;

            case 40:
                #region 点击(确定)阻断遮罩
                // Case 40 opens the attack-card prompt. It clears the masks, resets the board,
                // rebuilds the hand and does not advance StepVal.
                Transform MaskMessageTouZZ13 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ13.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ13 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ13.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ13.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                #region 小皇帝摆脱盯防，大鸟被盯防
                // Undoes the freed state from case 38: all three home players go back to being
                // marked and Player6 back to marking. Player3's hit rate becomes 0%, and Player2
                // and Player3 both show five cards.
                Main.Find("Game/Player3/State").GetComponent<Text>().text = "被盯防"; //退出松手播报
                Main.Find("Game/Player2/State").GetComponent<Text>().text = "被盯防"; //退出松手播报
                Main.Find("Game/Player1/State").GetComponent<Text>().text = "被盯防"; //退出松手播报
                Main.Find("Game/Player6/State").GetComponent<Text>().text = "盯防"; //退出松手播报

                Main.Find("Game/Player3/HitRate").GetComponent<Text>().text = "0%";
                Main.Find("Game/Player3/CardNumber").GetComponent<Text>().text = "5";
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "5";
                #endregion
                #region 取消界面遮罩
                Chapter4.transform.Find("Mask").gameObject.SetActive(false);
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                Transform GetMyOutBallContent = Main.Find("Game/Midle/MySelfCard");
                #region 取消策略遮罩
                //遍历方法
                for (int c = GetMyOutBallContent.childCount - 1; c >= 0; c--)
                {
                    // Empties the hand from the back. Each child is moved under Main, hidden and
                    // passed to DeleteCard. Moving a child out shrinks childCount, so counting
                    // down keeps every remaining index valid, whereas counting up would skip every
                    // other card.
                    Transform child = GetMyOutBallContent.GetChild(c);
                    child.SetParent(Main, false);
                    child.gameObject.SetActive(false);
                    StartCoroutine("DeleteCard", child.transform);
                }


                #region 生成自己的手牌

                // Five clones of Cards/Card_2_0, with name and inner image at index 2. The old
                // cards were moved out above, so the plain foreach below sees only these, and the
                // first of them gets the 20-unit lift.
                for (int i = 0; i < 5; i++)
                {

                    string strName4 = String.Format("Cards/Card_{0}_{1}", 2, 0);
                    GameObject GreateObj14 = Resources.Load<GameObject>(strName4);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj14);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[2];
                    GreateObj2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
                    GreateObj2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[2];
                    GreateObj2.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(GetMyOutBallContent, false);

                }

                // Every child here is one of the new cards, so the foreach needs no active check.
                int GetChild12 = 0;
                foreach (Transform child in GetMyOutBallContent)
                {
                    if (GetChild12 == 0)
                    {
                        child.transform.position = new Vector3(GetMyOutBallContent.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild12, GetMyOutBallContent.transform.position.y + 20, GetMyOutBallContent.transform.position.z);
                    }
                    else
                    {
                        child.transform.position = new Vector3(GetMyOutBallContent.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild12, GetMyOutBallContent.transform.position.y, GetMyOutBallContent.transform.position.z);
                    }
                    GetChild12++;
                }
                #endregion

                #endregion


                #region 我的选牌界面 传球
                Transform SystemHintContentZ13 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentZ13.gameObject.SetActive(true);
                // Attack prompt. Yes is enabled this time and calls PlantoYes4_2.
                SystemHintContentZ13.Find("Message").GetComponent<Text>().text = "是否使用“进攻”牌进行进攻？";
                SystemHintContentZ13.Find("Yes").gameObject.SetActive(true);
                SystemHintContentZ13.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentZ13.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes4_2());


                //手指的生成
                Transform SystemHintZ4 = SystemHintContentZ13.Find("Yes/HandObj(Clone)");
                // A Yes pointer hidden by one of the portrait steps is re-activated before its
                // animation restarts. A new pointer is made at half size.
                if (SystemHintZ4 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContentZ13.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SystemHintZ4.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SystemHintZ4.gameObject);
                }
                #endregion
                #region 恢复传球
                // Player2 takes the flame from Player3 and shows the arrow, since Player2 holds
                // the ball for the attack.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player3/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                #endregion
                break;

            case 41:
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);

                // Case 41 shows the attack result. Here Root is null-checked, and the sound is
                // effect 4 played through PlayEffectMusic rather than through an AudioSource
                // directly.
                GameObject RootMusic4 = GameObject.Find("Root");
                if (RootMusic4 != null)
                {
                    Music musicManager4 = RootMusic4.GetComponent<Music>();
                    musicManager4.PlayEffectMusic(4);
                }
                //播报文字  大鸟被摆脱盯防
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝对大鸟使用“进攻”牌";
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

                //动画播报
                Main.Find("Game/Player2/State").GetComponent<Text>().text = "摆脱盯防"; //退出松手播报
                // Attack result: Player2 is free with a 40% hit rate and four cards, and Player5
                // has lost the marking. The banner announcing it is pulsed by BigAndSmall5.
                Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "40%"; //投射命中率
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4"; //张数
                Main.Find("Game/Player5/State").GetComponent<Text>().text = "失去盯防"; //退出松手播报

                StepVal++;
                break;

            case 42:
                // Case 42 stops the banner pulse and pulses Player2's State instead. Case 43 stops
                // that pulse.
                StopCoroutine("BigAndSmall5");

                StartCoroutine("BigAndSmall", Main.Find("Game/Player2/State"));

                StepVal++;
                break;
            #region 自制画面用
            //自制画面继续 

            case 43:
                // Case 43 stops the State pulse, hides the banner and clears revealed cards past
                // index 4.
                StopCoroutine("BigAndSmall");

                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);

                //清空翻出来的牌
                Transform GetOutContent2 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent2.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent2.GetChild(i).transform);
                        GetOutContent2.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();


                // Both labels are reset to scale 1 so neither is left enlarged by a stopped pulse.
                Main.Find("Game/Player2/State").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Player2/HitRate").localScale = new Vector3(1, 1, 1);



                // InitGamePanel4 runs before the flames and arrow are set, so the values assigned
                // after it are the ones left showing.
                InitGamePanel4();

                Main.Find("Game/Player3/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);

                #region 清空手牌
                // The hand cards are passed to DeleteCard without being hidden.
                Transform SetOutBallCard7 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCard7.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCard7.GetChild(i).transform);
                }
                #endregion

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Screen narration: a teammate in the same zone as the ball holder, or in a zone
                // further in, can play a screen card to free the holder. A player in the paint
                // cannot screen for a teammate in the three-point zone.
                text2.text = "邮差：与持球球员位于同一区域，或位于持球球员内侧区域的队友，<color=#bb0000>可使用“卡位”牌替持球球员挡拆，使其摆脱盯防。</color>位于禁区的球员不可替位于三分区的队友挡拆。";
                Img2.sprite = UserNoLight[25];

                StepVal++;
                break;

            //自制画面结束
            case 44:
                #region 点击(确定)阻断遮罩
                // Case 44 clears both masks, revealed cards past index 4 and the hand, then builds
                // a five-card hand and opens the screen prompt without advancing.
                Transform MaskMessageTouZZ44 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ44.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ44 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ44.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ44.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                // The usual revealed-card clean-up: the first five children stay and later ones
                // are hidden and deleted.
                Transform GetOutContont = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContont.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContont.GetChild(i).transform);
                        GetOutContont.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();


                Transform MyselfCardCont = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MyselfCardCont.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MyselfCardCont.GetChild(i).transform);
                    MyselfCardCont.GetChild(i).gameObject.SetActive(false);
                }


                #region 自制牌生成  我的手牌
                // Five clones of Cards/Card_4_0, with name and inner image at index 4 and a
                // different fixed label from the earlier hands.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 4, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[4];
                    GreateObj2.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[0];
                    GreateObj2.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[4];
                    GreateObj2.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(MyselfCardCont, false);

                }

                // activeSelf does the same job here as Image.IsActive does elsewhere: the cards
                // hidden just above take no slot.
                int GetChild13 = 0;
                foreach (Transform child in MyselfCardCont)
                {
                    if (child.gameObject.activeSelf)
                    {
                        if (GetChild13 == 0)
                        {
                            child.transform.position = new Vector3(MyselfCardCont.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild13, MyselfCardCont.transform.position.y + 20, MyselfCardCont.transform.position.z);
                        }
                        else
                        {
                            child.transform.position = new Vector3(MyselfCardCont.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild13, MyselfCardCont.transform.position.y, MyselfCardCont.transform.position.z);
                        }
                        GetChild13++;
                    }
                }
                #endregion

                #region 我的选牌界面 卡位

                // Screen prompt. Yes calls PlantoYes5_0.
                Transform SystemHintContentZ45 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentZ45.gameObject.SetActive(true);
                SystemHintContentZ45.Find("Message").GetComponent<Text>().text = "是否使用“卡位”牌替“关键先生”挡拆？";
                SystemHintContentZ45.Find("Yes").gameObject.SetActive(true);

                SystemHintContentZ45.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentZ45.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes5_0());


                //手指的生成
                Transform SystemHintZ45 = SystemHintContentZ45.Find("Yes/HandObj(Clone)");
                // The Yes pointer is reused or created as before.
                if (SystemHintZ45 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContentZ45.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    StartCoroutine("HandUpAndDown", SystemHintZ45.gameObject);
                }
                #endregion
                #region 恢复传球
                // Player3 keeps the flame and Player2 keeps the arrow while the screen prompt is
                // open.
                Main.Find("Game/Player3/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                #endregion
                break;
            case 45:
                // Case 45 shows the screen result: Player3 is free at 0%, Player2 drops to four
                // cards and Player6 loses the marking. The banner announces it and pulses until
                // case 46.
                Main.Find("Game/Player3/State").GetComponent<Text>().text = "摆脱盯防"; //退出松手播报
                Main.Find("Game/Player3/HitRate").GetComponent<Text>().text = "0%"; //投射命中率
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4"; //张数
                Main.Find("Game/Player6/State").GetComponent<Text>().text = "失去盯防"; //退出松手播报


                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝对关键先生使用“卡位”牌进行挡拆";
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

                StepVal++;
                break;

            case 46:
                // Case 46 moves the pulse from the banner to Player3's State label.
                StopCoroutine("BigAndSmall5");

                StartCoroutine("BigAndSmall", Main.Find("Game/Player3/State"));

                StepVal++;
                break;

            case 47:
                // Case 47 stops the State pulse, resets that label's scale and hides the banner.
                StopCoroutine("BigAndSmall");
                Main.Find("Game/Player3/State").localScale = new Vector3(1, 1, 1);
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);

                // InitGamePanel4 comes first, and Player3's flame, freed state and 20% rate plus
                // Player6's state are written after it, so they stay whatever that call sets.
                InitGamePanel4();
                Main.Find("Game/Player3/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player3/State").GetComponent<Text>().text = "摆脱盯防"; //退出松手播报
                Main.Find("Game/Player6/State").GetComponent<Text>().text = "失去盯防"; //退出松手播报
                Main.Find("Game/Player3/HitRate").GetComponent<Text>().text = "20%"; //投射命中率


                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Narration: getting free adds 20% to the hit rate, and a free player in the paint
                // hits every time.
                text2.text = "邮差：<color=#bb0000>摆脱盯防后，投篮命中率会相应增加20%。</color>若在禁区处于摆脱盯防状态，投篮命中率为100%。";
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);

                StepVal++;
                break;

            case 48:


                // Case 48 hides narration without touching the mask listeners. It sets Player2
                // back to five cards and pulses Player3's HitRate with BigAndSmall.
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Main.Find("Game/Player3/State").GetComponent<Text>().text = "摆脱盯防"; //退出松手播报
                Main.Find("Game/Player3/HitRate").GetComponent<Text>().text = "20%"; //投射命中率
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "5"; //张数
                Main.Find("Game/Player6/State").GetComponent<Text>().text = "失去盯防"; //退出松手播报
                StartCoroutine("BigAndSmall", Main.Find("Game/Player3/HitRate"));
                StepVal++;
                break;
            #endregion
            #region
            case 49:

                #region 点击(确定)阻断遮罩
                // Case 49 clears both masks at the start and wires them again at the end: the
                // MsgPlan mask to PlanClick_BUSHU15 and the background to PlanClick_BUSHU15_2,
                // both with MaskTouZPanel2.
                Transform MaskMessageTouZ15 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ15.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting15 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting15.GetComponent<Button>() != null)
                {
                    MaskTouZBetting15.GetComponent<Button>().onClick.RemoveAllListeners();
                }

                #endregion
                // Player3's State is reset to scale 1 after the pulses of cases 46 and 47.
                Main.Find("Game/Player3/State").localScale = new Vector3(1, 1, 1);

                //清空翻出来的牌
                Transform GetOutContent15 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent15.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent15.GetChild(i).transform);
                        GetOutContent15.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();

                //重置名字
                InitGamePanel4();
                // EnemyFlamePanel4 runs after InitGamePanel4, so it applies to the board that call
                // leaves.
                EnemyFlamePanel4();


                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Block narration: when a player shoots, a marker who is at least as tall can play
                // a jump card to block the shot, and every player on the blocking side then draws
                // a card.
                text2.text = "邮差：球员使用“投篮”牌，他的对位盯防球员如果身高大于等于他，<color=#bb0000>可使用“跳跃”牌对他进行封盖。</color>封盖的一方每名球员获得一张手牌。";
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                // Player5 gets the flame and Player2 the arrow for the block demonstration that
                // follows.
                Main.Find("Game/Player5/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                // These are the same two Button objects found at the top of this case. Setting
                // transition to None stops the background from tinting when it is pressed.
                MaskMessageTouZ15.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskMessageTouZ15.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU15(MaskTouZPanel2));
                MaskTouZBetting15.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZBetting15.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZBetting15.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU15_2(MaskTouZPanel2));
                StepVal++;
                break;

            case 50:
                #region 移除遮罩
                // Case 50 clears and hides both masks, plays the opponent's card, then rebuilds
                // the local hand and leaves StepVal unchanged.
                Transform MaskMessageTouZ16 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ16.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting16 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting16.GetComponent<Button>() != null)
                {
                    MaskTouZBetting16.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                #region 封盖牌生成
                // Player5's count drops to 4, and OutCard_LiYun is started by name to show that
                // play.
                Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
                StartCoroutine("OutCard_LiYun");
                #endregion

                // The mask and narration are hidden a second time after the coroutine starts. This
                // leaves the same state as the first pass.
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                #region 清空手牌
                Transform SetOutBallCard77 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCard77.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCard77.GetChild(i).transform);
                    SetOutBallCard77.GetChild(i).gameObject.SetActive(false);
                }
                #endregion
                #region 我自己的手牌
                // Five clones of Cards/Card_5_1. Only the base and frame sprites are replaced, so
                // the other parts keep what the prefab carries.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 5, 1);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCard77, false);

                }

                // No lift here: every active card sits on the container's y.
                int GetChild14 = 0;
                for (int i = 0; i < SetOutBallCard77.childCount; i++)
                {
                    if (SetOutBallCard77.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        SetOutBallCard77.GetChild(i).transform.position = new Vector3(SetOutBallCard77.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild14, SetOutBallCard77.transform.position.y, SetOutBallCard77.transform.position.z);
                        GetChild14++;
                    }
                }
                #endregion

                // The listeners are cleared again after the hand is built, so both masks stay
                // inert.
                MaskMessageTouZ16.GetComponent<Button>().onClick.RemoveAllListeners();
                if (MaskTouZBetting16.GetComponent<Button>() != null)
                {
                    MaskTouZBetting16.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                break;
            #endregion
            #region 预留
            case 51:
                #region 点击(确定)阻断遮罩
                // Case 51 builds no cards. It lays out the hand left by case 50 again, skipping
                // inactive children and lifting the first active one.
                Transform MaskMessageTouZZ17 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ17.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ17 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ17.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ17.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Transform SetOutBallCard16 = Main.Find("Game/Midle/MySelfCard");
                // k16 counts only active cards, so it ends equal to the number of visible cards,
                // five after case 50.
                int k16 = 0;
                for (int i = 0; i < SetOutBallCard16.childCount; i++)
                {

                    if (SetOutBallCard16.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (k16 == 0)
                        {
                            SetOutBallCard16.GetChild(i).transform.position = new Vector3(SetOutBallCard16.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * k16, SetOutBallCard16.transform.position.y + 20, SetOutBallCard16.transform.position.z);
                        }
                        else
                        {
                            SetOutBallCard16.GetChild(i).transform.position = new Vector3(SetOutBallCard16.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * k16, SetOutBallCard16.transform.position.y, SetOutBallCard16.transform.position.z);
                        }
                        k16++;
                    }
                }


                #region 我的选牌界面 传球
                // Block prompt. The banner is hidden and Yes calls PlantoYes5.
                Transform SystemHintContentZ16 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentZ16.gameObject.SetActive(true);
                SystemHintContentZ16.Find("Message").GetComponent<Text>().text = "是否使用“跳跃”牌对大鸟进行封盖？";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                SystemHintContentZ16.Find("Yes").gameObject.SetActive(true);

                SystemHintContentZ16.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentZ16.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes5());


                //手指的生成
                Transform SystemHintZ16 = SystemHintContentZ16.Find("Yes/HandObj(Clone)");
                // The pointer under Yes is reused or created at half size.
                if (SystemHintZ16 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContentZ16.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SystemHintZ16.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SystemHintZ16.gameObject);
                }
                #endregion
                // The mask listeners are cleared at both the start and the end of this case.
                // StepVal stays at 51.
                MaskMessageTouZZ17.GetComponent<Button>().onClick.RemoveAllListeners();
                if (MaskTouZZBettingZZ17.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ17.GetComponent<Button>().onClick.RemoveAllListeners();
                }



                break;

            case 52: //跳跃动画
                #region 点击(确定)阻断遮罩
                // Case 52 shows the block result and advances before wiring the masks for the next
                // step.
                Transform MaskMessageTouZZ18 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ18.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ18 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ18.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ18.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                // Counts after the block: Player1 and Player3 show 6 and Player2 shows 5, matching
                // the narration that every player on the blocking side draws one card.
                Main.Find("Game/Player1/CardNumber").GetComponent<Text>().text = "6";
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "5";
                Main.Find("Game/Player3/CardNumber").GetComponent<Text>().text = "6";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“跳跃”牌对大鸟进行封盖";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

                StepVal++;
                MaskMessageTouZZ18.GetComponent<Button>().onClick.RemoveAllListeners();
                // StepVal is already advanced when the masks are wired to PlanClick_BUSHU14 and
                // PlanClick_BUSHU14_1 with MaskTouZPanel.
                MaskMessageTouZZ18.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU14(MaskTouZPanel));
                MaskTouZZBettingZZ18.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ18.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ18.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU14_1(MaskTouZPanel));




                break;

            case 53:
                // Case 53 hides the banner, stops its pulse, clears both masks and removes
                // revealed cards past index 4.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                StopCoroutine("BigAndSmall5");
                #region 点击(确定)阻断遮罩
                Transform MaskMessageTouZZ19 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ19.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ19 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ19.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ19.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                //清空翻出来的牌
                Transform GetOutContent17 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent17.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent17.GetChild(i).transform);
                        GetOutContent17.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();

                //重置名字
                InitGamePanel4();
                // The listeners are cleared once more between InitGamePanel4 and EnemyFlamePanel4,
                // then wired again at the end of this case.
                MaskMessageTouZZ19.GetComponent<Button>().onClick.RemoveAllListeners();
                if (MaskTouZZBettingZZ19.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ19.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                EnemyFlamePanel4();



                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Steal narration: when a player attacks, their marker can play a steal card, and
                // a successful steal gives the ball to the marker.
                text2.text = "邮差：球员使用“进攻”时，<color=#bb0000>他的对位盯防球员可使用“抢断”牌对他进行抢断。</color>“抢断”成功后，球权归对位盯防球员所有。";
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Player5/Flame").gameObject.SetActive(true);
                StepVal++;



                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                MaskMessageTouZZ19.GetComponent<Button>().onClick.RemoveAllListeners();
                // The masks are wired to PlanClick_BUSHU24 and PlanClick_BUSHU24_1, with the
                // background's transition turned off.
                MaskMessageTouZZ19.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU24());
                MaskTouZZBettingZZ19.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ19.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ19.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU24_1());

                break;
            #endregion
            #region
            case 54:
                #region 点击(确定)阻断遮罩
                // Case 54 clears and hides the masks, plays the opponent's card, then rebuilds the
                // local hand. It does not advance StepVal.
                Transform MaskMessageTouZZ21 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ21.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ21 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ21.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ21.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion


                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                // Player5 drops to 4 cards and OutCard_LiYun2 is started. The mask and narration
                // hiding that follows repeats what was done above.
                Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
                StartCoroutine("OutCard_LiYun2");

                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                Transform SetOutBallCard775 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCard775.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCard775.GetChild(i).transform);
                    SetOutBallCard775.GetChild(i).gameObject.SetActive(false);
                }
                // Five clones of Cards/Card_6_0, with only the base and frame sprites set, laid
                // out without a lift.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 6, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCard775, false);

                }

                int GetChild15 = 0;
                for (int i = 0; i < SetOutBallCard775.childCount; i++)
                {
                    if (SetOutBallCard775.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        SetOutBallCard775.GetChild(i).transform.position = new Vector3(SetOutBallCard775.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild15, SetOutBallCard775.transform.position.y, SetOutBallCard775.transform.position.z);
                        GetChild15++;
                    }
                }
                break;

            case 55:


                #region 点击(确定)阻断遮罩
                // Case 55 re-lays the hand and opens the steal prompt without advancing.
                Transform MaskMessageTouZZ23 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ23.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ23 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ23.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ23.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Transform SetOutBallCard17 = Main.Find("Game/Midle/MySelfCard");
                // Same active-only layout as case 51, with the first visible card lifted by 20.
                int k17 = 0;
                for (int i = 0; i < SetOutBallCard17.childCount; i++)
                {

                    if (SetOutBallCard17.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (k17 == 0)
                        {
                            SetOutBallCard17.GetChild(i).transform.position = new Vector3(SetOutBallCard17.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * k17, SetOutBallCard17.transform.position.y + 20, SetOutBallCard17.transform.position.z);
                        }
                        else
                        {
                            SetOutBallCard17.GetChild(i).transform.position = new Vector3(SetOutBallCard17.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * k17, SetOutBallCard17.transform.position.y, SetOutBallCard17.transform.position.z);
                        }
                        k17++;
                    }
                }


                #region 我的选牌界面 传球
                // Steal prompt. Yes calls PlantoYes5_1.
                Transform SystemHintContentZ23 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentZ23.gameObject.SetActive(true);
                SystemHintContentZ23.Find("Message").GetComponent<Text>().text = "是否使用“抢断”牌进行抢断？";
                SystemHintContentZ23.Find("Yes").gameObject.SetActive(true);

                SystemHintContentZ23.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentZ23.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes5_1());


                //手指的生成
                Transform SystemHintZ23 = SystemHintContentZ23.Find("Yes/HandObj(Clone)");
                if (SystemHintZ23 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContentZ23.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SystemHintZ23.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SystemHintZ23.gameObject);
                }
                #endregion

                #region 点击(确定)阻断遮罩
                // A second lookup of the same two masks clears their listeners again at the end of
                // the case.
                Transform MaskMessageTouZZ22 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ22.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ22 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ22.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ22.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                break;
            case 56:
                #region 点击(确定)阻断遮罩
                // Case 56 shows the steal result, advances, and wires the masks to
                // PlanClick_BUSHU26 and PlanClick_BUSHU26_1.
                Transform MaskMessageTouZZ24 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ24.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ24 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ24.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ24.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                // Steal result: Player2 drops to 4 cards and the flame moves from Player5 to
                // Player2.
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
                Main.Find("Game/Player5/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“抢断”牌对大鸟进行抢断";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

                StepVal++;
                MaskMessageTouZZ24.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskMessageTouZZ24.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU26());
                MaskTouZZBettingZZ24.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ24.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ24.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU26_1());
                break;

            case 57:
                // Case 57 hides the banner, stops its pulse and clears revealed cards before the
                // next narration.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                StopCoroutine("BigAndSmall5");
                //清空翻出来的牌
                Transform GetOutContent18 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent18.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent18.GetChild(i).transform);
                        GetOutContent18.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();

                // The board is reset, then EnemyFlamePanel4 runs, as in case 53.
                InitGamePanel4();
                EnemyFlamePanel4();
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Narration: when a player passes, the marker of the player receiving the pass can
                // steal, and a successful steal gives them the ball.
                text2.text = "邮差：球员使用“传球”牌，<color=#bb0000>他的传球对象的对位盯防球员可以使用“抢断”牌。</color>“抢断”成功后，球权归对位盯防球员所有。";
                Img2.sprite = UserNoLight[25];

                // Player6 is given the flame for this demonstration.
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);

                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;

            case 58:

                #region 点击(确定)阻断遮罩
                // Case 58 plays the opponent's pass card and rebuilds the local hand, leaving
                // StepVal unchanged.
                Transform MaskMessageTouZ26 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ26.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting26 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting26.GetComponent<Button>() != null)
                {
                    MaskTouZBetting26.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                // Player6 keeps the flame and Player2 the arrow, and Player6's count drops to 4.
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                Main.Find("Game/Player6/CardNumber").GetComponent<Text>().text = "4";
                // OutCard2s_1 is started by name to show the pass.
                StartCoroutine("OutCard2s_1");

                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion

                Transform SetOutBallCard778 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCard778.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCard778.GetChild(i).transform);
                    SetOutBallCard778.GetChild(i).gameObject.SetActive(false);
                }
                #region 我自己的手牌
                // Five clones of Cards/Card_6_0, as in case 54.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 6, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCard778, false);

                }

                int GetChild16 = 0;
                for (int i = 0; i < SetOutBallCard778.childCount; i++)
                {
                    if (SetOutBallCard778.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        SetOutBallCard778.GetChild(i).transform.position = new Vector3(SetOutBallCard778.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild16, SetOutBallCard778.transform.position.y, SetOutBallCard778.transform.position.z);
                        GetChild16++;
                    }
                }
                #endregion

                // Clears the mask listeners after the rebuild, the same as at the start of the
                // case.
                MaskMessageTouZ26.GetComponent<Button>().onClick.RemoveAllListeners();
                if (MaskTouZBetting26.GetComponent<Button>() != null)
                {
                    MaskTouZBetting26.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                break;

            case 59:
                #region 点击(确定)阻断遮罩
                // Case 59 shows the second steal result, advances, and wires the masks to
                // PlanClick_BUSHU26_2 and PlanClick_BUSHU26_3.
                Transform MaskMessageTouZZ27 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ27.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ27 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ27.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ27.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
                Main.Find("Game/Player6/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                // The flame moves from Player6 to Player2, and then TeamFlamePanel4 is called.
                TeamFlamePanel4();
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“抢断”牌对威少进行抢断";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

                StepVal++;

                MaskMessageTouZZ27.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskMessageTouZZ27.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU26_2());
                MaskTouZZBettingZZ27.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ27.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ27.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU26_3());
                break;

            case 60:
                // Case 60 stops the banner pulse, hides the banner and clears revealed cards.
                StopCoroutine("BigAndSmall5");
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                //清空翻出来的牌
                Transform GetOutContent191 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent191.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent191.GetChild(i).transform);
                        GetOutContent191.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();
                //重置名字
                InitGamePanel4();
                // TeamFlamePanel4 runs after InitGamePanel4 here, as in case 59.
                TeamFlamePanel4();
                #region 点击(确定)阻断遮罩
                // The mask is found through Main.Find("Chapter4") instead of the Chapter4
                // argument. Several later cases use the same lookup.
                Transform MaskMessageTouZZ28 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ28.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ28 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ28.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ28.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Alley-oop narration: an attacker in the paint who is not holding the ball can
                // play a jump card, and a pass to them then adds 20% to their two-point hit rate.
                text2.text = "邮差：进攻方位于禁区的非持球球员可使用“跳跃”牌，进攻方持球球员将球权传给该名球员，可形成<color=#bb0000>空中接力</color>，此时该名球员的两分球投篮命中率增加20%。";
                Img2.sprite = UserNoLight[25];

                // Player2 keeps the flame, and the arrow is turned on for Player1.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player1/MySelf").gameObject.SetActive(true);

                StepVal++;

                MaskMessageTouZZ28.GetComponent<Button>().onClick.RemoveAllListeners();
                // The masks are wired to PlanClick_BUSHU34 and PlanClick_BUSHU34_1.
                MaskMessageTouZZ28.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU34());
                MaskTouZZBettingZZ28.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ28.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ28.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU34_1());
                break;

            case 61:

                #region 点击(确定)阻断遮罩
                // Case 61 opens the alley-oop prompt. It clears the masks, hides narration,
                // rebuilds the hand and does not advance StepVal.
                Transform MaskMessageTouZZ29 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ29.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ29 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ29.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ29.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion


                // The old hand is hidden and passed to DeleteCard.
                Transform SetOutBallCard7785 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCard7785.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCard7785.GetChild(i).transform);
                    SetOutBallCard7785.GetChild(i).gameObject.SetActive(false);
                }
                // Five clones of Cards/Card_5_0, with only the base and frame sprites set.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 5, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCard7785, false);

                }

                // Active-only layout, with the first visible card lifted by 20.
                int GetChild17 = 0;
                for (int i = 0; i < SetOutBallCard7785.childCount; i++)
                {
                    if (SetOutBallCard7785.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (GetChild17 == 0)
                        {
                            SetOutBallCard7785.GetChild(i).transform.position = new Vector3(SetOutBallCard7785.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild17, SetOutBallCard7785.transform.position.y + 20, SetOutBallCard7785.transform.position.z);
                        }
                        else
                        {
                            SetOutBallCard7785.GetChild(i).transform.position = new Vector3(SetOutBallCard7785.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild17, SetOutBallCard7785.transform.position.y, SetOutBallCard7785.transform.position.z);
                        }

                        GetChild17++;
                    }
                }


                #region 我的选牌界面 传球
                // Alley-oop prompt. Yes calls PlantoYes5_2.
                Transform SystemHintContentZ29 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentZ29.gameObject.SetActive(true);
                SystemHintContentZ29.Find("Message").GetComponent<Text>().text = "是否使用“跳跃”牌进行空中接力？";
                SystemHintContentZ29.Find("Yes").gameObject.SetActive(true);

                SystemHintContentZ29.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentZ29.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes5_2());


                //手指的生成
                Transform SystemHintZ29 = SystemHintContentZ29.Find("Yes/HandObj(Clone)");
                if (SystemHintZ29 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContentZ29.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SystemHintZ29.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SystemHintZ29.gameObject);
                }
                #endregion

                #region 点击(确定)阻断遮罩
                // The mask listeners are cleared again at the end of the case.
                Transform MaskMessageTouZZ30 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ30.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ30 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ30.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ30.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                break;
            #endregion
            case 62:
                #region 点击(确定)阻断遮罩
                // Case 62 opens the prompt for the pass that completes the alley-oop. It does not
                // advance StepVal.
                Transform MaskMessageTouZ31 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                // Chapter4/MsgPlan/UserImage is hidden here. Case 69 hides it again.
                Main.Find("Chapter4/MsgPlan/UserImage").gameObject.SetActive(false);
                MaskMessageTouZ31.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting31 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting31.GetComponent<Button>() != null)
                {
                    MaskTouZBetting31.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                // Player2 shows the flame and the arrow, and Player1's arrow is turned off.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player1/MySelf").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                #region 清空手牌
                Transform SetOutBallCard20 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCard20.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCard20.GetChild(i).transform);
                    SetOutBallCard20.GetChild(i).gameObject.SetActive(false);
                }
                #endregion
                #region 我自己的手牌
                // Five clones of Cards/Card_1_0, with only the base and frame sprites set.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 1, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCard20, false);

                }

                int GetChild19 = 0;
                for (int i = 0; i < SetOutBallCard20.childCount; i++)
                {
                    if (SetOutBallCard20.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (GetChild19 == 0)
                        {
                            SetOutBallCard20.GetChild(i).transform.position = new Vector3(SetOutBallCard20.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild19, SetOutBallCard20.transform.position.y + 20, SetOutBallCard20.transform.position.z);
                        }
                        else
                        {
                            SetOutBallCard20.GetChild(i).transform.position = new Vector3(SetOutBallCard20.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild19, SetOutBallCard20.transform.position.y, SetOutBallCard20.transform.position.z);
                        }
                        GetChild19++;
                    }
                }
                #endregion

                #region 传球的图标按钮
                // Pass prompt. Yes calls PlantoYes3_2.
                Transform GetBallContent = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                GetBallContent.gameObject.SetActive(true);
                GetBallContent.Find("Message").GetComponent<Text>().text = "是否使用“传球”牌进行传球？";
                GetBallContent.Find("Yes").gameObject.SetActive(true);

                GetBallContent.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                GetBallContent.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes3_2());


                //手指的生成
                Transform SystemHintZ32 = GetBallContent.Find("Yes/HandObj(Clone)");
                if (SystemHintZ32 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(GetBallContent.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SystemHintZ32.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SystemHintZ32.gameObject);
                }
                #endregion



                #region 点击(确定)阻断遮罩
                // These are the two objects fetched at the top of this case. Their listeners are
                // cleared again so both masks stay inert.
                MaskMessageTouZ31.GetComponent<Button>().onClick.RemoveAllListeners();
                if (MaskTouZBetting31.GetComponent<Button>() != null)
                {
                    MaskTouZBetting31.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                break;


            #region 自制动画画面
            case 63:
                #region 恢复传球
                // Case 63 records the pass 2 → 1 and animates it, and the arrow moves to Player1.
                lastBall = 2;
                currentBall = 1;
                PassBallEffect(lastBall, currentBall, 1);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(false);
                Main.Find("Game/Player1/MySelf").gameObject.SetActive(true);
                #endregion

                #region 取消策略遮罩
                // The old hand is hidden and passed to DeleteCard before the smaller hand is
                // built.
                Transform SetOutBallCardC = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCardC.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCardC.GetChild(i).transform);
                    SetOutBallCardC.GetChild(i).gameObject.SetActive(false);
                }
                #endregion


                #region 传球后的手牌
                // Four clones of Cards/Card_0_0.
                for (int i = 0; i < 4; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 0, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCardC, false);

                }
                int GetChild22 = 0;
                for (int i = 0; i < SetOutBallCardC.childCount; i++)
                {
                    if (SetOutBallCardC.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (GetChild22 == 0)
                        {
                            SetOutBallCardC.GetChild(i).transform.position = new Vector3(SetOutBallCardC.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild22, SetOutBallCardC.transform.position.y + 20, SetOutBallCardC.transform.position.z);
                        }
                        else
                        {
                            SetOutBallCardC.GetChild(i).transform.position = new Vector3(SetOutBallCardC.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild22, SetOutBallCardC.transform.position.y, SetOutBallCardC.transform.position.z);
                        }

                        GetChild22++;
                    }
                }
                #endregion

                #region 选牌界面 投篮
                // Shot prompt. Yes calls PlantoYes4_3. StepVal is not advanced in this case.
                Transform SystemHintContentC = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentC.gameObject.SetActive(true);
                SystemHintContentC.Find("Message").GetComponent<Text>().text = "是否使用“投篮”牌进行投篮？";
                SystemHintContentC.Find("Yes").gameObject.SetActive(true);

                SystemHintContentC.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentC.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes4_3());

                //手指的生成
                Transform SystemHintC = SystemHintContentC.Find("Yes/HandObj(Clone)");
                if (SystemHintC == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContentC.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SystemHintC.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SystemHintC.gameObject);
                }
                #endregion

                #region 点击(确定)阻断遮罩
                // The masks are cleared last, after the prompt is ready.
                Transform MaskMessageTouZA = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZA.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBettingA = Main.Find("Game/Background").gameObject;
                if (MaskTouZBettingA.GetComponent<Button>() != null)
                {
                    MaskTouZBettingA.GetComponent<Button>().onClick.RemoveAllListeners();
                }

                #endregion

                break;
            case 64:

                // Case 64 only advances. It changes nothing else.
                StepVal++;
                break;
            case 65:
                // Case 65 stops the banner pulse, clears revealed cards, resets the board and then
                // restyles Player3.
                StopCoroutine("BigAndSmall5");
                //清空翻出来的牌
                Transform GetOutContent19 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent19.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent19.GetChild(i).transform);
                        GetOutContent19.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();

                //重置名字
                InitGamePanel4();

                // Game is fetched once so Player3's children can be found relative to it.
                Transform GetGame = Main.Find("Game");

                // Player3's name, state, count of 5, rate of 20% and region label are rewritten.
                // It is moved to the left three-point position, which is assigned twice with the
                // same value.
                Transform FindStudentGame3 = GetGame.Find("Player3");
                FindStudentGame3.localPosition = PosThreeAreaLeftPlayer3;
                FindStudentGame3.Find("UserName").GetComponent<Text>().text = "魔术师";
                FindStudentGame3.Find("State").GetComponent<Text>().text = "被盯防";

                FindStudentGame3.Find("CardNumber").GetComponent<Text>().text = "5";
                FindStudentGame3.Find("HitRate").GetComponent<Text>().text = "20%";
                FindStudentGame3.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
                FindStudentGame3.localPosition = PosThreeAreaLeftPlayer3;
                // The new portrait is created before the old portrait children are passed to
                // DeleteCard, but it is parented only after that loop, so the loop never reaches
                // it. The 180° Y rotation mirrors it.
                GameObject student03Game = Instantiate(DynamicHeadPortrait[0], new Vector3(0, 0, 0), Quaternion.Euler(0, 180f, 0));
                Transform userimgGame = FindStudentGame3.Find("userImg");
                foreach (Transform child in userimgGame)
                {
                    StartCoroutine("DeleteCard", child);
                }
                student03Game.transform.SetParent(FindStudentGame3.Find("userImg"), false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Skill narration: some players have special skills, and when a skill's conditions
                // are met its button lights up and can be clicked.
                text2.text = "邮差：有的球员还有一些特殊的技能。在满足技能发动条件的情况下，<color=#bb0000>技能按钮为亮色，此时可点击发动技能。</color>";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Main.Find("Game/Player3/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player3/MySelf").gameObject.SetActive(true);

                StepVal++;
                break;

            case 66:

                // Case 66 hides narration, rebuilds the hand and enables the skill button. StepVal
                // is not advanced.
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                #region 卡牌
                Transform SetOutBallCardD = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCardD.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCardD.GetChild(i).transform);
                    SetOutBallCardD.GetChild(i).gameObject.SetActive(false);
                }
                // Five clones of Cards/Card_0_0, with only the base and frame sprites set.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 0, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCardD, false);

                }

                int GetChild23 = 0;
                for (int i = 0; i < SetOutBallCardD.childCount; i++)
                {
                    if (SetOutBallCardD.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        SetOutBallCardD.GetChild(i).transform.position = new Vector3(SetOutBallCardD.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild23, SetOutBallCardD.transform.position.y, SetOutBallCardD.transform.position.z);
                        GetChild23++;
                    }
                }
                #endregion

                #region 控制技能按钮
                // Skill1 is shown, enabled and relabelled.
                Button GetSkill1 = Main.Find("Game/SkillContent/Skill1").GetComponent<Button>();
                GetSkill1.gameObject.SetActive(true);
                GetSkill1.interactable = true;

                Main.Find("Game/SkillContent/Skill1/Text").GetComponent<Text>().text = "部署";
                // No listeners are removed before this one is added, so each run of this case adds
                // another PlanClick_BUSHU01 call to Skill1.
                GetSkill1.onClick.AddListener(() => PlanClick_BUSHU01());

                Transform SkillHandObj = Main.Find("Game/SkillContent/Skill/HandObj(Clone)");
                if (SkillHandObj == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    // A new pointer is parented under Skill1 at half size.
                    GreateObjH2.transform.SetParent(Main.Find("Game/SkillContent/Skill1"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SkillHandObj.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SkillHandObj.gameObject);
                }
                #endregion

                #region 点击(确定)阻断遮罩
                // The mask listeners are cleared last.
                Transform MaskMessageTouZZ35 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ35.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ35 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ35.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ35.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                break;

            case 67:

                // GameObject.Find searches the whole scene and returns a single active object with
                // this name, so this destroys at most one pointer.
                GameObject ClicktothePlayer = GameObject.Find("HandObj(Clone)");
                if (ClicktothePlayer != null)
                {
                    Destroy(ClicktothePlayer);
                }
                // Prompt asking the player to tap Player2's portrait to aim the skill.
                Transform ClicktothePlayer2 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                ClicktothePlayer2.gameObject.SetActive(true);
                ClicktothePlayer2.Find("Message").GetComponent<Text>().text = "点击小皇帝头像，对小皇帝发动“部署”！";
                ClicktothePlayer2.Find("Yes").gameObject.SetActive(true);

                ClicktothePlayer2.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes is disabled with PlantoYes_BUSHU2 attached. AddPlayerImgClick_BUSHU is then
                // called with 2.
                ClicktothePlayer2.Find("Yes").GetComponent<Button>().interactable = false;
                ClicktothePlayer2.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes_BUSHU2());

                //手指的生成
                Transform SystemHintZC = Main.Find("Game/Player2/HandObj(Clone)");
                if (SystemHintZC == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(Main.Find("Game/Player2/userImg"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                }
                else
                {
                    StartCoroutine("HandUpAndDown", SystemHintZC.gameObject);
                }

                //添加小皇帝的头像监听
                AddPlayerImgClick_BUSHU(2);

                // The Yes pointer is hidden because Yes cannot be clicked in this step.
                Transform HandObjYuMoonZC = ClicktothePlayer2.Find("Yes/HandObj(Clone)");
                if (HandObjYuMoonZC != null)
                {
                    HandObjYuMoonZC.gameObject.SetActive(false);
                }
                // StepVal is unchanged, so case 67 repeats if it is called again.
                break;

            case 68:

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                // Case 68 shows the skill result: Player3's count falls to 2 and Player2's rises
                // to 8.
                Main.Find("Game/Player3/CardNumber").GetComponent<Text>().text = "2";
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "8";
                // Player2's count label pulses until case 69 stops BigAndSmall3.
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player2/CardNumber"));
                Button GetSkill12 = Main.Find("Game/SkillContent/Skill1").GetComponent<Button>();
                // Skill1 is disabled and its label restored. Its listeners stay attached.
                GetSkill12.interactable = false;
                Main.Find("Game/SkillContent/Skill1/Text").GetComponent<Text>().text = "技能";
                StepVal++;
                break;

            case 69:
                // Case 69 stops the count pulse, hides UserImage and clears revealed cards.
                StopCoroutine("BigAndSmall3");
                Transform ContentPlayerBG = Main.Find("Chapter4/MsgPlan/UserImage");

                ContentPlayerBG.gameObject.SetActive(false);
                Transform GetOutContent20 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent20.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent20.GetChild(i).transform);
                        GetOutContent20.GetChild(i).gameObject.SetActive(false);
                    }
                }
                // PlayerOutCard_obj is emptied after the revealed cards are hidden.
                PlayerOutCard_obj.Clear();
                //重置名字
                InitGamePanel4();
                #region 点击(确定)阻断遮罩
                Transform MaskMessageTouZZ36 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ36.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ36 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ36.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ36.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Call-ball narration: while a teammate holds the ball, a player with a good hand
                // can press the call button to ask for it.
                text2.text = "邮差：在队友持球时，<color=#bb0000>如果觉得自己手牌不错，可点击叫球按钮，呼唤队友把球权交给自己。</color>";
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Main.Find("Game/Player3/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                StepVal++;
                MaskMessageTouZZ36.GetComponent<Button>().onClick.RemoveAllListeners();
                // The masks are wired to PlanClick_BUSHU36 and PlanClick_BUSHU36_1.
                MaskMessageTouZZ36.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU36());
                MaskTouZZBettingZZ36.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ36.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ36.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU36_1());
                break;

            case 70:

                #region 点击(确定)阻断遮罩
                // Case 70 hides narration, rebuilds the hand, enables CallBall and, unlike most
                // prompt cases, advances StepVal.
                Transform MaskMessageTouZZ37 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ37.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ37 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ37.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ37.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                #region 取消策略遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion
                // The old hand is hidden and passed to DeleteCard.
                Transform SetOutBallCardH = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCardH.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCardH.GetChild(i).transform);
                    SetOutBallCardH.GetChild(i).gameObject.SetActive(false);
                }
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 0, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCardH, false);

                }

                int GetChild24 = 0;
                for (int i = 0; i < SetOutBallCardH.childCount; i++)
                {
                    if (SetOutBallCardH.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        SetOutBallCardH.GetChild(i).transform.position = new Vector3(SetOutBallCardH.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild24, SetOutBallCardH.transform.position.y, SetOutBallCardH.transform.position.z);
                        GetChild24++;
                    }
                }
                // CallBall is shown and enabled.
                Button CallBall = Main.Find("Game/SkillContent/CallBall").GetComponent<Button>();
                CallBall.gameObject.SetActive(true);
                CallBall.interactable = true;
                // No listeners are removed before this one is added, so each run adds another
                // PlanClick_BUSHU38 call.
                CallBall.onClick.AddListener(() => PlanClick_BUSHU38());


                // The CallBall pointer is found by its clone name and reused, or created at half
                // size.
                Transform SkillHandObj2 = Main.Find("Game/SkillContent/CallBall/HandObj(Clone)");
                if (SkillHandObj2 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(Main.Find("Game/SkillContent/CallBall"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SkillHandObj2.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SkillHandObj2.gameObject);
                }


                #region 点击(确定)阻断遮罩
                Transform MaskMessageTouZZ39 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ39.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ39 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ39.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ39.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                // Advances once the prompt and the masks are set.
                StepVal++;
                break;

            case 71:

                // Case 71 pulses the banner container without changing its text. Case 72 stops it.
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
                StepVal++;
                break;

            case 72:
                // Case 72 stops the pulse, hides the banner and clears revealed cards.
                StopCoroutine("BigAndSmall5");
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);

                //清空翻出来的牌
                Transform GetOutContent21 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent21.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent21.GetChild(i).transform);
                        GetOutContent21.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();
                //重置名字
                InitGamePanel4();
                #region 点击(确定)阻断遮罩
                Transform MaskMessageTouZZ40 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ40.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ40 = Main.Find("Game/Background").gameObject;

                // CallBall is disabled again after its demonstration.
                Button CallBall2 = Main.Find("Game/SkillContent/CallBall").GetComponent<Button>();
                CallBall2.interactable = false;
                if (MaskTouZZBettingZZ40.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ40.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // Dead-ball narration: if the ball holder has neither a shot card nor a pass card,
                // the ball is dead, the round ends and the other side serves.
                text2.text = "邮差：在攻防阶段中，<color=#bb0000>持球球员手中既无“投篮”牌也无“传球”牌，为死球，</color>此轮立即结束，由另一方发球。";
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);

                StepVal++;
                MaskMessageTouZZ40.GetComponent<Button>().onClick.RemoveAllListeners();
                // The masks are wired to PlanClick_BUSHU39 and PlanClick_BUSHU39_1.
                MaskMessageTouZZ40.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU39());
                MaskTouZZBettingZZ40.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ40.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ40.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU39_1());

                break;

            case 73:

                #region 点击(确定)阻断遮罩
                // Case 73 hides narration, plays a sound, rebuilds the hand, shows the dead-ball
                // banner and advances.
                Transform MaskMessageTouZZ42 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ42.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ42 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ42.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ42.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                // Root is used without a null check here. Effect clip 12 is played on the first
                // AudioSource of EffectObj's child "3".
                GameObject RootMusic42 = GameObject.Find("Root");
                Music musicManager42 = RootMusic42.GetComponent<Music>();
                AudioSource[] audios42 = (musicManager42.EffectObj.transform.Find("3")).GetComponents<AudioSource>();
                audios42[0].clip = musicManager42.EffectMusic[12];
                audios42[0].Play();
                Transform SetOutBallCard12 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < SetOutBallCard12.childCount; i++)
                {
                    StartCoroutine("DeleteCard", SetOutBallCard12.GetChild(i).transform);
                    SetOutBallCard12.GetChild(i).gameObject.SetActive(false);
                }


                // Five clones of Cards/Card_6_0, laid out without a lift.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 6, 0);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(SetOutBallCard12, false);

                }

                int GetChild25 = 0;
                for (int i = 0; i < SetOutBallCard12.childCount; i++)
                {
                    if (SetOutBallCard12.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        SetOutBallCard12.GetChild(i).transform.position = new Vector3(SetOutBallCard12.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild25, SetOutBallCard12.transform.position.y, SetOutBallCard12.transform.position.z);
                        GetChild25++;
                    }
                }


                // The banner shows a dead ball for the home team and pulses.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "主队死球";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

                StepVal++;

                MaskMessageTouZZ42.GetComponent<Button>().onClick.RemoveAllListeners();
                // The masks are wired to PlanClick_BUSHU39_0 and PlanClick_BUSHU39_0_1.
                MaskMessageTouZZ42.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU39_0());
                MaskTouZZBettingZZ42.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ42.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ42.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU39_0_1());

                break;

            case 74:

                #region 点击(确定)阻断遮罩
                // Case 74 moves the board to the rebound layout.
                Transform MaskMessageTouZZ43 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ43.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ43 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ43.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ43.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion


                // Region labels for players 1–3 and 4–6 become paint, two-point and three-point.
                Main.Find("Game/Player1/CurrentRegion").GetComponent<Text>().text = "禁区";
                Main.Find("Game/Player2/CurrentRegion").GetComponent<Text>().text = "两分区";
                Main.Find("Game/Player3/CurrentRegion").GetComponent<Text>().text = "三分区";
                Main.Find("Game/Player4/CurrentRegion").GetComponent<Text>().text = "禁区";
                Main.Find("Game/Player5/CurrentRegion").GetComponent<Text>().text = "两分区";
                Main.Find("Game/Player6/CurrentRegion").GetComponent<Text>().text = "三分区";

                // Each player is moved to the stored position for its zone and side.
                Main.Find("Game/Player1").transform.localPosition = PosImposeAreaLeftPlayer1;
                Main.Find("Game/Player2").transform.localPosition = PosTwoAreaLeftPlayer2;
                Main.Find("Game/Player3").transform.localPosition = PosThreeAreaLeftPlayer3;
                Main.Find("Game/Player4").transform.localPosition = PosImposeAreaRightPlayer1;
                Main.Find("Game/Player5").transform.localPosition = PosTwoAreaRightPlayer2;
                Main.Find("Game/Player6").transform.localPosition = PosThreeAreaRightPlayer3;

                // Hit rates are reset: the home side shows 60%, 40% and 0%, and the away side 20%
                // each.
                Main.Find("Game/Player1/HitRate").GetComponent<Text>().text = "60%";
                Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "40%";
                Main.Find("Game/Player3/HitRate").GetComponent<Text>().text = "0%";
                Main.Find("Game/Player4/HitRate").GetComponent<Text>().text = "20%"; //投射命中率为20%
                Main.Find("Game/Player5/HitRate").GetComponent<Text>().text = "20%"; //投射命中率为20%
                Main.Find("Game/Player6/HitRate").GetComponent<Text>().text = "20%"; //投射命中率为20%


                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Rebound narration: if a shot misses, the rebound phase starts, and the players
                // furthest in on each side contest the rebound first.
                text2.text = "邮差：若投篮未命中，则进入篮板球阶段。<color=#bb0000>攻防双方区域最靠内的球员优先争抢篮板球。</color>";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "篮板球阶段";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);

                // Player2's flame and arrow are turned off and Player1 takes the arrow.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(false);
                Main.Find("Game/Player1/MySelf").gameObject.SetActive(true);
                StepVal++;

                MaskMessageTouZZ43.GetComponent<Button>().onClick.RemoveAllListeners();
                // The masks are wired to PlanClick_BUSHU39_2 and PlanClick_BUSHU39_3.
                MaskMessageTouZZ43.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU39_2());
                MaskTouZZBettingZZ43.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ43.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ43.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU39_3());

                break;

            case 75:

                #region 点击(确定)阻断遮罩
                // Case 75 hides narration, writes the rebound text into the banner and pulses it.
                Transform MaskMessageTouZZ45 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZZ45.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZZBettingZZ45 = Main.Find("Game/Background").gameObject;
                if (MaskTouZZBettingZZ45.GetComponent<Button>() != null)
                {
                    MaskTouZZBettingZZ45.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                #region 取消界面遮罩
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #endregion
                // The banner text is written before the pulse starts.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "篮板球阶段";
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));

                StepVal++;

                MaskMessageTouZZ45.GetComponent<Button>().onClick.RemoveAllListeners();
                // The masks are wired to PlanClick_BUSHU39_4 and PlanClick_BUSHU39_5.
                MaskMessageTouZZ45.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU39_4());
                MaskTouZZBettingZZ45.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZZBettingZZ45.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZZBettingZZ45.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU39_5());

                break;

            case 76:
                // Case 76 stops the banner pulse and pulses the region labels of Player1 and
                // Player4, the two paint players named in the rebound narration.
                StopCoroutine("BigAndSmall5");
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player1/CurrentRegion"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player4/CurrentRegion"));
                StepVal++;
                break;

            case 77:
                // Case 77 writes the same layout as case 74 again: labels, positions and hit
                // rates.
                Main.Find("Game/Player1/CurrentRegion").GetComponent<Text>().text = "禁区";
                Main.Find("Game/Player2/CurrentRegion").GetComponent<Text>().text = "两分区";
                Main.Find("Game/Player3/CurrentRegion").GetComponent<Text>().text = "三分区";
                Main.Find("Game/Player4/CurrentRegion").GetComponent<Text>().text = "禁区";
                Main.Find("Game/Player5/CurrentRegion").GetComponent<Text>().text = "两分区";
                Main.Find("Game/Player6/CurrentRegion").GetComponent<Text>().text = "三分区";

                Main.Find("Game/Player1").transform.localPosition = PosImposeAreaLeftPlayer1;
                Main.Find("Game/Player2").transform.localPosition = PosTwoAreaLeftPlayer2;
                Main.Find("Game/Player3").transform.localPosition = PosThreeAreaLeftPlayer3;
                Main.Find("Game/Player4").transform.localPosition = PosImposeAreaRightPlayer1;
                Main.Find("Game/Player5").transform.localPosition = PosTwoAreaRightPlayer2;
                Main.Find("Game/Player6").transform.localPosition = PosThreeAreaRightPlayer3;

                Main.Find("Game/Player1/HitRate").GetComponent<Text>().text = "60%";
                Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "40%";
                Main.Find("Game/Player3/HitRate").GetComponent<Text>().text = "0%";
                Main.Find("Game/Player4/HitRate").GetComponent<Text>().text = "20%"; //投射命中率为20%
                Main.Find("Game/Player5/HitRate").GetComponent<Text>().text = "20%"; //投射命中率为20%
                Main.Find("Game/Player6/HitRate").GetComponent<Text>().text = "20%"; //投射命中率为20%


                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Narration: playing a screen card gives first claim on the rebound.
                text2.text = "邮差：<color=#bb0000>使用卡位牌可优先获得篮板球。</color>";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "篮板球阶段";

                Main.Find("Game/Player2/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(false);
                Main.Find("Game/Player1/MySelf").gameObject.SetActive(true);

                #region 清空手牌
                // The hand cards are passed to DeleteCard but not hidden.
                Transform Hand = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < Hand.childCount; i++)
                {
                    StartCoroutine("DeleteCard", Hand.GetChild(i).transform);
                }
                #endregion
                // This case advances once, at the end.
                StepVal++;

                break;

            case 78:

                // Case 78 opens the screen-for-rebound prompt and does not advance.
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                #region 点击(确定)阻断遮罩
                Transform MaskMessageTouZ1533 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ1533.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting1533 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting1533.GetComponent<Button>() != null)
                {
                    MaskTouZBetting1533.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                Transform Content83 = Main.Find("Game/Midle/MySelfCard");

                // Moves the old hand out from the back, as in case 40, so the foreach below sees
                // only the new cards.
                for (int c = Content83.childCount - 1; c >= 0; c--)
                {
                    Transform child = Content83.GetChild(c);
                    child.SetParent(Main, false);
                    child.gameObject.SetActive(false);
                    StartCoroutine("DeleteCard", child.transform);
                }

                #region 生成自己的手牌

                // Five clones of Cards/Card_4_0, with only the base and frame sprites set.
                for (int i = 0; i < 5; i++)
                {

                    string strName = String.Format("Cards/Card_{0}_{1}", 4, 0);
                    GameObject GreateObj12 = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj12);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(Content83, false);

                }
                // The first new card is lifted by 20. The old ones were moved out above.
                int GetChild26 = 0;
                foreach (Transform child in Content83)
                {
                    if (GetChild26 == 0)
                    {
                        child.transform.position = new Vector3(Content83.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild26, Content83.transform.position.y + 20, Content83.transform.position.z);
                    }
                    else
                    {
                        child.transform.position = new Vector3(Content83.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild26, Content83.transform.position.y, Content83.transform.position.z);
                    }
                    GetChild26++;
                }
                #endregion

                #region 我的牌界面 
                // Rebound prompt. Yes calls PlantoYes6_0.
                Transform SystemHintContentD8 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentD8.gameObject.SetActive(true);
                SystemHintContentD8.Find("Message").GetComponent<Text>().text = "是否使用“卡位”牌争抢篮板球？";
                SystemHintContentD8.Find("Yes").gameObject.SetActive(true);
                SystemHintContentD8.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentD8.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes6_0());


                //手指的生成
                Transform SystemHintD8 = SystemHintContentD8.Find("Yes/HandObj(Clone)");
                if (SystemHintD8 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContentD8.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SystemHintD8.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SystemHintD8.gameObject);
                }


                #endregion
                break;

            case 79:
                // Case 79 shows Player1's rebound screen in the banner, gives Player1 the flame
                // and advances.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "加嫂使用“卡位”牌争抢篮板球";
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
                Main.Find("Game/Player1/Flame").gameObject.SetActive(true);

                StepVal++;

                #region 点击(确定)阻断遮罩
                Transform MaskMessageTouZ1534 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ1534.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting1534 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting1534.GetComponent<Button>() != null)
                {
                    MaskTouZBetting1534.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                // The masks are wired to PlanClick_CARDWAIT_BEIJATOUZ0 and
                // PlanClick_CARDWAIT_BEIJATOUZ2.
                MaskMessageTouZ1534.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskMessageTouZ1534.GetComponent<Button>().onClick.AddListener(() => PlanClick_CARDWAIT_BEIJATOUZ0());
                MaskTouZBetting1534.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZBetting1534.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZBetting1534.GetComponent<Button>().onClick.AddListener(() => PlanClick_CARDWAIT_BEIJATOUZ2());

                break;

            case 80:
                //清空翻出来的牌
                Transform GetOutContent22 = Main.Find("Game/Midle/ShowOutHandCard");
                // Case 80 clears revealed cards past index 4.
                for (int i = 0; i < GetOutContent22.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent22.GetChild(i).transform);
                        GetOutContent22.GetChild(i).gameObject.SetActive(false);
                    }
                }

                // The hand cards are passed to DeleteCard without being hidden.
                Transform Hand2 = Main.Find("Game/Midle/MySelfCard");
                foreach (Transform child in Hand2)
                {
                    StartCoroutine("DeleteCard", child);
                }


                // The tracking list is emptied after both loops.
                PlayerOutCard_obj.Clear();


                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Narration: a jump card also gives first claim on the rebound.
                text2.text = "邮差：<color=#bb0000>使用跳跃牌也可优先获得篮板球。</color>";
                Img2.sprite = UserNoLight[25];

                StepVal++;
                break;

            case 81:

                // Case 81 hides narration and Player1's flame, rebuilds the hand and opens the
                // jump prompt. It does not advance.
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Main.Find("Game/Player1/Flame").gameObject.SetActive(false);
                Transform Content84 = Main.Find("Game/Midle/MySelfCard");

                // Moves the old hand out from the back, so only the new clones remain as children.
                for (int c = Content84.childCount - 1; c >= 0; c--)
                {
                    Transform child = Content84.GetChild(c);
                    child.SetParent(Main, false);
                    child.gameObject.SetActive(false);
                    StartCoroutine("DeleteCard", child.transform);
                }

                // Five clones of Cards/Card_5_1.
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 5, 1);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(Content84, false);

                }
                // activeSelf check plus a lift on the first visible card.
                int GetChild27 = 0;
                foreach (Transform child in Content84)
                {
                    if (child.gameObject.activeSelf)
                    {
                        if (GetChild27 == 0)
                        {
                            child.transform.position = new Vector3(Content84.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild27, Content84.transform.position.y + 20, Content84.transform.position.z);
                        }
                        else
                        {
                            child.transform.position = new Vector3(Content84.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild27, Content84.transform.position.y, Content84.transform.position.z);
                        }
                        GetChild27++;
                    }
                }


                // Jump prompt. Yes calls PlantoYes6_1.
                Transform SystemHintContentD7 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentD7.gameObject.SetActive(true);
                SystemHintContentD7.Find("Message").GetComponent<Text>().text = "是否使用“跳跃”牌争抢篮板球？";
                SystemHintContentD7.Find("Yes").gameObject.SetActive(true);
                SystemHintContentD7.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentD7.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes6_1());


                //手指的生成
                Transform SystemHintD7 = SystemHintContentD7.Find("Yes/HandObj(Clone)");
                if (SystemHintD7 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContentD7.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SystemHintD7.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SystemHintD7.gameObject);
                }

                #region 点击(确定)阻断遮罩
                // The mask listeners are cleared last.
                Transform MaskMessageTouZ15344 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ15344.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting15344 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting15344.GetComponent<Button>() != null)
                {
                    MaskTouZBetting15344.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                break;

            case 82://跳跃获得篮板球

                // Case 82 shows the jump-for-rebound result: the banner is shown and pulsed, and
                // Player1 drops to 4 cards and gets the flame.
                GameObject RootMusic82 = GameObject.Find("Root");
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "加嫂使用“跳跃”牌争抢篮板球";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
                Main.Find("Game/Player1/CardNumber").GetComponent<Text>().text = "4";
                Main.Find("Game/Player1/Flame").gameObject.SetActive(true);

                StepVal++;
                break;

            case 83://文本显示
                // Case 83 resets the board and passes the hand cards to DeleteCard without hiding
                // them.
                InitGamePanel4();
                Transform Content833 = Main.Find("Game/Midle/MySelfCard");
                foreach (Transform child in Content833)
                {
                    StartCoroutine("DeleteCard", child);
                }

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Narration: if both sides play a screen card and a jump card, the taller player
                // gets the rebound, and if everything is equal the defending side gets it.
                text2.text = "邮差：如果攻防双方均使用“卡位”牌和“跳跃”牌，<color=#bb0000>则身高较高的球员获得篮板球。</color>若所有条件均相同，则<color=#bb0000>防守方获得篮板球。</color>";
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Main.Find("Game/Player2/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(false);
                Main.Find("Game/Player1/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            case 84:
                // Case 84 resets the board and clears revealed cards before the discard narration.
                InitGamePanel4();
                //清空翻出来的牌
                Transform GetOutContent221 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < GetOutContent221.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", GetOutContent221.GetChild(i).transform);
                        GetOutContent221.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Discard narration: after a made shot, each player may hold at most four cards
                // and must discard the extra.
                text2.text = "邮差：投篮命中，进入弃牌阶段。<color=#bb0000>每位球员手牌不得多于4张，若超出需弃牌。</color>";
                Img2.sprite = UserNoLight[25];

                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "弃牌阶段";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);

                // Player2's flame is hidden and the arrow moves from Player1 to Player2.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player1/MySelf").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);


                Transform Hand3 = Main.Find("Game/Midle/MySelfCard");
                // Moves the hand out from the back, so case 85 starts with an empty container.
                for (int c = Hand3.childCount - 1; c >= 0; c--)
                {
                    Transform child = Hand3.GetChild(c);
                    child.SetParent(Main, false);
                    child.gameObject.SetActive(false);
                    StartCoroutine("DeleteCard", child.transform);
                }
                StepVal++;

                break;

            case 85:
                // Case 85 builds the over-limit hand for the discard demonstration. It adds five
                // Card_8_3 clones without clearing first, relying on case 84 having moved the
                // previous hand out.
                Chapter4.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Transform Content834 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < 5; i++)
                {
                    string strName = String.Format("Cards/Card_{0}_{1}", 8, 3);
                    GameObject GreateObj = Resources.Load<GameObject>(strName);
                    GameObject GreateObj2 = GameObject.Instantiate(GreateObj);
                    //控制牌的大小
                    GreateObj2.transform.localScale = Vector2.one * myselfCardFixSize;
                    GreateObj2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    GreateObj2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];


                    GreateObj2.transform.SetParent(Content834, false);

                }
                // The first card is lifted by 20, and the rest sit on the container's y.
                int GetChild28 = 0;
                foreach (Transform child in Content834)
                {
                    if (GetChild28 == 0)
                    {
                        child.transform.position = new Vector3(Content834.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild28, Content834.transform.position.y + 20, Content834.transform.position.z);
                    }
                    else
                    {
                        child.transform.position = new Vector3(Content834.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f) * GetChild28, Content834.transform.position.y, Content834.transform.position.z);
                    }
                    GetChild28++;
                }

                // Discard prompt. Yes calls PlantoYes7.
                Transform SystemHintContentD9 = Main.Find("Game/Midle/SystemHint");
                //系统指引的控制
                SystemHintContentD9.gameObject.SetActive(true);
                SystemHintContentD9.Find("Message").GetComponent<Text>().text = "当前手牌数超过4张，请弃牌。";
                SystemHintContentD9.Find("Yes").gameObject.SetActive(true);
                SystemHintContentD9.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHintContentD9.Find("Yes").GetComponent<Button>().onClick.AddListener(() => PlantoYes7());


                //手指的生成
                Transform SystemHintD9 = SystemHintContentD9.Find("Yes/HandObj(Clone)");
                if (SystemHintD9 == null)
                {
                    GameObject GreateObjH = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject GreateObjH2 = GameObject.Instantiate(GreateObjH);
                    GreateObjH2.transform.SetParent(SystemHintContentD9.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", GreateObjH2);
                    GreateObjH2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    SystemHintD9.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", SystemHintD9.gameObject);
                }

                #region 点击(确定)阻断遮罩
                // The mask listeners are cleared last. StepVal stays at 85.
                Transform MaskMessageTouZ153447 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ153447.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting153447 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting153447.GetComponent<Button>() != null)
                {
                    MaskTouZBetting153447.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion
                break;
            #endregion

                #region 画面结束
            //画面结束
            case 86:
                #region 点击(确定)阻断遮罩
                // Case 86 clears both masks and wires them to PlanClick_CARDWAIT_BEIJATOUZ3 and
                // PlanClick_CARDWAIT_BEIJATOUZ4, then hides narration and advances.
                Transform MaskMessageTouZ1536 = Main.Find("Chapter4").gameObject.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ1536.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting1536 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting1536.GetComponent<Button>() != null)
                {
                    MaskTouZBetting1536.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                // Removing the listeners a second time right after the clear above has no further
                // effect. The new listener follows.
                MaskMessageTouZ1536.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskMessageTouZ1536.GetComponent<Button>().onClick.AddListener(() => PlanClick_CARDWAIT_BEIJATOUZ3());

                MaskTouZBetting1536.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZBetting1536.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZBetting1536.GetComponent<Button>().onClick.AddListener(() => PlanClick_CARDWAIT_BEIJATOUZ4());

                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                StepVal++;
                break;
            //结束教学
            case 87:
                // Case 87 advances before branching, so the recursive call in the else branch runs
                // case 88 in the same click.
                StepVal++;

                // When the user's TeachingChapterVal is 1, the closing narration is shown and the
                // case waits for the next call.
                if (Root.data.MyUser.TeachingChapterVal == 1)
                {
                    Message2.gameObject.SetActive(true);
                    Img2.gameObject.SetActive(true);

                    Message1.gameObject.SetActive(false);
                    Img1.gameObject.SetActive(false);
                    text2.text = "邮差：你现在对篮球也有了基本的了解。为了让你更加迅速地成长，我们会助你一臂之力。";
                    Img2.sprite = UserNoLight[25];
                }
                else
                {
                    PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;

            case 88:
                // IsGet is cleared here and read in case 93. StepVal is advanced first, so the
                // recursive call below runs case 89, not case 88 again.
                IsGet = false;
                StepVal++;
                #region 点击(确定)阻断遮罩
                Transform MaskMessageTouZ37 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ37.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting37 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting37.GetComponent<Button>() != null)
                {
                    MaskTouZBetting37.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                #region 领取奖励
                // When TeachingChapterVal is 1, a CSLogic_GetTeachingGoods request is sent with
                // the user ID and two integers, both 1. Otherwise the method recurses into case
                // 89, which recurses into case 90.
                if (Root.data.MyUser.TeachingChapterVal == 1)
                {
                    ProtocolBytes bytes20 = new ProtocolBytes();
                    bytes20.AddString("CSLogic_GetTeachingGoods");
                    bytes20.AddInt(Root.data.MyUser.ID);
                    bytes20.AddInt(1);
                    bytes20.AddInt(1);
                    NetMgr.srvConn.Send(bytes20);
                }
                else
                {
                    PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
                }

                // The masks are wired after the branch, so on the recursive path these listeners
                // are set after cases 89 and 90 have already run.
                MaskMessageTouZ37.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskMessageTouZ37.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU53());
                MaskTouZBetting37.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZBetting37.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZBetting37.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU54());


                #endregion
                break;

            case 89:

                // Case 89 advances and recurses at once, so it never waits for a click and hands
                // control straight to case 90.
                StepVal++;
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
                break;

            case 90:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);

                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                // Closing narration inviting the player to try a beginner match, where hit rates
                // and attack values get a bonus.
                text2.text = "邮差：一下说了这么多，聪明如你肯定也听得云里雾里。接下来，就到新手场中锻炼一下吧~在新手场中，每名球员的投篮命中率和进攻能力值均得到了一定程度的加成。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;

            case 91:

                // Case 91 advances to 92 first. With TeachingChapterVal 1, the game leaves the
                // tutorial for the main canvas. With any other value it jumps to 95 and runs that
                // case at once. IsOneNewRoomMatch is set to true on both paths.
                StepVal++;
                if (Root.data.MyUser.TeachingChapterVal == 1)
                {
                    // Main is hidden before the main canvas is shown or opened.
                    Main.gameObject.SetActive(false);

                    // An existing MainCanvas(Clone) under Main's parent is reused. If there is
                    // none, PanelMgr opens one.
                    if (Main.parent.transform.Find("MainCanvas(Clone)") != null)
                    {
                        Main.parent.transform.Find("MainCanvas(Clone)").gameObject.SetActive(true);
                    }
                    else
                    {
                        PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
                    }

                    // The canvas is looked up again by name and used without a null check, so the
                    // panel opened above must end up under Main.parent with that name.
                    Transform StepContentobj = Main.parent.Find("MainCanvas(Clone)");
                    StepContentobj.gameObject.SetActive(true);
                    Transform GetContentobj = StepContentobj;
                    // The beginner-room button gets a Click_To_NewmanRoom(0, 3) listener.
                    Button _NewmanRoomButton = GetContentobj.Find("b_NewmanRoom").GetComponent<Button>();
                    _NewmanRoomButton.onClick.RemoveListener(() => Click_To_NewmanRoom(0, 3));
                    _NewmanRoomButton.onClick.AddListener(() => Click_To_NewmanRoom(0, 3));
                    // A new pointer is placed on that button and animated with HandUpAndDown6_1.
                    // It is not rescaled.
                    GameObject HandHint = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject Instantiatehand = Instantiate(HandHint);
                    Instantiatehand.transform.SetParent(_NewmanRoomButton.transform, false);

                    StartCoroutine("HandUpAndDown6_1", Instantiatehand);

                    // The remaining coroutines and GoToGoToMain are started with the values
                    // written here, and BigAndSmall7 is stopped by name.
                    StartCoroutine("ButtonNotCanUse7");
                    GoToGoToMain("b_NewmanRoom");
                    StopCoroutine("BigAndSmall7");
                    StartCoroutine("ShowTeachingFrom", 18f);
                }
                else
                {
                    StepVal = 95;
                    PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
                }
                // IsOneNewRoomMatch is set after either branch. Case 92 clears it again.
                IsOneNewRoomMatch = true;

                break;

            case 92:

                // Case 92 clears IsOneNewRoomMatch and shows a message box built from the
                // other/Message prefab.
                IsOneNewRoomMatch = false;
                GameObject Message = Resources.Load<GameObject>("other/Message");
                GameObject ShopMessage8 = Instantiate(Message);
                // If there is no Tips object two levels above Main, the box stays unparented.
                Transform GetTis = Main.parent.parent.Find("Tips");
                if (GetTis != null)
                {
                    ShopMessage8.transform.SetParent(GetTis, false);
                }
                ShopMessage8.transform.Find("UpLevel").gameObject.SetActive(false);
                ShopMessage8.transform.Find("Message/Body/Text").gameObject.SetActive(true);
                String Text8 = string.Empty;
                Text8 = "恭喜，完成一场新手场游戏，点击确定继续。";

                // Yes is the only way forward: it advances StepVal, runs case 93 at once and
                // destroys the box. The lambda captures this call's arguments, so the later click
                // reuses the same panels. Case 92 itself does not advance.
                Button Yes8 = ShopMessage8.transform.Find("Message/Yes").GetComponent<Button>();
                Yes8.onClick.RemoveAllListeners();
                Yes8.onClick.AddListener(() =>
                {

                    StepVal++;
                    PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);

                    Destroy(ShopMessage8);
                });

                Button No8 = ShopMessage8.transform.Find("Message/No").GetComponent<Button>();
                No8.onClick.RemoveAllListeners();
                // No is disabled and has no listeners.
                No8.interactable = false;


                ShopMessage8.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                ShopMessage8.transform.Find("Message/Body/Text").GetComponent<Text>().text = Text8;
                break;

            case 93:
                // Case 93 advances to 94 before branching, then clears the mask listeners.
                StepVal++;

                #region 点击(确定)阻断遮罩
                Transform MaskMessageTouZ3713 = Chapter4.transform.Find("MsgPlan/Mask");
                MaskMessageTouZ3713.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskTouZBetting3713 = Main.Find("Game/Background").gameObject;
                if (MaskTouZBetting3713.GetComponent<Button>() != null)
                {
                    MaskTouZBetting3713.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                #endregion

                // The goods request is sent only when TeachingChapterVal is 1 and IsGet is true.
                // Otherwise case 94 runs at once, before the masks are wired below.
                if (Root.data.MyUser.TeachingChapterVal == 1 && IsGet == true)
                {
                    ProtocolBytes bytes20 = new ProtocolBytes();
                    bytes20.AddString("CSLogic_GetTeachingGoods");
                    bytes20.AddInt(Root.data.MyUser.ID);
                    bytes20.AddInt(1);
                    bytes20.AddInt(1);
                    NetMgr.srvConn.Send(bytes20);
                }
                else
                {
                    PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
                }


                // The masks are wired to PlanClick_BUSHU49 and PlanClick_BUSHU50 after the branch.
                MaskMessageTouZ3713.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskMessageTouZ3713.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU49());
                MaskTouZBetting3713.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskTouZBetting3713.GetComponent<Button>().onClick.RemoveAllListeners();
                MaskTouZBetting3713.GetComponent<Button>().onClick.AddListener(() => PlanClick_BUSHU50());
                break;

            case 94:
                // With TeachingChapterVal 1, case 94 sends a goods request with the integers 1 and
                // 11 and starts Message7_YesOnClick with 4, leaving StepVal at 94.
                if (Root.data.MyUser.TeachingChapterVal == 1)
                {
                    ProtocolBytes bytes44 = new ProtocolBytes();
                    bytes44.AddString("CSLogic_GetTeachingGoods");
                    bytes44.AddInt(Root.data.MyUser.ID);
                    bytes44.AddInt(1);
                    bytes44.AddInt(11);
                    NetMgr.srvConn.Send(bytes44);
                    StartCoroutine("Message7_YesOnClick", 4);
                }
                else
                {
                    // Any other TeachingChapterVal advances to 95 and runs that case immediately.
                    StepVal++;
                    PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;

            //选择返回
            case 95:

                // Case 95 sends CSLogic_TeacherEnd with the user ID and 2, then tears down the
                // board. StepVal is not advanced, so every further call sends the end message
                // again.
                ProtocolBytes bytes1 = new ProtocolBytes();
                bytes1.AddString("CSLogic_TeacherEnd");
                bytes1.AddInt(Root.data.MyUser.ID);
                bytes1.AddInt(2);
                NetMgr.srvConn.Send(bytes1);

                // The MsgPlan mask is fetched from the Chapter4 argument.
                Transform MaskMessage2 = Chapter4.transform.Find("MsgPlan/Mask");
                // A Button is added to the mask if it has none, so the onClick access below always
                // has a target.
                if (MaskMessage2.GetComponent<Button>() == null)
                {
                    MaskMessage2.gameObject.AddComponent<Button>();
                }
                MaskMessage2.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject MaskBg2 = Main.Find("Game/Background").gameObject;
                // The background's Button is used here without the null check that earlier cases
                // apply.
                MaskBg2.GetComponent<Button>().transition = Selectable.Transition.None;
                MaskBg2.GetComponent<Button>().onClick.RemoveAllListeners();

                // Unlike the step-by-step clean-ups, revealed cards are destroyed outright here.
                // Unity's null comparison is true for already destroyed objects, so those entries
                // are skipped.
                foreach (GameObject child in PlayerOutCard_obj)
                {
                    if (child != null)
                    {
                        GameObject.Destroy(child);
                    }
                }
                PlayerOutCard_obj.Clear();


                // The hand container is null-checked before its children are destroyed.
                Transform childChilds = Main.Find("Game/Midle/MySelfCard");
                if (childChilds != null)
                {
                    // DestroyImmediate removes each child at once, so counting down from the last
                    // index keeps the remaining indices valid as childCount shrinks.
                    for (int i = childChilds.childCount - 1; i >= 0; i--)
                    {
                        GameObject.DestroyImmediate(childChilds.GetChild(i).gameObject);
                    }
                }


                break;

            default:
                // Any StepVal without a case, for example 96, only logs and changes nothing.
                Debug.LogError("第四章步骤 错误值：" + StepVal);
                break;
                #endregion

        }
        // Runs after every case, including each nested recursive call, so a click that chains
        // cases plays effect 0 once per call. Root is null-checked here.
        GameObject RootMusic = GameObject.Find("Root");
        if (RootMusic != null)
        {
            Music musicManager = RootMusic.GetComponent<Music>();
            musicManager.PlayEffectMusic(0);
        }

    }
    #endregion
}
