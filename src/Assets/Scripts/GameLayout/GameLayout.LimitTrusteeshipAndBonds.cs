/*
 * Drives several parts of the in-game room screen. Coroutines slide a player banner in from the
 * left or right edge and later hide it and reset it. Network handlers take a player ID from a
 * server message, find that user in data.matcRoom.UserInfoList, and then find the matching
 * Player1–Player6 slot by its displayed username, to add or remove item-restriction badges or
 * toggle the TouGuan icon. Two dialog flows share SystemHint and the hand in MySelfCard: one for
 * picking a teammate plus a raised card, one for answering another player's call for the ball.
 * Both send the same request message. A card counts as raised when its world y is above
 * MoveHeigth.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameLayout : PanelBase
{
    #region//系统

    /// <summary>
    /// Waits 0.7 s of scaled game time (WaitForSeconds follows Time.timeScale), then deactivates
    /// the given object.
    /// </summary>
    IEnumerator SuiPing(Transform SuiPing)
    {
        yield return new WaitForSeconds(0.7f);
        SuiPing.gameObject.SetActive(false);
    }
    /// <summary>
    /// 输入的参数为左或右的物体
    /// </summary>
    /// 显示玩家头像的协程(动作1)
    IEnumerator ShowUserImage11(Transform ShowUserImgBack)
    {
        // After 1.2 s, hides the whole banner and puts ShowUserImg_R back at exactly (1120, 77,
        // 0). ShowUserImage1 checks for that position, so without this reset its next call would
        // stop at the position check and never slide.
        yield return new WaitForSeconds(1.2f);
        ShowUserImgBack.gameObject.SetActive(false);
        ShowUserImgBack.Find("ShowUserImg_R").localPosition = new Vector3(1120, 77, 0);
    }

    IEnumerator ShowUserImage22(Transform ShowUserImgBack)
    {

        yield return new WaitForSeconds(1.2f);
        // Mirror of ShowUserImage11 for the left side: ShowUserImg_L goes back to (-1120, 77, 0),
        // the start position that ShowUserImage2 checks for.
        ShowUserImgBack.gameObject.SetActive(false);
        ShowUserImgBack.Find("ShowUserImg_L").localPosition = new Vector3(-1120, 77, 0);
    }

    /// <summary>
    /// 输入的参数为左或右的物体
    /// </summary>
    /// 显示玩家头像的协程(动作1)
    ///参数为右边
    IEnumerator ShowUserImage1(Transform ShowUserImg)
    {
        // The slide runs only from the idle state. If the parent banner is already active, or the
        // image is not at its start position (Unity's Vector3 comparison tolerates only tiny float
        // differences), the coroutine yields once and ends without moving anything. This keeps
        // overlapping calls from stacking.
        if (ShowUserImg.parent.gameObject.activeSelf)
            yield return 0;
        else if (ShowUserImg.localPosition != new Vector3(1120, 77, 0))
        {
            yield return 0;
        }
        else
        {

            // Activates the parent before the child, because the child stays invisible while its
            // parent is inactive.
            ShowUserImg.parent.gameObject.SetActive(true);
            ShowUserImg.gameObject.SetActive(true);
            //发动技能 
            for (int i = 1; i <= 4; i++)
            {
                //第一段动作(急速弹出) 优化了一下，更像发射出去的那种感觉 

                if (i == 1)
                {
                    // The four steps move left by 120, 300, 350 and 350 with pauses of 0.1, 0.08
                    // and 0.05 s. Traced from x = 1120: 1000, 700, 350, 0. The whole slide takes
                    // about 0.23 s, and the growing steps with shrinking pauses make it look like
                    // it accelerates.
                    ShowUserImg.localPosition = new Vector3(ShowUserImg.localPosition.x - 120, ShowUserImg.localPosition.y, ShowUserImg.localPosition.z);
                    yield return new WaitForSeconds(0.1f);
                }
                //第二段动作(加速退出)
                else if (i == 2)
                {
                    //第二段动作
                    ShowUserImg.localPosition = new Vector3(ShowUserImg.localPosition.x - 300, ShowUserImg.localPosition.y, ShowUserImg.localPosition.z);
                    yield return new WaitForSeconds(0.08f);
                }
                //第三段动作(加速退出)
                else if (i == 3)
                {
                    ShowUserImg.localPosition = new Vector3(ShowUserImg.localPosition.x - 350, ShowUserImg.localPosition.y, ShowUserImg.localPosition.z);
                    yield return new WaitForSeconds(0.05f);

                }

                //第四段动作(加速退出)
                else if (i == 4)
                {
                    // The last step has no wait. The image rests at x = 0 until ShowUserImage11
                    // hides the banner and resets the position.
                    ShowUserImg.localPosition = new Vector3(ShowUserImg.localPosition.x - 350, ShowUserImg.localPosition.y, ShowUserImg.localPosition.z);
                }
            }
        }
    }

    /// <summary>
    /// 输入的参数为左或右的物体
    /// </summary>
    /// 显示玩家头像的协程(动作1)
    ///参数为左边
    IEnumerator ShowUserImage2(Transform ShowUserImg)
    {
        // Same idle checks as ShowUserImage1, mirrored: the image must be at exactly (-1120, 77,
        // 0) and its parent must be inactive.
        if (ShowUserImg.parent.gameObject.activeSelf)
            yield return 0;
        else if (ShowUserImg.localPosition != new Vector3(-1120, 77, 0))
        {
            yield return 0;
        }
        else
        {

            ShowUserImg.parent.gameObject.SetActive(true);
            ShowUserImg.gameObject.SetActive(true);
            //发动技能 
            for (int i = 1; i <= 4; i++)
            {
                //第一段动作(急速弹出) 优化了一下，更像发射出去的那种感觉 
                if (i == 1)
                {
                    // Moves right by 120, 300, 350 and 350. Traced from x = -1120: -1000, -700,
                    // -350, 0.
                    ShowUserImg.localPosition = new Vector3(ShowUserImg.localPosition.x + 120, ShowUserImg.localPosition.y, ShowUserImg.localPosition.z);
                    yield return new WaitForSeconds(0.1f);
                }
                //第二段动作(加速退出)
                else if (i == 2)
                {
                    //第二段动作
                    ShowUserImg.localPosition = new Vector3(ShowUserImg.localPosition.x + 300, ShowUserImg.localPosition.y, ShowUserImg.localPosition.z);
                    yield return new WaitForSeconds(0.08f);
                }
                //第三段动作(加速退出)
                else if (i == 3)
                {
                    ShowUserImg.localPosition = new Vector3(ShowUserImg.localPosition.x + 350, ShowUserImg.localPosition.y, ShowUserImg.localPosition.z);
                    yield return new WaitForSeconds(0.05f);

                }

                //第四段动作(加速退出)
                else if (i == 4)
                {
                    // Ends at x = 0 with no wait. ShowUserImage22 is what returns it to -1120.
                    ShowUserImg.localPosition = new Vector3(ShowUserImg.localPosition.x + 350, ShowUserImg.localPosition.y, ShowUserImg.localPosition.z);
                }
            }
        }
    }

    #endregion




    #region   //1  玩家是否被限位
    /// <summary>
    /// 玩家是否被限位  传一个物品或者假动作
    /// </summary>
    /// <param name="protoBase"></param>
    public void ShowPlayerLimit(ProtocolBase protoBase)
    {

        // The reads share start by reference, so each field must be read in exactly this order for
        // the variables to receive the right values.
        int start = 0;
        ProtocolBytes pro = (ProtocolBytes)protoBase;
        //协议
        string proName = pro.GetString(start, ref start);

        //广播通知其他客户端显示被限制
        int room = pro.GetInt(start, ref start);
        int otherID = pro.GetInt(start, ref start);
        int GoodID = pro.GetInt(start, ref start);
        int Info = pro.GetInt(start, ref start);
        // Indexes entries 0–5 directly, so UserInfoList must hold at least six entries. The user
        // is matched by ID first, and then the slot is matched by the username text, because slots
        // carry names, not IDs.
        for (int x = 0; x < 6; x++)
        {
            if (data.matcRoom.UserInfoList[x].ID == otherID)
            {
                for (int i = 1; i < 7; i++)
                {
                    string equipment = string.Format("Player{0}", i);
                    string name = Main.Find(equipment + "/name/UserName").GetComponent<Text>().text;
                    //如果已经显示了该物品的限位则销毁
                    Transform Prohibit = Main.Find(equipment + "/userImg/Prohibit(Clone)");
                    // Transform.Find returns only the first child named Prohibit(Clone), so only
                    // that badge is checked. If its label is the one for the reported GoodID (for
                    // example GoodID 7 and the 假动作 label), it is destroyed. This keeps a re-sent
                    // badge from stacking and lets a clear remove it. Badges for other items stay.
                    if (Prohibit != null && name == data.matcRoom.UserInfoList[x].userName)
                    {
                        if (Prohibit.transform.Find("Text").GetComponent<Text>().text == "传球" && GoodID == 1)
                        {
                            Destroy(Prohibit.gameObject);
                        }
                        if (Prohibit.transform.Find("Text").GetComponent<Text>().text == "假动作" && GoodID == 7)
                        {
                            Destroy(Prohibit.gameObject);
                        }
                        if (Prohibit.transform.Find("Text").GetComponent<Text>().text == "加速" && GoodID == 3)
                        {
                            Destroy(Prohibit.gameObject);
                        }
                        if (Prohibit.transform.Find("Text").GetComponent<Text>().text == "投篮" && GoodID == 0)
                        {
                            Destroy(Prohibit.gameObject);
                        }
                    }


                    if (name == data.matcRoom.UserInfoList[x].userName)
                    {
                        //显示
                        if (Info == 1)
                        {
                            // Info 1 loads the other/Prohibit prefab from Resources and creates a
                            // fresh badge on each call.
                            GameObject prohibitPrefab = Resources.Load<GameObject>("other/Prohibit");
                            GameObject prohibit = GameObject.Instantiate(prohibitPrefab);
                            // GoodIDs 1, 7, 3 and 0 map to the same labels compared above. Any
                            // other ID leaves the label as an empty string.
                            string goodName = string.Empty;
                            //显示该物品名
                            switch (GoodID)
                            {
                                case 1: goodName = "传球"; break;
                                case 7: goodName = "假动作"; break;
                                case 3: goodName = "加速"; break;
                                case 0: goodName = "投篮"; break;
                                default:
                                    break;
                            }
                            prohibit.transform.Find("Text").GetComponent<Text>().text = goodName;
                            Transform userImg = Main.Find(equipment + "/userImg");


                            // If the slot has no userImg child, the badge is left unparented at
                            // the scene root.
                            if (userImg != null)
                            {
                                // With worldPositionStays false, the badge keeps its local layout
                                // values under userImg, so the zero localPosition below places it
                                // relative to the avatar.
                                prohibit.transform.SetParent(userImg, false);
                            }
                            prohibit.transform.localPosition = new Vector3(0, 0, 0);
                            // Player1–Player3 anchor and pivot the badge at the right-middle of
                            // the avatar, and Player4–Player6 at the left-middle. The badge
                            // therefore grows outward from opposite edges on the two sides.
                            if (equipment == "Player1" || equipment == "Player2" || equipment == "Player3")
                            {
                                prohibit.transform.GetComponent<RectTransform>().pivot = new Vector2(1f, 0.5f);
                                prohibit.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0.5f);
                                prohibit.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0.5f);
                            }
                            else
                            {
                                prohibit.transform.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);
                                prohibit.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0.5f);
                                prohibit.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0.5f);
                            }
                        }
                        else//销毁 
                        {
                            // Any Info other than 1 destroys the first badge found, whatever its
                            // label.
                            if (Prohibit != null)
                                Destroy(Prohibit.gameObject);
                        }

                        // Stops at the first slot whose name matches. The outer break below ends
                        // the search after the matched user, even if no slot showed that name.
                        break;
                    }


                }
                break;
            }

        }
    }

    #endregion
    #region   //2 托管

    /// <summary>
    /// 显示托管的 状态的显示玩家托管否
    /// </summary>
    /// <param name="protoBase"></param>
    public void ShowTrusteeship(ProtocolBase protoBase)
    {
        // Same ordered reads as ShowPlayerLimit. Here a state of 1 shows the slot's TouGuan icon
        // and any other value hides it.
        int start = 0;
        ProtocolBytes pro = (ProtocolBytes)protoBase;
        //协议
        string proName = pro.GetString(start, ref start);
        int room = pro.GetInt(start, ref start);
        int otherID = pro.GetInt(start, ref start);
        //状态
        int state = pro.GetInt(start, ref start);

        // Same two-step lookup: user by ID in the first six entries, then slot by displayed name.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == otherID)
            {
                for (int j = 1; j < 7; j++)
                {
                    string players = string.Format("Player{0}", j);
                    string playerName = Main.Find(players + "/name/UserName").GetComponent<Text>().text;
                    if (playerName == data.matcRoom.UserInfoList[i].userName)
                    {
                        string path = players + "/userImg/TouGuan";
                        Transform userImgTranf = Main.Find(path);
                        // A slot without a TouGuan child is skipped silently.
                        if (userImgTranf != null)
                        {
                            if (state == 1)
                            {
                                userImgTranf.gameObject.SetActive(true);
                            }
                            else
                            {
                                userImgTranf.gameObject.SetActive(false);
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }
    }
    /// <param name="state">2托管状态</param>
    public void ShowTrusteeship(int otherid, int state)
    {
        // Unlike the message overload, this one shows the icon only for state 2 and hides it for
        // every other value, so callers must pass 2 to show it.
        int otherId = otherid;
        int tState = state;
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == otherId)
            {
                for (int j = 1; j < 7; j++)
                {
                    string players = string.Format("Player{0}", j);
                    string playerName = Main.Find(players + "/name/UserName").GetComponent<Text>().text;
                    if (playerName == data.matcRoom.UserInfoList[i].userName)
                    {
                        string path = players + "/userImg/TouGuan";
                        Transform userImgTranf = Main.Find(path);
                        if (userImgTranf != null)
                        {
                            if (tState == 2)
                            {
                                userImgTranf.gameObject.SetActive(true);
                            }
                            else
                            {
                                userImgTranf.gameObject.SetActive(false);
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }
    }
    #endregion

    #region 局部变换
    /// <summary>
    /// 获取指定的Role对应的表现方式
    /// </summary>
    /// <param name="RoleID"></param>
    /// <returns></returns>
    public string GetMode(int RoleID)
    {   //签到
        // The tests run in order and the first match wins. The second list mixes enum constants
        // with the raw IDs 20, 17 and 16. Any ID in neither list, including unknown ones, falls
        // through to "任务", so the result is never null.
        if (RoleID == (int)ROLE.RoleID_不霸道 || RoleID == (int)ROLE.RoleID_杰森 || RoleID == (int)ROLE.RoleID_密宗老人 || RoleID == (int)ROLE.RoleID_诺顿 || RoleID == (int)ROLE.RoleID_特蕾丝
           || RoleID == (int)ROLE.RoleID_王金牛 || RoleID == (int)ROLE.RoleID_王迪克 || RoleID == (int)ROLE.RoleID_王大物 || RoleID == (int)ROLE.RoleID_王爽 || RoleID == (int)ROLE.RoleID_科琳娜)
        {
            return "签到";
        }
        //商城
        else if (RoleID == (int)ROLE.RoleID_埃里克 || RoleID == (int)ROLE.RoleID_安东 || RoleID == (int)ROLE.RoleID_波拉里斯 || RoleID == (int)ROLE.RoleID_岑鼎 || RoleID == (int)ROLE.RoleID_傅立安
           || RoleID == (int)ROLE.RoleID_格里高利 || RoleID == (int)ROLE.RoleID_海妮娜 || RoleID == (int)ROLE.RoleID_海因茨 || RoleID == (int)ROLE.RoleID_亥姆霍兹 || RoleID == (int)ROLE.RoleID_加菲尔德
           || RoleID == (int)ROLE.RoleID_卡夺因 || RoleID == (int)ROLE.RoleID_凯蒂亚 || RoleID == (int)ROLE.RoleID_科顿 || RoleID == (int)ROLE.RoleID_蕾拉 || RoleID == (int)ROLE.RoleID_赛门
           || RoleID == 20 || RoleID == 17 || RoleID == 16)
        {
            return "商城";
        }
        else//任务
        {
            return "任务";
        }
    }
    #endregion

    #region 7.18修改玩家自己被动羁绊发动时候打开点击玩家

    /// <summary>
    /// Builds click handling for the six slots in two passes, so that only teammates' slots end up
    /// clickable.
    /// </summary>
    public void XJQCQ_ChangeUserClick()
    {
        // First pass: every slot gets a Button if it lacks one, and its listeners are cleared.
        // Slots not rewired below therefore do nothing when clicked.
        for (int i = 1; i < 7; i++)
        {
            string PlayerName = string.Format("Player{0}", i);
            GameObject player = Main.Find(PlayerName).gameObject;

            if (player.GetComponent<Button>() == null)
            {
                player.AddComponent<Button>();

            }
            player.GetComponent<Button>().onClick.RemoveAllListeners();
        }

        // Team equal to data.MyTeam includes the local player's own slot. XJQCQ_SelectUserOnClick
        // later rejects a click on it.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].Team == data.MyTeam)
            {
                string UserName = data.matcRoom.UserInfoList[i].userName;
                for (int n = 1; n < 7; n++)
                {
                    string PlayerName = string.Format("Player{0}", n);
                    GameObject player = Main.Find(PlayerName).gameObject;
                    string UserName2 = player.transform.Find("name/UserName").GetComponent<Text>().text;
                    if (UserName2 == UserName)
                    {
                        if (player.GetComponent<Button>() == null)
                        {
                            player.AddComponent<Button>();

                        }
                        // PlayerName is declared inside the loop, so each listener captures its
                        // own slot name rather than the last one.
                        player.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            XJQCQ_SelectUserOnClick(PlayerName);


                        });
                    }
                }


            }
        }
    }

    //点击人物
    public void XJQCQ_SelectUserOnClick(string Name)
    {
        //将之前的自己的选择
        for (int i = 1; i < 7; i++)
        {
            string PlayerName = string.Format("Player{0}", i);
            // GameObject.Find searches all active objects in the scene and returns one marker per
            // pass, so up to six markers are removed. DestroyImmediate is needed because with the
            // deferred Destroy, the next Find would return the same object again.
            GameObject mySelect = GameObject.Find("mySelect(Clone)");
            if (mySelect != null)
            {
                GameObject.DestroyImmediate(mySelect);
            }
        }
        string UserName = Main.Find(Name).Find("name/UserName").GetComponent<Text>().text;
        // Clicking your own slot places no marker and leaves Yes disabled.
        if (UserName != data.MyUser.userName)
        {
            for (int i = 0; i < 6; i++)
            {
                // A user is only selectable if their Region equals 1.
                if (data.matcRoom.UserInfoList[i].userName == UserName && data.matcRoom.UserInfoList[i].Region == 1)
                {
                    GameObject SelectTitleObj = Resources.Load<GameObject>("other/mySelect");
                    GameObject SelectT = GameObject.Instantiate(SelectTitleObj);
                    SelectT.transform.SetParent(Main.Find(Name + "/userImg"), false);


                    // Yes is enabled only if at least one hand card is also raised above
                    // MoveHeigth. A count of 0 disables it again, so confirming needs both a
                    // target and a card.
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;

                    int count = 0;
                    //点击后再进行其他卡牌的操作
                    foreach (Transform cardtf in MySelfCard)
                    {
                        if (cardtf.position.y > MoveHeigth)
                        {
                            count += 1;
                        }
                    }
                    if (count == 0)
                    {
                        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    }
                    break;
                }

                // This runs for each entry checked before the match, and the break after a match
                // keeps the true or false set above. Example: target at index 3 gives false three
                // times, then true if a card is raised. If no entry matches, Yes ends disabled.
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            }
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
    }


    //按钮
    public void XJQCQ_Yes()
    {
        // Re-enables Yes so the dialog starts clickable the next time it opens.
        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        int Info = 0;

        // The marker lookup must come before the clearing loop below, which deletes the markers it
        // reads. If no slot carries a marker, Info stays 0.
        for (int i = 1; i < 7; i++)
        {
            string PlayerName = string.Format("Player{0}", i);
            if (Main.Find(PlayerName + "/userImg").Find("mySelect(Clone)") != null)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (data.matcRoom.UserInfoList[j].userName == Main.Find(PlayerName).Find("name/UserName").GetComponent<Text>().text)
                    {
                        Info = data.matcRoom.UserInfoList[j].ID;
                    }
                }

            }
        }
        SystemHint.gameObject.SetActive(false);
        // Payload order: message name, own ID, target ID, 1, 0, card type, card role.
        ProtocolBytes pro = new ProtocolBytes();
        pro.AddString("CSRoom_QDCQXY");
        //自己的id
        pro.AddInt(data.MyUser.ID);
        //对面的id
        pro.AddInt(Info);
        //寻找抬起的牌
        int CardType = -1;
        int CardRole = -1;
        // If several cards are raised, the last one in MySelfCard wins. If none is raised, both
        // values stay -1.
        foreach (Transform True in MySelfCard)
        {
            if (True.transform.position.y > MoveHeigth)
            {

                string name = True.name;
                char[] cardType = new char[1];
                // String.CopyTo throws ArgumentOutOfRangeException for names shorter than 8
                // characters. Only the single characters at index 5 and index 7 are read, so each
                // value is 0–9, and a non-digit makes TryParse yield 0.
                name.CopyTo(5, cardType, 0, 1);
                string type = new string(cardType);

                int IType = 0;
                int.TryParse(type, out IType);

                CardType = IType;

                char[] cardRole = new char[1];
                name.CopyTo(7, cardRole, 0, 1);
                string role = new string(cardRole);

                int IRole = 0;
                int.TryParse(role, out IRole);
                CardRole = IRole;
            }
        }
        //协议
        pro.AddInt(1); //1使用    0作废
        pro.AddInt(0);//第几次选牌的状态      
        pro.AddInt(CardType);                //类型
        pro.AddInt(CardRole);                //角色ID          发送使用出那张牌
        NetMgr.srvConn.Send(pro);
        //按钮作废
        foreach (Transform child in MySelfCard)
        {
            // Every hand card loses its listeners, becomes non-interactable and is tinted grey at
            // 0.68, which locks the hand after sending.
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().interactable = false;
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
        }
        //清除之前的选择
        for (int i = 1; i < 7; i++)
        {
            string PlayerName = string.Format("Player{0}", i);
            GameObject mySelect = GameObject.Find("mySelect(Clone)");
            if (mySelect != null)
            {
                GameObject.DestroyImmediate(mySelect);
            }
        }
        ChangeUserClick(1);//转换名字为点击
    }

    public void XJQCQ_No(int Info)
    {
        // Restores Yes for the next dialog, then hides the dialog.
        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        SystemHint.gameObject.SetActive(false);

        //卡牌位置归回原处
        foreach (Transform cardtf in MySelfCard)
        {
            if (cardtf.transform.position.y > MoveHeigth)
            {
                // Lowers each raised card by 20 × (Screen.width / 1334). For example, a 1334-wide
                // screen gives 20 units and a 2668-wide screen gives 40.
                cardtf.transform.position = new Vector3(cardtf.transform.position.x, cardtf.transform.position.y - 20 * (Screen.width / 1334f), cardtf.transform.position.z);
            }
        }
        //卡牌按钮重新激活
        foreach (Transform child in MySelfCard)
        {
            // The cards become interactable again, but their listeners are removed and none are
            // added here.
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().interactable = true;
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
        }

        // Sends own ID and the Info value given by the caller.
        ProtocolBytes pro = new ProtocolBytes();
        pro.AddString("CSRoom_QuitOutCard");
        pro.AddInt(data.MyUser.ID);
        pro.AddInt(Info);
        NetMgr.srvConn.Send(pro);

        //清除之前的选择
        for (int i = 1; i < 7; i++)
        {
            string PlayerName = string.Format("Player{0}", i);
            GameObject mySelect = GameObject.Find("mySelect(Clone)");
            if (mySelect != null)
            {
                GameObject.DestroyImmediate(mySelect);
            }
        }
        ChangeUserClick(1);//转换名字为点击
    }
    #endregion

    #region 7.19修改玩家对方被动羁绊发动提示

    #region 网络
    public void UserCallBallPrompt(ProtocolBase protoBase)
    {
        // Reads fields in the fixed order the shared start offset requires.
        int start = 0;
        ProtocolBytes pro = (ProtocolBytes)protoBase;
        //协议
        string proName = pro.GetString(start, ref start);
        int room = pro.GetInt(start, ref start);
        //被叫球玩家
        int OtherID = pro.GetInt(start, ref start);
        //叫球玩家
        int CallBallID = pro.GetInt(start, ref start);
        //叫球卡牌的信息
        int Info = pro.GetInt(start, ref start);
        //状态
        int Type = pro.GetInt(start, ref start);
        // Only the player whose ID is in the message reacts. All other clients ignore the prompt.
        if (OtherID == data.MyUser.ID)
        {

            foreach (Transform child in MySelfCard)
            {
                if (child.position.y > MoveHeigth)
                {
                    // Lowers any raised card before the prompt so the choice starts with nothing
                    // selected.
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                }
            }

            ShowCanUseCard(1);//使可点击的玩家改为自己
            SystemHint.Find("Message").GetComponent<Text>().text = "有球员叫球，是否传球？?";
            SystemHint.gameObject.SetActive(true);

            // Listeners are cleared before new ones are added so repeated prompts don't stack
            // handlers. Each closure keeps the CallBallID or Info from this message.
            SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                CallBallPrompt_Yes_Btn(CallBallID);//传球
            });

            SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
            SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                CallBallPrompt_No_Btn(Info);//不传
            });
        }
    }
    #endregion

    //确定按钮
    public void CallBallPrompt_Yes_Btn(int CallBallID)
    {
        // Sends the same payload layout as XJQCQ_Yes, with the calling player as the target.
        ProtocolBytes pro = new ProtocolBytes();
        pro.AddString("CSRoom_QDCQXY");
        //自己的id
        pro.AddInt(data.MyUser.ID);
        //对面的id
        pro.AddInt(CallBallID);
        SystemHint.gameObject.SetActive(false);

        int CardType = -1;
        int CardRole = -1;
        //寻找抬起的牌
        foreach (Transform True in MySelfCard)
        {
            // Same card-name parsing as XJQCQ_Yes: characters 5 and 7, the last raised card wins,
            // and -1 if none is raised.
            if (True.transform.position.y > MoveHeigth)
            {

                string name = True.name;
                char[] cardType = new char[1];
                name.CopyTo(5, cardType, 0, 1);
                string type = new string(cardType);

                int IType = 0;
                int.TryParse(type, out IType);

                CardType = IType;

                char[] cardRole = new char[1];
                name.CopyTo(7, cardRole, 0, 1);
                string role = new string(cardRole);

                int IRole = 0;
                int.TryParse(role, out IRole);
                CardRole = IRole;
            }
        }
        //协议
        pro.AddInt(1); //1使用    0作废
        pro.AddInt(0);//第几次选牌的状态      
        pro.AddInt(CardType);                //类型
        pro.AddInt(CardRole);                //角色ID          发送使用出那张牌
        NetMgr.srvConn.Send(pro);

        //按钮重新激活(不能选择牌之后。传了但是又打了这张牌)
        foreach (Transform child in MySelfCard)
        {
            // Each card is briefly disabled and greyed, then wired to CardOnClick and made
            // interactable. The foreach variable is a fresh copy per iteration (C# 5 and later),
            // so each listener gets its own card.
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().interactable = false;
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            child.GetComponent<Button>().onClick.AddListener(() =>
            {
                CardOnClick(child.gameObject);//按钮效果  手牌
            });
            child.GetComponent<Button>().interactable = true;
        }


    }
    //取消按钮
    public void CallBallPrompt_No_Btn(int Info)
    {
        // Restores Yes, hides the dialog, lowers raised cards by the screen-scaled 20 units and
        // re-enables the hand with no listeners.
        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        SystemHint.gameObject.SetActive(false);

        //卡牌位置归回原处 
        foreach (Transform cardtf in MySelfCard)
        {
            if (cardtf.transform.position.y > MoveHeigth)
            {
                cardtf.transform.position = new Vector3(cardtf.transform.position.x, cardtf.transform.position.y - 20 * (Screen.width / 1334f), cardtf.transform.position.z);
            }
        }
        //卡牌按钮重新激活
        foreach (Transform child in MySelfCard)
        {
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().interactable = true;
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
        }

        // Sends own ID and the Info taken from the call-ball message.
        ProtocolBytes pro = new ProtocolBytes();
        pro.AddString("CSRoom_QuitOutCard");
        pro.AddInt(data.MyUser.ID);
        pro.AddInt(Info);
        NetMgr.srvConn.Send(pro);
    }
    #endregion


    //精准
    void JINGZHUN()
    {
    }

    void BUSHU(int Parameter)
    {

        // Lowers any raised card and rewires every card to BUSHU_CardCanManyClick, with Ctf
        // captured per iteration. The full white tint marks cards as selectable, unlike the 0.68
        // grey used elsewhere.
        foreach (Transform Ctf in MySelfCard)
        {
            if (Ctf.position.y > MoveHeigth)
            {
                Ctf.transform.position = new Vector3(Ctf.transform.position.x, Ctf.transform.position.y - 20 * (Screen.width / 1334f), Ctf.transform.position.z);//将手牌重置回来
            }
            Ctf.GetComponent<Button>().onClick.RemoveAllListeners();
            Ctf.GetComponent<Button>().interactable = true;
            Ctf.GetComponent<Button>().onClick.AddListener(() =>
            {
                BUSHU_CardCanManyClick(Ctf);
            });
            Ctf.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
        }

        BUSHU_userImgCanClick();


        SystemHint.Find("Message").GetComponent<Text>().text = "部署技能发动、转移自己卡牌给队友！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // Yes starts non-interactable after its listeners are reset, so confirming needs something
        // else to enable it first.
        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
        {
            BUSHU_Skill_OK_Button();//确认发动技能
        });
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }

        // No is wired to cancel the skill after its listeners are cleared, so only this handler
        // runs.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
        {
            BUSHU_Skill_NO_Button();//取消发动技能
        });
    }
}
