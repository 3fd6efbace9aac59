/*
 * Drives the match screen's seat-selection marker, the server's serve, pass and help-defence
 * prompts, a card added back to the local hand, seat click wiring and the player information
 * panel. Prompt_one and TakeBackCard each read a ProtocolBytes message from offset 0 and skip its
 * leading string. Prompt_one shows a turn timer on the seat of every entry, but fills the shared
 * SystemHint dialog only for entries naming the local user, binding Yes and No to replies it has
 * just built. ChangeUserClick decides what a seat click does: mode 1 opens ShowUserInformation,
 * and mode 2 lets team seats call SelectUserOnClick, which marks the chosen seat and enables or
 * disables SystemHint's Yes. ShowUserInformation fills the panel by matching display names in
 * data.matcRoom.UserInfoList and routes its add-friend button to AddFriendClick, which sends the
 * request.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public partial class GameLayout : PanelBase
{
        #region 选择玩家弹出提示框选择选中玩家
        /// <summary>
        /// 选择玩家弹出提示框，待选项
        /// </summary>
        /// <param name="Name"></param>
        public void SelectUserOnClick(String Name)
        {
            // Each of the six passes destroys at most one active "mySelect(Clone)" found by
            // GameObject.Find, so up to six earlier markers are cleared before a new one is
            // placed. DestroyImmediate removes the object at once; a deferred Destroy would leave
            // it findable, and the next pass would hit the same object.
            for (int i = 1; i < 7; i++)
            {
                String userName = string.Format("Player{0}", i);
                GameObject MY_Select_Obj = GameObject.Find("mySelect(Clone)");
                if (MY_Select_Obj != null)
                {
                    DestroyImmediate(MY_Select_Obj);
                }
            }
            // Name is a seat object under Main, such as "Player3". The decision uses the name
            // displayed on that seat, not the seat name, and compares it with
            // data.MyUser.userName.
            String PlayerName = Main.Find(Name).Find("name/UserName").GetComponent<Text>().text;
            // Picking another player puts a marker under that seat's userImg and enables
            // SystemHint's Yes. Picking one's own seat places no marker and disables Yes, so the
            // local user cannot confirm themself as the target.
            if (PlayerName != data.MyUser.userName)
            {
            GameObject select_obj = Resources.Load<GameObject>("other/mySelect");
            GameObject MY_Select = Instantiate(select_obj);
            // SetParent with false keeps the prefab's local position and scale relative to userImg
            // instead of its world placement.
            MY_Select.transform.SetParent(Main.Find(Name + "/userImg"), false);
            SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
            }
            else
            {
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
        }
        }
        #endregion

        #region 开球提示   传球提示  叫球提示
        /// <summary>
        /// 开球提示   传球提示  叫球提示
        /// </summary>
        /// <param name="protoBase"></param>
        public void Prompt_one(ProtocolBase protoBase)
        {
            // x becomes nonzero once the hand has been greyed, so the dimming below runs for the
            // first prompt entry only. With an empty hand x stays 0, and the dimming is tried
            // again for each entry.
            int x = 0;
            int start = 0;
            // Any earlier dialog is hidden first. It reappears only if an entry below names the
            // local user with hint 1, 2, 7 or 25.
            SystemHint.gameObject.SetActive(false);
            foreach (Transform card in MySelfCard)      //我的牌往下滑动
            {
                // Cards whose y is above MoveHeigth move down by 20 units scaled to a
                // 1334-pixel-wide reference: 20 on a 1334-wide screen, 10 on a 667-wide one.
                if (card.position.y > MoveHeigth)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334.0f), card.transform.position.z);
                }
            }
            // Every seat's TimeProgressBar is hidden, the six Time counters are zeroed and their
            // Time_time partners get Change(-1, -1), before any entry starts a timer again.
            for (int i = 0; i < 6; i++)
            {
                string userName = string.Format("Player{0}", (i + 1));
                Slider Time = Main.Find(userName).Find("TimeProgressBar").GetComponent<Slider>();
                Time.gameObject.SetActive(false);
                Time1 = 0;
                Time_time1.Change(-1,-1);
                Time2 = 0;
                Time_time2.Change(-1, -1);
                Time3 = 0;
                Time_time3.Change(-1, -1);
                Time4 = 0;
                Time_time4.Change(-1, -1);
                Time5 = 0;
                Time_time5.Change(-1, -1);
                Time6 = 0;
                Time_time6.Change(-1, -1);
            }

            // After the leading string the fields are raceBallUserID, BallUserId (the other player
            // named in replies and messages), heldBallSeconds, PromptCount, then PromptCount
            // triples of user id, hint value and parameter. Each GetInt moves start past what it
            // read, so the reads must stay in this order.
            ProtocolBytes protocol = (ProtocolBytes)protoBase;
            protocol.GetString(start, ref start);
            int raceBallUserID = protocol.GetInt(start, ref start);
            int BallUserId = protocol.GetInt(start, ref start);
            int heldBallSeconds = protocol.GetInt(start, ref start);
            int PromptCount = protocol.GetInt(start, ref start);
            // With PromptCount 0 or below, nothing past the reset happens: no timer is started and
            // no dialog opens.
            for (int i = 0; i < PromptCount; i++)
            {
                int id = protocol.GetInt(start, ref start);
                int PromptVal = protocol.GetInt(start, ref start);
                int Params = protocol.GetInt(start, ref start);
                if (x == 0)    //让自己的牌变灰
                {
                    foreach (Transform card in MySelfCard)
                    {
                        card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                        x++;
                    }
                }
                // The seat is found in two steps. The entry's id selects a UserInfoList record,
                // then that record's userName is matched against the names shown on
                // Player1..Player6, so the seat comes from its displayed name rather than its list
                // index. At least six records are expected.
                for (int j = 0; j < 6; j++)
                {
                    if (data.matcRoom.UserInfoList[j].ID == id)
                    {
                        for (int a = 0; a < 6; a++)
                        {
                            string UserName = string.Format("Player{0}", a + 1);
                            GameObject userObjName = Main.Find(UserName).transform.Find("name/UserName").gameObject;
                            if (userObjName != null)
                            {
                                String userName=userObjName.GetComponent<Text>().text;
                                if (data.matcRoom.UserInfoList[j].userName == userName)
                                {

                                // The matched seat's bar runs from 0 to heldBallSeconds, e.g.
                                // 0..15 for a 15-second hold.
                                Slider TimeSlider = Main.Find(UserName).Find("TimeProgressBar").GetComponent<Slider>();
                                TimeSlider.gameObject.SetActive(true);
                                    TimeSlider.maxValue = heldBallSeconds;
                                    TimeSlider.minValue = 0;

                                    // Stopping "ReSetTime" by name before starting it leaves a
                                    // single run going, even when several entries in one message
                                    // reach this point.
                                    StopCoroutine("ReSetTime");
                                    StartCoroutine("ReSetTime");
                                    // Seat index a maps to counter Time(a+1). For seat Player3 (a
                                    // = 2), Time3 is set to heldBallSeconds and Time_time3 gets
                                    // Change(0, 1000).
                                    if (a == 0)
                                    {
                                        Time1 = heldBallSeconds;
                                        Time_time1.Change(0, 1000);
                                    }
                                    else if (a == 1)
                                    {
                                        Time2 = heldBallSeconds;
                                        Time_time2.Change(0, 1000);
                                    }
                                    else if (a == 2)
                                    {
                                        Time3 = heldBallSeconds;
                                        Time_time3.Change(0, 1000);
                                    }
                                    else if (a == 3)
                                    {
                                        Time4 = heldBallSeconds;
                                        Time_time4.Change(0, 1000);
                                    }
                                    else if (a == 4)
                                    {
                                        Time5 = heldBallSeconds;
                                        Time_time5.Change(0, 1000);
                                    }
                                    else if (a == 5)
                                    {
                                        Time6 = heldBallSeconds;
                                        Time_time6.Change(0, 1000);
                                }
                                        // Ends the seat scan at the first seat showing that name.
                                        break;
                                }
                            }
                        }
                    }
                }
                // Yes goes through Yes_Btn with CSRoom_MoveHoldBall, carrying the local ID and
                // BallUserId. No goes through No_Btn with CSRoom_QuitOutCard, carrying the local
                // ID and the hint value, plus a cancel text.
                if (PromptVal == 1) //您持球，是否发球
                {
                    if (data.MyUser.ID == id)
                    {
                        // Both replies are built before the dialog opens and captured by the
                        // button delegates. PromptVal and Send_protocol are declared inside the
                        // loop, so each delegate keeps its own entry's values.
                        ProtocolBytes Send_protocol = new ProtocolBytes();
                        ProtocolBytes Quit_protocol = new ProtocolBytes();
                        Send_protocol.AddString("CSRoom_MoveHoldBall");
                        Send_protocol.AddInt(data.MyUser.ID);
                        Send_protocol.AddInt(BallUserId);
                        Quit_protocol.AddString("CSRoom_QuitOutCard");
                        Quit_protocol.AddInt(data.MyUser.ID);
                        Quit_protocol.AddInt(PromptVal);
                        string targetUserName = string.Empty;
                        // Any Params other than -1 names the BallUserId player in the question,
                        // looked up among the six records. If none matches, the name part stays
                        // empty.
                        if (Params != -1) //转换球权
                        {
                            for (int j = 0; j < 6; j++)
                            {
                                if (data.matcRoom.UserInfoList[j].ID == BallUserId)
                                {
                                    targetUserName = data.matcRoom.UserInfoList[j].userName;
                                    ;
                                    break;
                                }
                            }
                            SystemHint.Find("Message").GetComponent<Text>().text = "是否转换球权给" + targetUserName + "?";
                        }
                        else
                        {
                            SystemHint.Find("Message").GetComponent<Text>().text = "是否发球?";
                        }
                        SystemHint.gameObject.SetActive(true);
                        // Clearing listeners before adding keeps only this prompt's handlers on
                        // the shared buttons; if several entries target the local user, the last
                        // one processed owns the dialog. Yes is re-enabled because
                        // SelectUserOnClick can leave it disabled.
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            Yes_Btn(PromptVal, Send_protocol);
                        });
                        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("No").GetComponent<Button>().interactable = true;
                        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            No_Btn(Quit_protocol, "取消转换球权");
                        });
                    }
                }
                else if (PromptVal == 2)     //确定让球权   
                {
                    // Hints 2 and 7 both reply with CSRoom_QDCQXY, carrying the local ID and
                    // BallUserId. Both call ShowCanUseCard(1) before the dialog opens and differ
                    // only in their message texts. Unlike hint 1, their No_Btn call gets no extra
                    // text.
                    if (data.MyUser.ID == id)
                    {
                        ProtocolBytes Send_protocol = new ProtocolBytes();
                        ProtocolBytes Quit_protocol = new ProtocolBytes();
                        Send_protocol.AddString("CSRoom_QDCQXY");
                        Send_protocol.AddInt(data.MyUser.ID);
                        Send_protocol.AddInt(BallUserId);
                        Quit_protocol.AddString("CSRoom_QuitOutCard");
                        Quit_protocol.AddInt(data.MyUser.ID);
                        Quit_protocol.AddInt(PromptVal);
                        string targetUserName = string.Empty;
                        if (Params != -1)          //传球球权
                        {
                            for (int j = 0; j < 6; j++)
                            {
                                if (data.matcRoom.UserInfoList[j].ID == BallUserId)
                                {
                                    targetUserName = data.matcRoom.UserInfoList[j].userName;
                                    break;
                                }
                            }
                            SystemHint.Find("Message").GetComponent<Text>().text = "是否传球给" + targetUserName + "?";
                        }
                        else
                        {
                            SystemHint.Find("Message").GetComponent<Text>().text = "有玩家叫球是否传球是否传球?";
                        }
                        ShowCanUseCard(1);
                        SystemHint.gameObject.SetActive(true);
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            Yes_Btn(PromptVal, Send_protocol);
                        });
                        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("No").GetComponent<Button>().interactable = true;
                        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            No_Btn(Quit_protocol);
                        });
                    }
                }
                else if (PromptVal == 7)     //观察到可传球的队友   
                {
                    if (data.MyUser.ID == id)
                    {
                        ProtocolBytes Send_protocol = new ProtocolBytes();
                        ProtocolBytes Quit_protocol = new ProtocolBytes();
                        Send_protocol.AddString("CSRoom_QDCQXY");
                        Send_protocol.AddInt(data.MyUser.ID);
                        Send_protocol.AddInt(BallUserId);
                        Quit_protocol.AddString("CSRoom_QuitOutCard");
                        Quit_protocol.AddInt(data.MyUser.ID);
                        Quit_protocol.AddInt(PromptVal);
                        string targetUserName = string.Empty;
                        if (Params != -1)          //传球球权
                        {
                            for (int j = 0; j < 6; j++)
                            {
                                if (data.matcRoom.UserInfoList[j].ID == BallUserId)
                                {
                                    targetUserName = data.matcRoom.UserInfoList[j].userName;
                                    break;
                                }
                            }
                            SystemHint.Find("Message").GetComponent<Text>().text = "玩家摆脱盯防是否传球给" + targetUserName + "?";
                        }
                        else
                        {
                            SystemHint.Find("Message").GetComponent<Text>().text = "是否使用“传球”牌进行传球?";
                        }
                        ShowCanUseCard(1);
                        SystemHint.gameObject.SetActive(true);
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            Yes_Btn(PromptVal, Send_protocol);
                        });
                        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("No").GetComponent<Button>().interactable = true;
                        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            No_Btn(Quit_protocol);
                        });
                    }
                }
                else if (PromptVal == 25)    //提示补防   
                {
                    // Hint 25 replies with CSRoom_SFBF, carrying the same two IDs, and does not
                    // call ShowCanUseCard.
                    if (data.MyUser.ID == id)
                    {
                        ProtocolBytes Send_protocol = new ProtocolBytes();
                        ProtocolBytes Quit_protocol = new ProtocolBytes();
                        Send_protocol.AddString("CSRoom_SFBF");
                        Send_protocol.AddInt(data.MyUser.ID);
                        Send_protocol.AddInt(BallUserId);
                        Quit_protocol.AddString("CSRoom_QuitOutCard");
                        Quit_protocol.AddInt(data.MyUser.ID);
                        Quit_protocol.AddInt(PromptVal);
                        string targetUserName = string.Empty;
                        if (Params != -1)          //补防对象
                        {
                            for (int j = 0; j < 6; j++)
                            {
                                if (data.matcRoom.UserInfoList[j].ID == BallUserId)
                                {
                                    targetUserName = data.matcRoom.UserInfoList[j].userName;
                                    break;
                                }
                            }
                            SystemHint.Find("Message").GetComponent<Text>().text = "是否对" + targetUserName + "进行位移补防?";
                        }
                        else
                        {
                            SystemHint.Find("Message").GetComponent<Text>().text = "是否进行位移补防?";
                        }
                        SystemHint.gameObject.SetActive(true);
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            Yes_Btn(PromptVal, Send_protocol);
                        });
                        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                        SystemHint.Find("No").GetComponent<Button>().interactable = true;
                        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            No_Btn(Quit_protocol);
                        });
                    }
                }
                else
                {
                    // An unknown hint value is only logged. No dialog opens for it, and the loop
                    // moves on to the next entry.
                    Debug.LogError("未知提示信息++!  提示信息值：" + PromptVal);
                }
            }
        }

        #endregion

        #region 收到传球公牌 Add
        public void TakeBackCard(ProtocolBase protoBase)
        {
            //CSRoom_TakeBackCard userId+cardname+color
            int start = 0;
            // After the leading string come IsFaght, userId, cardName and cardColor. IsFaght is
            // read so that the offset reaches userId.
            ProtocolBytes protocol = (ProtocolBytes)protoBase;
            protocol.GetString(start, ref start);
            int IsFaght = protocol.GetInt(start, ref start);
            int userId = protocol.GetInt(start, ref start);
            int cardName = protocol.GetInt(start, ref start);
            int cardColor = protocol.GetInt(start, ref start);
            // A card for another user leaves the hand untouched, but RefreshInformation_ still
            // runs at the end.
            if (userId == data.MyUser.ID)
            {
                CardClass Card = new CardClass();
                Card.CardName = cardName;
                Card.CardColor = cardColor;
                // The card joins data.CardList before the spacing below is worked out, so CardSize
                // already counts it.
                data.CardList.Add(Card);

                // The prefab is chosen by the card's two numbers: name 1 and colour 2 load
                // "Cards/Card_1_2", whose instance is named "Card_1_2(Clone)".
                string cardPath = string.Format("Cards/Card_{0}_{1}", cardName, cardColor);
                GameObject Card_obj = Resources.Load<GameObject>(cardPath);
                var myCard = Instantiate(Card_obj) as GameObject;
                myCard.transform.localScale = Vector2.one * myselfCardFixSize;
                // The purple face and frame (index 3) are set when the local ID appears among the
                // six room records.
                for (int i = 0; i < 6; i++)
                {
                    if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID)
                    {
                        //注意：让打出的手牌为紫色色手牌是UserOutCardColor[3]，边框图片是UserOutCardColor_kuang[3]
                        myCard.GetComponent<Image>().sprite = UserOutCardColor[3];
                        myCard.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                    }
                }
                myCard.transform.SetParent(MySelfCard, false);
                // The new card's button is bound to CardOnClick with this instance. Unlike cards
                // greyed by Prompt_one, it is set back to white and made interactable.
                myCard.transform.GetComponent<Button>().onClick.RemoveAllListeners();
                myCard.transform.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    CardOnClick(myCard.gameObject);
                }); //添加点击事件
                myCard.transform.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                myCard.transform.GetComponent<Button>().interactable = true;
                int CardSize = data.CardList.Count;
                int cardX = 0;
                // Cards are spread across a 780-unit reference width: up to seven use a fixed
                // 780/7 step, more share the width as 780/CardSize. At Screen.width 1334 (scale
                // 1), three cards sit 54.5, 165.9 and 277.4 right of MySelfCard, and ten step by
                // 78. Positions follow MySelfCard's child order, while the count comes from
                // data.CardList.
                if (CardSize <= 7)
                {
                    foreach (Transform card in MySelfCard)
                    {
                        card.transform.position = new Vector3(MySelfCard.transform.position.x + (54.5f) * (Screen.width / 1334.0f) + (780 * (Screen.width / 1334.0f)) / 7 * cardX, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                        cardX++;
                    }
                }
                else
                {
                    foreach (Transform card in MySelfCard)
                    {
                        card.transform.position = new Vector3(MySelfCard.transform.position.x + (54.5f) * (Screen.width / 1334.0f) + (780 * (Screen.width / 1334.0f)) / CardSize * cardX, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                        cardX++;
                    }
                }
            }
            RefreshInformation_();
        }

        #endregion

        /// <summary>
        /// 切换玩家头像点击事件
        /// </summary>
        /// <param name="val"></param>
        /// 
        public void ChangeUserClick(int val)
        {
            // Mode 1 makes every seat open its own information panel. Listeners are first cleared
            // on all six seats, and a Button is added wherever a seat lacks one.
            if (val == 1)
            {
                for (int i = 1; i < 7; i++)
                {
                    string userName = string.Format("Player{0}", i);
                    GameObject user = Main.Find(userName).gameObject;
                    if (user.GetComponent<Button>() == null)
                    {
                        user.AddComponent<Button>();
                    }
                    user.transform.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                for (int i = 1; i < 7; i++)
                {
                    string userName = string.Format("Player{0}", i);
                    GameObject user_obj = Main.Find(userName).gameObject;
                    if (user_obj.GetComponent<Button>() == null)
                    {
                        user_obj.AddComponent<Button>();
                    }
                    // user_obj is declared inside the loop, so each delegate passes its own seat's
                    // transform.
                    user_obj.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        ShowUserInformation(user_obj.transform);
                    });
                }
            }
            else if (val == 2)
            {
                // Mode 2 clears all seat listeners. Only seats whose displayed name belongs to a
                // record with Team equal to data.MyTeam then get SelectUserOnClick with their seat
                // name; opposing seats keep no listener. Any other val changes nothing.
                for (int i = 1; i < 7; i++)
                {
                    string userName = string.Format("Player{0}", i);
                    GameObject user = Main.Find(userName).gameObject;
                    if (user.GetComponent<Button>() == null)
                    {
                        user.AddComponent<Button>();
                    }
                    user.GetComponent<Button>().onClick.RemoveAllListeners();
                }
                for (int i = 0; i < 6; i++)
                {
                    if (data.matcRoom.UserInfoList[i].Team == data.MyTeam)
                    {
                        String userName = data.matcRoom.UserInfoList[i].userName;
                        for (int j = 1; j < 7; j++)
                        {
                            string userName1 = string.Format("Player{0}", j);
                            GameObject user_obj = Main.Find(userName1).gameObject;
                            string name = user_obj.transform.Find("name/UserName").GetComponent<Text>().text;
                            if (name == userName)
                            {
                                if (user_obj.GetComponent<Button>() == null)
                                {
                                    user_obj.AddComponent<Button>();
                                }
                                user_obj.GetComponent<Button>().onClick.AddListener(delegate
                                {
                                    SelectUserOnClick(userName1);
                                });
                            }
                        }
                    }
                }
            }
        }

        #region 点击用户弹出信息框
        /// <summary>
        /// 点击用户弹出信息框
        /// </summary>
        /// <param name="user"></param>
        /// 
        public  void ShowUserInformation(Transform user)
        {
            // The panel is filled for the player named on the clicked seat, and the UserInfoList
            // lookup below matches by that name.
            String UserName = user.Find("name/UserName").GetComponent<Text>().text;
            UserInformation.gameObject.SetActive(true);
            Image showUserImage = UserInformation.Find("UserImage").GetComponent<Image>();
            Text ID = UserInformation.Find("Information/ID_zhi").GetComponent<Text>();
            Text Level = UserInformation.Find("Information/Level_zhi").GetComponent<Text>();
            Text ArenaScores = UserInformation.Find("Information/ArenaScores_zhi").GetComponent<Text>();
            Text Classic = UserInformation.Find("Information/Classic_zhi").GetComponent<Text>();
            Text Arena = UserInformation.Find("Information/Arena_zhi").GetComponent<Text>();
            Text Masonry = UserInformation.Find("Information/Masonry_zhi").GetComponent<Text>();
            Text ClassicPlayer = UserInformation.Find("Information/ClassicPlayer_zhi").GetComponent<Text>();
            Text ElitePlayer = UserInformation.Find("Information/ElitePlayer_zhi").GetComponent<Text>();
            Text GeniusPlayer = UserInformation.Find("Information/GeniusPlayer_zhi").GetComponent<Text>();
            Text ClassicWinningPercentage = UserInformation.Find("Information/ClassicWinningPercentage_zhi").GetComponent<Text>();
            Text ArenaWinningPercentage = UserInformation.Find("Information/ArenaWinningPercentage_zhi").GetComponent<Text>();
            Text MasonryWinningPercentage = UserInformation.Find("Information/MasonryWinningPercentage_zhi").GetComponent<Text>();
            Text EscapeRate = UserInformation.Find("Information/EscapeRate_zhi").GetComponent<Text>();
            Text Vip = UserInformation.Find("Information/Vip_zhi").GetComponent<Text>();
            Button AddFriend = UserInformation.Find("AddFriend").GetComponent<Button>();
            Button AddBlackList = UserInformation.Find("AddBlackList").GetComponent<Button>();
            Button Exit = UserInformation.Find("Exit").GetComponent<Button>();
            // Exit and the Mask background both close the panel through CloseClick_Message.
            // Listeners are cleared first so repeated openings do not stack handlers.
            Exit.onClick.RemoveAllListeners();
            Exit.onClick.AddListener(CloseClick_Message);
            Button Mask = UserInformation.Find("Mask").GetComponent<Button>();
            Mask.onClick.RemoveAllListeners();
            Mask.onClick.AddListener(CloseClick_Message);
            // The portrait gets a Button, added if missing, with no transition; clicking it opens
            // ShowUserPlayerInformation.
            Button UserImageButton = showUserImage.gameObject.GetComponent<Button>();
            if (UserImageButton != null)
            {
                showUserImage.gameObject.GetComponent<Button>().transition = Selectable.Transition.None;
                showUserImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                showUserImage.gameObject.GetComponent<Button>().onClick.AddListener(ShowUserPlayerInformation);
            }
            else
            {
                showUserImage.gameObject.AddComponent<Button>();
                showUserImage.gameObject.GetComponent<Button>().transition = Selectable.Transition.None;
                showUserImage.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                showUserImage.gameObject.GetComponent<Button>().onClick.AddListener(ShowUserPlayerInformation);
            }
            if (UserName == data.MyUser.userName)
            {
                AddFriend.gameObject.SetActive(false);  //不能添加自己为好友
                AddBlackList.gameObject.SetActive(false); //不能拉黑自己
            }
            else
            {
                // Both buttons are switched back on for anyone else, because the same panel is
                // reused between openings.
                AddFriend.gameObject.SetActive(true);
                AddBlackList.gameObject.SetActive(true);
            }
            for (int i = 0; i < 6; i++)
            {
                if (data.matcRoom.UserInfoList[i].userName == UserName)
                {
                    // The "ID" Text takes the numeric ID, which the friend and blacklist handlers
                    // read back. The "ID_zhi" field shows the user name.
                    UserInformation.Find("ID").GetComponent<Text>().text = data.matcRoom.UserInfoList[i].ID.ToString();
                    // UserPng is indexed from RoleID 1 upward: RoleID 1 shows UserPng[0].
                    showUserImage.sprite = UserPng[data.matcRoom.UserInfoList[i].RoleID - 1];
                    ID.text = data.matcRoom.UserInfoList[i].userName;
                    Level.text = data.matcRoom.UserInfoList[i].Level.ToString();
                    Classic.text = data.matcRoom.UserInfoList[i].userClassicCount.ToString();
                    Arena.text = data.matcRoom.UserInfoList[i].userArenaCount.ToString();
                    Masonry.text = data.matcRoom.UserInfoList[i].userMasonryCount.ToString();
                    // Each rate divides wins by games as floats and formats with "0.0%", which
                    // multiplies by 100: 3 wins in 8 games gives 0.375, shown as "37.5%". A zero
                    // count shows "0.0%" instead of dividing, since 0f / 0 would be NaN.
                    if (data.matcRoom.UserInfoList[i].userClassicCount != 0)
                    {
                        ClassicWinningPercentage.text = (((float)data.matcRoom.UserInfoList[i].userClassicWin / data.matcRoom.UserInfoList[i].userClassicCount).ToString("0.0%"));
                    }
                    else
                    {
                        ClassicWinningPercentage.text = "0.0%";
                    }
                    if (data.matcRoom.UserInfoList[i].userArenaCount != 0)
                    {
                        ArenaWinningPercentage.text = (((float)data.matcRoom.UserInfoList[i].userArenaWin / data.matcRoom.UserInfoList[i].userArenaCount).ToString("0.0%"));
                    }
                    else
                    {
                        ArenaWinningPercentage.text = "0.0%";
                    }
                    if (data.matcRoom.UserInfoList[i].userMasonryCount != 0)
                    {
                        MasonryWinningPercentage.text = (((float)data.matcRoom.UserInfoList[i].userMasonryWin / data.matcRoom.UserInfoList[i].userMasonryCount).ToString("0.0%"));
                    }
                    else
                    {
                        MasonryWinningPercentage.text = "0.0%";
                    }
                    ClassicPlayer.text = data.matcRoom.UserInfoList[i].userOwnClassicNumber.ToString();
                    ElitePlayer.text = data.matcRoom.UserInfoList[i].userOwnEliteNumber.ToString();
                    GeniusPlayer.text = data.matcRoom.UserInfoList[i].userOwnGeniusNumber.ToString();

                    // The escape rate follows the same rule, Flee over Total, with Total 0 shown
                    // as "0.0%".
                    if(data.matcRoom.UserInfoList[i].Total!=0)
                    {
                    EscapeRate.text = (((float)data.matcRoom.UserInfoList[i].Flee / data.matcRoom.UserInfoList[i].Total).ToString("0.0%"));
                    }
                    else
                    {
                        EscapeRate.text = "0.0%";
                    }
                    ArenaScores.text = (data.matcRoom.UserInfoList[i].ArenaScore).ToString();
                    Vip.text = data.matcRoom.UserInfoList[i].VIPLevel.ToString();
                    // The friend and blacklist buttons are rebound only when a record matches, and
                    // both pass the "ID" transform. If no name matches, the panel keeps the
                    // previous player's values and handlers.
                    AddFriend.onClick.RemoveAllListeners();
                    AddFriend.onClick.AddListener(delegate
                    {
                        AddFriendClick(UserInformation.Find("ID"));
                    });
                    AddBlackList.onClick.RemoveAllListeners();
                    AddBlackList.onClick.AddListener(delegate
                    {
                        AddBlackListClick(UserInformation.Find("ID"));
                    });
                }
            }
        }
        #endregion
        /// <summary>
        /// 添加好友点击
        /// </summary>
        /// <param name="FriendID"></param>
        public void AddFriendClick(Transform FriendID)
        {
            // A null transform skips the request, but the effect below still plays.
            if (FriendID != null)
            {
               
                // int.Parse throws a FormatException if the Text is not a whole number.
                int Fid = int.Parse(FriendID.GetComponent<Text>().text);
                // A request goes out only for another user's ID: CSLogic_AddFriend, the own ID,
                // then the target ID, over NetMgr.srvConn.
                if (Fid != data.MyUser.ID)
                {
                    ProtocolBytes s1 = new ProtocolBytes();
                    s1.AddString("CSLogic_AddFriend");
                    s1.AddInt(data.MyUser.ID);
                    s1.AddInt(Fid);
                    NetMgr.srvConn.Send(s1);
                }
            }
            // Effect 0 plays through the Music component on the "Root" object whether or not a
            // request was sent. Nothing plays if Root is not found.
            GameObject root_create = GameObject.Find("Root");
            if (root_create != null)
            {
                Music music = root_create.GetComponent<Music>();
                music.PlayEffectMusic(0);
            }
        }
    }
