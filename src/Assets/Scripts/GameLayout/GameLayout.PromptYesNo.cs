/*
 * Handles the Yes and No answers to the system prompt in the game layout. Yes_Btn hides the prompt
 * and resets its buttons, then acts on the Info code. For one set of codes it sends the raised
 * card from the hand as a CSRoom_OutCard message. Otherwise a switch moves the held ball to a
 * marked player, sends raised cards with a mode code, or declines with CSRoom_QuitOtherPrompt and
 * calls a matching handler with an argument. No_Btn lowers raised cards, rebinds card clicks, maps
 * Info through CanelPrompt and sends CSRoom_QuitOutCard. Both end by playing effect sound 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    #region 方法
    //是否给我
    public void Yes_Btn(int myID, int otherID, int Info)
    {
        // The prompt is hidden and both of its buttons are made interactable again, so they can be
        // used the next time the prompt is shown. The myID and otherID parameters are not read in
        // this method.
        SystemHint.gameObject.SetActive(false);
        SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
        SystemHint.transform.Find("No").GetComponent<Button>().interactable = true;
        // Every code listed here gives the same reply: the raised card is sent with mode 0. Any
        // other code goes to the switch in the else branch.
        if (Info == 3 || Info == 4 || Info == 5 || Info == 6 || Info == 9 || Info == 10 || Info == 12
            || Info == 11 || Info == 14 || Info == 15 || Info == 17 || Info == 18 || Info == 19 || Info == 20
            || Info == 21 || Info == 22 || Info == 23 || Info == 24 || Info == 26 || Info == 27 || Info == 28
            || Info == 36 || Info == 38 || Info == 46 || Info == 47 || Info == 53 || Info == 49 || Info == 66 || Info == 67)
        {
            // These stay -1 when no card is raised, so the message then carries -1 for both the
            // card name and the color.
            int m_CardName = -1;
            int m_CardColor = -1;
            // When several cards are raised, each one overwrites the values of the one before it,
            // so the last raised child in hierarchy order is the card sent.
            foreach (Transform child in MySelfCard)
            {
                // A card counts as selected when its world-space y is above MoveHeigth. No_Btn
                // lowers raised cards by a screen-scaled offset, which undoes the selection.
                if (child.transform.position.y > MoveHeigth)
                {
                    // The card name and color are single characters taken from the object's name,
                    // at index 5 for the name and index 7 for the color. The name must be at least
                    // eight characters long, or string.CopyTo throws ArgumentOutOfRangeException.
                    // For example, '4' at index 5 and '2' at index 7 give name 4 and color 2.
                    string ss = child.name;
                    char[] cCardName = new char[1];
                    ss.CopyTo(5, cCardName, 0, 1);
                    string Name = new string(cCardName);
                    int iName;
                    // int.TryParse sets the value to 0 when the character is not a digit, so a bad
                    // name gives card 0, not -1. Because one character is parsed, the values can
                    // only be 0 to 9.
                    int.TryParse(Name, out iName);
                    m_CardName = iName;
                    char[] cCardColor = new char[1];
                    ss.CopyTo(7, cCardColor, 0, 1);
                    string Color = new string(cCardColor);
                    int iColor;
                    int.TryParse(Color, out iColor);
                    m_CardColor = iColor;
                }
            }
            // The message layout is the command string, the sender's user ID, the card count, a
            // mode code, and then one name and color pair per card. The server has to read the
            // fields in this order.
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSRoom_OutCard");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(1); //表示数量
            protocol.AddInt(0); //表示供他第一次
            protocol.AddInt(m_CardName); //名
            protocol.AddInt(m_CardColor); //色
            NetMgr.srvConn.Send(protocol);
            // After sending, every card in the hand is greyed and rebound to CardOnClick.
            // RemoveAllListeners runs before AddListener, so each card keeps only one click
            // handler across repeated prompts.
            foreach (Transform child in MySelfCard)
            {
                child.GetComponent<Button>().interactable = false;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                // The grey tint is applied to the CardName image of every card, raised or not,
                // because the loop does not check the selection.
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                // The delegate captures the foreach variable child. In C# 5 and later each
                // iteration gets its own variable, so each card's handler passes its own
                // GameObject.
                child.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    CardOnClick(child.gameObject);
                });
                child.GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            // In this switch, code 1 moves the held ball, 13 sends all raised cards, and 55 and 16
            // send one raised card with their own mode codes. Several empty cases and the default
            // send nothing. The remaining cases decline with CSRoom_QuitOtherPrompt and then call
            // a handler.
            switch (Info)
            {
                case 1:
                    //确定要抓送牌的目标是谁
                    int m_userId = 0;
                    // This scans the nodes Player1 to Player6. A player whose userImg node has a
                    // mySelect(Clone) child counts as the chosen target. If none is marked,
                    // m_userId stays 0 and 0 is sent. If several are marked, the last one wins.
                    for (int i = 1; i < 7; i++)
                    {
                        string player = string.Format("Player{0}", i);
                        // Transform.Find returns null for a missing path, and calling Find on that
                        // null throws. So every PlayerN/userImg node from 1 to 6 must exist under
                        // Main.
                        if (Main.Find(player + "/userImg").Find("mySelect(Clone)") != null)
                        {
                            //通过名字确定另一方的ID
                            for (int j = 0; j < 6; j++)
                            {
                                // The player is matched by the displayed user name against the
                                // first six entries of UserInfoList. The list needs at least six
                                // entries, or indexing throws. If two entries share a name, the
                                // later one's ID is used.
                                if (data.matcRoom.UserInfoList[j].userName == Main.Find(player).Find("name/UserName").GetComponent<Text>().text)
                                {
                                    m_userId = data.matcRoom.UserInfoList[j].ID;
                                }
                            }
                        }
                    }
                    SystemHint.gameObject.SetActive(false);
                    // The message carries the sender's user ID and then the target's user ID.
                    ProtocolBytes protoco_MoveHoldBall = new ProtocolBytes();
                    protoco_MoveHoldBall.AddString("CSRoom_MoveHoldBall");
                    protoco_MoveHoldBall.AddInt(data.MyUser.ID);
                    protoco_MoveHoldBall.AddInt(m_userId);
                    NetMgr.srvConn.Send(protoco_MoveHoldBall);
                    break;
                case 13:
                    //提示
                    List<CardClass> cardlist = new List<CardClass>();
                    // Unlike the branch above, this collects every raised card. If none are
                    // raised, the count is 0 and only the header fields are sent.
                    foreach (Transform child in MySelfCard)
                    {
                        if (child.transform.position.y > MoveHeigth)
                        {
                            // The same index 5 and index 7 parsing is used here. A non-digit
                            // character becomes 0 through int.TryParse.
                            string ss = child.name;
                            char[] cCardName = new char[1];
                            ss.CopyTo(5, cCardName, 0, 1);
                            string Name = new string(cCardName);
                            int iName;
                            int.TryParse(Name, out iName);
                            char[] cCardColor = new char[1];
                            ss.CopyTo(7, cCardColor, 0, 1);
                            string Color = new string(cCardColor);
                            int iColor;
                            int.TryParse(Color, out iColor);
                            CardClass card = new CardClass();
                            card.CardColor = iColor;
                            card.CardName = iName;
                            cardlist.Add(card);
                        }
                    }
                    ProtocolBytes protoco_H = new ProtocolBytes();
                    protoco_H.AddString("CSRoom_OutCard");
                    protoco_H.AddInt(data.MyUser.ID);
                    // The count comes before the pairs, so the server reads that many pairs. For
                    // example, two raised cards give count 2, mode 1, then name1, color1, name2,
                    // color2.
                    protoco_H.AddInt(cardlist.Count);
                    protoco_H.AddInt(1);//表示让借局3
                    for (int i = 0; i < cardlist.Count; i++)
                    {
                        protoco_H.AddInt(cardlist[i].CardName); //名
                        protoco_H.AddInt(cardlist[i].CardColor); //色
                    }
                    NetMgr.srvConn.Send(protoco_H);
                    break;
                case 60:
                    //拒绝乘风管理
                    ProtocolBytes protoco_H1 = new ProtocolBytes();
                    // A decline sends only the command and the user ID. The local handler
                    // FENGCHIGUANLAN is then called with 2. The cases below repeat this pattern
                    // with their own handlers.
                    protoco_H1.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H1.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H1);
                    FENGCHIGUANLAN(2);
                    break;
                case 55:
                    //开导，一个牌选中
                    foreach (Transform child in MySelfCard)
                    {

                        // Only the first raised card in hierarchy order is sent. The inner break
                        // leaves the foreach after one send, and nothing is sent when no card is
                        // raised.
                        if (child.transform.position.y > MoveHeigth)
                        {
                            string ss = child.name;
                            char[] cCardName = new char[1];
                            ss.CopyTo(5, cCardName, 0, 1);
                            string Name = new string(cCardName);
                            int iName;
                            int.TryParse(Name, out iName);
                            char[] cCardColor = new char[1];
                            ss.CopyTo(7, cCardColor, 0, 1);
                            string Color = new string(cCardColor);
                            int iColor;
                            int.TryParse(Color, out iColor);
                            ProtocolBytes m_protocol = new ProtocolBytes();
                            m_protocol.AddString("CSRoom_OutCard");
                            m_protocol.AddInt(data.MyUser.ID);
                            m_protocol.AddInt(1);
                            // Mode 2 separates this single-card reply from the mode 0 and mode 3
                            // replies, which use the same field layout.
                            m_protocol.AddInt(2);
                            m_protocol.AddInt(iName); //名
                            m_protocol.AddInt(iColor); //色
                            NetMgr.srvConn.Send(m_protocol);
                            break;
                        }
                    }
                    break;
                case 16:
                    // 惩戒，一个牌选中
                    foreach (Transform child in MySelfCard)
                    {

                        // This has the same first-raised-card behaviour as case 55, but sends mode
                        // 3 instead of 2.
                        if (child.transform.position.y > MoveHeigth)
                        {
                            string ss = child.name;
                            char[] cCardName = new char[1];
                            ss.CopyTo(5, cCardName, 0, 1);
                            string Name = new string(cCardName);
                            int iName;
                            int.TryParse(Name, out iName);
                            char[] cCardColor = new char[1];
                            ss.CopyTo(7, cCardColor, 0, 1);
                            string Color = new string(cCardColor);
                            int iColor;
                            int.TryParse(Color, out iColor);
                            ProtocolBytes m_protocol = new ProtocolBytes();
                            m_protocol.AddString("CSRoom_OutCard");
                            m_protocol.AddInt(data.MyUser.ID);
                            m_protocol.AddInt(1);
                            m_protocol.AddInt(3);
                            m_protocol.AddInt(iName); //名
                            m_protocol.AddInt(iColor); //色
                            NetMgr.srvConn.Send(m_protocol);
                            break;
                        }
                    }
                    break;
                case 63:
                    //拒绝循介管理
                    ProtocolBytes protoco_H63 = new ProtocolBytes();
                    protoco_H63.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H63.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H63);
                    XUNJIEGUANLAN(2);
                    break;
                case 65:
                    //拒绝毒心管理
                    ProtocolBytes protoco_H65 = new ProtocolBytes();
                    protoco_H65.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H65.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H65);
                    DUXINCARD(2);
                    break;
                case 30:
                    //拒绝布束
                    ProtocolBytes protoco_H30 = new ProtocolBytes();
                    protoco_H30.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H30.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H30);
                    BUSHU(2);
                    break;
                case 31:
                    //拒绝字符
                    ProtocolBytes protoco_H31 = new ProtocolBytes();
                    protoco_H31.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H31.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H31);
                    ZIFU(2);
                    break;
                case 32:
                    //拒绝字背
                    ProtocolBytes protoco_H32 = new ProtocolBytes();
                    protoco_H32.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H32.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H32);
                    ZIBEI(2);
                    break;
                case 33:
                    //拒绝公务
                    ProtocolBytes protoco_H33 = new ProtocolBytes();
                    protoco_H33.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H33.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H33);
                    GUWU(2);
                    break;
                case 35:
                    //拒绝天择
                    ProtocolBytes protoco_H35 = new ProtocolBytes();
                    protoco_H35.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H35.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H35);
                    TIANZE(2);
                    break;
                case 37:
                    //拒绝集齿
                    ProtocolBytes protoco_H37 = new ProtocolBytes();
                    protoco_H37.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H37.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H37);
                    JICHI(2);
                    break;
                case 62:
                    //拒绝集齿管理
                    ProtocolBytes protoco_H62 = new ProtocolBytes();
                    protoco_H62.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H62.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H62);
                    JICHIGUANLAN(2);
                    break;
                case 40:
                    //拒绝暴走
                    ProtocolBytes protoco_H40 = new ProtocolBytes();
                    protoco_H40.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H40.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H40);
                    BAOZOU(2);
                    break;
                case 41:
                    //拒绝击溃
                    ProtocolBytes protoco_H41 = new ProtocolBytes();
                    protoco_H41.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H41.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H41);
                    JINU(2);
                    break;
                case 42:
                    //拒绝惊醒
                    ProtocolBytes protoco_H42 = new ProtocolBytes();
                    protoco_H42.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H42.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H42);
                    JINGXIANG(2);
                    break;
                case 43:
                    //拒绝消耗
                    ProtocolBytes protoco_H43 = new ProtocolBytes();
                    protoco_H43.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H43.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H43);
                    XIAOHAO(2);
                    break;
                case 44:
                    //拒绝神速
                    ProtocolBytes protoco_H44 = new ProtocolBytes();
                    protoco_H44.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H44.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H44);
                    SHENSU(2);
                    break;
                case 45:
                    //拒绝直控
                    ProtocolBytes protoco_H45 = new ProtocolBytes();
                    protoco_H45.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H45.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H45);
                    ZHIKONG(2);
                    break;
                case 48:
                    //拒绝冲影
                    ProtocolBytes protoco_H48 = new ProtocolBytes();
                    protoco_H48.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H48.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H48);
                    CHONGYING(2);
                    break;
                case 49:
                    break;
                case 50:
                    //拒绝热血
                    ProtocolBytes protoco_H50 = new ProtocolBytes();
                    protoco_H50.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H50.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H50);
                    REXUE(2);
                    break;
                case 51:
                    //拒绝守护
                    ProtocolBytes protoco_H51 = new ProtocolBytes();
                    protoco_H51.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H51.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H51);
                    SHOUHU(2);
                    break;
                case 52:
                    //拒绝快手
                    ProtocolBytes protoco_H52 = new ProtocolBytes();
                    protoco_H52.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H52.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H52);
                    KUAISHOU(2);
                    break;
                case 53:
                    break;
                case 54:
                    //拒绝没货
                    ProtocolBytes protoco_H54 = new ProtocolBytes();
                    protoco_H54.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H54.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H54);
                    MEIHUO(2);
                    break;
                case 56:
                    //拒绝腾空
                    ProtocolBytes protoco_H56 = new ProtocolBytes();
                    protoco_H56.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H56.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H56);
                    TENGKONG(2);
                    break;
                case 64:
                    //拒绝腾空管理
                    ProtocolBytes protoco_H64 = new ProtocolBytes();
                    protoco_H64.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H64.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H64);
                    TENGKONGGUANLAN(2);
                    break;
                case 57:
                    //拒绝崩坏
                    ProtocolBytes protoco_H57 = new ProtocolBytes();
                    protoco_H57.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H57.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H57);
                    BENGHUAI(2);
                    break;
                case 58:
                    //拒绝领动
                    ProtocolBytes protoco_H58 = new ProtocolBytes();
                    protoco_H58.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H58.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H58);
                    LINGDONG(2);
                    break;
                case 59:
                    //拒绝支配
                    ProtocolBytes protoco_H59 = new ProtocolBytes();
                    protoco_H59.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H59.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H59);
                    ZHIPEI(2);
                    break;
                case 68:
                    //拒绝摘星
                    ProtocolBytes protoco_H68 = new ProtocolBytes();
                    protoco_H68.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H68.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H68);
                    ZHAIXING(2);
                    break;
                case 69:
                    //拒绝守卫
                    ProtocolBytes protoco_H69 = new ProtocolBytes();
                    protoco_H69.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H69.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H69);
                    SHOUWEI(2);
                    break;
                case 61:
                    break;
                case 8:
                    break;
                case 72:
                    //拒绝飞跃
                    ProtocolBytes protoco_H72 = new ProtocolBytes();
                    protoco_H72.AddString("CSRoom_QuitOtherPrompt");
                    protoco_H72.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protoco_H72);
                    // Code 72 calls FEIYUE with 1, while code 73 below calls the same handler with
                    // 2. The two codes differ only in this argument.
                    FEIYUE(1);
                    break;
                case 74:
                    // This is the same decline message as the other cases, followed by the
                    // FEIYUEGUANLAN handler with 2.
                    ProtocolBytes protocol_H74 = new ProtocolBytes();
                    protocol_H74.AddString("CSRoom_QuitOtherPrompt");
                    protocol_H74.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protocol_H74);
                    FEIYUEGUANLAN(2);
                    break;
                case 73:
                    ProtocolBytes PROTOCOL_H73 = new ProtocolBytes();
                    PROTOCOL_H73.AddString("CSRoom_QuitOtherPrompt");
                    PROTOCOL_H73.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(PROTOCOL_H73);
                    FEIYUE(2);
                    break;
                case 75:
                    ProtocolBytes protocol_H75 = new ProtocolBytes();
                    protocol_H75.AddString("CSRoom_QuitOtherPrompt");
                    protocol_H75.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(protocol_H75);
                    // This declines and then calls the KEWANG handler with 2. Code 76 uses
                    // KEWANGGUANLAN and code 77 uses ZHINIAN with the same pattern.
                    KEWANG(2);
                    break;
                case 76:
                    ProtocolBytes PROTOCOL_H76 = new ProtocolBytes();
                    PROTOCOL_H76.AddString("CSRoom_QuitOtherPrompt");
                    PROTOCOL_H76.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(PROTOCOL_H76);
                    KEWANGGUANLAN(2);
                    break;
                case 77:
                    ProtocolBytes PROTOCOL_H77 = new ProtocolBytes();
                    PROTOCOL_H77.AddString("CSRoom_QuitOtherPrompt");
                    PROTOCOL_H77.AddInt(data.MyUser.ID);
                    NetMgr.srvConn.Send(PROTOCOL_H77);
                    ZHINIAN(2);
                    break;
                default:
                    break;
            }
        }
        // The click sound plays only when an object named Root exists. Its Music component is used
        // without a null check, so Root has to carry that component.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    //拒绝，原封不动还回去
    public void No_Btn(int myID, int otherID, int Info)
    {
        // This resets the buttons the same way as Yes_Btn, but does it before hiding the prompt.
        // The order has no effect, because the prompt is deactivated in the same call.
        SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
        SystemHint.transform.Find("No").GetComponent<Button>().interactable = true;
        SystemHint.gameObject.SetActive(false);
        foreach (Transform child in MySelfCard)
        {

            // Each raised card is moved back down by 20 units scaled by Screen.width / 1334f. The
            // 1334f makes this a float division. For example, a 667-pixel-wide screen lowers the
            // card by 10 units.
            if (child.transform.position.y > MoveHeigth)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20f * (Screen.width / 1334f), child.transform.position.z);
            }
        }
        // Every card is rebound to CardOnClick and greyed, as in the Yes path. Clearing the
        // listeners first keeps one handler per card.
        foreach (Transform child in MySelfCard)
        {
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().interactable = true;
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                CardOnClick(child.gameObject);
            });
            child.GetComponent<Button>().interactable = true;
        }
        // CanelPrompt turns the prompt code into the value sent as the refusal reason. The server
        // receives this result, not the raw Info.
        int m_Info = CanelPrompt(Info);
        //技能按钮光晕消失
        SetSkillButtonClick(0);
        ProtocolBytes protocol_Hello = new ProtocolBytes();
        // The refusal message carries the user ID and then the mapped code from CanelPrompt.
        protocol_Hello.AddString("CSRoom_QuitOutCard");
        protocol_Hello.AddInt(data.MyUser.ID);
        protocol_Hello.AddInt(m_Info);//拒绝何种要求
        NetMgr.srvConn.Send(protocol_Hello);
        // This plays the same effect sound as Yes_Btn. It also needs a Music component on Root
        // whenever Root exists.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    #endregion
}
