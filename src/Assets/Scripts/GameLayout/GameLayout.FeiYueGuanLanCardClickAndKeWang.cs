/*
 * Handles choosing cards from the player's own hand for two skills. A card counts as chosen when
 * its transform sits above MoveHeigth, and it is raised or lowered by an offset scaled to screen
 * width. FEIYUEGUANLAN_CardClick toggles cards up to a required count, may swap a locked,
 * pre-raised card for the clicked one, and enables the hint's Yes button only at the exact count.
 * KEWANG resets the hand, enables cards by the type and state digits read from each card's name,
 * raises the first eligible one and wires up the SystemHint buttons. Skill_KEWANG_OK_Button then
 * sends one message per raised card and closes the hint.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Handles a click on a hand card while CardNumber cards must be chosen. Every click rereads
    /// all card heights, because height is the only record of which cards are selected.
    /// </summary>
    public void FEIYUEGUANLAN_CardClick(Transform card,int CardNumber)
    {
        //统计已经抬起的牌数量
        int index = 0;
        // index is the number of cards raised before this click. It decides between adding the
        // card and replacing one that is already raised.
        foreach (Transform child in MySelfCard)
        {
            if(child.transform.position.y>MoveHeigth)
            {
                index++;
            }
        }
        // A raised card is lowered only while it is still interactable, so a raised card that is
        // locked stays up.
        if (card.position.y > MoveHeigth)//这张牌想要取消
        {
            if (card.GetComponent<Button>().interactable)
            {
                // The offset scales with screen width against 1334: a 1334-pixel-wide screen moves
                // the card 20 units, and a 667-pixel-wide one moves it 10.
                card.transform.position = card.transform.position - new Vector3(0, 20 * (Screen.width / 1334f), 0);
            }
        }
        else if (index >= CardNumber)
        {
            // The selection is already full, so one raised card is dropped to make room. The loop
            // stops at the first card it lowers or swaps.
            foreach (Transform child in MySelfCard)
            {
                if (child.transform.position.y > MoveHeigth)
                {
                    // An interactable raised card is simply lowered. A non-interactable one is a
                    // locked choice and is swapped out only when one of the rules below matches.
                    if (child.GetComponent<Button>().interactable)
                    {
                        child.transform.position = child.transform.position - new Vector3(0, 20 * (Screen.width / 1334f), 0);
                        break;//直接跳出
                    }
                    else
                    {
                        //开始对默认选牌判断
                        char cardid3 = child.name.ToCharArray()[5];
                        // Character 5 of a card name holds its type digit and character 7 holds
                        // its state digit, so names shorter than eight characters throw. If the
                        // character is not a digit, TryParse sets the result to 0, replacing the
                        // -1 starting value.
                        string card3 = new string(cardid3, 1);
                        int CardType = -1;
                        int.TryParse(card3, out CardType);

                        char cardstate3 = child.name.ToCharArray()[7];
                        string card3State = new string(cardstate3, 1);
                        int CardState3 = 0;
                        int.TryParse(card3State, out CardState3);//-----------------导到牌状态数据

                        char cardid = card.name.ToCharArray()[5];
                        string card1 = new string(cardid, 1);
                        int CardType1 = -1;
                        int.TryParse(card1, out CardType1);
                        char cardstate = card.name.ToCharArray()[7];
                        string card2State = new string(cardstate, 1);
                        int CardState = 0;
                        int.TryParse(card2State, out CardState);
                        //-----------得到牌状态数据
                        if (CardType1 == CardType) //如果两张牌种类相同则允许
                        {

                            // Swap: the clicked card is locked and stripped of listeners. The old
                            // card is whitened, made interactable, lowered and given this handler
                            // again, so it can be chosen later.
                            card.GetComponent<Button>().interactable = false;
                            card.GetComponent<Button>().onClick.RemoveAllListeners();
                            // 绑定新监听
                            child.GetComponent<Button>().onClick.AddListener(() => { FEIYUEGUANLAN_CardClick(child, CardNumber); });
                            child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                            child.GetComponent<Button>().interactable = true;
                            child.transform.position = child.transform.position - new Vector3(0, 20 * (Screen.width / 1334f), 0);
                            break;
                        }
                        else if (CardState == 0 || CardState == 2)
                        {
                            // Second rule: the clicked card has state 0 or 2 and the locked card
                            // has type 5.
                            if (CardType == 5)
                            {
                                card.GetComponent<Button>().interactable = false;
                                card.GetComponent<Button>().onClick.RemoveAllListeners();
                                // 绑定新监听
                                child.GetComponent<Button>().onClick.AddListener(() => { FEIYUEGUANLAN_CardClick(child, CardNumber); });
                                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                child.GetComponent<Button>().interactable = true;
                                child.transform.position = child.transform.position - new Vector3(0, 20 * (Screen.width / 1334f), 0);
                                break;
                            }
                        }
                        // Third rule: both cards have state 0 or 2. For example, a clicked card
                        // with state 2 and a locked card with state 0 are swapped even when their
                        // types differ.
                        if (CardState == 0 || CardState == 2)
                        {
                            if (CardState3 == 0 || CardState3 == 2)
                            {
                                card.GetComponent<Button>().interactable = false;
                                card.GetComponent<Button>().onClick.RemoveAllListeners();
                                // 绑定新监听
                                child.GetComponent<Button>().onClick.AddListener(() => { FEIYUEGUANLAN_CardClick(child, CardNumber); });
                                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                child.GetComponent<Button>().interactable = true;
                                child.transform.position = child.transform.position - new Vector3(0, 20 * (Screen.width / 1334f), 0);
                                break;
                            }
                        }
                        // Fourth rule: the clicked card is type 5 and the locked card has state 0
                        // or 2. If no rule matches, nothing is lowered and the loop moves on to
                        // the next raised card.
                        if (CardType1 == 5)//如果我们想选择的牌是投篮
                        {
                            if (CardState3 == 0 || CardState3 == 2)
                            {
                                card.GetComponent<Button>().interactable = false;
                                card.GetComponent<Button>().onClick.RemoveAllListeners();
                                // 绑定新监听
                                child.GetComponent<Button>().onClick.AddListener(() => { FEIYUEGUANLAN_CardClick(child, CardNumber); });
                                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                child.GetComponent<Button>().interactable = true;
                                child.transform.position = child.transform.position - new Vector3(0, 20 * (Screen.width / 1334f), 0);
                                break;
                            }
                        }
                    }
                }
            }
            // The clicked card is raised whether or not a card was lowered above. The recount
            // below then decides whether Yes is enabled.
            card.transform.position = card.transform.position + new Vector3(0, 20 * (Screen.width / 1334f), 0);
        }
        else
        {
            // Below the limit, the clicked card is raised and made non-interactable, so it stays
            // up until a later swap unlocks it.
            card.transform.position = card.transform.position + new Vector3(0, 20 * (Screen.width / 1334f), 0);
            card.GetComponent<Button>().interactable = false;
        }
        // The count is taken again after the change. Yes is enabled only when exactly CardNumber
        // cards are raised: with CardNumber 2, two raised cards enable it, while one or three
        // disable it.
        int Count = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                Count++;
            }
        }
        if(Count== CardNumber)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
        // The click sound plays only when an object named Root is found.
        GameObject music = GameObject.Find("Root");
        if(music!=null)
        {
            Music music1=music.GetComponent<Music>();
            music1.PlayEffectMusic(22);
        }
    }
    /// <summary>
    /// 渴望技能发动
    /// </summary>
    /// <param name="Parameter">技能参数</param>
    public void KEWANG(int Parameter)
    {
        // defaultCard counts the eligible cards raised so far. It stays 0 when none qualify, which
        // later disables Yes.
        int defaultCard = 0;
        foreach (Transform child in MySelfCard)
        {
            // Every raised card is lowered first, so no selection from an earlier mode carries
            // over.
            if (child.position.y > MoveHeigth)//把显示的全部收回去
            {
                child.transform.position = child.transform.position - new Vector3(0, 20 * (Screen.width / 1334f), 0);
            }
            child.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            char cardid = child.name.ToCharArray()[5];
            string card1 = new string(cardid, 1);
            int CardType1 = -1;
            int.TryParse(card1, out CardType1); //-----------------导到牌种类数据
            //开始对准备显示的牌类型状态分类
            char cardstate = child.name.ToCharArray()[7];
            string card2State = new string(cardstate, 1);
            int CardState = 0;
            int.TryParse(card2State, out CardState);
            // A card is eligible when its type digit is nonzero and its state digit is 1 or 3. A
            // type character that fails to parse yields 0, so that card is excluded.
            if(CardType1!=0)
            {
                if (CardState == 1|| CardState == 3)
                {
                    // 绑定新监听
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                    child.GetComponent<Button>().onClick.AddListener(() => { Skill_CardClick(child); });
                    child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                    child.GetComponent<Button>().interactable = true;
                    // Only the first eligible card in hierarchy order is raised, giving Yes one
                    // preselected card.
                    if(defaultCard==0)//默认只抬起第一张有效牌
                    {
                        child.transform.position = child.transform.position + new Vector3(0, 20 * (Screen.width / 1334f), 0);
                        defaultCard++;
                    }
                    // continue skips the greying below, which applies to every card that is not
                    // eligible.
                    continue;
                }
            }
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            child.GetComponent<Button>().interactable = false;
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "渴望技能发动、使用红色非“投篮”牌作为“投篮”牌使用！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_KEWANG_OK_Button(); });
        // Seats Player1 to Player6 are searched for the one showing this user's name. The Yes
        // state and the no-card message are set only for that seat, so if no seat matches, Yes
        // keeps its earlier interactable state.
        for (int i = 1; i < 7; i++)
        {
            string playerName = $"Player{i}";
            if (Main.Find(playerName).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                if (defaultCard == 0)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "没红色非“投篮”卡牌不能发动技能，点击取消继续出牌！";
                }
                else
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                }
            }
        }
        // Both branches leave No interactable, and pressing No calls Skill_NO_Button with 73.
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => { Skill_NO_Button(73); });
    }
    /// <summary>
    /// 渴望技能按钮
    /// </summary>
    public void Skill_KEWANG_OK_Button()
    {
        // Sends one CSRoom_KEWANGSkill message per raised card, carrying the user ID and that
        // card's type and state digits. With no card raised, nothing is sent, but the hint still
        // closes.
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                char cardid = child.name.ToCharArray()[5];
                string card1 = new string(cardid, 1);
                int CardType1 = -1;
                int.TryParse(card1, out CardType1);

                char cardstate = child.name.ToCharArray()[7];
                string card2State = new string(cardstate, 1);
                int CardState = 0;
                int.TryParse(card2State, out CardState);

                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_KEWANGSkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(CardType1);
                protocol.AddInt(CardState);
                NetMgr.srvConn.Send(protocol);
            }
        }
        // Hides the hint and resets the Yes and No labels to the standard confirm and cancel
        // texts.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
}
