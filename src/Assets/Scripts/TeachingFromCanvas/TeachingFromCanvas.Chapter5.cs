/*
 * Runs the fifth teaching chapter as a script that moves forward one click at a time. Each call to
 * PlanClick5 runs the branch picked by the shared StepVal field. That branch changes the tutor
 * bubble, the mock game board under Main/Game and the player's hand, and usually moves StepVal on
 * for the next call. Steps continue through button callbacks that call PlanClick5 again with the
 * same seven arguments, so the same bubbles, texts and portrait images are reused through the
 * whole chapter. Early steps stage card lessons and scripted opponent plays, middle steps run free
 * throws and a dunk, and late steps point at main-menu buttons and send teaching-reward and
 * end-of-teaching requests through NetMgr. Every call ends with a click sound when a Root object
 * is found.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// Runs a single step and returns; it has no loop of its own. Chapter5 holds the MsgPlan/Mask
    /// child whose Button listener moves the dialogue forward. Message1/text1/Img1 and
    /// Message2/text2/Img2 are two speech bubbles, but in the steps here only text2 is ever written
    /// and the first bubble is only ever hidden. Steps that end with StepVal++ wait for the next
    /// click on the mask, the background or a modal Yes. Steps that leave StepVal alone let
    /// whatever runs before the callback re-enters here decide which step comes next.
    /// </summary>
    public void PlanClick5(GameObject Chapter5,Transform Message1,Text text1,Image Img1,Transform Message2,Text text2,Image Img2)
    {
        // StepVal picks the branch. Case 1 jumps it straight to 17, and 2 through 16 have no
        // branch in this method, so those values would fall to default. From 17 to 86 each value
        // has one branch, and most of them add one so the next click runs the following branch.
        switch (StepVal)
        {
            case 0:
                // Resets the reward-progress marker. Cases 66, 71 and 75 raise it to 1, 2 and 3,
                // and cases 83 to 85 compare against it to decide whether a reward request still
                // has to be sent.
                IsGetGood = 0;
                InitGamePanel5();
                // The board stays hidden during the opening line and is turned back on by case 1
                // when the first card lesson starts.
                Main.Find("Game").gameObject.SetActive(false);
                // Hides the first bubble and shows the second, the same pairing used by every
                // dialogue step after this one.
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：这么快我们又见面了，看来你进步神速~接下来，我教给你一些篮球比赛中的进阶技能。";
                // The same portrait index is reused for almost every tutor line. Cases 26, 30, 34,
                // 37 and 40 swap in other entries while scripted opponent actions are shown.
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Opens the acceleration lesson and wires up the two click sources that drive the
            // dialogue from here on.
            case 1:
                
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：首先是“加速”牌。队友持球时，可使用“加速”牌使自身摆脱盯防。";
                Img2.sprite = UserNoLight[25];
                // Skips the unused values 2 to 16, so the next mask or background click runs case
                // 17.
                StepVal = 17;


                // The board is shown before any listeners are bound, so the background Button
                // added below sits on a visible object.
                Main.Find("Game").gameObject.SetActive(true);
                Chapter5.transform.Find("Mask").gameObject.SetActive(false);
                // The mask is switched off here but still gets its listener. The Button only
                // starts taking clicks after a later step such as case 18 reactivates it.
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Transform teamflame = Chapter5.transform.Find("MsgPlan/Mask");
                // RemoveAllListeners before AddListener keeps exactly one runtime handler on the
                // mask, so one click can never run two steps.
                teamflame.GetComponent<Button>().onClick.RemoveAllListeners();
                // The handler hides both bubbles before re-entering, so a step that shows no
                // dialogue does not leave the previous line on screen.
                teamflame.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                    Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                // The background is made clickable as a second way to advance. A Button is added
                // only when none exists, so returning to this step does not stack components.
                GameObject back = Main.Find("Game/Background").gameObject;
                if (back.GetComponent<Button>() == null)
                {
                    back.AddComponent<Button>();
                }
                // Transition None keeps the background's look unchanged when pressed, since this
                // Button is used only as a click target.
                back.GetComponent<Button>().transition = Selectable.Transition.None;
                // Replaces any earlier background handler so it holds only the closure below.
                back.GetComponent<Button>().onClick.RemoveAllListeners();
                back.GetComponent<Button>().onClick.AddListener(() =>
                {
                    // Many later prompt steps clear the mask's listeners. A background click puts
                    // the standard mask handler back before advancing, so the dialogue can again
                    // go forward from the mask.
                    teamflame.GetComponent<Button>().onClick.RemoveAllListeners();
                    teamflame.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                        Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                        PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                    });
                    // Advances straight away, so a background click runs the same step a mask
                    // click would.
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });

                break;
            // Acceleration card prompt: builds a five-card hand, raises the first card and asks
            // the player to confirm with Yes.
            case 17:
                // Hides both bubbles so the board and the prompt are the only things on screen.
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");
                // Each old card starts its DeleteCard coroutine and is deactivated at once.
                // Deactivating makes the layout loop below skip it even if it is still a child
                // while the coroutine runs.
                for (int i = 0; i < MySelfCard.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard.GetChild(i).transform);
                    MySelfCard.GetChild(i).gameObject.SetActive(false);
                }
                // Builds five copies of the Card_3_0 prefab. Each one is scaled by
                // myselfCardFixSize and given entry 3 of both sprite arrays before it is parented
                // with worldPositionStays false, so it takes the parent's layout space.
                for (int i = 0; i < 5; i++)
                {
                    string CardPath = string.Format("Cards/Card_{0}_{1}", 3, 0);
                    GameObject Card = Resources.Load<GameObject>(CardPath);
                    GameObject CardNew = GameObject.Instantiate(Card);
                    CardNew.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew.transform.SetParent(MySelfCard, false);
                }
                // posx2 counts only visible cards. Image.IsActive is false for the deactivated old
                // cards, so only the five new cards are placed, in slots 0 to 4.
                int posx2 = 0;
                for (int i = 0; i < MySelfCard.childCount; i++)
                {
                    if (MySelfCard.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        // The x formula scales by the ratio of Screen.width to 1334 and puts slot
                        // n at myselfCardDistance*ratio + n*780*ratio/7. At width 1334 the ratio
                        // is 1, so slot 2 lands at parent.x + myselfCardDistance + 222.86. At
                        // width 2668 the same slot is twice as far out. Only slot 0 gets the extra
                        // 20 on y, which lifts the first card above the rest.
                        if (posx2 == 0)
                        {
                            MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx2 * 1), MySelfCard.transform.position.y + 20, MySelfCard.transform.position.z);
                        }
                        else
                        {
                            MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx2 * 1), MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                        }
                        posx2++;
                    }
                }
                // SystemHint is shared by every card prompt in this method. Each use rewrites its
                // message and replaces its Yes listeners, so no earlier prompt's handler survives.
                Transform SystemHint = Main.Find("Game/Midle/SystemHint");
                SystemHint.gameObject.SetActive(true);
                SystemHint.Find("Message").GetComponent<Text>().text = "是否使用“加速”牌进行加速？";
                SystemHint.Find("Yes").gameObject.SetActive(true);
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes plays the card through OutCard3 and then re-enters. This case does not
                // change StepVal, so the step run next is whatever StepVal holds after OutCard3
                // returns.
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(3, 0);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                // Instantiate adds "(Clone)" to the name, so this lookup finds a pointer left by
                // an earlier prompt. Reusing it keeps a single hand on the Yes button instead of a
                // new one per visit.
                Transform hand = SystemHint.Find("Yes/HandObj(Clone)");
                if (hand == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint.transform.Find("Yes"), false);
                    // The bob animation starts by name, which needs HandUpAndDown to be a
                    // coroutine on this component that takes one argument.
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand.gameObject); ;
                }

                // Clearing the mask and background handlers means clicks outside the prompt cannot
                // move the script forward while the prompt is waiting for Yes.
                Transform teamflame4 = Chapter5.transform.Find("MsgPlan/Mask");
                teamflame4.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject back2 = Main.Find("Game/Background").gameObject;
                if (back2.GetComponent<Button>() != null)
                {
                    back2.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                // Turns on the indicator objects on the two player slots this lesson is about; the
                // prompt steps that follow change which slots show them.
                Main.Find("Game/Player3/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                break;
            // Explains the move that acceleration allows. The board is reset and redrawn with the
            // ball carrier marked as free of the defender.
            case 18:
                Chapter5.transform.Find("Mask").gameObject.SetActive(false);
                // Turns the mask back on so the next click on it, with the handler from case 1,
                // advances to case 19.
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Main.Find("Game/GameOver").gameObject.SetActive(false);
                Main.Find("Game").gameObject.SetActive(false);


                // Sets Player3's State label back to unit scale before the board is rebuilt.
                Main.Find("Game/Player3/State").localScale = new Vector3(1, 1, 1);
                // InitGamePanel5 runs first, and the state and hit-rate labels are written after
                // it, so these values win over whatever it sets.
                InitGamePanel5();


                Main.Find("Game/Player2/State").GetComponent<Text>().text = "摆脱盯防";
                Main.Find("Game/Player5/State").GetComponent<Text>().text = "失去盯防";
                Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "60%";
                Main.Find("Game/Player5/HitRate").GetComponent<Text>().text = "20%";
                Transform MySelfCard4 = Main.Find("Game/Midle/MySelfCard");
                // Here DeleteCard is started without deactivating the cards. Case 19 then
                // deactivates whatever children are still present before it builds a new hand.
                for (int i = 0; i < MySelfCard4.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard4.GetChild(i).transform);
                }


                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：持球球员摆脱盯防时，<color=#bb0000>可使用“加速”牌位移一次，</color>例如从三分区位移至两分区，或从两分区位移至禁区。";
                Img2.sprite = UserNoLight[25];
                // Moves StepVal on so the next mask click runs case 19.
                StepVal++;
                break;
            // Second acceleration prompt: the region label pulses while the player confirms a move
            // with a different card prefab.
            case 19:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                // The pulse is started by name. StopCoroutine("BigAndSmall5") in case 43 stops
                // every coroutine started under that name, including this one if it is still
                // running.
                StartCoroutine("BigAndSmall5", Main.Find("Game/Player2/CurrentRegion"));
                Transform MySelfCard5 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard5.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard5.GetChild(i).transform);
                    MySelfCard5.GetChild(i).gameObject.SetActive(false);
                }

                // Same five-card build as case 17, but it loads Card_3_1. The Yes handler below
                // plays OutCard3(3, 1) to match.
                for (int i = 0; i < 5; i++)
                {
                    string CardPath = string.Format("Cards/Card_{0}_{1}", 3, 1);
                    GameObject Card = Resources.Load<GameObject>(CardPath);
                    GameObject CardNew = GameObject.Instantiate(Card);
                    CardNew.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew.transform.SetParent(MySelfCard5, false);
                }
                int posx5 = 0;
                for (int i = 0; i < MySelfCard5.childCount; i++)
                {
                    if (MySelfCard5.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx5 == 0)
                        {
                            MySelfCard5.GetChild(i).transform.position = new Vector3(MySelfCard5.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx5 * 1), MySelfCard5.transform.position.y + 20, MySelfCard5.transform.position.z);
                        }
                        else
                        {
                            MySelfCard5.GetChild(i).transform.position = new Vector3(MySelfCard5.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx5 * 1), MySelfCard5.transform.position.y, MySelfCard5.transform.position.z);
                        }
                        posx5++;
                    }
                }
                // Same prompt object as case 17. Only the message and the card pair passed to
                // OutCard3 change.
                Transform SystemHint5 = Main.Find("Game/Midle/SystemHint");
                SystemHint5.gameObject.SetActive(true);
                SystemHint5.Find("Message").GetComponent<Text>().text = "是否使用“加速”牌进行位移？";
                SystemHint5.Find("Yes").gameObject.SetActive(true);
                SystemHint5.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // The callback re-enters without this case touching StepVal, as in case 17.
                SystemHint5.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(3, 1);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand5 = SystemHint5.Find("Yes/HandObj(Clone)");
                if (hand5 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint5.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand5.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand5.gameObject); ;
                }

                // The mask and background are cleared again. Case 17 cleared them too, but nothing
                // guarantees that no handler was added in between.
                Transform teamflame5 = Chapter5.transform.Find("MsgPlan/Mask");
                teamflame5.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject back5 = Main.Find("Game/Background").gameObject;
                if (back5.GetComponent<Button>() != null)
                {
                    back5.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                // Moves the indicator from Player3 to Player2, so only the slot that now matters
                // is marked.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player3/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                break;
            // Opens the feint-card lesson: resets the board, removes the hand and shows the line
            // listing the card's three uses.
            case 20:
                InitGamePanel5();


                Transform MySelfCard6 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard6.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard6.GetChild(i).transform);
                }


                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：“假动作”牌有三种用法，分别是<color=#bb0000>投篮假动作、传球假动作和进攻假动作。</color>";
                // Hides the board's centre message so text from an earlier scripted play is not
                // left next to the new dialogue line.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // A dialogue-only step. Mask, board and hand are untouched and only the bubble text
            // changes.
            case 21:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：持球球员使用“投篮”牌，对位盯防球员使用“跳跃”牌进行封盖，<color=#bb0000>持球球员可使用“假动作”牌替换已打出的“投篮”牌，</color>封盖失效。此时持球球员处于摆脱盯防状态。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Shot prompt that sets up the feint: the hand is one Card_0_0 followed by four
            // Card_7_0, and Yes plays the first kind.
            case 22:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Transform MySelfCard7 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard7.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard7.GetChild(i).transform);
                    MySelfCard7.GetChild(i).gameObject.SetActive(false);
                }
                // The first card is built on its own so it takes slot 0 and gets the raised
                // position that marks it as the one to play.
                string FirstCardPath = string.Format("Cards/Card_{0}_{1}", 0, 0);
                GameObject FirstCard = Resources.Load<GameObject>(FirstCardPath);
                GameObject FirstCardNew = GameObject.Instantiate(FirstCard);
                FirstCardNew.transform.localScale = Vector2.one * myselfCardFixSize;
                FirstCardNew.GetComponent<Image>().sprite = UserOutCardColor[3];
                FirstCardNew.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                FirstCardNew.transform.SetParent(MySelfCard7, false);

                // Four Card_7_0 copies fill slots 1 to 4. Case 27 later leaves the player holding
                // only these four.
                for (int i = 0; i < 4; i++)
                {
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 7, 0);
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard7, false);
                }

                // With the old cards deactivated above, the layout counts five visible cards.
                // Card_0_0 is slot 0 and the rest follow in creation order.
                int posx7 = 0;
                for (int i = 0; i < MySelfCard7.childCount; i++)
                {
                    if (MySelfCard7.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx7 == 0)
                        {
                            MySelfCard7.GetChild(i).transform.position = new Vector3(MySelfCard7.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx7 * 1), MySelfCard7.transform.position.y + 20, MySelfCard7.transform.position.z);
                        }
                        else
                        {
                            MySelfCard7.GetChild(i).transform.position = new Vector3(MySelfCard7.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx7 * 1), MySelfCard7.transform.position.y, MySelfCard7.transform.position.z);
                        }
                        posx7++;
                    }
                }
                Transform SystemHint7 = Main.Find("Game/Midle/SystemHint");
                SystemHint7.gameObject.SetActive(true);
                SystemHint7.Find("Message").GetComponent<Text>().text = "是否使用“投篮”牌投篮？";
                SystemHint7.Find("Yes").gameObject.SetActive(true);
                SystemHint7.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint7.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    // Plays the first card and then re-enters. StepVal was not advanced here, so
                    // it must change before the callback runs for the script to move on.
                    OutCard3(0, 0);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand7 = SystemHint7.Find("Yes/HandObj(Clone)");
                if (hand7 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint7.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand7.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand7.gameObject); ;
                }

                Transform teamflame7 = Chapter5.transform.Find("MsgPlan/Mask");
                teamflame7.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject back7 = Main.Find("Game/Background").gameObject;
                if (back7.GetComponent<Button>() != null)
                {
                    back7.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                break;
            // The scripted response to the shot. Listeners are cleared and the OutCard2s coroutine
            // is started; StepVal is left for that flow to move on.
            case 23:
                Transform teamflame6 = Chapter5.transform.Find("MsgPlan/Mask");
                teamflame6.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject back6 = Main.Find("Game/Background").gameObject;
                if (back6.GetComponent<Button>() != null)
                {
                    back6.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                // Started by name with no argument, so OutCard2s runs on this component alongside
                // the rest of the frame.
                StartCoroutine("OutCard2s");

                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                break;
            // Pass lesson setup: the play area is trimmed back, the record of played cards is
            // emptied and the pass-feint line is shown.
            case 24:
                InitGamePanel5();

                Transform ShowOutCard5 = Main.Find("Game/Midle/ShowOutHandCard");
                // Only children at index 5 and above are removed, so the first five entries in
                // ShowOutHandCard stay. With seven children, indices 5 and 6 are deleted and
                // hidden, and 0 to 4 remain.
                for (int i = 0; i < ShowOutCard5.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", ShowOutCard5.GetChild(i).transform);
                        ShowOutCard5.GetChild(i).gameObject.SetActive(false);
                    }
                }
                // List.Clear only empties the list. Any GameObjects it referenced stay in the
                // scene unless the DeleteCard calls above or other code remove them.
                PlayerOutCard_obj.Clear();


                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：持球球员使用“传球”牌，传球对象的对位盯防球员对传球对象使用“抢断”牌，<color=#bb0000>持球球员可使用“假动作”牌替换已打出的“传球”牌，</color>抢断失效。";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Pass prompt: marks Player2, rebuilds the hand with one Card_1_0 and four Card_7_0,
            // and asks the player to pass.
            case 25:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                Transform MySelfCard8 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard8.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard8.GetChild(i).transform);
                    MySelfCard8.GetChild(i).gameObject.SetActive(false);
                }
                for (int i = 0; i < 5; i++)
                {
                    // The path starts as Card_1_0 and is overwritten for every i above 0. So i = 0
                    // builds Card_1_0 and i = 1 to 4 build Card_7_0, which puts the pass card in
                    // the raised first slot.
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 1, 0);
                    if (i > 0)
                    {
                        CardPath2 = string.Format("Cards/Card_{0}_{1}", 7, 0);
                    }
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard8, false);
                }
                int posx8 = 0;
                for (int i = 0; i < MySelfCard8.childCount; i++)
                {
                    if (MySelfCard8.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx8 == 0)
                        {
                            MySelfCard8.GetChild(i).transform.position = new Vector3(MySelfCard8.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx8 * 1), MySelfCard8.transform.position.y + 20, MySelfCard8.transform.position.z);
                        }
                        else
                        {
                            MySelfCard8.GetChild(i).transform.position = new Vector3(MySelfCard8.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx8 * 1), MySelfCard8.transform.position.y, MySelfCard8.transform.position.z);
                        }
                        posx8++;
                    }
                }
                Transform SystemHint8 = Main.Find("Game/Midle/SystemHint");
                SystemHint8.gameObject.SetActive(true);
                SystemHint8.Find("Message").GetComponent<Text>().text = "是否使用“传球”牌进行传球？";
                SystemHint8.Find("Yes").gameObject.SetActive(true);
                SystemHint8.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes plays Card_1_0 through OutCard3 and re-enters with StepVal unchanged by this
                // case.
                SystemHint8.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(1, 0);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand8 = SystemHint8.Find("Yes/HandObj(Clone)");
                if (hand8 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint8.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand8.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand8.gameObject); ;
                }

                Transform teamflame8 = Chapter5.transform.Find("MsgPlan/Mask");
                teamflame8.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject back8 = Main.Find("Game/Background").gameObject;
                if (back8.GetComponent<Button>() != null)
                {
                    back8.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                break;
            // Scripted steal against the pass: shows the opponent's card, plays two sounds and
            // shows a centre message naming the stealing player.
            case 26:
                // The five arguments are passed exactly as written. The same call appears in case
                // 30.
                ShowOutCard4(6, 0, 5, 2, 20);
                // Assumes a GameObject named Root with a Music component exists, because this call
                // is not null-checked the way the final click sound and case 42 are.
                Music MusicObj = GameObject.Find("Root").GetComponent<Music>();
                // Child "3" under EffectObj is treated as a reusable effect channel. Its clip is
                // swapped to EffectMusic[10] and played, and PlayCardMusic(12) runs after it.
                MusicObj.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = MusicObj.EffectMusic[10];
                MusicObj.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                MusicObj.PlayCardMusic(12);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                // The centre message is set before it is activated, so it never shows stale text
                // for a frame.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<UnityEngine.UI.Text>().text = "天威飞猪使用“抢断”牌进行抢断。";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                // Sets the portrait while the bubble is hidden, so the image is ready if a later
                // step shows the bubble without setting it.
                Img2.sprite = UserNoLight[19];
                StepVal++;
                break;
            // Feint-in-response prompt: both players' card counts show 4 and the hand is rebuilt
            // with only the four Card_7_0 cards.
            case 27:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                // Hard-coded counts match the scripted state after each side has played one card
                // from five.
                Main.Find("Game/Player4/CardNumber").GetComponent<Text>().text = "4";
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
                Transform MySelfCard9 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard9.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard9.GetChild(i).transform);
                    MySelfCard9.GetChild(i).gameObject.SetActive(false);
                }
                // Builds four cards, not five, matching the count shown on the label above.
                for (int i = 0; i < 4; i++)
                {
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 7, 0);
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard9, false);
                }
                int posx9 = 0;
                for (int i = 0; i < MySelfCard9.childCount; i++)
                {
                    if (MySelfCard9.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx9 == 0)
                        {
                            MySelfCard9.GetChild(i).transform.position = new Vector3(MySelfCard9.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx9 * 1), MySelfCard9.transform.position.y + 20, MySelfCard9.transform.position.z);
                        }
                        else
                        {
                            MySelfCard9.GetChild(i).transform.position = new Vector3(MySelfCard9.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx9 * 1), MySelfCard9.transform.position.y, MySelfCard9.transform.position.z);
                        }
                        posx9++;
                    }
                }
                Transform SystemHint9 = Main.Find("Game/Midle/SystemHint");
                SystemHint9.gameObject.SetActive(true);
                SystemHint9.Find("Message").GetComponent<Text>().text = "是否使用“假动作”牌替换打出的“传球”牌？";
                // Hides the steal message so the prompt is the only text in the middle of the
                // board.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                SystemHint9.Find("Yes").gameObject.SetActive(true);
                SystemHint9.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes plays Card_7_0, standing for the feint that replaces the earlier pass, and
                // re-enters.
                SystemHint9.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(7,0);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand9 = SystemHint9.Find("Yes/HandObj(Clone)");
                if (hand9 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint9.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand9.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand9.gameObject); ;
                }
                // This step sets the Player2 markers again without clearing listeners, unlike the
                // other prompt steps.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                break;
            // Opens the attack-feint lesson: resets the board, removes and hides the hand, turns
            // the mask on and shows the attack-feint line.
            case 28:
                InitGamePanel5();

                Transform MySelfCard10 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard10.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard10.GetChild(i).transform);
                    MySelfCard10.GetChild(i).gameObject.SetActive(false);
                }


                // The mask is turned on last, after the board reset, so the click that runs case
                // 29 comes only after the new line is shown.
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：持球球员使用“进攻”牌，对位盯防球员使用“抢断”牌，<color=#bb0000>持球球员可使用“假动作”牌替换已打出的“进攻”牌，</color>抢断失效。";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Attack prompt built like case 25, with Card_2_0 in the raised first slot and four
            // Card_7_0 behind it.
            case 29:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                Transform MySelfCard11 = Main.Find("Game/Midle/MySelfCard");
                // Nothing is removed before building. Case 28 already deactivated the old hand, so
                // the layout below counts only these five new cards.
                for (int i = 0; i < 5; i++)
                {
                    // The same overwrite pattern as case 25: only i = 0 keeps Card_2_0 and the
                    // other four become Card_7_0.
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 2, 0);
                    if (i > 0)
                    {
                        CardPath2 = string.Format("Cards/Card_{0}_{1}", 7, 0);
                    }
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard11, false);
                }
                int posx11 = 0;
                for (int i = 0; i < MySelfCard11.childCount; i++)
                {
                    if (MySelfCard11.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx11 == 0)
                        {
                            MySelfCard11.GetChild(i).transform.position = new Vector3(MySelfCard11.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx11 * 1), MySelfCard11.transform.position.y + 20, MySelfCard11.transform.position.z);
                        }
                        else
                        {
                            MySelfCard11.GetChild(i).transform.position = new Vector3(MySelfCard11.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx11 * 1), MySelfCard11.transform.position.y, MySelfCard11.transform.position.z);
                        }
                        posx11++;
                    }
                }
                Transform SystemHint11 = Main.Find("Game/Midle/SystemHint");
                SystemHint11.gameObject.SetActive(true);
                SystemHint11.Find("Message").GetComponent<Text>().text = "是否使用“进攻”牌？";
                SystemHint11.Find("Yes").gameObject.SetActive(true);
                SystemHint11.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes plays Card_2_0 and re-enters with StepVal unchanged by this case.
                SystemHint11.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(2, 0);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand11 = SystemHint11.Find("Yes/HandObj(Clone)");
                if (hand11 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint11.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand11.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand11.gameObject); ;
                }

                Transform teamflame11 = Chapter5.transform.Find("MsgPlan/Mask");
                teamflame11.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject back11 = Main.Find("Game/Background").gameObject;
                if (back11.GetComponent<Button>() != null)
                {
                    back11.GetComponent<Button>().onClick.RemoveAllListeners();
                }

                break;
            // Scripted steal against the attack: the opponent card is shown with the same
            // arguments as case 26, the same sounds play and a different player is named.
            case 30:
                ShowOutCard4(6, 0, 5, 2, 20);
                Music MusicObj1 = GameObject.Find("Root").GetComponent<Music>();
                MusicObj1.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = MusicObj1.EffectMusic[10];
                MusicObj1.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                MusicObj1.PlayCardMusic(12);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<UnityEngine.UI.Text>().text = "大鸟使用“抢断”牌进行抢断。";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                Img2.sprite = UserNoLight[19];
                // Marks Player2 again so the player's own slot stays highlighted during the
                // opponent's move.
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // Feint prompt for the attack: the card counts for Player5 and Player2 become 4 and
            // the hand is four Card_7_0.
            case 31:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
                Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
                Transform MySelfCard12 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard12.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard12.GetChild(i).transform);
                    MySelfCard12.GetChild(i).gameObject.SetActive(false);
                }
                for (int i = 0; i < 4; i++)
                {
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 7, 0);
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard12, false);
                }
                int posx12 = 0;
                for (int i = 0; i < MySelfCard12.childCount; i++)
                {
                    if (MySelfCard12.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx12 == 0)
                        {
                            MySelfCard12.GetChild(i).transform.position = new Vector3(MySelfCard12.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx12 * 1), MySelfCard12.transform.position.y + 20, MySelfCard12.transform.position.z);
                        }
                        else
                        {
                            MySelfCard12.GetChild(i).transform.position = new Vector3(MySelfCard12.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx12 * 1), MySelfCard12.transform.position.y, MySelfCard12.transform.position.z);
                        }
                        posx12++;
                    }
                }
                Transform SystemHint12 = Main.Find("Game/Midle/SystemHint");
                SystemHint12.gameObject.SetActive(true);
                SystemHint12.Find("Message").GetComponent<Text>().text = "是否使用“假动作”牌替换打出的“进攻”牌？";
                SystemHint12.Find("Yes").gameObject.SetActive(true);
                SystemHint12.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes plays the feint card and re-enters. This step does not clear the mask or
                // background handlers.
                SystemHint12.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(7, 0);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand12 = SystemHint12.Find("Yes/HandObj(Clone)");
                if (hand12 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint12.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand12.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand12.gameObject); ;
                }
                break;
            // Opens the miss-card lesson with a full board reset and the team indicator refresh.
            case 32:
                InitGamePanel5();
                // TeamFlamePanel5 runs right after InitGamePanel5. From here on the two are called
                // together whenever a lesson resets the board.
                TeamFlamePanel5();

                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：接下来是“失误”牌。“失误”牌也有三种用法，分别是<color=#bb0000>投篮失误、传球失误和进攻失误。</color>";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Second miss-card line. It only changes the text and marks Player6 and Player2.
            case 33:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：持球球员使用“投篮”牌，<color=#bb0000>防守方任一球员可对其使用“失误”牌，使投篮三不沾。</color>";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // The opponent shoots: its card is shown, a sound plays, and the player gets five
            // Card_8_1 cards laid flat without a raised first card.
            case 34:

                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                // Sets the opponent's card count before the card is shown, so the label matches
                // the scripted play.
                Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
                // Shows the shot card with the arguments given. Cases 37 and 40 use the same call
                // with a different first argument.
                ShowOutCard4(0, 0, 6, 2, 7);
                Music MusicObj2 = GameObject.Find("Root").GetComponent<Music>();
                MusicObj2.PlayCardMusic(18);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<UnityEngine.UI.Text>().text = "威少使用了“投篮”牌进行投篮。";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                Img2.sprite = UserNoLight[6];
                Transform MySelfCard13 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard13.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard13.GetChild(i).transform);
                    MySelfCard13.GetChild(i).gameObject.SetActive(false);
                }
                for (int i = 0; i < 5; i++)
                {
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 8, 1);
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard13, false);
                }
                // Both branches use the same y, so no card is raised here. Case 35 lays the same
                // hand out again and lifts slot 0.
                int posx13 = 0;
                for (int i = 0; i < MySelfCard13.childCount; i++)
                {
                    if (MySelfCard13.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx13 == 0)
                        {
                            MySelfCard13.GetChild(i).transform.position = new Vector3(MySelfCard13.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx13 * 1), MySelfCard13.transform.position.y, MySelfCard13.transform.position.z);
                        }
                        else
                        {
                            MySelfCard13.GetChild(i).transform.position = new Vector3(MySelfCard13.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx13 * 1), MySelfCard13.transform.position.y, MySelfCard13.transform.position.z);
                        }
                        posx13++;
                    }
                }
                StepVal++;
                break;
            // Miss-card prompt: no new cards are built; case 34's hand is laid out again with the
            // first card raised.
            case 35:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Transform MySelfCard14 = Main.Find("Game/Midle/MySelfCard");
                // Starts from 0 again and counts only visible cards, so the five Card_8_1 cards
                // from case 34 fill slots 0 to 4 and only slot 0 moves up 20.
                int posx14 = 0;
                for (int i = 0; i < MySelfCard14.childCount; i++)
                {
                    if (MySelfCard14.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx14 == 0)
                        {
                            MySelfCard14.GetChild(i).transform.position = new Vector3(MySelfCard14.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx14 * 1), MySelfCard14.transform.position.y + 20, MySelfCard14.transform.position.z);
                        }
                        else
                        {
                            MySelfCard14.GetChild(i).transform.position = new Vector3(MySelfCard14.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx14 * 1), MySelfCard14.transform.position.y, MySelfCard14.transform.position.z);
                        }
                        posx14++;
                    }
                }
                Transform SystemHint14 = Main.Find("Game/Midle/SystemHint");
                SystemHint14.gameObject.SetActive(true);
                SystemHint14.Find("Message").GetComponent<Text>().text = "是否使用“失误”牌？";
                SystemHint14.Find("Yes").gameObject.SetActive(true);
                SystemHint14.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes plays OutCard3(8, 0) and re-enters; StepVal is not changed by this case.
                SystemHint14.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(8, 0);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand14 = SystemHint14.Find("Yes/HandObj(Clone)");
                if (hand14 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint14.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand14.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand14.gameObject); ;
                }
              
                break;
            // Shows the result of the blocked shot and opens the pass-miss lesson.
            case 36:
                InitGamePanel5();
                TeamFlamePanel5();
                // Trims the play area back to five entries and empties the played-card list, as
                // case 24 does.
                Transform ShowOutCard6 = Main.Find("Game/Midle/ShowOutHandCard");
                for (int i = 0; i < ShowOutCard6.childCount; i++)
                {
                    if (i > 4)
                    {
                        StartCoroutine("DeleteCard", ShowOutCard6.GetChild(i).transform);
                        ShowOutCard6.GetChild(i).gameObject.SetActive(false);
                    }
                }
                PlayerOutCard_obj.Clear();
                // Writes the miss result into the centre message without changing whether that
                // message is visible.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "威少投篮未命中";
                Transform MySelfCard15 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard15.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard15.GetChild(i).transform);
                    MySelfCard15.GetChild(i).gameObject.SetActive(false);
                }
                // Case 37 hides the mask again, so only one mask click is taken on this line.
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：持球球员使用“传球”牌，<color=#bb0000>防守方任一球员可对其使用“失误”牌，使其传球失误。</color>球权转移到传球对象的对位盯防球员手中，同时对位盯防球员处于摆脱盯防状态。";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // The opponent passes: the card is shown, card music 0 plays and the player gets a
            // flat five-card hand of Card_8_1.
            case 37:

                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
                ShowOutCard4(1, 0, 6, 2, 7);
                Music MusicObj3 = GameObject.Find("Root").GetComponent<Music>();
                MusicObj3.PlayCardMusic(0);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                // Shows a message naming the opponent and the pass card, which the prompt in case
                // 38 answers.
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<UnityEngine.UI.Text>().text = "威少使用了“传球”牌。";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                Img2.sprite = UserNoLight[6];
                Transform MySelfCard16 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard16.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard16.GetChild(i).transform);
                    MySelfCard16.GetChild(i).gameObject.SetActive(false);
                }
                for (int i = 0; i < 5; i++)
                {
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 8, 1);
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard16, false);
                }
                // Flat layout again; case 38 raises the first card before asking.
                int posx16 = 0;
                for (int i = 0; i < MySelfCard16.childCount; i++)
                {
                    if (MySelfCard16.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx16 == 0)
                        {
                            MySelfCard16.GetChild(i).transform.position = new Vector3(MySelfCard16.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx16 * 1), MySelfCard16.transform.position.y, MySelfCard16.transform.position.z);
                        }
                        else
                        {
                            MySelfCard16.GetChild(i).transform.position = new Vector3(MySelfCard16.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx16 * 1), MySelfCard16.transform.position.y, MySelfCard16.transform.position.z);
                        }
                        posx16++;
                    }
                }
                StepVal++;
                break;
            // Pass-miss prompt. Like case 35, it lays out the existing hand again with the first
            // card raised and asks for the miss card.
            case 38:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Transform MySelfCard17 = Main.Find("Game/Midle/MySelfCard");
                int posx17 = 0;
                for (int i = 0; i < MySelfCard17.childCount; i++)
                {
                    if (MySelfCard17.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx17 == 0)
                        {
                            MySelfCard17.GetChild(i).transform.position = new Vector3(MySelfCard17.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx17 * 1), MySelfCard17.transform.position.y + 20, MySelfCard17.transform.position.z);
                        }
                        else
                        {
                            MySelfCard17.GetChild(i).transform.position = new Vector3(MySelfCard17.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx17 * 1), MySelfCard17.transform.position.y, MySelfCard17.transform.position.z);
                        }
                        posx17++;
                    }
                }
                Transform SystemHint17 = Main.Find("Game/Midle/SystemHint");
                SystemHint17.gameObject.SetActive(true);
                SystemHint17.Find("Message").GetComponent<Text>().text = "是否使用“失误”牌？";
                SystemHint17.Find("Yes").gameObject.SetActive(true);
                SystemHint17.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes plays OutCard3(8, 0) again and re-enters.
                SystemHint17.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(8, 0);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand17 = SystemHint17.Find("Yes/HandObj(Clone)");
                if (hand17 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint17.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand17.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand17.gameObject); ;
                }
                break;
            // Opens the attack-miss lesson: board reset, team indicators, hand removed and hidden,
            // and the foul line shown.
            case 39:
                InitGamePanel5();
                TeamFlamePanel5();

                Transform MySelfCard18 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard18.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard18.GetChild(i).transform);
                    MySelfCard18.GetChild(i).gameObject.SetActive(false);
                }

                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                // The line explains that the miss card on an attack becomes an offensive foul with
                // two free throws. Cases 42 to 49 play that out.
                text2.text = "邮差：持球球员使用“进攻”牌，<color=#bb0000>防守方任一球员可对其使用“失误”牌，使其进攻犯规。</color>持球球员的对位盯防球员罚球两次。";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // The opponent attacks: card shown, two sounds played and a message written, but the
            // centre message is not shown here.
            case 40:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
                ShowOutCard4(2, 0, 6, 2, 7);
                Music MusicObj4 = GameObject.Find("Root").GetComponent<Music>();
                MusicObj4.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = MusicObj4.EffectMusic[9];
                MusicObj4.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                // Effect clip 9 and card music 8 belong to this attack play; their order follows
                // the steal steps, clip first and then card music.
                MusicObj4.PlayCardMusic(8);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<UnityEngine.UI.Text>().text = "威少对关键先生使用了“进攻”牌。";
                Img2.sprite = UserNoLight[6];
                Transform MySelfCard19 = Main.Find("Game/Midle/MySelfCard");
                // Cards are added without removing any. Case 39 already deactivated the old hand,
                // so only these five count in the layout.
                for (int i = 0; i < 5; i++)
                {
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 8, 1);
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard19, false);
                }
                // This layout has no branch for slot 0, so every card sits on the base line. Case
                // 41 raises the first one.
                int posx19 = 0;
                for (int i = 0; i < MySelfCard19.childCount; i++)
                {
                    if (MySelfCard19.GetChild(i).GetComponent<Image>().IsActive())
                    {
                            MySelfCard19.GetChild(i).transform.position = new Vector3(MySelfCard19.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx19 * 1), MySelfCard19.transform.position.y, MySelfCard19.transform.position.z);
                        posx19++;
                    }
                }
                StepVal++;
                break;
            // Attack-miss prompt on the hand from case 40, with slot 0 raised.
            case 41:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Transform MySelfCard20 = Main.Find("Game/Midle/MySelfCard");
                int posx20 = 0;
                for (int i = 0; i < MySelfCard20.childCount; i++)
                {
                    if (MySelfCard20.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx20 == 0)
                        {
                            MySelfCard20.GetChild(i).transform.position = new Vector3(MySelfCard20.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx20 * 1), MySelfCard20.transform.position.y + 20, MySelfCard20.transform.position.z);
                        }
                        else
                        {
                            MySelfCard20.GetChild(i).transform.position = new Vector3(MySelfCard20.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx20 * 1), MySelfCard20.transform.position.y, MySelfCard20.transform.position.z);
                        }
                        posx20++;
                    }
                }
                Transform SystemHint20 = Main.Find("Game/Midle/SystemHint");
                SystemHint20.gameObject.SetActive(true);
                SystemHint20.Find("Message").GetComponent<Text>().text = "是否使用“失误”牌？";
                SystemHint20.Find("Yes").gameObject.SetActive(true);
                SystemHint20.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes plays OutCard3(8, 0) and re-enters.
                SystemHint20.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(8, 0);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand20 = SystemHint20.Find("Yes/HandObj(Clone)");
                if (hand20 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint20.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand20.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand20.gameObject); ;
                }
               
                break;
            // Announces the offensive foul: the centre message is rewritten and pulsed, and the
            // foul sound plays.
            case 42:
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<UnityEngine.UI.Text>().text = "威少犯规";
                // Pulses the whole ShowMessage container, not just its text. Case 43 stops it by
                // name.
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
                GameObject RootObj = GameObject.Find("Root");
                // Unlike cases 26 and 30, this step checks for Root before using it, so a missing
                // Root only skips the sound.
                if (RootObj != null)
                {
                    Music MusicObj5 = RootObj.GetComponent<Music>();
                    MusicObj5.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = MusicObj5.EffectMusic[12];
                    MusicObj5.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                }

                StepVal++;
                break;
            // Ends the foul announcement and opens the tactical-foul lesson.
            case 43:
                // Stops every BigAndSmall5 coroutine on this component before the message is
                // hidden, so none keeps scaling a hidden object.
                StopCoroutine("BigAndSmall5");
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);

                InitGamePanel5();
                TeamFlamePanel5();
                Transform MySelfCard22 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard22.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard22.GetChild(i).transform);
                }

                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：比分落后时，<color=#bb0000>防守方任一球员可对进攻方持球球员使用“战术犯规”。</color>使用后进攻方持球球员罚球两次，由防守方发球。";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // Tactical-foul prompt: the board is shown with a fixed score, the player gets five
            // Card_9_4 cards and Yes plays that card.
            case 44:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);

                Transform game44 = Main.Find("Game");
                game44.gameObject.SetActive(true);
                // The home side shows a lower score than the visitors, which fits the dialogue's
                // condition that this foul is used when behind.
                game44.Find("Midle/Score/HomeTeamScore").GetComponent<Text>().text = "06";
                game44.Find("Midle/Score/VisitingTeamScore").GetComponent<Text>().text = "09";
                Transform MySelfCard23 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard23.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard23.GetChild(i).transform);
                    MySelfCard23.GetChild(i).gameObject.SetActive(false);
                }
                for (int i = 0; i < 5; i++)
                {
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 9, 4);
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard23, false);
                }
                int posx23 = 0;
                for (int i = 0; i < MySelfCard23.childCount; i++)
                {
                    if (MySelfCard23.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        if (posx23 == 0)
                        {
                            MySelfCard23.GetChild(i).transform.position = new Vector3(MySelfCard23.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx23 * 1), MySelfCard23.transform.position.y + 20, MySelfCard23.transform.position.z);
                        }
                        else
                        {
                            MySelfCard23.GetChild(i).transform.position = new Vector3(MySelfCard23.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx23 * 1), MySelfCard23.transform.position.y, MySelfCard23.transform.position.z);
                        }
                        posx23++;
                    }
                }
                Transform SystemHint23 = Main.Find("Game/Midle/SystemHint");
                SystemHint23.gameObject.SetActive(true);
                SystemHint23.Find("Message").GetComponent<Text>().text = "是否使用“战术犯规”牌？";
                SystemHint23.Find("Yes").gameObject.SetActive(true);
                SystemHint23.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Yes plays Card_9_4 through OutCard3 and re-enters; this case leaves StepVal
                // unchanged.
                SystemHint23.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    OutCard3(9, 4);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand23 = SystemHint23.Find("Yes/HandObj(Clone)");
                if (hand23 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint23.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand23.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand23.gameObject); ;
                }
                // Clears the mask and background handlers so only the Yes button can move the
                // script on from this prompt.
                Transform teamflame23 = Chapter5.transform.Find("MsgPlan/Mask");
                teamflame23.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject back23 = Main.Find("Game/Background").gameObject;
                if (back23.GetComponent<Button>() != null)
                {
                    back23.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                break;
            // Rebuilds the whole board for the free-throw explanation: scores, defensive states,
            // regions, positions and hit rates are set by hand after InitGamePanel5.
            case 45:
                InitGamePanel5();

                Transform game45 = Main.Find("Game");
                game45.gameObject.SetActive(true);
                game45.Find("Midle/Score/HomeTeamScore").GetComponent<Text>().text = "06";
                game45.Find("Midle/Score/VisitingTeamScore").GetComponent<Text>().text = "09";
                // Players 1 to 3 are labelled as defending and 4 to 6 as being defended.
                Main.Find("Game/Player1/State").GetComponent<Text>().text = "盯防";
                Main.Find("Game/Player2/State").GetComponent<Text>().text = "盯防";
                Main.Find("Game/Player3/State").GetComponent<Text>().text = "盯防";
                Main.Find("Game/Player4/State").GetComponent<Text>().text = "被盯防";
                Main.Find("Game/Player5/State").GetComponent<Text>().text = "被盯防";
                Main.Find("Game/Player6/State").GetComponent<Text>().text = "被盯防";
                // Every player is put in the three-point area except Player6, who is in the
                // two-point area.
                Main.Find("Game/Player1/CurrentRegion").GetComponent<Text>().text = "三分区";
                Main.Find("Game/Player2/CurrentRegion").GetComponent<Text>().text = "三分区";
                Main.Find("Game/Player3/CurrentRegion").GetComponent<Text>().text = "三分区";
                Main.Find("Game/Player4/CurrentRegion").GetComponent<Text>().text = "三分区";
                Main.Find("Game/Player5/CurrentRegion").GetComponent<Text>().text = "三分区";
                Main.Find("Game/Player6/CurrentRegion").GetComponent<Text>().text = "两分区";
                // Positions come from preset fields: three left-side three-point spots, two
                // right-side three-point spots, and a right-side two-point spot for Player6,
                // matching the region labels above.
                Main.Find("Game/Player1").transform.localPosition = PosThreeAreaLeftPlayer1;
                Main.Find("Game/Player2").transform.localPosition = PosThreeAreaLeftPlayer2;
                Main.Find("Game/Player3").transform.localPosition = PosThreeAreaLeftPlayer3;
                Main.Find("Game/Player4").transform.localPosition = PosThreeAreaRightPlayer1;
                Main.Find("Game/Player5").transform.localPosition = PosThreeAreaRightPlayer2;
                Main.Find("Game/Player6").transform.localPosition = PosTwoAreaRightPlayer3;
                // Player6 gets the highest hit rate. Case 47 pulses that label, following the
                // dialogue line that free throws are judged by the two-point rate.
                Main.Find("Game/Player1/HitRate").GetComponent<Text>().text = "20%";
                Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "20%";
                Main.Find("Game/Player3/HitRate").GetComponent<Text>().text = "0%";
                Main.Find("Game/Player4/HitRate").GetComponent<Text>().text = "20%";
                Main.Find("Game/Player5/HitRate").GetComponent<Text>().text = "20%";
                Main.Find("Game/Player6/HitRate").GetComponent<Text>().text = "40%";

                // The old hand is deleted and hidden here, so the five cards built in case 46 are
                // the only visible ones.
                Transform MySelfCard24 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard24.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard24.GetChild(i).transform);
                    MySelfCard24.GetChild(i).gameObject.SetActive(false);
                }

                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：犯规后，进入罚球阶段。罚球由系统自动完成，<color=#bb0000>按两分球命中率进行判定。</color>";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player6/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // Starts the free-throw phase: builds five Card_0_3 cards laid flat, shows the phase
            // message and pulses the region labels of Players 1 to 5.
            case 46:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Transform MySelfCard25 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < 5; i++)
                {
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 0, 3);
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard25, false);
                }
                int posx25 = 0;
                for (int i = 0; i < MySelfCard25.childCount; i++)
                {
                    if (MySelfCard25.GetChild(i).GetComponent<Image>().IsActive())
                    {
                            MySelfCard25.GetChild(i).transform.position = new Vector3(MySelfCard25.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx25 * 1), MySelfCard25.transform.position.y, MySelfCard25.transform.position.z);
                        posx25++;
                    }
                }
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "罚球阶段";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
                // A new BigAndSmall5 pulse on the message container. Case 47 stops it by name.
                StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);

                // Starts five separate BigAndSmall4 coroutines, one per label. They all share the
                // name, so the single StopCoroutine call in case 47 ends all five.
                StartCoroutine("BigAndSmall4", Main.Find("Game/Player1/CurrentRegion"));
                StartCoroutine("BigAndSmall4", Main.Find("Game/Player2/CurrentRegion"));
                StartCoroutine("BigAndSmall4", Main.Find("Game/Player3/CurrentRegion"));
                StartCoroutine("BigAndSmall4", Main.Find("Game/Player4/CurrentRegion"));
                StartCoroutine("BigAndSmall4", Main.Find("Game/Player5/CurrentRegion"));
                StepVal++;
                break;
            // Moves the emphasis: stops the phase and region pulses and pulses Player6's region
            // and hit-rate labels instead.
            case 47:
                StopCoroutine("BigAndSmall5");
                StopCoroutine("BigAndSmall4");
                // Two BigAndSmall3 coroutines run here, and case 48 stops both with one call by
                // name.
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player6/CurrentRegion"));
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player6/HitRate"));
                StepVal++;
                break;
            // First free throw: stops the pulses, shows the throw, writes the miss result and
            // plays effect clip 16.
            case 48:
                StopCoroutine("BigAndSmall3");
                // Case 49 repeats this call with the same arguments, giving the two free throws
                // the dialogue describes.
                ShowCard6(5, 4, 6, 2, 7);
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "威少第一次罚球未命中";
                Music MusicObj20 = GameObject.Find("Root").GetComponent<Music>();
                MusicObj20.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = MusicObj20.EffectMusic[16];
                MusicObj20.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                StepVal++;
                break;
            // Second free throw, identical to case 48 apart from the message. Both throws are
            // scripted as misses.
            case 49:
                ShowCard6(5, 4, 6, 2, 7);
                Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "威少第二次罚球未命中";
                GameObject RootObj7 = GameObject.Find("Root");
                Music MusicObj21 = GameObject.Find("Root").GetComponent<Music>();
                MusicObj21.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = MusicObj21.EffectMusic[16];
                MusicObj21.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                StepVal++;
                break;
            // Resets for the dunk lesson. The labels are set after InitGamePanel5 to mark Player2
            // as free of the defender and Player5 as having lost their man.
            case 50:
                InitGamePanel5();

                Main.Find("Game/Player2/State").GetComponent<Text>().text = "摆脱盯防";
                Main.Find("Game/Player5/State").GetComponent<Text>().text = "失去盯防";
                // Player2's hit rate here is lower than in case 18.
                Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "40%";
                Main.Find("Game/Player5/HitRate").GetComponent<Text>().text = "20%";
                Transform MySelfCard26 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard26.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard26.GetChild(i).transform);
                }

                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：最后，我教给你的是篮球中最最狂拽酷炫的灌篮。";
                Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(false);
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player6/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // Dialogue-only step on the dunk combination. The mask stays on, so the next click
            // goes straight to case 52.
            case 51:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：持球球员摆脱盯防，可<color=#bb0000>使用“加速”、“跳跃”和“投篮”的组合牌发动灌篮。</color>灌篮必然命中。";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player6/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // States the card cost of a dunk from each court area, then moves the markers from
            // Player6 to Player2, the slot that will dunk.
            case 52:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：若位于三分区，需要两张“加速”牌、一张“跳跃”牌和一张“投篮”牌完成灌篮；若位于两分区，需要一张“加速”牌、一张“跳跃”牌和一张“投篮”牌完成灌篮；若位于禁区，需要一张“跳跃”牌和一张“投篮”牌完成灌篮。";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player2/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player6/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player6/MySelf").gameObject.SetActive(false);
                Main.Find("Game/Player2/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // Builds the dunk hand and pulses Player2's state label. The mask is hidden, so the
            // mask cannot advance this step.
            case 53:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                StartCoroutine("BigAndSmall3", Main.Find("Game/Player2/State"));
                Transform MySelfCard28 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard28.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard28.GetChild(i).transform);
                    MySelfCard28.GetChild(i).gameObject.SetActive(false);
                }

                // Loops that run once build one Card_0_3 and one Card_5_3, then three Card_3_3
                // follow. The hand is five cards in that creation order.
                for (int i = 0; i < 1; i++)
                {
                    string CardPath1 = string.Format("Cards/Card_{0}_{1}", 0, 3);
                    GameObject Card1 = Resources.Load<GameObject>(CardPath1);
                    GameObject CardNew1 = GameObject.Instantiate(Card1);
                    CardNew1.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew1.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew1.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew1.transform.SetParent(MySelfCard28, false);
                }
                for (int i = 0; i < 1; i++)
                {
                    string CardPath1 = string.Format("Cards/Card_{0}_{1}", 5, 3);
                    GameObject Card1 = Resources.Load<GameObject>(CardPath1);
                    GameObject CardNew1 = GameObject.Instantiate(Card1);
                    CardNew1.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew1.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew1.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew1.transform.SetParent(MySelfCard28, false);
                }

                for (int i = 0; i < 3; i++)
                {
                    string CardPath2 = string.Format("Cards/Card_{0}_{1}", 3, 3);
                    GameObject Card2 = Resources.Load<GameObject>(CardPath2);
                    GameObject CardNew2 = GameObject.Instantiate(Card2);
                    CardNew2.transform.localScale = Vector2.one * myselfCardFixSize;
                    CardNew2.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardNew2.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    CardNew2.transform.SetParent(MySelfCard28, false);
                }
                // Flat layout of the five-card dunk hand. Case 55 lays it out again with the first
                // three cards raised.
                int posx28 = 0;
                for (int i = 0; i < MySelfCard28.childCount; i++)
                {
                    if (MySelfCard28.GetChild(i).GetComponent<Image>().IsActive())
                    {
                            MySelfCard28.GetChild(i).transform.position = new Vector3(MySelfCard28.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx28 * 1), MySelfCard28.transform.position.y, MySelfCard28.transform.position.z);
                        posx28++;
                    }
                }
                StepVal++;
                break;
            // Hands control to the dunk button: the mask and background handlers are cleared, and
            // the GuanLan skill button is enabled and marked with a pointer.
            case 54:
                Transform teamflame28 = Chapter5.transform.Find("MsgPlan/Mask");
                // Adds a Button to the mask if it has none, so the RemoveAllListeners call below
                // always has a component to work on.
                if (teamflame28.GetComponent<Button>() == null)
                {
                    teamflame28.gameObject.AddComponent<Button>();
                }
                teamflame28.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject back28 = Main.Find("Game/Background").gameObject;
                if (back28.GetComponent<Button>() != null)
                {
                    back28.GetComponent<Button>().onClick.RemoveAllListeners();
                }

                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                // Enables the dunk skill button and adds OnClick_GuanLan. Nothing in this step
                // removes earlier listeners from it first.
                Button btnGuanLan = Main.Find("Game/SkillContent/GuanLan").GetComponent<Button>();
                btnGuanLan.interactable = true;
                btnGuanLan.onClick.AddListener(OnClick_GuanLan);
                Transform GuanLanObj = Main.Find("Game/SkillContent/GuanLan");
                Transform hand28 = GuanLanObj.Find("HandObj(Clone)");
                if (hand28 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(btnGuanLan.transform, false);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    // This pointer uses a different bob coroutine than the card prompts. A pointer
                    // found from an earlier visit is reactivated and restarted.
                    StartCoroutine("HandUpAndDown101", HandObj);
                }
                else
                {
                    hand28.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown101", hand28.gameObject); ;
                }
                break;
            // Dunk confirmation: the first three visible cards are raised as the combination, and
            // the No button is disabled so Yes is the only choice.
            case 55:
                Transform MySelfCard29 = Main.Find("Game/Midle/MySelfCard");
                int posx29 = 0;
                for (int i = 0; i < MySelfCard29.childCount; i++)
                {
                    if (MySelfCard29.GetChild(i).GetComponent<Image>().IsActive())
                    {
                        // posx29 < 3 raises slots 0, 1 and 2. With the case 53 hand that is
                        // Card_0_3, Card_5_3 and the first Card_3_3, while the last two Card_3_3
                        // stay on the base line.
                        if (posx29 < 3)
                        {
                            MySelfCard29.GetChild(i).transform.position = new Vector3(MySelfCard29.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx29 * 1), MySelfCard29.transform.position.y + 20, MySelfCard29.transform.position.z);
                        }
                        else
                        {
                            MySelfCard29.GetChild(i).transform.position = new Vector3(MySelfCard29.transform.position.x +
                                                    myselfCardDistance * (Screen.width * 1f / 1334) + 780 * (Screen.width * 1f / 1334) / 7 * (posx29 * 1), MySelfCard29.transform.position.y, MySelfCard29.transform.position.z);
                        }
                        posx29++;
                    }
                }
                Transform SystemHint29 = Main.Find("Game/Midle/SystemHint");
                SystemHint29.gameObject.SetActive(true);
                SystemHint29.Find("Message").GetComponent<Text>().text = "是否灌篮？";
                SystemHint29.Find("Yes").gameObject.SetActive(true);
                // Disables No on the shared SystemHint. Nothing in this method turns it back on.
                SystemHint29.Find("No").GetComponent<Button>().interactable = false;
                SystemHint29.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint29.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    // Hides the children at indices 0 to 5 of MySelfCard by position. GetChild
                    // needs at least six children to be present when Yes is clicked.
                    MySelfCard29.GetChild(0).gameObject.SetActive(false);
                    MySelfCard29.GetChild(1).gameObject.SetActive(false);
                    MySelfCard29.GetChild(2).gameObject.SetActive(false);
                    MySelfCard29.GetChild(3).gameObject.SetActive(false);
                    MySelfCard29.GetChild(4).gameObject.SetActive(false);
                    MySelfCard29.GetChild(5).gameObject.SetActive(false);
                    // Shows the dunk in the play area with the arguments given and then re-enters.
                    // This case does not advance StepVal.
                    ShowOutCard3(4, 3);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                Transform hand29 = SystemHint29.Find("Yes/HandObj(Clone)");
                if (hand29 == null)
                {
                    GameObject HandObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject HandObj = GameObject.Instantiate(HandObjRes);
                    HandObj.transform.SetParent(SystemHint29.transform.Find("Yes"), false);
                    StartCoroutine("HandUpAndDown", HandObj);
                    HandObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    hand29.gameObject.SetActive(true);
                    StartCoroutine("HandUpAndDown", hand29.gameObject); ;
                }
                break;
            // After the dunk: resets the board, starts deleting the hand and shows the rule for
            // possession and the extra card after a dunk.
            case 56:
                InitGamePanel5();


                Transform MySelfCard30 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard30.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard30.GetChild(i).transform);
                }


                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：灌篮后，由灌篮的一方发球，且灌篮一方每名球员多获得一张牌。若灌篮方再次灌篮，则由被灌篮的一方发球。";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player6/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // Closing line of the card lessons. The mask stays on, so one more click runs case 58.
            case 57:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：现在你已经掌握了一名进阶球员所具备的全部基础知识。为了让你更好更快地成长，我们为你准备了经典场比赛。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Either announces that classic matches are open with a modal, or skips straight on,
            // depending on the user's teaching chapter value.
            case 58:
                // Advances before branching, so both the modal's Yes and the direct call below run
                // case 59.
                StepVal++;
                // Only users whose TeachingChapterVal is 2 see the modal. Any other value goes
                // straight to the next step.
                if (Root.data.MyUser.TeachingChapterVal == 2)
                {
                    GameObject Message = Resources.Load<GameObject>("other/Message");
                    GameObject MessageObj = GameObject.Instantiate(Message);
                    // This modal is parented under Main, unlike cases 62 and 65, which look for a
                    // separate Tips canvas.
                    MessageObj.transform.SetParent(Main, false);
                    string Title = "<color=#f00>经典场比赛开启，点击确定继续。</color>";
                    MessageObj.transform.Find("Message/Title").GetComponent<UnityEngine.UI.Text>().text = "提  示";
                    MessageObj.transform.Find("Message/Body/Text").GetComponent<UnityEngine.UI.Text>().text = Title;
                    Button YesBtn = MessageObj.transform.Find("Message/Yes").GetComponent<Button>();
                    // Clears Yes before adding the continue handler, so the instance only ever has
                    // that one handler.
                    YesBtn.onClick.RemoveAllListeners();
                    YesBtn.onClick.AddListener(() =>
                    {
                        PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                    });
                    Button NoBtn = MessageObj.transform.Find("Message/No").GetComponent<Button>();
                    NoBtn.onClick.RemoveAllListeners();
                    // No is cleared and made non-interactive, so the modal can only be closed
                    // through Yes, which continues the script.
                    NoBtn.interactable = false;
                }
                else
                {
                    // Direct re-entry: this call runs case 59 inside the current call before it
                    // returns, and the click sound at the end plays for both.
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
              
                break;
            // Dialogue about daily classic-match limits. The board is reset and the hand removed
            // before the line is shown.
            case 59:
                InitGamePanel5();


                Transform MySelfCard31 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard31.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard31.GetChild(i).transform);
                }


                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：<color=#bb0000>每名玩家每天可参加100场经典场比赛。每名球员每天可参加10场经典场比赛。</color>所剩可参加经典场球员大于等于3人的玩家，方可参加经典场比赛。";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player6/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // Opens the role panel and highlights parts of it. StepVal stays at 60 here, and the
            // CloseCanvasBtn coroutine started at the end takes over.
            case 60:
                PanelMgr.instance.OpenPanel<RoleFromCanvas>("RoleFromCanvas", Root.data);
                // Finds the panel through Main's parent by its "(Clone)" name, which needs
                // OpenPanel to put the instance there under that name.
                Transform CanvasObje = Main.parent.Find("RoleFromCanvas(Clone)/RoleList/Makes/Content");
                // Sets only the y of the list content's local position to 1332 and keeps x and z,
                // so the list shows the part that holds the entry found below.
                CanvasObje.localPosition = new Vector3(CanvasObje.localPosition.x, 1332, CanvasObje.localPosition.z);
                Transform Obj_7 = CanvasObje.Find("People5/user19");
                Transform Obj_7_1 = Obj_7.Find("Number");
                // Pulses the Number label of one role entry and, separately, the match-count label
                // at the panel's bottom.
                StartCoroutine("BigAndSmall4", Obj_7_1);
                Transform Obj_7_2 = Main.parent.Find("RoleFromCanvas(Clone)/Bottom/MatchNumber");
                StartCoroutine("BigAndSmall3", Obj_7_2);
                // Passes the panel name as a string argument to the coroutine started by name.
                StartCoroutine("CloseCanvasBtn", "RoleFromCanvas");
                break;
            // Resets the board and gives the first way to obtain players, which case 62 follows up
            // on.
            case 61:
                InitGamePanel5();

                Transform MySelfCard32 = Main.Find("Game/Midle/MySelfCard");
                for (int i = 0; i < MySelfCard32.childCount; i++)
                {
                    StartCoroutine("DeleteCard", MySelfCard32.GetChild(i).transform);
                }


                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：获得球员有两种主要方式：<color=#bb0000>一、签到获得。</color>";
                Img2.sprite = UserNoLight[25];
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player6/MySelf").gameObject.SetActive(true);
                StepVal++;
                break;
            // Shows the game board, then either opens the daily sign-in notice or moves straight
            // on to case 63.
            case 62:
                Main.Find("Game").gameObject.SetActive(true);
                if (Root.data.MyUser.TeachingChapterVal == 2)
                {
                    // StepVal is advanced inside each branch rather than before the if; both
                    // branches still advance once before anything can re-enter.
                    StepVal++;
                    GameObject Message = Resources.Load<GameObject>("other/Message");
                    GameObject MessageObj = GameObject.Instantiate(Message);
                    // The modal goes under Tips on Main's grandparent when that exists. Otherwise
                    // it stays where Instantiate placed it, at the scene root.
                    Transform TipsCanvas1 = Main.parent.parent.Find("Tips");
                    if (TipsCanvas1 != null)
                    {
                        MessageObj.transform.SetParent(TipsCanvas1, false);
                    }
                    string Title = "<color=#f00>每日签到开启，点击确定继续。</color>";
                    MessageObj.transform.Find("Message/Title").GetComponent<UnityEngine.UI.Text>().text = "提  示";
                    MessageObj.transform.Find("Message/Body/Text").GetComponent<UnityEngine.UI.Text>().text = Title;
                    Button YesBtn = MessageObj.transform.Find("Message/Yes").GetComponent<Button>();
                    YesBtn.onClick.RemoveAllListeners();
                    // uiTask.Back is added before the continue handler, and UnityEvent calls
                    // listeners in the order added, so Back runs first on Yes.
                    YesBtn.onClick.AddListener(uiTask.Back);
                    YesBtn.onClick.AddListener(() =>
                    {
                        PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                    });
                    Button NoBtn = MessageObj.transform.Find("Message/No").GetComponent<Button>();
                    NoBtn.onClick.RemoveAllListeners();
                    NoBtn.interactable = false;
                }
                else
                {
                    StepVal++;
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
             
                break;
            // Leaves the teaching panel for the main menu and points at the task button; clicking
            // it opens the task panel and re-enters.
            case 63:
                // Removes the currency-reply handler. Case 65 adds it back, so it is registered
                // only from that step onward.
                NetMgr.srvConn.msgDist.DelListener("SCLogic_Getcurrency", Back_Currency);
                // Reuses an existing MainCanvas instance when there is one and opens a new one
                // only otherwise, so the menu is never created twice.
                if (Main.parent.Find("MainCanvas(Clone)") != null)
                {
                    Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
                }
                else
                {
                    PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data,1);
                }
                Transform MainCanvas = Main.parent.Find("MainCanvas(Clone)");
                Transform b_Role = MainCanvas.Find("b_Task");
                GameObject HandObjRes1 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj1 = GameObject.Instantiate(HandObjRes1);
                HandObj1.transform.SetParent(b_Role, false);
                StartCoroutine("HandUpAndDown6_1", HandObj1);
                HandObj1.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                // Takes CloseCanvasBtnLL off the task button so clicking it during the tutorial
                // does not run that handler.
                b_Role.GetComponent<Button>().onClick.RemoveListener(CloseCanvasBtnLL);
                // The closure opens the task panel prefab and then re-enters. StepVal stays at 63
                // in this case, so the step run on click is whatever StepVal holds then.
                b_Role.GetComponent<Button>().onClick.AddListener(() =>
                {
                    BtnOpen(TaskFromCanvasPrefab);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
              
                // OpenTask is added after the closure, so on click it runs after BtnOpen and the
                // re-entry. Case 64 removes it.
                b_Role.GetComponent<Button>().onClick.AddListener(OpenTask);
                GoToGoToMain("b_Task");
                // Main is hidden last, after every lookup through it and its parent is done.
                Main.gameObject.SetActive(false);
                StartCoroutine("CloseCanvasBtn", "TaskFromCanvas");
                break;
            // Back in the teaching panel: OpenTask is taken off the task button and the line about
            // buying players is shown.
            case 64:
                Transform MainCanvas1 = Main.parent.Find("MainCanvas(Clone)");
                Transform b_Role1 = MainCanvas1.Find("b_Task");
                // RemoveListener needs the same delegate that was added, so this removes the
                // OpenTask added in case 63 and leaves the closure in place.
                b_Role1.GetComponent<Button>().onClick.RemoveListener(OpenTask);
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：<color=#bb0000>二、使用金币或钻石在商城购买。</color>";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Registers the currency-reply handler, then either shows the mall-open modal or moves
            // straight on to case 66.
            case 65:
                StepVal++;
                // Added before the modal appears, so a currency reply arriving while the modal is
                // up is already handled by Back_Currency.
                NetMgr.srvConn.msgDist.AddListener("SCLogic_Getcurrency", Back_Currency);
                if (Root.data.MyUser.TeachingChapterVal == 2)
                {
                    GameObject Message = Resources.Load<GameObject>("other/Message");
                    GameObject MessageObj = GameObject.Instantiate(Message);
                    Transform TipsCanvas1 = Main.parent.parent.Find("Tips");
                    if (TipsCanvas1 != null)
                    {
                        MessageObj.transform.SetParent(TipsCanvas1, false);
                    }
                    string Title = "<color=#f00>商城开启，点击确定继续。</color>";
                    MessageObj.transform.Find("Message/Title").GetComponent<UnityEngine.UI.Text>().text = "提  示";
                    MessageObj.transform.Find("Message/Body/Text").GetComponent<UnityEngine.UI.Text>().text = Title;
                    Button YesBtn = MessageObj.transform.Find("Message/Yes").GetComponent<Button>();
                    YesBtn.onClick.RemoveAllListeners();
                    YesBtn.onClick.AddListener(() =>
                    {
                        PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                    });
                    Button NoBtn = MessageObj.transform.Find("Message/No").GetComponent<Button>();
                    NoBtn.onClick.RemoveAllListeners();
                    NoBtn.interactable = false;
                    // Set only on the modal path, and cleared again in case 68.
                    IsShowYueKe = true;
                }
                else
                {
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;
            // Marks the first reward as requested and, for chapter value 2, sends a teaching-goods
            // request. Otherwise it moves on to case 67 at once.
            case 66:
                IsGetGood = 1;
                StepVal++;
                if (Root.data.MyUser.TeachingChapterVal == 2)
                {
                    // The request is a message name, the user ID, then 1 and 7 in that order. When
                    // it is sent, this call returns with StepVal at 67 and does not re-enter.
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogic_GetTeachingGoods");
                    protocol.AddInt(Root.data.MyUser.ID);
                    protocol.AddInt(1);
                    protocol.AddInt(7);
                    NetMgr.srvConn.Send(protocol);
                }
                else
                {
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
               
                break;
            // Opens or reveals the main menu and points at the mall button; clicking it opens the
            // mall panel and re-enters.
            case 67:
                // IsGet is set to true at the start of this step.
                IsGet = true;
                Main.gameObject.SetActive(false);
                if (Main.parent.Find("MainCanvas(Clone)") != null)
                {
                    Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
                }
                else
                {
                    PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data,1);
                }
                Transform MainCanvas2 = Main.parent.Find("MainCanvas(Clone)");
                Transform b_Role2 = MainCanvas2.Find("b_Malls");
                GameObject HandObjRes2 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj2 = GameObject.Instantiate(HandObjRes2);
                HandObj2.transform.SetParent(b_Role2, false);
                StartCoroutine("HandUpAndDown6_1", HandObj2);
                HandObj2.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                b_Role2.GetComponent<Button>().onClick.RemoveListener(CloseCanvasBtnLL);
                // As in case 63, the closure runs BtnOpen and then re-enters before the OpenMalls
                // listener added after it.
                b_Role2.GetComponent<Button>().onClick.AddListener(() =>
                {
                    BtnOpen(MallsFromCanvasPrefab);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                b_Role2.GetComponent<Button>().onClick.AddListener(OpenMalls);
                GoToGoToMain("b_Malls");
                // Like the other menu steps, this one does not advance StepVal itself; its last
                // action is to start CloseCanvasBtn for the mall panel by name.
                StartCoroutine("CloseCanvasBtn", "MallsFromCanvas");
                break;
            // Clears IsShowYueKe, which case 65 set, and shows the line about activating players
            // with gold.
            case 68:
                IsShowYueKe = false;
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：<color=#bb0000>获得球员后，需要使用金币进行激活。</color>激活后方可使用。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Points at the role button. Unlike cases 63 and 67, this step never opens a new
            // MainCanvas, so it needs MainCanvas(Clone) to exist already or the lookup below is
            // null.
            case 69:
                Main.gameObject.SetActive(false);
                if (Main.parent.Find("MainCanvas(Clone)") != null)
                {
                    Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
                }
                Transform MainCanvas3 = Main.parent.Find("MainCanvas(Clone)");
                Transform b_Role3 = MainCanvas3.Find("b_Role");
                GameObject HandObjRes3 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj3 = GameObject.Instantiate(HandObjRes3);
                HandObj3.transform.SetParent(b_Role3, false);
                StartCoroutine("HandUpAndDown6_1", HandObj3);
                HandObj3.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                b_Role3.GetComponent<Button>().onClick.RemoveListener(CloseCanvasBtnLL);
                b_Role3.GetComponent<Button>().onClick.AddListener(() =>
                {
                    BtnOpen(RoleFromCanvasPrefab);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                // Removing OpenRole right before adding it keeps a single copy on the button even
                // if this step runs more than once.
                b_Role3.GetComponent<Button>().onClick.RemoveListener(OpenRole);
                b_Role3.GetComponent<Button>().onClick.AddListener(OpenRole);
                GoToGoToMain("b_Role");
                // Starts IEActiveUser by name along with the panel-close coroutine.
                StartCoroutine("IEActiveUser");
                StartCoroutine("CloseCanvasBtn", "RoleFromCanvas");
                break;
            // Dialogue about earning gold. The mask is on, so the next click runs case 71.
            case 70:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：激活球员需要大量金币，参加经典场比赛可以获得金币。<color=#bb0000>使用扫荡券更是可以快速获得金币。</color>";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Second reward step: IsGetGood becomes 2 and, for chapter value 2, a teaching-goods
            // request with 1 and 2 is sent. Otherwise it moves on to case 72 at once.
            case 71:
                IsGetGood = 2;
                StepVal++;
                if (Root.data.MyUser.TeachingChapterVal == 2)
                {
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogic_GetTeachingGoods");
                    protocol.AddInt(Root.data.MyUser.ID);
                    protocol.AddInt(1);
                    protocol.AddInt(2);
                    NetMgr.srvConn.Send(protocol);
                }
                else
                {
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;
            // Points at the package button in the main menu, built like the mall and task steps.
            case 72:
                Main.gameObject.SetActive(false);
                if (Main.parent.Find("MainCanvas(Clone)") != null)
                {
                    Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
                }
                Transform MainCanvas4 = Main.parent.Find("MainCanvas(Clone)");
                Transform b_Role4 = MainCanvas4.Find("b_Package");
                GameObject HandObjRes4 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj4 = GameObject.Instantiate(HandObjRes4);
                HandObj4.transform.SetParent(b_Role4, false);
                StartCoroutine("HandUpAndDown6_1", HandObj4);
                HandObj4.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                b_Role4.GetComponent<Button>().onClick.RemoveListener(CloseCanvasBtnLL);
                b_Role4.GetComponent<Button>().onClick.AddListener(() =>
                {
                    BtnOpen(PackageFromCanvasPrefab);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                b_Role4.GetComponent<Button>().onClick.AddListener(OpenPackage);
                GoToGoToMain("b_Package");
                StartCoroutine("CloseCanvasBtn", "PackageFromCanvas");
                break;
            // Dialogue-only step about buying gold with diamonds.
            case 73:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：<color=#bb0000>使用钻石也可以购买金币。</color>";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Points at the gold button under o_Gold and prepares the next tutor line before the
            // teaching panel is hidden.
            case 74:
                if (Main.parent.Find("MainCanvas(Clone)") != null)
                {
                    Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
                }
                Transform MainCanvas5 = Main.parent.Find("MainCanvas(Clone)");
                Transform b_Role5 = MainCanvas5.Find("o_Gold/b_Gold");
                GameObject HandObjRes5 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj5 = GameObject.Instantiate(HandObjRes5);
                HandObj5.transform.SetParent(b_Role5, false);
                StartCoroutine("HandUpAndDown6_1", HandObj5);
                HandObj5.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                b_Role5.GetComponent<Button>().onClick.RemoveListener(CloseCanvasBtnLL);
                b_Role5.GetComponent<Button>().onClick.AddListener(() =>
                {
                    BtnOpen(MasonryFromCanvasPrefab);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                b_Role5.GetComponent<Button>().onClick.AddListener(OpenMasonry);
                GoToGoToMain("o_Gold/b_Gold");
                // The bubble is filled while Main is still active, then Main is hidden, so the
                // text is already in place when the panel is shown again.
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：经典场比赛中，由于没有了新手加成，会让你感到些许不适应。为了更好地过渡，我们会安排一名篮球高手来陪伴你。他的绰号是UFO，特长是灌篮。";
                Img2.sprite = UserNoLight[25];
                Main.gameObject.SetActive(false);
                StepVal++;
                break;
            // Third reward step: IsGetGood becomes 3 and, for chapter value 2, the request carries
            // 1 and 10. Otherwise it moves on to case 76.
            case 75:
                IsGetGood = 3;
                StepVal++;
                if (Root.data.MyUser.TeachingChapterVal == 2)
                {
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogic_GetTeachingGoods");
                    protocol.AddInt(Root.data.MyUser.ID);
                    protocol.AddInt(1);
                    protocol.AddInt(10);
                    NetMgr.srvConn.Send(protocol);
                }
                else
                {
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;
            // Dialogue-only step about the monthly-card task; it does not touch the mask.
            case 76:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：完成任务“首次充值月卡”，<color=#bb0000>即可获得球员UFO的永久使用权。</color>";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // For chapter value 2, clears the click handlers and shows the task-received modal;
            // otherwise it moves straight on to case 78.
            case 77:
                StepVal++;
                if (Root.data.MyUser.TeachingChapterVal == 2)
                {
                    // The mask and background handlers are cleared before the modal is made, so
                    // only the modal's Yes continues the script.
                    Transform teamflame77 = Chapter5.transform.Find("MsgPlan/Mask");
                    teamflame77.GetComponent<Button>().onClick.RemoveAllListeners();
                    GameObject back77 = Main.Find("Game/Background").gameObject;
                    if (back77.GetComponent<Button>() != null)
                    {
                        back77.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                    GameObject Message = Resources.Load<GameObject>("other/Message");
                    GameObject MessageObj = GameObject.Instantiate(Message);
                    MessageObj.transform.SetParent(Main, false);
                    string Title = "<color=#f00>接到“首次充值月卡”任务！</color>";
                    MessageObj.transform.Find("Message/Title").GetComponent<UnityEngine.UI.Text>().text = "提  示";
                    MessageObj.transform.Find("Message/Body/Text").GetComponent<UnityEngine.UI.Text>().text = Title;
                    Button YesBtn = MessageObj.transform.Find("Message/Yes").GetComponent<Button>();
                    YesBtn.onClick.RemoveAllListeners();
                    YesBtn.onClick.AddListener(() =>
                    {
                        PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                    });
                    Button NoBtn = MessageObj.transform.Find("Message/No").GetComponent<Button>();
                    NoBtn.onClick.RemoveAllListeners();
                    NoBtn.interactable = false;
                }
                else
                {
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;
            // Dialogue on the monthly card's daily rewards; the mask is turned on for the next
            // click.
            case 78:
                Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：购买一张月卡，<color=#bb0000>每天可获得50张扫荡券，50钻石，</color>是最最划算的投资方式了（奖励于每日22：00通过邮件发放）。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // Points at the diamond button. StepVal is advanced in this case, so the button's
            // re-entry runs case 80.
            case 79:
                Main.gameObject.SetActive(false);
                if (Main.parent.Find("MainCanvas(Clone)") != null)
                {
                    Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
                }
                Transform MainCanvas6 = Main.parent.Find("MainCanvas(Clone)");
                Transform b_Role6 = MainCanvas6.Find("o_Masonry/b_Masonry");
                // This closure and the one added after it both run on click; nothing here removes
                // earlier listeners from this button first.
                b_Role6.GetComponent<Button>().onClick.AddListener(() =>
                {
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                });
                GameObject HandObjRes6 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj6 = GameObject.Instantiate(HandObjRes6);
                HandObj6.transform.SetParent(b_Role6, false);
                StartCoroutine("HandUpAndDown6_1", HandObj6);
                HandObj6.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                // Hides the mask on the same click, after the first closure has already
                // re-entered.
                b_Role6.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Chapter5.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                });
                GoToGoToMain("o_Masonry/b_Masonry");
                // Advances before the click can happen, so the closure above runs case 80 and does
                // not repeat this step.
                StepVal++;
                StartCoroutine("CloseCanvasBtn", "MasonryFromCanvas");
                break;
            // Clears the mask and background handlers and hides both bubbles, so this step shows
            // nothing of its own.
            case 80:
                Transform teamflame80 = Chapter5.transform.Find("MsgPlan/Mask");
                teamflame80.GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject back79 = Main.Find("Game/Background").gameObject;
                if (back79.GetComponent<Button>() != null)
                {
                    back79.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(false); Img2.gameObject.SetActive(false);
                StepVal++; 
                break;
            // Dialogue pointing the player to a real classic match.
            case 81:
                Message1.gameObject.SetActive(false); Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true); Img2.gameObject.SetActive(true);
                text2.text = "邮差：在经典场中，既可以随机加入比赛房间，也可自行创建房间。就让我们先去实际比赛中体验一下吧~";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            // For chapter value 2, sends the player to the classic-room button and starts
            // ShowTeachingFrom. Otherwise it shows Main again and goes straight to case 83.
            case 82:
                StepVal++;
                if (Root.data.MyUser.TeachingChapterVal == 2)
                {
                    Main.gameObject.SetActive(false);
                    if (Main.parent.transform.Find("MainCanvas(Clone)") != null)
                    {
                        Main.parent.transform.Find("MainCanvas(Clone)").gameObject.SetActive(true);
                    }
                    else
                    {
                        PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data,1);
                    }
                    Transform roomMats = Main.parent.Find("MainCanvas(Clone)");
                    Transform canvasObj = roomMats;
                    // Adds b_ClassicRoom_Btn to the room button without removing earlier listeners
                    // first.
                    Button roomObj = canvasObj.Find("b_ClassicRoom").GetComponent<Button>();
                    roomObj.onClick.AddListener(b_ClassicRoom_Btn);
                    GameObject handObjRes = Resources.Load<GameObject>("Image/Teacher/HandObj");
                    GameObject handObj = GameObject.Instantiate(handObjRes);
                    handObj.transform.SetParent(roomObj.transform, false);
                    StartCoroutine("HandUpAndDown6_1", handObj);
                    GoToGoToMain("b_ClassicRoom");
                    // Stops any BigAndSmall7 coroutine by name before the match-room pointer takes
                    // over.
                    StopCoroutine("BigAndSmall7");
                    // Cleared again in case 86 at the end of the chapter.
                    IsOneMatch = true;
                    // Passes 28 as a float to ShowTeachingFrom, started by name.
                    StartCoroutine("ShowTeachingFrom", 28f);
                }
                else
                {
                    // After the increment above StepVal is already 83. The assignment keeps that
                    // value for the direct call, which runs case 83 next.
                    StepVal = 83;
                    Main.gameObject.SetActive(true);
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
               
                break;
            // Catch-up reward steps 83 to 85 each send a request only if the matching earlier step
            // did not raise IsGetGood, and otherwise pass straight on.
            case 83:
                StepVal++;
                // IsGetGood < 1 holds only when case 66 never ran since case 0 reset it. Example:
                // IsGetGood is 3, so 83, 84 and 85 each fail their check and re-enter directly,
                // reaching 86 in one call chain.
                if (Root.data.MyUser.TeachingChapterVal == 2 && IsGetGood<1)
                {
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogic_GetTeachingGoods");
                    protocol.AddInt(Root.data.MyUser.ID);
                    protocol.AddInt(1);
                    protocol.AddInt(7);
                    NetMgr.srvConn.Send(protocol);
                }
                else
                {
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;
            case 84:
                StepVal++;

                // Same rule as case 83 with threshold 2, matching the request case 71 sends.
                if (Root.data.MyUser.TeachingChapterVal == 2 && IsGetGood < 2)
                {
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogic_GetTeachingGoods");
                    protocol.AddInt(Root.data.MyUser.ID);
                    protocol.AddInt(1);
                    protocol.AddInt(2);
                    NetMgr.srvConn.Send(protocol);
                }
                else
                {
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;
            case 85:
                StepVal++;

                // Same rule with threshold 3, matching the request case 75 sends. When it is sent
                // the call returns with StepVal at 86.
                if (Root.data.MyUser.TeachingChapterVal == 2 && IsGetGood < 3)
                {
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogic_GetTeachingGoods");
                    protocol.AddInt(Root.data.MyUser.ID);
                    protocol.AddInt(1);
                    protocol.AddInt(10);
                    NetMgr.srvConn.Send(protocol);
                }
                else
                {
                    PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
                }
                break;
            // Ends the chapter: clears IsOneMatch, reports the end of teaching to the server and
            // destroys all leftover card objects. StepVal is not advanced, so another call repeats
            // this cleanup.
            case 86:
                IsOneMatch = false;
                // The end message carries the user ID and then 3.
                ProtocolBytes teacherprotocol = new ProtocolBytes();
                teacherprotocol.AddString("CSLogic_TeacherEnd");
                teacherprotocol.AddInt(Root.data.MyUser.ID);
                teacherprotocol.AddInt(3);
                NetMgr.srvConn.Send(teacherprotocol);
                // Null entries are skipped because Unity objects in the list may already have been
                // destroyed, for example by earlier DeleteCard runs.
                foreach (GameObject go in PlayerOutCard_obj)
                {
                    if (go != null)
                    {
                        Destroy(go);
                    }
                }
                PlayerOutCard_obj.Clear();
                Transform CardParentold = Main.Find("Game/Midle/MySelfCard");
                if (CardParentold != null)
                {
                    // DestroyImmediate removes a child at once and shifts the ones after it. Going
                    // from the last index down to 0 keeps every remaining index valid during the
                    // loop.
                    for (int i = CardParentold.childCount - 1; i >= 0; i--)
                    {
                        DestroyImmediate(CardParentold.GetChild(i).gameObject);
                    }
                }
                break;
            // Any StepVal without a branch, including 2 to 16 and values past 86, only logs an
            // error with the value. The click sound below still plays.
            default:
                Debug.LogError("单击出错，玩家教学单击出错！" + StepVal);
                break;
        }
        // Runs after every branch, including the direct re-entry paths, so one click that chains
        // through several steps plays the sound once per call.
        GameObject RootObje = GameObject.Find("Root");
        if (RootObje != null)
        {
            Music MusicObj = RootObje.GetComponent<Music>();
            MusicObj.PlayEffectMusic(0);
        }
    }
}
