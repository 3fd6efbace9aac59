using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;

public partial class GameLayout : PanelBase
{
	//技能状态
	public void SetSkillButtonClick(int state){
		// The state argument is not read. Everything comes from the own seat record, the hand and
		// GAMESTATE.
		RoomUserInfo nMySelfData = null;
		int nDonotShoot =1;
		// If the own ID is not among the six seats, nDonotShoot stays 1 and the method returns
		// before nMySelfData is read, so the null is never dereferenced.
		for (int i = 0; i < 6; i++) {
			if(data.matcRoom.UserInfoList [i].ID==data.MyUser.ID){
				nMySelfData = data.matcRoom.UserInfoList [i];
				if (data.matcRoom.UserInfoList [i].HoldBallStart == 0) {
					nDonotShoot = 0;
				}
				break;
			}
		}
		// Every button starts dimmed, so an early return or an unmet condition below leaves it
		// dimmed. Later code mostly only brightens.
		SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
		SkillClick2.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
		SkillClick3.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
		SkillClick4.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);

		Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
		// Past this return nDonotShoot is always 0, so the nDonotShoot==0 tests in the cases below
		// always pass.
		if(nDonotShoot==1){
			return;
		}
		// GAMESTATE 0, 2, 3 and 4 show no skill as usable.
		if(GAMESTATE==0||GAMESTATE==3||GAMESTATE==2||GAMESTATE==4)
		{
			return;
		}
		int nRedion = nMySelfData.Region;
		int nMakestate = nMySelfData.MakerState;
		int nLCard=0;
		int nJCard=0;
		int nSanCard=0;
		int nJinQu=0;
		int nDCard=0;
		int nGCard = 0;
		int nPCard = 0;
		int nBCard = 0;
		// Counts by face digit (index 7) and kind digit (index 5). A digit that fails to parse
		// counts as 0 in both, since TryParse writes 0.
		foreach(Transform fieldPlayer in MySelfCard)
		{
			string strPlayerName= fieldPlayer.name;
			int bNum = -1;
			int Number = -1;
			char[] c=new char[1];
			strPlayerName.CopyTo(5,c,0,1);
			string a=new string(c);
			int.TryParse(a,out bNum);
			char[] c1=new char[1];
			strPlayerName.CopyTo(7,c1,0,1);
			string a1=new string(c1);
			int.TryParse(a1,out Number);
			if(Number==1)
			{
				nLCard+=1;
			}
			if (Number == 0) {
				nJCard+=1;
			}
			if (Number ==3) {
				nSanCard +=1;
			}
			if (Number ==2) {
				nGCard+=1;
			}
			if(Number==4)
			{
				nBCard+=1;
			}
			if (bNum == 0) {
				nJinQu +=1;
			}						
			if (bNum == 5) {
				nDCard +=1;
			}
			if (bNum ==3) {
				nPCard +=1;
			}
		}
		//灌篮状态
		if(nRedion==1&&nMakestate==3&&nDCard>0&&nJinQu>0)
		{
			Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if(nRedion==2&&nMakestate==3&&nDCard>0&&nJinQu>0&&nPCard>0)
		{
			Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);			
		}
		if(nRedion==3&&nMakestate==3&&nDCard>0&&nJinQu>0&&nPCard>1)
		{
			Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);			
		}
		ReSetMySelfCard();
		//技能图片
		switch (nMySelfData.RoleID) {
		case 1:
			if (nMySelfData.CardNumber>2)
			{
				SkillClick1.interactable=true;
				SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			}
			break;
		case 2:
			break;
		case 3:
			if (nDonotShoot==0)
			{
				if(nLCard>0)
				{
					bool bHave=true;
					// Checks seats Player4 to Player6. If any has a FengJin state marker, the
					// skill stays dimmed.
					for (int i = 4; i < 7; i++) {
						string TeamName = string.Format ("Player{0}", i);
						if (Main.Find(TeamName+"/statelist/FengJin")) {
							bHave = false;
							SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
						}
					}
					if(bHave)
					{
						SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);			
					}
				}
			}
			break;
		case 4:				
			SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);		
			break;
		case 5:
			break;
		case 6:
			if(nRedion!=1 && nMakestate==3)
			{
				SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);			
			}
			//灌篮
			if(nRedion==2&&nMakestate==3&&nJinQu>0&&nDCard>0&&nMySelfData.CardNumber>=3)
			{
				Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);		
			}
			if (nRedion==3&&nMakestate==3&&nJinQu>0&&nDCard>0&&nMySelfData.CardNumber>=4)
			{
				Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);		
			}
			break;
		case 7:
			break;
		case 8:
			break;
		case 9:
			//吊球
			int nBCard1=0;
			List<Transform> Fguanlancard=new List<Transform>();
			List<Transform> Fguanlancard1=new List<Transform>();
			List<Transform> Fguanlancard2=new List<Transform>();
			List<Transform> Fguanlancard3=new List<Transform>();
			Transform Fdiaocard = null;
			foreach (Transform fieldPlayer in MySelfCard)
			{
				string strPlayerName= fieldPlayer.name;
				int bNum = -1;
				int Number = -1;
				char[] c=new char[1];
				strPlayerName.CopyTo(5,c,0,1);
				string a=new string(c);
				int.TryParse(a,out bNum);

				char[] c1=new char[1];
				strPlayerName.CopyTo(7,c1,0,1);
				string a1=new string(c1);
				int.TryParse(a1,out Number);
				// nBCard1 counts face-1 and face-3 cards of any kind except 0. Fdiaocard is the
				// first kind-5 card with neither face, so using it for the dunk leaves every
				// counted card free.
				if (bNum != 0)
				{
					if (Number == 1||Number==3)
					{
						nBCard1 += 1;
						Fguanlancard2.Add(fieldPlayer);
					}
				}
				if (bNum == 5)
				{
					if (Number == 1||Number==3)
					{
						Fguanlancard1.Add(fieldPlayer);
					}
				}
				if (bNum == 3)
				{
					if (Number == 1||Number==3)
					{
						Fguanlancard.Add(fieldPlayer);
					}
				}
				if (bNum == 5)
				{
					if ((Number != 1&&Number!=3))
					{
						if(Fdiaocard==null)
						{
							Fdiaocard=fieldPlayer;
						}
					}
				}
				if (bNum == 3)
				{
					if ((Number != 1&&Number!=3))
					{
						Fguanlancard3.Add(fieldPlayer);								
					}
				}
			}
			//吊球
			if(nBCard1 > 0)
			{
				SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			}
			//灌篮
			bool GuanLan=false;
			// Each subtraction from nBCard1 equals the number of counted cards the dunk itself
			// would take, and at least one counted card must remain.
			if(nRedion==2 && nMakestate==3)
			{
				if(Fdiaocard!=null)
				{						
					if(Fguanlancard3.Count>0&&nBCard1>0)
					{
						GuanLan=true;
					}
					else if (Fguanlancard3.Count==0&&Fguanlancard.Count>0&&nBCard1-1>0) 
					{
						GuanLan= true;
					}
				}
				else if (Fguanlancard1.Count>0) 
				{
					if (Fguanlancard3.Count>1&&nBCard1-1>0)
					{
						GuanLan=true;
					}
					else if (Fguanlancard3.Count==0&&Fguanlancard.Count>1&&nBCard1-2>0) 
					{
						GuanLan= true;
					}			
				}
			}
			else if (nRedion==3 && nMakestate==3)
			{
				if(Fdiaocard!=null)
				{						
					if(Fguanlancard3.Count>1&&nBCard1>0)
					{
						GuanLan=true;
					}
					else if (Fguanlancard3.Count==1&&Fguanlancard.Count>0&&nBCard1-1>0) 
					{
						GuanLan= true;
					}
					else if (Fguanlancard3.Count==0&&Fguanlancard.Count>1&&nBCard1-2>0) 
					{
						GuanLan= true;
					}

				}
				else if (Fguanlancard1.Count>0)
				{
					if (Fguanlancard3.Count>1&&nBCard1-1>0)
					{
						GuanLan=true;
					}
					else if (Fguanlancard3.Count==1&&Fguanlancard.Count>0&&nBCard1-2>0) 
					{
						GuanLan= true;
					}
					else if (Fguanlancard3.Count==0&&Fguanlancard.Count>1&&nBCard1-3>0) 
					{
						GuanLan= true;
					}					
				}
			}
			else if (nRedion==1 && nMakestate==3) 
			{
				// Example: a kind-5 face-1 card and a kind-2 face-3 card give Fdiaocard null,
				// Fguanlancard1 of 1 and nBCard1 of 2. Since 2 - 1 > 0, the button lights.
				if(Fdiaocard!=null)
				{
					if(nBCard1>0)
					{
						GuanLan=true;					
					}
				}
				else if (Fguanlancard1.Count>0&&nBCard1-1>0) 
				{
					GuanLan= true;
				}				
			}
			if(GuanLan)
			{
				Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			}
			break;
		case 10:
			break;
		case 11:
			Transform Fguanlancard_11=null;
			List<Transform> Fguanlancard1_11=new List<Transform>();
			List<Transform> Fguanlancard2_11=new List<Transform>();
			Transform Fdiaocard_11 = null;
			foreach (Transform fieldPlayer in MySelfCard)
			{
				string strPlayerName= fieldPlayer.name;
				int bNum = -1;
				int Number = -1;
				char[] c=new char[1];
				strPlayerName.CopyTo(5,c,0,1);
				string a=new string(c);
				int.TryParse(a,out bNum);		

				char[] c1=new char[1];
				strPlayerName.CopyTo(7,c1,0,1);
				string a1=new string(c1);
				int.TryParse(a1,out Number);
				// Each card fills at most one role. The continue statements keep the first kind-0
				// and the first kind-5 card out of later tests, and every kind-3 card goes only to
				// Fguanlancard1_11. A second kind-0 or kind-5 card falls through to the face test.
				if (bNum == 0)
				{
					if(Fdiaocard_11==null)
					{
						Fdiaocard_11=fieldPlayer;
						continue;
					}
				}
				if (bNum == 5)
				{
					if(Fguanlancard_11==null)
					{
						Fguanlancard_11=fieldPlayer;
						continue;
					}
				}
				if (bNum == 3)
				{
					Fguanlancard1_11.Add(fieldPlayer);
					continue;
				}
				if (Number == 0||Number==2)
				{
					Fguanlancard2_11.Add(fieldPlayer);
				}
			}
			if(nRedion==2 && nMakestate==3)
			{
				// Region 2 accepts the dunk only when no kind-3 card is in hand. Region 3 needs
				// exactly one kind-3 card plus one extra, or no kind-3 card and two extras.
				if(Fdiaocard_11!=null && Fguanlancard_11!=null && Fguanlancard1_11.Count==0 && Fguanlancard2_11.Count>= 1)
				{
					Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					print ("两分区风驰灌篮");
				}
			}
			else if(nRedion==3 && nMakestate==3)
			{
				if(Fdiaocard_11!=null && Fguanlancard_11!=null)
				{
					if(Fguanlancard1_11.Count==1 && Fguanlancard2_11.Count>= 1)
					{
						Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
						print ("三分区普通+风驰灌篮");
					}
					else if (Fguanlancard1_11.Count==0 && Fguanlancard2_11.Count>= 2)
					{
						Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
						print ("三分区风驰灌篮");
					}
				}
			}
			else if (nRedion==1 && nMakestate==3 && Fdiaocard_11!=null && Fguanlancard_11!=null)
			{
				Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
				print ("禁区灌篮");
			}
			// nJCard and nGCard count the whole hand, including cards already assigned to dunk
			// roles above.
			if (nDonotShoot==0 && nMakestate==3)
			{
				if(nJCard>0||nGCard>0)
				{
					SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);	
				}
			}
			break;
		case 12:
			if (nMySelfData.CardNumber > 1 &&!isShensu)
			{
				SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			}
			break;
		case 13:
			break;
		case 14:
			break;
		case 15:
			break;
		case 16:
			break;
		case 17:
			SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);			
			break;
		case 18:
			if(nRedion==3&&nMakestate==3 && nMySelfData.CardNumber >= 4)
			{
				SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);			
			}
			break;
		case 19:
			break;
		case 20:
			break;
		case 21:
			break;
		case 22:
			if(nDonotShoot==0 && nMySelfData.CardNumber>1 && nXiaoHao==0 && nMakestate==2)
			{
				SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);			
			}
			else
			{
				SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
			}
			break;
		case 24:
			// Lights only with a face-1 or face-3 card, MakerState 2 and a region above 1.
			if(nLCard>0||nSanCard>0)
			{					
				if(nMakestate==2)
				{
					if(nRedion>1)
					{
						SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
						print (nRedion+"    region");
						print (SkillClick1.GetComponent<Image> ().color + "   region > 1");

					}
					else
					{
						SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
						print (SkillClick1.GetComponent<Image> ().color + "   region > 1");
					}
				}
			}
			break;
		case 23:
			if(nLCard>0)
			{
				SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);			
			}
			break;
		case 25:
			//接球
			if(nDCard>0&&nJinQu>0)
			{					
				// A FengJin marker on the own seat keeps this skill dimmed.
				if(Main.Find("Player"+GetMyPosition().ToString()+"/statelist/FengJin"))
				{
					if(Main.Find("Player"+GetMyPosition().ToString()+"/statelist/FengJin"))
					{
						SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
					}
				}
				else
				{
					SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);	
				}
			}
			else
			{
				SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);			
			}

			break;
		case 26:
			break;
		case 27:
			break;
		case 28:
			int bNum28 = 0;
			List<Transform> GudiandiaoList=new List<Transform>();
			List<Transform> xiadiandiaoList=new List<Transform>();
			List<Transform> GuandianlancardList=new List<Transform>();
			List<Transform> PandianlancardList=new List<Transform>();
			List<Transform> Pandianlancard1List=new List<Transform>();
			List<Transform> xiadianlancardList=new List<Transform>();
			List<Transform> NEWxiadianList=new List<Transform>();
			foreach (Transform fieldPlayer in MySelfCard)
			{
				string strPlayerName= fieldPlayer.name;
				int bNum = -1;
				int Number = -1;
				char[] c=new char[1];
				strPlayerName.CopyTo(5,c,0,1);
				string a=new string(c);
				int.TryParse(a,out bNum);

				char[] c1=new char[1];
				strPlayerName.CopyTo(7,c1,0,1);
				string a1=new string(c1);
				int.TryParse(a1,out Number);
				if (bNum != 0 && bNum != 3 && bNum != 5)
				{
					if (Number == 1||Number==3)
					{
						bNum28 += 1;
						xiadiandiaoList.Add(fieldPlayer);
					}
				}
				if (bNum == 5)
				{
					if (Number == 1||Number==3)
					{
						PandianlancardList.Add(fieldPlayer);
					}
				}
				if (bNum == 3)
				{
					if (Number == 1||Number==3)
					{
						xiadianlancardList.Add(fieldPlayer);
					}
				}
				if (bNum == 0)
				{
					if (Number == 1||Number==3)
					{
						Pandianlancard1List.Add(fieldPlayer);
					}
				}
				if (bNum == 5)
				{
					GuandianlancardList.Add(fieldPlayer);
				}
				if (bNum == 3)
				{
					GudiandiaoList.Add(fieldPlayer);								
				}
				if (bNum == 0)
				{
					NEWxiadianList.Add(fieldPlayer);								
				}
			}
			// Only region 2 with MakerState 3 is evaluated. Any other region leaves SkillClick1
			// dimmed.
			if(nRedion==2 && nMakestate==3)
			{
				// Three face-1 or face-3 cards are enough, whatever their kinds.
				if(nLCard+nSanCard>=3)
				{
					SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
				}
				else 
				{
					if(NEWxiadianList.Count>0)
					{
						// In these tests, a total minus its face-1/3 sub-list above 0 means a card
						// of that kind without face 1 or 3 exists. A sub-list above 1 means at
						// least two such cards exist.
						if(NEWxiadianList.Count-Pandianlancard1List.Count>0||Pandianlancard1List.Count>1)
						{
							if(GuandianlancardList.Count>0)
							{
								if(GuandianlancardList.Count-PandianlancardList.Count>0||PandianlancardList.Count>1)
								{
									SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
								}
								else
								{
									if(xiadiandiaoList.Count+Pandianlancard1List.Count+PandianlancardList.Count>=1)
										SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
								}
							}
							else if (GudiandiaoList.Count>0) 
							{
								if(GudiandiaoList.Count-xiadianlancardList.Count>0||xiadianlancardList.Count>1)
								{
									SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
								}
								else
								{
									if(xiadiandiaoList.Count+Pandianlancard1List.Count+xiadianlancardList.Count>=1)
										SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
								}
							}
							else
							{
								if(xiadiandiaoList.Count+Pandianlancard1List.Count>=2)
									SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
							}
						}
						else if (GuandianlancardList.Count>0) 
						{
							if(GuandianlancardList.Count-PandianlancardList.Count>0||PandianlancardList.Count>1)
							{
								SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
							}
							else
							{
								if(xiadiandiaoList.Count+PandianlancardList.Count>=1)
									SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
							}
						}
						else if (GudiandiaoList.Count>0) 
						{
							if(GudiandiaoList.Count-xiadianlancardList.Count>0||xiadianlancardList.Count>1)
							{
								SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
							}
							else
							{
								if(xiadiandiaoList.Count+xiadianlancardList.Count>=1)
									SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
							}
						}
						else
						{
							if(xiadiandiaoList.Count>=2)
								SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
						}
					}
					else
					{
						if(GuandianlancardList.Count>0)
						{
							if(GuandianlancardList.Count-PandianlancardList.Count>0||PandianlancardList.Count>1)
							{
								if(GudiandiaoList.Count>0)
								{
									if(GudiandiaoList.Count-xiadianlancardList.Count>0||xiadianlancardList.Count>1)
									{
										SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
									}
									else
									{
										if(xiadiandiaoList.Count+PandianlancardList.Count+xiadianlancardList.Count>=1)
											SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
									}
								}
								else
								{
									if(xiadiandiaoList.Count+PandianlancardList.Count>=2)
										SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
								}
							}
							else
							{
								if(xiadiandiaoList.Count+xiadianlancardList.Count+PandianlancardList.Count>=1)
									SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
							}
						}
						else if (GudiandiaoList.Count>0) 
						{
							if(GudiandiaoList.Count-xiadianlancardList.Count>0||xiadianlancardList.Count>2)
							{
								SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
							}
							else
							{
								if(xiadiandiaoList.Count+xiadianlancardList.Count>=2)
									SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
							}						
						}
						else
						{
							if(xiadiandiaoList.Count+Pandianlancard1List.Count>=3)
								SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
						}
					}
				}
			}
			break;
		case 29:
			SkillClick1.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);			
			break;
		case 30:
			break;
		case 31:
			//灌篮	
			Transform Fguanlancard31=null;
			List<Transform> GuandianlancardList31=new List<Transform>();
			List<Transform> PandianlancardList31=new List<Transform>();
			Transform Fdiaocard31 = null;
			foreach (Transform fieldPlayer in MySelfCard)
			{
				string strPlayerName= fieldPlayer.name;
				int bNum = -1;
				int Number = -1;
				char[] c=new char[1];
				strPlayerName.CopyTo(5,c,0,1);
				string a=new string(c);
				int.TryParse(a,out bNum);		

				char[] c1=new char[1];
				strPlayerName.CopyTo(7,c1,0,1);
				string a1=new string(c1);
				int.TryParse(a1,out Number);
				// Same one-role-per-card rule as case 11.
				if (bNum == 0)
				{
					if(Fdiaocard31==null)
					{
						Fdiaocard31=fieldPlayer;
						continue;
					}
				}
				if (bNum == 5)
				{
					if(Fguanlancard31==null)
					{
						Fguanlancard31=fieldPlayer;
						continue;
					}
				}
				if (bNum == 3)
				{
					GuandianlancardList31.Add(fieldPlayer);
					continue;
				}
				if (Number == 0||Number==2)
				{
					PandianlancardList31.Add(fieldPlayer);
				}
			}
			if (nMakestate == 3)
			{
				// Region 1 needs a kind-0 card plus either a kind-5 card or a face-0/2 card.
				// Regions 2 and 3 also need one or two kind-3 cards.
				if(nRedion==1)
				{						
					if(Fdiaocard31!=null)
					{
						if(Fguanlancard31!=null||PandianlancardList31.Count>0)
						{
							Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
						}
						else
						{
							Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
						}
					}
				}
				else if (nRedion==2) 
				{
					if(Fdiaocard31!=null && GuandianlancardList31.Count>0)
					{
						if(Fguanlancard31!=null||PandianlancardList31.Count>0)
						{
							Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
						}
						else
						{
							Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
						}
					}
				}
				else if (nRedion==3){
					if(Fdiaocard31!=null&&GuandianlancardList31.Count>1)
					{
						if(Fguanlancard31!=null||PandianlancardList31.Count>0)
						{
							Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
						}
						else
						{
							Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
						}
					}
				}
			}
			break;
		case 32:
			//吊球	
			if(nRedion==1)
			{
				// Accepts MakerState 2 as well as 3, unlike the other dunk checks.
				if(nMakestate == 3 || nMakestate == 2)
				{
					if(nDCard>0&&nJinQu>0)
					{
						Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);	
					}						
				}
			}			
			break;
		case 33:
			//吊球					
			if(nRedion==1 && nMakestate == 3)
			{
				if(nJinQu>0)
				{
					// The kind-0 card itself counts toward nJCard or nGCard when its face is 0 or
					// 2, so a single card can satisfy both tests.
					if(nJCard+nGCard>=1)
					{
						Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					}
				}
			}
			else if (nRedion==2 && nMakestate == 3) 
			{
				if(nJinQu>0&&nPCard>0)
				{
					if(nJCard+nGCard>=1)
					{
						Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					}
				}
			}
			else if(nRedion==3 && nMakestate == 3)
			{
				if(nJinQu>0&&nPCard>1)
				{
					if(nJCard+nGCard>=1)
					{
						Guanlan.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					}
				}
			}			
			break;
		case 34:
			break;
		case 35:
			break;
		default:
			break;
		}
	}
}
