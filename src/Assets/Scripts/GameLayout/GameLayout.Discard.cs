/*
 * Handlers on GameLayout that react to server messages about players quitting, forced plays and
 * discard prompts, and that build the reply once the local player has picked cards to discard from
 * another player. Each handler casts the incoming ProtocolBase to ProtocolBytes and reads fields
 * in wire order through a shared offset, `start`, that every Get call moves forward. Seats are
 * found in data.matcRoom.UserInfoList and matched to the Player1..Player6 panels under Main by the
 * user name those panels show, not by index. Countdowns live in Time1..Time6, the
 * Time_time1..Time_time6 timers and the ReSetTime coroutine. Cards to choose from are placed in
 * the DisCard container, where DisCardClick marks a choice by tinting it grey and
 * DisCard_Yes_Button reads those tints back before sending the reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public partial class GameLayout : PanelBase {
	///<summary>
	///玩家退出
	///</summary>
	public void QuitPrompt(ProtocolBase protoBase)
	{
		// Read cursor for the message; each Get call advances it through the ref argument, so the
		// reads below must keep the exact order the server writes.
		int start = 0;
		ProtocolBytes protocol = (ProtocolBytes)protoBase;
		// The leading string and int are read only to move past them.
		protocol.GetString(start,ref start);
		protocol.GetInt(start, ref start);
		// Number of quitting player IDs that follow, one int each.
		int num = protocol.GetInt(start, ref start);
		for (int i = 0; i < num; i++)
		{
			int f_quitID = protocol.GetInt(start, ref start);
			// Scans a fixed six seats, so UserInfoList must hold at least six entries; an ID that
			// matches no seat changes nothing here.
			for (int j = 0; j < 6; j++)
			{
				if (data.matcRoom.UserInfoList[j].ID == f_quitID)
				{
					#region 逃跑清空时间
					// Panels are matched by the name shown in name/UserName, because panel order
					// need not follow the order of UserInfoList.
					for(int h=1;h<7;h++){
						string PlayerWho = string.Format("Player{0}",h);
						string Player_Name = Main.Find(PlayerWho).Find("name/UserName").GetComponent<Text>().text;
						if(Player_Name == data.matcRoom.UserInfoList[j].userName){
							Main.Find(PlayerWho).transform.Find("TimeProgressBar").gameObject.SetActive(false);
						}
					}
					#endregion
					// When the local player quits, the hand is frozen: raised cards are lowered,
					// click handlers are removed and card faces are greyed.
					if(f_quitID == data.MyUser.ID)
					{
						foreach (Transform card in MySelfCard)
						{
							// A card above MoveHeigth counts as raised. The 20-unit drop scales
							// with Screen.width/1334, so it is 20 on a 1334-wide screen and 10 on
							// a 667-wide one.
							if(card.position.y > MoveHeigth)
							{
								card.transform.position = new Vector3(card.transform.position.x,card.transform.position.y-20f*(Screen.width/1334f),card.transform.position.z);
							}
							card.GetComponent<Button>().onClick.RemoveAllListeners();
							card.Find("CardName").GetComponent<Image>().color = new Color(0.68f,0.68f,0.68f);
						}
					}
				}
			}
			#region 处理时间
			// Hides the local player's pending prompt, so it cannot be answered after leaving.
			if(data.MyUser.ID == f_quitID){
				SystemHint.gameObject.SetActive(false);
			}
			#endregion
		}
		// Runs once, after every quit in the message has been handled.
		CheckCallBallBtn ();
	}
	///<summary>
	///强制出牌
	///</summary>
	public void Discard(ProtocolBase protoBase)
	{
		// Any open choose-from-opponent panel is hidden, because this message plays cards for a
		// player directly.
		DisCard.gameObject.SetActive(false);
		// Collects the local player's played cards, so their hand objects can be destroyed once
		// every card has been read.
		List<CardClass> Record_card_list = new List<CardClass>();
		int start = 0;
		ProtocolBytes protocol = (ProtocolBytes)protoBase;
		protocol.GetString(start,ref start);
		protocol.GetInt(start,ref start);
		// ID of the player whose cards are played, then num pairs; each pair is color first, then
		// name.
		int ID = protocol.GetInt(start,ref start);
		int num = protocol.GetInt(start,ref start);
		for(int i=0;i<num;i++)
		{
			int CardColor = protocol.GetInt(start,ref start);
			int CardName = protocol.GetInt(start,ref start);
			if(data.MyUser.ID == ID)
			{
				for(int j=0;j<data.CardList.Count;j++)
				{
					// Removes only the first matching entry, so a duplicate card in the hand loses
					// one copy per played card.
					if(data.CardList[j].CardColor == CardColor && data.CardList[j].CardName == CardName)		
					{
						data.CardList.RemoveAt(j);
						break;
					}
				}
				CardClass card = new CardClass();
				card.CardName = CardName;
				card.CardColor = CardColor;
				Record_card_list.Add(card);
				ShowOutHandCard.gameObject.SetActive(true);
				GameObject card_tree = Resources.Load<GameObject>("other/ShowCard");
				GameObject card_obj = Instantiate(card_tree);
				card_obj.transform.localScale = Vector2.one * outCardFixSize;
				// Looks for the local player's seat. Seats 0–2 get a_num 4 and a red flag; seats
				// 3–5 get a_num 3 and a blue flag. For example, seat 4 gives a_num 3, so sprite
				// index 2 is used.
				for(int j=0;j<6;j++)
				{
					if(data.matcRoom.UserInfoList[j].ID == data.MyUser.ID)
					{
						RoomUserInfo user = new RoomUserInfo();
						int a_num = 4;
						if(j<3)
						{
							a_num = 4;
						}
						else if(j>2)
						{
							a_num = 3;
						}
						card_obj.GetComponent<Image>().sprite = UserOutCardColor[a_num-1];
						card_obj.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[CardName];
						card_obj.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[CardColor];	
						card_obj.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[CardName];	
						// Card names 0, 1 and 2 are labelled as action cards; every other name is
						// labelled as a strategy card.
						if(CardName == 0 || CardName == 1 || CardName == 2)
							card_obj.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
						else
							card_obj.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
						card_obj.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[a_num-1];

						card_obj.transform.SetParent(ShowOutHandCard,false);
                        if (j < 3)
                        {
                            AddCardFlag(RedFlag, card_obj.transform, UserPng[data.matcRoom.UserInfoList[j].RoleID - 1]);
                        }
                        else if (j > 2)
                        {
                            AddCardFlag(BlueFlag, card_obj.transform, UserPng[data.matcRoom.UserInfoList[j].RoleID - 1]);
                        }
                        // At most five played cards are on show. A new card takes the next free
                        // CardPosition slot. When five are already shown, entries 1–4 move to
                        // slots 0–3, the new card takes slot 4, and the oldest is destroyed and
                        // removed, so the list stays at five.
                        var PlayerCardCount = 0;
						foreach(GameObject item in PlayerOutCard_obj)
						{
							PlayerCardCount++;
						}
						if(PlayerCardCount<5)
						{
							card_obj.transform.position = CardPosition[PlayerCardCount].position;
							PlayerOutCard_obj.Add(card_obj.gameObject);
						}
						else
						{
							PlayerOutCard_obj[1].transform.position = CardPosition[0].position;
							PlayerOutCard_obj[2].transform.position = CardPosition[1].position;
							PlayerOutCard_obj[3].transform.position = CardPosition[2].position;
							PlayerOutCard_obj[4].transform.position = CardPosition[3].position;
							card_obj.transform.position = CardPosition[4].position;
							PlayerOutCard_obj.Add(card_obj.gameObject);
							// The object is destroyed before its entry is removed, so the list
							// never holds a destroyed object after this step.
							DestroyImmediate(PlayerOutCard_obj[0]);
							PlayerOutCard_obj.RemoveAt(0);
						}
						break;
					}
				}
			}else{
				// Same display as above, but for another player, whose seat is found by the
				// message's ID instead of the local ID.
				var card_tree = Resources.Load<GameObject>("other/ShowCard");
				var card_obj = Instantiate(card_tree);
				card_obj.transform.localScale = Vector2.one * outCardFixSize;
				for(int j=0;j<6;j++){
					if(data.matcRoom.UserInfoList[j].ID == ID){
						RoomUserInfo user = new RoomUserInfo();
						int a_num = 4;
						if(j<3)
						{
							a_num = 4;
						}
						else if(j>2)
						{
							a_num = 3;
						}
						card_obj.GetComponent<Image>().sprite = UserOutCardColor[a_num-1];
						card_obj.transform.Find("CardName").GetComponent<Image>().sprite = OutCardName[CardName];
						card_obj.transform.Find("CardColor").GetComponent<Image>().sprite = OutCardColor[CardColor];	
						card_obj.transform.Find("Image/Image").GetComponent<Image>().sprite = CardNameImage[CardName];	
						if(CardName == 0 || CardName == 1 || CardName == 2)
							card_obj.transform.Find("Image/Text").GetComponent<Text>().text = "动 作";
						else
							card_obj.transform.Find("Image/Text").GetComponent<Text>().text = "策 略";
						card_obj.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[a_num-1];

						card_obj.transform.SetParent(ShowOutHandCard,false);
						if (j < 3)
                        {
                            AddCardFlag(RedFlag, card_obj.transform, UserPng[data.matcRoom.UserInfoList[j].RoleID - 1]);
                        }
                        else if (j > 2)
                        {
                            AddCardFlag(BlueFlag, card_obj.transform, UserPng[data.matcRoom.UserInfoList[j].RoleID - 1]);
                        }
						var PlayerCardCount = 0;
						foreach(GameObject item in PlayerOutCard_obj)
						{
							PlayerCardCount++;
						}
						if(PlayerCardCount<5)
						{
							card_obj.transform.position = CardPosition[PlayerCardCount].position;
							PlayerOutCard_obj.Add(card_obj.gameObject);
						}
						else
						{
							PlayerOutCard_obj[1].transform.position = CardPosition[0].position;
							PlayerOutCard_obj[2].transform.position = CardPosition[1].position;
							PlayerOutCard_obj[3].transform.position = CardPosition[2].position;
							PlayerOutCard_obj[4].transform.position = CardPosition[3].position;
							card_obj.transform.position = CardPosition[4].position;
							PlayerOutCard_obj.Add(card_obj.gameObject);
							DestroyImmediate(PlayerOutCard_obj[0]);
							PlayerOutCard_obj.RemoveAt(0);
						}
						break;
					}
				}
			}
			// Plays one sound effect per card, and only when a Root object with Music exists.
			GameObject root = GameObject.Find ("Root");
			if (root != null) {
				Music music = root.GetComponent<Music> ();
				music.PlayEffectMusic (21);
			}
		}




		// Hand objects are named after their prefab as Card_{name}_{color}(Clone). Matching on
		// that name and breaking at the first hit removes one object per recorded card.
		for(int i = 0;i<Record_card_list.Count;i++)
		{
			foreach (Transform card in MySelfCard)
			{
				string CardName = string.Format("Card_{0}_{1}(Clone)",Record_card_list[i].CardName,Record_card_list[i].CardColor);
				if( card.name == CardName)
				{
					card.SetParent(Main,false);
					DestroyImmediate(card.gameObject);
					break;
				}
			}
		}
		// Runs after data.CardList has already lost the played cards, so the refresh and the
		// redrawn hand reflect the new hand.
		RefreshInformation_();
		ShowMyHandCard();
	}
	///<summary>
	///弃牌选择
	///</summary>
	public void DiscardSelectIn(ProtocolBase protoBase)
	{
		// Hides all six timer bars and zeroes every countdown before the new prompt decides whose
		// timer restarts.
		for(int i=0;i<6;i++)
		{
			string PlayerName = string.Format("Player{0}",i+1);
			var TimePro = Main.Find(PlayerName).Find("TimeProgressBar").GetComponent<Slider>();
			TimePro.gameObject.SetActive(false);
			Time1 = 0;
			Time_time1.Change(-1,-1);
			Time2 = 0;
			Time_time2.Change(-1,-1);
			Time3 = 0;
			Time_time3.Change(-1,-1);
			Time4 = 0;
			Time_time4.Change(-1,-1);
			Time5 = 0;
			Time_time5.Change(-1,-1);
			Time6 = 0;
			Time_time6.Change(-1,-1);
		}
		
		int start = 0;
		ProtocolBytes protocol = (ProtocolBytes)protoBase;
		protocol.GetString(start,ref start);
		protocol.GetInt(start,ref start);
		// getTime sets both the slider maximum and the starting countdown value for each listed
		// player.
		int getTime = protocol.GetInt(start,ref start);
		// num entries follow, each a player ID and then that player's discard count.
		int num = protocol.GetInt(start,ref start);
		for(int i=0;i<num;i++){
			int ID = protocol.GetInt(start,ref start);
			for(int j=0;j<6;j++)
			{
				if(data.matcRoom.UserInfoList[j].ID == ID)
				{
					for(int c_playerName = 1;c_playerName < 7;c_playerName++)
					{
						var Player = string.Format("Player{0}",c_playerName);
						var PLayerName = Main.Find(Player).Find("name/UserName").GetComponent<Text>().text;
						if(PLayerName == data.matcRoom.UserInfoList[j].userName)
						{
							var TimePro = Main.Find(Player).Find("TimeProgressBar").GetComponent<Slider>();
							TimePro.gameObject.SetActive(true);
							TimePro.maxValue = getTime;
							TimePro.minValue = 0;
							// Stops ReSetTime by name before starting it again, so only one
							// instance runs however many players are listed.
							StopCoroutine("ReSetTime");
							StartCoroutine("ReSetTime");
							// Panel index 1–6 picks the matching TimeN field and Time_timeN timer.
							if(c_playerName == 1)
							{
								Time1 = getTime;
								Time_time1.Change(0,1000);
							}
							else if(c_playerName == 2)
							{
								Time2 = getTime;
								Time_time2.Change(0,1000);
							}
							else if(c_playerName == 3)
							{
								Time3 = getTime;
								Time_time3.Change(0,1000);
							}
							else if(c_playerName == 4)
							{
								Time4 = getTime;
								Time_time4.Change(0,1000);
							}
							else if(c_playerName == 5)
							{
								Time5 = getTime;
								Time_time5.Change(0,1000);
							}
							else if(c_playerName == 6)
							{
								Time6 = getTime;
								Time_time6.Change(0,1000);
							}
						}
					}
				}
			}
			// Read whether or not a seat matched, which keeps the cursor aligned for the next
			// entry.
			int CardNumber = protocol.GetInt(start,ref start);
			// A count of zero means the player has nothing to discard, and only the local player
			// gets the prompt.
			if(CardNumber != 0)
			{
				if(data.MyUser.ID == ID)
				{
					SystemHint.gameObject.SetActive(true);
					SystemHint.Find("Message").GetComponent<Text>().text = "请弃掉"+CardNumber+"张牌！";
					SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
					// Yes starts non-interactable and calls Discard_Yes_Btn when pressed; No is
					// disabled and left with no listener.
					SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
					SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(()=>
					{
						Discard_Yes_Btn();
					});
					SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
					SystemHint.Find("No").GetComponent<Button>().interactable = false;
					foreach (Transform child in MySelfCard)
					{
						child.GetComponent<Button>().interactable = true;
						child.GetComponent<Button>().onClick.RemoveAllListeners();
						// Each lambda captures its own child, because a foreach variable is fresh
						// on every pass, and it also captures the count to discard.
						child.GetComponent<Button>().onClick.AddListener(()=>
						{
							ClickUpMany(child,CardNumber);
						});
					}
				}
			}
		}
	}
	public void DiscardSelectIn_(ProtocolBase protoBase)
	{
		int start = 0;
		ProtocolBytes protocol = (ProtocolBytes)protoBase;
		protocol.GetString(start,ref start);
		// Unlike DiscardSelectIn, only the header string comes before the payload; the ID is read
		// to move past it, and the prompt is shown without touching any timers.
		int ID = protocol.GetInt(start,ref start);
		int CardNumber = protocol.GetInt(start,ref start);
		SystemHint.gameObject.SetActive(true);
		SystemHint.Find("Message").GetComponent<Text>().text = "请弃掉"+CardNumber+"张牌！";
		SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
		SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
		SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(()=>
		{
			Discard_Yes_Btn();
		});
		SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
		SystemHint.Find("No").GetComponent<Button>().interactable = false;
		foreach (Transform child in MySelfCard)
		{
			child.GetComponent<Button>().interactable = true;
			child.GetComponent<Button>().onClick.RemoveAllListeners();
			child.GetComponent<Button>().onClick.AddListener(()=>
			{
				ClickUpMany(child,CardNumber);
			});
		}
	}
	///<summary>
	///弃牌
	///</summary>
	public void DiscardSelectPa(ProtocolBase protoBase)
	{
		List<CardClass> Card_list = new List<CardClass>();
		// Empties leftover choices. Each pass moves the first child to Main, which lowers
		// childCount so the while loop ends; the actual removal is left to the DeleteCard
		// coroutine.
		DisCard.gameObject.SetActive(true);
			while(DisCard.childCount>0)
			{
				foreach (Transform child in DisCard)
				{
					child.SetParent(Main,false);
					child.gameObject.SetActive(false);
					StartCoroutine("DeleteCard",child);
					break;
				}
			}
		int start = 0;
		ProtocolBytes protocol = (ProtocolBytes)protoBase;
		protocol.GetString(start,ref start);
		// Field order: operation ID, acting player, time limit, target player whose cards are
		// shown, number to pick, and then the number of color/name pairs that follow.
		int OperationID = protocol.GetInt(start,ref start);
		int PlayerID = protocol.GetInt(start,ref start);
		int getTime = protocol.GetInt(start,ref start);
		int BeDisCardID = protocol.GetInt(start,ref start);
		int CardNumber = protocol.GetInt(start,ref start);
		int RecordNum = protocol.GetInt(start,ref start);
		for(int i=0;i<RecordNum;i++)
		{
			CardClass card = new CardClass();
			card.CardColor = protocol.GetInt(start,ref start);
			card.CardName = protocol.GetInt(start,ref start);
			Card_list.Add(card);
		}
		// Same countdown reset as in DiscardSelectIn; only the acting player's timer is restarted
		// below.
		for(int i=0;i<6;i++)
		{
			string PlayerName = string.Format("Player{0}",i+1);
			var TimePro = Main.Find(PlayerName).Find("TimeProgressBar").GetComponent<Slider>();
			TimePro.gameObject.SetActive(false);
			Time1 = 0;
			Time_time1.Change(-1,-1);
			Time2 = 0;
			Time_time2.Change(-1,-1);
			Time3 = 0;
			Time_time3.Change(-1,-1);
			Time4 = 0;
			Time_time4.Change(-1,-1);
			Time5 = 0;
			Time_time5.Change(-1,-1);
			Time6 = 0;
			Time_time6.Change(-1,-1);
		}
		for(int j=0;j<6;j++)
		{
			if(data.matcRoom.UserInfoList[j].ID == PlayerID)
			{
				for(int c_playerName = 1;c_playerName < 7;c_playerName++)
				{
					var Player = string.Format("Player{0}",c_playerName);
					GameObject PlayerName = Main.Find(Player).transform.Find("name/UserName").gameObject;
					if(PlayerName != null)
					{
						var tt = PlayerName.GetComponent<Text>().text;
						if(data.matcRoom.UserInfoList[j].userName == tt)
						{
							var TimePro = Main.Find(Player).Find("TimeProgressBar").GetComponent<Slider>();
							TimePro.gameObject.SetActive(true);
							TimePro.maxValue = getTime;
							TimePro.minValue = 0;
							StopCoroutine("ReSetTime");
							StartCoroutine("ReSetTime");
							if(c_playerName == 1)
							{
								Time1 = getTime;
								Time_time1.Change(0,1000);
							}
							else if(c_playerName == 2)
							{
								Time2 = getTime;
								Time_time2.Change(0,1000);
							}
							else if(c_playerName == 3)
							{
								Time3 = getTime;
								Time_time3.Change(0,1000);
							}
							else if(c_playerName == 4)
							{
								Time4 = getTime;
								Time_time4.Change(0,1000);
							}
							else if(c_playerName == 5)
							{
								Time5 = getTime;
								Time_time5.Change(0,1000);
							}
							else if(c_playerName == 6)
							{
								Time6 = getTime;
								Time_time6.Change(0,1000);
							}
							// Stops at the first panel whose name matches, so only one countdown
							// restarts.
							break;
						}
					}
				}
			}
		}
		// Only the acting player builds the selectable cards and the prompt; other clients just
		// see the timer.
		if(PlayerID == data.MyUser.ID)
		{
			var BackCard = Resources.Load<Sprite>("Image/CardBackGround/CardBackGround");
			for(int i=0;i<RecordNum;i++)
			{
				// Instances of this prefab are named Card_{name}_{color}(Clone), which
				// DisCard_Yes_Button later parses to rebuild the cards.
				string PlayerName = string.Format("Cards/Card_{0}_{1}",Card_list[i].CardName,Card_list[i].CardColor);
				GameObject PlayerCard = Resources.Load<GameObject>(PlayerName);
				GameObject card_obj = Instantiate(PlayerCard);
				for(int j=0;j<6;j++)
				{
					if(BeDisCardID == data.matcRoom.UserInfoList[j].ID)
					{
						card_obj.GetComponent<Image>().sprite = UserOutCardColor[2];
						card_obj.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[2];
					}
				}
				card_obj.transform.SetParent(DisCard,false);
				card_obj.transform.Find("CardName").GetComponent<Image>().color = new Color(1f, 1f, 1f);
				card_obj.transform.Find("CardColor").gameObject.SetActive(false);
				card_obj.transform.GetComponent<Button>().interactable = true;
				card_obj.transform.GetComponent<Button>().onClick.RemoveAllListeners();
				// card_obj is declared inside the loop, so each listener toggles its own card,
				// checked against CardNumber.
				card_obj.transform.GetComponent<Button>().onClick.AddListener(()=>
				{
					DisCardClick(card_obj.transform,CardNumber);
				});
				// Shows the card face down: the back sprite replaces the face and every child is
				// hidden, so the chooser cannot see which card it is.
				card_obj.GetComponent<Image>().sprite = BackCard;
				for(int j=0;j<card_obj.transform.childCount;j++)
				{
					card_obj.transform.GetChild(j).gameObject.SetActive(false);
				}
			}
			Card_list.Clear();
			// Cards start 54.5 units (scaled) from the panel's x. Up to seven cards are spaced
			// 780/7 apart; more cards share the same 780 width. On a 1334-wide screen, ten cards
			// are 78 apart and the last sits at 54.5+702=756.5.
			int slot = 0;
			foreach (Transform child in DisCard)
			{
				if(child != null)
				{
					if(RecordNum<=7)
					{
						child.position = new Vector3(DisCard.position.x+54.5f * (Screen.width/1334f) +780f * (Screen.width/1334f) /7f * slot,DisCard.position.y,DisCard.position.z);
						slot ++;
					}
					else
					{
						child.position = new Vector3(DisCard.position.x+54.5f * (Screen.width/1334f) +780f * (Screen.width/1334f) /RecordNum * slot,DisCard.position.y,DisCard.position.z);
						slot ++;
					}
				}
			}
			// Stays empty if the target is not in the room, and the message then shows no name.
			string userName = string.Empty;
			for(int i=0;i<6;i++)
			{
				if(data.matcRoom.UserInfoList[i].ID == BeDisCardID)
				{
					userName = data.matcRoom.UserInfoList[i].userName;
					break;
				}
			}
			SystemHint.gameObject.SetActive(true);
			SystemHint.Find("Message").GetComponent<Text>().text = "请弃掉玩家"+userName+CardNumber.ToString()+"张手牌！";
			SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
			SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
			SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(()=>
			{
				// Yes replies with the target's ID; it stays disabled until DisCardClick sees
				// exactly CardNumber cards selected.
				DisCard_Yes_Button(BeDisCardID);
			});
			SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
			SystemHint.Find("No").GetComponent<Button>().interactable = false;

		}
		#region UpdateTime
		// Cancels a pending auto-close, so a CloseDisCardPanel started earlier cannot hide this
		// freshly filled panel.
		StopCoroutine("CloseDisCardPanel");

		float speDisCardTime = 0f;
		string TheName = data.MyUser.userName;
		for(int c_playerName = 1;c_playerName < 7;c_playerName++)
		{
			var Player = string.Format("Player{0}",c_playerName);
			Transform th = Main.Find(Player);
			if(th != null){
				if( th.transform.Find("name/UserName").GetComponent<Text>().text == TheName)
				{
					speDisCardTime = th.transform.Find("TimeProgressBar").GetComponent<Slider>().value;
					break;
				}
			}
		}
		#endregion
	}
	///<summary>
	///关闭弃牌框
	///</summary>
	public void CloseDiscardBox(ProtocolBase protoBase)
	{
		// Reads and skips the header string and int before clearing the panel.
		int start = 0;
		ProtocolBytes protocol = (ProtocolBytes)protoBase;
		protocol.GetString(start,ref start);
		protocol.GetInt(start,ref start);
		// Same clearing loop as in DiscardSelectPa; reparenting is what makes childCount fall.
		while(DisCard.childCount>0)
		{
			foreach (Transform child in DisCard)
			{
				child.SetParent(Main,false);
				child.gameObject.SetActive(false);
				StartCoroutine("DeleteCard",child);
				break;
			}
		}
		DisCard.gameObject.SetActive(false);
	}
	///<summary>
	///弃牌结束
	///</summary>
	IEnumerator CloseDisCardPanel(float num)
	{
		// Waits num seconds, then clears and hides the panel in the same way as CloseDiscardBox.
		yield return new WaitForSeconds(num);
		while(DisCard.childCount>0)
		{
			foreach (Transform child in DisCard)
			{
				child.gameObject.SetActive(false);
				child.SetParent(Main,false);
				StartCoroutine("DeleteCard",child);
				break;
			}
		}
		DisCard.gameObject.SetActive(false);
	}
	/// <summary>
	/// The grey tint on the card's image is the selection state: clicking toggles it, and the
	/// number of grey cards is counted from it.
	/// </summary>
	public void DisCardClick(Transform Card,int DisCardNum)
	{
		int Num = 0;
		if(Card.GetComponent<Image>().color == new Color(0.68f,0.68f,0.68f)){
			Card.GetComponent<Image>().color = new Color(1f, 1f, 1f);
		}else{
			Card.GetComponent<Image>().color = new Color(0.68f,0.68f,0.68f);
		}	
		foreach (Transform child in DisCard)
		{
			if(child.GetComponent<Image>().color == new Color(0.68f,0.68f,0.68f))
			{
				Num ++;
			}
		}	
		// Over the limit, the first other grey card in child order is deselected. With a limit of
		// 2, A and B selected and C clicked, Num is 3, A is cleared and Num drops to 2.
		if(Num>DisCardNum){
			foreach (Transform child in DisCard)
			{
				if(child.GetComponent<Image>().color == new Color(0.68f,0.68f,0.68f) && child != Card)
				{
					child.GetComponent<Image>().color = new Color(1f, 1f, 1f);
					Num--;
					break;
				}
			}
		}
		// Yes is enabled only when exactly DisCardNum cards are selected.
		if(DisCardNum == Num)
		{
			SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
		}else{
			SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
		}
	}
	public void DisCard_Yes_Button(int Other)
	{
		List<CardClass> Card_list = new List<CardClass>();
		foreach (Transform child in DisCard)
		{
			if(child.GetComponent<Image>().color == new Color(0.68f,0.68f,0.68f)){
				// Names look like Card_3_1(Clone). The name digit is at index 5 and the color
				// digit at index 7, so each must be a single digit; a failed parse leaves 0.
				string CardName = child.name;
				char[] chars = new char[1];
				CardName.CopyTo(5,chars,0,1);
				string charstring = new string(chars);
				int name = 0;
				Int32.TryParse(charstring,out name);
				char[] chars1 = new char[1];
				CardName.CopyTo(7,chars1,0,1);
				string charstring1 = new string(chars1);
				int color = 0;
				Int32.TryParse(charstring1,out color);
				CardClass Card = new CardClass();
				Card.CardName = name;
				Card.CardColor = color;
				Card_list.Add(Card);
			}
		}
		print("被弃牌人ID"+Other);
		print("被弃牌数量"+Card_list.Count);
		// Reply layout: local ID, target ID, count, then name/color pairs. This is the reverse of
		// the color/name order the incoming messages use.
		ProtocolBytes protocol = new ProtocolBytes();
		protocol.AddString("CSRoom_DisCardSuccessBackData");
		protocol.AddInt(data.MyUser.ID);
		protocol.AddInt(Other);
		protocol.AddInt(Card_list.Count);
		foreach (CardClass card in Card_list)
		{
			protocol.AddInt(card.CardName);
			protocol.AddInt(card.CardColor);
		}
		
		NetMgr.srvConn.Send(protocol);

		// After sending, the panel and prompt are hidden and the choices cleared, so a second
		// press cannot resend.
		DisCard.gameObject.SetActive(false);
		SystemHint.gameObject.SetActive(false);
		while(DisCard.childCount>0)
		{
			foreach (Transform child in DisCard)
			{
				child.gameObject.SetActive(false);
				child.SetParent(Main,false);
				StartCoroutine("DeleteCard",child);
				break;
			}
		}
	}

}
