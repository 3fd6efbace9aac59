/*
 * Lets the local player pick cards for the 渴望灌篮 skill and send that choice to the server.
 * KEWANGGUANLAN reads the player's Region (1 to 3) and scans MySelfCard. It raises one number-5
 * card, zero to two number-3 cards and one card of color 1 or 3, fills and shows the SystemHint
 * dialog, and binds its Yes button to Skill_KEWANGGUANLAN_OK_Button with the card count that
 * Region needs. Being raised above MoveHeigth is the only selection state the two methods share.
 * Skill_KEWANGGUANLAN_OK_Button counts the raised cards when Yes is pressed, then either sends
 * them in a CSRoom_KEWANGGUANLANSkill message or lowers them and blocks Yes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;
/// <summary>
/// 渴望灌篮技能
/// </summary>

public partial class GameLayout
{
    /// <summary>
    /// 渴望灌篮技能
    /// </summary>
    /// <param name="Parameter"></param>
    /// <returns></returns>
    bool KEWANGGUANLAN(int Parameter)
    {
        // Returns true only when the scan for the player's Region found the full card set. The
        // later marking check can disable Yes without changing this value.
        bool result = false;//返回值
        // Counts raised number-5 cards; the checks below cap it at one.
        int number_JUMP = 0;//统计蹦符合要求的牌
        // Counts raised number-3 cards: capped at two in Region 3 and one in Region 2, and never
        // raised in Region 1.
        int number_JIASU = 0;//统计加速符合要求的牌
        // Counts raised color-1 or color-3 cards; only the first such card is raised, so this
        // never exceeds one.
        int number_HONGSE = 0;//统计红色牌的数量
        // Always the sum of the three counters above, i.e. how many cards the scan raised.
        int number_UP = 0;//统计此玩家需要上升多少个位置


        // Stays 0 if the local user is not found in the first six entries; then no region block
        // runs, no card is raised and the method returns false.
        int regin = 0;
        // Checks exactly six seats, so UserInfoList must hold at least six entries.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                regin = data.matcRoom.UserInfoList[i].Region;
                break;
            }
        }
        //计算需要上升的距离
        int upNumber = 0;
        // Required card count per Region: 3 → 4 (one number-5, two number-3, one color-1/3), 2 →
        // 3, 1 → 2. Any other Region leaves 0.
        if(regin==3)
        {
            upNumber = 4;
        }
        if (regin == 2)
        {
            upNumber = 3;
        }
        if (regin == 1)
        {
            upNumber = 2;
        }

        // Resets the whole hand first. Cards raised by an earlier run are lowered so the raises
        // below don't stack, every name image is dimmed, and every card gets the "doesn't fit"
        // prompt. In Regions 1–3 the scans clear that prompt again, so it only survives when
        // Region is outside 1–3.
        foreach (Transform card in MySelfCard)
        {
            if (card.transform.position.y > MoveHeigth)
            {
                // The offset scales with screen width against a 1334 reference: 20 units at width
                // 1334, 40 at 2668. Only cards above MoveHeigth move, so a card at rest is never
                // pushed lower.
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
            }
            //所有牌重置亮度
            card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            card.GetComponent<Button>().interactable = true;
            card.GetComponent<Button>().onClick.RemoveAllListeners();
            //不符合要求的牌点击提示
            card.GetComponent<Button>().onClick.AddListener(() => { UnavailableCardOnClick(card.gameObject, "此牌不符合“渴望灌篮”卡牌组合！点击取消继续出牌。"); });
        }
 
        // Region 3 scan. Cards are checked in MySelfCard order and the first match wins. For
        // example, with two number-5 cards the first is raised and the second goes on to the color
        // check.
        if(regin==3)
        {
            foreach (Transform card in MySelfCard)
            {
                //获取卡牌名称
                string cardname = card.name;
                // Card names must be at least 8 characters long. The character at index 5 is the
                // card number and the one at index 7 the color; a shorter name throws.
                int cardN = -1;
                cardname.CopyTo(5, new char[1], 0, 1);
                char c1 = cardname[5];
                string cardNumber1 = c1 + "";
                // On a non-digit, TryParse sets cardN to 0, not -1, so the card matches neither 5
                // nor 3.
                int.TryParse(cardNumber1, out cardN);
                //获取卡牌花色
                cardname.CopyTo(7, new char[1], 0, 1);
                char c2 = cardname[7];
                string cardNumber2 = c2 + "";
                int cardC = -1;
                // A non-digit color also parses to 0, which is neither 1 nor 3, so that card ends
                // up dimmed.
                int.TryParse(cardNumber2, out cardC);
                //所有牌重置亮度
                card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                card.GetComponent<Button>().interactable = true;
                // Also removes the prompt added in the reset loop. Only the color-1/3 branches add
                // a listener back.
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                //打印卡牌颜色
                Debug.LogError("卡牌名称：="+ cardN+" 卡牌颜色= "+ cardC);
                //判断第一张牌
                if (cardN == 5&& number_JUMP == 0)
                {
                    // The first number-5 card is raised and its button disabled, so a click can't
                    // pull it out of the selection.
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    number_JUMP++;
                    number_UP++;
                    card.GetComponent<Button>().interactable = false;
                }
                //判断第二张牌
                else if (cardN == 3 && number_JIASU <= 1)
                {
                    // Accepted while the count is 0 or 1, so up to two number-3 cards are raised.
                    // A third one falls through to the color check.
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    number_JIASU++;
                    number_UP++;
                    card.GetComponent<Button>().interactable = false;
                }
                // 后两张符合要求的牌
                else
                {
                    //第三张符合要求的牌
                    if ((cardC == 1 || cardC == 3))
                    {
                        // Only the first color-1/3 card is raised automatically. It stays bright
                        // and clickable, calling LINGDONGGUANLAN_CardClick with 4.
                        if (number_HONGSE == 0)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                          
                            number_HONGSE++;
                            number_UP++;
                            card.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                LINGDONGGUANLAN_CardClick(card, 4);
                            });
                            //可使用卡牌亮度调亮
                            card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                            card.GetComponent<Button>().interactable = true;
                        }
                        else if (number_HONGSE > 0)
                        {
                            //第四张符合要求的牌
                            card.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                // Later color-1/3 cards stay lowered but get the same bright look
                                // and click handler. This includes extra number-5 or number-3
                                // cards that fell through.
                                LINGDONGGUANLAN_CardClick(card, 4);
                            });
                            //可使用卡牌亮度调亮
                            card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                            card.GetComponent<Button>().interactable = true;
                        }
                    }
                    else//不符合要求的牌
                    {//可使用卡牌亮度调暗
                        // Cards that match nothing are dimmed but stay interactable, with no
                        // listener left on them.
                        card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                        card.GetComponent<Button>().interactable = true;
                    }
                }


            }
            Debug.LogError(regin + " 渴望灌篮：有加速=" + number_JIASU + " 跳跃牌=" + number_JUMP + " 红色卡牌=" + number_HONGSE);
    
            //提示信息
            SystemHint.Find("Message").GetComponent<Text>().text = "选择“跳跃”牌、“加速”牌、“加速”牌和另外1张红色手牌发动“渴望”进行灌篮！";
            // The dialog is shown before the full-set check, so the instruction appears even when
            // the hand lacks the cards.
            SystemHint.gameObject.SetActive(true);
            //如果选中的牌符合发动技能的要求，执行以下代码
            if (number_UP==4 && number_JUMP == 1 && number_JIASU == 2 && number_HONGSE == 1)
            {
                // The counters are capped at 1 + 2 + 1, so number_UP == 4 already implies the
                // other three checks (1 + 2 + 1 = 4).
                result = true;
                // Removing before adding keeps repeated runs from stacking Yes handlers that would
                // each send the skill.
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();//解除确定按钮绑定监听
                //绑定确定按钮点击事件
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_KEWANGGUANLAN_OK_Button(upNumber); });

            }

        }//3
        // Region 2 scan. It follows the Region 3 rules except that only one number-3 card is
        // accepted; a second one goes to the color check. A full set is 1 + 1 + 1 = 3.
        if (regin == 2)
        {
            foreach (Transform card in MySelfCard)
            {
                //获取卡牌名称
                string cardname = card.name;
                int cardN = -1;
                cardname.CopyTo(5, new char[1], 0, 1);
                char c1 = cardname[5];
                string cardNumber1 = c1 + "";
                int.TryParse(cardNumber1, out cardN);
                //获取卡牌花色
                cardname.CopyTo(7, new char[1], 0, 1);
                char c2 = cardname[7];
                string cardNumber2 = c2 + "";
                int cardC = 0;
                int.TryParse(cardNumber2, out cardC);
                //所有牌重置亮度
                card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                card.GetComponent<Button>().interactable = true;
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                //判断第一张牌
                if (cardN == 5 && number_JUMP == 0)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    number_JUMP++;
                    number_UP++;
                    card.GetComponent<Button>().interactable = false;
                }
                //判断第二张牌
                else if (cardN == 3 && number_JIASU == 0)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    number_JIASU++;
                    number_UP++;
                    card.GetComponent<Button>().interactable = false;
                }
                // 后两张符合要求的牌
                else
                {
                    //第三张符合要求的牌
                    if ((cardC == 1 || cardC == 3))
                    {
                        if (number_HONGSE == 0)
                        {
                          
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            number_HONGSE++;
                            number_UP++;
                            card.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                LINGDONGGUANLAN_CardClick(card, 4);
                            });
                            //可使用卡牌亮度调亮
                            card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                            card.GetComponent<Button>().interactable = true;
                        }
                        else if (number_HONGSE > 0)
                        {
                            //第四张符合要求的牌
                            card.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                LINGDONGGUANLAN_CardClick(card, 4);
                            });
                            //可使用卡牌亮度调亮
                            card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                            card.GetComponent<Button>().interactable = true;
                        }
                    }
                    else//不符合要求的牌
                    {//可使用卡牌亮度调暗
                        card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                        card.GetComponent<Button>().interactable = true;
                    }
                }


            }
            //提示信息
            SystemHint.Find("Message").GetComponent<Text>().text = "选择“跳跃”牌、“加速”牌和另外1张红色色手牌发动“渴望”进行灌篮！";
            SystemHint.gameObject.SetActive(true);
            //如果选中的牌符合发动技能的要求，执行以下代码
            if (number_UP == 3 && number_JUMP == 1 && number_JIASU == 1 && number_HONGSE == 1)
            {
                // The 3 bound here equals upNumber for Region 2.
                result = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();//解除确定按钮绑定监听
                //绑定确定按钮点击事件
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_KEWANGGUANLAN_OK_Button(3); });

            }

        }//2
        // Region 1 scan has no number-3 branch, so a number-3 card is judged only by its color. A
        // full set is one number-5 card plus one color-1/3 card.
        if (regin == 1)
        {
            foreach (Transform card in MySelfCard)
            {
                //获取卡牌名称
                string cardname = card.name;
                int cardN = -1;
                cardname.CopyTo(5, new char[1], 0, 1);
                char c1 = cardname[5];
                string cardNumber1 = c1 + "";
                int.TryParse(cardNumber1, out cardN);
                //获取卡牌花色
                cardname.CopyTo(7, new char[1], 0, 1);
                char c2 = cardname[7];
                string cardNumber2 = c2 + "";
                int cardC = 0;
                int.TryParse(cardNumber2, out cardC);
                //所有牌重置亮度
                card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                card.GetComponent<Button>().interactable = true;
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                //判断第一张牌
                if (cardN == 5 && number_JUMP == 0)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    number_JUMP++;
                    number_UP++;
                    card.GetComponent<Button>().interactable = false;

                }
                // 后两张符合要求的牌
                else
                {
                    //第三张符合要求的牌
                    if ((cardC == 1 || cardC == 3))
                    {
                        if (number_HONGSE == 0)
                        {

                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                            number_HONGSE++;
                            number_UP++;
                            card.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                LINGDONGGUANLAN_CardClick(card, 4);
                            });
                            //可使用卡牌亮度调亮
                            card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                            card.GetComponent<Button>().interactable = true;
                        }
                        else if (number_HONGSE > 0)
                        {
                            //第四张符合要求的牌
                            card.GetComponent<Button>().onClick.AddListener(() =>
                            {
                                LINGDONGGUANLAN_CardClick(card, 4);
                            });
                            //可使用卡牌亮度调亮
                            card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                            card.GetComponent<Button>().interactable = true;
                        }
                    }
                    else//不符合要求的牌
                    {//可使用卡牌亮度调暗
                        card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                        card.GetComponent<Button>().interactable = true;
                    }
                }

            }
            //提示信息
            SystemHint.Find("Message").GetComponent<Text>().text = "选择“跳跃”牌另外1张红色手牌发动“渴望”进行灌篮！";
            SystemHint.gameObject.SetActive(true);
            //如果选中的牌符合发动技能的要求，执行以下代码
            if (number_UP == 2 && number_JUMP == 1 && number_HONGSE == 1)
            {
                // The 2 bound here equals upNumber for Region 1.
                result = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();//解除确定按钮绑定监听
                //绑定确定按钮点击事件
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_KEWANGGUANLAN_OK_Button(2); });

            }

        }
        #region 判断盯防和牌数选中的可使用判断处理
        // Finds the local player's panel among Player1..Player6 by matching the displayed user
        // name. If no panel matches, neither branch runs and Yes keeps the state the region block
        // left.
        for (int i = 1; i < 7; i++)
        {
            // Each panel needs name/UserName and zhuangtai/State children; if Find returns null,
            // the GetComponent call throws.
            string name = string.Format("Player{0}", i);
            //获取用户名
            string username = Main.Find(name).Find("name/UserName").GetComponent<Text>().text;
            //通过用户名判断出用户
            if (username == data.MyUser.userName)
            {
                //获取玩家状态
                string state = Main.Find(name).Find("zhuangtai/State").GetComponent<Text>().text;
                //是否处于盯防状态
                if (state != "摆脱盯防")
                {
                    // Any state text other than exactly "摆脱盯防" blocks the skill: Yes is disabled,
                    // raised cards are lowered and all card listeners are cleared. The Yes
                    // listener bound earlier stays attached, and the return value is not reset.
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动技能，点击取消继续出牌！";
                    //所有牌重置亮度
                    foreach (Transform card in MySelfCard)
                    {
                        if (card.transform.position.y > MoveHeigth)
                        {
                            // Uses the same width-scaled offset, so each raised card goes back to
                            // its rest height.
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
                        }
                        card.GetComponent<Button>().interactable = true;
                        // Clears the color-1/3 click handlers so no card stays selectable for the
                        // skill.
                        card.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                }
                else
                {
                    // Not blocked by marking. Re-checks the scan's count and either disables Yes
                    // or rebinds and re-enables it, since a blocked earlier run may have left Yes
                    // disabled.
                    if (regin== 3)
                    {
                        // Example: a Region 3 hand with one number-5, one number-3 and one
                        // color-1/3 card gives number_UP 3, so Yes is disabled.
                        if (number_UP != 4)
                        {
                            //取消继续出牌
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;//设置“确定”按钮不可使用
                            SystemHint.gameObject.SetActive(true);
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";

                        }
                        else
                        {
                            //提示信息
                            SystemHint.Find("Message").GetComponent<Text>().text = "选择“跳跃”牌、“加速”牌、“加速”牌和另外1张红色手牌发动“渴望”进行灌篮！";
                            SystemHint.gameObject.SetActive(true);
                            SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();//解除确定按钮绑定监听
                            //绑定确定按钮点击事件
                            SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_KEWANGGUANLAN_OK_Button(upNumber); });
                            //让按钮可使用
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;

                        }
                    }
                    else if (regin == 2)
                    {
                        // This branch does not call SetActive; the dialog was already shown at the
                        // end of the Region 2 scan.
                        if (number_UP != 3)
                        {
                            //取消继续出牌
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;//设置“确定”按钮不可使用
                            SystemHint.gameObject.SetActive(true);
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";

                        }
                        else
                        {
                            //提示信息
                            SystemHint.Find("Message").GetComponent<Text>().text = "选择“跳跃”牌、“加速”牌和另外1张红色色手牌发动“渴望”进行灌篮！";
                            // Rebinding with upNumber (3 here) replaces the handler bound during
                            // the scan.
                            SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();//解除确定按钮绑定监听
                            //绑定确定按钮点击事件
                            SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_KEWANGGUANLAN_OK_Button(upNumber); });
                            //让按钮可使用
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;

                        }

                    }
                    else if (regin == 1)
                    {
                        // Region 1 needs exactly 2 raised cards; any other count disables Yes.
                        if (number_UP != 2)
                        {
                            //取消继续出牌
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;//设置“确定”按钮不可使用
                            SystemHint.gameObject.SetActive(true);
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";

                        }
                        else
                        {
                            //提示信息
                            SystemHint.Find("Message").GetComponent<Text>().text = "选择“跳跃”牌另外1张红色手牌发动“渴望”进行灌篮！";
                            SystemHint.gameObject.SetActive(true);
                            SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();//解除确定按钮绑定监听
                            //绑定确定按钮点击事件
                            SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_KEWANGGUANLAN_OK_Button(upNumber); });
                            //让按钮可使用
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;

                        }
                    }
                }
            }
        }
        #endregion

        #region 界面取消继续
        // Clearing first leaves a single Skill_NO_Button handler after each run.
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();//解除取消按钮绑定监听
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;//取消按钮
        }
        // Cancel is bound in every case, including when the skill is blocked, and passes 74.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => { Skill_NO_Button(74); });
        #endregion



        // Reflects only the card scan; whether Yes was disabled by marking does not change it.
        return result;
    }
    /// <summary>
    /// (渴望灌篮技能)确定按扭
    /// </summary>
    /// <param name="cardNumber"></param>
    public void Skill_KEWANGGUANLAN_OK_Button(int cardNumber)
    {

        //存储上升的卡牌
        List<CardClass> card_dan_List = new List<CardClass>();

        // Rebuilds the selection from whichever cards are raised when Yes is pressed, not from
        // KEWANGGUANLAN's counters. Cards raised or lowered after the scan change what is sent.
        foreach (Transform card in MySelfCard)
        {
            // Raised means above MoveHeigth, the same test the reset loops use.
            if (card.transform.position.y > MoveHeigth)
            {
                //获取卡牌名称
                string cardname = card.name;
                int cardN = -1;
                cardname.CopyTo(5, new char[1], 0, 1);
                char c1 = cardname[5];
                string cardNumber1 = c1 + "";
                // A non-digit character parses to 0 and is sent as card number 0.
                int.TryParse(cardNumber1, out cardN);
                //获取卡牌花色
                cardname.CopyTo(7, new char[1], 0, 1);
                char c2 = cardname[7];
                string cardNumber2 = c2 + "";
                int cardC = 0;
                int.TryParse(cardNumber2, out cardC);
               
                // Holds the parsed number and color for one raised card.
                CardClass cc = new CardClass();
                cc.CardName = cardN;
                cc.CardColor = cardC;
                card_dan_List.Add(cc);

            }
        }
        // cardNumber is the Region's required count (2, 3 or 4), and only an exact match sends. In
        // Region 3, four raised cards send; five block.
        if (cardNumber == card_dan_List.Count)
        {
            //代表发送
            ProtocolBytes msgtemp = new ProtocolBytes();
            // Message layout: command string, user ID, card count, then one number/color pair per
            // card. Four cards give two header ints plus eight card ints.
            msgtemp.AddString("CSRoom_KEWANGGUANLANSkill");
            msgtemp.AddInt(data.MyUser.ID);
            msgtemp.AddInt(card_dan_List.Count);
            foreach (CardClass cc in card_dan_List)
            {
                msgtemp.AddInt(cc.CardName);
                msgtemp.AddInt(cc.CardColor);
            }
            // Only sends; card positions and listeners are left as they are.
            NetMgr.srvConn.Send(msgtemp);
            // Hides the dialog and restores the Yes/No labels to 确定 and 取消.
            SystemHint.gameObject.SetActive(false);
            SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
            SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
        }
        else
        {
            //取消继续出牌
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;//设置“确定”按钮不可使用
            // On a count mismatch, Yes stays disabled, raised cards are lowered and all card
            // listeners are cleared, so the selection must be made again.
            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
            //所有牌重置亮度
            foreach (Transform card in MySelfCard)
            {
                if (card.transform.position.y > MoveHeigth)
                {
                    // Same width-scaled offset as the raise, returning each card to rest height.
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
                }
                card.GetComponent<Button>().interactable = true;
                card.GetComponent<Button>().onClick.RemoveAllListeners();
            }
        }
    }
}
