/*
 * Runs chapter six of the tutorial as a click-driven step machine: each call to PlanClick6 reads
 * StepVal, performs the single step matching it, and usually increments StepVal so the next call
 * runs the following step. Most steps show a line of dialogue in one of two message slots. Some
 * stage a scripted basketball round on the Main game hierarchy (dealing cards, moving the Flame
 * marker, setting score and hit rate) and end it on a loss screen. Later steps open the mall,
 * daily tasks, package and recharge panels with a hand pointer and send CSLogic_ requests to the
 * server. Several steps leave StepVal unchanged and start named coroutines or send a request
 * instead, so the next call repeats that step unless StepVal has been changed in between. Each
 * call ends with an attempt to play the click sound.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 教学界面
/// </summary>
public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// 新手引导第六章
    /// </summary>
    public void PlanClick6(GameObject Chapter6, Transform Message1, Text text1, Image Img1, Transform Message2, Text text2, Image Img2)
    {
        // StepVal is the cursor shared across calls and selects exactly one case per call. Cases
        // 16, 18, 20, 23, 29, 30, 32 and 35 do not increment it, so calling again before StepVal
        // changes repeats that step's side effects, such as resending a request or opening a panel
        // again.
        switch (StepVal)
        {
            // Most dialogue cases follow one pattern: show one message slot with its portrait,
            // hide the other slot, set the text and the portrait sprite from UserNoLight, then
            // advance.
            case 0:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "邮差：经过一段时间训练，你已经掌握了篮球比赛的基本技巧。";
                Img1.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 1:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "邮差：全国大赛的小组赛阶段也即将打响。H市作为赛区之一，共有28支参赛队。接下来，我们马上要迎来小组赛的第一场比赛，所对阵的对手是H市艺术学校。";
                Img1.sprite = UserNoLight[25];
                // The coroutine is started by its string name, which lets case 2 stop it with
                // StopCoroutine using the same name; the start and the stop must keep this
                // name-based form to match.
                StartCoroutine("OpenUserImg", Chapter6);
                StepVal++;
                break;
            case 2:
                // Stops the OpenUserImg coroutine started in case 1, then puts the MsgPlan/Img
                // children into a fixed state: the text and Image1 to Image5 are hidden, and each
                // image's scale is set back to 1, whatever was done to them in between.
                StopCoroutine("OpenUserImg");
                Chapter6.transform.Find("MsgPlan/Img/Text").gameObject.SetActive(false);
                Chapter6.transform.Find("MsgPlan/Img/Image1").transform.localScale = new Vector3(1f, 1f, 1f);
                Chapter6.transform.Find("MsgPlan/Img/Image1").gameObject.SetActive(false);
                Chapter6.transform.Find("MsgPlan/Img/Image2").transform.localScale = new Vector3(1f, 1f, 1f);
                Chapter6.transform.Find("MsgPlan/Img/Image2").gameObject.SetActive(false);
                Chapter6.transform.Find("MsgPlan/Img/Image3").transform.localScale = new Vector3(1f, 1f, 1f);
                Chapter6.transform.Find("MsgPlan/Img/Image3").gameObject.SetActive(false);
                Chapter6.transform.Find("MsgPlan/Img/Image4").transform.localScale = new Vector3(1f, 1f, 1f);
                Chapter6.transform.Find("MsgPlan/Img/Image4").gameObject.SetActive(false);
                Chapter6.transform.Find("MsgPlan/Img/Image5").transform.localScale = new Vector3(1f, 1f, 1f);
                Chapter6.transform.Find("MsgPlan/Img/Image5").gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "小皇帝：哈哈哈，我本以为我们队已经很扯，没想到对面居然来了两个女人，真是阴盛阳衰啊。";
                Img2.sprite = UserNoLight[26];
                StepVal++;
                break;
            case 3:
                // Hides both Chapter6 masks so the game board underneath can be seen and used;
                // case 12 turns the same two masks back on when the board is put away.
                Chapter6.transform.Find("Mask").gameObject.SetActive(false);
                Chapter6.transform.Find("MsgPlan/Mask").gameObject.SetActive(false);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                // InitGamePanel6 prepares the board first. Player5 then gets the Flame marker,
                // which later cases move between Player5, Player4 and Player6 as the ball is
                // passed, and Player3 is marked MySelf.
                InitGamePanel6();
                Main.Find("Game/Player5/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player3/MySelf").gameObject.SetActive(true);
                Transform CloneMy = Main.Find("Game/Midle/MySelfCard");

                //先删除原有的牌
                for (int i = 0; i < CloneMy.childCount; i++)
                {
                    // Each existing card is handed to the DeleteCard coroutine, started by name
                    // with that card's Transform.
                    StartCoroutine("DeleteCard", CloneMy.GetChild(i).transform);
                }
                // Deals five identical cards from the prefab at Cards/Card_0_0 (both format
                // arguments are fixed zeros). Each card gets the first face sprite and the first
                // frame sprite. SetParent with false keeps the prefab's local layout instead of
                // its world position.
                for (int j = 0; j < 5; j++)
                {
                    string cardPath = string.Format("Cards/Card_{0}_{1}", 0, 0);
                    GameObject CloneOldCard = Resources.Load<GameObject>(cardPath);
                    GameObject CloneNewCard = UnityEngine.Object.Instantiate(CloneOldCard) as GameObject;
                    CloneNewCard.GetComponent<Image>().sprite = UserOutCardColor[0];
                    CloneNewCard.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[0];//添加卡片底框
                    CloneNewCard.transform.SetParent(CloneMy, false);
                }

                // Lays the hand out left to right. The offsets are written for a 1334-pixel-wide
                // reference and scaled by Screen.width / 1334f; the f keeps the division in
                // floating point. At width 1334 each card sits 780 / 7 ≈ 111.4 units after the
                // previous one, and every card is also shifted by myselfCardDistance. At width 667
                // the scale is 0.5, so card 2 lands 0.5 × myselfCardDistance + 2 × 55.7 ≈ 0.5 ×
                // myselfCardDistance + 111.4 to the right of CloneMy.
                int CardIndex = 0;
                foreach (Transform CardItem in CloneMy)
                {
                    CardItem.transform.position = new Vector3(CloneMy.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + 780f * (Screen.width / 1334f) / 7f * CardIndex, CloneMy.transform.position.y, CloneMy.transform.position.z);
                    CardIndex++;
                }
                StepVal++;
                break;
            case 4:
                Transform Obj = Main.Find("Game/Midle/ShowOutHandCard").transform;
                // Empties PlayerOutCard_obj from the front: each pass of the while starts
                // DeleteCard on element 0 and then removes that element. The foreach only runs
                // this body once and breaks right after RemoveAt, because continuing to enumerate
                // a List<T> after modifying it would throw InvalidOperationException. When the
                // list is already empty, the while body never runs.
                while (PlayerOutCard_obj.Count > 0)
                {
                    foreach (GameObject item in PlayerOutCard_obj)
                    {
                        StartCoroutine("DeleteCard", PlayerOutCard_obj[0].transform);
                        PlayerOutCard_obj.RemoveAt(0);
                        break;
                    }
                }
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "亦梦使用投篮牌。";
                Img1.sprite = UserNoLight[24];
                // ShowOutCard6 shows the played card. Player5's card count label is set to a fixed
                // 4 here and to 3 in case 9, once for each shooting card played in this script.
                ShowOutCard6(0, 1, 5);
                Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "4";
                Main.Find("Game/Player5/CurrentRegion").GetComponent<Text>().text = "两分区";
                StepVal++;
                break;
            case 5:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "亦梦投篮未命中。";
                Img1.sprite = UserNoLight[24];
                // ShowCard6 is called with the same arguments here and in case 10 except the
                // second one: 4 for the missed shot and 0 for the made one.
                ShowCard6(3, 4, 5, 2, 25);
                StepVal++;
                break;
            case 6:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "唯安的技能“摘星”触发，唯安获得篮板球";
                Img1.sprite = UserNoLight[32];
                Main.Find("Game/Player5/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player4/Flame").gameObject.SetActive(true);
                // Root is looked up by name for its Music component, which plays a skill sound:
                // index 36 here and index 3 in case 8. Unlike the click sound at the end of the
                // method, these lookups are not null-checked, so a missing Root object throws
                // NullReferenceException here.
                GameObject rootObj7 = GameObject.Find("Root");
                Music music7 = rootObj7.GetComponent<Music>();
                music7.PlaySkillMusic(36);
                StepVal++;
                break;
            case 7:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "唯安传球给悦可。";
                Img1.sprite = UserNoLight[32];
                Main.Find("Game/Player4/CardNumber").GetComponent<Text>().text = "4";
                ShowOutCard6(1, 1, 4);
                Main.Find("Game/Player6/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player4/Flame").gameObject.SetActive(false);
                StepVal++;
                break;
            case 8:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "悦可传球给亦梦。悦可的技能“神助”触发，亦梦投篮命中率增加百分之四十。";
                Img1.sprite = UserNoLight[4];
                Main.Find("Game/Player6/CardNumber").GetComponent<Text>().text = "4";
                ShowOutCard6(1, 1, 6);
                Main.Find("Game/Player5/Flame").gameObject.SetActive(true);
                Main.Find("Game/Player6/Flame").gameObject.SetActive(false);
                Main.Find("Game/Player5/HitRate").GetComponent<Text>().text = "60%";
                GameObject rootObj8 = GameObject.Find("Root");
                Music music8 = rootObj8.GetComponent<Music>();
                music8.PlaySkillMusic(3);
                StepVal++;
                break;
            case 9:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "亦梦使用投篮牌。";
                Img1.sprite = UserNoLight[24];
                ShowOutCard6(0, 1, 5);
                Main.Find("Game/Player5/CardNumber").GetComponent<Text>().text = "3";
                StepVal++;
                break;
            case 10:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "亦梦投篮命中。";
                Img1.sprite = UserNoLight[24];
                // The home score text is set directly to 11; nothing here adds to an earlier
                // value.
                Main.Find("Game/Midle/Score/HomeTeamScore").GetComponent<Text>().text = "11";
                ShowCard6(3, 0, 5, 2, 25);
                StepVal++;
                break;
            case 11:
                // Builds the result screen as a loss. Lose and Lose_Lin are shown, and Win and
                // Win_Lin are hidden, with that hide repeated after the fields are filled.
                // Experience, gold and mall rewards all read +0, while name and level come from
                // Root.data.MyUser.
                Main.Find("Game/GameOver").gameObject.SetActive(true);
                Main.Find("Game/GameOver/Img/Win_Lin").gameObject.SetActive(false);
                Main.Find("Game/GameOver/Img/Win").gameObject.SetActive(false);
                Main.Find("Game/GameOver/Img/Lose_Lin").gameObject.SetActive(true);
                Main.Find("Game/GameOver/Img/Lose").gameObject.SetActive(true);
                // The DynamicHeadPortrait[26] copy is parented without keeping its world position
                // and scaled by 40 on x and y, with a z scale of 0.
                GameObject img = UnityEngine.Object.Instantiate(DynamicHeadPortrait[26]);
                img.transform.SetParent(Main.Find("Game/GameOver/Midle/UserImg/Img"), false);
                img.transform.localScale = new Vector3(40f, 40f, 0f);
                Main.Find("Game/GameOver/Midle/UserName").GetComponent<Text>().text = Root.data.MyUser.userName;
                Main.Find("Game/GameOver/Midle/UserLevel").GetComponent<Text>().text = "LV:" + Root.data.MyUser.Level;
                Main.Find("Game/GameOver/Midle/EXP/Text").GetComponent<Text>().text = "EXP+0";
                Main.Find("Game/GameOver/Midle/Gold_text").GetComponent<Text>().text = "+0";
                Main.Find("Game/GameOver/Midle/Malls_text").GetComponent<Text>().text = "+0";
                Main.Find("Game/GameOver/Img/Win_Lin").gameObject.SetActive(false);
                Main.Find("Game/GameOver/Img/Win").gameObject.SetActive(false);

                StepVal++;
                break;
            case 12:
                // Turns the two masks from case 3 back on, closes the game-over panel and the
                // whole Game board, and returns to dialogue.
                Chapter6.transform.Find("Mask").gameObject.SetActive(true);
                Chapter6.transform.Find("MsgPlan/Mask").gameObject.SetActive(true);
                Main.Find("Game/GameOver").gameObject.SetActive(false);//结束
                Main.Find("Game").gameObject.SetActive(false);
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "魔术师：让我们来分析一下小组赛第一场落败的原因。我们不是输在个人实力上，而是输在团队配合上。";
                Img1.sprite = UserNoLight[1];
                StepVal++;
                break;
            case 13:
                Message1.gameObject.SetActive(true);
                Img1.gameObject.SetActive(true);
                Message2.gameObject.SetActive(false);
                Img2.gameObject.SetActive(false);
                text1.text = "魔术师：<color=#bb0000>篮球是一项团队的运动，好的阵型能1+1+1>3。</color>";
                Img1.sprite = UserNoLight[1];
                StepVal++;
                break;
            case 14:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：所以，我们急需吸收更多有特长的小伙伴。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 15:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：获得新球员有如下几种方式：<color=#bb0000>一、系统赠与。</color>完成系统任务，可获得球员。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 16:
                // Requests tutorial goods from the server with the command string, the user ID and
                // two integers, here 1 and 1. Cases 19, 21, 30 and 31 send the same command with
                // other integer pairs. StepVal is not advanced here; the Message_YesOnClick
                // coroutine is started instead.
                ProtocolBytes protocol16 = new ProtocolBytes();
                protocol16.AddString("CSLogic_GetTeachingGoods");
                protocol16.AddInt(Root.data.MyUser.ID);
                protocol16.AddInt(1);
                protocol16.AddInt(1);
                NetMgr.srvConn.Send(protocol16);
                StartCoroutine("Message_YesOnClick");
                break;
            case 17:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：<color=#bb0000>二、签到获得。</color>经常来球场打球，才会结识更多的小伙伴哟~。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 18:
                // Opens the daily tasks panel with an extra argument of 1 and starts
                // CloseDailyTasksCanvasBtn. StepVal stays at 18, so calling again opens the panel
                // again.
                PanelMgr.instance.OpenPanel<DailyTasksCanvas>("DailyTasksCanvas", Root.data, 1);
                StartCoroutine("CloseDailyTasksCanvasBtn");
                break;
            case 19:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：<color=#bb0000>三、使用金币在商城购买。</color>";
                Img2.sprite = UserNoLight[25];
                ProtocolBytes protocol19 = new ProtocolBytes();
                protocol19.AddString("CSLogic_GetTeachingGoods");
                protocol19.AddInt(Root.data.MyUser.ID);
                protocol19.AddInt(1);
                protocol19.AddInt(5);
                NetMgr.srvConn.Send(protocol19);
                StepVal++;
                break;
            case 20:
                PanelMgr.instance.OpenPanel<MallsFromCanvas>("MallsFromCanvas", Root.data);
                // The mall is found under Main.parent by the name Unity gives instantiated copies,
                // MallsFromCanvas(Clone). If it is not there under that name, Find returns null
                // and the next Find throws NullReferenceException. Cases 23, 32 and 34 locate
                // their panels the same way.
                Transform MallsParent = Main.parent.Find("MallsFromCanvas(Clone)");
                Transform Scrollbar_Content = MallsParent.Find("Gold/GoldMain/Makes/Content");
                Transform t1 = Scrollbar_Content.Find("Line1/Goods1/Image");
                // A HandObj pointer is created under the first gold item's image and animated by
                // HandUpAndDown6, while BuyYueKe_1 runs alongside it; both are named coroutines.
                GameObject objHand = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj = UnityEngine.Object.Instantiate(objHand) as GameObject;
                HandObj.transform.SetParent(t1, false);
                StartCoroutine("HandUpAndDown6", HandObj);
                StartCoroutine("BuyYueKe_1");
                break;
            case 21:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：<color=#bb0000>四、使用钻石在商城购买。</color>";
                Img2.sprite = UserNoLight[25];
                ProtocolBytes protocol21 = new ProtocolBytes();
                protocol21.AddString("CSLogic_GetTeachingGoods");
                protocol21.AddInt(Root.data.MyUser.ID);
                protocol21.AddInt(1);
                protocol21.AddInt(6);
                NetMgr.srvConn.Send(protocol21);
                StepVal++;
                break;
            case 22:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：钻石是游戏里的稀缺资源，可通过任务获得，可通过充值获得，也可通过参加竞技场比赛获得。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 23:
                PanelMgr.instance.OpenPanel<MallsFromCanvas>("MallsFromCanvas", Root.data);
                // Same approach as case 20, but the pointer goes on Line2/Goods5 in the diamond
                // (Masonry) content.
                Transform MallsParent2 = Main.parent.Find("MallsFromCanvas(Clone)");
                Transform Scrollbar_Content2 = MallsParent2.Find("Masonry/MasonryMain/Makes/Content");
                Transform t3 = Scrollbar_Content2.Find("Line2/Goods5/Image (1)");
                GameObject objHand2 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj2 = UnityEngine.Object.Instantiate(objHand2) as GameObject;
                HandObj2.transform.SetParent(t3, false);
                StartCoroutine("HandUpAndDown6", HandObj2);
                
                // 切换到钻石
                MallsFromCanvas panel = GameObject.Find("Canvas").GetComponent<MallsFromCanvas>();
                if (panel != null)
                {
                    panel.Masonry_OnClick();
                }

                StartCoroutine("BuyShenLi_1");
                break;
            case 24:
                // Shows a prompt from the other/Message prefab under Main. The No button loses its
                // listeners and is disabled, so Yes is the only button that acts. Yes sends
                // CSLogic_ClassicMatch with the user ID and 0 and does not destroy the prompt.
                GameObject ShopMessage = Resources.Load<GameObject>("other/Message");
                GameObject clone = UnityEngine.Object.Instantiate(ShopMessage) as GameObject;
                clone.transform.SetParent(Main, false);

                string str = "<color=#f00>等级大于15级，经典场比赛开启，点击确定继续。</color>";

                clone.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                clone.transform.Find("Message/Body/Text").GetComponent<Text>().text = str;

                Button YesBtn = clone.transform.Find("Message/Yes").GetComponent<Button>();
                YesBtn.onClick.RemoveAllListeners();
                YesBtn.onClick.AddListener(() =>
                {
                    ProtocolBytes protocol24 = new ProtocolBytes();
                    protocol24.AddString("CSLogic_ClassicMatch");
                    protocol24.AddInt(Root.data.MyUser.ID);
                    protocol24.AddInt(0);
                    NetMgr.srvConn.Send(protocol24);
                });

                Button NoBtn = clone.transform.Find("Message/No").GetComponent<Button>();
                NoBtn.onClick.RemoveAllListeners();
                NoBtn.interactable = false;

                // StepVal is advanced and PlanClick6 is called again with the same arguments, so
                // case 25's dialogue appears in the same click as this prompt. The nested call
                // also reaches the end of the method, so the click sound is attempted twice for
                // this step.
                StepVal++;
                PlanClick6(Chapter6, Message1, text1, Img1, Message2, text2, Img2);
                break;
            case 25:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：<color=#bb0000>激活球员需要大量金币。金币需要通过参加经典场比赛获得。</color>";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 26:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：每名玩家每天可参加<color=#bb0000>100场</color>经典场比赛。每名球员每天可参加<color=#bb0000>10场</color>经典场比赛。所剩可参加经典场球员大于等于3人的玩家，方可参加经典场比赛。";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 27:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：在经典场中，我们可以随机加入比赛房间，也可自行创建房间，就让我们在实际比赛中体验一下吧~";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 28:
                // MainCanvas is opened and GoToGoTo is called only when no MainCanvas(Clone)
                // exists yet; StepVal advances and IsOneMatch is set either way.
                if (GameObject.Find("MainCanvas(Clone)") == null)
                {
                    PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
                    GoToGoTo();
                }
                StepVal++;

                IsOneMatch = true;
                break;
            case 29:
                // ShopMessage here is the variable declared in case 24. Locals declared in one
                // switch section are in scope for the whole switch, so it can be assigned here
                // even though case 24 does not run in this call. The prompt goes under Tips, two
                // levels above Main, when that exists; otherwise it stays at the scene root where
                // Instantiate placed it.
                GameObject ShopMessage2 = Resources.Load<GameObject>("other/Message");
                ShopMessage = UnityEngine.Object.Instantiate(ShopMessage2) as GameObject;
                Transform t4 = Main.parent.parent.Find("Tips");
                if (t4 != null)
                {
                    ShopMessage.transform.SetParent(t4, false);
                }
                ShopMessage.transform.Find("UpLevel").gameObject.SetActive(false);
                ShopMessage.transform.Find("Message/Body/Text").gameObject.SetActive(true);

                string str2 = string.Empty;
                // WinOrDis chooses the outcome. On a win, Yes destroys the prompt and starts
                // NextOnClick; otherwise, Yes destroys it and sends CSLogic_TeachingEndClassics
                // with the user ID. In both branches No is emptied and disabled. The lambdas
                // capture ShopMessage, so they destroy the copy created in this call, and StepVal
                // is not changed here.
                if (WinOrDis)
                {
                    str2 = "恭喜，游戏胜利，点击确定继续。";
                    Button YesBtn2 = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                    YesBtn2.onClick.RemoveAllListeners();
                    YesBtn2.onClick.AddListener(() =>
                    {
                        Destroy(ShopMessage);
                        StartCoroutine("NextOnClick");
                    });

                    Button NoBtn2 = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                    NoBtn2.onClick.RemoveAllListeners();
                    NoBtn2.interactable = false;
                }
                else
                {
                    str2 = "很遗憾，未获得胜利，请继续参加经典场比赛。点击确定继续";
                    Button YesBtn2 = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
                    YesBtn2.onClick.RemoveAllListeners();
                    YesBtn2.onClick.AddListener(() =>
                    {
                        Destroy(ShopMessage);
                        ProtocolBytes protocol29 = new ProtocolBytes();
                        protocol29.AddString("CSLogic_TeachingEndClassics");
                        protocol29.AddInt(Root.data.MyUser.ID);
                        NetMgr.srvConn.Send(protocol29);
                    });

                    Button NoBtn2 = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
                    NoBtn2.onClick.RemoveAllListeners();
                    NoBtn2.interactable = false;
                }

                ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "提  示";
                ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = str2;
                break;
            case 30:
                // Clears IsOneMatch, which case 28 set, and requests tutorial goods with 2 and 6;
                // StepVal is left at 30.
                IsOneMatch = false;
                ProtocolBytes ClassicMatch = new ProtocolBytes();
                ClassicMatch.AddString("CSLogic_GetTeachingGoods");
                ClassicMatch.AddInt(Root.data.MyUser.ID);
                ClassicMatch.AddInt(2);
                ClassicMatch.AddInt(6);
                NetMgr.srvConn.Send(ClassicMatch);
                break;
            case 31:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：参加经典场的比赛是不是紧张刺激呢？<color=#bb0000>还有另一种方法可以快速获取金币，那就是使用扫荡券。</color>";
                Img2.sprite = UserNoLight[25];
                ProtocolBytes protocol31 = new ProtocolBytes();
                protocol31.AddString("CSLogic_GetTeachingGoods");
                protocol31.AddInt(Root.data.MyUser.ID);
                protocol31.AddInt(1);
                protocol31.AddInt(2);
                NetMgr.srvConn.Send(protocol31);
                StepVal++;
                break;
            case 32:
                // Opens the package panel and puts the hand on the Sweep slot's use button.
                // HandUpAndDown6_3 animates the hand and PackageFromCanvasCloseOnClick runs
                // alongside it, and StepVal is not advanced.
                PanelMgr.instance.OpenPanel<PackageFromCanvas>("PackageFromCanvas", Root.data);
                Transform t2 = Main.parent.Find("PackageFromCanvas(Clone)");
                Transform solt1 = t2.Find("PostionList/Sweep/use");
                GameObject objHand3 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj3 = UnityEngine.Object.Instantiate(objHand3) as GameObject;
                HandObj3.transform.SetParent(solt1, false);
                StartCoroutine("HandUpAndDown6_3", HandObj3);
                StartCoroutine("PackageFromCanvasCloseOnClick");
                break;
            case 33:
                Message1.gameObject.SetActive(false);
                Img1.gameObject.SetActive(false);
                Message2.gameObject.SetActive(true);
                Img2.gameObject.SetActive(true);
                text2.text = "邮差：打开充值界面，<color=#bb0000>购买一张15元的月卡，系统就能每天赠送50张扫荡券，200钻石。</color>是不是很划算呀？";
                Img2.sprite = UserNoLight[25];
                StepVal++;
                break;
            case 34:
                PanelMgr.instance.OpenPanel<MasonryFromCanvas>("MasonryFromCanvas", Root.data);
                Transform MasonryPanel = Main.parent.Find("MasonryFromCanvas(Clone)");
                Transform btn = MasonryPanel.Find("MasonryMain/Makes/Content/Line1/Goods1/Button");
                GameObject objHand4 = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject HandObj4 = UnityEngine.Object.Instantiate(objHand4) as GameObject;
                HandObj4.transform.SetParent(btn, false);
                // StartCoroutine runs HandUpAndDown6_4 up to its first yield before returning, so
                // the half scale set on the next line takes effect only after that first stretch
                // of the coroutine.
                StartCoroutine("HandUpAndDown6_4", HandObj4);
                HandObj4.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                StepVal++;
                break;
            case 35:
                ProtocolBytes protocol35 = new ProtocolBytes();
                // Final step: reports the end of chapter 6 with CSLogic_TeacherEnd, the user ID
                // and 6, then removes every listener from the MsgPlan/Mask button so clicks on it
                // trigger nothing further. StepVal stays at 35.
                protocol35.AddString("CSLogic_TeacherEnd");
                protocol35.AddInt(Root.data.MyUser.ID);
                protocol35.AddInt(6);
                NetMgr.srvConn.Send(protocol35);

                Transform MaskBtn = Chapter6.transform.Find("MsgPlan/Mask");
                MaskBtn.GetComponent<Button>().onClick.RemoveAllListeners();

                // Destroy does not touch the list, so the foreach runs to the end before Clear
                // empties it; null entries are skipped.
                foreach (GameObject item in PlayerOutCard_obj)
                {
                    if (item != null)
                    {
                        Destroy(item);
                    }
                }
                PlayerOutCard_obj.Clear();
                Transform CloneMy2 = Main.Find("Game/Midle/MySelfCard");
                if (CloneMy2 != null)
                {
                    // DestroyImmediate takes a child out of the hierarchy at once, which shifts
                    // the indices of the children after it. Walking from childCount - 1 down to 0
                    // keeps each remaining index valid. With no children the loop does not run.
                    for (int i = CloneMy2.childCount - 1; i >= 0; i--)
                    {
                        DestroyImmediate(CloneMy2.GetChild(i).gameObject);
                    }
                }
                break;
            default:
                // Any StepVal outside 0 to 35 lands here and only logs the value.
                Debug.LogError("单击出错，玩家教学单击出错！" + StepVal);
                break;
        }

        //点击音效
        GameObject rootObj = GameObject.Find("Root");
        if (rootObj != null)
        {
            Music music = rootObj.GetComponent<Music>();
            music.PlayEffectMusic((int)EffectMusicType.OnClick);
        }
    }
}
