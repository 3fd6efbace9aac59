/*
 * Drives per-seat match UI for six seats, Main/Player1 to Main/Player6, each found by matching the
 * name shown in its name/UserName text. One method adds or removes skill-state badges under a
 * seat's statelist. Another reads a server prompt message that resets and restarts seat countdowns
 * and may open the SystemHint yes/no dialog. Play records are appended to a scrollable log and
 * filtered into OutCardRecordList, which DelayedShowChat drains one line at a time into MsgList.
 * The rest toggle the record panel and the rules card with its three tabs.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public partial class GameLayout : PanelBase
{
    #region 比赛基本活动关键部分
    /// <summary>
    /// 球员状态的管理
    /// </summary>
    /// <param name="player">玩家</param>
    /// <param name="skillval">状态类型</param>
    /// <param name="skillstate">：0代表没有技能，1代表允许使用技能</param>
    public void FengJinShenZhuChangHuanSuccess(string player, int skillval, int skillstate)
    {
        // A seat is chosen by comparing player with the UserName text under each PlayerN. If no
        // seat shows that name nothing changes, and every seat showing it is updated. skillval 1,
        // 2, 3 and 4 pick the FengJin, ShenZhu, ChangHuan and ShenSu badges, and other values do
        // nothing. skillstate 0 removes the badge, 1 replaces it, and other values do nothing.
        string nameText = player;
        int skill = skillval;
        int state = skillstate;
        // i runs from 1 to 6 so it matches the PlayerN object names directly, and seat number i
        // also picks the icon key variant further down.
        for (int i = 1; i < 7; i++)
        {
            string txt = string.Format("Player{0}", i);
            string UserName = Main.Find(txt).Find("name/UserName").GetComponent<Text>().text;
            if (nameText == UserName)
            {
                if (skill == 1)
                {
                    if (state == 0)
                    {
                        // Both the plain name and Unity's default "(Clone)" name are checked, so a
                        // badge under either name is removed.
                        Transform trt = Main.Find(txt + "/statelist").Find("FengJin");
                        if (trt != null)
                        {
                            // DestroyImmediate removes the object at once instead of at frame end,
                            // so it is already gone from statelist when the method returns.
                            DestroyImmediate(trt.gameObject);
                        }
                        Transform trt1 = Main.Find(txt + "/statelist").Find("FengJin(Clone)");
                        if (trt1 != null)
                        {
                            DestroyImmediate(trt1.gameObject);
                        }
                    }
                    else if (state == 1)
                    {
                        Transform trt = Main.Find(txt).Find("statelist");
                        // Any existing FengJin badge is removed before a new one is made, so
                        // repeated state-1 calls leave one FengJin badge per seat instead of
                        // stacking copies.
                        Transform trt1 = Main.Find(txt + "/statelist").Find("FengJin");
                        if (trt1 != null)
                        {
                            DestroyImmediate(trt1.gameObject);
                        }
                        Transform trt2 = Main.Find(txt + "/statelist").Find("FengJin(Clone)");
                        if (trt2 != null)
                        {
                            DestroyImmediate(trt2.gameObject);
                        }
                        // The badge prefab is loaded from Resources at "other/State". It is
                        // renamed FengJin so a later state-0 call can find it by that exact name.
                        GameObject objone1 = Resources.Load<GameObject>("other/State");
                        GameObject item1 = GameObject.Instantiate(objone1);
                        item1.name = "FengJin";
                        // Seats 1 to 3 look up the icon by the badge name itself. Seats 4 to 6
                        // append "1" to the key, so seat 5 with FengJin uses the key "FengJin1".
                        if (i <= 3)
                        {
                            item1.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[item1.name]);
                        }
                        else
                        {
                            item1.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[item1.name + "1"]);
                        }
                        item1.transform.Find("Text").GetComponent<Text>().text = "封禁";
                        // The badge is attached without keeping world position (false), so its
                        // local position and anchors are set relative to statelist.
                        Transform game = Main.Find(txt + "/statelist");
                        if (game != null)
                            item1.transform.SetParent(game, false);
                        item1.transform.localPosition = Vector3.zero;
                        // Badges on seats 1 to 3 get pivot and anchors at the left middle of
                        // statelist (x = 0). All other seats use the right middle (x = 1).
                        if (txt == "Player1" | txt == "Player2" || txt == "Player3")
                        {
                            item1.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);

                            item1.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                        }
                        else
                        {
                            item1.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                        }
                    }
                }
                else if (skill == 2)
                {
                    if (state == 0)
                    {
                        // Same removal as the FengJin branch, applied to the ShenZhu badge in both
                        // its plain and "(Clone)" names.
                        Transform trt = Main.Find(txt + "/statelist").Find("ShenZhu");
                        if (trt != null)
                        {
                            DestroyImmediate(trt.gameObject);
                        }
                        Transform trt1 = Main.Find(txt + "/statelist").Find("ShenZhu(Clone)");
                        if (trt1 != null)
                        {
                            DestroyImmediate(trt1.gameObject);
                        }
                    }
                    else if (state == 1)
                    {
                        Transform trt = Main.Find(txt).Find("statelist");
                        // Any old ShenZhu badge is cleared first so only one remains after the new
                        // one is added.
                        Transform trt1 = Main.Find(txt + "/statelist").Find("ShenZhu");
                        if (trt1 != null)
                        {
                            DestroyImmediate(trt1.gameObject);
                        }
                        Transform trt2 = Main.Find(txt + "/statelist").Find("ShenZhu(Clone)");
                        if (trt2 != null)
                        {
                            DestroyImmediate(trt2.gameObject);
                        }
                        GameObject objone1 = Resources.Load<GameObject>("other/State");
                        GameObject item1 = GameObject.Instantiate(objone1);
                        // The name ShenZhu is both the lookup key for removal and the base key
                        // into SkillStateIcon, with "1" added for seats 4 to 6.
                        item1.name = "ShenZhu";
                        if (i <= 3)
                        {
                            item1.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[item1.name]);
                        }
                        else
                        {
                            item1.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[item1.name + "1"]);
                        }
                        item1.transform.Find("Text").GetComponent<Text>().text = "神助";
                        Transform game = Main.Find(txt + "/statelist");
                        if (game != null)
                            item1.transform.SetParent(game, false);
                        item1.transform.localPosition = new Vector3(0, 0, 0);
                        // Left-middle anchoring for seats 1 to 3, right-middle for the rest,
                        // matching the FengJin branch.
                        if (txt == "Player1" | txt == "Player2" || txt == "Player3")
                        {
                            item1.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);

                            item1.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                        }
                        else
                        {
                            item1.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                        }
                    }
                }
                else if (skill == 3)
                {
                    if (state == 0)
                    {
                        // Same removal as the FengJin branch, applied to the ChangHuan badge.
                        Transform trt = Main.Find(txt + "/statelist").Find("ChangHuan");
                        if (trt != null)
                        {
                            DestroyImmediate(trt.gameObject);
                        }
                        Transform trt1 = Main.Find(txt + "/statelist").Find("ChangHuan(Clone)");
                        if (trt1 != null)
                        {
                            DestroyImmediate(trt1.gameObject);
                        }
                    }
                    else if (state == 1)
                    {
                        Transform trt = Main.Find(txt).Find("statelist");
                        // Any old ChangHuan badge is removed before creating the replacement,
                        // keeping one per seat.
                        Transform trt1 = Main.Find(txt + "/statelist").Find("ChangHuan");
                        if (trt1 != null)
                        {
                            DestroyImmediate(trt1.gameObject);
                        }
                        Transform trt2 = Main.Find(txt + "/statelist").Find("ChangHuan(Clone)");
                        if (trt2 != null)
                        {
                            DestroyImmediate(trt2.gameObject);
                        }
                        GameObject objone1 = Resources.Load<GameObject>("other/State");
                        GameObject item1 = GameObject.Instantiate(objone1);
                        // The name ChangHuan drives later removal and the icon key, for example
                        // "ChangHuan1" on seat 4.
                        item1.name = "ChangHuan";
                        if (i <= 3)
                        {
                            item1.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[item1.name]);
                        }
                        else
                        {
                            item1.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[item1.name + "1"]);
                        }
                        item1.transform.Find("Text").GetComponent<Text>().text = "偿还";
                        Transform game = Main.Find(txt + "/statelist");
                        if (game != null)
                            item1.transform.SetParent(game, false);
                        item1.transform.localPosition = new Vector3(0, 0, 0);
                        if (txt == "Player1" | txt == "Player2" || txt == "Player3")
                        {
                            item1.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);

                            item1.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                        }
                        else
                        {
                            item1.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                        }
                    }
                }
                else if (skill == 4)
                {
                    if (state == 0)
                    {
                        // Same removal as the FengJin branch, applied to the ShenSu badge.
                        Transform trt = Main.Find(txt + "/statelist").Find("ShenSu");
                        if (trt != null)
                        {
                            DestroyImmediate(trt.gameObject);
                        }
                        Transform trt1 = Main.Find(txt + "/statelist").Find("ShenSu(Clone)");
                        if (trt1 != null)
                        {
                            DestroyImmediate(trt1.gameObject);
                        }
                    }
                    else if (state == 1)
                    {
                        Transform trt = Main.Find(txt).Find("statelist");
                        // Any old ShenSu badge is removed before the new one is created.
                        Transform trt1 = Main.Find(txt + "/statelist").Find("ShenSu");
                        if (trt1 != null)
                        {
                            DestroyImmediate(trt1.gameObject);
                        }
                        Transform trt2 = Main.Find(txt + "/statelist").Find("ShenSu(Clone)");
                        if (trt2 != null)
                        {
                            DestroyImmediate(trt2.gameObject);
                        }
                        GameObject objone1 = Resources.Load<GameObject>("other/State");
                        GameObject item1 = GameObject.Instantiate(objone1);
                        item1.name = "ShenSu";
                        if (i <= 3)
                        {
                            item1.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[item1.name]);
                        }
                        else
                        {
                            item1.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[item1.name + "1"]);
                        }
                        // Unlike the other three branches, ShenSu never sets the child Text label,
                        // so the badge keeps whatever text the State prefab carries.
                        Transform game = Main.Find(txt + "/statelist");
                        if (game != null)
                            item1.transform.SetParent(game, false);
                        item1.transform.localPosition = new Vector3(0, 0, 0);
                        if (txt == "Player1" | txt == "Player2" || txt == "Player3")
                        {
                            item1.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);

                            item1.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                        }
                        else
                        {
                            item1.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                            item1.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                        }
                    }
                }
            }
        }
    }



    /// <summary>
    /// 多个人询问一个问题
    /// </summary>
    /// <param name="protoBase"></param>
    public void PromptManyPeople(ProtocolBase protoBase)
    {
        //询问之前禁用按钮
        BanTheButton();
        //询问之前关闭所有进度条
        for (int i = 0; i < 6; i++)
        {
            // Every seat's TimeProgressBar is hidden and all six countdown values are zeroed
            // before parsing. Each timer gets Change(-1, -1), the counterpart of the Change(0,
            // 1000) calls below that start them.
            string txt = string.Format("Player{0}", i + 1);
            Slider slider = Main.Find(txt).Find("TimeProgressBar").GetComponent<Slider>();
            //进度条隐藏
            slider.gameObject.SetActive(false);
            //计时器销毁
            Time1 = 0f;
            Time_time1.Change(-1, -1);
            Time2 = 0f;
            Time_time2.Change(-1, -1);
            Time3 = 0f;
            Time_time3.Change(-1, -1);
            Time4 = 0f;
            Time_time4.Change(-1, -1);
            Time5 = 0f;
            Time_time5.Change(-1, -1);
            Time6 = 0f;
            Time_time6.Change(-1, -1);
        }

        //多个人询问一个问题解析
        int start = 0;
        // Fields are read in a fixed order through the running offset start: a name string, one
        // skipped int, the user count, then five ints per user. Reading them in any other order
        // would misalign every later field.
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        protocol.GetInt(start, ref start);
        int UserCount = protocol.GetInt(start, ref start);
        //接收数据
        for (int i = 0; i < UserCount; i++)
        {
            //仅能提示ID,剩余时间，询问内容(是否可操作由服务器该端判定)
            int PromptUserID = protocol.GetInt(start, ref start);
            // CanResolve decides only whether Yes is clickable. time sets the countdown length,
            // askState and OtherID are passed to Prompt and the button handlers, and PromptUserID
            // picks the client that shows the dialog.
            int CanResolve = protocol.GetInt(start, ref start);
            int time = protocol.GetInt(start, ref start);
            int askState = protocol.GetInt(start, ref start);
            int OtherID = protocol.GetInt(start, ref start);
            //询问之前启用按钮
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
            //设置进度条
            for (int j = 0; j < 6; j++)
            {
                // The countdown is shown on OtherID's seat, not the prompted user's. OtherID is
                // looked up in the first six UserInfoList entries, and the seat is the one whose
                // UserName text equals that entry's userName.
                if (data.matcRoom.UserInfoList[j].ID == OtherID)
                {
                    for (int i2 = 0; i2 < 6; i2++)
                    {
                        string txtname = string.Format("Player{0}", i2 + 1);
                        GameObject UserName = Main.Find(txtname).transform.Find("name/UserName").gameObject;
                        if (UserName != null)
                        {
                            string userName = UserName.GetComponent<Text>().text;
                            if (data.matcRoom.UserInfoList[j].userName == userName)
                            {
                                Slider slider = Main.Find(txtname).Find("TimeProgressBar").GetComponent<Slider>();
                                //进度条显示
                                slider.gameObject.SetActive(true);
                                // The slider range is 0 to time, so time 15 gives a bar from 0 to
                                // 15. ReSetTime is stopped and started by name, so only one
                                // string-started copy of it runs on this object.
                                slider.maxValue = time;
                                slider.minValue = 0;
                                StopCoroutine("ReSetTime");
                                StartCoroutine("ReSetTime");
                                // Seat index i2 (0 to 5) selects the matching TimeN and Time_timeN
                                // pair. TimeN takes the full time, and the timer restarts at once
                                // with a 1000 ms period.
                                if (i2 == 0)
                                {
                                    //开启计时
                                    Time1 = time;
                                    Time_time1.Change(0, 1000);
                                }
                                else if (i2 == 1)
                                {
                                    //开启计时
                                    Time2 = time;
                                    Time_time2.Change(0, 1000);
                                }
                                else if (i2 == 2)
                                {
                                    //开启计时
                                    Time3 = time;
                                    Time_time3.Change(0, 1000);
                                }
                                else if (i2 == 3)
                                {
                                    //开启计时
                                    Time4 = time;
                                    Time_time4.Change(0, 1000);
                                }
                                else if (i2 == 4)
                                {
                                    //开启计时
                                    Time5 = time;
                                    Time_time5.Change(0, 1000);
                                }
                                else if (i2 == 5)
                                {
                                    //开启计时
                                    Time6 = time;
                                    Time_time6.Change(0, 1000);
                                }
                                // This break leaves only the seat loop, so the search over
                                // UserInfoList continues with the next entry.
                                break;
                            }
                        }
                    }
                }
            }
            //接收到询问的UserId相等时，客户端可处理
            if (PromptUserID == data.MyUser.ID)
            {
                //客户端将询问数据传给父类的询问函数解析
                string content = Prompt(askState, OtherID);
                //如果提示内容为空的话，提示没有收到就消失了
                if (content == string.Empty)
                {
                    SystemHint.gameObject.SetActive(false);
                }
                else
                {
                    SystemHint.Find("Message").GetComponent<Text>().text = content;
                    SystemHint.gameObject.SetActive(true);
                    // Old listeners are removed before new ones are added, so a click cannot also
                    // fire handlers left from an earlier prompt.
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                    // CanResolve 0 disables Yes and leaves No usable, and any other value enables
                    // Yes with a handler. The lambdas capture variables declared inside this loop
                    // body, so each keeps the values of its own entry.
                    if (CanResolve == 0)
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                        {
                            Yes_Btn(PromptUserID, OtherID, askState);
                        });
                    }
                    SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("No").GetComponent<Button>().interactable = true;
                    SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        No_Btn(PromptUserID, OtherID, askState);
                    });
                }
            }

        }

    }
    #endregion

    #region 比赛具体内容的显示

    
    /// <summary>
    /// 显示所有玩家的出牌记录
    /// </summary>
    /// <param name="protoBase"></param>
    public void ReceiveOutCardRecord(ProtocolBase protoBase)
    {
        //一个出牌记录
        int start = 0;
        // Reads a name string, skips one int, then reads the whole record text.
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        protocol.GetInt(start, ref start);
        string revord = protocol.GetString(start, ref start);
        // The full record is added as one line to the OutCardRecord log, before any filtering.
        Transform MsgList = Main.Find("OutCardRecord/OutCardConter/Makes/Content");
        GameObject MsgObj = Resources.Load<GameObject>("other/OutCardnRecoterObj");
        GameObject Msg = GameObject.Instantiate(MsgObj);
        Msg.transform.SetParent(MsgList, false);
        Msg.GetComponent<Text>().text = revord;
        int indexofend = revord.IndexOf("。");
        // The record is split on "。" and the last piece, the text after the final "。", is skipped.
        // For "A出牌。B持球。" the pieces are "A出牌", "B持球" and "". "B持球" contains 持球 and is dropped, so
        // only "A出牌" is queued.
        string[] sArray = revord.Split('。');
        for (int i = 0; i < sArray.Length; i++)
        {
            if (i == sArray.Length - 1)
                break;
            int reswithEvent = sArray[i].IndexOf("判定牌为");
            int reswithEvent2 = sArray[i].IndexOf("持球");
            int reswithEvent3 = sArray[i].IndexOf("获得球权");
            int reswithEvent5 = sArray[i].IndexOf("摆脱盯防");
            int reswithEvent6 = sArray[i].IndexOf("转移球权");
            int reswithEvent7 = sArray[i].IndexOf("失去盯防");
            // A sentence is queued only when it contains none of the six event phrases checked
            // above.
            if (reswithEvent == -1 && reswithEvent2 == -1 && reswithEvent3 == -1 && reswithEvent5 == -1 && reswithEvent6 == -1 && reswithEvent7 == -1)
                ShowText_Outcard(sArray[i]);
        }
        //如果有增加动画滚动到底部
        Main.Find("OutCardRecord/OutCardConter").GetComponent<ScrollRect>().verticalNormalizedPosition = 0.0f;

    }
    /// <summary>
    /// Removes the five listed words from the sentence, then appends it to OutCardRecordList. Only
    /// DelayedShowChat consumes that list, from the front.
    /// </summary>
    public void ShowText_Outcard(string str)
    {
        str = str.Replace("红桃", string.Empty);
        str = str.Replace("黑桃", string.Empty);
        str = str.Replace("草花", string.Empty);
        str = str.Replace("方片", string.Empty);
        str = str.Replace("空白", string.Empty);

        OutCardRecordList.Add(str);
    }

    /// <summary>
    /// An endless coroutine that takes lines in arrival order and polls every 0.5 seconds when the
    /// queue is empty. A queued line waits 0.5 seconds before it shows and is destroyed after 2
    /// seconds. So a steady stream shows one new line every half second, with up to about four
    /// visible at once.
    /// </summary>
    IEnumerator DelayedShowChat()
    {
        while (true)
        {
            if (OutCardRecordList.Count > 0)
            {
                yield return new WaitForSeconds(0.5f);
                Transform MsgList = Main.Find("MsgList/Makes/Content");
                GameObject MsgObj = Resources.Load<GameObject>("other/MsgList");
                GameObject Msg = GameObject.Instantiate(MsgObj);
                // The front line is read after the wait, so lines queued during the wait keep
                // their order, and RemoveAt(0) below drops exactly the line just shown.
                Msg.GetComponent<Text>().text = OutCardRecordList[0];
                Msg.transform.SetParent(MsgList, false);
                Destroy(Msg, 2f);
                OutCardRecordList.RemoveAt(0);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
    }

    /// <summary>
    /// 出牌记录的关闭
    /// </summary>
    public void CloseOutCardRevord()
    {
        // The panel is hidden by moving it to y = 1000 rather than deactivating it.
        // ShowOutCardRevord relies on that y value to tell open from closed.
        Image game0 = Main.Find("OutCardRecord").GetComponent<Image>();
        game0.transform.localPosition = new Vector2(0, 1000);
        Transform game1 = Main.Find("OutCardRecord/OutCardConter/Makes/Content");
        float contentheight = game1.GetComponent<RectTransform>().sizeDelta.y;
        // If the content is taller than 409, its local y is set to its own height. For example,
        // content 600 high moves to y = 600, and shorter content is left in place.
        if (contentheight > 409)
        {
            game1.transform.localPosition = new Vector2(0, contentheight);

        }
    }

    /// <summary>
    /// 查看出牌记录
    /// </summary>
    public void ShowOutCardRevord()
    {
        Image game0 = Main.Find("OutCardRecord").GetComponent<Image>();
        Transform game1 = Main.Find("OutCardRecord/OutCardConter/Makes/Content");
        float contentheight = game1.GetComponent<RectTransform>().sizeDelta.y;
        print(contentheight);
        // Same content repositioning as on close, done before the panel is toggled.
        if (contentheight > 409)
        {
            game1.transform.localPosition = new Vector2(0, contentheight);

        }
        // Any y above 1 counts as closed, so the panel moves on screen at 0. Otherwise it moves
        // back off screen at 1000, which makes this a toggle.
        if (game0.transform.localPosition.y > 1)
        {
            game0.transform.localPosition = Vector2.zero;
        }
        else
        {
            game0.transform.localPosition =new Vector2 (0,1000);
        }

        // 音效播放
        GameObject game3 = GameObject.Find("Root");
        // The click sound plays only when a Root object exists. It uses the Music component on
        // that object with effect 0.
        if (game3 != null)
        {
            Music script = game3.GetComponent<Music>();
            script.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 关闭规则卡片
    /// </summary>
    public void CloseRule()
    {
        // Hides the rules card through the RuleCard field, while ShowRuleRevord looks the card up
        // by name under Main.
        RuleCard.gameObject.SetActive(false);
    }
    /// <summary>
    /// 查看规则
    /// </summary>
    public void ShowRuleRevord()
    {
        // The core-rules tab is selected every time this runs, even when the call ends up hiding
        // the card.
        GameObject Rule = Main.Find("RuleCard").gameObject;
        hexintxt.gameObject.SetActive(true);
        kapaitxt.gameObject.SetActive(false);
        qitatxt.gameObject.SetActive(false);
        hexin.interactable = false;
        kapai.interactable = true;
        qita.interactable = true;
        bool state = Rule.activeSelf;
        // Toggles the card, hiding it when active and showing it when hidden.
        if (state)
        {
            Rule.gameObject.SetActive(false);
        }
        else
        {
            Rule.gameObject.SetActive(true);
        }
        // 音效播放
        GameObject game3 = GameObject.Find("Root");
        // Same Root-guarded click sound as the record panel.
        if (game3 != null)
        {
            Music script = game3.GetComponent<Music>();
            script.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// 查看规则-核心规则
    /// </summary>
    public void HexinBtn()
    {
        // Each tab method shows one text, hides the other two, and disables only its own button so
        // the open tab cannot be pressed again.
        hexintxt.gameObject.SetActive(true);
        kapaitxt.gameObject.SetActive(false);
        qitatxt.gameObject.SetActive(false);
        hexin.interactable = false;
        kapai.interactable = true;
        qita.interactable = true;
    }
    /// <summary>
    /// 查看规则-球牌正负
    /// </summary>
    public void KapaiBtn()
    {
        // Shows the card-rules text and leaves the core and other tab buttons clickable.
        hexintxt.gameObject.SetActive(false);
        kapaitxt.gameObject.SetActive(true);
        qitatxt.gameObject.SetActive(false);
        hexin.interactable = true;
        kapai.interactable = false;
        qita.interactable = true;
    }
    /// <summary>
    /// 查看规则-其他
    /// </summary>
    public void QitaBtn()
    {
        // Shows the other-rules text and leaves the core and card tab buttons clickable.
        hexintxt.gameObject.SetActive(false);
        kapaitxt.gameObject.SetActive(false);
        qitatxt.gameObject.SetActive(true);
        hexin.interactable = true;
        kapai.interactable = true;
        qita.interactable = false;
    }
    #endregion
}
