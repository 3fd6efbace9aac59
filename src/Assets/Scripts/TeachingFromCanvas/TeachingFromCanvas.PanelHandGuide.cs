/*
 * Runs a new-player guide overlay over other panels. Target panels are found as siblings of Main
 * by their "(Clone)" names, and a bobbing hand prefab is attached to the button the player should
 * press; that button's click then destroys the hand. The Chapter value wires a dialogue branch
 * under Main so that clicks on its mask or on the game background advance the matching PlanClick
 * sequence. Panels that may not exist yet are reached by coroutines that poll every 0.1 seconds or
 * wait a fixed delay. The mall and role guides chain their steps by re-entering on each button
 * click. Helpers also place card flag prefabs and pick where a played card lands.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public partial class TeachingFromCanvas : PanelBase
{
    //第一次进游戏：每日签到指引点击后
    public void DailyTasksCanvas4_Close()
    {
        // Advances the shared step counter before the next chapter 4 line. These paths must match
        // the Chapter4 hierarchy under Main, or Find returns null and GetComponent throws.
        StepVal += 1;//step3
        GameObject Chapter4 = Main.Find("Chapter4").gameObject;
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();

        // Makes the same PlanClick4 call as the chapter 4 mask and background buttons, so closing
        // the sign-in guide counts as one more dialogue click.
        PlanClick4(Chapter4,Message1, text1, Img1, Message2, text2, Img2);
    }
    //协程延时开启
    private IEnumerator ShowTeachingFrom(float time)
    {
        // WaitForSeconds uses scaled time, so a time scale of zero keeps Main hidden.
        yield return new WaitForSeconds(time);
        Main.gameObject.SetActive(true);
    }
    //滚动牌显示Prefabs（所需要战斗获取的牌的预置）
    public GameObject AddCardFlag(GameObject child, Transform father,Sprite sprite)
    {
        // Each call creates a new copy of the prefab, and the caller owns the returned object.
        var obj = Instantiate(child);
        // A null parent falls back to the guide root Main.
        if (father == null)
            father = Main;
        // Passing false keeps the prefab's local values, so the CardFlagPos set next is relative
        // to the parent, not world space.
        obj.transform.SetParent(father, false);
        obj.transform.localPosition = CardFlagPos;
        // The prefab must have a mask/userImg child with an Image.
        obj.transform.Find("mask/userImg").GetComponent<Image>().sprite = sprite;
        return obj;
    }
    /// <summary>
    /// Maps the number of cards already under ShowOutHandCard to the landing x, always at y 85, in
    /// steps of about 139. For example, 7 children give (-2, 85, 0). Counts below 5 or above 10
    /// return the passed endPoint unchanged, and 9 and 10 both give x 277.
    /// </summary>
    public Vector3 SetOutCardPos(Transform ShowOutHandCard, Vector3 endPoint)
    {
        if (ShowOutHandCard.GetChildCount() == 5)
            endPoint = new Vector3(-278f, 85f, 0f);
        if (ShowOutHandCard.GetChildCount() == 6)
            endPoint = new Vector3(-141f, 85f, 0f);
        if (ShowOutHandCard.GetChildCount() == 7)
            endPoint = new Vector3(-2f, 85f, 0f);
        if (ShowOutHandCard.GetChildCount() == 8)
            endPoint = new Vector3(138f, 85f, 0f);
        if (ShowOutHandCard.GetChildCount() == 9)
            endPoint = new Vector3(277f, 85f, 0f);
        if (ShowOutHandCard.GetChildCount() == 10)
            endPoint = new Vector3(277f, 85f, 0f);
        return endPoint;
    }
    //1打开新手引导界面
    //2关联界面的实现（关联界面弹出引导手势）
    public void OpenTeachingCanvas(string CanvasName,int Chapter)
    {
        // Hides the main menu clone only when one exists, then shows the overlay.
        if (Main.parent.transform.Find("MainCanvas(Clone)") != null)
            Main.parent.transform.Find("MainCanvas(Clone)").gameObject.SetActive(false);
        Main.gameObject.SetActive(true);
        // Canvas is null if the named panel is not yet instantiated. Branches that dereference it
        // directly need the panel open already; the OpenCanvas branches poll for it instead.
        Transform Canvas = Main.parent.Find(CanvasName + "(Clone)");//要打开的面板
        Transform TargetPostion = null;//指引手势的位置
        // Each branch either sets TargetPostion for the shared hand block below, or leaves it null
        // and places its hand another way.
        if (CanvasName == "TaskFromCanvas")
        {
            TargetPostion = Canvas.Find("TaskList/Makes/Content/LJQD/Button");
            TargetPostion.GetComponent<Button>().onClick.RemoveListener(delegate ()
            {
                OpenTeachingCanvas("DailyTasksCanvas",5);
            });
            // Clicking the sign-in entry re-enters this method with DailyTasksCanvas and chapter
            // 5. That call polls for the panel and points at its sign button.
            TargetPostion.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                OpenTeachingCanvas("DailyTasksCanvas",5);//每日签到指引
            });
        }
        else if(CanvasName == "MallsFromCanvas")
        {
            // The string overload of StartCoroutine looks up the coroutine by method name and
            // passes one argument, so OpenCanvas must keep that name. TargetPostion stays null
            // because OpenCanvas attaches its own hand.
            StartCoroutine("OpenCanvas", CanvasName);
        }
        else if (CanvasName == "RoleFromCanvas")
        {
            // Scrolls the role list back to the top now. After one second, DestroyAndCreateHand
            // places the first role hand, and TargetPostion stays null for this panel.
            StartCoroutine("DestroyAndCreateHand");
            Transform RoleListBtn = Canvas.Find("RoleList/Makes/Content");
            RoleListBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }
        else if (CanvasName == "RankingListFromCanvas")
            TargetPostion = Canvas.Find("b_RankingList");
        else if(CanvasName == "PackageFromCanvas")
        {
            TargetPostion = Canvas.Find("PostionList/Sweep/use");
            // RemoveAllListeners clears only listeners added by script, not Inspector ones. After
            // it, the use button runs NewProtocol plus the hand removal added below.
            TargetPostion.GetComponent<Button>().onClick.RemoveAllListeners();
            TargetPostion.GetComponent<Button>().onClick.AddListener(delegate () { NewProtocol(); });
        }
        //商城功能指引
        else if (CanvasName == "MasonryFromCanvas")
        {
            TargetPostion = Canvas.Find("MasonryMain/Makes/Content/Line1/Goods1/buy");
            // No removal comes first here, so each call for this panel adds another listener that
            // re-enters the daily sign-in guide.
            TargetPostion.GetComponent<Button>().onClick.AddListener(delegate () {
                OpenTeachingCanvas("DailyTasksCanvas", 5);
            });
        }
        else if (CanvasName == "DailyTasksCanvas")
        {
            StartCoroutine("OpenCanvas", CanvasName);
        }
        else if (CanvasName == "MainCanvas")//主界面功能指引
        {
        }
        else if (CanvasName == "Room")
        {
            // The Room and MatchingRoom hands go on their Ready and StartMatching buttons once
            // OpenCanvas finds the panel.
            StartCoroutine("OpenCanvas", CanvasName);
        }
        else if (CanvasName == "MatchingRoom")
        {
            StartCoroutine("OpenCanvas", CanvasName);
        }
        //商城金币页面功能指引1
        else if (CanvasName == "GoldFromCanvas")
        {
            // The gold page gets no hand; only the chapter dialogue below is wired.
            TargetPostion = null;
        }
        //商城砖石资产提示框页面功能指引1
        else if (CanvasName == "TechFromCanvas")
        {
            TargetPostion = Canvas.Find("TaskList/Makes/Content/1/Button");//获取按钮
            // Forces the button active before the hand is attached. Its script listeners are
            // replaced so that a click closes the asset panel through Canvas_Close1.
            TargetPostion.gameObject.SetActive(true);
            TargetPostion.GetComponent<Button>().onClick.RemoveAllListeners();
            TargetPostion.GetComponent<Button>().onClick.AddListener(delegate() { 
                Canvas_Close1("TechFromCanvas");//点击关闭资产界面
            });
        }
        //指引函数
        if (TargetPostion != null&&CanvasName!= "RoleFromCanvas")
        {
            //创建手势
            GameObject HandObj = Resources.Load<GameObject>("Image/Teacher/HandObj");
            // Loads the hand prefab from Resources and centres a new instance on the target.
            // HandUpAndDown6_2 animates it, and the target must carry a Button because removal is
            // bound to its click.
            var handObj = GameObject.Instantiate(HandObj);
            handObj.transform.SetParent(TargetPostion, false);
            handObj.transform.localPosition = new Vector3(0, 0, 0);
            StartCoroutine("HandUpAndDown6_2", handObj);
            //对手势按钮绑存完成清除的方法
            TargetPostion.GetComponent<Button>().onClick.RemoveListener(delegate () { DestroyHand(handObj); });
            // Destroys this particular hand on the next click; DestroyHand skips a hand that is
            // already gone.
            TargetPostion.GetComponent<Button>().onClick.AddListener(delegate () { DestroyHand(handObj); });
        }

        // Values other than 1, 4, 5 and 6 wire no dialogue, and chapter 6 drives the Chapter7
        // nodes.
        if (Chapter == 1)
        {
            GameObject Chapter1 = Main.Find("Chapter1").gameObject;
            Transform Message1 = Main.Find("Chapter1/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter1/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter1/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter1/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter1/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter1/MsgPlan/OtherRole").GetComponent<Image>();
            Transform Mask = Chapter1.transform.Find("MsgPlan/Mask");
            // The mask and the background both call the same PlanClick with the same cached nodes,
            // so a click anywhere on the overlay advances one step. Clearing first stops repeat
            // calls from stacking listeners.
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();
            Mask.GetComponent<Button>().onClick.AddListener(delegate () {
                PlanClick1(Chapter1,Message1, text1, Img1, Message2, text2, Img2);
            });
            GameObject Bg = Main.Find("Game/Background").gameObject;
            // Only chapter 1 adds a Button to the background when it is missing. Chapters 4, 5 and
            // 6 expect one already there, from this branch or OpenTeachingCanvas2, and throw
            // otherwise.
            if (Bg.GetComponent<Button>() == null)
                Bg.gameObject.AddComponent<Button>();
            // Transition None keeps the background from tinting when pressed.
            Bg.GetComponent<Button>().transition = Selectable.Transition.None;
            Bg.GetComponent<Button>().onClick.RemoveAllListeners();
            Bg.GetComponent<Button>().onClick.AddListener(delegate () {
                PlanClick1(Chapter1, Message1, text1, Img1, Message2, text2, Img2);
            });
        }
        else if (Chapter == 4)
        {
            GameObject Chapter4 = Main.Find("Chapter4").gameObject;
            Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();

            Transform Mask = Chapter4.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();
            Mask.GetComponent<Button>().onClick.AddListener(delegate () {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });
            GameObject Bg = Main.Find("Game/Background").gameObject;
            Bg.GetComponent<Button>().transition = Selectable.Transition.None;
            Bg.GetComponent<Button>().onClick.RemoveAllListeners();
            Bg.GetComponent<Button>().onClick.AddListener(delegate () {
                PlanClick4(Chapter4, Message1, text1, Img1, Message2, text2, Img2);
            });
        }
        else if (Chapter == 5)
        {
            GameObject Chapter5 = Main.Find("Chapter5").gameObject;
            Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();

            Transform Mask = Chapter5.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();
            Mask.GetComponent<Button>().onClick.AddListener(delegate () {
                PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
            });
            GameObject Bg = Main.Find("Game/Background").gameObject;
            Bg.GetComponent<Button>().transition = Selectable.Transition.None;
            Bg.GetComponent<Button>().onClick.RemoveAllListeners();
            Bg.GetComponent<Button>().onClick.AddListener(delegate () {
                PlanClick5(Chapter5, Message1, text1, Img1, Message2, text2, Img2);
            });
        }
        else if (Chapter == 6)
        {
            GameObject Chapter7 = Main.Find("Chapter7").gameObject;
            Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
            // Unlike chapters 1, 4 and 5, chapter 6 shows its first line at once by calling
            // PlanClick7 before it wires the clicks.
            PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);

            Transform Mask = Chapter7.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();
            Mask.GetComponent<Button>().onClick.AddListener(delegate () {
                PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
            });
            GameObject Bg = Main.Find("Game/Background").gameObject;
            Bg.GetComponent<Button>().transition = Selectable.Transition.None;
            Bg.GetComponent<Button>().onClick.RemoveAllListeners();
            Bg.GetComponent<Button>().onClick.AddListener(delegate () {
                PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
            });
        }
    }
    //协程等待生成物体
    private IEnumerator OpenCanvas(string CanvasName)
    {
        // Polls every 0.1 seconds until the panel clone exists, attaches one hand, then ends. If
        // the panel never appears, polling lasts until this object's coroutines stop.
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            Transform Canvas = Main.parent.Find(CanvasName + "(Clone)");
            if (Canvas != null)
            {
                Transform HandParent = null;

                // HandParent stays null for any other name, and the GetComponent call below would
                // then throw; callers here pass only these four names.
                if(CanvasName == "MatchingRoom")
                {
                    HandParent = Canvas.Find("StartMatching");
                }
                else if(CanvasName == "Room")
                {
                    HandParent = Canvas.Find("Right/Ready");
                    // For Room, it also waits, checking every 0.1 seconds, until the Ready button
                    // becomes interactable.
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        if (HandParent.GetComponent<Button>().interactable)
                            break;
                    }
                }else if (CanvasName == "DailyTasksCanvas")
                {
                    HandParent = Canvas.Find("LJQD/SignBtn");
                }
                else if (CanvasName == "MallsFromCanvas")
                {
                    HandParent = Canvas.Find("Gold_Btn");
                    //召唤砖石点击按钮后的指引(点击脉冲页签1后)
                    HandParent.GetComponent<Button>().onClick.RemoveListener(OpenMallsTeaching);
                    HandParent.GetComponent<Button>().onClick.AddListener(OpenMallsTeaching);
                    //指引2(点击货币页面中的砖石时)
                    if (Canvas.Find("Gold").gameObject.activeSelf)
                    {
                        HandParent = Canvas.Find("Gold/GoldMain/Makes/Content/Line1/Goods1");
                        HandParent.GetComponent<Button>().onClick.RemoveListener(OpenMallsTeaching);
                        HandParent.GetComponent<Button>().onClick.AddListener(OpenMallsTeaching);
                        //指引3(打开指引2关联界面进入详情界面后点击购买按钮)
                        if (Canvas.Find("RoleInfo").gameObject.activeSelf)
                        {
                            HandParent = Canvas.Find("RoleInfo/Buy");//获取购买按钮
                        }
                    }
                }

                //创建指引手势并挂载
                GameObject HandObj = Resources.Load<GameObject>("Image/Teacher/HandObj");
                // Same hand setup as in OpenTeachingCanvas: instantiate, centre on HandParent,
                // animate, and destroy on that button's click.
                var handObj = GameObject.Instantiate(HandObj);
                handObj.transform.SetParent(HandParent, false);
                handObj.transform.localPosition = new Vector3(0, 0, 0);
                StartCoroutine("HandUpAndDown6_2", handObj);
                //对按钮添加绑点删除手势的方法
                HandParent.GetComponent<Button>().onClick.RemoveListener(delegate () { DestroyHand(handObj); });
                HandParent.GetComponent<Button>().onClick.AddListener(delegate () { DestroyHand(handObj); });
                // Leaving the loop means each run of this coroutine adds exactly one hand.
                break;
            }
        }
    }
    /// <summary>
    /// A named method, unlike an inline delegate, lets RemoveListener find and drop its earlier
    /// registrations.
    /// </summary>
    private void OpenMallsTeaching()
    {
        OpenTeachingCanvas("MallsFromCanvas", 5);
    }
    //第二关联界面的实现
    public void OpenTeachingCanvas2(string CanvasName)
    {
        Main.gameObject.SetActive(true);
        // Unlike OpenTeachingCanvas, this needs MainCanvas(Clone) to exist and throws if it is
        // missing.
        Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(false);
        Transform Canvas = Main.parent.Find(CanvasName + "(Clone)");//要打开的面板
        //竞技场积分变色
        if (CanvasName == "UserMessageFromCanvas")
        {
            if (Canvas !=null)
            {
                // Score highlighting starts only when the user info panel is open.
                StartCoroutine("BigAndSamllScore");
            }
        }else if (CanvasName == "TaskFromCanvas")
        {
            Transform TaskListContent = Canvas.Find("TaskList/Makes/Content");
            // Sets the task list content to y 327, a fixed scroll offset in that list.
            TaskListContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 327);
        }
        else if (CanvasName == "MatchingRoom")
        {
            StartCoroutine("OpenCanvas", CanvasName);
        }
        // Every panel name ends with the Chapter7 dialogue wired to the mask and background.
        // Unlike chapter 6 above, no line shows until the first click.
        GameObject Chapter7 = Main.Find("Chapter7").gameObject;
        Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();

        Transform Mask = Chapter7.transform.Find("MsgPlan/Mask");
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(delegate () {
            PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
        });
        GameObject Bg = Main.Find("Game/Background").gameObject;
        // Adds a background Button when missing, which the chapters that assume one rely on.
        if (Bg.GetComponent<Button>() == null)
            Bg.AddComponent<Button>();
        Bg.GetComponent<Button>().transition = Selectable.Transition.None;
        Bg.GetComponent<Button>().onClick.RemoveAllListeners();
        Bg.GetComponent<Button>().onClick.AddListener(delegate () {
            PlanClick7(Chapter7, Message1, text1, Img1, Message2, text2, Img2);
        });
    }
    //竞技场积分变色
    private IEnumerator BigAndSamllScore()
    {
        // Waits half a second of scaled time, then animates both arena score labels with
        // BigAndSmall7. The paths are looked up only now, so they are null if the panel has
        // closed.
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("BigAndSmall7", Main.parent.Find("UserMessageFromCanvas(Clone)/UserInfo/ArenaScores_zhi"));//赛
        StartCoroutine("BigAndSmall7", Main.parent.Find("UserMessageFromCanvas(Clone)/UserInfo/ArenaScores"));//分
    }
    //删除指引手势
    public void DestroyHand(GameObject obj)
    {
        // Unity's overloaded null check is also true for destroyed objects, so a hand already
        // removed by an earlier click is skipped.
        if (obj != null)
            Destroy(obj);
    }
    //生成指引手势在对象上
    public void CreatHand(GameObject parent)
    {
        // Does nothing for a null parent. The hand keeps the prefab's local position instead of
        // being zeroed like other placements.
        if (parent != null)
        {
            GameObject HandObj = Resources.Load<GameObject>("Image/Teacher/HandObj");
            var handObj = GameObject.Instantiate(HandObj);
            handObj.transform.SetParent(parent.transform, false);
            StartCoroutine("HandUpAndDown6_2", handObj);
        }
    }
    //等待关联界面人物滚动完成后提供摧毁之前手势同时创建一个新手势来提示
    private IEnumerator DestroyAndCreateHand()
    {
        // Waits one second, then does nothing unless the role panel clone exists.
        yield return new WaitForSeconds(1f);
        if (Main.parent.Find("RoleFromCanvas(Clone)") != null)
        {
            Transform RoleFromCanvasClone = Main.parent.Find("RoleFromCanvas(Clone)");
            //指引1手势
            Transform RoleListContent = RoleFromCanvasClone.Find("RoleList/Makes/Content");
            Transform user2 = RoleListContent.Find("People1/user2");//思源按钮
            Transform ActiveBtn = RoleFromCanvasClone.Find("RoleInfo/Active");//激活按钮
            GameObject HandObj = Resources.Load<GameObject>("Image/Teacher/HandObj");
            var handObj = GameObject.Instantiate(HandObj);
            // The first hand goes on the People1/user2 button and is centred on it.
            handObj.transform.SetParent(user2, false);
            handObj.transform.localPosition = new Vector3(0, 0, 0);
            StartCoroutine("HandUpAndDown6_2", handObj);
            //user7
            Transform user7 = RoleListContent.Find("People2/user7");//米琪按钮
            user2.GetComponent<Button>().onClick.RemoveListener(delegate () { DestroyHand(handObj); });
            // Listeners run in the order added: a user2 click destroys this hand, then
            // ActiveHandSiYuan adds a hand on user7 and ActiveHand one on the Active button. Every
            // click creates these hands again.
            user2.GetComponent<Button>().onClick.AddListener(delegate () { DestroyHand(handObj); });
            //指引2手势(点击思源并激活之后隐藏指引1手势同时显示指引2手势)
            user2.GetComponent<Button>().onClick.RemoveListener(ActiveHandSiYuan);
            user2.GetComponent<Button>().onClick.AddListener(ActiveHandSiYuan);
            user2.GetComponent<Button>().onClick.RemoveListener(ActiveHand);
            user2.GetComponent<Button>().onClick.AddListener(ActiveHand);
            //指引3手势(点击米琪按钮后弹出一个指针来)
            user7.GetComponent<Button>().onClick.RemoveListener(ActiveHand);
            // Clicking user7 points at the Active button through ActiveHand. Remove-then-add keeps
            // one registration per button.
            user7.GetComponent<Button>().onClick.AddListener(ActiveHand);
            int IsNum = 0;
            foreach (Role data in Root.data.RoleInfoList)
            {
                if (data.roleId == 2 || data.roleId == 7)
                    if (data.isActivate == 1) IsNum++;
            }
        }
    }
    //指引2
    public void ActiveHandSiYuan()
    {
        // Needs the role panel clone to still exist; the local user2 here holds People2/user7.
        Transform RoleFromCanvasClone = Main.parent.Find("RoleFromCanvas(Clone)");
        //指引1手势
        Transform RoleListContent = RoleFromCanvasClone.Find("RoleList/Makes/Content");
        Transform user2 = RoleListContent.Find("People2/user7");//米琪按钮
        GameObject HandObj = Resources.Load<GameObject>("Image/Teacher/HandObj");
        var handObj = GameObject.Instantiate(HandObj);
        handObj.transform.SetParent(user2, false);
        // Offset (0.5, 0.5, 0.5) from the button's pivot, not the zero used in most other
        // placements.
        handObj.transform.localPosition = new Vector3(0.5f, 0.5f, 0.5f);
        StartCoroutine("HandUpAndDown6_2", handObj);
        //召唤
        RoleListContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 323);
        user2.GetComponent<Button>().onClick.RemoveListener(delegate () { DestroyHand(handObj); });
        // The next user7 click destroys this hand and also runs ActiveHand through user7's own
        // listener.
        user2.GetComponent<Button>().onClick.AddListener(delegate () { DestroyHand(handObj); });
    }
    //指引3
    public void ActiveHand()
    {
        Transform RoleFromCanvasClone = Main.parent.Find("RoleFromCanvas(Clone)");
        Transform ActiveBtn = RoleFromCanvasClone.Find("RoleInfo/Active");//激活按钮
        GameObject HandObj = Resources.Load<GameObject>("Image/Teacher/HandObj");
        var handObj = GameObject.Instantiate(HandObj);
        // Each call adds another hand on RoleInfo/Active and another listener that destroys it
        // when Active is clicked.
        handObj.transform.SetParent(ActiveBtn, false);
        handObj.transform.localPosition = new Vector3(0.5f, 0.5f, 0.5f);
        StartCoroutine("HandUpAndDown6_2", handObj);
        ActiveBtn.GetComponent<Button>().onClick.RemoveListener(delegate () { DestroyHand(handObj); });
        ActiveBtn.GetComponent<Button>().onClick.AddListener(delegate () { DestroyHand(handObj); });
    }
}
