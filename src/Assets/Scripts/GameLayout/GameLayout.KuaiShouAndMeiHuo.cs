/*
 * Hand-driven setup for two player skills, each a two-step flow that ends in a server message.
 * KUAISHOU and MEIHUO filter the hand by card digits parsed from each card's name, tint and rewire
 * the card buttons, raise the first eligible card and open the SystemHint dialog. Confirming runs
 * the matching OK handler, which sends one protocol message for each raised card. MEIHUO also
 * needs a target: UserImgCanClick makes the seats of opposing players clickable,
 * FengJin_ShowSelect marks the chosen seat, and Skill_MEIHUO_OK_Button reads that marker back to
 * get the target's ID. Card state is shared only through card positions above MoveHeigth and
 * through the marker object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    private void KUAISHOU(int Parameter)//技能(快手)
    {
        // Counts auto-raised cards, which stays at 0 or 1; it later decides whether the dialog's
        // Yes button can be used.
        int ShowSelect = 0;
        foreach (Transform child in MySelfCard)
        {
            // A card above MoveHeigth counts as raised (selected), so every card is lowered first
            // and the selection starts empty.
            if (child.position.y > MoveHeigth)//复原
            {
                // The offset scales with screen width against 1334: at a width of 1334 it moves 20
                // units, and at 667 it moves 10.
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f),child.transform.position.z);
            }
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string CardName = child.name;
            char[] temp = new char[1];
            // The card ID is the single character at index 5 and the colour the one at index 7. A
            // name shorter than 8 characters makes CopyTo throw, and a non-digit leaves the value
            // at 0 because TryParse fails.
            CardName.CopyTo(5, temp, 0, 1);
            string __temp = new string(temp);
            int CardID = 0;
            int.TryParse(__temp, out CardID);
            char[] temp_Color = new char[1];
            CardName.CopyTo(7, temp_Color, 0, 1);
            string __temp_Color = new string(temp_Color);
            int CardColor = 0;
            int.TryParse(__temp_Color, out CardColor);
            // Eligible cards have any ID except 6 and colour 0 or 2. Clicking one goes to
            // Skill_CardClick instead of the normal play handler.
            if (CardID != 6 && (CardColor == 0 || CardColor == 2))
            {
                child.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Skill_CardClick(child);
                });
                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                child.GetComponent<Button>().interactable = true;
                // Only the first eligible card in hierarchy order is raised, so Yes has a
                // preselected card.
                if (ShowSelect == 0)
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    ShowSelect++;
                }
            }
            else
            {
                // Ineligible cards are greyed and their listener is replaced with CardOnClick. The
                // last line leaves the button interactable.
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().interactable = false;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    CardOnClick(child.gameObject);
                });
                child.GetComponent<Button>().interactable = true;
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "快手技能发动、可用黑色非“抢断”手牌当抢断！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Skill_KUAISHOU_OK_Button();
        });
        // Only the seat whose shown name matches the local user changes Yes. If no seat matches,
        // Yes keeps whatever state it had before.
        for (int CurrentPlayerID = 1; CurrentPlayerID < 7; CurrentPlayerID++)
        {
            string PlayerID = string.Format("Player{0}", CurrentPlayerID);
            if (Main.Find(PlayerID).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                if (ShowSelect == 0)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "没有黑色非“抢断”卡牌不能发动技能，点击取消继续出牌！";
                }
                else
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                }
            }
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        else
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        // Cancelling passes 52 to Skill_NO_Button. MEIHUO passes 54 to the same handler.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Skill_NO_Button(52);
        });
    }

    public void Skill_KUAISHOU_OK_Button()
    {
        // Sends one CSRoom_KUAISHOUSkill message for each raised card, carrying the user ID, card
        // ID and colour. If no card is raised, nothing is sent, but the dialog still closes.
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string CardName = child.name;
                char[] temp = new char[1];
                CardName.CopyTo(5, temp, 0, 1);
                string __temp = new string(temp);
                int CardID = 0;
                int.TryParse(__temp, out CardID);
                char[] temp_Color = new char[1];
                CardName.CopyTo(7, temp_Color, 0, 1);
                string __temp_Color = new string(temp_Color);
                int CardColor = 0;
                int.TryParse(__temp_Color, out CardColor);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_KUAISHOUSkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(CardID);
                protocol.AddInt(CardColor);
                NetMgr.srvConn.Send(protocol);
            }
        }
        SystemHint.gameObject.SetActive(false);
        // Restores the default confirm and cancel labels, because other flows may have relabelled
        // the shared dialog.
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }

    private void MEIHUO(int Parameter)//技能(魅惑)
    {
        int ShowSelect = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)//复原
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string CardName = child.name;
            char[] temp = new char[1];
            CardName.CopyTo(5, temp, 0, 1);
            string __temp = new string(temp);
            int CardID = 0;
            int.TryParse(__temp, out CardID);
            char[] temp_Color = new char[1];
            CardName.CopyTo(7, temp_Color, 0, 1);
            string __temp_Color = new string(temp_Color);
            int CardColor = 0;
            int.TryParse(__temp_Color, out CardColor);
            // Only colour 1 qualifies for this skill. Tinting, listener swapping and auto-raising
            // of the first card work as in KUAISHOU.
            if (CardColor == 1)
            {
                child.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Skill_CardClick(child);
                });
                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                child.GetComponent<Button>().interactable = true;
                if (ShowSelect == 0)
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    ShowSelect++;
                }
            }
            else
            {
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().interactable = false;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    CardOnClick(child.gameObject);
                });
                child.GetComponent<Button>().interactable = true;
            }
        }
        // Seats of opposing players become clickable, and each click calls FengJin_ShowSelect with
        // that seat's name.
        UserImgCanClick(FengJin_ShowSelect);
        SystemHint.Find("Message").GetComponent<Text>().text = "持球时使用一张红桃手牌，使一名对方球员无法使用“投篮”牌。";
        SystemHint.gameObject.SetActive(true);
        // Yes starts disabled even when a card was auto-raised. It is only enabled once
        // FengJin_ShowSelect records a target.
        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Skill_MEIHUO_OK_Button();
        });
        // With no colour-1 card, the message is replaced and Yes stays disabled, so only cancel is
        // useful.
        if (ShowSelect == 0)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint.Find("Message").GetComponent<Text>().text = "没有红桃卡牌不能发动技能，点击取消继续出牌！";
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        else
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Skill_NO_Button(54);
        });
    }

    public void FengJin_ShowSelect(string playerName)
    {
        // GameObject.Find returns one match per call, so the six passes remove up to six leftover
        // markers. The loop variable is not used in the lookup.
        for (int CurrentPlayerID = 1; CurrentPlayerID < 7; CurrentPlayerID++)
        {
            string PlayerID = string.Format("Player{0}", CurrentPlayerID);
            GameObject mySelect = GameObject.Find("mySelect(Clone)");
            if (mySelect != null)
            {
                DestroyImmediate(mySelect);
            }
        }
        // The new instance is named mySelect(Clone) by Instantiate, which is the name
        // Skill_MEIHUO_OK_Button and the cleanup above search for.
        GameObject oObject = Resources.Load<GameObject>("other/mySelect");
        GameObject target = Instantiate(oObject);//实例化
        // playerName is a seat name such as Player3 (as passed by UserImgCanClick), so the marker
        // sits under that seat's userImg.
        target.transform.SetParent(Main.Find(playerName + "/userImg"), false);
        int ShowSelect = 0;
        // Yes is enabled only if a card is still raised, so picking a target after lowering every
        // card keeps the skill blocked.
        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)
            {
                ShowSelect++;
            }
        }
        if (ShowSelect > 0)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
    }

    public void Skill_MEIHUO_OK_Button()
    {
        // Stays 0 if no seat carries the marker. The card messages below are still sent in that
        // case.
        int TargetID = 0;
        for (int CurrentPlayerID = 1; CurrentPlayerID < 7; CurrentPlayerID++)
        {
            string PlayerID = string.Format("Player{0}", CurrentPlayerID);
            if (Main.Find(PlayerID + "/userImg").Find("mySelect(Clone)") != null)
            {
                // Maps the seat's shown user name to a room entry to get the server ID. This reads
                // indices 0 to 5 of UserInfoList, so the list must hold at least six users.
                for (int TeamID = 0; TeamID < 6; TeamID++)
                {
                    if (data.matcRoom.UserInfoList[TeamID].userName == Main.Find(PlayerID).Find("name/UserName").GetComponent<Text>().text)
                    {
                        TargetID = data.matcRoom.UserInfoList[TeamID].ID;
                        // The marker is destroyed once it is read, so the next target selection
                        // starts with no seat marked.
                        DestroyImmediate(Main.Find(PlayerID + "/userImg").Find("mySelect(Clone)").gameObject);
                        break;
                    }
                }
            }
        }
        // One CSRoom_MEIHUOSkill message goes out for each raised card, with the user ID, target
        // ID, card ID and colour in that order.
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string CardName = child.name;
                char[] temp = new char[1];
                CardName.CopyTo(5, temp, 0, 1);
                string __temp = new string(temp);
                int CardID = 0;
                int.TryParse(__temp, out CardID);
                char[] temp_Color = new char[1];
                CardName.CopyTo(7, temp_Color, 0, 1);
                string __temp_Color = new string(temp_Color);
                int CardColor = 0;
                int.TryParse(__temp_Color, out CardColor);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_MEIHUOSkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(TargetID);
                protocol.AddInt(CardID);
                protocol.AddInt(CardColor);
                NetMgr.srvConn.Send(protocol);
            }
        }
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }

    public void UserImgCanClick(UnityEngine.Events.UnityAction<string> action)
    {
        // Gives all six seats a Button if they lack one and clears their listeners, so seats from
        // an earlier selection stop responding.
        for (int PlayerID = 1; PlayerID < 7; PlayerID++)
        {
            string PlayerNumber = string.Format("Player{0}", PlayerID);
            GameObject btn = Main.Find(PlayerNumber).gameObject;
            if (btn.GetComponent<Button>() == null)
            {
                btn.AddComponent<Button>();
            }
            btn.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        for (int MyTeamID = 0; MyTeamID < 6; MyTeamID++)
        {
            // Only users whose Team differs from data.MyTeam get a clickable seat; teammates'
            // seats stay inert.
            if (data.matcRoom.UserInfoList[MyTeamID].Team != data.MyTeam)
            {
                string __UserName = data.matcRoom.UserInfoList[MyTeamID].userName;
                for (int CurrentPlayerID = 1; CurrentPlayerID < 7; CurrentPlayerID++)
                {
                    string PlayerID = string.Format("Player{0}", CurrentPlayerID);
                    GameObject btn = Main.Find(PlayerID).gameObject;
                    string UserNameText = btn.transform.Find("name/UserName").GetComponent<Text>().text;
                    if (UserNameText == __UserName)
                    {
                        if (btn.GetComponent<Button>() == null)
                        {
                            btn.AddComponent<Button>();
                        }
                        btn.GetComponent<Button>().onClick.RemoveAllListeners();
                        // PlayerID is declared inside the loop body, so each lambda captures its
                        // own seat name rather than the last one.
                        btn.GetComponent<Button>().onClick.AddListener(() => action(PlayerID));
                    }
                }
            }
        }
    }

    private void QIANGGONG()//技能(抢攻)
    {
    }

    private void SHENYONG()//技能(深拥)
    {
    }
}
