/*
 * Handles taps on the local player's hand cards and shows the cards other players play.
 * CardOnClick reads a card index from the tapped object's name. A greyed card opens
 * UnavailableCardHint with that card's rule text; any other card sets up SystemHint's prompt and
 * buttons and raises or lowers the card. OtherUserOutCard reads a ProtocolBytes message, builds
 * one coloured ShowCard per played card, sends each toward a table slot, and then greys the local
 * hand and makes it clickable again. MySelfCard's children, MoveHeigth and the SystemHint and
 * UnavailableCardHint panels are shared by all of these methods, and ShowMyHandCard lays out the
 * hand along one row.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameLayout : PanelBase
{
    // 卡牌点击事件
    public void CardOnClick(GameObject card)
    {
        // The card index is the sixth character of the object's name (offset 5). A name shorter
        // than six characters makes CopyTo throw. A sixth character that is not a digit makes
        // TryParse leave nameInt at 0, so the click is handled as card 0. A name whose sixth
        // character is '3' gives card 3.
        string CardName = card.name;
        char[] chs1 = new char[1];
        CardName.CopyTo(5, chs1, 0, 1);
        string name = new string(chs1);
        int nameInt = 0;
        int.TryParse(name, out nameInt);

        // 如果卡牌变灰
        if (card.transform.Find("CardName").GetComponent<Image>().color == new Color(0.68f, 0.68f, 0.68f))
        {
            // Only indexes 0 to 9 have text. Any other index shows the tip with an empty message.
            string hint = string.Empty;
            switch (nameInt)
            {
                case 0:     // minus 黑板 投篮
                    hint = "进攻方持球球员使用，投掷一个两分球或三分球。";
                    break;
                case 1:     // abbreviation 贺卡 传球
                    hint = "进攻方持球球员使用，可将球权转移给本队其它球员。";
                    break;
                case 2:     // chew 耳机 进攻
                    hint = "“盯防”状态持球球员进攻能力值大于对位盯防球员防守能力值方可使用，进攻成功后自身处于“摆脱盯防”状态。";
                    break;
                case 3:     // accelertion 蓝书 加速
                    hint = "持球球员在“摆脱盯防”状态下可用于位移，非持球可在“盯防”状态下摆脱盯防";
                    break;
                case 4:     // variegation 盆栽 卡位
                    hint = "在己方球员持球时，可使用“卡位”牌替其挡拆，使其处于摆脱盯防状态；可用于抢篮板球";
                    break;
                case 5:     // delink 话筒 跳跃
                    hint = "可在争抢篮板球、投篮、三步上篮、灌篮、封盖时使用。";
                    break;
                case 6:     // identification 军人 断球
                    hint = "在进攻方使用“传球”牌后，其传球对象的对位球员可对该名传球对象使用“抢断”牌。";
                    break;
                case 7:     // rosterEgg 彩笔 假动作
                    hint = "持球球员可使用“假动作”牌替换已打出的“投篮”、“传球”、进攻牌";
                    break;
                case 8:     // death 带帽墨镜 失误
                    hint = "持球球员使用“投篮”、“传球”、“进攻”牌时防守方任一球员可对其使用“失误”牌";

                    break;
                case 9:     // overformal 公函马克笔 战术犯规
                    hint = "比分落后时，防守方任一球员可对进攻方持球球员使用卡牌“战术犯规”。";
                    break;
            }
            // The greyed branch returns before any card moves, so a greyed card never rises and
            // SystemHint's buttons are not rewired.
            ShowTipObj(UnavailableCardHint, hint, true, true);
            UnavailableCardHint.Find("No").GetComponent<Button>().onClick.AddListener(() => { Yes_Close_Btn(); });
            return;
        }

        // 其他卡牌下降
        foreach (Transform child in MySelfCard)
        {
            // The tapped card is skipped so the toggle further down can decide whether it rises or
            // drops. Every other card that sits above MoveHeigth drops back by the same offset, so
            // at most one card stays raised.
            if (child.transform == card.transform)
                continue;
            if (child.transform.position.y > MoveHeigth)
            {
                // The offset is 20 units scaled by Screen.width / 1334. On a 2668-pixel-wide
                // screen the card moves 40 units; on a 1334-pixel-wide screen it moves 20.
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
        }


        // Each case writes the prompt text and sets which of Yes and No can be pressed before the
        // listeners are replaced at the end. Indexes outside 0 to 9 leave SystemHint as it was.
        switch (nameInt)
        {
            case 0:     // minus 黑板 投篮
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "是否使用投篮牌";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;

                // 下降选人特效
                for (int i = 1; i < 7; i++)
                {
                    string addPath = string.Format("Player{0}", i);
                    // Each pass looks up an object named "mySelect(Clone)" and removes it, so up
                    // to six such objects go in one click. DestroyImmediate removes the object at
                    // once, so the next Find returns a different object. With a deferred Destroy,
                    // Find would return the same object again.
                    GameObject go = GameObject.Find("mySelect(Clone)");
                    if (go != null)
                    {
                        DestroyImmediate(go);
                    }
                }

                // 不可点击
                ChangeUserClick(1);
                break;
            case 1:     // abbreviation 贺卡 传球
                // The pass card is the one case that disables both Yes and No. The message asks
                // the player to choose a pass target, and the case passes 2 to ChangeUserClick
                // where every other case passes 1.
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "使用传球牌，请选择传球对象";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;
                ChangeUserClick(2);
                break;
            case 2:     // chew 耳机 进攻
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "是否使用进攻牌";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;

                // 下降选人特效
                for (int i = 1; i < 7; i++)
                {
                    string addPath = string.Format("Player{0}", i);
                    GameObject go = GameObject.Find("mySelect(Clone)");
                    if (go != null)
                    {
                        DestroyImmediate(go);
                    }
                }

                // 不可点击
                ChangeUserClick(1);
                break;
            case 3:     // accelertion 蓝书 加速
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "是否使用加速牌";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;

                // 下降选人特效
                for (int i = 1; i < 7; i++)
                {
                    string addPath = string.Format("Player{0}", i);
                    GameObject go = GameObject.Find("mySelect(Clone)");
                    if (go != null)
                    {
                        DestroyImmediate(go);
                    }
                }

                // 不可点击
                ChangeUserClick(1);
                break;
            case 4:     // variegation 盆栽 卡位
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "是否使用卡位牌";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;

                // 下降选人特效
                for (int i = 1; i < 7; i++)
                {
                    string addPath = string.Format("Player{0}", i);
                    GameObject go = GameObject.Find("mySelect(Clone)");
                    if (go != null)
                    {
                        DestroyImmediate(go);
                    }
                }

                // 不可点击
                ChangeUserClick(1);
                break;
            case 5:     // delink 话筒 跳跃
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "是否使用跳跃牌";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;

                // 下降选人特效
                for (int i = 1; i < 7; i++)
                {
                    string addPath = string.Format("Player{0}", i);
                    GameObject go = GameObject.Find("mySelect(Clone)");
                    if (go != null)
                    {
                        DestroyImmediate(go);
                    }
                }

                // 不可点击
                ChangeUserClick(1);
                break;
            case 6:     // identification 军人 断球
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "是否使用抢断牌";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;

                // 下降选人特效
                for (int i = 1; i < 7; i++)
                {
                    string addPath = string.Format("Player{0}", i);
                    GameObject go = GameObject.Find("mySelect(Clone)");
                    if (go != null)
                    {
                        DestroyImmediate(go);
                    }
                }

                // 不可点击
                ChangeUserClick(1);
                break;
            case 7:     // rosterEgg 彩笔 假动作
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "是否使用假动作牌";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;

                // 下降选人特效
                for (int i = 1; i < 7; i++)
                {
                    string addPath = string.Format("Player{0}", i);
                    GameObject go = GameObject.Find("mySelect(Clone)");
                    if (go != null)
                    {
                        DestroyImmediate(go);
                    }
                }

                // 不可点击
                ChangeUserClick(1);
                break;
            case 8:     // death 带帽墨镜 失误
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "是否使用失误牌";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;

                // 下降选人特效
                for (int i = 1; i < 7; i++)
                {
                    string addPath = string.Format("Player{0}", i);
                    GameObject go = GameObject.Find("mySelect(Clone)");
                    if (go != null)
                    {
                        DestroyImmediate(go);
                    }
                }

                // 不可点击
                ChangeUserClick(1);
                break;
            case 9:     // overformal 公函马克笔 战术犯规
                SystemHint.transform.Find("Message").GetComponent<Text>().text = "是否使用战术犯规牌";
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;

                // 下降选人特效
                for (int i = 1; i < 7; i++)
                {
                    string addPath = string.Format("Player{0}", i);
                    GameObject go = GameObject.Find("mySelect(Clone)");
                    if (go != null)
                    {
                        DestroyImmediate(go);
                    }
                }

                // 不可点击
                ChangeUserClick(1);
                break;
        }

        // A tap toggles the card. A card below MoveHeigth rises by the scaled offset and
        // SystemHint appears. A card at or above MoveHeigth drops back and SystemHint hides, so a
        // second tap on the same card cancels the prompt.
        if (card.transform.position.y < MoveHeigth)
        {
            SystemHint.gameObject.SetActive(true);
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
        }
        else
        {
            SystemHint.gameObject.SetActive(false);
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
        }

        // 修改按钮事件
        SystemHint.transform.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // Listeners are cleared first so repeated taps do not stack handlers. The lambda captures
        // nameInt, so Yes_Btn receives the index of the card that was tapped most recently.
        SystemHint.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Yes_Btn(nameInt); });

        SystemHint.transform.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.transform.Find("No").GetComponent<Button>().onClick.AddListener(No_Btn);

        // The sound plays only if an object named "Root" exists. GetComponent is not null-checked,
        // so Root must carry a Music component.
        GameObject root = GameObject.Find("Root");
        if (null != root)
        {
            Music m = root.GetComponent<Music>();
            m.PlayEffectMusic(22);
        }
    }
    // 置灰卡牌点击事件
    public void UnavailableCardOnClick(GameObject card, string str)
    {
        // The index is taken in the same way as in CardOnClick: from the sixth character of the
        // name. Here a name whose sixth character is not a digit leaves changeIndex at 0 (TryParse
        // writes 0 on failure), so it is shown as card 0's rule.
        string cname = card.name;
        int changeIndex = -1;
        char[] cr = new char[1];
        cname.CopyTo(5, cr, 0, 1);
        string str1 = new string(cr);
        int.TryParse(str1, out changeIndex);

        // For indexes 0 to 9 the incoming str is replaced by that card's rule text. For any other
        // index the caller's str is shown unchanged.
        switch (changeIndex)
        {
            case 0:     // minus 黑板 投篮
                str = "进攻方持球球员使用，投掷一个两分球或三分球。";
                break;
            case 1:     // abbreviation 贺卡 传球
                str = "进攻方持球球员使用，可将球权转移给本队其它球员。";
                break;
            case 2:     // chew 耳机 进攻
                str = "“盯防”状态持球球员进攻能力值大于对位盯防球员防守能力值方可使用，进攻成功后自身处于“摆脱盯防”状态。";
                break;
            case 3:     // accelertion 蓝书 加速
                str = "持球球员在“摆脱盯防”状态下可用于位移，非持球可在“盯防”状态下摆脱盯防";
                break;
            case 4:     // variegation 盆栽 卡位
                str = "在己方球员持球时，可使用“卡位”牌替其挡拆，使其处于摆脱盯防状态；可用于抢篮板球";
                break;
            case 5:     // delink 话筒 跳跃
                str = "可在争抢篮板球、投篮、三步上篮、灌篮、封盖时使用。";
                break;
            case 6:     // identification 军人 断球
                str = "在进攻方使用“传球”牌后，其传球对象的对位球员可对该名传球对象使用“抢断”牌。";
                break;
            case 7:     // rosterEgg 彩笔 假动作
                str = "持球球员可使用“假动作”牌替换已打出的“投篮”、“传球”、进攻牌";
                break;
            case 8:     // death 带帽墨镜 失误
                str = "持球球员使用“投篮”、“传球”、“进攻”牌时防守方任一球员可对其使用“失误”牌";
                break;
            case 9:     // overformal 公函马克笔 战术犯规
                str = "比分落后时，防守方任一球员可对进攻方持球球员使用卡牌“战术犯规”。";
                break;
        }
        // UnavailableCardHint is placed at the sibling index right after SystemHint. Later
        // siblings draw on top in a Unity UI hierarchy, so the rule text appears above an open
        // SystemHint prompt.
        int siblingIndex = SystemHint.transform.GetSiblingIndex();
        ShowTipObj(UnavailableCardHint, str, true, true);
        UnavailableCardHint.transform.SetSiblingIndex(siblingIndex + 1);
        UnavailableCardHint.transform.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        UnavailableCardHint.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(Yes_Close_Btn);
    }

    /// <summary>
    /// 置灰卡牌确认按钮
    /// </summary>
    public void Yes_Close_Btn()
    {
        // Yes is made interactable again before the panel hides, so the next time the panel opens
        // its button works whatever state it was left in.
        UnavailableCardHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
        UnavailableCardHint.gameObject.SetActive(false);

        // If SystemHintGroup was faded to zero while the rule hint was showing, closing the hint
        // makes it fully visible again.
        if (SystemHintGroup.alpha == 0)
            SystemHintGroup.alpha = 1;
    }
    /// <summary>
    /// 置灰卡牌否按钮
    /// </summary>
    public void No_Close_Btn()
    {
        UnavailableCardHint.transform.Find("No").GetComponent<Button>().interactable = true;
        UnavailableCardHint.gameObject.SetActive(false);

        if (SystemHintGroup.alpha == 0)
            SystemHintGroup.alpha = 1;
    }
    /// <summary>
    /// SystemHint确认
    /// </summary>
    public void Yes_CloseBtn()
    {
        // Message, Yes and No are switched back on before SystemHint hides, so the next time
        // SystemHint opens all three show even if one was hidden.
        SystemHint.transform.Find("Message").gameObject.SetActive(true);
        SystemHint.transform.Find("Yes").gameObject.SetActive(true);
        SystemHint.transform.Find("No").gameObject.SetActive(true);
        SystemHint.gameObject.SetActive(false);
    }

    // 显示手中牌
    public void ShowMyHandCard()
    {
        // The spacing is driven by data.CardList.Count, but the positions are written to
        // MySelfCard's children. The two counts must match or the spacing will not fit the cards
        // that are shown.
        int count = data.CardList.Count;
        int index = 0;
        // 牌数小于等于7
        if (count <= 7)
        {
            // With seven cards or fewer, each slot is a fixed 780/7 of the 1334-wide reference
            // width (about 111.4 units), starting at myselfCardDistance. With 5 cards on a
            // 1334-pixel-wide screen, the last card sits 4 × 111.4 ≈ 445.7 units past that offset.
            foreach (Transform child in MySelfCard)
            {
                child.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + 780f * (Screen.width / 1334f) / 7 * index, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                index++;
            }
        }
        // 牌数大于7
        else
        {
            foreach (Transform child in MySelfCard)
            {
                // With more than seven cards, the same 780-unit span is split by the card count,
                // starting at myselfCardDistance2. With 10 cards on a 1334-pixel-wide screen each
                // step is 78 units, so the hand stays within the same width.
                child.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance2 * (Screen.width / 1334f) + 780f * (Screen.width / 1334f) / count * index, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                index++;
            }
        }
    }
    // 其他玩家出牌
    public void OtherUserOutCard(ProtocolBase protoBase)
    {
        // The local prompt closes as soon as another player's play arrives.
        SystemHint.gameObject.SetActive(false);
        // 所有牌可点击
        foreach (Transform child in MySelfCard)
        {
            // Every hand card ends up grey whatever its earlier colour, and its click handler is
            // replaced with CardOnClick. While the card keeps this grey, a tap takes CardOnClick's
            // greyed branch and shows the rule text instead of the use prompt.
            if (child.Find("CardName").GetComponent<Image>().color == new Color(1f, 1f, 1f) || child.GetComponent<Button>().interactable)
            {
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            }
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);

            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().onClick.AddListener(() => { CardOnClick(child.gameObject); });
            child.GetComponent<Button>().interactable = true;
        }

        // The fields must be read in the order the sender wrote them: a leading string and an int,
        // both skipped, then the playing user's ID and the card count. After that come `count`
        // pairs of card type and card colour. The variable start advances past each value as it is
        // read.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        protocol.GetString(start, ref start);
        // index
        protocol.GetInt(start, ref start);
        // userID
        int userID = protocol.GetInt(start, ref start);
        // 弹出的牌数量
        int count = protocol.GetInt(start, ref start);

        for (int i = 0; i < count; i++)
        {
            int cardType = protocol.GetInt(start, ref start);
            int cardColor = protocol.GetInt(start, ref start);

            // A fresh ShowCard copy is made for each played card and scaled by outCardFixSize
            // before it is coloured.
            GameObject showCardOrigin = Resources.Load<GameObject>("other/ShowCard");
            GameObject showcard = Instantiate(showCardOrigin) as GameObject;
            showcard.transform.localScale = Vector2.one * outCardFixSize;

            // Only the first six entries of UserInfoList are checked. Each entry whose ID matches
            // userID styles the card. The seat is found by matching that entry's userName against
            // the names shown on Player1 to Player6.
            for (int j = 0; j < 6; j++)
            {
                if (data.matcRoom.UserInfoList[j].ID == userID)
                {
                    RoomUserInfo userinfo = new RoomUserInfo();
                    int index = 0;
                    for (int k = 1; k < 7; k++)
                    {
                        string path = string.Format("Player{0}/name/UserName", k);
                        string name = Main.Find(path).GetComponent<Text>().text;
                        if (data.matcRoom.UserInfoList[j].userName == name)
                        {
                            index = k;
                        }
                    }
                    // Seats 1 to 3 give user 4, which selects UserOutCardColor[3] and the red
                    // flag. Seats 4 to 6 give user 3, which selects index 2 and the blue flag. If
                    // no seat name matches, index stays 0 and the card is styled as seats 1 to 3.
                    int user = 0;
                    // 队伍1
                    if (index <= 3)
                    {
                        user = 4;
                    }
                    // 队伍2
                    else if (index >= 4)
                    {
                        user = 3;
                    }
                    // 卡牌背景外框颜色
                    showcard.GetComponent<Image>().sprite = UserOutCardColor[user - 1];
                    // cardType indexes OutCardName and CardNameImage, and cardColor indexes
                    // OutCardColor, so both values must be valid indexes into those arrays.
                    showcard.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[cardType];
                    showcard.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[cardColor];

                    showcard.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[cardType];
                    // Types 0, 1 and 2 are labelled with the first category text and every other
                    // type with the second.
                    if (cardType == 0 || cardType == 1 || cardType == 2)
                    {
                        showcard.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    }
                    else
                    {
                        showcard.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
                    }
                    // 卡牌背景颜色
                    showcard.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[user - 1];
                    // 添加角色标记
                    if (user == 4)
                    {
                        // The flag's image is chosen by the player's RoleID minus one, so RoleID
                        // must start at 1.
                        AddCardFlag(RedFlag, showcard.transform, UserPng[data.matcRoom.UserInfoList[j].RoleID - 1]);
                    }
                    else if (user == 3)
                    {
                        AddCardFlag(BlueFlag, showcard.transform, UserPng[data.matcRoom.UserInfoList[j].RoleID - 1]);
                    }
                }
            }

            Vector3 pos = Vector3.zero;
            // The slot depends on how many entries PlayerOutCard_obj holds. The first five cards
            // fill slots 0 to 4; from the sixth card on, every card lands on slot 4. With 2
            // entries already present, the new card goes to CardPosition[2].
            int playerOutCardCount = 0;
            foreach (GameObject go in PlayerOutCard_obj)
            {
                playerOutCardCount++;
            }
            if (playerOutCardCount < 5)
            {
                pos = CardPosition[playerOutCardCount].localPosition;
            }
            else
            {
                pos = CardPosition[4].localPosition;
            }

            int index1 = 0;
            // The loop runs index1 together with j, stopping at the first entry whose ID matches
            // userID. The effect starts from the local position of the seat whose name matches
            // that entry. If no seat name matches, no effect or coroutine starts for the card.
            for (int j = 0; j < 6; j++)
            {
                if (data.matcRoom.UserInfoList[index1].ID == userID)
                {
                    for (int k = 1; k < 7; k++)
                    {
                        string path = string.Format("Player{0}", k);
                        string name = Main.Find(path + "/name/UserName").GetComponent<Text>().text;
                        if (name == data.matcRoom.UserInfoList[index1].userName)
                        {
                            Vector3 playerPos = Main.Find(path).transform.localPosition;
                            PlayerOutCardEffect(showCardOrigin, showcard, playerPos, pos, string.Empty);
                            // The coroutine is started by its name as a string, so
                            // DeleteEffectAndShowOutHandCard must be a coroutine method on this
                            // component.
                            StartCoroutine("DeleteEffectAndShowOutHandCard", showcard);
                            break;
                        }
                    }
                    break;
                }
                index1++;
            }
            // This sound plays once for each card in the message, under the same Root and Music
            // conditions as in CardOnClick.
            GameObject root = GameObject.Find("Root");
            if (null != root)
            {
                Music m = root.GetComponent<Music>();
                m.PlayEffectMusic(21);
            }
        }

        // Any hand card still raised from an earlier tap drops back, so no card stays lifted after
        // another player's play.
        foreach (Transform card in MySelfCard)
        {
            if (card.transform.position.y > MoveHeigth)
            {
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
            }
        }

        foreach (Transform card in MySelfCard)
        {
            card.GetComponent<Button>().interactable = true;
        }

        // If the StartGame object is still showing, it is hidden and trumpet is shown in its
        // place. If StartGame is missing or already hidden, trumpet is left as it is.
        Transform start1 = Main.Find("StartGame");
        if (start1 != null && start1.gameObject.activeSelf)
        {
            start1.gameObject.SetActive(false);
            trumpet.gameObject.SetActive(true);
        }
    }
}
