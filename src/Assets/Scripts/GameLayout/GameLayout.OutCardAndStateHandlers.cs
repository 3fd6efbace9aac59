/*
 * Handles server messages during a card match, plus a few button handlers for the local hand. Each
 * protocol handler casts to ProtocolBytes and reads fields in a fixed order, passing one cursor
 * `start` by ref so each read moves it forward. The handlers write the results into the seat
 * records in data.matcRoom.UserInfoList and then redraw the UI. The hand is the set of children
 * under MySelfCard. A card counts as selected when its y position is above MoveHeigth, and it is
 * raised or lowered by 20 units scaled by Screen.width/1334. Card object names hold the card-name
 * digit at character 5 and the colour digit at character 7.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Threading;
public partial class GameLayout : PanelBase
{
    #region 技能、封禁神佑、策略响应协议
    //技能响应
    public void OtherUserSkillOutCard(ProtocolBase protoBase)
    {
        // The cursor starts at 0 and each Get call moves it past the value it read. The field
        // order must match the sender: protocol name, result, user id, skill name, card count,
        // then one (name, colour) pair per card.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int res = proto.GetInt(start, ref start);
        int userId = proto.GetInt(start, ref start);
        string skillName = proto.GetString(start, ref start);
        int outCardNum = proto.GetInt(start, ref start);
        Debug.Log(protoName + "技能名：" + skillName);
        //UI层响应
        //隐藏叫牌信息
        if (SystemHint != null)
        {
            // Clears any pending prompt, because another player's skill play ends whatever the
            // local player was being asked.
            SystemHint.gameObject.SetActive(false);
        }
        if (MySelfCard != null)
        {
            // Greys out every card in the local hand. Buttons are switched back on further down,
            // so only the tint marks them as inactive here.
            foreach (Transform card in MySelfCard)
            {
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            }
        }
        // Runs once per played card and reads two ints each time. If outCardNum does not match the
        // number of pairs sent, every later read is misaligned.
        for (int index = 0; index < outCardNum; index++)
        {
            int cardName = proto.GetInt(start, ref start);
            int cardColor = proto.GetInt(start, ref start);
            //生成一张卡牌
            GameObject outCard = Resources.Load<GameObject>("other/ShowSkillCard");
            GameObject outCard_obj = GameObject.Instantiate(outCard);
            outCard_obj.transform.localScale = Vector2.one * outCardFixSize;
            // Scans all six seats, so UserInfoList must hold at least six entries or this throws.
            for (int i = 0; i < 6; i++)
            {
                if (data.matcRoom.UserInfoList[i].ID == userId)
                {
                    RoomUserInfo roomUser = new RoomUserInfo();
                    int index1 = 0;
                    // Looks for the Player1..Player6 UI slot that shows this user's name. If no
                    // slot matches, index1 stays 0.
                    for (int j = 1; j < 7; j++)
                    {
                        string path = string.Format("Player{0}/name/UserName", j);
                        string userName = Main.Find(path).GetComponent<Text>().text;
                        if (data.matcRoom.UserInfoList[i].userName == userName)
                        {
                            index1 = j;
                        }
                    }
                    int teamIndex = 0;
                    // Slots 1–3 give teamIndex 4 and slots 4–6 give 3. An unmatched index1 of 0
                    // also takes the first branch. For example, slot 2 gives teamIndex 4, so the
                    // sprite used is UserOutCardColor[3].
                    if (index1 <= 3)
                    {
                        teamIndex = 4;
                    }
                    else if (index1 >= 4)
                    {
                        teamIndex = 3;
                    }
                    outCard_obj.GetComponent<Image>().sprite = UserOutCardColor[teamIndex - 1];
                    outCard_obj.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[cardName];
                    outCard_obj.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[cardColor];
                    outCard_obj.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[cardName];
                    // Card names 0, 1 and 2 get one category caption and every other card name
                    // gets the other. cardName also indexes OutCardName and CardNameImage
                    // directly, so it must be in range for those arrays.
                    if (cardName == 0 || cardName == 1 || cardName == 2)
                        outCard_obj.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    else
                        outCard_obj.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
                    outCard_obj.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[teamIndex - 1];//卡牌颜色
                    outCard_obj.transform.Find("SkillName").GetComponent<Text>().text = skillName;
                    // The flag follows the team chosen above: teamIndex 4 gets RedFlag and 3 gets
                    // BlueFlag. RoleID is used 1-based, so RoleID 1 maps to UserPng[0].
                    if (teamIndex == 4)
                    {
                        AddCardFlag(RedFlag, outCard_obj.transform, UserPng[data.matcRoom.UserInfoList[i].RoleID - 1]);
                    }
                    else if (teamIndex == 3)
                    {
                        AddCardFlag(BlueFlag, outCard_obj.transform, UserPng[data.matcRoom.UserInfoList[i].RoleID - 1]);
                    }
                }
            }

            // The entries in PlayerOutCard_obj are counted by enumeration to pick a slot. Counts
            // 0–4 use CardPosition[count], and from the fifth card on every card lands on
            // CardPosition[4]. For example, 3 entries give CardPosition[3] and 7 give
            // CardPosition[4].
            Vector3 nextPosi = Vector3.zero;
            int NumCard = 0;
            foreach (var item in PlayerOutCard_obj)
            {
                NumCard++;
            }
            if (NumCard < 5)
                nextPosi = CardPosition[NumCard].localPosition;
            else
                nextPosi = CardPosition[4].localPosition;
            // Finds the seat again, then the UI slot showing that name, so the fly-in animation
            // starts from that player's panel and ends at the slot picked above.
            for (int j = 0; j < 6; j++)
            {
                if (data.matcRoom.UserInfoList[j].ID == userId)
                {
                    for (int i = 1; i < 7; i++)
                    {
                        string path = string.Format("Player{0}", i);
                        string Name = Main.Find(path + "/name/UserName").GetComponent<Text>().text;
                        if (Name == data.matcRoom.UserInfoList[j].userName)
                        {
                            //出牌特效
                            Vector3 StartPos = Main.Find(path).transform.localPosition;
                            PlayerOutCardEffect(outCard, outCard_obj, StartPos, nextPosi, skillName);
                            // The coroutine is started by name string, so renaming
                            // DeleteEffectAndShowSkillOutHandCard breaks this call without a
                            // compile error. It receives the spawned card object.
                            StartCoroutine("DeleteEffectAndShowSkillOutHandCard", outCard_obj);//特效是自动删除
                            break;
                        }
                    }
                    break;
                }
            }
            //出牌音效
            GameObject go = GameObject.Find("Root");
            if (go != null)
            {
                Music music = go.GetComponent<Music>();
                music.PlayEffectMusic(21);
            }
        }

        // Drops any card the local player had raised, using the same offset used to raise it, so a
        // pending selection is cancelled by the other player's play.
        foreach (Transform card in MySelfCard)
        {
            if (card.transform.position.y > MoveHeigth)
            {
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * ((float)Screen.width / 1334), card.transform.position.z);
            }
        }
        // Turns every hand button back on after the greying above. The tint stays, so the cards
        // look inactive but still react to clicks.
        foreach (Transform card in MySelfCard)
        {
            card.GetComponent<Button>().interactable = true;
        }

        //游戏开始就消失
        Transform StartGame = Main.Find("StartGame");
        if (StartGame != null)
        {
            if (StartGame.gameObject.activeSelf)
            {
                StartGame.gameObject.SetActive(false);//开始游戏动画
                trumpet.gameObject.SetActive(true);
            }
        }
    }
    //手牌上浮
    public void ClickUpOne(Button card)
    {
        // Single-select behaviour: every raised card is lowered first, then the clicked one is
        // raised. Clicking a card that is already raised lowers it and raises it again, so it
        // stays selected.
        foreach (Transform card1 in MySelfCard)
        {
            if (card1.transform.position.y > MoveHeigth)
            {
                card1.transform.position = new Vector3(card1.transform.position.x, card1.transform.position.y - 20 * ((float)Screen.width / 1334), card1.transform.position.z);
            }
        }
        // The offset scales with screen width against a 1334 base. A width of 1334 gives 20 units
        // and a width of 667 gives 10.
        card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * ((float)Screen.width / 1334), card.transform.position.z);
        GameObject go = GameObject.Find("Root");
        if (go != null)
        {
            Music music = go.GetComponent<Music>();
            music.PlayEffectMusic(22);
        }
    }
    /// <summary>
    /// Multi-select for discarding, capped at CardNumber raised cards. It also keeps the confirm
    /// button enabled only while something is selected.
    /// </summary>
    public void ClickUpMany(Transform card, int CardNumber)
    {
        SystemHint.Find("Message").GetComponent<Text>().text = "是否弃掉所选择的牌！";
        // Counts the cards raised before this click changes anything, to test against the
        // CardNumber limit.
        int num = 0;
        foreach (Transform card1 in MySelfCard)
        {
            if (card1.transform.position.y > MoveHeigth)
            {
                num++;
            }
        }
        // Clicking a raised card deselects it, so a click acts as a toggle.
        if (card.position.y > MoveHeigth)
        {
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * ((float)Screen.width / 1334), card.transform.position.z);
        }
        else
        {
            // At the limit, the first raised card in hierarchy order is lowered before the clicked
            // card is raised, so the count stays at CardNumber. For example, with a limit of 2 and
            // two cards raised, clicking a third lowers the first and raises the third.
            if (num >= CardNumber)
            {
                foreach (Transform card1 in MySelfCard)
                {
                    if (card1.transform.position.y > MoveHeigth)
                    {
                        card1.transform.position = new Vector3(card1.transform.position.x, card1.transform.position.y - 20 * ((float)Screen.width / 1334), card1.transform.position.z);
                        break;
                    }
                }
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * ((float)Screen.width / 1334), card.transform.position.z);

            }
            else
            {
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * ((float)Screen.width / 1334), card.transform.position.z);
            }
        }
        // Recounts after the change so the Yes button matches the final selection: enabled with
        // one or more raised cards, disabled with none.
        int num1 = 0;
        foreach (Transform card1 in MySelfCard)
        {
            if (card1.transform.position.y > MoveHeigth)
            {
                num1++;
            }
        }
        if (num1 > 0)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
        GameObject go = GameObject.Find("Root");
        if (go != null)
        {
            Music music = go.GetComponent<Music>();
            music.PlayEffectMusic(22);
        }
    }
#endregion

#region 改变封禁、神佑、策略状态
    public void ChangeMakerState(ProtocolBase protoBase)
    {
        // userStateDic is emptied before the new snapshot is read.
        userStateDic.Clear();
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int res = proto.GetInt(start, ref start);
        // Each record is nine ints in fixed order: user id, contra position, maker state,
        // trusteeship, then five flags where 1 means active.
        int count = proto.GetInt(start, ref start);
        for (int i = 0; i < count; i++)
        {
            int userId = proto.GetInt(start, ref start);
            int contraID = proto.GetInt(start, ref start);
            int makerState = proto.GetInt(start, ref start);
            int tuoguan = proto.GetInt(start, ref start);
            int fengjinshenzhu = proto.GetInt(start, ref start);
            int caina = proto.GetInt(start, ref start);
            int ziruide = proto.GetInt(start, ref start);
            int kuangbao = proto.GetInt(start, ref start);
            int xuanzhuan = proto.GetInt(start, ref start);
            for (int j = 0; j < 6; j++)
            {
                if (data.matcRoom.UserInfoList[j].ID == userId)
                {
                    data.matcRoom.UserInfoList[j].ContraPositionID = contraID;
                    data.matcRoom.UserInfoList[j].MakerState = makerState;
                    data.matcRoom.UserInfoList[j].TuoGuanState = tuoguan;
                    // ShowTrusteeship runs for every matched user on every message, whatever the
                    // value, so the trusteeship display always follows the server.
                    ShowTrusteeship(userId, tuoguan);//是否托管
                    // UserState is rebuilt from scratch on each message, so a flag missing from
                    // this snapshot removes that state. Active flags are stored as the codes 8,
                    // 10, 6, 5 and 9, which the ChangStateToUI overloads read back.
                    data.matcRoom.UserInfoList[j].UserState.Clear();
                    if (fengjinshenzhu == 1)
                    {
                        if (!data.matcRoom.UserInfoList[j].UserState.Contains(8))//检查添加的技能是否是已选技能
                            data.matcRoom.UserInfoList[j].UserState.Add(8);
                    }
                    if (ziruide == 1)
                    {
                        if (!data.matcRoom.UserInfoList[j].UserState.Contains(10))
                            data.matcRoom.UserInfoList[j].UserState.Add(10);
                    }
                    if (caina == 1)
                    {
                        if (!data.matcRoom.UserInfoList[j].UserState.Contains(6))
                            data.matcRoom.UserInfoList[j].UserState.Add(6);
                    }
                    if(kuangbao == 1)
                    {
                        if (!data.matcRoom.UserInfoList[j].UserState.Contains(5))
                            data.matcRoom.UserInfoList[j].UserState.Add(5);
                    }
                    if (xuanzhuan == 1)
                    {
                        if (!data.matcRoom.UserInfoList[j].UserState.Contains(9))
                            data.matcRoom.UserInfoList[j].UserState.Add(9);
                    }
                    // After the local player's states are updated, and only while that player is
                    // not holding the ball, QuitSKillUserCardCanOut(1) runs.
                    if (data.matcRoom.UserInfoList[j].ID == data.MyUser.ID && data.matcRoom.UserInfoList[j].HoldBallStart == 0)
                    {
                        QuitSKillUserCardCanOut(1);
                    }
                }
            }
        }
        // The refresh happens once, after all records are applied.
        RefreshInformation_();
    }
    //重连不销毁，而是改变封禁神佑状态
    public void ChangStateToUI(int otherId, List<int> UserState)
    {
        // Finds the seat by id, then the UI slot whose displayed name matches, and removes every
        // status icon under that slot's statelist. Destroy is deferred until the end of the frame,
        // so childCount stays stable while the loop walks the indices.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == otherId)
            {
                for (int j = 1; j < 7; j++)
                {
                    string path = string.Format("Player{0}", j);
                    string userName = Main.Find(path).Find("name/UserName").GetComponent<Text>().text;
                    if (data.matcRoom.UserInfoList[i].userName == userName)
                    {
                        //(Transform statelist) 封禁、神佑
                        Transform tf = Main.Find(path).Find("statelist");
                        for (int k = 0; k < tf.childCount; k++)
                        {
                            Destroy(tf.GetChild(k).gameObject);
                        }
                    }
                }
            }
        }
        //封禁添加
        for (int i = 0; i < UserState.Count; i++)
        {
            // Re-adds icons from the code list: 8, 9 and 10 go to FengJinShenZhuChangHuanSuccess
            // with types 2, 1 and 3. Codes 5 and 6 go to ZiBeiHuoZiFuUseSuccess with types 1 and
            // 2. Any other code, including 11, adds nothing in this overload.
            switch (UserState[i])
            {
                case 8:
                    FengJinShenZhuChangHuanSuccess(otherId, 2, 1);//封禁
                    break;
                case 9:
                    FengJinShenZhuChangHuanSuccess(otherId, 1, 1);//选择
                    break;
                case 10:
                    FengJinShenZhuChangHuanSuccess(otherId, 3, 1);//自瑞德
                    break;
                case 5:
                    ZiBeiHuoZiFuUseSuccess(otherId, 1, 1);//狂暴之姿
                    break;
                case 6:
                    ZiBeiHuoZiFuUseSuccess(otherId, 2, 1);//猜拳
                    break;
            }
        }
        return;

    }
    //断线重连 添加封禁、神佑状态
    public void ChangStateToUI(string playerName, List<int> UserState)
    {
        // Same clearing as the id overload, but the seat is matched by user name, for reconnects
        // where the name is the key available.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].userName == playerName)
            {
                for (int j = 1; j < 7; j++)
                {
                    string path = string.Format("Player{0}", j);
                    string userName = Main.Find(path).Find("name/UserName").GetComponent<Text>().text;
                    //将状态都清除，状态再从服务器发来的链表里读，这样不会相同的重复读取
                    if (data.matcRoom.UserInfoList[i].userName == userName)
                    {
                        //(Transform statelist) 封禁、神佑
                        Transform tf = Main.Find(path).Find("statelist");
                        for (int k = 0; k < tf.childCount; k++)
                        {
                            Destroy(tf.GetChild(k).gameObject);
                        }
                    }
                }
            }

        }

        //添加新人的BUFF
        if (data.matcRoom.RoomType == 4)//爬塔时，设置其他玩家的BUFF
        {
            // In room type 4, AddNewPlayerBuff runs after the old icons are queued for removal and
            // before the state icons are re-added.
            AddNewPlayerBuff();
        }
        // Same code mapping as the id overload, plus code 11, which maps to
        // FengJinShenZhuChangHuanSuccess type 4.
        for (int i = 0; i < UserState.Count; i++)
        {
            switch (UserState[i])
            {
                case 8:
                    FengJinShenZhuChangHuanSuccess(playerName, 2, 1);//封禁
                    break;
                case 9:
                    FengJinShenZhuChangHuanSuccess(playerName, 1, 1);//选择
                    break;
                case 10:
                    FengJinShenZhuChangHuanSuccess(playerName, 3, 1);//自瑞德
                    break;
                case 11:
                    FengJinShenZhuChangHuanSuccess(playerName, 4, 1);//擅长补位
                    break;
                case 5:
                    ZiBeiHuoZiFuUseSuccess(playerName, 1, 1);//狂暴之姿
                    break;
                case 6:
                    ZiBeiHuoZiFuUseSuccess(playerName, 2, 1);//猜拳
                    break;
            }
        }


    }
#endregion
#region 展示可叫牌
    /// <summary>
    /// Enables only the hand cards whose name digit at character 5 equals cardName and greys out
    /// the rest. A name shorter than six characters makes CopyTo throw, and a non-digit parses as
    /// 0.
    /// </summary>
    public void ShowCanUseCard(int cardName)
    {
        int num = 0;
        foreach (Transform card in MySelfCard)
        {
            string str = card.name;
            char[] name1 = new char[1];
            str.CopyTo(5, name1, 0, 1);
            string strname1 = new string(name1);
            int cardNameInt = 0;
            int.TryParse(strname1, out cardNameInt);

            if (cardNameInt == cardName)
            {
                // Old listeners are removed before ClickUpOne is attached, so a card never fires
                // both its normal click and the call-card click. Each lambda captures its own
                // iteration's card because the foreach variable is per iteration.
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                card.GetComponent<Button>().onClick.AddListener(() =>
                {
                    ClickUpOne(card.GetComponent<Button>());
                });
                card.GetComponent<Button>().interactable = true;
                card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                // num makes sure at most one card is raised by this call: the first matching card
                // still below MoveHeigth. A matching card that is already raised does not count,
                // so the next lowered match is raised instead.
                if (num == 0)
                {
                    if ((card.transform.position.y < MoveHeigth) && num == 0)
                    {
                        card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * ((float)Screen.width / 1334), card.transform.position.z);
                        num++;
                    }
                }
            }
            else
            {
                // Non-matching cards are disabled and greyed, so only cards of the called name can
                // be picked.
                card.GetComponent<Button>().interactable = false;
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            }
        }
        return;
    }
#endregion
    public void Menu_Click()
    {
        // Toggles the menu panel on each click and plays a click sound either way.
        if (MenuClick.IsActive())
        {
            MenuClick.gameObject.SetActive(false);
        }
        else
        {
            MenuClick.gameObject.SetActive(true);
        }
        GameObject go = GameObject.Find("Root");
        if (go != null)
        {
            Music music = go.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Handles the reply to the local player's card play. Unlike the other messages, the user id
    /// comes before the result here. A result of 0 means success.
    /// </summary>
    public void OutCardIsSuccess(ProtocolBase protoBase)//出牌成功
    {
        List<CardClass> CardList = new List<CardClass>();
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int OutCardUserID = proto.GetInt(start, ref start);
        int result = proto.GetInt(start, ref start);
        if (result == 0)
        {
            foreach (Transform card in MySelfCard)
            {
                // Each raised card is read back from its object name: character 5 is the name
                // digit and character 7 the colour digit. For example, '3' at 5 and '1' at 7 give
                // CardName 3 and CardColor 1.
                if (card.transform.position.y > MoveHeigth)
                {
                    string name = card.name;
                    char[] name1 = new char[1];
                    name.CopyTo(5, name1, 0, 1);
                    string strname1 = new string(name1);
                    int cardName = 0;
                    int.TryParse(strname1, out cardName);
                    char[] name2 = new char[1];
                    name.CopyTo(7, name2, 0, 1);
                    string strname2 = new string(name2);
                    int cardColor = 0;
                    int.TryParse(strname2, out cardColor);
                    int cardNameInt = cardName;
                    int cardColorInt = cardColor;
                    CardList.Add(new CardClass { CardName = cardName, CardColor = cardColor });
                    // Removes only the first data.CardList entry with the same name and colour. If
                    // the hand holds two identical cards and one is raised, only one copy is
                    // removed.
                    for (int i = 0; i < data.CardList.Count; i++)
                    {
                        if ((data.CardList[i].CardName == cardNameInt) && (data.CardList[i].CardColor == cardColorInt))
                        {
                            data.CardList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            //出牌音效
            GameObject go = GameObject.Find("Root");
            if (go != null)
            {
                Music music = go.GetComponent<Music>();
                music.PlayEffectMusic(21);
            }
            // A single card goes to AddCardToShowOutHandCard. Any other count, including zero,
            // goes to DeleteOutCardList.
            if (CardList.Count == 1)
            {
                AddCardToShowOutHandCard(CardList[0].CardName, CardList[0].CardColor);
            }
            else
            {
                DeleteOutCardList(CardList);
            }
            ShowOutHandCard.gameObject.SetActive(true);
            // ShowMyHandCard runs after data.CardList has the played cards removed, then the info
            // panel is refreshed.
            ShowMyHandCard();
            RefreshInformation_();
            foreach (Transform card in MySelfCard)
            {
                card.GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            // On a failed play the selection is only lowered and the buttons re-enabled.
            // data.CardList is left unchanged.
            foreach (Transform card in MySelfCard)
            {
                if (card.transform.position.y > MoveHeigth)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * ((float)Screen.width / 1334), card.transform.position.z);
                }
            }
            foreach (Transform card in MySelfCard)
            {
                card.GetComponent<Button>().interactable = true;
            }
        }
        // Runs whatever the result. For the local player's seat it lowers any raised card, greys
        // every card and puts back CardOnClick as the only click handler.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                foreach (Transform card in MySelfCard)
                {
                    if (card.position.y > MoveHeigth)
                    {
                        card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * ((float)Screen.width / 1334), card.transform.position.z);
                    }
                    card.GetComponent<Button>().onClick.RemoveAllListeners();
                    card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    card.GetComponent<Button>().onClick.RemoveAllListeners();
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        CardOnClick(card.gameObject);
                    });
                    card.GetComponent<Button>().interactable = true;
                }
            }
        }
        return;
    }
    /// <summary>
    /// Same flow as OutCardIsSuccess, for a card played through a skill. The message carries an
    /// extra skill name, which is passed on to the display helpers.
    /// </summary>
    public void OutCardNameIsSuccess(ProtocolBase protoBase)//技能出牌成功
    {
        List<CardClass> CardList = new List<CardClass>();
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int OutCardUserID = proto.GetInt(start, ref start);
        int result = proto.GetInt(start, ref start);
        string skillName = proto.GetString(start, ref start);
        if (result == 0)
        {
            foreach (Transform card in MySelfCard)
            {
                if (card.transform.position.y > MoveHeigth)
                {
                    string name = card.name;
                    char[] name1 = new char[1];
                    name.CopyTo(5, name1, 0, 1);
                    string strname1 = new string(name1);
                    int cardName = 0;
                    int.TryParse(strname1, out cardName);
                    char[] name2 = new char[1];
                    name.CopyTo(7, name2, 0, 1);
                    string strname2 = new string(name2);
                    int cardColor = 0;
                    int.TryParse(strname2, out cardColor);
                    int cardNameInt = cardName;
                    int cardColorInt = cardColor;
                    CardList.Add(new CardClass { CardName = cardName, CardColor = cardColor });
                    for (int i = 0; i < data.CardList.Count; i++)
                    {
                        if ((data.CardList[i].CardName == cardNameInt) && (data.CardList[i].CardColor == cardColorInt))
                        {
                            data.CardList.RemoveAt(i);
                            break;
                        }
                    }
                }
                //出牌音效
                GameObject go = GameObject.Find("Root");
                if (go != null)
                {
                    Music music = go.GetComponent<Music>();
                    music.PlayEffectMusic(21);
                }
            }
            // One card goes to AddCardToShowOutHandCardSkill and any other count to
            // DeleteSkillOutCardList, both tagged with skillName.
            if (CardList.Count == 1)
            {
                AddCardToShowOutHandCardSkill(CardList[0].CardName, CardList[0].CardColor, skillName);
            }
            else
            {
                DeleteSkillOutCardList(CardList, skillName);
            }
            ShowOutHandCard.gameObject.SetActive(true);
            ShowMyHandCard();
            RefreshInformation_();
            foreach (Transform card in MySelfCard)
            {
                card.GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            foreach (Transform card in MySelfCard)
            {
                if (card.transform.position.y > MoveHeigth)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * ((float)Screen.width / 1334), card.transform.position.z);
                }
            }
            foreach (Transform card in MySelfCard)
            {
                card.GetComponent<Button>().interactable = true;
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                // If the local player is not holding the ball, QuitSKillUserCardCanOut(1) decides
                // the hand state. Otherwise the hand is reset to normal CardOnClick handling, as
                // in OutCardIsSuccess.
                if (data.matcRoom.UserInfoList[i].HoldBallStart == 0)//忍者技能使用后界面自动判断状态
                {
                    QuitSKillUserCardCanOut(1);
                }
                else
                {
                    foreach (Transform card in MySelfCard)
                    {
                        if (card.position.y > MoveHeigth)
                        {
                            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * ((float)Screen.width / 1334), card.transform.position.z);
                        }
                        card.GetComponent<Button>().onClick.RemoveAllListeners();
                        card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                        card.GetComponent<Button>().onClick.RemoveAllListeners();
                        card.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            CardOnClick(card.gameObject);
                        });
                        card.GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
        return;
    }
    public void ChangeScore(ProtocolBase protoBase)//改变得分
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int res = proto.GetInt(start, ref start);
        int userID = proto.GetInt(start, ref start);
        int score = proto.GetInt(start, ref start);
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == userID)
            {
                // The score is written to whichever side the scoring user is on compared with
                // data.MyTeam. The "00" format pads to two digits, so 7 shows as "07" and 123
                // stays "123".
                if (data.matcRoom.UserInfoList[i].Team == data.MyTeam)
                {
                    MyTeam.text = score.ToString("00");//我方得分
                    data.matcRoom.MyTeamScore = score;
                }
                else
                {
                    OtherTeam.text = score.ToString("00");
                    data.matcRoom.OtherTeamScore = score;//载入全局数据
                }
            }
        }
        return;
    }

    public void ChangeHitrate(ProtocolBase protoBase)//修改击球率
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int res = proto.GetInt(start, ref start);
        int userID = proto.GetInt(start, ref start);
        int hitrate = proto.GetInt(start, ref start);
        // Stores the new hit rate on every seat whose id matches, then redraws the info panel
        // once.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == userID)
            {
                data.matcRoom.UserInfoList[i].HitRate = hitrate;
            }
        }
        RefreshInformation_();
        return;
    }

    public void ChangeHoldBall(ProtocolBase protoBase)//更改持球者
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int res = proto.GetInt(start, ref start);
        // The message has count pairs of (user id, hold state). Each seat is updated in place, and
        // a state of 1 on the local seat is checked afterwards.
        int count = proto.GetInt(start, ref start);
        for (int i = 0; i < count; i++)
        {
            int userID = proto.GetInt(start, ref start);
            int state = proto.GetInt(start, ref start);
            for (int j = 0; j < 6; j++)
            {
                if (data.matcRoom.UserInfoList[j].ID == userID)
                {
                    data.matcRoom.UserInfoList[j].HoldBallStart = state;
                }
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                // The button label is set only when the local player now holds the ball. Otherwise
                // it keeps whatever text it already had.
                if (data.matcRoom.UserInfoList[i].HoldBallStart == 1)
                {
                    CallBall.transform.Find("Text").GetComponent<Text>().text = "叫球";
                }
            }
        }


        // The call-ball button is dimmed to half alpha after every hold change.
        CallBall.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);

        // Passing Infinite for both due time and period stops the System.Threading.Timer from
        // firing. The button list and visibility counter are then reset before CheckCallBallBtn
        // recalculates the button.
        CallBallButtonTime.Change(Timeout.Infinite, Timeout.Infinite);//修改时间
        CallBallButtonList.Clear();
        CallBallButtonShowVal = 0;
        CheckCallBallBtn();
        RefreshInformation_();
        //技能按钮恢复可以点击状态
        SetSkillButtonClick(1);
        return;
    }
    public void ChangeRegin(ProtocolBase protoBase)//大圣降临技能生效
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int res = proto.GetInt(start, ref start);
        int count = proto.GetInt(start, ref start);
        // Reads count pairs of (user id, region) and stores each region on the first seat with
        // that id. The info panel is refreshed once after all pairs.
        for (int i = 0; i < count; i++)
        {
            int userID = proto.GetInt(start, ref start);
            int region = proto.GetInt(start, ref start);
            for (int j = 0; j < 6; j++)
            {
                if (data.matcRoom.UserInfoList[j].ID == userID)
                {
                    data.matcRoom.UserInfoList[j].Region = region;
                    break;
                }
            }
        }
        RefreshInformation_();
        return;
    }
}
