/*
 * Turns server messages into updates of the in-game panel: the current match stage, a shot result
 * and a revealed positioning card. Each handler reads its payload from a ProtocolBytes in a fixed
 * order. A running offset is passed by ref, so each read starts where the previous one ended. The
 * handlers share panel state with the rest of GameLayout: GAMESTATE, data.matcRoom.UserInfoList,
 * the local hand under MySelfCard, and the Player1–Player6 nodes under Main. ShowRoomState always
 * ends by calling RefreshInformation_, so the rest of the panel is redrawn after any stage change.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// 给阶段赋值
    /// </summary>
    public void ShowRoomState(ProtocolBase protoBase)
    {
        // gameOverTeam defaults to 1, so stage 4 behaves as the "1" case unless the payload says
        // otherwise.
        int start = 0;
        int gameOverTeam = 1;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        // protoName and Ret are read only to move the offset past them; the fields must be read in
        // the order the sender wrote them.
        string protoName = proto.GetString(start, ref start);
        int Ret = proto.GetInt(start, ref start);
        int State = proto.GetInt(start, ref start);
        // The extra int is present only in stage 4 messages; reading it for other stages would
        // consume bytes that are not there.
        if (State == 4)
        {
            gameOverTeam = proto.GetInt(start, ref start);
        }
        // GAMESTATE is stored before the switch, so anything the switch calls already sees the new
        // stage.
        GAMESTATE = State;
        switch (State)
        {
            case 0:
                {
                    ShowMessage.text = "发球阶段";
                    // Slot Player{i} (1–6) is paired with UserInfoList[i - 1], so the list must
                    // hold at least six entries in the same order as the slots.
                    for (int i = 1; i < 7; i++)
                    {
                        string base_path = string.Format("Player{0}", i);
                        Main.Find(base_path).Find("zhuangtai/State").gameObject.SetActive(true);
                        if (data.matcRoom.UserInfoList[i - 1].ID == data.MyUser.ID)
                        {
                            // In the local player's hand, only cards whose name art is the grey
                            // 0.68 tint lose their click listeners; cards of any other tint keep
                            // them.
                            foreach (Transform card in MySelfCard)
                            {
                                if (card.Find("CardName").GetComponent<Image>().color == new Color(0.68f, 0.68f, 0.68f))
                                {
                                    card.GetComponent<Button>().onClick.RemoveAllListeners();
                                }
                            }
                        }
                    }
                    int serveTeam = 0;
                    int myTeam = 0;
                    // The serving team is taken from the player whose HoldBallStart is 0. If
                    // several match, the last one wins; if none does, serveTeam stays 0. Either
                    // team then compares against myTeam, so the record reads as home serve when
                    // the serving team is the local player's.
                    for (int i = 0; i < 6; i++)
                    {
                        var UserInfo = data.matcRoom.UserInfoList[i];
                        if (UserInfo.HoldBallStart == 0)
                        {
                            serveTeam = UserInfo.Team;
                        }
                        if (UserInfo.ID == data.MyUser.ID)
                        {
                            myTeam = UserInfo.Team;
                        }
                    }
                    if (serveTeam == myTeam)
                    {
                        // The entry is added to OutCardRecordList and also written out, keeping
                        // the stored record and the displayed one in step.
                        OutCardRecordList.Add("主队发球");
                        WriteOutCardRecord("主队发球");
                    }
                    else
                    {
                        OutCardRecordList.Add("客队发球");
                        WriteOutCardRecord("客队发球");
                    }
                    // The call-ball button is shown but dimmed to half alpha, like the four skill
                    // buttons and Guanlan below. The != checks only skip assignments that would
                    // not change the colour.
                    CallBall.gameObject.SetActive(true);
                    CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    if (SkillClick1.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick1.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick2.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick3.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick3.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick4.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick4.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    Guanlan.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    // nXiaoHao is cleared at every entry into stage 0.
                    nXiaoHao = 0;
                    break;
                }
            case 1:
                {
                    ShowMessage.text = "攻防阶段";
                    for (int i = 0; i < 6; i++)
                    {
                        var UserInfo = data.matcRoom.UserInfoList[i];
                        // Only the player whose HoldBallStart is 0 gets the dimmed call-ball
                        // button here; CheckCallBallBtn then runs for every client.
                        if (UserInfo.HoldBallStart == 0)
                        {
                            if (UserInfo.ID == data.MyUser.ID)
                            {
                                CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                            }
                        }
                    }
                    CheckCallBallBtn();
                    for (int i = 1; i < 7; i++)
                    {
                        string base_path = string.Format("Player{0}", i);
                        Main.Find(base_path).Find("zhuangtai/State").gameObject.SetActive(true);
                    }
                    break;
                }
            case 2:
                {
                    ShowMessage.text = "篮板球阶段";
                    // Stages 2–5 all call Change(-1, -1) on CallBallButtonTime before dimming the
                    // call-ball button.
                    CallBallButtonTime.Change(-1, -1);
                    CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    if (SkillClick1.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick1.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick2.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick3.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick3.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick4.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick4.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    Guanlan.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    for (int i = 1; i < 7; i++)
                    {
                        string base_path = string.Format("Player{0}", i);
                        Main.Find(base_path).Find("zhuangtai/State").gameObject.SetActive(true);
                    }
                    break;
                }
            case 3:
                {
                    ShowMessage.text = "罚球阶段";
                    CallBallButtonTime.Change(-1, -1);
                    CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    if (SkillClick1.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick1.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick2.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick3.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick3.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick4.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick4.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    Guanlan.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    // Unlike the other stages, stage 3 hides every player's state marker.
                    for (int i = 1; i < 7; i++)
                    {
                        string base_path = string.Format("Player{0}", i);
                        Main.Find(base_path).Find("zhuangtai/State").gameObject.SetActive(false);
                        if (data.matcRoom.UserInfoList[i - 1].ID == data.MyUser.ID)
                        {
                            // Every card in the local hand is tinted grey and loses its listeners,
                            // but stays interactable. Stage 0 later uses this grey tint to find
                            // which cards to strip again.
                            foreach (Transform card in MySelfCard)
                            {
                                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                                card.GetComponent<Button>().onClick.RemoveAllListeners();
                                card.GetComponent<Button>().interactable = true;
                            }
                        }
                    }
                    break;
                }
            case 4:
                {
                    // The hand is rebuilt first, so the recolouring loop below works on the
                    // current set of cards under MySelfCard.
                    ShowMyHandCard();
                    ShowMessage.text = "弃牌阶段";
                    CallBallButtonTime.Change(-1, -1);
                    CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    RoomUserInfo UserInfo = null;
                    // The local user is expected among the first six entries. If no entry matches,
                    // UserInfo stays null when RoleID is read.
                    for (int i = 0; i < 6; i++)
                    {
                        if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
                        {
                            UserInfo = data.matcRoom.UserInfoList[i];
                        }
                    }
                    // The hand limit is 4, or 2 for RoleID 10.
                    int maxHandCard = 4;
                    if (UserInfo.RoleID == 10)
                    {
                        maxHandCard = 2;
                    }
                    foreach (Transform card in MySelfCard)
                    {
                        // For gameOverTeam 1, all cards turn white and clickable. Listeners are
                        // removed only when the hand is within the limit. With 5 cards and a limit
                        // of 4, the existing listeners are kept; with 3 cards, they are cleared.
                        // childCount is the same for every pass of the loop, so all cards get the
                        // same branch.
                        if (gameOverTeam == 1)
                        {
                            if (MySelfCard.childCount <= maxHandCard)
                            {
                                card.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                card.GetComponent<Button>().onClick.RemoveAllListeners();
                                card.GetComponent<Button>().interactable = true;
                            }
                            else
                            {
                                card.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                card.GetComponent<Button>().interactable = true;
                            }
                        }
                        else if (gameOverTeam == 5)
                        {
                            card.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                            card.GetComponent<Button>().interactable = true;
                        }
                        else
                        {
                            card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                            card.GetComponent<Button>().interactable = false;
                        }
                    }
                    if (SkillClick1.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick1.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick2.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick3.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick3.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    if (SkillClick4.GetComponent<Image>().color != new Color(1f, 1f, 1f, 0.5f))
                    {
                        SkillClick4.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    Guanlan.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    // This repeats the earlier Change(-1, -1) and dimming in this case; the end
                    // state is the same.
                    CallBallButtonTime.Change(-1, -1);
                    CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    for (int i = 1; i < 7; i++)
                    {
                        string base_path = string.Format("Player{0}", i);
                        Main.Find(base_path).Find("zhuangtai/State").gameObject.SetActive(true);
                    }
                    break;
                }
            // Stage 5 leaves ShowMessage unchanged and only resets the call-ball control and shows
            // the markers.
            case 5:
                {
                    CallBallButtonTime.Change(-1, -1);
                    CallBall.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    for (int i = 1; i < 7; i++)
                    {
                        string base_path = string.Format("Player{0}", i);
                        Main.Find(base_path).Find("zhuangtai/State").gameObject.SetActive(true);
                    }
                    break;
                }
            // Any unrecognised state still updates GAMESTATE and reaches RefreshInformation_.
            default:
                break;
        }
        RefreshInformation_();
    }

    /// <summary>
    /// 投篮反馈
    /// </summary>
    public void ShootHitback(ProtocolBase protoBase)
    {
        // Any text instance still on screen is destroyed at once rather than at end of frame, so
        // only one shot text exists at a time.
        var oldShowGameEffect = GameObject.Find("GameShowText(Clone)");
        if (oldShowGameEffect != null)
        {
            GameObject.DestroyImmediate(oldShowGameEffect);
        }
        GameObject resGameShowText = Resources.Load<GameObject>("other/GameShowText");
        GameObject gameShowText = Instantiate(resGameShowText);
        // Passing false keeps the prefab's local position and scale relative to Main instead of
        // its world placement.
        gameShowText.transform.SetParent(Main, false);
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int Ret = proto.GetInt(start, ref start);
        // UserId and HitOrNot are read in payload order after the name and return code.
        int UserId = proto.GetInt(start, ref start);
        int HitOrNot = proto.GetInt(start, ref start);
        gameShowText.transform.GetComponent<Text>().text = string.Empty;
        // The new text object removes itself after 4 seconds, unless a later shot message destroys
        // it first.
        Destroy(gameShowText.gameObject, 4f);
    }

    /// <summary>
    /// 展示定位牌
    /// </summary>
    public void ShowDetermineCard(ProtocolBase protoBase)
    {
        // index is the position of the card's owner in UserInfoList and picks their portrait.
        // Index is the Player slot (1–6) whose displayed name matches that owner and picks the
        // colour side. If no slot name matches, Index stays 0; if the ID is not found, index stays
        // 0.
        int index = 0;
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int Ret = proto.GetInt(start, ref start);
        int UserID = proto.GetInt(start, ref start);
        int CardName = proto.GetInt(start, ref start);
        int CardColor = proto.GetInt(start, ref start);
        int Index = 0;
        for (int j = 0; j < 6; j++)
        {
            if (data.matcRoom.UserInfoList[j].ID == UserID)
            {
                for (int i = 1; i < 7; i++)
                {
                    string base_path = string.Format("Player{0}/name/UserName", i);
                    string userName = Main.Find(base_path).GetComponent<Text>().text;
                    // Slots are matched by the UserName text shown in the panel, not by list
                    // position, because slot order and list order can differ.
                    if (userName == data.matcRoom.UserInfoList[j].userName)
                    {
                        Index = i;
                    }
                }
                index = j;
            }
        }

        GameObject res = Resources.Load<GameObject>("other/ShowDetermineCard");
        GameObject cards = Instantiate(res);
        cards.transform.localScale = Vector2.one * outCardFixSize;
        // The loop only checks that the local user is in the room; the card is configured once and
        // the loop breaks on that match.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                // Slots 1–3 get the red flag and sprite index 3 (Index set to 4); slots 4–6 get
                // the blue flag and index 2. For example, an owner in slot 2 takes
                // UserOutCardColor[3] and UserOutCardColor_kuang[3]. An unmatched Index of 0 falls
                // on the red side.
                if (Index <= 3)
                {
                    // UserPng is indexed by RoleID - 1, so role IDs are 1-based here.
                    AddCardFlag(RedFlag, cards.transform, UserPng[data.matcRoom.UserInfoList[index].RoleID - 1]);
                    Index = 4;
                }
                else
                {
                    AddCardFlag(BlueFlag, cards.transform, UserPng[data.matcRoom.UserInfoList[index].RoleID - 1]);
                    Index = 3;
                }
                cards.GetComponent<Image>().sprite = UserOutCardColor[Index - 1];
                // CardName indexes both OutCardName and CardNameImage, and CardColor indexes
                // OutCardColor, so the payload values must be valid indices into those arrays.
                cards.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[CardName];
                cards.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[CardColor];
                cards.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[CardName];
                // Card names 0, 1 and 2 get the first category label; every other value gets the
                // second.
                if (CardName == 0 || CardName == 1 || CardName == 2)
                {
                    cards.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
                }
                else
                {
                    cards.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
                }
                cards.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[Index - 1];
                // The coroutine is started by name and receives the built card object as its
                // argument.
                StartCoroutine("DeleteEffectAndShowDetermineCard", cards);
                break;
            }
        }
    }
}
