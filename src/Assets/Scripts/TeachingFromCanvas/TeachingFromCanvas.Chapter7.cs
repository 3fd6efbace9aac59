/*
 * Runs the seventh tutorial chapter as a click-driven step machine over the shared StepVal
 * counter, covering arena matches, daily tasks, the ranking list, a helper player and diamond
 * matches. Each PlanClick7 call runs one switch case, usually showing one dialog line and
 * advancing StepVal. Some cases advance and recurse at once, while others wait on a popup button,
 * a main-canvas button or a server request before the next call. SkipClick7 jumps StepVal to 21
 * and wires the Mask and Background buttons to PlanClick7, so that later clicks keep stepping
 * until case 24 closes the chapter. OnClick_7 plays two scripted card moves and then re-lays out
 * the player's hand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class TeachingFromCanvas :PanelBase {

	/// <summary>
	/// Holds the task-button listener from case 8, because case 9 must pass this same delegate
	/// instance to RemoveListener to detach it.
	/// </summary>
	UnityEngine.Events.UnityAction taskOpen7;

	//第七章##############################################################################################竞技场介绍
	public void PlanClick7(GameObject Chapter7,Transform Message1,Text text1,Image Img1,Transform Message2,Text text2,Image Img2){
		// Each call runs exactly one case for the current StepVal. Cases that continue without a
		// click increment StepVal first and then call PlanClick7 again. The increment must stay
		// before that call, or the same case would recurse forever. Rough step map: 0–4 arena, 5
		// user-info button, 6–9 daily tasks, 10–12 ranking, 13–16 helper player, 17–23 diamond
		// matches and rewards, 24 end.
		switch (StepVal)
		{
		case 0:
			// IsGetGood records which reward requests this run has reached: 0 here, 1 at case 4
			// and 2 at case 14. Cases 21 and 22 read it, so rewards skipped by SkipClick7 are
			// still requested.
			IsGetGood = 0;
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：经过一段时间的锻炼，你已经具备了高水平玩家的水准。我们为你准备了竞技场比赛，在这里，你能与其它玩家同台竞技，酣畅PK。";
			Img2.sprite = UserNoLight [25];
			StepVal++;
			break;
		case 1:
			// StepVal is raised before branching, so whichever path continues, the next call runs
			// case 2.
			StepVal++;

			// The unlock popup appears only while TeachingChapterVal is 3; otherwise the tutorial
			// goes straight on to case 2 without a click.
			if (Root.data.MyUser.TeachingChapterVal == 3) {

				GameObject msg = Resources.Load<GameObject>("other/Message");
				GameObject nsg = GameObject.Instantiate(msg);
				nsg.transform.SetParent (Main,false);
				string tmpStr = "<color=#f00>竞技场比赛开启！点击确定继续。</color>";
				nsg.transform.Find ("Message/Title").GetComponent<Text>().text = "提  示";
				nsg.transform.Find ("Message/Body/Text").GetComponent<Text>().text = tmpStr;
				var YesBtn = nsg.transform.Find("Message/Yes").GetComponent<Button>();
				// Listeners are cleared so the new popup carries only this handler. Yes and No
				// both continue the tutorial, so the popup cannot cancel it.
				YesBtn.onClick.RemoveAllListeners();
				YesBtn.onClick.AddListener(() => {PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);});
				var NoBtn = nsg.transform.Find("Message/No").GetComponent<Button>();
				NoBtn.onClick.RemoveAllListeners();
				NoBtn.onClick.AddListener(() => {PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);});
			} else {
				PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
			}
			break;
		case 2:
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：每名玩家每天可参与<color=#bb0000>100场</color>竞技场比赛。每名球员每天可参加<color=#bb0000>10场</color>竞技场比赛。所剩可参加竞技场球员大于等于3人的玩家，方可参加竞技场比赛。";
			Img2.sprite = UserNoLight [25];
			StepVal++;
			break;
		case 3:
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：竞技场比赛可单人匹配，也可邀请好友一起组队匹配。在竞技场比赛中，<color=#bb0000>获胜方每人获得1竞技分，失败方每人扣减1竞技分。</color>";
			Img2.sprite = UserNoLight [25];
			StepVal++;
			break;
		case 4:
			IsGetGood = 1;
			StepVal++;
			if (Root.data.MyUser.TeachingChapterVal == 3) {
				// The request carries the user ID and the values 1 and 4. This branch does not
				// call PlanClick7 again, so StepVal waits at 5 for the next call.
				ProtocolBytes protocol = new ProtocolBytes ();
				protocol.AddString ("CSLogic_GetTeachingGoods");
				protocol.AddInt (Root.data.MyUser.ID);
				protocol.AddInt (1);
				protocol.AddInt (4);
				NetMgr.srvConn.Send (protocol);
			} else {
				PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
			}
			break;
		case 5:
			// Hides the tutorial panel and shows the main canvas, reusing an existing
			// MainCanvas(Clone) under the same parent or opening one through PanelMgr. The Find
			// calls below rely on that clone name.
			Main.gameObject.SetActive(false);
			if (Main.parent.Find ("MainCanvas(Clone)") != null) {
				Main.parent.Find ("MainCanvas(Clone)").gameObject.SetActive (true);
			}else{
				PanelMgr.instance.OpenPanel<MainCanvas> ("MainCanvas",Root.data,1);
			}
			Transform MainCanvasFromCanvas2 = Main.parent.Find("MainCanvas(Clone)");
			Transform UserMessage = MainCanvasFromCanvas2.Find ("b_UserMessage");
			// Clicking the button opens the user info view for this tutorial; the second listener
			// below also stops the pointer animation and destroys the pointer.
			UserMessage.GetComponent<Button> ().onClick.AddListener(() => {UserMessageFromCanvasOpen ("TeachingFromCanvas");});
			GameObject HandObjPre = Resources.Load<GameObject> ("Image/Teacher/HandObj");
			GameObject HandObj = GameObject.Instantiate (HandObjPre);
			// The pointer becomes a child of the button, so it moves with it.
			HandObj.transform.SetParent (UserMessage, false);
			// The coroutine is started by name so that the StopCoroutine call with the same string
			// in the click handler can stop it.
			StartCoroutine ("HandUpAndDown6_1", HandObj);
			HandObj.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			UserMessage.GetComponent<Button> ().onClick.AddListener (() => {
				StopCoroutine ("HandUpAndDown6_1");
				Destroy (HandObj);
			});
			GoToGoToMain("b_UserMessage");
			// StepVal is raised before the closing coroutine starts, so the next PlanClick7 runs
			// case 6.
			StepVal++;
			StartCoroutine ("UserMessageFromCanvasClose");
			break;
		case 6:
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：我们还准备了8项每日任务，分别是每日竞技、每日灌篮、每日得分、每日助攻、每日盖帽、每日篮板、每日抢断、每日MVP。~";
			Img2.sprite = UserNoLight [25];
			StepVal++;
			break;
		case 7:
			StepVal++;
			if (Root.data.MyUser.TeachingChapterVal == 3) {

				GameObject msg = Resources.Load<GameObject>("other/Message");
				GameObject nsg = GameObject.Instantiate(msg);
				nsg.transform.SetParent (Main,false);
				string tmpStr = "<color=#f00>每日任务开启！点击确定继续。</color>";
				nsg.transform.Find ("Message/Title").GetComponent<Text>().text = "提  示";
				nsg.transform.Find ("Message/Body/Text").GetComponent<Text>().text = tmpStr;
				var YesBtn = nsg.transform.Find("Message/Yes").GetComponent<Button>();
				YesBtn.onClick.RemoveAllListeners();
				YesBtn.onClick.AddListener(() => {PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);});
				var NoBtn = nsg.transform.Find("Message/No").GetComponent<Button>();
				NoBtn.onClick.RemoveAllListeners();
				NoBtn.onClick.AddListener(() => {PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);});
			} else {
				PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
			}
			break;
		case 8:
			Main.gameObject.SetActive(false);
			if (Main.parent.Find ("MainCanvas(Clone)") != null) {
				Main.parent.Find ("MainCanvas(Clone)").gameObject.SetActive (true);
			}else{
				PanelMgr.instance.OpenPanel<MainCanvas> ("MainCanvas",Root.data,1);
			}
			Transform MainCanvasFromCanvas3 = Main.parent.Find("MainCanvas(Clone)");
			Transform Task = MainCanvasFromCanvas3.Find ("b_Task");
			// The delegate is stored rather than written inline so that case 9 can remove exactly
			// this listener.
			taskOpen7 = () => {TaskFromCanvasOpen ("TeachingFromCanvas");};
			Task.GetComponent<Button> ().onClick.AddListener(taskOpen7);
			GameObject HandObjPre2 = Resources.Load<GameObject> ("Image/Teacher/HandObj");
			GameObject HandObj2 = GameObject.Instantiate (HandObjPre2);
			HandObj2.transform.SetParent (Task, false);
			StartCoroutine ("HandUpAndDown6_1", HandObj2);
			HandObj2.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			Task.GetComponent<Button> ().onClick.AddListener (() => {
				StopCoroutine ("HandUpAndDown6_1");
				Destroy (HandObj2);
			});
			GoToGoToMain("b_Task");
			// Unlike case 5, this case leaves StepVal at 8; the coroutine receives the name of the
			// task canvas.
			StartCoroutine ("CloseCanvasBtn6", "TaskFromCanvas");
			break;
		case 9:
			StepVal++;
			Transform MainCanvasFromCanvas3_1 = Main.parent.Find("MainCanvas(Clone)");
			Transform Task2 = MainCanvasFromCanvas3_1.Find ("b_Task");
			// Only the stored task-opening listener is removed; the pointer-cleanup listener from
			// case 8 stays on the button.
			Task2.GetComponent<Button> ().onClick.RemoveListener(taskOpen7);
			// StepVal is already 10 here, so this chains straight into the ranking explanation.
			PlanClick7(Chapter7,Message1,text1,Img1,Message2,text2,Img2);
			break;
		case 10:
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：每完成一项可立即获得经验值和金币奖励。如果当日排名较高，还可获得大量钻石奖励（奖励于每日22：00通过邮件发放）";
			Img2.sprite = UserNoLight [25];
			StepVal++;
			break;
		case 11:
			Main.gameObject.SetActive(false);
			if (Main.parent.Find ("MainCanvas(Clone)") != null) {
				Main.parent.Find ("MainCanvas(Clone)").gameObject.SetActive (true);
			}else{
				PanelMgr.instance.OpenPanel<MainCanvas> ("MainCanvas",Root.data,1);
			}

			Transform MainCanvasFromCanvas4 = Main.parent.Find("MainCanvas(Clone)");
			Transform RankingList = MainCanvasFromCanvas4.Find ("b_RankingList");
			RankingList.GetComponent<Button> ().onClick.AddListener(() => {RankingListFromCanvasOpen ("TeachingFromCanvas");});

			GameObject HandObjPre4 = Resources.Load<GameObject> ("Image/Teacher/HandObj");
			GameObject HandObj4 = GameObject.Instantiate (HandObjPre4);
			HandObj4.transform.SetParent (RankingList, false);
			StartCoroutine ("HandUpAndDown6_1", HandObj4);
			// The ranking button's pointer is scaled to 0.7, larger than the 0.5 used for the
			// user-info and task buttons.
			HandObj4.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
			RankingList.GetComponent<Button> ().onClick.AddListener (() => {
				StopCoroutine ("HandUpAndDown6_1");
				Destroy (HandObj4);
			});
			GoToGoToMain("b_RankingList");
			// StepVal stays at 11 here, as in case 8.
			StartCoroutine ("CloseCanvasBtn6", "RankingListFromCanvas");
			break;
		case 12:
			StepVal++;
			// Advances and chains straight into case 13 without a click.
			PlanClick7(Chapter7,Message1,text1,Img1,Message2,text2,Img2);
			break;
		case 13:
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：竞技场中，节奏要比经典场快很多。我们专门安排了射手萌神来帮助你。<color=#bb0000>萌神在手牌数较多时三分球命中率超高。在签到任务的第22天会永久获得哦</color>";
			Img2.sprite = UserNoLight [25];
			StepVal++;
			break;
		case 14:
			// Marks that the second reward request (value 8) has been reached, so case 22 skips
			// it.
			IsGetGood = 2;
			StepVal++;
			if (Root.data.MyUser.TeachingChapterVal == 3) {
				ProtocolBytes protocol = new ProtocolBytes ();
				protocol.AddString ("CSLogic_GetTeachingGoods");
				protocol.AddInt (Root.data.MyUser.ID);
				protocol.AddInt (1);
				// Value 8 pairs with IsGetGood 2; as in case 4, chapter 3 waits here for the next
				// call instead of recursing.
				protocol.AddInt (8);
				NetMgr.srvConn.Send (protocol);
			} else {
				PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
			}
			break;
		case 15:
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：就让我们到硝烟滚滚的竞技场中接受历练吧！";
			Img2.sprite = UserNoLight [25];
			StepVal++;
			break;
		case 16:
			StepVal++;
			// Advances and chains straight into case 17.
			PlanClick7(Chapter7,Message1,text1,Img1,Message2,text2,Img2);
			break;
		case 17:
			// In chapter 3, this makes sure the main canvas is visible, calls GoToGoTo7_1 and
			// stops BigAndSmall7 before the diamond-match line. Other chapters only get the dialog
			// change.
			if (Root.data.MyUser.TeachingChapterVal == 3) {
				if (Main.parent.Find ("MainCanvas(Clone)") != null) {
					Main.parent.Find ("MainCanvas(Clone)").gameObject.SetActive (true);
				} else {
					PanelMgr.instance.OpenPanel<MainCanvas> ("MainCanvas", Root.data, 1);
				}
				Transform MainCanvasFromCanvas6 = Main.parent.Find ("MainCanvas(Clone)");
				MainCanvasFromCanvas6.gameObject.SetActive (true);
				Transform RoleMain = MainCanvasFromCanvas6.transform;
				GoToGoTo7_1();
				StopCoroutine ("BigAndSmall7");
			}
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：不仅如此，我们还为资金雄厚的玩家准备了钻石场比赛。";
			Img2.sprite = UserNoLight [25];
			StepVal++;
			break;
		case 18:
			StepVal++;
			if (Root.data.MyUser.TeachingChapterVal == 3) {

				GameObject msg1 = Resources.Load<GameObject>("other/Message");
				GameObject nsg1 = GameObject.Instantiate(msg1);
				nsg1.transform.SetParent (Main,false);
				string tmpStr = "<color=#f00>钻石场比赛开启！点击确定继续。</color>";
				nsg1.transform.Find ("Message/Title").GetComponent<Text>().text = "提  示";
				nsg1.transform.Find ("Message/Body/Text").GetComponent<Text>().text = tmpStr;
				var YesBtn = nsg1.transform.Find("Message/Yes").GetComponent<Button>();
				YesBtn.onClick.RemoveAllListeners();
				YesBtn.onClick.AddListener(() => {PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);});
				var NoBtn = nsg1.transform.Find("Message/No").GetComponent<Button>();
				NoBtn.onClick.RemoveAllListeners();
				NoBtn.onClick.AddListener(() => {PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);});
			} else {
				PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
			}
			break;
		case 19:
			StopCoroutine ("BigAndSmall7");
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：钻石场比赛可单人匹配，也可邀请好友一起组队匹配。钻石场<color=#bb0000>200钻石</color>准入。比赛后输的一方每人扣<color=#bb0000>100</color>钻石，赢的一方每人获得<color=#bb0000>100</color>钻石。";
			Img2.sprite = UserNoLight [25];
			StepVal++;

			break;
		case 20:
			StopCoroutine ("BigAndSmall7");
			Message1.gameObject.SetActive (false);
			Img1.gameObject.SetActive (false);
			Message2.gameObject.SetActive (true);
			Img2.gameObject.SetActive (true);
			text2.text = "邮差：参加钻石场比赛可是发家致富的一条捷径哦~";
			Img2.sprite = UserNoLight [25];
			StepVal++;
			break;
		case 21:
			StepVal++;
			// IsGetGood below 1 means case 4 was not passed in this run, for example when
			// SkipClick7 jumped past it, so the value-4 reward is requested here; otherwise the
			// chain moves on to case 22.
			if (Root.data.MyUser.TeachingChapterVal == 3 && IsGetGood < 1) {
				ProtocolBytes protocol = new ProtocolBytes ();
				protocol.AddString ("CSLogic_GetTeachingGoods");
				protocol.AddInt (Root.data.MyUser.ID);
				protocol.AddInt (1);
				protocol.AddInt (4);
				NetMgr.srvConn.Send (protocol);
			} else {
				// Example: outside chapter 3, one call at step 21 runs 21, 22, 23 and 24 in a
				// single click and ends the chapter.
				PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
			}
			break;
		case 22:
			StepVal++;
			// Same check for the value-8 reward from case 14, keyed on IsGetGood below 2.
			if (Root.data.MyUser.TeachingChapterVal == 3 && IsGetGood < 2) {
				ProtocolBytes protocol = new ProtocolBytes ();
				protocol.AddString ("CSLogic_GetTeachingGoods");
				protocol.AddInt (Root.data.MyUser.ID);
				protocol.AddInt (1);
				protocol.AddInt (8);
				NetMgr.srvConn.Send (protocol);
			} else {
				PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
			}

			break;
		case 23:
			StepVal++;
			if (Root.data.MyUser.TeachingChapterVal == 3) {
				ProtocolBytes protocol = new ProtocolBytes ();
				protocol.AddString ("CSLogic_GetTeachingGoods");
				protocol.AddInt (Root.data.MyUser.ID);
				protocol.AddInt (1);
				// Value 9 is sent only from this step, with no IsGetGood guard.
				protocol.AddInt (9);
				NetMgr.srvConn.Send (protocol);
			} else {
				PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
			}

			break;
		case 24:
			// Resets the Message1 portrait scale to 1 before the chapter ends.
			Img1.transform.localScale = new Vector3 (1, 1, 1);
			// Reports the chapter's end with the user ID and 4. It then clears the Mask handlers,
			// so clicks on the mask no longer step this chapter.
			ProtocolBytes protocol2 = new ProtocolBytes ();
			protocol2.AddString ("CSLogic_TeacherEnd");
			protocol2.AddInt (Root.data.MyUser.ID);
			protocol2.AddInt (4);
			NetMgr.srvConn.Send (protocol2);
			Transform Mask = Chapter7.transform.Find ("MsgPlan/Mask");
			Mask.GetComponent<Button> ().onClick.RemoveAllListeners ();
			foreach (GameObject i in PlayerOutCard_obj) {
				// The null check skips entries whose objects are already destroyed, which Unity's
				// overloaded equality reports as null.
				if (i != null) {
					Destroy (i);
				}
			}
			PlayerOutCard_obj.Clear ();
			Transform MyHandCard_obj = Main.Find ("Game/Midle/MySelfCard");
			if (MyHandCard_obj != null) {
				// Children are destroyed immediately from last to first, because each removal
				// shifts later child indices down.
				for (int index = MyHandCard_obj.childCount - 1; index >= 0; index--) {
					DestroyImmediate (MyHandCard_obj.GetChild (index).gameObject);
				}
			}
			break;
		default:
			// Any StepVal outside 0 to 24 lands here and is logged with its value; case 24 itself
			// leaves StepVal unchanged.
			Debug.LogError ("单击出错，玩家教学单击出错！"+StepVal);
			break;
		}
		// Runs after every case, including each nested recursive call, so a chained click plays
		// effect 0 once per nesting level.
		GameObject Root_obj = GameObject.Find("Root");
		if (Root_obj != null) {
			Music Music1 = Root_obj.GetComponent<Music> ();
			Music1.PlayEffectMusic (0);
		}
	}

	public void SkipClick7(){
		// Looks up the same Chapter7 panel parts that the click handlers pass to PlanClick7.
		GameObject Chapter7 = Main.Find ("Chapter7").gameObject;
		Transform Message1 = Main.Find ("Chapter7/MsgPlan/MyMessage");
		Text text1 = Main.Find ("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text> ();
		Image Img1 = Main.Find ("Chapter7/MsgPlan/MyRole").GetComponent<Image> ();
		Transform Message2 = Main.Find ("Chapter7/MsgPlan/OtherMessage");
		Text text2 = Main.Find ("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text> ();
		Image Img2 = Main.Find ("Chapter7/MsgPlan/OtherRole").GetComponent<Image> ();
		// Steps before 21 are skipped. The helper-player line from case 13 is shown on the
		// Message1 side and StepVal is set to 21; at 21 or beyond, the counter is kept.
		if (StepVal < 21) {
			Message1.gameObject.SetActive (true);
			Img1.gameObject.SetActive (true);
			Message2.gameObject.SetActive (false);
			Img2.gameObject.SetActive (false);
			text1.text = "邮差：竞技场中，节奏要比经典场快很多。我们专门安排了射手萌神来帮助你。<color=#bb0000>萌神在手牌数较多时三分球命中率超高。在签到任务的第22天会永久获得哦</color>";
			Img1.sprite = UserNoLight [25];
			StepVal = 21;
		}
		Transform Mask = Chapter7.transform.Find ("MsgPlan/Mask");
		GameObject Background = Main.Find ("Game/Background").gameObject;
		// Clearing before adding leaves exactly one PlanClick7 handler on each button, however
		// many times skip is pressed.
		Mask.GetComponent<Button> ().onClick.RemoveAllListeners ();
		Mask.GetComponent<Button> ().onClick.AddListener (() => {
			PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
		});
		if (Background.GetComponent<Button> () == null) {
			// A Button is added to Background only if it lacks one; transition None stops it
			// tinting when clicked.
			Background.AddComponent<Button> ();
		}
		Background.GetComponent<Button> ().transition = Selectable.Transition.None;
		Background.GetComponent<Button> ().onClick.RemoveAllListeners ();
		Background.GetComponent<Button> ().onClick.AddListener (() => {
			PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
		});
		// Runs the current step at once. From 21 this either sends the first pending reward or,
		// outside chapter 3, chains through to case 24.
		PlanClick7 (Chapter7, Message1, text1, Img1, Message2, text2, Img2);
	}

	/// <summary>
	/// Moves the hand pointer 5 units above and below its parent's origin, half a second each, six
	/// times, about six seconds in all. When RoleFromCanvas(Clone) is absent under Main's parent,
	/// the move for that half-beat is skipped and StopCoroutine is called with the name
	/// HandUpAndDown5.
	/// </summary>
	IEnumerator HandUpAndDown7(GameObject HandObj){
		// post is zero, so the two positions are (0, 5, 0) and (0, -5, 0).
		Vector3 post = new Vector3(0,0,0);
		for (int i = 0; i < 6; i++) {
			yield return new WaitForSeconds(0.5f);
			Transform RoleMain1 = Main.parent.Find ("RoleFromCanvas(Clone)");
			if (RoleMain1 == null) {
				StopCoroutine ("HandUpAndDown5");
			} else {
				HandObj.transform.localPosition = new Vector3 (post.x, post.y + 5, post.z);
			}
			yield return new WaitForSeconds(0.5f);
			Transform RoleMain2 = Main.parent.Find ("RoleFromCanvas(Clone)");
			if (RoleMain2 == null) {
				StopCoroutine ("HandUpAndDown5");
			} else {
				HandObj.transform.localPosition = new Vector3 (post.x, post.y - 5, post.z);
			}
		}
		StopCoroutine ("HandUpAndDown5");
	}


	//##############################################################################出牌和发牌动画
	public void OnClick_7(int cardName,int cardColor,int outCardColor){
		// Only two moves get scripted handling: (5,0,3), a block card with sound 14, and (0,0,1),
		// a shot card with sound 18. Any other combination skips both branches but still removes a
		// card and re-lays out the hand.
		if (cardName == 5 && cardColor == 0 && outCardColor == 3) {
			GameObject Root_obj = GameObject.Find("Root");
			if (Root_obj != null) {
				Music Music1 = Root_obj.GetComponent<Music> ();
				Music1.PlayEffectMusic (14);
			}
			// Card counts are fixed values matching the scripted scene, not computed from hands.
			Main.Find ("Game/Player1/CardNumber").GetComponent<Text> ().text = "6";
			Main.Find ("Game/Player2/CardNumber").GetComponent<Text> ().text = "5";
			Main.Find ("Game/Player3/CardNumber").GetComponent<Text> ().text = "6";
			Main.Find ("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text> ().text = "小皇帝使用“跳跃”牌对大鸟进行封盖";
			StartCoroutine ("BigAndSmall5",Main.Find ("Game/Midle/ShowMessage"));
			ShowOutCard4 (cardName,cardColor,outCardColor,1,19);
		} else if (cardName == 0 && cardColor == 0 && outCardColor == 1) {
			Main.Find ("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text> ().text = "邮差在两分区使用“投篮”牌";
			Main.Find ("Game/Player1/CardNumber").GetComponent<Text> ().text = "8";
			ShowOutCard4 (cardName,cardColor,outCardColor,1,27);
			GameObject Root_obj = GameObject.Find("Root");
			if (Root_obj != null) {
				Music Music1 = Root_obj.GetComponent<Music> ();
				Music1.PlayCardMusic (18);
			}
		} 
		Main.Find ("Game/Midle/SystemHint").gameObject.SetActive(false);
		Transform MyHandCard_obj = Main.Find ("Game/Midle/MySelfCard");
		// Only the first hand card is taken. It is moved under Main so it leaves MySelfCard before
		// the layout pass, then hidden, handed to DeleteCard and destroyed after two seconds. The
		// break ends the loop right after the child list changes.
		foreach (Transform i in MyHandCard_obj) {
			i.SetParent (Main,false);
			i.gameObject.SetActive (false);
			StartCoroutine ("DeleteCard",i);
			Destroy (i.gameObject,2);
			break;
		}
		int cardNumber = 0;
		foreach (Transform child in MyHandCard_obj) {
			// Positions scale with Screen.width against a 1334 base. Example: at width 1334 the
			// scale is 1, so the card at index 2 sits at hand x + myselfCardDistance + 2 × 780 / 7
			// ≈ +222.9. At width 667 each step halves to about 55.7.
			child.transform.position = new Vector3 (MyHandCard_obj.transform.position.x 
				+ myselfCardDistance * (Screen.width / 1334.0f) +  780 * (Screen.width / 1334.0f) / 7 * cardNumber
				, MyHandCard_obj.transform.position.y, MyHandCard_obj.transform.position.z);
			cardNumber++;
		}
		// Stops the hand hint started by name, then starts NullAndVoid.
		StopCoroutine ("HandUpAndDown");
		StartCoroutine ("NullAndVoid");
	}
}
