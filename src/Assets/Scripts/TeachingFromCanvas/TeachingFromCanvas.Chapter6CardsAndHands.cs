/*
 * Drives the chapter-6 tutorial screens: showing played cards on the table, blinking pointer hands
 * over other panels, revealing a row of player portraits, and spending sweep tickets. The three
 * card methods each build a card from a prefab, skin it from the shared sprite arrays by card
 * name, suit and team, and place it in the middle ShowOutHandCard area. ShowOutCard6 and
 * ShowOutSkillCard6 pass a start and end point to PlayerOutCardDoTween and then start a named
 * coroutine, while ShowCard6 places the card directly and keeps a rolling list of the last five.
 * The HandUpAndDown coroutines share one pattern: every half second they move a hand image 5 units
 * up or down while a named panel (or the hand itself) still exists. Two of them also hook the
 * watched panel's Close button to the next chapter's dialogue.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// Uses sweep tickets if the player holds enough, otherwise shows a warning dialog; it does
    /// nothing when no goods entry has the matching name.
    /// </summary>
    public void NewProtocol()
    {
        // Every goods entry named 扫荡券 is handled on its own, so two such entries would each send a
        // request or open a dialog.
        foreach (Goods item in Root.data.goods)
        {
            if (item.GoodsName=="扫荡券")
            {
                // The threshold is inclusive: exactly 50 tickets is enough to send the request.
                if (item.GoodsNumber>=50)
                {
                    // Fields are appended in this order, so whatever decodes the message must read
                    // the handler name, then the user ID, then the goods ID.
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogic_UseGoodsSaoDangQuan");
                    protocol.AddInt(Root.data.MyUser.ID);
                    protocol.AddInt(18);//物品ID，扫荡券固定这个ID
                    NetMgr.srvConn.Send(protocol);
                }
                else
                {
                    // The dialog is a fresh instance of the Message prefab each time, so repeated
                    // calls stack separate dialogs.
                    GameObject Message = Resources.Load<GameObject>("other/Message");
                    GameObject MessageObj = GameObject.Instantiate(Message);
                    // Passing false keeps the prefab's local layout instead of preserving its
                    // world position when it is reparented under Main.
                    MessageObj.transform.SetParent(Main, false);
                    string text = "<color=#f00>扫荡券数量不足，点击确定继续。</color>";
                    MessageObj.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                    MessageObj.transform.Find("Message/Body/Text").GetComponent<Text>().text = text;

                    var YesBtn = MessageObj.transform.Find("Message/Yes").GetComponent<Button>();
                    YesBtn.onClick.RemoveAllListeners();
                    // Old listeners are cleared first so the Yes button runs Back_Yes once,
                    // passing its own transform.
                    YesBtn.onClick.AddListener(() => Back_Yes(YesBtn.transform));

                    var NoBtn = MessageObj.transform.Find("Message/No").GetComponent<Button>();
                    // The No button has its listeners cleared and gets no new one here, so
                    // clicking it runs nothing from this method.
                    NoBtn.onClick.RemoveAllListeners();
                }
            }
        }
    }

    public void SkipClick6()
    {
        var chapter6 = Main.Find("Chapter6").gameObject;
        var MyMessage = Main.Find("Chapter6/MsgPlan/MyMessage");
        var MyText = Main.Find("Chapter6/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        var MyRole = Main.Find("Chapter6/MsgPlan/MyRole").GetComponent<Image>();
        var OtherMessage = Main.Find("Chapter6/MsgPlan/OtherMessage");
        var OtherText = Main.Find("Chapter6/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        var OtherRole = Main.Find("Chapter6/MsgPlan/OtherRole").GetComponent<Image>();        
    }

    /// <summary>
    /// Bobs a pointer hand for about six seconds (6 loops of two half-second waits) while the mall
    /// panel is open.
    /// </summary>
    IEnumerator HandUpAndDown6(GameObject HandObj)
    {
        // The bob is measured from the parent's origin, so the hand alternates between local y = 5
        // and y = -5 rather than around its layout position.
        Vector3 post = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(0.5f);
            // The panel is looked up by the name Unity gives an instantiated clone, as a sibling
            // of Main; if it is not found, the hand is not moved for that half step.
            Transform RoleMain = Main.parent.Find("MallsFromCanvas(Clone)");
            if (RoleMain == null)
            {
                StopCoroutine("HandUpAndDown6");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
            }
            yield return new WaitForSeconds(0.5f);
            Transform RoleMain1 = Main.parent.Find("MallsFromCanvas(Clone)");
            if (RoleMain1 == null)
            {
                StopCoroutine("HandUpAndDown6");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);
            }
        }
        StopCoroutine("HandUpAndDown6");
    }

    /// <summary>
    /// Same bob as HandUpAndDown6, but for 30 loops (about 30 seconds) and tied to the main canvas
    /// clone instead of the mall.
    /// </summary>
    IEnumerator HandUpAndDown6_1(GameObject HandObj)
    {
        Vector3 post = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0.5f);
            Transform RoleMain = Main.parent.Find("MainCanvas(Clone)");
            if (RoleMain == null)
            {
                StopCoroutine("HandUpAndDown6_1");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
            }
            yield return new WaitForSeconds(0.5f);
            Transform RoleMain1 = Main.parent.Find("MainCanvas(Clone)");
            if (RoleMain1 == null)
            {
                StopCoroutine("HandUpAndDown6_1");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);
            }
        }
        StopCoroutine("HandUpAndDown6_1");
    }

    /// <summary>
    /// Runs the 30-loop bob without watching any panel; it checks only whether the hand object
    /// itself still exists.
    /// </summary>
    IEnumerator HandUpAndDown6_2(GameObject HandObj)
    {
        Vector3 post = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0.5f);
            // Unity's overloaded == reports a destroyed GameObject as null, so a hand destroyed
            // elsewhere skips the transform access.
            if (HandObj == null)
            {
                StopCoroutine("HandUpAndDown6_2");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
            }
            yield return new WaitForSeconds(0.5f);
            if (HandObj == null)
            {
                StopCoroutine("HandUpAndDown6_2");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);
            }
        }
        StopCoroutine("HandUpAndDown6_2");
    }

    /// <summary>
    /// Six-loop bob tied to the package panel clone.
    /// </summary>
    IEnumerator HandUpAndDown6_3(GameObject HandObj)
    {
        Vector3 post = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(0.5f);
            Transform RoleMain = Main.parent.Find("PackageFromCanvas(Clone)");
            if (RoleMain == null)
            {
                StopCoroutine("HandUpAndDown6_3");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
            }
            yield return new WaitForSeconds(0.5f);
            Transform RoleMain1 = Main.parent.Find("PackageFromCanvas(Clone)");
            if (RoleMain1 == null)
            {
                StopCoroutine("HandUpAndDown6_3");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);
            }
        }
        StopCoroutine("HandUpAndDown6_3");
    }

    /// <summary>
    /// Before bobbing, wires the masonry panel's Close button so closing it continues the chapter-5
    /// dialogue.
    /// </summary>
    IEnumerator HandUpAndDown6_4(GameObject HandObj)
    {
        // The masonry panel clone must already exist when this coroutine starts, because its Close
        // child is read immediately.
        Transform PackageMain = Main.parent.Find("MasonryFromCanvas(Clone)");
        var PackageCloseBtn = PackageMain.Find("Close").GetComponent<Button>();
        if (PackageCloseBtn != null)
        {
            var Chapter5 = Main.Find("Chapter5").gameObject;
            var MyMessage = Main.Find("Chapter5/MsgPlan/MyMessage");
            var MyText = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            var MyRole = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
            var OtherMessage = Main.Find("Chapter5/MsgPlan/OtherMessage");
            var OtherText = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            var OtherRole = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
            // The chapter-5 message parts are resolved once here and captured by the lambda, so
            // PlanClick5 gets these same references on every click.
            PackageCloseBtn.onClick.AddListener(() => PlanClick5(Chapter5, MyMessage, MyText, MyRole, OtherMessage, OtherText, OtherRole));
        }

        Vector3 post = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(0.5f);
            Transform RoleMain = Main.parent.Find("MasonryFromCanvas(Clone)");
            if (RoleMain == null)
            {
                StopCoroutine("HandUpAndDown6_4");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
            }
            yield return new WaitForSeconds(0.5f);
            Transform RoleMain1 = Main.parent.Find("MasonryFromCanvas(Clone)");
            if (RoleMain1 == null)
            {
                StopCoroutine("HandUpAndDown6_4");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);
            }
        }
        StopCoroutine("HandUpAndDown6_4");
    }

    /// <summary>
    /// Same as HandUpAndDown6_4, but watches the task panel and sends its Close button on to the
    /// chapter-7 dialogue through PlanClick7.
    /// </summary>
    IEnumerator HandUpAndDown6_5(GameObject HandObj)
    {
        Transform PackageMain = Main.parent.Find("TaskFromCanvas(Clone)");
        var PackageCloseBtn = PackageMain.Find("Close").GetComponent<Button>();
        if (PackageCloseBtn != null)
        {
            var Chapter7 = Main.Find("Chapter7").gameObject;
            var MyMessage = Main.Find("Chapter7/MsgPlan/MyMessage");
            var MyText = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            var MyRole = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
            var OtherMessage = Main.Find("Chapter7/MsgPlan/OtherMessage");
            var OtherText = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            var OtherRole = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
            // AddListener appends rather than replaces, so any listener already on the task
            // panel's Close button also still runs.
            PackageCloseBtn.onClick.AddListener(() => PlanClick7(Chapter7, MyMessage, MyText, MyRole, OtherMessage, OtherText, OtherRole));
        }

        Vector3 post = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(0.5f);
            Transform RoleMain = Main.parent.Find("TaskFromCanvas(Clone)");
            if (RoleMain == null)
            {
                StopCoroutine("HandUpAndDown6_5");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y + 5, post.z);
            }
            yield return new WaitForSeconds(0.5f);
            Transform RoleMain1 = Main.parent.Find("TaskFromCanvas(Clone)");
            if (RoleMain1 == null)
            {
                StopCoroutine("HandUpAndDown6_5");
            }
            else
            {
                HandObj.transform.localPosition = new Vector3(post.x, post.y - 5, post.z);
            }
        }
        StopCoroutine("HandUpAndDown6_5");
    }

    /// <summary>
    /// Reveals five portrait slots one after another, half a second apart, each shrunk to 90% and
    /// given a fixed sprite from UserNoLight.
    /// </summary>
    IEnumerator OpenUserImg(GameObject Chapter6)
    {
        Chapter6.transform.Find("MsgPlan/Img/Text").gameObject.SetActive(true);

        Chapter6.transform.Find("MsgPlan/Img/Image1").gameObject.SetActive(true);
        // The 0.9 scale applies to all three axes, matching the other four slots.
        Chapter6.transform.Find("MsgPlan/Img/Image1").transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        Chapter6.transform.Find("MsgPlan/Img/Image1").GetComponent<Image>().sprite = UserNoLight[10];
        yield return new WaitForSeconds(0.5f);

        Chapter6.transform.Find("MsgPlan/Img/Image2").gameObject.SetActive(true);
        Chapter6.transform.Find("MsgPlan/Img/Image2").transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        Chapter6.transform.Find("MsgPlan/Img/Image2").GetComponent<Image>().sprite = UserNoLight[4];
        // Image2 is moved to Image1's place in the sibling order; UGUI draws later siblings on
        // top, so this changes which of the two overlaps the other.
        Chapter6.transform.Find("MsgPlan/Img/Image2").SetSiblingIndex(Chapter6.transform.Find("MsgPlan/Img/Image1").GetSiblingIndex());
        yield return new WaitForSeconds(0.5f);

        Chapter6.transform.Find("MsgPlan/Img/Image3").gameObject.SetActive(true);
        Chapter6.transform.Find("MsgPlan/Img/Image3").transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        Chapter6.transform.Find("MsgPlan/Img/Image3").GetComponent<Image>().sprite = UserNoLight[25];
        yield return new WaitForSeconds(0.5f);

        Chapter6.transform.Find("MsgPlan/Img/Image4").gameObject.SetActive(true);
        Chapter6.transform.Find("MsgPlan/Img/Image4").transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        Chapter6.transform.Find("MsgPlan/Img/Image4").GetComponent<Image>().sprite = UserNoLight[24];
        yield return new WaitForSeconds(0.5f);

        Chapter6.transform.Find("MsgPlan/Img/Image5").gameObject.SetActive(true);
        Chapter6.transform.Find("MsgPlan/Img/Image5").transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        Chapter6.transform.Find("MsgPlan/Img/Image5").GetComponent<Image>().sprite = UserNoLight[32];
        // The last step repeats that sibling swap for Image5 and Image4 and ends without a final
        // wait.
        Chapter6.transform.Find("MsgPlan/Img/Image5").SetSiblingIndex(Chapter6.transform.Find("MsgPlan/Img/Image4").GetSiblingIndex());
    }

    /// <summary>
    /// 出牌
    /// </summary>
    /// <param name="cardName">卡牌名字</param>
    /// <param name="cardColo">卡牌颜色</param>
    /// <param name="OutColor">根据玩家的颜色判断是那个玩家的牌</param>
    public void ShowOutCard6(int cardName,int cardColo,int OutColor)
    {
        // Every lookup below uses a fixed path under Main, so these children must exist or the
        // call throws.
        Transform midle = Main.Find("Game/Midle/ShowOutHandCard").transform;
        GameObject Card = Resources.Load<GameObject>("other/ShowCard");
        GameObject a = GameObject.Instantiate(Card);
        // Colors 1-3 and 4-6 form two groups with different backgrounds; any other value keeps the
        // prefab's own sprite.
        if (OutColor==1|| OutColor == 2 || OutColor == 3)
        {
            a.GetComponent<Image>().sprite = UserOutCardColor[0];
        }
        if (OutColor == 4 || OutColor == 5 || OutColor == 6)
        {
            a.GetComponent<Image>().sprite = UserOutCardColor[3];
        }
        a.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[cardName];
        a.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[cardColo];
        a.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[cardName];
        // Card names 0, 1 and 2 are labelled 动 作 and all others 策 略; cardName also indexes
        // OutCardName and CardNameImage, so it must be within both arrays.
        if (cardName == 0 || cardName == 1 || cardName == 2)
        {
            a.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
        }
        else
        {
            a.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
        }
        if (OutColor == 1 || OutColor == 2 || OutColor == 3)
        {
            a.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[0];
        }
        if (OutColor == 4 || OutColor == 5 || OutColor == 6)
        {
            a.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
        }


        Vector3 start = new Vector3(0f,0f,0f);

        // For OutColor 1 to 6 the start defaults to that seat's PlayerPoint; any other value
        // leaves the start at the origin.
        for (int i = 1; i < 7; i++)
        {           
            if (OutColor == i)
            {
                start = Main.Find("Game/PlayerPoint" + i.ToString()).transform.localPosition;
            }
        }
        // If this seat shows the MySelf marker, the start is taken from the local hand cards
        // instead, with PlayerPoint1 as the fallback.
        if (OutColor == 1)
        {
            if (Main.Find("Game/Player1/MySelf").gameObject.activeSelf)
            {
                Transform Mycard = Main.Find("Game/Midle/MySelfCard");
                foreach (Transform item in Mycard)
                {
                    // Only hand cards whose world x is greater than MoveHeigth are considered; the
                    // last such card in child order wins.
                    if (item.transform.position.x > MoveHeigth)
                    {
                        start = item.transform.InverseTransformPoint(item.transform.position);
                    }
                }
                // A zero start falls back to the seat point, so a card or seat lying exactly at
                // the origin is treated as not found.
                if (start == Vector3.zero)
                {
                    start = Main.Find("Game/PlayerPoint1").transform.localPosition;
                }
            }
            else
            {
                start = Main.Find("Game/PlayerPoint1").transform.localPosition;
            }
        }
        if (OutColor== 2)
        {
            if (Main.Find("Game/Player2/MySelf").gameObject.activeSelf)
            {
                Transform Mycard = Main.Find("Game/Midle/MySelfCard");
                foreach (Transform item in Mycard)
                {
                    if (item.transform.position.x > MoveHeigth)
                    {
                        start = item.transform.InverseTransformPoint(item.transform.position);
                    }
                }
                if (start == Vector3.zero)
                {
                    start = Main.Find("Game/PlayerPoint2").transform.localPosition;
                }
            }
            else
            {
                start = Main.Find("Game/PlayerPoint2").transform.localPosition;
            }
        }
        if (OutColor == 3)
        {
            if (Main.Find("Game/Player3/MySelf").gameObject.activeSelf)
            {
                Transform Mycard = Main.Find("Game/Midle/MySelfCard");
                foreach (Transform item in Mycard)
                {
                    if (item.transform.position.x > MoveHeigth)
                    {
                        start = item.transform.InverseTransformPoint(item.transform.position);
                    }
                }
                if (start == Vector3.zero)
                {
                    start = Main.Find("Game/PlayerPoint3").transform.localPosition;
                }
            }
            else
            {
                start = Main.Find("Game/PlayerPoint3").transform.localPosition;
            }
        }
        if (OutColor == 4)
        {
            if (Main.Find("Game/Player4/MySelf").gameObject.activeSelf)
            {
                Transform Mycard = Main.Find("Game/Midle/MySelfCard");
                foreach (Transform item in Mycard)
                {
                    if (item.transform.position.x > MoveHeigth)
                    {
                        start = item.transform.InverseTransformPoint(item.transform.position);
                    }
                }
                if (start == Vector3.zero)
                {
                    start = Main.Find("Game/PlayerPoint4").transform.localPosition;
                }
            }
            else
            {
                start = Main.Find("Game/PlayerPoint4").transform.localPosition;
            }
        }
        if (OutColor == 5)
        {
            if (Main.Find("Game/Player5/MySelf").gameObject.activeSelf)
            {
                Transform Mycard = Main.Find("Game/Midle/MySelfCard");
                foreach (Transform item in Mycard)
                {
                    if (item.transform.position.x > MoveHeigth)
                    {
                        start = item.transform.InverseTransformPoint(item.transform.position);
                    }
                }
                if (start == Vector3.zero)
                {
                    start = Main.Find("Game/PlayerPoint5").transform.localPosition;
                }
            }
            else
            {
                start = Main.Find("Game/PlayerPoint5").transform.localPosition;
            }
        }
        if (OutColor == 6)
        {
            if (Main.Find("Game/Player6/MySelf").gameObject.activeSelf)
            {
                Transform Mycard = Main.Find("Game/Midle/MySelfCard");
                foreach (Transform item in Mycard)
                {
                    if (item.transform.position.x > MoveHeigth)
                    {
                        start = item.transform.InverseTransformPoint(item.transform.position);
                    }
                }
                if (start == Vector3.zero)
                {
                    start = start = Main.Find("Game/PlayerPoint6").transform.localPosition;
                }
            }
            else
            {
                start = Main.Find("Game/PlayerPoint6").transform.localPosition;
            }
        }

        // The landing spot depends on how many children the middle area already has: 5 gives x =
        // -327, 6 gives -165, 7 gives -2, 8 gives 163, and 9 or 10 give 327, all at y = 29.
        Vector3 end = new Vector3(0f,0f,0f);
 
        // The new card has not been parented under the middle area yet, so it is not part of this
        // count; counts outside 5-10 leave the end at the origin.
        if (midle.GetChildCount() == 5)
        {
            end = new Vector3(-327f, 29f, 0f);
        }
        if (midle.GetChildCount() == 6)
        {
            end = new Vector3(-165f, 29f, 0f);
        }
        if (midle.GetChildCount() == 7)
        {
            end = new Vector3(-2f, 29f, 0f);
        }
        if (midle.GetChildCount() == 8)
        {
            end = new Vector3(163f, 29f, 0f);
        }
        if (midle.GetChildCount() == 9)
        {            
            end = new Vector3(327f, 29f, 0f);
        }
        if (midle.GetChildCount() == 10)
        {
            end = new Vector3(327f, 29f, 0f);
        }
        // The tween gets both the prefab asset and the new instance; the reveal coroutine is
        // started by name afterwards with the instance as its argument.
        PlayerOutCardDoTween(Card, a, start , end);
        StartCoroutine("ShowOutHandCard", a);
    }

    /// <summary>
    /// 出技能牌
    /// </summary>
    /// <param name="cardName">卡牌的花色</param>
    /// <param name="cardColo">卡牌的点数</param>
    /// <param name="OutColor">随机位置（场上的人）</param>
    /// <param name="Team">红蓝队</param>
    /// <param name="HeadID">玩家头像ID</param>
    /// <param name="skillName">技能名字</param>
    public void ShowOutSkillCard6(int cardName, int cardColo, int OutColor,int Team,int HeadID,string skillName)
    {
        // Unlike ShowOutCard6, the start is always a seat point and the end comes from
        // SetOutCardPos instead of the fixed table.
        Transform midle = Main.Find("Game/Midle/ShowOutHandCard").transform;
        GameObject Card = Resources.Load<GameObject>("other/ShowSkillCard");
        GameObject a = GameObject.Instantiate(Card);
        // Scales the card uniformly by outCardFixSize; the z scale becomes 0 because the Vector2
        // is widened to a Vector3.
        a.transform.localScale = Vector2.one * outCardFixSize;
        a.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[cardName];
        a.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[cardColo];
        a.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[cardName];

        if (cardName == 0 || cardName == 1 || cardName == 2)
        {
            a.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
        }
        else
        {
            a.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
        }

        a.transform.Find("SkillName").GetComponent<Text>().text = skillName;
        // The skill name is written both to the instance and to the loaded prefab asset, which is
        // also handed to PlayerOutCardDoTween.
        Card.transform.Find("SkillName").GetComponent<Text>().text = skillName;

        // Team 1 uses background and frame index 3 with the red flag and team 2 uses index 2 with
        // the blue flag; other values leave the prefab look and add no flag.
        if (Team == 1)
        {
            a.GetComponent<Image>().sprite = UserOutCardColor[3];
            a.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
            // HeadID counts from 1, so HeadID 1 picks UserHeadImg[0]; a HeadID of 0 would index
            // -1.
            AddCardFlag(RedFlag, a.transform, UserHeadImg[HeadID-1]);
        }
        else if (Team == 2)
        {
            a.GetComponent<Image>().sprite = UserOutCardColor[2];
            a.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[2];
            AddCardFlag(BlueFlag, a.transform, UserHeadImg[HeadID-1]);
        }

        Vector3 start = new Vector3(0f, 0f, 0f);

        // OutColor picks a seat from 1 to 6; for example, 4 starts the tween at PlayerPoint4, and
        // an out-of-range value starts it at the origin.
        for (int i = 1; i < 7; i++)
        {
            if (OutColor == i)
            {
                start = Main.Find("Game/PlayerPoint" + i.ToString()).transform.localPosition;
            }
        }

        Vector3 end = new Vector3(0f, 0f, 0f);

        end = SetOutCardPos(midle, end);

        // Finds the highest-numbered active chapter among 1-5 and 7, skipping 6; for example, with
        // Chapter3 and Chapter5 active, m becomes 5, and with none active it stays 0.
        int m = 0;
        for (int i = 1; i < 8; i++)
        {
            if (i != 6)
            {
                if (Main.Find("Chapter" + i).gameObject.activeSelf)
                {
                    m = i;
                }
            }
        }
        // Each Chapter object in that range must exist under Main, since Find is called on all six
        // before the activity test.
        AddClickEvent(m);

        PlayerOutCardDoTween(Card, a, start, end);
        StartCoroutine("ShowSkillOutHandCard", a);
    }

    /// <summary>
    /// 国家裁判出牌
    /// </summary>
    /// <param name="cardName">卡牌的花色</param>
    /// <param name="cardColor">卡牌的点数</param>
    /// <param name="OutColor">随机位置（场上的人）</param>
    /// <param name="Team">红蓝队</param>
    /// <param name="HeadID">玩家头像ID</param>
    public void ShowCard6(int cardName, int cardColor, int OutColor, int Team, int HeadID)
    {
        //出牌的显示
        Transform midle = Main.Find("Game/Midle/ShowOutHandCard").transform;
        // Builds a judge's card, which is placed directly at a fixed slot instead of being tweened
        // in.
        GameObject Card = Resources.Load<GameObject>("other/ShowDetermineCard");
        GameObject a = GameObject.Instantiate(Card);
        a.transform.localScale = Vector2.one * outCardFixSize;
        a.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[cardName];
        a.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[cardColor];
        a.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[cardName];
        if (cardName == 0 || cardName == 1 || cardName == 2)
        {
            a.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
        }
        else
        {
            a.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
        }
        if (Team == 1)
        {
            a.GetComponent<Image>().sprite = UserOutCardColor[3];
            a.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
            
            AddCardFlag(RedFlag, a.transform, UserHeadImg[HeadID-1]);
        }
        else if (Team == 2)
        {
            a.GetComponent<Image>().sprite = UserOutCardColor[2];
            a.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[2];
            AddCardFlag(BlueFlag, a.transform, UserHeadImg[HeadID - 1]);
        }
        // Parenting with false keeps the prefab's local layout, and the middle area is switched on
        // so the card is visible.
        a.transform.SetParent(midle, false);
        midle.gameObject.SetActive(true);
        // u ends up equal to the number of cards already in PlayerOutCard_obj, which is the slot
        // index for the new card.
        int u = 0;
        foreach (GameObject item in PlayerOutCard_obj)
        {
            u++;
        }
        // With fewer than five shown, the card takes the next free slot; for example, three shown
        // puts it at CardPosition[3]. CardPosition must therefore hold at least five points.
        if (u<5)
        {
            a.transform.position= CardPosition[u].position;
            PlayerOutCard_obj.Add(a.gameObject);
        }
        else
        {
            // With five shown, cards 1-4 slide down one slot, the new card takes slot 4 and the
            // oldest is removed, so [c0, c1, c2, c3, c4] becomes [c1, c2, c3, c4, new].
            PlayerOutCard_obj[1].transform.position = CardPosition[0].position;
            PlayerOutCard_obj[2].transform.position = CardPosition[1].position;
            PlayerOutCard_obj[3].transform.position = CardPosition[2].position;
            PlayerOutCard_obj[4].transform.position = CardPosition[3].position;
            a.transform.position = CardPosition[4].position;
            PlayerOutCard_obj.Add(a.gameObject);
            // The oldest card is destroyed first and then removed from the list, which keeps the
            // list back at five entries.
            DestroyImmediate(PlayerOutCard_obj[0]);
            PlayerOutCard_obj.RemoveAt(0);
        }
    }
}
