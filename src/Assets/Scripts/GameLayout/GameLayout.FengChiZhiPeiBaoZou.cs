/*
 * Drives the hand-card selection dialogs for several character skills. Each skill entry method
 * (FENGCHI, ZHIPEI, BAOZOU) rewires every card's click handler, tints cards white or grey,
 * pre-raises a few eligible ones, and opens the shared SystemHint dialog with its Yes and No
 * handlers. A card counts as selected purely by position: its y is above MoveHeigth after being
 * raised by a screen-width-scaled offset. The matching OK methods read the raised cards back and
 * parse color and number digits from fixed character positions in each card's name. They then send
 * those values to the server through NetMgr.srvConn and hide the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Toggles one card's selection while capping the raised cards at CardNumber. It first counts
    /// the raised cards. A raised, interactable card is lowered. An unraised card is raised, and if
    /// the cap is already reached, one raised card is lowered first to make room. Afterwards it
    /// recounts so the Yes button reflects the final state, then plays a click sound.
    /// </summary>
    public void FENGCHIGUANLAN_CardClick(Transform card, int CardNumber)
    {
        // Count of cards raised before this click; it decides whether room must be made for the
        // clicked card.
        int i = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                i++;
            }
        }

        // Clicking an already raised card deselects it, but only while its button is interactable;
        // a raised non-interactable card stays where it is.
        if (card.transform.position.y > MoveHeigth)
        {
            if (card.GetComponent<Button>().interactable)
            {
                // Lowers by the same offset used to raise: 20 units scaled by Screen.width / 1334,
                // e.g. 20 at width 1334 and 10 at width 667, so a raise and a lower cancel
                // exactly.
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
            }
        }
        else
        {
            // Cap already reached (e.g. CardNumber 2 with two cards raised): walk the hand in
            // order and free one raised slot before the clicked card goes up.
            if (i >= CardNumber)
            {
                foreach (Transform child in MySelfCard)
                {
                    if (child.transform.position.y > MoveHeigth)
                    {
                        // The first raised interactable card in hand order is simply lowered, and
                        // the search stops there.
                        if (child.GetComponent<Button>().interactable)
                        {
                            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                            break;
                        }
                        else
                        {
                            // A raised but non-interactable card is released only when the clicked
                            // card may take its place; otherwise the search moves on to the next
                            // raised card.
                            if (!child.GetComponent<Button>().interactable)
                            {
                                string name = child.name;
                                int childColor = -1;
                                char[] s = new char[1];
                                // The card name encodes color at index 5 and number at index 7,
                                // one digit each. String.CopyTo throws if the name is shorter than
                                // eight characters, and int.TryParse writes 0 on a non-digit, so
                                // the -1 start value never survives parsing.
                                name.CopyTo(5, s, 0, 1);
                                string childColorS = new string(s);
                                int.TryParse(childColorS, out childColor);
                                char[] t = new char[1];
                                name.CopyTo(7, t, 0, 1);
                                string childCardNumberS = new string(t);
                                int childCardNumber = 0;
                                int.TryParse(childCardNumberS, out childCardNumber);
                                string cardName = card.name;
                                int cardColor = -1;
                                char[] o = new char[1];
                                cardName.CopyTo(5, o, 0, 1);
                                string cardColorS = new string(o);
                                int.TryParse(cardColorS, out cardColor);
                                char[] p = new char[1];
                                cardName.CopyTo(7, p, 0, 1);
                                string cardCardNumberS = new string(p);
                                int cardCardNumber = 0;
                                int.TryParse(cardCardNumberS, out cardCardNumber);
                                // Same color: the clicked card becomes the locked one
                                // (interactable off, listeners removed), while the freed card gets
                                // a selection listener and a full-white tint, becomes clickable
                                // and is lowered.
                                if (cardColor == childColor)
                                {
                                    card.GetComponent<Button>().interactable = false;
                                    card.GetComponent<Button>().onClick.RemoveAllListeners();
                                    child.GetComponent<Button>().onClick.AddListener(() => {
                                        FENGCHIGUANLAN_CardClick(child, CardNumber);
                                    });
                                    child.Find("CardName").GetComponent<Image>().color = new Color(255f / 255, 255f / 255, 255f / 255);
                                    child.GetComponent<Button>().interactable = true;
                                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                                    break;
                                }
                                else
                                {
                                    // Different color: the swap is still allowed when the clicked
                                    // card's number digit is 0 or 2 and the locked card's color
                                    // digit is 3.
                                    if (cardCardNumber == 0 || cardCardNumber == 2)
                                    {
                                        if (childColor == 3)
                                        {
                                            card.GetComponent<Button>().interactable = false;
                                            card.GetComponent<Button>().onClick.RemoveAllListeners();
                                            child.GetComponent<Button>().onClick.AddListener(() => {
                                                FENGCHIGUANLAN_CardClick(child, CardNumber);
                                            });
                                            child.Find("CardName").GetComponent<Image>().color = new Color(255f / 255, 255f / 255, 255f / 255);
                                            child.GetComponent<Button>().interactable = true;
                                            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The clicked card is raised whether or not a slot was freed. If no raised card
                // qualified, the count now exceeds CardNumber and the check below disables
                // confirmation.
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
            }
            else
            {
                // Below the cap the clicked card is simply raised.
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
            }
        }

        // Recount after the change. Only an exact match with CardNumber enables Yes, so both too
        // few and too many selected cards block confirmation.
        int j = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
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

        // The click sound plays only when a Root object exists; without it the selection still
        // works, just silently.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(22);
        }
    }

    /// <summary>
    /// Collects every raised card in hand order and sends them as one CSRoom_LINGDONGGUANLANSkill
    /// message: user ID, card count, then a pair of ints per card. The color digit is stored in
    /// CardName and the number digit in CardColor, so each pair goes out as color then number.
    /// </summary>
    public void Skill_LINGDONGGUANLAN_OK_Button()
    {
        List<CardClass> cardClass = new List<CardClass>();
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string name = child.name;
                char[] s = new char[1];
                name.CopyTo(5, s, 0, 1);
                string cardColorS = new string(s);
                int cardColor = 0;
                int.TryParse(cardColorS, out cardColor);
                char[] t = new char[1];
                name.CopyTo(7, t, 0, 1);
                string cardNumberS = new string(t);
                int cardNumber = 0;
                int.TryParse(cardNumberS, out cardNumber);
                CardClass card = new CardClass();
                card.CardName = cardColor;
                card.CardColor = cardNumber;
                cardClass.Add(card);
            }
        }

        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_LINGDONGGUANLANSkill");
        protocol.AddInt(data.MyUser.ID);
        // The count comes before the pairs so the receiver knows how many pairs to read; with no
        // raised cards the message still goes out with count 0.
        protocol.AddInt(cardClass.Count);
        foreach (CardClass card in cardClass)
        {
            protocol.AddInt(card.CardName);
            protocol.AddInt(card.CardColor);
        }
        NetMgr.srvConn.Send(protocol);

        // Hides the shared dialog and sets fixed Yes/No label texts, so the next prompt starts
        // from them.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }

    /// <summary>
    /// Prepares a single-card FENGCHI selection. It clears all previous selection and marks
    /// eligible cards with Skill_CardClick, pre-raising the first one. The rest are greyed with a
    /// tip-only handler. It then opens the dialog and enables Yes only when the player's seat state
    /// allows it and an eligible card exists.
    /// </summary>
    public void FENGCHI(int Parameter)
    {
        print("FENGCHI");
        int i = 0;
        foreach (Transform child in MySelfCard)
        {
            // Lower any card still raised from an earlier prompt, so only this method's
            // pre-selection counts.
            if (child.position.y > MoveHeigth)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }

            // Every handler is cleared, so no listener from a previous prompt survives on the
            // card.
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string name = child.name;
            char[] s = new char[1];
            name.CopyTo(5, s, 0, 1);
            string colorS = new string(s);
            int color = 0;
            int.TryParse(colorS, out color);
            char[] t = new char[1];
            name.CopyTo(7, t, 0, 1);
            string cardNumberS = new string(t);
            int cardNumber = 0;
            int.TryParse(cardNumberS, out cardNumber);
            // Eligible means color digit not 3 and number digit 0 or 2; e.g. color 1 with number 2
            // qualifies, while color 3 with number 0 does not.
            if (color != 3)
            {
                if (cardNumber == 0 || cardNumber == 2)
                {
                    child.GetComponent<Button>().onClick.AddListener(() => {
                        Skill_CardClick(child);
                    });
                    child.Find("CardName").GetComponent<Image>().color = new Color(255f / 255, 255f / 255, 255f / 255);
                    child.GetComponent<Button>().interactable = true;
                    // i counts eligible cards raised here and never goes past 1, so it also
                    // records whether any eligible card exists.
                    if (i == 0)
                    {
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                        i++;
                    }
                    // continue skips the grey-out block below, which otherwise applies to every
                    // ineligible card.
                    continue;
                }
            }

            // Ineligible cards stay interactable but greyed, and their click only shows
            // UnavailableCardHint instead of selecting.
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().onClick.AddListener(() => {
                ShowTipObj(UnavailableCardHint, "只能使用黑色非“加速”牌", true, true);
            });
            child.GetComponent<Button>().interactable = true;

        }
        SystemHint.Find("Message").GetComponent<Text>().text = "可使用任意一张黑色非“加速”手牌位移一次";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {
            FengChi_OKBtn();
        });
        // Scans seats Player1 to Player6 for the one whose name label equals the local user's
        // name. If none matches, the Yes button keeps whatever interactable state it already had.
        for (int j = 1; j < 7; j++)
        {
            string path = string.Format("Player{0}", j);
            if (Main.Find(path).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                // When the seat's state text differs from the required fixed label, the skill is
                // blocked. Yes is disabled, the message is replaced, and every card is lowered,
                // made interactable and stripped of listeners.
                if (Main.Find(path).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动技能，点击取消继续出牌！";
                    foreach (Transform child in MySelfCard)
                    {
                        if (child.transform.position.y > MoveHeigth)
                        {
                            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                        }
                        child.GetComponent<Button>().interactable = true;
                        child.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                }
                else
                {
                    // Seat state allows the skill, so Yes depends only on whether an eligible card
                    // was found above.
                    if (i == 0)
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                        SystemHint.Find("Message").GetComponent<Text>().text = "没有黑色非“加速”卡牌不能发动技能，点击取消继续出牌！";
                    }
                    else
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        // Whatever Parameter is, the No button ends up interactable, and its click calls
        // Skill_NO_Button with 69.
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => {
            Skill_NO_Button(69);
        });
    }
    /// <summary>
    /// Sends one CSRoom_FENGCHISkill message per raised card, carrying user ID, color digit and
    /// number digit, then closes the dialog. With the single pre-raised selection this is one
    /// message; if no card is raised, nothing is sent but the dialog still closes.
    /// </summary>
    public void FengChi_OKBtn()
    {
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                print("start");
                string cardname = child.name;
                char[] c = new char[1];
                cardname.CopyTo(5, c, 0, 1);
                string CardColorS = new string(c);
                int CardColor = 0;
                int.TryParse(CardColorS, out CardColor);
                char[] n = new char[1];
                cardname.CopyTo(7, n, 0, 1);
                string cardNumberS = new string(n);
                int cardNumber = 0;
                int.TryParse(cardNumberS, out cardNumber);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_FENGCHISkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(CardColor);
                protocol.AddInt(cardNumber);
                NetMgr.srvConn.Send(protocol);
                print("end");
            }
        }
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }

    private void ZHANYI()
    {
    }

    private void SHENFU()
    {
    }

    /// <summary>
    /// Prepares the ZHIPEI selection. Cards with number digit 2 become selectable through
    /// LINGDONGGUANLAN_CardClick with a limit of 2, and up to the first two are pre-raised; the
    /// others are greyed and routed to CardOnClick. This method has no seat-state check and does
    /// not set the Yes button's interactable state.
    /// </summary>
    private void ZHIPEI(int Parameter)
    {
        int i = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }

            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string name = child.name;
            char[] s = new char[1];
            // Only the number digit matters here, so the color digit is not parsed.
            name.CopyTo(7, s, 0, 1);
            string cardNumberS = new string(s);
            int cardNumber = 0;
            int.TryParse(cardNumberS, out cardNumber);
            if (cardNumber == 2)
            {
                child.GetComponent<Button>().onClick.AddListener(() => {
                    LINGDONGGUANLAN_CardClick(child, 2);
                });
                child.Find("CardName").GetComponent<Image>().color = new Color(255f / 255, 255f / 255, 255f / 255);
                child.GetComponent<Button>().interactable = true;
                // At most two qualifying cards are raised, matching the limit passed to the click
                // handler; a hand with one qualifying card gets only one raised.
                if (i < 2)
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    i++;
                }
            }
            else
            {
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().interactable = false;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() => {
                    CardOnClick(child.gameObject);
                });
                // The card ends up interactable, so a greyed card still responds, through
                // CardOnClick rather than the skill selection.
                child.GetComponent<Button>().interactable = true;
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "是否发动技能“支配”让投篮重新判定一次？";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {
            Skill_ZHIPEI_OK_Button();
        });
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        // No calls Skill_NO_Button with 59.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => {
            Skill_NO_Button(59);
        });
    }

    /// <summary>
    /// Same wire layout as the LINGDONGGUANLAN confirm, under the CSRoom_ZHIPEIGSkill message name:
    /// user ID, count, then a color-then-number pair per raised card in hand order.
    /// </summary>
    public void Skill_ZHIPEI_OK_Button()
    {
        List<CardClass> cardClass = new List<CardClass>();
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string name = child.name;
                char[] s = new char[1];
                name.CopyTo(5, s, 0, 1);
                string cardColorS = new string(s);
                int cardColor = 0;
                int.TryParse(cardColorS, out cardColor);
                char[] t = new char[1];
                name.CopyTo(7, t, 0, 1);
                string cardNumberS = new string(t);
                int cardNumber = 0;
                int.TryParse(cardNumberS, out cardNumber);
                CardClass card = new CardClass();
                card.CardName = cardColor;
                card.CardColor = cardNumber;
                cardClass.Add(card);
            }
        }

        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_ZHIPEIGSkill");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(cardClass.Count);
        for (int i = 0; i < cardClass.Count; i++)
        {
            protocol.AddInt(cardClass[i].CardName);
            protocol.AddInt(cardClass[i].CardColor);
        }
        // The dialog is hidden right after sending; no reply is awaited here.
        NetMgr.srvConn.Send(protocol);
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }

    private void QIXI()
    {
    }

    /// <summary>
    /// Prepares the BAOZOU selection. Every card becomes selectable through
    /// LINGDONGGUANLAN_CardClick with a limit of 4, and the first four in hand order are
    /// pre-raised. Yes is enabled only when the local player's seat is in the required state and
    /// four cards were raised here.
    /// </summary>
    private void BAOZOU(int Parameter)
    {
        int i = 0;
        // Nothing is lowered first, so a card already raised before this call stays raised
        // alongside the ones raised now.
        foreach (Transform child in MySelfCard)
        {
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().onClick.AddListener(() => {
                LINGDONGGUANLAN_CardClick(child, 4);
            });
            child.Find("CardName").GetComponent<Image>().color = new Color(255f / 255, 255f / 255, 255f / 255);
            child.GetComponent<Button>().interactable = true;
            // i reaches 4 only if the hand holds at least four cards; a three-card hand leaves i
            // at 3.
            if (i < 4)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                i++;
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "暴走技能发动、使用任意四张牌作为灌篮牌！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {
            Skill_BAOZOU_OK_Button();
        });
        for (int j = 1; j < 7; j++)
        {
            string path = string.Format("Player{0}", j);
            if (Main.Find(path).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                // Blocked seat state: disable Yes, replace the message, and reset every card to
                // lowered, interactable and listener-free.
                if (Main.Find(path).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动技能，点击取消继续出牌！";
                    foreach (Transform child in MySelfCard)
                    {
                        if (child.transform.position.y > MoveHeigth)
                        {
                            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                        }
                        child.GetComponent<Button>().interactable = true;
                        child.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                }
                else
                {
                    // Fewer than four cards raised here means too few cards in hand, so the same
                    // reset runs with a different message.
                    if (i < 4)
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                        SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
                        foreach (Transform child in MySelfCard)
                        {
                            if (child.transform.position.y > MoveHeigth)
                            {
                                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                            }
                            child.GetComponent<Button>().interactable = true;
                            child.GetComponent<Button>().onClick.RemoveAllListeners();
                        }
                    }
                    else
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        // No calls Skill_NO_Button with 40.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => {
            Skill_NO_Button(40);
        });
    }

    /// <summary>
    /// Confirms BAOZOU with a CSRoom_BAOZOUSkill message in the same layout: user ID, count, then a
    /// color-then-number pair for each card raised at the moment Yes is clicked.
    /// </summary>
    public void Skill_BAOZOU_OK_Button()
    {
        List<CardClass> cardClass = new List<CardClass>();
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string name = child.name;
                char[] s = new char[1];
                name.CopyTo(5, s, 0, 1);
                string cardColorS = new string(s);
                int cardColor = 0;
                int.TryParse(cardColorS, out cardColor);
                char[] t = new char[1];
                name.CopyTo(7, t, 0, 1);
                string cardNumberS = new string(t);
                int cardNumber = 0;
                int.TryParse(cardNumberS, out cardNumber);
                CardClass card = new CardClass();
                card.CardName = cardColor;
                card.CardColor = cardNumber;
                cardClass.Add(card);
            }
        }

        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_BAOZOUSkill");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(cardClass.Count);
        foreach (CardClass card in cardClass)
        {
            protocol.AddInt(card.CardName);
            protocol.AddInt(card.CardColor);
        }
        NetMgr.srvConn.Send(protocol);
        // Closing the dialog and setting the fixed Yes/No texts follows the send, as in the other
        // confirm methods.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
}
