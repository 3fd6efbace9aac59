/*
 * Handles two parts of the game panel's lifecycle: it removes the panel's server-message handlers
 * when it closes, and it runs the pointer spin that picks which team serves first. Pressing
 * StartRotating sends a request to the server. The server's SCRoom_StartRotate reply reaches
 * StartRotate, which records in isServe whether this client serves and starts the StartGame
 * coroutine with the server's angle. That coroutine spins the pointer, labels the serving side
 * from the final angle and removes the spin UI. On the serving client only, it then calls
 * StartPlaying, and on every client it starts the match clock. Two further handlers copy the
 * account's lock state and profile fields into Root.data.MyUser.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Calls the base close logic first, then unregisters each message name from its handler, so
    /// server messages that arrive after the panel closes no longer reach this panel's methods.
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        NetMgr.srvConn.msgDist.DelListener("SCRoom_StartGamePanel", ShowStartPanel);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_StartRoomPlayerInfo", RoleInfoBack);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_GetRoomInfo", GetRoomInfo);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_Roleontra", GetDefaultState);
        // ReceiveCard is bound to two message names, this one and SCRoom_ImitateCard below, so
        // both pairs have to be removed.
        NetMgr.srvConn.msgDist.DelListener("SCRoom_CardData", ReceiveCard);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_CardNumber", ShowCardNumber);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_ReGetCardDataBack", ReShowPlayerCardData);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_Prompt", Prompt);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_OutCard", OtherUserOutCard);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_OutCardSkill", OtherUserSkillOutCard);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_Mark", ChangeMakerState);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_OutCardNormal", OutCardIsSuccess);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_OutCardNormalName", OutCardNameIsSuccess);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_Score", ChangeScore);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_Hitrate", ChangeHitrate);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_Ball", ChangeHoldBall);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_Regin", ChangeRegin);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_QuitOutCard", QuitPrompt);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_Discard", Discard);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_DiscardSelectIn", DiscardSelectIn);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_InDiscard", DiscardSelectIn_);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_DiscardSelectPa", DiscardSelectPa);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_PassBallTip", Prompt_one);//只有一个提示
        NetMgr.srvConn.msgDist.DelListener("SCRoom_FakeAation", TakeBackCard);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_BallByOperator", HoldBallOutCard);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_DiscardSucess", DIscardIsSuccess);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_RoomStage", ShowRoomState);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_Shoot", ShootHitback);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_DetermineCard", ShowDetermineCard);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_GameResult", GameOverPanel);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_DieProtocol", DieBallReadTime);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SecondTip", ReturnUserSecondInfo);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_ParaPrompt", UserParaPrompt);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_CallBallTip", UserCallBallPrompt);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SkillIsSuccess", SkillUesIsSuccess);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_OutCardSkillIsSuccess", OutCardSkillUesIsSuccess);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_ParaPromptMore", PromptManyPeople);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_CardRecords", ReceiveOutCardRecord);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_RoomSound", ReceiveSound);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_ReturnPlayerTrusteeship", ShowTrusteeship);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_AddFriendApply", BackAddFriend);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_CloseDiscardBox", CloseDiscardBox);

        NetMgr.srvConn.msgDist.DelListener("SCRoom_BuShuDiscard", BUSHU_DisCard_Collocation);//部署收到固定摆放
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SkillTy", TIANYAN);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SkillJingXiang", JINGXIANG);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SkillBuShu", BUSHU);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SkillDuXin", DuXinBack);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SkillShenSu", SHENSU);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_SkillShenSuCanel", SHENSUBack);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_ZiBeiHuoZiFu", ZiBeiHuoZiFuUseSuccess);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_StateBuf", FengJinShenZhuChangHuanSuccess);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_ParaCardData", DUXIN_FANHUI);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_ImitateCard", ReceiveCard);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_GameCurrentStatisticData", ReceiveCurrentSettlementData);
        //Lock
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetUserInfo", MsgSCLogic_GetUserInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_CurrencyLock", UserLockState);

        NetMgr.srvConn.msgDist.DelListener("SCRoom_StartRotate", StartRotate);
        NetMgr.srvConn.msgDist.DelListener("SCRoom_GameStatisticData", ShowSettlementData);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetSelectRoleStart", InitInfo);
        NetMgr.srvConn.msgDist.DelListener("SCLogic_RoleAvailableBack", GetRoleAvailable);
        
        // Reports the end of the "Game" level to Umeng analytics as the last step of closing.
        Umeng.GA.FinishLevel("Game");
    }

    /// <summary>
    /// Disables the start button before sending, so the player cannot send a second request while
    /// waiting for the server's SCRoom_StartRotate reply. The request carries the message name
    /// followed by this user's ID.
    /// </summary>
    public void StartRotating()
    {
        Button startRotating = Midle.Find("StartRotating").GetComponent<Button>();
        startRotating.interactable = false;
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_StartRotating");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        startRotating.transform.Find("tip").gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs for about 6 seconds: 4 for the spin and 2 to show the result. tempZ is the target Z
    /// angle sent by the server.
    /// </summary>
    IEnumerator StartGame(int tempZ)
    {
        Transform Pointer = Midle.Find("Pointer");
        Pointer.gameObject.AddComponent<DOTweenAnimation>();

        Vector3 zAngle = new Vector3(0, 0, tempZ);
        // FastBeyond360 lets the 3-second tween turn past a full circle, so a large tempZ spins
        // several times before stopping.
        Tween rotate = Pointer.DORotate(zAngle, 3, RotateMode.FastBeyond360);
        // Waits one second longer than the tween, so the final angle has settled before it is
        // read.
        yield return new WaitForSeconds(4);
        Transform StartGame = Midle.Find("StartRotating");
        StartGame.transform.Find("tip").gameObject.SetActive(false);
        Text startGameText = StartGame.Find("Text").GetComponent<Text>();
        // eulerAngles.z is normalized to 0–360, so this tests whether the pointer ended within 90
        // degrees of zero. For example, tempZ 1000 settles at 280 and gives the red home-team
        // label, while tempZ 540 settles at 180 and gives the blue away-team label. An angle of
        // exactly 90 or 270 falls to the away side.
        if (Pointer.eulerAngles.z > 270 && Pointer.eulerAngles.z <= 360 ||
            Pointer.eulerAngles.z >= 0 && Pointer.eulerAngles.z < 90)
        {
            startGameText.text = "主队发球";
            startGameText.gameObject.GetComponent<Outline>().effectColor = Color.red;
        }
        else
        {
            startGameText.text = "客队发球";
            startGameText.gameObject.GetComponent<Outline>().effectColor = Color.blue;
        }
        // Keeps the result visible for 2 seconds, then destroys the button and the pointer. Any
        // later Midle.Find of these names would then find nothing.
        yield return new WaitForSeconds(2f);
        Destroy(StartGame.gameObject);
        Destroy(Pointer.gameObject);
        // isServe is set only in StartRotate, when the server named this user. As a result, only
        // that client tells the server to begin play.
        if (isServe)
        {
            StartPlaying();
        }

        //开启计时器
        gameTime = Main.gameObject.AddComponent<GameTime>();
        // Calls showtime after 0.1 seconds and then once every second. This timer starts on every
        // client, whether or not it serves.
        InvokeRepeating("showtime", 0.1f, 1.0f);
    }

    /// <summary>
    /// Sends the message name followed by this user's ID, the same layout as the StartRotating
    /// request.
    /// </summary>
    public void StartPlaying()
    {
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_StartPlaying");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
    }
    /// <summary>
    /// Blocks the start button on every client that receives the reply, not only on the one that
    /// pressed it.
    /// </summary>
    public void StartRotate(ProtocolBase protoBase)
    {
        Button startRotating = Midle.Find("StartRotating").GetComponent<Button>();
        startRotating.interactable = false;
        startRotating.transform.Find("tip").gameObject.SetActive(false);
        // Each Get call reads at start and moves start past the value it read. The fields must
        // therefore be read in exactly this order: name, result, room, user, angle.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes) protoBase;
        string Protocol = protocol.GetString(start, ref start);
        int result = protocol.GetInt(start, ref start);
        int RoomID = protocol.GetInt(start, ref start);
        int userID = protocol.GetInt(start, ref start);
        int UserAngle = protocol.GetInt(start, ref start);
        // Nothing here sets isServe back to false, so the flag keeps whatever value it had before
        // when another user is named.
        if (userID == data.MyUser.ID)
        {
            isServe = true;
        }

        // The coroutine is started by its string name and receives the server's angle as its
        // single argument.
        StartCoroutine("StartGame", UserAngle);
    }
    /// <summary>
    /// Reads the message name and result, then stores the third field as the lock flag on
    /// Root.data.MyUser.
    /// </summary>
    public void UserLockState(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes) protoBase;
        string Protocol = protocol.GetString(start, ref start);
        int result = protocol.GetInt(start, ref start);
        Root.data.MyUser.IsLock = protocol.GetInt(start, ref start);
    }
    /// <summary>
    /// Copies the server's profile fields, in order, onto Root.data.MyUser. Every field is read
    /// sequentially from one cursor, so this order has to match the server's layout exactly.
    /// </summary>
    public void MsgSCLogic_GetUserInfo(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes) protoBase;
        string pro = protocol.GetString(start, ref start);
        Root.data.MyUser.ID = protocol.GetInt(start, ref start);
        Root.data.MyUser.userName = protocol.GetString(start, ref start);
        Root.data.MyUser.VIPLevel = protocol.GetInt(start, ref start);
        Root.data.MyUser.Level = protocol.GetInt(start, ref start);
        Root.data.MyUser.Gold = protocol.GetInt(start, ref start);
        Root.data.MyUser.Masonry = protocol.GetInt(start, ref start);
        Root.data.MyUser.RoleNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.CurrentExperience = protocol.GetInt(start, ref start);
        Root.data.MyUser.UpGradeExperience = protocol.GetInt(start, ref start);
        Root.data.MyUser.TotalExperience = protocol.GetInt(start, ref start);
        Root.data.MyUser.ArenaScore = protocol.GetInt(start, ref start);
        Root.data.MyUser.Win = protocol.GetInt(start, ref start);
        Root.data.MyUser.Flee = protocol.GetInt(start, ref start);
        Root.data.MyUser.Total = protocol.GetInt(start, ref start);
        Root.data.MyUser.TeachingChapterVal = protocol.GetInt(start, ref start);
        Debug.Log("TeachingChapterVal = " + Root.data.MyUser.TeachingChapterVal);
        Root.data.MyUser.UserImg = protocol.GetInt(start, ref start);
        // These reads, and the GetString below, discard their values but still advance start.
        // Removing them would shift every later field, such as IsLock and the classic and arena
        // counts, onto the wrong data.
        protocol.GetInt(start, ref start);
        protocol.GetInt(start, ref start);
        Root.data.MyUser.IsLock = protocol.GetInt(start, ref start);
        protocol.GetString(start, ref start);
        Root.data.MyUser.IsUpDateName = protocol.GetInt(start, ref start);
        Root.data.MyUser.userClassicCount = protocol.GetInt(start, ref start);
        Root.data.MyUser.userClassicWin = protocol.GetInt(start, ref start);
        Root.data.MyUser.userArenaCount = protocol.GetInt(start, ref start);
        Root.data.MyUser.userArenaWin = protocol.GetInt(start, ref start);
        Root.data.MyUser.userMasonryCount = protocol.GetInt(start, ref start);
        Root.data.MyUser.userMasonryWin = protocol.GetInt(start, ref start);
        Root.data.MyUser.userOwnClassicNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.userOwnEliteNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.userOwnGeniusNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.ClassicNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.ArenaNumber = protocol.GetInt(start, ref start);
        Root.data.MyUser.MasonryNumber = protocol.GetInt(start, ref start);
    }
}
