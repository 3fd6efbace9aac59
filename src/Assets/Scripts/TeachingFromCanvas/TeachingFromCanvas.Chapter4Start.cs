/*
 * Sets up a scripted chapter-4 scene on the shared Main canvas: one coroutine fades a full-screen
 * picture in and out, and the other methods fill six player cards and a score board with fixed
 * values. StartOpenChapter4 is the entry point: it fills the board through InitGamePanel4, shows
 * the Chapter4 message plan, and wires the click targets to PlanClick4 and the Skip button to
 * SkipClick4. The TeamFlamePanel and EnemyFlamePanel methods each rewrite every card's state
 * label, hit rate, region label and position. Because they overwrite all six cards, any of them
 * can run after InitGamePanel4 in any order and leave the same board.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{

    /// <summary>
    /// Coroutine that shows Man5 over the Chapter3 message plan at 1334×750, fades it in and back
    /// out, then shrinks the image node to 400×600. Each loop runs six steps with a 0.25 s wait
    /// before each, so each fade takes 1.5 s and the whole display about 3 s.
    /// </summary>
    IEnumerator ShowPeople5(Sprite Man5)
    {
        Main.Find("Chapter3/MsgPlan/UserImage").gameObject.SetActive(true);
        Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<Image>().sprite = Man5;
        Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<RectTransform>().sizeDelta = new Vector2(1334f, 750f);
        // Alpha starts at zero so the sprite does not flash at full opacity before the first wait
        // ends.
        Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<Image>().color = new Color(1, 1, 1, 0);

        // With i from 0 to 5, alpha goes 0, 0.2, 0.4, 0.6, 0.8, 1.0; the inclusive bound is what
        // reaches full opacity.
        for (int i = 0; i <= 5; i++)
        {
            yield return new WaitForSeconds(0.25f);
            Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.2f * i);
        }

        // Mirror of the fade-in: alpha goes 1.0 down to 0.0 in the same six steps, so the image
        // ends invisible but still active.
        for (int i = 0; i <= 5; i++)
        {
            yield return new WaitForSeconds(0.25f);
            Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<Image>().color = new Color(1, 1, 1, 1 - 0.2f * i);
        }
        // Restores the smaller size only after the fade-out, so the full-screen size is used for
        // the whole display.
        Main.Find("Chapter3/MsgPlan/UserImage").GetComponent<RectTransform>().sizeDelta = new Vector2(400f, 600f);
        StopCoroutine("ShowImage3");
    }

    /// <summary>
    /// Entry point for chapter 4. It must run after Main is assigned, because every lookup goes
    /// through Main.Find and a missing path gives a null Transform and then a
    /// NullReferenceException.
    /// </summary>
    public void StartOpenChapter4()
    {
        // The board is filled first, so the first PlanClick4 call further down already has a
        // complete Game panel behind it.
        InitGamePanel4();

        GameObject Chapter4 = Main.Find("Chapter4").gameObject;

        // These six references are looked up once and captured by the click lambdas below, so
        // every click passes the same objects to PlanClick4.
        Transform Message1 = Main.Find("Chapter4/MsgPlan/MyMessage");
        Text text1 = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image RoleImg1 = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();

        Transform Message2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
        Text text2 = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image RoleImg2 = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();

        Chapter4.gameObject.SetActive(true);
        Transform btbg = Chapter4.transform.Find("MsgPlan/Mask");
        btbg.gameObject.SetActive(true);
        // The Mask node only becomes clickable through a Button, which is added the first time
        // through. Later calls reuse that Button.
        if(btbg.GetComponent<Button>()==null)
        {
            btbg.gameObject.AddComponent<Button>();
        }
        // Clearing listeners before adding one keeps repeated StartOpenChapter4 calls from
        // stacking handlers. Stacked handlers would make a single click call PlanClick4 several
        // times.
        btbg.GetComponent<Button>().onClick.RemoveAllListeners();
        btbg.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlanClick4(Chapter4, Message1, text1, RoleImg1, Message2, text2, RoleImg2);
        });
        // Called once right away so the first step of the plan shows without waiting for a click;
        // each later step needs a click on the Mask or the background.
        PlanClick4(Chapter4, Message1, text1, RoleImg1, Message2, text2, RoleImg2);


        // The Game background gets the same handler as the Mask, so a click on either one calls
        // PlanClick4.
        if (Main.Find("Game/Background").gameObject.GetComponent<Button>()==null)
        {
            Main.Find("Game/Background").gameObject.AddComponent<Button>();
            // Transition None stops the added Button from tinting the background on press. This is
            // set only when the Button is created here; an existing Button keeps its own
            // transition.
            Main.Find("Game/Background").gameObject.GetComponent<Button>().transition= Selectable.Transition.None;
            Main.Find("Game/Background").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("Game/Background").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Chapter4, Message1, text1, RoleImg1, Message2, text2, RoleImg2);
            });
        }
        else
        {
            // Same rewiring as above for a Button that already exists: old listeners are dropped
            // so only the chapter-4 handler remains.
            Main.Find("Game/Background").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            Main.Find("Game/Background").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                PlanClick4(Chapter4, Message1, text1, RoleImg1, Message2, text2, RoleImg2);
            });
        }

        // Skip is shown and given a single listener, so pressing it calls SkipClick4 exactly once
        // per press.
        Button BtnSkip = Chapter4.transform.Find("Skip").GetComponent<Button>();
        BtnSkip.gameObject.SetActive(true);
        BtnSkip.onClick.RemoveAllListeners();
        BtnSkip.onClick.AddListener(() =>
        {
            SkipClick4();
        });
    }



    /// <summary>
    /// Fills the Game panel for chapter 4: both scores read "00", and all six cards get a name,
    /// state, card count of 5, hit rate, region, position and a new head portrait. Players 1–3 get
    /// one state label and players 4–6 the other. The portrait indices used go up to 30, so
    /// DynamicHeadPortrait needs at least 31 entries.
    /// </summary>
    public void InitGamePanel4()
    {
        Transform Game = Main.Find("Game");
        Game.gameObject.SetActive(true);
        Game.Find("Midle").Find("Score").Find("HomeTeamScore").GetComponent<Text>().text = "00";
        Game.Find("Midle").Find("Score").Find("VisitingTeamScore").GetComponent<Text>().text = "00";

        Transform Player1 = Game.Find("Player1");
        // Position is assigned again a few lines down with the same value, so the card ends at
        // PosImposeAreaLeftPlayer1.
        Player1.localPosition = PosImposeAreaLeftPlayer1;
        Player1.Find("UserName").GetComponent<Text>().text = "加嫂";
        Player1.Find("State").GetComponent<Text>().text = "被盯防";
        Player1.Find("CardNumber").GetComponent<Text>().text = "5";
        Player1.Find("HitRate").GetComponent<Text>().text = "60%";
        Player1.Find("CurrentRegion").GetComponent<Text>().text = "禁区";
        Player1.localPosition = PosImposeAreaLeftPlayer1;
        // The portrait is spawned at the origin and turned 180° about Y. SetParent with
        // worldPositionStays false below then turns those values into the local position and
        // rotation under userImg.
        GameObject headpic = Instantiate(DynamicHeadPortrait[30], Vector3.zero, Quaternion.Euler(0f, 180f, 0f));
        // Only the children present now are handed to DeleteCard, because the new portrait is
        // parented after this loop. The coroutine is started by name, so it can also be stopped by
        // name.
        foreach (Transform item in Player1.Find("userImg"))
        {
            StartCoroutine("DeleteCard", item);
        }
        headpic.transform.SetParent(Player1.Find("userImg"), false);
        Player1.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player1.Find("MySelf").gameObject.SetActive(false);
        Player1.Find("TimeProgressBar").gameObject.SetActive(false);
        Player1.Find("Flame").gameObject.SetActive(false);

        Transform Player2 = Game.Find("Player2");
        // The later assignment to PosTwoAreaLeftPlayer2 is the one that stays, which matches the
        // region label set for this card.
        Player2.localPosition = PosThreeAreaLeftPlayer2;
        Player2.Find("UserName").GetComponent<Text>().text = "小皇帝";
        Player2.Find("State").GetComponent<Text>().text = "被盯防";
        Player2.Find("CardNumber").GetComponent<Text>().text = "5";
        Player2.Find("HitRate").GetComponent<Text>().text = "40%";
        Player2.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player2.localPosition = PosTwoAreaLeftPlayer2;
        GameObject headpic2 = Instantiate(DynamicHeadPortrait[18], Vector3.zero, Quaternion.Euler(0f, 180f, 0f));
        foreach (Transform item in Player2.Find("userImg"))
        {
            StartCoroutine("DeleteCard", item);  
        }
        headpic2.transform.SetParent(Player2.Find("userImg"), false);
        Player2.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player2.Find("MySelf").gameObject.SetActive(false);
        Player2.Find("TimeProgressBar").gameObject.SetActive(false);
        Player2.Find("Flame").gameObject.SetActive(false);

        Transform Player3 = Game.Find("Player3");
        Player3.localPosition = PosThreeAreaLeftPlayer3;
        Player3.Find("UserName").GetComponent<Text>().text = "关键先生";
        Player3.Find("State").GetComponent<Text>().text = "被盯防";
        Player3.Find("CardNumber").GetComponent<Text>().text = "5";
        Player3.Find("HitRate").GetComponent<Text>().text = "0%";
        Player3.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Player3.localPosition = PosThreeAreaLeftPlayer3;
        GameObject headpic3 = Instantiate(DynamicHeadPortrait[13],Vector3.zero,Quaternion.Euler(0f, 180f, 0f));
        foreach (Transform item in Player3.Find("userImg"))
        {
            StartCoroutine("DeleteCard", item);
        }
        headpic3.transform.SetParent(Player3.Find("userImg"), false);
        Player3.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player3.Find("MySelf").gameObject.SetActive(false);
        Player3.Find("TimeProgressBar").gameObject.SetActive(false);
        Player3.Find("Flame").gameObject.SetActive(false);

        Transform Player4 = Game.Find("Player4");
        Player4.localPosition = PosImposeAreaRightPlayer1;
        Player4.Find("UserName").GetComponent<Text>().text = "天外飞猪";
        Player4.Find("State").GetComponent<Text>().text = "盯防";
        Player4.Find("CardNumber").GetComponent<Text>().text = "5";
        Player4.Find("HitRate").GetComponent<Text>().text = "40%";
        Player4.Find("CurrentRegion").GetComponent<Text>().text = "禁区";
        Player4.localPosition = PosImposeAreaRightPlayer1;
        // Players 4–6 are instantiated without the 180° rotation that players 1–3 get, so they
        // keep the prefab's own rotation.
        GameObject headpic4 = Instantiate(DynamicHeadPortrait[22]);
        foreach (Transform item in Player4.Find("userImg"))
        {
            StartCoroutine("DeleteCard", item);
        }
        headpic4.transform.SetParent(Player4.Find("userImg"), false);
        Player4.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player4.Find("MySelf").gameObject.SetActive(false);
        Player4.Find("TimeProgressBar").gameObject.SetActive(false);
        Player4.Find("Flame").gameObject.SetActive(false);

        Transform Player5 = Game.Find("Player5");
        // As with Player2, the second assignment wins and the card ends at PosTwoAreaRightPlayer2.
        Player5.localPosition = PosThreeAreaRightPlayer2;
        Player5.Find("UserName").GetComponent<Text>().text = "大鸟";
        Player5.Find("State").GetComponent<Text>().text = "盯防";
        Player5.Find("CardNumber").GetComponent<Text>().text = "5";
        Player5.Find("HitRate").GetComponent<Text>().text = "20%";
        Player5.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player5.localPosition = PosTwoAreaRightPlayer2;
        GameObject headpic5 = Instantiate(DynamicHeadPortrait[19]);
        foreach (Transform item in Player5.Find("userImg"))
        {
            StartCoroutine("DeleteCard", item);
        } 
        headpic5.transform.SetParent(Player5.Find("userImg"), false);
        Player5.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player5.Find("MySelf").gameObject.SetActive(false);
        Player5.Find("TimeProgressBar").gameObject.SetActive(false);
        Player5.Find("Flame").gameObject.SetActive(false);

        Transform Player6 = Game.Find("Player6");
        Player6.localPosition = PosThreeAreaRightPlayer3;
        Player6.Find("UserName").GetComponent<Text>().text = "威少";
        Player6.Find("State").GetComponent<Text>().text = "盯防";
        Player6.Find("CardNumber").GetComponent<Text>().text = "5";
        Player6.Find("HitRate").GetComponent<Text>().text = "20%";
        Player6.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Player6.localPosition = PosThreeAreaRightPlayer3;
        GameObject headpic6 = Instantiate(DynamicHeadPortrait[6]);
        foreach (Transform item in Player6.Find("userImg"))
        {
            StartCoroutine("DeleteCard", item);
        }
        headpic6.transform.SetParent(Player6.Find("userImg"), false);
        Player6.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
        Player6.Find("MySelf").gameObject.SetActive(false);
        Player6.Find("TimeProgressBar").gameObject.SetActive(false);
        Player6.Find("Flame").gameObject.SetActive(false);
    }




    /// <summary>
    /// Snapshot with players 1–3 given one state label and players 4–6 the other, the same split
    /// InitGamePanel4 uses. It resets hit rates, regions and positions. The hit rates differ from
    /// InitGamePanel4: Player2 shows 20% here instead of 40%, and Player4 shows 20% instead of 40%.
    /// </summary>
    public void TeamFlamePanel4()
    {

        Transform Player1 = Main.Find("Game/Player1");
        Transform Player2 = Main.Find("Game/Player2");
        Transform Player3 = Main.Find("Game/Player3");
        Transform Player4 = Main.Find("Game/Player4");
        Transform Player5 = Main.Find("Game/Player5");
        Transform Player6 = Main.Find("Game/Player6");

        Player1.Find("State").GetComponent<Text>().text = "被盯防";
        Player2.Find("State").GetComponent<Text>().text = "被盯防";
        Player3.Find("State").GetComponent<Text>().text = "被盯防";
        Player4.Find("State").GetComponent<Text>().text = "盯防";
        Player5.Find("State").GetComponent<Text>().text = "盯防";
        Player6.Find("State").GetComponent<Text>().text = "盯防";



        Player1.Find("HitRate").GetComponent<Text>().text = "60%";
        Player1.Find("CurrentRegion").GetComponent<Text>().text = "禁区";
        Player1.localPosition = PosImposeAreaLeftPlayer1;
        Player2.Find("HitRate").GetComponent<Text>().text = "20%";
        Player2.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player2.localPosition = PosTwoAreaLeftPlayer2;
        Player3.Find("HitRate").GetComponent<Text>().text = "0%";
        Player3.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Player3.localPosition = PosThreeAreaLeftPlayer3;
        Player4.Find("HitRate").GetComponent<Text>().text = "20%";
        Player4.Find("CurrentRegion").GetComponent<Text>().text = "禁区";
        Player4.localPosition = PosImposeAreaRightPlayer1;
        Player5.Find("HitRate").GetComponent<Text>().text = "20%";
        Player5.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player5.localPosition = PosTwoAreaRightPlayer2;
        Player6.Find("HitRate").GetComponent<Text>().text = "20%";
        Player6.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Player6.localPosition = PosThreeAreaRightPlayer3;

    }

    /// <summary>
    /// Snapshot with the state labels swapped between the two sides. Player1 and Player4 move from
    /// the restricted-area positions to their two-point positions (PosTwoAreaLeftPlayer1,
    /// PosTwoAreaRightPlayer1), with matching region labels.
    /// </summary>
    public void TeamFlamePanel5()
    
    {
        Transform Player1 = Main.Find("Game/Player1");
        Transform Player2 = Main.Find("Game/Player2");
        Transform Player3 = Main.Find("Game/Player3");
        Transform Player4 = Main.Find("Game/Player4");
        Transform Player5 = Main.Find("Game/Player5");
        Transform Player6 = Main.Find("Game/Player6");

        // Players 1–3 get the label that players 4–6 had in TeamFlamePanel4, and the reverse.
        Player1.Find("State").GetComponent<Text>().text = "盯防";
        Player2.Find("State").GetComponent<Text>().text = "盯防";
        Player3.Find("State").GetComponent<Text>().text = "盯防";
        Player4.Find("State").GetComponent<Text>().text = "被盯防";
        Player5.Find("State").GetComponent<Text>().text = "被盯防";
        Player6.Find("State").GetComponent<Text>().text = "被盯防";

        Player1.Find("HitRate").GetComponent<Text>().text = "60%";
        Player1.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player1.localPosition = PosTwoAreaLeftPlayer1;
        Player2.Find("HitRate").GetComponent<Text>().text = "40%";
        Player2.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player2.localPosition = PosTwoAreaLeftPlayer2;
        Player3.Find("HitRate").GetComponent<Text>().text = "0%";
        Player3.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Player3.localPosition = PosThreeAreaLeftPlayer3;
        Player4.Find("HitRate").GetComponent<Text>().text = "40%";
        Player4.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player4.localPosition = PosTwoAreaRightPlayer1;
        Player5.Find("HitRate").GetComponent<Text>().text = "20%";
        Player5.Find("CurrentRegion").GetComponent<Text>().text = "两分区";
        Player5.localPosition = PosTwoAreaRightPlayer2;
        Player6.Find("HitRate").GetComponent<Text>().text = "20%";
        Player6.Find("CurrentRegion").GetComponent<Text>().text = "三分区";
        Player6.localPosition = PosThreeAreaRightPlayer3;
    }


    /// <summary>
    /// Same state split as TeamFlamePanel5, but the regions and positions are those of
    /// TeamFlamePanel4, so Player1 and Player4 stay in the restricted area. Each field is looked up
    /// by its full path on every line rather than through cached Transforms.
    /// </summary>
    public void EnemyFlamePanel4()
    {
        Main.Find("Game/Player1/State").GetComponent<Text>().text = "盯防";
        Main.Find("Game/Player2/State").GetComponent<Text>().text = "盯防";
        Main.Find("Game/Player3/State").GetComponent<Text>().text = "盯防";
        Main.Find("Game/Player4/State").GetComponent<Text>().text = "被盯防";
        Main.Find("Game/Player5/State").GetComponent<Text>().text = "被盯防";
        Main.Find("Game/Player6/State").GetComponent<Text>().text = "被盯防";

        Main.Find("Game/Player1/CurrentRegion").GetComponent<Text>().text = "禁区";
        Main.Find("Game/Player2/CurrentRegion").GetComponent<Text>().text = "两分区";
        Main.Find("Game/Player3/CurrentRegion").GetComponent<Text>().text = "三分区";
        Main.Find("Game/Player4/CurrentRegion").GetComponent<Text>().text = "禁区";
        Main.Find("Game/Player5/CurrentRegion").GetComponent<Text>().text = "两分区";
        Main.Find("Game/Player6/CurrentRegion").GetComponent<Text>().text = "三分区";
        Main.Find("Game/Player1").transform.localPosition = PosImposeAreaLeftPlayer1;
        Main.Find("Game/Player2").transform.localPosition = PosTwoAreaLeftPlayer2;
        Main.Find("Game/Player3").transform.localPosition = PosThreeAreaLeftPlayer3;
        Main.Find("Game/Player4").transform.localPosition = PosImposeAreaRightPlayer1;
        Main.Find("Game/Player5").transform.localPosition = PosTwoAreaRightPlayer2;
        Main.Find("Game/Player6").transform.localPosition = PosThreeAreaRightPlayer3;

        // Hit rates here match InitGamePanel4 except Player6, which shows 40% instead of 20%.
        Main.Find("Game/Player1/HitRate").GetComponent<Text>().text = "60%";
        Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "40%";
        Main.Find("Game/Player3/HitRate").GetComponent<Text>().text = "0%";
        Main.Find("Game/Player4/HitRate").GetComponent<Text>().text = "40%";
        Main.Find("Game/Player5/HitRate").GetComponent<Text>().text = "20%";
        Main.Find("Game/Player6/HitRate").GetComponent<Text>().text = "40%";
    }
}
