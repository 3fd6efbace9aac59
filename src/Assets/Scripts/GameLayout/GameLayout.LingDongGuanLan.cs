/*
 * Auto-selects cards for the dunk skill from the local player's hand and sets up the confirm
 * prompt. The player's Region sets how many extra cards are needed beyond the two fixed ones: two
 * for Region 3 and one for Region 2. Digits in each card object's name drive the selection.
 * Selected cards are raised on screen, and cards left clickable route to
 * LINGDONGGUANLAN_CardClick. A later pass over the Player panels can veto the skill, and the No
 * button is then rewired to Skill_NO_Button.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;

public partial class GameLayout : PanelBase
{
    //发动技能灵堂观篮
    private bool LINGDONGGUANLAN(int Parameter)//参数为 1 的时候取消可以点  为2 不能点
    {
        // Becomes true only when the matching Region branch selects exactly the required counts;
        // it is the method's return value.
        bool A = false;
        int FirstCard = 0;
        int Lastcard = 0;
        int Skillcard = 0;
        int SpecialNum = 0;//统计有几张选择的牌
        // Stays 0 when the local user is not among the first six room entries; then neither branch
        // below runs and no card is raised.
        int Region = 0;
        for (int i = 0; i < 6; i++)
        {   //找自己的容器
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                Region = data.matcRoom.UserInfoList[i].Region;
                break;
            }
        }
        // Region 3 needs the two fixed cards plus two extra cards, four in all.
        if (Region == 3)
        {
            foreach (Transform t in MySelfCard)
            {
                string GetCardNumber = t.name;
                int Yesno = -1;
                char[] c = new char[1];
                // Reads the character at index 5 of the card's name; a name shorter than eight
                // characters makes CopyTo throw.
                GetCardNumber.CopyTo(5, c, 0, 1);
                string str = new string(c);
                // int.TryParse writes 0 when the character is not a digit, so the initial -1 is
                // replaced and such a card reads as code 0.
                int.TryParse(str, out Yesno);

                char[] c1 = new char[1];
                GetCardNumber.CopyTo(7, c1, 0, 1);
                string str1 = new string(c1);
                int Card = 0;
                // The character at index 7 is a second code; like Yesno, it becomes 0 on a
                // non-digit.
                int.TryParse(str1, out Card);

                t.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);//初始化
                t.GetComponent<Button>().interactable = true;//初始化
                // Clearing listeners first keeps repeated calls from stacking click handlers on
                // the same card.
                t.GetComponent<Button>().onClick.RemoveAllListeners();//初始化

                // Only the first card with code 0 is taken; any later code-0 card falls through to
                // the extra-card check.
                if (Yesno == 0 && FirstCard == 0)//选中第一张牌进行移动并且设置时之不能被选択
                {
                    // The lift is 20 * (Screen.width / 1334), so it scales with screen width: 20
                    // units at 1334 pixels wide, 40 at 2668.
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    t.GetComponent<Button>().interactable = false;
                    FirstCard += 1;
                    SpecialNum += 1;
                    // continue skips the click listener and re-enable below, so the fixed cards
                    // stay raised and unclickable.
                    continue;
                }
                else if (Yesno == 5 && Lastcard == 0)//选中第二张牌进行移动并且设置时之不能被选択
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    t.GetComponent<Button>().interactable = false;
                    Lastcard += 1;
                    SpecialNum += 1;
                    continue;
                }
                else if (Skillcard < 2)
                {
                    // An extra card qualifies if its index-5 code is 3 or its index-7 code is 0 or
                    // 2; unlike the fixed cards, it stays clickable.
                    if (Yesno == 3 || Card == 0 || Card == 2)//选中第三张牌进行移动
                    {
                        t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                        Skillcard += 1;
                        SpecialNum += 1;
                    }
                }
                // Every card not taken as a fixed card, raised or not, sends clicks to
                // LINGDONGGUANLAN_CardClick with 4, the Region 3 total.
                t.GetComponent<Button>().onClick.AddListener(() =>
                {
                    LINGDONGGUANLAN_CardClick(t, 4);
                });

                t.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                t.GetComponent<Button>().interactable = true;
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择“投篮”牌、“跳跃”牌和另外2张牌发动灵动进行灌篮！";
            SystemHint.gameObject.SetActive(true);
            // Yes is wired to GuanlanOK only on an exact match; for example, one code-0 card, one
            // code-5 card and two qualifying extras give 4, 1, 1 and 2.
            if (SpecialNum == 4 && FirstCard == 1 && Lastcard == 1 && Skillcard == 2)
            {
                A = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    GuanlanOK();
                });
            }
        }
        else if (Region == 2)
        {
            // Region 2 repeats the Region 3 pass with one extra card, three in all, and passes 3
            // to the click handler.
            foreach (Transform t in MySelfCard)
            {
                string GetCardNumber = t.name;
                int Yesno = -1;
                char[] c = new char[1];
                GetCardNumber.CopyTo(5, c, 0, 1);
                string str = new string(c);
                int.TryParse(str, out Yesno);

                char[] c1 = new char[1];
                GetCardNumber.CopyTo(7, c1, 0, 1);
                string str1 = new string(c1);
                int Card = 0;
                int.TryParse(str1, out Card);

                t.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);//初始化
                t.GetComponent<Button>().interactable = true;//初始化
                t.GetComponent<Button>().onClick.RemoveAllListeners();//初始化

                if (Yesno == 0 && FirstCard == 0)//选中第一张牌进行移动并且设置时之不能被选択
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    t.GetComponent<Button>().interactable = false;
                    FirstCard += 1;
                    SpecialNum += 1;
                    continue;
                }
                else if (Yesno == 5 && Lastcard == 0)//选中第二张牌进行移动并且设置时之不能被选択
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    t.GetComponent<Button>().interactable = false;
                    Lastcard += 1;
                    SpecialNum += 1;
                    continue;
                }
                else if (Skillcard < 1)
                {
                    if (Yesno == 3 || Card == 0 || Card == 2)//选中第三张牌进行移动
                    {
                        t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                        Skillcard += 1;
                        SpecialNum += 1;
                    }
                }
                t.GetComponent<Button>().onClick.AddListener(() =>
                {
                    LINGDONGGUANLAN_CardClick(t, 3);
                });

                t.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                t.GetComponent<Button>().interactable = true;
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择“投篮”牌、“跳跃”牌和另外1张牌发动灵动进行灌篮！";
            SystemHint.gameObject.SetActive(true);
            // Here an exact match is three cards: one of each fixed code plus one extra.
            if (SpecialNum == 3 && FirstCard == 1 && Lastcard == 1 && Skillcard == 1)
            {
                A = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    GuanlanOK();
                });
            }
        }

        //判断是不是摆脱盯防
        for (int i = 1; i < 7; i++)
        {
            // Scans the Player1 to Player6 panels under Main for the one that shows the local
            // user's name.
            string Player = string.Format("Player{0}", i);
            if (Main.Find(Player).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)//是自己
            {
                // Any state text other than this exact string vetoes the skill, however many cards
                // were selected.
                if (Main.Find(Player).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")//没有摆脱盯防
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;//没有摆脱盯防不能点
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动技能，点击取消继续出牌！";
                    foreach (Transform t in MySelfCard)
                    {
                        // Only cards raised above MoveHeigth are lowered, by the same scaled
                        // amount used to raise them, so unraised cards keep their place.
                        if (t.transform.position.y > MoveHeigth)
                        {
                            t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y - 20 * (Screen.width / 1334f), t.transform.position.z);
                        }
                        t.GetComponent<Button>().interactable = true;//初始化
                        // The cards stay enabled but lose their click action from this skill.
                        t.GetComponent<Button>().onClick.RemoveAllListeners();//初始化
                    }
                }
                else
                {
                    if (Region == 3)
                    {
                        // SpecialNum can fall below 4 but never exceed it, since each category is
                        // capped.
                        if (SpecialNum < 4)//牌数小于4不能点
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
                            foreach (Transform t in MySelfCard)
                            {
                                if (t.transform.position.y > MoveHeigth)
                                {
                                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y - 20 * (Screen.width / 1334f), t.transform.position.z);
                                }
                                t.GetComponent<Button>().interactable = true;
                                t.GetComponent<Button>().onClick.RemoveAllListeners();//初始化
                            }
                        }
                        else
                        {
                            // A SpecialNum of 4 can only come from 1 + 1 + 2, so A is already true
                            // and Yes carries the GuanlanOK listener.
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        }
                    }
                    else if (Region == 2)
                    {
                        if (SpecialNum < 3)//牌数小于3不能点
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
                            foreach (Transform t in MySelfCard)
                            {
                                if (t.transform.position.y > MoveHeigth)
                                {
                                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y - 20 * (Screen.width / 1334f), t.transform.position.z);
                                }
                                t.GetComponent<Button>().interactable = true;
                                t.GetComponent<Button>().onClick.RemoveAllListeners();//初始化
                            }
                        }
                        else
                        {
                            // A SpecialNum of 3 can only come from 1 + 1 + 1, so the exact-match
                            // branch has already wired Yes.
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        }
                    }
                }
            }
        }

        // The No listener is rebuilt on every call, so only one Skill_NO_Button(1) handler stays
        // attached.
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        // Any Parameter other than 1, not only 2, disables No.
        if (Parameter == 1)//取消可以点击
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else//取消不能点击
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = false;
        }

        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
        {
            Skill_NO_Button(1);
        });
        // A reflects only the card selection; the marking-state veto disables Yes but leaves A
        // unchanged.
        return A;
    }
}
