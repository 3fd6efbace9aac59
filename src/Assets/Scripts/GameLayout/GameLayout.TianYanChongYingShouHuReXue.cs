/*
 * Client handlers for several player skills at the card table. TIANYAN reads a server message and
 * tells the local player only what the top card of the deck is. CHONGYING, SHOUHU and REXUE re-arm
 * every hand card, raise the cards the skill can use and open the SystemHint dialog; its Yes
 * button then sends whichever cards are raised at that moment. A card counts as raised when its y
 * position is above MoveHeigth, and each raise or lower moves it 20 units scaled by Screen.width /
 * 1334. Back and UserMesage serve the dunk card selection hints.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameLayout : PanelBase
{
    #region 天眼
    //天眼（被动技）：持球时牌堆顶部的牌对其可见
    public void TIANYAN(ProtocolBase protoBase)
    {
        // Fields are read in the order the server wrote them; each Get call moves start past the
        // field it read.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int id = protocol.GetInt(start, ref start);           //谁
        int cardName = protocol.GetInt(start, ref start);     //牌堆顶部的牌
        int cardColor = protocol.GetInt(start, ref start);
        // Other players get no hint. The numbers index the arrays below: cardName 7 with cardColor
        // 1 reads as 红桃 “假动作”.
        if (data.MyUser.ID == id)
        {
            string[] names = { "投篮", "传球", "进攻", "加速", "卡位", "跳跃", "抢断", "假动作", "失误", "战术犯规" };
            string[] colors = { "黑桃", "红桃", "草花", "方片" };
            ShowTipObj(UnavailableCardHint, string.Format("天眼：牌堆顶部的牌是{0}“{1}”。", colors[cardColor], names[cardName]), true, true);
        }
    }
    #endregion

    #region 重影、守护
    //重影（被动技）：可使用任意红色非“假动作”手牌当假动作
    void CHONGYING(int Parameter)
    {
        // 7 is the index of “假动作” in TIANYAN's card name list, so real 假动作 cards are excluded.
        RedCardSkill(7, "重影", "假动作", "CSRoom_CHONGYINGSkill", 48);
    }
    //守护（被动技）：可使用任意红色非“卡位”手牌当卡位和挡拆
    void SHOUHU(int Parameter)
    {
        // 4 is the index of “卡位” in the same list.
        RedCardSkill(4, "守护", "卡位", "CSRoom_SHOUHUSkill", 51);
    }
    //红色非cardID手牌当cardID使用，同腾空
    void RedCardSkill(int cardID, string skillName, string cardName, string protoName, int noVal)
    {
        // Counts the usable cards found. Only the first one is raised; a count of zero disables
        // Yes and replaces the message.
        int ChangeShow = 0;
        foreach (Transform child in MySelfCard)
        {
            // Lowers any card still raised from an earlier selection, so the raised state starts
            // clean.
            if (child.position.y > MoveHeigth)//复原
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            // Clears old handlers first; otherwise each call would stack another listener on the
            // button.
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            int CardNames = 0;
            // The card number and colour are single digits at positions 5 and 7 of the object
            // name; a non-digit there leaves 0.
            int.TryParse(child.name.Substring(5, 1), out CardNames);
            int CardColors = 0;
            int.TryParse(child.name.Substring(7, 1), out CardColors);
            // Colours 1 and 3 are the red suits (红桃 and 方片 in TIANYAN's list). Example: a card
            // with number 2 and colour 3 qualifies, while number 7 fails for 重影 whatever its
            // colour.
            if (CardNames != cardID && (CardColors == 1 || CardColors == 3))
            {
                // child is a foreach variable, so each lambda keeps its own card.
                child.GetComponent<Button>().onClick.AddListener(() => { Skill_CardClick(child); });
                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                if (ChangeShow == 0)//抬起第一张可用的牌
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    ChangeShow++;
                }
            }
            else
            {
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().onClick.AddListener(() => { CardOnClick(child.gameObject); });
            }
            child.GetComponent<Button>().interactable = true;
        }
        //技能发动提示
        SystemHint.Find("Message").GetComponent<Text>().text = string.Format("{0}技能发动、任意红色非“{1}”手牌当{1}牌！", skillName, cardName);
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_RedCard_OK_Button(protoName); });
        SystemHint.Find("Yes").GetComponent<Button>().interactable = ChangeShow > 0;
        if (ChangeShow == 0)
        {
            SystemHint.Find("Message").GetComponent<Text>().text = string.Format("没有红色非“{0}”卡牌不能发动技能，点击取消继续出牌！", cardName);
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("No").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => { Skill_NO_Button(noVal); });
    }
    //发动技能：发送抬起的牌
    public void Skill_RedCard_OK_Button(string protoName)
    {
        // Sends one message per raised card, each with protoName, the local player ID, the card
        // number and the colour. With no raised card nothing is sent, but the dialog still closes.
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                int CardNames = 0;
                int.TryParse(child.name.Substring(5, 1), out CardNames);
                int CardColors = 0;
                int.TryParse(child.name.Substring(7, 1), out CardColors);
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString(protoName);
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(CardNames);
                protocol.AddInt(CardColors);
                NetMgr.srvConn.Send(protocol);
            }
        }
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion

    #region 热血
    //热血（主动技）：两分区持球、摆脱盯防，灌篮的三张手牌（加速、跳跃、投篮）可用任意红色手牌替代
    void REXUE(int Parameter)
    {
        // Up to three red cards are raised; fewer than three later blocks Yes.
        int raisedCount = 0;
        foreach (Transform child in MySelfCard)
        {
            if (child.position.y > MoveHeigth)//复原
            {
                child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
            }
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            int CardColors = 0;
            int.TryParse(child.name.Substring(7, 1), out CardColors);
            // Only colour matters here, unlike RedCardSkill: any red card qualifies, including
            // real 加速, 跳跃 or 投篮 cards.
            if (CardColors == 1 || CardColors == 3)
            {
                child.GetComponent<Button>().onClick.AddListener(() => { LINGDONGGUANLAN_CardClick(child, 3); });
                child.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
                if (raisedCount < 3)
                {
                    child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334f), child.transform.position.z);
                    raisedCount++;
                }
            }
            else
            {
                child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                child.GetComponent<Button>().onClick.AddListener(() => { CardOnClick(child.gameObject); });
            }
            child.GetComponent<Button>().interactable = true;
        }
        SystemHint.Find("Message").GetComponent<Text>().text = "热血技能发动、使用任意三张红色手牌作为灌篮牌！";
        SystemHint.gameObject.SetActive(true);
        SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() => { Skill_REXUE_OK_Button(); });
        SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
        // Scans slots Player1 to Player6 for the one whose name text matches the local user, then
        // checks that slot's state text. Example: state 摆脱盯防 with 2 red cards disables Yes and
        // shows the not-enough message. If no slot matches, Yes stays enabled.
        for (int j = 1; j < 7; j++)
        {
            string path = string.Format("Player{0}", j);
            if (Main.Find(path).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName)
            {
                if (Main.Find(path).Find("zhuangtai/State").GetComponent<Text>().text != "摆脱盯防")
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "未摆脱盯防不能发动技能，点击取消继续出牌！";
                }
                else if (raisedCount < 3)
                {
                    SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
                    SystemHint.Find("Message").GetComponent<Text>().text = "红色手牌不足三张不能发动技能，点击取消继续出牌！";
                }
            }
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        SystemHint.Find("No").GetComponent<Button>().interactable = true;
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() => { Skill_NO_Button(50); });
    }
    public void Skill_REXUE_OK_Button()
    {
        // Collects whatever is raised when Yes is clicked, which need not be three cards.
        List<CardClass> cardClass = new List<CardClass>();
        foreach (Transform child in MySelfCard)
        {
            if (child.transform.position.y > MoveHeigth)
            {
                CardClass card = new CardClass();
                // A failed parse leaves the field at 0, as in the other handlers.
                int.TryParse(child.name.Substring(5, 1), out card.CardName);
                int.TryParse(child.name.Substring(7, 1), out card.CardColor);
                cardClass.Add(card);
            }
        }
        // Unlike the red card skills, all cards go in one message: the ID, the count, then a
        // number and colour pair per card. Example: three raised cards give ID, 3, n1, c1, n2, c2,
        // n3, c3.
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSRoom_REXUESkill");
        protocol.AddInt(data.MyUser.ID);
        protocol.AddInt(cardClass.Count);
        foreach (CardClass card in cardClass)
        {
            protocol.AddInt(card.CardName);
            protocol.AddInt(card.CardColor);
        }
        NetMgr.srvConn.Send(protocol);
        SystemHint.gameObject.SetActive(false);
        SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
        SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
    }
    #endregion

    #region 灌篮选牌
    //灌篮提示下点击置灰的牌：禁区/两分区/三分区灌篮所需的牌
    public void Back()
    {
        // Back, Back2 and Back3 differ only in the zone named in the tip: 禁区 needs two cards, 两分区
        // three and 三分区 four.
        ShowTipObj(UnavailableCardHint, "禁区灌篮需使用“跳跃”牌和“投篮”牌！", true, true);
    }
    public void Back2()
    {
        ShowTipObj(UnavailableCardHint, "两分区灌篮需使用“加速”牌、“跳跃”牌和“投篮”牌！", true, true);
    }
    public void Back3()
    {
        ShowTipObj(UnavailableCardHint, "三分区灌篮需使用两张“加速”牌、“跳跃”牌和“投篮”牌！", true, true);
    }
    //灌篮提示下点击可用的牌：抬起或放下该牌（val为提示值），str不为空时替换提示文字
    public void UserMesage(int val, string cardName, string str)
    {
        // cardName is the child's object name under MySelfCard.
        Transform card = MySelfCard.Find(cardName);
        // Toggles by position: a raised card moves down 20 and any other card moves up 20, both
        // scaled by Screen.width / 1334 (40 units at width 2668).
        float up = card.position.y > MoveHeigth ? -20 : 20;
        card.position = new Vector3(card.position.x, card.position.y + up * (Screen.width / 1334f), card.position.z);
        // An empty str keeps the current message text.
        if (str != string.Empty)
        {
            SystemHint.Find("Message").GetComponent<Text>().text = str;
        }
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            root.GetComponent<Music>().PlayEffectMusic(22);
        }
    }
    #endregion
}
