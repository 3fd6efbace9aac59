/*
 * Runs the local player's dunk selection and the in-game menu buttons. GuanlanClick finds the
 * player's entry in the room list and gives role-specific skill handlers the first chance to act.
 * Otherwise it raises a required card set from MySelfCard based on the player's Region, then reads
 * the on-screen state text and the card count to decide whether the SystemHint Yes button is
 * enabled. Cards raised above MoveHeigth are the shared selection state: GuanlanCardClick toggles
 * them and GuanlanOK sends them as a CSRoom_OutCard message. The menu handlers hide MenuClick,
 * send a room message or open settings, and play effect sound 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using System.Linq;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Parameter is only used when setting up the No button, and both of its branches make No
    /// interactable, so callers get the same result whatever they pass.
    /// </summary>
    public void GuanlanClick(int Parameter)
    {
        int roleid = 0;
        int AutoFull = 0;
        int ouhao = 0;//用来判断是否为欧豪

        // Only the first six room entries are searched. If the player's ID is not among them,
        // ouhao stays 0, so no skill branch runs, and weizhi later stays 0, so no card set is
        // selected.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                ouhao = data.matcRoom.UserInfoList[i].RoleID;
                roleid = data.matcRoom.UserInfoList[i].Region;
                AutoFull = data.matcRoom.UserInfoList[i].MakerState;
                break;
            }
        }

        if (Guanlan.GetComponent<Image>().color == new Color(1, 1, 1, 0.5f))
        {
            string tip = "球员摆脱盯防，并且手牌满足灌篮卡牌组合，即可形成灌篮。";

            // RoleID 32 gets its own tip text; every other role gets the default.
            if (ouhao == 32)//承洲
            {
                tip = "承洲持球时，手牌满足灌篮卡牌组合，可在被盯防状态下灌篮。";
            }

            ShowTipObj(UnavailableCardHint, tip, true, true);

            // In this branch the No button of UnavailableCardHint closes the tip through
            // Yes_Close_Btn, and the method stops without touching any cards.
            UnavailableCardHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate () { Yes_Close_Btn(); });
            return;
        }


        ReSetMySelfCard();


        bool isSkillNow = false;
        // The tint is set before the skill checks, so the button still looks unavailable when a
        // skill handler takes over and the method returns early.
        Guanlan.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);

        //灌蓝技能：极长灌蓝
        if (ouhao == 6)
        {
            // Each skill method is picked by RoleID. At most one branch matches, because the IDs
            // 6, 11, 33, 31, 32 and 9 are all different.
            isSkillNow = JICHIGUANLAN(1);
        }

        //灌蓝技能：风驰灌篮
        if (ouhao == 11)
        {
            isSkillNow = FENGCHIGUANLAN(1);
        }

        //灌蓝技能：腾空灌篮
        if (ouhao == 33)
        {
            isSkillNow = TENGKONGGUANLAN(1);
        }

        //灌篮技能：飞跃灌篮
        if (ouhao == 31)
        {
            isSkillNow = FEIYUEGUANLAN(1);
        }

        //灌篮技能：慎勇灌篮
        if (ouhao == 32)
        {
            isSkillNow = SHENYONGGUANLAN();
        }

        //灌篮技能：恐王灌篮
        if (ouhao == 9)
        {
            isSkillNow = KEWANGGUANLAN(1);
        }

        // A true result means a skill handled the dunk, so the generic card selection below is
        // skipped. RoleIDs with no handler leave isSkillNow false.
        if (isSkillNow) return;


        // M counts every card raised automatically. jiasu_num, tiaoyue_num and toulan_num count
        // the raised cards of digit 0, 5 and 3, so each digit stops at its quota.
        int M = 0, jiasu_num = 0, tiaoyue_num = 0, toulan_num = 0, weizhi = 0;
        //获取玩家的位置
        for (int i = 0; i < 6; i++)
        {
            // This repeats the first lookup, so weizhi always equals roleid.
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                weizhi = data.matcRoom.UserInfoList[i].Region;
                break;
            }
        }


        // Region 3 needs four cards: the first digit-0 card, the first digit-5 card and the first
        // two digit-3 cards in hand order.
        if (weizhi == 3)       //当为主玩家时，点击灌篮，符合卡牌出牌组合时，可在点击确认后发动灌篮
        {
            foreach (Transform t in MySelfCard)
            {
                //先在手牌中遍历可选卡牌的组合
                string str = t.name;
                char[] a = new char[1];
                // The character at index 5 of the card object's name is the card digit. CopyTo
                // throws if the name is shorter than six characters. If TryParse fails, cardName
                // is set to 0, so a non-digit character is handled like card 0.
                str.CopyTo(5, a, 0, 1);
                string aa = new string(a);
                int cardName = -1;
                int.TryParse(aa, out cardName);

                // Every card's tint, interactivity and listeners are reset before it is sorted, so
                // no handler from an earlier selection stays attached.
                t.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                t.GetComponent<Button>().interactable = true;
                t.GetComponent<Button>().onClick.RemoveAllListeners();

                if (cardName == 0 && jiasu_num == 0)
                {
                    // The lift scales with screen width against 1334: at 1334 pixels a card moves
                    // up 20 units, and at 2668 it moves 40. This same offset is undone later by
                    // subtracting it from cards above MoveHeigth.
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    jiasu_num++;
                    M++;
                    // Cards raised automatically are made non-interactable, so the player cannot
                    // lower them by clicking.
                    t.GetComponent<Button>().interactable = false;
                    continue;
                }
                else if (cardName == 5 && tiaoyue_num == 0)
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    tiaoyue_num++;
                    M++;
                    t.GetComponent<Button>().interactable = false;
                    continue;
                }
                else if (cardName == 3 && toulan_num < 2)
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    toulan_num++;
                    M++;
                    t.GetComponent<Button>().interactable = false;
                    continue;
                }
                else if (cardName == 0 && jiasu_num == 1)
                {
                    // Once a digit's quota is full, further cards of that digit get
                    // LINGDONGGUANLAN_CardClick with 4, the same number as this Region's M target
                    // below.
                    t.GetComponent<Button>().onClick.AddListener(delegate () { LINGDONGGUANLAN_CardClick(t, 4); });
                }
                else if (cardName == 5 && tiaoyue_num == 1)
                {
                    t.GetComponent<Button>().onClick.AddListener(delegate () { LINGDONGGUANLAN_CardClick(t, 4); });
                }
                else if (cardName == 3 && toulan_num == 2)
                {
                    t.GetComponent<Button>().onClick.AddListener(delegate () { LINGDONGGUANLAN_CardClick(t, 4); });
                }
                else
                {
                    //不符合的牌置灰
                    t.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    t.GetComponent<Button>().onClick.RemoveAllListeners();
                    // Greyed cards keep their normal play handler, CardOnClick.
                    t.GetComponent<Button>().onClick.AddListener(delegate () { CardOnClick(t.gameObject); });
                    t.GetComponent<Button>().interactable = true;
                }
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择两张“加速”牌、一张“跳跃”牌和一张“投篮”牌发动灌篮！";
            SystemHint.gameObject.SetActive(true);

            // Given the caps above, M can only reach 4 when all three quotas are full, so the
            // inner test always passes here. When fewer cards are found, Yes is not rebound here,
            // and the state check below disables it.
            if (M == 4)
            {
                if (jiasu_num == 1 && tiaoyue_num == 1 && toulan_num == 2)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate () { GuanlanOK(); });
                }
            }
        }
        else if (weizhi == 2)
        {
            // Region 2 needs one card each of digit 0, 5 and 3, so its M target is 3 and extra
            // cards use LINGDONGGUANLAN_CardClick with 3.
            foreach (Transform t in MySelfCard)
            {
                //先在手牌中遍历可选卡牌的组合
                string str = t.name;
                char[] a = new char[1];
                str.CopyTo(5, a, 0, 1);
                string aa = new string(a);
                int cardName = -1;
                int.TryParse(aa, out cardName);

                t.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                t.GetComponent<Button>().interactable = true;
                t.GetComponent<Button>().onClick.RemoveAllListeners();

                if (cardName == 0 && jiasu_num == 0)
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    jiasu_num++;
                    M++;
                    t.GetComponent<Button>().interactable = false;
                    continue;
                }
                else if (cardName == 5 && tiaoyue_num == 0)
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    tiaoyue_num++;
                    M++;
                    t.GetComponent<Button>().interactable = false;
                    continue;
                }
                else if (cardName == 3 && toulan_num == 0)
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    toulan_num++;
                    M++;
                    t.GetComponent<Button>().interactable = false;
                    continue;
                }
                else if (cardName == 0 && jiasu_num == 1)
                {
                    t.GetComponent<Button>().onClick.AddListener(delegate () { LINGDONGGUANLAN_CardClick(t, 3); });
                }
                else if (cardName == 5 && tiaoyue_num == 1)
                {
                    t.GetComponent<Button>().onClick.AddListener(delegate () { LINGDONGGUANLAN_CardClick(t, 3); });
                    continue;
                }
                else if (cardName == 3 && toulan_num == 1)
                {
                    t.GetComponent<Button>().onClick.AddListener(delegate () { LINGDONGGUANLAN_CardClick(t, 3); });
                }
                else
                {
                    t.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    t.GetComponent<Button>().onClick.RemoveAllListeners();
                    t.GetComponent<Button>().onClick.AddListener(delegate () { CardOnClick(t.gameObject); });
                    t.GetComponent<Button>().interactable = true;
                }
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择一张“加速”牌、一张“跳跃”牌和一张“投篮”牌发动灌篮！";
            SystemHint.gameObject.SetActive(true);

            if (M == 3)
            {
                if (jiasu_num == 1 && tiaoyue_num == 1 && toulan_num == 1)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate () { GuanlanOK(); });
                }
            }
        }
        else if (weizhi == 1)
        {
            // Region 1 has quotas only for digits 0 and 5. Digit-3 cards fall through to the grey
            // branch, and the M target is 2.
            foreach (Transform t in MySelfCard)
            {
                //先在手牌中遍历可选卡牌的组合
                string str = t.name;
                char[] a = new char[1];
                str.CopyTo(5, a, 0, 1);
                string aa = new string(a);
                int cardName = -1;
                int.TryParse(aa, out cardName);

                t.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                t.GetComponent<Button>().interactable = true;
                t.GetComponent<Button>().onClick.RemoveAllListeners();

                if (cardName == 0 && jiasu_num == 0)
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    jiasu_num++;
                    M++;
                    t.GetComponent<Button>().interactable = false;
                    continue;
                }
                else if (cardName == 5 && tiaoyue_num == 0)
                {
                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y + 20 * (Screen.width / 1334f), t.transform.position.z);
                    tiaoyue_num++;
                    M++;
                    t.GetComponent<Button>().interactable = false;
                    continue;
                }
                else if (cardName == 0 && jiasu_num == 1)
                {
                    t.GetComponent<Button>().onClick.AddListener(delegate () { LINGDONGGUANLAN_CardClick(t, 2); });
                }
                else if (cardName == 5 && tiaoyue_num == 1)
                {
                    t.GetComponent<Button>().onClick.AddListener(delegate () { LINGDONGGUANLAN_CardClick(t, 2); });
                    continue;
                }
                else
                {
                    //牌置灰
                    t.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    t.GetComponent<Button>().onClick.RemoveAllListeners();
                    t.GetComponent<Button>().onClick.AddListener(delegate () { CardOnClick(t.gameObject); });
                    t.GetComponent<Button>().interactable = true;
                }
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择一张“跳跃”牌和一张“投篮”牌发动灌篮！";
            SystemHint.gameObject.SetActive(true);

            if (M == 2)
            {
                if (jiasu_num == 1 && tiaoyue_num == 1)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate () { GuanlanOK(); });
                }
            }
        }

        string CurState;
        // The seat labels Player1 to Player6 are searched for the one showing the player's
        // userName. Only its displayed state text decides eligibility. If no label matches, Yes
        // keeps whatever interactability it already had.
        for (int i = 1; i < 7; i++)
        {
            string playerName = string.Format("Player{0}", i);
            if (Main.Find(playerName).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                CurState = Main.Find(playerName).Find("zhuangtai/State").GetComponent<Text>().text;

                // Any state text other than this literal blocks the dunk. Yes is disabled, the
                // message is replaced, raised cards are lowered, and every card is left
                // interactable with no click listener at all.
                if (CurState != "摆脱盯防")
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动灌篮，点击取消继续出牌！";

                    foreach (Transform t in MySelfCard)
                    {
                        // Only cards above MoveHeigth are lowered, which undoes the automatic lift
                        // from above.
                        if (t.transform.position.y > MoveHeigth)
                        {
                            t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y - 20 * (Screen.width / 1334f), t.transform.position.z);
                        }
                        t.GetComponent<Button>().interactable = true;
                        t.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                }
                else
                {
                    if (weizhi == 3)
                    {
                        // When M meets the Region's target, Yes is enabled, and its GuanlanOK
                        // listener was already bound in the selection step.
                        if (M < 4)
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动灌篮，点击取消继续出牌！";

                            foreach (Transform t in MySelfCard)
                            {
                                if (t.transform.position.y > MoveHeigth)
                                {
                                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y - 20 * (Screen.width / 1334f), t.transform.position.z);
                                }
                                t.GetComponent<Button>().interactable = true;
                                t.GetComponent<Button>().onClick.RemoveAllListeners();
                            }
                        }
                        else
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        }
                    }
                    else if (weizhi == 2)
                    {
                        // Same rule as Region 3 with a target of 3. For example, a hand without
                        // any digit-3 card gives M = 2 and the dunk is refused.
                        if (M < 3)
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动灌篮，点击取消继续出牌！";

                            foreach (Transform t in MySelfCard)
                            {
                                if (t.transform.position.y > MoveHeigth)
                                {
                                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y - 20 * (Screen.width / 1334f), t.transform.position.z);
                                }
                                t.GetComponent<Button>().interactable = true;
                                t.GetComponent<Button>().onClick.RemoveAllListeners();
                            }
                        }
                        else
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        }
                    }
                    else if (weizhi == 1)
                    {
                        // Region 1 only needs its two quota cards, so M below 2 means a digit-0 or
                        // digit-5 card is missing.
                        if (M < 2)
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                            SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动灌篮，点击取消继续出牌！";

                            foreach (Transform t in MySelfCard)
                            {
                                if (t.transform.position.y > MoveHeigth)
                                {
                                    t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y - 20 * (Screen.width / 1334f), t.transform.position.z);
                                }
                                t.GetComponent<Button>().interactable = true;
                                t.GetComponent<Button>().onClick.RemoveAllListeners();
                            }
                        }
                        else
                        {
                            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        }
                    }
                }
            }
        }

        // Clearing the listeners first keeps exactly one Skill_NO_Button(13) handler on No,
        // however many times this method runs.
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();  //先移除绑定事件
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate () { Skill_NO_Button(13); });

        // The tint is applied again at the end, so the button stays marked unavailable after every
        // path that gets this far.
        Guanlan.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
    }


    /// <summary>
    /// Toggles one card between lowered and raised, using MoveHeigth as the dividing height, then
    /// recounts the raised cards. Any count from 2 to 4 enables Yes, whatever the card digits. For
    /// example, going from 2 raised to 3 keeps Yes enabled, and 5 raised disables it.
    /// </summary>
    public void GuanlanCardClick(Transform child)
    {

        if (child.position.y > MoveHeigth)
        {
            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
        }
        else
        {
            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
        }

        int count = 0;
        foreach (Transform t in MySelfCard)
        {
            if (t.position.y > MoveHeigth)
            {
                count += 1;
            }
        }

        if (count == 4)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else if (count == 3)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else if (count == 2)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }

        // The effect sound plays only if an object named Root exists.
        GameObject gamer = GameObject.Find("Root");
        if (gamer != null)
        {
            Music Music = gamer.GetComponent<Music>();
            Music.PlayEffectMusic(22);
        }
    }



    /// <summary>
    /// Builds the outgoing card list from the raised cards in MySelfCard, in hand order.
    /// </summary>
    public void GuanlanOK()
    {
        List<CardClass> Ard = new List<CardClass>();
        foreach (Transform t in MySelfCard)
        {
            if (t.transform.position.y > MoveHeigth)
            {
                string str = t.name;
                char[] a = new char[1];
                str.CopyTo(5, a, 0, 1);
                string aa = new string(a);
                int fuzhi = 0;
                int.TryParse(aa, out fuzhi);

                // The character at index 7 of the name is the colour digit, read the same way as
                // the card digit at index 5. Either one becomes 0 if it is not a digit.
                char[] b = new char[1];
                str.CopyTo(7, b, 0, 1);
                string bb = new string(b);
                int yanse = 0;
                int.TryParse(bb, out yanse);

                CardClass card = new CardClass();
                card.CardColor = yanse;
                card.CardName = fuzhi;
                Ard.Add(card);
            }
        }
        // The message layout is: the name string, user ID, card count, a constant 1, then a
        // card-name and colour pair for each card. For example, two cards send ID, 2, 1, n1, c1,
        // n2, c2.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_OutCard");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(Ard.Count);
        protocol.AddInt(1);
        for (int i = 0; i < Ard.Count; i++)
        {
            protocol.AddInt(Ard[i].CardName);
            protocol.AddInt(Ard[i].CardColor);
        }

        NetMgr.srvConn.Send(protocol);

        // The hint closes and its labels are reset. The Guanlan button is made interactable again,
        // but its image tint is not changed here.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
        Guanlan.GetComponent<Button>().interactable = true;
    }

    //按钮退出到登录界面
    public void Exit_Click()
    {
        // The menu is hidden before the exit request is sent. The sound plays whether or not Root
        // exists; it is just skipped when Root is missing.
        MenuClick.gameObject.SetActive(false);

        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_ExitButtonClick");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        //播放音效
        GameObject gamer = GameObject.Find("Root");
        if (gamer != null)
        {
            Music Music = gamer.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }
    }

    //按钮退出到设置
    public void Setting_Click()
    {
        MenuClick.gameObject.SetActive(false);
        // The settings panel gets the same data object this layout holds.
        PanelMgr.instance.OpenPanel<SettingsFromCanvas>("SettingsFromCanvas", data);

        //播放音效
        GameObject gamer = GameObject.Find("Root");
        if (gamer != null)
        {
            Music Music = gamer.GetComponent<Music>();

            Music.PlayEffectMusic(0);
        }
    }

    //按钮认输
    public void Surrender_Click()
    {
        // The surrender request carries only the user ID; the menu closes first, the same way as
        // in Exit_Click.
        MenuClick.gameObject.SetActive(false);

        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_SurrenderButtonClick");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        //播放音效
        GameObject gamer = GameObject.Find("Root");
        if (gamer != null)
        {
            Music Music = gamer.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }
    }

    //按钮托管
    public void Trusteeship_Click(Transform Button)
    {
        // Parameter stays 0 when the label text is neither of the two expected strings. In that
        // case nothing is sent and the menu stays open, but the sound still plays.
        int Parameter = 0;//1:发送托管,2:发送取消托管
        Text text = Button.Find("Text").GetComponent<Text>();

        if (text != null)
        {
            string str = text.text;
            if (str == "托管")
            {
                Parameter = 1;
                // The label is flipped before sending, so it already shows the opposite action for
                // the next click.
                text.text = "取消托管";
            }
            else if (str == "取消托管")
            {
                Parameter = 2;
                text.text = "托管";
            }
        }

        if (Parameter != 0)
        {
            MenuClick.gameObject.SetActive(false);
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSRoom_TrusteeshipButtonClick");
            protocol.AddInt(data.MyUser.ID);
            protocol.AddInt(Parameter);
            NetMgr.srvConn.Send(protocol);
        }

        //播放音效
        GameObject gamer = GameObject.Find("Root");
        if (gamer != null)
        {
            Music Music = gamer.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }
    }
}
