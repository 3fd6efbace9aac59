/*
 * Implements the client side of several player skills, plus an audio fade pair. Each skill-start
 * method prepares the hand and opens the shared SystemHint dialog: it lowers or raises cards by a
 * screen-scaled 20-pixel offset, rewires their click handlers and rebinds the dialog's Yes and No
 * buttons. A card counts as selected only while its y position is above MoveHeigth, so the start
 * methods, the card-click handlers and the confirm handlers all share that one positional state.
 * The confirm handlers decode the raised cards from their object names and send them to the server
 * through NetMgr.srvConn. Server messages then drive SHENSU(ProtocolBase) and SHENSUBack, which
 * pause and resume six countdown timers around the isShensu flag.
 */
using System;
using System.Text;
using System.Net.Sockets;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;

public partial class GameLayout:PanelBase
{
    #region 消耗
    /// <summary>
    /// 消耗技能发动
    /// </summary>
    void XIAOHAO(int Parameter)
    {
        // Only the first card is pre-raised, so cardnumber ends as 1 for a non-empty hand and 0
        // for an empty one; it is a flag, not a hand size.
        int cardnumber = 0;
        foreach (Transform child in MySelfCard)
        {
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            // Each card's click now goes to XIAOHAO_CardClick, which toggles that card up or down
            // and revalidates the selection against the opponent's hand size.
            child.GetComponent<Button>().onClick.AddListener(() => XIAOHAO_CardClick(child));
            child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
            child.GetComponent<Button>().interactable = true;
            if (cardnumber == 0)
            {
                // The offset scales with screen width against a 1334-pixel reference, e.g. 20 px
                // at width 1334 and 30 px at width 2001; every raise and lower in this file uses
                // the same formula, so they cancel exactly.
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                cardnumber++;
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "消耗技能发动、弃掉自己手牌，对位球员也会弃掉同数量手牌！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // Yes is rebound on every activation so that repeated activations do not stack confirm
        // handlers.
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => Skill_XIAOHAO_OK_Button());
        bool noContraposition = false;
        for (int i = 1; i < 7; i++)
        {
            string playername = string.Format("Player{0}", i);
            // Scans the six seat panels Player1 to Player6 for the local user's name; if that
            // seat's state text marks the player as free of a marker, the skill has no target and
            // is blocked.
            if (Main.Find(playername).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName && Main.Find(playername).Find("zhuangtai/State").GetComponent<Text>().text == "摆脱盯防")
            {
                noContraposition = true;
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                SystemHint.Find("Message").GetComponent<Text>().text = "没有对位球员时不能发动技能，点击取消继续出牌！";
                foreach (Transform child in MySelfCard)
                {
                    // Lowers any card that is currently raised and strips its listeners, so
                    // nothing can be selected while the skill is unusable.
                    if (child.position.y > MoveHeigth)
                    {
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                    }
                    child.GetComponent<Button>().interactable = true;
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                }
            }
        }
        // The empty-hand check runs last, so its message replaces the no-target message when both
        // apply; Yes is re-enabled only when there are cards and a target exists.
        if (cardnumber == 0)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint.Find("Message").GetComponent<Text>().text = "没有卡牌不能发动技能，点击取消继续出牌！";
        }
        else if (!noContraposition)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        //取消按钮的逻辑2
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        // Both the turn holder (Parameter 1) and a player without the action get an enabled cancel
        // button.
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;//自己回合
        }
        else
        {
            //没有行动权的玩家弃牌
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        // Code 43 tells the shared cancel handler which skill is being cancelled; SHENSU uses 44
        // and ZHIKONG uses 45.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => Skill_NO_Button(43));
    }
    /// <summary>
    /// Toggles one card between raised and lowered, then recounts the whole hand, so the count is
    /// always the number currently raised rather than a running tally.
    /// </summary>
    public void XIAOHAO_CardClick(Transform Card)
    {
        if (Card.position.y > MoveHeigth)
        {
            Card.transform.position = new Vector3(Card.transform.position.x, Card.transform.position.y - 20 * (Screen.width / 1334f), Card.transform.position.z);
        }
        else
        {
            Card.transform.position = new Vector3(Card.transform.position.x, Card.transform.position.y + 20 * (Screen.width / 1334f), Card.transform.position.z);
        }
        int CardMoveUpNumber = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)
            {
                CardMoveUpNumber++;
            }
        }
        // Finds the local player among the first six entries of UserInfoList to read that player's
        // ContraPositionID; an ID of -1 means no opponent, and in that case the dialog is left
        // unchanged.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                int Contrapositionid = data.matcRoom.UserInfoList[i].ContraPositionID;
                if (Contrapositionid != -1)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        if (data.matcRoom.UserInfoList[j].ID == Contrapositionid)
                        {
                            int Contrapositionnumber = data.matcRoom.UserInfoList[j].CardNumber;
                            // The player may discard at most as many cards as the opponent holds,
                            // e.g. 3 raised against an opponent with 2 cards disables Yes, while 2
                            // raised re-enables it.
                            if (CardMoveUpNumber > Contrapositionnumber)
                            {
                                SystemHint.Find("Message").GetComponent<Text>().text = "弃牌数大于对位球员手牌数，减少弃牌数！";
                                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                            }
                            else
                            {
                                SystemHint.Find("Message").GetComponent<Text>().text = "消耗发动  弃掉自己手牌，对位球员也会弃掉同数量手牌！";
                                SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                            }
                            break;
                        }
                    }
                }
                // Stops after the local player's entry is handled, whether or not an opponent was
                // found.
                break;
            }
        }
        // The click sound (effect 22) plays only if a Root object exists.
        GameObject Obj = GameObject.Find("Root");
        if (Obj != null)
        {
            Music music = Obj.GetComponent<Music>();
            music.PlayEffectMusic(22);
        }
    }
    /// <summary>
    /// Confirms the discard by sending every raised card to the server in one message: name, user
    /// ID, count, then a CardName and CardColor pair per card.
    /// </summary>
    public void Skill_XIAOHAO_OK_Button()//弃牌
    {
        List<CardClass> cards = new List<CardClass>();
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string name = child.name;
                char[] s1 = new char[1];
                // Card identity is read from single characters of the object name: character 5
                // gives CardName and character 7 gives CardColor. A name whose character 5 is '3'
                // and character 7 is '1' yields card 3, colour 1. A non-digit parses to 0, and a
                // name shorter than eight characters makes CopyTo throw.
                name.CopyTo(5, s1, 0, 1);
                string ss1 = new string(s1);
                int num1 = 0;
                int.TryParse(ss1, out num1);

                char[] s2 = new char[1];
                name.CopyTo(7, s2, 0, 1);
                string ss2 = new string(s2);
                int num2 = 0;
                int.TryParse(ss2, out num2);

                CardClass card = new CardClass();
                card.CardName = num1;
                card.CardColor = num2;
                cards.Add(card);
            }
        }
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_XIAOHAOSkill");
        protocol.AddInt(data.MyUser.ID);
        // The count precedes the pairs, so the receiver knows how many integer pairs follow; zero
        // raised cards sends a count of 0 and no pairs.
        protocol.AddInt(cards.Count);
        foreach (CardClass child in cards)
        {
            protocol.AddInt(child.CardName);
            protocol.AddInt(child.CardColor);
        }
        NetMgr.srvConn.Send(protocol);
        SystemHint.gameObject.SetActive(false);
        // Restores the default Yes and No captions, since other dialogs may have changed them.
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
        // The skill icon is dimmed to half opacity, and nXiaoHao counts how many times this skill
        // has been confirmed.
        SkillClick1.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        nXiaoHao++;
    }
    #endregion
    #region 天赐
    /// <summary>
    /// 天赐技能
    /// </summary>
    void TIANCI()
    {

    }
    #endregion
    #region 神速
    /// <summary>
    /// 神速技能发动
    /// </summary>
    void SHENSU(int Parameter)
    {
        // As in XIAOHAO, cardnumber only flags whether the hand had at least one card, because
        // only the first card is raised.
        int cardnumber = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)
            {
                // Any card left raised from a previous selection is lowered first, so the raise
                // below starts from a clean hand.
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string name = child.name;
            char[] s2 = new char[1];
            name.CopyTo(7, s2, 0, 1);
            string ss2 = new string(s2);
            int num2 = 0;
            int.TryParse(ss2, out num2);
            // Clicks go to the shared Skill_CardClick handler rather than a skill-specific one.
            child.GetComponent<Button>().onClick.AddListener(() => Skill_CardClick(child));
            child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
            child.GetComponent<Button>().interactable = true;
            if (cardnumber == 0)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                cardnumber++;
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "神速技能发动、可使用一张手牌让所有人停止读秒，自身处于摆脱盯防状态！";
        SystemHint.gameObject.SetActive(true);
        // Yes is rebound only when a card exists; with an empty hand it keeps its old listener but
        // is disabled just below.
        if (cardnumber == 1)
        {
            SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
            SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => Skill_SHENSU_OK_Button());
        }
        if (cardnumber == 0)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint.Find("Message").GetComponent<Text>().text = "手牌不足不能发动技能，点击取消继续出牌！";
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        }
        //取消按钮的逻辑2
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;//自己回合
        }
        else
        {
            //没有行动权的玩家弃牌
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => Skill_NO_Button(44));
    }
    /// <summary>
    /// Sends a separate CSRoom_SHENSUSkill message for each raised card, each carrying the user ID,
    /// CardName and CardColor decoded from the name as in the discard handler.
    /// </summary>
    public void Skill_SHENSU_OK_Button()
    {
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string name = child.name;
                char[] s1 = new char[1];
                name.CopyTo(5, s1, 0, 1);
                string ss1 = new string(s1);
                int num1 = 0;
                int.TryParse(ss1, out num1);

                char[] s2 = new char[1];
                name.CopyTo(7, s2, 0, 1);
                string ss2 = new string(s2);
                int num2 = 0;
                int.TryParse(ss2, out num2);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_SHENSUSkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(num1);
                protocol.AddInt(num2);
                NetMgr.srvConn.Send(protocol);
            }
        }
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
        Transform Obj = Main.Find("ShowUserImg");
        Transform Child = Main.Find("ShowUserImg").Find("ShowUserImg_L");
        // Starts the two portrait-display coroutines by name, one on the ShowUserImg panel and one
        // on its ShowUserImg_L child, then sets the child's sprite to entry 20 of
        // YesLightRoleCardImg.
        StartCoroutine("ShowUserImage22", Obj);
        StartCoroutine("ShowUserImage2", Child);
        Child.GetComponent<Image>().sprite = YesLightRoleCardImg[20];
    }
    /// <summary>
    /// Handles the server's activation message. Fields must be read in the order they were written:
    /// the message name, a sender id, the user who activated the skill, and a card count.
    /// </summary>
    public void SHENSU(ProtocolBase protoBase)//从protocol中取出数据，改变人物状态，图片，和按钮操作
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);

        int id = protocol.GetInt(start, ref start);           //谁
        int SHENSUUserID = protocol.GetInt(start, ref start);
        int cardnumber = protocol.GetInt(start, ref start);

        //停止所有人的读秒
        isShensu = true;
        //停止读秒
        Time_time1.Change(-1, -1);
        // All six seat timers receive the same Change(-1, -1), so no player's countdown runs while
        // the skill is active.
        Time_time2.Change(-1, -1);
        Time_time3.Change(-1, -1);
        Time_time4.Change(-1, -1);
        Time_time5.Change(-1, -1);
        Time_time6.Change(-1, -1);
        //关闭我自己的按钮
        if (data.MyUser.ID == SHENSUUserID)
        {
            // Only the activating player has their card actions closed, through
            // QuitSKillUserCardCanOut(1).
            QuitSKillUserCardCanOut(1);
        }
    }
    /// <summary>
    /// Reverses SHENSU(ProtocolBase): it clears isShensu and restarts all six timers with a due
    /// time of 0 and a period of 1000.
    /// </summary>
    public void SHENSUBack(ProtocolBase protoBase)//神速技能取消之后继续读秒
    {
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int id = protocol.GetInt(start, ref start);           //谁
        isShensu = false;
        Time_time1.Change(0, 1000);
        Time_time2.Change(0, 1000);
        Time_time3.Change(0, 1000);
        Time_time4.Change(0, 1000);
        Time_time5.Change(0, 1000);
        Time_time6.Change(0, 1000);
        print("SHENSUBack" + id);
    }

    #endregion
    #region 潜行
    /// <summary>
    /// Fades the three main audio sources and the effect children named "1" to "19" down from their
    /// saved PlayerPrefs levels. It lowers them by 0.05 every 0.1 s over 20 steps, about 2 s, and
    /// the values keep falling past zero whenever the saved level is below 1.
    /// </summary>
    IEnumerator ColseMusic()
    {
        GameObject Obj = GameObject.Find("Root");
        float EffectVal = PlayerPrefs.GetFloat("EffectVal");
        float BackGroundVal = PlayerPrefs.GetFloat("BackGroundVal");
        float Card_SkillVal = PlayerPrefs.GetFloat("Card_SkillVal");
        for (int i = 1; i <= 20; i++)
        {
            Music music = Obj.GetComponent<Music>();
            BackGroundVal -= 0.05f;
            music.BackGroundObj.GetComponent<AudioSource>().volume = BackGroundVal;
            Card_SkillVal -= 0.05f;
            music.CardObj.GetComponent<AudioSource>().volume = Card_SkillVal;
            EffectVal -= 0.05f;
            music.EffectObj.GetComponent<AudioSource>().volume = EffectVal;
            for (int j = 1; j < 20; j++)
            {
                music.EffectObj.transform.Find(j.ToString()).GetComponent<AudioSource>().volume = EffectVal;
            }
            yield return new WaitForSeconds(0.1f);
        }
        // After the fade, all sources are unpaused, reversing the pauses made by StartMusic.
        if (Obj != null)
        {
            Music music = Obj.GetComponent<Music>();
            music.BackGroundObj.GetComponent<AudioSource>().UnPause();
            music.CardObj.GetComponent<AudioSource>().UnPause();
            music.EffectObj.GetComponent<AudioSource>().UnPause();
            for (int j = 1; j < 20; j++)
            {
                music.EffectObj.transform.Find(j.ToString()).GetComponent<AudioSource>().UnPause();
            }
        }
        // Stops a running StartMusic by name, so the two fades do not fight over the volumes.
        StopCoroutine("StartMusic");
        yield return 0;
    }
    /// <summary>
    /// Plays the background source and pauses the card, skill and effect sources, including effect
    /// children "1" to "19". It then raises each group's volume by 0.05 every 0.1 s.
    /// </summary>
    IEnumerator StartMusic()
    {
        GameObject Obj = GameObject.Find("Root");
        if (Obj != null)
        {
            Music music = Obj.GetComponent<Music>();
            music.BackGroundObj.GetComponent<AudioSource>().Play();
            music.CardObj.GetComponent<AudioSource>().Pause();
            music.SkillObj.GetComponent<AudioSource>().Pause();
            music.EffectObj.GetComponent<AudioSource>().Pause();
            for (int j = 1; j < 20; j++)
            {
                music.EffectObj.transform.Find(j.ToString()).GetComponent<AudioSource>().Pause();
            }

        }
        float EffectVal = PlayerPrefs.GetFloat("EffectVal");
        float BackGroundVal = PlayerPrefs.GetFloat("BackGroundVal");
        float Card_SkillVal = PlayerPrefs.GetFloat("Card_SkillVal");
        for (int i = 1; i <= 20; i++)
        {
            Music music = Obj.GetComponent<Music>();
            // Each group's volume stops rising at the last multiple of 0.05 that does not exceed
            // its saved level, e.g. a saved 0.5 stops after about ten steps while the loop keeps
            // running for all 20.
            if (BackGroundVal >= 0.05f * i)
            {
                music.BackGroundObj.GetComponent<AudioSource>().volume = 0.05f * i;
            }
            if (Card_SkillVal >= 0.05f * i)
            {
                music.CardObj.GetComponent<AudioSource>().volume = 0.05f * i;
                music.SkillObj.GetComponent<AudioSource>().volume = 0.05f * i;
            }
            if (EffectVal >= 0.05f * i)
            {
                music.EffectObj.GetComponent<AudioSource>().volume = 0.05f * i;
                for (int j = 1; j < 20; j++)
                {
                    music.EffectObj.transform.Find(j.ToString()).GetComponent<AudioSource>().volume = 0.05f * i;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
        // Stops any running ColseMusic by name, the counterpart of the call at the end of that
        // coroutine.
        StopCoroutine("ColseMusic");
        yield return 0;
    }
    /// <summary>
    /// Prepares the skill that needs one card coded 5 and one card coded 0. The first of each is
    /// raised and locked, further 5 or 0 cards can be toggled through LINGDONGGUANLAN_CardClick
    /// with mode 2, and all other cards are greyed.
    /// </summary>
    void ZHIKONG(int Parameter)
    {
        int cardnumber = 0;
        int zhikongcardnumber = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string name = child.name;
            char[] s1 = new char[1];
            name.CopyTo(5, s1, 0, 1);
            string ss1 = new string(s1);
            int num1 = 0;
            int.TryParse(ss1, out num1);

            char[] s2 = new char[1];
            name.CopyTo(7, s2, 0, 1);
            string ss2 = new string(s2);
            int num2 = 0;
            int.TryParse(ss2, out num2);

            // CardName is decoded from name character 5 exactly as in the confirm handlers; only
            // codes 5 and 0 take part in this skill.
            if (num1 == 5 || num1 == 0)
            {
                child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                // cardnumber and zhikongcardnumber each cap at 1, so only the first card of each
                // code is auto-selected and locked against clicks.
                if (cardnumber == 0 && num1 == 5)
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    child.GetComponent<Button>().interactable = false;
                    cardnumber++;
                }
                else if (zhikongcardnumber == 0 && num1 == 0)
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    zhikongcardnumber++;
                    child.GetComponent<Button>().interactable = false;
                }
                else
                {
                    child.GetComponent<Button>().onClick.AddListener(() => LINGDONGGUANLAN_CardClick(child, 2));
                    child.GetComponent<Button>().interactable = true;
                }
            }
            else
            {
                // Ineligible cards are tinted grey but stay clickable through the normal
                // CardOnClick handler, as their interactable flag ends true.
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().interactable = false;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() => CardOnClick(child.gameObject));
                child.GetComponent<Button>().interactable = true;
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "滞空（主动技）使用跳跃投篮，两分球和三分球命中率均增加20%，无法被封盖";
        SystemHint.gameObject.SetActive(true);
        // The skill can be confirmed only when both a 5 card and a 0 card were found; otherwise
        // the failure message is shown and Yes is disabled.
        if (cardnumber == 1 && zhikongcardnumber == 1)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable=true;
        }
        else
        {
            SystemHint.Find("Message").GetComponent<Text>().text ="技能发动失败，点击取消继续出牌！";
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => Skill_ZHIKONG_OK_Button());
        //取消按钮的逻辑2
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;//自己回合
        }
        else
        {
            //没有行动权的玩家弃牌
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => Skill_NO_Button(45));
    }
    /// <summary>
    /// Sends every raised card in one CSRoom_ZHIKONGSkill message using the same layout as the
    /// discard skill: user ID, count, then a CardName and CardColor pair per card.
    /// </summary>
    public void Skill_ZHIKONG_OK_Button()//技能弃牌
    {
        List<CardClass> cards = new List<CardClass>();
        foreach (Transform child in MySelfCard)
        {
            // Raised cards include the two auto-selected ones plus any extra 5 or 0 cards the
            // player toggled up.
            if (child.transform.position.y > MoveHeigth)
            {
                string name = child.name;
                char[] s1 = new char[1];
                name.CopyTo(5, s1, 0, 1);
                string ss1 = new string(s1);
                int num1 = 0;
                int.TryParse(ss1, out num1);

                char[] s2 = new char[1];
                name.CopyTo(7, s2, 0, 1);
                string ss2 = new string(s2);
                int num2 = 0;
                int.TryParse(ss2, out num2);

                CardClass card = new CardClass();
                card.CardName = num1;
                card.CardColor = num2;
                cards.Add(card);
            }
        }
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_ZHIKONGSkill");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(cards.Count);
        foreach (CardClass child in cards)
        {
            protocol.AddInt(child.CardName);
            protocol.AddInt(child.CardColor);
        }
        // Unlike the discard skill, this confirm neither dims the skill icon nor updates a usage
        // counter; it only hides the dialog and restores the button captions.
        NetMgr.srvConn.Send(protocol);
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion

    #region 洞察
    /// <summary>
    /// 洞察技能
    /// </summary>
    void DUCAI()
    { }
    #endregion
}
