/*
 * Applies a notice that sets or clears one player's skill status icon. The protocol overload reads
 * the packet, finds the UserInfoList slot whose ID matches, then finds each seat Player1 to
 * Player6 whose name label equals that slot's userName. For that seat it deletes and rebuilds, or
 * just deletes, a child under statelist named after the skill, and adds or removes a matching
 * status code in UserState. The integer overload does the same icon work from values already
 * decoded, but never touches UserState or starts a coroutine. Both overloads end by calling
 * SetSkillButtonClick(1).
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

//游戏界面
public partial class GameLayout : PanelBase
{
	//符锦神助偿还成功的通知
	public void FengJinShenZhuChangHuanSuccess(ProtocolBase protoBase)
	{
		// start is passed by ref to each read and moved past that field, so these reads must stay
		// in the packet's order: name, result, player ID, skill value, skill state, card ID.
		int start = 0;
		ProtocolBytes protocol = (ProtocolBytes)protoBase;
		string protoName = protocol.GetString(start,ref start);
		int ret = protocol.GetInt(start,ref start);
		int ID = protocol.GetInt(start,ref start);	//对方标识
		// skillval picks the icon and status code: 1 is FengJin with code 9, 2 is ShenZhu with 8,
		// 3 is ChangHuan with 10, and 4 is ShenSu with 11. Any other value changes nothing.
		int skillval = protocol.GetInt(start,ref start);	//技能值
		// skillstate 0 clears the icon and code, and 1 sets them. Any other value leaves the seat
		// as it was.
		int skillstate = protocol.GetInt(start,ref start);	//技能状态
		int cardID = protocol.GetInt(start,ref start);	//技能卡牌ID
		//获取对象
		for (int i = 0; i < 6; ++i)
		{
			//查找对方
			if (data.matcRoom.UserInfoList[i].ID == ID)
			{
				// UserInfoList needs at least six entries, and each PlayerN needs a name/UserName
				// Text, or a null Find result makes GetComponent throw. The loop does not stop on
				// a match, so every seat showing this name gets the change.
				for (int j = 1; j < 7; ++j)
				{
					// j decides both the scene path and the side. Seats 1 to 3 get left-anchored
					// icons with plain icon keys, and seats 4 to 6 get right-anchored icons with
					// keys ending in "1".
					string PlayerName = string.Format("Player{0}",j);
					//玩家列表
					string Name = Main.Find(PlayerName).Find("name/UserName").GetComponent<Text>().text;
					
					//匹配对方
					if(data.matcRoom.UserInfoList[i].userName == Name)
					{
						if(skillval == 1)
						{
							if(skillstate == 0)
							{
								//清楚属性状态
								Transform StateObj = Main.Find(PlayerName + "/statelist").Find("FengJin");
								// A clear can arrive for a seat that never showed the icon. The
								// null check lets that case fall through to the status-code step.
								if(StateObj != null)
								{
									//清除属性状态
									DestroyImmediate(StateObj.gameObject);
								}
								// Remove is skipped when code 9 is absent. List.Remove drops only
								// one occurrence, and the guarded Add keeps at most one copy.
								if(data.matcRoom.UserInfoList[i].UserState.Contains(9))
								{
									data.matcRoom.UserInfoList[i].UserState.Remove(9);
								}
							}
							else if(skillstate == 1)
							{
								//刷新属性状态
								Transform StateTran = Main.Find(PlayerName).Find("statelist");
								//避免重复，先删除后在创建
								Transform ObjOne = Main.Find(PlayerName + "/statelist").Find("FengJin");
								// DestroyImmediate removes the old icon now, not at the end of the
								// frame. The Find on the next lookup then cannot return it, and
								// the new icon is not briefly shown beside it.
								if(ObjOne != null)
								{
									//清除属性状态
									DestroyImmediate(ObjOne.gameObject);
								}
								// "(Clone)" is the name Instantiate gives a copy before any
								// rename. This lookup removes an icon that kept that default name.
								Transform ObjTwo = Main.Find(PlayerName + "/statelist").Find("FengJin(Clone)");
								if(ObjTwo != null)
								{
									//清除属性状态
									DestroyImmediate(ObjTwo.gameObject);
								}
								// Every skill's icon is built from this one other/State prefab.
								// The icons differ only in object name and sprite.
								GameObject Res = Resources.Load<GameObject>("other/State");
								GameObject Obj = Instantiate(Res);
								// The clear and replace lookups find the icon by this exact name
								// under statelist, so the name must match those Find strings.
								Obj.name = "FengJin";
								// Example: Player2 with skillval 1 looks up "FengJin", while
								// Player5 looks up "FengJin1". SkillStateIcon therefore needs both
								// keys for each skill.
								if(j <= 3)
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name]);
								}
								else
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name + "1"]);
								}
								//转变父级
								Transform parent = Main.Find(PlayerName + "/statelist");
								// If statelist is missing, the icon is not reparented and stays at
								// the scene root.
								if(parent != null)
								{
									// Passing false keeps the prefab's local layout values rather
									// than recomputing them to hold a world position.
									Obj.transform.SetParent(parent,false);
								}
								//显示坐标
								Obj.transform.localPosition = Vector3.zero;
								//判断方位进行坐标对齐
								if(PlayerName == "Player1" || PlayerName == "Player2" || PlayerName == "Player3")
								{
									// Pivot and both anchors at (0, 0.5) pin the icon to the
									// left-middle of statelist. The else branch mirrors this to
									// the right-middle for seats 4 to 6.
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
								}
								else
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
								}
								// The guard keeps code 9 in UserState at most once, even when the
								// same set notice repeats.
								if(!data.matcRoom.UserInfoList[i].UserState.Contains(9))
								{
									data.matcRoom.UserInfoList[i].UserState.Add(9);
								}
							}
						}
						else if(skillval == 2)
						{
							// Same clear and set steps as the FengJin branch, using child name
							// ShenZhu and status code 8. This clear removes only the exact-name
							// child.
							if(skillstate == 0)
							{
								//清楚属性状态
								Transform StateObj = Main.Find(PlayerName + "/statelist").Find("ShenZhu");
								if(StateObj != null)
								{
									//清除属性状态
									DestroyImmediate(StateObj.gameObject);
								}
								// Code 8 is removed only when present, matching the single copy
								// that the set path adds.
								if(data.matcRoom.UserInfoList[i].UserState.Contains(8))
								{
									data.matcRoom.UserInfoList[i].UserState.Remove(8);
								}
							}
							else if(skillstate == 1)
							{
								//刷新属性状态
								Transform StateTran = Main.Find(PlayerName).Find("statelist");
								//避免重复，先删除后在创建
								Transform ObjOne = Main.Find(PlayerName + "/statelist").Find("ShenZhu");
								if(ObjOne != null)
								{
									//清除属性状态
									DestroyImmediate(ObjOne.gameObject);
								}
								Transform ObjTwo = Main.Find(PlayerName + "/statelist").Find("ShenZhu(Clone)");
								if(ObjTwo != null)
								{
									//清除属性状态
									DestroyImmediate(ObjTwo.gameObject);
								}
								// A fresh instance is made on each set notice. The old ShenZhu
								// icons were destroyed just above, so only one remains.
								GameObject Res = Resources.Load<GameObject>("other/State");
								GameObject Obj = Instantiate(Res);
								Obj.name = "ShenZhu";
								if(j <= 3)
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name]);
								}
								else
								{
									// The right-side seats read the "ShenZhu1" sprite key.
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name + "1"]);
								}

								//转变父级
								Transform parent = Main.Find(PlayerName + "/statelist");
								if(parent != null)
								{
									Obj.transform.SetParent(parent,false);
								}
								//显示坐标
								Obj.transform.localPosition = new Vector3(0,0,0);
								//判断方位进行坐标对齐
								if(PlayerName == "Player1" || PlayerName == "Player2" || PlayerName == "Player3")
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
								}
								else
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
								}
								// A repeated set notice leaves UserState unchanged because of this
								// Contains check.
								if(!data.matcRoom.UserInfoList[i].UserState.Contains(8))
								{
									data.matcRoom.UserInfoList[i].UserState.Add(8);
								}
							}
						}
						else if(skillval == 3)
						{
							// ChangHuan uses status code 10. Its clear removes both the exact-name
							// and "(Clone)" children.
							if(skillstate == 0)
							{
								//清楚属性状态
								Transform StateObj = Main.Find(PlayerName + "/statelist").Find("ChangHuan");
								if(StateObj != null)
								{
									//清除属性状态
									DestroyImmediate(StateObj.gameObject);
								}
								//清除属性状态
								Transform StateObjCopy = Main.Find(PlayerName + "/statelist").Find("ChangHuan(Clone)");
								if(StateObjCopy != null)
								{
									//清除属性状态
									DestroyImmediate(StateObjCopy.gameObject);
								}
								// Code 10 leaves UserState only on a clear. A set adds it only
								// once, at the end of the set branch.
								if(data.matcRoom.UserInfoList[i].UserState.Contains(10))
								{
									data.matcRoom.UserInfoList[i].UserState.Remove(10);
								}
							}
							else if(skillstate == 1)
							{
								//刷新属性状态
								Transform StateTran = Main.Find(PlayerName).Find("statelist");
								//避免重复，先删除后在创建
								Transform ObjOne = Main.Find(PlayerName + "/statelist").Find("ChangHuan");
								if(ObjOne != null)
								{
									//清除属性状态
									DestroyImmediate(ObjOne.gameObject);
								}
								Transform ObjTwo = Main.Find(PlayerName + "/statelist").Find("ChangHuan(Clone)");
								if(ObjTwo != null)
								{
									//清除属性状态
									DestroyImmediate(ObjTwo.gameObject);
								}
								GameObject Res = Resources.Load<GameObject>("other/State");
								GameObject Obj = Instantiate(Res);
								// The rename lets a later clear find the icon by "ChangHuan"
								// rather than by its default instance name.
								Obj.name = "ChangHuan";
								if(j <= 3)
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name]);
								}
								else
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name + "1"]);
								}
								//转变父级
								Transform parent = Main.Find(PlayerName + "/statelist");
								if(parent != null)
								{
									Obj.transform.SetParent(parent,false);
								}
								//显示坐标
								Obj.transform.localPosition = new Vector3(0,0,0);
								//判断方位进行坐标对齐
								if(PlayerName == "Player1" || PlayerName == "Player2" || PlayerName == "Player3")
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
								}
								else
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
								}
								if(!data.matcRoom.UserInfoList[i].UserState.Contains(10))
								{
									data.matcRoom.UserInfoList[i].UserState.Add(10);
								}
							}
						}
						else if(skillval == 4)
						{
							if(skillstate == 0)
							{
								// Starts the DelayedUserCardCanOut coroutine by string name, so a
								// method with that name must exist on this component. It runs only
								// when ShenSu is cleared through the protocol overload, and it
								// starts before the icon is removed.
								StartCoroutine("DelayedUserCardCanOut");
								//清楚属性状态
								Transform StateObj = Main.Find(PlayerName + "/statelist").Find("ShenSu");
								if(StateObj != null)
								{
									//清除属性状态
									DestroyImmediate(StateObj.gameObject);
								}
								//清除属性状态
								Transform StateObjCopy = Main.Find(PlayerName + "/statelist").Find("ShenSu(Clone)");
								if(StateObjCopy != null)
								{
									//清除属性状态
									DestroyImmediate(StateObjCopy.gameObject);
								}
								if(data.matcRoom.UserInfoList[i].UserState.Contains(11))
								{
									data.matcRoom.UserInfoList[i].UserState.Remove(11);
								}
							}
							else if(skillstate == 1)
							{
								//刷新属性状态
								Transform StateTran = Main.Find(PlayerName).Find("statelist");
								//避免重复，先删除后在创建
								Transform ObjOne = Main.Find(PlayerName + "/statelist").Find("ShenSu");
								if(ObjOne != null)
								{
									//清除属性状态
									DestroyImmediate(ObjOne.gameObject);
								}
								Transform ObjTwo = Main.Find(PlayerName + "/statelist").Find("ShenSu(Clone)");
								if(ObjTwo != null)
								{
									//清除属性状态
									DestroyImmediate(ObjTwo.gameObject);
								}
								GameObject Res = Resources.Load<GameObject>("other/State");
								GameObject Obj = Instantiate(Res);
								// ShenSu pairs with status code 11 in UserState.
								Obj.name = "ShenSu";
								if(j <= 3)
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name]);
								}
								else
								{
									// Example: Player6 with skillval 4 and skillstate 1 gets the
									// "ShenSu1" sprite, a right-middle anchor, and code 11.
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name + "1"]);
								}
								//转变父级
								Transform parent = Main.Find(PlayerName + "/statelist");
								if(parent != null)
								{
									Obj.transform.SetParent(parent,false);
								}
								//显示坐标
								Obj.transform.localPosition = new Vector3(0,0,0);					
								//判断方位进行坐标对齐
								if(PlayerName == "Player1" || PlayerName == "Player2" || PlayerName == "Player3")
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
								}
								else
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
								}
								if(!data.matcRoom.UserInfoList[i].UserState.Contains(11))
								{
									// Code 11 is added only after the icon is built and placed.
									data.matcRoom.UserInfoList[i].UserState.Add(11);
								}
							}
						}
					}
				}
				// After the first slot whose ID matches, the search stops, so any later slot with
				// the same ID is never checked.
				break;
			}
		}
		// Runs even when no slot matched or skillval and skillstate were out of range. A notice
		// that changes nothing still updates the skill buttons.
		SetSkillButtonClick(1);
	}

	//符锦神助偿还成功的通知
	public void FengJinShenZhuChangHuanSuccess(int otherId, int skillval, int skillstate)
	{
		// Copies the arguments into locals so the branches below read the same way as in the
		// protocol overload.
		int ID = otherId;	//对方标识
		int skillval1 = skillval;	//技能值
		int skillstate1 = skillstate;	//技能状态
		//获取对象
		for (int i = 0; i < 6; ++i)
		{
			//查找对方
			if (data.matcRoom.UserInfoList[i].ID == ID)
			{
				// Same seat match as above: the seat whose UserName text equals the slot's
				// userName is updated, and the loop keeps scanning the remaining seats.
				for (int j = 1; j < 7; ++j)
				{
					string PlayerName = string.Format("Player{0}",j);
					//玩家列表
					string Name = Main.Find(PlayerName).Find("name/UserName").GetComponent<Text>().text;
					
					//匹配对方
					if(data.matcRoom.UserInfoList[i].userName == Name)
					{
						if(skillval1 == 1)
						{
							// Here the clear removes both "FengJin" and "FengJin(Clone)".
							// UserState is not changed in this overload.
							if(skillstate1 == 0)
							{
								//清楚属性状态
								Transform StateObj = Main.Find(PlayerName + "/statelist").Find("FengJin");
								if(StateObj != null)
								{
									//清除属性状态
									DestroyImmediate(StateObj.gameObject);
								}
								//清除属性状态
								Transform StateObjCopy = Main.Find(PlayerName + "/statelist").Find("FengJin(Clone)");
								if(StateObjCopy != null)
								{
									//清除属性状态
									DestroyImmediate(StateObjCopy.gameObject);
								}
							}
							else if(skillstate1 == 1)
							{
								//刷新属性状态
								Transform StateTran = Main.Find(PlayerName).Find("statelist");
								//避免重复，先删除后在创建
								Transform ObjOne = Main.Find(PlayerName + "/statelist").Find("FengJin");
								// Destroying both names immediately leaves statelist with no
								// FengJin icon before the new one is created.
								if(ObjOne != null)
								{
									//清除属性状态
									DestroyImmediate(ObjOne.gameObject);
								}
								Transform ObjTwo = Main.Find(PlayerName + "/statelist").Find("FengJin(Clone)");
								if(ObjTwo != null)
								{
									//清除属性状态
									DestroyImmediate(ObjTwo.gameObject);
								}
								// Builds the icon from the same prefab and sprite keys as the
								// protocol overload, so the two paths produce identical icons.
								GameObject Res = Resources.Load<GameObject>("other/State");
								GameObject Obj = Instantiate(Res);
								Obj.name = "FengJin";
								if(j <= 3)
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name]);
								}
								else
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name + "1"]);
								}

								//转变父级
								Transform parent = Main.Find(PlayerName + "/statelist");
								if(parent != null)
								{
									// Keeps the prefab's local values relative to statelist, as in
									// the protocol overload.
									Obj.transform.SetParent(parent,false);
								}
								//显示坐标
								Obj.transform.localPosition = Vector3.zero;
								//判断方位进行坐标对齐
								if(PlayerName == "Player1" || PlayerName == "Player2" || PlayerName == "Player3")
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
								}
								else
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
								}
							}
						}
						else if(skillval1 == 2)
						{
							// ShenZhu clear: both name forms are destroyed, and UserState keeps
							// whatever codes it had.
							if(skillstate1 == 0)
							{
								//清楚属性状态
								Transform StateObj = Main.Find(PlayerName + "/statelist").Find("ShenZhu");
								if(StateObj != null)
								{
									//清除属性状态
									DestroyImmediate(StateObj.gameObject);
								}
								//清除属性状态
								Transform StateObjCopy = Main.Find(PlayerName + "/statelist").Find("ShenZhu(Clone)");
								if(StateObjCopy != null)
								{
									//清除属性状态
									DestroyImmediate(StateObjCopy.gameObject);
								}
							}
							else if(skillstate1 == 1)
							{
								//刷新属性状态
								Transform StateTran = Main.Find(PlayerName).Find("statelist");
								//避免重复，先删除后在创建
								Transform ObjOne = Main.Find(PlayerName + "/statelist").Find("ShenZhu");
								if(ObjOne != null)
								{
									//清除属性状态
									DestroyImmediate(ObjOne.gameObject);
								}
								Transform ObjTwo = Main.Find(PlayerName + "/statelist").Find("ShenZhu(Clone)");
								if(ObjTwo != null)
								{
									//清除属性状态
									DestroyImmediate(ObjTwo.gameObject);
								}
								// The set path always rebuilds a new ShenZhu icon, since any
								// existing one was destroyed just above.
								GameObject Res = Resources.Load<GameObject>("other/State");
								GameObject Obj = Instantiate(Res);
								Obj.name = "ShenZhu";
								if(j <= 3)
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name]);
								}
								else
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name + "1"]);
								}

								//转变父级
								Transform parent = Main.Find(PlayerName + "/statelist");
								if(parent != null)
								{
									Obj.transform.SetParent(parent,false);
								}
								//显示坐标
								Obj.transform.localPosition = new Vector3(0,0,0);
								//判断方位进行坐标对齐
								if(PlayerName == "Player1" || PlayerName == "Player2" || PlayerName == "Player3")
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
								}
								else
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
								}
							}
						}
						else if(skillval1 == 3)
						{
							// ChangHuan clear in this overload: only the icon is affected, and
							// code 10 stays in UserState.
							if(skillstate1 == 0)
							{
								//清楚属性状态
								Transform StateObj = Main.Find(PlayerName + "/statelist").Find("ChangHuan");
								if(StateObj != null)
								{
									//清除属性状态
									DestroyImmediate(StateObj.gameObject);
								}
								//清除属性状态
								Transform StateObjCopy = Main.Find(PlayerName + "/statelist").Find("ChangHuan(Clone)");
								if(StateObjCopy != null)
								{
									//清除属性状态
									DestroyImmediate(StateObjCopy.gameObject);
								}
							}
							else if(skillstate1 == 1)
							{
								//刷新属性状态
								Transform StateTran = Main.Find(PlayerName).Find("statelist");
								//避免重复，先删除后在创建
								Transform ObjOne = Main.Find(PlayerName + "/statelist").Find("ChangHuan");
								if(ObjOne != null)
								{
									//清除属性状态
									DestroyImmediate(ObjOne.gameObject);
								}
								Transform ObjTwo = Main.Find(PlayerName + "/statelist").Find("ChangHuan(Clone)");
								if(ObjTwo != null)
								{
									//清除属性状态
									DestroyImmediate(ObjTwo.gameObject);
								}
								GameObject Res = Resources.Load<GameObject>("other/State");
								GameObject Obj = Instantiate(Res);
								// The exact name "ChangHuan" lets either overload's later clear
								// find this icon.
								Obj.name = "ChangHuan";
								if(j <= 3)
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name]);
								}
								else
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name + "1"]);
								}
								//转变父级
								Transform parent = Main.Find(PlayerName + "/statelist");
								if(parent != null)
								{
									Obj.transform.SetParent(parent,false);
								}
								//显示坐标
								Obj.transform.localPosition = new Vector3(0,0,0);
								//判断方位进行坐标对齐
								if(PlayerName == "Player1" || PlayerName == "Player2" || PlayerName == "Player3")
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
								}
								else
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
								}
							}
						}
						else if(skillval1 == 4)
						{
							// ShenSu clear here starts no coroutine, unlike the protocol overload,
							// and removes only the icons.
							if(skillstate1 == 0)
							{
								//清楚属性状态
								Transform StateObj = Main.Find(PlayerName + "/statelist").Find("ShenSu");
								if(StateObj != null)
								{
									//清除属性状态
									DestroyImmediate(StateObj.gameObject);
								}
								//清除属性状态
								Transform StateObjCopy = Main.Find(PlayerName + "/statelist").Find("ShenSu(Clone)");
								if(StateObjCopy != null)
								{
									//清除属性状态
									DestroyImmediate(StateObjCopy.gameObject);
								}
							}
							else if(skillstate1 == 1)
							{
								//刷新属性状态
								Transform StateTran = Main.Find(PlayerName).Find("statelist");
								//避免重复，先删除后在创建
								Transform ObjOne = Main.Find(PlayerName + "/statelist").Find("ShenSu");
								if(ObjOne != null)
								{
									//清除属性状态
									DestroyImmediate(ObjOne.gameObject);
								}
								Transform ObjTwo = Main.Find(PlayerName + "/statelist").Find("ShenSu(Clone)");
								if(ObjTwo != null)
								{
									//清除属性状态
									DestroyImmediate(ObjTwo.gameObject);
								}
								GameObject Res = Resources.Load<GameObject>("other/State");
								GameObject Obj = Instantiate(Res);
								// Once renamed "ShenSu", the icon is found by the exact-name
								// lookups in both overloads.
								Obj.name = "ShenSu";
								if(j <= 3)
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name]);
								}
								else
								{
									Obj.GetComponent<BrowseState>().ChangeImage(SkillStateIcon[Obj.name + "1"]);
								}
								//转变父级
								Transform parent = Main.Find(PlayerName + "/statelist");
								if(parent != null)
								{
									Obj.transform.SetParent(parent,false);
								}
								//显示坐标
								Obj.transform.localPosition = new Vector3(0,0,0);
								//判断方位进行坐标对齐
								if(PlayerName == "Player1" || PlayerName == "Player2" || PlayerName == "Player3")
								{
									// Left-side seats anchor the icon at statelist's left-middle,
									// and seats 4 to 6 use the right-middle.
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
								}
								else
								{
									Obj.transform.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
									Obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
								}
							}
						}
					}
				}
				// Stops the search at the first slot with a matching ID, as in the protocol
				// overload.
				break;
			}
		}
		// The button refresh runs on every call, including when no player matched.
		SetSkillButtonClick(1);
	}
}
