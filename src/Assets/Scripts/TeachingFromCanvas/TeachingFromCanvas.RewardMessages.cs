/*
 * Turns tutorial server replies (currency rewards, granted roles, finished chapters) into popups
 * built from the "other/Message" prefab, and animates the experience bar through level-ups. Each
 * reply handler reads the same header (a string, then an int, both skipped), updates Root.data,
 * refreshes MainCanvas, and then appends its popup to MessageList. Only the head of MessageList is
 * visible, because a popup added while another is queued is created inactive. The Yes handlers
 * destroy the popup, remove index 0 and activate the next entry, so the popups show one at a time
 * in arrival order. UpLevel is a coroutine that fills the bar in 0.03 steps, one every 0.05
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// Applies a reward of Type 1, 2 or 3 to the matching user field and wires Yes to the follow-up
    /// for that type. Any other Type leaves the user data untouched, the text empty and Yes with no
    /// listener.
    /// </summary>
    public void Back_Currency(ProtocolBase protoBase)
    {
        GameObject res = Resources.Load<GameObject>("other/Message");
        GameObject obj = Instantiate(res);
        // Tips is looked up two levels above Main; if it is missing, the popup stays where
        // Instantiate placed it, outside the Tips container.
        Transform Tips = Main.parent.parent.Find("Tips");
        if (Tips != null)
        {
            obj.transform.SetParent(Tips, false);
        }
        int Index = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        // Each Get call returns a value and moves Index past it, so the calls must run in packet
        // order even when the value is discarded.
        protocol.GetString(Index, ref Index);
        protocol.GetInt(Index, ref Index);
        int Type = protocol.GetInt(Index, ref Index);
        int Val = protocol.GetInt(Index, ref Index);
        string Msg = string.Empty;
        Button YesBtn = obj.transform.Find("Message/Yes").GetComponent<Button>();
        // Clears listeners added at runtime so that only the branch below decides what Yes does.
        YesBtn.onClick.RemoveAllListeners();
        if (Type == 1)
        {
            Root.data.MyUser.Masonry += Val;
            Msg = "获得钻石" + Val + "。点击确定继续";
            YesBtn.onClick.AddListener(() => YesOnclick(YesBtn.transform));
        }
        else if (Type == 2)
        {
            Root.data.MyUser.Gold += Val;
            Msg = "获得金币" + Val + "。点击确定继续";
            YesBtn.onClick.AddListener(() => NextPlan(YesBtn.transform, 5));
        }
        else if (Type == 3)
        {
            Root.data.MyUser.ArenaScore += Val;
            Msg = "获得竞技分" + Val + "。点击确定继续";
            YesBtn.onClick.AddListener(() => NextPlan(YesBtn.transform, 7));
        }

        MainCanvas mainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (mainCanvas != null) mainCanvas.UpdataUserInfo();

        obj.transform.Find("UpLevel").gameObject.SetActive(false);
        obj.transform.Find("Message/Body/Text").gameObject.SetActive(true);
        obj.transform.Find("Message/Title").GetComponent<Text>().text = "奖  励";
        obj.transform.Find("Message/Body/Text").GetComponent<Text>().text = Msg;

        Button NoBtn = obj.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        // With No disabled, Yes is the only way to dismiss the popup and advance the queue.
        NoBtn.interactable = false;

        // Both branches enqueue; the only difference is that a popup arriving behind another is
        // hidden until the ones ahead of it are dismissed.
        if (MessageList.Count >= 1)
        {
            obj.SetActive(false);
            MessageList.Add(obj.gameObject);
        }
        else
        {
            MessageList.Add(obj.gameObject);
        }
    }
    /// <summary>
    /// Animates LevelText and the UpLevel fill from the old experience state to the new one,
    /// running one pass per level gained; with no gain it only tops up the bar.
    /// </summary>
    IEnumerator UpLevel(UpLevelClass upLevelClass)
    {
        // If NewLevel is below OldLevel this is negative, the per-level loop never runs, and the
        // coroutine only yields once at the end.
        int UpCount = upLevelClass.NewLevel - upLevelClass.OldLevel;
        if (UpCount == 0)
        {
            if (upLevelClass.LevelText != null)
            {
                upLevelClass.LevelText.GetComponent<Text>().text = "LV:" + upLevelClass.NewLevel;
            }

            int val1 = upLevelClass.OldcurrentExp;
            int val2 = upLevelClass.OldUpNeedExp;
            float OldFillVal = 0;
            // A zero experience requirement would divide by zero, so the starting fill is forced
            // to 0.
            if (val2 == 0)
            {
                OldFillVal = 0;
            }
            else
            {
                OldFillVal = (float)val1 / (float)val2;
            }

            if (upLevelClass.UpLevel != null)
            {
                upLevelClass.UpLevel.GetComponent<Image>().fillAmount = OldFillVal;
            }

            float NewFillVal = (float)upLevelClass.NewcurrentExp / (float)upLevelClass.NewTotalExperience;
            // Raises the fill by 0.03 while the next step stays at or below the target, capped at
            // 100 steps. Example: 30/100 to 44/100 draws 0.33, 0.36, 0.39 and 0.42, then stops
            // because 0.45 exceeds 0.44.
            for (int K = 1; K <= 100; K++)
            {
                if (upLevelClass.UpLevel != null)
                {
                    if (upLevelClass.UpLevel.GetComponent<Image>().fillAmount + 0.03f > NewFillVal)
                    {
                        break;
                    }
                    else
                    {
                        OldFillVal += (0.03f);
                        upLevelClass.UpLevel.GetComponent<Image>().fillAmount = OldFillVal;
                    }
                }
                // The wait runs on each pass that does not break, including passes where UpLevel
                // is null.
                yield return new WaitForSeconds(0.05f);
            }
        }
        else
        {

            {
                // K counts the levels gained, so for OldLevel 3 and NewLevel 5 the label shows
                // LV:4 and then LV:5.
                for (int K = 1; K <= UpCount; K++)
                {
                    if (upLevelClass.LevelText != null)
                    {
                        upLevelClass.LevelText.GetComponent<Text>().text = "LV:" + (upLevelClass.OldLevel + K).ToString();
                    }

                    // Each level before the last restarts from the old experience ratio and fills
                    // to full; only the last level fills toward the new ratio.
                    if (K != UpCount)
                    {
                        float val1 = upLevelClass.OldcurrentExp;
                        float val2 = upLevelClass.OldUpNeedExp;
                        float OldFillVal = 0;
                        if (val2 == 0)
                        {
                            OldFillVal = 0;
                        }
                        else
                        {
                            OldFillVal = val1 / val2;
                        }

                        if (upLevelClass.UpLevel != null)
                        {
                            upLevelClass.UpLevel.GetComponent<Image>().fillAmount = OldFillVal;
                        }

                        if (upLevelClass.UpLevelText != null)
                        {
                            upLevelClass.UpLevelText.GetComponent<Text>().text = "恭喜你，等级提升至" + (upLevelClass.OldLevel + K).ToString() + "级。";
                        }


                        // Image.fillAmount is clamped to 0..1, so the 0.03 steps end at exactly 1
                        // and the equality check stops the loop. Starting from 0.5, the bar
                        // reaches 1 after 17 steps, and the 101-pass cap bounds the loop.
                        for (int L = 0; L <= 100; L++)
                        {
                            float curVal = 0f;
                            Image UpLevelImg = upLevelClass.UpLevel.GetComponent<Image>();
                            if (UpLevelImg != null)
                            {
                                curVal = upLevelClass.UpLevel.GetComponent<Image>().fillAmount;

                                if (curVal == 1)
                                {
                                    break;
                                }
                                else
                                {
                                    upLevelClass.UpLevel.GetComponent<Image>().fillAmount = curVal + 0.03f;
                                    yield return new WaitForSeconds(0.05f);
                                }
                            }
                        }


                    }
                    else
                    {
                        // The final level starts from an empty bar, since the experience counted
                        // toward the new level starts again from zero.
                        if (upLevelClass.UpLevel != null)
                        {
                            upLevelClass.UpLevel.GetComponent<Image>().fillAmount = 0;
                        }


                        int val1 = upLevelClass.NewcurrentExp;
                        int val2 = upLevelClass.NewTotalExperience;
                        float NewFillVal = 0;
                        // When NewcurrentExp is 0 the target is 0 and the loop below breaks at
                        // once, leaving the bar empty.
                        if (val1 == 0)
                        {
                            NewFillVal = 0;
                        }
                        else
                        {
                            NewFillVal = (float)val1 / (float)val2;
                        }

                        if (upLevelClass.UpLevelText != null)
                        {
                            upLevelClass.UpLevelText.GetComponent<Text>().text = "恭喜你，等级提升至" + (upLevelClass.OldLevel + K).ToString() + "级。";
                        }
                        float oldVal = 0;
                        // Uses >= where the no-level-up branch uses >, so a step that would land
                        // exactly on the target is not drawn here.
                        for (int L = 0; L <= 100; L++)
                        {
                            if (upLevelClass.UpLevel != null)
                            {
                                if (oldVal + 0.03f >= NewFillVal)
                                {
                                    break;
                                }
                                else
                                {
                                    oldVal += 0.03f;
                                    upLevelClass.UpLevel.GetComponent<Image>().fillAmount = oldVal;
                                    yield return new WaitForSeconds(0.05f);
                                }
                            }
                        }
                    }

                    // These steps run once per level gained, after that level's fill, for
                    // intermediate levels as well as the last one.
                    GameObject Obj = GameObject.Find("Root");
                    if (Obj != null)
                    {
                        Music music = Obj.GetComponent<Music>();
                        music.PlayEffectMusic(13);
                    }

                    // The "back" object and the Message/Title text are reached by walking up from
                    // the fill image, so they depend on the popup's hierarchy around UpLevel.
                    if (upLevelClass.UpLevel.GetComponent<Image>().transform.parent.parent.Find("back") != null)
                    {
                        upLevelClass.UpLevel.GetComponent<Image>().transform.parent.parent.Find("back").gameObject.SetActive(true);
                    }
                    if (upLevelClass.UpLevel.GetComponent<Image>().transform.parent.parent.parent.Find("Message/Title") != null)
                    {
                        upLevelClass.UpLevel.GetComponent<Image>().transform.parent.parent.parent.Find("Message/Title").GetComponent<Text>().text = string.Empty;
                    }
                }
            }
        }
        yield return 0;
    }
    /// <summary>
    /// Reads a count, then one id and name pair per role. Known roles are marked owned and renamed;
    /// unknown ids get a new Role entry that is owned but has isActivate and isInfo set to 0.
    /// </summary>
    public void Back_Role(ProtocolBase protoBase)
    {
        List<int> List = new List<int>();
        int Index = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        protocol.GetString(Index, ref Index);
        protocol.GetInt(Index, ref Index);
        int val = protocol.GetInt(Index, ref Index);
        for (int i = 0; i < val; i++)
        {
            int RoleId = protocol.GetInt(Index, ref Index);
            string RoleName = protocol.GetString(Index, ref Index);

            bool boll = false;
            foreach (var info in Root.data.RoleInfoList)
            {
                if (RoleId == info.roleId)
                {
                    info.isHave = 1;
                    info.roleName = RoleName;
                    boll = true;
                    break;
                }
            }

            // A new entry is built only when no existing entry matched the id.
            if (!boll)
            {
                Role role = new Role();
                role.roleId = RoleId;
                role.roleName = RoleName;
                role.isActivate = 0;
                role.isHave = 1;
                role.isInfo = 0;
                Root.data.RoleInfoList.Add(role);
            }
            // Ids are collected in packet order, duplicates included, so the effect pass below
            // runs after every entry has been added or updated.
            List.Add(RoleId);
        }


        MainCanvas mainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (mainCanvas != null) mainCanvas.UpdataUserInfo();

        // GetPlayerEffect is called once for each RoleInfoList entry that matches an id, so a
        // repeated id or a repeated entry plays the effect more than once.
        foreach (int roleId in List)
        {
            foreach (Role role in Root.data.RoleInfoList)
            {
                if (role.roleId == roleId)
                {
                    GetPlayerEffect(role);
                }
            }
        }
    }

    /// <summary>
    /// Builds a chapter-complete popup. Type 0 is the teaching pass, whose Yes continues through
    /// Back_Chapter_Yes, and Type 1 is a review pass, whose Yes goes through Close_Chapter_Yer and
    /// back to the main interface.
    /// </summary>
    public void Back_Chapter(ProtocolBase protoBase)
    {
        int Index = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        protocol.GetString(Index, ref Index);
        protocol.GetInt(Index, ref Index);
        int Chapter = protocol.GetInt(Index, ref Index);
        int Type = protocol.GetInt(Index, ref Index);


        MainCanvas mainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (mainCanvas != null) mainCanvas.UpdataUserInfo();


        GameObject hz = Resources.Load<GameObject>("other/Message");

        GameObject Meg = (GameObject)Instantiate(hz);
        // The popup is parented straight to Main, while Back_Currency places its reward popup
        // under Tips.
        Meg.transform.SetParent(Main, false);

        Meg.transform.Find("UpLevel").gameObject.SetActive(false);
        Meg.transform.Find("Message/Body/Text").gameObject.SetActive(true);


        string Msg = string.Empty;
        // Chapters 1 to 4 each have one text for Type 0 and one for Type 1. Any other chapter only
        // logs an error, and any other Type leaves the body empty and Yes without a listener.
        switch (Chapter)
        {
            case 1:
                if (Type == 0)
                {
                    Msg = "第一章“序言”教学完成，单击确定按钮继续。";
                }
                if (Type == 1)
                {
                    Msg = "第一章“序言”重温完成，单击确定按钮返回主界面。";
                }
                break;
            case 2:
                if (Type == 0)
                {
                    Msg = "第二章“规则”教学完成，单击确定按钮继续。";
                }
                if (Type == 1)
                {
                    Msg = "第二章“规则”重温完成，单击确定按钮返回主界面。";
                }
                break;
            case 3:
                if (Type == 0)
                {
                    Msg = "第三章“进阶”教学完成，单击确定按钮继续。";
                }
                if (Type == 1)
                {
                    Msg = "第三章“进阶”重温完成，单击确定按钮返回主界面。";
                }
                break;
            case 4:
                if (Type == 0)
                {
                    Msg = "第四章“高阶”教学完成，单击确定按钮继续。";
                }
                if (Type == 1)
                {
                    Msg = "第四章“高阶”重温完成，单击确定按钮返回主界面。";
                }
                break;
            default:
                Debug.LogError("出错！");
                break;
        }


        Meg.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        Meg.transform.Find("Message/Body/Text").GetComponent<Text>().text = Msg;


        Button YesBtn = Meg.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        if (Type == 0)
        {
            YesBtn.onClick.AddListener(() => Back_Chapter_Yes(YesBtn.transform, Chapter));
        }
        if (Type == 1)
        {
            YesBtn.onClick.AddListener(() => Close_Chapter_Yer(YesBtn.transform, Chapter));
        }




        Button NoBtn = Meg.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.interactable = false;

        if (MessageList.Count >= 1)
        {
            Meg.SetActive(false);
            MessageList.Add(Meg.gameObject);
        }
        else
        {
            MessageList.Add(Meg.gameObject);
        }
    }

    /// <summary>
    /// Dismisses a popup during chapter 5 and advances the scripted dialogue by one step.
    /// </summary>
    public void P5YesBtn(Transform Btn)
    {
        // StepVal is raised before PlanClick5 runs, so PlanClick5 works with the step that has
        // just been reached.
        StepVal++;

        GameObject chapter5obj = Main.Find("Chapter5").gameObject;

        Transform MyMessage = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text MyText = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image MyRole = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();

        Transform OtherMessage = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text OtherText = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image OtherRole = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();

        PlanClick5(chapter5obj, MyMessage, MyText, MyRole, OtherMessage, OtherText, OtherRole);

        // Yes sits at Message/Yes, so two parents up is the instantiated popup root. Destroy takes
        // effect at the end of the frame.
        Destroy(Btn.parent.parent.gameObject);

        GameObject Obj = GameObject.Find("Root");
        if (Obj != null)
        {
            Music music = Obj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

        if (MessageList.Count > 0)
        {
            // Removing index 0 assumes the clicked popup is the queue head, which holds while only
            // the head is active.
            MessageList.RemoveAt(0);
        }

        if (MessageList.Count != 0)
        {
            MessageList[0].SetActive(true);
        }
    }

    /// <summary>
    /// Removes only the clicked object itself and plays the click sound; MessageList is left
    /// unchanged.
    /// </summary>
    public void Tween_Yes(Transform Btn)
    {
        Destroy(Btn.gameObject);
        GameObject Obj = GameObject.Find("Root");
        if (Obj != null)
        {
            Music music = Obj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// Plays effect clip 24 through the AudioSource on child "3" of EffectObj, assigning the clip
    /// directly rather than going through PlayEffectMusic.
    /// </summary>
    public void GetRoleAud(Transform Btn)
    {
        Destroy(Btn.gameObject);
        Music music = GameObject.Find("Root").GetComponent<Music>();
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = music.EffectMusic[24];
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Generic dismissal that matches P5YesBtn without the chapter 5 step: it destroys the popup,
    /// drops the queue head and reveals the next queued popup, if any.
    /// </summary>
    public void Back_Yes(Transform Btn)
    {
        Destroy(Btn.parent.parent.gameObject);
        GameObject Obj = GameObject.Find("Root");
        if (Obj != null)
        {
            Music music = Obj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

        if (MessageList.Count > 0)
        {
            MessageList.RemoveAt(0);
        }

        if (MessageList.Count != 0)
        {
            MessageList[0].SetActive(true);
        }
    }
}
