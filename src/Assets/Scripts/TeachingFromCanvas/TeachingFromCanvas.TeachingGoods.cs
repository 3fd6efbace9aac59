/*
 * Handles server replies for this panel's tutorial chapters and builds the pop-up boxes they lead
 * to. GetTeachingGoods and GetTeacherExpBack read their fields from a ProtocolBytes in a fixed
 * order. They then pick a branch by a chapter code: branches fetch a chapter's dialogue nodes
 * under Main and pass them to PlanClick methods, grant roles into Root.data.RoleInfoList, or
 * update the user's level and experience. Reward and notice boxes are instantiated from the
 * "other/Message" prefab and appended to MessageList, which works as a queue: a new box stays
 * visible only when the list was empty, and NoviceGameOver removes the head and shows the next.
 * YesBtnClick and the two coroutines rebind click handlers for the Chapter4 flow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class TeachingFromCanvas : PanelBase {

    /// <summary>
    /// Decodes a goods reply and dispatches on its chapter code. Every branch requires success to
    /// equal 1, and the branches test distinct codes, so at most one of them runs. Any other code,
    /// or a reply whose success is not 1, changes nothing.
    /// </summary>
    public void GetTeachingGoods(ProtocolBase protoBase)
    {
        // Each Get call receives the running offset start and passes the advanced offset back
        // through ref, so these reads must follow the reply's field order; the name and count
        // fields are consumed before ID, success and Chapter.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int msgCount = protocol.GetInt(start, ref start);
        int ID = protocol.GetInt(start, ref start);
        int success = protocol.GetInt(start, ref start);
        int Chapter = protocol.GetInt(start, ref start);

        //第一章
        if (success == 1 && Chapter == 12)
        {
            // Looks up the Chapter1 dialogue nodes (the MyMessage and OtherMessage boxes, their
            // Text children, and the MyRole and OtherRole Images) and hands all seven references
            // to PlanClick1.
            GameObject Chapter1 = Main.Find("Chapter1").gameObject;
            Transform Message1 = Main.Find("Chapter1/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter1/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter1/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter1/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter1/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter1/MsgPlan/OtherRole").GetComponent<Image>();
            PlanClick1(Chapter1, Message1, Myssage1_text, Img1, Message2, Myssage2_text, Img2);
        }
        //第二章
        if (success == 1 && Chapter == 11)
        {
            GameObject Chapter2 = Main.Find("Chapter2").gameObject;
            Transform Message1 = Main.Find("Chapter2/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter2/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter2/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter2/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter2/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter2/MsgPlan/OtherRole").GetComponent<Image>();
        }
        //第三章
        if (success == 1 && Chapter == 13)
        {
            Debug.LogError("完成第三章“成军”，获得经验值250");

            // Same seven lookups under Chapter3, passed to PlanClick3.
            GameObject Chapter3 = Main.Find("Chapter3").gameObject;
            Transform Message1 = Main.Find("Chapter3/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter3/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter3/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter3/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter3/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter3/MsgPlan/OtherRole").GetComponent<Image>();
            PlanClick3(Chapter3, Message1, Myssage1_text, Img1, Message2, Myssage2_text, Img2);
        }

        //第四章
        if (success == 1 && Chapter == 1)
        {
            //设置可操作球员
            List<int> Listint = new List<int>();
            // Grants four fixed role ids in the order 1, 19, 31, 14, one per loop pass, chosen by
            // the switch on i; the default case is never reached because i stays within 0 to 3.
            int roleId = 0;
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        roleId = 1; break;
                    case 1:
                        roleId = 19; break;
                    case 2:
                        roleId = 31; break;
                    case 3:
                        roleId = 14; break;
                    default:
                        break;
                }

                bool isBool = false;
                // Searches for an existing entry with this roleId. Only the first match is marked
                // owned and renamed to this component's GameObject name, because the break stops
                // the scan there.
                foreach(var role in Root.data.RoleInfoList)
                {
                    if (roleId == role.roleId)
                    {
                        role.isHave = 1;
                        role.roleName = transform.name;
                        isBool = true;
                        break;
                    }
                }
                // When no entry was found, a new Role is appended already activated and owned,
                // with isInfo 0. Since each id is either updated or added, a repeated reply does
                // not create a second entry for an id already in the list.
                if (!isBool)
                {
                    Role roleInfo = new Role();
                    roleInfo.roleId = roleId;
                    roleInfo.roleName = transform.name;
                    roleInfo.isActivate = 1;
                    roleInfo.isHave = 1;
                    roleInfo.isInfo = 0;
                    Root.data.RoleInfoList.Add(roleInfo);
                }
                // Listint collects the four ids in grant order.
                Listint.Add(roleId);
            }

            // Refreshes the main canvas's user info after RoleInfoList has changed; GetComponent
            // yields null when the Canvas object has no MainCanvas, and the call is then skipped.
            MainCanvas MainFuns = GameObject.Find("Canvas").GetComponent<MainCanvas>();
            if (MainFuns != null)
            {
                MainFuns.UpdataUserInfo();

            }
            foreach (int roles in Listint)
            {
                foreach (Role role in Root.data.RoleInfoList)
                {
                    if (role.roleId == roles)
                    {

                    }
                }
            }
        }
        //第四章
        if (success == 1 && Chapter == 14)
        {
            Debug.LogError("完成第四章“规则”，获得经验值800\t");

            GameObject Chapter4 = Main.Find("Chapter4").gameObject;
            Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        }
        //第五章
        if (success == 1 && Chapter == 7)
        {
            GameObject Chapter5 = Main.Find("Chapter5").gameObject;
            Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        }

        //第五章敢正道
        if (success == 1 && Chapter == 2)
        {
            GameObject Chapter5 = Main.Find("Chapter5").gameObject;
            Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();

            // Refreshes user info before the reward box is queued.
            MainCanvas MainFuns = GameObject.Find("Canvas").GetComponent<MainCanvas>();
            if (MainFuns != null)
            {
                MainFuns.UpdataUserInfo();
            }

            // Builds a reward notice from the Message prefab: the UpLevel section is hidden, the
            // body text is shown, and a fixed title and body are filled in.
            GameObject tips = Resources.Load<GameObject>("other/Message");
            GameObject Message = GameObject.Instantiate(tips);
            // The box goes under the Tips node two levels above Main; without that node it keeps
            // the parent Instantiate gave it, which is none.
            Transform Tips = Main.parent.parent.Find("Tips");
            if (Tips != null)
            {
                Message.transform.SetParent(Tips, false);
            }
            Message.transform.Find("UpLevel").gameObject.SetActive(false);
            Message.transform.Find("Message/Body/Text").gameObject.SetActive(true);
            Message.transform.Find("Message/Title").GetComponent<Text>().text = "奖  励";
            Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = "获得扫荡券50张。";
            // Yes continues with NextPlan and 5. No is stripped of listeners and disabled, so Yes
            // is the only way to leave the box.
            Button YesBtn = Message.transform.Find("Message/Yes").GetComponent<Button>();
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() =>
            {
                NextPlan(YesBtn.transform, 5);

            });
            Button NoBtn = Message.transform.Find("Message/No").GetComponent<Button>();
            NoBtn.onClick.RemoveAllListeners();
            NoBtn.interactable = false;

            // Queue rule shared by the box builders here: if a box is already waiting, this one is
            // hidden and appended; if the list is empty, it stays visible and becomes the head.
            if (MessageList.Count >= 1)
            {
                Message.SetActive(false);
                MessageList.Add(Message.gameObject);
            }
            else
            {
                MessageList.Add(Message.gameObject);
            }

            
        }
        //第五章拿角
        if (success == 1 && Chapter == 10)
        {
            GameObject Chapter5 = Main.Find("Chapter5").gameObject;
            Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        }

        //第七章榜首没拿到
        if (success == 1 && Chapter == 3)
        {
            
            GameObject Chapter7 = Main.Find("Chapter7").gameObject;
            Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
        }

        //第七章安福没拿到
        if (success == 1 && Chapter == 4)
        {
            GameObject Chapter7 = Main.Find("Chapter7").gameObject;
            Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
        }

        //第七章排名符合玩家预期
        if (success == 1 && Chapter == 8)
        {
            GameObject Chapter7 = Main.Find("Chapter7").gameObject;
            Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
        }
        //第七章符合玩家预期获得萌将
        if (success == 1 && Chapter == 9)
        {
            GameObject Chapter7 = Main.Find("Chapter7").gameObject;
            Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
            Text Myssage1_text = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
            Text Myssage2_text = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
            // Chapter7 nodes are handed to PlanClick7 only for this code.
            PlanClick7(Chapter7, Message1, Myssage1_text, Img1, Message2, Myssage2_text, Img2);
        }

    }

    //获得萌将
    public void GetPlayerEffect(Role child)
    {
        // Root's Music component supplies both the AudioSource (child "3" of EffectObj) and the
        // clip; the clip is assigned before Play, so this sound replaces whatever that source
        // held.
        Music music = GameObject.Find("Root").GetComponent<Music>();
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = music.EffectMusic[24];//获得萌神点击音效
        music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();

        // The caption has two lines: the fixed prefix and the role's name. Roles 15 and 18 get a
        // third line appended, so roleId 15 yields the prefix, the name and the three-day line.
        string Name = GetRoleName(child.roleId);
        string Str = "获得球员";
        Str = Str + "\n" + Name;
        if (child.roleId == 15 || child.roleId == 18)
        {
            Str = "获得球员";
            Str = Str + "\n" + Name + "\n 三天的使用权";
        }

        GameObject tips = Resources.Load<GameObject>("other/Message");
        GameObject Message = GameObject.Instantiate(tips);
        // Unlike the other builders in this file, this box is parented under Main.parent rather
        // than under Tips.
        Message.transform.SetParent(Main.parent, false);

        Message.transform.Find("UpLevel").gameObject.SetActive(false);
        Message.transform.Find("Message/Body/Text").gameObject.SetActive(true);
        Message.transform.Find("Message/Title").GetComponent<Text>().text = "奖  励";
        Message.transform.Find("Message/Body/Text").gameObject.SetActive(false);

        // The large GetRole card is shown only when no Message(Clone) already sits under Tips;
        // otherwise only the GetAwardRole view, enabled next, is visible.
        if (Main.parent.parent.Find("Tips/Message(Clone)")!=null)
            {
                Message.transform.Find("GetRole").gameObject.SetActive(false);
            }
        else
            {
                Message.transform.Find("GetRole").gameObject.SetActive(true);
            }

        Message.transform.Find("GetAwardRole").gameObject.SetActive(true);

        // UserPlayerImg is indexed from zero while role ids start at 1, so roleId 19 uses element
        // 18; roleId 0 skips both sprite assignments and keeps the prefab's images.
        if (child.roleId != 0)
        {
            Message.transform.Find("GetRole/RoleCard/role").GetComponent<Image>().sprite = UserPlayerImg[child.roleId - 1];
            Message.transform.Find("GetAwardRole/RoleImg").GetComponent<Image>().sprite = UserPlayerImg[child.roleId - 1];
        }

        // Clicking the card's mask runs Tween_Yes on the GetRole node; the box is freshly
        // instantiated, so this is the mask's only added listener.
        Button ThisMask = Message.transform.Find("GetRole/Mask").GetComponent<Button>();
        ThisMask.onClick.AddListener(() =>
        {
            Tween_Yes(Message.transform.Find("GetRole"));
        });

        // The card and the award view show the same caption.
        Message.transform.Find("GetRole/Text").GetComponent<Text>().text = Str;
        Message.transform.Find("GetAwardRole/RoleImg/Text").GetComponent<Text>().text = Str;
        // Yes always runs Back_Yes first; UnityEvent invokes listeners in the order they were
        // added, so the name-specific listener below runs after it.
        Button YesBtn = Message.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() =>
        {
            Back_Yes(YesBtn.transform);
        });
        // The role's display name picks one extra step: three names lead to GetRoleAud, and three
        // others to NextPlan with 7, 5 or 4. Any other name gets only Back_Yes.
        if (Name == "小皇帝" || Name == "关键先生" || Name == "魔术师")
        {
            YesBtn.onClick.AddListener(() =>
            {
                GetRoleAud(YesBtn.transform);
            });
        }
        else if (Name == "萌神")
        {
            YesBtn.onClick.AddListener(() =>
            {
                NextPlan(YesBtn.transform, 7);
            });
        }
        else if (Name == "UFO")
        {
            YesBtn.onClick.AddListener(() =>
            {
                NextPlan(YesBtn.transform, 5);
            });
        }
        else if (Name == "加嫂")
        {
            YesBtn.onClick.AddListener(() =>
            {
                NextPlan(YesBtn.transform, 4);
            });
        }

        // No is cleared and disabled, so the box can only be left through Yes.
        Button NoBtn = Message.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.interactable = false;


        // Same queue rule as the other boxes: this box is hidden if another is already waiting.
        if (MessageList.Count >= 1)
        {
            Message.SetActive(false);
            MessageList.Add(Message.gameObject);
        }
        else
        {
            MessageList.Add(Message.gameObject);
        }

    }


    //需求4，获奖
    public void GetTeacherExpBack(ProtocolBase protoBase)
    {
        // Reply fields are read in order: chapter code, new level, current experience, Totalexp
        // (stored below as UpGradeExperience), and the gained amount GteExp.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int msgCount = protocol.GetInt(start, ref start);
        int Chapter = protocol.GetInt(start, ref start);
        int UpLevel = protocol.GetInt(start, ref start);
        int ExpCurValue = protocol.GetInt(start, ref start);
        int Totalexp = protocol.GetInt(start, ref start);
        int GteExp = protocol.GetInt(start, ref start);


        //等级、经验
        Main.Find("Game/GameOver/Midle/UserLevel").GetComponent<Text>().text = "LV:" + Root.data.MyUser.Level;
        // The level label set just above still shows the old level, because MyUser is only updated
        // at the end of this method.
        Main.Find("Game/GameOver/Midle/EXP/Text").GetComponent<Text>().text = "EXP+" + GteExp.ToString();
        Debug.LogError("GetExp=" + GteExp);

        //动画形式增加经验
        UpLevelClass UpLevelClass = new UpLevelClass();
        // This snapshot of the old level and experience must be taken before MyUser is overwritten
        // below, because the animation runs later over several frames and starts from these
        // values.
        UpLevelClass.OldLevel = Root.data.MyUser.Level;
        UpLevelClass.OldcurrentExp = Root.data.MyUser.CurrentExperience;
        UpLevelClass.OldUpNeedExp = Root.data.MyUser.UpGradeExperience;
        UpLevelClass.NewLevel = UpLevel;
        UpLevelClass.NewcurrentExp = ExpCurValue;
        UpLevelClass.GteExp = GteExp;
        // Example: ExpCurValue 120 and Totalexp 500 give a new total of 620, the same value later
        // stored in TotalExperience.
        UpLevelClass.NewTotalExperience = ExpCurValue + Totalexp;
        UpLevelClass.UpLevel = Main.Find("Game/GameOver/Midle/EXP/Process").gameObject;
        UpLevelClass.LevelText = Main.Find("Game/GameOver/Midle/UserLevel").gameObject;
        UpLevelClass.UpLevelText = null;
        if (Chapter == 2)
        {
            // Only chapter code 2 animates. StartCoroutine by string looks up a coroutine named
            // UpLevel on this component and passes the snapshot as its single argument.
            StartCoroutine("UpLevel", UpLevelClass);
            //结算界面奖励道具归零，（怪物本来返的是0）
            Main.Find("Game/GameOver/Midle/Gold_text").GetComponent<Text>().text = "+0";
            Main.Find("Game/GameOver/Midle/Malls_text").GetComponent<Text>().text = "+0";
        }

        // Commits the new values for every chapter code after the snapshot, so the stored user is
        // current even when no animation runs.
        Root.data.MyUser.Level = UpLevel;
        Root.data.MyUser.CurrentExperience = ExpCurValue;
        Root.data.MyUser.TotalExperience = ExpCurValue + Totalexp;
        Root.data.MyUser.UpGradeExperience = Totalexp;

    }
    //重复领取道具提示
    public void GoodsReceiveBack(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int msgCount = protocol.GetInt(start, ref start);
        // Finds the open chapter page by checking Chapter1 to Chapter7 and skipping Chapter6. The
        // last active one wins: if Chapter2 and Chapter5 are both active, Chapter becomes 5. With
        // none active, Chapter stays 0.
        int Chapter = 0;
        for (int i = 1; i < 8; i++)
        {
            if (i == 6)
            {
                continue;
            }
            if (Main.Find("Chapter" + i).gameObject.activeSelf)
            {
                Chapter = i;
            }

        }
        // Notice box from the same prefab, placed under Tips when that node exists.
        GameObject tips = Resources.Load<GameObject>("other/Message");
        GameObject Message = GameObject.Instantiate(tips);
        Transform Tips = Main.parent.parent.Find("Tips");
        if (Tips != null)
        {
            Message.transform.SetParent(Tips, false);
        }
        string str = "该道具已发放重复领取不重新获得！";
        Message.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
        Message.transform.Find("Message/Body/Text").GetComponent<Text>().text = str;
        Button YesBtn = Message.transform.Find("Message/Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        // The lambda captures Chapter after the loop has finished, so Yes passes the page found
        // above to NextPlan.
        YesBtn.onClick.AddListener(() =>
        {
            NextPlan(YesBtn.transform, Chapter);

        });
        Button NoBtn = Message.transform.Find("Message/No").GetComponent<Button>();
        NoBtn.onClick.RemoveAllListeners();
        NoBtn.interactable = false;

        // Same queue rule: the notice waits hidden if another box is already listed.
        if (MessageList.Count >= 1)
        {
            Message.SetActive(false);
            MessageList.Add(Message.gameObject);
        }
        else
        {
            MessageList.Add(Message.gameObject);
        }
    }

    //关闭页面
    public void OnCloseClick()
    {
        Close();
    }

    /// <summary>
    /// Waits 0.9 and then 4 seconds, 4.9 seconds in total, before running YesBtnClick once.
    /// </summary>
    IEnumerator Get4Role()
    {

        yield return new WaitForSeconds(0.9f);
        yield return new WaitForSeconds(4f);
        YesBtnClick();
    }
    /// <summary>
    /// Binds both the Chapter4 mask button and the full-screen Game/Background button to PlanClick4
    /// with the same seven node references, then advances once right away. Listeners are cleared
    /// before adding, so repeated calls do not stack handlers and each click calls PlanClick4 only
    /// once.
    /// </summary>
    public void YesBtnClick()
    {
        
        //第四章
        {
            GameObject Chapter4 = Main.Find("Chapter4").gameObject;
            Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();

            Transform Btn = Chapter4.transform.Find("MsgPlan/Mask");//点击遮罩
            Btn.GetComponent<Button>().onClick.RemoveAllListeners();
            GameObject BtnBG = Main.Find("Game/Background").gameObject;//全屏点击
            Btn.GetComponent<Button>().onClick.RemoveAllListeners();
            Btn.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });

            // Transition None stops the background button from tinting or swapping its sprite when
            // pressed, so the full-screen click area stays invisible.
            BtnBG.GetComponent<Button>().transition = Selectable.Transition.None;
            BtnBG.GetComponent<Button>().onClick.RemoveAllListeners();
            BtnBG.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });

            PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);

        }
    }
    
    ///＜summary＞
    /// ＜新手章节 游戏结束＞
    /// ＜/summary＞
    /// ＜param name="ShopMessageObj">新手没有商店 传null＜/param＞
    public void NoviceGameOver(GameObject ShopMessageObj)
    {
        // StepVal is raised before PlanClick4 runs on the Chapter4 nodes.
        StepVal++;
        Debug.LogError("第四章新手场游戏结束确认按钮单击事件");
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text Myssage1_text = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text Myssage2_text = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick4(Chapter4, Message1, Myssage1_text, Img1, Message2, Myssage2_text, Img2);

        // Destroys the box handed in by the caller, then removes the head of MessageList.
        Destroy(ShopMessageObj);
        if (MessageList.Count > 0)
        {
            MessageList.RemoveAt(0);
        }
        // After the head is removed, the next queued box, if any, is made visible; this is what
        // releases boxes hidden by the queue rule.
        if (MessageList.Count != 0)
        {
            MessageList[0].SetActive(true);
        }
        // Closes the settlement canvas when the Canvas object carries a SettlementCanvas
        // component.
        SettlementCanvas SCanvas = GameObject.Find("Canvas").GetComponent<SettlementCanvas>();
        if(SCanvas != null)
        {
            SCanvas.OnCloseClick();
        }

    }

    /// <summary>
    /// Polls every 0.1 seconds until an active object named Message(Clone) exists (GameObject.Find
    /// ignores inactive objects). It then adds DailyTasksCanvas4_Close to that box's Yes button,
    /// alongside any listeners already there, and leaves the loop.
    /// </summary>
    IEnumerator Message_YesOnClick4()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject dailyTasksCanvas = GameObject.Find("Message(Clone)");
            if (dailyTasksCanvas != null)
            {
                Transform Message_Yes = dailyTasksCanvas.transform.Find("Message/Yes");
                Message_Yes.GetComponent<Button>().onClick.AddListener(() =>
                {
                    DailyTasksCanvas4_Close();
                });
                break;
            }
        }
        StopCoroutine("Message_YesOnClick");

        yield return 0;

    }



}
