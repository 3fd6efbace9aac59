/*
 * Turns the server's end-of-match and in-match scoring messages into screen updates and user-data
 * changes for the game layout panel. Each receiving method reads its packet field by field with a
 * shared cursor that GetString and GetInt advance, so the read order must match the order the
 * server writes in. GameOverPanel updates data.MyUser from the final result and fills the
 * game-over panel. It then requests settlement data and role availability and restarts
 * GameOverTime; OpenSettlementCanvas later swaps this panel for SettlementCanvas.
 * ReceiveCurrentSettlementData fills the Settlement score rows, GetCurrentSettlementData sends a
 * request and shows CurrentSettlementData, which CloseSettlement hides, and DieBallReadTime posts
 * a dead-ball notice and pauses the six Time_time timers for two seconds through OpenAllTimeStop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class GameLayout : PanelBase
{
#region 当ProtoStr1 == "BeCalledPlayer"的时候调的函数，收到服务器推送的结算界面信息
    /// <summary>
    /// Reads the final-result packet in a fixed order: header string, a result int, the win flag,
    /// room type, gold and experience gains, level, a balance value, current experience, experience
    /// still needed, one skipped int, then the VIP and MVP gold and experience bonuses. The
    /// packet's room type decides which user-data field the balance value overwrites, while the
    /// stored data.matcRoom.RoomType decides which reward row is shown lower down, so a mismatch
    /// between them would update one mode's data and display another's.
    /// </summary>
    public void GameOverPanel(ProtocolBase protoBase)
    {
        // The panel is switched on before any field is read, so it appears even if a later lookup
        // fails.
        SystemHint.gameObject.SetActive(false);
        GameOver.gameObject.SetActive(true);
        trumpet.gameObject.SetActive(false);
        // start is the read cursor: each Get call reads at start and writes the position after the
        // value back through ref, so dropping one read would shift every later field.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        // The header string and result int are read only to move the cursor past them.
        protocol.GetString(start, ref start);         //BeCalledPlayer
        protocol.GetInt(start, ref start);            //结果
        int succ = protocol.GetInt(start, ref start); //赢了输了1赢，0输
        int RoomType = protocol.GetInt(start, ref start);            //房间类型
        int Gold = protocol.GetInt(start, ref start);                //增加的金币值
        int Experience = protocol.GetInt(start, ref start);          //增加的经验值
        int Level = protocol.GetInt(start, ref start);               //当前等级
        int Masonry = protocol.GetInt(start, ref start);             //当前砖石数
        int CurrExperience = protocol.GetInt(start, ref start);      //经验
        int NextExperience = protocol.GetInt(start, ref start);      //经验
        // This int is read and discarded; removing the read would misalign the four bonus fields
        // that follow.
        protocol.GetInt(start, ref start);
        int VIPGoldAdd = protocol.GetInt(start, ref start);             //VIP金币加成
        int VIPExpAdd = protocol.GetInt(start, ref start);              //VIP经验值加成
        int MVPGoldAdd = protocol.GetInt(start, ref start);             //MVP金币加成
        int MVPExpAdd = protocol.GetInt(start, ref start);              //MVP经验值加成

        // Debug output comparing the packet's room type with the stored room's type.
        print(RoomType + "RoomType");                                       //3
        print(data.matcRoom.RoomType + "data.matcRoom.RoomType");           //3



        // Totals include both bonuses; e.g. Gold 100, MVPGoldAdd 30, VIPGoldAdd 0 gives SumGold
        // 130, which the first label branch shows as +130 followed by the MVP reward label and 30.
        int SumGold = VIPGoldAdd + MVPGoldAdd + Gold;  //加上MVP 和 VIP 后 金币的总成绩
        int SumExperience = VIPExpAdd + MVPExpAdd + Experience; //加上MVP 和 VIP 后 经验值的总成绩

        // Room type 1: the balance value replaces Masonry; win, total and mode counters rise only
        // when succ is 1, so a loss changes none of them.
        if (RoomType == 1)                                              //如果是钻戒赛类型
        {
            data.MyUser.Masonry = Masonry;                              //用户数据后台推送更新砖石数
            if (succ == 1)                                               //如果赢了
            {
                data.MyUser.Win++;                                          //用户胜利场次加1
                data.MyUser.Total++;                                        //用户场次加1
                data.MyUser.MasonryNumber++;                                //钻戒赛场次加1
            }
        }
        else if (RoomType == 2)                                         //如果是经典赛类型
        {
            // Room type 2 writes the same balance value into Gold instead, and also fills the
            // Midle/Gold row here; the display block keyed on the stored room type writes that
            // same row when it is 1.
            data.MyUser.Gold = Masonry;                                 //用户数据的金币直接更改
            if (succ == 1)                                              //如果赢了
            {
                data.MyUser.Win++;                                      //用户胜利场次加1
                data.MyUser.Total++;                                    //用户场次加1
                data.MyUser.ClassicNumber++;                            //经典赛场次加1
            }
            GameOver.Find("Midle/Gold").gameObject.SetActive(true);
            //如果金币大于等于0  MVPGold不等于0，VIPGold等于0
            if (Gold >= 0 && MVPGoldAdd > 0 && VIPGoldAdd == 0)
            {
                GameOver.Find("Midle/Gold/Gold_text").GetComponent<Text>().text = "+" + SumGold.ToString() + "(<color=yellow>MVP奖励</color>"
                                                                                  + MVPGoldAdd.ToString() + ")";
            }
            //如果金币大于等于0  VIPGold不等于0，MVPGold等于0
            else if (Gold >= 0 && VIPGoldAdd > 0 && MVPGoldAdd == 0)
            {
                GameOver.Find("Midle/Gold/Gold_text").GetComponent<Text>().text = "+" + SumGold.ToString() + ",<color=yellow>VIP奖励</color>" + VIPGoldAdd.ToString() + ")";
            }
            //如果金币大于等于0  VIPGold不等于0，MVPGold不等于0
            else if (Gold >= 0 && VIPGoldAdd > 0 && MVPGoldAdd > 0)
            {
                GameOver.Find("Midle/Gold/Gold_text").GetComponent<Text>().text = "+" + SumGold.ToString() + ",<color=yellow>VIP奖励</color>" + VIPGoldAdd.ToString()
                                                                              + "(<color=yellow>MVP奖励</color>" + MVPGoldAdd.ToString() + ")";
            }
            else
            {
                GameOver.Find("Midle/Gold/Gold_text").GetComponent<Text>().text = "+" + SumGold.ToString();
            }
        }
        else if (RoomType == 3)                                         //如果是竞技榜类型
        {
            // Room type 3 stores the balance value as ArenaScore; any other room type touches no
            // balance or counters but still updates level and experience below.
            data.MyUser.ArenaScore = Masonry;                           //用户数据的竞技分直接更改
            if (succ == 1)                                              //如果赢了
            {
                data.MyUser.Win++;                                      //用户胜利场次加1
                data.MyUser.Total++;                                    //用户场次加1
                data.MyUser.ArenaNumber++;                              //竞技赛场次加1
            }
        }

        // Level and experience come straight from the packet; e.g. CurrExperience 300 and
        // NextExperience 200 give TotalExperience 500 and UpGradeExperience 200.
        data.MyUser.Level = Level;                                  //RoleLevel 玩家等级等于推送结果里的玩家等级
        data.MyUser.CurrentExperience = CurrExperience;           //CurrentExperience 现在的经验值等于推送结果里的玩家经验值
        data.MyUser.TotalExperience = CurrExperience + NextExperience;          //TotalExperience 总经验值等于现在的经验值加升级还差的经验
        data.MyUser.UpGradeExperience = NextExperience;                      //玩家升级还差多少经验 等于后台推送的升级还差经验



        //如果存数据的玩家User信息中的ID与用户ID相同，则
        for (int i = 0; i < 6; i++)
        {
            // Scans six room slots for the local user's entry to pick the portrait, so
            // UserInfoList must hold at least six entries; if no slot matches, the portrait keeps
            // its previous sprite. RoleID 0 uses UserPng[1], any other RoleID n uses UserPng[n -
            // 1].
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)  //如果房间的UserInfo中有跟自己ID一样的
            {
                //先判断我选择的男孩还是女孩
                if (data.matcRoom.UserInfoList[i].RoleID == 0)          //男用户
                {
                    GameOver.Find("Midle/UserImg/Img").GetComponent<Image>().sprite = UserPng[1];
                }
                else                                                 //女用户
                {
                    GameOver.Find("Midle/UserImg/Img").GetComponent<Image>().sprite = UserPng[data.matcRoom.UserInfoList[i].RoleID - 1];
                }
                break;
            }
        }
        #region 用户名 与 用户等级
        // Name and level are read after the update above, so the level shown is the one from this
        // packet.
        GameOver.Find("Midle/UserName").GetComponent<Text>().text = data.MyUser.userName;
        GameOver.Find("Midle/UserLevel").GetComponent<Text>().text = "Lv:" + data.MyUser.Level.ToString();
        #endregion
        #region 如果你比赛赢了则显示COMPLETED OK(Win)，反之显示COMPLETED OK(Lose)
        // A succ value other than 0 or 1 enables neither the win nor the lose banner.
        if (succ == 1)
        {
            GameOver.Find("win").gameObject.SetActive(true);
            GameOver.Find("win").Find("light").gameObject.SetActive(true);
        }
        else if (succ == 0)
        {
            GameOver.Find("lose").gameObject.SetActive(true);
            GameOver.Find("lose").Find("light").gameObject.SetActive(true);
        }
        #endregion
        #region 显示经验值总和改动的地方
        //如果经验值大于等于0  MVPExp不等于0，VIPExp等于0
        if (Experience >= 0 && MVPExpAdd > 0 && VIPExpAdd == 0)
        {
            // Experience labels follow the same bonus-based choice as gold; e.g. Experience 50,
            // VIPExpAdd 10, MVPExpAdd 5 takes the third branch and shows EXP:+65 with the MVP
            // figure 5 listed before the VIP figure 10.
            GameOver.Find("Midle/EXP/Text").GetComponent<Text>().text = "EXP:+" + SumExperience.ToString() + "(<color=yellow>MVP奖励</color>"
                                                                          + MVPExpAdd.ToString() + ")";
        }
        //如果经验值大于等于0  VIPExp不等于0，MVPExp等于0
        else if (Experience >= 0 && VIPExpAdd > 0 && MVPExpAdd == 0)
        {
            GameOver.Find("Midle/EXP/Text").GetComponent<Text>().text = "EXP:+" + SumExperience.ToString() + "(<color=yellow>VIP奖励</color>" + VIPExpAdd.ToString() + ")";
        }
        //如果经验值大于等于0  VIPExp不等于0，MVPExp不等于0
        else if (Experience >= 0 && VIPExpAdd > 0 && MVPExpAdd > 0)
        {
            GameOver.Find("Midle/EXP/Text").GetComponent<Text>().text = "EXP:+" + SumExperience.ToString() + "(<color=yellow>MVP奖励</color>" + MVPExpAdd.ToString()
                                                                        + ",<color=yellow>VIP奖励</color>" + VIPExpAdd.ToString() + ")";
        }
        else
        {
            GameOver.Find("Midle/EXP/Text").GetComponent<Text>().text = "EXP:+" + SumExperience.ToString();
        }


        #endregion





        #region 本局赛事赚钻/获得金币/获得竞技分
        //RoomType = 1钻石战，RoomType = 2经典赛事，RoomType = 3竞技榜赛事，
        //如果是钻戒赛
        if (data.matcRoom.RoomType == 1)
        {
            // This reward block is keyed on the stored room type, not the packet's; for type 1 the
            // Gold row is shown and its fallback text has no leading plus sign, e.g. SumGold 40
            // shows as 40.
            GameOver.Find("Midle/Gold").gameObject.SetActive(true);

            //如果金币大于等于0  MVPGold不等于0，VIPGold等于0
            if (Gold >= 0 && MVPGoldAdd > 0 && VIPGoldAdd == 0)
            {
                GameOver.Find("Midle/Gold/Gold_text").GetComponent<Text>().text = "+" + SumGold.ToString() + "(<color=yellow>MVP奖励</color>"
                                                                                  + MVPGoldAdd.ToString() + ")";
            }
            //如果金币大于等于0  VIPGold不等于0，MVPGold等于0
            else if (Gold >= 0 && VIPGoldAdd > 0 && MVPGoldAdd == 0)
            {
                GameOver.Find("Midle/Gold/Gold_text").GetComponent<Text>().text = "+" + SumGold.ToString() + ",<color=yellow>VIP奖励</color>"
                                                                            + VIPGoldAdd.ToString() + ")";
            }
            //如果金币大于等于0  VIPGold不等于0，MVPGold不等于0
            else if (Gold >= 0 && VIPGoldAdd > 0 && MVPGoldAdd > 0)
            {
                GameOver.Find("Midle/Gold/Gold_text").GetComponent<Text>().text = "+" + SumGold.ToString() + ",<color=yellow>VIP奖励</color>" + VIPGoldAdd.ToString()
                                                                              + "(<color=yellow>MVP奖励</color>" + MVPGoldAdd.ToString() + ")";
            }
            else
            {
                GameOver.Find("Midle/Gold/Gold_text").GetComponent<Text>().text = SumGold.ToString();
            }

            // A negative Gold value in user data is floored to 0; the other two modes do the same
            // for Masonry and ArenaScore.
            if (data.MyUser.Gold < 0)
            {
                data.MyUser.Gold = 0;           //只显示钻的总值，如果client客户还有一站钻赛数据没更新，但是给推送过来的钻赛结束之后的数据是负的
            }
        }
        //如果是经典赛事
        else if (data.matcRoom.RoomType == 2)
        {
            // Type 2 shows the Malls row with the same four-way label choice and the same unsigned
            // fallback.
            GameOver.Find("Midle/Malls").gameObject.SetActive(true);
            //如果金币大于等于0  MVPGold不等于0，VIPGold等于0
            if (Gold >= 0 && MVPGoldAdd > 0 && VIPGoldAdd == 0)
            {
                GameOver.Find("Midle/Malls/Malls_text").GetComponent<Text>().text = "+" + SumGold.ToString() + "(<color=yellow>MVP奖励</color>"
                                                                                  + MVPGoldAdd.ToString() + ")";
            }
            //如果金币大于等于0  VIPGold不等于0，MVPGold等于0
            else if (Gold >= 0 && VIPGoldAdd > 0 && MVPGoldAdd == 0)
            {
                GameOver.Find("Midle/Malls/Malls_text").GetComponent<Text>().text = "+" + SumGold.ToString() + ",<color=yellow>VIP奖励</color>"
                                                                            + VIPGoldAdd.ToString() + ")";
            }
            //如果金币大于等于0  VIPGold不等于0，MVPGold不等于0
            else if (Gold >= 0 && VIPGoldAdd > 0 && MVPGoldAdd > 0)
            {
                GameOver.Find("Midle/Malls/Malls_text").GetComponent<Text>().text = "+" + SumGold.ToString() + ",<color=yellow>VIP奖励</color>" + VIPGoldAdd.ToString()
                                                                              + "(<color=yellow>MVP奖励</color>" + MVPGoldAdd.ToString() + ")";
            }
            else
            {
                GameOver.Find("Midle/Malls/Malls_text").GetComponent<Text>().text = SumGold.ToString();
            }
            if (data.MyUser.Masonry < 0)
            {
                data.MyUser.Masonry = 0;
            }
        }
        //如果是竞技榜模式
        else if (data.matcRoom.RoomType == 3)
        {
            // Type 3 writes the label onto the Sports object itself rather than a child text,
            // prefixed with the gained-arena-points caption.
            GameOver.Find("Midle/Sports").gameObject.SetActive(true);
            //如果竞技积分大于等于0  MVPGold不等于0，VIPGold等于0
            if (Gold >= 0 && MVPGoldAdd > 0 && VIPGoldAdd == 0)
            {
                GameOver.Find("Midle/Sports").GetComponent<Text>().text = "获得竞技分:+" + SumGold.ToString() + "(<color=yellow>MVP奖励</color>"
                                                                                  + MVPGoldAdd.ToString() + ")";
            }
            //如果竞技积分大于等于0  VIPGold不等于0，MVPGold等于0
            else if (Gold >= 0 && VIPGoldAdd > 0 && MVPGoldAdd == 0)
            {
                GameOver.Find("Midle/Sports").GetComponent<Text>().text = "获得竞技分:+" + SumGold.ToString() + ",<color=yellow>VIP奖励</color>"
                                                                            + VIPGoldAdd.ToString() + ")";
            }
            //如果竞技积分大于等于0  VIPGold不等于0，MVPGold不等于0
            else if (Gold >= 0 && VIPGoldAdd > 0 && MVPGoldAdd > 0)
            {
                GameOver.Find("Midle/Sports").GetComponent<Text>().text = "获得竞技分:+" + SumGold.ToString() + ",<color=yellow>VIP奖励</color>" + VIPGoldAdd.ToString()
                                                                              + "(<color=yellow>MVP奖励</color>" + MVPGoldAdd.ToString() + ")";
            }
            else
            {
                GameOver.Find("Midle/Sports").GetComponent<Text>().text = "获得竞技分:" + SumGold.ToString();
            }

            if (data.MyUser.ArenaScore < 0)
            {
                data.MyUser.ArenaScore = 0;
            }
        }
        #endregion






        //结算显示则像服务器发送收到
        ProtocolBytes protocol2 = new ProtocolBytes();
        // Reports, with the user's ID, that the settlement was shown; name then ID must be added
        // in this order because the packet is written sequentially.
        protocol2.AddString("CSRoom_SelectSettlementData");
        protocol2.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol2);

        //获取是否可以进入下一场匹配，如果可以之后返回给GameLayout调用这个，并判断是否继续显示下一场匹配
        ProtocolBytes BenchmarkMatch = new ProtocolBytes();
        // Asks whether the role can enter the next match; the answer comes back as a separate
        // message, so nothing here waits for it.
        BenchmarkMatch.AddString("CSLogic_GetRoleAvailable");
        BenchmarkMatch.AddInt(Root.data.MyUser.ID);
        NetMgr.srvConn.Send(BenchmarkMatch);

        // GameOverTimeVal is reset to 8 before GameOverTime restarts, so each game-over starts
        // from the same value.
        GameOverTimeVal = 8;
        GameOverTime.Change(0, 1000);
    }
    #endregion


    #region 收到服务器推送的结算界面信息之后，点击关闭触发的函数
    /// <summary>
    /// Closes this panel and opens SettlementCanvas with data and settlementProto, then stops sound
    /// effects and starts background track 0. Root is looked up by name; without it both sound
    /// steps are skipped.
    /// </summary>
    public void OpenSettlementCanvas()
    {
        Close();
        PanelMgr.instance.OpenPanel<SettlementCanvas>("SettlementCanvas", data, settlementProto);

        GameObject root = GameObject.Find("Root");
        Music Mu = root != null ? root.GetComponent<Music>() : null;
        if (root != null)
        {
            Mu.EffectObj.GetComponent<AudioSource>().Stop();
            // Children named 1 through 18 under EffectObj must all exist; Transform.Find returns
            // null for a missing name and the GetComponent call after it would then throw.
            for (int i = 1; i < 19; i++)//停止切换界面的播放
            {
                Mu.EffectObj.transform.Find(i.ToString()).GetComponent<AudioSource>().Stop();
            }
        }

        // Background music starts only after the effect sources have been stopped.
        if (root != null)
        {
            Music M = root.GetComponent<Music>();
            M.PlayBackGroundMusic(0);
        }
    }
    #endregion


    #region 当ProtoStr1 == "BeCalledCurrentSettlementData"的时候调，收到服务器每打进一个球给我推送结算界面的信息;收到之后加到界面中去
    /// <summary>
    /// Parses a count followed by that many nine-int player records and writes each into a
    /// Settlement row. Rows follow arrival order: players on data.MyTeam fill User1, User2, User3
    /// through MeCount, opponents fill User4 upward through EnemyCount, so a player's row depends
    /// on the record's position in the packet, not on the room slot.
    /// </summary>
    public void ReceiveCurrentSettlementData(ProtocolBase protoBase)
    {
        int MeCount = 1;
        int EnemyCount = 4;
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        protocol.GetString(start, ref start);              //BeCalledCurrentSettlementData
        protocol.GetInt(start, ref start);                 //结果 为零

        // num comes from the packet; a count of zero leaves every row unchanged.
        int num = protocol.GetInt(start, ref start);       //收到的UserInfo的数量

        for (int i = 0; i < num; i++)
        {
            int UserID = protocol.GetInt(start, ref start);          //用户ID
            int GoalsScore = protocol.GetInt(start, ref start);      //进球
            int SavesScore = protocol.GetInt(start, ref start);      //扑救
            int CounterattackScore = protocol.GetInt(start, ref start);  //快速反击
            int FreekickScore = protocol.GetInt(start, ref start);       //任意球
            int HeaderScore = protocol.GetInt(start, ref start);         //头球
            int BreakThroughScore = protocol.GetInt(start, ref start);   //突破
            int InterceptionScore = protocol.GetInt(start, ref start);   //拦截
            int SpecialIntroducerScore = protocol.GetInt(start, ref start); //头像
            // The rating adds the stats with counterattacks at half weight and interceptions
            // subtracted; e.g. goals 2, saves 1, counterattacks 3, free kicks 0, headers 1,
            // breakthroughs 0, interceptions 1 gives 2+1+1.5+0+1+0-1 = 4.5.
            float averageScore = GoalsScore + SavesScore + CounterattackScore * 0.5f + FreekickScore + HeaderScore
                                 + BreakThroughScore - InterceptionScore;

            // Each record is matched against six room slots by ID; an unmatched ID fills no row
            // and advances neither counter.
            for (int j = 0; j < 6; j++)
            {
                if (UserID == data.matcRoom.UserInfoList[j].ID)        //如果收到的UserID和UserInfo[j].ID一样，则可以塞进取
                {
                    if (data.matcRoom.UserInfoList[j].Team == data.MyTeam)          //如果UserInfo里面的Team等于我的队伍 则
                    {
                        // The row counter advances even when the row object is missing, so later
                        // teammates still move on to the next row.
                        string StrUser = string.Format("User{0}", MeCount);
                        Transform User = Main.Find("Settlement/" + StrUser);
                        if (User != null)
                        {
                            //从服务器传过来的球员头像有男球员1,2 和女球员1，2
                            if (data.matcRoom.UserInfoList[j].HeadImg == 0)
                            {
                                // Both branches take the portrait from SpecialIntroducerScore,
                                // which must be at least 1 because value n maps to UserPng[n - 1].
                                User.Find("userImg/user").GetComponent<Image>().sprite = UserPng[SpecialIntroducerScore - 1];
                            }
                            else
                            {
                                User.Find("userImg/user").GetComponent<Image>().sprite = UserPng[SpecialIntroducerScore - 1];
                            }

                            //用户名
                            User.Find("UserName").GetComponent<Text>().text = data.matcRoom.UserInfoList[j].userName;

                            //如果进球大于等于2
                            if (GoalsScore >= 2)
                            {
                                // Stats at or above their thresholds get a red rich-text colour
                                // tag and an outline colour: goals, counterattacks, free kicks and
                                // breakthroughs at 2, saves at 5, headers at 3. Below-threshold
                                // values only set text, so any outline colour set earlier stays.
                                User.Find("GL").GetComponent<Text>().text = "<color=#ff0000ff>" + GoalsScore.ToString() + "</color>";
                                User.Find("GL").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("GL").GetComponent<Text>().text = GoalsScore.ToString();
                            }

                            //扑救
                            if (SavesScore >= 5)
                            {
                                User.Find("DF").GetComponent<Text>().text = "<color=#ff0000ff>" + SavesScore.ToString() + "</color>";
                                User.Find("DF").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("DF").GetComponent<Text>().text = SavesScore.ToString();
                            }

                            //快速反击
                            if (CounterattackScore >= 2)
                            {
                                User.Find("ZG").GetComponent<Text>().text = "<color=#ff0000ff>" + CounterattackScore.ToString() + "</color>";
                                User.Find("ZG").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("ZG").GetComponent<Text>().text = CounterattackScore.ToString();
                            }

                            //任意球
                            if (FreekickScore >= 2)
                            {
                                User.Find("FG").GetComponent<Text>().text = "<color=#ff0000ff>" + FreekickScore.ToString() + "</color>";
                                User.Find("FG").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("FG").GetComponent<Text>().text = FreekickScore.ToString();
                            }

                            //头球
                            if (HeaderScore >= 3)
                            {
                                User.Find("LB").GetComponent<Text>().text = "<color=#ff0000ff>" + HeaderScore.ToString() + "</color>";
                                User.Find("LB").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("LB").GetComponent<Text>().text = HeaderScore.ToString();
                            }

                            //突破
                            if (BreakThroughScore >= 2)
                            {
                                User.Find("QD").GetComponent<Text>().text = "<color=#ff0000ff>" + BreakThroughScore.ToString() + "</color>";
                                User.Find("QD").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("QD").GetComponent<Text>().text = BreakThroughScore.ToString();
                            }

                            //拦截
                            if (InterceptionScore >= 2)
                            {
                                // Interceptions at 2 or more use a blue tag rather than red; they
                                // are the stat subtracted from the rating.
                                User.Find("SW").GetComponent<Text>().text = "<color=#0000ffff>" + InterceptionScore.ToString() + "</color>";
                                User.Find("SW").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("SW").GetComponent<Text>().text = InterceptionScore.ToString();
                            }

                            //MVP
                            if (averageScore >= 10)
                            {
                                // Ratings of 10 or more are red, negative ratings blue, anything
                                // in between plain; the float text keeps the half point, e.g. 4.5.
                                User.Find("MVP").GetComponent<Text>().text = "<color=#ff0000ff>" + averageScore.ToString() + "</color>";
                                User.Find("MVP").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else if (averageScore < 0)
                            {
                                User.Find("MVP").GetComponent<Text>().text = "<color=#0000ffff>" + averageScore.ToString() + "</color>";
                                User.Find("MVP").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("MVP").GetComponent<Text>().text = averageScore.ToString();
                            }
                        }
                        MeCount++;
                    }
                    else
                    {
                        // Opponent rows repeat the same formatting starting at User4.
                        string StrUser = string.Format("User{0}", EnemyCount);
                        Transform User = Main.Find("Settlement/" + StrUser);
                        if (User != null)
                        {
                            //从服务器传过来的球员头像有男球员1,2 和女球员1，2
                            if (data.matcRoom.UserInfoList[j].HeadImg == 0)
                            {
                                User.Find("userImg/user").GetComponent<Image>().sprite = UserPng[SpecialIntroducerScore - 1];
                            }
                            else
                            {
                                User.Find("userImg/user").GetComponent<Image>().sprite = UserPng[SpecialIntroducerScore - 1];
                            }

                            //用户名
                            User.Find("UserName").GetComponent<Text>().text = data.matcRoom.UserInfoList[j].userName;

                            //如果进球大于等于2
                            if (GoalsScore >= 2)
                            {
                                User.Find("GL").GetComponent<Text>().text = "<color=#ff0000ff>" + GoalsScore.ToString() + "</color>";
                                User.Find("GL").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("GL").GetComponent<Text>().text = GoalsScore.ToString();
                            }

                            //扑救
                            if (SavesScore >= 5)
                            {
                                User.Find("DF").GetComponent<Text>().text = "<color=#ff0000ff>" + SavesScore.ToString() + "</color>";
                                User.Find("DF").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("DF").GetComponent<Text>().text = SavesScore.ToString();
                            }

                            //快速反击
                            if (CounterattackScore >= 2)
                            {
                                User.Find("ZG").GetComponent<Text>().text = "<color=#ff0000ff>" + CounterattackScore.ToString() + "</color>";
                                User.Find("ZG").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("ZG").GetComponent<Text>().text = CounterattackScore.ToString();
                            }

                            //任意球
                            if (FreekickScore >= 2)
                            {
                                User.Find("FG").GetComponent<Text>().text = "<color=#ff0000ff>" + FreekickScore.ToString() + "</color>";
                                User.Find("FG").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("FG").GetComponent<Text>().text = FreekickScore.ToString();
                            }

                            //头球
                            if (HeaderScore >= 3)
                            {
                                User.Find("LB").GetComponent<Text>().text = "<color=#ff0000ff>" + HeaderScore.ToString() + "</color>";
                                User.Find("LB").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("LB").GetComponent<Text>().text = HeaderScore.ToString();
                            }

                            //突破
                            if (BreakThroughScore >= 2)
                            {
                                User.Find("QD").GetComponent<Text>().text = "<color=#ff0000ff>" + BreakThroughScore.ToString() + "</color>";
                                User.Find("QD").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("QD").GetComponent<Text>().text = BreakThroughScore.ToString();
                            }

                            //拦截
                            if (InterceptionScore >= 2)
                            {
                                User.Find("SW").GetComponent<Text>().text = "<color=#0000ffff>" + InterceptionScore.ToString() + "</color>";
                                User.Find("SW").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("SW").GetComponent<Text>().text = InterceptionScore.ToString();
                            }

                            //MVP
                            if (averageScore >= 10)
                            {
                                User.Find("MVP").GetComponent<Text>().text = "<color=#ff0000ff>" + averageScore.ToString() + "</color>";
                                User.Find("MVP").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else if (averageScore < 0)
                            {
                                User.Find("MVP").GetComponent<Text>().text = "<color=#0000ffff>" + averageScore.ToString() + "</color>";
                                User.Find("MVP").GetComponent<Outline>().effectColor = new Color(255, 255, 255);
                            }
                            else
                            {
                                User.Find("MVP").GetComponent<Text>().text = averageScore.ToString();
                            }

                        }
                        EnemyCount++;
                    }

                }
            }
        }
    }
    #endregion

    #region 点击左上角的“绿色三角” 给服务器发送查看当前比赛的结算界面 协议为CSRoom_SelectCurrentSettlementData
    /// <summary>
    /// Sends the user's ID with the current-settlement request and shows CurrentSettlementData at
    /// once, before any reply has arrived.
    /// </summary>
    public void GetCurrentSettlementData()
    {
        //服务器发送查看本场结算协议
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_SelectCurrentSettlementData");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        CurrentSettlementData.SetActive(true);
    }
    #endregion

    #region 死球倒计时的函数 当ProtoStr1 == "BeCalledProhibitionTime"的时候调用
    /// <summary>
    /// Handles a dead-ball message: removes any earlier notice, reads the countdown and the scoring
    /// player's ID, pauses the timers, posts a new notice labelled by the scorer's team, logs it
    /// with WriteOutCardRecord and resets the card buttons.
    /// </summary>
    public void DieBallReadTime(ProtocolBase protoBase)
    {
        // Instantiated copies carry the (Clone) suffix, so this finds the notice left by a
        // previous call; destroying it immediately keeps only one notice listed.
        GameObject objText = GameObject.Find("GameShowText(Clone)");
        if (objText != null)
        {
            GameObject.DestroyImmediate(objText);          //删除上一个死球提醒
        }

        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        protocol.GetString(start, ref start);             //BeCalledProhibitionTime
        protocol.GetInt(start, ref start);                //结果 为0
        int prohibitionTime = protocol.GetInt(start, ref start);     //死球倒计时  5秒
        int userID = protocol.GetInt(start, ref start);              //进球的玩家ID
        // The timer pause is started by name and runs alongside the rest of this method.
        base.StartCoroutine("OpenAllTimeStop");
        GameObject tip = Resources.Load<GameObject>("other/GameShowText");
        GameObject Obj = GameObject.Instantiate(tip);
        // Passing false keeps the prefab's local layout under the message list content instead of
        // its world position.
        Obj.transform.SetParent(Main.Find("MsgList/Makes/Content"), false);       //Make1 Make2

        for (int i = 0; i < 6; i++)
        {
            // The notice reads home or away by comparing the scorer's team with data.MyTeam; if no
            // slot matches the ID, the prefab's own text is kept and logged.
            if (data.matcRoom.UserInfoList[i].ID == userID)
            {
                int Team = data.matcRoom.UserInfoList[i].Team;
                if (Team == data.MyTeam)
                {
                    Obj.transform.GetComponent<Text>().text = "主队死球";
                }
                else
                {
                    Obj.transform.GetComponent<Text>().text = "客队死球";
                }
                break;
            }
        }

        WriteOutCardRecord(Obj.transform.GetComponent<Text>().text);
        // The notice removes itself after 4 seconds unless a newer notice destroys it first.
        GameObject.Destroy(Obj.gameObject, 4);


        // Each card in MySelfCard is tinted grey at 0.68 per channel and left clickable with a
        // single CardOnClick listener; clearing listeners first stops repeated dead balls from
        // stacking several handlers on one button.
        foreach (Transform child in MySelfCard)
        {
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);    //发牌里变为灰色调
            child.GetComponent<Button>().onClick.RemoveAllListeners();

            child.GetComponent<Button>().onClick.AddListener(() =>
            {
                CardOnClick(child.gameObject);
            });
            child.GetComponent<Button>().interactable = true;
        }

    }
    #endregion

    #region 关闭实时结合结算界面 每次打进都会显示 需要手动关闭
    public void CloseSettlement()
    {
        // The panel is only deactivated, not destroyed, so GetCurrentSettlementData can show it
        // again.
        CurrentSettlementData.gameObject.SetActive(false);
    }
    #endregion

    //打进球之后死球时暂停计时器2秒
    IEnumerator OpenAllTimeStop()
    {
        // Pauses all six Time_time timers for two seconds with Change(-1, -1), then restarts them
        // with Change(0, 1000) and restarts ReSetTime. The Yes button's interactable flag is
        // saved, forced off during the pause and written back afterwards, so a button that was
        // already disabled stays disabled.
        bool yesBtn = false;
        bool NoBtn = false;
        Time_time1.Change(-1, -1);
        Time_time2.Change(-1, -1);
        Time_time3.Change(-1, -1);
        Time_time4.Change(-1, -1);
        Time_time5.Change(-1, -1);
        Time_time6.Change(-1, -1);
        yesBtn = SystemHint.Find("Yes").GetComponent<Button>().interactable;
        NoBtn = SystemHint.Find("Yes").GetComponent<Button>().interactable;
        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        yield return new WaitForSeconds(2);
        Time_time1.Change(0, 1000);
        Time_time2.Change(0, 1000);
        Time_time3.Change(0, 1000);
        Time_time4.Change(0, 1000);
        Time_time5.Change(0, 1000);
        Time_time6.Change(0, 1000);
        // Stopping ReSetTime by name before starting it again keeps a single copy running instead
        // of two.
        StopCoroutine("ReSetTime");
        StartCoroutine("ReSetTime");

        SystemHint.Find("Yes").GetComponent<Button>().interactable = yesBtn;
        SystemHint.Find("Yes").GetComponent<Button>().interactable = NoBtn;

    }
}
