/*
 * Handles the Yes and No buttons of the SystemHint dialog while cards are being played, and turns
 * the raised cards into protocol messages sent through NetMgr.srvConn. A card counts as selected
 * when its position.y is above MoveHeigth, and its two ids are single digits read from characters
 * 5 and 7 of its object name. The target player is the one whose portrait under Main carries a
 * "mySelect(Clone)" marker, and that player is resolved to an ID through
 * data.matcRoom.UserInfoList by matching displayed names. Each handler hides the dialog, sends or
 * restores, resets the card buttons in MySelfCard, and plays sound effect 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class GameLayout : PanelBase
{
    /// <summary>
    /// 是
    /// </summary>
    /// <param name="CardType">传递的卡牌类型 1传球 卡牌 2射门卡牌</param>
    public void Yes_Btn(int CardType)
    {
        //设置为可以继续点击
        SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
        // Both buttons are re-enabled before the dialog hides because the three-zone hint branch
        // below leaves Yes disabled, and nothing else in these handlers turns it back on.
        SystemHint.transform.Find("No").GetComponent<Button>().interactable = true;

        //隐藏系统提示
        SystemHint.gameObject.SetActive(false);

        //如果为传球卡
        if (CardType == 1)
        {
            // If no portrait has the selection marker, UserID stays 0, and that 0 is what the pass
            // message sends as the target.
            int UserID = 0;//获取选 中的球员ID

            //传球区域
            int CanPassBallArea = 0;//1可传 2不可传


            // Portraits Player1 to Player6 are checked in order and the first marked one wins. Its
            // displayed name is matched against the room entries, and with duplicate names the
            // first entry wins.
            for (int i = 1; i < 7; i++)
            {
                string Player = string.Format("Player{0}", i);
                if (Main.Find(Player + @"/userImg").Find("mySelect(Clone)") != null)
                {
                    //找到选中玩家的头像图
                    string name = Main.Find(Player).Find("name/UserName").GetComponent<Text>().text;
                    for (int j = 0; j < 6; j++)
                    {
                        // Indexes 0 to 5 are read directly, so a UserInfoList with fewer than six
                        // entries throws here and in the later loops.
                        if (data.matcRoom.UserInfoList[j].userName == name)
                        {
                            UserID = data.matcRoom.UserInfoList[j].ID;
                            break;
                        }
                    }
                    break;//跳出循环

                }
            }
            // These stay -1 when no card is raised. When several are raised, the last one in
            // hierarchy order overwrites the earlier ones.
            int Card1 = -1;
            int Card2 = -1;
            //找到所有选中的卡牌 id
            foreach (Transform Child in MySelfCard)
            {
                if (Child.transform.position.y > MoveHeigth)
                {
                    // A name like "Card_1_3" gives Card1 = 1 and Card2 = 3. A non-digit at either
                    // position fails TryParse and yields 0, and a name shorter than eight
                    // characters makes CopyTo throw.
                    string tmp = Child.name;
                    char[] temp1 = new char[1];
                    tmp.CopyTo(5, temp1, 0, 1);
                    string id1 = new string(temp1);
                    int id2 = 0;
                    int.TryParse(id1, out id2);
                    Card1 = id2;

                    char[] temp2 = new char[1];
                    tmp.CopyTo(7, temp2, 0, 1);
                    string id3 = new string(temp2);
                    int id4 = 0;
                    int.TryParse(id3, out id4);
                    Card2 = id4;
                }
            }


            // CanPassBallArea first holds the target's Region and is then overwritten with the
            // verdict, 1 to allow the pass or 2 to block it.
            int MyAreaID = 0;
            int MyMarkID = 0;
            //判断传球区域
            for (int i = 0; i < 6; i++)
            {
                if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
                {
                    MyAreaID = data.matcRoom.UserInfoList[i].Region;
                    MyMarkID = data.matcRoom.UserInfoList[i].MakerState;
                }
                if (UserID == data.matcRoom.UserInfoList[i].ID)
                {
                    CanPassBallArea = data.matcRoom.UserInfoList[i].Region;
                }
            }

            // A pass is blocked only when the sender is in Region 3, the target is in Region 1,
            // and the sender's MakerState is not 3. For example, Region 3 to Region 1 with
            // MakerState 2 gives 2, and with MakerState 3 it gives 1. Any other combination gives
            // 1.
            if (MyAreaID == 3)
            {
                //三区传后方
                if (CanPassBallArea == 1)
                {
                    if (MyMarkID == 3)
                    {
                        //传球为封堵
                        CanPassBallArea = 1;
                    }
                    else
                    {
                        CanPassBallArea = 2;
                    }
                }
                else
                {
                    CanPassBallArea = 1;
                }
            }
            else
            {
                CanPassBallArea = 1;
            }


            //三区传后场提示
            for (int i = 0; i < 6; i++)
            {
                // A sender whose RoleID is 1 is always allowed to pass, whatever the region check
                // decided.
                if (data.MyUser.ID == data.matcRoom.UserInfoList[i].ID && data.matcRoom.UserInfoList[i].RoleID == 1)
                {
                    CanPassBallArea = 1;
                    break;
                }
            }



            // Fields go out in this order: command string, own ID, target ID, card count 1, a
            // constant 0, then the card pair. The receiver reads them positionally, so the order
            // cannot change.
            if (CanPassBallArea == 1)
            {
                //发送消息传球
                ProtocolBytes RegPro = new ProtocolBytes();

                //出牌协议
                RegPro.AddString("CSRoom_QDCQXY");
                RegPro.AddInt(data.MyUser.ID);//自己的ID
                RegPro.AddInt(UserID);//玩家id

                RegPro.AddInt(1); //出牌数量

                RegPro.AddInt(0);
                for (int j = 0; j < 1; j++)
                {
                    RegPro.AddInt(Card1);
                    RegPro.AddInt(Card2);
                }


                // After sending, every card is greyed, made non-interactive and stripped of
                // listeners until other code rebinds them.
                NetMgr.srvConn.Send(RegPro);


                //设置卡牌不能选中
                foreach (Transform child in MySelfCard)
                {
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                    child.GetComponent<Button>().interactable = false;
                    child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);

                }
            }
            else
            {
                //还原卡牌
                foreach (Transform child in MySelfCard)
                {
                    //上升的还回来
                    if (child.position.y > MoveHeigth)
                    {
                        // The card is lowered by 20 units scaled by Screen.width / 1334, so a
                        // 1334-wide screen moves it 20 units and a 667-wide screen moves it 10.
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                    }

                    // Only cards whose first id digit is 1 get CardOnClick bound again. Other
                    // cards keep whatever listeners they already had.
                    string tmp = child.name;
                    char[] temp1 = new char[1];
                    tmp.CopyTo(5, temp1, 0, 1);
                    string id1 = new string(temp1);
                    int id2 = 0;
                    int.TryParse(id1, out id2);

                    //监听卡牌的选择状态
                    if (id2 == 1)
                    {
                        child.GetComponent<Button>().onClick.RemoveAllListeners();
                        child.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            CardOnClick(child.gameObject);//点击卡牌
                        });
                    }

                }

                //提示传三区后场传球提示
                SystemHint.Find("Message").GetComponent<Text>().text = "位于三分区的球员，摆脱盯防后方可向禁区球员传球。";

                // Yes gets XJQCQ_Yes but stays disabled, so QUXIAOCHUANQIU through No is the only
                // choice until code re-enables Yes.
                SystemHint.gameObject.SetActive(true);
                //允许继续传球
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;

                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
                {
                    XJQCQ_Yes();
                });

                //玩家不想传球
                SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("No").GetComponent<Button>().interactable = true;

                SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
                {
                    QUXIAOCHUANQIU();
                });


            }

            //去掉玩家选中职位
            for (int i = 1; i < 7; i++)
            {
                string Player = string.Format("Player{0}", i);
                // GameObject.Find searches the whole scene for an active marker, so the six passes
                // remove up to six markers. DestroyImmediate is needed because a deferred Destroy
                // would let the next Find in the same frame return the same marker.
                GameObject temp = GameObject.Find("mySelect(Clone)");
                if (temp != null)
                {
                    DestroyImmediate(temp);
                }

            }

            ChangeUserClick(1);

        }
        //如果为射门牌
        else
        {
            // The shoot path reads the raised card the same way as the pass path, with -1 meaning
            // none.
            int tmp1 = -1;
            int tmp2 = -1;

            //找到所有选中的卡牌 id
            foreach (Transform Child in MySelfCard)
            {
                if (Child.transform.position.y > MoveHeigth)
                {
                    string tmp = Child.name;
                    char[] temp1 = new char[1];
                    tmp.CopyTo(5, temp1, 0, 1);
                    string id1 = new string(temp1);
                    int id2 = 0;
                    int.TryParse(id1, out id2);
                    tmp1 = id2;

                    char[] temp2 = new char[1];
                    tmp.CopyTo(7, temp2, 0, 1);
                    string id3 = new string(temp2);
                    int id4 = 0;
                    int.TryParse(id3, out id4);
                    tmp2 = id4;
                }
            }
            //发送消息传球
            ProtocolBytes SendMessage = new ProtocolBytes();
            // The shot message has no target ID: command, own ID, count 1, a constant 0, then the
            // card pair.
            SendMessage.AddString("CSRoom_OutCard");

            SendMessage.AddInt(data.MyUser.ID);
            SendMessage.AddInt(1);

            SendMessage.AddInt(0);

            for (int i = 0; i < 1; i++)
            {
                SendMessage.AddInt(tmp1);
                SendMessage.AddInt(tmp2);
            }

            NetMgr.srvConn.Send(SendMessage);

            //重新设置卡牌点击
            foreach (Transform child in MySelfCard)
            {
                // The net effect of this sequence is that each card stays greyed but becomes
                // clickable again with a single CardOnClick listener.
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().interactable = false;
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);


                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() =>
                {
                    CardOnClick(child.gameObject);//点击卡牌
                });

                child.GetComponent<Button>().interactable = true;
            }
        }


        //播放音效
        GameObject tmp11 = GameObject.Find("Root");
        // Only the existence of Root is checked. If Root has no Music component, GetComponent
        // returns null and the call throws.
        if (tmp11 != null)
        {
            Music Tmp = tmp11.GetComponent<Music>();
            Tmp.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 不是
    /// </summary>
    public void No_Btn()
    {
        //设置为可以继续点击
        SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
        // Re-enabling here restores a Yes button that the three-zone hint branch disabled.
        SystemHint.transform.Find("No").GetComponent<Button>().interactable = true;

        //隐藏系统提示
        SystemHint.gameObject.SetActive(false);

        //还原卡牌
        foreach (Transform child in MySelfCard)
        {
            //上升的还回来
            if (child.position.y > MoveHeigth)
            {
                // The same screen-scaled 20-unit drop as in the pass branch puts every raised card
                // back, which also clears the selection that the y > MoveHeigth checks rely on.
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
        }
        //重新设置卡牌点击
        foreach (Transform child in MySelfCard)
        {
            // Each card is greyed but left interactable with exactly one CardOnClick listener.
            // RemoveAllListeners comes before AddListener so that repeated cancels do not stack
            // handlers.
            child.GetComponent<Button>().interactable = true;
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);


            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().onClick.AddListener(() =>
            {
                CardOnClick(child.gameObject);//点击卡牌
            });

            child.GetComponent<Button>().interactable = true;
        }

        //去掉玩家选中职位
        for (int i = 1; i < 7; i++)
        {
            string Player = string.Format("Player{0}", i);
            // This is the same global marker cleanup as in Yes_Btn, and DestroyImmediate lets each
            // pass find a different marker.
            GameObject tmp = GameObject.Find("mySelect(Clone)");
            if (tmp != null)
            {
                DestroyImmediate(tmp);
            }

        }


        ChangeUserClick(1);

        //播放音效
        GameObject tmp1 = GameObject.Find("Root");
        if (tmp1 != null)
        {
            Music Tmp = tmp1.GetComponent<Music>();
            Tmp.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// The caller builds SendMessage, and PromptVal decides how it is finished. Cases 1 and 25 send
    /// it unchanged, cases 2 and 7 append count 1, a 0 and the raised card pair before sending, and
    /// any other value only logs and sends nothing.
    /// </summary>
    public void Yes_Btn(int PromptVal, ProtocolBytes SendMessage)
    {
        //设置为可以继续点击
        SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
        SystemHint.transform.Find("No").GetComponent<Button>().interactable = true;

        //隐藏系统提示
        SystemHint.gameObject.SetActive(false);

        // For example, PromptVal 2 with a card named "Card_1_3" raised appends 1, 0, 1, 3 to the
        // caller's message.
        switch (PromptVal)
        {
            case 1: //传错方向传球，只能在 前场向中场传球
                NetMgr.srvConn.Send(SendMessage);
                break;
            case 2://由中场向前场传球 传多余牌
                SystemHint.gameObject.SetActive(false);
                // As in the other handlers, -1 is sent when no card is above MoveHeigth.
                int Card1 = -1;
                int Card2 = -1;
                //找到所有选中的卡牌 id
                foreach (Transform Child in MySelfCard)
                {
                    if (Child.transform.position.y > MoveHeigth)
                    {
                        string tmpName = Child.name;
                        char[] temp1 = new char[1];
                        tmpName.CopyTo(5, temp1, 0, 1);
                        string id1 = new string(temp1);
                        int id2 = 0;
                        int.TryParse(id1, out id2);
                        Card1 = id2;

                        char[] temp2 = new char[1];
                        tmpName.CopyTo(7, temp2, 0, 1);
                        string id3 = new string(temp2);
                        int id4 = 0;
                        int.TryParse(id3, out id4);
                        Card2 = id4;
                    }
                }

                // These fields go after whatever the caller already wrote, so the caller must stop
                // exactly where the count field is expected.
                SendMessage.AddInt(1);//传1张普通牌
                SendMessage.AddInt(0);
                SendMessage.AddInt(Card1);
                SendMessage.AddInt(Card2);


                //设置卡牌设置为可点击状态
                foreach (Transform child in MySelfCard)
                {

                    // This rebinding is undone by the loop after the switch, which runs for every
                    // case.
                    child.GetComponent<Button>().interactable = false;
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                    child.GetComponent<Button>().onClick.RemoveAllListeners();

                    child.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        CardOnClick(child.gameObject);//点击卡牌
                    });

                    child.GetComponent<Button>().interactable = true;
                }


                NetMgr.srvConn.Send(SendMessage);
                break;
            case 7:
                SystemHint.gameObject.SetActive(false);
                int tmp3 = -1;
                int tmp4 = -1;
                //找到所有选中的卡牌 id
                foreach (Transform Child in MySelfCard)
                {
                    if (Child.transform.position.y > MoveHeigth)
                    {
                        string tmpName = Child.name;
                        char[] temp1 = new char[1];
                        tmpName.CopyTo(5, temp1, 0, 1);
                        string id1 = new string(temp1);
                        int id2 = 0;
                        int.TryParse(id1, out id2);
                        tmp3 = id2;

                        char[] temp2 = new char[1];
                        tmpName.CopyTo(7, temp2, 0, 1);
                        string id3 = new string(temp2);
                        int id4 = 0;
                        int.TryParse(id3, out id4);
                        tmp4 = id4;
                    }
                }
                //发送消息传球
                SendMessage.AddInt(1);
                SendMessage.AddInt(0);
                for (int i = 0; i < 1; i++)
                {
                    SendMessage.AddInt(tmp3);
                    SendMessage.AddInt(tmp4);
                }


                //设置卡牌设置为可点击状态
                foreach (Transform child in MySelfCard)
                {

                    child.GetComponent<Button>().interactable = false;
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                    child.GetComponent<Button>().onClick.RemoveAllListeners();

                    child.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        CardOnClick(child.gameObject);//点击卡牌
                    });

                    child.GetComponent<Button>().interactable = true;
                }

                NetMgr.srvConn.Send(SendMessage);
                break;
            case 25://站位冲突转换球权
                NetMgr.srvConn.Send(SendMessage);
                break;
            default:
                // For an unknown value nothing is sent, but the dialog is still hidden and the
                // cards are still locked below.
                Debug.Log("未知协议！");
                break;

        }

        //设置卡牌不能选中
        foreach (Transform child in MySelfCard)
        {
            // Because this runs after every case, all cards end up disabled, grey and without
            // listeners, including those rebound in cases 2 and 7.
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().interactable = false;
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
        }

        //播放音效
        GameObject tmp = GameObject.Find("Root");
        // As in the other handlers, only Root is null-checked before the Music component is used.
        if (tmp != null)
        {
            Music Tmp = tmp.GetComponent<Music>();
            Tmp.PlayEffectMusic(0);
        }
    }

    public void No_Btn(ProtocolBytes SendMessage)
    {
        // The local card and marker state is reset before the caller's prebuilt message is sent.
        No_Btn();

        NetMgr.srvConn.Send(SendMessage);
    }

    /// <summary>
    /// 不是
    /// </summary>
    public void No_Btn(ProtocolBytes SendMessage, string str)
    {
        // QuitSKillUserCardCanOut(1) runs before the general No_Btn reset, so the reset's
        // rebinding of card clicks comes last.
        QuitSKillUserCardCanOut(1);
        No_Btn();

        NetMgr.srvConn.Send(SendMessage);
    }

}
