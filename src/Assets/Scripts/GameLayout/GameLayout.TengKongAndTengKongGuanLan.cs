/*
 * Drives the hand-card interface for two skills on the GameLayout panel. One lets the local player
 * pick a hand card whose colour code is 1 or 3 and whose type is not 5. The other picks a fixed
 * combination of cards, and the size of that combination depends on the player's Region. Each
 * skill has a preparation method that lowers previously raised cards, re-binds every card button,
 * raises a starting selection and shows the SystemHint dialog, plus a confirm method bound to the
 * dialog's Yes button. The confirm methods read back which cards are raised, decode each card's
 * type and colour from its object name, and send them to the server through NetMgr.srvConn. A card
 * counts as selected only because its y position is above MoveHeigth, so every raise must be
 * matched by a lowering of the same offset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameLayout : PanelBase {

    /***腾空****/
    private void TENGKONG(int Parameter)
    {
        // Prepares the TENGKONG skill by walking MySelfCard once, resetting and re-binding each
        // card, and then setting up SystemHint. ChangeShow counts raised eligible cards and never
        // exceeds 1, because only the first eligible card in child order is lifted.
        int ChangeShow = 0;
        //此判断去掉自己上次抬起的牌
        foreach (Transform child in MySelfCard)
        {
            // A card above MoveHeigth is treated as raised, and it is lowered by the same offset
            // used to raise it. The offset scales with screen width: at 1334 pixels wide it is 20
            // units, at 2668 it is 40.
            if (child.position.y > MoveHeigth)
            {
                child.transform.position = new Vector3(child.transform.position.x, 
                    child.transform.position.y - 20 * (Screen.width/1334F), child.transform.position.z);
            }
            // Listeners are cleared before either branch adds one, so running this method again
            // does not stack handlers on a card.
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            string name = child.name;
            char[] namechar = new char[1];
            // The card type is the single character at index 5 of the object name, and the colour
            // is the character at index 7. CopyTo throws if the name is shorter than eight
            // characters, and a non-digit character makes TryParse give 0.
            name.CopyTo(5,namechar, 0, 1);
            string CardName = new string(namechar);
            int CardNames = 0;
            int.TryParse(CardName, out CardNames);
            char[] colorchar = new char[1];
            name.CopyTo(7, colorchar, 0, 1);
            string CardColor = new string(colorchar);
            int CardColors = 0;
            int.TryParse(CardColor, out CardColors);
            // A card is eligible when its type is not 5 and its colour code is 1 or 3, which the
            // hint text below calls red. For example, type 2 with colour 3 qualifies, but type 5
            // with colour 1 does not.
            if (CardNames != 5 && (CardColors == 1 || CardColors == 3))
            {
                //重复了先先去掉点击事件在加入
                child.GetComponent<Button>().onClick.AddListener(() => { Skill_CardClick(child); }); ;
                // A full white tint marks an eligible card. The grey tint of 0.68 in the other
                // branch marks cards that keep the ordinary CardOnClick handler.
                child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                child.GetComponent<Button>().interactable = true;
                // Only the first eligible card is lifted, which gives Skill_TENGKONG_OK_Button a
                // default selection to read if the player confirms at once.
                if (ChangeShow == 0) //抬起第一张可用的牌
                {
                    child.transform.position = new Vector3(child.transform.position.x,
                    child.transform.position.y + 20 * (Screen.width / 1334F), child.transform.position.z);
                    ChangeShow++;
                }
            }
            else
            {
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68F, 0.68F, 0.68F);
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(() =>
                {
                       CardOnClick(child.gameObject);
                });
                child.GetComponent<Button>().interactable = true;
            }
        }
        //技能发动提示
        SystemHint.Find("Message").GetComponent<Text>().text = "腾空技能发动、任意红色非“跳跃”手牌当跳跃牌！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // The Yes handler is cleared before it is re-added, so repeated calls still leave exactly
        // one confirm handler.
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_TENGKONG_OK_Button(); }); ;
        // Finds the local player's seat among Player1 to Player6 by matching the displayed user
        // name. If no seat matches, Yes keeps whatever interactable state it already had.
        for (int i = 1; i < 7; i++)
        {
            string PlayerChild = string.Format("Player{0}", i);
            if (Main.Find(PlayerChild).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                // When no eligible card was raised, Yes is disabled and the message tells the
                // player to cancel and continue playing cards.
                if (ChangeShow == 0)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "没有红色非“跳跃”卡牌不能发动技能，点击取消继续出牌！";
                }
                else
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                }
            }
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        // Both branches enable the No button, so Parameter makes no difference to the dialog here.
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        // The No handler is rebuilt on every call and passes 56 to Skill_NO_Button.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => { Skill_NO_Button(56); });
    }
    //腾空发动技能
    public void Skill_TENGKONG_OK_Button()
    {
        // Confirms TENGKONG by sending each card still above MoveHeigth as its own
        // CSRoom_TENGKONGSkill message. Normally that is the single card raised by TENGKONG or by
        // a later card click. If no card is raised, nothing is sent but the dialog still closes.
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string name = child.name;
                char[] namechar = new char[1];
                name.CopyTo(5, namechar, 0, 1);
                string CardName = new string(namechar);
                int CardNames = 0;
                int.TryParse(CardName, out CardNames);

                char[] colorchar = new char[1];
                name.CopyTo(7, colorchar, 0, 1);
                string CardColor = new string(colorchar);
                int CardColors = 0;
                int.TryParse(CardColor, out CardColors);
                // The message holds the command string followed by three ints in a fixed order:
                // user ID, card type, card colour. The receiving side has to read them in that
                // same order.
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_TENGKONGSkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(CardNames);
                protocol.AddInt(CardColors);
                NetMgr.srvConn.Send(protocol);
            }
        }
        // Closing the dialog also restores the default confirm and cancel labels on its two
        // buttons.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }

    #region --腾空灌篮——
    //腾空灌篮技能提示
    private bool TENGKONGGUANLAN(int Parameter)
    {
        // Prepares TENGKONGGUANLAN and returns whether the automatic pick formed a complete set.
        // Region 3 needs one type-0 card, two type-3 cards and one black card. Region 2 needs one
        // type-0, one type-3 and one black card. Region 1 needs one type-0 and one black card. The
        // return value ignores the defence-state check further down, so it can be true while Yes
        // is disabled.
        bool TENGKONGGUANLAN = false;
        int TOU = 0;//投篮
        int JIAJIAN1 = 0;//加减
        int SUIJI = 0;//随机
        int TotalCount = 0;//总数
        int ZUOBIAO = 0;
        // Reads the local player's Region from the first six entries of UserInfoList by user ID.
        // If no entry matches, ZUOBIAO stays 0, none of the three region branches runs, and the
        // method returns false.
        for (int m = 0; m < 6; m++)
        {
            if (data.matcRoom.UserInfoList[m].ID == data.MyUser.ID)
            {
                ZUOBIAO = data.matcRoom.UserInfoList[m].Region;
                break;
            }
        }
        // Every raised card is lowered first, so only the picks made by this method count as the
        // selection.
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                child.transform.position = new Vector3(child.transform.position.x,
                    child.transform.position.y - 20 * (Screen.width / 1334F), child.transform.position.z);
            }
        }
        // In the region 3 branch, each card is tested in a fixed order: type 0, then type 3, then
        // black colour (0 or 2). A black type-0 or type-3 card therefore fills its type slot
        // before it can be taken as the black card. Once a type slot is full, further cards of
        // that type fall through to the colour test.
        if (ZUOBIAO == 3)
        {
            foreach (Transform child in MySelfCard)
            {
                string name = child.name;
                // The -1 start value does not survive TryParse, which writes 0 on failure, so a
                // non-digit type character is read as type 0.
                int CardName = -1;
                char[] namechar = new char[1];
                name.CopyTo(5, namechar, 0, 1);
                string CardNamestr = new string(namechar);
                int.TryParse(CardNamestr, out CardName);

                int CardColors = 0;
                char[] colorchar = new char[1];
                name.CopyTo(7, colorchar, 0, 1);
                string CardColor = new string(colorchar);
                int.TryParse(CardColor, out CardColors);
                child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                child.GetComponent<Button>().interactable = true;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                if (CardName == 0 && TOU == 0) //投篮
                {
                    child.transform.position = new Vector3(child.transform.position.x,
                    child.transform.position.y + 20 * (Screen.width / 1334F), child.transform.position.z);
                    TOU = TOU + 1;
                    TotalCount = TotalCount + 1;
                    // Auto-raised type cards are made non-interactable so the player cannot click
                    // them out of the set. Only black cards get click handlers.
                    child.GetComponent<Button>().interactable = false;
                }
                else if (CardName == 3 && JIAJIAN1 <= 1) //加速
                {
                    child.transform.position = new Vector3(child.transform.position.x,
                    child.transform.position.y + 20 * (Screen.width / 1334F), child.transform.position.z);
                    JIAJIAN1 = JIAJIAN1 + 1;
                    TotalCount = TotalCount + 1;
                    child.GetComponent<Button>().interactable = false;
                }
                else if (CardColors == 0 || CardColors == 2) //黑色
                {
                    // The first black card is raised and counted. It, and every later black card,
                    // is bound to LINGDONGGUANLAN_CardClick with argument 4, the value this region
                    // uses.
                    if (SUIJI == 0)
                    {
                        child.transform.position = new Vector3(child.transform.position.x,
                        child.transform.position.y + 20 * (Screen.width / 1334F), child.transform.position.z);
                        SUIJI = SUIJI + 1;
                        TotalCount = TotalCount + 1;

                        child.GetComponent<Button>().onClick.AddListener(() => { LINGDONGGUANLAN_CardClick(child, 4); }); ;
                        child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                        child.GetComponent<Button>().interactable = true;
                    }
                    else if (CardColors == 0 || CardColors == 2)
                    {
                        // SUIJI never goes above 1, so this condition holds for every black card
                        // after the first.
                        if (SUIJI == 1)
                        {
                            //重复了先先去掉点击事件在加入
                            child.GetComponent<Button>().onClick.AddListener(() => { LINGDONGGUANLAN_CardClick(child, 4); }); ;
                            child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                            child.GetComponent<Button>().interactable = true;
                        }
                        else
                        {
                            child.Find("CardName").GetComponent<Image>().color = new Color(0.68F, 0.68F, 0.68F);
                            child.GetComponent<Button>().interactable = true;
                        }
                    }
                }
                else
                {
                    // Cards that fit no slot are greyed out and keep no listener.
                    child.Find("CardName").GetComponent<Image>().color = new Color(0.68F, 0.68F, 0.68F);
                    child.GetComponent<Button>().interactable = true;
                }
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "选择“投篮”牌、“加速”牌、“加速”牌和另外1张黑色手牌发动“腾空”进行灌篮！";
            SystemHint.gameObject.SetActive(true);
            // Example with (type, colour) pairs (0,1), (3,0), (3,2), (4,0), (4,2): the first four
            // are raised, giving TOU 1, JIAJIAN1 2, SUIJI 1 and TotalCount 4, so the set is
            // complete. The card (4,2) stays lowered but can be clicked. Only on success is Yes
            // rebound to Skill_TENGKONGGUANLAN_OK_Button; otherwise its listeners stay as they
            // were.
            if (TotalCount == 4 && TOU == 1 && JIAJIAN1 == 2 && SUIJI == 1) //成功发动
            {
                TENGKONGGUANLAN = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_TENGKONGGUANLAN_OK_Button(); }); ;

            }
        }
        // The region 2 branch mirrors region 3 but takes a single type-3 card (JIAJIAN1 == 0) and
        // passes 3 to LINGDONGGUANLAN_CardClick. A complete set here is three cards.
        if (ZUOBIAO == 2)
        {
            foreach (Transform child in MySelfCard)
            {
                string name = child.name;
                int CardName = -1;
                char[] namechar = new char[1];
                name.CopyTo(5, namechar, 0, 1);
                string CardNamestr = new string(namechar);
                int.TryParse(CardNamestr, out CardName);

                int CardColors = 0;
                char[] colorchar = new char[1];
                name.CopyTo(7, colorchar, 0, 1);
                string CardColor = new string(colorchar);
                int.TryParse(CardColor, out CardColors);
                child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                child.GetComponent<Button>().interactable = true;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                if (CardName == 0 && TOU == 0) //投篮
                {
                    child.transform.position = new Vector3(child.transform.position.x,
                    child.transform.position.y + 20 * (Screen.width / 1334F), child.transform.position.z);
                    child.GetComponent<Button>().interactable = false;
                    TOU = TOU + 1;
                    TotalCount = TotalCount + 1;

                }
                else if (CardName == 3 && JIAJIAN1 == 0) //加速
                {
                    child.transform.position = new Vector3(child.transform.position.x,
                    child.transform.position.y + 20 * (Screen.width / 1334F), child.transform.position.z);
                    child.GetComponent<Button>().interactable = false;
                    JIAJIAN1 = JIAJIAN1 + 1;
                    TotalCount = TotalCount + 1;
                }
                else if (CardColors == 0 || CardColors == 2) //黑色
                {
                    if (SUIJI == 0)
                    {
                        child.transform.position = new Vector3(child.transform.position.x,
                        child.transform.position.y + 20 * (Screen.width / 1334F), child.transform.position.z);
                        SUIJI = SUIJI + 1;
                        TotalCount = TotalCount + 1;

                        child.GetComponent<Button>().onClick.AddListener(() => { LINGDONGGUANLAN_CardClick(child, 3); }); ;
                        child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                        child.GetComponent<Button>().interactable = true;
                    }
                    else if (CardColors == 0 || CardColors == 2)
                    {
                        if (SUIJI == 1)
                        {
                            //重复了先先去掉点击事件在加入
                            child.GetComponent<Button>().onClick.AddListener(() => { LINGDONGGUANLAN_CardClick(child, 3); }); ;
                            child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                            child.GetComponent<Button>().interactable = true;
                        }
                        else
                        {
                            child.Find("CardName").GetComponent<Image>().color = new Color(0.68F, 0.68F, 0.68F);
                            child.GetComponent<Button>().interactable = true;
                        }
                    }
                }
                else
                {
                    child.Find("CardName").GetComponent<Image>().color = new Color(0.68F, 0.68F, 0.68F);
                    child.GetComponent<Button>().interactable = true;
                }
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "选择“投篮”牌、“加速”牌、“加速”牌和另外1张黑色手牌发动“腾空”进行灌篮！";
            SystemHint.gameObject.SetActive(true);
            // Example: (0,3), (3,1), (2,2) raises all three cards with TotalCount 3, so the set is
            // complete.
            if (TotalCount == 3 && TOU == 1 && JIAJIAN1 == 1 && SUIJI == 1) //成功发动
            {
                TENGKONGGUANLAN = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_TENGKONGGUANLAN_OK_Button(); }); ;
            }
        }
        // Region 1 has no type-3 slot, so a type-3 card is judged only by colour. A complete set
        // is one type-0 card and one black card, and the black-card handlers receive argument 2.
        if (ZUOBIAO == 1)
        {
            foreach (Transform child in MySelfCard)
            {
                string name = child.name;
                int CardName = -1;
                char[] namechar = new char[1];
                name.CopyTo(5, namechar, 0, 1);
                string CardNamestr = new string(namechar);
                int.TryParse(CardNamestr, out CardName);

                int CardColors = 0;
                char[] colorchar = new char[1];
                name.CopyTo(7, colorchar, 0, 1);
                string CardColor = new string(colorchar);
                int.TryParse(CardColor, out CardColors);
                child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                child.GetComponent<Button>().interactable = true;
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                if (CardName == 0 && TOU == 0) //投篮
                {
                    child.transform.position = new Vector3(child.transform.position.x,
                    child.transform.position.y + 20 * (Screen.width / 1334F), child.transform.position.z);
                    child.GetComponent<Button>().interactable = false;
                    TOU = TOU + 1;
                    TotalCount = TotalCount + 1;

                }
                else if (CardColors == 0 || CardColors == 2) //黑色
                {
                    if (SUIJI == 0)
                    {
                        child.transform.position = new Vector3(child.transform.position.x,
                        child.transform.position.y + 20 * (Screen.width / 1334F), child.transform.position.z);
                        SUIJI = SUIJI + 1;
                        TotalCount = TotalCount + 1;

                        child.GetComponent<Button>().onClick.AddListener(() => { LINGDONGGUANLAN_CardClick(child, 2); }); ;
                        child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                        child.GetComponent<Button>().interactable = true;
                    }
                    else if (CardColors == 0 || CardColors == 2)
                    {
                        if (SUIJI == 1)
                        {
                            //重复了先先去掉点击事件在加入
                            child.GetComponent<Button>().onClick.AddListener(() => { LINGDONGGUANLAN_CardClick(child, 2); }); ;
                            child.Find("CardName").GetComponent<Image>().color = new Color(1F, 1F, 1F);
                            child.GetComponent<Button>().interactable = true;
                        }
                        else
                        {
                            child.Find("CardName").GetComponent<Image>().color = new Color(0.68F, 0.68F, 0.68F);
                            child.GetComponent<Button>().interactable = true;
                        }
                    }
                }
                else
                {
                    child.Find("CardName").GetComponent<Image>().color = new Color(0.68F, 0.68F, 0.68F);
                    child.GetComponent<Button>().interactable = true;
                }
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "选择“投篮”牌、“加速”牌、“加速”牌和另外1张黑色手牌发动“腾空”进行灌篮！";
            SystemHint.gameObject.SetActive(true);
            // Example: (3,0) then (0,1). The first card is black and is taken as the black card
            // (SUIJI 1), the second fills the type-0 slot, TotalCount reaches 2, and the set is
            // complete.
            if (TotalCount == 2 && TOU == 1 && SUIJI == 1) //成功发动
            {
                TENGKONGGUANLAN = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_TENGKONGGUANLAN_OK_Button(); }); ;
            }
        }
        
         // Finds the local seat again by user name and applies the final gating. Yes can only stay
         // enabled when that seat's state text equals 摆脱盯防.
         for (int i = 1; i < 7; i++)
         {
             string PlayerChild = string.Format("Player{0}", i);
             if (Main.Find(PlayerChild).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
             {
                 // When the state text differs, Yes is disabled and the selection is undone.
                 // Raised cards are lowered, and every card loses its listeners, including the
                 // black-card handlers bound above.
                 if (Main.Find(PlayerChild).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")
                 {
                     SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                     SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动技能，点击取消继续出牌！";
                     foreach (Transform child in MySelfCard)
                     {
                         if (child.transform.position.y > MoveHeigth)
                         {
                             child.transform.position = new Vector3(child.transform.position.x,
                                 child.transform.position.y - 20 * (Screen.width / 1334F), child.transform.position.z);
                         }
                          child.GetComponent<Button>().interactable = true;
                          child.GetComponent<Button>().onClick.RemoveAllListeners();
                     }
                 }
                 else if (ZUOBIAO == 3) 
                 {
                     // Each slot is capped, so reaching the region's count (4, 3 or 2) means every
                     // slot is filled, matching the success test above. A lower count gets the
                     // same rollback as the state check.
                     if (TotalCount < 4)
                     {
                         SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                         SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
                         foreach (Transform child in MySelfCard)
                         {
                             if (child.transform.position.y > MoveHeigth)
                             {
                                 child.transform.position = new Vector3(child.transform.position.x,
                                     child.transform.position.y - 20 * (Screen.width / 1334F), child.transform.position.z);
                             }
                              child.GetComponent<Button>().interactable = true;
                              child.GetComponent<Button>().onClick.RemoveAllListeners();
                         }
                     }
                     else
                     {
                         // Yes is enabled only on this full path. Its listener was bound earlier,
                         // in the success block of the same region.
                         SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                     }
                 }
                 else if (ZUOBIAO == 2) 
                 {
                     if (TotalCount < 3)
                     {
                         SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                         SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
                         foreach (Transform child in MySelfCard)
                         {
                             if (child.transform.position.y > MoveHeigth)
                             {
                                 child.transform.position = new Vector3(child.transform.position.x,
                                     child.transform.position.y - 20 * (Screen.width / 1334F), child.transform.position.z);
                             }
                              child.GetComponent<Button>().interactable = true;
                              child.GetComponent<Button>().onClick.RemoveAllListeners();
                         }
                     }
                     else
                     {
                         SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                     }
                 }
                 else if (ZUOBIAO == 1) 
                 {
                     if (TotalCount < 2)
                     {
                         SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                         SystemHint.Find("Message").GetComponent<Text>().text = "牌数不足不能发动技能，点击取消继续出牌！";
                         foreach (Transform child in MySelfCard)
                         {
                             if (child.transform.position.y > MoveHeigth)
                             {
                                 child.transform.position = new Vector3(child.transform.position.x,
                                     child.transform.position.y - 20 * (Screen.width / 1334F), child.transform.position.z);
                             }
                              child.GetComponent<Button>().interactable = true;
                              child.GetComponent<Button>().onClick.RemoveAllListeners();
                         }
                     }
                     else
                     {
                         SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                     }
                 }
             }
         }

        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        // Both branches enable the No button, so Parameter makes no difference to the dialog here.
        if (Parameter == 1)
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
        else
        {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        }
       
        // The No handler is rebuilt on every call and passes 63 to Skill_NO_Button.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => { Skill_NO_Button(63); });

        // The returned value was fixed by the region branch and is not changed by the seat-state
        // check.
        return TENGKONGGUANLAN;
    }
    //腾空灌篮技能发动
    public void Skill_TENGKONGGUANLAN_OK_Button()
    {
        // Confirms TENGKONGGUANLAN by collecting every raised card as a CardClass in hand order
        // and then sending one CSRoom_TENGKONGGUANLANSkill message.
        List<CardClass> ObjClass = new List<CardClass>();
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                string name = child.name;
                char[] namechar = new char[1];
                name.CopyTo(5, namechar, 0, 1);
                string CardName = new string(namechar);
                int CardNames = 0;
                int.TryParse(CardName, out CardNames);

                char[] colorchar = new char[1];
                name.CopyTo(7, colorchar, 0, 1);
                string CardColor = new string(colorchar);
                int CardColors = 0;
                int.TryParse(CardColor, out CardColors);
                CardClass obj = new CardClass();
                obj.CardName = CardNames;
                obj.CardColor = CardColors;
                ObjClass.Add(obj);
            }
        }
        // After the command string the message holds the user ID, the card count, and then one
        // type and colour pair per card. A four-card set gives 2 + 8 = 10 ints. An empty selection
        // still sends a count of 0 with no pairs.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_TENGKONGGUANLANSkill");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(ObjClass.Count);
        foreach (CardClass obj in ObjClass)
        {
            protocol.AddInt(obj.CardName);
            protocol.AddInt(obj.CardColor);
        }
        NetMgr.srvConn.Send(protocol);

        // Closing the dialog restores the default confirm and cancel labels, as in the TENGKONG
        // confirm method.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion
}
