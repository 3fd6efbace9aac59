/*
 * Chapter 5 of the canvas tutorial: it walks the player through activating players on the role
 * screen, then joining a match, reading the room data and confirming the settlement screen, and
 * finally opens chapter 6. Progress is held in the shared StepVal counter, and each dialogue click
 * goes through PlanClick5 with the chapter's message bubbles, texts and portraits. Panels opened
 * by PanelMgr are found by their "(Clone)" names under Main.parent, so coroutines poll every 0.1
 * to 0.5 seconds until a panel exists and then attach listeners to its buttons. Click handlers and
 * the server reply handler push StepVal forward.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    public void SkipClick5()
    {
        // The chapter's two speakers are looked up again on every call, so the lambdas below
        // capture the current objects rather than any cached ones.
        GameObject chapter5 = Main.Find("Chapter5").gameObject;
        Transform message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text text1= Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();

        Transform message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        // Skipping only moves progress forward: below step 83 it jumps to 83 and shows the
        // postman's line about joining or creating rooms, with the player's own bubble hidden; at
        // 83 or later the dialogue state is left as it is.
        if (StepVal<83)
        {
            StepVal = 83;
             
            message1.gameObject.SetActive(false);
            Img1.gameObject.SetActive(false);
            message2.gameObject.SetActive(true);
            Img2.gameObject.SetActive(true);
            text2.text = "邮差：在经典场中，既可以随机加入比赛房间，也可自行创建房间。就让我们先去实际比赛中体验一下吧~";
            Img2.sprite = UserNoLight[25];
        }
        var btn = chapter5.transform.Find("MsgPlan/Mask");
        var Background = Main.Find("Game/Background").gameObject;
        if (Background != null)
        {
            // The Game/Background object gets a Button so that a click anywhere on the background
            // also advances the dialogue.
            Background.AddComponent<Button>();
        }
        // Existing listeners are removed first, so repeated skips don't stack several PlanClick5
        // calls on a single click.
        btn.GetComponent<Button>().onClick.RemoveAllListeners();
        btn.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick5(chapter5, message1, text1, Img1, message2, text2, Img2);
        });
        // Transition None keeps the background from tinting when it is clicked.
        Background.GetComponent<Button>().transition = Selectable.Transition.None;
        Background.GetComponent<Button>().onClick.RemoveAllListeners();
        Background.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick5(chapter5, message1, text1, Img1, message2, text2, Img2);
        });

        // One call right away shows the next line without waiting for a click.
        PlanClick5(chapter5, message1,text1,Img1,message2,text2,Img2);
    }

    IEnumerator WaitWin()
    {
        yield return new WaitForSeconds(1.5f);

    }

    /// <summary>
    /// Bobs the pointing hand 5 units above and below its parent's origin every half second, for 20
    /// cycles (about 20 seconds), while the RoleFromCanvas panel is still open.
    /// </summary>
    IEnumerator HandUpAndDown5(GameObject HandObj)
    {
        Vector3 post = new Vector3(0, 0, 0);
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(.5f);
            Transform RoleMain = Main.parent.Find("RoleFromCanvas(Clone)");
            // Once the role panel is gone, the hand is no longer moved.
            if (RoleMain == null)
            {
                StopCoroutine("HandUpAndDown5");
            }
            else if (HandObj != null)
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
            }  
            yield return new WaitForSeconds(.5f);
            Transform RoleMain1 = Main.parent.Find("RoleFromCanvas(Clone)");
            if (RoleMain1 == null)
            {
                StopCoroutine("HandUpAndDown5");
            }
            else if (HandObj != null)
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);
            }     
        }
        StopCoroutine("HandUpAndDown5");
    }
    /// <summary>
    /// Same bobbing as HandUpAndDown5, but for 6 cycles (about 6 seconds), and it checks for the
    /// RoomList panel instead.
    /// </summary>
    IEnumerator HandUpAndDown5_1(GameObject HandObj)
    {
        Vector3 post = new Vector3(0, 0, 0);
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(.5f);
            Transform RoleMain = Main.parent.Find("RoomList(Clone)");
            if (RoleMain == null)
            {
                StopCoroutine("HandUpAndDown5_1");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
            }
           
            yield return new WaitForSeconds(.5f);
            Transform RoleMain1 = Main.parent.Find("RoomList(Clone)");
            if (RoleMain1 == null)
            {
                StopCoroutine("HandUpAndDown5_1");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);
            }
        }
        StopCoroutine("HandUpAndDown5_1");
    }

    /// <summary>
    /// 房间列表中随机加入房间用。
    /// </summary>
    public void  RoomList_QuickJoinRoom()
    {
        // The request is written as the protocol name, the user ID, then the action code 3 for
        // matching.
        ProtocolBytes protocol = new ProtocolBytes();
        //协议名
        protocol.AddString("CSLogic_TeacherEnd");
        //角色ID
        protocol.AddInt(Root.data.MyUser.ID);
        //3 表示匹配
        protocol.AddInt(3);
        NetMgr.srvConn.Send(protocol);
        var btn = Main.transform.Find("Chapter5/MsgPlan/Mask");
        // Clearing the mask listeners stops tutorial dialogue clicks from advancing while the
        // match request is pending.
        btn.GetComponent<Button>().onClick.RemoveAllListeners();

        MainCanvas canvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
     
        if (canvas != null)
        {
            canvas.Close_other();
        }

    }
    /// <summary>
    /// 保证选房间界面出现以后能够点击QuickJoinRoom按钮
    /// </summary>
    IEnumerator ButtonCanUse5()
    {
        // Checks every half second until the RoomList panel and its Bottom/QuickJoinRoom button
        // exist.
        while (true)
        {
            Transform RoomListMain = Main.parent.Find("RoomList(Clone)");
            Transform Btn = RoomListMain != null ? RoomListMain.Find("Bottom/QuickJoinRoom") : null;
            Button Btn_Click = Btn != null ? Btn.GetComponent<Button>() : null;
            if (Btn_Click != null)
            {
                // AddListener keeps the button's own listeners, so the tutorial's request is sent
                // in addition to whatever the button already does.
                Btn_Click.GetComponent<Button>().onClick.AddListener(RoomList_QuickJoinRoom);
                break;
            }
            GameObject obj = GameObject.Find("Room(Clone)");
            yield return new WaitForSeconds(.5f);           
        }
        yield return 0;
        StopCoroutine("ButtonCanUse5");
    }
    /// <summary>
    /// 打开玩家界面并且激活一个阅客
    /// </summary>
    public void ActiveYueKe()
    {
        // The role panel is opened first because everything below looks it up by its "(Clone)"
        // name.
        PanelMgr.instance.OpenPanel<RoleFromCanvas>("RoleFromCanvas",Root.data);
        Transform RoleMain = Main.parent.Find("RoleFromCanvas(Clone)");
        Transform Content = RoleMain.Find("RoleList/Makes/Content");

        // Counts activated roles whose ID is 2 or 7; with none, Close is disabled so the player
        // cannot leave before activating one.
        int Num = 0;
        foreach (Role r in Root.data.RoleInfoList)
        {
            if (r.roleId == 2 || r.roleId == 7)
            {
                if (r.isActivate == (int)Role.IsActivateRole.Active)
                {
                    Num++;
                }
            }
        }
        if (Num == 0)
        {
            RoleMain.Find("Close").GetComponent<Button>().interactable = false;
        }else
        {
            // When an activated role already exists, that step counts as done and the tutorial
            // moves past it.
            StepVal++;
            Main.parent.Find("RoleFromCanvas(Clone)/Close").GetComponent<Button>().interactable = true;
        }

        // Scrolls the role list so the People1 row holding user2 is in view.
        Content.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 323f);

        Transform user2 = Content.Find("People1/user2");

        GameObject obj = Resources.Load<GameObject>("Image/Teacher/HandObj");
        GameObject HandObj = GameObject.Instantiate(obj);
        HandObj.transform.SetParent(user2, false);
        HandObj.transform.localPosition = new Vector3(0, 0, 0);
        StartCoroutine("HandUpAndDown5", HandObj);
        // The first click on user2 removes the pointing hand through DestroyHand.
        user2.GetComponent<Button>().onClick.AddListener(() =>
        {
            DestroyHand(HandObj);
        });


        // Starts watching for the activation success message, which leads on to IEActiveUser_2.
        StartCoroutine("IEActiveUser");
    }

    /// <summary>
    /// Same as ActiveYueKe, but the list is not scrolled and clicking user2 does not remove the
    /// hand.
    /// </summary>
    public void ActiveUser()
    {
        PanelMgr.instance.OpenPanel<RoleFromCanvas>("RoleFromCanvas",  Root.data);
        Transform RoleMain = Main.parent.Find("RoleFromCanvas(Clone)");
        Transform Content = RoleMain.Find("RoleList/Makes/Content");

        int Num = 0;
        foreach (Role r in Root.data.RoleInfoList)
        {
            if (r.roleId == 2 || r.roleId == 7)
            {
                if (r.isActivate == (int)Role.IsActivateRole.Active)
                {
                    Num++;
                }
            }
        }
        if (Num == 0)
        {
            RoleMain.Find("Close").GetComponent<Button>().interactable = false;
        }
        else
        {
            StepVal++;
            Main.parent.Find("RoleFromCanvas(Clone)/Close").GetComponent<Button>().interactable = true;
        }


        Transform user2 = Content.Find("People1/user2");

        GameObject obj = Resources.Load<GameObject>("Image/Teacher/HandObj");
        GameObject HandObj = GameObject.Instantiate(obj);
        HandObj.transform.SetParent(user2, false);
        HandObj.transform.localPosition = new Vector3(0, 0, 0);
        StartCoroutine("HandUpAndDown5", HandObj);


        StartCoroutine("IEActiveUser");
    }

    /// <summary>
    /// Every 0.1 seconds, plus 0.3 more while the role panel is open, reads the popup text; if the
    /// panel is closed the loop keeps polling at 0.1 seconds.
    /// </summary>
    private IEnumerator IEActiveUser()
    {
        while (true)
        {         
            yield return new WaitForSeconds(.1f);
            Transform RoleCanvasMain = Main.parent.Find("RoleFromCanvas(Clone)");
            if (RoleCanvasMain != null)
            {
                Transform ShowText = RoleCanvasMain.Find("Message(Clone)/Message/Body/Text");
                if (ShowText != null)
                {
                    string str = ShowText.GetComponent<Text>().text;
                    // Only a message that starts with the activation-success prefix counts, so
                    // other popups in the same slot are ignored.
                    if (str != null && str.StartsWith("恭喜你，成功激活球员", StringComparison.Ordinal))
                    {
                        Button YesButton = RoleCanvasMain.Find("Message(Clone)/Message/Yes").GetComponent<Button>();
                        GameObject MessageObj = GameObject.Find("Message(Clone)");
                        // The success popup's Yes button then runs IEActiveUser_2, which decides
                        // whether another activation is needed.
                        YesButton.onClick.AddListener(IEActiveUser_2);
                        StopCoroutine("IEActiveUser");
                        break;
                    }
                }
                yield return new WaitForSeconds(.3f);
            }
        }
       
    }
    /// <summary>
    /// If role 2 is still not activated, the list is scrolled to y 333 and the hand points at user2
    /// again; the success watcher is restarted in either case.
    /// </summary>
    public void IEActiveUser_1()
    {
        Transform Content = Main.parent.Find("RoleFromCanvas(Clone)/RoleList/Makes/Content");
        foreach (Role r in Root.data.RoleInfoList)
        {     
               // The break means at most one hand is created, even if the list holds several
               // matching entries.
               if (r.roleId == 2 && r.isActivate == (int)Role.IsActivateRole.NotActivated)
               {
                   Content.localPosition = new Vector3(Content.localPosition.x, 333, Content.localPosition.z);
                   Transform user2 = Content.Find("People1/user2");

                   GameObject obj = Resources.Load<GameObject>("Image/Teacher/HandObj");
                   GameObject HandObj = GameObject.Instantiate(obj);
                   HandObj.transform.SetParent(user2, false);
                   HandObj.transform.localPosition = new Vector3(0, 0, 0);
                   StartCoroutine("HandUpAndDown5", HandObj);
                   break;
               }
        }
        StartCoroutine("IEActiveUser");
    }
    public void IEActiveUser_2()
    {
        // Both role 2 and role 7 must be active. Example: role 2 active and role 7 not gives num
        // 1, so IEActiveUser_1 runs; it adds no hand, because role 2 is already active, but it
        // restarts the watcher for the next activation.
        int num = 0;     
        foreach (Role r in Root.data.RoleInfoList)
        {
            if (r.roleId == 2 || r.roleId == 7)
            {
                if (r.isActivate == (int)Role.IsActivateRole.Active)
                {
                    num++;
                }
            }
        }
        if (num < 2)
        {
            IEActiveUser_1();
        }
        else
        {
            // With both roles active, watching for further success messages ends.
            StopCoroutine("IEActiveUser");
            Transform Content = Main.parent.Find("RoleFromCanvas(Clone)/Close");
            Transform Mask = Main.parent.Find("RoleFromCanvas(Clone)/Mask");
            if (Content != null)
            {
                GameObject chapter5 = Main.Find("Chapter5").gameObject;
                Transform message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
                Text text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
                Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();

                Transform message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
                Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
                Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
            }
        }
        // Close is enabled on every path, even when fewer than two roles are active.
        Main.parent.Find("RoleFromCanvas(Clone)/Close").GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// 激活用户成功以后的yes
    /// </summary>
    public void YesOnclick(Transform obj)
    {
        // The passed popup is destroyed before the panel closes, and then an effect sound plays if
        // a Root object with a Music component exists.
        Destroy(obj.gameObject);
        Close();
            //播放声音
        GameObject obj1 = GameObject.Find("Root");
        if (obj1 != null)
        {
            Music player = obj1.GetComponent<Music>();
            player.PlayEffectMusic(0);
        }

    }


    /// <summary>
    /// 收到服务端返回进入赛前交互设置页包。
    /// </summary>
    public void BackDataGotoGameLayout(ProtocolBase protoBase)
    {
        // Each read advances start through ref, so fields must be read in the exact order the
        // server wrote them.
        int start = 0;
        ProtocolBytes data = (ProtocolBytes)protoBase;
        string protocolName = data.GetString(start, ref start);

        // Category and ResultCode are not stored, but reading them is still needed to move the
        // offset past them.
        int Category = data.GetInt(start, ref start);

        int RoomType = data.GetInt(start, ref start);
        int ResultCode = data.GetInt(start, ref start);

        int RoomID = data.GetInt(start, ref start);
        int OutTiem = data.GetInt(start, ref start);
        int UserNumber = data.GetInt(start, ref start);

        Root.data.matcRoom.RoomType = RoomType;

        Root.data.matcRoom.RoomID = RoomID;
        Root.data.matcRoom.OutTiem = OutTiem;
        Root.data.matcRoom.UserNumber = UserNumber;

        // UserInfoList must already hold at least UserNumber entries, because entries are
        // overwritten by index rather than added. Example: UserNumber 3 fills indices 0 to 2.
        for (int i = 0; i < UserNumber; i++)
        {
            int ID = data.GetInt(start, ref start);
            string Name = data.GetString(start, ref start);
            int Level = data.GetInt(start, ref start);
            int Postion = data.GetInt(start, ref start);
            int RoleID = data.GetInt(start, ref start);
            Root.data.matcRoom.UserInfoList[i].ID = ID;
            Root.data.matcRoom.UserInfoList[i].userName = Name;
            Root.data.matcRoom.UserInfoList[i].Level = Level;
            Root.data.matcRoom.UserInfoList[i].Postion = Postion;
            Root.data.matcRoom.UserInfoList[i].RoleID = RoleID;
        }



        // The GameLayout panel is opened only after matcRoom is filled, so it sees the new room
        // data.
        PanelMgr.instance.OpenPanel<GameLayout>("GameLayout",Root.data);
        StepVal++;
    }

    /// <summary>
    /// 当结算面板出现以后让yes按钮可以点击
    /// </summary>
    private IEnumerator SettlementCanvas_YesBtn()
    {
        // Checks every 0.1 seconds until the settlement panel appears, then hooks its OK button to
        // continue the tutorial dialogue.
        while (true)
        {
            yield return new WaitForSeconds(.1f);
            Transform SettlementCanvas = Main.parent.Find("SettlementCanvas(Clone)");

            if (SettlementCanvas != null)
            {
                Button YesButton = SettlementCanvas.Find("OKBtn").GetComponent<Button>();
                YesButton.onClick.AddListener(SettlementPanleYesOnClick);
                break;

            }
        }
        
        StopCoroutine("SettlementCanvas_YesBtn");
        yield return 0;
    }
    public  void SettlementPanleYesOnClick()
    {
        // Clicking OK on the settlement screen shows the next chapter 5 dialogue line, using
        // freshly looked-up speaker objects.
        GameObject chapter5 = Main.Find("Chapter5").gameObject;
        Transform message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();

        Transform message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick5(chapter5, message1, text1, Img1, message2, text2, Img2);
    }
    public void StartOpenChapter6()
    {
        GameObject chapter6 = Main.Find("Chapter6").gameObject;

        Transform message1 = Main.Find("Chapter6/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter6/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter6/MsgPlan/MyRole").GetComponent<Image>();
        
        Transform message2 = Main.Find("Chapter6/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter6/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter6/MsgPlan/OtherRole").GetComponent<Image>();
        // The chapter is activated and the mask is given a Button if it has none, so clicks there
        // can advance the chapter 6 dialogue.
        chapter6.gameObject.SetActive(true);
        var btn = chapter6.transform.Find("MsgPlan/Mask");
        btn.gameObject.SetActive(true);

        if (btn.GetComponent<Button>() == null)
        {
            btn.gameObject.AddComponent<Button>();
        }
        // Old listeners are removed before the new one is added, so repeated opens don't advance
        // the dialogue several steps per click.
        btn.GetComponent<Button>().onClick.RemoveAllListeners();
        btn.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick6(chapter6, message1, text1, Img1, message2, text2, Img2);
        });
        
        // The first chapter 6 line is shown right away; later lines come from mask clicks.
        PlanClick6(chapter6, message1, text1, Img1, message2, text2, Img2);

        // The chapter's Skip button is rewired to SkipClick6, replacing any earlier handler.
        var skipb = chapter6.transform.Find("Skip").GetComponent<Button>();
        skipb.onClick.RemoveAllListeners();
        skipb.onClick.AddListener(() =>
        {
            SkipClick6();
        });
    }
}
