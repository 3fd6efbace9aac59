/*
 * Runs two hand-card skills, JINU and JINGXIANG, as a prompt-and-confirm flow on the local
 * player's hand. The entry methods filter and rebind each card button in MySelfCard, raise
 * eligible cards by a screen-scaled offset, and configure the shared SystemHint dialog's Yes/No
 * buttons. The OK handlers find the chosen cards by testing whether their y position is above
 * MoveHeigth, then send them to the server through NetMgr. The JINU target picker and the
 * server-driven JINGXIANG(ProtocolBase) overload add player-slot markers and skill buttons. All of
 * them depend on card object names carrying a name digit at index 5 and a suit digit at index 7.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
	#region 激怒

	/// <summary>
	/// Splits the hand into cards that can be chosen (suit digit 0 and name digit not 8) and the
	/// rest, raises at most the first two eligible cards, and sets the dialog's Yes button and
	/// message from how many were raised: none, exactly two, or one.
	/// </summary>
	void JINU(int Parameter)
	{
		int OutCardAbleNum = 0;//可选择的黑桃数量

		foreach (Transform Card in MySelfCard)
		{
			// Clears listeners first so that running the skill again does not stack a second
			// handler on each card.
			Card.GetComponent<Button>().onClick.RemoveAllListeners();
			string cardName = Card.name;

			//获取花色
			char[] colorChars = new char[1];
			// CopyTo throws if the name is shorter than eight characters. A non-digit makes
			// TryParse yield 0, so such a card is read as suit 0.
			cardName.CopyTo(7, colorChars, 0, 1);
			string colorStr = new string(colorChars);
			int cardColor = 0;
			int.TryParse(colorStr, out cardColor);

			//获取牌名
			int cardNum = -1;
			char[] nameChars = new char[1];
			cardName.CopyTo(5, nameChars, 0, 1);
			string nameStr = new string(nameChars);
			// On a parse failure TryParse writes 0 over the initial -1, so the card is treated as
			// name 0 and not as 8.
			int.TryParse(nameStr, out cardNum);

			if (cardColor == 0 && cardNum != 8)//牌的花色为黑桃且非失误牌
			{
				Card.GetComponent<Button>().onClick.AddListener(delegate () {
					LINGDONGGUANLAN_CardClick(Card, 2);
				});
				Card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
				Card.GetComponent<Button>().interactable = true;

				//将可选择按钮提起来
				if (OutCardAbleNum < 2)
				{
					// The lift scales with screen width against a 1334-pixel reference. At width
					// 1334 it is 20 units, and at 667 it is 10. Because the lift is above
					// MoveHeigth, the OK handler counts these cards as selected.
					Card.transform.position = new Vector3(Card.transform.position.x,Card.transform.position.y + 20 * (Screen.width /1334.0f),Card.transform.position.z);
					OutCardAbleNum++;
				}
			}
            else
            {
				Card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
				Card.GetComponent<Button>().interactable = false;
				Card.GetComponent<Button>().onClick.RemoveAllListeners();
				// Ineligible cards are greyed out but left interactable, with the ordinary
				// CardOnClick handler bound.
				Card.GetComponent<Button>().onClick.AddListener(delegate () {
					CardOnClick(Card.gameObject);
				});
				Card.GetComponent<Button>().interactable = true;
			}
		}

		SystemHint.Find("Message").GetComponent<Text>().text = "激怒技能发动，使用两张黑桃非失误手牌作为失误牌使用！";
		SystemHint.gameObject.SetActive(true);

		SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
		SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate() {
			Skill_JINU_OK_Button();
		});
		// OutCardAbleNum is capped at 2 by the lift above, so the final else branch only covers
		// exactly one eligible card.
		if (OutCardAbleNum == 0)
        {
			SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
			SystemHint.Find("Message").GetComponent<Text>().text = "没有两张黑桃非失误卡牌不能发动技能，点击取消继续出牌！";
		}
		else if(OutCardAbleNum == 2)
        {
			SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
			SystemHint.Find("Message").GetComponent<Text>().text = "点击确定发动激怒";
		}
		else
        {
			SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
			SystemHint.Find("Message").GetComponent<Text>().text = "选择两张黑桃非失误卡牌发动激怒";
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

		SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate()
		{
			Skill_NO_Button(41);
		});
	}

	//监听确定按钮
	public void Skill_JINU_OK_Button()
	{
		// Collects every raised card, whichever handler raised it, as a name and suit pair.
		List<CardClass> cardList = new List<CardClass>();
		foreach (Transform OutCard in MySelfCard)
		{
			if (OutCard.transform.position.y > MoveHeigth)
			{
				string CardName = OutCard.name;
				//获取牌名
				char[] Chars1 = new char[1];
				CardName.CopyTo(5, Chars1, 0, 1);
				string Str1 = new string(Chars1);
				int CardNameID = 0;
				int.TryParse(Str1, out CardNameID);

				//获取花色
				char[] Chars = new char[1];
				CardName.CopyTo(7, Chars, 0, 1);
				string Str = new string(Chars);
				int IntStr = 0;
				int.TryParse(Str, out IntStr);
				CardClass card = new CardClass();
				card.CardName = CardNameID;
				card.CardColor = IntStr;
				cardList.Add(card);
			}
		}
		// Message layout: protocol name, user ID, card count, then a name and suit int pair for
		// each card. With two cards that is 1 string and 6 ints.
		ProtocolBytes protocol = new ProtocolBytes();
		protocol.AddString("CSRoom_JINUSkill");
		protocol.AddInt(data.MyUser.ID);
		protocol.AddInt(cardList.Count);
		for (int i = 0; i < cardList.Count; i++)
		{
			protocol.AddInt(cardList[i].CardName);
			protocol.AddInt(cardList[i].CardColor);
		}
		NetMgr.srvConn.Send(protocol);
		//更改用户状态
		ChangeUserClick(1);
		// The Yes/No label texts are reset here so that later prompts reusing SystemHint start
		// from the default labels.
		SystemHint.gameObject.SetActive(false);
		SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
		SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
	}
	//监听取消按钮
	public void Skill_JINU_NO_Button()
	{
		//移除可点击人员按钮 和 进攻状态 的 精准攻击
		for (var i = 1; i < 7; i++)
		{
			string user = string.Format("Player{0}", i);
			// Removes the target marker from each of the six player slots before the hand is
			// restored.
			Transform mySelect = Main.Find(user + "/userImg").Find("mySelect(Clone)");
			if (mySelect != null)
			{
				DestroyImmediate(mySelect.gameObject);//移除精准投篮Img
			}
		}

		// Assumes UserInfoList holds at least six entries. Only the entry whose ID matches the
		// local user changes the hand.
		for (var i = 0; i < 6; i++)
		{
			if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
			{
				// When HoldBallStart is 0, the cards are lowered and stripped of listeners, and
				// rebinding is left to QuitSKillUserCardCanOut(1). Otherwise every card is greyed
				// and rebound to CardOnClick here.
				if (data.matcRoom.UserInfoList[i].HoldBallStart == 0)
				{
					foreach (Transform child in MySelfCard)
					{
						if (child.position.y > MoveHeigth)
						{
							child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334.0f), child.transform.position.z);
						}
						child.GetComponent<Button>().onClick.RemoveAllListeners();
					}
					QuitSKillUserCardCanOut(1);
				}
				else
				{
					//用户所剩手牌可点击(全部可点击)
					foreach (Transform child in MySelfCard)
					{
						//将提起来的牌 放回原来位置
						if (child.position.y > MoveHeigth)
						{
							child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334.0f), child.transform.position.z);
						}
						child.GetComponent<Button>().onClick.RemoveAllListeners();

						child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
						child.GetComponent<Button>().onClick.RemoveAllListeners();
						child.GetComponent<Button>().onClick.AddListener(delegate () {
							CardOnClick(child.gameObject);
						});
						child.GetComponent<Button>().interactable = true;
					}
				}
			}
		}

		//监听关掉出牌动作
		ProtocolBytes protocol = new ProtocolBytes();
		// Tells the server that this out-card action is dropped. It is sent on both branches
		// above.
		protocol.AddString("CSRoom_QuitOutCard");
		protocol.AddInt(data.MyUser.ID);
		NetMgr.srvConn.Send(protocol);
		SystemHint.gameObject.SetActive(false);
		SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
		SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
	}

	public void JINU_ShowSelect(string playerName)
	{
		for (var i = 1; i < 7; i++)
		{
			string user = string.Format("Player{0}", i);
			// GameObject.Find searches the whole scene, not the named slot, and removes one match
			// per pass. Six passes clear up to six markers.
			GameObject mySelect = GameObject.Find("mySelect(Clone)");
			if (mySelect != null)
			{
				DestroyImmediate(mySelect);//移除精准投篮Img
			}
		}

		string state = Main.Find(playerName).Find("zhuangtai/State").GetComponent<Text>().text;
		// Only a target whose displayed state text equals this exact string gets a marker. For any
		// other target, Yes is disabled whatever cards are raised.
		if (state != "盯防")
		{
			SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
		}
        else
        {
			GameObject mySelect = Resources.Load<GameObject>("other/mySelect");
			GameObject mySelectImgObj = Instantiate(mySelect);
			mySelectImgObj.transform.SetParent(Main.Find(playerName + "/userImg"),false);//让myselect成为其子物体
			int outCardNum = 0;
			foreach (Transform child in MySelfCard)
			{
				if (child.position.y > MoveHeigth)
				{
					outCardNum++;
				}
			}
			// Yes needs both a valid target and at least one raised card.
			if (outCardNum > 0)
			{
				SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
			}
			else
			{
				SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = false;
			}
		}
	}

	public void JINU_userImgCanClick()
	{
		for (var i = 1; i < 7; i++)
		{
			string user = string.Format("Player{0}", i);
			GameObject Player = Main.Find(user).gameObject;
			// Makes sure each of the six slots has a Button and no listeners, so slots that are
			// not opponents end up unclickable.
			if (Player.GetComponent<Button>() == null)
			{
				Player.AddComponent<Button>();
			}
			Player.GetComponent<Button>().onClick.RemoveAllListeners();
		}

		//找到对方玩家，并加上可点击组件
		for (var i = 0; i < 6; i++)
		{
			if (data.matcRoom.UserInfoList[i].Team != data.MyTeam)
			{
				string userName = data.matcRoom.UserInfoList[i].userName;
				for (var j = 1; j < 7; j++)
				{
					string user = string.Format("Player{0}", j);
					GameObject Player = Main.Find(user).gameObject;
					string playerName = Player.transform.Find("name/UserName").GetComponent<Text>().text;
					// Opponents are matched to slots by the displayed user name text, so two
					// players with the same name would bind both slots.
					if (playerName == userName)
					{
						if (Player.GetComponent<Button>() == null)
						{
							Player.AddComponent<Button>();
						}
						Player.GetComponent<Button>().onClick.RemoveAllListeners();
						// `user` is declared inside the loop body, so each delegate captures its
						// own slot name, for example "Player4", rather than the last one.
						Player.GetComponent<Button>().onClick.AddListener(delegate () {
							JINU_ShowSelect(user);
						});
					}
				}
			}
		}
	}
	#endregion

	#region 迁制

	void QIANZHI()
	{
	}
	#endregion

	#region 镜像
	//第一次
	void JINGXIANG(int Parameter)
	{
		// JINGXIANG raises only the first card with suit digit 4, so this count is 0 or 1.
		int OutCardAbleNum = 0;//可选择的空白花色数量
		bool noOpponent = false;//没有对位球员
		//开启卡牌按钮状态
		foreach (Transform child in MySelfCard)
		{
			//提起来的牌,将其放回来
			if (child.transform.position.y > MoveHeigth)
			{
				child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334.0f), child.transform.position.z);
			}

			child.GetComponent<Button>().onClick.RemoveAllListeners();
			string cardName = child.name;
			//获取花色
			char[] Chars = new char[1];
			cardName.CopyTo(7, Chars, 0, 1);
			string Str = new string(Chars);
			int IntStr = 0;
			int.TryParse(Str, out IntStr);
			if (IntStr == 4)
			{
				child.GetComponent<Button>().onClick.AddListener(delegate () {
					Skill_CardClick(child);
				});
				child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
				child.GetComponent<Button>().interactable = true;

				//将可操作牌向上提一下
				if(OutCardAbleNum == 0)
				{
					child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20 * (Screen.width / 1334.0f), child.transform.position.z);
					OutCardAbleNum++;
				}	
			}
			else
			{
				child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
				child.GetComponent<Button>().interactable = false;
				child.GetComponent<Button>().onClick.RemoveAllListeners();
				child.GetComponent<Button>().onClick.AddListener(delegate () {
					CardOnClick(child.gameObject);
				});
				child.GetComponent<Button>().interactable = true;
			}
		}

		SystemHint.Find("Message").GetComponent<Text>().text = "镜像技能发动、使用空白花色手牌复制对位球员主动技！";
		SystemHint.gameObject.SetActive(true);

		SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
		SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate () {
			Skill_JINGXIANG_OK_Button();
		});
		//判断有没有可以采用卡牌复制的对位球员
		for (var i = 1; i < 7; i++)
		{
			string user = string.Format("Player{0}", i);
			// Checks the local player's own slot. If its state text equals this string, the skill
			// is blocked, and every card is lowered and stripped of its listeners.
			if (Main.Find(user).Find("name/UserName").GetComponent<Text>().text == data.MyUser.userName
					&& Main.Find(user).Find("zhuangtai/State").GetComponent<Text>().text == "摆脱盯防")
			{
				SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
				SystemHint.Find("Message").GetComponent<Text>().text = "没有对位球员时不能发动技能，点击取消继续出牌！";
				noOpponent = true;
				//取消出牌
					foreach (Transform child in MySelfCard)
					{
						//将提起来的牌 放回原来位置
						if (child.transform.position.y > MoveHeigth)
						{
							child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334.0f), child.transform.position.z);
						}
						child.GetComponent<Button>().interactable = true;
						child.GetComponent<Button>().onClick.RemoveAllListeners();
					}
			}
		}

		// When no opponent is found, the message set above is kept. Otherwise Yes is enabled only
		// if a suit-4 card was raised, and the opening message stays.
		if(OutCardAbleNum == 0 && !noOpponent)
		{
			SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
			SystemHint.Find("Message").GetComponent<Text>().text = "没有空白花色卡牌不能发动技能，点击取消继续出牌！";
		}
		else if (!noOpponent)
		{
			SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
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
		SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate ()
		{
			Skill_NO_Button(42);
		});
	}

	public void Skill_JINGXIANG_OK_Button()
	{
		//告诉服务器具体使用的牌型
		foreach (Transform child in MySelfCard)
		{
			// Unlike JINU, this sends a separate message for each raised card, each carrying one
			// name and suit pair.
			if (child.transform.position.y > MoveHeigth)
			{
				string cardName = child.name;
				//获取牌名
				char[] Chars1 = new char[1];
				cardName.CopyTo(5, Chars1, 0, 1);
				string Str1 = new string(Chars1);
				int CardNameID = 0;
				int.TryParse(Str1, out CardNameID);

				//获取花色
				char[] Chars = new char[1];
				cardName.CopyTo(7, Chars, 0, 1);
				string Str = new string(Chars);
				int IntStr = 0;
				int.TryParse(Str, out IntStr);

				ProtocolBytes protocol = new ProtocolBytes();
				protocol.AddString("CSRoom_JINGXIANGSkill");
				protocol.AddInt(data.MyUser.ID);
				protocol.AddInt(CardNameID);
				protocol.AddInt(IntStr);
				NetMgr.srvConn.Send(protocol);
			}
		}
		SystemHint.gameObject.SetActive(false);
		SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
		SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
	}

	//第二次
	public void JINGXIANG(ProtocolBase protoBase)
	{
		List<int> CopySkillIDList = new List<int>();
		List<string> skillNameList = new List<string>();

		// `start` is advanced by each Get call, so the fields must be read in exactly the order
		// the server wrote them.
		int start = 0;
		ProtocolBytes protocol = (ProtocolBytes)protoBase;
		//字符串协议 
		string protoName = protocol.GetString(start, ref start);

		/*---------------------参照球员信息------------------------*/
		//位置号
		int position = protocol.GetInt(start, ref start);
		//主动技数组
		int skillCount = protocol.GetInt(start, ref start);
		// Each skill is an int ID followed by its name string. For skillCount 2 the reads are int,
		// string, int, string.
		for (var i = 0; i < skillCount; i++)
		{
			CopySkillIDList.Add(protocol.GetInt(start, ref start));
			skillNameList.Add(protocol.GetString(start, ref start));
		}

		//先判断shotdown是否应当显示
		if (CopySkillIDList.Count == 0)
		{
			// With no skills to copy, the SkillClick(Clone) marker under SkillClick1 is hidden
			// here and destroyed further down.
			Transform shotdown = SkillClick1.transform.Find("SkillClick(Clone)");
			if (shotdown != null)
				shotdown.gameObject.SetActive(false);
		}
		//判断j技能投篮是否应当显示
		else if (CopySkillIDList.Count == 1)
		{
			//只有一个技能，并且是迅捷
			if (skillNameList[0] == "迅捷")
			{
				SkillClick1.gameObject.SetActive(false);
				//该投篮按钮激活状态
				SkillClick1.GetComponent<Button>().onClick.RemoveAllListeners();
				SkillClick1.GetComponent<Button>().interactable = true;
				//设置投篮按钮文字
				SkillClick1.transform.Find("Text").GetComponent<Text>().text = skillNameList[0];
			}
			//只拥有一个其他技能
			else
			{
				SkillClick1.gameObject.SetActive(true);
				//该投篮按钮激活状态
				SkillClick1.GetComponent<Button>().onClick.RemoveAllListeners();
				SkillClick1.GetComponent<Button>().interactable = true;
				//监听按钮点击事件
				SkillClick1.GetComponent<Button>().onClick.AddListener(delegate () {
					//第一个框框
					Skill_Click(SkillClick3.transform, CopySkillIDList[0]);
				});
				//设置投篮按钮文字
				SkillClick1.transform.Find("Text").GetComponent<Text>().text = skillNameList[0];
			}
		}
		//拥有两个主动技能
		else if (CopySkillIDList.Count == 2)
		{
			// With two skills, SkillClick1 and SkillClick3 are each bound, and each passes the
			// next button's transform to Skill_Click. With more than two skills, no branch runs
			// and the buttons keep their previous state.
			SkillClick1.gameObject.SetActive(true);
			//该投篮按钮激活状态
			SkillClick1.GetComponent<Button>().onClick.RemoveAllListeners();
			SkillClick1.GetComponent<Button>().interactable = true;
			//监听按钮点击事件
			SkillClick1.GetComponent<Button>().onClick.AddListener(delegate () {
				//第一个框框
				Skill_Click(SkillClick3.transform, CopySkillIDList[0]);
			});
			//设置投篮按钮文字
			SkillClick1.transform.Find("Text").GetComponent<Text>().text = skillNameList[0];

			SkillClick3.gameObject.SetActive(true);
			//该投篮按钮激活状态
			SkillClick3.GetComponent<Button>().onClick.RemoveAllListeners();
			SkillClick3.GetComponent<Button>().interactable = true;
			//监听按钮点击事件
			SkillClick3.GetComponent<Button>().onClick.AddListener(delegate () {
				//第二个框框
				Skill_Click(SkillClick4.transform, CopySkillIDList[1]);
			});
			//设置投篮按钮文字
			SkillClick3.transform.Find("Text").GetComponent<Text>().text = skillNameList[1];
		}

		Transform Shotdown = SkillClick1.transform.Find("SkillClick(Clone)");
		if (Shotdown != null)
		{
			//没有主动技能
			if (CopySkillIDList.Count == 0)
			{
				Destroy(Shotdown.gameObject);
			}
			//拥有主动技能
			else
			{
				// The marker is already a child of SkillClick1. This re-parents it in place and
				// pins it at local offset (-20, 150) before showing it.
				Shotdown.transform.SetParent(SkillClick1.transform, false);//让shotdown成为其子物体
				Shotdown.transform.GetComponent<RectTransform>().localPosition = new Vector3(-20, 150, 0);
				Shotdown.gameObject.SetActive(true);
			}
		}
	}

	void MOFANG()
	{
	}
	#endregion
}
