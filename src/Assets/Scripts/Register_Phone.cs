/*
 * A two-step phone registration panel. In step one ("Panel"), the user enters a phone number, asks
 * for a verification code (which starts a 60-second resend countdown), and submits the number with
 * the code. When the server's SCLogin_SendPhoneInfo reply carries result 0, the panel swaps to
 * step two ("Panel2"), which checks the password locally and then sends CSLogin_Register. The
 * SCLogin_Register reply shows either a success prompt or an already-registered prompt. Each
 * failure spawns a Prompt prefab under the skin, and its Yes button calls Yes_btn with a code that
 * decides whether the panel closes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Collections;

public class Register_Phone : PanelBase {
    private Button  Back;
	private Button  Back1;
	private InputField Register_ID;
	private InputField Register_YZM;
	private Button RegisterBtn;
    private Button Send;
	private Transform Main;
	/// <summary>
	/// Used only for its IpAddress when OnRegisterClick has to reconnect.
	/// </summary>
	public EnumClass enumClass = new EnumClass();
	private InputField P2_ID;
	private InputField P2_PWD;
	private InputField P2_PWD2;
	private Button OK;
	/// <summary>
	/// Countdown label under "Panel/Time", written by Send_Click and Time_Waite.
	/// </summary>
	private Text time_txt;
   public override void Init(params object[] args) {
        base.Init(args);
        skinPath = "Register_Phone";
        layer = PanelLayer.Layer1;
    }

    public override void OnShowing() {
        base.OnShowing();
		// Every lookup below resolves relative to this root, so the child names must match the
		// skin hierarchy exactly; a missing child makes Find return null and the chained call
		// throw.
		Main=skin.transform;
        base.OnShowing();
        Back = Main.Find("Panel").Find("Back").GetComponent<Button>();
        Back.onClick.AddListener(OnBackClick);
		Back1 = Main.Find("Panel2").Find("Back1").GetComponent<Button>();
		Back1.onClick.AddListener(OnBack1Click);
        RegisterBtn = Main.Find("Panel").Find("RegisterBtn").GetComponent<Button>();
        RegisterBtn.onClick.AddListener(OnRegisterClick);
		Register_ID = Main.Find("Panel").Find("userIDinPut").GetComponent<InputField>();
		Register_YZM = Main.Find("Panel").Find("InfoNumber").GetComponent<InputField>();
		Send = Main.Find("Panel").Find("Send").GetComponent<Button>();
		Send.onClick.AddListener(Send_Click);
		time_txt = Main.Find("Panel/Time").GetComponent<Text>();
		P2_ID = Main.Find("Panel2").Find("PhoneNumber").GetComponent<InputField>();
		P2_PWD = Main.Find("Panel2").Find("Password1").GetComponent<InputField>();
		P2_PWD2 = Main.Find("Panel2").Find("Password2").GetComponent<InputField>();
		OK = Main.Find("Panel2").Find("Enter").GetComponent<Button>();
		OK.onClick.AddListener(OK_Click);
		// These three registrations are undone one for one in OnClosing with the same delegates,
		// so the handlers only run while the panel is shown.
		NetMgr.srvConn.msgDist.AddListener("SCQuit", Quit);
        NetMgr.srvConn.msgDist.AddListener("SCLogin_Register", OnRegisterBack);
		NetMgr.srvConn.msgDist.AddListener("SCLogin_SendPhoneInfo",GetPhoneInfo);
    }

	public override void OnClosing()
	{
		base.OnClosing();
		NetMgr.srvConn.msgDist.DelListener("SCQuit", Quit);
		NetMgr.srvConn.msgDist.DelListener("SCLogin_Register", OnRegisterBack);
		NetMgr.srvConn.msgDist.DelListener("SCLogin_SendPhoneInfo",GetPhoneInfo);
	}

	public void OnBackClick()
	{
		Close ();
		PanelMgr.instance.OpenPanel<Login_Phone> (string.Empty);
		GameObject Audio=GameObject.Find("Root");
			if(Audio!=null){
				Music a=Audio.GetComponent<Music>();
				a.PlayEffectMusic(0);}	
	}
	/// <summary>
	/// Returns to step one and clears the number and code, so a new code must be requested and
	/// verified before Panel2 can be reached again.
	/// </summary>
	public void OnBack1Click()
	{
		Main.Find("Panel").gameObject.SetActive (true);
		Main.Find ("Panel2").gameObject.SetActive (false);
		Register_ID.text = string.Empty;
		Register_YZM.text = string.Empty;
		Main.Find ("Panel/Send").GetComponent<Button> ().interactable = true;
	}
	/// <summary>
	/// The checks run in this order: character rule, number match, password equality, then length.
	/// For example, "abc12" passes the regex but stops at the length check, while "123456" stops at
	/// the regex. An empty password also fails the regex, so the empty branch below only catches an
	/// empty confirmation field.
	/// </summary>
	public void OK_Click()
	{
		bool res=IsNumberAndEnglish (P2_PWD.text);
		if (!res) {
			GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
			GameObject warn=GameObject.Instantiate(prefab2);
			warn.transform.SetParent(Main,false);
			warn.transform.Find("Text").transform.GetComponent<Text>().text = "密码必须包含英文字母和数字";
			warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(2);});
			GameObject AudioObj=GameObject.Find("Root");
			if(AudioObj!=null){
				Music a=AudioObj.GetComponent<Music>();
				a.PlayEffectMusic(0);}	
			return;
		}
		// P2_ID is prefilled from Register_ID by GetPhoneInfo but stays editable, so this ensures
		// the verified number is the one registered.
		if (Register_ID.text == P2_ID.text) {
			if (P2_PWD.text == P2_PWD2.text&&P2_PWD2.text!=string.Empty) {
				if (P2_PWD.text.Length < 6) {
					GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
					GameObject warn=GameObject.Instantiate(prefab2);
					warn.transform.SetParent(Main,false);
					warn.transform.Find("Text").transform.GetComponent<Text>().text = "密码长度至少6位";
					warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(2);});
				} else {
					ProtocolBytes protocol = new ProtocolBytes ();
					// Payload order is message name, phone number, password; the server's answer
					// arrives through OnRegisterBack.
					protocol.AddString ("CSLogin_Register");
					protocol.AddString (Register_ID.text);
					protocol.AddString (P2_PWD.text);
				NetMgr.srvConn.Send (protocol);
				}
			}else if(P2_PWD2.text==string.Empty){
				GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
				GameObject warn=GameObject.Instantiate(prefab2);
				warn.transform.SetParent(Main,false);
				warn.transform.Find("Text").transform.GetComponent<Text>().text = "注册失败,密码不能为空！单击确定继续。";
				warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(2);});
			}else{
				GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
				GameObject warn=GameObject.Instantiate(prefab2);
				warn.transform.SetParent(Main,false);
				warn.transform.Find("Text").transform.GetComponent<Text>().text = "注册失败，两次密码不一样！单击确定继续。";
				warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(2);});
			}
		} else {
			GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
			GameObject warn=GameObject.Instantiate(prefab2);
			warn.transform.SetParent(Main,false);
			warn.transform.Find("Text").transform.GetComponent<Text>().text = "注册失败，手机号与验证手机号不符合！单击确定继续。";
			warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(3);});
		}
		// Reached by every branch after the regex check, so each outcome plays the click sound
		// once.
		GameObject Audio=GameObject.Find("Root");
		if(Audio!=null){
			Music a=Audio.GetComponent<Music>();
			a.PlayEffectMusic(0);}	
	}
	public void Send_Click()
	{
		// Only the length is checked: any 11 characters pass, digits or not.
		if (Register_ID.text.Length != 11) {
			GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
			GameObject warn=GameObject.Instantiate(prefab2);
			warn.transform.SetParent(Main,false);
			warn.transform.Find("Text").transform.GetComponent<Text>().text = "手机号长度不够！";
			warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(5);});
			return;
		}
		// The button is disabled before the request goes out and is re-enabled only when
		// Time_Waite finishes or OnBack1Click runs, which blocks repeated code requests during the
		// countdown.
		Send.interactable = false;
		time_txt.text = "60s";
		StartCoroutine (Time_Waite ());
		ProtocolBytes protocol = new ProtocolBytes ();
		protocol.AddString ("CSLogin_GetPhoneID");
		protocol.AddString (Register_ID.text);
		NetMgr.srvConn.Send (protocol);
		GameObject Audio=GameObject.Find("Root");
		if(Audio!=null){
			Music a=Audio.GetComponent<Music>();
			a.PlayEffectMusic(0);}	
	}
    public void OnRegisterClick() {
		// Update already disables RegisterBtn while the code field is empty, so in practice this
		// branch fires on an empty phone number.
		if (Register_ID.text == string.Empty || Register_YZM.text == string.Empty) {
			Debug.Log ("账号或密码不能为空");
			GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
			GameObject warn=GameObject.Instantiate(prefab2);
			warn.transform.SetParent(Main,false);
			warn.transform.Find("Text").transform.GetComponent<Text>().text = "手机号不能为空！单击确定继续。";
			warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(5);});
			return;
		}
		// If the connection is down, a fresh protocol is set and a reconnect to port 10010 is
		// tried; a failed connect only logs, and the send below still runs.
		if (NetMgr.srvConn.status != EnumClass.Status.CONNECTED) {
			string ip=enumClass.IpAddress;
			int port = 10010;
			NetMgr.srvConn.proto = new ProtocolBytes ();
			if (!NetMgr.srvConn.Connect (ip, port)) {
				Debug.Log ("连接服务器失败"); 
			}
		}
		ProtocolBytes protocol = new ProtocolBytes ();
		// Sends the number and code for server-side verification; the reply is handled by
		// GetPhoneInfo.
		protocol.AddString ("CSLogin_SendPhoneInfo");
		protocol.AddString (Register_ID.text);
		protocol.AddString (Register_YZM.text);
        NetMgr.srvConn.Send(protocol);
		GameObject Audio=GameObject.Find("Root");
		if(Audio!=null){
			Music a=Audio.GetComponent<Music>();
			a.PlayEffectMusic(0);}	
    }
	
	public override void Update ()
	{
		// Polled every frame, so the register button tracks the code field without needing an
		// input-change listener.
		if (Register_YZM.text == string.Empty) {
			RegisterBtn.interactable = false;
		} else {
			RegisterBtn.interactable = true;
		}		
	}
	/// <summary>
	/// Reads the message name, then an int result, in the order the fields were written. A result
	/// of 0 means success; any other value is shown as an already-registered account.
	/// </summary>
	public void OnRegisterBack(ProtocolBase protocol) {
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protocol;
        string protoName = proto.GetString(start, ref start);

        int result = proto.GetInt (start,ref start);
        if (result == 0) {
            Debug.Log ("注册成功");
			GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
			GameObject warn=GameObject.Instantiate(prefab2);
			warn.transform.SetParent(Main,false);
			warn.transform.Find("Text").transform.GetComponent<Text>().text = "注册成功，返回登录页面！";
			warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(1);});
        }else{
            Debug.Log ("注册失败");
			GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
			GameObject warn=GameObject.Instantiate(prefab2);
			warn.transform.SetParent(Main,false);
			warn.transform.Find("Text").transform.GetComponent<Text>().text = "该帐号已注册请直接登录!";
			warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1);});
        }
    }
	
	/// <summary>
	/// Shown when the server reports a login elsewhere; its Yes code 0 only dismisses the prompt.
	/// </summary>
	public void Quit(ProtocolBase protocol){
		GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
		GameObject warn=GameObject.Instantiate(prefab2);
		warn.transform.SetParent(Main,false);
		warn.transform.Find("Text").transform.GetComponent<Text>().text = "帐号已在其它地方登录！";
		warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(0);});
	}
	public void Yes_btn(int val){
		// Finds the prompt by its instantiated name, so if several prompts are open, one of them
		// is destroyed per click rather than necessarily the clicked one.
		GameObject warn = GameObject.Find ("Prompt(Clone)");
		Destroy (warn);
		// Only code 1 does more than dismiss: it closes this panel and opens Login_Phone. The
		// other listed codes just dismiss, and unlisted values also log.
		switch (val) {
		case -1:
			break;
		case 0:
			break;
		case 1:
			Close ();
			Data sendmsg = new Data ();
			PanelMgr.instance.OpenPanel<Login_Phone> (string.Empty);
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		default:
			Debug.Log ("未知错误！");
			break;
		}
	}

	/// <summary>
	/// Result -1 shows a wrong-code prompt, and 0 advances to step two with the verified number
	/// copied and the password fields cleared. Any other value is ignored.
	/// </summary>
	public void GetPhoneInfo(ProtocolBase protocol)
	{
		int start = 0;
		ProtocolBytes proto = (ProtocolBytes)protocol;
		string protoName = proto.GetString(start, ref start);
		int result = proto.GetInt (start,ref start);
		if (result == -1) {
			GameObject prefab2= Resources.Load<GameObject>("other/Prompt");
			GameObject warn=GameObject.Instantiate(prefab2);
			warn.transform.SetParent(Main,false);
			warn.transform.Find("Text").transform.GetComponent<Text>().text = "验证码错误，单击确定继续。";
			warn.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(4);});
		} else if(result==0) {
			Main.Find ("Panel").gameObject.SetActive (false);
			Main.Find ("Panel2").gameObject.SetActive (true);
			P2_ID.text = Register_ID.text;
			P2_PWD.text = string.Empty;
			P2_PWD2.text = string.Empty;
		}
	}
    public void OnCloseClick() {
        Close();
    }

	public bool IsNumberAndEnglish(string str)
	{
		// The two lookaheads reject all-digit and all-letter strings, and the body allows only
		// ASCII letters and digits. So "abc123" matches, "123456", "abcdef" and "abc_12" fail, and
		// an empty string fails because "+" needs at least one character.
		Regex rx = new Regex ("^(?![0-9]+$)(?![a-zA-Z]+$)[0-9a-zA-Z]+$");
		return rx.IsMatch (str);
	}
	/// <summary>
	/// Each pass waits one second before writing the label. With time starting at 60, the label
	/// shows "60s" (set by Send_Click) for about two seconds, counts down to "1s", and is cleared
	/// about 60 seconds after the start, when Send becomes clickable again.
	/// </summary>
	IEnumerator Time_Waite()
	{
		int time = 60;
		while (time > 0) {
			yield return new WaitForSeconds (1);
			time_txt.text = time.ToString()+"s";
			time--;
		}
		time_txt.text = string.Empty;
		Send.interactable = true;
		StopCoroutine (Time_Waite ());
	}
}
