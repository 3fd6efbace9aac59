/*
 * Drives the hand and the shared SystemHint dialog for two basketball skills, 迅捷灌篮 and 灵动, and for
 * cancelling them. A card counts as selected when its y position is above MoveHeigth: the setup
 * methods raise cards by a screen-scaled offset, and the OK handlers send the server exactly the
 * raised cards. Each card's type and colour are single digits read from fixed positions in its
 * GameObject name. Setup binds the dialog's Yes and No buttons. Yes sends a skill message, and No
 * goes through Skill_NO_Button, which restores the hand and sends CSRoom_QuitOutCard.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    #region 灌篮技能
    /// <summary>
    /// 迅捷灌篮技能
    /// </summary>
    bool XUNJIEGUANLAN(int Parameter)
    {
        bool IsSK = false;
        // Counts of auto-raised 投篮 (ID 0), 跳跃 (ID 5) and 加速 (ID 3) cards. The branch conditions
        // keep each at 0 or 1, and ConutCanOut is their sum.
        int TouLan = 0;
        int TiaoYue = 0;
        int JiaSu = 0;
        int ConutCanOut = 0;
        int Region = 0;
        // Reads the first six room entries, so UserInfoList must hold at least six. If the local
        // user is not found, Region stays 0 and the three-card rule below applies.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                Region = data.matcRoom.UserInfoList[i].Region;
                break;
            }
        }
        foreach (Transform card in MySelfCard)
        {
            // Lowers any card left raised by an earlier selection, so that the raises below start
            // from a clean hand.
            if (card.transform.position.y > MoveHeigth)
            {
                // The offset scales with screen width: 20 px at width 1334, and 40 px at width
                // 2668. Every raise and lower in this file uses the same amount, so a card returns
                // exactly to its base height.
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
            }
            string name = card.name;
            int cardID = -1;
            char[] temp = new char[1];
            // The card ID is the single character at index 5 of the name. CopyTo throws if the
            // name is shorter than six characters. If that character is not a digit, TryParse sets
            // cardID to 0, and the card is then handled as a 投篮 card.
            name.CopyTo(5, temp, 0, 1);
            string myname1 = new string(temp);
            int.TryParse(myname1, out cardID);
            #region 调整ui
            card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
            card.GetComponent<Button>().interactable = true;
            card.GetComponent<Button>().onClick.RemoveAllListeners();
            // In region 1, only one 投篮 and one 跳跃 card are needed. In any other region a 加速 card
            // is also needed.
            if (Region == 1)
            {
                // The first matching card in hand order is raised and made non-interactable, so
                // the required set is preselected without player input.
                if (cardID == 0 && TouLan == 0)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    card.GetComponent<Button>().interactable = false;
                    TouLan++;
                    ConutCanOut++;
                }
                else if (cardID == 5 && TiaoYue == 0)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    card.GetComponent<Button>().interactable = false;
                    TiaoYue++;
                    ConutCanOut++;
                }
                else if (cardID == 0 && TouLan == 1)
                {
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        LINGDONGGUANLAN_CardClick(card, 2);
                    });
                    card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                    card.GetComponent<Button>().interactable = true;
                }
                else if (cardID == 5 && TiaoYue == 1)
                {
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        LINGDONGGUANLAN_CardClick(card, 2);
                    });
                    card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                    card.GetComponent<Button>().interactable = true;
                }
                else
                {
                    card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    card.GetComponent<Button>().onClick.RemoveAllListeners();
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        CardOnClick(card.gameObject);
                    });
                    card.GetComponent<Button>().interactable = true;
                }
            }
            else
            {
                if (cardID == 0 && TouLan == 0)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    card.GetComponent<Button>().interactable = false;
                    TouLan++;
                    ConutCanOut++;
                }
                else if (cardID == 5 && TiaoYue == 0)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    card.GetComponent<Button>().interactable = false;
                    TiaoYue++;
                    ConutCanOut++;
                }
                else if (cardID == 3 && JiaSu == 0)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    card.GetComponent<Button>().interactable = false;
                    JiaSu++;
                    ConutCanOut++;
                }
                else if (cardID == 0 && TouLan == 1)
                {
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        LINGDONGGUANLAN_CardClick(card, 3);
                    });
                    card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                    card.GetComponent<Button>().interactable = true;
                }
                else if (cardID == 5 && TiaoYue == 1)
                {
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        LINGDONGGUANLAN_CardClick(card, 3);
                    });
                    card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                    card.GetComponent<Button>().interactable = true;
                }
                else if (cardID == 3 && JiaSu == 1)
                {
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        LINGDONGGUANLAN_CardClick(card, 3);
                    });
                    card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                    card.GetComponent<Button>().interactable = true;
                }
                else
                {
                    card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    card.GetComponent<Button>().onClick.RemoveAllListeners();
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        CardOnClick(card.gameObject);
                    });
                    card.GetComponent<Button>().interactable = true;
                }
            }
            #endregion
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "选择“投篮”牌、“跳跃”牌和“加速”牌发动迅捷进行灌篮！";
        SystemHint.gameObject.SetActive(true);

        #region 调整按钮是否可以发动技能
        // Yes is bound only when the full set was preselected. Region 1 confirms through
        // GuanlanOK, and other regions through Skill_XUNJIEGUANLAN_OK_Button. IsSK records that
        // the set was found.
        if (ConutCanOut == 3 && TouLan == 1 && TiaoYue == 1 && JiaSu == 1 && Region != 1)
        {
            IsSK = true;
            SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
            {
                Skill_XUNJIEGUANLAN_OK_Button();
            });
        }
        else if (ConutCanOut == 2 && TouLan == 1 && TiaoYue == 1 && Region == 1)
        {
            IsSK = true;
            SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
            {
                GuanlanOK();
            });
        }
        // Finds the local player's panel by matching the displayed user name. If no panel matches,
        // Yes keeps the state set above.
        for (int i = 1; i < 7; i++)
        {
            string name = string.Format("Player{0}", i);
            if (Main.Find(name).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                // The 摆脱盯防 state is checked first and overrides a complete card set: Yes is
                // disabled, and the hand is lowered and left with no click handlers.
                if (Main.Find(name).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")//摆脱盯防后可以使用
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动技能，点击取消继续出牌！";
                    foreach (Transform card in MySelfCard)
                    {
                        if(card.transform.position.y > MoveHeigth)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
                        }
                        card.GetComponent<Button>().interactable = true;
                        card.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                }
                else if (!IsSK)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
                    foreach (Transform card in MySelfCard)
                    {
                        if (card.transform.position.y > MoveHeigth)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
                        }
                        card.GetComponent<Button>().interactable = true;
                        card.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                }
                else
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                }
            }
        }
        #endregion

        #region 主动技和被动技判断
        // Both values of Parameter leave No enabled. No always cancels with code 62.
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        #endregion

        #region 按钮绑定
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
        {
            Skill_NO_Button(62);
        });
        #endregion
        // Tells the caller whether the required card set was found, whatever the player state
        // check decided.
        return IsSK;
    }
    /// <summary>
    /// 只是点击了YES，具体发不发动技能还看协议返回操作
    /// </summary>
    public void Skill_XUNJIEGUANLAN_OK_Button()
    {
        List<CardClass> cc = new List<CardClass>();
        foreach (Transform card in MySelfCard)
        {
            // Only raised cards are sent. These are the preselected set plus any the player raised
            // through the card click handlers.
            if (card.transform.position.y > MoveHeigth)
            {
                CardClass OUTcards = new CardClass();
                string name = card.name;
                int CardName = 0;
                char[] temp = new char[1];
                name.CopyTo(5, temp, 0, 1);
                string myname = new string(temp);
                int.TryParse(myname, out CardName);

                int CardColor = 0;
                char[] temp1 = new char[1];
                // The colour is the digit at index 7 of the name. Parsing follows the same rules
                // as the ID at index 5, so a non-digit yields 0.
                name.CopyTo(7, temp1, 0, 1);
                string myname1 = new string(temp1);
                int.TryParse(myname1, out CardColor);

                OUTcards.CardName = CardName;
                OUTcards.CardColor = CardColor;
                cc.Add(OUTcards);
            }
        }

        ProtocolBytes protocol = new ProtocolBytes();
        // The payload is: message name, user ID, card count, then one (name, colour) int pair per
        // card. For example, two cards give ID, 2, n1, c1, n2, c2.
        protocol.AddString("CSRoom_XUNJIEGUANLANSkill");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(cc.Count);
        foreach (var VARIABLE in cc)
        {
            protocol.AddInt(VARIABLE.CardName);
            protocol.AddInt(VARIABLE.CardColor);
        }
        NetMgr.srvConn.Send(protocol);
        // The dialog is hidden and its button labels are reset, because other flows may have
        // changed them. Whether the skill takes effect depends on the server's reply.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion

    #region 发动技能点击时协议返回
    /// <summary>
    /// 发动技能点击取消时协议返回
    /// </summary>
    public void Skill_NO_Button(int Parameter)
    {
        // Removes the selection marker from every player's avatar. DestroyImmediate removes it at
        // once, so a later Find in the same frame no longer sees it.
        for (int i = 1; i < 7; i++)
        {
            string name = string.Format("Player{0}", i);
            Transform chufa = Main.Find(name + "/userImg").Find("mySelect(Clone)");
            if (chufa != null)
            {
                GameObject.DestroyImmediate(chufa.gameObject);
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                // The hand is restored differently depending on HoldBallStart. With 0, the
                // handlers are cleared and QuitSKillUserCardCanOut(1) rebuilds which cards can be
                // played.
                if (data.matcRoom.UserInfoList[i].HoldBallStart == 0)
                {
                    #region 调整手牌
                    foreach (Transform VARIABLE in MySelfCard)
                    {
                        if (VARIABLE.position.y > MoveHeigth)
                        {
                            VARIABLE.transform.position = new Vector3(VARIABLE.transform.position.x, VARIABLE.transform.position.y - 20 * (Screen.width / 1334f), VARIABLE.transform.position.z);
                        }
                        VARIABLE.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                    #endregion

                    QuitSKillUserCardCanOut(1);//取消之后重新设置cancanOut
                }
                else
                {
                    #region 调整手牌
                    // Otherwise every card is lowered, greyed, rebound to the normal play handler
                    // and made clickable.
                    foreach (Transform child in MySelfCard)
                    {
                        if (child.position.y > MoveHeigth)
                        {
                            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                        }
                        child.GetComponent<Button>().onClick.RemoveAllListeners();
                        child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);//将所有点击过的牌都变为原来的颜色
                        child.GetComponent<Button>().onClick.AddListener(() =>//绑上出牌事件
                        {
                            CardOnClick(child.gameObject);
                        });
                        child.GetComponent<Button>().interactable = true;
                        
                    }
                    #endregion
                }
            }
        }
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_QuitOutCard");
        protocol.AddInt(data.MyUser.ID);
        // A Parameter of 0 is sent as -1, meaning the skill was cancelled without using cards.
        // Other values, such as the 62 and 58 the skill dialogs pass, are sent unchanged.
        if (Parameter == 0)
        {
            protocol.AddInt(-1);//表示没有使用类似灌篮技能没有用牌而取消-1，
        }
        else
        {
            protocol.AddInt(Parameter);
        }
        NetMgr.srvConn.Send(protocol);
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
        // Cancelling re-enables the Guanlan button.
        Guanlan.interactable = true;
    }
    #endregion

    #region 灵动灌篮
    /// <summary>
    /// 灵动技能使用
    /// </summary>
    void LINGDONG(int Parameter)
    {
        // Counts the cards auto-raised for 灵动. The check below keeps it at 0 or 1, so at most one
        // card is preselected.
        int CanOutCard = 0;
        foreach (Transform card in MySelfCard)
        {
            #region 调整ui
            if (card.position.y > MoveHeigth)
            {
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
            }
            card.GetComponent<Button>().onClick.RemoveAllListeners();
            string name = card.name;
            int CardName = 0;
            char[] temp = new char[1];
            name.CopyTo(5, temp, 0, 1);
            string myname = new string(temp);
            int.TryParse(myname, out CardName);
            //对手牌的，非加速牌的状态影响
            if (CardName != 3)
            {
                card.GetComponent<Button>().onClick.AddListener(() =>//绑上出牌事件
                {
                    Skill_CardClick(card);
                });
                card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                card.GetComponent<Button>().interactable = true;
                // Only the first eligible card in hand order is raised. With no eligible card,
                // CanOutCard stays 0 and Yes is disabled below.
                if (CanOutCard == 0)//只允许出一张牌
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    CanOutCard++;
                }
            }
            else
            {
                // 加速 cards are greyed out, but they end up interactable with the normal play
                // handler, because the last line sets interactable back to true.
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                card.GetComponent<Button>().interactable = false;
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                card.GetComponent<Button>().onClick.AddListener(() =>
                {
                    CardOnClick(card.gameObject);
                });
                card.GetComponent<Button>().interactable = true;
            }
            #endregion
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "灵动技能发动、使用非“加速”牌作为“加速”牌使用！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
        {
            Skill_LINGDONG_OK_Button();
        });
        for (int i = 1; i < 7; i++)
        {
            string name = string.Format("Player{0}", i);
            if (Main.Find(name).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                #region 调整按钮是否可以发动技能
                // The Yes state is set only when the local player's panel is found by user name.
                if (CanOutCard == 0)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "没有非“加速”卡牌不能发动技能，点击取消继续出牌！";
                }
                else
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                }
                #endregion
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

        // Cancelling 灵动 sends code 58 through Skill_NO_Button.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
        {
            Skill_NO_Button(58);
        });
    }
    public void Skill_LINGDONG_OK_Button()
    {
        // Sends a separate CSRoom_LINGDONGSkill message for each raised card, each holding the
        // user ID and that card's ID and colour. Two raised cards would produce two messages.
        foreach (Transform cards in MySelfCard)
        {
            if (cards.position.y > MoveHeigth)
            {
                string name = cards.name;
                int CardName = 0;
                char[] temp = new char[1];
                name.CopyTo(5, temp, 0, 1);
                string myname = new string(temp);
                int.TryParse(myname, out CardName);

                int CardColor = 0;
                char[] temp1 = new char[1];
                name.CopyTo(7, temp1, 0, 1);
                string myname1 = new string(temp1);
                int.TryParse(myname1, out CardColor);

                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_LINGDONGSkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(CardName);
                protocol.AddInt(CardColor);
                NetMgr.srvConn.Send(protocol);
            }
        }
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion
}
