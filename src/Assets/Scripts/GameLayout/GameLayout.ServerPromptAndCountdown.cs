/*
 * Removes cards played through a skill from the local hand and flies them to the out-card area. It
 * also loads the sprite lists the board looks up by id, and turns a server prompt packet into
 * countdown bars and a yes/no hint. AddData has to run once before DeleteSkillOutCardList, which
 * reads CardPosition, UserPng, OutCardName, OutCardColor, CardNameImage and the out-card colour
 * lists that AddData fills. Prompt zeroes the six seat counters and restarts the ones for the
 * prompted team, and the Time_Call_N callbacks then count them down once per second by appending
 * values to per-seat lists. ReGetCardData and DeleteCard are delayed coroutines: one re-syncs the
 * hand with the server, the other destroys removed card objects.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// 删除技能出牌
    /// </summary>
    /// <param name="CardList">牌数据包</param>
    /// <param name="skillName">技能名</param>
    public void DeleteSkillOutCardList(List<CardClass> CardList, string skillName)
    {
        //显示出牌区域
        ShowOutHandCard.gameObject.SetActive(true);

        //先删除手牌
        foreach (CardClass card in CardList)
        {
            // Each played card removes at most one matching hand card. The match is moved out of
            // MySelfCard and the inner loop breaks at once, so the enumeration does not go on
            // after the hierarchy changed, and two identical entries in CardList remove two
            // identical hand cards.
            foreach (Transform TransformCard in MySelfCard.transform)
            {
                //判断牌数据包与手牌牌名牌类型是否相同，相同则删除并动态显示
                string number1 = TransformCard.name;//获取物体名字
                // The card id is the single character at position 5 of the object name and the
                // colour is the one at position 7. A name shorter than 8 characters makes CopyTo
                // throw, and a non-digit parses to 0 because TryParse leaves the out value at 0 on
                // failure.
                int index1 = 5;//获取物体名字标志数字起始位置（第几位）
                char[] CardNameNumber = new char[1];//初始化char数组大小
                number1.CopyTo(index1, CardNameNumber, 0, 1);//将物体名字number1，在index位开始，取一位，赋给char数组
                string CardName = new string(CardNameNumber);//char数组转字符串
                int CardNameInt = 0;
                // Only one digit is read, so a hand card can only match CardName values 0 to 9,
                // the same range OutCardName is loaded for in AddData.
                int.TryParse(CardName, out CardNameInt);//字符串转数字，赋给int

                int index2 = 7;//获取物体名字标志数字起始位置（第几位）
                char[] CardColorNumber = new char[1];//初始化char数组大小
                number1.CopyTo(index2, CardColorNumber, 0, 1);//将物体名字number1，在index位开始，取一位，赋给char数组

                string CardColor = new string(CardColorNumber);//char数组转字符串
                int CardColorInt = 0;
                int.TryParse(CardColor, out CardColorInt);//字符串转数字，赋给int

                if (card.CardName == CardNameInt && card.CardColor == CardColorInt)
                {
                    // Moving the object under Main and hiding it takes it out of the hand at once.
                    // ShowMyHandCard at the end then lays out only the remaining cards, and
                    // MySelfCard.childCount already leaves it out while DeleteCard waits.
                    TransformCard.SetParent(Main, false);
                    TransformCard.gameObject.SetActive(false);
                    // The coroutine is started by name, so renaming DeleteCard needs this string
                    // changed too.
                    StartCoroutine("DeleteCard", TransformCard);
                    break;
                }
            }
        }

        //再展示出牌
        foreach (CardClass card in CardList)
        {
            // One ShowSkillCard instance is made per played card, and the loaded prefab itself is
            // also passed to PlayerOutCardEffect along with the instance.
            GameObject CardObj = Resources.Load<GameObject>("other/ShowSkillCard");
            GameObject CardObjEffect = Instantiate(CardObj);
            CardObjEffect.transform.localScale = Vector2.one * outCardFixSize;

            // The six-seat scan looks only for the local user's seat. The effect is built and
            // launched there, and the break ends the scan, so each card yields one effect.
            for (int i = 0; i < 6; i++)
            {
                if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
                {
                    // val is fixed at 4, so the background and frame come from index 3 of the
                    // six-entry UserOutCardColor and UserOutCardColor_kuang lists, and the RedFlag
                    // branch below is the one taken.
                    int val = 4;
                    CardObjEffect.GetComponent<Image>().sprite = UserOutCardColor[val - 1];
                    CardObjEffect.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[card.CardName];
                    CardObjEffect.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[card.CardColor];

                    // CardNameImage was loaded from files 1 to 10, so index CardName holds file
                    // CardName + 1. OutCardName on the line above uses files 0 to 9, with index
                    // equal to file number.
                    CardObjEffect.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[card.CardName];
                    // The first label goes on cards with CardColor 0 or CardName 1 or 2; every
                    // other card gets the second label.
                    if (card.CardColor == 0 || card.CardName == 1 || card.CardName == 2)
                    {
                        CardObjEffect.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                    }
                    else
                    {
                        CardObjEffect.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
                    }
                    CardObjEffect.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[val - 1];
                    CardObjEffect.transform.Find("SkillName").GetComponent<Text>().text = skillName;

                    //用来存储出牌放置的位置
                    Vector3 transform = Vector3.zero;

                    if (val == 4)
                    {
                        // RoleID is 1-based: RoleID 1 picks UserPng[0], and the 36 entries cover
                        // RoleID 1 to 36.
                        AddCardFlag(RedFlag, CardObjEffect.transform, UserPng[data.matcRoom.UserInfoList[i].RoleID - 1]);
                    }
                    else if (val == 3)
                    {
                        AddCardFlag(BlueFlag, CardObjEffect.transform, UserPng[data.matcRoom.UserInfoList[i].RoleID - 1]);
                    }

                    // number counts the cards already in PlayerOutCard_obj and picks the landing
                    // slot. With 2 cards the new one goes to CardPosition[2], the third slot; with
                    // 5 or more every card lands on CardPosition[4].
                    int number = 0;
                    //出牌区域如果小于5就显示牌五个位置，否则就用第五个位置
                    foreach (GameObject go in PlayerOutCard_obj)
                    {
                        number++;
                    }

                    //用于上一张牌飞向玩家出牌区域位置
                    if (number < 5)
                    {
                        // Inside this block transform is the local Vector3 declared above, not the
                        // component's Transform property.
                        transform = CardPosition[number].localPosition;
                    }
                    else
                    {
                        transform = CardPosition[4].localPosition;
                    }

                    // The flight starts at the hand container's local position and ends at the
                    // chosen slot's local position.
                    Vector3 tempPos = MySelfCard.transform.localPosition;
                    
                    PlayerOutCardEffect(CardObj, CardObjEffect, tempPos, transform, skillName);
                    // Started by name with the effect instance as its argument, so renaming
                    // DeleteEffectAndShowSkillOutHandCard needs this string changed as well.
                    StartCoroutine("DeleteEffectAndShowSkillOutHandCard", CardObjEffect);
                    break;
                }
            }
        }

        //最后将手牌归位
        ShowMyHandCard();
    }

    /// <summary>
    /// 删除技能牌预物体
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    IEnumerator DeleteCard(Transform card)
    {
        yield return new WaitForSeconds(0.1f);//使用协程进行延迟执行
        // Unity's overloaded equality treats a destroyed object as null, so this check skips a
        // card that other code already destroyed during the wait.
        if (card != null)
        {
            DestroyImmediate(card.gameObject);
        }

    }

    /// <summary>
    /// 客户端手牌数与服务器不同，重新向服务器获取手牌
    /// </summary>
    /// <returns></returns>
    IEnumerator ReGetCardData()
    {
        // After 4 seconds the local seat's server CardNumber is compared with the children under
        // MySelfCard. Cards that DeleteSkillOutCardList is still removing were already moved out
        // and do not count.
        yield return new WaitForSeconds(4);//使用协程进行延迟执行
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID && data.matcRoom.UserInfoList[i].CardNumber != MySelfCard.childCount)
            {
                Debug.LogError("客户端手牌数与服务器不同，重新向服务器获取手牌");
                ProtocolBytes protocol = new ProtocolBytes();
                // The request holds the command name followed by the local user ID, in that order.
                protocol.AddString("CSRoom_ReGetCardData");
                protocol.AddInt(data.MyUser.ID);
                NetMgr.srvConn.Send(protocol);
            }
        }
    }

    /// <summary>
    ///添加资源
    /// </summary>
    public void AddData()
    {
        #region 从子物体中获取信息
        //获取出牌区域信息
        for (int i = 1; i < 6; i++)
        {
            // Card1 to Card5 become CardPosition[0] to [4] in order, and DeleteSkillOutCardList
            // reads up to index 4.
            string number = string.Format("Card{0}", i);
            Transform transform = ShowOutHandCard.Find(number).GetComponent<Transform>();

            if (transform == null)
            {
                continue;
            }
            CardPosition.Add(transform);            //获取坐标
        }

        //获取玩家位置
        for (int i = 1; i < 7; i++)
        {
            Vector3 vector3;
            vector3 = new Vector3();
            // Seats found under Main are stored as world positions. A missing PlayerN is skipped,
            // so each later seat shifts down one index.
            string number = string.Format("Player{0}", i);
            Transform transform = Main.Find(number);

            if (transform == null)
            {
                continue;
            }

            vector3 = new Vector3(transform.position.x, transform.position.y, transform.position.z);    //获取坐标

            PlayerPosition.Add(vector3);
        }
        #endregion


        #region 获取材质球匹配资源
        //获取vip等级小图
        for (int i = 1; i < 11; i++)
        {
            Sprite GuanLanFind_short;
            string number = i.ToString();
            // Resources.Load returns null for a missing asset and the null is still added, so each
            // entry stays tied to its file number: VIP level n is at index n - 1.
            GuanLanFind_short = Resources.Load<Sprite>("VIP/" + number);
            VIPMin.Add(GuanLanFind_short);
        }

        //获取vip等级大图
        for (int i = 1; i < 11; i++)
        {
            Sprite GuanLanFind_big;
            // The large sprites use the same numbering with a d suffix, so VIPMax[n - 1] pairs
            // with VIPMin[n - 1].
            string number = i.ToString() + "d";
            GuanLanFind_big = Resources.Load<Sprite>("VIP/" + number);
            VIPMax.Add(GuanLanFind_big);
        }

        //获取角色牌
        for (int i = 1; i < 37; i++)
        {
            // Roles 1 to 36 go to indices 0 to 35. The lit, unlit, dynamic head and small head
            // lists below use the same numbering, so role n sits at index n - 1 in each of them.
            string number = string.Format("Player/Player/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            RoleCardImg.Add(gameObject);
        }

        //获取亮牌指引
        for (int i = 1; i < 37; i++)
        {
            string number = string.Format("Player/YesLight/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            YesLightRoleCardImg.Add(gameObject);
        }

        //获取不亮牌指引
        for (int i = 1; i < 37; i++)
        {
            string number = string.Format("Player/NoLight/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            NoLightRoleCardImg.Add(gameObject);
        }

        // This runs after the role, lit and unlit lists are filled but before the head lists.
        // Moving the call changes which lists are populated when it runs.
        ChangeUserClick(1);

        //获取动态头像
        for (int i = 1; i < 37; i++)
        {
            string number = string.Format("Player/DynamicHead/{0}", i);
            GameObject gameObject = Resources.Load<GameObject>(number);

            DynamicHeadPortrait.Add(gameObject);

        }

        //获取右下角小头像
        for (int i = 1; i < 37; i++)
        {

            string number = string.Format("Player/UserPng/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            UserPng.Add(gameObject);
        }

        //获取管澜界面动态头像
        for (int i = 1; i < 36; i++)
        {

            // This loop stops at 35, so GuanLanImage has 35 entries against 36 in the role lists.
            string number = string.Format("Player/GuanLanImg/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            GuanLanImage.Add(gameObject);
        }


        //获取玩家头像
        for (int i = 1; i < 7; i++)
        {
            string number = string.Format("Image/UserImg/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            UserImgColor.Add(gameObject);
        }

        //获取玩家出牌材质球
        for (int i = 1; i < 7; i++)
        {

            // DeleteSkillOutCardList reads this list and the frame list as [val - 1], so val has
            // to stay from 1 to 6.
            string number = string.Format("Image/CardImg/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            UserOutCardColor.Add(gameObject);
        }

        //获取玩家出牌材质球框
        for (int i = 1; i < 7; i++)
        {

            string number = string.Format("Image/CardDi/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            UserOutCardColor_kuang.Add(gameObject);
        }

        //获取玩家出牌图片
        for (int i = 1; i < 11; i++)
        {

            string number = string.Format("Image/CardNameImage/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            CardNameImage.Add(gameObject);
        }

        //获取玩家出牌材质球名字
        for (int i = 0; i < 10; i++)
        {
            // These files are numbered from 0, so OutCardName[CardName] is file Card{CardName}.
            string number = string.Format("CardClass/CaedType/Card{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            OutCardName.Add(gameObject);
        }

        //获取玩家出牌材质球类型
        for (int i = 0; i < 6; i++)
        {
            // OutCardColor holds colours 0 to 5 and is indexed directly by CardColor.
            string number = string.Format("CardClass/CardColor/{0}", i);
            Sprite gameObject = Resources.Load<Sprite>(number);

            OutCardColor.Add(gameObject);
        }

        //聊天按键绑定
        Transform gameobj1 = Main.Find("ChatObj/Button");
        // Listeners are only ever added, so a second AddData call would fire every chat handler
        // twice and append a second copy of every list above.
        if (gameobj1 != null)
        {
            gameobj1.GetComponent<Button>().onClick.AddListener(ChatSnedBtnOnClick);
        }

        SelectBtn = Main.Find("ChatObj/DropDownList/Select").GetComponent<Button>();
        if (SelectBtn != null)
        {
            SelectBtn.GetComponent<Button>().onClick.AddListener(SelectBtnOnClick);
        }

        chatMask = Main.Find("ChatObj/Mask").GetComponent<Button>();
        chatMask.onClick.AddListener(OpenAndCloseChatPlanel);
        WorldBtn = Main.Find("ChatObj/DropDownList/Candidate/World").GetComponent<Button>();
        worldNews = Main.Find("ChatObj/WorldNews");
        if (WorldBtn != null)
        {
            WorldBtn.GetComponent<Button>().onClick.AddListener(WorldBtnOnClick);
        }

        //获取room界面元素并添加按键绑定
        RoomBtn = Main.Find("ChatObj/DropDownList/Candidate/Room").GetComponent<Button>();
        roomNews = Main.Find("ChatObj/News");
        if (RoomBtn != null)
        {
            RoomBtn.GetComponent<Button>().onClick.AddListener(RoomBtnOnClick);
        }

        //防止仍未监听，已开始执行逻辑，接受不到消息
        StartCoroutine("DelayedShowChat");
        #endregion

    }

    /// <summary>
    /// 获取到服务器请求，处理逻辑
    /// </summary>
    /// <param name="protoBase"></param>
    public void Prompt(ProtocolBase protoBase)
    {
        //一旦接受提示消息，视为上传的操作一定执行过了，显示玩家手牌图片，并让玩家的球有倒数时间
        BanTheButton();

        // Both buttons are re-enabled for every packet, and the branches below disable Yes again
        // for prompts where a player has to be chosen first.
        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().interactable = true;

        //是否已处理本玩家的提示
        bool ShowMyHandFind = false;

        //关闭提示文本
        SystemHint.gameObject.SetActive(false);

        //当操作过后，将抬起的手牌（如果高于悬浮高度）放回原位
        foreach (Transform myCard in MySelfCard.transform)
        {
            // A raised card is lowered by 20 units scaled against a 1334 reference width, for
            // example by 40 units on a 2668-wide screen. Dividing by 1334f keeps this in float.
            if (myCard.position.y > MoveHeigth)
            {
                myCard.transform.position = new Vector3(myCard.transform.position.x, myCard.transform.position.y - 20f * (UnityEngine.Screen.width / 1334f), myCard.transform.position.z);
            }
        }

        int numm = 0;

        //把6个球员的倒数全都去了
        for (int i = 0; i < 6; i++)
        {
            // Every seat's bar is hidden first, so only the bars shown again further down stay
            // visible after this packet.
            string str = string.Format("Player{0}", i + 1);
            Slider TimeBar = Main.Find(str).Find("TimeProgressBar").GetComponent<Slider>();

            TimeBar.gameObject.SetActive(false);

            #region 新倒数时间使用
            // These resets sit inside the six-seat loop and run six times. Each pass sets the same
            // stopped state, so only the first one changes anything.
            Time1 = 0;
            Time_time1.Change(-1, -1);  //停止计时
            Time2 = 0;
            Time_time2.Change(-1, -1);  //停止计时
            Time3 = 0;
            Time_time3.Change(-1, -1);  //停止计时
            Time4 = 0;
            Time_time4.Change(-1, -1);  //停止计时
            Time5 = 0;
            Time_time5.Change(-1, -1);  //停止计时
            Time6 = 0;
            Time_time6.Change(-1, -1);  //停止计时
            #endregion

        }

        #region 服务器传来的数据包取值
        int indexToProtocol = 0;
        // Inside this method data is the incoming packet and this.data is the game state, so room
        // and user lookups need the this. prefix.
        ProtocolBytes data = (ProtocolBytes)protoBase;

        // Fields come in a fixed order: command string, acting user ID, countdown length, entry
        // count, then ID, Info and OtherContent for each entry. indexToProtocol moves past each
        // field as it is read.
        string head1 = data.GetString(indexToProtocol, ref indexToProtocol);

        int UserID = data.GetInt(indexToProtocol, ref indexToProtocol);                         //玩家ID

        int Time = data.GetInt(indexToProtocol, ref indexToProtocol);                           //状态时间

        int NeedHandleBoxLength = data.GetInt(indexToProtocol, ref indexToProtocol);            //判断数量                
        #endregion

        //遍历判断此次处理的玩家是否是此次播报玩家，取值，播报
        for (int j = 0; j < NeedHandleBoxLength; j++)
        {
            int ID = data.GetInt(indexToProtocol, ref indexToProtocol);                     //此次声明玩家ID

            int Info = data.GetInt(indexToProtocol, ref indexToProtocol);                   //此次需要播报的内容

            int OtherContent = data.GetInt(indexToProtocol, ref indexToProtocol);           //额外内容

            // When ID matches no seat, PlayerTeam stays 0, so the team loop below shows bars for
            // every player whose Team is 0.
            int PlayerTeam = 0;
            bool PlayerTeamFind = false;
            for (int i = 0; i < 6; i++)
            {
                if (this.data.matcRoom.UserInfoList[i].ID == ID)
                {
                    PlayerTeam = this.data.matcRoom.UserInfoList[i].Team;
                    PlayerTeamFind = true;

                    break;
                }
            }
            // numm counts the cards greyed here, so greying runs at most once per packet. With an
            // empty hand numm stays 0 and the empty loop just repeats.
            if (PlayerTeamFind == false && numm == 0)
            {
                foreach (Transform transformCard in MySelfCard.transform)
                {
                    Transform ImageS = transformCard.Find("CardName");
                    ImageS.GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    numm++;
                }
            }

            //第i个队伍，头像调用球员的时候使用
            for (int i = 0; i < 6; i++)
            {
                // Team members are matched to seats by the name label under each PlayerN node, and
                // the break stops at the first seat whose label matches.
                if (this.data.matcRoom.UserInfoList[i].Team == PlayerTeam)
                {
                    //将同队球员的倒数进度条显示
                    for (int j2 = 0; j2 < 6; j2++)
                    {

                        string str = string.Format("Player{0}", j2 + 1);
                        GameObject gameObject = Main.Find(str).transform.Find("name/UserName").gameObject;

                        if (gameObject != null)
                        {
                            string text = gameObject.GetComponent<Text>().text;

                            //给这些玩家倒数进度条进行赋值显示并操作
                            if (this.data.matcRoom.UserInfoList[i].userName == text)
                            {
                                Slider TimeBar = Main.Find(str).Find("TimeProgressBar").GetComponent<Slider>();

                                TimeBar.gameObject.SetActive(true);
                                TimeBar.maxValue = Time;
                                TimeBar.minValue = 0;
                                // Stopping ReSetTime by name before starting it leaves one running
                                // instance, however many seats match.
                                StopCoroutine("ReSetTime");
                                StartCoroutine("ReSetTime");

                                #region 新倒数时间使用
                                // Seat j2 uses counter j2 + 1. The counter is replaced only when
                                // Time exceeds it by more than 5: after the reset above, Time 15
                                // sets 15, but Time 4 leaves 0 and the first tick stops it. A
                                // later entry for the same team finds the counter already at Time
                                // and leaves it counting.
                                if (j2 == 0)
                                {
                                    if ((Time - Time1) > 5)
                                    {
                                        Time1 = Time;
                                    }
                                    // Change(0, 1000) fires the callback at once and then every
                                    // 1000 ms, so a 15 becomes 14 immediately.
                                    Time_time1.Change(0, 1000);     //开始计时
                                }
                                else if (j2 == 1)
                                {
                                    if ((Time - Time2) > 5)
                                    {
                                        Time2 = Time;
                                    }
                                    Time_time2.Change(0, 1000);     //开始计时
                                }
                                else if (j2 == 2)
                                {
                                    if ((Time - Time3) > 5)
                                    {
                                        Time3 = Time;
                                    }
                                    Time_time3.Change(0, 1000);     //开始计时
                                }
                                else if (j2 == 3)
                                {
                                    if ((Time - Time4) > 5)
                                    {
                                        Time4 = Time;
                                    }
                                    Time_time4.Change(0, 1000);     //开始计时
                                }
                                else if (j2 == 4)
                                {
                                    if ((Time - Time5) > 5)
                                    {
                                        Time5 = Time;
                                    }
                                    Time_time5.Change(0, 1000);     //开始计时
                                }
                                else if (j2 == 5)
                                {
                                    if ((Time - Time6) > 5)
                                    {
                                        Time6 = Time;
                                    }
                                    Time_time6.Change(0, 1000);     //开始计时
                                }
                                #endregion
                                break;
                            }
                        }
                    }
                }
            }

            // Info 17 shows all six bars and sets every counter to Time without the more-than-5
            // check, which overrides what the team loop set for this entry.
            if (Info == 17)
            {
                for (int i2 = 1; i2 < 7; i2++)
                {
                    //遍历6个球员
                    string str = string.Format("Player{0}", i2);
                    string text = Main.Find(str).Find("name/UserName").GetComponent<Text>().text;
                    Slider TimeBar = Main.Find(str).Find("TimeProgressBar").GetComponent<Slider>();


                    TimeBar.gameObject.SetActive(true);
                    TimeBar.maxValue = Time;
                    TimeBar.minValue = 0;

                }
                StopCoroutine("ReSetTime");
                StartCoroutine("ReSetTime");

                #region 新倒数时间使用
                Time1 = Time;
                Time_time1.Change(0, 1000);     //开始计时
                Time2 = Time;
                Time_time2.Change(0, 1000);     //开始计时
                Time3 = Time;
                Time_time3.Change(0, 1000);     //开始计时
                Time4 = Time;
                Time_time4.Change(0, 1000);     //开始计时
                Time5 = Time;
                Time_time5.Change(0, 1000);     //开始计时
                Time6 = Time;
                Time_time6.Change(0, 1000);     //开始计时
                #endregion
            }

            // Only the first entry for the local user builds the hint. Later entries with the same
            // ID still update the bars.
            if (ID == this.data.MyUser.ID && ShowMyHandFind == false)
            {
                //主线玩家
                //调用技能控制
                SetSkillButtonClick(1);

                ShowMyHandFind = true;
                // The two-argument Prompt overload maps the code to hint text, and the branches
                // below compare that text exactly, so these strings must match what it returns.
                string text = Prompt(Info, OtherContent);
                #region 显示对应信息
                if (text == string.Empty)
                {
                    SystemHint.gameObject.SetActive(false);
                }
                else if (text == "是否向禁区球员传球？")
                {
                    // Yes starts disabled here and nothing in this method enables it; No passes
                    // this entry's Info to XJQCQ_No.
                    XJQCQ_ChangeUserClick();
                    SystemHint.Find("Message").GetComponent<Text>().text = "是否向禁区球员传球？确定请选择禁区球员，向禁区传球！";
                    SystemHint.gameObject.SetActive(true);

                    // Clearing listeners before adding one keeps a single handler per button, so
                    // an earlier prompt's handler cannot fire on the next click.
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { XJQCQ_Yes(); });

                    SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("No").GetComponent<Button>().interactable = true;
                    // Info is declared inside the loop body, so each delegate captures its own
                    // entry's value.
                    SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate { XJQCQ_No(Info); });

                }
                else if (text == "是否直接向禁区传球？")
                {
                    // This prompt and the next both use Yes_Btn(1), and No_Btn differs only in its
                    // last argument: 29 here, 2 below.
                    ChangeUserClick(2);
                    SystemHint.Find("Message").GetComponent<Text>().text = text;
                    SystemHint.gameObject.SetActive(true);

                    SystemHint.transform.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { Yes_Btn(1); });

                    SystemHint.transform.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("No").GetComponent<Button>().interactable = true;
                    SystemHint.transform.Find("No").GetComponent<Button>().onClick.AddListener(delegate { No_Btn(this.data.MyUser.ID, 0, 29); });

                }
                else if (text == "是否传球？")
                {
                    ChangeUserClick(2);
                    SystemHint.Find("Message").GetComponent<Text>().text = text;
                    SystemHint.gameObject.SetActive(true);

                    SystemHint.transform.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { Yes_Btn(1); });

                    SystemHint.transform.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("No").GetComponent<Button>().interactable = true;
                    SystemHint.transform.Find("No").GetComponent<Button>().onClick.AddListener(delegate { No_Btn(this.data.MyUser.ID, 0, 2); });

                }
                else
                {
                    SystemHint.Find("Message").GetComponent<Text>().text = text;
                    SystemHint.gameObject.SetActive(true);

                    SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                    // The general case passes the packet's acting user ID, the entry's ID and its
                    // Info to both handlers, and enables both buttons.
                    SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { Yes_Btn(UserID, ID, Info); });

                    SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                    SystemHint.Find("No").GetComponent<Button>().interactable = true;
                    SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate { No_Btn(UserID, ID, Info); });
                    SystemHint.gameObject.SetActive(true);
                }
                #endregion
            }
        }

    }

    #region 新倒数时间使用
    /// <summary>
    /// 倒数实施显示
    /// </summary>
    public void Time_Call_1(object obj)
    {
        // A tick with a non-zero counter appends 49 values stepping down by 1/50, then decrements:
        // with Time1 at 3 the list gets 2.98, 2.96 down to 2.02, and Time1 becomes 2. At 0 the
        // timer stops and one 0 is appended. Nothing here touches the bar.
        if (Time1 == 0)
        {
            Time_time1.Change(-1, -1);  //停止计时
            Time1List.Add(Time1);
        }
        else
        {
            for (float i = 1; i < 50; i++)
            {
                Time1List.Add(Time1 - i / 50);
            }
            Time1 = Time1 - 1;

        }
    }

    /// <summary>
    /// 倒数实施显示
    /// </summary>
    public void Time_Call_2(object obj)
    {
        // Same scheme as Time_Call_1, for seat 2.
        if (Time2 == 0)
        {
            Time_time2.Change(-1, -1);  //停止计时
            Time2List.Add(Time2);
        }
        else
        {
            for (float i = 1; i < 50; i++)
            {
                Time2List.Add(Time2 - i / 50);
            }
            Time2 = Time2 - 1;
        }
    }

    /// <summary>
    /// 倒数实施显示
    /// </summary>
    public void Time_Call_3(object obj)
    {
        // Same scheme as Time_Call_1, for seat 3.
        if (Time3 == 0)
        {
            Time_time3.Change(-1, -1);  //停止计时
            Time3List.Add(Time3);
        }
        else
        {
            for (float i = 1; i < 50; i++)
            {
                Time3List.Add(Time3 - i / 50);
            }
            Time3 = Time3 - 1;
        }
    }

    /// <summary>
    /// 倒数实施显示
    /// </summary>
    public void Time_Call_4(object obj)
    {
        // Same scheme as Time_Call_1, for seat 4.
        if (Time4 == 0)
        {
            Time_time4.Change(-1, -1);  //停止计时
            Time4List.Add(Time4);
        }
        else
        {
            for (float i = 1; i < 50; i++)
            {
                Time4List.Add(Time4 - i / 50);
            }
            Time4 = Time4 - 1;
        }
    }

    /// <summary>
    /// 倒数实施显示
    /// </summary>
    public void Time_Call_5(object obj)
    {
        // Same scheme as Time_Call_1, for seat 5.
        if (Time5 == 0)
        {
            Time_time5.Change(-1, -1);  //停止计时
            Time5List.Add(Time5);
        }
        else
        {
            for (float i = 1; i < 50; i++)
            {
                Time5List.Add(Time5 - i / 50);
            }
            Time5 = Time5 - 1;
        }
    }

    /// <summary>
    /// 倒数实施显示
    /// </summary>
    public void Time_Call_6(object obj)
    {
        // Same scheme as Time_Call_1, for seat 6.
        if (Time6 == 0)
        {
            Time_time6.Change(-1, -1);  //停止计时
            Time6List.Add(Time6);
        }
        else
        {
            for (float i = 1; i < 50; i++)
            {
                Time6List.Add(Time6 - i / 50);
            }
            Time6 = Time6 - 1;
        }
    }

    /// <summary>
    /// 游戏倒计时启动
    /// </summary>
    public void Time_Call_Gameover(object obj)
    {
        // Each tick records the value after the decrement. From 2 the list receives 1, then 0,
        // then 0 again on the tick that stops GameOverTime, so any positive start records 0 twice.
        if (GameOverTimeVal == 0)
        {
            GameOverTime.Change(-1, -1);
        }
        else
        {
            GameOverTimeVal--;
        }
        TimeGameOverList.Add(GameOverTimeVal);
    }

    /// <summary>
    /// 当在游戏开始时,因为显示不正常，所以需要等待播放几秒后，再将按钮激活
    /// </summary>
    /// <param name="obj"></param>
    public void CallBallButton(object obj)
    {
        // Same countdown as Time_Call_Gameover: the tick that finds 0 stops CallBallButtonTime and
        // records 0 once more.
        if (CallBallButtonShowVal == 0)
        {
            //停止计时
            CallBallButtonTime.Change(-1, -1);
        }
        else
        {
            CallBallButtonShowVal--;
        }
        CallBallButtonList.Add(CallBallButtonShowVal);
    }
    #endregion
}
