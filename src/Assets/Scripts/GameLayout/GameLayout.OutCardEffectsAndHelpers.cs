/*
 * Handles the card animations and table widgets of the game layout panel. DelayedLicensing deals
 * the newest entries of data.CardList one by one. For each card, PlayerOutCardEffect flies a
 * short-lived copy from the deck counter, and DeleteEffectAndShowMyHandCard then moves the real
 * card into the hand and lays the hand out again. The three DeleteEffectAndShow*Card coroutines
 * share PlayerOutCard_obj and CardPosition as a played-card row of at most five. The rest shows
 * prompts, marks chosen opponents, places skill-state icons, logs played cards and sends the
 * auto-play request. The coroutine waits are set just under the 0.89 s lifetime of the flying
 * copy, so the real card appears as the copy vanishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using System.Collections;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Builds a throwaway animated copy of a card. `card` is only the template to clone; Card_obj
    /// supplies the sprites and texts, so the copy looks like the real card. Card_obj itself is not
    /// moved here: the coroutines place it later.
    /// </summary>
    public void PlayerOutCardEffect(GameObject card, GameObject Card_obj, Vector3 fromPoint, Vector3 endPoint, string Skillname = "")
    {

        // Card_obj and the clone must both have the children CardName, CardColor, Image,
        // Image/Image and Image/Text. Transform.Find returns null for a missing child, and the
        // GetComponent call after it then throws.
        GameObject UserCard = (GameObject)GameObject.Instantiate(card);
        UserCard.GetComponent<Image>().sprite = Card_obj.GetComponent<Image>().sprite;
        UserCard.transform.Find("CardName").GetComponent<Image>().sprite = Card_obj.transform.Find("CardName").GetComponent<Image>().sprite;
        UserCard.transform.Find("CardColor").GetComponent<Image>().sprite = Card_obj.transform.Find("CardColor").GetComponent<Image>().sprite;
        UserCard.transform.Find("Image/Image").GetComponent<Image>().sprite = Card_obj.transform.Find("Image/Image").GetComponent<Image>().sprite;
        UserCard.transform.Find("Image/Text").GetComponent<Text>().text = Card_obj.transform.Find("Image/Text").GetComponent<Text>().text;
        UserCard.transform.Find("Image").GetComponent<Image>().sprite = Card_obj.transform.Find("Image").GetComponent<Image>().sprite;
        // SkillName is optional on the prefab. When it exists and no name is passed, its text is
        // set to the empty default.
        if (UserCard.transform.Find("SkillName"))
        {
            UserCard.transform.Find("SkillName").GetComponent<Text>().text = Skillname;
        }
        UserCard.transform.SetParent(Midle.Find("OutCardPlay"), false);
        UserCard.transform.localPosition = fromPoint;
        UserCard.gameObject.SetActive(true);
        UserCard.gameObject.AddComponent<DOTweenAnimation>();
        UserCard.gameObject.AddComponent<DOTweenAnimation>();
        // Starting from zero scale makes the copy grow to outCardFixSize while it travels.
        UserCard.transform.localScale = new Vector3(0, 0, 0);
        Tween move = UserCard.transform.DOLocalMove(endPoint, 0.88f);
        Tween scale = UserCard.transform.DOScale(Vector2.one * outCardFixSize, 0.9f);
        move.SetAutoKill(true);
        scale.SetAutoKill(true);
        UserCard.transform.DOPlay();
        // The copy is destroyed 0.89 s after creation, just after the 0.88 s move ends, so no
        // explicit cleanup is needed.
        GameObject.Destroy(UserCard, 0.89f);
    }

    /// <summary>
    /// After 0.8 s, puts a played card into the shared row of at most five slots. It then clears
    /// leftover ShowCard clones.
    /// </summary>
    private IEnumerator DeleteEffectAndShowOutHandCard(GameObject Card_obj)
    {
        yield return new WaitForSeconds(0.8f);
        Card_obj.transform.SetParent(ShowOutHandCard, false);
        ShowOutHandCard.gameObject.SetActive(true);
        // k ends up equal to PlayerOutCard_obj.Count. It is the slot the new card takes while the
        // row has room.
        int k = 0;
        foreach (var item in PlayerOutCard_obj)
        {
            k++;
        }
        // Example: with 3 cards in the row, the new card goes to CardPosition[3] and the row grows
        // to 4. CardPosition needs at least five entries.
        if (k < 5)
        {
            Card_obj.transform.position = CardPosition[k].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
        }
        else
        {
            // When the row is full, entries 1 to 4 shift one slot left and the new card takes slot
            // 4. The oldest card is then destroyed, so the row stays at five.
            PlayerOutCard_obj[1].transform.position = CardPosition[0].position;
            PlayerOutCard_obj[2].transform.position = CardPosition[1].position;
            PlayerOutCard_obj[3].transform.position = CardPosition[2].position;
            PlayerOutCard_obj[4].transform.position = CardPosition[3].position;
            Card_obj.transform.position = CardPosition[4].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
            // DestroyImmediate has to run before RemoveAt, while index 0 still refers to the
            // oldest card.
            DestroyImmediate(PlayerOutCard_obj[0]);
            PlayerOutCard_obj.RemoveAt(0);
        }
        yield return new WaitForSeconds(0.11f);
        // Up to five ShowCard(Clone) objects are removed, one per pass. Destroy only takes effect
        // at the end of the frame, so the wait between passes lets the next search return a
        // different clone rather than one already queued.
        GameObject showCard = FindHideChildGameObject(Main.gameObject, "ShowCard(Clone)");
        if (showCard != null)
        {
            Destroy(showCard);
        }
        yield return new WaitForSeconds(0.03f);
        GameObject tempCard = FindHideChildGameObject(Main.gameObject, "ShowCard(Clone)");
        if (tempCard != null)
        {
            Destroy(tempCard);
        }
        yield return new WaitForSeconds(0.03f);
        tempCard = FindHideChildGameObject(Main.gameObject, "ShowCard(Clone)");
        if (tempCard != null)
        {
            Destroy(tempCard);
        }
        yield return new WaitForSeconds(0.03f);
        tempCard = FindHideChildGameObject(Main.gameObject, "ShowCard(Clone)");
        if (tempCard != null)
        {
            Destroy(tempCard);
        }
        yield return new WaitForSeconds(0.03f);
        tempCard = FindHideChildGameObject(Main.gameObject, "ShowCard(Clone)");
        if (tempCard != null)
        {
            Destroy(tempCard);
        }
    }


    /// <summary>
    /// Same row handling as the out-card version, but it waits 1.02 s first. Afterwards it removes
    /// one ShowDetermineCard(Clone) after a further 0.25 s.
    /// </summary>
    private IEnumerator DeleteEffectAndShowDetermineCard(GameObject Card_obj)
    {
        yield return new WaitForSeconds(1.02f);
        Card_obj.transform.SetParent(ShowOutHandCard, false);
        ShowOutHandCard.gameObject.SetActive(true);
        int k = 0;
        foreach (var item in PlayerOutCard_obj)
        {
            k++;
        }
        if (k < 5)
        {
            Card_obj.transform.position = CardPosition[k].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
        }
        else
        {
            PlayerOutCard_obj[1].transform.position = CardPosition[0].position;
            PlayerOutCard_obj[2].transform.position = CardPosition[1].position;
            PlayerOutCard_obj[3].transform.position = CardPosition[2].position;
            PlayerOutCard_obj[4].transform.position = CardPosition[3].position;
            Card_obj.transform.position = CardPosition[4].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
            DestroyImmediate(PlayerOutCard_obj[0]);
            PlayerOutCard_obj.RemoveAt(0);
        }
        yield return new WaitForSeconds(0.25f);
        GameObject showDetermineCard = FindHideChildGameObject(Main.gameObject, "ShowDetermineCard(Clone)");
        // The implicit bool check of a UnityEngine.Object is also false for an object that has
        // already been destroyed.
        if (showDetermineCard)
        {
            Destroy(showDetermineCard);
        }
    }

    /// <summary>
    /// Row handling only, with the same 0.8 s delay as the out-card version. No clone cleanup
    /// follows.
    /// </summary>
    private IEnumerator DeleteEffectAndShowSkillOutHandCard(GameObject Card_obj)
    {
        yield return new WaitForSeconds(0.8f);
        Card_obj.transform.SetParent(ShowOutHandCard, false);
        ShowOutHandCard.gameObject.SetActive(true);
        int k = 0;
        foreach (var item in PlayerOutCard_obj)
        {
            k++;
        }
        if (k < 5)
        {
            Card_obj.transform.position = CardPosition[k].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
        }
        else
        {
            PlayerOutCard_obj[1].transform.position = CardPosition[0].position;
            PlayerOutCard_obj[2].transform.position = CardPosition[1].position;
            PlayerOutCard_obj[3].transform.position = CardPosition[2].position;
            PlayerOutCard_obj[4].transform.position = CardPosition[3].position;
            Card_obj.transform.position = CardPosition[4].position;
            PlayerOutCard_obj.Add(Card_obj.gameObject);
            DestroyImmediate(PlayerOutCard_obj[0]);
            PlayerOutCard_obj.RemoveAt(0);
        }
    }

    /// <summary>
    /// Deals the last `cout` entries of data.CardList, one every 0.4 s. Example: with 9 cards
    /// listed and cout 2, indices 7 and 8 are dealt.
    /// </summary>
    private IEnumerator DelayedLicensing(int cout)
    {

        int Number = data.CardList.Count - cout;
        for (int i = 0; i < cout; i++)
        {
            yield return new WaitForSeconds(0.4f);
            // The prefab path is built from the card's name and color fields. Resources.Load
            // returns null if no such prefab exists.
            string str = string.Format("Cards/Card_{0}_{1}", data.CardList[Number + i].CardName, data.CardList[Number + i].CardColor);
            GameObject obj = (GameObject)Resources.Load<GameObject>(str);
            GameObject card = (GameObject)Instantiate(obj);

            // The loop reads the first six entries of UserInfoList, so the list must hold at least
            // six. When my ID is among them, the card gets the sprites at index 3 of
            // UserOutCardColor and UserOutCardColor_kuang.
            for (int c = 0; c < 6; c++)
            {
                if (data.MyUser.ID == data.matcRoom.UserInfoList[c].ID)
                {
                    card.GetComponent<Image>().sprite = UserOutCardColor[3];
                    card.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
                }
            }
            Vector3 fromPoint = Main.Find("Midle/CardNumber").transform.localPosition;
            int handCount = 0;
            // handCount is the number of children currently under MySelfCard. Cards from this same
            // call join MySelfCard only once their own coroutine reparents them.
            foreach (Transform item in MySelfCard)
            {
                handCount++;
            }
            Vector3 endPoint = MySelfCard.transform.localPosition;
            // Cards are spaced 120 apart when cout plus handCount is under 7, and 80 apart
            // otherwise. Example: with handCount 4, cout 2 and i 1, the target x is the hand x
            // plus 120 times 5, which is 600.
            if (cout + handCount < 7)
            {
                endPoint = new Vector3(endPoint.x + 120 * (i + handCount), endPoint.y, endPoint.z);
            }
            if (cout + handCount >= 7)
            {
                endPoint = new Vector3(endPoint.x + 80 * (i + handCount), endPoint.y, endPoint.z);
            }
            PlayerOutCardEffect(obj, card, fromPoint, endPoint);
            // The coroutine is started by its string name, which lets StopCoroutine with the same
            // name stop it. The real card instance is passed as its argument.
            StartCoroutine("DeleteEffectAndShowMyHandCard", card);
        }
    }

    /// <summary>
    /// Moves a dealt card into the hand after 0.87 s, just before its flying copy is destroyed at
    /// 0.89 s. It then re-spaces the hand, refreshes the controls and clears leftover clones of the
    /// card.
    /// </summary>
    private IEnumerator DeleteEffectAndShowMyHandCard(GameObject Card_obj)
    {

        yield return new WaitForSeconds(0.87f);
        // This local shadows the MySelfCard field, looking up Midle/MySelfCard again.
        Transform MySelfCard = Midle.Find("MySelfCard");
        Card_obj.transform.SetParent(MySelfCard, false);

        // MoveHeigth is the resting height of hand cards plus 15 scaled pixels. ReSetMySelfCard
        // treats any card above it as raised.
        MoveHeigth = Card_obj.transform.position.y + 15 * (Screen.width / 1334f);

        // The layout counts data.CardList, not the children of MySelfCard. Screen.width / 1334
        // scales the 1334-wide reference layout to the screen.
        int listNumber = data.CardList.Count;
        int cardNumber = 0;
        if (SystemHint.gameObject.active)
        {
            // With up to 7 cards, slots are 780 / 7 scaled pixels apart. With more, 780 is divided
            // by the card count so the hand keeps the same width. Example: a 1334-wide screen with
            // 10 cards gives steps of 78.
            if (listNumber <= 7)
            {
                foreach (Transform card in MySelfCard)
                {
                    card.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f)) / 7 * cardNumber, card.transform.position.y, card.transform.position.z);
                    cardNumber++;
                }
            }
            else
            {
                foreach (Transform card in MySelfCard)
                {
                    card.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance2 * (Screen.width / 1334f) + (780f * (Screen.width / 1334f)) / listNumber * cardNumber, card.transform.position.y, card.transform.position.z);
                    cardNumber++;
                }
            }


        }
        else
        {
            // Without the system hint, cards are also snapped to the parent's y and z. Their
            // CardName is tinted grey, the click handler is rebound to CardOnClick, and the card
            // is enabled.
            if (listNumber <= 7)
            {
                foreach (Transform card in MySelfCard)
                {
                    card.GetComponent<Button>().onClick.RemoveAllListeners();
                    card.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + (780f * (Screen.width / 1334f)) / 7 * cardNumber, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                    card.transform.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    card.GetComponent<Button>().onClick.RemoveAllListeners();
                    // The foreach variable is fresh on each iteration, so each lambda clicks its
                    // own card.
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        CardOnClick(card.gameObject);
                    });
                    card.GetComponent<Button>().interactable = true;
                    cardNumber++;
                }
            }
            else
            {
                foreach (Transform card in MySelfCard)
                {
                    card.transform.position = new Vector3(MySelfCard.transform.position.x + myselfCardDistance2 * (Screen.width / 1334f) + (780f * (Screen.width / 1334f)) / listNumber * cardNumber, MySelfCard.transform.position.y, MySelfCard.transform.position.z);
                    card.transform.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    card.GetComponent<Button>().onClick.RemoveAllListeners();
                    card.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        CardOnClick(card.gameObject);
                    });
                    card.GetComponent<Button>().interactable = true;
                    cardNumber++;

                }
            }
        }
        yield return new WaitForSeconds(0.06f);
        // The search uses Card_obj's name, so it targets objects named like the dealt card, such
        // as its clones.
        GameObject showCard = FindHideChildGameObject(Main.gameObject, Card_obj.name);
        RefreshInformation_();
        CheckCallBallBtn();
        int holdBall = 1;
        // When my entry has HoldBallStart 0, card play is switched through
        // QuitSKillUserCardCanOut(1) and the skill buttons are left alone. Otherwise, or if my ID
        // is not among the six, SetSkillButtonClick(0) runs.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                if (data.matcRoom.UserInfoList[i].HoldBallStart == 0)
                {
                    holdBall = 0;
                    QuitSKillUserCardCanOut(1);
                }
                else
                {
                    break;
                }
            }
        }
        if (holdBall == 1)
        {
            SetSkillButtonClick(0);
        }
        
        if (showCard != null)
        {
            Destroy(showCard);
        }
        yield return new WaitForSeconds(0.1f);
        // Four more passes 0.1 s apart each remove one more matching object, for up to five in
        // all.
        GameObject tempCard = FindHideChildGameObject(Main.gameObject, Card_obj.name);
        if (tempCard != null)
        {
            Destroy(tempCard);
        }
        yield return new WaitForSeconds(0.1f);
        tempCard = FindHideChildGameObject(Main.gameObject, Card_obj.name);
        if (tempCard != null)
        {
            Destroy(tempCard);
        }
        yield return new WaitForSeconds(0.1f);
        tempCard = FindHideChildGameObject(Main.gameObject, Card_obj.name);
        if (tempCard != null)
        {
            Destroy(tempCard);
        }
        yield return new WaitForSeconds(0.1f);
        tempCard = FindHideChildGameObject(Main.gameObject, Card_obj.name);
        if (tempCard != null)
        {
            Destroy(tempCard);
        }

    }

    /// <summary>
    /// 出牌时恢复位置
    /// </summary>
    public void ReSetMySelfCard()
    {
        foreach (Transform card in MySelfCard)
        {
            // Only interactable cards raised above MoveHeigth are lowered, by 20 scaled pixels.
            // Other cards keep their position.
            if (card.transform.position.y > MoveHeigth && card.GetComponent<Button>().interactable)
            {
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
            }
        }
    }

    /// <summary>
    /// Turns text such as "(1.5, 2, 3)" into a Vector3: the brackets are stripped, then the text is
    /// split on commas. float.Parse follows the current culture and accepts surrounding spaces.
    /// Fewer than three parts throws an index error, and non-numeric parts throw a FormatException.
    /// </summary>
    public static Vector3 Parse(string name)
    {
        name = name.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] vectors = name.Split(',');

        return new Vector3(float.Parse(vectors[0]), float.Parse(vectors[1]), float.Parse(vectors[2]));

    }

    #region "GameLayout弹出提示"
    public void OnCloseClick()
    {
        // Close is the panel-closing method that GameLayout inherits from PanelBase.
        Close();
    }

    /// <summary>
    /// Shows a prompt panel whose Message child gets `str`. Opening SystemHint hides
    /// UnavailableCardHint; opening any other panel makes the system hint invisible through its
    /// CanvasGroup alpha.
    /// </summary>
    public void ShowTipObj(Transform type, string str = null, bool yes_btn_canPress = true, bool no_btn_canPress = true)
    {
        if (type == SystemHint)
        {
            UnavailableCardHint.gameObject.SetActive(false);
            
        }
        else
        {
            SystemHintGroup.alpha = 0f;
        }
        type.gameObject.SetActive(true);
        type.Find("Message").GetComponent<Text>().text = str;
        if (type.Find("Yes").GetComponent<Button>())
        {
            // The Yes button is hidden here even though its interactable flag is still set.
            type.Find("Yes").gameObject.SetActive(false);
            Button yes_btn = type.Find("Yes").GetComponent<Button>();
            yes_btn.interactable = yes_btn_canPress;
        }
        if (type.Find("No"))
        {
            Button no_btn = type.Find("No").GetComponent<Button>();
            no_btn.interactable = no_btn_canPress;
            // Clearing the listeners first stops repeated calls from stacking extra Yes_Close_Btn
            // handlers on No.
            no_btn.onClick.RemoveAllListeners();
            no_btn.onClick.AddListener(() =>
            {
                Yes_Close_Btn();
            });
        }
    }
    #endregion

    /// <summary>
    /// 选中的玩家显示标记
    /// </summary>
    /// <param name="playerName"></param>
    public void ChooseOtherPlayer(string playerName)
    {
        #region "玩家选中的场景点标记（根据其他玩家上下位置显示）"
        // The mySelect marker is looked up once and cached in chooseOtherFlag. playerName is a
        // seat object name such as Player3, as bound by AddOtherClickEvent.
        if (chooseOtherFlag == null)
        {
            chooseOtherFlag = Main.Find("mySelect");
        }
        chooseOtherFlag.transform.SetParent(Main.Find(playerName + "/userImg"), false);
        chooseOtherFlag.transform.localPosition = Vector3.zero;
        chooseOtherFlag.gameObject.SetActive(true);
        #endregion
    }

    /// <summary>
    /// The first pass gives every seat from Player1 to Player6 a Button and clears its listeners,
    /// which leaves teammates unclickable. The second pass binds ChooseOtherPlayer to each opposing
    /// user's seat, matching on the UserName text shown there.
    /// </summary>
    public void AddOtherClickEvent()
    {

        for (int i = 1; i < 7; i++)
        {
            string player_str = string.Format("Player{0}", i);
            GameObject user_obj = Main.Find(player_str).gameObject;

            if (user_obj.GetComponent<Button>() == null)
            {

                user_obj.AddComponent<Button>();

            }

            user_obj.GetComponent<Button>().onClick.RemoveAllListeners();
 
        }

        for (int i = 0; i < 6; i++)
        {
            
            if (data.matcRoom.UserInfoList[i].Team != data.MyTeam)
            {
                
                string userName = data.matcRoom.UserInfoList[i].userName;
                for (int j = 1; j < 7; j++)
                {
                    string player_str = string.Format("Player{0}", j);
                    GameObject user_obj = Main.Find(player_str).gameObject;

                    string obj_name = user_obj.transform.Find("name/UserName").GetComponent<Text>().text;

                    // Seats are matched by displayed name, so two seats showing the same name
                    // would both be bound.
                    if (obj_name == userName)
                    {

                        if (user_obj.GetComponent<Button>() == null)
                        {

                            user_obj.AddComponent<Button>();
                            
                        }
                        
                        user_obj.GetComponent<Button>().onClick.RemoveAllListeners();
                        // user_obj is declared inside the loop, so each lambda captures its own
                        // seat.
                        user_obj.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            ChooseOtherPlayer(user_obj.name);
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// 返回我的位置
    /// </summary>
    /// <returns></returns>
    public int GetMyPosition()
    {

        // The last seat with an active Shine child wins. If none is active, MyPosition keeps its
        // earlier value.
        for (int i = 1; i < 7; i++)
        {
            string tempP = string.Format("Player{0}/Shine", i);
            if (Main.Find(tempP).gameObject.activeSelf)
            {
                MyPosition = i;
            }
        }
        return MyPosition;
    }

    private void LoadSkillStateIcon()
    {
        // Loads every sprite under Image/SkillState and stores each under its own sprite name for
        // later lookup.
        Sprite[] SkillStateIconSprites = Resources.LoadAll<Sprite>("Image/SkillState/");
        for (int i = 0; i < SkillStateIconSprites.Length; i++)
        {
            SkillStateIcon.Add(SkillStateIconSprites[i].name, SkillStateIconSprites[i]);
        }
    }

    /// <summary>
    /// 添加卡牌标记
    /// </summary>
    public GameObject AddCardFlag(GameObject child, Transform father, Sprite sprite)
    {

        
        #region 生成技能标志
        // Clones `child` as a flag under `father`, or under Main when father is null. It places
        // the flag at CardFlagPos and returns it so the caller can keep or destroy it.
        GameObject flag_obj = (GameObject)Instantiate(child);
        if (father == null)
        {
            father = Main;
        }
        flag_obj.transform.SetParent(father, false);
        flag_obj.transform.localPosition = CardFlagPos;
        flag_obj.transform.Find("mask/userImg").GetComponent<Image>().sprite = sprite;
        return flag_obj;

        #endregion
    }




    

    /// <summary>
    /// Only dims the call button and the skill buttons to half alpha; their interactable state is
    /// not changed. CallBall is used without a null check, while the others are checked.
    /// </summary>
    private void BanTheButton()
    {
        CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        if (SkillClick1 != null)
        {
            SkillClick1.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        if (SkillClick2 != null)
        {
            SkillClick2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        if (SkillClick3 != null)
        {
            SkillClick3.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        if (SkillClick4 != null)
        {
            SkillClick4.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        if (Guanlan != null)
        {
            Guanlan.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        }
    }
    
    /// <summary>
    /// 根据位置重新设置技能态图标
    /// </summary>
    /// <param name="value">位置</param>
    /// <param name="player">技能态图标</param>
    /// <param name="region">玩家顺序</param>
    public void ReSetRegion(int value, Transform player, int region)
    {
        // Seats 1 to 3 use the left column and seats 4 to 6 the right. The rows sit at y 212, 24
        // and -165, and region 1 to 3 moves the icon further along x. Example: value 5 with region
        // 2 gives (471, 24). Other values leave the icon where it is.
        switch (value)
        {
            case 1:
                if (region == 1)
                {
                    player.localPosition = new Vector3(-639f, 212, 0f);
                }
                else if (region == 2)
                {
                    player.localPosition = new Vector3(-663f, 212, 0f);
                }
                else if (region == 3)
                {
                    player.localPosition = new Vector3(-686f, 212, 0f);
                }
                break;

            case 2:
                if (region == 1)
                {
                    player.localPosition = new Vector3(-639f, 24, 0f);
                }
                else if (region == 2)
                {
                    player.localPosition = new Vector3(-663f, 24, 0f);
                }
                else if (region == 3)
                {
                    player.localPosition = new Vector3(-686f, 24, 0f);
                }
                break;

            case 3:
                if (region == 1)
                {
                    player.localPosition = new Vector3(-639, -165, 0f);
                }
                else if (region == 2)
                {
                    player.localPosition = new Vector3(-663, -165, 0f);
                }
                else if (region == 3)
                {
                    player.localPosition = new Vector3(-686, -165, 0f);
                }
                break;

            case 4:
                if (region == 1)
                {
                    player.localPosition = new Vector3(445, 212, 0f);
                }
                else if (region == 2)
                {
                    player.localPosition = new Vector3(471, 212, 0f);
                }
                else if (region == 3)
                {
                    player.localPosition = new Vector3(492, 212, 0f);
                }
                break;

            case 5:
                if (region == 1)
                {
                    player.localPosition = new Vector3(445, 24, 0f);
                }
                else if (region == 2)
                {
                    player.localPosition = new Vector3(471, 24, 0f);
                }
                else if (region == 3)
                {
                    player.localPosition = new Vector3(492, 24, 0f);
                }
                break;

            case 6:
                if (region == 1)
                {
                    player.localPosition = new Vector3(445, -165, 0f);
                }
                else if (region == 2)
                {
                    player.localPosition = new Vector3(471, -165, 0f);
                }
                else if (region == 3)
                {
                    player.localPosition = new Vector3(492, -165, 0f);
                }
                break;
        }
    }



    private IEnumerator DelayedUserCardCanOut()
    {
        // Waits 0.2 s before calling QuitSKillUserCardCanOut(0).
        yield return new WaitForSeconds(0.2f);
        QuitSKillUserCardCanOut(0);
    }

    /// <summary>
    /// 记录谁出了什么牌
    /// </summary>
    /// <param name="value"></param>
    public void WriteOutCardRecord(string value)
    {
        // Appends one text line from the other/OutCardnRecoterObj prefab to the record list;
        // nothing here trims old entries.
        Transform parant = Main.Find("OutCardRecord/OutCardConter/Makes/Content");
        GameObject OutCardRecord_obj = (GameObject)(Resources.Load<GameObject>("other/OutCardnRecoterObj"));
        GameObject outCard = (GameObject)Instantiate(OutCardRecord_obj);
        outCard.transform.SetParent(parant, false);
        outCard.GetComponent<Text>().text = value;
    }

    
    /// <summary>
    /// 统计信息
    /// </summary>
    public void ShowSettlementData(ProtocolBase protoBase)
    {
        // Only stores the settlement message in settlementProto for later use; nothing is
        // displayed here.
        settlementProto = protoBase;
    }

    /// <summary>
    /// 托管
    /// </summary>
    public void Trusteeship()
    {
        int startExit = 0;
        Text TrusteeText = MenuClick.transform.Find("Trusteeship").Find("Text").GetComponent<Text>();
        if (TrusteeText != null)
        {
            string trusteShipState = TrusteeText.text;
            // A request is sent only when the label reads 托管; the label then switches to 取消托管. Any
            // other label text leaves everything unchanged and sends nothing.
            if (trusteShipState == "托管")
            {
                startExit = 1;
                TrusteeText.text = "取消托管";
            }
        }
        if (startExit == 1)
        {
            MenuClick.gameObject.SetActive(false);
            // The message is sent as its name, then my user ID, then the flag 1.
            ProtocolBytes proto = new ProtocolBytes();
            proto.AddString("CSRoom_TrusteeshipButtonClick");
            proto.AddInt(data.MyUser.ID);
            proto.AddInt(startExit);
            NetMgr.srvConn.Send(proto);
        }
    }
}
