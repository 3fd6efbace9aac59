/*
 * Builds the first login panel, which wires three buttons to a phone, QQ and WeChat login path and
 * listens for three server replies while it is shown. OnShowing finds the buttons by child name
 * under the skin and registers the server listeners, and OnClosing removes the same three, so each
 * show and close must stay paired. The QQ path either sends stored credentials straight to the
 * server or asks the Android activity to start a native login, while the WeChat path only calls
 * the activity. Both success replies decode the same layout and open SelectServerCanvas with 0 or
 * -1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 登录主界面
/// </summary>
public class Login_Main : PanelBase
{
    private Transform Main;
    private Button PhoneLogin;
    private Button QQLogin;
    private Button WeChatLogin;


    /// <summary>
    /// Records which skin resource and layer the panel uses; OnShowing later searches the loaded
    /// skin, so the child names it looks for must exist in that skin.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "Login_Main";
        layer = PanelLayer.Layer1;//界面层级

    }

    public override void OnShowing()
    {
        base.OnShowing();
        Transform skinTrans = skin.transform;
        // Main is the root for every Find below; if a child is renamed in the skin, Find returns
        // null and the chained GetComponent throws.
        Main = skin.transform;

        //找到手机登录按钮
        PhoneLogin = Main.Find("PhoneLogin").GetComponent<Button>();
        //添加手机登录按钮监听事件
        PhoneLogin.onClick.AddListener(On_PhoneLogin_btn);

        //找到QQ登录按钮
        QQLogin = Main.Find("QQLogin").GetComponent<Button>();
        //添加QQ登录按钮监听事件
        QQLogin.onClick.AddListener(On_QQLogin_btn);

        //找到微信登录按钮
        WeChatLogin = Main.Find("WeChatLogin").GetComponent<Button>();
        //添加微信登录按钮监听事件
        WeChatLogin.onClick.AddListener(On_WeChatLogin_btn);

        //注册监听，监听微信返回的OpenId
        NetMgr.srvConn.msgDist.AddListener("SCLogin_GetOpenId", OnGetOpenId);
        //注册监听，监听微信登录成功
        NetMgr.srvConn.msgDist.AddListener("SCLogin_WechatLoginSuccess", OnWechatLoginSuccess);
        //注册监听，监听QQ登录成功
        NetMgr.srvConn.msgDist.AddListener("SCLogin_QQLoginSuccess", OnQQLoginSuccess);
    }

    //QQ登录
    public void On_QQLogin_btn()
    {
        // The whole QQ flow sits inside this Root check, so without a Root object the click
        // neither plays the sound nor logs in.
        GameObject globalObb = GameObject.Find("Root");
        if (globalObb != null)
        {
            Music globalObj = globalObb.GetComponent<Music>();
            globalObj.PlayEffectMusic(0);
            // Cached credentials are used only when both keys exist and both values are non-empty;
            // OnQQLoginSuccess blanks them after a failed login, which sends the next click to the
            // native-login branch instead of resending the same pair.
            if (PlayerPrefs.HasKey("QQopenId") && PlayerPrefs.HasKey("QQNickname"))
            {
                string openId = PlayerPrefs.GetString("QQopenId");
                string Nickname = PlayerPrefs.GetString("QQNickname");
                if (openId != string.Empty && Nickname != string.Empty)
                {
                    // Fields are appended in order: message name, openId, nickname.
                    ProtocolBytes protocol = new ProtocolBytes();
                    protocol.AddString("CSLogin_QQLogin");
                    protocol.AddString(openId);
                    protocol.AddString(Nickname);
                    NetMgr.srvConn.Send(protocol);
                    Debug.Log("qq登录发送消息成功：");
                }
                else
                {
                    // With blank cached values, Android calls the current Unity activity's QQlogin
                    // method to start the native login; on other platforms the click only plays
                    // the sound.
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        AndroidJavaClass _playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        AndroidJavaObject jo = _playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                        jo.Call("QQlogin");
                        Debug.Log("qq 调用 显示页面 正常！");
                    }
                }
            }
            else
            {
                // Same native call as above, for when the keys were never saved.
                if (Application.platform == RuntimePlatform.Android)
                {
                    AndroidJavaClass _playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = _playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("QQlogin");
                    Debug.Log("qq 调用 显示页面 正常！");
                }
            }
        }
    }


    //微信登录
    public void On_WeChatLogin_btn()
    {
        GameObject globalObb = GameObject.Find("Root");
        if (globalObb != null)
        {
            Music globalObj = globalObb.GetComponent<Music>();
            globalObj.PlayEffectMusic(0);

            // Only Android reaches the native WeChatLogin call; Call<string> expects a string back
            // from the Java method, and that value is not kept.
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass _playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = _playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call<string>("WeChatLogin");
                Debug.Log("调用 显示页面 正常！");
            }
        }
    }

    //手机登录
    public void On_PhoneLogin_btn()
    {
        // Closes this panel before opening Login_Phone; the sound comes afterward, so a missing
        // Root only silences the click.
        Close();
        PanelMgr.instance.OpenPanel<Login_Phone>(string.Empty);
        GameObject globalObb = GameObject.Find("Root");
        if (globalObb != null)
        {
            Music globalObj = globalObb.GetComponent<Music>();
            globalObj.PlayEffectMusic(0);
        }
    }
    //(请求返回)
    public void OnGetOpenId(ProtocolBase protoBase)
    {
        // Each GetString or GetInt reads at start and advances it by ref, so fields must be read
        // in the order the server wrote them; four strings are read here, then a log line.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        string appid = proto.GetString(start, ref start);
        string secret = proto.GetString(start, ref start);
        string code = proto.GetString(start, ref start);
        Debug.Log("返回成功");
    }
    //微信登录成功(请求返回)
    public void OnWechatLoginSuccess(ProtocolBase protoBase)
    {
        // A new Data carries the user ID on to SelectServerCanvas.
        Data data = new Data();
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        // Reply layout is name, result code, then on success the user ID and a flag; a code of 0
        // means success.
        int ret = proto.GetInt(start, ref start);
        if (ret == 0)
        {
            Debug.Log("登录成功");
            int userId = proto.GetInt(start, ref start);
            data.MyUser.ID = userId;
            WechatLogin.UserID = userId;
            int teachTask = proto.GetInt(start, ref start);
            // A flag of 0 passes 0 to SelectServerCanvas and any other value passes -1, so a flag
            // of 3 also yields -1.
            if (teachTask == 0)
            {
                PanelMgr.instance.OpenPanel<SelectServerCanvas>("SelectServerCanvas", 0, data);
                Close();
            }
            else
            {
                PanelMgr.instance.OpenPanel<SelectServerCanvas>("SelectServerCanvas", -1, data);
                Close();
            }
        }
        else
        {
            // On failure the stored openId key is blanked.
            PlayerPrefs.SetString("openId", string.Empty);
        }

    }

    //QQ登录成功(请求返回)
    public void OnQQLoginSuccess(ProtocolBase protoBase)
    {
        // Decodes the same layout as OnWechatLoginSuccess and opens SelectServerCanvas the same
        // way.
        Data data = new Data();
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int ret = proto.GetInt(start, ref start);
        if (ret == 0)
        {
            Debug.Log("登录成功");
            int userId = proto.GetInt(start, ref start);
            data.MyUser.ID = userId;
            WechatLogin.UserID = userId;
            int teachTask = proto.GetInt(start, ref start);
            if (teachTask == 0)
            {
                PanelMgr.instance.OpenPanel<SelectServerCanvas>("SelectServerCanvas", 0, data);
                Close();
            }
            else
            {
                PanelMgr.instance.OpenPanel<SelectServerCanvas>("SelectServerCanvas", -1, data);
                Close();
            }
        }
        else
        {
            // Blanking both keys makes the next QQ click skip the cached-send branch in
            // On_QQLogin_btn and fall back to the native login.
            PlayerPrefs.SetString("QQopenId", string.Empty);
            PlayerPrefs.SetString("QQNickname", string.Empty);
            Debug.Log("登录失败");
        }
    }

    // 支付处理
    public void pay(string msg)
    {
        // Passes msg as the single argument to the current activity's Alipay method through the
        // Unity Android bridge.
        Debug.Log(msg);
        Debug.Log("1111111111111111");
        AndroidJavaClass _playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = _playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Alipay", new object[1] { msg });
    }

    /// <summary>
    /// Removes the three listeners added in OnShowing, using the same handler methods, so
    /// registrations stay paired across repeated shows.
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        //取消注册,监听微信返回的OpenId
        NetMgr.srvConn.msgDist.DelListener("SCLogin_GetOpenId", OnGetOpenId);

        //取消注册监听，监听微信登录成功
        NetMgr.srvConn.msgDist.DelListener("SCLogin_WechatLoginSuccess", OnWechatLoginSuccess);

        //取消注册监听，监听QQ登录成功
        NetMgr.srvConn.msgDist.DelListener("SCLogin_QQLoginSuccess", OnQQLoginSuccess);

        GameObject globalObb = GameObject.Find("Root");
        if (globalObb != null)
        {
            Music globalObj = globalObb.GetComponent<Music>();
            globalObj.PlayEffectMusic(0);
        }
    }
    /// <summary>
    /// Closes without opening another panel.
    /// </summary>
    public void OnCloseClick()
    {
        Close();
    }
}
