/*
 * Drives several skill flows for the local player's hand on the game panel. Each skill entry
 * method rewires the hand's card buttons, greys cards that don't qualify, raises the first
 * qualifying card and sets up the SystemHint dialog's Yes/No buttons. Selection state lives in the
 * scene itself. A card counts as chosen when its y position is above MoveHeigth, and a target
 * counts as chosen when a mySelect(Clone) instance sits under that slot's userImg. The OK handlers
 * read that state back, send one protocol message per raised card through NetMgr.srvConn and close
 * the dialog. Player slots Player1..Player6 are matched to data.matcRoom.UserInfoList entries by
 * the user name text shown on each slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public partial class GameLayout : PanelBase {

    #region   籽北专属
    //籽北   可以选择  玩家进行抽取卡牌
    public void ZIBEI_userImgCanClick() {
        // The first pass makes sure each of the six slots Player1..Player6 has a Button and clears
        // its listeners. Slots that the second pass doesn't match then end up with no handler
        // instead of keeping one from an earlier skill. Main.Find must return every slot, or
        // .gameObject throws.
        for (int i = 1; i < 7; i++) {
            //找到玩家位置
            string Matc_UserName_Str_Number = string.Format("Player{0}", i);

            //空的节点
            GameObject i_Player_GameObject = Main.Find(Matc_UserName_Str_Number).gameObject;
            if (i_Player_GameObject.GetComponent<Button>() == null)
                i_Player_GameObject.AddComponent<Button>();
            i_Player_GameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        }

        // The second pass walks six room entries, so UserInfoList must hold at least six; fewer
        // makes the indexer throw.
        for (int i = 0; i < 6; i++) {
            // Only users whose Team differs from data.MyTeam get a click handler, so in this flow
            // only opposing players can be picked.
            if (data.matcRoom.UserInfoList[i].Team != data.MyTeam) {
                string Matc_UserName = data.matcRoom.UserInfoList[i].userName;
                for (int j = 1; j < 7; j++) {
                    //找到玩家位置
                    string Matc_UserName_Str_Number = string.Format("Player{0}", j);

                    //空的节点
                    GameObject i_Player_GameObject = Main.Find(Matc_UserName_Str_Number).gameObject;
                    // A slot belongs to a room user when the text under name/UserName equals that
                    // user's userName; if two slots show the same name, both get handlers.
                    string i_Player_GameObject_Name = i_Player_GameObject.transform.Find("name/UserName").GetComponent<Text>().text;
                    if (i_Player_GameObject_Name == Matc_UserName) {
                        if (i_Player_GameObject.GetComponent<Button>() == null)
                            i_Player_GameObject.AddComponent<Button>();
                        i_Player_GameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                        // The lambda captures Matc_UserName_Str_Number, which is declared inside
                        // the loop body, so each button passes its own "PlayerN" string and not
                        // the last one.
                        i_Player_GameObject.GetComponent<Button>().onClick.AddListener(() => {
                            ZIBEI_ShowSelect(Matc_UserName_Str_Number);
                        });

                    }
                }
            }
        }
    }

    /// <summary>
    /// 点击头像显示选中头像
    /// </summary>
    public void ZIBEI_ShowSelect(string playerName) {
        // Each of up to six passes finds one active mySelect(Clone) anywhere in the scene and
        // destroys it at once, clearing earlier marks before a new one is placed. DestroyImmediate
        // makes the next Find skip the object just removed.
        for (int i = 1; i < 7; i++) {
            //找到玩家位置
            string Matc_UserName_Str_Number = string.Format("Player{0}", i);
            GameObject GO = GameObject.Find("mySelect(Clone)");
            if (GO != null) GameObject.DestroyImmediate(GO);
        }

        // The name shown on the clicked slot decides the case: clicking the local user's own slot
        // places no marker and disables Yes.
        string Name = Main.Find(playerName).Find("name/UserName").GetComponent<Text>().text;
        if (Name != data.MyUser.userName) {

            // Instantiate names the copy mySelect(Clone), the exact name the other methods search
            // for. SetParent with false keeps the prefab's local layout relative to userImg.
            GameObject select = Resources.Load<GameObject>("other/mySelect");
            GameObject GO = GameObject.Instantiate(select);
            GO.transform.SetParent(Main.Find(playerName + "/userImg"), false);


            // Counts raised hand cards (y above MoveHeigth); Yes is enabled only when at least one
            // card is raised, since a target was just marked.
            int IIndex = 0;
            foreach (Transform child in MySelfCard) {
                if (child.position.y > MoveHeigth) {
                    IIndex++;
                }
            }
            if (IIndex > 0) {
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
            } else {
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
            }
        } else {
            SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
        }
    }
    #endregion

    #region  自负专属
    /// <summary>
    /// Lowers any raised card, then rewires each card. Cards whose name digit at index 7 parses to
    /// 1 get ZIFU_CardClick and full colour; the rest are greyed and routed to CardOnClick. IIndex
    /// ends at 0 or 1 and records whether a qualifying card was auto-raised.
    /// </summary>
    private void ZIFU(int Parameter) {
        int IIndex = 0;
        foreach (Transform child in MySelfCard) {

            if (child.position.y > MoveHeigth) {
                // Lowering by the same offset used for raising restores the rest position; the
                // offset scales with screen width, e.g. width 1334 gives 20 units and width 667
                // gives 10.
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }

            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string CardName = child.name;
            char[] CardNo_Char = new char[1];
            // Reads the single character at index 7; a name shorter than 8 characters makes CopyTo
            // throw. A non-digit makes TryParse fail and leaves 0, so the card counts as not
            // qualifying. Example: '1' at index 7 qualifies, '3' does not.
            CardName.CopyTo(7, CardNo_Char, 0, 1);
            string CardNo_Str = new string(CardNo_Char);
            int CardNo_Int = 0;
            int.TryParse(CardNo_Str, out CardNo_Int);
            if (CardNo_Int == 1) {
                child.GetComponent<Button>().onClick.AddListener(() => {
                    ZIFU_CardClick(child);
                });
                child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                child.GetComponent<Button>().interactable = true;
                // Only the first qualifying card in hierarchy order is raised, so the hand starts
                // with exactly one preselected card when any qualify.
                if (IIndex == 0) {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    IIndex++;
                }
            } else {
                // The 0.68 grey tint marks cards that don't qualify; the button ends up
                // interactable again so they still respond through CardOnClick.
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().interactable = false;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() => {
                    CardOnClick(child.gameObject);
                });
                child.GetComponent<Button>().interactable = true;
            }

        }

        // Opens target selection on every slot before the dialog is shown.
        ZIFU_userImgCanClick();

        SystemHint.Find("Message").GetComponent<Text>().text = "自负技能发动、使用红桃花色的牌让一名球员命中加1点！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // With no qualifying card, the message is swapped for a prompt to cancel and keep playing.
        // Yes starts disabled in both branches; it turns on later through ZIFU_CardClick or
        // ZIFU_ShowSelect once a card is raised and a target is marked.
        if (IIndex == 0) {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint.Find("Message").GetComponent<Text>().text = "未有红桃花色卡牌发动技能，点击取消继续出牌！";
        } else {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
        // Listeners are cleared before being added, so reopening the dialog does not stack
        // handlers on Yes or No.
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {
            Skill_ZIFU_OK_Button();
        });
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1) {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        } else {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => {
            // This skill's cancel passes 31 to Skill_NO_Button; GUWU passes 33 and TIANZE 35.
            Skill_NO_Button(31);
        });

    }
    public void ZIFU_CardClick(Transform card) {
        // Clicking a card below MoveHeigth lowers whichever card was raised and raises this one,
        // keeping at most one card raised. Clicking a card that is already raised leaves every
        // position as it is.
        if (card.position.y < MoveHeigth) {
            foreach (Transform child in MySelfCard) {
                if (child.position.y > MoveHeigth) {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                }
            }
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
        }
        // Yes is enabled only when a card is raised and some slot's userImg holds a marker. The
        // loop stops at the first marked slot, overwriting the false set by earlier unmarked
        // slots.
        int IIndex = 0;
        foreach (Transform child in MySelfCard) {
            if (child.position.y > MoveHeigth) {
                IIndex++;
            }
        }
        if (IIndex > 0) {
            for (int i = 1; i < 7; i++) {
                string Matc_UserName_Str_Number = string.Format("Player{0}", i);

                //空的节点
                GameObject i_Player_GameObject = Main.Find(Matc_UserName_Str_Number).gameObject;
                if (i_Player_GameObject.transform.Find("userImg/mySelect(Clone)") != null) {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                    break;
                } else {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                }
            }
        } else {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
        // Plays effect 22 through the Music component on the scene object named Root and is
        // skipped if Root is absent; Root without a Music component makes the call throw.
        GameObject MusicClass = GameObject.Find("Root");
        if (MusicClass != null) {
            Music music = MusicClass.GetComponent<Music>();
            music.PlayEffectMusic(22);
        }
    }


    //自负技能   可以选择  玩家进行抽取卡牌
    public void ZIFU_userImgCanClick() {
        // Same two-pass setup as ZIBEI_userImgCanClick but without the team filter, so every
        // matched slot, the local player's own included, can be chosen.
        for (int i = 1; i < 7; i++) {
            //找到玩家位置
            string Matc_UserName_Str_Number = string.Format("Player{0}", i);

            //空的节点
            GameObject i_Player_GameObject = Main.Find(Matc_UserName_Str_Number).gameObject;
            if (i_Player_GameObject.GetComponent<Button>() == null)
                i_Player_GameObject.AddComponent<Button>();
            i_Player_GameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        }

        for (int i = 0; i < 6; i++) {
            string Matc_UserName = data.matcRoom.UserInfoList[i].userName;
            for (int j = 1; j < 7; j++) {
                //找到玩家位置
                string Matc_UserName_Str_Number = string.Format("Player{0}", j);

                //空的节点
                GameObject i_Player_GameObject = Main.Find(Matc_UserName_Str_Number).gameObject;
                string i_Player_GameObject_Name = i_Player_GameObject.transform.Find("name/UserName").GetComponent<Text>().text;
                if (i_Player_GameObject_Name == Matc_UserName) {
                    if (i_Player_GameObject.GetComponent<Button>() == null)
                        i_Player_GameObject.AddComponent<Button>();
                    i_Player_GameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    i_Player_GameObject.GetComponent<Button>().onClick.AddListener(() => {
                        ZIFU_ShowSelect(Matc_UserName_Str_Number);
                    });

                }
            }
        }
    }


    /// <summary>
    /// 点击头像显示选中头像
    /// </summary>
    public void ZIFU_ShowSelect(string playerName) {
        for (int i = 1; i < 7; i++) {
            //找到玩家位置
            string Matc_UserName_Str_Number = string.Format("Player{0}", i);
            GameObject GO = GameObject.Find("mySelect(Clone)");
            if (GO != null) GameObject.DestroyImmediate(GO);
        }

        string Name = Main.Find(playerName).Find("name/UserName").GetComponent<Text>().text;

        // Unlike ZIBEI_ShowSelect, there is no check against the local user's name, so clicking
        // any slot places a marker.
        GameObject select = Resources.Load<GameObject>("other/mySelect");
        GameObject GO1 = GameObject.Instantiate(select);
        GO1.transform.SetParent(Main.Find(playerName + "/userImg"), false);


        // Because a marker was just placed, Yes is enabled exactly when a raised card exists.
        int IIndex = 0;
        foreach (Transform child in MySelfCard) {
            if (child.position.y > MoveHeigth) {
                IIndex++;
            }
        }
        if (IIndex > 0) {
            SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
        } else {
            SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
        }

    }

    public void Skill_ZIFU_OK_Button() {
        // Id becomes the room ID of the marked target. If several slots are marked, the last in
        // Player1..Player6 order wins; with none it stays 0. A marker is destroyed as it is read,
        // once its slot's name matches a room entry.
        int Id = 0;
        for (int i = 1; i < 7; i++) {
            string Matc_UserName_Str_Number = string.Format("Player{0}", i);
            if (Main.Find(Matc_UserName_Str_Number + "/userImg").Find("mySelect(Clone)") != null) {
                for (int j = 0; j < 6; j++) {
                    if (data.matcRoom.UserInfoList[j].userName == Main.Find(Matc_UserName_Str_Number).Find("name/UserName").GetComponent<Text>().text) {
                        Id = data.matcRoom.UserInfoList[j].ID;
                        GameObject.DestroyImmediate(Main.Find(Matc_UserName_Str_Number + "/userImg").Find("mySelect(Clone)").gameObject);
                        break;
                    }
                }
            }
        }

        // One CSRoom_ZIFUSkill message goes out per raised card, carrying the local user ID, the
        // target Id and the digits at name indices 5 and 7. Example: '4' at index 5 and '1' at
        // index 7 send 4 then 1. With no raised card, nothing is sent but the dialog still closes.
        foreach (Transform child in MySelfCard) {
            if (child.transform.position.y > MoveHeigth) {
                string CardName = child.name;
                char[] CardNo_Char = new char[1];
                CardName.CopyTo(5, CardNo_Char, 0, 1);
                string CardNo_Str = new string(CardNo_Char);
                int CardNo_Int = 0;
                int.TryParse(CardNo_Str, out CardNo_Int);

                char[] CardNo1_Char = new char[1];
                CardName.CopyTo(7, CardNo1_Char, 0, 1);
                string CardNo1_Str = new string(CardNo1_Char);
                int CardNo1_Int = 0;
                int.TryParse(CardNo1_Str, out CardNo1_Int);
                // Each card gets a fresh ProtocolBytes; fields are appended in order, the method
                // name string first and the ints after it.
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_ZIFUSkill");//将方法写入
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Id);
                protocol.AddInt(CardNo_Int);
                protocol.AddInt(CardNo1_Int);
                NetMgr.srvConn.Send(protocol);//通讯
            }
        }

        // ChangeUserClick(1) runs before the dialog hides, and the Yes/No labels are reset to
        // their default texts for the next use of SystemHint.
        ChangeUserClick(1);
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion


    #region  鼓舞专属
    /// <summary>
    /// Same card setup as ZIFU, but qualifying cards go to Skill_CardClick, there is no target
    /// selection, and Yes is enabled right away when a card was auto-raised.
    /// </summary>
    private void GUWU(int Parameter) {
        int IIndex = 0;
        foreach (Transform child in MySelfCard) {

            if (child.position.y > MoveHeigth) {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }

            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string CardName = child.name;
            char[] CardNo_Char = new char[1];
            CardName.CopyTo(7, CardNo_Char, 0, 1);
            string CardNo_Str = new string(CardNo_Char);
            int CardNo_Int = 0;
            int.TryParse(CardNo_Str, out CardNo_Int);
            if (CardNo_Int == 1) {
                child.GetComponent<Button>().onClick.AddListener(() => {
                    Skill_CardClick(child);
                });
                child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                child.GetComponent<Button>().interactable = true;
                if (IIndex == 0) {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    IIndex++;
                }
            } else {
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().interactable = false;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() => {
                    CardOnClick(child.gameObject);
                });
                child.GetComponent<Button>().interactable = true;
            }

        }
        SystemHint.Find("Message").GetComponent<Text>().text = "鼓舞技能发动、使用任意红桃手牌，使己方球员每人从牌堆抽取一张卡牌";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // Without a qualifying card, Yes stays disabled and the message switches to the cancel
        // prompt.
        if (IIndex == 0) {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint.Find("Message").GetComponent<Text>().text = "未有红色卡牌不能发动技能，点击取消继续出牌";
        } else {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {
            Skill_GUWU_OK_Button();
        });
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1) {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        } else {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => {
            Skill_NO_Button(33);
        });
    }

    /// <summary>
    /// Sends one CSRoom_GUWUSkill message per raised card with the user ID and the index-5 and
    /// index-7 digits; no target ID is included.
    /// </summary>
    public void Skill_GUWU_OK_Button() {

        foreach (Transform child in MySelfCard) {
            if (child.transform.position.y > MoveHeigth) {
                string CardName = child.name;
                char[] CardNo_Char = new char[1];
                CardName.CopyTo(5, CardNo_Char, 0, 1);
                string CardNo_Str = new string(CardNo_Char);
                int CardNo_Int = 0;
                int.TryParse(CardNo_Str, out CardNo_Int);

                char[] CardNo1_Char = new char[1];
                CardName.CopyTo(7, CardNo1_Char, 0, 1);
                string CardNo1_Str = new string(CardNo1_Char);
                int CardNo1_Int = 0;
                int.TryParse(CardNo1_Str, out CardNo1_Int);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_GUWUSkill");//将方法写入
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(CardNo_Int);
                protocol.AddInt(CardNo1_Int);
                NetMgr.srvConn.Send(protocol);//通讯
            }
        }

        // Unlike the ZIFU handler, this one closes the dialog without calling ChangeUserClick.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }

    #endregion


    #region  神助专属
    private void SHENZHU() {
    }
    #endregion


    #region  天择专属
    /// <summary>
    /// Sets up the hand exactly as GUWU does; only the prompt text, the OK handler and the cancel
    /// value 35 differ.
    /// </summary>
    private void TIANZE(int Parameter) {
        int IIndex = 0;
        foreach (Transform child in MySelfCard) {

            if (child.position.y > MoveHeigth) {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }

            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string CardName = child.name;
            char[] CardNo_Char = new char[1];
            CardName.CopyTo(7, CardNo_Char, 0, 1);
            string CardNo_Str = new string(CardNo_Char);
            int CardNo_Int = 0;
            int.TryParse(CardNo_Str, out CardNo_Int);
            if (CardNo_Int == 1) {
                child.GetComponent<Button>().onClick.AddListener(() => {
                    Skill_CardClick(child);
                });
                child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                child.GetComponent<Button>().interactable = true;
                if (IIndex == 0) {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    IIndex++;
                }
            } else {
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().interactable = false;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() => {
                    CardOnClick(child.gameObject);
                });
                child.GetComponent<Button>().interactable = true;
            }

        }


        SystemHint.Find("Message").GetComponent<Text>().text = "天择技能发动、是否使用红桃颜色卡牌改变本队投篮判定结果！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // Attaching the Yes listener before setting interactable makes no difference; the button's
        // final state is decided by IIndex below.
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {
            Skill_TIANZE_OK_Button();
        });
        if (IIndex == 0) {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint.Find("Message").GetComponent<Text>().text = "没有红桃颜色卡牌不能发动技能，点击取消继续出牌！";
        } else {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1) {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        } else {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => {
            Skill_NO_Button(35);
        });

    }

    /// <summary>
    /// Uses the same message layout as the GUWU handler under CSRoom_TIANZESkill: user ID, index-5
    /// digit and index-7 digit, one message per raised card.
    /// </summary>
    public void Skill_TIANZE_OK_Button() {
        foreach (Transform child in MySelfCard) {
            if (child.transform.position.y > MoveHeigth) {
                string CardName = child.name;
                char[] CardNo_Char = new char[1];
                CardName.CopyTo(5, CardNo_Char, 0, 1);
                string CardNo_Str = new string(CardNo_Char);
                int CardNo_Int = 0;
                int.TryParse(CardNo_Str, out CardNo_Int);

                char[] CardNo1_Char = new char[1];
                CardName.CopyTo(7, CardNo1_Char, 0, 1);
                string CardNo1_Str = new string(CardNo1_Char);
                int CardNo1_Int = 0;
                int.TryParse(CardNo1_Str, out CardNo1_Int);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_TIANZESkill");//将方法写入
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(CardNo_Int);
                protocol.AddInt(CardNo1_Int);
                NetMgr.srvConn.Send(protocol);//通讯
            }
        }

        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion


    #region  读心专属
    /// <summary>
    /// Shows the prompt, calls DUXIN_userImgCanClick, wires Yes and No, then locks the hand, so
    /// only the dialog and whatever that call enables stay usable.
    /// </summary>
    private void DUXINCARD(int Parameter) {
        SystemHint.Find("Message").GetComponent<Text>().text = "选中玩家头像后，点击确定";
        SystemHint.gameObject.SetActive(true);

        DUXIN_userImgCanClick();

        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {
            DUXIN_userImgCanClick();
        });

        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("No").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => {
            // Cancel goes to DUXIN_Skill_NO_Button rather than the numbered Skill_NO_Button used
            // by the other skills.
            DUXIN_Skill_NO_Button();
        });

        // Every card loses its listeners, becomes non-interactable and is tinted grey; nothing in
        // this method re-enables them.
        foreach (Transform child in MySelfCard) {
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().interactable = false;
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
        }

    }
    #endregion



}
