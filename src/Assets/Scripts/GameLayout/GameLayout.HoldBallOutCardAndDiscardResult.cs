/*
 * Drives part of a card-game table panel: it wires the menu buttons and seat positions, reacts to
 * the server's turn message by resetting every countdown bar and unlocking the playable hand
 * cards, sends the player's chosen discards, and handles the server's discard reply. The selected
 * cards are the hand cards raised above MoveHeigth. Discard_Yes_Btn adds them to DiscardList_self
 * and sends them. DIscardIsSuccess uses that list to prune data.CardList or to ask for fresh card
 * data, and only then clears it. Card type and colour are read from single digits in each card
 * object's name.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary>
/// GameLayout.cs
/// 配置文件 初始化界面上的元素 为按钮添加事件
/// </summary>
public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Needs data.matcRoom.UserInfoList to hold at least six entries and data.MyTeam to be set
    /// before it runs, because positions are assigned in list order.
    /// </summary>
    public void AddButtonClick()
    {
        MenuClick.transform.Find("Exit").GetComponent<Button>().onClick.AddListener(Exit_Click);
        MenuClick.transform.Find("Setting").GetComponent<Button>().onClick.AddListener(Setting_Click);
        MenuClick.transform.Find("Surrender").GetComponent<Button>().onClick.AddListener(Surrender_Click);
        // The Trusteeship transform is passed to the handler through the closure, so the handler
        // can act on that same button.
        MenuClick.transform.Find("Trusteeship").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Trusteeship_Click(MenuClick.transform.Find("Trusteeship"));
        });
        //初始化位置
        int self = 1;
        // Teammates get positions 1, 2, 3 in list order and opponents 4, 5, 6. With teams
        // A,B,A,B,A,B and MyTeam A, the positions become 1,4,2,5,3,6.
        int otherside = 4;
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].Team == data.MyTeam)
            {
                data.matcRoom.UserInfoList[i].Postion = self;
                self = self + 1;
            }

            else
            {
                data.matcRoom.UserInfoList[i].Postion = otherside;
                otherside = otherside + 1;
            }
        }
        // The opening sound plays only when an object named Root with a Music component exists.
        GameObject musobj = GameObject.Find("Root");
        if (musobj != null)
        {
            Music music = musobj.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }

    }
   /// <summary>
   /// Turn message handler: clears old selection markers, resets all timers and card buttons,
   /// starts the acting player's countdown, then enables the cards the server lists as playable.
   /// </summary>
   public void  HoldBallOutCard(ProtocolBase protoBase)
    {
        
        SystemHint.gameObject.SetActive(false); 
        ChangeUserClick(1);//装载出手绑定方法
        // Each pass destroys at most one object named mySelect(Clone), so up to six leftover
        // markers are removed.
        for (int i = 1; i < 7; i++)
        {
            string username1 = string.Format("Player{0}", i);
            GameObject obj = GameObject.Find("mySelect(Clone)");
            if (obj != null)
            {
                GameObject.DestroyImmediate(obj);
            }

        }
        List<int> canhold = new List<int>();
        int start = 0;
        // The reads advance start and must follow the server's write order: a string and an int
        // that are skipped, then the acting player ID, the countdown duration, a count, and that
        // many card-type ints.
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        proto.GetString(start, ref start);
        proto.GetInt(start, ref start);
        int id = proto.GetInt(start, ref start);
        int duration = proto.GetInt(start, ref start);

        int count = proto.GetInt(start, ref start);

        for (int i = 0; i < count; i++)
        {
            int cardname = proto.GetInt(start, ref start);
            canhold.Add(cardname);
        }

        for (int i = 0; i < 6; i++)
        {
            string username3 = string.Format("Player{0}", i + 1);
            Slider timeBar = Main.Find(username3).Find("TimeProgressBar").GetComponent<Slider>();
            timeBar.gameObject.SetActive(false);

            // Every seat's time value is zeroed and its timer stopped with Change(-1, -1) before
            // one seat's countdown is restarted below.
            Time1 = 0.0f;

            Time_time1.Change(-1, -1);
            Time2 = 0.0f;

            Time_time2.Change(-1, -1);
            Time3 = 0.0f;

            Time_time3.Change(-1, -1);
            Time4 = 0.0f;

            Time_time4.Change(-1, -1);
            Time5 = 0.0f;

            Time_time5.Change(-1, -1);
            Time6 = 0.0f;

            Time_time6.Change(-1, -1);
        }

        // Raised cards drop by 20 units scaled to screen width: 20 at 1334 pixels, 40 at 2668.
        // Listeners are removed so no handler from an earlier turn stays attached.
        foreach (Transform view in MySelfCard)
        {
            if (view.transform.position.y > MoveHeigth)
            {
                view.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 20f * (Screen.width / 1334f), view.transform.position.z);
            }
            view.GetComponent<Button>().interactable = true;
            view.GetComponent<Button>().onClick.RemoveAllListeners();
        }

        // The acting player first gets every card at full colour and clickable; the canhold pass
        // below refines this.
        if (data.MyUser.ID == id)
        {
            foreach (Transform child in MySelfCard)
            {
                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                child.GetComponent<Button>().onClick.AddListener(() => CardOnClick(child.gameObject));
            }
        }

        for (int i = 0; i < 6; i++)
        {

            if (data.matcRoom.UserInfoList[i].ID == id)
            {
                for (int j = 1; j < 7; j++)
                {
                    string username3 = string.Format("Player{0}", j);
                    // The seat is matched by the user name shown in the UI, not by Postion, so the
                    // bar lands on whichever PlayerN panel displays that name.
                    if (Main.Find(username3).Find("name/UserName").GetComponent<Text>().text == data.matcRoom.UserInfoList[i].userName)
                    {
                        Slider timeBar = Main.Find(username3).Find("TimeProgressBar").GetComponent<Slider>();

                        timeBar.gameObject.SetActive(true);
                        // The slider runs from 0 to the duration sent by the server.
                        timeBar.maxValue = duration;
                        timeBar.minValue = 0f;
                        // StopCoroutine with a string only stops a coroutine started by the same
                        // string, which is why both calls use the name ReSetTime.
                        StopCoroutine("ReSetTime");
                        StartCoroutine("ReSetTime");
                        if (j == 1)
                        {
                            Time1 = duration;
                            // The seat's time value is set to the full duration, and its timer is
                            // restarted with a 1000 period.
                            Time_time1.Change(0, 1000);
                        }
                        else if (j == 2)
                        {
                            Time2 = duration;
                            Time_time2.Change(0, 1000);
                        }
                        else if (j == 3)
                        {
                            Time3 = duration;
                            Time_time3.Change(0, 1000);
                        }
                        else if (j == 4)
                        {
                            Time4 = duration;
                            Time_time4.Change(0, 1000);
                        }
                        else if (j == 5)
                        {
                            Time5 = duration;
                            Time_time5.Change(0, 1000);
                        }
                        else if (j == 6)
                        {
                            Time6 = duration;
                            Time_time6.Change(0, 1000);
                        }

                    }


                }
            }
        }

        int cardname2 = 0;
        for (int i = 0; i < 6; i++)
        {
            // Runs only for the first list entry that is the local user with HoldBallStart 0.
            // Skill buttons switch to mode 1, and every card is greyed to 0.68 but left clickable.
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID && data.matcRoom.UserInfoList[i].HoldBallStart == 0)
            {
                SetSkillButtonClick(1);
                cardname2 = i + 1;     //当前出手玩家

                foreach (Transform child in MySelfCard)
                {
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                    child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                    child.GetComponent<Button>().onClick.AddListener(() => CardOnClick(child.gameObject));
                    child.GetComponent<Button>().interactable = true;
                }
                break;
            }
        }

        // Only the acting player gets the per-card filtering against the server's canhold list.
        if (data.MyUser.ID == id)//如果是当前玩家 给卡牌加上点击压在map的方法
        {

            foreach (Transform child in MySelfCard)
            {
                foreach (int name1 in canhold)
                {
                    string name2 = child.name;

                    char[] buffer1 = new char[1];
                    // The card type is the single character at index 5 of the object name. A
                    // non-digit parses to 0, and a name shorter than six characters makes CopyTo
                    // throw.
                    name2.CopyTo(5, buffer1, 0, 1);
                    string cardstr = new string(buffer1);
                    int card = 0;
                    int.TryParse(cardstr, out card);
                    if (card == name1)
                    {

                        string username1 = string.Format("Player{0}", GetMyPosition());
                        // Main.Find returns null when the status object is missing, and the Unity
                        // object converts to false. ZIFU is checked first, so FengJin is only
                        // checked when ZIFU is absent.
                        if (Main.Find(username1 + "/statelist/ZIFU"))
                        {
                            if (card == 1)
                            {

                                child.GetComponent<Button>().onClick.RemoveAllListeners();
                                child.GetComponent<Button>().interactable = true;
                                child.Find("CardName").GetComponent<UnityEngine.UI.Image>().color = new Color(0.68f, 0.68f, 0.68f);
                                continue;
                            }


                        }

                        else if (Main.Find(username1 + "/statelist/FengJin"))
                        {
                            // Under FengJin, type 0 is greyed and left without a listener in the
                            // same way.
                            if (card == 0)
                            {
                                print("禁止投篮");
                                child.GetComponent<Button>().onClick.RemoveAllListeners();
                                child.GetComponent<Button>().interactable = true;
                                child.Find("CardName").GetComponent<UnityEngine.UI.Image>().color = new Color(0.68f, 0.68f, 0.68f);
                                continue;
                            }
                        }
                        // The card is playable: any earlier listener is replaced, so a card
                        // matched once gets exactly one CardOnClick handler, at full colour.
                        child.GetComponent<Button>().onClick.RemoveAllListeners();
                        child.GetComponent<Button>().onClick.AddListener(() => CardOnClick(child.gameObject));
                        child.GetComponent<Button>().interactable = true;
                        child.Find("CardName").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f);




                    }
                }


            }
        }
    }

    /// <summary>
    /// 点击放弃弃牌
    /// </summary>
    public void Discard_Yes_Btn()
    {
        // The raised cards form the selection. Each adds a CardClass whose type comes from name
        // index 5 and whose colour comes from index 7. DiscardList_self is not cleared here; the
        // reply handler clears it.
        SystemHint.gameObject.SetActive(false);
        foreach (Transform view in MySelfCard)
        {
            if (view.transform.position.y > MoveHeigth)
            {
                string name1 = view.name;
                char[] buffer = new char[1];
                name1.CopyTo(5, buffer, 0, 1);
                string cardname1 = new string(buffer);
                int card = 0;
                int.TryParse(cardname1, out card);
                char[] buffe1 = new char[1];
                name1.CopyTo(7, buffe1, 0, 1);
                string cardname2 = new string(buffe1);
                int card1 = 0;
                int.TryParse(cardname2, out card1);
                CardClass Discard1 = new CardClass();
                Discard1.CardName = card;
                Discard1.CardColor = card1;
                DiscardList_self.Add(Discard1);
                view.GetComponent<Button>().onClick.RemoveAllListeners();
            }
        }
        ProtocolBytes proto = new ProtocolBytes();
        // Payload: the command string, the user ID, the card count, then a type and colour pair
        // for each card. For two cards it is ID, 2, n1, c1, n2, c2.
        proto.AddString("CSRoom_Discard");
        proto.AddInt(data.MyUser.ID);
        proto.AddInt(DiscardList_self.Count);
        for (int i = 0; i < DiscardList_self.Count; i++)
        {
            proto.AddInt(DiscardList_self[i].CardName);

            proto.AddInt(DiscardList_self[i].CardColor);
        }
        NetMgr.srvConn.Send(proto);

        // All card listeners are removed, so no further card clicks are handled until the reply
        // arrives.
        foreach (Transform child in MySelfCard)
        {
            child.GetComponent<Button>().onClick.RemoveAllListeners();
        }
    }
    public void DIscardIsSuccess(ProtocolBase protoBase)
    {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        // The command string and one int are skipped; the next int is the result, where 0 means
        // the discard was accepted.
        proto.GetString(start, ref start);
        proto.GetInt(start, ref start);
        int index = proto.GetInt(start, ref start);
        if (index == 0)
        {
            for (int i = 0; i < DiscardList_self.Count; i++)
            {
                for (int j = 0; j < data.CardList.Count; j++)
                {
                    // Hand entries whose type and colour both match a discarded card are removed
                    // from data.CardList.
                    if (data.CardList[j].CardName == DiscardList_self[i].CardName && data.CardList[j].CardColor == DiscardList_self[i].CardColor)
                    {
                        data.CardList.RemoveAt(j);
                    }
                }
            }


            // A single discard goes to AddCardToShowOutHandCard and several go to
            // DeleteOutCardList. Sound 21 plays in both cases when Root exists.
            if (DiscardList_self.Count == 1)
            {
                AddCardToShowOutHandCard(DiscardList_self[0].CardName, DiscardList_self[0].CardColor);
                GameObject musobj = GameObject.Find("Root");
                if (musobj != null)
                {
                    Music music = musobj.GetComponent<Music>();
                    music.PlayEffectMusic(21);
                }
            }
            else
            {
                DeleteOutCardList(DiscardList_self);
                GameObject musobj = GameObject.Find("Root");
                if (musobj != null)
                {
                    Music music = musobj.GetComponent<Music>();
                    music.PlayEffectMusic(21);
                }
            }

        }
        else
        {
            // On rejection, the raised cards are lowered by the same screen-scaled 20 units, and
            // the server is asked to resend card data.
            foreach (Transform view in MySelfCard)
            {
                if (view.transform.position.y > MoveHeigth)
                {
                    view.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 20f * (Screen.width / 1334f), view.transform.position.z);
                }
            }
            ProtocolBytes proto2 = new ProtocolBytes();
            proto2.AddString("CSRoom_ReGetCardData");
            proto2.AddInt(data.MyUser.ID);
            NetMgr.srvConn.Send(proto2);
        }
        // In every outcome the buttons are re-enabled without listeners, the pending discard list
        // is emptied, the ReGetCardData coroutine starts, and the hand is redrawn.
        foreach (Transform view in MySelfCard)
        {
            view.GetComponent<Button>().onClick.RemoveAllListeners();
            view.GetComponent<Button>().interactable = true;   //打开所有按钮
        }
        DiscardList_self.Clear();
        StartCoroutine("ReGetCardData");

        ShowMyHandCard();

    }

}
