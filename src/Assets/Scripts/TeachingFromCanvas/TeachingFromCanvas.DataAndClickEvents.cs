/*
 * Wires the tutorial's click handling and loads the data its steps display. Polling coroutines
 * wait for popups created elsewhere to appear, then hook their buttons to the chapter step
 * functions. AddClickEvent and RemoveClickEvent attach and detach the chapter's Mask and the
 * shared Game/Background button, which both advance the same PlanClick step through the shared
 * StepVal. AddData fills the sprite, prefab and card-slot lists that the step functions index
 * into, so it has to run before those steps. InitInfo merges role records from a server reply into
 * Root.data, and ShopPropBack refreshes the main canvas after a purchase reply.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// Checks every 0.1 s until a UserMessageFromCanvas clone exists, then hooks its Close button
    /// to the Chapter7 step handler. It keeps polling for as long as no such object is found.
    /// GameObject.Find only sees active objects, so an inactive popup is not picked up.
    /// </summary>
    IEnumerator UserMessageFromCanvasClose()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject UserMessageFromCanvas = GameObject.Find("UserMessageFromCanvas(Clone)");
            if (UserMessageFromCanvas != null)
            {
                // AddListener appends, so if this coroutine runs twice for the same popup, one
                // Close click advances the step twice.
                UserMessageFromCanvas.transform.Find("Close").GetComponent<Button>().onClick.AddListener(UserMessageFromCanvasOnClick);
                break;
            }
        }
        StopCoroutine("UserMessageFromCanvasClose");
        yield return 0;
    }
    /// <summary>
    /// Uses the same polling pattern for the RankingListFromCanvas clone; its Close button is wired
    /// to the same Chapter7 handler as the user-message popup.
    /// </summary>
    IEnumerator RankingListFromCanvasClose()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject RankingListFromCanvasClose = GameObject.Find("RankingListFromCanvas(Clone)");
            if (RankingListFromCanvasClose != null)
            {
                RankingListFromCanvasClose.transform.Find("Close").GetComponent<Button>().onClick.AddListener(UserMessageFromCanvasOnClick);
                break;
            }
        }
        StopCoroutine("RankingListFromCanvasClose");
        yield return 0;
    }
    /// <summary>
    /// Looks up the Chapter7 dialogue objects from fixed paths under Main on every call and passes
    /// them to PlanClick7. Which step runs depends only on the shared StepVal.
    /// </summary>
    public void UserMessageFromCanvasOnClick()
    {
        GameObject AutoObj = Main.Find("Chapter7").gameObject;
        Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
        Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick7(AutoObj, Message1, text1, Img1, Message2, text2, Img2);
    }
    /// <summary>
    /// Waits for the Message(Clone) popup under Tips, then makes its Yes button call
    /// ClosePalne_Close. The lambda captures Chapter, so each popup stays bound to the chapter
    /// number this coroutine was started with.
    /// </summary>
    IEnumerator Message7_YesOnClick(int Chapter)
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            // The path is relative to Main's grandparent, so it only resolves while the panel sits
            // two levels below the object that holds Tips.
            Transform DailyTasksCanvas = Main.parent.parent.Find("Tips/Message(Clone)");
            if (DailyTasksCanvas != null)
            {
                Transform Message = DailyTasksCanvas.Find("Message/Yes");
                Message.GetComponent<Button>().onClick.AddListener(() =>
                {
                    ClosePalne_Close(Chapter);
                });
                break;
            }
        }
        StopCoroutine("Message7_YesOnClick");
        yield return 0;
    }
    /// <summary>
    /// Increments StepVal before dispatching, so the chapter's PlanClick function runs the step
    /// after the one that raised the popup. For example, StepVal 3 becomes 4 and PlanClick5 then
    /// runs its case 4. Chapter 6 drives the Chapter7 hierarchy, and any value other than 6, 5, 4
    /// or 1 only bumps StepVal without showing anything.
    /// </summary>
    public void ClosePalne_Close(int Chapter)
    {
        StepVal++;

        if (Chapter == 6)
        {
            GameObject AutoObj = Main.Find("Chapter7").gameObject;
            Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
            PlanClick7(AutoObj, Message1, text1, Img1, Message2, text2, Img2);
        }
        else if (Chapter == 5)
        {
            GameObject AutoObj = Main.Find("Chapter5").gameObject;
            Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
            PlanClick5(AutoObj, Message1, text1, Img1, Message2, text2, Img2);
        }
        else if (Chapter == 4)
        {
            GameObject AutoObj = Main.Find("Chapter4").gameObject;
            Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
            PlanClick4(AutoObj, Message1, text1, Img1, Message2, text2, Img2);
        }

        else if (Chapter == 1)
        {
            GameObject AutoObj = Main.Find("Chapter1").gameObject;
            Transform Message1 = Main.Find("Chapter1/MsgPlan/MyMessage");
            Text text1 = Main.Find("Chapter1/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image Img1 = Main.Find("Chapter1/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter1/MsgPlan/OtherMessage");
            Text text2 = Main.Find("Chapter1/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image Img2 = Main.Find("Chapter1/MsgPlan/OtherRole").GetComponent<Image>();
            PlanClick1(AutoObj, Message1, text1, Img1, Message2, text2, Img2);
        }



    }


    /// <summary>
    /// Makes both the chapter's MsgPlan/Mask and the game area's Game/Background button advance the
    /// same chapter step, so a tap on either moves the tutorial on. Chapters 7, 5, 4 and 1 are
    /// handled, and any other value changes nothing.
    /// </summary>
    public void AddClickEvent(int Chapter)
    {

        if (Chapter == 7)
        {
            // These references are resolved once here and captured by both lambdas below, so later
            // taps reuse them without looking them up again.
            GameObject Game = Main.Find("Chapter7").gameObject;
            Transform Message1 = Main.Find("Chapter7/MsgPlan/MyMessage");
            Text mytext1 = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image MyImg1 = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
            Text mytext2 = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image MyImg2 = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();

            //教学用文字跟图片  黑色覆盖层 
            Transform Mask = Game.transform.Find("MsgPlan/Mask");
            // Clearing first keeps repeated calls from stacking handlers, which would advance
            // StepVal more than once per tap.
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();
            Mask.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick7(Game, Message1, mytext1, MyImg1, Message2, mytext2, MyImg2);
            });
            //遮挡底板  当可以点击时  要加上 游戏场景的遮挡  这些可以点击
            GameObject Background = Main.Find("Game/Background").gameObject;
            // Transition None stops the Background button from showing a press tint while it
            // serves as the step trigger.
            Background.GetComponent<Button>().transition = Selectable.Transition.None;
            Background.GetComponent<Button>().onClick.RemoveAllListeners();
            Background.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick7(Game, Message1, mytext1, MyImg1, Message2, mytext2, MyImg2);
            });
        }

        else if (Chapter == 5)
        {
            GameObject Game = Main.Find("Chapter5").gameObject;
            Transform Message1 = Main.Find("Chapter5/MsgPlan/MyMessage");
            Text mytext1 = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image MyImg1 = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
            Text mytext2 = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image MyImg2 = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();

            //教学用文字跟图片  黑色覆盖层 
            Transform Mask = Game.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();
            Mask.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick5(Game, Message1, mytext1, MyImg1, Message2, mytext2, MyImg2);
            });
            //遮挡底板  当可以点击时  要加上 游戏场景的遮挡  这些可以点击
            GameObject Background = Main.Find("Game/Background").gameObject;
            Background.GetComponent<Button>().transition = Selectable.Transition.None;
            Background.GetComponent<Button>().onClick.RemoveAllListeners();
            Background.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick5(Game, Message1, mytext1, MyImg1, Message2, mytext2, MyImg2);
            });
        }

        else if (Chapter == 4)
        {
            GameObject Game = Main.Find("Chapter4").gameObject;
            Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
            Text mytext1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image MyImg1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
            Text mytext2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image MyImg2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();

            //教学用文字跟图片  黑色覆盖层 
            Transform Mask = Game.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();
            Mask.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Game, Message1, mytext1, MyImg1, Message2, mytext2, MyImg2);
            });
            //遮挡底板  当可以点击时  要加上 游戏场景的遮挡  这些可以点击
            GameObject Background = Main.Find("Game/Background").gameObject;
            Background.GetComponent<Button>().transition = Selectable.Transition.None;
            Background.GetComponent<Button>().onClick.RemoveAllListeners();
            Background.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Game, Message1, mytext1, MyImg1, Message2, mytext2, MyImg2);
            });
        }
        else if (Chapter == 1)
        {
            GameObject Game = Main.Find("Chapter1").gameObject;
            Transform Message1 = Main.Find("Chapter1/MsgPlan/MyMessage");
            Text mytext1 = Main.Find("Chapter1/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image MyImg1 = Main.Find("Chapter1/MsgPlan/MyRole").GetComponent<Image>();
            Transform Message2 = Main.Find("Chapter1/MsgPlan/OtherMessage");
            Text mytext2 = Main.Find("Chapter1/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image MyImg2 = Main.Find("Chapter1/MsgPlan/OtherRole").GetComponent<Image>();

            //教学用文字跟图片  黑色覆盖层 
            Transform Mask = Game.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();
            Mask.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick1(Game, Message1, mytext1, MyImg1, Message2, mytext2, MyImg2);
            });
            //遮挡底板  当可以点击时  要加上 游戏场景的遮挡  这些可以点击
            GameObject Background = Main.Find("Game/Background").gameObject;
            Background.GetComponent<Button>().transition = Selectable.Transition.None;
            Background.GetComponent<Button>().onClick.RemoveAllListeners();
            Background.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick1(Game, Message1, mytext1, MyImg1, Message2, mytext2, MyImg2);
            });
        }
    }
    /// <summary>
    /// Undoes AddClickEvent for the same chapter numbers by clearing every listener on the Mask and
    /// Background buttons, including listeners added by other code. Only the Background button is
    /// checked for null before clearing.
    /// </summary>
    public void RemoveClickEvent(int Chapter)
    {
        if (Chapter == 7)
        {
            GameObject Game = Main.Find("Chapter7").gameObject;

            Transform Mask = Game.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();

            GameObject Background = Main.Find("Game/Background").gameObject;
            if (Background.GetComponent<Button>() != null)
            {
                Background.GetComponent<Button>().onClick.RemoveAllListeners();
            }
        }
        else if (Chapter == 5)
        {
            GameObject Game = Main.Find("Chapter5").gameObject;

            Transform Mask = Game.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();

            GameObject Background = Main.Find("Game/Background").gameObject;
            if (Background.GetComponent<Button>() != null)
            {
                Background.GetComponent<Button>().onClick.RemoveAllListeners();
            }
        }
        else if (Chapter == 4)
        {
            GameObject Game = Main.Find("Chapter4").gameObject;

            Transform Mask = Game.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();

            GameObject Background = Main.Find("Game/Background").gameObject;
            if (Background.GetComponent<Button>() != null)
            {
                Background.GetComponent<Button>().onClick.RemoveAllListeners();
            }
        }
        else if (Chapter == 1)
        {
            GameObject Game = Main.Find("Chapter1").gameObject;

            Transform Mask = Game.transform.Find("MsgPlan/Mask");
            Mask.GetComponent<Button>().onClick.RemoveAllListeners();

            GameObject Background = Main.Find("Game/Background").gameObject;
            if (Background.GetComponent<Button>() != null)
            {
                Background.GetComponent<Button>().onClick.RemoveAllListeners();
            }
        }

    }

    #region 添加资源


    //通用资源加载
    public void AddData()
    {

        //集合图片   未点亮玩家头像
        for (int i = 1; i < 37; i++)
        {
            Sprite itemData;
            string str = i.ToString();
            // Each of these loops runs i from 1 to 36, so list index k holds file k+1; for
            // example, UserNoLight[25], used in the Chapter1 dialogue, is Player/NoLight/26.
            // Resources.Load returns null for a missing asset and that null is still added, which
            // keeps later indices aligned.
            itemData = Resources.Load<Sprite>("Player/NoLight/" + str);
            UserNoLight.Add(itemData);
        }
        //集合图片   点亮玩家头像
        for (int i = 1; i < 37; i++)
        {
            Sprite itemData;
            string str = i.ToString();
            itemData = Resources.Load<Sprite>("Player/YesLight/" + str);
            UserLight.Add(itemData);
        }
        //集合图片   玩家实装头像
        for (int i = 1; i < 37; i++)
        {
            Sprite itemData;
            string str = i.ToString();
            // UserPlayerImg and RoleCardImg load the same 36 Player/Player paths into two separate
            // lists.
            itemData = Resources.Load<Sprite>("Player/Player/" + str);
            UserPlayerImg.Add(itemData);
        }
        //集合图片 玩家卡片头像
        for (int i = 1; i < 37; i++)
        {
            String resPath = string.Format("Player/Player/{0}", i);
            Sprite iconSprite = Resources.Load<Sprite>(resPath);
            RoleCardImg.Add(iconSprite);
        }

        //加载头像预制体集合
        for (int i = 1; i < 37; i++)
        {
            String resPath = string.Format("Player/UserImg/{0}", i);
            // These are prefab assets rather than sprites: index k holds Player/UserImg/{k+1}, and
            // nothing is instantiated here.
            GameObject iconSprite = Resources.Load<GameObject>(resPath);
            DynamicHeadPortrait.Add(iconSprite);
        }
        for (int i = 1; i < 7; i++)
        {
            // Loads six sprites each for user colour, card colour and card frame, again numbered
            // from 1, so index 0 holds file 1.
            string resPath = string.Format("Image/UserImg/{0}", i);
            Sprite iconSprite = Resources.Load<Sprite>(resPath);
            UserImgColor.Add(iconSprite);
        }
        for (int i = 1; i < 7; i++)
        {
            string resPath = string.Format("Image/CardImg/{0}", i);
            Sprite iconSprite = Resources.Load<Sprite>(resPath);
            UserOutCardColor.Add(iconSprite);
        }
        for (int i = 1; i < 7; i++)
        {
            string resPath = string.Format("Image/CardDi/{0}", i);
            Sprite iconSprite = Resources.Load<Sprite>(resPath);
            UserOutCardColor_kuang.Add(iconSprite);
        }
        for (int i = 1; i < 11; i++)
        {
            // Loads ten card-name images from files 1 to 10.
            string resPath = string.Format("Image/CardNameImage/{0}", i);
            Sprite iconSprite = Resources.Load<Sprite>(resPath);
            CardNameImage.Add(iconSprite);
        }

        //牌型名字集合
        for (int i = 0; i < 10; i++)
        {
            // These two loops start at 0, unlike the lists above, so OutCardName[k] is Card{k} and
            // OutCardColor[k] is file k.
            string resPath = string.Format("CardClass/CaedType/Card{0}", i);
            Sprite iconSprite = Resources.Load<Sprite>(resPath);
            OutCardName.Add(iconSprite);
        }
        for (int i = 0; i < 6; i++)
        {
            string resPath = string.Format("CardClass/CardColor/{0}", i);
            Sprite iconSprite = Resources.Load<Sprite>(resPath);
            OutCardColor.Add(iconSprite);
        }
        //手牌集合
        for (int i = 1; i < 6; i++)
        {
            String resPath = string.Format("Card{0}", i);
            // Collects the slot transforms Card1 to Card5 under ShowOutHandCard in order, so
            // CardPosition[0] is Card1.
            Transform iconSprite = Main.Find("Game/Midle/ShowOutHandCard").transform.Find(resPath).GetComponent<Transform>();
            if (iconSprite == null)
            {
                Debug.LogError("添加显示玩家五个牌位子出错：" + i);
                continue;
            }
            CardPosition.Add(iconSprite);
        }
        //特别加载集合
        for (int i = 1; i < 37; i++)
        {
            // UserHeadImg is another 36-entry list numbered from 1, loaded from Player/UserPng.
            String resPath = string.Format("Player/UserPng/{0}", i);
            Sprite iconSprite = Resources.Load<Sprite>(resPath);
            UserHeadImg.Add(iconSprite);
        }

        Transform SystemDescribe = Main.Find("Game/Midle/SystemHint");
        GameObject Hand_Obj = Resources.Load<GameObject>("Image/Teacher/HandObj");
        // Spawns a hand marker only to read where it lands. post_hand keeps that point lowered by
        // 5 units on y, and the temporary object is destroyed after half a second.
        GameObject Hand = GameObject.Instantiate(Hand_Obj);
        // Passing false keeps the prefab's local transform relative to the Yes object, so the
        // position read next is the prefab offset placed under Yes.
        Hand.transform.SetParent(SystemDescribe.transform.Find("Yes"), false);
        post_hand = new Vector3(Hand.transform.position.x, Hand.transform.position.y - 5, Hand.transform.position.z);
        GameObject.Destroy(Hand, 0.5f);
    }


    #endregion

    #region 闲置添加的玩家
    /// <summary>
    /// 初始化玩家卡片信息
    /// </summary>
    /// <param name="protoBase"></param>
    public void InitInfo(ProtocolBase protoBase)
    {
        // Each GetInt or GetString reads at start and moves start past the field, so the fields
        // must be read in exactly the server's order.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        // The protocol name and the message code that follows are read to move the cursor past
        // them.
        string protoName = protocol.GetString(start, ref start);

        int message = protocol.GetInt(start, ref start);
        int Count = protocol.GetInt(start, ref start);
        // Each of the Count records is a fixed sequence of int and string fields. A wrong count or
        // layout shifts every later read, including the three totals after the loop.
        for (int i = 0; i < Count; i++)
        {

            int roleId = protocol.GetInt(start, ref start);
            int roleNumber = protocol.GetInt(start, ref start);
            int isActivate = protocol.GetInt(start, ref start);
            String rolePosition = protocol.GetString(start, ref start);
            String acquisitionMode = protocol.GetString(start, ref start);
            String supplementaryInstructions = protocol.GetString(start, ref start);
            int roleCategory = protocol.GetInt(start, ref start);
            String roleGetTime = protocol.GetString(start, ref start);
            String roleActivateTime = protocol.GetString(start, ref start);
            String roleEffectiveTime = protocol.GetString(start, ref start);
            int roleClassicCount = protocol.GetInt(start, ref start);
            int roleClassicWin = protocol.GetInt(start, ref start);
            int roleArenaCount = protocol.GetInt(start, ref start);
            int roleArenaWin = protocol.GetInt(start, ref start);
            int roleAiamondCount = protocol.GetInt(start, ref start);
            int roleAiamondWin = protocol.GetInt(start, ref start);
            // With an empty list, the record is added as owned with all its fields.
            if (Root.data.RoleInfoList.Count == 0)
            {
                Role role = new Role();
                role.roleId = roleId;
                role.roleNumber = roleNumber;
                role.isActivate = isActivate;
                role.isHave = 1;
                role.rolePosition = rolePosition;
                role.acquisitionMode = acquisitionMode;
                role.supplementaryInstructions = supplementaryInstructions;
                role.roleCategory = roleCategory;
                role.roleGetTime = roleGetTime;
                role.roleActivateTime = roleActivateTime;
                role.roleEffectiveTime = roleEffectiveTime;
                role.roleClassicCount = roleClassicCount;
                role.roleClassicWin = roleClassicWin;
                role.roleArenaCount = roleArenaCount;
                role.roleArenaWin = roleArenaWin;
                role.roleAiamondCount = roleAiamondCount;
                role.roleAiamondWin = roleAiamondWin;
                Root.data.RoleInfoList.Add(role);
            }
            else
            {
                // For a non-empty list, every stored role with this roleId gets only isHave and
                // isActivate updated, and its other fields keep their old values. When no stored
                // role has the id, a full new Role is appended.
                int addUser = 0;
                foreach (Role _role in Root.data.RoleInfoList)
                {
                    if (_role.roleId == roleId)
                    {
                        _role.isHave = 1;
                        _role.isActivate = isActivate;
                        addUser++;
                    }
                }
                if (addUser == 0)
                {
                    Role role = new Role();
                    role.roleId = roleId;
                    role.roleNumber = roleNumber;
                    role.isHave = 1;
                    role.isActivate = isActivate;
                    role.rolePosition = rolePosition;
                    role.acquisitionMode = acquisitionMode;
                    role.supplementaryInstructions = supplementaryInstructions;
                    role.roleCategory = roleCategory;
                    role.roleGetTime = roleGetTime;
                    role.roleActivateTime = roleActivateTime;
                    role.roleEffectiveTime = roleEffectiveTime;
                    role.roleClassicCount = roleClassicCount;
                    role.roleClassicWin = roleClassicWin;
                    role.roleArenaCount = roleArenaCount;
                    role.roleArenaWin = roleArenaWin;
                    role.roleAiamondCount = roleAiamondCount;
                    role.roleAiamondWin = roleAiamondWin;
                    Root.data.RoleInfoList.Add(role);
                }
            }
        }
        // Three totals follow the last record and are copied into the user profile.
        int roleClassicNumber = protocol.GetInt(start, ref start);
        int roleEliteNumber = protocol.GetInt(start, ref start);
        int roleGeniusNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.userOwnClassicNumber = roleClassicNumber;
        Root.data.MyUser.userOwnEliteNumber = roleEliteNumber;
        Root.data.MyUser.userOwnGeniusNumber = roleGeniusNumber;

    }

    /// <summary>
    /// Waits 0.1 s before destroying the card. Unity's null comparison treats an already destroyed
    /// object as null, so a card removed in the meantime is skipped.
    /// </summary>
    IEnumerator DeleteCard(Transform card)
    {
        yield return new WaitForSeconds(0.1f);
        if (card != null)
        {
            DestroyImmediate(card.gameObject);
        }
    }
    #endregion

    #region 挂接购买道具接口
    /// <summary>
    /// 挂接购买道具接口
    /// </summary>
    /// <param name="protoBase"></param>
    public void ShopPropBack(ProtocolBase protoBase)
    {
        // The reply fields are parsed in server order, from the name through the count.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int message = protocol.GetInt(start, ref start);

        int type = protocol.GetInt(start, ref start);
        int propcount = protocol.GetInt(start, ref start);
        string orderNo = protocol.GetString(start, ref start);
        int count = protocol.GetInt(start, ref start);

        // The refresh needs a MainCanvas component on Canvas; if GetComponent finds none, the
        // update is skipped.
        MainCanvas _MainCanvas = GameObject.Find("Canvas").GetComponent<MainCanvas>();
        if (_MainCanvas != null)
        {
            _MainCanvas.UpdataUserInfo();
        }
    }
    #endregion

}
