/*
 * Parses two server messages about the player's roles and role counts into the shared `Root.data`
 * model, and maintains the in-match UI. Role records are created or updated by role ID, and the
 * user's role counters are overwritten. `CheckCallBallBtn` reads `this.data.matcRoom` and the
 * cards under `MySelfCard` to decide whether the call-ball button is shown dimmed or fully opaque.
 * `AddNewPlayerBuff` rebuilds one status icon under each of the six player slots. `ReSetTime` is a
 * coroutine that sends a reset request to the server after 45 seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Reads the message as a sequence of fields, each read advancing `start`, so the reads must
    /// follow the exact order the sender wrote them. After the protocol name and one skipped int
    /// comes a role count, then 16 fields per role, then three trailing ints.
    /// </summary>
    public void InitInfo(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        // Read only to advance the offset; the value is discarded.
        protocol.GetInt(start, ref start);
        int num = protocol.GetInt(start, ref start);//角色个数
        for (int i = 0; i < num; i++)
        {
            int id = protocol.GetInt(start, ref start);
            int number = protocol.GetInt(start, ref start);
            int isActivate = protocol.GetInt(start, ref start);
            string roleName = protocol.GetString(start, ref start);
            string roleDesc = protocol.GetString(start, ref start);
            string roleSkillDesc = protocol.GetString(start, ref start);
            int roleType = protocol.GetInt(start, ref start);
            string getTime = protocol.GetString(start, ref start);
            string activeTime = protocol.GetString(start, ref start);
            string effectTime = protocol.GetString(start, ref start);
            int roleClassicalCount = protocol.GetInt(start, ref start);//获取的经典赛总场次
            int roleClassicalWin = protocol.GetInt(start, ref start);//获取的经典赛总胜场
            int roleArenaCount = protocol.GetInt(start, ref start);//角色竞技场场次
            int roleArenaWin = protocol.GetInt(start, ref start);//角色竞技场赢
            int roleMasonryCount = protocol.GetInt(start, ref start);//角色钻石赛场次
            int roleMasonryWin = protocol.GetInt(start, ref start);//角色钻石赛赢
            // With an empty list every incoming role is appended without searching. Otherwise the
            // list is searched by ID before anything is added.
            if (Root.data.RoleInfoList.Count == 0)
            {
                Role Rd = new Role();
                Rd.roleId = id;
                Rd.roleNumber = number;
                Rd.isActivate = isActivate;
                Rd.isHave = 1;
                Rd.rolePosition = roleName;
                Rd.acquisitionMode = roleDesc;
                Rd.supplementaryInstructions = roleSkillDesc;
                Rd.roleCategory = roleType;
                Rd.roleGetTime = getTime;
                Rd.roleActivateTime = activeTime;
                Rd.roleEffectiveTime = effectTime;
                Rd.roleClassicCount = roleClassicalCount;
                Rd.roleClassicWin = roleClassicalWin;
                Rd.roleArenaCount = roleArenaCount;
                Rd.roleArenaWin = roleArenaWin;
                Rd.roleAiamondCount = roleMasonryCount;
                Rd.roleAiamondWin = roleMasonryWin;
                Root.data.RoleInfoList.Add(Rd);
            }
            else
            {
                // Counts the entries whose ID matches. Zero after the loop means the role is new
                // and gets appended below.
                int index = 0;
                foreach (var roleInfo in Root.data.RoleInfoList)
                {
                    // An update refreshes only ownership, activation and the match statistics.
                    // Number, name, descriptions, type and the three time strings keep their
                    // earlier values.
                    if (roleInfo.roleId == id)
                    {
                        roleInfo.isHave = 1;
                        roleInfo.isActivate = isActivate;
                        index++;
                        roleInfo.roleClassicCount = roleClassicalCount;
                        roleInfo.roleClassicWin = roleClassicalWin;
                        roleInfo.roleArenaCount = roleArenaCount;
                        roleInfo.roleArenaWin = roleArenaWin;
                        roleInfo.roleAiamondCount = roleMasonryCount;
                        roleInfo.roleAiamondWin = roleMasonryWin;
                    }
                }
                if (index == 0)
                { 
                    Role Rd = new Role();
                    Rd.roleId = id;
                    Rd.roleNumber = number;
                    Rd.isHave = 1;
                    Rd.isActivate = isActivate;
                    Rd.rolePosition = roleName;
                    Rd.acquisitionMode = roleDesc;
                    Rd.supplementaryInstructions = roleSkillDesc;
                    Rd.roleCategory = roleType;
                    Rd.roleGetTime = getTime;
                    Rd.roleActivateTime = activeTime;
                    Rd.roleEffectiveTime = effectTime;
                    Rd.roleClassicCount = roleClassicalCount;
                    Rd.roleClassicWin = roleClassicalWin;
                    Rd.roleArenaCount = roleArenaCount;
                    Rd.roleArenaWin = roleArenaWin;
                    Rd.roleAiamondCount = roleMasonryCount;
                    Rd.roleAiamondWin = roleMasonryWin;
                    Root.data.RoleInfoList.Add(Rd);
                }
            }
        }
        // These three ints follow the last role record, so they are read correctly only if every
        // role above consumed exactly its 16 fields.
        int num1 = protocol.GetInt(start, ref start);
        int num2 = protocol.GetInt(start, ref start);
        int num3 = protocol.GetInt(start, ref start);
        Root.data.MyUser.userOwnClassicNumber = num1;
        Root.data.MyUser.userOwnEliteNumber = num2;
        Root.data.MyUser.userOwnGeniusNumber = num3;
    }

    //用户可用角色个数
    public void GetRoleAvailable(ProtocolBase protoBase)
    {
        // A user at level 0 returns before any field is read, so their counters keep their
        // previous values.
        if (Root.data.MyUser.Level == 0)
        {
            return;
        }
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        // Read only to move past this field to the four counters that follow.
        int i = protocol.GetInt(start, ref start);//角色个数
        int num = protocol.GetInt(start, ref start);
        int num1 = protocol.GetInt(start, ref start);
        int num2 = protocol.GetInt(start, ref start);
        int num3 = protocol.GetInt(start, ref start);

        Root.data.MyUser.roleNoviceNumber = num;
        Root.data.MyUser.roleClassicalNumber = num1;
        Root.data.MyUser.roleArenaNumber = num2;
        Root.data.MyUser.roleMasonryNumber = num3;
    }

    //在比赛场景中启用 叫球按钮
    public void CheckCallBallBtn()
    {
        // Stays null if no room slot has the player's ID, and it is read later only for cards not
        // counted by the first test.
        RoomUserInfo data = null;

        //遍历自己队伍的人，找到自己的数据
        for (int i = 0; i < 6; i++)
        {
            if (this.data.matcRoom.UserInfoList[i].ID == this.data.MyUser.ID)
            {
                data = this.data.matcRoom.UserInfoList[i];
            }
        }
        //获取自己的数据结束

        //统计自己手牌中的铁牌数量
        int tieCardCount = 0;
        // Each card's name encodes digits at fixed positions: index 5 holds the kind and index 7
        // holds the type. A name shorter than 8 characters makes `CopyTo` throw.
        foreach (Transform card in MySelfCard)
        {
            string name = card.name;
            char[] chars = new char[1];
            name.CopyTo(5, chars, 0, 1);//获取牌的名字里面的卡牌种类
            string carName = new string(chars);
            int value = 0;
            // `int.TryParse` sets `value` to 0 when the character is not a digit, so such a card
            // falls into the first counting branch below.
            int.TryParse(carName, out value);//卡牌种类
            int typeCard = 0;
            char[] charss = new char[1];
            name.CopyTo(7, charss, 0, 1);//获取牌的名字里面的卡牌类型  wood还是铁
            string woodCard = new string(charss);
            int.TryParse(woodCard, out typeCard);//卡牌类型
            // Kinds 0 and 1 always count. For example, '1' at index 5 gives value 1, the card
            // counts, and the role check is skipped.
            if (value == 0 || value == 1)//如果有普通
            {
                tieCardCount++;
                continue;
            }
            // With role ID 10, cards of any other kind still count when their type digit is 1 or
            // 3.
            if (data.RoleID == 10)//如果是项羽 任意球员
            {
                if (typeCard == 1 || typeCard == 3)//如果是铁卡
                {
                    tieCardCount++;
                    continue;
                }
            }
        }
        //统计自己手牌中的铁牌数量 结束
        int captin = 0;
        // The last slot with `HoldBallStart == 0` determines `captin`. If no slot matches,
        // `captin` stays 0 and is compared with `MyTeam` as is.
        for (int i = 0; i < 6; i++)
        {
            if (this.data.matcRoom.UserInfoList[i].HoldBallStart == 0)//如果有球员持有球
            {
                captin = this.data.matcRoom.UserInfoList[i].Team;//该球员所在队伍
            }
        }
        // When the ball is held by the other team, the button color is left untouched.
        if (captin == this.data.MyTeam)//如果持有球的人在自己队伍中 
        {
            if (tieCardCount == 0)//手牌没有铁牌可出
            {
                // Alpha 0.5 dims the button; alpha 1 shows it fully opaque.
                CallBall.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            }
            else
            {
                CallBall.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                // Even with usable cards, the button is dimmed again if the player is the one
                // holding the ball.
                for (int i = 0; i < 6; i++)
                {
                    if (this.data.matcRoom.UserInfoList[i].HoldBallStart == 0 && this.data.matcRoom.UserInfoList[i].ID == this.data.MyUser.ID)//如果有球员持有球
                    {
                        CallBall.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);//如果有球员持有球
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Bubble-sorts the list in place in ascending order and returns the same list instance. Null,
    /// empty or one-element input returns null instead.
    /// </summary>
    public List<int> IntSolt(List<int> listInt)
    {
        if (listInt != null && listInt.Count > 1)
        {
            for (int i = 0; i < listInt.Count - 1; i++)
            {
                // Set whenever a pass swaps a pair. A pass with no swap means the list is ordered,
                // and the outer loop stops early.
                bool IsSorted = false;
                for (int m = 0; m < listInt.Count - i - 1; m++)
                {
                    if (listInt[m] > listInt[m + 1])
                    {
                        int temp = listInt[m];
                        listInt[m] = listInt[m + 1];
                        listInt[m + 1] = temp;
                        IsSorted = true;
                    }
                }
                if (IsSorted != true)
                {
                    break;
                }
            }
            return listInt;
        } 
        return null;

    }

    /// <summary>
    /// Walks Player1 to Player6 under `Main` and replaces each slot's "NewPlayerBuff" icon with a
    /// fresh instance of the "other/State" prefab.
    /// </summary>
    public void AddNewPlayerBuff()
    {
        for (int i = 1; i < 7; i++)
        {
            string name = string.Format("Player{0}", i);
            var statelist = Main.Find(name).Find("statelist");

            // Both the renamed object and a default "(Clone)"-named copy are removed.
            // `DestroyImmediate` takes them out at once, so they are gone before the replacement
            // is added.
            var buff = Main.Find(name + "/statelist").Find("NewPlayerBuff");
            if (buff != null)
            {
                UnityEngine.Object.DestroyImmediate(buff.gameObject);
            }

            var buff1 = Main.Find(name + "/statelist").Find("NewPlayerBuff(Clone)");
            if (buff1 != null)
            {
                UnityEngine.Object.DestroyImmediate(buff1.gameObject);
            }

            GameObject Obj = Resources.Load<GameObject>("other/State");

            GameObject go = UnityEngine.Object.Instantiate(Obj);
            // Renaming drops the "(Clone)" suffix, so the next call finds this object by name. The
            // name also forms the icon key.
            go.name = "NewPlayerBuff";

            // Slots 1–3 use the "NewPlayerBuff" icon and slots 4–6 use "NewPlayerBuff1".
            if (i <= 3)
            {
                go.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[go.name]);
            }
            else
            {
                go.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[go.name + "1"]);
            }

            Transform parent = Main.Find(name + "/statelist");
            if (parent != null)
                go.transform.SetParent(parent, false);

            go.transform.localPosition = new Vector3(0, 0, 0);
            // Slots 1–3 pin the icon to the left edge and slots 4–6 to the right, matching the two
            // sides of the board.
            if (name == "Player1" || name == "Player2" || name == "Player3")
            {
                go.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                go.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                go.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
            }
            else
            {
                go.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                go.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                go.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
            }
        }
    }

    //结束计时，通知服务器重启持球者计时器
    private IEnumerator<WaitForSeconds> ReSetTime()
    {
        // The request is sent only if the coroutine is still running 45 seconds after it starts.
        yield return new WaitForSeconds(45f);
        Debug.LogError("结束计时，通知服务器重启持球者计时器");
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_RESETIME");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }
}
