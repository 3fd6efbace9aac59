/*
 * Drives one player's in-match table UI: raising and lowering hand cards and enabling the confirm
 * button when the raised set fits a required combination, server-driven confirm/cancel prompts
 * with per-seat countdown bars, the ball-transfer and call-ball button, and room and world chat.
 * Incoming ProtocolBytes are read in sequence through a shared cursor, and the leading string is
 * skipped each time; requests go out through NetMgr.srvConn. Seats are the Player1–Player6
 * children of Main and are linked to users only by matching the displayed name against
 * data.matcRoom.UserInfoList, whose first six entries are scanned. The shared SystemHint dialog is
 * reused: every handler that attaches Yes/No callbacks first removes the old listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public partial class GameLayout : PanelBase
{
    #region 牌点击事件

    //  设置牌点击按钮
    public void DunkCardClick(Transform card, int cardName, int region)
    {
        // Clicking toggles the card: above MoveHeigth it counts as raised and is lowered,
        // otherwise it is raised. The offset is 20 units scaled by Screen.width / 1334 (float
        // division), so it moves 20 on a 1334-wide screen and 10 on a 667-wide one.
        if (card.position.y > MoveHeigth)
        {
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20f * (Screen.width / 1334f), card.transform.position.z);
        }
        else
        {
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
        }

        Transform allCard = MySelfCard;

        int dunkSumValue = 0;
        int passSumValue = 0;
        int ShootSumValue = 0;

        // The tally walks every card in the hand, including the one just moved, so that card's new
        // height is already counted.
        foreach (Transform cardItem in allCard)
        {
            string name = cardItem.name;
            char[] nameChars = new char[1];
            // The card kind is the single character at index 5 of the object name, and it
            // overwrites the incoming cardName argument. A name shorter than six characters makes
            // CopyTo throw. A non-digit leaves TryParse's out value at 0, which then counts as a
            // dunk.
            name.CopyTo(5, nameChars, 0, 1);
            int.TryParse(new string(nameChars), out cardName);

            // Only raised cards count. Code 5 is a pass and 0 a dunk in every region, while code 3
            // counts as a shot only in regions 2 and 3; other codes are ignored.
            if (region == 1)
            {
                if (cardItem.position.y > MoveHeigth)
                {
                    if (cardName == 5)
                    {
                        passSumValue++;
                    }
                    else if (cardName == 0)
                    {
                        dunkSumValue++;
                    }
                }
            }

            else if (region == 2)
            {
                if (cardItem.position.y > MoveHeigth)
                {
                    if (cardName == 5)
                    {
                        passSumValue++;
                    }
                    else if (cardName == 0)
                    {
                        dunkSumValue++;
                    }
                    else if (cardName == 3)
                    {
                        ShootSumValue++;
                    }
                }
            }
            else if (region == 3)
            {
                if (cardItem.position.y > MoveHeigth)
                {
                    if (cardName == 5)
                    {
                        passSumValue++;
                    }
                    else if (cardName == 0)
                    {
                        dunkSumValue++;
                    }
                    else if (cardName == 3)
                    {
                        ShootSumValue++;
                    }
                }
            }

            // Every card in the hand loses its click listeners on each call, raised or not.
            cardItem.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        // Yes is enabled only for exact counts: region 1 needs one pass and one dunk, region 2
        // adds one shot, region 3 needs two shots. E.g. in region 3 with a pass, a dunk and one
        // shot raised, ShootSumValue is 1 and Yes stays disabled; a second raised pass also
        // disables it. Any other region value leaves Yes as it was.
        if (region == 1)
        {
            if (passSumValue == 1 && dunkSumValue == 1)
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            }
            else
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            }
        }
        else if (region == 2)
        {
            if (passSumValue == 1 && dunkSumValue == 1 && ShootSumValue == 1)
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            }
            else
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            }
        }
        else if (region == 3)
        {
            if (passSumValue == 1 && dunkSumValue == 1 && ShootSumValue == 2)
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            }
            else
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            }
        }

        // The click sound (effect 22) plays only when a "Root" object exists; without it the sound
        // is skipped.
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(22);
        }
    }

    /// <summary>
    /// Variant with the two-shot rule fixed. It neither clears card listeners nor plays a sound.
    /// </summary>
    public void DunkCardClick(Transform card)
    {
        if (card.position.y > MoveHeigth)
        {
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20f * (Screen.width / 1334f), card.transform.position.z);
        }
        else
        {
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
        }
        Transform allCard = MySelfCard;

        int dunkSumValue = 0;
        int passSumValue = 0;
        int ShootSumValue = 0;
        foreach (Transform cardItem in allCard)
        {
            string name = cardItem.name;
            int cardName = -1;
            char[] nameChars = new char[1];
            name.CopyTo(5, nameChars, 0, 1);
            string nameString = new string(nameChars);
            // cardName starts at -1, but TryParse sets it to 0 on failure, so a non-digit still
            // reads as a dunk.
            int.TryParse(nameString, out cardName);

            // Any raised card that is neither a pass (5) nor a dunk (0) counts as a shot, so any
            // other kind meets the two-shot rule. The region overload counts only code 3.
            if (cardItem.position.y > MoveHeigth)
            {
                if (cardName == 5)
                {
                    passSumValue++;
                }
                else if (cardName == 0)
                {
                    dunkSumValue++;
                }
                else
                {
                    ShootSumValue++;
                }
            }
        }
        // Example: raised cards coded 5, 0, 3, 4 give 1/1/2 and enable Yes; raising another 3
        // makes three shots and disables it.
        if (passSumValue == 1 && dunkSumValue == 1 && ShootSumValue == 2)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
    }
    #endregion

    #region 显示对话框
    /// <summary>
    /// 打开对话框的处理
    /// </summary>
    public void ReturnUserSecondInfo(ProtocolBase protoBase)
    {
        // Fields are read in order through the _start cursor: the leading string is discarded,
        // then my ID, the action style, the prompt code and the other player's ID. Any change to
        // this order shifts every value.
        int _start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        proto.GetString(_start, ref _start);
        int MyID = proto.GetInt(_start, ref _start);
        int SecondActionStyle = proto.GetInt(_start, ref _start);
        int Info = proto.GetInt(_start, ref _start);
        int OtherID = proto.GetInt(_start, ref _start);

        // All hand cards are tinted grey (0.68) whenever this message arrives, even when it
        // addresses another player.
        foreach (Transform tr in MySelfCard)
        {
            tr.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
        }

        // Only the addressed player gets the dialog; for everyone else the method ends after the
        // tint.
        if (MyID == data.MyUser.ID)
        {
            // An empty text from Prompt hides the dialog instead of showing a blank one.
            string message = Prompt(Info, OtherID);
            if (message == string.Empty)
            {
                SystemHint.gameObject.SetActive(false);
            }
            else
            {
                SystemHint.Find("Message").GetComponent<Text>().text = message;
                SystemHint.gameObject.SetActive(true);
                // Removing old listeners first keeps Yes/No from also firing callbacks left by an
                // earlier prompt.
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Style 0 shows the dialog with Yes disabled, so DunkCardClick can enable it once
                // the right cards are raised. Style 1 enables it at once, and other values keep
                // Yes's current state. The Yes listener is attached in every case.
                if (SecondActionStyle == 0)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                }
                else if (SecondActionStyle == 1)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                }
                // The delegates capture MyID, OtherID and Info from this message, so each button
                // answers this particular prompt.
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { Yes_Btn(MyID, OtherID, Info); });
                SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("No").GetComponent<Button>().interactable = true;
                SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate { No_Btn(MyID, OtherID, Info); });
            }
        }
    }
    /// <summary>
    /// 自定义获得球员ID
    /// 操作：转移球权，至少把球传给一人
    /// </summary>
    public void CallBall_Yes()
    {
        // The target is the first seat whose avatar holds a "mySelect(Clone)" marker, and its
        // displayed name is looked up in UserInfoList for the ID. If no seat is marked or no name
        // matches, UserID stays 0 and the request is still sent with 0.
        int UserID = 0;
        for (int i = 1; i <= 6; i++)
        {
            string UserName = string.Format("Player{0}", i);
            if (Main.Find(UserName + "/userImg").Find("mySelect(Clone)") != null)
            {
                string name = Main.Find(UserName).Find("name/UserName").GetComponent<Text>().text;
                for (int j = 0; j < 6; j++)
                {
                    if (data.matcRoom.UserInfoList[j].userName == name)
                    {
                        UserID = data.matcRoom.UserInfoList[j].ID;
                        break;
                    }
                }
                break;
            }
        }
        ProtocolBytes protoSend = new ProtocolBytes();
        protoSend.AddString("CSRoom_MoveHoldBall");
        protoSend.AddInt(data.MyUser.ID);
        protoSend.AddInt(UserID);
        NetMgr.srvConn.Send(protoSend);
        // Up to six markers are removed by global name, one per pass. DestroyImmediate matters
        // here: a deferred Destroy would leave the object findable, so every pass would hit the
        // same one. UserName is unused in this loop.
        for (int i = 1; i <= 6; i++)
        {
            string UserName = string.Format("Player{0}", i);
            GameObject gm = GameObject.Find("mySelect(Clone)");
            if (gm != null)
            {
                DestroyImmediate(gm);
            }
        }
        // Yes is re-enabled, and ChangeUserClick(1) pairs with the ChangeUserClick(2) made when
        // the picker opens.
        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        ChangeUserClick(1);
    }
    /// <summary>
    /// 自定义: 取消转移球权
    /// </summary>
    public void CallBall_No()
    {
        // Only hides the dialog; markers already placed on seats are left in place.
        SystemHint.gameObject.SetActive(false);
    }

    public void CallBall_Click()
    {
        // Behaviour depends on the label: "转移球权" is the ball-transfer mode, "叫球" the call-for-ball
        // mode.
        string text = CallBall.transform.Find("Text").GetComponent<Text>().text;
        // The half-transparent white tint is the disabled marker, set after a call and tested by
        // exact colour equality. In that state the button only explains itself through
        // UnavailableCardHint and returns without sending.
        if (CallBall.GetComponent<Image>().color == new Color(1f, 1f, 1f, 0.5f) == true)
        {
            if (text == "转移球权")
            {
                ShowTipObj(UnavailableCardHint, "本队发球阶段，且本人持球，叫球按钮显示为“转移球权”，点击后将球权转移给下一名队友。", true,true);

                UnavailableCardHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Yes_Close_Btn();
                });
            }
            if (text == "叫球")
            {
                ShowTipObj(UnavailableCardHint, "队友持球时，本人有投篮或传球牌，方可叫球！", true,true);

                UnavailableCardHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Yes_Close_Btn();
                });
            }
            // The No close handler is added whatever the label, so for any other label only No
            // gets a listener.
            UnavailableCardHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                No_Close_Btn();
            });

            return;
        }

        // When enabled, the transfer label opens SystemHint as a target picker; picking a seat and
        // pressing Yes runs CallBall_Yes.
        if (text == "转移球权")
        {
            //自定义: 转移球权选择
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择转移球权对象！";
            SystemHint.gameObject.SetActive(true);
            SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { CallBall_Yes(); });
            SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
            SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate { CallBall_No(); });
            ChangeUserClick(2);
        }
        if (text == "叫球")
        {
            //发送叫了球的消息
            string CallBallContent = "这里！";
            // The call goes out as a room chat message with fixed text. Next the button gets the
            // disabled tint, CallBallButtonShowVal is set to 10, and CallBallButtonTime.Change(0,
            // 1000) starts a tick at once and then every second.
            ProtocolBytes sendCallBall = new ProtocolBytes();
            sendCallBall.AddString("CSRoom_ChatMessage");
            sendCallBall.AddInt(data.MyUser.ID);
            sendCallBall.AddString(CallBallContent);
            NetMgr.srvConn.Send(sendCallBall);

            //设置叫球按钮不能用的
            CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);

            //把时间设置为10S
            CallBallButtonShowVal = 10;

            //设置定时器控制时间
            CallBallButtonTime.Change(0, 1000);
            //显示叫球提示消息
            for (int i = 0; i < 6; i++)
            {
                // The local bubble is placed by finding my entry in UserInfoList, then the seat
                // whose displayed name equals my user name. Both loops stop at the first match.
                if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID)
                {
                    for (int j = 1; j <= 6; j++)
                    {
                        string UserName = string.Format("Player{0}", j);
                        Transform trPlayer = Main.Find(UserName);
                        if (trPlayer != null)
                        {
                            string nameText = Main.Find(UserName + "/name/UserName").GetComponent<Text>().text;
                            if (nameText == data.matcRoom.UserInfoList[i].userName)
                            {
                                GameObject message = Main.Find(UserName + "/ShowChatMsg").gameObject;
                                if (message != null)
                                {
                                    message.SetActive(true);
                                    message.transform.Find("Text").GetComponent<Text>().text = CallBallContent;
                                    StartCoroutine("HideChatMsg", message);
                                }
                                break;
                            }
                        }
                    }
                    break;
                }
            }
        }
    }
    #endregion

    #region 聊天

    public void OpenAndCloseChatPlanel()
    {
        // Opening always switches to the room tab through RoomBtnOnClick, while closing keeps the
        // last tab. Effect 0 plays either way when Root exists.
        Transform ChatPanel = Main.Find("ChatObj");
        if (ChatPanel.gameObject.activeSelf == false)
        {
            ChatPanel.gameObject.SetActive(true);
            RoomBtnOnClick();
        }
        else
        {
            ChatPanel.gameObject.SetActive(false);
        }
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
        print("myposition()" + GetMyPosition());
        print("myposition" + MyPosition);
    }

    #region 新加代码

    public void SelectBtnOnClick()
    {

    }

    public void WorldBtnOnClick()
    {
        // The tab label is copied into SelectTxt, and ChatSnedBtnOnClick routes by comparing
        // SelectTxt with fixed strings. So WorldTxt must read "世界聊天" and RoomTxt "当前聊天" for
        // sending to work. The active tab's button is disabled.
        SelectTxt.text = WorldTxt.text;
        WorldBtn.interactable = false;
        RoomBtn.interactable = true;
        worldNews.gameObject.SetActive(true);
        roomNews.gameObject.SetActive(false);

    }

    public void RoomBtnOnClick()
    {
        SelectTxt.text = RoomTxt.text;
        RoomBtn.interactable = false;
        WorldBtn.interactable = true;
        worldNews.gameObject.SetActive(false);
        roomNews.gameObject.SetActive(true);

    }

    public void ChatSnedBtnOnClick()
    {
        string inputStr = string.Empty;
        // If the input object is missing, inputStr stays empty and the method returns at the next
        // check.
        Transform temp = Main.Find("ChatObj/NewsInput");
        if (temp != null)
        {
            inputStr = temp.GetComponent<InputField>().text;
        }
        // Only the space character is stripped for this test, so a message of spaces alone is
        // dropped while other whitespace passes.
        string newInput = inputStr.Replace(" ", string.Empty);
        if (newInput.Length == 0)
        {
            return;
        }
        if (inputStr.Length == 0)
        {
            return;
        }

        // Text is cut to 35 characters before filtering, and the spaces-only test runs again on
        // the cut text. For example, 35 spaces followed by a word is dropped.
        if (inputStr.Length > 35)
        {
            string subString = string.Empty;
            subString = inputStr.Substring(0, 35);
            inputStr = subString;
            string newInput2111 = inputStr.Replace(" ", string.Empty);
            if (newInput2111.Length == 0)
            {
                return;
            }
            inputStr = SensitiveWords(subString);
        }
        else
        {
            inputStr = SensitiveWords(inputStr);
        }

        // The room tab sends CSRoom_ChatMessage and the world tab CSLogic_WorldMessage. Each
        // echoes the filtered text locally into its own list, with a prefix and my name. If
        // SelectTxt matches neither, nothing is sent, but the input is still cleared and the panel
        // toggled.
        if (SelectTxt.text.ToString() == "当前聊天")
        {
            Debug.Log("SelectTxt.text.ToString() == 当前聊天");
            ProtocolBytes sendChatMessage = new ProtocolBytes();
            sendChatMessage.AddString("CSRoom_ChatMessage");
            sendChatMessage.AddInt(data.MyUser.ID);
            string messageString = inputStr;
            sendChatMessage.AddString(messageString);
            NetMgr.srvConn.Send(sendChatMessage);
            Transform content = Main.Find("ChatObj/News/NewsConter/Makes/Content");
            GameObject chatList = Resources.Load<GameObject>("other/ChatList");
            GameObject go2 = Instantiate(chatList);
            // SetParent with false keeps the prefab's local layout instead of preserving its world
            // position.
            go2.transform.SetParent(content, false);
            go2.GetComponent<Text>().text = "【当前】" + data.MyUser.userName + ":" + inputStr;
        }
        else if (SelectTxt.text.ToString() == "世界聊天")
        {
            Debug.Log("SelectTxt.text.ToString() == 世界聊天");
            ProtocolBytes sendChatMessage = new ProtocolBytes();
            sendChatMessage.AddString("CSLogic_WorldMessage");
            sendChatMessage.AddInt(data.MyUser.ID);
            string messageString = inputStr;
            sendChatMessage.AddString(messageString);
            NetMgr.srvConn.Send(sendChatMessage);
            Transform content = Main.Find("ChatObj/WorldNews/NewsConter/Makes/Content");
            GameObject chatList = Resources.Load<GameObject>("other/ChatList");
            GameObject go2 = Instantiate(chatList);
            go2.transform.SetParent(content, false);
            go2.GetComponent<Text>().text = "【世界】" + data.MyUser.userName + ":" + inputStr;
        }

        temp.GetComponent<InputField>().text = string.Empty;

        // Only room messages get a bubble over my seat; world messages appear only in the list.
        if (SelectTxt.text.ToString() == "当前聊天")
        {
            for (int i = 0; i < 6; i++)
            {
                if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID)
                {
                    for (int j = 1; j <= 6; j++)
                    {
                        string UserName = string.Format("Player{0}", j);
                        Transform trPlayer = Main.Find(UserName);
                        if (trPlayer != null)
                        {
                            string nameText = Main.Find(UserName + "/name/UserName").GetComponent<Text>().text;
                            if (nameText == data.matcRoom.UserInfoList[i].userName)
                            {

                                GameObject message = Main.Find(UserName + "/ShowChatMsg").gameObject;
                                if (message != null)
                                {
                                    message.SetActive(true);
                                    message.transform.Find("Text").GetComponent<Text>().text = inputStr;
                                    StartCoroutine("HideChatMsg", message);
                                }
                                break;
                            }
                        }
                    }
                    break;
                }
            }
        }
        // The panel is open while sending, so this closes it. That call plays effect 0, and the
        // code just below plays it a second time.
        OpenAndCloseChatPlanel();
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            Music music = root.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

    }

    /// <summary>
    /// 接收世界聊天信息
    /// </summary>
    public void GetWorldMessage(ProtocolBase protoBase)
    {
        // Layout: leading string, two ints read and dropped, then sender name and text. The
        // rich-text colour tags make the line show green.
        int _start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        proto.GetString(_start, ref _start);
        proto.GetInt(_start, ref _start);
        proto.GetInt(_start, ref _start);
        string UserName = proto.GetString(_start, ref _start);
        string Message = proto.GetString(_start, ref _start);
        Transform content = Main.Find("ChatObj/WorldNews/NewsConter/Makes/Content");
        GameObject chatList = Resources.Load<GameObject>("other/ChatList");
        GameObject go2 = Instantiate(chatList);
        go2.transform.SetParent(content, false);
        go2.GetComponent<Text>().text = "<color=#0f0>【世界】" + UserName + ":" + Message + "</color>";
    }
    public void NotTalk(ProtocolBase protoBase)
    {
        int _start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        proto.GetString(_start, ref _start);
        proto.GetInt(_start, ref _start);
        // The third field sets whether the Chat object is visible: 0 shows it, any other value
        // hides it.
        int TranStatus = proto.GetInt(_start, ref _start);
        if (TranStatus == 0)
        {
            Chat.gameObject.SetActive(true);
        }
        else
        {
            Chat.gameObject.SetActive(false);
        }
    }
    IEnumerator HideChatMsg(GameObject obj)
    {
        // Four seconds later the bubble is hidden and its text cleared. Each message starts its
        // own coroutine without stopping earlier ones.
        yield return new WaitForSeconds(4f);
        obj.SetActive(false);
        obj.transform.Find("Text").GetComponent<Text>().text = string.Empty;
    }

    public string SensitiveWords(string str)
    {
        string[] words = { "屁眼", "傻逼", "sb", "日你", "日你妈", "妈逼", "日逼", "B", "b,", "贱人", "贱货", "操你", "赌", "赌球", "罂粟",
                  "冰毒", "海洛因", "阴蒂", "阴道", "阴唇", "性交", "泡友", "pao友", "阴户", "乳房", "手枪", "炸弹", "枪", "炮", "婊子",
                  "成人片", "淫靡", "迷昏药", "淫水", "淫兽", "阴毛", "小穴", "色情片", "色情电影" , "三级片", "三秒倒", "三级电影", "肉棒", "免费电影",
                  "裸照", "奸杀", "乱伦", "口交", "禁网禁片", "激情视频", "激情电影", "黄色电影", "肛交", "SM", "性奴", "h图", "h漫", "口淫", "卖身",
                  "JJ", "幼交", "骚女", "嫩逼", "一夜激情", "母子乱伦", "足交", "群交", "乳交", "屁眼", "性服务", "犬交", "兽交", "裸聊",
                  "菊暴", "菊爆", "暴菊", "爆菊", "性爱", "性奴集中营","妓女", "昏药", "蒙汗药粉", "古方迷香", "迷奸药", "催情药", "女伟哥",
                  "迷药", "迷魂药", "迷昏药", "迷幻药", "迷情粉", "迷情药", "蒙汗药", "春药", "妓院", "肉棍", "强奸", "强暴", "春宫", "鸡巴",
                  "激情", "妓女", "嫩穴", "嫖鸡", "嫖妓", "玉蒲团","法轮", "打砸抢", "中功", "轮功", "法0功", "法O功", "法伦", "法L",
                  "fa轮", "自fen", "法X功", "轮子功", "FL功", "flg", "法某功", "LHZ", "自焚", "共产党", "wenjiabao", "温家宝", "邓小平",
                  "反对共产主义", "反对共产党" ,"反党", "反共","疆独", "现在的党", "共产觉", "灭共", "共X党", "中共洗脑", "中共腐败", "中共独裁",
                  "亡党", "毛泽东", "刘少奇", "李先念", "杨尚昆", "江泽民", "胡锦涛", "习近平", "挂", "台独"
        };
        // Each entry is replaced by a single "*" whatever its length, in array order, using
        // ordinal case-sensitive matching. So an earlier replacement can change what a later entry
        // can still match.
        for (int i = 0; i < words.Length; i++)
        {
            str = str.Replace(words[i], "*");
        }
        return str;
    }
    /// <summary>
    /// 聊天信息返回
    /// </summary>
    public void ReceiveChatMessage(ProtocolBase protoBase)
    {
        // Layout: leading string, one int dropped, then sender ID, name and text. Incoming lines
        // go to the room list without the prefix the local echo uses.
        int _start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        proto.GetString(_start, ref _start);
        proto.GetInt(_start, ref _start);
        int ID = proto.GetInt(_start, ref _start);
        string UserName = proto.GetString(_start, ref _start);
        string Message = proto.GetString(_start, ref _start);

        Transform content = Main.Find("ChatObj/News/NewsConter/Makes/Content");
        GameObject chatList = Resources.Load<GameObject>("other/ChatList");
        GameObject go2 = Instantiate(chatList);
        go2.transform.SetParent(content, false);
        go2.GetComponent<Text>().text = UserName + ":" + Message;
        // The sender's bubble is found the same way as my own: ID to UserInfoList entry, then user
        // name to seat. A sender whose ID is not among the first six entries gets no bubble.
        for (int i = 0; i < 6; i++)
        {
            if (ID == data.matcRoom.UserInfoList[i].ID)
            {
                for (int j = 1; j <= 6; j++)
                {
                    string UserName88 = string.Format("Player{0}", j);
                    Transform trPlayer = Main.Find(UserName88);
                    if (trPlayer != null)
                    {
                        string nameText = Main.Find(UserName88 + "/name/UserName").GetComponent<Text>().text;
                        if (nameText == data.matcRoom.UserInfoList[i].userName)
                        {

                            GameObject message = Main.Find(UserName88 + "/ShowChatMsg").gameObject;
                            if (message != null)
                            {
                                message.SetActive(true);
                                message.transform.Find("Text").GetComponent<Text>().text = Message;
                                StartCoroutine("HideChatMsg", message);
                            }
                            break;
                        }
                    }
                }
                break;
            }
        }
    }
    #endregion

    #endregion

    #region 时间处理
    public void UserParaPrompt(ProtocolBase protoBase)
    {
        // BanTheButton runs first, and then Yes and No are re-enabled, so both end up usable after
        // it.
        BanTheButton();
        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().interactable = true;
        int _start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        proto.GetString(_start, ref _start);
        // The field order differs from ReturnUserSecondInfo: my ID, other ID, action style,
        // countdown length, prompt code, then OtherKinStatus, which goes to Prompt in place of the
        // other ID.
        int MyID = proto.GetInt(_start, ref _start);
        int OtherID = proto.GetInt(_start, ref _start);
        int SecondActionStyle = proto.GetInt(_start, ref _start);
        int GoTime = proto.GetInt(_start, ref _start);
        int Info = proto.GetInt(_start, ref _start);
        int OtherKinStatus = proto.GetInt(_start, ref _start);

        // All six seat bars are hidden, all six counters zeroed and their timers halted with
        // Change(-1, -1) before a new countdown starts. The resets sit inside the loop, so they
        // repeat six times with the same effect.
        for (int i = 0; i < 6; i++)
        {
            string UserName = string.Format("Player{0}", i + 1);
            Slider sliderTime = Main.Find(UserName).Find("TimeProgressBar").GetComponent<Slider>();
            sliderTime.gameObject.SetActive(false);
            Time1 = 0;
            Time_time1.Change(-1, -1);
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
        // The countdown goes to OtherID's seat, found by user name. The bar runs from 0 to GoTime,
        // and ReSetTime is restarted (stopping by name reaches only coroutines started by name).
        // The seat index picks the counter. For example, OtherID seated at Player3 gives j = 2, so
        // Time3 = GoTime and Time_time3 ticks at once, then every 1000 ms.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == OtherID)
            {
                for (int j = 0; j < 6; j++)
                {
                    string UserName = string.Format("Player{0}", j + 1);
                    GameObject overtext = Main.Find(UserName).transform.Find("name/UserName").gameObject;
                    if (overtext != null)
                    {
                        string text = overtext.GetComponent<Text>().text;
                        if (data.matcRoom.UserInfoList[i].userName == text)
                        {
                            Slider sliderTime = Main.Find(UserName).Find("TimeProgressBar").GetComponent<Slider>();
                            sliderTime.gameObject.SetActive(true);
                            sliderTime.maxValue = GoTime;
                            sliderTime.minValue = 0;
                            StopCoroutine("ReSetTime");
                            StartCoroutine("ReSetTime");
                            if (j == 0)
                            {
                                Time1 = GoTime;
                                Time_time1.Change(0, 1000);
                            }
                            else if (j == 1)
                            {
                                Time2 = GoTime;
                                Time_time2.Change(0, 1000);
                            }
                            else if (j == 2)
                            {
                                Time3 = GoTime;
                                Time_time3.Change(0, 1000);
                            }
                            else if (j == 3)
                            {
                                Time4 = GoTime;
                                Time_time4.Change(0, 1000);
                            }
                            else if (j == 4)
                            {
                                Time5 = GoTime;
                                Time_time5.Change(0, 1000);
                            }
                            else if (j == 5)
                            {
                                Time6 = GoTime;
                                Time_time6.Change(0, 1000);
                            }
                            break;
                        }
                    }
                }
            }
        }
        // Only the player whose countdown it is gets the dialog. Unlike ReturnUserSecondInfo,
        // style 0 attaches no Yes listener at all, and any nonzero style enables Yes.
        if (OtherID == data.MyUser.ID)
        {
            string message = Prompt(Info, OtherKinStatus);
            if (message == string.Empty)
            {
                SystemHint.gameObject.SetActive(false);
            }
            else
            {
                SystemHint.Find("Message").GetComponent<Text>().text = message;
                SystemHint.gameObject.SetActive(true);
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                if (SecondActionStyle == 0)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                }
                else
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { Yes_Btn(MyID, OtherID, Info); });
                }
                SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("No").GetComponent<Button>().interactable = true;
                SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate { No_Btn(MyID, OtherID, Info); });
            }
        }

    }
    #endregion
}
