/*
 * Prepares the player's hand for two skills and sends the chosen cards to the server. Each card's
 * code is read from the digit at index 5 of its GameObject name, and its colour from the digit at
 * index 7. A card counts as chosen when it sits above MoveHeigth, raised by 20 units scaled by
 * Screen.width/1334. JICHIGUANLAN and JICHI lower any raised cards, raise a default pick and show
 * SystemHint. They wire the Yes button to the matching OK method and the No button to
 * Skill_NO_Button. The OK methods then collect whatever is still raised and send it through
 * NetMgr.srvConn, so a setup method must run before its OK method.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Net.Sockets;
using UnityEngine;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Returns true only when the automatic pick finds the exact combination for the player's
    /// region. Region 3 needs four raised cards: one code 0, one code 5 and two others. Region 2
    /// needs three raised cards: one code 0, one code 5 and one other. Parameter only affects the
    /// No button.
    /// </summary>
    private bool JICHIGUANLAN(int Parameter)//疾驰灌篮发动技能
    {
        bool IS = false;
        // Counts every card raised by this method. It is compared against the required total of 4
        // or 3.
        int JiasuNumber = 0;//一张牌加速
        int TOUlanNumer = 0;
        int TIAOyueNumber = 0;
        int OTHERNumber = 0;
        int DingfangNumber = 0;

        // Scans only the first six entries of UserInfoList for the local user's ID. If the user is
        // not found, DingfangNumber stays 0, neither region branch runs and no card is raised.
        for (int i = 0; i < 6; i++)//找阵营
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                DingfangNumber = data.matcRoom.UserInfoList[i].Region;
                break;
            }
        }
        if (DingfangNumber == 3)//防
        {
            foreach (Transform child in MySelfCard)
            {
                // Lowers cards left raised by an earlier selection first, so the counts below
                // start from a clean hand. At a screen width of 2668 the offset is 20 × 2 = 40
                // units.
                if (child.transform.position.y > MoveHeigth)//上升的牌先下降
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                }
                string str = child.name;
                int CardName = -1;
                char[] numChar1 = new char[1];
                // String.CopyTo throws if the name is shorter than six characters, so every card
                // object's name must have a digit at index 5.
                str.CopyTo(5, numChar1, 0, 1);
                string strNum1 = new string(numChar1);
                int.TryParse(strNum1, out CardName);

                // Resets the tint, re-enables the card and clears old listeners before its role is
                // chosen, so handlers from earlier setups do not stack up.
                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);//全主动
                child.GetComponent<Button>().interactable = true;
                child.GetComponent<Button>().onClick.RemoveAllListeners();

                // Only the first code-0 card is raised and locked with interactable false, so the
                // player cannot lower it. The continue skips binding a click handler to it. Any
                // later code-0 card falls through and is treated as an "other" card.
                if (CardName == 0 && TOUlanNumer == 0)//投篮
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    child.GetComponent<Button>().interactable = false;
                    TOUlanNumer++;//投篮+1
                    JiasuNumber++;
                    continue;
                }
                if (CardName == 5 && TIAOyueNumber == 0)//跳跃
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    child.GetComponent<Button>().interactable = false;
                    TIAOyueNumber++;//跳跃+1
                    JiasuNumber++;
                    continue;
                }
                // OTHERNumber <= 1 lets two "other" cards be raised in region 3. For a hand of
                // codes 0,0,5,2,4, the first 0 is locked and the second 0 becomes other #1. The 5
                // is locked, the 2 becomes other #2 and the 4 stays down, so JiasuNumber ends at
                // 4.
                if (OTHERNumber <= 1)//其他牌
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    OTHERNumber++;
                    JiasuNumber++;
                }
                //绑定加速的事件
                child.GetComponent<Button>().onClick.AddListener(() =>
                {
                    // The foreach variable is fresh on each iteration, so each lambda captures its
                    // own card. The constant 4 passed here matches the region-3 total of raised
                    // cards.
                    LINGDONGGUANLAN_CardClick(child, 4);//加速数量要变
                });
                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);//全可主动点击
                child.GetComponent<Button>().interactable = true;//全可主动点击
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择“投篮”牌、“跳跃”牌和另外2张牌发动疾驰进行灌篮！";//选择技能后的按钮提示形式
            SystemHint.gameObject.SetActive(true);
            // When the check passes, the Yes listeners are rebound to the OK method. The
            // remove-then-add order keeps one click from sending the skill several times.
            if (JiasuNumber == 4 && TOUlanNumer == 1 && TIAOyueNumber == 1 && OTHERNumber == 2)//投篮一张、跳跃一张、另外两张
            {
                IS = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();//先移除事件再重新绑定
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    Skill_JICHIGUANLAN_OK_Button();
                });
            }
        }
        if (DingfangNumber == 2)//攻
        {
            foreach (Transform child in MySelfCard)
            {
                if (child.transform.position.y > MoveHeigth)//上升的牌先下降
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                }
                string str = child.name;
                int CardName = -1;
                char[] numChar1 = new char[1];
                str.CopyTo(5, numChar1, 0, 1);
                string strNum1 = new string(numChar1);
                int.TryParse(strNum1, out CardName);

                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);//全主动
                child.GetComponent<Button>().interactable = true;
                child.GetComponent<Button>().onClick.RemoveAllListeners();

                // Same locking rule as region 3: one code-0 card and one code-5 card are raised
                // and cannot be clicked.
                if (CardName == 0 && TOUlanNumer == 0)//投篮
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    child.GetComponent<Button>().interactable = false;
                    TOUlanNumer++;//投篮+1
                    JiasuNumber++;
                    continue;
                }
                if (CardName == 5 && TIAOyueNumber == 0)//跳跃
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    child.GetComponent<Button>().interactable = false;
                    TIAOyueNumber++;//跳跃+1
                    JiasuNumber++;
                    continue;
                }
                // OTHERNumber == 0 allows just one extra card here, which gives the region-2 total
                // of three.
                if (OTHERNumber == 0)//其他牌
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    OTHERNumber++;
                    JiasuNumber++;
                }
                //绑定加速的事件
                child.GetComponent<Button>().onClick.AddListener(() =>
                {
                    // Region 2 passes 3, the number of cards it needs raised.
                    LINGDONGGUANLAN_CardClick(child, 3);//加速数量要变
                });
                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);//全可主动点击
                child.GetComponent<Button>().interactable = true;//全可主动点击
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择“投篮”牌、“跳跃”牌和另外1张牌发动疾驰进行灌篮！";//选择技能后的按钮提示形式
            SystemHint.gameObject.SetActive(true);
            // Requires exactly one of each role. With no code-5 card in hand, for example,
            // TIAOyueNumber stays 0, IS stays false and Yes is not rebound.
            if (JiasuNumber == 3 && TOUlanNumer == 1 && TIAOyueNumber == 1 && OTHERNumber == 1)//投篮一张、跳跃一张、另外一张
            {
                IS = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();//先移除事件再重新绑定
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    Skill_JICHIGUANLAN_OK_Button();
                });
            }
        }
        //必须摆脱盯防
        for (int i = 1; i < 7; i++)
        {
            // Checks the six on-screen seats Player1 to Player6 and finds the local player by the
            // user name shown in the seat.
            string name = string.Format("Player{0}", i);
            if (Main.Find(name).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                // Whenever the seat's state text differs from the required state, Yes is disabled
                // whatever cards were picked. Every card is lowered and left clickable but with no
                // listeners.
                if (Main.Find(name).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动技能，点击取消继续出牌！";
                    foreach (Transform child in MySelfCard)//把已经点击或者没点击的牌放下来，并且可以点击
                    {
                        if (child.transform.position.y > MoveHeigth)
                        {
                            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                        }
                        //都恢复可点击
                        child.GetComponent<Button>().interactable = true;
                        child.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                }
                else if (DingfangNumber == 2)//进攻方数量不够不能发动技能
                {
                    // This branch is reached only when the state matches. Fewer than three raised
                    // cards in region 2 disables Yes and clears the hand the same way.
                    if (JiasuNumber < 3)
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                        SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
                        foreach (Transform child in MySelfCard)//把已经点击或者没点击的牌放下来，并且可以点击
                        {
                            if (child.transform.position.y > MoveHeigth)
                            {
                                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                            }
                            //都恢复可点击
                            child.GetComponent<Button>().interactable = true;
                            child.GetComponent<Button>().onClick.RemoveAllListeners();
                        }
                    }
                    else
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                    }
                }
                else if (DingfangNumber == 3)//防守方数量不够不能发动技能
                {
                    // Region 3 applies the same rule with a threshold of four cards.
                    if (JiasuNumber < 4)
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                        SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
                        foreach (Transform child in MySelfCard)//把已经点击或者没点击的牌放下来，并且可以点击
                        {
                            if (child.transform.position.y > MoveHeigth)
                            {
                                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                            }
                            //都恢复可点击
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
        // Both branches below set No to interactable, so cancelling is always possible. Cancel is
        // reported to Skill_NO_Button with code 61.
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)//主动点击
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else//强制发动
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        //重新绑定按钮的取消
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
        {
            Skill_NO_Button(61);
        });
        return IS;
    }
    /// <summary>
    /// Builds one message from all raised cards, in this order: tag, user ID, card count, then a
    /// code and colour pair for each card. With raised cards (0,1), (5,3) and (2,0), the ints sent
    /// are ID, 3, 0, 1, 5, 3, 2, 0.
    /// </summary>
    public void Skill_JICHIGUANLAN_OK_Button()//点击疾驰灌篮确定
    {
        List<CardClass> List = new List<CardClass>();

        foreach (Transform child in MySelfCard)
        {
            // The raised position set by JICHIGUANLAN and by later clicks is the only record of
            // the selection. Any card above MoveHeigth is sent.
            if (child.transform.position.y > MoveHeigth)//上升的才是需要的牌
            {
                string str = child.name;
                char[] numChar = new char[1];
                str.CopyTo(5, numChar, 0, 1);
                string strName = new string(numChar);
                int.TryParse(strName, out int CardName);

                char[] numCha = new char[1];
                // The colour digit comes from index 7 of the same name, so names must be at least
                // eight characters long.
                str.CopyTo(7, numCha, 0, 1);
                string strNum = new string(numCha);
                int.TryParse(strNum, out int CardColor);

                CardClass aa = new CardClass();
                aa.CardName = CardName;
                aa.CardColor = CardColor;
                List.Add(aa);
            }
        }
        //发送服务端，再发到客户端
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_JICHIGUANLANSkill");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(List.Count);
        foreach (CardClass aa in List)
        {
            protocol.AddInt(aa.CardName);
            protocol.AddInt(aa.CardColor);
        }
        // Hides the hint only after sending and puts the Yes and No labels back to their default
        // text.
        NetMgr.srvConn.Send(protocol);
        //关掉技能提示
        SystemHint.gameObject.SetActive(false);
        //把按钮重新转回来
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    /// <summary>
    /// Prepares the single-card skill. Cards whose code is not 3 become clickable through
    /// Skill_CardClick, and the first such card is raised automatically. Here JiasuNumber works as
    /// a flag: it stays 0 only when every card in hand has code 3.
    /// </summary>
    private void JICHI(int Parameter)//疾驰发动技能
    {
        int JiasuNumber = 0;//一张牌加速

        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)//上升的牌全部下降并且可以点击
            {
                child.transform.position = new Vector3(child.transform.position.x,
                    child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            //可以点击全部恢复
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            //找非加速牌
            string str = child.name;
            char[] numChar = new char[1];
            str.CopyTo(5, numChar, 0, 1);
            string strNum = new string(numChar);
            int.TryParse(strNum, out int CardName);
            //非加速牌可点击，默认上升一个
            if (CardName != 3)
            {
                child.GetComponent<Button>().onClick.AddListener(() =>
                {
                    Skill_CardClick(child);
                });
                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);//全可主动点击
                child.GetComponent<Button>().interactable = true;//全可主动点击
                if (JiasuNumber == 0)//只用非加速那就是第一个自动上升
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    JiasuNumber++;
                }
            }
            else//为加速牌不可点击
            {
                // A code-3 card is tinted grey and switched off, then rebound to the ordinary
                // CardOnClick handler. It ends up interactable again, so the grey tint is the only
                // visible difference.
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);//非主动点击
                child.GetComponent<Button>().interactable = false;//非主动点击
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() =>
                {
                    CardOnClick(child.gameObject);
                });
                child.GetComponent<Button>().interactable = true;
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "疾驰技能发动、任意一张非“加速”手牌，位移一次！";//选择技能后的按钮提示形式
        SystemHint.gameObject.SetActive(true);
        //移除先前的事件再重新绑定
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // Yes is rebound to the single-card OK method whether or not a card was raised. The checks
        // below decide whether it can be pressed.
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
        {
            Skill_JICHI_OK_Button();
        });
        for (int i = 1; i < 7; i++)
        {
            string name = string.Format("Player{0}", i);
            if (Main.Find(name).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                // The state check takes priority. A player who has not reached the required state
                // gets its message even when holding valid cards.
                if (Main.Find(name).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动技能，点击取消继续出牌！";
                }
                else if (JiasuNumber == 0)
                {
                    // Reached when the hand holds only code-3 cards, so there is nothing to raise.
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未有非加速卡牌不能发动技能，点击取消继续出牌！";
                }
                else
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                }
            }
        }
        //取消保留
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)//主动点击
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else//强制发动
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        // Cancel is reported with code 37 here, unlike the 61 used by JICHIGUANLAN.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
        {
            Skill_NO_Button(37);
        });
    }
    //点击疾驰技能发动的确定
    public void Skill_JICHI_OK_Button()
    {
        // Sends a separate message for each raised card (tag, user ID, code, colour) rather than
        // one batched list. If the player raises two cards, two messages go out.
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)//是上升的牌，就会服务器做检验（加速判断），发给客户端
            {
                string str = child.name;
                char[] numChar = new char[1];
                str.CopyTo(5, numChar, 0, 1);
                string strName = new string(numChar);
                int.TryParse(strName, out int CardName);

                char[] numCha = new char[1];
                str.CopyTo(7, numCha, 0, 1);
                string strNum = new string(numCha);
                int.TryParse(strNum, out int CardColor);
                //发送服务端，再发到客户端
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_JICHISkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(CardName);
                protocol.AddInt(CardColor);
                NetMgr.srvConn.Send(protocol);
            }
        }
        //关掉技能提示
        SystemHint.gameObject.SetActive(false);
        //把按钮重新转回来
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    private void JUJIAO()//聚焦发动技能
    {

    }
    private void XUNJIE()//迅捷发动技能
    {
    }
}
