/*
 * Shows and hides the ZIBEI and ZIFU status icons on the six player slots of the game panel, and
 * on the network path also records them in the player's UserState list (5 for ZIBEI, 6 for ZIFU).
 * All three overloads follow the same pattern. Each finds the slot Player1..Player6 whose
 * name/UserName text equals the player's name. Then, for skillstate 0, it destroys that slot's
 * icon objects under statelist, or for skillstate 1 it replaces any earlier icon with a fresh copy
 * of the other/State prefab. skillval 1 selects ZIBEI and skillval 2 selects ZIFU; any other
 * skillval or skillstate changes nothing. The protocol overload decodes a message, updates
 * UserState and ends by calling SetSkillButtonClick(1); the int overload finds the player by ID
 * but only redraws icons; the string overload matches by display name alone.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Random = System.Random;
using System;

public partial class GameLayout : PanelBase
{
    /// <summary>
	/// 包括紫焙和紫蜜
	/// </summary>
	/// <param name="protoBase">Proto base.</param>
	public void ZiBeiHuoZiFuUseSuccess(ProtocolBase protoBase)
    {
        // start is the read cursor: each Get call reads at start and moves it past the value
        // through the ref argument, so every field up to targetId is read in sequence to keep each
        // later read aligned with the message layout.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        // The message opens with its protocol name string, followed by five ints.
        string protoName = protocol.GetString(start, ref start);
        int type = protocol.GetInt(start, ref start);
        int otherId = protocol.GetInt(start, ref start);
        // skillval picks the icon: 1 is ZIBEI, tracked as UserState code 5, and 2 is ZIFU, tracked
        // as code 6.
        int skillval = protocol.GetInt(start, ref start);
        // skillstate 0 removes the icon and 1 shows it; any other value leaves both the UI and
        // UserState as they were.
        int skillstate = protocol.GetInt(start, ref start);
        int targetId = protocol.GetInt(start, ref start);

        // Only the first six entries of UserInfoList are scanned, so the list must hold at least
        // six or indexing past its end throws.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == otherId)
            {
                // The UI slot is found by the user's name, not by list index. All of
                // Player1..Player6 are checked, and because this inner loop never breaks, every
                // slot whose name/UserName text equals the user's name is updated. Each of the six
                // slots must exist with that child, or the chained Find and GetComponent calls
                // throw.
                for (int j = 1; j < 7; j++)
                {
                    string playerName = string.Format("Player{0}", j);
                    string nameText = Main.Find(playerName).Find("name/UserName").GetComponent<Text>().text;
                    if (data.matcRoom.UserInfoList[i].userName == nameText)
                    {
                        if (skillval == 1)
                        {
                            if (skillstate == 0)
                            {
                                // Both names are checked because Instantiate names copies with a
                                // "(Clone)" suffix unless they are renamed, while this class
                                // renames its own copies to "ZIBEI".
                                Transform OtherStateBar_home = Main.Find(playerName + "/statelist").Find("ZIBEI(Clone)");
                                if (OtherStateBar_home != null)
                                {
                                    // DestroyImmediate removes the object at once rather than at
                                    // the end of the frame, so the Find just below and any later
                                    // lookup in this frame no longer see it.
                                    DestroyImmediate(OtherStateBar_home.gameObject);
                                }
                                Transform OtherStateBar_home0 = Main.Find(playerName + "/statelist").Find("ZIBEI");
                                if (OtherStateBar_home0 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home0.gameObject);
                                }
                                //移除UI
                                if (data.matcRoom.UserInfoList[i].UserState.Contains(5))
                                {
                                    // Dropping code 5 keeps UserState in step with the icon that
                                    // was just destroyed.
                                    data.matcRoom.UserInfoList[i].UserState.Remove(5);
                                }
                            }
                            else if (skillstate == 1)
                            {
                                Transform OtherStateBar_home = Main.Find(playerName).Find("statelist");
                                //修正界面，先删除
                                Transform OtherStateBar_home0 = Main.Find(playerName + "/statelist").Find("ZIBEI");
                                // Only the renamed "ZIBEI" copy is cleared first, so a repeated
                                // show message replaces the icon instead of stacking a second one.
                                if (OtherStateBar_home0 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home0.gameObject);
                                }
                                // The same other/State prefab is loaded from a Resources folder
                                // for both icons; only the object name and image differ.
                                GameObject State = Resources.Load<GameObject>("other/State");
                                GameObject StateObj = (GameObject)Instantiate(State);
                                // The exact name matters twice: later removals search for "ZIBEI",
                                // and the name is also the key into SkillStateIcon.
                                StateObj.name = "ZIBEI";
                                // Slots 1–3 use the plain key and slots 4–6 the key with a "1"
                                // suffix. For example, j = 5 looks up "ZIBEI1" while j = 2 looks
                                // up "ZIBEI", so SkillStateIcon needs both keys for each icon.
                                if (j <= 3)
                                {
                                    StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name]);
                                }
                                else
                                {
                                    StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name + "1"]);
                                }
                                Transform OtherStatePos = Main.Find(playerName + "/statelist");
                                if (OtherStatePos != null)
                                {
                                    // Passing false keeps the prefab's local layout values instead
                                    // of preserving its world position, so the icon is placed
                                    // relative to statelist.
                                    StateObj.transform.SetParent(OtherStatePos, false);
                                }
                                StateObj.transform.localPosition = new Vector3(0, 0, 0);
                                // This test picks the same slots as j <= 3 above. Slots 1–3 pin
                                // pivot and both anchors to the left middle (0, 0.5) of statelist,
                                // and slots 4–6 to the right middle (1, 0.5), so the icon hugs the
                                // left or right edge of the bar.
                                if (playerName == "Player1" || playerName == "Player2" || playerName == "Player3")
                                {
                                    StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                                }
                                else
                                {
                                    StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                                }
                                //添加UI
                                if (!data.matcRoom.UserInfoList[i].UserState.Contains(5))
                                {
                                    // The Contains check adds code 5 only once, so a repeated show
                                    // message leaves a single entry.
                                    data.matcRoom.UserInfoList[i].UserState.Add(5);
                                }
                            }
                        }
                        else if (skillval == 2)
                        {
                            // Mirrors the ZIBEI branch with the name "ZIFU" and UserState code 6.
                            if (skillstate == 0)
                            {
                                Transform OtherStateBar_home = Main.Find(playerName + "/statelist").Find("ZIFU");
                                if (OtherStateBar_home != null)
                                {
                                    DestroyImmediate(OtherStateBar_home.gameObject);
                                }
                                Transform OtherStateBar_home0 = Main.Find(playerName + "/statelist").Find("ZIFU(Clone)");
                                if (OtherStateBar_home0 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home0.gameObject);
                                }
                                //移除UI
                                if (data.matcRoom.UserInfoList[i].UserState.Contains(6))
                                {
                                    // Dropping code 6 keeps UserState in step with the removed
                                    // ZIFU icon.
                                    data.matcRoom.UserInfoList[i].UserState.Remove(6);
                                }
                            }
                            else if (skillstate == 1)
                            {
                                Transform OtherStateBar_home = Main.Find(playerName).Find("statelist");
                                //修正界面，先删除
                                Transform OtherStateBar_home0 = Main.Find(playerName + "/statelist").Find("ZIBEI(Clone)");
                                // Before ZIFU is shown, a "ZIBEI(Clone)" object in the same
                                // statelist is destroyed as well as any earlier "ZIFU". An icon
                                // named exactly "ZIBEI" stays, and UserState code 5 is not changed
                                // here.
                                if (OtherStateBar_home0 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home0.gameObject);
                                }
                                Transform OtherStateBar_home1 = Main.Find(playerName + "/statelist").Find("ZIFU");
                                if (OtherStateBar_home1 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home1.gameObject);
                                }
                                GameObject State = Resources.Load<GameObject>("other/State");
                                GameObject StateObj = (GameObject)Instantiate(State);
                                StateObj.name = "ZIFU";
                                // As in the ZIBEI branch, j = 1..3 select "ZIFU" and j = 4..6
                                // select "ZIFU1".
                                if (j <= 3)
                                {
                                    StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name]);
                                }
                                else
                                {
                                    StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name + "1"]);
                                }
                                Transform OtherStatePos = Main.Find(playerName + "/statelist");
                                if (OtherStatePos != null)
                                {
                                    StateObj.transform.SetParent(OtherStatePos, false);
                                }
                                StateObj.transform.localPosition = new Vector3(0, 0, 0);
                                // Same left or right anchoring as the ZIBEI icon, so both icons
                                // share one edge per slot.
                                if (playerName == "Player1" || playerName == "Player2" || playerName == "Player3")
                                {
                                    StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                                }
                                else
                                {
                                    StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                                }
                                //添加UI
                                if (!data.matcRoom.UserInfoList[i].UserState.Contains(6))
                                {
                                    // The Contains check adds code 6 only once per player.
                                    data.matcRoom.UserInfoList[i].UserState.Add(6);
                                }
                            }
                        }
                    }
                }

                // This leaves the outer scan after the first user with this ID. Whether or not a
                // user matched, the method then calls SetSkillButtonClick(1).
                break;
            }
        }

        //技能选择
        SetSkillButtonClick(1);
    }

    /// <summary>
    /// 获取其他玩家紫焙和紫蜜状态信息
    /// </summary>
    /// <param name="otherId">Other identifier.</param>
    /// <param name="skillval">Skillval.</param>
    /// <param name="skillstate">Skillstate.</param>
    public void ZiBeiHuoZiFuUseSuccess(int otherId, int skillval, int skillstate)
    {
        // Uses the same ID lookup and icon handling as the protocol overload, but leaves UserState
        // unchanged and does not call SetSkillButtonClick, so the only effect is on the icons.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == otherId)
            {
                // Every slot whose displayed name matches the user's name is updated, since this
                // loop does not break.
                for (int j = 1; j < 7; j++)
                {
                    string playerName = string.Format("Player{0}", j);
                    string nameText = Main.Find(playerName).Find("name/UserName").GetComponent<Text>().text;
                    if (data.matcRoom.UserInfoList[i].userName == nameText)
                    {
                        if (skillval == 1)
                        {
                            if (skillstate == 0)
                            {
                                Transform OtherStateBar_home = Main.Find(playerName + "/statelist").Find("ZIBEI(Clone)");
                                if (OtherStateBar_home != null)
                                {
                                    // Immediate destruction lets the following Find for "ZIBEI"
                                    // and the rest of this frame see the slot without the old
                                    // icon.
                                    DestroyImmediate(OtherStateBar_home.gameObject);
                                }
                                Transform OtherStateBar_home0 = Main.Find(playerName + "/statelist").Find("ZIBEI");
                                if (OtherStateBar_home0 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home0.gameObject);
                                }
                            }
                            else if (skillstate == 1)
                            {
                                Transform OtherStateBar_home = Main.Find(playerName).Find("statelist");
                                //修正界面，先删除
                                Transform OtherStateBar_home0 = Main.Find(playerName + "/statelist").Find("ZIBEI");
                                // Only the exact "ZIBEI" name is cleared before the new icon is
                                // added, so the slot ends with one renamed copy.
                                if (OtherStateBar_home0 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home0.gameObject);
                                }
                                GameObject State = Resources.Load<GameObject>("other/State");
                                GameObject StateObj = (GameObject)Instantiate(State);
                                StateObj.name = "ZIBEI";
                                // Example: j = 4 uses key "ZIBEI1" and right-middle anchoring; j =
                                // 3 uses "ZIBEI" and left-middle anchoring.
                                if (j <= 3)
                                {
                                    StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name]);
                                }
                                else
                                {
                                    StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name + "1"]);
                                }
                                Transform OtherStatePos = Main.Find(playerName + "/statelist");
                                if (OtherStatePos != null)
                                {
                                    StateObj.transform.SetParent(OtherStatePos, false);
                                }
                                StateObj.transform.localPosition = new Vector3(0, 0, 0);
                                // This test matches j <= 3: the left-hand slots anchor at x = 0
                                // and the right-hand slots at x = 1.
                                if (playerName == "Player1" || playerName == "Player2" || playerName == "Player3")
                                {
                                    StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                                }
                                else
                                {
                                    StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                                }
                            }
                        }
                        else if (skillval == 2)
                        {
                            // ZIFU removal checks both the exact name and the "(Clone)" name, in
                            // the same way as the ZIBEI removal.
                            if (skillstate == 0)
                            {
                                Transform OtherStateBar_home = Main.Find(playerName + "/statelist").Find("ZIFU");
                                if (OtherStateBar_home != null)
                                {
                                    DestroyImmediate(OtherStateBar_home.gameObject);
                                }
                                Transform OtherStateBar_home0 = Main.Find(playerName + "/statelist").Find("ZIFU(Clone)");
                                if (OtherStateBar_home0 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home0.gameObject);
                                }
                            }
                            else if (skillstate == 1)
                            {
                                Transform OtherStateBar_home = Main.Find(playerName).Find("statelist");
                                //修正界面，先删除
                                Transform OtherStateBar_home0 = Main.Find(playerName + "/statelist").Find("ZIBEI(Clone)");
                                // Showing ZIFU also clears a "ZIBEI(Clone)" object and any earlier
                                // "ZIFU" before the new copy is parented.
                                if (OtherStateBar_home0 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home0.gameObject);
                                }
                                Transform OtherStateBar_home1 = Main.Find(playerName + "/statelist").Find("ZIFU");
                                if (OtherStateBar_home1 != null)
                                {
                                    DestroyImmediate(OtherStateBar_home1.gameObject);
                                }
                                GameObject State = Resources.Load<GameObject>("other/State");
                                GameObject StateObj = (GameObject)Instantiate(State);
                                StateObj.name = "ZIFU";
                                // Slots 4–6 read the "ZIFU1" image from SkillStateIcon; slots 1–3
                                // read "ZIFU".
                                if (j <= 3)
                                {
                                    StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name]);
                                }
                                else
                                {
                                    StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name + "1"]);
                                }
                                Transform OtherStatePos = Main.Find(playerName + "/statelist");
                                if (OtherStatePos != null)
                                {
                                    StateObj.transform.SetParent(OtherStatePos, false);
                                }
                                StateObj.transform.localPosition = new Vector3(0, 0, 0);
                                // Same left or right edge rule as the ZIBEI icon in this overload.
                                if (playerName == "Player1" || playerName == "Player2" || playerName == "Player3")
                                {
                                    StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                                }
                                else
                                {
                                    StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                                    StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                                }
                            }
                        }
                    }
                }
                // Only the first user with a matching ID is redrawn.
                break;
            }
        }
    }

    /// <summary>
    /// 获取解码后其他玩家的紫焙和紫蜜状态
    /// </summary>
    /// <param name="player">Player.</param>
    /// <param name="skillval">Skillval.</param>
    /// <param name="skillstate">Skillstate.</param>
    public void ZiBeiHuoZiFuUseSuccess(string player, int skillval, int skillstate)
    {
        // Matches the slot directly by the display name passed in, without consulting UserInfoList
        // or UserState. There is no break, so every slot showing that name is updated, and a name
        // shown in no slot changes nothing.
        for (int j = 1; j < 7; j++)
        {
            string playerName = string.Format("Player{0}", j);
            string nameText = Main.Find(playerName).Find("name/UserName").GetComponent<Text>().text;
            if (player == nameText)
            {
                if (skillval == 1)
                {
                    if (skillstate == 0)
                    {
                        // Both the "(Clone)" and the renamed form are removed, as in the other
                        // overloads.
                        Transform OtherStateBar_home = Main.Find(playerName + "/statelist").Find("ZIBEI(Clone)");
                        if (OtherStateBar_home != null)
                        {
                            DestroyImmediate(OtherStateBar_home.gameObject);
                        }
                        Transform OtherStateBar_home0 = Main.Find(playerName + "/statelist").Find("ZIBEI");
                        if (OtherStateBar_home0 != null)
                        {
                            DestroyImmediate(OtherStateBar_home0.gameObject);
                        }
                    }
                    else if (skillstate == 1)
                    {
                        Transform OtherStateBar_home = Main.Find(playerName).Find("statelist");
                        // The statelist found just above is reused here without a null check, so
                        // each matched slot must have a statelist child or this call throws.
                        Transform OtherStateBar_home0 = OtherStateBar_home.Find("ZIBEI");
                        if (OtherStateBar_home0 != null)
                        {
                            DestroyImmediate(OtherStateBar_home0.gameObject);
                        }
                        GameObject State = Resources.Load<GameObject>("other/State");
                        GameObject StateObj = (GameObject)Instantiate(State);
                        // Naming the copy "ZIBEI" lets a later hide or show message in any
                        // overload find and destroy it.
                        StateObj.name = "ZIBEI";
                        // Example: j = 6 looks up "ZIBEI1" and is anchored to the right middle.
                        if (j <= 3)
                        {
                            StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name]);
                        }
                        else
                        {
                            StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name + "1"]);
                        }
                        Transform OtherStatePos = Main.Find(playerName + "/statelist");
                        if (OtherStatePos != null)
                        {
                            StateObj.transform.SetParent(OtherStatePos, false);
                        }
                        StateObj.transform.localPosition = new Vector3(0, 0, 0);
                        // Slots 1–3 anchor at the left middle (0, 0.5) and slots 4–6 at the right
                        // middle (1, 0.5).
                        if (playerName == "Player1" || playerName == "Player2" || playerName == "Player3")
                        {
                            StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                            StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                            StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                        }
                        else
                        {
                            StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                            StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                            StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                        }
                    }
                }
                else if (skillval == 2)
                {
                    if (skillstate == 0)
                    {
                        // This branch removes only the object named exactly "ZIFU"; a
                        // "ZIFU(Clone)" object stays in statelist.
                        Transform OtherStateBar_home = Main.Find(playerName + "/statelist").Find("ZIFU");
                        if (OtherStateBar_home != null)
                        {
                            DestroyImmediate(OtherStateBar_home.gameObject);
                        }
                    }
                    else if (skillstate == 1)
                    {
                        Transform OtherStateBar_home = Main.Find(playerName).Find("statelist");
                        // Only an earlier "ZIFU" is cleared before showing ZIFU; unlike the other
                        // two overloads, no "ZIBEI(Clone)" object is removed first.
                        Transform OtherStateBar_home1 = OtherStateBar_home.Find("ZIFU");
                        if (OtherStateBar_home1 != null)
                        {
                            DestroyImmediate(OtherStateBar_home1.gameObject);
                        }
                        GameObject State = Resources.Load<GameObject>("other/State");
                        GameObject StateObj = (GameObject)Instantiate(State);
                        StateObj.name = "ZIFU";
                        // Example: j = 2 looks up "ZIFU" and anchors left, while j = 6 looks up
                        // "ZIFU1" and anchors right.
                        if (j <= 3)
                        {
                            StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name]);
                        }
                        else
                        {
                            StateObj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[StateObj.name + "1"]);
                        }
                        Transform OtherStatePos = Main.Find(playerName + "/statelist");
                        if (OtherStatePos != null)
                        {
                            StateObj.transform.SetParent(OtherStatePos, false);
                        }
                        StateObj.transform.localPosition = new Vector3(0, 0, 0);
                        // Same left or right edge rule as the ZIBEI icon, keyed on the slot name.
                        if (playerName == "Player1" || playerName == "Player2" || playerName == "Player3")
                        {
                            StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                            StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                            StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                        }
                        else
                        {
                            StateObj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                            StateObj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                            StateObj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                        }
                    }
                }
            }
        }
    }
}
