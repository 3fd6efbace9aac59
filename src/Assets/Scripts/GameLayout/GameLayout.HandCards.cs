/*
 * Keeps the seat panels and the local player's hand in step with room data and with server
 * packets. ReceiveCard, ReShowPlayerCardData and ShowCardNumber read ProtocolBytes fields in
 * sequence with a shared cursor. They store the results in data.CardList or
 * data.matcRoom.UserInfoList, then call the display code, which ends in RefreshInformation_.
 * RefreshInformation_ finds each room user's Player1..Player6 panel by the name already shown on
 * it, refreshes its labels, portrait and VIP badge, and moves the flame marker to the ball holder,
 * tracking it in currentBall and lastBall. Hand cards are loaded from Resources by name and
 * colour, spread over a 780-unit span scaled by Screen.width/1334, and wired to click handlers.
 * The out-card methods rely on clone names of the form "Card_{name}_{color}(Clone)" to find played
 * cards, remove them from the hand and launch a flying display card.
 */
using UnityEngine; 
using UnityEngine.UI; 
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine.Events;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Panels are matched by comparing the UserName text already on each Player{j} panel with
    /// UserInfoList[i].userName, so names must be written to the panels before this runs. A user
    /// whose name is on no panel is skipped without error. Every loop assumes UserInfoList has at
    /// least six entries.
    /// </summary>
    public void RefreshInformation_()
    {
        for (int i = 0; i < 6; i++)
        {
            for (int j = 1; j < 7; j++)
            {
                string text = string.Format("Player{0}", j);
                // This text is read before anything is written, and the same string is later
                // passed to ChangStateToUI.
                string str = Main.Find(text + "/name/UserName").GetComponent<Text>().text;
                if (str == data.matcRoom.UserInfoList[i].userName)
                {
                    Main.Find(text + "/name/UserName").GetComponent<Text>().text = data.matcRoom.UserInfoList[i].userName;
                    Main.Find(text + "/zhuangtai/State").GetComponent<Text>().text = MarkState(data.matcRoom.UserInfoList[i].MakerState);
                    Main.Find(text + "/cardnum/CardNumber").GetComponent<Text>().text = data.matcRoom.UserInfoList[i].CardNumber.ToString();
                    Main.Find(text + "/mingzhonglv/HitRate").GetComponent<Text>().text = Limit(data.matcRoom.UserInfoList[i].HitRate);
                    Main.Find(text + "/Region/CurrentRegion").GetComponent<Text>().text = Region(data.matcRoom.UserInfoList[i].Region);
                    // The seat number j is passed alongside the panel so ReSetRegion can tell
                    // which seat it is changing.
                    ReSetRegion(j, Main.Find(text), data.matcRoom.UserInfoList[i].Region);
                    // RoleID is 1-based, so RoleID 3 instantiates DynamicHeadPortrait[2]; a RoleID
                    // of 0 would index -1.
                    GameObject HeadPortraitPrefab = UnityEngine.Object.Instantiate<GameObject>(DynamicHeadPortrait[data.matcRoom.UserInfoList[i].RoleID - 1]);
                    // Removes any portrait left from an earlier refresh so the panel holds only
                    // the one instantiated above.
                    foreach (Transform transform in Main.Find(text + "/UserImg"))
                    {
                        UnityEngine.Object.DestroyImmediate(transform.gameObject);
                    }
                    // Passing false keeps the prefab's local position, rotation and scale relative
                    // to UserImg instead of its world placement.
                    HeadPortraitPrefab.transform.SetParent(Main.Find(text + "/UserImg"), false);
                    int Team = 1;
                    // Seats 1 to 3 get the portrait turned 180 degrees about Y, which mirrors it
                    // horizontally; seats 4 to 6 keep the prefab's rotation.
                    if (j == 1 || j == 2 || j == 3)
                    {
                        Team = 1;
                        HeadPortraitPrefab.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
                    }
                    else if (j == 4 || j == 5 || j == 6)
                    {
                        Team = 4;
                    }
                    // VIPLevel 0 hides the badge. Any other level is 1-based into VIPMax, so level
                    // 2 shows VIPMax[1].
                    if (data.matcRoom.UserInfoList[i].VIPLevel == 0)
                    {
                        Main.Find(text + "/VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
                    }
                    else
                    {
                        Main.Find(text + "/VIPLevel").GetComponent<Image>().sprite = VIPMax[data.matcRoom.UserInfoList[i].VIPLevel - 1];
                    }
                    ChangStateToUI(str, data.matcRoom.UserInfoList[i].UserState);
                    // Stops at the first panel that matches, so each user updates at most one
                    // seat.
                    break;
                }
            }
        }
        CardNumber.text = data.matcRoom.AllCardNumber.ToString();
        // Every seat's flame is switched off first, so after the holder pass below only the
        // current holder's can be lit.
        for (int k = 1; k < 7; k++)
        {
            string text2 = string.Format("Player{0}", k);
            Transform transform2 = Main.Find(text2);
            Transform transform3 = transform2.Find("Flame");
            if (transform3 != null)
            {
                transform3.gameObject.SetActive(false);
            }
        }
        // In GAMESTATE 2 no seat gets a flame and currentBall is left unchanged.
        if (GAMESTATE != 2)
        {
            for (int l = 0; l < 6; l++)
            {
                // HoldBallStart == 0 marks the user who holds the ball.
                if (data.matcRoom.UserInfoList[l].HoldBallStart == 0)
                {
                    for (int m = 1; m < 7; m++)
                    {
                        string text3 = string.Format("Player{0}", m);
                        string str2 = Main.Find(text3 + "/name/UserName").GetComponent<Text>().text;
                        if (str2 == data.matcRoom.UserInfoList[l].userName)
                        {
                            Transform transform4 = Main.Find(text3);
                            Transform transform5 = Main.Find(text3 + "/Flame");
                            if (transform5 != null)
                            {
                                // A holder on a new seat is stored in currentBall. If it differs
                                // from lastBall, PassBallEffect animates the pass, with 1 for
                                // seats 1-3 and 2 for seats 4-6. For example, lastBall 2 and
                                // holder seat 5 give PassBallEffect(2, 5, 2). If lastBall already
                                // equals the new seat, the flame is shown directly.
                                if (currentBall != m)
                                {
                                    currentBall = m;
                                    if (m < 4)
                                    {
                                        if (lastBall != currentBall)
                                        {
                                            PassBallEffect(lastBall, currentBall, 1);
                                        }
                                        else
                                        {
                                            transform5.gameObject.SetActive(true);
                                        }
                                    }
                                    if (m > 3)
                                    {
                                        if (lastBall != currentBall)
                                        {
                                            PassBallEffect(lastBall, currentBall, 2);
                                        }
                                        else
                                        {
                                            transform5.gameObject.SetActive(true);
                                        }
                                    }
                                    // Leaves the seat loop once the holder change has been
                                    // handled; the flame for this case is then left to the effect.
                                    break;
                                }
                                // The holder has not changed since the last refresh. If lastBall
                                // has caught up, the flame shows at once; otherwise
                                // DelayedShowBall is started by name to show it later.
                                if (lastBall == currentBall)
                                {
                                    transform5.gameObject.SetActive(true);
                                }
                                else
                                {
                                    base.StartCoroutine("DelayedShowBall", transform5);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps states 1 to 4 to fixed display labels. Any other value gives an empty label.
    /// </summary>
    public string MarkState(int val)
    {
        if (val == 3)
        {
            return "摆脱盯防";
        }
        else if (val == 2)
        {
            return "被盯防";
        }
        else if (val == 1)
        {
            return "盯防";
        }
        else if (val == 4)
        {
            return "失去盯防";
        }
        return string.Empty;
    }
    /// <summary>
    /// Turns a count into a percentage in 20-point steps, so 3 gives "60%". Values above 5 are
    /// clamped to "100%" and negative values to "0%".
    /// </summary>
    public string Limit(int val)
    {
        if (val > 5)
        {
            return "100%";
        }
        if (val == 5)
        {
            return "100%";
        }
        if (val == 4)
        {
            return "80%";
        }
        if (val == 3)
        {
            return "60%";
        }
        if (val == 2)
        {
            return "40%";
        }
        if (val == 1)
        {
            return "20%";
        }
        if (val == 0)
        {
            return "0%";
        }
        if (val < 0)
        {
            return "0%";
        }
        return string.Empty;
    }
    /// <summary>
    /// Maps regions 1 to 3 to fixed labels. Any other value gives an empty label.
    /// </summary>
    public string Region(int val)
    {
        if (val == 1)
        {
            return "禁区";
        }
        if (val == 2)
        {
            return "两分区";
        }
        if (val == 3)
        {
            return "三分区";
        }
        return string.Empty;
    }


    /// <summary>
    /// The packet holds a string, a room id, a card count, and then that many pairs with colour
    /// first and name second. The new cards are appended to data.CardList without clearing it, and
    /// ShowCard instantiates only that new tail.
    /// </summary>
    public void ReceiveCard(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocolBytes = (ProtocolBytes)protoBase;
        // start is both the read offset and a ref that each Get advances past its field, so the
        // reads must stay in the packet's field order.
        string str = protocolBytes.GetString(start, ref start);
        int RoomId = protocolBytes.GetInt(start, ref start);
        int Count = protocolBytes.GetInt(start, ref start);
        print("获得牌数量" + Count);
        for (int i = 0; i < Count; i++)
        {
            int CardColor = protocolBytes.GetInt(start, ref start);
            int CardName = protocolBytes.GetInt(start, ref start);
            CardClass cardClass = new CardClass();
            cardClass.CardColor = CardColor;
            cardClass.CardName = CardName;
            data.CardList.Add(cardClass);
        }
        // A packet with zero cards changes nothing on screen, and the seat panels are not
        // refreshed.
        if (Count != 0)
        {
            ShowCard(Count);
        }
    }
    /// <summary>
    /// Instantiates the last cout entries of data.CardList and then re-lays out every child of
    /// MySelfCard. With 9 cards in the list and cout 2, num is 7, so entries 7 and 8 are drawn.
    /// </summary>
    public void ShowCard(int cout)
    {
        int num = data.CardList.Count - cout;
        for (int i = 0; i < cout; i++)
        {
            // The prefab path puts the name before the colour. The clone is therefore named
            // "Card_{name}_{color}(Clone)", and the out-card methods match and parse that form.
            string path = string.Format("Cards/Card_{0}_{1}", data.CardList[num + i].CardName, data.CardList[num + i].CardColor);
            GameObject original = Resources.Load<GameObject>(path);
            GameObject CardPrefab = UnityEngine.Object.Instantiate<GameObject>(original);
            CardPrefab.transform.localScale = Vector2.one * 0.9f;
            // The card that matches the local user's room entry gets the index-3 background and
            // frame.
            for (int team = 0; team < 6; team++)
            {
                if (data.MyUser.ID == data.matcRoom.UserInfoList[team].ID)
                {
                    CardPrefab.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardPrefab.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                }
            }
            Transform parent = Midle.Find("MySelfCard");
            CardPrefab.transform.SetParent(parent, false);
            // MoveHeigth becomes the resting y of the newest card plus 15 scaled units.
            // AddCardToShowOutHandCard treats hand cards above this height as raised.
            MoveHeigth = CardPrefab.transform.position.y + 15f * (Screen.width / 1334f);
        }
        // A hand of up to 7 cards uses fixed slots of 780/7 units, and larger hands squeeze into
        // 780/listNumber. At Screen.width 1334 the scale is 1, so a 5-card hand is 111.4 units
        // apart and a 10-card hand is 78 units apart. The count comes from data.CardList, while
        // the loop walks the child transforms.
        int listNumber = data.CardList.Count;
        int k = 0;
        if (listNumber <= 7)
        {
            foreach (Transform card in MySelfCard)
            {
                // Listeners are cleared before one is added, so running this again on the same
                // cards leaves each card with one handler.
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                card.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f * k), MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                // Every card is tinted grey at 0.68; ReShowCard later resets it to white for the
                // ball holder.
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                // The foreach variable is a new variable on each iteration, so each lambda
                // captures its own card.
                card.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    CardOnClick(card.gameObject);
                });
                card.GetComponent<Button>().interactable = true;
                k++;
            }
        }
        else
        {
            foreach (Transform card in MySelfCard)
            {
                card.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance2 * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / listNumber * k), MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                card.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    CardOnClick(card.gameObject);
                });
                card.GetComponent<Button>().interactable = true;
                k++;
            }
        }
        // Once the layout is done, the seat panels, the call-ball button and the skill buttons
        // (mode 0) are refreshed.
        RefreshInformation_();
        CheckCallBallBtn();
        SetSkillButtonClick(0);
    }

    /// <summary>
    /// Coroutine that redraws the whole hand after ReShowPlayerCardData has started DeleteCard on
    /// the old card objects. It waits 0.11 s before building anything.
    /// </summary>
    IEnumerator ReShowCard(int cout)
    {
        yield return new WaitForSeconds(0.11f);
        Debug.LogError("重新显示手牌书数量：" + cout);
        // data.CardList was just cleared and refilled with cout cards, so Number is 0 and the
        // whole list is drawn.
        int Number = data.CardList.Count - cout;
        for (int i = 0; i < cout; i++)
        {
            string path = string.Format("Cards/Card_{0}_{1}", data.CardList[Number + i].CardName, data.CardList[Number + i].CardColor);
            GameObject original = Resources.Load<GameObject>(path);
            GameObject CardPrefab = UnityEngine.Object.Instantiate<GameObject>(original);
            // Uses myselfCardFixSize for scale instead of the fixed 0.9 that ShowCard uses.
            CardPrefab.transform.localScale = Vector2.one * myselfCardFixSize;
            for (int team = 0; team < 6; team++)
            {
                if (data.MyUser.ID == data.matcRoom.UserInfoList[team].ID)
                {
                    CardPrefab.GetComponent<Image>().sprite = UserOutCardColor[3];
                    CardPrefab.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                }
            }
            Transform parent = Midle.Find("MySelfCard");
            CardPrefab.transform.SetParent(parent, false);
            MoveHeigth = CardPrefab.transform.position.y + 15f * (Screen.width / 1334f);
        }
        int listNumber = data.CardList.Count;
        int j = 0;
        if (listNumber <= 7)
        {
            foreach (Transform card in MySelfCard)
            {
                card.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / 7f * j), MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                // By default a card is routed to UnavailableCardOnClick. The holder check below
                // rewires all of them to CardOnClick when the local user holds the ball.
                card.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    UnavailableCardOnClick(card.gameObject, "新添加卡牌为暗色2271");
                });
                card.GetComponent<Button>().interactable = true;
                j++;
            }
        }
        else
        {
            foreach (Transform card in MySelfCard)
            {
                card.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance2 * (Screen.width / 1334f) + (780f * (Screen.width / 1334f) / listNumber * j), MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                card.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    UnavailableCardOnClick(card.gameObject, "新添加卡牌为暗色2271");
                });
                card.GetComponent<Button>().interactable = true;
                j++;
            }
        }
        RefreshInformation_();
        // Counts hand cards whose clone name has a 0 or 1 at character 5, which is the name digit
        // in "Card_1_3(Clone)". A character that fails to parse leaves num2 at 0 and is counted as
        // well.
        int val = 0;
        foreach (Transform transform in MySelfCard)
        {
            string str = transform.name;
            char[] array = new char[1];
            str.CopyTo(5, array, 0, 1);
            string str2 = new string(array);
            int num2 = 0;
            int.TryParse(str2, out num2);
            if (num2 == 0 || num2 == 1)
            {
                val++;
            }
        }
        // Team ends up as the holder's team. If several users have HoldBallStart 0 the last one
        // wins, and if none do it stays 0.
        int Team = 0;
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].HoldBallStart == 0)
            {
                Team = data.matcRoom.UserInfoList[i].Team;
                // When the local user holds the ball, every card is made playable: CardOnClick
                // handler, full white tint, then ShowMyHandCard.
                if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
                {
                    foreach (Transform transform2 in MySelfCard)
                    {
                        transform2.GetComponent<Button>().onClick.RemoveAllListeners();
                        transform2.GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            CardOnClick(transform2.gameObject);
                        });
                        transform2.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                        transform2.GetComponent<Button>().interactable = true;
                    }
                    ShowMyHandCard();
                }
            }
        }
        // Only when the holder's team is the local team: CallBall is dimmed to half alpha when no
        // card has name 0 or 1, or when the local user is the holder, and is fully opaque
        // otherwise.
        if (Team == data.MyTeam)
        {
            if (val == 0)
            {
                CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                for (int i = 0; i < 6; i++)
                {
                    if (data.matcRoom.UserInfoList[i].HoldBallStart == 0 && data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
                    {
                        CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                        break;
                    }
                }
            }
        }
        // Uses skill button mode 1 here, where ShowCard uses 0.
        SetSkillButtonClick(1);
        yield break;
    }

    /// <summary>
    /// The packet holds a string, an unused int, the room's total card count, another unused int,
    /// and then six pairs of user id and card count. Counts are stored by matching IDs, so an
    /// unknown ID is ignored, and the seat panels are refreshed afterwards.
    /// </summary>
    public void ShowCardNumber(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocolBytes = (ProtocolBytes)protoBase;
        string str = protocolBytes.GetString(start, ref start);
        int num = protocolBytes.GetInt(start, ref start);
        data.matcRoom.AllCardNumber = protocolBytes.GetInt(start, ref start);
        int num2 = protocolBytes.GetInt(start, ref start);
        for (int i = 0; i < 6; i++)
        {
            int num3 = protocolBytes.GetInt(start, ref start);
            int cardNumber = protocolBytes.GetInt(start, ref start);
            for (int j = 0; j < 6; j++)
            {
                if (data.matcRoom.UserInfoList[j].ID == num3)
                {
                    data.matcRoom.UserInfoList[j].CardNumber = cardNumber;
                }
            }
        }
        RefreshInformation_();
    }
    /// <summary>
    /// Replaces data.CardList with the server's full hand instead of appending to it. With a zero
    /// count the list is left empty, but the old card objects stay on screen.
    /// </summary>
    public void ReShowPlayerCardData(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocolBytes = (ProtocolBytes)protoBase;
        string str = protocolBytes.GetString(start, ref start);
        int RoomId = protocolBytes.GetInt(start, ref start);
        int Count = protocolBytes.GetInt(start, ref start);
        data.CardList.Clear();
        for (int i = 0; i < Count; i++)
        {
            int CardColor = protocolBytes.GetInt(start, ref start);
            int CardName = protocolBytes.GetInt(start, ref start);
            CardClass cardClass = new CardClass();
            cardClass.CardColor = CardColor;
            cardClass.CardName = CardName;
            data.CardList.Add(cardClass);
        }
        if (Count != 0)
        {
            foreach (Transform card in MySelfCard)
            {
                // Each existing card is passed to DeleteCard started by name. ReShowCard then
                // rebuilds all Count cards after its short wait.
                base.StartCoroutine("DeleteCard", card);
            }
            base.StartCoroutine("ReShowCard", Count);
        }
    }

    /// <summary>
    /// Plays one card from the hand. The first raised card (above MoveHeigth) whose name equals the
    /// clone name for this name and colour is hidden, moved under Main and deleted. Moving it under
    /// Main takes it out of MySelfCard at once, so later layout loops skip it.
    /// </summary>
    public void AddCardToShowOutHandCard(int name, int color)
    {
        ShowOutHandCard.gameObject.SetActive(true);
        foreach (Transform transform in MySelfCard)
        {
            if (transform.transform.position.y > MoveHeigth)
            {
                string path = string.Format("Card_{0}_{1}(Clone)", name, color);
                if (transform.name == path)
                {
                    transform.gameObject.SetActive(false);
                    transform.SetParent(Main, false);
                    base.StartCoroutine("DeleteCard", transform);
                    break;
                }
            }
        }
        GameObject original = Resources.Load<GameObject>("other/ShowCard");
        GameObject ShowOutHandCardPrefab = UnityEngine.Object.Instantiate<GameObject>(original);
        ShowOutHandCardPrefab.transform.localScale = Vector2.one * outCardFixSize;
        for (int team = 0; team < 6; team++)
        {
            if (data.matcRoom.UserInfoList[team].ID == data.MyUser.ID)
            {
                RoomUserInfo TeamInfo = new RoomUserInfo();
                // Team is fixed at 4. That selects UserOutCardColor[3] and frame [3], the same
                // ones ShowCard gives the local hand, and the RedFlag branch below.
                int Team = 4;
                ShowOutHandCardPrefab.GetComponent<Image>().sprite = UserOutCardColor[Team - 1];
                // name indexes both OutCardName and CardNameImage, and color indexes OutCardColor,
                // so both must lie within those arrays.
                ShowOutHandCardPrefab.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[name];
                ShowOutHandCardPrefab.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[color];
                ShowOutHandCardPrefab.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[name];
                // Names 0 to 2 get one category label and every other name gets the second.
                if (name == 0 || name == 1 || name == 2)
                {
                    ShowOutHandCardPrefab.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                }
                else
                {
                    ShowOutHandCardPrefab.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
                }
                ShowOutHandCardPrefab.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[Team - 1];
                Vector3 flagLocation = Vector3.zero;
                if (Team == 4)
                {
                    AddCardFlag(RedFlag, ShowOutHandCardPrefab.transform, UserPng[data.matcRoom.UserInfoList[team].RoleID - 1]);
                }
                else if (Team == 3)
                {
                    AddCardFlag(BlueFlag, ShowOutHandCardPrefab.transform, UserPng[data.matcRoom.UserInfoList[team].RoleID - 1]);
                }
                // The number of entries in PlayerOutCard_obj picks the target slot. Counts 0 to 4
                // map directly, and larger counts clamp to CardPosition[4], so 7 cards already out
                // gives slot 4.
                int index = 0;
                foreach (GameObject outCard in PlayerOutCard_obj)
                {
                    index++;
                }
                if (index < 5)
                {
                    flagLocation = CardPosition[index].localPosition;
                }
                else
                {
                    flagLocation = CardPosition[4].localPosition;
                }
                Vector3 MySelfCardLoaation = MySelfCard.transform.localPosition;
                // The display card flies from the hand's local position to the chosen slot, with
                // an empty skill name.
                PlayerOutCardEffect(original, ShowOutHandCardPrefab, MySelfCardLoaation, flagLocation, string.Empty);
                base.StartCoroutine("DeleteEffectAndShowOutHandCard", ShowOutHandCardPrefab);
                break;
            }
        }
        // The hand is redrawn after the played card has been taken out of MySelfCard.
        ShowMyHandCard();
    }
    /// <summary>
    /// Works like AddCardToShowOutHandCard, but uses the ShowSkillCard prefab, writes skillName
    /// into its SkillName text, passes skillName to the effect and finishes with
    /// DeleteEffectAndShowSkillOutHandCard.
    /// </summary>
    public void AddCardToShowOutHandCardSkill(int name, int color, string skillName)
    {
        ShowOutHandCard.gameObject.SetActive(true);
        foreach (Transform transform in MySelfCard)
        {
            if (transform.transform.position.y > MoveHeigth)
            {
                string path = string.Format("Card_{0}_{1}(Clone)", name, color);
                if (transform.name == path)
                {
                    transform.gameObject.SetActive(false);
                    transform.SetParent(Main, false);
                    base.StartCoroutine("DeleteCard", transform);
                    break;
                }
            }
        }
        GameObject original = Resources.Load<GameObject>("other/ShowSkillCard");
        GameObject ShowOutHandCardPrefab = UnityEngine.Object.Instantiate<GameObject>(original);
        ShowOutHandCardPrefab.transform.localScale = Vector2.one * outCardFixSize;
        for (int team = 0; team < 6; team++)
        {
            if (data.matcRoom.UserInfoList[team].ID == data.MyUser.ID)
            {
                RoomUserInfo TeamInfo = new RoomUserInfo();
                int Team = 4;
                ShowOutHandCardPrefab.GetComponent<Image>().sprite = UserOutCardColor[Team - 1];
                ShowOutHandCardPrefab.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[name];
                ShowOutHandCardPrefab.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[color];
                ShowOutHandCardPrefab.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[name];
                if (name == 0 || name == 1 || name == 2)
                {
                    ShowOutHandCardPrefab.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                }
                else
                {
                    ShowOutHandCardPrefab.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
                }
                ShowOutHandCardPrefab.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[Team - 1];
                ShowOutHandCardPrefab.transform.Find("SkillName").GetComponent<Text>().text = skillName;
                Vector3 flagLocation = Vector3.zero;
                if (Team == 4)
                {
                    AddCardFlag(RedFlag, ShowOutHandCardPrefab.transform, UserPng[data.matcRoom.UserInfoList[team].RoleID - 1]);
                }
                else if (Team == 3)
                {
                    AddCardFlag(BlueFlag, ShowOutHandCardPrefab.transform, UserPng[data.matcRoom.UserInfoList[team].RoleID - 1]);
                }
                int index = 0;
                foreach (GameObject outCard in PlayerOutCard_obj)
                {
                    index++;
                }
                if (index < 5)
                {
                    flagLocation = CardPosition[index].localPosition;
                }
                else
                {
                    flagLocation = CardPosition[4].localPosition;
                }
                Vector3 MySelfCardLoaation = MySelfCard.transform.localPosition;
                PlayerOutCardEffect(original, ShowOutHandCardPrefab, MySelfCardLoaation, flagLocation, skillName);
                base.StartCoroutine("DeleteEffectAndShowSkillOutHandCard", ShowOutHandCardPrefab);
                break;
            }
        }
        ShowMyHandCard();
    }

    /// <summary>
    /// Removes several played cards from the hand and shows a display card for each. Name and
    /// colour are read from characters 5 and 7 of the clone name, so "Card_3_2(Clone)" gives name 3
    /// and colour 2; this works only when both are single digits. Unlike the single-card methods, a
    /// card does not need to be raised to match.
    /// </summary>
    public void DeleteOutCardList(List<CardClass> CardList)
    {
        ShowOutHandCard.gameObject.SetActive(true);
        foreach (CardClass cardClass in CardList)
        {
            foreach (Transform transform in MySelfCard)
            {
                string str = transform.name;
                char[] array = new char[1];
                str.CopyTo(5, array, 0, 1);
                string str2 = new string(array);
                int num2 = 0;
                int.TryParse(str2, out num2);
                char[] array2 = new char[1];
                str.CopyTo(7, array2, 0, 1);
                string str3 = new string(array2);
                int num3 = 0;
                int.TryParse(str3, out num3);
                if (cardClass.CardName == num2 && cardClass.CardColor == num3)
                {
                    transform.SetParent(Main, false);
                    transform.gameObject.SetActive(false);
                    base.StartCoroutine("DeleteCard", transform);
                    // Only one hand object is removed per list entry, so two identical entries
                    // remove two matching cards.
                    break;
                }
            }
        }
        // The target slot is worked out afresh for each entry from the current size of
        // PlayerOutCard_obj.
        foreach (CardClass cardClass2 in CardList)
        {
            GameObject original = Resources.Load<GameObject>("other/ShowCard");
            GameObject ShowOutHandCardPrefab = UnityEngine.Object.Instantiate<GameObject>(original);
            ShowOutHandCardPrefab.transform.localScale = Vector2.one * outCardFixSize;
            for (int team = 0; team < 6; team++)
            {
                if (data.matcRoom.UserInfoList[team].ID == data.MyUser.ID)
                {
                    RoomUserInfo TeamInfo = new RoomUserInfo();
                    int Team = 4;
                    ShowOutHandCardPrefab.GetComponent<Image>().sprite = UserOutCardColor[Team - 1];
                    ShowOutHandCardPrefab.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[cardClass2.CardName];
                    ShowOutHandCardPrefab.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[cardClass2.CardColor];
                    ShowOutHandCardPrefab.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[cardClass2.CardName];
                    if (cardClass2.CardName == 0 || cardClass2.CardName == 1 || cardClass2.CardName == 2)
                    {
                        ShowOutHandCardPrefab.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    }
                    else
                    {
                        ShowOutHandCardPrefab.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
                    }
                    ShowOutHandCardPrefab.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[Team - 1];
                    Vector3 flagLocation = Vector3.zero;
                    if (Team == 4)
                    {
                        AddCardFlag(RedFlag, ShowOutHandCardPrefab.transform, UserPng[data.matcRoom.UserInfoList[team].RoleID - 1]);
                    }
                    else if (Team == 3)
                    {
                        AddCardFlag(BlueFlag, ShowOutHandCardPrefab.transform, UserPng[data.matcRoom.UserInfoList[team].RoleID - 1]);
                    }
                    int index = 0;
                    foreach (GameObject outCard in PlayerOutCard_obj)
                    {
                        index++;
                    }
                    if (index < 5)
                    {
                        flagLocation = CardPosition[index].localPosition;
                    }
                    else
                    {
                        flagLocation = CardPosition[4].localPosition;
                    }
                    Vector3 MySelfCardLoaation = MySelfCard.transform.localPosition;
                    PlayerOutCardEffect(original, ShowOutHandCardPrefab, MySelfCardLoaation, flagLocation, string.Empty);
                    base.StartCoroutine("DeleteEffectAndShowOutHandCard", ShowOutHandCardPrefab);
                    break;
                }
            }
        }
        // The hand is redrawn once, after all the listed cards have been removed and their effects
        // started.
        ShowMyHandCard();
    }
}
