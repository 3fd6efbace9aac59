/*
 * Drives the teaching panel's card-table animations: a ball flying between player seats, played
 * cards flying into the centre row, and which player avatar can be clicked. PassBallEffect spawns
 * and tweens a ball clone, then the DestroyLanqiu coroutine removes it and shows the receiver's
 * Flame. ShowOutCard4 and ShowCard4 build a card from the shared sprite tables and turn off clicks
 * for the active chapter. They then launch a flying copy through PlayerOutCardDoTween and start a
 * coroutine by name. That coroutine, after 0.9 s, removes the flying copies and moves the real
 * card into the row, which PlayerOutCard_obj and CardPosition keep at five cards. The
 * AddPlayerImgClick methods leave one seat clickable, and SelectUserOnClick_BUSHU handles that
 * click.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
public partial class TeachingFromCanvas: PanelBase
{
    //传球特效调用
    public void PassBallEffect(int last, int current, int team)
    {
        // Passing to oneself plays no effect at all: no ball is created and no Flame is hidden.
        if (last == current)
            return;

        var lFlame = "Player" + last;
        Transform lanqiuFram = Main.Find("Game/" + lFlame);
        Transform flame1 = lanqiuFram.Find("Flame");
        // lFlame now holds the relative path "PlayerN/Flame", which is searched again under
        // "Game/" below.
        lFlame = lFlame + "/Flame";
        //显示篮球

        var cFlame = "Player" + current;
        Transform lanqiuFram1 = Main.Find("Game/" + cFlame);
        Transform flame2 = lanqiuFram1.Find("Flame");
        cFlame = cFlame + "/Flame";

        GameObject Prefab_Lanqiu = (GameObject)Resources.Load("other/lanqiu");
        GameObject LANQIU = Instantiate(Prefab_Lanqiu);
        // Parented under Game with worldPositionStays false, so the local coordinates computed
        // below are in Game's space.
        LANQIU.transform.SetParent(Main.Find("Game").transform, false);
        // Start and end points are the player nodes themselves (the parents of their Flame
        // children), not the Flame objects.
        Vector3 lPoint = Main.Find("Game/" + lFlame).parent.transform.localPosition;
        Vector3 cPoint = Main.Find("Game/" + cFlame).parent.transform.localPosition;

        // Seats 1 to 3 (below 4) and seats 4 and up form two groups, and this branch handles a
        // pass inside one group. Team 1 shifts both points by (+221, +14) and team 2 by (-34,
        // +14). Any other team value leaves the raw seat positions.
        if (((last < 4) && (current < 4)) || ((last > 3) && (current > 3)))
        {
            if (team == 1)
            {

                lPoint.x = (lPoint.x + 221);
                lPoint.y = (lPoint.y + 14);
                cPoint.x = (cPoint.x + 221);
                cPoint.y = (cPoint.y + 14);
            }

            if (team == 2)
            {
                lPoint.x = (lPoint.x - 34);
                lPoint.y = (lPoint.y + 14);
                cPoint.x = (cPoint.x - 34);
                cPoint.y = (cPoint.y + 14);
            }
        }

        else if (((last < 4) && (current > 3)) || ((last > 3) && (current < 4)))
        {
            if (team == 2)
            {
                lPoint.x = (lPoint.x + 221);
                lPoint.y = (lPoint.y + 14);
                cPoint.x = (cPoint.x - 34);
                cPoint.y = (cPoint.y - 14);
            }

            if (team == 1)
            {
                lPoint.x = (lPoint.x - 34);
                lPoint.y = (lPoint.y + 14);
                cPoint.x = (cPoint.x + 221);
                cPoint.y = (cPoint.y - 14);
            }
        }


        LANQIU.transform.localPosition = lPoint;
        LANQIU.gameObject.SetActive(true);
        LANQIU.gameObject.AddComponent<DOTweenAnimation>();
        //动画
        Tween myTween = null;
        // Passes within a group take 0.5 s and passes across groups take 1.1 s, and the same group
        // tests pick the offsets above.
        if (((last < 4) && (current < 4)) || ((last > 3) && (current > 3)))
            myTween = LANQIU.transform.DOLocalMove(cPoint, 0.5f, false);

        if (((last < 4) && (current > 3)) || ((last > 3) && (current < 4)))
            myTween = LANQIU.transform.DOLocalMove(cPoint, 1.1f, false);

        // The passer's Flame is hidden at once, while the receiver's Flame is only shown later by
        // DestroyLanqiu.
        Main.Find("Game/" + lFlame).gameObject.SetActive(false);
        if (myTween != null)
        {
            myTween.SetEase(Ease.Linear);//缓动函数
        }
        myTween.SetAutoKill(true);//是否自动关闭组建
        //协程实现资源消失和效果持续时间

        string currentFlame = "Game/Player" + current + "/Flame";

        // Started by name, so the string must match the coroutine DestroyLanqiu. It removes the
        // ball after 0.4 s, whatever the tween length, and then shows the receiver's Flame.
        StartCoroutine("DestroyLanqiu", currentFlame);

    }



    //显示玩家出牌区
    public void ShowOutCard4(int cardName, int cardColor, int OutColor, int team, int HeadId)
    {
        // Used only as the reference for SetOutCardPos, which gives the landing point of the
        // flying copy.
        Transform ShowOutHandCard = Main.Find("Game/Midle/ShowOutHandCard").transform;
        //实例化卡牌
        GameObject Prefab_showCard = (GameObject)Resources.Load("other/ShowCard");
        // Instantiated with no parent, so it sits at the scene root outside Game, and the clone
        // searches under Game will not find it.
        GameObject Card_obj = Instantiate(Prefab_showCard);
        Card_obj.transform.localScale = Vector2.one * outCardFixSize;//设置动态大小

        Card_obj.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[cardName];   //个位数为cardName
        Card_obj.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[cardColor]; //变换cardColor  1-2-3-4

        Card_obj.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[cardName];//10进制，标志牌类型
        // Card names 0, 1 and 2 get the first label and every other name gets the second.
        if (cardName == 0 || cardName == 1 || cardName == 2)
            Card_obj.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
        else
            Card_obj.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";

        // Team 1 uses RedFlag and colour slot 3, and team 2 uses BlueFlag and slot 2. HeadId is
        // 1-based, because it is reduced by one to index UserHeadImg.
        if (team == 1)
        {
            AddCardFlag(RedFlag, Card_obj.transform, UserHeadImg[HeadId - 1]);
            Card_obj.GetComponent<Image>().sprite = UserOutCardColor[3];
            Card_obj.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
        }
        else if (team == 2)
        {
            AddCardFlag(BlueFlag, Card_obj.transform, UserHeadImg[HeadId - 1]);
            Card_obj.GetComponent<Image>().sprite = UserOutCardColor[2];
            Card_obj.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[2];
        }



        //动画摸牌1秒
        Vector3 pos = new Vector3(0, 0, 0);
        // The flight starts at PlayerPoint1 to PlayerPoint6 as chosen by OutColor. Any other
        // OutColor leaves the start at the origin of Game.
        for (int i = 1; i < 7; i++)
        {
            if (OutColor == i)
            {
                pos = Main.Find("Game/PlayerPoint" + i).transform.localPosition;
            }
        }
        //出牌位置
        Vector3 outPoint = new Vector3(0, 0, 0);
        outPoint = SetOutCardPos(ShowOutHandCard, outPoint);
        //获取激活的章节
        int index = 0;
        // Looks for the first active chapter among 1 to 7, with 6 skipped, and stops there. If
        // none is active, index stays 0. The coroutines below keep the last active chapter
        // instead, so with chapters 2 and 4 both open this picks 2 while they pick 4.
        for (int i = 1; i < 8; i++)
        {
            if (i == 6) continue;
            bool isOpen = Main.Find("Chapter" + i).gameObject.activeSelf;
            if (isOpen)
            {
                index = i;
                break;
            }
        }
        // Clicks are turned off while the card flies, and the coroutine turns them back on only if
        // SystemHint is hidden.
        RemoveClickEvent(index);
        PlayerOutCardDoTween(Prefab_showCard, Card_obj, pos, outPoint);
        // Started by name, so the string must match the coroutine ShowOutHandCard. Its 0.9 s wait
        // matches the 0.9 s flight tweens.
        StartCoroutine("ShowOutHandCard", Card_obj);
    }

    #region  玩家出牌动画

    /// <summary>
    /// Builds a display-only copy of Card_obj from the same prefab, copying its background, name,
    /// colour, icon, frame and label. It tweens the copy from fromPoint to endPoint. The copy is
    /// named "&lt;prefab&gt;(Clone)" and parented under Game, which is what the finishing
    /// coroutines search for and destroy.
    /// </summary>
    public void PlayerOutCardDoTween(GameObject card, GameObject Card_obj, Vector3 fromPoint, Vector3 endPoint)
    {
        GameObject Prefab_showCardBg = Instantiate(card);
        Prefab_showCardBg.transform.localScale = Vector2.one * outCardFixSize;
        Prefab_showCardBg.GetComponent<Image>().sprite = Card_obj.GetComponent<Image>().sprite;
        Prefab_showCardBg.transform.Find("CardName").GetComponent<Image>().sprite = Card_obj.transform.Find("CardName").GetComponent<Image>().sprite;
        Prefab_showCardBg.transform.Find("CardColor").GetComponent<Image>().sprite = Card_obj.transform.Find("CardColor").GetComponent<Image>().sprite;
        Prefab_showCardBg.transform.Find("Image/Image").GetComponent<Image>().sprite = Card_obj.transform.Find("Image/Image").GetComponent<Image>().sprite;
        Prefab_showCardBg.transform.Find("Image/Text").GetComponent<Text>().text = Card_obj.transform.Find("Image/Text").GetComponent<Text>().text;
        Prefab_showCardBg.transform.Find("Image").GetComponent<Image>().sprite = Card_obj.transform.Find("Image").GetComponent<Image>().sprite;
        // Only copies made from a prefab named ShowSkillCard carry a SkillName text to copy.
        if (Prefab_showCardBg.name == "ShowSkillCard(Clone)")
        {
            Prefab_showCardBg.transform.Find("SkillName").GetComponent<Text>().text = Card_obj.transform.Find("SkillName").GetComponent<Text>().text;
        }
        Prefab_showCardBg.transform.SetParent(Main.Find("Game").transform, false);
        Prefab_showCardBg.transform.localPosition = fromPoint;
        Prefab_showCardBg.gameObject.SetActive(true);
        Prefab_showCardBg.gameObject.AddComponent<DOTweenAnimation>();
        Prefab_showCardBg.gameObject.AddComponent<DOTweenAnimation>();
        // The copy starts at zero scale and grows to 0.85 while it moves, with both tweens lasting
        // 0.9 s. The scale set earlier is overwritten here.
        Prefab_showCardBg.transform.localScale = new Vector3(0, 0, 0);
        Tween _Tween = Prefab_showCardBg.transform.DOLocalMove(endPoint, 0.9f, false);
        Tween _Tween2 = Prefab_showCardBg.transform.DOScale(new Vector3(0.85f, 0.85f, 0.85f), 0.9f);
        _Tween.SetAutoKill(true);
        _Tween2.SetAutoKill(true);
    }
    #endregion

    #region  协程消失篮球图片
    //消失篮球
    IEnumerator DestroyLanqiu(string current)
    {
        // Waits 0.4 s, which is shorter than both pass tweens, so the ball is removed before it
        // reaches the receiver.
        yield return new WaitForSeconds(0.4f);
        GameObject Prefab_Lanqiu = FindHideChildGameObject(Main.Find("Game").gameObject, "lanqiu(Clone)");
        if (Prefab_Lanqiu != null)
        {
            Destroy(Prefab_Lanqiu);
        }
        if (current != null)
            Main.Find(current).gameObject.SetActive(true);
        // Destroy only takes effect at the end of the frame, so the second search runs a moment
        // later to catch a further ball clone instead of finding the same one again.
        yield return new WaitForSeconds(0.01f);
        GameObject Prefab_Lanqiu2 = FindHideChildGameObject(Main.Find("Game").gameObject, "lanqiu(Clone)");
        if (Prefab_Lanqiu2 != null)
        {
            Destroy(Prefab_Lanqiu2);
        }
    }

    /// <summary>
    /// Depth-first search by exact name that also finds inactive objects, unlike GameObject.Find.
    /// It returns the parent itself if the name matches, or the first match in child order, or
    /// null. Subtrees named Midle are skipped, so cards already placed in
    /// Game/Midle/ShowOutHandCard are never returned.
    /// </summary>
    private GameObject FindHideChildGameObject(GameObject parent, string childName)
    {
        if (parent.name == childName)
            return parent;

        if (parent.transform.childCount < 1)
            return null;

        GameObject firectObj = null;
        for (int index = 0; index < parent.transform.childCount; ++index)
        {
            GameObject child = parent.transform.GetChild(index).gameObject;
            if (child.name == "Midle")
                continue;

            firectObj = FindHideChildGameObject(child, childName);
            if (firectObj != null)
                break;
        }
        return firectObj;
    }



    ///显示出牌区
    IEnumerator ShowOutHandCard(GameObject Card_obj)
    {
        // Destroy is deferred to the end of the frame, so each pass waits 0.03 s before searching
        // again. One flying ShowCard copy is removed per pass, and up to five leftovers are
        // cleared in all.
        yield return new WaitForSeconds(0.9f);
        GameObject ShowCard2 = FindHideChildGameObject(Main.Find("Game").gameObject, "ShowCard(Clone)");
        if (ShowCard2 != null)
        {
            Destroy(ShowCard2);
        }
        yield return new WaitForSeconds(0.03f);
        GameObject ShowCard22 = FindHideChildGameObject(Main.Find("Game").gameObject, "ShowCard(Clone)");
        if (ShowCard22 != null)
        {
            Destroy(ShowCard22);
        }
        yield return new WaitForSeconds(0.03f);
        GameObject ShowCard23 = FindHideChildGameObject(Main.Find("Game").gameObject, "ShowCard(Clone)");
        if (ShowCard23 != null)
        {
            Destroy(ShowCard23);
        }
        yield return new WaitForSeconds(0.03f);
        GameObject ShowCard24 = FindHideChildGameObject(Main.Find("Game").gameObject, "ShowCard(Clone)");
        if (ShowCard24 != null)
        {
            Destroy(ShowCard24);
        }
        yield return new WaitForSeconds(0.03f);
        GameObject ShowCard25 = FindHideChildGameObject(Main.Find("Game").gameObject, "ShowCard(Clone)");
        if (ShowCard25 != null)
        {
            Destroy(ShowCard25);
        }

        Transform ShowOutHandCard = Main.Find("Game/Midle/ShowOutHandCard").transform;
        //如果这张牌是玩家出的牌
        Card_obj.transform.SetParent(ShowOutHandCard, false);   //移动位置


        ShowOutHandCard.gameObject.SetActive(true);//出现
        // This counts the entries in PlayerOutCard_obj, so count is the list's current length.
        int count = 0;
        foreach (GameObject i in PlayerOutCard_obj)
        {
            count++;
        }
        // With fewer than five cards, the new card takes the next free slot; for example, a list
        // of 3 puts it at CardPosition[3]. At five, cards 1 to 4 shift down to slots 0 to 3 and
        // the new card takes slot 4. The oldest card is then destroyed and removed, so the row
        // holds the five newest. CardPosition needs at least five entries.
        if (count < 5)
        {
            Card_obj.transform.position = CardPosition[(count)].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
        }
        else
        {
            PlayerOutCard_obj[1].transform.position = CardPosition[(0)].position;
            PlayerOutCard_obj[2].transform.position = CardPosition[(1)].position;
            PlayerOutCard_obj[3].transform.position = CardPosition[(2)].position;
            PlayerOutCard_obj[4].transform.position = CardPosition[(3)].position;
            Card_obj.transform.position = CardPosition[(4)].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
            // DestroyImmediate removes the oldest card object within this frame, and RemoveAt then
            // drops its list entry.
            DestroyImmediate(PlayerOutCard_obj[0]);
            PlayerOutCard_obj.RemoveAt(0);
        }
        // Clicks stay off while SystemHint is showing, and the later hint flow is left to restore
        // them.
        bool isShowSysHint = Main.Find("Game/Midle/SystemHint").gameObject.activeSelf;
        if (!isShowSysHint)
        {
            //获取激活的章节
            int index = 0;
            // Unlike ShowOutCard4, this loop does not break, so the highest active chapter (1 to
            // 7, without 6) wins. It is 0 if none is open.
            for (int i = 1; i < 8; i++)
            {
                if (i == 6)
                    continue;

                bool isOpen = Main.Find("Chapter" + i).gameObject.activeSelf;
                if (isOpen)
                {
                    index = i;
                }
            }
            AddClickEvent(index);
        }

    }
    //判定牌
    IEnumerator ShowDetermineCard(GameObject Card_obj)
    {
        yield return new WaitForSeconds(0.9f);
        // Removes one flying copy by its exact path under Game instead of through the repeated
        // hidden-child search.
        GameObject ShowDetermineCard = Main.Find("Game/ShowDetermineCard(Clone)").gameObject;
        if (ShowDetermineCard)
        {
            Destroy(ShowDetermineCard);
        }

        Transform ShowOutHandCard = Main.Find("Game/Midle/ShowOutHandCard").transform;
        //如果这张牌是玩家出的牌
        Card_obj.transform.SetParent(ShowOutHandCard, false);   //移动位置


        ShowOutHandCard.gameObject.SetActive(true);//出现
        // Same five-slot row handling as ShowOutHandCard: append until five, then shift, place the
        // new card last and drop the oldest.
        int count = 0;
        foreach (GameObject i in PlayerOutCard_obj)
        {
            count++;
        }
        if (count < 5)
        {
            Card_obj.transform.position = CardPosition[(count)].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
        }
        else
        {
            PlayerOutCard_obj[1].transform.position = CardPosition[(0)].position;
            PlayerOutCard_obj[2].transform.position = CardPosition[(1)].position;
            PlayerOutCard_obj[3].transform.position = CardPosition[(2)].position;
            PlayerOutCard_obj[4].transform.position = CardPosition[(3)].position;
            Card_obj.transform.position = CardPosition[(4)].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
            DestroyImmediate(PlayerOutCard_obj[0]);
            PlayerOutCard_obj.RemoveAt(0);
        }
        bool isShowSysHint = Main.Find("Game/Midle/SystemHint").gameObject.activeSelf;
        if (!isShowSysHint)
        {
            //获取激活的章节
            int index = 0;
            // Takes the last active chapter, as in ShowOutHandCard, before turning clicks back on.
            for (int i = 1; i < 8; i++)
            {
                if (i == 6)
                    continue;

                bool isOpen = Main.Find("Chapter" + i).gameObject.activeSelf;
                if (isOpen)
                {
                    index = i;
                }
            }
            AddClickEvent(index);
        }
    }
    //技能牌
    IEnumerator ShowSkillOutHandCard(GameObject Card_obj)
    {
        yield return new WaitForSeconds(0.9f);
        // GameObject.Find searches the whole scene by path and finds active objects only, unlike
        // the Main.Find lookups used elsewhere.
        GameObject ShowSkillCard = GameObject.Find("Game/ShowSkillCard(Clone)").gameObject;
        if (ShowSkillCard != null)
        {
            Destroy(ShowSkillCard);
        }

        Transform ShowOutHandCard = Main.Find("Game/Midle/ShowOutHandCard").transform;
        //如果这张牌是玩家出的牌
        Card_obj.transform.SetParent(ShowOutHandCard, false);   //移动位置


        ShowOutHandCard.gameObject.SetActive(true);//出现
        // Same five-slot row handling as the other two finishing coroutines.
        int count = 0;
        foreach (GameObject i in PlayerOutCard_obj)
        {
            count++;
        }
        if (count < 5)
        {
            Card_obj.transform.position = CardPosition[(count)].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
        }
        else
        {
            PlayerOutCard_obj[1].transform.position = CardPosition[(0)].position;
            PlayerOutCard_obj[2].transform.position = CardPosition[(1)].position;
            PlayerOutCard_obj[3].transform.position = CardPosition[(2)].position;
            PlayerOutCard_obj[4].transform.position = CardPosition[(3)].position;
            Card_obj.transform.position = CardPosition[(4)].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
            DestroyImmediate(PlayerOutCard_obj[0]);
            PlayerOutCard_obj.RemoveAt(0);

        }
        bool isShowSysHint = Main.Find("Game/Midle/SystemHint").gameObject.activeSelf;
        if (!isShowSysHint)
        {
            //获取激活的章节
            int index = 0;
            // Turns clicks back on for the last active chapter unless SystemHint is visible, as in
            // the other two coroutines.
            for (int i = 1; i < 8; i++)
            {
                if (i == 6)
                    continue;

                bool isOpen = Main.Find("Chapter" + i).gameObject.activeSelf;
                if (isOpen)
                {
                    index = i;
                }
            }
            AddClickEvent(index);
        }
    }

    #endregion

    //更改展示出牌区
    public void ShowCard4(int cardName, int cardColor, int showColor, int HeadId, string CardType,int Team)
    {
        // Variant for cards coming from the deck. CardType names both the prefab loaded from
        // "other/" and the coroutine started at the end, so the string must be valid for both.
        Transform ShowOutHandCard = Main.Find("Game/Midle/ShowOutHandCard").transform;

        //实例化卡牌
        GameObject Prefab_showCard = (GameObject)Resources.Load("other/" + CardType);
        GameObject Card_obj = Instantiate(Prefab_showCard);
        Card_obj.transform.localScale = Vector2.one * outCardFixSize;           //设置动态大小
        // showColor indexes both the card background here and the frame sprite set further down.
        Card_obj.GetComponent<Image>().sprite = UserOutCardColor[showColor];

        Card_obj.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[cardName];   //个位数为cardName
        Card_obj.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[cardColor]; //变换cardColor  1-2-3-4
        Card_obj.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[cardName];

        if (cardName == 0 || cardName == 1 || cardName == 2)
            Card_obj.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
        else
            Card_obj.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
        Card_obj.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[showColor];
        //动画摸牌1秒
        Vector3 pos = Main.Find("Game/Midle/CardNumber").transform.localPosition;

        //出牌位置
        Vector3 outPoint = new Vector3(0, 0, 0);
        outPoint = SetOutCardPos(ShowOutHandCard, outPoint);

        // Only teams 1 and 2 get a flag, and HeadId is 1-based as in ShowOutCard4.
        if (Team == 1)
        {
            AddCardFlag(RedFlag, Card_obj.transform, UserHeadImg[HeadId - 1]);
        }
        else if (Team == 2)
        {
            AddCardFlag(BlueFlag, Card_obj.transform, UserHeadImg[HeadId - 1]);
        }

        int index = 0;
        // Uses the last active chapter, as the coroutines do, so RemoveClickEvent and the later
        // AddClickEvent get the same index.
        for (int i = 1; i < 8; i++)
        {
            if (i == 6)
                continue;

            bool isOpen = Main.Find("Chapter" + i).gameObject.activeSelf;
            if (isOpen)
            {
                index = i;
            }
        }
        RemoveClickEvent(index);
        PlayerOutCardDoTween(Prefab_showCard, Card_obj, pos, outPoint);
        // Started by name with the same CardType string that picked the prefab.
        StartCoroutine(CardType, Card_obj);
    }


    #region 按钮点击事件
    //玩家头像点击事件
    public void AddPlayerImgClick4(int Val)
    {
        //移除所有按钮事件
        for (int i = 1; i < 7; i++)
        {
            // Adds a Button to each of Player1 to Player6 if it has none and clears its listeners,
            // so after this only seat Val responds.
            string PlayerName = string.Format("Game/Player{0}", i);
            GameObject Player = Main.Find(PlayerName).gameObject;
            if (Player.GetComponent<Button>() == null)
            {
                Player.AddComponent<Button>();
            }
            Player.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        //添加当前按钮按钮事件
        string UserName = string.Format("Game/Player{0}", Val);
        GameObject userName = Main.Find(UserName).gameObject;
        if (userName.GetComponent<Button>() == null)
        {
            userName.AddComponent<Button>();
        }
        // The lambda captures this call's UserName and Val. A later call clears all seats and
        // rebinds, so only one seat is ever clickable.
        userName.GetComponent<Button>().onClick.AddListener(() =>
        {
            SelectUserOnClick4(UserName, Val);
        });
    }
    /// <summary>
    /// Same wiring as AddPlayerImgClick4, but a click goes to SelectUserOnClick_BUSHU.
    /// </summary>
    public void AddPlayerImgClick_BUSHU(int Val)
    {
        //移除所有按钮事件
        for (int i = 1; i < 7; i++)
        {
            string PlayerName = string.Format("Game/Player{0}", i);
            GameObject Player = Main.Find(PlayerName).gameObject;
            if (Player.GetComponent<Button>() == null)
            {
                Player.AddComponent<Button>();
            }
            Player.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        //添加当前按钮按钮事件
        string UserName = string.Format("Game/Player{0}", Val);
        GameObject userName = Main.Find(UserName).gameObject;
        if (userName.GetComponent<Button>() == null)
        {
            userName.AddComponent<Button>();
        }
        userName.GetComponent<Button>().onClick.AddListener(() =>
        {
            SelectUserOnClick_BUSHU(UserName, Val);
        });
    }
    /// <summary>
    /// Same wiring again, with clicks going to SelectUserOnClick5.
    /// </summary>
    public void AddPlayerImgClick5(int Val)
    {
        //移除所有按钮事件
        for (int i = 1; i < 7; i++)
        {
            string PlayerName = string.Format("Game/Player{0}", i);
            GameObject Player = Main.Find(PlayerName).gameObject;
            if (Player.GetComponent<Button>() == null)
            {
                Player.AddComponent<Button>();
            }
            Player.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        //添加当前按钮按钮事件
        string UserName = string.Format("Game/Player{0}", Val);
        GameObject userName = Main.Find(UserName).gameObject;
        if (userName.GetComponent<Button>() == null)
        {
            userName.AddComponent<Button>();
        }
        userName.GetComponent<Button>().onClick.AddListener(() =>
        {
            SelectUserOnClick5(UserName, Val);
        });
    }


    //选择玩家响应
    public void SelectUserOnClick_BUSHU(string Name, int val)
    {
        // Re-lays out the active cards in the player's own hand before the selection is shown.
        Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");

        int count = 0;
        for (int i = 0; i < MySelfCard.childCount; i++)
        {
            // Only children whose Image is active take a slot, so hidden cards leave no gaps.
            if (MySelfCard.GetChild(i).GetComponent<Image>().IsActive())
            {
                if (count <= 2)
                {
                    // The x position is the hand origin plus myselfCardDistance, then 780/7 units
                    // per slot, both scaled by Screen.width / 1334. At width 1334 the fourth
                    // active card (count 3) sits about 334.3 units past the offset. The first
                    // three active cards are raised by 20 units, and the rest stay level.
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + 780f * (Screen.width / 1334f) / 7f * count, MySelfCard.transform.position.y + 20, MySelfCard.transform.position.z);
                }
                else
                {
                    MySelfCard.GetChild(i).transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + 780f * (Screen.width / 1334f) / 7f * count, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                }
                count++;
            }
        }
        // GameObject.Find only sees active objects, and DestroyImmediate removes each one at once.
        // So each of the six passes can find and remove a different selection marker, up to six in
        // all.
        for (int i = 1; i < 7; i++)
        {
            string PlayerName = string.Format("Game/Player{0}", i);
            GameObject mySelect3 = GameObject.Find("mySelect(Clone)");
            if (mySelect3 != null)
            {
                DestroyImmediate(mySelect3);
            }
        }

        // The clicked seat's displayed UserName text decides whether the target is another player.
        string UserName = Main.Find(Name).Find("UserName").GetComponent<Text>().text;


        // Choosing another player puts a marker on their avatar, enables Yes, sets the prompt text
        // and shows a bobbing hand over Yes.
        if (UserName != Root.data.MyUser.userName)
        {
            GameObject Prefab_mySelect = Resources.Load<GameObject>("other/mySelect");
            GameObject mySelect = Instantiate(Prefab_mySelect);
            mySelect.transform.SetParent(Main.Find(Name + "/userImg").transform, false);


            //启动确认键
            Transform SystemHint = Main.Find("Game/Midle/SystemHint");
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            //显示质疑提示
            SystemHint.Find("Message").GetComponent<Text>().text = "是否发动技能“部署”";
            //发起符号
            Transform FinsithCircle = SystemHint.Find("Yes/HandObj(Clone)");
            // The hand pointer over Yes is created only once and reused when present, and either
            // way the HandUpAndDown coroutine animates it.
            if (FinsithCircle == null)
            {
                GameObject TeacherThree_Hand = Resources.Load<GameObject>("Image/Teacher/HandObj");
                GameObject Hand = Instantiate(TeacherThree_Hand);
                Hand.transform.SetParent(SystemHint.transform.Find("Yes"), false);
                StartCoroutine("HandUpAndDown", Hand);
                Hand.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }
            else
            {
                FinsithCircle.gameObject.SetActive(true);
                StartCoroutine("HandUpAndDown", FinsithCircle.gameObject);
            }
            #region 点波浪线
            // Clears the hand shown on Player2's avatar through DestroyHand now that a target has
            // been picked.
            GameObject Wavy031 = Main.Find("Game/Player2/userImg/HandObj(Clone)").gameObject;
            DestroyHand(Wavy031);
            #endregion
        }
        else
        {
            // Picking one's own seat disables both Yes and No.
            Transform SystemHint = Main.Find("Game/Midle/SystemHint");
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint.transform.Find("No").GetComponent<Button>().interactable = false;
        }
    }
    #endregion
}
