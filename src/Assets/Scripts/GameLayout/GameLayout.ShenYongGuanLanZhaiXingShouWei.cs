/*
 * Drives the hand-card interface for several player skills: it lowers any raised cards,
 * auto-raises and locks the cards a skill needs, rewires each card's click listener, and shows the
 * shared SystemHint dialog with its Yes and No handlers. A card counts as selected only because
 * its y position is above MoveHeigth, and every raise or lower moves it by 20 scaled by
 * Screen.width/1334, so both moves must stay equal for cards to return to rest. Card values come
 * from single digits in the card's name at index 5 and index 7. The OK handlers read the raised
 * cards back, send one server message per raised card, then hide the hint and restore the Yes/No
 * labels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
	#region  体育生技能


	/// <summary>
	/// 身拥灌篮所需的牌
	/// </summary>
	/// <returns>The guanlan.</returns>
	private bool SHENYONGGUANLAN()
	{
		// Returns true only when the current region's required set was found and auto-raised; the
		// counters below track how many cards of each digit were raised, and GuanLanCard is their
		// sum.
		bool YongGuanLan = false;
		int GuanLanCard = 0;//记录是否能灌蓝
		int JiaSUCard = 0;
		int TIAOYUECard = 0;
		int TouLanCard = 0;
		int Region = 0;

		// Looks up the local player's Region among the first six entries of UserInfoList; if no ID
		// matches, Region stays 0, no branch below runs, the hint is not shown, and the method
		// still lowers cards, rebinds No and returns false.
		for (int i = 0; i < 6; i++)
		{
			if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
			{
				Region = data.matcRoom.UserInfoList[i].Region;
				break;
			}
		}
		// Lowers every card left raised by an earlier selection so the auto-raise below starts
		// each card from its resting height.
		foreach (Transform child in MySelfCard)
		{
			if (child.transform.position.y > MoveHeigth)
			{
				child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20 * (Screen.width / 1334f), child.transform.position.z);
			}
		}
		// Region 3 needs one digit-0 card, one digit-5 card and two digit-3 cards, four in all.
		if (Region == 3)//体育生
		{
			foreach (Transform child in MySelfCard)
			{
				// The digit at index 5 of the card name picks the branch; it is the same position
				// the OK handlers send as Kind. A non-digit there makes TryParse leave 0, and a
				// name shorter than six characters makes CopyTo throw.
				string str = child.name;
				int Face2 = -1;
				char[] f = new char[1];
				str.CopyTo(5, f, 0, 1);
				string sss = new string(f);
				int.TryParse(sss, out Face2);
				// Each card is first reset to full colour, enabled and stripped of listeners, so
				// state from an earlier skill prompt does not carry over.
				child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
				child.GetComponent<Button>().interactable = true;
				child.GetComponent<Button>().onClick.RemoveAllListeners();
				// The first card of each required digit is raised and made non-interactable so it
				// cannot be clicked away; later cards of that digit fall to the branches that wire
				// them to LINGDONGGUANLAN_CardClick. For digit 3 the cap is two, so the first two
				// digit-3 cards are raised and only the third onward reaches that branch.
				if (Face2 == 0 && JiaSUCard == 0)
				{
					child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f * ((float)Screen.width / 1334), child.transform.position.z);
					JiaSUCard++;
					GuanLanCard++;
					child.GetComponent<Button>().interactable = false;
				}
				else if (Face2 == 5 && TIAOYUECard == 0)
				{
					child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f * ((float)Screen.width / 1334), child.transform.position.z);
					TIAOYUECard++;
					GuanLanCard++;
					child.GetComponent<Button>().interactable = false;
				}
				else if (Face2 == 3 && TouLanCard < 2)
				{
					child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f * ((float)Screen.width / 1334), child.transform.position.z);
					TouLanCard++;
					GuanLanCard++;
					child.GetComponent<Button>().interactable = false;
				}
				else if (Face2 == 0 && JiaSUCard == 1)
				{
					// Extra cards of a required digit stay clickable and call
					// LINGDONGGUANLAN_CardClick with 4, which matches this region's required
					// total; Region 2 passes 3 and Region 1 passes 2.
					child.GetComponent<Button>().onClick.AddListener(() =>
						 {
							 LINGDONGGUANLAN_CardClick(child, 4);
						 });
				}
				else if (Face2 == 5 && TIAOYUECard == 1)
				{
					child.GetComponent<Button>().onClick.AddListener(() =>
						 {
							 LINGDONGGUANLAN_CardClick(child, 4);
						 });
				}
				else if (Face2 == 3 && TouLanCard == 2)
				{
					child.GetComponent<Button>().onClick.AddListener(() =>
					{
						LINGDONGGUANLAN_CardClick(child, 4);
					});
				}
				else
				{
					// Cards outside the required set are greyed to 0.68 and routed to the ordinary
					// CardOnClick handler instead.
					child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
					child.GetComponent<Button>().onClick.RemoveAllListeners();
					child.GetComponent<Button>().onClick.AddListener(() =>
						{
							CardOnClick(child.gameObject);
						});
					child.GetComponent<Button>().interactable = true;
				}
			}
			// The hint is shown whether or not the set is complete.
			SystemHint.Find("Message").GetComponent<Text>().text = "请选择两张“加速”牌、一张“跳跃”牌和一张“投篮”牌发动灌篮！";
			SystemHint.gameObject.SetActive(true);
			// Example: hand digits 0,3,5,3,0 raise the first 0, both 3s and the 5, giving 1/1/2
			// and a total of 4, so Yes is bound to GuanlanOK and true is returned; with only one
			// digit-3 card the check fails, false is returned and Yes keeps whatever listener it
			// already had.
			if (GuanLanCard == 4 && JiaSUCard == 1 && TIAOYUECard == 1 && TouLanCard == 2)
			{
				YongGuanLan = true;
				SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
				SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(GuanlanOK);
			}
		}
		else if (Region == 2)//组织后卫
		{
			// Region 2 runs the same pass with a required set of one digit-0, one digit-5 and one
			// digit-3 card; a second card of any of those digits is wired to
			// LINGDONGGUANLAN_CardClick with 3.
			foreach (Transform child in MySelfCard)
			{
				string str = child.name;
				int Face2 = -1;
				char[] f = new char[1];
				str.CopyTo(5, f, 0, 1);
				string sss = new string(f);
				int.TryParse(sss, out Face2);
				child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
				child.GetComponent<Button>().interactable = true;
				child.GetComponent<Button>().onClick.RemoveAllListeners();
				if (Face2 == 0 && JiaSUCard == 0)
				{
					child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f * ((float)Screen.width / 1334), child.transform.position.z);
					JiaSUCard++;
					GuanLanCard++;
					child.GetComponent<Button>().interactable = false;
				}
				else if (Face2 == 5 && TIAOYUECard == 0)
				{
					child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f * ((float)Screen.width / 1334), child.transform.position.z);
					TIAOYUECard++;
					GuanLanCard++;
					child.GetComponent<Button>().interactable = false;
				}
				else if (Face2 == 3 && TouLanCard == 0)
				{
					child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f * ((float)Screen.width / 1334), child.transform.position.z);
					TouLanCard++;
					GuanLanCard++;
					child.GetComponent<Button>().interactable = false;
				}
				else if (Face2 == 0 && JiaSUCard == 1)
				{
					child.GetComponent<Button>().onClick.AddListener(() =>
						 {
							 LINGDONGGUANLAN_CardClick(child, 3);
						 });
				}
				else if (Face2 == 5 && TIAOYUECard == 1)
				{
					child.GetComponent<Button>().onClick.AddListener(() =>
						 {
							 LINGDONGGUANLAN_CardClick(child, 3);
						 });
				}
				else if (Face2 == 3 && TouLanCard == 1)
				{
					child.GetComponent<Button>().onClick.AddListener(() =>
					{
						LINGDONGGUANLAN_CardClick(child, 3);
					});
				}
				else
				{
					child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
					child.GetComponent<Button>().onClick.RemoveAllListeners();
					child.GetComponent<Button>().onClick.AddListener(() =>
						{
							CardOnClick(child.gameObject);
						});
					child.GetComponent<Button>().interactable = true;
				}
			}
			SystemHint.Find("Message").GetComponent<Text>().text = "请选择一张“加速”牌、一张“跳跃”牌和一张“投篮”牌发动灌篮！";
			SystemHint.gameObject.SetActive(true);
			// Example: digits 5,0,0,3 raise the 5, the first 0 and the 3 for a total of 3 and wire
			// the second 0 to LINGDONGGUANLAN_CardClick, so this check passes.
			if (GuanLanCard == 3 && JiaSUCard == 1 && TIAOYUECard == 1 && TouLanCard == 1)
			{
				YongGuanLan = true;
				SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
				SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(GuanlanOK);
			}
		}
		else if (Region == 1)//控球后卫
		{
			// Region 1 needs only one digit-0 and one digit-5 card; digit-3 cards have no branch
			// here and are greyed like any other card, and extra 0 or 5 cards are wired with 2.
			foreach (Transform child in MySelfCard)
			{
				string str = child.name;
				int Face2 = -1;
				char[] f = new char[1];
				str.CopyTo(5, f, 0, 1);
				string sss = new string(f);
				int.TryParse(sss, out Face2);
				child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
				child.GetComponent<Button>().interactable = true;
				child.GetComponent<Button>().onClick.RemoveAllListeners();
				if (Face2 == 0 && JiaSUCard == 0)
				{
					child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f * ((float)Screen.width / 1334), child.transform.position.z);
					JiaSUCard++;
					GuanLanCard++;
					child.GetComponent<Button>().interactable = false;
				}
				else if (Face2 == 5 && TIAOYUECard == 0)
				{
					child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f * ((float)Screen.width / 1334), child.transform.position.z);
					TIAOYUECard++;
					GuanLanCard++;
					child.GetComponent<Button>().interactable = false;
				}
				else if (Face2 == 0 && JiaSUCard == 1)
				{
					child.GetComponent<Button>().onClick.AddListener(() =>
						 {
							 LINGDONGGUANLAN_CardClick(child, 2);
						 });
				}
				else if (Face2 == 5 && TIAOYUECard == 1)
				{
					child.GetComponent<Button>().onClick.AddListener(() =>
					{
						LINGDONGGUANLAN_CardClick(child, 2);
					});
				}
				else
				{
					child.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
					child.GetComponent<Button>().onClick.RemoveAllListeners();
					child.GetComponent<Button>().onClick.AddListener(() =>
						{
							CardOnClick(child.gameObject);
						});
					child.GetComponent<Button>().interactable = true;
				}
			}
			SystemHint.Find("Message").GetComponent<Text>().text = "请选择一张“跳跃”牌和一张“投篮”牌发动灌篮！";
			SystemHint.gameObject.SetActive(true);
			if (GuanLanCard == 2 && JiaSUCard == 1 && TIAOYUECard == 1)
			{
				YongGuanLan = true;
				SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
				SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(GuanlanOK);
			}
		}
		// No is rebound on every path, including when no region matched, and calls Skill_NO_Button
		// with 13.
		SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
		SystemHint.Find("No").GetComponent<Button>().interactable = true;
		SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
		{
			Skill_NO_Button(13);
		});
		// Sets the Guanlan image to half transparency before returning, on every path.
		Guanlan.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
		return YongGuanLan;
	}
	/// <summary>
	/// 摘星
	/// </summary>
	private void ZHAIXING(int Parameter)
	{
		// Stops counting at 1: only the first card in the hand is auto-raised, so after the loop
		// this is 1 for a non-empty hand and 0 for an empty one.
		int HandleCard = 0;//现有的手牌数
		foreach (Transform child in MySelfCard)
		{
			if (child.position.y > MoveHeigth)//把摆起来的手牌摆下去
			{
				child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20f*((float)Screen.width / 1334), child.transform.position.z);
			}
			// Every card, raised or not, is re-enabled at full colour and routed to
			// Skill_CardClick, so no handler from an earlier prompt stays attached.
			child.GetComponent<Button>().onClick.RemoveAllListeners();
			string str = child.name;
			char[] f = new char[1];
			str.CopyTo(7, f, 0, 1);
			string sss = new string(f);
			int i = 0;
			int.TryParse(sss, out i);
			child.GetComponent<Button>().onClick.AddListener(() =>
				{
					Skill_CardClick(child);
				});
			child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
			child.GetComponent<Button>().interactable = true;
			// Pre-selects the first card so that Yes has a raised card to send even if the player
			// clicks nothing.
			if (HandleCard == 0)
			{
				child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f * ((float)Screen.width / 1334), child.transform.position.z);
				HandleCard++;
			}
		}
		SystemHint.Find("Message").GetComponent<Text>().text = "“摘星”技能发动、可使用一张手牌获得篮板球！";
		SystemHint.gameObject.SetActive(true);
		// With a card available, Yes sends the raised cards through Skill_ZHAIXING_OK_Button; with
		// an empty hand Yes is disabled and the message is replaced.
		if (HandleCard == 1)
		{
			SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
			SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
				{
					Skill_ZHAIXING_OK_Button();
				});
		}
		if (HandleCard == 0)
		{
			SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
			SystemHint.Find("Message").GetComponent<Text>().text = "手牌不足不能发动技能，点击取消继续出牌！";
		}
		else
		{
			SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
		}
		SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
		// No is enabled on both branches, so Parameter does not change the dialog here; its
		// handler passes 67.
		if (Parameter == 1)//可以使用技能
		{
			SystemHint.Find("No").GetComponent<Button>().interactable = true;
		}
		else
		{
			SystemHint.Find("No").GetComponent<Button>().interactable = true;
		}
		SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
		{
			Skill_NO_Button(67);
		});
	}
	public void Skill_ZHAIXING_OK_Button()
	{
		// Sends one CSRoom_ZHAIXINGSkill message per card still above MoveHeigth, each carrying
		// the user ID, the digit at index 5 as Kind and the digit at index 7 as Face; a name with
		// '2' at index 5 and '4' at index 7 sends ID, 2, 4.
		foreach (Transform trans in MySelfCard)
		{
			if (trans.transform.position.y > MoveHeigth)
			{
				string str = trans.name;
				char[] f = new char[1];
				str.CopyTo(5, f, 0, 1);
				string sss = new string(f);
				int Kind = 0;
				int.TryParse(sss, out Kind);

				char[] ff = new char[1];
				str.CopyTo(7, ff, 0, 1);
				string ssss = new string(ff);
				int Face = 0;
				int.TryParse(ssss, out Face);

				ProtocolBytes proto = new ProtocolBytes();
				proto.AddString("CSRoom_ZHAIXINGSkill");
				proto.AddInt(data.MyUser.ID);
				proto.AddInt(Kind);
				proto.AddInt(Face);
				NetMgr.srvConn.Send(proto);
			}
		}
		// Hides the hint and puts the Yes/No labels back to their default texts for the next
		// prompt.
		SystemHint.gameObject.SetActive(false);
		SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
		SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
	}
	/// <summary>
	/// 守卫
	/// </summary>
	/// <param name="Parameter"></param>
	private void SHOUWEI(int Parameter)
	{
		// Follows the same flow as ZHAIXING: lowers all cards, routes every card to
		// Skill_CardClick and pre-raises only the first; it differs in the message text, the Yes
		// target Skill_SHOUWEI_OK_Button and the No code 68.
		int HandleCard = 0;//现有的手牌数
		foreach (Transform child in MySelfCard)
		{
			if (child.position.y > MoveHeigth)//把摆起来的手牌摆下去
			{
				child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y - 20f*((float)Screen.width / 1334), child.transform.position.z);
			}
			child.GetComponent<Button>().onClick.RemoveAllListeners();
			string str = child.name;
			char[] f = new char[1];
			str.CopyTo(7, f, 0, 1);
			string sss = new string(f);
			int i = 0;
			int.TryParse(sss, out i);
			child.GetComponent<Button>().onClick.AddListener(() =>
				{
					Skill_CardClick(child);
				});
			child.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
			child.GetComponent<Button>().interactable = true;
			if (HandleCard == 0)
			{
				child.transform.position = new Vector3(child.transform.position.x, child.transform.position.y + 20f*((float)Screen.width / 1334), child.transform.position.z);
				HandleCard++;
			}
		}
		SystemHint.Find("Message").GetComponent<Text>().text = "“守卫”技能发动、可使用一张手牌获得篮板球！";
		SystemHint.gameObject.SetActive(true);
		if (HandleCard == 1)
		{
			SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
			SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
				{
					Skill_SHOUWEI_OK_Button();
				});
		}
		// An empty hand leaves HandleCard at 0, so Yes is disabled and the hint tells the player
		// to cancel instead.
		if (HandleCard == 0)
		{
			SystemHint.Find("Yes").GetComponent<Button>().interactable = false;
			SystemHint.Find("Message").GetComponent<Text>().text = "手牌不足不能发动技能，点击取消继续出牌！";
		}
		else
		{
			SystemHint.Find("Yes").GetComponent<Button>().interactable = true;
		}
		SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
		// Both branches enable No, so Parameter has no effect on the dialog here.
		if (Parameter == 1)//可以使用技能
		{
			SystemHint.Find("No").GetComponent<Button>().interactable = true;
		}
		else
		{
			SystemHint.Find("No").GetComponent<Button>().interactable = true;
		}
		SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>
		{
			Skill_NO_Button(68);
		});
	}
	public void Skill_SHOUWEI_OK_Button()
	{
		// Reads back raised cards exactly as the ZHAIXING handler does but tags each message
		// CSRoom_SHOUWEISkill; two raised cards produce two separate sends.
		foreach (Transform trans in MySelfCard)
		{
			if (trans.transform.position.y > MoveHeigth)
			{
				string str = trans.name;
				char[] f = new char[1];
				str.CopyTo(5, f, 0, 1);
				string sss = new string(f);
				int Kind = 0;
				int.TryParse(sss, out Kind);

				char[] ff = new char[1];
				str.CopyTo(7, ff, 0, 1);
				string ssss = new string(ff);
				int Face = 0;
				int.TryParse(ssss, out Face);

				ProtocolBytes proto = new ProtocolBytes();
				proto.AddString("CSRoom_SHOUWEISkill");
				proto.AddInt(data.MyUser.ID);
				proto.AddInt(Kind);
				proto.AddInt(Face);
				NetMgr.srvConn.Send(proto);
			}
		}
		// The hint is closed and its labels restored after sending, whether or not any card was
		// raised.
		SystemHint.gameObject.SetActive(false);
		SystemHint.Find("Yes/Text").GetComponent<Text>().text = "确定";
		SystemHint.Find("No/Text").GetComponent<Text>().text = "取消";
	}
	#endregion
	#region 替换发动灌篮技能
	/// <summary>
	/// 取消传球
	/// </summary>
	public void QUXIAOCHUANQIU()
	{
		// Only hides the shared hint dialog; card positions, listeners and colours set by the
		// skill prompts are left as they are.
		SystemHint.gameObject.SetActive(false);
	}
	#endregion
}
