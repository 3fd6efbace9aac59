/*
 * Handles the hand-card UI for the "执念" skill, applies the server's replies to skill plays, and
 * animates a ball passing between seats. ZHINIAN opens the hint dialog and makes every hand card
 * selectable through Skill_CardClick. Skill_ZHINIAN_OK_Button then sends each raised card to the
 * server, and SkillUesIsSuccess or OutCardSkillUesIsSuccess apply the reply: they remove the
 * played cards from data.CardList, refresh the table and call QuitSKillUserCardCanOut to decide
 * which cards stay playable. A card counts as selected when its world y is above MoveHeigth, and
 * selecting it moves it up 20 units scaled by Screen.width/1334. PassBallEffect tweens a ball
 * prefab between seats, and DestroyLanqiu removes the ball and shows the receiving seat's Flame;
 * DestroyLanqiu and DelayedShowBall both read the lastBall and currentBall fields to pick their
 * waits.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;



public partial class GameLayout : PanelBase
{
    #region 技能发动“执念”
    /// <summary>
    /// Puts the hand into skill-selection mode. Every card is lowered, tinted white, enabled and
    /// rewired so that a click only selects it, and the first card is raised as the default choice.
    /// The counter i ends at 1 when the hand has any card and at 0 when it is empty, and the dialog
    /// setup below depends on that value.
    /// </summary>
    void ZHINIAN(int Parameter)
    {
        int i = 0;
        foreach (Transform child in MySelfCard)
        {
            // Lowers any card still raised from an earlier selection, so that at most the default
            // card ends up raised.
            if (child.position.y > MoveHeigth)
            {
                // The offset is 20 units on a screen 1334 pixels wide and scales with width, so a
                // 2668-pixel-wide screen gives 40.
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            // Clearing the listeners first removes any earlier handler, such as CardOnClick added
            // by QuitSKillUserCardCanOut, so that a click now only selects the card.
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string copeCardName = child.name;
            char[] chsName = new char[1];
            copeCardName.CopyTo(7, chsName, 0, 1);
            string strName = new string(chsName);
            int cardName = 0;
            int.TryParse(strName, out cardName);
            // The lambda captures this loop's child, so each button selects its own card.
            child.GetComponent<Button>().onClick.AddListener(() => { Skill_CardClick(child); });
            child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
            child.GetComponent<Button>().interactable = true;
            // Only the first card in sibling order is raised, and i never goes above 1.
            if (i == 0)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                i++;
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "“执念”技能发动、可使用一张手牌获得篮板球！";
        SystemHint.gameObject.SetActive(true);
        // The confirm button is wired only when at least one card exists.
        if (i == 1)
        {
            SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_ZHINIAN_OK_Button(); });
        }

        // With an empty hand the confirm button is disabled and the message is replaced by one
        // telling the player to cancel and keep playing.
        if (i == 0)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint.Find("Message").GetComponent<Text>().text = "手牌不足不能发动技能，点击取消继续出牌！";
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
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
        // Cancel always calls Skill_NO_Button with 75, whatever Parameter was.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => { Skill_NO_Button(75); });
    }
    /// <summary>
    /// Sends one CSRoom_ZHINIANSkill request for each raised card. Skill_CardClick keeps a single
    /// card raised, so this is usually one request. The digit at name index 5 is sent as the card
    /// name value and the digit at index 7 as the color. For example, a card whose name has '3' at
    /// index 5 and '2' at index 7 sends 3 and 2. A non-digit character parses to 0, and a name
    /// shorter than eight characters makes CopyTo throw.
    /// </summary>
    public void Skill_ZHINIAN_OK_Button()
    {
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string copeCardName = child.name;
                char[] chsName = new char[1];
                copeCardName.CopyTo(5, chsName, 0, 1);
                string strName = new string(chsName);
                int cardName = 0;
                int.TryParse(strName, out cardName);


                char[] chsColor = new char[1];
                copeCardName.CopyTo(7, chsColor, 0, 1);
                string strColor = new string(chsColor);
                int cardColor = 0;
                int.TryParse(strColor, out cardColor);
                //发送技能发动协议//技能名字//卡牌UserID           技能ID        卡牌序号                                        
                ProtocolBytes protocol = new ProtocolBytes();
                // ProtocolBytes is read back by position, as the handlers below do with start, so
                // the order of these Add calls is part of the message format.
                protocol.AddString("CSRoom_ZHINIANSkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(cardName);
                protocol.AddInt(cardColor);
                NetMgr.srvConn.Send(protocol);
            }
        }
        // Hides the dialog and restores the default confirm and cancel labels, whether or not any
        // request was sent.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }

    /// <summary>
    /// Makes card the single raised card. If card is lowered, every raised card is lowered and then
    /// this one is raised. Clicking a card that is already raised leaves it up, so clicking it
    /// again does not clear the selection. The effect sound plays on every click when a Root object
    /// exists.
    /// </summary>
    public void Skill_CardClick(Transform card)
    {
        if (card.position.y < MoveHeigth)
        {
            foreach (Transform child in MySelfCard)
            {
                if (child.position.y > MoveHeigth)
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                }
            }
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
        }
        // GameObject.Find looks up the object by name on each click and returns null when no
        // active object has that name, so the sound is skipped in that case.
        GameObject music = GameObject.Find("Root");
        if (music != null)
        {
            Music effect = music.GetComponent<Music>();
            effect.PlayEffectMusic(22);
        }
    }
    /// <summary>
    /// 发动技能后卡牌可使用状态
    /// </summary>
    /// <param name="state">state= 0：自己投篮 state = 1：对方投篮</param>
    public void QuitSKillUserCardCanOut(int state)
    {
        // Scans seats Player1 to Player6 for the one whose name label equals the local user's
        // name, and sets up cards only for that seat. The break after setup stops at the first
        // match. If no seat matches, nothing changes before the GAMESTATE check at the end.
        for (int i = 1; i < 7; i++)
        {
            string strPlayer1 = string.Format("Player{0}", i);
            if (Main.Find(strPlayer1).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                SetSkillButtonClick(state);
                // Under this status label, cards with name values 0, 1 and 3 become playable
                // through CardOnClick. Other cards are greyed and get no click handler, although
                // their buttons stay interactable.
                if (Main.Find(strPlayer1).Find("zhuangtai/State").GetComponent<Text>().text == "摆脱盯防")
                {
                    foreach (Transform child in MySelfCard)
                    {
                        if (child.position.y > MoveHeigth)
                        {
                            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                        }
                        child.GetComponent<Button>().onClick.RemoveAllListeners();
                        string copeCardName = child.name;
                        char[] chsName = new char[1];
                        copeCardName.CopyTo(5, chsName, 0, 1);
                        string strName = new string(chsName);
                        int cardName = 0;
                        int.TryParse(strName, out cardName);
                        if (cardName == 0 || cardName == 3 || cardName == 1)
                        {
                            child.GetComponent<Button>().interactable = true;
                            child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                            child.GetComponent<Button>().onClick.AddListener(() => { CardOnClick(child.gameObject); });
                        }
                        else
                        {
                            //如果是暗手牌，取消点击事件
                            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                            child.GetComponent<Button>().interactable = true;
                        }
                    }
                    break;
                }
                else
                {
                    // Under any other status, name values 0, 1 and 2 are candidates, and whether a
                    // value 2 card is playable depends on the attack versus defense check below.
                    if (Main.Find(strPlayer1).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")
                    {
                        foreach (Transform child in MySelfCard)
                        {
                            if (child.position.y > MoveHeigth)
                            {
                                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                            }
                            child.GetComponent<Button>().onClick.RemoveAllListeners();
                            string copeCardName = child.name;
                            char[] chsName = new char[1];
                            copeCardName.CopyTo(5, chsName, 0, 1);
                            string strName = new string(chsName);
                            int cardName = 0;
                            int.TryParse(strName, out cardName);
                            if (cardName == 0 || cardName == 2 || cardName == 1)
                            {
                                bool attackerisNotOppositeDefenser = false;
                                // Finds the local user in the first six slots of UserInfoList,
                                // then finds the role of the user whose ID equals its
                                // ContraPositionID. If that user is not found, the role ID stays
                                // 0. A role missing from RoleInfoList leaves its attack or defense
                                // at 0.
                                for (int j = 0; j < 6; j++)
                                {
                                    if (data.matcRoom.UserInfoList[j].ID == data.MyUser.ID)
                                    {
                                        int ContraPositionID = data.matcRoom.UserInfoList[j].ContraPositionID;
                                        int contradefenserID = 0;
                                        for (int k = 0; k < 6; k++)
                                        {
                                            if (data.matcRoom.UserInfoList[k].ID == ContraPositionID)
                                            {
                                                contradefenserID = data.matcRoom.UserInfoList[k].RoleID;
                                                break;
                                            }
                                        }
                                        int roleAttack = 0;
                                        int roleDefense = 0;
                                        foreach (Role role in data.RoleInfoList)
                                        {
                                            if (role.roleId == data.matcRoom.UserInfoList[j].RoleID)
                                            {
                                                roleAttack = role.roleAttack;
                                            }
                                            if (role.roleId == contradefenserID)
                                            {
                                                roleDefense = role.roleDefense;
                                            }
                                        }
                                        // The comparison is strictly greater: attack 5 against
                                        // defense 4 makes value 2 cards playable, while 4 against
                                        // 4 greys them.
                                        if (roleAttack > roleDefense)
                                        {
                                            attackerisNotOppositeDefenser = true;
                                        }
                                        break;
                                    }

                                }
                                // When the check passes, all three candidate values are playable.
                                // When it fails, only value 2 is greyed, and values 0 and 1 stay
                                // playable.
                                if (attackerisNotOppositeDefenser)
                                {
                                    child.GetComponent<Button>().interactable = true;
                                    child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                                    child.GetComponent<Button>().interactable = true;
                                    child.GetComponent<Button>().onClick.AddListener(() => { CardOnClick(child.gameObject); });
                                }
                                else if (cardName == 2)
                                {
                                    child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                                    child.GetComponent<Button>().interactable = true;

                                }
                                else
                                {
                                    child.GetComponent<Button>().interactable = true;
                                    child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                                    child.GetComponent<Button>().interactable = true;
                                    child.GetComponent<Button>().onClick.AddListener(() => { CardOnClick(child.gameObject); });
                                }
                            }
                            else
                            {
                                // Cards outside the candidate set are greyed here but still
                                // receive CardOnClick.
                                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                                child.GetComponent<Button>().interactable = true;
                                child.GetComponent<Button>().onClick.RemoveAllListeners();
                                child.GetComponent<Button>().onClick.AddListener(() => { CardOnClick(child.gameObject); });

                                child.GetComponent<Button>().interactable = true;
                            }
                        }
                        break;
                    }
                }
            }

        }
        // Runs after the seat setup and overrides it. In GAMESTATE 0 or 3, every card is disabled,
        // stripped of handlers and greyed.
        if (GAMESTATE == 0 || GAMESTATE == 3)
        {
            foreach (Transform child in MySelfCard)
            {
                child.GetComponent<Button>().interactable = false;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            }
        }
    }

    #endregion

    /// <summary>
    /// Applies the server's reply to a skill request. The fields are read in order: protocol name,
    /// user ID, then a result flag, where 1 means success. On success, the raised cards are taken
    /// as the cards played. Each one is added to skillOutCardList and removed from data.CardList by
    /// matching name and color.
    /// </summary>
    public void SkillUesIsSuccess(ProtocolBase protoBase)
    {
        List<CardClass> skillOutCardList = new List<CardClass>();
        int start = 0;
        // The cast throws InvalidCastException if protoBase is not a ProtocolBytes.
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);

        int userID = protocol.GetInt(start, ref start);
        int Parameter = protocol.GetInt(start, ref start);
        if (Parameter == 1)
        {
            foreach (Transform child in MySelfCard)
            {
                if (child.transform.position.y > MoveHeigth)
                {
                    string copeCardName = child.name;
                    char[] chsName = new char[1];
                    copeCardName.CopyTo(5, chsName, 0, 1);
                    string strName = new string(chsName);
                    int cardName = 0;
                    int.TryParse(strName, out cardName);
                    int cardNamex = cardName;
                    char[] chsColor = new char[1];
                    copeCardName.CopyTo(7, chsColor, 0, 1);
                    string strColor = new string(chsColor);
                    int cardColor = 0;
                    int.TryParse(strColor, out cardColor);
                    int cardColorx = cardColor;
                    CardClass card = new CardClass();
                    card.CardName = cardName;
                    card.CardColor = cardColor;
                    skillOutCardList.Add(card);
                    // Only the first matching entry is removed; the break leaves any duplicate
                    // copy in the list.
                    for (int i = 0; i < data.CardList.Count; i++)
                    {
                        if (data.CardList[i].CardName == cardName && data.CardList[i].CardColor == cardColor)
                        {
                            data.CardList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            // Exactly one card goes through the single-card display. Any other count, including
            // zero, passes the whole list to DeleteOutCardList.
            if (skillOutCardList.Count == 1)
            {
                AddCardToShowOutHandCard(skillOutCardList[0].CardName, skillOutCardList[0].CardColor);
                GameObject music = GameObject.Find("Root");
                if (music != null)
                {
                    Music effect = music.GetComponent<Music>();
                    effect.PlayEffectMusic(21);
                }
            }
            else
            {
                DeleteOutCardList(skillOutCardList);
                GameObject music = GameObject.Find("Root");
                if (music != null)
                {
                    Music effect = music.GetComponent<Music>();
                    effect.PlayEffectMusic(21);
                }
            }
            ShowOutHandCard.gameObject.SetActive(true);
            //刷新UI数据//刷新玩家卡牌UI
            ShowMyHandCard();
            RefreshInformation_();
        }
        else
        {
            //技能失败
        }
        // Runs whether or not the skill succeeded, and reads the first six entries of
        // UserInfoList. If the local user's entry has HoldBallStart 0, QuitSKillUserCardCanOut is
        // called with state 0 for role 19 and 1 for any other role. Any other HoldBallStart lowers
        // raised cards and greys the whole hand without changing their handlers.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID && data.matcRoom.UserInfoList[i].HoldBallStart == 0)
            {
                print(data.matcRoom.UserInfoList[i].RoleID + "data.matcRoom.UserInfoList[" + i + "].RoleID");
                if (data.matcRoom.UserInfoList[i].RoleID == 19)
                {
                    QuitSKillUserCardCanOut(0);
                }
                else
                {
                    QuitSKillUserCardCanOut(1);
                }

            }
            else if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                foreach (Transform child in MySelfCard)
                {
                    if (child.position.y > MoveHeigth)
                    {
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                    }
                    child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }
            }
        }
        // Removes the selection marker clone from each seat's avatar. DestroyImmediate takes it
        // out of the hierarchy at once, so a later Find in the same frame does not see it.
        for (int j = 1; j < 7; j++)
        {
            string strPlayer = string.Format("Player{0}", j);
            Transform mySelect = Main.Find(strPlayer + "/userImg").Find("mySelect(Clone)");
            if (mySelect != null)
            {
                DestroyImmediate(mySelect.gameObject);
            }
        }
        // The dialog is hidden on both success and failure.
        SystemHint.gameObject.SetActive(false);
    }

    /// <summary>
    /// 出牌使用技能是否成功
    /// </summary>
    /// <param name="protoBase"></param>
    public void OutCardSkillUesIsSuccess(ProtocolBase protoBase)
    {
        // Follows the same flow as SkillUesIsSuccess for skills played with a card. The difference
        // is that the reply carries a talent name string after the result flag, and that name is
        // passed to the Skill display variants.
        List<CardClass> skillOutCardList = new List<CardClass>();
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int userID = protocol.GetInt(start, ref start);
        int Parameter = protocol.GetInt(start, ref start);
        // This read must come after the flag, because start advances past each field as it is
        // read.
        string talentName = protocol.GetString(start, ref start);
        if (Parameter == 1)
        {
            foreach (Transform child in MySelfCard)
            {
                if (child.transform.position.y > MoveHeigth)
                {
                    string copeCardName = child.name;
                    char[] chsName = new char[1];
                    copeCardName.CopyTo(5, chsName, 0, 1);
                    string strName = new string(chsName);
                    int cardName = 0;
                    int.TryParse(strName, out cardName);
                    int cardNamex = cardName;

                    char[] chsColor = new char[1];
                    copeCardName.CopyTo(7, chsColor, 0, 1);
                    string strColor = new string(chsColor);
                    int cardColor = 0;
                    int.TryParse(strColor, out cardColor);
                    int cardColorx = cardColor;
                    CardClass card = new CardClass();
                    card.CardName = cardName;
                    card.CardColor = cardColor;
                    skillOutCardList.Add(card);
                    for (int i = 0; i < data.CardList.Count; i++)
                    {
                        if (data.CardList[i].CardName == cardName && data.CardList[i].CardColor == cardColor)
                        {
                            data.CardList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            if (skillOutCardList.Count == 1)
            {
                AddCardToShowOutHandCardSkill(skillOutCardList[0].CardName, skillOutCardList[0].CardColor, talentName);
                GameObject music = GameObject.Find("Root");
                if (music != null)
                {
                    Music effect = music.GetComponent<Music>();
                    effect.PlayEffectMusic(21);
                }
            }
            else
            {
                DeleteSkillOutCardList(skillOutCardList, talentName);
                GameObject music = GameObject.Find("Root");
                if (music != null)
                {
                    Music effect = music.GetComponent<Music>();
                    effect.PlayEffectMusic(21);
                }
            }


            //设置卡牌状态
            QuitSKillUserCardCanOut(0);
            // QuitSKillUserCardCanOut(0) has already run just above. The loop below may run it
            // again with state 1 or grey the hand, and that later step sets the final card state.
            ShowOutHandCard.gameObject.SetActive(true);
            //刷新UI数据//刷新玩家卡牌UI
            ShowMyHandCard();
            RefreshInformation_();
        }
        else
        {
            //技能失败
        }
        // Uses the same six-slot scan as SkillUesIsSuccess, so the HoldBallStart and role rules
        // there apply here too.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID && data.matcRoom.UserInfoList[i].HoldBallStart == 0)
            {
                print(data.matcRoom.UserInfoList[i].RoleID + "data.matcRoom.UserInfoList[" + i + "].RoleID   卡牌发动");
                if (data.matcRoom.UserInfoList[i].RoleID == 19)
                {
                    QuitSKillUserCardCanOut(0);
                }
                else
                {
                    QuitSKillUserCardCanOut(1);
                }
            }
            else if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                foreach (Transform child in MySelfCard)
                {
                    if (child.position.y > MoveHeigth)
                    {
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                    }
                    child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }
            }
        }
        for (int j = 1; j < 7; j++)
        {
            string strPlayer = string.Format("Player{0}", j);
            Transform mySelect = Main.Find(strPlayer + "/userImg").Find("mySelect(Clone)");
            if (mySelect != null)
            {
                DestroyImmediate(mySelect.gameObject);
            }
        }
        SystemHint.gameObject.SetActive(false);
    }


    /// <summary>
    /// Animates a ball from seat last to seat current. Seats 1 to 3 and 4 to 6 are treated as two
    /// sides. A pass within a side takes 0.5 s and shifts both ends by the same offset, chosen by
    /// team 1 or 2. A pass across sides takes 1.1 s and shifts the two ends differently. For
    /// example, last 2, current 5, team 1 starts at seat 2's x-34, y+14 and ends at seat 5's x+221,
    /// y-14. When the two seats are equal, the method returns before anything is created.
    /// </summary>
    public void PassBallEffect(int last, int current, int team)
    {
        if (last == current)
        {
            return;
        }

        string strPlayer1 = string.Format("Player{0}", last);
        // Transform.Find returns null for a seat that Main does not hold, so a seat number outside
        // that range throws on the next Find.
        Transform transFlame = Main.Find(strPlayer1);
        Transform trfPlayer1 = transFlame.Find("Flame");
        strPlayer1 += "/Flame";

        string strPlayer2 = string.Format("Player{0}", current);
        Transform transFlame1 = Main.Find(strPlayer2);
        Transform trfPlayer2 = transFlame1.Find("Flame");
        strPlayer2 += "/Flame";
        // The clone is named lanqiu(Clone), which is the name DestroyLanqiu searches for.
        GameObject ballPrefab = Resources.Load<GameObject>("other/lanqiu");
        GameObject ball = UnityEngine.Object.Instantiate(ballPrefab);


        ball.transform.SetParent(Midle.Find("OutCardPlay").transform, false);
        // Finding PlayerN/Flame and taking its parent gives the PlayerN seat itself, so these
        // positions are in the local space of Main's children.
        Vector3 lastPostion = Main.Find(strPlayer1).parent.transform.localPosition;
        Vector3 currentPostion = Main.Find(strPlayer2).parent.transform.localPosition;

        // A team value other than 1 or 2 leaves both positions unshifted, but the ball still
        // tweens.
        if ((last < 4 && current < 4) || (last > 3 && current > 3))
        {
            if (team == 1)
            {
                lastPostion.x = lastPostion.x + 221;
                lastPostion.y = lastPostion.y + 14;
                currentPostion.x = currentPostion.x + 221;
                currentPostion.y = currentPostion.y + 14;
            }
            if (team == 2)
            {
                lastPostion.x = lastPostion.x - 34;
                lastPostion.y = lastPostion.y + 14;
                currentPostion.x = currentPostion.x - 34;
                currentPostion.y = currentPostion.y + 14;
            }
        }
        else if ((last < 4 && current > 3) || (last > 3 && current < 4))
        {

            if (team == 2)
            {
                lastPostion.x = lastPostion.x + 221;
                lastPostion.y = lastPostion.y + 14;
                currentPostion.x = currentPostion.x - 34;
                currentPostion.y = currentPostion.y - 14;
            }
            if (team == 1)
            {
                lastPostion.x = lastPostion.x - 34;
                lastPostion.y = lastPostion.y + 14;
                currentPostion.x = currentPostion.x + 221;
                currentPostion.y = currentPostion.y - 14;
            }

        }
        ball.transform.localPosition = lastPostion;
        ball.gameObject.SetActive(true);
        ball.gameObject.AddComponent<DOTweenAnimation>();
        Tween tween = null;



        if ((last < 4 && current < 4) || (last > 3 && current > 3))
        {
            tween = ball.transform.DOLocalMove(currentPostion, 0.5f, false);
        }
        if ((last < 4 && current > 3) || (last > 3 && current < 4))
        {
            tween = ball.transform.DOLocalMove(currentPostion, 1.1f, false);
        }
        // Hides the passer's Flame; DestroyLanqiu turns on the receiver's Flame when the ball is
        // removed.
        Main.Find(strPlayer1).gameObject.SetActive(false);
        if (tween != null)
        {
            tween.SetEase(Ease.Linear);
        }

        tween.SetAutoKill(true);
        // Starting the coroutine by name passes current as its single argument. DestroyLanqiu
        // picks its wait from the lastBall and currentBall fields, not from the last argument.
        StartCoroutine("DestroyLanqiu", current);
    }

    /// <summary>
    /// Waits until just before the tween ends (0.48 s against 0.5 s, and 1.07 s against 1.1 s),
    /// removes the ball, shows the receiver's Flame, and after 0.02 s removes any further lanqiu
    /// clone. The two side tests cover every integer value, so exactly one wait applies. lastBall
    /// is set to current before waiting, so the next pass is measured from this seat.
    /// </summary>
    private IEnumerator DestroyLanqiu(int current)
    {
        string strCurrent = string.Format("Player{0}", current);
        strCurrent += "/Flame";
        float time = 0;
        if ((lastBall < 4 && currentBall < 4) || (lastBall > 3 && currentBall > 3))
        {
            time = 0.48f;
        }
        if ((lastBall < 4 && currentBall > 3) || (lastBall > 3 && currentBall < 4))
        {
            time = 1.07f;
        }
        lastBall = current;
        yield return new WaitForSeconds(time);
        GameObject lanqiu = null;
        // Searches from OutCardPlay, where PassBallEffect parents the ball, so the ball is found
        // even if it is inactive.
        lanqiu = FindHideChildGameObject(Midle.Find("OutCardPlay").gameObject, "lanqiu(Clone)");

        if (lanqiu != null)
        {
            Destroy(lanqiu);
        }

        Main.Find(strCurrent).gameObject.SetActive(true);
        // Destroy takes effect at the end of the frame, so after this pause the first ball is gone
        // and the next search finds a second clone if one exists.
        yield return new WaitForSeconds(0.02f);

        GameObject lanqiuTrf = null;
        lanqiuTrf = FindHideChildGameObject(Midle.Find("OutCardPlay").gameObject, "lanqiu(Clone)");
        if (lanqiuTrf != null)
        {
            Destroy(lanqiuTrf);
        }
    }

    /// <summary>
    /// Depth-first search that also reaches inactive objects, because it walks the transform
    /// children directly instead of using GameObject.Find. It returns the parent itself if its name
    /// matches; otherwise it returns the first match in child order. Any child named Midle is
    /// skipped together with its whole subtree. Returns null when nothing matches.
    /// </summary>
    GameObject FindHideChildGameObject(GameObject parent, string childName)
    {
        if (parent.name == childName)
        {
            return parent;
        }
        if (parent.transform.childCount < 1)
        {
            return null;
        }
        GameObject go = null;
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            GameObject childGo = parent.transform.GetChild(i).gameObject;
            if (childGo.name == "Midle")
            {
                continue;
            }
            go = FindHideChildGameObject(childGo, childName);
            if (go != null)
            {
                break;
            }
        }
        return go;
    }


    /// <summary>
    /// Activates Hold after 0.5 s for a pass within a side or 1.5 s for a pass across sides, judged
    /// by lastBall and currentBall. As in DestroyLanqiu, every integer pair falls into exactly one
    /// of the two cases.
    /// </summary>
    IEnumerator DelayedShowBall(Transform Hold)
    {
        float time = 0;
        if ((lastBall < 4 && currentBall < 4) || (lastBall > 3 && currentBall > 3))
        {
            time = 0.5f;
        }
        if ((lastBall < 4 && currentBall > 3) || (lastBall > 3 && currentBall < 4))
        {
            time = 1.5f;
        }
        yield return new WaitForSeconds(time);
        Hold.gameObject.SetActive(true);
    }

}
