/*
 * Handles hand-card selection, target-player choice and server replies for two card skills, one
 * where several cards are raised and a teammate is picked and one where a single card whose suit
 * character is 0 is raised and a target is picked. A card counts as selected while its world y is
 * above MoveHeigth, and clicks raise or lower it by 20 units scaled by Screen.width/1334. The
 * shared SystemHint Yes button is enabled only when at least one card is raised and one of the
 * Player1..Player6 slots carries a mySelect(Clone) marker. On confirm, the marked slot's displayed
 * name is matched against data.matcRoom.UserInfoList to get the target ID, the raised cards are
 * decoded from their object names, and a protocol message goes out through NetMgr.srvConn. Replies
 * from the server remove the raised cards from data.CardList, start DeleteCard on the matching
 * hand objects, and rebind every card to CardOnClick, with the hand redrawn after a short delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// 布洛克出牌时点击卡牌抬起或放下，并根据是否选中牌和目标玩家设置确定按钮
    /// </summary>
    /// <param name="child"></param>
    public void BUSHU_CardCanManyClick(Transform child)
    {
        // Toggle: a card already above MoveHeigth is lowered and any other card is raised, so
        // several cards can be up at once. The offset is 20 scaled by Screen.width/1334, e.g. 20
        // units at a screen width of 1334 and 40 units at 2668.
        if (child.position.y > MoveHeigth)
        {
            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width/1334f), child.transform.position.z);
        }
        else
        {
            child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
        }
        // The count is taken after the toggle, so it already reflects this click.
        int jisuan = 0;
        foreach (var item in MySelfCard)
        {
            Transform mycard = (Transform)item;
            if (mycard.position.y > MoveHeigth)
            {
                jisuan++;
            }
        }
        // Yes becomes clickable only when at least one card is raised and some slot is marked.
        // Lowering the last raised card disables it again.
        if (jisuan > 0)
        {
            int num = 0;
            for (int i = 1; i < 7; i++)
            {
                string Playerid = string.Format("Player{0}", i);
                // A slot counts as marked when its userImg has a child named mySelect(Clone). Any
                // one of the six slots is enough.
                if (Main.Find(Playerid + "/userImg").Find("mySelect(Clone)") != null)
                {
                    num++;
                }
            }
            if (num > 0)
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            }
            else
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            }

        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
        // The sound plays only when a Root object exists. Without Root the click still works, just
        // silently.
        GameObject Root = GameObject.Find("Root");
        if (Root != null)
        {
            Music music = Root.GetComponent<Music>();
            music.PlayEffectMusic(22);//播出牌声
        }
    }
    /// <summary>
    /// 布洛克的技能选目标玩家
    /// </summary>
    public void BUSHU_Skill_OK_Button()
    {
        // Stays 0 when no slot is marked, and that 0 is what gets sent as the target.
        int toPlayerID = 0;
        for (int i = 1; i < 7; i++)
        {
            string Playerid = string.Format("Player{0}", i);
            if (Main.Find(Playerid + "/userImg").Find("mySelect(Clone)") != null)
            {
                for (int j = 0; j < 6; j++)
                {
                    // The target is found by comparing the name text shown in the slot with
                    // userName in the six UserInfoList entries. The first match supplies the ID,
                    // and the slot's marker is destroyed once it has been used.
                    if (data.matcRoom.UserInfoList[j].userName == Main.Find(Playerid).Find("name/UserName").GetComponent<Text>().text)
                    {
                        toPlayerID = data.matcRoom.UserInfoList[j].ID;
                        DestroyImmediate(Main.Find(Playerid + "/userImg").Find("mySelect(Clone)").gameObject);
                        break;
                    }
                }
            }
        }
        // Every card above MoveHeigth is collected, in hand order.
        List<CardClass> DisCardlist = new List<CardClass>();
        foreach (var item in MySelfCard)
        {
            Transform mycard = (Transform)item;
            if (mycard.transform.position.y > MoveHeigth)
            {
                string CardName = mycard.name;
                char[] cardname = new char[1];
                // Number and suit are single characters at indices 5 and 7 of the object name, as
                // in Card_3_2(Clone), where index 5 is '3' and index 7 is '2'. A character that
                // doesn't parse leaves the value at 0.
                CardName.CopyTo(5, cardname, 0, 1);
                string cardnames = new string(cardname);
                var result = 0;
                int.TryParse(cardnames, out result);
                char[] cardcolor = new char[1];
                CardName.CopyTo(7, cardcolor, 0, 1);
                string cardcolors = new string(cardcolor);
                var colorint = 0;
                int.TryParse(cardcolors, out colorint);
                CardClass cardclass = new CardClass();
                cardclass.CardColor = colorint;
                cardclass.CardName = result;
                DisCardlist.Add(cardclass);
            }
        }
        //技能
        ProtocolBytes protocol = new ProtocolBytes();
        // Layout is my ID, the target ID, the card count, then a number and suit pair per card.
        // For example, two raised cards give 3 + 2×2 = 7 ints after the message name.
        protocol.AddString("CSRoom_BUSHUSkill");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(toPlayerID);
        protocol.AddInt(DisCardlist.Count);
        for (int i = 0; i < DisCardlist.Count; i++)
        {
            protocol.AddInt(DisCardlist[i].CardName);
            protocol.AddInt(DisCardlist[i].CardColor);
        }
        NetMgr.srvConn.Send(protocol);
        ChangeUserClick(1);
        SystemHint.gameObject.SetActive(false);
        // SystemHint is shared with other prompts that relabel it, so its buttons are set back to
        // 确定 and 取消 whenever it closes.
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
        SkillClick3.GetComponent<Image>().color = new Color(1f,1f,1f,0.5f);
    }
    /// <summary>
    /// 取消布洛克技能，回到初始状态，布洛克技能不发动
    /// </summary>
    public void BUSHU_Skill_NO_Button()
    {
        for (int i = 0; i < 6; i++)
        {
            // Only my own entry among the six decides how the hand is restored.
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
            {
                // With HoldBallStart 0, the cards are lowered and left without listeners, and
                // QuitSKillUserCardCanOut(1) takes over. Otherwise each card is lowered, greyed
                // and rebound directly to CardOnClick.
                if (data.matcRoom.UserInfoList[i].HoldBallStart == 0)
                {
                    foreach (var item in MySelfCard)
                    {
                        Transform mycard = (Transform)item;
                        if (mycard.position.y > MoveHeigth)
                        {
                            mycard.transform.position = new Vector3(mycard.transform.position.x, mycard.transform.position.y - 20 * (Screen.width / 1334f), mycard.transform.position.z);
                        }
                        mycard.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                    QuitSKillUserCardCanOut(1);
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
                        // The cards are greyed but set interactable, so they look dimmed while
                        // clicks still reach CardOnClick.
                        child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                        child.GetComponent<Button>().onClick.AddListener(
                        () =>
                        {
                            CardOnClick(child.gameObject);
                        });
                        child.GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
        // Every target marker is removed so a cancelled choice does not carry over into the next
        // prompt.
        for (int i = 1; i < 7; i++)
        {
            string Playerid = string.Format("Player{0}", i);
            Transform mySelect = Main.Find(Playerid + "/userImg").Find("mySelect(Clone)");
            if (mySelect != null)
            {
                DestroyImmediate(mySelect.gameObject);
            }
        }
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    /// <summary>
    /// 释放布洛克技能后队友可点击
    /// </summary>
    public void BUSHU_userImgCanClick()
    {
        //首先要将所有挂的监听移除，布洛克只对队友生效
        for (int i = 1; i < 7; i++)
        {
            // Each slot gets a Button if it has none, and all slot listeners are cleared first.
            // Without that, handlers from an earlier step would remain on opponents' slots.
            string Playerid = string.Format("Player{0}", i);
            GameObject player = Main.Find(Playerid).gameObject;
            if (player.GetComponent<Button>() == null)
            {
                player.AddComponent<Button>();
            }
            player.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        for (int i = 0; i < 6; i++)
        {
            // Only players whose Team equals data.MyTeam get a listener, matched to a slot by the
            // displayed name. My own slot can match too; BUSHU_ShowSelect handles that case by
            // placing no marker.
            if (data.matcRoom.UserInfoList[i].Team == data.MyTeam)
            {
                string Playername = data.matcRoom.UserInfoList[i].userName;
                for (int j = 1; j < 7; j++)
                {
                    // Playerid is declared inside the loop body, so each lambda captures its own
                    // slot name rather than the last one.
                    string Playerid = string.Format("Player{0}", j);
                    GameObject player = Main.Find(Playerid).gameObject;
                    string Playernames = player.transform.Find("name/UserName").GetComponent<Text>().text;
                    if (Playernames == Playername)
                    {
                        if (player.GetComponent<Button>() == null)
                        {
                            player.AddComponent<Button>();
                        }
                        player.GetComponent<Button>().onClick.RemoveAllListeners();
                        player.GetComponent<Button>().onClick.AddListener(
                                () =>
                                {
                                    BUSHU_ShowSelect(Playerid);
                                });
                    }
                }
            }
        }
    }
    /// <summary>
    /// Moves the single target marker to the clicked slot. Earlier markers go first: each of the
    /// six passes destroys the first active mySelect(Clone) found in the scene, so up to six are
    /// cleared. Choosing my own slot leaves no marker and disables Yes. Any other slot gets a new
    /// marker loaded from Resources path other/mySelect, and Yes is enabled only if a card is
    /// raised.
    /// </summary>
    public void BUSHU_ShowSelect(string playerName)
    {
        for (int i = 1; i < 7; i++)
        {
            string Playerid = string.Format("Player{0}", i);
            GameObject mySelect = GameObject.Find("mySelect(Clone)");
            if (mySelect != null)
            {
                DestroyImmediate(mySelect);
            }
        }
        string playername = Main.Find(playerName).Find("name/UserName").GetComponent<Text>().text;
        if (playername != data.MyUser.userName)
        {
            UnityEngine.Object mySelect = Resources.Load<GameObject>("other/mySelect");
            GameObject mySelectObj = Instantiate<GameObject>((GameObject)mySelect);
            // SetParent with worldPositionStays false keeps the prefab's local placement under
            // userImg instead of its world position.
            mySelectObj.transform.SetParent(Main.Find(playerName + "/userImg"), false);
            int num = 0;
            foreach (var item in MySelfCard)
            {
                Transform mycard = (Transform)item;
                if (mycard.position.y > MoveHeigth)
                {
                    num++;
                }
            }
            if (num > 0)
            {
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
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
    /// <summary>
    /// 布洛克技能结果，弃牌
    /// </summary>
    /// <param name="protoBase"></param>
    public void BUSHU(ProtocolBase protoBase)
    {
        List<CardClass> DisCardlist = new List<CardClass>();
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        // Fields are read in order, with start advanced by each Get call, so the reads must follow
        // the server's layout: name, an ID, then the flag.
        string protoName = protocol.GetString(start, ref start);
        int EmpowerID = protocol.GetInt(start, ref start);
        int BUSHUOK = protocol.GetInt(start, ref start);
        //1-布洛克有手牌可弃  0-布洛克无手牌可弃 需重新获取牌堆
        if (BUSHUOK == 1)
        {
            // With flag 1, the raised cards are the ones discarded. Each is decoded from its name,
            // and the first data.CardList entry with the same number and suit is removed, so a
            // duplicated pair loses only one copy.
            foreach (var item in MySelfCard)
            {
                Transform mycard = (Transform)item;
                if (mycard.transform.position.y > MoveHeigth)
                {
                    string CardName = mycard.name;
                    char[] cardname = new char[1];
                    CardName.CopyTo(5, cardname, 0, 1);
                    string cardnames = new string(cardname);
                    var result = 0;
                    int.TryParse(cardnames, out result);
                    char[] cardcolor = new char[1];
                    CardName.CopyTo(7, cardcolor, 0, 1);
                    string cardcolors = new string(cardcolor);
                    var colorint = 0;
                    int.TryParse(cardcolors, out colorint);
                    CardClass cardclass = new CardClass();
                    cardclass.CardName = result;
                    cardclass.CardColor = colorint;
                    DisCardlist.Add(cardclass);
                    for (int j = 0; j < data.CardList.Count; j++)
                    {
                        if (data.CardList[j].CardName == result && data.CardList[j].CardColor == colorint)
                        {
                            data.CardList.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // With any other flag, no list is built and the server is asked for card data again.
            // BUSHU_DisCard then receives an empty list and does nothing.
            ProtocolBytes protocols = new ProtocolBytes();
            protocols.AddString("CSRoom_ReGetCardData");
            protocols.AddInt(data.MyUser.ID);
            NetMgr.srvConn.Send(protocols);
        }
        BUSHU_DisCard(DisCardlist);
        // The hand is redrawn 0.15 seconds later by YieldShowMyHandCard, which is started by name.
        StartCoroutine("YieldShowMyHandCard");
        // Whatever the flag, every card is rebound to CardOnClick, greyed but interactable.
        foreach (var item in MySelfCard)
        {
            Transform child = (Transform)item;
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            child.GetComponent<Button>().onClick.AddListener(
            () =>
            {
                CardOnClick(child.gameObject);
            });
            child.GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// 读心技能选出的目标玩家交换弃牌
    /// </summary>
    /// <param name="protoBase"></param>
    public void DuXinBack(ProtocolBase protoBase)
    {
        List<CardClass> DisCardlist = new List<CardClass>();
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int OtherPlayerID = protocol.GetInt(start, ref start);
        // Same layout as BUSHU: name, the other player's ID, then a flag where 1 means the raised
        // cards are discarded.
        int DUXINOK = protocol.GetInt(start, ref start);
        //1-读心有手牌可弃  0-读心无手牌可弃
        if (DUXINOK == 1)
        {
            foreach (var item in MySelfCard)
            {
                Transform mycard = (Transform)item;
                if (mycard.transform.position.y > MoveHeigth)
                {
                    string CardName = mycard.name;
                    char[] cardname = new char[1];
                    CardName.CopyTo(5, cardname, 0, 1);
                    string cardnames = new string(cardname);
                    var result = 0;
                    int.TryParse(cardnames, out result);
                    char[] cardcolor = new char[1];
                    CardName.CopyTo(7, cardcolor, 0, 1);
                    string cardcolors = new string(cardcolor);
                    var colorint = 0;
                    int.TryParse(cardcolors, out colorint);
                    CardClass cardclass = new CardClass();
                    cardclass.CardName = result;
                    cardclass.CardColor = colorint;
                    DisCardlist.Add(cardclass);
                    for (int j = 0; j < data.CardList.Count; j++)
                    {
                        if (data.CardList[j].CardName == result && data.CardList[j].CardColor == colorint)
                        {
                            data.CardList.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // Only an error is logged here. The rest of the method still runs, so the hand is
            // redrawn and rebound even with nothing discarded.
            Debug.LogError("没有找到读心选中的目标玩家");
        }
        BUSHU_DisCard(DisCardlist);
        StartCoroutine("YieldShowMyHandCard");
        // Unlike BUSHU, this path also calls QuitSKillUserCardCanOut(0) and fades SkillClick1 to
        // half alpha before rebinding the cards.
        QuitSKillUserCardCanOut(0);
        SkillClick1.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        foreach (var item in MySelfCard)
        {
            Transform child = (Transform)item;
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            child.GetComponent<Button>().onClick.AddListener(
            () =>
            {
                CardOnClick(child.gameObject);
            });
            child.GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// Waits 0.15 seconds, then calls ShowMyHandCard.
    /// </summary>
    IEnumerator YieldShowMyHandCard()
    {
        float time = 0.15f;
        yield return new WaitForSeconds(time);
        ShowMyHandCard();
    }
    /// <summary>
    /// After 0.1 seconds, reopens SystemHint for the exchange step. Yes starts disabled, No is
    /// wired to DUXIN_Skill_NO_Button, and every card is tinted white and routed to
    /// DuXin_CardOnClick with OtherID.
    /// </summary>
    IEnumerator YieldReMyHandCard(int OtherID)
    {
        float time = 0.1f;
        yield return new WaitForSeconds(time);
        SystemHint.Find("Message").GetComponent<Text>().text = "发动“读心”，选择自己和目标球员相同手牌数量后，点击确定交换手牌。";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("No").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(
        () =>
        {
            DUXIN_Skill_NO_Button();
        });
        foreach (var item in MySelfCard)
        {
            Transform mycard = (Transform)item;
            mycard.GetComponent<Button>().onClick.RemoveAllListeners();
            mycard.GetComponent<Button>().onClick.AddListener(
                () =>
                {
                    // mycard is declared inside the loop, so each lambda passes its own card.
                    DuXin_CardOnClick(mycard,OtherID);
                });
            mycard.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
            mycard.GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// 弃牌操作
    /// </summary>
    /// <param name="DisCardList"></param>
    public void BUSHU_DisCard(List<CardClass> DisCardList)
    {
        // For each list entry, the first hand card with the same decoded number and suit gets a
        // DeleteCard coroutine, then the search stops. One entry therefore removes at most one
        // card.
        foreach (var item in DisCardList)
        {
            foreach (var items in MySelfCard)
            {
                Transform mycard = (Transform)items;
                string CardName = mycard.name;
                char[] cardname = new char[1];
                CardName.CopyTo(5, cardname, 0, 1);
                string cardnames = new string(cardname);
                var result = 0;
                int.TryParse(cardnames, out result);
                char[] cardcolor = new char[1];
                CardName.CopyTo(7, cardcolor, 0, 1);
                string cardcolors = new string(cardcolor);
                var colorint = 0;
                int.TryParse(cardcolors, out colorint);
                if (item.CardName == result && item.CardColor == colorint)
                {
                    StartCoroutine("DeleteCard", mycard);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 收到协同弃牌（弃牌）
    /// </summary>
    /// <param name="protoBase"></param>
    public void BUSHU_DisCard_Collocation(ProtocolBase protoBase)
    {
        // Reads the other player's ID and a count, then that many pairs. Here each pair is read
        // suit first, then number; a count of 2 means four more ints.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int OtherPlayerID = protocol.GetInt(start, ref start);
        //弃牌数量
        int DisCardNum = protocol.GetInt(start, ref start);
        List<CardClass> DisCardList = new List<CardClass>();
        for (int i = 0; i < DisCardNum; i++)
        {
            int cardcolor = protocol.GetInt(start, ref start);
            int cardnum = protocol.GetInt(start, ref start);
            CardClass card = new CardClass();
            card.CardColor = cardcolor;
            card.CardName = cardnum;
            DisCardList.Add(card);
        }
        for (int i = 0; i < DisCardList.Count; i++)
        {
            foreach (var item in MySelfCard)
            {
                Transform child = (Transform)item;
                // Hand objects are matched by exact name, e.g. number 3 and suit 2 give
                // Card_3_2(Clone). An entry with no such card is skipped.
                string cardname = string.Format("Card_{0}_{1}(Clone)", DisCardList[i].CardName, DisCardList[i].CardColor);
                if (child.name == cardname)
                {
                    // The card is moved under Main before DestroyImmediate, and the loop breaks at
                    // once, so only one card goes per entry.
                    child.SetParent(Main, false);
                    DestroyImmediate(child.gameObject);
                    break;
                }
            }
        }
        // ShowMyHandCard runs immediately, without the delay used elsewhere, because
        // DestroyImmediate has already removed the cards.
        ShowMyHandCard();
    }
    /// <summary>
    /// Prepares the hand for the skill. Each card is lowered and cleared, and cards whose suit
    /// character at index 7 parses to 0 become selectable through ZIBEI_CardClick, with the first
    /// such card raised in advance. SystemHint is then shown with Yes wired to
    /// Skill_ZIBEI_OK_Button and No wired to Skill_NO_Button(32).
    /// </summary>
    private void ZIBEI(int Parameter)
    {
        int num = 0;
        foreach (var item in MySelfCard)
        {
            Transform card = (Transform)item;
            if (card.position.y > MoveHeigth)
            {
                card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y - 20 * (Screen.width / 1334f), card.transform.position.z);
            }
            card.GetComponent<Button>().onClick.RemoveAllListeners();
            //自卑只有黑桃花色的牌生效,花色在cardname的下标为7的位置
            string cardname = card.name;
            char[] cardnames = new char[1];
            cardname.CopyTo(7, cardnames, 0, 1);
            string cardnamess = new string(cardnames);
            var result = 0;
            int.TryParse(cardnamess, out result);
            // A character that doesn't parse also yields 0, so such a card is treated like suit 0.
            if (result == 0)
            {
                card.GetComponent<Button>().onClick.AddListener(
                    () =>
                    {
                        ZIBEI_CardClick(card);
                    });
                card.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                card.GetComponent<Button>().interactable = true;
                // num only ever goes from 0 to 1, so only the first qualifying card in hand order
                // is pre-raised. Further down, num also shows whether any qualifying card exists.
                if (num == 0)
                {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
                    num++;
                }
            }
            else
            {
                // Other cards are greyed but end up interactable, with their clicks sent to
                // CardOnClick.
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                card.GetComponent<Button>().interactable = false;
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                card.GetComponent<Button>().onClick.AddListener(
                    () =>
                    {
                        CardOnClick(card.gameObject);
                    });
                card.GetComponent<Button>().interactable = true;
            }
        }
        ZIBEI_userImgCanClick();
        SystemHint.Find("Message").GetComponent<Text>().text = "自卑技能发动、使用黑桃花色的牌让对方一名球员命中下降1点！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // Yes starts disabled in both cases. With a qualifying card, ZIBEI_CardClick enables it
        // once a card is raised and a slot is marked; with none, the message tells the player to
        // cancel.
        if (num == 0)
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            SystemHint.Find("Message").GetComponent<Text>().text = "没有黑桃花色卡牌发动技能，点击取消继续出牌！";
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(
            () =>
            {
                Skill_ZIBEI_OK_Button();
            });
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(
            () =>
            {
                Skill_NO_Button(32);
            });
    }
    /// <summary>
    /// 自卑技能，点击黑桃卡牌抬起
    /// </summary>
    /// <param name="card"></param>
    public void ZIBEI_CardClick(Transform card)
    {
        // Single selection: clicking an unraised card lowers every raised card and raises this
        // one. Clicking the raised card leaves it up, so at most one card is raised.
        if (card.position.y < MoveHeigth)
        {
            foreach (var item in MySelfCard)
            {
                Transform cards = (Transform)item;
                if (cards.position.y > MoveHeigth)
                {
                    cards.transform.position = new Vector3(cards.transform.position.x, cards.transform.position.y - 20 * (Screen.width / 1334f), cards.transform.position.z);
                }
            }
            card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20 * (Screen.width / 1334f), card.transform.position.z);
        }
        // Yes follows the same rule as in BUSHU_CardCanManyClick: it needs a raised card and a
        // marked slot.
        int jisuan = 0;
        foreach (var item in MySelfCard)
        {
            Transform mycard = (Transform)item;
            if (mycard.position.y > MoveHeigth)
            {
                jisuan++;
            }
        }
        if (jisuan > 0)
        {
            int num = 0;
            for (int i = 1; i < 7; i++)
            {
                string Playerid = string.Format("Player{0}", i);
                if (Main.Find(Playerid + "/userImg").Find("mySelect(Clone)") != null)
                {
                    num++;
                }
            }
            if (num > 0)
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
            }
            else
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
            }
        }
        else
        {
            SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
        }
        GameObject Root = GameObject.Find("Root");
        if (Root != null)
        {
            Music music = Root.GetComponent<Music>();
            music.PlayEffectMusic(22);//播出牌声
        }
    }
    /// <summary>
    /// 确认发动自卑技能
    /// </summary>
    public void Skill_ZIBEI_OK_Button()
    {
        // Target lookup works as in BUSHU_Skill_OK_Button; toPlayerID stays 0 when no slot is
        // marked.
        int toPlayerID = 0;
        for (int i = 1; i < 7; i++)
        {
            string Playerid = string.Format("Player{0}", i);
            if (Main.Find(Playerid + "/userImg").Find("mySelect(Clone)") != null)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (data.matcRoom.UserInfoList[j].userName == Main.Find(Playerid).Find("name/UserName").GetComponent<Text>().text)
                    {
                        toPlayerID = data.matcRoom.UserInfoList[j].ID;
                        DestroyImmediate(Main.Find(Playerid + "/userImg").Find("mySelect(Clone)").gameObject);
                        break;
                    }
                }
            }
        }
        // A separate message is sent for each raised card, carrying my ID, the target ID, the
        // number and the suit. With the single selection above that is normally one message, and
        // none if no card is raised.
        foreach (var item in MySelfCard)
        {
            Transform mycard = (Transform)item;
            if (mycard.transform.position.y > MoveHeigth)
            {
                string CardName = mycard.name;
                char[] cardname = new char[1];
                CardName.CopyTo(5, cardname, 0, 1);
                string cardnames = new string(cardname);
                var result = 0;
                int.TryParse(cardnames, out result);
                char[] cardcolor = new char[1];
                CardName.CopyTo(7, cardcolor, 0, 1);
                string cardcolors = new string(cardcolor);
                var colorint = 0;
                int.TryParse(cardcolors, out colorint);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_ZIBEISkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(toPlayerID);
                protocol.AddInt(result);
                protocol.AddInt(colorint);
                NetMgr.srvConn.Send(protocol);
            }
        }
        // ChangeUserClick(1) runs first, then the prompt closes and its shared labels are
        // restored.
        ChangeUserClick(1);
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
}
