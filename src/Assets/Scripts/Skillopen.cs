/*
 * Drives the client side of the DUXIN card skill. A hint dialog leads the player to pick an
 * opposing avatar, and a first CSRoom_DUXINSkill message names that target with placeholder cards.
 * DUXIN_FANHUI then shows the received cards in the OtherSelfCard container beside the player's
 * own hand. The player raises cards on either side by clicking them: confirming sends a second
 * CSRoom_DUXINSkill message listing the raised cards from both sides, while cancelling lowers the
 * cards, sends CSRoom_QuitOutCard and tears the display down. Selection state lives in the scene
 * rather than in fields: a card counts as chosen when its y position is above MoveHeigth, and the
 * target is whichever Player avatar carries a mySelect(Clone) child.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class Skillopen : MonoBehaviour
{
    private Button Skill;
    private Button CallBall;
    private Button Chat;
    private Button Menu;
    public Image MenuClick;
    public Image SkillClick;
    /// <summary>
    /// Parent of the MySelfCard and OtherSelfCard containers, which DUXIN_FANHUI and the cancel
    /// handler look up by name.
    /// </summary>
    private Transform Midle;//存放牌、球形的位置
    private Text CardNumber;
    /// <summary>
    /// Shared dialog with a Message text and Yes/No buttons, each with a Text child; every stage of
    /// the skill rewrites the message and rebinds both buttons before showing it.
    /// </summary>
    private Transform SystemHint;//系统提示窗口
    private List<float> Time1List = new List<float>();
    private List<float> Time2List = new List<float>();
    private List<float> Time3List = new List<float>();
    private List<float> Time4List = new List<float>();
    private List<float> Time5List = new List<float>();
    private List<float> Time6List = new List<float>();
    private List<int> TimeGameOverList = new List<int>();
    private List<int> CallBallButtonList = new List<int>();
    private List<Sprite> VIPMin = new List<Sprite>();
    private List<Sprite> VIPMax = new List<Sprite>();
    private float Time1;
    private float Time2;
    private float Time3;
    private float Time4;
    private float Time5;
    private float Time6;
    private Timer Time_time1;
    private Timer Time_time2;
    private Timer Time_time3;
    private Timer Time_time4;
    private Timer Time_time5;
    private Timer Time_time6;
    private int GameOverTimeVal;
    private Timer GameOverTime;
    private int CallBallButtonShowVal;
    private Timer CallBallButtonTime;
    /// <summary>
    /// Room state read throughout: matcRoom.UserInfoList is indexed 0 to 5 and matched to avatars
    /// by userName, and MyUser supplies the local player's ID and name.
    /// </summary>
    private Data data = new Data();
    private Transform ShowOutHandCard;
    private Text ShowMessage;
    private Transform MySelfCard;//自己的手牌容器
    /// <summary>
    /// The confirm handler reads this field, while DUXIN_FANHUI and the cancel handler fetch the
    /// container again under Midle.
    /// </summary>
    private Transform OtherSelfCard;//其他发动技能人的牌
    private Transform DisCard;//弃牌堆
    private Transform GameOver;
    /// <summary>
    /// Holds avatar objects named Player1 to Player6, each with a UserName Text and a userImg child
    /// where the target highlight and Prohibit markers are parented.
    /// </summary>
    private Transform Main;
    private List<Transform> CardPosition = new List<Transform>();
    private List<GameObject> PlayerOutCard_obj = new List<GameObject>();
    private List<Vector3> PlayerPosition = new List<Vector3>();
    private List<Sprite> RoleCardImg = new List<Sprite>();//身份牌队列
    private Slider slider1;
    private Slider slider2;
    private Slider slider3;
    private Slider slider4;
    private Slider slider5;
    private Slider slider6;
    private Text MyTeam;
    private Text OtherTeam;
    private Transform UserInformation;
    private List<GameObject> DynamicHeadPortrait = new List<GameObject>();
    private List<Sprite> UserPng = new List<Sprite>();
    private List<Sprite> UserImgColor = new List<Sprite>();
    private List<Sprite> YesLightRoleCardImg = new List<Sprite>();//高亮身份牌队列
    private List<Sprite> NoLightRoleCardImg = new List<Sprite>();//非高亮身份牌队列
    /// <summary>
    /// Indexed by a player's Postion minus one to tint that player's cards; UserOutCardColor_kuang
    /// supplies the matching frame at the same index.
    /// </summary>
    private List<Sprite> UserOutCardColor = new List<Sprite>();//玩家使用牌的颜色
    private List<Sprite> UserOutCardColor_kuang = new List<Sprite>();//玩家使用牌的颜色框颜色
    private List<Sprite> OutCardName = new List<Sprite>();//出牌名从1~18 PNG
    private List<Sprite> OutCardColor = new List<Sprite>();//出牌颜色d,h,s,c
    private List<CardClass> DiscardList_self = new List<CardClass>();
    private List<string> OutCardRecordList = new List<string>();
    private List<Sprite> CardNameImage = new List<Sprite>();//牌名牌图标
    /// <summary>
    /// World-space y threshold: a card whose position.y exceeds it is treated as selected, and
    /// clicks move cards across it in steps of 20 * Screen.width / 1334 units.
    /// </summary>
    private float MoveHeigth;
    private RoomUserInfo[] Team1;
    private RoomUserInfo[] Team2;

    //读心
    private void DUXINCARD(int Parameter)
    {
        Transform OtherSelfCard = Midle.Find("OtherSelfCard");
        // First prompt of the skill: Yes moves on to choosing a target avatar, and No cancels the
        // whole skill.
        SystemHint.Find("Message").GetComponent<Text>().text = "发动“读心”，请选择交换对象";
        SystemHint.gameObject.SetActive(true);
        // Listeners are cleared before adding because these dialog buttons are reused by every
        // stage; without this, earlier handlers would fire as well.
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
        {
            DUXIN_userImgCanClick();
        });
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        // No is explicitly made interactable so cancelling is available regardless of the button's
        // previous state.
        SystemHint.Find("No").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
        {
            DUXIN_Skill_NO_Button();
        });
    }

    //确认交换
    public void DUXIN_Skill_OK_Button()
    {
        List<CardClass> byPlayerCards = new List<CardClass>();//被换的牌
        List<CardClass> Cards = new List<CardClass>();//交换自己的牌
        int arrByCardNumOfSelf = 0;//自己被换牌的数量
        // Collects own raised cards, reading each card object's name by position: the character at
        // index 5 is the card name and index 7 the colour, so "Card_3_2(Clone)" gives name 3 and
        // colour 2.
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                arrByCardNumOfSelf++;
                string str = child.name;
                char[] buffer = new char[1];
                str.CopyTo(5, buffer, 0, 1);
                string cardname = new string(buffer);
                int CardNames;
                // TryParse leaves 0 when the character is not a digit.
                int.TryParse(cardname, out CardNames);

                char[] bufferColor = new char[1];
                str.CopyTo(7, bufferColor, 0, 1);
                string cardcolor = new string(bufferColor);
                int CardColors;
                int.TryParse(cardcolor, out CardColors);

                CardClass card = new CardClass();
                card.CardName = CardNames;//1 2 3 4 5  6 7 8 9 10  11 12 13 14 15  16 17 18   装备牌为112
                card.CardColor = CardColors;//d=1,h=2,s=3,c=4
                Cards.Add(card);
            }
        }


        int otherNum = 0;//对方被换牌的数量
        // Same positional parsing for the raised cards among the target's cards that DUXIN_FANHUI
        // laid out.
        foreach (Transform child in OtherSelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                otherNum++;
                string str = child.name;
                char[] buffer = new char[1];
                str.CopyTo(5, buffer, 0, 1);
                string cardname = new string(buffer);
                int CardNames;
                int.TryParse(cardname, out CardNames);

                char[] bufferColor = new char[1];
                str.CopyTo(7, bufferColor, 0, 1);
                string cardcolor = new string(bufferColor);
                int CardColors;
                int.TryParse(cardcolor, out CardColors);

                CardClass card = new CardClass();
                card.CardName = CardNames;//1 2 3 4 5  6 7 8 9 10  11 12 13 14 15  16 17 18   装备牌为112
                card.CardColor = CardColors;//d=1,h=2,s=3,c=4
                byPlayerCards.Add(card);
            }
        }

        // The target is the first Player avatar carrying a mySelect(Clone) highlight; its
        // displayed name is matched against UserInfoList to get the ID, which stays 0 if no avatar
        // is highlighted or no name matches.
        int byuserid = 0;//被发动技能的玩家ID
        for (int i = 1; i < 7; i++)
        {
            string PlayerIndex = string.Format("Player{0}", i);
            if (Main.Find(PlayerIndex + "/userImg").Find("mySelect(Clone)") != null)
            {
                string userimgname = Main.Find(PlayerIndex).Find("UserName").GetComponent<Text>().text;//高亮头像名字
                for (int a = 0; a < 6; a++)
                {
                    if (data.matcRoom.UserInfoList[a].userName == userimgname)
                    {
                        byuserid = data.matcRoom.UserInfoList[a].ID;
                        break;
                    }
                }
                break;
            }
        }
        //发送  整理协议格式
        ProtocolBytes protocol_SYJ = new ProtocolBytes();
        // Field order: message name, caster ID, target ID, the count and name/colour pairs of the
        // target's cards, then the count and pairs of own cards; each count equals its list
        // length, so the loops send every collected card.
        protocol_SYJ.AddString("CSRoom_DUXINSkill");
        protocol_SYJ.AddInt(data.MyUser.ID);//发动技能者ID
        protocol_SYJ.AddInt(byuserid);//被发动技能玩家ID
        protocol_SYJ.AddInt(otherNum);//被换牌的数量
        for (int i = 0; i < otherNum; i++)
        {
            CardClass Card = byPlayerCards[i];
            protocol_SYJ.AddInt(Card.CardName);
            protocol_SYJ.AddInt(Card.CardColor);
        }

        protocol_SYJ.AddInt(arrByCardNumOfSelf);//自己换牌的数量
        for (int i = 0; i < arrByCardNumOfSelf; i++)
        {
            CardClass Card = Cards[i];
            protocol_SYJ.AddInt(Card.CardName);
            protocol_SYJ.AddInt(Card.CardColor);
        }
        NetMgr.srvConn.Send(protocol_SYJ);

    }



    //取消交换
    public void DUXIN_Skill_NO_Button()
    {
        // Runs once per room entry over the whole hand. On the entry that is the local player with
        // HoldBallStart 0, cards are only lowered and unbound; on every other iteration they are
        // also greyed.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID && data.matcRoom.UserInfoList[i].HoldBallStart == 0)
            {
                foreach (Transform child in MySelfCard)
                {
                    if (child.position.y > MoveHeigth)
                    {
                        // The step matches DUXIN_CardClick, undoing its raise; at Screen.width
                        // 1334 it is 20 units, and at 1920 about 28.8.
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                    }
                    child.GetComponent<Button>().onClick.RemoveAllListeners();

                }
            }
            else
            {
                foreach (Transform child in MySelfCard)
                {
                    if (child.position.y > MoveHeigth)
                    {
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                    }
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                    child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);

                }
            }
        }
        //发送协议
        ProtocolBytes protocol_CHAT1 = new ProtocolBytes();
        // Notifies the server with CSRoom_QuitOutCard; the caller's ID and the fixed value 65
        // follow the message name.
        protocol_CHAT1.AddString("CSRoom_QuitOutCard");
        protocol_CHAT1.AddInt(data.MyUser.ID);//用户ID
        protocol_CHAT1.AddInt(65);//功能数
        NetMgr.srvConn.Send(protocol_CHAT1);

        // Hides the target's card display; its children are cleared at the start of the next
        // DUXIN_FANHUI.
        Transform OtherSelfCard = Midle.Find("OtherSelfCard");
        OtherSelfCard.gameObject.SetActive(false);

        // The sound is skipped when no object named Root is found.
        GameObject rootobj = GameObject.Find("Root");
        if (rootobj != null)
        {
            Music script = rootobj.GetComponent<Music>();
            script.PlayEffectMusic(0);
        }
        //删除选择高亮
        for (int i = 1; i < 7; i++)
        {
            string PlayerIndex = string.Format("Player{0}", i);
            // Removes the target highlight from every avatar so a later selection starts clean.
            Transform TimeCountDown = Main.Find(PlayerIndex + "/userImg").Find("mySelect(Clone)");
            if (TimeCountDown != null)
            {
                DestroyImmediate(TimeCountDown.gameObject);
            }
        }
        SystemHint.gameObject.SetActive(false);//关闭提示窗口
        // Restores the default confirm and cancel labels on the dialog buttons.
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";//设置按钮上的文字
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";//设置按钮上的文字
    }

    public void DUXIN_CardCanManyClick(Transform child)
    {

    }

    //可以选择交换对象
    public void DUXIN_userImgCanClick()
    {
        // First pass gives all six avatars a Button (added if absent) and strips its listeners, so
        // avatars bound in an earlier stage stop responding.
        for (int i = 1; i < 7; i++)
        {
            string PlayerIndex = string.Format("Player{0}", i);
            GameObject PlayerObj = Main.Find(PlayerIndex).gameObject;
            if (PlayerObj.GetComponent<Button>() == null)
            {
                PlayerObj.AddComponent<Button>();
            }
            //高亮清除
            PlayerObj.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        // Second pass binds only avatars whose displayed name matches a room entry whose Team
        // differs from data.MyTeam, so only opposing players can be picked.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].Team != data.MyTeam)
            {
                string userName = data.matcRoom.UserInfoList[i].userName;//TA的userName
                for (int a = 1; a < 7; a++)
                {
                    // PlayerIndex is declared inside the loop, so each lambda captures its own
                    // avatar name; for example, the listener on Player4 passes "Player4".
                    string PlayerIndex = string.Format("Player{0}", a);
                    GameObject PlayerObj = Main.Find(PlayerIndex).gameObject;
                    string PlayerObjUserName = PlayerObj.transform.Find("UserName").GetComponent<Text>().text;//玩家头像的名字
                    if (PlayerObjUserName == userName)
                    {
                        if (PlayerObj.GetComponent<Button>() == null)
                        {
                            PlayerObj.AddComponent<Button>();
                        }
                        PlayerObj.GetComponent<Button>().onClick.RemoveAllListeners();
                        PlayerObj.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            DUXIN_ShowSelect(PlayerIndex);
                        });
                    }
                }
            }
        }
    }

    //选取玩家头像之后显示高亮
    public void DUXIN_ShowSelect(string playerName)
    {
        // Each pass destroys one active mySelect(Clone) anywhere in the scene. DestroyImmediate
        // makes the next GameObject.Find return a different one, so up to six existing highlights
        // are cleared.
        for (int i = 1; i < 7; i++)
        {
            string PlayerIndex = string.Format("Player{0}", i);
            GameObject PlayerObj = GameObject.Find("mySelect(Clone)");
            if (PlayerObj != null)
            {
                DestroyImmediate(PlayerObj);
            }
        }
        string playerNames = Main.Find(playerName).Find("UserName").GetComponent<Text>().text;//玩家的名字
        // Choosing one's own avatar places no highlight and leaves Yes disabled.
        if (playerNames != data.MyUser.userName)
        {
            GameObject mySelect = Resources.Load<GameObject>("other/mySelect");
            GameObject mySelect_Clone = Instantiate(mySelect);
            mySelect_Clone.transform.SetParent(Main.Find(playerName + "/userImg"), false);
            // With zero raised own cards Yes is disabled, so DUXIN_SELECT_BUTTON can only be
            // reached once at least one own card is raised.
            int arrByCardNumOfSelf = 0;//自己被换牌的数量
            foreach (Transform child in MySelfCard)
            {
                if (child.position.y > MoveHeigth)
                {
                    arrByCardNumOfSelf++;
                }
            }
            if (arrByCardNumOfSelf > 0)
            {
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                // Binds Yes to DUXIN_SELECT_BUTTON, which sends the request naming the chosen
                // target.
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { DUXIN_SELECT_BUTTON(); });
            }
            else
            {
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
            }
        }
        else
        {
            SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
        }
    }

    //服务器返回读心协议
    public void DUXIN_FANHUI(ProtocolBase protoBase)
    {
        Transform MySelfCard = Midle.Find("MySelfCard");//获取自己手牌容器
        Transform OtherSelfCard = Midle.Find("OtherSelfCard");//获取发动技能方手牌容器
        // Empties OtherSelfCard. Each pass takes the current first child, hides it and reparents
        // it to Main, so the next pass sees a new first child, then hands it to the DeleteCard
        // coroutine. Reparenting first keeps old cards out of the listener loop below.
        for (int i = OtherSelfCard.childCount - 1; i >= 0; i--)
        {
            foreach (Transform children in OtherSelfCard)
            {
                children.gameObject.SetActive(false);
                children.SetParent(Main, false);
                StartCoroutine("DeleteCard", children);
                break;
            }
        }
        // Reads the reply in CSRoom_DUXINSkill layout: the message name and caster ID are skipped,
        // then come the target ID, the card count and one name/colour pair per card.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        protocol.GetString(start, ref start);//CSRoom_DUXINSkill
        protocol.GetInt(start, ref start);//fID
        int byID = protocol.GetInt(start, ref start);//受影响玩家id
        int arrNum = protocol.GetInt(start, ref start);//牌的数量
        for (int i = 0; i < arrNum; i++)
        {
            int cardName = protocol.GetInt(start, ref start);//被换牌的名字
            int cardColor = protocol.GetInt(start, ref start);//被换牌的颜色
            // The prefab name is built from the pair; for example, name 3 and colour 2 load
            // Cards/Card_3_2.
            string arrCardHand = string.Format("Card_{0}_{1}", cardName, cardColor);

            GameObject byCardHand = Resources.Load<GameObject>("Cards/" + arrCardHand);
            GameObject byCardHand_Clone = Instantiate(byCardHand);
            // A right-middle pivot and anchors make the cards lay out leftwards from the
            // container's right edge.
            byCardHand_Clone.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
            byCardHand_Clone.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
            byCardHand_Clone.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
            // Tints the card with the sprite for the target's Postion; for example, Postion 2 uses
            // index 1 of both sprite lists.
            for (int j = 0; j < 6; j++)
            {
                if (byID == data.matcRoom.UserInfoList[j].ID)
                {
                    byCardHand_Clone.GetComponent<Image>().sprite = UserOutCardColor[data.matcRoom.UserInfoList[j].Postion - 1];
                    byCardHand_Clone.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[data.matcRoom.UserInfoList[j].Postion - 1];
                }
            }

            byCardHand_Clone.transform.SetParent(OtherSelfCard, false);//显示被换牌


            // Up to seven cards are spaced 54 units apart. Above that the step is 780 / arrNum
            // with integer division, so 8 cards give 97 and 10 give 78.
            if (arrNum <= 7)
            {
                byCardHand_Clone.transform.localPosition = new Vector3(54 * -1 * i, 0, 0);
                // Each new card becomes the first sibling, so the rightmost card (i = 0) ends up
                // last in the hierarchy and is drawn on top.
                byCardHand_Clone.transform.SetSiblingIndex(0);
            }
            else
            {
                byCardHand_Clone.transform.localPosition = new Vector3(780 / arrNum * -1 * i, 0, 0);
                byCardHand_Clone.transform.SetSiblingIndex(0);
            }
        }


        // Makes every card on both sides toggle through DUXIN_CardClick, resets the CardName tint
        // to white (undoing the grey set on cancel) and enables it.
        foreach (Transform child in OtherSelfCard)
        {
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            // Each lambda captures that iteration's card, so a click moves only the card that was
            // clicked.
            child.GetComponent<Button>().onClick.AddListener(() => { DUXIN_CardClick(child); });
            child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
            child.GetComponent<Button>().interactable = true;
        }

        foreach (Transform child in MySelfCard)
        {
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().onClick.AddListener(() => { DUXIN_CardClick(child); });
            child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
            child.GetComponent<Button>().interactable = true;
        }




        // Second prompt: Yes now confirms the exchange through DUXIN_Skill_OK_Button, and No still
        // cancels.
        SystemHint.Find("Message").GetComponent<Text>().text = "发动“读心”，请选择要交换的牌";
        SystemHint.gameObject.SetActive(true);

        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
        {
            DUXIN_Skill_OK_Button();
        });

        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("No").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
        {
            DUXIN_Skill_NO_Button();
        });

        /*********读心*******/
        Vector3 posit;
        posit = new Vector3();
        // Finds the target's avatar by name and attaches a Prohibit marker carrying the same label
        // text. Main.Find returns only the first existing Prohibit(Clone), which is destroyed when
        // its label matches, so repeats do not stack.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == byID)
            {
                for (int o = 1; o < 7; o++)
                {
                    string PlayerIndex = string.Format("Player{0}", o);
                    string PlayerShowName = Main.Find(PlayerIndex + "/UserName").GetComponent<Text>().text;
                    if (PlayerShowName == data.matcRoom.UserInfoList[i].userName)
                    {
                        posit = Main.Find(PlayerIndex).transform.position;
                        Transform dushinEffect = Main.Find(PlayerIndex + "/userImg/Prohibit(Clone)");
                        if (dushinEffect != null)
                        {
                            if (dushinEffect.transform.Find("Text").GetComponent<Text>().text == "假动作")
                            {
                                GameObject.Destroy(dushinEffect.gameObject);
                            }

                        }
                        GameObject dushinEffect_obj = Resources.Load<GameObject>("other/Prohibit");
                        GameObject dushinEffect_clone = GameObject.Instantiate(dushinEffect_obj);
                        string text;
                        text = "假动作";
                        dushinEffect_clone.transform.Find("Text").GetComponent<Text>().text = text;
                        Transform TT = Main.Find(PlayerIndex + "/userImg");
                        if (TT != null)
                        {
                            dushinEffect_clone.transform.SetParent(TT, false);
                        }
                        dushinEffect_clone.transform.localPosition = new Vector3(0, 0, 0);
                        // Player1 to Player3 anchor the marker at the right-middle of userImg; the
                        // other avatars anchor it at the left-middle.
                        if (PlayerIndex == "Player1" || PlayerIndex == "Player2" || PlayerIndex == "Player3")
                        {
                            dushinEffect_clone.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
                            dushinEffect_clone.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                            dushinEffect_clone.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
                        }
                        else
                        {
                            dushinEffect_clone.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                            dushinEffect_clone.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                            dushinEffect_clone.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                        }

                    }
                }
            }
        }
    }

    //点击牌名框可以选择上下移动已选择和不选择的牌
    public void DUXIN_CardClick(Transform child)
    {
        // Toggles the card across MoveHeigth: down by 20 * Screen.width / 1334 units if raised, up
        // by the same amount otherwise.
        if (child.position.y > MoveHeigth)
        {
            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);

        }
        else
        {
            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
        }
        //再次确认是否置灰选择按钮
        int arrByCardNumOfSelf = 0;//自己被交换牌的数量
        // Only own raised cards decide Yes: at least one is required, and raised cards on the
        // target's side alone leave it disabled.
        foreach (Transform childs in MySelfCard)
        {
            if (childs.position.y > MoveHeigth)
            {
                arrByCardNumOfSelf++;
            }
        }
        if (arrByCardNumOfSelf >= 1)
        {
            SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
        }
        // Effect 22 plays only when an object named Root exists.
        GameObject rootobj = GameObject.Find("Root");
        if (rootobj != null)
        {
            Music script = rootobj.GetComponent<Music>();
            script.PlayEffectMusic(22);
        }
    }


    //读心选择需要交换牌之后的处理
    public void DUXIN_SELECT_BUTTON()
    {
        List<CardClass> bybyPlayerCards = new List<CardClass>();//被换的牌
        List<CardClass> byCards = new List<CardClass>();//交换自己的牌
        int byUserID = 0;
        // Same target lookup as the confirm handler: the first highlighted avatar, matched by
        // displayed name, with ID 0 when nothing matches.
        for (int a = 1; a < 7; a++)
        {
            string PlayerIndex = string.Format("Player{0}", a);
            if (Main.Find(PlayerIndex + "/userImg").Find("mySelect(Clone)") != null)
            {
                string userimgbyname = Main.Find(PlayerIndex).Find("UserName").GetComponent<Text>().text;//高亮头像名字
                for (int b = 0; b < 6; b++)
                {
                    if (data.matcRoom.UserInfoList[b].userName == userimgbyname)
                    {
                        byUserID = data.matcRoom.UserInfoList[b].ID;
                        break;
                    }
                }
                break;
            }

        }
        //发送  整理协议格式
        ProtocolBytes protocol_SYJ = new ProtocolBytes();
        // Uses the same field layout as the exchange sent by DUXIN_Skill_OK_Button, but each card
        // list is fixed at one pair of zeros.
        protocol_SYJ.AddString("CSRoom_DUXINSkill");
        protocol_SYJ.AddInt(data.MyUser.ID);//发动技能者ID
        protocol_SYJ.AddInt(byUserID);//被发动技能玩家ID
        //被换的牌先传过去和CSHCARD保持一致
        protocol_SYJ.AddInt(1);//被换牌的数量2021.4.28修正
        for (int i = 0; i < 1; i++)
        {
            CardClass Card = new CardClass();
            protocol_SYJ.AddInt(0);
            protocol_SYJ.AddInt(0);
        }
        protocol_SYJ.AddInt(1);//自己换牌的数量2021.4.28修正
        for (int i = 0; i < 1; i++)
        {
            CardClass Card = new CardClass();
            protocol_SYJ.AddInt(0);
            protocol_SYJ.AddInt(0);
        }

        NetMgr.srvConn.Send(protocol_SYJ);
    }
}
