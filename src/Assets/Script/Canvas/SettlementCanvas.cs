/*
 * Shows the end-of-match statistics panel and routes the player onward afterwards. Init takes the
 * local Data and the statistics message. OnShowing loads the head sprites, fills one row per
 * player from that message and subscribes to two server messages, which OnClosing removes again.
 * The OK button either leaves a tutorial room or checks room entry conditions and asks the server
 * to go back to the room. The server's answer lands in BackRoom, which opens the next panel and
 * then resets the shared room state held in data.matcRoom.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SettlementCanvas : PanelBase
{
    /// <summary>
    /// Root transform of the loaded skin; every row and label lookup in ShowSettlementData is
    /// relative to it, so it must be set in OnShowing before any display call.
    /// </summary>
    private Transform Main;
    private Button OKBtn;
    /// <summary>
    /// Replaced in Init by the Data passed as args[0]; the room, team and user fields read and
    /// reset below all come from it.
    /// </summary>
    private Data data = new Data();//本地数据

    /// <summary>
    /// Head sprites for 36 heads, filled by AddData. A HeadImg value h is shown with the sprite at
    /// index h - 1, so valid values run from 1 to 36.
    /// </summary>
    private List<Sprite> UserPng = new List<Sprite>();
    private List<Sprite> UserNoLight = new List<Sprite>();

    /// <summary>
    /// Filled with the HeadImg of each own-team row as ShowSettlementData reads them; entries are
    /// appended on every call.
    /// </summary>
    private List<int> Head_Team_List = new List<int>();
    private List<int> Head_Enemy_List = new List<int>();

    /// <summary>
    /// Result of the last ShowSettlementData call, true only when Result was 1; it is handed to the
    /// tutorial canvas if one is present.
    /// </summary>
    private bool WinOrDis;

    /// <summary>
    /// Statistics message passed in through Init; OnShowing renders it once before any live update
    /// arrives.
    /// </summary>
    private ProtocolBase settlementProto = new ProtocolBase();

    /// <summary>
    /// Callers must pass the Data first and the ProtocolBase second; a wrong type in either slot
    /// makes the cast throw InvalidCastException.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "SettlementCanvas";
        layer = PanelLayer.Layer1;
        // The panel works on this Data object from here on, not on Root.data, except for the
        // own-name check in ShowSettlementData.
        data = (Data)args[0];
        settlementProto = (ProtocolBase)args[1];
    }

    /// <summary>
    /// Runs once the skin exists, so the skin-relative lookups are only valid from here on.
    /// </summary>
    public override void OnShowing()
    {
        base.OnShowing();
        Main = skin.transform;
        OKBtn = skin.transform.Find("OKBtn").GetComponent<Button>();
        OKBtn.onClick.AddListener(OnCloseClick);

        // Sprites must be loaded before the first display, because ShowSettlementData indexes
        // UserPng and UserNoLight directly.
        AddData();
        ShowSettlementData(settlementProto);

        // Later statistics messages re-render the rows through the same method, and the
        // return-to-room reply is handled by BackRoom; both are removed in OnClosing with the same
        // handler references.
        NetMgr.srvConn.msgDist.AddListener("SCRoom_GameStatisticData", ShowSettlementData);
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GameOverEnterRoom", BackRoom);

    }

    /// <summary>
    /// Unsubscribes the two handlers added in OnShowing so that a closed panel no longer reacts to
    /// server messages.
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        NetMgr.srvConn.msgDist.DelListener("SCRoom_GameStatisticData", ShowSettlementData);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GameOverEnterRoom", BackRoom);

    }

    /// <summary>
    /// OK button handler with two paths. When the tutorial canvas exists, it tells the server the
    /// user leaves the tutorial room, clears the local room state and closes. Otherwise it builds a
    /// blocking message from the entry rules, falls back to the main canvas when that message is
    /// set, and in every case sends the game-over enter-room request. A click sound follows on both
    /// paths.
    /// </summary>
    public void OnCloseClick()
    {
        // The tutorial canvas is found by its instantiated clone name, so a renamed prefab would
        // send the player down the normal path instead.
        if (GameObject.Find("TeachingFromCanvas(Clone)") != null)
        {
            //新手教学
            ProtocolBytes protocol21 = new ProtocolBytes();
            protocol21.AddString("CSLogic_TeachingLeaveRoom");
            protocol21.AddInt(data.MyUser.ID);
            NetMgr.srvConn.Send(protocol21);

            // Resets the match state locally because this path closes without waiting for a
            // BackRoom reply. RoomType -1 marks the state as having no room.
            data.matcRoom.AllCardNumber = 0;
            data.matcRoom.OutTiem = 0;
            data.matcRoom.RoomID = 0;
            data.matcRoom.RoomType = -1;
            data.matcRoom.CantTalk = 0;
            data.matcRoom.UserNumber = 0;
            data.matcRoom.MyTeamScore = 0;
            data.matcRoom.OtherTeamScore = 0;
            data.MyTeam = 0;
            data.CardList.Clear();

            // Clears all six player slots. HoldBallStart is reset to 1 rather than 0, the same
            // value BackRoom uses.
            for (int i = 0; i < 6; i++)
            {
                data.matcRoom.UserInfoList[i].Postion = 0;
                data.matcRoom.UserInfoList[i].Ready = 0;
                data.matcRoom.UserInfoList[i].RoomMaster = 0;
                data.matcRoom.UserInfoList[i].HeadImg = 0;
                data.matcRoom.UserInfoList[i].ID = 0;
                data.matcRoom.UserInfoList[i].userName = "";
                data.matcRoom.UserInfoList[i].Level = 0;
                data.matcRoom.UserInfoList[i].VIPLevel = 0;
                data.matcRoom.UserInfoList[i].ArenaScore = 0;
                data.matcRoom.UserInfoList[i].Win = 0;
                data.matcRoom.UserInfoList[i].Flee = 0;
                data.matcRoom.UserInfoList[i].Total = 0;
                data.matcRoom.UserInfoList[i].RoleID = 0;
                data.matcRoom.UserInfoList[i].Team = 0;
                data.matcRoom.UserInfoList[i].ContraPositionID = 0;
                data.matcRoom.UserInfoList[i].Region = 0;
                data.matcRoom.UserInfoList[i].HoldBallStart = 1;
                data.matcRoom.UserInfoList[i].CardNumber = 0;
                data.matcRoom.UserInfoList[i].HitRate = 0;
                data.matcRoom.UserInfoList[i].MakerState = 0;
                data.matcRoom.UserInfoList[i].RoleNumber = 0;
                data.matcRoom.UserInfoList[i].RoomMaster = 0;
            }

            Close();
        }
        else
        {
            // An empty string means no rule blocked the player. Each later check overwrites an
            // earlier message, so the last matching rule wins. For example, with RoomType 1,
            // roleClassicalNumber 2 and IsLock 1, the lock message replaces the room-type message.
            string m_ReturnMessage = "";

            if (data.matcRoom.RoomType == 1 && data.MyUser.roleClassicalNumber < 3)
            {
                m_ReturnMessage = "经典场可用球员不足3人，无法进入游戏！请前往商店购买运动饮料增加球员使用场次！";
            }
            else if (data.matcRoom.RoomType == 2 && (data.MyUser.roleMasonryNumber < 3 || data.MyUser.Masonry < 300))
            {
                m_ReturnMessage = "钻石场可用球员不足3人或钻石数量不足300，无法进入游戏！请前往商店购买运动饮料增加球员使用场次！";
            }
            else if (data.matcRoom.RoomType == 3 && data.MyUser.roleArenaNumber < 3)
            {
                m_ReturnMessage = "竞技场可用球员不足3人，无法进入游戏！请前往商店购买运动饮料增加球员使用场次！";
            }
            else if (data.matcRoom.RoomType == 4 && data.MyUser.Level >= 15)
            {
                m_ReturnMessage = "您已经是高手级人物，不能进入新手场欺负新人哦！！";
            }
            
            // The lock and daily-limit checks apply on top of the room-type checks. A daily limit
            // is reached once the count for that room type equals or exceeds MaxGameNum.
            if (data.MyUser.IsLock == 1)
            {
                m_ReturnMessage = "由于您的逃跑率过高，账号已锁定，不能进入比赛，请前往商店购买钥匙解锁账号！";
            }
            if (data.matcRoom.RoomType == 1 && data.MyUser.ClassicNumber >= data.MyUser.MaxGameNum)
            {
                m_ReturnMessage = "今日经典比赛场次超过当天总次数，无法进入游戏！";
            }
            if (data.matcRoom.RoomType == 3 && data.MyUser.ArenaNumber >= data.MyUser.MaxGameNum)
            {
                m_ReturnMessage = "今日竞技比赛场次超过当天总次数,无法进入游戏！";
            }
            if (data.matcRoom.RoomType == 2 && data.MyUser.MasonryNumber >= data.MyUser.MaxGameNum)
            {
                m_ReturnMessage = "今日钻石比赛场次超过当天总次数,无法进入游戏！";
            }

            // When blocked, the panel closes and the main canvas opens with the message, unless a
            // main canvas clone is already in the scene.
            if (m_ReturnMessage != "")
            {
                Close();
                if (GameObject.Find("MainCanvas(Clone)") == null)
                {
                    PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1, m_ReturnMessage);
                }
            }

            // This request is sent whether or not a message was set above; the server answers with
            // SCLogic_GameOverEnterRoom, which BackRoom handles.
            ProtocolBytes protocol2 = new ProtocolBytes();
            protocol2.AddString("CSRoom_GameOverEnterRoom");
            protocol2.AddInt(data.MyUser.ID);
            NetMgr.srvConn.Send(protocol2);

        }

        // Plays click effect 0 through the Music component on the Root object, and is skipped if
        // no Root exists.
        GameObject musicObj = GameObject.Find("Root");
        if (musicObj != null)
        {
            Music music = musicObj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Loads sprites named 1 through 36 from both Resources folders in the same order, so index i -
    /// 1 in each list matches file i. Resources.Load returns null for a missing file, and that null
    /// is still added, which keeps the indices aligned.
    /// </summary>
    public void AddData()
    {
        //User小图片
        for (int i = 1; i < 37; i++)
        {
            String str_UserPng = String.Format("Player/UserPng/{0}", i);

            Sprite sp_UserPng = Resources.Load<Sprite>(str_UserPng);

            UserPng.Add(sp_UserPng);
        }
        for (int i = 1; i < 37; i++)
        {
            Sprite sp_UserNoLight;
            string str_UserNoLight = i.ToString();
            {
                sp_UserNoLight = Resources.Load<Sprite>("Player/NoLight/" + str_UserNoLight);
               
            }

            UserNoLight.Add(sp_UserNoLight);
        }

    }

    /// <summary>
    /// Sends a settlement data request carrying the user's ID; nothing in this class calls it.
    /// </summary>
    public void SelectSettlement()
    {
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_SelectSettlementData");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }

    /// <summary>
    /// Reads a statistics message laid out as name, user ID, Result and player count, followed by
    /// ten ints per player in the order read below. Each player is matched to a room slot by ID,
    /// then written to an own-team row User1, User2 and so on, or to an other-team row starting at
    /// User4. After that it sets the win or lose banner, the MVP name and the tutorial follow-up.
    /// </summary>
    public void ShowSettlementData(ProtocolBase protoBase)
    {
        // j is the next own-team row number and k the next other-team row number. For example,
        // with three own-team and three other-team players, they fill User1–User3 and User4–User6.
        // l keeps the ID of the player flagged MVP and stays 0 when none is.
        int j = 1;
        int k = 4;
        int l = 0;
        int start = 0;
        // start is advanced by every Get call, so the reads below must follow the exact field
        // order of the message.
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议---------------------
        string protoName = protocol.GetString(start, ref start);
        int UserID = protocol.GetInt(start, ref start);
        int Result = protocol.GetInt(start, ref start);
        int playerCount = protocol.GetInt(start, ref start);


        // A record whose UserID2 matches no room slot is still read, which keeps start in step,
        // but it is not displayed.
        for (int i = 0; i < playerCount; i++)
        {
            int UserID2 = protocol.GetInt(start, ref start);
            int GL = protocol.GetInt(start, ref start);
            int DF = protocol.GetInt(start, ref start);
            int ZG = protocol.GetInt(start, ref start);
            int FG = protocol.GetInt(start, ref start);
            int LB = protocol.GetInt(start, ref start);
            int QD = protocol.GetInt(start, ref start);
            int SW = protocol.GetInt(start, ref start);
            int MVP = protocol.GetInt(start, ref start);
            int HeadImg = protocol.GetInt(start, ref start);

            // Weighted total: every stat counts fully except ZG, which counts half, and SW, which
            // is subtracted. Example: GL 2, DF 3, ZG 1, FG 0, LB 2, QD 1, SW 1 gives 2 + 3 + 0.5 +
            // 0 + 2 + 1 - 1 = 7.5.
            float MvpScore = GL + DF + ZG * 0.5f + FG + LB + QD - SW;

            // Scans all six room slots for the player's ID; team membership comes from the slot,
            // not from the message.
            for (int k2 = 0; k2 < 6; k2++)
            {
                if (UserID2 == data.matcRoom.UserInfoList[k2].ID)
                {
                    // Rows are assigned in message order within each team, not in slot order.
                    if (data.matcRoom.UserInfoList[k2].Team == data.MyTeam)
                    {
                        Head_Team_List.Add(HeadImg);
                        //我方
                        string sp = String.Format("User{0}", j);
                        // A missing row object skips the display but still advances j, so the next
                        // own-team player moves on to the next row number.
                        Transform play = Main.Find(sp);

                        if (play != null)
                        {
                            
                            // HeadImg here is the value from the message, so it must be between 1
                            // and 36 to index UserPng.
                            if (data.matcRoom.UserInfoList[k2].HeadImg == 0)
                            {
                                play.Find("userImg/user").GetComponent<Image>().sprite = UserPng[HeadImg - 1];
                            }
                            else
                            {
                                play.Find("userImg/user").GetComponent<Image>().sprite = UserPng[HeadImg - 1];
                            }

                            play.Find("UserName").GetComponent<Text>().text = data.matcRoom.UserInfoList[k2].userName;

                            // The own player is recognized by comparing the displayed name with
                            // Root.data's user name, not by ID.
                            if (play.Find("UserName").GetComponent<Text>().text == Root.data.MyUser.userName)
                            {
                                play.Find("Shine").gameObject.SetActive(true);
                            }
                            // Each stat is wrapped in red rich text once it reaches its threshold:
                            // 2 for GL, ZG, FG and QD, 5 for DF and 3 for LB.
                            if (GL >= 2)
                            {
                                play.Find("GL").GetComponent<Text>().text = "<color=#ff0000ff>" + GL.ToString() + "</color>";
                                play.Find("GL").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                play.Find("GL").GetComponent<Text>().text = GL.ToString();
                            }
                            if (DF >= 5)
                            {
                                play.Find("DF").GetComponent<Text>().text = "<color=#ff0000ff>" + DF.ToString() + "</color>";
                                play.Find("DF").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                play.Find("DF").GetComponent<Text>().text = DF.ToString();
                            }
                            if (ZG >= 2)
                            {
                                play.Find("ZG").GetComponent<Text>().text = "<color=#ff0000ff>" + ZG.ToString() + "</color>";
                                play.Find("ZG").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                play.Find("ZG").GetComponent<Text>().text = ZG.ToString();
                            }
                            if (FG >= 2)
                            {
                                play.Find("FG").GetComponent<Text>().text = "<color=#ff0000ff>" + FG.ToString() + "</color>";
                                play.Find("FG").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                play.Find("FG").GetComponent<Text>().text = FG.ToString();
                            }
                            if (LB >= 3)
                            {
                                play.Find("LB").GetComponent<Text>().text = "<color=#ff0000ff>" + LB.ToString() + "</color>";
                                play.Find("LB").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                play.Find("LB").GetComponent<Text>().text = LB.ToString();
                            }
                            if (QD >= 2)
                            {
                                play.Find("QD").GetComponent<Text>().text = "<color=#ff0000ff>" + QD.ToString() + "</color>";
                                play.Find("QD").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                play.Find("QD").GetComponent<Text>().text = QD.ToString();
                            }
                            // SW uses blue instead of red when it reaches 2.
                            if (SW >= 2)
                            {
                                play.Find("SW").GetComponent<Text>().text = "<color=#0000ffff>" + SW.ToString() + "</color>";
                                play.Find("SW").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                play.Find("SW").GetComponent<Text>().text = SW.ToString();
                            }
                            // Shows the MVP mark on this row, records the player's ID for the name
                            // lookup after the loop, and puts the no-light head on the shared
                            // medal image.
                            if (MVP == 1)
                            {
                                //明
                                play.Find("userImg/mvp").gameObject.SetActive(true);
                                l = UserID2;
                                //暗
                                Image imgNoLight = play.Find("userImg/mvp").parent.parent.parent.Find("Img/Medal/User").GetComponent<Image>();
                                imgNoLight.sprite = UserNoLight[HeadImg - 1];
                            }

                            // A score of 10 or more is shown in red and a negative score in blue;
                            // anything in between, such as 7.5, is shown plain.
                            if (MvpScore >= 10)
                            {
                                play.Find("MVP").GetComponent<Text>().text = "<color=#ff0000ff>" + MvpScore.ToString() + "</color>";
                                play.Find("MVP").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else if (MvpScore < 0)
                            {
                                play.Find("MVP").GetComponent<Text>().text = "<color=#0000ffff>" + MvpScore.ToString() + "</color>";
                                play.Find("MVP").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                play.Find("MVP").GetComponent<Text>().text = MvpScore.ToString();
                            }

                        }
                        // Incremented for every matched own-team player, even when the row was not
                        // found.
                        j++;
                    }
                    else
                    {
                        //敌方
                        string sp = String.Format("User{0}", k);
                        // Other-team rows begin at User4. They have no own-player Shine check, but
                        // the thresholds and colors are the same.
                        Transform enemy = Main.Find(sp);

                        if (enemy != null)
                        {
                            // Same 1 to 36 range for HeadImg applies here.
                            if (data.matcRoom.UserInfoList[k2].HeadImg == 0)
                            {
                                enemy.Find("userImg/user").GetComponent<Image>().sprite = UserPng[HeadImg - 1];
                            }
                            else
                            {
                                enemy.Find("userImg/user").GetComponent<Image>().sprite = UserPng[HeadImg - 1];
                            }

                            enemy.Find("UserName").GetComponent<Text>().text = data.matcRoom.UserInfoList[k2].userName;

                            if (GL >= 2)
                            {
                                enemy.Find("GL").GetComponent<Text>().text = "<color=#ff0000ff>" + GL.ToString() + "</color>";
                                enemy.Find("GL").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                enemy.Find("GL").GetComponent<Text>().text = GL.ToString();
                            }
                            if (DF >= 5)
                            {
                                enemy.Find("DF").GetComponent<Text>().text = "<color=#ff0000ff>" + DF.ToString() + "</color>";
                                enemy.Find("DF").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                enemy.Find("DF").GetComponent<Text>().text = DF.ToString();
                            }
                            if (ZG >= 2)
                            {
                                enemy.Find("ZG").GetComponent<Text>().text = "<color=#ff0000ff>" + ZG.ToString() + "</color>";
                                enemy.Find("ZG").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                enemy.Find("ZG").GetComponent<Text>().text = ZG.ToString();
                            }
                            if (FG >= 2)
                            {
                                enemy.Find("FG").GetComponent<Text>().text = "<color=#ff0000ff>" + FG.ToString() + "</color>";
                                enemy.Find("FG").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                enemy.Find("FG").GetComponent<Text>().text = FG.ToString();
                            }
                            if (LB >= 3)
                            {
                                enemy.Find("LB").GetComponent<Text>().text = "<color=#ff0000ff>" + LB.ToString() + "</color>";
                                enemy.Find("LB").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                enemy.Find("LB").GetComponent<Text>().text = LB.ToString();
                            }
                            if (QD >= 2)
                            {
                                enemy.Find("QD").GetComponent<Text>().text = "<color=#ff0000ff>" + QD.ToString() + "</color>";
                                enemy.Find("QD").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                enemy.Find("QD").GetComponent<Text>().text = QD.ToString();
                            }
                            if (SW >= 2)
                            {
                                enemy.Find("SW").GetComponent<Text>().text = "<color=#0000ffff>" + SW.ToString() + "</color>";
                                enemy.Find("SW").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                enemy.Find("SW").GetComponent<Text>().text = SW.ToString();
                            }
                            // Same MVP handling as the own-team rows; it writes to the same shared
                            // medal image and to l.
                            if (MVP == 1)
                            {
                                //明
                                enemy.Find("userImg/mvp").gameObject.SetActive(true);
                                l = UserID2;
                                //暗
                                Image imgNoLight = enemy.Find("userImg/mvp").parent.parent.parent.Find("Img/Medal/User").GetComponent<Image>();                         
                                imgNoLight.sprite = UserNoLight[HeadImg - 1];
                            }


                            if (MvpScore >= 10)
                            {
                                enemy.Find("MVP").GetComponent<Text>().text = "<color=#ff0000ff>" + MvpScore.ToString() + "</color>";
                                enemy.Find("MVP").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else if (MvpScore < 0)
                            {
                                enemy.Find("MVP").GetComponent<Text>().text = "<color=#0000ffff>" + MvpScore.ToString() + "</color>";
                                enemy.Find("MVP").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                enemy.Find("MVP").GetComponent<Text>().text = MvpScore.ToString();
                            }
                        }
                        // Incremented even when the row was not found, which keeps numbering
                        // aligned with matched other-team players.
                        k++;

                    }



                }
            }

        }

        // Only Result 1 counts as a win; any other value shows the lose banner. Both branches take
        // the scores from the local room state rather than from the message.
        if (Result == 1)
        {
            Main.Find("Result/Win").gameObject.SetActive(true);
            Main.Find("Result/Lose").gameObject.SetActive(false);
            Main.Find("MyTeamScore").GetComponent<Text>().text = data.matcRoom.MyTeamScore.ToString();
            Main.Find("OtherTeamScore").GetComponent<Text>().text = data.matcRoom.OtherTeamScore.ToString();

            WinOrDis = true;
        }
        else
        {
            Main.Find("Result/Win").gameObject.SetActive(false);
            Main.Find("Result/Lose").gameObject.SetActive(true);
            Main.Find("MyTeamScore").GetComponent<Text>().text = data.matcRoom.MyTeamScore.ToString();
            Main.Find("OtherTeamScore").GetComponent<Text>().text = data.matcRoom.OtherTeamScore.ToString();
            WinOrDis = false;

        }




        // Looks up the MVP's name from the room slots by the ID kept in l.
        for (int k2 = 0; k2 < 6; k2++)
        {
            if (l == data.matcRoom.UserInfoList[k2].ID)
            {
                Main.Find("MVPUserName/Image/Name").GetComponent<Text>().text = data.matcRoom.UserInfoList[k2].userName;
            }
        }



        // Passes the result to the TeachingFromCanvas component on the object named Canvas, if
        // that object carries one.
        TeachingFromCanvas teachingFromCanvas = GameObject.Find("Canvas").GetComponent<TeachingFromCanvas>();
        if (teachingFromCanvas != null)
        {
            teachingFromCanvas.WinOrDis = WinOrDis;
        }



        // The tutorial steps run only when the tutorial clone exists as well as the component.
        GameObject getGameObject = GameObject.Find("TeachingFromCanvas(Clone)");
        if (getGameObject != null && teachingFromCanvas != null)
        {
            // IsOneMatch drives the Chapter5 dialog. The Chapter4 check below is independent, so
            // both can run in the same call.
            if (teachingFromCanvas.IsOneMatch)
            {
                GameObject chapter5 = getGameObject.transform.Find("Chapter5").gameObject;
                Transform msgPlanObjOne = getGameObject.transform.Find("Chapter5/MsgPlan/MyMessage");
                Text txtOne = getGameObject.transform.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
                Image userIconOne = getGameObject.transform.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();

                Transform msgPlanObjTwo = getGameObject.transform.Find("Chapter5/MsgPlan/OtherMessage");
                Text txtTwo = getGameObject.transform.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
                Image userIconTwo = getGameObject.transform.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();

                teachingFromCanvas.PlanClick5(chapter5, msgPlanObjOne, txtOne, userIconOne,
                     msgPlanObjTwo, txtTwo, userIconTwo);
            }


            // Gathers the Chapter4 message and role widgets and hands them to PlanClick4.
            if (teachingFromCanvas.IsOneNewRoomMatch)
            {
                GameObject chapter5 = getGameObject.transform.Find("Chapter4").gameObject;
                Transform msgPlanObjOne = getGameObject.transform.Find("Chapter4/MsgPlan/MyMessage");
                Text txtOne = getGameObject.transform.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
                Image userIconOne = getGameObject.transform.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();

                Transform msgPlanObjTwo = getGameObject.transform.Find("Chapter4/MsgPlan/OtherMessage");
                Text txtTwo = getGameObject.transform.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
                Image userIconTwo = getGameObject.transform.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();

                teachingFromCanvas.PlanClick4(chapter5, msgPlanObjOne, txtOne, userIconOne,
                     msgPlanObjTwo, txtTwo, userIconTwo);
            }
        }

    }

    /// <summary>
    /// Handles the server's answer to the game-over enter-room request. A Backid of 0 returns to a
    /// room: types 2, 3 and 4 open MatchingRoom with the received room ID, and any other type opens
    /// Room. Any other Backid opens the main canvas. The room state is cleared afterwards.
    /// </summary>
    public void BackRoom(ProtocolBase protoBase)
    {
        // The message is name, user ID, Backid and room ID, read in that order.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        //解析协议---------------------
        string protoName = protocol.GetString(start, ref start);
        int Userid = protocol.GetInt(start, ref start);
        int Backid = protocol.GetInt(start, ref start);
        int roomid = protocol.GetInt(start, ref start);

        if (Backid == 0)
        {
            //返回房间                              

            Close();
            // RoomType has to be read here, before the reset further down sets it to -1.
            if (data.matcRoom.RoomType == 2 || data.matcRoom.RoomType == 3 || data.matcRoom.RoomType == 4)
            {
                PanelMgr.instance.OpenPanel<MatchingRoom>("MatchingRoom", data, roomid, data.matcRoom.RoomType);
            }
            else
            {
                PanelMgr.instance.OpenPanel<Room>("Room", data, 0);
            }
        }
        else
        {

            Close();
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", data, 1);
        }
        // The reset runs after the next panel has been opened with data. It mirrors the tutorial
        // exit path and also clears each slot's UserState.
        data.matcRoom.AllCardNumber = 0;
        data.matcRoom.OutTiem = 0;
        data.matcRoom.RoomID = 0;
        data.matcRoom.RoomType = -1;
        data.matcRoom.UserNumber = 0;
        data.matcRoom.CantTalk = 0;
        data.matcRoom.MyTeamScore = 0;
        data.matcRoom.OtherTeamScore = 0;
        data.MyTeam = 0;
        data.CardList.Clear();

        for (int i = 0; i < 6; i++)
        {
            data.matcRoom.UserInfoList[i].Postion = 0;
            data.matcRoom.UserInfoList[i].Ready = 0;
            data.matcRoom.UserInfoList[i].RoomMaster = 0;
            data.matcRoom.UserInfoList[i].HeadImg = 0;
            data.matcRoom.UserInfoList[i].ID = 0;
            data.matcRoom.UserInfoList[i].userName = "";
            data.matcRoom.UserInfoList[i].Level = 0;
            data.matcRoom.UserInfoList[i].VIPLevel = 0;
            data.matcRoom.UserInfoList[i].ArenaScore = 0;
            data.matcRoom.UserInfoList[i].Win = 0;
            data.matcRoom.UserInfoList[i].Flee = 0;
            data.matcRoom.UserInfoList[i].Total = 0;
            data.matcRoom.UserInfoList[i].RoleID = 0;
            data.matcRoom.UserInfoList[i].Team = 0;
            data.matcRoom.UserInfoList[i].ContraPositionID = 0;
            data.matcRoom.UserInfoList[i].Region = 0;
            data.matcRoom.UserInfoList[i].HoldBallStart = 1;
            data.matcRoom.UserInfoList[i].CardNumber = 0;
            data.matcRoom.UserInfoList[i].HitRate = 0;
            data.matcRoom.UserInfoList[i].MakerState = 0;
            data.matcRoom.UserInfoList[i].RoleNumber = 0;
            data.matcRoom.UserInfoList[i].RoomMaster = 0;
            data.matcRoom.UserInfoList[i].UserState.Clear();
        }
    }

    /// <summary>
    /// In-place bubble sort into ascending order that stops early after a pass with no swaps. It
    /// returns the same list, or null when the list is null or has fewer than two items. Example:
    /// [3, 1, 2] becomes [1, 2, 3] in the first pass; the second pass makes no swap and ends the
    /// loop.
    /// </summary>
    public List<int> IntSolt(List<int> listInt)
    {
        if (listInt != null && listInt.Count > 1)
        {
            // After pass i, the largest i + 1 values sit at the end, so the inner loop stops i
            // places earlier each time.
            for (int i = 0; i < listInt.Count - 1; i++)
            {
                // Despite its name, this is true when the pass swapped something, meaning the list
                // may still be unsorted.
                bool isFinish = false;
                for (int j = 0; j < listInt.Count - i - 1; j++)
                {


                    if (listInt[j] > listInt[j + 1])
                    {
                        int temp = listInt[j];
                        listInt[j] = listInt[j + 1];
                        listInt[j + 1] = temp;
                        isFinish = true;
                    }

                }
                // A pass with no swaps proves the list is sorted, so the remaining passes are
                // skipped.
                if (isFinish == false)
                {
                    break;
                }

            }
            return listInt;
        }
        // A single-item list also returns null here rather than the list itself.
        return null;
    }

}
