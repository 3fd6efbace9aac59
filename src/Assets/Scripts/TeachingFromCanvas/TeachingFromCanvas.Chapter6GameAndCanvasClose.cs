/*
 * Drives the scripted tutorial around a match and the hall screens. It fills the Game panel with a
 * fixed score and six fixed player panels and clears leftover cards. It strips listeners from hall
 * and room-list buttons so that only the tutorial's chosen button responds, and parents a loaded
 * hand object onto that button. Polling coroutines wait for a named "(Clone)" canvas to appear
 * before wiring its Close and Mask buttons to a step handler. The step handlers change the shared
 * StepVal counter and pass one chapter's MsgPlan nodes to the matching PlanClick method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// 开始比赛
    /// </summary>
    public void InitGamePanel6()
    {
        Transform Game = Main.Find("Game");
        Game.gameObject.SetActive(true);

        Game.Find("Midle/Score/HomeTeamScore").GetComponent<Text>().text = "09"; //比分  
        Game.Find("Midle/Score/VisitingTeamScore").GetComponent<Text>().text = "06";
        Transform Player1 = Game.Find("Player1");
        Player1.Find("UserName").GetComponent<Text>().text = "加嫂"; //姓名
        Player1.Find("State").GetComponent<Text>().text = "盯防"; //状态
        Player1.Find("CardNumber").GetComponent<Text>().text = "5"; //手牌数
        Player1.Find("HitRate").GetComponent<Text>().text = "60%"; //命中率
        Player1.Find("CurrentRegion").GetComponent<Text>().text = "禁区"; //当前位置

        // Only Player1 to Player3 are given a 180° Y rotation. Instantiate is called without a
        // parent, so that rotation is the world one. SetParent with worldPositionStays false then
        // keeps it as the local rotation under userImg. Player4 to Player6 keep the prefab's own
        // rotation.
        GameObject headPortrait = Instantiate(DynamicHeadPortrait[30], Vector3.zero, Quaternion.Euler(0, 180, 0)) as GameObject;     //头像Obj
        Transform userImg = Player1.Find("userImg");
        // Every current child of userImg, such as an avatar from an earlier call, is handed to the
        // DeleteCard coroutine. The new avatar is parented only after this loop, so it is not
        // among the enumerated children.
        foreach (Transform child in userImg)
        {
            StartCoroutine("DeleteCard", child);
        }
        headPortrait.transform.SetParent(Player1.Find("userImg"), false);

        Player1.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player1.Find("MySelf").gameObject.SetActive(false);
        Player1.Find("TimeProgressBar").gameObject.SetActive(false);
        Player1.Find("Flame").gameObject.SetActive(false);

        Transform Player2 = Game.Find("Player2");
        Player2.Find("UserName").GetComponent<Text>().text = "邮差"; //姓名
        Player2.Find("State").GetComponent<Text>().text = "盯防"; //状态
        Player2.Find("CardNumber").GetComponent<Text>().text = "5"; //手牌数
        Player2.Find("HitRate").GetComponent<Text>().text = "20%"; //命中率
        Player2.Find("CurrentRegion").GetComponent<Text>().text = "两分区"; //当前位置

        GameObject headPortrait2 = Instantiate(DynamicHeadPortrait[25], Vector3.zero, Quaternion.Euler(0, 180, 0)) as GameObject;     //头像Obj
        Transform userImg2 = Player2.Find("userImg");
        foreach (Transform child in userImg2)
        {
            StartCoroutine("DeleteCard", child);
        }
        headPortrait2.transform.SetParent(Player2.Find("userImg"), false);

        Player2.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player2.Find("MySelf").gameObject.SetActive(false);
        Player2.Find("TimeProgressBar").gameObject.SetActive(false);
        Player2.Find("Flame").gameObject.SetActive(false);

        Transform Player3 = Game.Find("Player3");
        Player3.Find("UserName").GetComponent<Text>().text = "关键先生"; //姓名
        Player3.Find("State").GetComponent<Text>().text = "盯防"; //状态
        Player3.Find("CardNumber").GetComponent<Text>().text = "5"; //手牌数
        Player3.Find("HitRate").GetComponent<Text>().text = "0%"; //命中率
        Player3.Find("CurrentRegion").GetComponent<Text>().text = "三分区"; //当前位置

        GameObject headPortrait3 = Instantiate(DynamicHeadPortrait[13], Vector3.zero, Quaternion.Euler(0, 180, 0)) as GameObject;     //头像Obj
        Transform userImg3 = Player3.Find("userImg");
        foreach (Transform child in userImg3)
        {
            StartCoroutine("DeleteCard", child);
        }
        headPortrait3.transform.SetParent(Player3.Find("userImg"), false);

        Player3.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player3.Find("MySelf").gameObject.SetActive(false);
        Player3.Find("TimeProgressBar").gameObject.SetActive(false);
        Player3.Find("Flame").gameObject.SetActive(false);

        Transform Player4 = Game.Find("Player4");
        Player4.Find("UserName").GetComponent<Text>().text = "唯安"; //姓名
        Player4.Find("State").GetComponent<Text>().text = "被盯防"; //状态
        Player4.Find("CardNumber").GetComponent<Text>().text = "5"; //手牌数
        Player4.Find("HitRate").GetComponent<Text>().text = "20%"; //命中率
        Player4.Find("CurrentRegion").GetComponent<Text>().text = "禁区"; //当前位置

        // No position or rotation is passed here, unlike for the first three players, so this
        // avatar keeps the prefab's transform values.
        GameObject headPortrait4 = Instantiate(DynamicHeadPortrait[32]) as GameObject;     //头像Obj
        Transform userImg4 = Player4.Find("userImg");
        foreach (Transform child in userImg4)
        {
            StartCoroutine("DeleteCard", child);
        }
        headPortrait4.transform.SetParent(Player4.Find("userImg"), false);

        Player4.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player4.Find("MySelf").gameObject.SetActive(false);
        Player4.Find("TimeProgressBar").gameObject.SetActive(false);
        Player4.Find("Flame").gameObject.SetActive(false);

        Transform Player5 = Game.Find("Player5");
        Player5.Find("UserName").GetComponent<Text>().text = "亦梦"; //姓名
        Player5.Find("State").GetComponent<Text>().text = "被盯防"; //状态
        Player5.Find("CardNumber").GetComponent<Text>().text = "5"; //手牌数
        Player5.Find("HitRate").GetComponent<Text>().text = "40%"; //命中率
        Player5.Find("CurrentRegion").GetComponent<Text>().text = "三分区"; //当前位置

        GameObject headPortrait5 = Instantiate(DynamicHeadPortrait[24]) as GameObject;     //头像Obj
        Transform userImg5 = Player5.Find("userImg");
        foreach (Transform child in userImg5)
        {
            StartCoroutine("DeleteCard", child);
        }
        headPortrait5.transform.SetParent(Player5.Find("userImg"), false);

        Player5.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player5.Find("MySelf").gameObject.SetActive(false);
        Player5.Find("TimeProgressBar").gameObject.SetActive(false);
        Player5.Find("Flame").gameObject.SetActive(false);

        Transform Player6 = Game.Find("Player6");
        Player6.Find("UserName").GetComponent<Text>().text = "悦可"; //姓名
        Player6.Find("State").GetComponent<Text>().text = "被盯防"; //状态
        Player6.Find("CardNumber").GetComponent<Text>().text = "5"; //手牌数
        Player6.Find("HitRate").GetComponent<Text>().text = "20%"; //命中率
        Player6.Find("CurrentRegion").GetComponent<Text>().text = "两分区"; //当前位置

        GameObject headPortrait6 = Instantiate(DynamicHeadPortrait[4]) as GameObject;     //头像Obj
        Transform userImg6 = Player6.Find("userImg");
        foreach (Transform child in userImg6)
        {
            StartCoroutine("DeleteCard", child);
        }
        headPortrait6.transform.SetParent(Player6.Find("userImg"), false);

        Player6.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player6.Find("MySelf").gameObject.SetActive(false);
        Player6.Find("TimeProgressBar").gameObject.SetActive(false);
        Player6.Find("Flame").gameObject.SetActive(false);

        //清除桌上的牌
        Transform MyselfCardTransform = Main.Find("Game/Midle/MySelfCard");
        // Runs from the last child down to the first because each SetParent call removes a child
        // from MyselfCardTransform and shifts the indices after it. With three cards, c takes the
        // values 2, 1 and 0, and every index still points to a remaining child.
        for (int c = MyselfCardTransform.childCount - 1; c >= 0; c--)
        {
            Transform child = MyselfCardTransform.GetChild(c);
            // Moves the card under Main and hides it before DeleteCard is started. This takes the
            // card out of the card area at once, without waiting for the coroutine.
            child.SetParent(Main, false);
            child.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", child);
        }
        // RemoveAt followed by i-- keeps i at 0, so every element is processed and the list ends
        // up empty. With three cards, Count goes 3, 2, 1, 0 and each pass handles the element at
        // index 0.
        for (int i = 0; i < PlayerOutCard_obj.Count; i++)
        {
            PlayerOutCard_obj[i].transform.SetParent(Main, false);
            PlayerOutCard_obj[i].SetActive(false);
            StartCoroutine("DeleteCard", PlayerOutCard_obj[i].transform);
            PlayerOutCard_obj.RemoveAt(i);
            i--;
        }
        Transform SystemHint = Game.Find("Midle/SystemHint");
        SystemHint.gameObject.SetActive(false);
    }

    /// <summary>
    /// Prepares the hall for the tutorial. It removes the runtime listeners from every listed hall
    /// button, adds b_ClassicRoom_Btn to the classic-room button and puts a hand object on that
    /// button. It expects a "MainCanvas(Clone)" object next to Main under the same parent.
    /// </summary>
    public void GoToGoTo()
    {
        Transform MainCanvas = Main.parent.Find("MainCanvas(Clone)");
        Transform HallSceneCanvas = MainCanvas;
        HallSceneCanvas.Find("b_Masonry").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Gold").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Email").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Activity").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_SportsRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_NewmanRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Friends").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_VIPLevel").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_UserMessage").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Role").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Teaching").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_RankingList").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Settings").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Package").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Task").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_Malls").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("b_MasonryRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        HallSceneCanvas.Find("Rule").GetComponent<Button>().onClick.RemoveAllListeners();
        // b_ClassicRoom is not in the cleared list, so its existing listeners stay and the
        // tutorial handler is added after them.
        Button ClassicRoomBtn = HallSceneCanvas.Find("b_ClassicRoom").GetComponent<Button>();
        ClassicRoomBtn.onClick.AddListener(b_ClassicRoom_Btn);

        // The hand prefab is loaded from a Resources path. Resources.Load returns null when
        // nothing exists at that path, and Instantiate would then throw.
        GameObject Hand = Resources.Load<GameObject>("Image/Teacher/HandObj");//加载手
        GameObject hands = GameObject.Instantiate(Hand) as GameObject;
        hands.transform.SetParent(ClassicRoomBtn.transform, false);

        // Started by its string name, so only StopCoroutine with the same string can stop it.
        StartCoroutine("HandUpAndDown6_1", hands);
    }

    /// <summary>
    /// Shows the hall's Mask and reparents the named button under it with worldPositionStays true.
    /// The button keeps its screen position and now sits inside the Mask subtree. A click on it
    /// later calls SetParent, which undoes this.
    /// </summary>
    public void GoToGoToMain(string BtnName)
    {
        Transform MainCanvas = Main.parent.Find("MainCanvas(Clone)");
        Transform HallSceneCanvas = MainCanvas;
        Transform Mask = HallSceneCanvas.Find("Mask");
        Mask.gameObject.SetActive(true);
        Button btn = HallSceneCanvas.Find(BtnName).GetComponent<Button>();
        btn.transform.SetParent(Mask, true);
        btn.onClick.AddListener(SetParent);
        // For b_SportsRoom the restore listener goes on its inner ShowSportsBtn instead. The outer
        // button's listener is removed, so only the inner one restores the layout.
        if (BtnName == "b_SportsRoom")
        {
            btn.onClick.RemoveListener(SetParent);
            btn.transform.Find("ShowSportsBtn").GetComponent<Button>().onClick.AddListener(SetParent);
        }
    }
    /// <summary>
    /// Reverses GoToGoToMain. It expects the highlighted button to be the Mask's first child and
    /// moves that child back under the hall canvas. Unity appends a reparented transform as the
    /// last child. Moving the Mask away and then back under HallSceneCanvas therefore places it
    /// after the returned button in sibling order, and the Mask is hidden afterwards.
    /// </summary>
    public void SetParent()
    {
        Transform MainCanvas = Main.parent.Find("MainCanvas(Clone)");
        Transform HallSceneCanvas = MainCanvas;
        Transform Mask = HallSceneCanvas.Find("Mask");
        Mask.GetChild(0).SetParent(HallSceneCanvas, false);
        Mask.SetParent((HallSceneCanvas.GetChild(0)), false);
        Mask.SetParent(HallSceneCanvas, false);
        Mask.gameObject.SetActive(false);
    }
    /// <summary>
    /// Opens the RoomList panel with Root.data. The lookup right after OpenPanel expects
    /// "RoomList(Clone)" to already sit under Main.parent. Quick join then runs two listeners in
    /// order: one opens the teaching canvas for "Room" at step 5, and ReMoveRoomList starts polling
    /// for the room screen.
    /// </summary>
    public void b_ClassicRoom_Btn()
    {
        PanelMgr.instance.OpenPanel<global::RoomList>("RoomList", Root.data);
        Transform RoomList = Main.parent.Find("RoomList(Clone)");
        Transform QuickJoinRoom = RoomList.Find("Bottom/QuickJoinRoom");
        QuickJoinRoom.GetComponent<Button>().onClick.RemoveListener(delegate ()
        {
            OpenTeachingCanvas("Room", 5);
        });
        QuickJoinRoom.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            OpenTeachingCanvas("Room", 5);
        });
        QuickJoinRoom.GetComponent<Button>().onClick.AddListener(ReMoveRoomList);

        // Clears paging, create-room and close listeners, so quick join is the only working action
        // on this panel during the tutorial.
        RoomList.Find("Bottom").transform.Find("DownPage").GetComponent<Button>().onClick.RemoveAllListeners();
        RoomList.Find("Bottom").transform.Find("UpPage").GetComponent<Button>().onClick.RemoveAllListeners();
        RoomList.Find("Bottom").transform.Find("CreatRoom").GetComponent<Button>().onClick.RemoveAllListeners();
        RoomList.Find("Close").GetComponent<Button>().onClick.RemoveAllListeners();

        GameObject Hand = Resources.Load<GameObject>("Image/Teacher/HandObj");//加载手
        GameObject hands = GameObject.Instantiate(Hand) as GameObject;
        hands.transform.SetParent(QuickJoinRoom, false);
        // Halves the hand so it fits the smaller quick-join button. It is set after SetParent, so
        // it is a local scale relative to that button.
        hands.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        StartCoroutine("HandUpAndDown6_2", hands);
    }
    /// <summary>
    /// Called from the quick-join button. It starts the polling coroutine by name, which lets the
    /// coroutine stop itself with the same string.
    /// </summary>
    public void ReMoveRoomList()
    {
        StartCoroutine("ButtonNotCanUse");
    }
    /// <summary>
    /// Waits until a "Room(Clone)" object exists, then removes all listeners from its Back and
    /// ChangeRoom buttons so the player cannot leave the room during the tutorial. The search runs
    /// before each half-second wait, so an object found is acted on 0.5 s later. An object first
    /// created during a wait is only seen on the next pass.
    /// </summary>
    private IEnumerator ButtonNotCanUse()
    {
        while (true)
        {
            GameObject Room = GameObject.Find("Room(Clone)");
            yield return new WaitForSeconds(.5f);
            if (Room == null)
            {
            }
            else
            {
                // Find paths are relative to the Room root, so "Right/ChangeRoom" must stay a
                // direct path in that prefab.
                Room.transform.Find("Back").GetComponent<Button>().onClick.RemoveAllListeners();
                Room.transform.Find("Right/ChangeRoom").GetComponent<Button>().onClick.RemoveAllListeners();
                StopCoroutine("ButtonNotCanUse");
                break;
            }
        }
        yield return 0;
    }

    /// <summary>
    /// Advances the tutorial after a won match. It raises StepVal by one and passes the Chapter5
    /// MsgPlan nodes to PlanClick5. It then destroys the given message object, drops the head of
    /// MessageList and shows the next queued message if one remains. Finally it closes the
    /// settlement screen and starts Message_YesOnClick by name.
    /// </summary>
    public void GameWin(GameObject ShopMessageObj)
    {
        StepVal++;
        GameObject Chapter5 = Main.Find("Chapter5").gameObject;
        Transform MyMessage = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text MyTxt = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image MyRole = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
        Transform OtherMessage = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text OtherTxt = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image OtherRole = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick5(Chapter5, MyMessage, MyTxt, MyRole, OtherMessage, OtherTxt, OtherRole);
        Destroy(ShopMessageObj);
        // The Count check makes this safe on an empty queue. With two messages, the first is
        // removed and the former second one becomes index 0 and is shown.
        if (MessageList.Count > 0)
        {
            MessageList.RemoveAt(0);
        }
        if (MessageList.Count != 0)
        {
            MessageList[0].SetActive(true);
        }
        // The settlement canvas is located by the scene-wide name "Canvas". GameObject.Find
        // returns null if no such object is active, and GetComponent would then throw before this
        // null check runs.
        SettlementCanvas settlementCanvas = GameObject.Find("Canvas").GetComponent<SettlementCanvas>();
        if (null != settlementCanvas)
        {
            settlementCanvas.OnCloseClick();
        }
        StartCoroutine("Message_YesOnClick");
    }
    /// <summary>
    /// Mirrors GameWin for the other outcome. It lowers StepVal by one instead of raising it and
    /// uses the Chapter6 nodes with PlanClick6. It does not start Message_YesOnClick.
    /// </summary>
    public void GameDis(GameObject ShopMessageObj)
    {
        StepVal--;
        GameObject Chapter6 = Main.Find("Chapter6").gameObject;
        Transform MyMessage = Main.Find("Chapter6/MsgPlan/MyMessage");
        Text MyTxt = Main.Find("Chapter6/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image MyRole = Main.Find("Chapter6/MsgPlan/MyRole").GetComponent<Image>();
        Transform OtherMessage = Main.Find("Chapter6/MsgPlan/OtherMessage");
        Text OtherTxt = Main.Find("Chapter6/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image OtherRole = Main.Find("Chapter6/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick6(Chapter6, MyMessage, MyTxt, MyRole, OtherMessage, OtherTxt, OtherRole);
        Destroy(ShopMessageObj);
        if (MessageList.Count > 0)
        {
            MessageList.RemoveAt(0);
        }
        if (MessageList.Count != 0)
        {
            MessageList[0].SetActive(true);
        }
        SettlementCanvas settlementCanvas = GameObject.Find("Canvas").GetComponent<SettlementCanvas>();
        if (null != settlementCanvas)
        {
            settlementCanvas.OnCloseClick();
        }
    }
    /// <summary>
    /// 关闭Canvas
    /// </summary>
    IEnumerator CloseCanvasBtn1(string CanvasName)
    {
        while (true)
        {
            yield return new WaitForSeconds(.1f);
            GameObject CanvasPanel = GameObject.Find(CanvasName + "(Clone)");
            if (CanvasPanel != null)
            {
                Transform Close = CanvasPanel.transform.Find("Close");
                Transform Mask = CanvasPanel.transform.Find("Mask");

                // RemoveListener matches listeners by delegate equality, and each anonymous
                // delegate written here is a separate instance.
                Close.GetComponent<Button>().onClick.RemoveListener(delegate ()
                {
                    Canvas_Close1("TechFromCanvas");
                });
                Close.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Canvas_Close1("TechFromCanvas");
                });
                Mask.GetComponent<Button>().onClick.RemoveListener(delegate ()
                {
                    Canvas_Close1("TechFromCanvas");
                });
                Mask.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Canvas_Close1("TechFromCanvas");
                });
                break;
            }
        }
        StopCoroutine("CloseCanvasBtn");
        yield return 0;
    }

    /// <summary>
    /// 关闭Canvas
    /// </summary>
    IEnumerator CloseCanvasBtn(string CanvasName)
    {
        while (true)
        {
            yield return new WaitForSeconds(.1f);
            GameObject CanvasPanel = GameObject.Find(CanvasName + "(Clone)");
            if (CanvasPanel != null)
            {
                Transform Close = CanvasPanel.transform.Find("Close");
                Transform Mask = CanvasPanel.transform.Find("Mask");

                Close.GetComponent<Button>().onClick.RemoveListener(delegate ()
                {
                    Canvas_Close5();
                });
                Close.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Canvas_Close5();
                });
                Mask.GetComponent<Button>().onClick.RemoveListener(delegate ()
                {
                    Canvas_Close5();
                });
                Mask.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Canvas_Close5();
                });
                break;
            }
        }
        StopCoroutine("CloseCanvasBtn");
        yield return 0;
    }
    /// <summary>
    /// 关闭Canvas
    /// </summary>
    IEnumerator CloseCanvasBtn6(string CanvasName)
    {
        while (true)
        {
            yield return new WaitForSeconds(.1f);
            GameObject CanvasPanel = GameObject.Find(CanvasName + "(Clone)");
            if (CanvasPanel != null)
            {
                Transform Close = CanvasPanel.transform.Find("Close");
                Transform Mask = CanvasPanel.transform.Find("Mask");

                Close.GetComponent<Button>().onClick.RemoveListener(delegate ()
                {
                    Canvas_Close6();
                });
                Close.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Canvas_Close6();
                });
                Mask.GetComponent<Button>().onClick.RemoveListener(delegate ()
                {
                    Canvas_Close6();
                });
                Mask.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Canvas_Close6();
                });
                break;
            }
        }
        StopCoroutine("CloseCanvasBtn");
        yield return 0;
    }
    /// <summary>
    /// 关闭Canvas
    /// </summary>
    IEnumerator CloseMallsFromCanvasBtn()
    {
        while (true)
        {
            yield return new WaitForSeconds(.1f);
            GameObject dailyTasksCanvas = GameObject.Find("MallsFromCanvas(Clone)");
            if (dailyTasksCanvas != null)
            {
                Transform Close = dailyTasksCanvas.transform.Find("Close");
                Close.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    MallsFromCanvas_Close();
                });
                break;
            }
        }
        StopCoroutine("CloseMallsFromCanvasBtn");
        yield return 0;
    }
    /// <summary>
    /// Advances StepVal by one and passes the Chapter5 dialogue nodes to PlanClick5. The same six
    /// lookups appear in GameWin, so both paths show the same chapter state.
    /// </summary>
    public void Canvas_Close5()
    {
        StepVal++;
        GameObject Chapter5 = Main.Find("Chapter5").gameObject;
        Transform MyMessage = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text MyTxt = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image MyRole = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
        Transform OtherMessage = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text OtherTxt = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image OtherRole = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick5(Chapter5, MyMessage, MyTxt, MyRole, OtherMessage, OtherTxt, OtherRole);
    }
    /// <summary>
    /// The number in the name does not match the chapter used. This method advances StepVal and
    /// drives the Chapter7 nodes through PlanClick7, and it is reached through the listeners added
    /// by CloseCanvasBtn6.
    /// </summary>
    public void Canvas_Close6()
    {
        StepVal++;
        GameObject Chapter7 = Main.Find("Chapter7").gameObject;
        Transform MyMessage = Main.Find("Chapter7/MsgPlan/MyMessage");
        Text MyTxt = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image MyRole = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
        Transform OtherMessage = Main.Find("Chapter7/MsgPlan/OtherMessage");
        Text OtherTxt = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image OtherRole = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick7(Chapter7, MyMessage, MyTxt, MyRole, OtherMessage, OtherTxt, OtherRole);
    }
}
