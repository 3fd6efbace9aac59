/*
 * Sets up the hand and the shared SystemHint confirm panel for three card-driven actions, then
 * reports the chosen card to the server. Each setup method lowers any raised card, rebinds every
 * card's click listener, dims cards whose name digits don't qualify, raises the first qualifying
 * card as a default pick and wires the panel's Yes and No buttons. The matching OK method, reached
 * through Yes, treats every card positioned above MoveHeigth as chosen and sends one ProtocolBytes
 * message per such card through NetMgr.srvConn, then hides the panel and resets its button labels.
 * Card height is the selection state shared by setup and OK, so anything that moves cards in
 * between changes what is sent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public partial class GameLayout : PanelBase
{
    #region 技能
    private void BENGHUAI(int Parameter)
    {
        // count records whether a qualifying card was found; it ends at 0 or 1 because only the
        // first qualifying card raises it, and later it decides whether Yes can be pressed.
        int count = 0;
        foreach (Transform child in MySelfCard)
        {
            // A card above MoveHeigth counts as selected; lowering it here clears any selection
            // left from earlier play so only the default pick below ends up raised. The shift
            // scales with screen width against 1334: on a 1334-wide screen it is 20 units, on a
            // 667-wide screen 10.
            if (child.position.y > MoveHeigth)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            // Clearing listeners first keeps earlier click handlers from firing alongside the
            // skill handler; cards that don't qualify are left with no handler at all.
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            char[] arr1 = new char[1];
            // The card's type digit is read from index 7 of its GameObject name, so every card
            // name must be at least eight characters or CopyTo throws. TryParse leaves 0 when the
            // character isn't a digit, so such a card counts as type 0 and qualifies here.
            child.name.CopyTo(7, arr1, 0, 1);
            string CarType1 = new string(arr1);
            int Type1 = 0;
            Int32.TryParse(CarType1, out Type1);
            if (Type1 == 0 || Type1 == 2)
            {
                child.GetComponent<Button>().onClick.AddListener(
                   delegate
                   {
                       Skill_CardClick(child);
                   }
               );
                child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                child.GetComponent<Button>().interactable = true;
                // Raises only the first qualifying card in hierarchy order, making it the default
                // choice the OK handler sends if the player changes nothing.
                if (count == 0)
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    count++;
                }
            }
            else
            {
                // Ineligible cards are dimmed but stay interactable; with their listeners removed
                // above, clicking them does nothing.
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().interactable = true;
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "崩坏技能发动，使用任意黑色手牌弃掉对方手牌！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        // Yes is cleared and rebound on each call so repeated activations don't stack handlers.
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(
               delegate
               {
                   Skill_BENGHUAI_OK_Button();
               }
        );
        // Scans the seat objects Player1 to Player6 for the one showing this user's name; only
        // that seat's state text matters. When it equals the checked text, the action is blocked:
        // Yes is disabled, the default pick is lowered and every card loses its listener.
        for (int i = 1; i < 7; i++)
        {
            string player = string.Format("Player{0}", i);
            if (Main.Find(player).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName && Main.Find(player).Find("zhuangtai/State").GetComponent<Text>().text == "摆脱盯防")
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                SystemHint.Find("Message").GetComponent<Text>().text = "没有对位球员时不能发动技能，点击取消继续出牌！";
                // Lowering every card here leaves nothing above MoveHeigth, so the OK handler
                // would have no card to send.
                foreach (Transform child in MySelfCard)
                {
                    if (child.transform.position.y > MoveHeigth)
                    {
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                    }
                    child.GetComponent<Button>().interactable = true;
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                }
            }
        }
        // Runs only for the complementary state, so at most one of the two loops changes the panel
        // for the user's seat. With no qualifying card (count 0) Yes is disabled with an
        // explanation; otherwise it is enabled. If no seat shows the user's name, Yes keeps
        // whatever interactable state it already had.
        for (int i = 1; i < 7; i++)
        {
            string player = string.Format("Player{0}", i);
            if (Main.Find(player).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName && Main.Find(player).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")
            {
                if (count == 0)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "没有黑色卡牌不能发动技能，点击取消继续出牌！";
                }
                else
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                }
            }
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("No").GetComponent<Button>().interactable = true;
        // No is enabled here so the player can back out; each action passes its own number to
        // Skill_NO_Button.
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(
            delegate
            {
                Skill_NO_Button(57);
            }
       );
    }
    /// <summary>
    /// Every card above MoveHeigth is treated as chosen and produces its own message, so zero
    /// raised cards send nothing and two raised cards send two. Each message carries the command
    /// string, this user's ID, the digit at name index 5 and the digit at index 7, each 0 if that
    /// character isn't a digit.
    /// </summary>
    public void Skill_BENGHUAI_OK_Button()
    {
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                char[] arr1 = new char[1];
                child.name.CopyTo(5, arr1, 0, 1);
                string CarType1 = new string(arr1);
                int Type1 = 0;
                Int32.TryParse(CarType1, out Type1);
                char[] arr2 = new char[1];
                child.name.CopyTo(7, arr2, 0, 1);
                string CarType2 = new string(arr2);
                int Type2 = 0;
                Int32.TryParse(CarType2, out Type2);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_BENGHUAISkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Type1);
                protocol.AddInt(Type2);
                NetMgr.srvConn.Send(protocol);
            }
        }
        // The panel is hidden and its labels restored whether or not a message went out.
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    private void YAZHI()
    {

    }
    #endregion

    #region 推进
    /// <summary>
    /// Follows the same steps as BENGHUAI but qualifies cards whose index-7 digit is 1 or 3, and
    /// gives non-qualifying cards a tip instead of silence. Because a non-digit parses to 0, a card
    /// with a non-digit at index 7 never qualifies here.
    /// </summary>
    public void TUIJIN(int Parameter)
    {
        int count = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            char[] arr1 = new char[1];
            child.name.CopyTo(7, arr1, 0, 1);
            string CarType1 = new string(arr1);
            int Type1 = 0;
            Int32.TryParse(CarType1, out Type1);
            if (Type1 == 1 || Type1 == 3)
            {
                child.GetComponent<Button>().onClick.AddListener(
                   delegate
                   {
                       Skill_CardClick(child);
                   }
               );
                child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                child.GetComponent<Button>().interactable = true;
                if (count == 0)
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    count++;
                }
            }
            else
            {
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().interactable = true;
                // Listeners were already cleared at the top of the loop; this handler shows
                // UnavailableCardHint when the player taps a card that can't be used.
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                child.GetComponent<Button>().onClick.AddListener(
                  delegate
                  {
                      ShowTipObj(UnavailableCardHint, "只能使用红色色手牌发动“推进”！点击取消继续出牌。", true, true);
                  }
              );
            }
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "“推进”技能发动，可使用任意一张红色手牌，和对位球员一起向内位移一次。";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(
               delegate
               {
                   TuiJIn_OKBtn();
               }
        );
        for (int i = 1; i < 7; i++)
        {
            string player = string.Format("Player{0}", i);
            if (Main.Find(player).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName && Main.Find(player).Find("zhuangtai/State").GetComponent<Text>().text == "摆脱盯防")
            {
                SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                SystemHint.Find("Message").GetComponent<Text>().text = "没有对位球员时不能发动技能，点击取消继续出牌！";
                // In the blocked state the tip listeners are removed too, so no card reacts to
                // clicks.
                foreach (Transform child in MySelfCard)
                {
                    if (child.transform.position.y > MoveHeigth)
                    {
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
                    }
                    child.GetComponent<Button>().interactable = true;
                    child.GetComponent<Button>().onClick.RemoveAllListeners();
                }
            }
        }
        for (int i = 1; i < 7; i++)
        {
            string player = string.Format("Player{0}", i);
            if (Main.Find(player).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName && Main.Find(player).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")
            {
                if (count == 0)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "没有红色卡牌不能发动技能，点击取消继续出牌！";
                }
                else
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
                }
            }
        }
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
                   delegate
                   {
                       Skill_NO_Button(70);
                   }
            );
    }
    /// <summary>
    /// Same flow as Skill_BENGHUAI_OK_Button, with its own command string as the only difference in
    /// the message.
    /// </summary>
    public void TuiJIn_OKBtn()
    {
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                char[] arr1 = new char[1];
                child.name.CopyTo(5, arr1, 0, 1);
                string CarType1 = new string(arr1);
                int Type1 = 0;
                Int32.TryParse(CarType1, out Type1);
                char[] arr2 = new char[1];
                child.name.CopyTo(7, arr2, 0, 1);
                string CarType2 = new string(arr2);
                int Type2 = 0;
                Int32.TryParse(CarType2, out Type2);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_TUIJINSkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Type1);
                protocol.AddInt(Type2);
                NetMgr.srvConn.Send(protocol);
            }
        }
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion

    #region 飞跃
    /// <summary>
    /// Parameter is copied into State and captured by the Yes handler, so the value that reaches
    /// FEIYUE_OK is the one given at setup time. Unlike the other two setups, this one does no
    /// seat-state check and leaves Yes enabled even when no card qualifies.
    /// </summary>
    public void FEIYUE(int Parameter)
    {
        int State = Parameter;
        int count = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            // Here index 5 is read into Type2 and index 7 into Type1, the reverse of the naming in
            // FEIYUE_OK. A card qualifies when its index-7 digit is 0 or 2 and its index-5 digit
            // is not 5; a failed parse gives 0 for either.
            char[] arr2 = new char[1];
            child.name.CopyTo(5, arr2, 0, 1);
            string CarType2 = new string(arr2);
            int Type2 = -1;
            Int32.TryParse(CarType2, out Type2);
            char[] arr1 = new char[1];
            child.name.CopyTo(7, arr1, 0, 1);
            string CarType1 = new string(arr1);
            int Type1 = 0;
            Int32.TryParse(CarType1, out Type1);
            if (Type1 == 0 || Type1 == 2)
            {
                if (Type2 != 5)
                {
                    child.GetComponent<Button>().onClick.AddListener(
                      delegate
                      {
                          LINGDONGGUANLAN_CardClick(child, 1);
                      }
                  );
                    child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                    child.GetComponent<Button>().interactable = true;
                    if (count == 0)
                    {
                        child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                        count++;
                    }
                    // continue skips the dimming below, so qualifying cards keep full colour;
                    // every other card, including a type 0 or 2 card whose index-5 digit is 5,
                    // falls through and is dimmed.
                    continue;
                }
            }
            // Dimmed cards remain interactable but carry no listener after the clear above.
            child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
            child.GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        SystemHint.Find("Message").GetComponent<Text>().text = "选择任意一张黑色非“跳跃”手牌发动技能“飞跃”";
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(
              delegate
              {
                  FEIYUE_OK(State);
              }
     );

        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("No").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(
                   delegate
                   {
                       Skill_NO_Button(71);
                   }
            );
        // The panel is shown only after both buttons are wired.
        SystemHint.gameObject.SetActive(true);
    }
    /// <summary>
    /// Sends one message per raised card like the other OK handlers, adding state as a fifth int
    /// after the two name digits. Since Yes is always enabled for this action, pressing it with no
    /// raised card only hides the panel.
    /// </summary>
    public void FEIYUE_OK(int state)
    {
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                char[] arr1 = new char[1];
                child.name.CopyTo(5, arr1, 0, 1);
                string CarType1 = new string(arr1);
                int Type1 = 0;
                Int32.TryParse(CarType1, out Type1);
                char[] arr2 = new char[1];
                child.name.CopyTo(7, arr2, 0, 1);
                string CarType2 = new string(arr2);
                int Type2 = 0;
                Int32.TryParse(CarType2, out Type2);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSRoom_FEIYUESkill");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(Type1);
                protocol.AddInt(Type2);
                protocol.AddInt(state);
                NetMgr.srvConn.Send(protocol);
            }
        }
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion
}
