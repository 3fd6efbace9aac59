/*
 * Turns a numeric prompt code into the question text shown to the local player and, for most card
 * codes, updates the player's cards before the text is used. Prompt returns the text and calls
 * ShowCanUseCard with a card type as a side effect. For code 13 it instead restyles and rewires
 * the cards under MySelfCard itself, based on the player's Region. CanelPrompt turns the same
 * codes into a second code: most come back unchanged, and several higher ones are shifted down.
 * Both rely on state held elsewhere in GameLayout: data.matcRoom, data.MyUser and MySelfCard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Returns the text for code val, or string.Empty for any code without a case (such as 2, 7, 25
    /// or 61). Card cases call ShowCanUseCard before returning, so a call changes the card display,
    /// not only reads text. Skill cases without that call leave the cards untouched. UserID is read
    /// only by codes 9 and 18, to put a player name into the text.
    /// </summary>
    public string Prompt(int val, int UserID)
    {
        switch (val)
        {
            case 1: return "是否转换发球权？";
            case 3:
                // The side effect runs before the return, so the cards are updated even if the
                // caller ignores the returned text.
                ShowCanUseCard(3);
                return "是否使用“加速”牌“摆脱盯防”？";
            case 4:
                ShowCanUseCard(3);
                return "是否使用“加速”牌进行“加速补防”？";
            case 5:
                ShowCanUseCard(3);
                return "是否使用“加速”牌继续加速？";
            case 6:
                ShowCanUseCard(3);
                return "是否使用“加速”牌继续加速补防？";
            case 8:
                ShowCanUseCard(1);
                return "是否向禁区球员传球？";
            case 9:
                ShowCanUseCard(4);
                // UserID -1 means there is no player to name. The lookup reads indexes 0 to 5 of
                // UserInfoList, so the list must hold at least six entries or the indexing throws.
                if (UserID != -1)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (data.matcRoom.UserInfoList[i].ID == UserID)
                        {
                            return "是否使用“卡位”牌替" + data.matcRoom.UserInfoList[i].userName + "“挡拆”？";
                        }
                    }
                }
                // Reached when UserID is -1 or matches none of the six entries, so the text keeps
                // its placeholder name.
                return "是否使用“卡位”牌替XXX“挡拆”？";
            case 10:
                ShowCanUseCard(4);
                return "是否使用“卡位”牌进行“反挡拆”？";
            case 11:
                ShowCanUseCard(4);
                return "是否使用“卡位”牌继续反挡拆？";
            case 12:
                ShowCanUseCard(4);
                return "是否使用“卡位”牌继续挡拆？";
            // Code 13 does not call ShowCanUseCard; it makes two passes over the children of
            // MySelfCard. The first pass tints and raises cards by the local player's Region and
            // then clears every button's listeners. The second pass attaches UserMesage(74, name,
            // "") to the allowed cards only.
            case 13:
                {
                    // Each counter caps how many cards of one type are raised: one of type 0, one
                    // of type 5, and one of type 3 in Region 2 or two in Region 3.
                    int shotRaised = 0;
                    int neartwo = 0;
                    int nearthree = 0;
                    // count becomes the local player's Region. It stays 0 if the player is not
                    // among the first six entries; then no branch below matches, so every card
                    // only loses its listeners and none gets a new one.
                    int count = 0;
                    for (int i = 0; i < 6; i++)
                    {
                        // Matches the entry whose ID equals data.MyUser.ID; break keeps the first
                        // match.
                        if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
                        {
                            count = data.matcRoom.UserInfoList[i].Region;
                            break;
                        }
                    }
        // Enumerating a Transform yields its direct children, here the individual card objects.
        IEnumerator itor = MySelfCard.GetEnumerator();
                    while (itor.MoveNext())
                    {
        Transform item = (Transform)itor.Current;
                        string name = item.name;
                        // The card type is the single character at index 5 of the object's name.
                        // For example, a name whose sixth character is '5' gives cardType 5. A
                        // name shorter than six characters makes CopyTo throw. A non-digit
                        // character makes TryParse fail and set cardType to 0, so that card is
                        // handled like type 0.
                        int cardType = -1;
                        char[] cs = new char[1];
                        name.CopyTo(5, cs, 0, 1);
                        string s = new string(cs);
                        int.TryParse(s, out cardType);
                        // Region 1 allows types 0 and 5; Regions 2 and 3 also allow type 3.
                        if (count == 1)
                        {
                            if (cardType == 5 || cardType == 0)
                            {
                                // A white tint marks an allowed card, and a 0.68 grey tint marks a
                                // disallowed one.
                                item.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                item.GetComponent<Button>().interactable = true;
                            }
                            else
                            {
                                // The disallowed card gets a Back listener and is left
                                // interactable, but the listener removal at the end of this
                                // iteration clears it again. After this pass such a card has no
                                // click handlers.
                                item.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                                item.GetComponent<Button>().interactable = false;
                                item.GetComponent<Button>().onClick.RemoveAllListeners();
                                item.GetComponent<Button>().onClick.AddListener(() => Back());
                                item.GetComponent<Button>().interactable = true;
                            }
                            if (cardType == 0 && shotRaised == 0)
                            {
                                // The lift is 20 pixels scaled by screen width against a
                                // 1334-pixel reference: 1334 wide moves the card up 20, 2668 wide
                                // moves it up 40. Screen.width is divided by a float, so the ratio
                                // is not truncated. The offset is added to the current position,
                                // so it is relative rather than an absolute height.
                                item.transform.position = new Vector3(item.transform.position.x, item.transform.position.y + 20f * (Screen.width / 1334f), item.transform.position.z);
                                shotRaised++;
                            }
                            if (cardType == 5 && neartwo == 0)
                            {
                                item.transform.position = new Vector3(item.transform.position.x, item.transform.position.y + 20f * (Screen.width / 1334f), item.transform.position.z);
                                neartwo++;
                            }
                        }
                        else if (count == 2)
                        {
                            // Region 2 adds type 3 to the allowed set and raises one card of each
                            // allowed type.
                            if (cardType == 5 || cardType == 3 || cardType == 0)
                            {
                                item.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                item.GetComponent<Button>().interactable = true;
                            }
                            else
                            {
                                item.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                                // Same pattern as Region 1 but with Back2, and interactable is not
                                // set false first; the end-of-iteration removal clears this
                                // listener as well.
                                item.GetComponent<Button>().onClick.RemoveAllListeners();
                                item.GetComponent<Button>().onClick.AddListener(() => Back2());
                                item.GetComponent<Button>().interactable = true;
                            }
                            if (cardType == 0 && shotRaised == 0)
                            {
                                item.transform.position = new Vector3(item.transform.position.x, item.transform.position.y + 20f * (Screen.width / 1334f), item.transform.position.z);
                                shotRaised++;
                            }
                            if (cardType == 5 && neartwo == 0)
                            {
                                item.transform.position = new Vector3(item.transform.position.x, item.transform.position.y + 20f * (Screen.width / 1334f), item.transform.position.z);
                                neartwo++;
                            }
                            if (cardType == 3 && nearthree == 0)
                            {
                                item.transform.position = new Vector3(item.transform.position.x, item.transform.position.y + 20f * (Screen.width / 1334f), item.transform.position.z);
                                nearthree++;
                            }
                        }
                        else if (count == 3)
                        {
                            // Region 3 allows the same types as Region 2; only the lift limit for
                            // type 3 differs.
                            if (cardType == 5 || cardType == 3 || cardType == 0)
                            {
                                item.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                item.GetComponent<Button>().interactable = true;
                            }
                            else
                            {
                                item.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                                item.GetComponent<Button>().interactable = false;
                                item.GetComponent<Button>().onClick.RemoveAllListeners();
                                // Back3 is attached here and is likewise removed at the end of the
                                // iteration.
                                item.GetComponent<Button>().onClick.AddListener(() => Back3());
                                item.GetComponent<Button>().interactable = true;
                            }
                            if (cardType == 0 && shotRaised == 0)
                            {
                                item.transform.position = new Vector3(item.transform.position.x, item.transform.position.y + 20f * (Screen.width / 1334f), item.transform.position.z);
                                shotRaised++;
                            }
                            if (cardType == 5 && neartwo == 0)
                            {
                                item.transform.position = new Vector3(item.transform.position.x, item.transform.position.y + 20f * (Screen.width / 1334f), item.transform.position.z);
                                neartwo++;
                            }
                            // Only Region 3 lifts two type-3 cards: nearthree values 0 and 1 pass
                            // the test, so a third type-3 card stays in place.
                            if (cardType == 3 && nearthree < 2)
                            {
                                item.transform.position = new Vector3(item.transform.position.x, item.transform.position.y + 20f * (Screen.width / 1334f), item.transform.position.z);
                                nearthree++;
                            }
                        }
                        // Clears every card's listeners, including ones attached earlier in this
                        // iteration, so the second pass starts from empty buttons. Moving this
                        // after the second loop would wipe the handlers that pass adds.
                        item.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
        // The second pass parses each name the same way and wires clicks only for the types the
        // Region allows.
        IEnumerator itor2 = MySelfCard.GetEnumerator();
                    while (itor2.MoveNext())
                    {
        Transform child = (Transform)itor2.Current;
                        string name = child.name;
                        int cardType = -1;
                        char[] cs = new char[1];
                        name.CopyTo(5, cs, 0, 1);
                        string s = new string(cs);
                        int.TryParse(s, out cardType);
                        if (count == 1)
                        {
                            if (cardType == 0 || cardType == 5)
                            {
                                // child is declared inside the loop body, so each lambda captures
                                // its own card and sends that card's name.
                                child.GetComponent<Button>().onClick.AddListener(() =>
                                {
                                    UserMesage(74, child.name, "");
                                });
                            }
                        }
                        else if (count == 2)
                        {
                            if (cardType == 0 || cardType == 5 || cardType == 3)
                            {
                                child.GetComponent<Button>().onClick.AddListener(() =>
                                {
                                    UserMesage(74, child.name, "");
                                });
                            }
                        }
                        else if (count == 3)
                        {
                            if (cardType == 0 || cardType == 5 || cardType == 3)
                            {
                                child.GetComponent<Button>().onClick.AddListener(() =>
                                {
                                    UserMesage(74, child.name, "");
                                });
                            }
                        }
                    }
                }
                // The same text is returned for every Region, including when count is 0.
                return "是否“灌篮”？";
            case 14:
                ShowCanUseCard(0);
                return "是否使用“投篮”牌投掷三分球？";
            case 15:
                ShowCanUseCard(0);
                return "是否使用“投篮”牌投掷两分球？";
            case 16:
                ShowCanUseCard(5);
                return "是否使用“跳跃”牌进行“防守空中接力”？";
            case 17:
                ShowCanUseCard(9);
                return "是否使用“战术犯规”牌进行“战术犯规”？";
            case 18:
                // Code 18 uses the same six-entry name lookup as code 9, with its own placeholder
                // fallback.
                ShowCanUseCard(8);
                if (UserID != -1)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (data.matcRoom.UserInfoList[i].ID == UserID)
                        {
                            return "是否对" + data.matcRoom.UserInfoList[i].userName + "球员使用“失误”？";
                        }
                    }
                }
                return "是否对XX球员使用“失误”？";
            case 19:
                ShowCanUseCard(6);
                return "是否使用“抢断”牌进行“抢断”？";
            case 20:
                ShowCanUseCard(7);
                return "是否使用“假动作”牌替换打出“进攻”牌？";
            case 21:
                ShowCanUseCard(7);
                return "是否使用“假动作”牌替换打出“传球”牌？";
            case 22:
                ShowCanUseCard(2);
                return "是否使用“进攻”牌进行“进攻”？";
            case 23:
                ShowCanUseCard(5);
                return "是否使用“跳跃”牌进行“封盖”？";
            case 24:
                ShowCanUseCard(7);
                return "是否使用“假动作”牌替换打出的“投篮”牌？";
            case 26:
                ShowCanUseCard(4);
                return "是否使用“卡位”牌进行“卡位”？";
            case 27:
                ShowCanUseCard(4);
                return "是否使用“卡位”牌进行“反卡位”？";
            case 28:
                ShowCanUseCard(5);
                return "是否使用“跳跃”牌进行“跳跃”？";
            case 29:
                ShowCanUseCard(1);
                return "是否直接向禁区传球？";
            case 30:
                return "是否发动技能“部署”？";
            case 31:
                return "是否发动技能“自负”？";
            case 32:
                return "是否发动技能“自卑”？";
            case 33:
                return "是否发动技能“鼓舞”？";
            case 34:
                ShowCanUseCard(1);
                return "是否传球？";
            case 35:
                return "是否发动技能“天择”？";
            case 36:
                ShowCanUseCard(3);
                return "是否使用“加速”牌进行“位移”？";
            case 37:
                return "是否发动技能“疾驰”？";
            // The cases are not in numeric order (62 sits next to 37 and 64 next to 56), but
            // switch dispatch does not depend on case order.
            case 62:
                return "是否发动技能“疾驰”进行灌篮？";
            case 38:
                ShowCanUseCard(3);
                return "是否使用“加速”牌位移至禁区？";
            case 39:
                return "是否发动技能“迅捷”？";
            case 63:
                return "是否发动技能“迅捷”进行灌篮？";
            case 66:
                ShowCanUseCard(3);
                return "是否使用“加速”牌位移至两分区？";
            case 67:
                ShowCanUseCard(3);
                return "是否使用“加速”牌位移至禁区？";
            case 40:
                return "是否使用4张卡牌发动技能“暴走”？";
            case 41:
                return "是否发动技能“激怒”？";
            case 42:
                return "是否发动技能“镜像”？";
            case 43:
                return "是否发动技能“消耗”？";
            case 44:
                return "是否发动技能“神速”？";
            case 45:
                return "是否使用“跳跃”牌和“投篮”牌发动技能“滞空”？";
            case 46:
                ShowCanUseCard(0);
                return "是否投篮？";
            case 47:
                ShowCanUseCard(7);
                return "是否使用假动作？";
            case 48:
                return "是否发动技能“重影”？";
            case 49:
                ShowCanUseCard(0);
                return "是否使用“投篮”牌进行“投篮”？";
            case 50:
                return "是否发动技能“热血”？";
            case 51:
                return "是否发动技能“守护”？";
            case 52:
                return "是否发动技能“快手”？";
            case 53:
                ShowCanUseCard(8);
                return "是否使用“失误”牌进行“失误”？";
            case 54:
                return "是否发动技能“封禁”？";
            case 55:
                ShowCanUseCard(5);
                return "是否使用“跳跃”牌进行“空中接力”？";
            case 56:
                return "是否发动技能“腾空”？";
            case 64:
                return "是否发动技能“腾空”进行灌篮？";
            case 57:
                return "是否发动技能“崩坏”？";
            case 58:
                return "是否发动技能“灵动”？";
            case 59:
                return "是否发动技能“支配”让投篮重新判定一次?";
            case 65:
                return "是否发动技能“读心”?";
            case 68:
                return "是否发动技能“摘星”?";
            case 69:
                return "是否发动技能“守卫”?";
            case 60:
                return "是否 发动技能“风驰”进行灌篮？";
            case 72:
                return "是否 发动技能“飞跃”进行空中接力？";
            case 73:
                return "是否 发动技能“飞跃”进行防空中接力？";
            case 74:
                return "是否 发动技能“飞跃”进行灌篮？";
            // These braces only add a scope around the return and change nothing.
            case 75:
            {
                    return "是否 使用XX卡牌发动技能“渴望”？";
                }
            case 76:
                {
                    return "是否 发动技能“渴望”进行灌篮？";
                }
            case 77:
                {
                    return "是否 使用一张手牌发动技能“执念”？";
                }

            // Unknown codes return an empty string and call nothing, leaving the cards as they
            // were.
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Maps a prompt code to a second code. Codes 1 to 60 that have a prompt map to themselves.
    /// Codes 62 to 69 each map to one less. The 70s follow their own table. 61, and any code
    /// without a case (such as 2, 7, 25, 70 or 71), give -1.
    /// </summary>
    public int CanelPrompt(int val)
    {
        switch (val)
        {
            case 1: return 1;
            case 3: return 3;
            case 4: return 4;
            case 5: return 5;
            case 6: return 6;
            case 8: return 8;
            case 9: return 9;
            case 10: return 10;
            case 11: return 11;
            case 12: return 12;
            case 13: return 13;
            case 14: return 14;
            case 15: return 15;
            case 16: return 16;
            case 17: return 17;
            case 18: return 18;
            case 19: return 19;
            case 20: return 20;
            case 21: return 21;
            case 22: return 22;
            case 23: return 23;
            case 24: return 24;
            case 26: return 26;
            case 27: return 27;
            case 28: return 28;
            case 29: return 29;
            case 30: return 30;
            case 31: return 31;
            case 32: return 32;
            case 33: return 33;
            case 34: return 34;
            case 35: return 35;
            case 36: return 36;
            case 37: return 37;
            // From 62 to 69 each code drops by one; for example, 66 gives 65 and 69 gives 68. 60
            // keeps its value.
            case 62: return 61;
            case 38: return 38;
            case 39: return 39;
            case 63: return 62;
            case 66: return 65;
            case 67: return 66;
            case 40: return 40;
            case 41: return 41;
            case 42: return 42;
            case 43: return 43;
            case 44: return 44;
            case 45: return 45;
            case 46: return 46;
            case 47: return 47;
            case 48: return 48;
            case 49: return 49;
            case 50: return 50;
            case 51: return 51;
            case 52: return 52;
            case 53: return 53;
            case 54: return 54;
            case 55: return 55;
            case 56: return 56;
            case 64: return 63;
            case 57: return 57;
            case 58: return 58;
            case 59: return 59;
            case 65: return 64;
            case 68: return 67;
            case 69: return 68;
            case 60: return 60;
            // In the 70s there is no fixed offset: 72 gives 71, 73 and 74 both give 72, and 75, 76
            // and 77 give 73, 74 and 75. Two inputs can therefore share one output.
            case 72: return 71;
            case 73: return 72;
            case 74: return 72;
            case 75: return 73;
            case 76: return 74;
            case 77: return 75;
            // 61 has its own case returning -1, the same as default, so it is treated like an
            // unknown code even though 62 maps to 61.
            case 61: return -1;
            default: return -1;
        }
    }
}
