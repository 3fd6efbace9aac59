/*
 * Prepares the hand for the 封尺盯防灌篮 skill and handles later card clicks while such a selection is
 * open. FENGCHIGUANLAN finds the local player's Region and first lowers any raised cards. It then
 * automatically raises and locks the first cards that fit that Region's recipe, gives click
 * handlers to the other cards that could swap in, and grays the rest. After that it shows
 * SystemHint with its Yes and No buttons wired up. Both methods treat a card as raised when its y
 * position is above MoveHeigth, and every raise or lower moves it by 20 * (Screen.width / 1334f),
 * so the card positions in MySelfCard are the shared selection state. LINGDONGGUANLAN_CardClick
 * toggles one card, frees a slot when the quota is already full, and enables Yes only when exactly
 * CardNumber cards are raised.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public partial class GameLayout : PanelBase
{

    /// <summary>
    /// 封尺盯防灌篮
    /// </summary>
    /// <param name="Parameter">技能参数</param>
    public bool FENGCHIGUANLAN(int Parameter)
    {
        //是否可以发动灌篮
        bool FENGCHIGUANLANkeyong = false;
        //选中的卡牌数目
        int Select = 0;
        //选中的加速牌数目
        int AddSpeed = 0;
        //选中的投篮牌数目
        int ThrowBall = 0;
        //选中的跳跃牌数目
        int Jump = 0;
        //判断是否是湖人
        int _Region = 0;
        // Only the first six entries of UserInfoList are checked against the local user's ID. If
        // none matches, _Region stays 0: no Region branch runs, the hint is not filled in by this
        // method, and the result is false.
        for (int i = 0; i < 6; i++)
        {
            // The seat is matched by ID here, but the panel loop further down matches the local
            // player by the displayed userName instead.
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                _Region = data.matcRoom.UserInfoList[i].Region;
                break;
            }
        }
        // Every raised card is put back down before the fresh auto-pick, so each card starts at
        // rest and a raise below lifts it by exactly one step.
        foreach (Transform card in MySelfCard)
        {
            if (card.position.y > MoveHeigth)
            {
                // The step scales with screen width. At a Screen.width of 1334 it is 20 units, and
                // at 2668 it is 40. This assumes raised cards were lifted by the same step.
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
            }
        }



         //湖人
                if (_Region == 3)
                {
                    foreach (Transform card in MySelfCard)
                    {
                        // Card names carry a one-digit card ID at index 5 and a one-digit speed
                        // code at index 7. A name shorter than eight characters makes CopyTo
                        // throw.
                        string _name = card.name;
                        int _CardID = -1;
                        char[] ID = new char[1];
                        _name.CopyTo(5, ID, 0, 1);
                        string id = new string(ID);
                        // int.TryParse writes 0 when the character is not a digit, so after this
                        // call _CardID is never -1. A non-digit at index 5 reads the same as ID 0.
                        int.TryParse(id, out _CardID);

                        char[] Speed = new char[1];
                        _name.CopyTo(7, Speed, 0, 1);
                        string speed = new string(Speed);
                        int _CardSpeedID = 0;
                        int.TryParse(speed, out _CardSpeedID);

                        //复位
                        card.Find("CardName").GetComponent<Image>().color = new UnityEngine.Color(255 / 255f, 255 / 255f, 255 / 255f);
                        // The reset clears any gray tint, disabled state or listeners left by an
                        // earlier call, so each card is classified from scratch.
                        card.GetComponent<Button>().interactable = true;
                        card.GetComponent<Button>().onClick.RemoveAllListeners();



                        // Cards are taken in hand order, and the branch order decides each pick.
                        // The first ID 0 card fills the speed slot and the first ID 5 card fills
                        // the jump slot. Up to two ID 3 cards, or cards with speed code 0 or 2,
                        // fill the shooting slots. Example: take IDs 0,0,5,3 where the second 0
                        // has speed code 2. Card one gives AddSpeed 1, card two gives ThrowBall 1
                        // through the speed-code branch, card three gives Jump 1, and card four
                        // gives ThrowBall 2, so Select reaches 4.
                        if (_CardID == 0 && AddSpeed == 0)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            AddSpeed++;
                            Select++;
                            // Auto-picked cards are raised and made non-interactable.
                            // LINGDONGGUANLAN_CardClick uses that flag to tell these locked picks
                            // apart from cards the player raised.
                            card.GetComponent<Button>().interactable = false;
                        }
                        else if (_CardID == 5 && Jump == 0)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            Jump++;
                            Select++;
                            card.GetComponent<Button>().interactable = false;
                        }
                        else if (_CardID == 3 && ThrowBall < 2)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            ThrowBall++;
                            Select++;
                            card.GetComponent<Button>().interactable = false;
                        }
                        else if ((_CardSpeedID == 0 || _CardSpeedID == 2) && ThrowBall < 2)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            ThrowBall++;
                            Select++;
                            card.GetComponent<Button>().interactable = false;
                        }
                        //加速
                        else if (_CardID == 0 && AddSpeed == 1)
                        {
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 4); });
                        }
                        //跳跃
                        else if (_CardID == 5 && Jump == 1)
                        {
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 4); });
                        }
                        //投篮
                        else if (_CardID == 3 && ThrowBall == 2)
                        {
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 4); });
                        }
                        //100%加速/替补加速
                        else if ((_CardSpeedID == 0 || _CardSpeedID == 2))
                        {
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 4); });
                        }
                        else
                        {
                            //置灰
                            card.Find("CardName").GetComponent<Image>().color = new UnityEngine.Color(173 / 255f, 173 / 255f, 173 / 255f);
                            card.GetComponent<Button>().onClick.RemoveAllListeners();
                            card.GetComponent<Button>().interactable = true;
                        }


                    }



                    // The hint is shown whatever the selection outcome. The message and the Yes
                    // state may still be overwritten by the panel check further down.
                    SystemHint.Find("Message").GetComponent<Text>().text = "请选择两张“加速”牌、一张“跳跃”牌和一张“投篮”牌发动灌篮！可用黑色非“加速”牌代替加速牌";
                    SystemHint.gameObject.SetActive(true);
                    // Only an exact, full recipe sets the result to true and rebinds Yes to
                    // GuanlanOK. Otherwise this block leaves the Yes listeners as they were.
                    if (Select == 4 && AddSpeed == 1 && Jump == 1 && ThrowBall == 2)
                    {
                        FENGCHIGUANLANkeyong = true;

                        // Clearing first keeps repeated calls from stacking several GuanlanOK
                        // handlers on Yes.
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();

                        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => GuanlanOK());

                    }
                }
                //勇士
                else if (_Region == 2)
                {
                    // This is the same pass as Region 3 but with one shooting slot. The ID 3
                    // branch needs ThrowBall == 0 and the speed-code branch needs ThrowBall < 1,
                    // so the recipe totals three cards.
                    foreach (Transform card in MySelfCard)
                    {
                        string _name = card.name;
                        int _CardID = -1;
                        char[] ID = new char[1];
                        _name.CopyTo(5, ID, 0, 1);
                        string id = new string(ID);
                        int.TryParse(id, out _CardID);

                        char[] Speed = new char[1];
                        _name.CopyTo(7, Speed, 0, 1);
                        string speed = new string(Speed);
                        int _CardSpeedID = 0;
                        int.TryParse(speed, out _CardSpeedID);

                        //复位
                        card.Find("CardName").GetComponent<Image>().color = new UnityEngine.Color(255 / 255f, 255 / 255f, 255 / 255f);
                        card.GetComponent<Button>().interactable = true;
                        card.GetComponent<Button>().onClick.RemoveAllListeners();



                        if (_CardID == 0 && AddSpeed == 0)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            AddSpeed++;
                            Select++;
                            card.GetComponent<Button>().interactable = false;
                        }
                        else if (_CardID == 5 && Jump == 0)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            Jump++;
                            Select++;
                            card.GetComponent<Button>().interactable = false;
                        }
                        else if (_CardID == 3 && ThrowBall == 0)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            ThrowBall++;
                            Select++;
                            card.GetComponent<Button>().interactable = false;
                        }
                        else if ((_CardSpeedID == 0 || _CardSpeedID == 2) && ThrowBall < 1)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            ThrowBall++;
                            Select++;
                            card.GetComponent<Button>().interactable = false;
                        }
                        //加速
                        else if (_CardID == 0 && AddSpeed == 1)
                        {
                            // The 3 passed matches the three-card total checked after the loop.
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 3); });
                        }
                        //跳跃
                        else if (_CardID == 5 && Jump == 1)
                        {
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 3); });
                        }
                        //投篮
                        else if (_CardID == 3 && ThrowBall == 1)
                        {
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 3); });
                        }
                        //100%加速/替补加速
                        else if ((_CardSpeedID == 0 || _CardSpeedID == 2))
                        {
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 3); });
                        }
                        else
                        {
                            //置灰
                            card.Find("CardName").GetComponent<Image>().color = new UnityEngine.Color(173 / 255f, 173 / 255f, 173 / 255f);
                            card.GetComponent<Button>().onClick.RemoveAllListeners();
                            card.GetComponent<Button>().interactable = true;
                        }


                    }


                    SystemHint.Find("Message").GetComponent<Text>().text = "请选择一张“加速”牌、一张“跳跃”牌和一张“投篮”牌发动灌篮！可用黑色非“加速”牌代替加速牌";
                    SystemHint.gameObject.SetActive(true);
                    // Success needs exactly one speed card, one jump card and one shooting card,
                    // three in all.
                    if (Select == 3 && AddSpeed == 1 && Jump == 1 && ThrowBall == 1)
                    {
                        FENGCHIGUANLANkeyong = true;
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => GuanlanOK());

                    }

                }

                //火箭
                else if (_Region == 1)
                {
                    // Region 1 recognises only the speed slot (ID 0) and the jump slot (ID 5).
                    // Every other card is grayed, including cards with speed code 0 or 2.
                    foreach (Transform card in MySelfCard)
                    {
                        string _name = card.name;
                        int _CardID = -1;
                        char[] ID = new char[1];
                        _name.CopyTo(5, ID, 0, 1);
                        string id = new string(ID);
                        int.TryParse(id, out _CardID);

                        char[] Speed = new char[1];
                        _name.CopyTo(7, Speed, 0, 1);
                        string speed = new string(Speed);
                        int _CardSpeedID = 0;
                        int.TryParse(speed, out _CardSpeedID);

                        //复位
                        card.Find("CardName").GetComponent<Image>().color = new UnityEngine.Color(255 / 255f, 255 / 255f, 255 / 255f);
                        card.GetComponent<Button>().interactable = true;
                        card.GetComponent<Button>().onClick.RemoveAllListeners();



                        if (_CardID == 0 && AddSpeed == 0)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            AddSpeed++;
                            Select++;
                            card.GetComponent<Button>().interactable = false;
                        }
                        else if (_CardID == 5 && Jump == 0)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            Jump++;
                            Select++;
                            card.GetComponent<Button>().interactable = false;
                        }

                        //加速
                        else if (_CardID == 0 && AddSpeed == 1)
                        {
                            // The 2 passed is the two-card total Region 1 needs.
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 2); });
                        }
                        //跳跃
                        else if (_CardID == 5 && Jump == 1)
                        {
                            card.GetComponent<Button>().onClick.AddListener(delegate () { FENGCHIGUANLAN_CardClick(card, 2); });
                        }

                        else
                        {
                            //置灰
                            card.Find("CardName").GetComponent<Image>().color = new UnityEngine.Color(173 / 255f, 173 / 255f, 173 / 255f);
                            card.GetComponent<Button>().onClick.RemoveAllListeners();
                            card.GetComponent<Button>().interactable = true;
                        }


                    }


                    SystemHint.Find("Message").GetComponent<Text>().text = "请选择一张“跳跃”牌和一张“投篮”牌发动灌篮！";
                    SystemHint.gameObject.SetActive(true);
                    // Success here rests on the two auto-picks alone.
                    if (Select == 2 && AddSpeed == 1 && Jump == 1)
                    {
                        FENGCHIGUANLANkeyong = true;
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => GuanlanOK());

                    }

                }



        // Player panels are looked up as Player1 to Player6. The one whose UserName text equals
        // the local userName decides, through its state text, whether Yes may be used.
        for (int i = 1; i < 7; i++)
        {
            string _p = string.Format("Player{0}", i);
            if (Main.Find(_p).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {

                // Any state text other than 摆脱盯防 blocks the skill. Yes is disabled, all picks come
                // down, and every card becomes clickable with no listeners. The gray tint set
                // above is not cleared here.
                if (Main.Find(_p).Find("zhuangtai/State").GetComponent<UnityEngine.UI.Text>().text != "摆脱盯防")
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动灌篮，点击取消继续出牌！";

                    foreach (Transform card_Click in MySelfCard)
                    {

                        if (card_Click.transform.position.y > MoveHeigth)
                        {
                            card_Click.transform.position = new Vector3(card_Click.transform.position.x, card_Click.transform.position.y - 20 * (Screen.width / 1334f), card_Click.transform.position.z);
                        }
                        card_Click.GetComponent<Button>().interactable = true;
                        card_Click.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                }
                else
                {
                    // Once the state check passes, Yes depends only on whether the auto-pick
                    // reached the Region's card count: 4, 3 or 2.
                    if (_Region == 3)
                    {
                        // Select is at most 1 speed + 1 jump + 2 shooting cards. Reaching 4
                        // therefore means every slot was filled and GuanlanOK was bound above.
                        if (Select < 4)
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动灌篮，点击取消继续出牌！";

                            // This is the same teardown as for a failed state check: picks come
                            // down and every card loses its handlers.
                            foreach (Transform card_Click in MySelfCard)
                            {
                                if (card_Click.transform.position.y > MoveHeigth)
                                {
                                    card_Click.transform.position = new Vector3(card_Click.transform.position.x, card_Click.transform.position.y - 20 * (Screen.width / 1334f), card_Click.transform.position.z);
                                }
                                card_Click.GetComponent<Button>().interactable = true;
                                card_Click.GetComponent<Button>().onClick.RemoveAllListeners();
                            }
                        }
                        else
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        }
                    }
                    else if (_Region == 2)
                    {
                        // Select is at most 3 for Region 2, so passing this check means the
                        // three-card recipe bound GuanlanOK.
                        if (Select < 3)
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动灌篮，点击取消继续出牌！";

                            foreach (Transform card_Click in MySelfCard)
                            {
                                if (card_Click.transform.position.y > MoveHeigth)
                                {
                                    card_Click.transform.position = new Vector3(card_Click.transform.position.x, card_Click.transform.position.y - 20 * (Screen.width / 1334f), card_Click.transform.position.z);
                                }
                                card_Click.GetComponent<Button>().interactable = true;
                                card_Click.GetComponent<Button>().onClick.RemoveAllListeners();
                            }
                        }
                        else
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        }
                    }
                    else if (_Region == 1)
                    {
                        // For Region 1, Select reaches 2 only when both the speed and jump slots
                        // were filled.
                        if (Select < 2)
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动灌篮，点击取消继续出牌！";

                            foreach (Transform card_Click in MySelfCard)
                            {
                                if (card_Click.transform.position.y > MoveHeigth)
                                {
                                    card_Click.transform.position = new Vector3(card_Click.transform.position.x, card_Click.transform.position.y - 20 * (Screen.width / 1334f), card_Click.transform.position.z);
                                }
                                card_Click.GetComponent<Button>().interactable = true;
                                card_Click.GetComponent<Button>().onClick.RemoveAllListeners();
                            }
                        }
                        else
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        }
                    }
                }

            }
        }


        //描述事件添加逻辑

        SystemHint.Find("No") .GetComponent<Button>().onClick.RemoveAllListeners();
        // Both branches enable No, so Parameter does not change the result of this method.
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }

        // After the clear above, No carries exactly one handler, Skill_NO_Button(13).
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => Skill_NO_Button(13));



        // The result reflects only whether the auto-pick filled the recipe. It can be true while
        // the state check has disabled Yes.
        return FENGCHIGUANLANkeyong;
    }

    /// <summary>
    /// Click handler for candidate cards. CardNumber is the number of raised cards needed before
    /// Yes becomes usable. The clicked card is lowered or raised; if the quota is already full, a
    /// slot is freed first.
    /// </summary>
    public void LINGDONGGUANLAN_CardClick(Transform card, int CardNumber)
    {
        // Raised cards are counted before the click changes anything. This count decides whether a
        // slot must be freed.
        int SelectCardNumber = 0;
        foreach (Transform card2 in MySelfCard)
        {
            if (card2.transform.position.y > MoveHeigth)
            {
                SelectCardNumber++;
            }
        }
        // A raised card comes down only if it is interactable, so locked auto-picks stay up.
        if (card.position.y > MoveHeigth)
        {
            if (card.GetComponent<Button>().interactable)
            {
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
            }

        }
        else
        {
            // When the quota is full, the hand is walked in order and the first raised card that
            // can go is freed. A player-raised card is simply lowered, while a locked pick is
            // swapped only when its card ID digit matches the clicked card's.
            if (SelectCardNumber >= CardNumber)
            {



                //放下一张已选牌，或换回同类的置灰牌
                foreach (Transform child in MySelfCard)
                {
                    if (child.transform.position.y > MoveHeigth)
                    {
                        if (child.GetComponent<Button>().interactable)
                        {
                            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                            break;
                        }
                        else
                        {

                            // The same index-5 digit parsing as in FENGCHIGUANLAN is used, so a
                            // non-digit on either name reads as 0.
                            string _name = child.name;
                            int ID_Child = -1;
                            char[] ID = new char[1];
                            _name.CopyTo(5, ID, 0, 1);
                            string id = new string(ID);
                            int.TryParse(id, out ID_Child);

                            string name_card = card.name;
                            int ID_Card = -1;
                            char[] Id = new char[1];
                            name_card.CopyTo(5, Id, 0, 1);
                            string ID_C = new string(Id);
                            int.TryParse(ID_C, out ID_Card);

                            // Example: CardNumber is 3 and the locked picks are IDs 0, 5 and 3 in
                            // hand order. Clicking a lowered ID 3 card skips the 0 and 5 picks and
                            // swaps with the 3, so the clicked card becomes the locked pick.
                            if (ID_Card == ID_Child)
                            {
                                // The clicked card takes over the locked role: it becomes
                                // non-interactable with no handler and is raised after the loop.
                                card.GetComponent<Button>().interactable = false;
                                card.GetComponent<Button>().onClick.RemoveAllListeners();
                                // The same CardNumber is reused so the returned card can be picked
                                // again later.
                                child.GetComponent<Button>().onClick.AddListener(delegate () { LINGDONGGUANLAN_CardClick(child, CardNumber); });//给该置灰按钮添加原置灰牌点击事件
                                child.Find("CardName").GetComponent<Image>().color = new UnityEngine.Color(255 / 255f, 255 / 255f, 255 / 255f);
                                child.GetComponent<Button>().interactable = true;//恢复颜色
                                // The released card goes back down white and clickable, keeping
                                // the raised count unchanged once the clicked card rises.
                                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                                break;

                            }
                        }

                    }
                }

                // The clicked card is raised even if no slot was freed, for example when no raised
                // card is interactable and no locked pick shares its ID. The count then exceeds
                // CardNumber and Yes ends up disabled.
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);


            }
            else
            {
                // Below the quota, the clicked card is simply raised.
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
            }
        }
        // Raised cards are recounted after the move. Yes is enabled only on an exact match, so
        // both too few and too many raised cards disable it.
        int j = 0;
        foreach (Transform card2 in MySelfCard)
        {
            if (card2.transform.position.y > MoveHeigth)
            {

                j++;

            }
        }
        if (j == CardNumber)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
        // Sound effect 22 plays through the Music component on the object named Root. If Root is
        // not found, the sound is skipped.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(22);
        }
    }
}
