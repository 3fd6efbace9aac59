/*
 * A password-reset panel: the user enters an 11-character phone number, requests a verification
 * code, then submits that code with a new password to the server. Update re-checks the three
 * fields every frame to enable the confirm button, and a coroutine runs the resend countdown. The
 * server's answer arrives in UpdatePWDBack, which is registered when the panel is shown and
 * removed when it closes, and each outcome opens a prompt built from a loaded prefab.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class FindPassword : PanelBase {
	Transform Main;
	Button Back;
	Button Send;
	Button YesBtn;
	InputField PhoneID;
	InputField VerificationCode;
	InputField NewPassword;
	Text time_txt;

	public FindPassword() { }

	public override void Init(params object[] args) {
		base.Init(args);
		skinPath = "FindPassword";
		layer = PanelLayer.Layer1;
	}

	public override void OnShowing() {
		base.OnShowing();
		Transform tra = skin.transform;
		Main = skin.transform;
		Send = Main.Find("Send").GetComponent<Button>();
		Send.onClick.AddListener(SendOnClick);
		Back = Main.Find("Back").GetComponent<Button>();
		Back.onClick.AddListener(BackOnClick);
		YesBtn = Main.Find("Yes").GetComponent<Button>();
		YesBtn.onClick.AddListener(YesBtnOnClick);
		PhoneID = Main.Find("PhoneID").GetComponent<InputField>();
		VerificationCode = Main.Find("VerificationCode").GetComponent<InputField>();
		NewPassword = Main.Find("NewPassword").GetComponent<InputField>();
		time_txt = Main.Find("Time").GetComponent<Text>();

		// Paired with DelListener in OnClosing, so the handler is registered only while the panel
		// is open and is not added twice when the panel is shown again.
		NetMgr.srvConn.msgDist.AddListener("SCLogin_UpdatePWD", UpdatePWDBack);
	}
	public override void OnClosing() {
		base.OnClosing();
		NetMgr.srvConn.msgDist.DelListener("SCLogin_UpdatePWD", UpdatePWDBack);
	}

	public override void Update() {
		base.Update();
		// For example, phone "13800000000", code "1234" and password "abc123" enable the button,
		// while "123456" or "abcdef" does not, because the password must mix digits and letters.
		if (PhoneID.text.Length == 11 && VerificationCode.text.Length > 0 && NewPassword.text.Length >= 6 && IsNumberAndEnglish(NewPassword.text))
			YesBtn.interactable = true;
		else
			YesBtn.interactable = false;
	}

	public void SendOnClick() {
		string idstring = PhoneID.text;
		if (idstring.Length == 11) {
			ProtocolBytes protocol = new ProtocolBytes();
			protocol.AddString("CSLogin_GetFindPWDCode");
			protocol.AddString(idstring);
			NetMgr.srvConn.Send(protocol);
			// Only Send is re-enabled when the countdown ends; the phone field stays locked.
			PhoneID.interactable = false;
			Send.interactable = false;
			time_txt.text = "60s";
			StartCoroutine(Time_Waite());
		} else {
			// Any length other than 11 ends up here, including numbers that are too long.
			GameObject pro = Resources.Load<GameObject>("other/Prompt");
			GameObject Prompt = Instantiate(pro);
			Prompt.transform.SetParent(Main, false);
			Prompt.transform.Find("Text").transform.GetComponent<Text>().text = "手机号长度不够！";
			Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(Prompt); });
		}
	}
	public void BackOnClick() {
		Close();
		PanelMgr.instance.OpenPanel<Login_Phone>(string.Empty);
	}
	public void YesBtnOnClick() {
		// Only the length is rechecked here; the digit-and-letter rule is enforced through the
		// button's interactable state set in Update.
		if (NewPassword.text.Length >= 6) {
			ProtocolBytes protocol = new ProtocolBytes();
			protocol.AddString("CSLogin_UpdatePWD");
			protocol.AddString(PhoneID.text);
			protocol.AddString(VerificationCode.text);
			protocol.AddString(NewPassword.text);
			NetMgr.srvConn.Send(protocol);//发送信息			
		} else {
			GameObject pro = Resources.Load<GameObject>("other/Prompt");
			GameObject Prompt = Instantiate(pro);
			Prompt.transform.SetParent(Main, false);
			Prompt.transform.Find("Text").transform.GetComponent<Text>().text = "密码长度不够！";
			Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(Prompt); });
		}
	}
	public void OnCloseClick() {
		Close();
	}
	/// <summary>
	/// Closes a prompt; the sound effect plays only if a "Root" object exists in the scene.
	/// </summary>
	public void Yes_btn(GameObject obj) {
		Destroy(obj);
		var root = GameObject.Find("Root");
		if (root != null) {
			Music ml = root.GetComponent<Music>();
			ml.PlayEffectMusic();
		}
	}

	IEnumerator Time_Waite() {
		// Each pass waits first and then writes the value, so the label reads "60s" for the first
		// two seconds and "1s" at the 60th second. It is then cleared.
		for (int i = 60; i > 0; i--) {
			yield return new WaitForSeconds(1f);
			time_txt.text = i.ToString() + "s";
		}
		time_txt.text = string.Empty;
		Send.interactable = true;
		StopCoroutine(Time_Waite());
	}

	/// <summary>
	/// The reply holds the protocol name followed by an int result code. 0 opens a prompt whose
	/// button returns to the phone login panel, -1 and -2 open dismissable prompts, and any other
	/// value shows nothing.
	/// </summary>
	public void UpdatePWDBack(ProtocolBase protoBase) {
		int start = 0;
		ProtocolBytes recvProtocol = (ProtocolBytes)protoBase;
		string protoName = recvProtocol.GetString(start, ref start);
		int ret = recvProtocol.GetInt(start, ref start);
		if (ret == 0) {
			GameObject pro = Resources.Load<GameObject>("other/Prompt");
			GameObject Prompt = Instantiate(pro);
			Prompt.transform.SetParent(Main, false);
			Prompt.transform.Find("Text").transform.GetComponent<Text>().text = "密码修改成功，点击前往登录面板！";
			Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { BackOnClick(); });
		} else if (ret == -1) {
			GameObject pro = Resources.Load<GameObject>("other/Prompt");
			GameObject Prompt = Instantiate(pro);
			Prompt.transform.SetParent(Main, false);
			Prompt.transform.Find("Text").transform.GetComponent<Text>().text = "验证码出错，请查看手机验证码是否正确！";
			Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(Prompt); });
		} else if (ret == -2) {
			GameObject pro = Resources.Load<GameObject>("other/Prompt");
			GameObject Prompt = Instantiate(pro);
			Prompt.transform.SetParent(Main, false);
			Prompt.transform.Find("Text").transform.GetComponent<Text>().text = "更改密码失败！";
			Prompt.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(Prompt); });
		}
	}
	public bool IsNumberAndEnglish(string str) {
		// The lookaheads reject strings made only of digits or only of letters, so a match needs
		// at least one of each and nothing else.
		Regex reg1 = new Regex(@"^(?![0-9]+$)(?![a-zA-Z]+$)[0-9a-zA-Z]+$");
		return reg1.IsMatch(str);
	}
	public bool IsEnglish(string str) {
		Regex reg1 = new Regex(@"^[A-Za-z]+$");
		return reg1.IsMatch(str);
	}
}
