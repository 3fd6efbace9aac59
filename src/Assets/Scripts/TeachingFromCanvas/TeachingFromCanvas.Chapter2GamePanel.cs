/*
 * Fills the "Game" panel under Main with a fixed demo round: both scores, six player seats and the
 * local player's hand. Each seat block moves the seat to one of the partial class's position
 * fields, writes its text fields, replaces the avatar with a new instance from DynamicHeadPortrait
 * and hides the VIP, self and timer markers. The hand block clears the MySelfCard container, then
 * loads six card prefabs from Resources and lays them out in a row scaled to screen width. Every
 * old child is passed to the DeleteCard coroutine before the new objects are added.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
	#region 实例化界面 2
	/// <summary>
	/// Every Transform.Find below expects its named child to exist; a missing one returns null and
	/// the next call on it throws a NullReferenceException.
	/// </summary>
	public void InitGamePanel2()
	{
			Transform gamePanel = Main.Find("Game");
			// The panel is activated before it is filled, so everything written below is visible
			// as soon as this method returns.
			gamePanel.gameObject.SetActive(true);
			gamePanel.Find("Midle").Find("Score").Find("HomeTeamScore").GetComponent<Text>().text = "9";
			gamePanel.Find("Midle").Find("Score").Find("VisitingTeamScore").GetComponent<Text>().text = "9";

			#region 好友1
			// The local is named player2 but edits the Player1 seat; each later block is offset by
			// one in the same way.
			Transform player2 = gamePanel.Find("Player1");
			player2.localPosition = PosTwoAreaLeftPlayer1;
			player2.Find("UserName").GetComponent<Text>().text = "小皇帝";
			player2.Find("State").GetComponent<Text>().text = "盯防";
			player2.Find("CardNumber").GetComponent<Text>().text = "6";
			player2.Find("HitRate").GetComponent<Text>().text = "20%";
			player2.Find("CurrentRegion").GetComponent<Text>().text = "两分区";

			GameObject halfLeftPlayer2;
			// The index picks a fixed avatar prefab, so DynamicHeadPortrait must hold at least 26
			// entries for the highest index used in this method.
			halfLeftPlayer2 = Instantiate(DynamicHeadPortrait[18]) as GameObject;
			Transform photoPlayer2 = player2.Find("userImg");
			// This loop sees only the avatars already under userImg, because the new instance is
			// parented after it finishes.
			foreach (Transform child in photoPlayer2)
			{
				StartCoroutine("DeleteCard", child);
			}
			// Passing false keeps the prefab's local position, rotation and scale instead of its
			// world placement.
			halfLeftPlayer2.transform.SetParent(player2.Find("userImg"), false);
			player2.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
			player2.Find("MySelf").gameObject.SetActive(false);
			player2.Find("TimeProgressBar").gameObject.SetActive(false);
			#endregion
			#region 好友2
			Transform player3 = gamePanel.Find("Player2");
			player3.localPosition = PosTwoAreaLeftPlayer2;
			player3.Find("UserName").GetComponent<Text>().text = "邮差";
			player3.Find("State").GetComponent<Text>().text = "盯防";
			player3.Find("CardNumber").GetComponent<Text>().text = "6";
			player3.Find("HitRate").GetComponent<Text>().text = "20%";
			player3.Find("CurrentRegion").GetComponent<Text>().text = "两分区";

			GameObject halfLeftPlayer3;
			halfLeftPlayer3 = Instantiate(DynamicHeadPortrait[25]) as GameObject;
			Transform photoPlayer3 = player3.Find("userImg");
			foreach (Transform child in photoPlayer3)
			{
				StartCoroutine("DeleteCard", child);
			}
			halfLeftPlayer3.transform.SetParent(player3.Find("userImg"), false);
			player3.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
			player3.Find("MySelf").gameObject.SetActive(false);
			player3.Find("TimeProgressBar").gameObject.SetActive(false);
			#endregion
			#region 好友3
			Transform player4 = gamePanel.Find("Player3");
			player4.localPosition = PosThreeAreaLeftPlayer3;
			player4.Find("UserName").GetComponent<Text>().text = "关键先生";
			player4.Find("State").GetComponent<Text>().text = "盯防";
			player4.Find("CardNumber").GetComponent<Text>().text = "6";
			player4.Find("HitRate").GetComponent<Text>().text = "0%";
			player4.Find("CurrentRegion").GetComponent<Text>().text = "三分区";

			GameObject halfLeftPlayer4;
			halfLeftPlayer4 = Instantiate(DynamicHeadPortrait[13]) as GameObject;
			Transform photoPlayer4 = player4.Find("userImg");
			foreach (Transform child in photoPlayer4)
			{
				StartCoroutine("DeleteCard", child);
			}
			halfLeftPlayer4.transform.SetParent(player4.Find("userImg"), false);
			player4.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
			player4.Find("MySelf").gameObject.SetActive(false);
			player4.Find("TimeProgressBar").gameObject.SetActive(false);
			#endregion
			#region 好友4
			Transform player5 = gamePanel.Find("Player4");
			player5.localPosition = PosTwoAreaRightPlayer1;
			player5.Find("UserName").GetComponent<Text>().text = "晨风";
			player5.Find("State").GetComponent<Text>().text = "被盯防";
			player5.Find("CardNumber").GetComponent<Text>().text = "6";
			player5.Find("HitRate").GetComponent<Text>().text = "40%";
			player5.Find("CurrentRegion").GetComponent<Text>().text = "两分区";

			GameObject halfRightPlayer2;
			halfRightPlayer2 = Instantiate(DynamicHeadPortrait[20]) as GameObject;
			Transform photoPlayer5 = player5.Find("userImg");
			foreach (Transform child in photoPlayer5)
			{
				StartCoroutine("DeleteCard", child);
			}
			halfRightPlayer2.transform.SetParent(player5.Find("userImg"), false);
			player5.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
			player5.Find("MySelf").gameObject.SetActive(false);
			player5.Find("TimeProgressBar").gameObject.SetActive(false);
			#endregion
			#region 好友5
			// Unlike the other seats, this block leaves the MySelf marker untouched and turns the
			// Flame marker on.
			Transform player6 = gamePanel.Find("Player5");
			player6.localPosition = PosTwoAreaRightPlayer2;
			player6.Find("UserName").GetComponent<Text>().text = "大鸟";
			player6.Find("State").GetComponent<Text>().text = "被盯防";
			player6.Find("CardNumber").GetComponent<Text>().text = "6";
			player6.Find("HitRate").GetComponent<Text>().text = "20%";
			player6.Find("CurrentRegion").GetComponent<Text>().text = "两分区";

			GameObject halfRightPlayer3;
			halfRightPlayer3 = Instantiate(DynamicHeadPortrait[19]) as GameObject;
			Transform photoPlayer6 = player6.Find("userImg");
			foreach (Transform child in photoPlayer6)
			{
				StartCoroutine("DeleteCard", child);
			}
			halfRightPlayer3.transform.SetParent(player6.Find("userImg"), false);
			player6.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
			player6.Find("Flame").gameObject.SetActive(true);
			player6.Find("TimeProgressBar").gameObject.SetActive(false);
			#endregion
			#region 好友6
			Transform player7 = gamePanel.Find("Player6");
			player7.localPosition = PosThreeAreaRightPlayer3;
			player7.Find("UserName").GetComponent<Text>().text = "威少";
			player7.Find("State").GetComponent<Text>().text = "被盯防";
			player7.Find("CardNumber").GetComponent<Text>().text = "6";
			player7.Find("HitRate").GetComponent<Text>().text = "20%";
			player7.Find("CurrentRegion").GetComponent<Text>().text = "三分区";

			GameObject halfRightPlayer7;
			halfRightPlayer7 = Instantiate(DynamicHeadPortrait[6]) as GameObject;
			Transform photoPlayer7 = player7.Find("userImg");
			foreach (Transform child in photoPlayer7)
			{
				StartCoroutine("DeleteCard", child);
			}
			halfRightPlayer7.transform.SetParent(player7.Find("userImg"), false);
			player7.Find("VIPLevel").GetComponent<Image>().gameObject.SetActive(false);
			player7.Find("MySelf").gameObject.SetActive(false);
			player7.Find("TimeProgressBar").gameObject.SetActive(false);
			#endregion

			#region 我的手牌
			// The path form of Find reaches the nested MySelfCard container in a single call.
			Transform playerCard = gamePanel.Find("Midle/MySelfCard");
			for (int i = 0; i < playerCard.childCount; i++)
			{
				// Deactivating each old card hides it at once, whatever the DeleteCard coroutine
				// does with it later.
				playerCard.GetChild(i).gameObject.SetActive(false);
				StartCoroutine("DeleteCard", playerCard.GetChild(i).transform);
			}

			// The hand is one card with CardName 1 followed by five with CardName 0, all using
			// CardColor 0.
			List<CardClass> Cards = new List<CardClass>();
			CardClass c = new CardClass();
			c.CardName = 1;
			c.CardColor = 0;
			Cards.Add(c);
			for (int i = 0; i < 5; i++)
			{
				CardClass card = new CardClass();
				card.CardName = 0;
				card.CardColor = 0;
				Cards.Add(card);
			}

			foreach (CardClass card in Cards)
			{
				// For example, the first card builds the path "Cards/Card_1_0" and the other five
				// build "Cards/Card_0_0".
				string path = string.Format("Cards/Card_{0}_{1}", card.CardName, card.CardColor);
				GameObject prefab = Resources.Load<GameObject>(path);
				GameObject cardBack = Instantiate(prefab);
				// The Vector2 converts implicitly to a Vector3 with z set to 0, which is harmless
				// for flat UI.
				cardBack.transform.localScale = Vector2.one * myselfCardFixSize;
				cardBack.transform.SetParent(playerCard, false);
			}
			int index = 0;
			foreach (Transform card in playerCard)
			{
				// Spacing scales from a 1334-pixel-wide reference. At Screen.width 1334 the scale
				// is 1, so the card at index 2 sits myselfCardDistance + 2 × 780/7 ≈
				// myselfCardDistance + 222.86 to the right of the container. At width 667 every
				// offset is halved.
				card.transform.position = new Vector3(playerCard.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + 780 * (Screen.width / 1334f) / 7 * index, playerCard.transform.position.y, playerCard.transform.position.z);
				index++;
			}
		#endregion
	}
	#endregion
}
