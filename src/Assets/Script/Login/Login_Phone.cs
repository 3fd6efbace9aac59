/*
 * Runs the account-and-password login panel: it finds its buttons and input fields in the skin,
 * sends a login request, and turns the server's reply into navigation or an on-screen prompt.
 * OnShowing registers listeners for the login reply and a forced-quit notice, and OnClosing
 * removes both. Each prompt is a fresh instance of the other/Prompt resource parented under the
 * panel, and its Yes button calls Yes_btn with a code that decides whether to stay, return to
 * Login_Main or open MainCanvas. The data field is filled by OnLoginBack and later handed to the
 * next panel, so the reply handler and Yes_btn share it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 手机号登录
/// </summary>
public class Login_Phone : PanelBase
{
    private Button Back;
    private Button Register;
    private Button LoginBtn;

    private Transform Main;

    private InputField AccountInput;
    private InputField PasswordInput;
    /// <summary>
    /// Supplies the server address used when OnLoginClick has to connect first.
    /// </summary>
    public EnumClass enumClass = new EnumClass();

    //登录返回的用户数据
    Data data = new Data();

    /// <summary>
    /// Records the skin resource and layer; OnShowing searches that skin by child name.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "Login_Phone";
        layer = PanelLayer.Layer1;//界面层级

    }

    public override void OnShowing()
    {
        base.OnShowing();
        Transform skinTrans = skin.transform;
        // Main is both the root for the Find calls below and the parent of every prompt created
        // later.
        Main = skin.transform;

        //找到返回按钮
        Back= Main.Find("Back").GetComponent<Button>();
        //添加返回按钮监听事件
        Back.onClick.AddListener(OnBackClick);

        //找到注册按钮
        Register = Main.Find("Register").GetComponent<Button>();
        //添加注册按钮监听事件
        Register.onClick.AddListener(OnRegisterClick);

        //找到登录按钮
        LoginBtn = Main.Find("Login").GetComponent<Button>();
        //添加登录按钮监听事件
        LoginBtn.onClick.AddListener(OnLoginClick);

        //找到登录账号输入框
        AccountInput = Main.Find("userIDinPut").GetComponent<InputField>();
        //找到登录密码输入框
        PasswordInput = Main.Find("passwordinPut").GetComponent<InputField>();

        //找到忘记密码按钮
        Button FinPasswordButton = Main.Find("FinPassword").GetComponent<Button>();
        //添加忘记密码按钮监听事件
        FinPasswordButton.onClick.AddListener(FinPasswordOnClick);

        //注册监听，监听推出信息
        NetMgr.srvConn.msgDist.AddListener("SCQuit", Quit);
        //注册监听，监听登录成功
        NetMgr.srvConn.msgDist.AddListener("SCLogin_Login", OnLoginBack);
    }

    /// <summary>
    /// Removes the two listeners added in OnShowing, so a later show does not stack handlers.
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();
        //取消注册监听，监听登录成功
        NetMgr.srvConn.msgDist.DelListener("SCLogin_Login", OnLoginBack);

        //取消注册监听，监听推出信息
        NetMgr.srvConn.msgDist.DelListener("SCQuit", Quit);

        GameObject globalObb = GameObject.Find("Root");
        if (globalObb != null)
        {
            Music globalObj = globalObb.GetComponent<Music>();
            globalObj.PlayEffectMusic(0);
        }
    }


    //注册点击事件
    public void OnRegisterClick()
    {
        // Closes this panel before opening Register_Phone, then plays the click sound if Root
        // exists.
        Close();
        PanelMgr.instance.OpenPanel<Register_Phone>(string.Empty);
        GameObject globalObb = GameObject.Find("Root");
        if (globalObb != null)
        {
            Music globalObj = globalObb.GetComponent<Music>();
            globalObj.PlayEffectMusic(0);
        }
    }
    //返回点击事件
    public void OnBackClick()
    {
        // Returns to Login_Main, closing this panel first.
        Close();
        PanelMgr.instance.OpenPanel<Login_Main>(string.Empty);
        GameObject globalObb = GameObject.Find("Root");
        if (globalObb != null)
        {
            Music globalObj = globalObb.GetComponent<Music>();
            globalObj.PlayEffectMusic(0);
        }
    }

    //登录点击事件
    public void OnLoginClick()
    {
        // Both fields must be non-empty; text made only of spaces still passes this check.
        if (AccountInput.text != string.Empty && PasswordInput.text != string.Empty)
        {
            // When not connected, a new ProtocolBytes is set as the connection's protocol and
            // Connect is tried on a fixed port; a failed Connect is only logged and the send below
            // still runs.
            if (NetMgr.srvConn.status != EnumClass.Status.CONNECTED)
            {
                string ip = enumClass.IpAddress;
                int port = 10010;
                NetMgr.srvConn.proto = new ProtocolBytes();
                if (!NetMgr.srvConn.Connect(ip, port))
                {
                    Debug.Log("连接服务器失败");
                }
            }

            // Request fields are the message name, the account, then the password, in that order.
            ProtocolBytes protocol = new ProtocolBytes();
            protocol.AddString("CSLogin_Login");
            protocol.AddString(AccountInput.text);
            protocol.AddString(PasswordInput.text);
            NetMgr.srvConn.Send(protocol);

            GameObject globalObb = GameObject.Find("Root");
            if (globalObb != null)
            {
                Music globalObj = globalObb.GetComponent<Music>();
                globalObj.PlayEffectMusic(0);
            }
        }
        else
        {
            Debug.Log("帐号或密码为空请从新输入！");
            // The prompt is parented with worldPositionStays false so it keeps its local layout
            // under Main; its Yes calls Yes_btn(-1), which only destroys it.
            GameObject prompt = Resources.Load<GameObject>("other/Prompt");
            GameObject P =  Instantiate(prompt);

            P.transform.SetParent(Main, false);
            P.transform.Find("Text").transform.GetComponent<Text>().text = "帐号或密码不能为空，修改后重新登录！";

            P.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
        }


    }
    //(请求返回)
    public void OnLoginBack(ProtocolBase protocol)
    {
        // Reply layout is name, result code, then fields that depend on the code.
        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protocol;
        string protoName = proto.GetString(start, ref start);
        int ret = proto.GetInt(start, ref start);
        if (ret == 0)
        {
            // For a code of 0 the next int is stored as the user ID in both data and
            // WechatLogin.UserID, and the int after it chooses the SelectServerCanvas argument.
            int teachTask = proto.GetInt(start, ref start);
            data.MyUser.ID = teachTask;
            WechatLogin.UserID = teachTask;
            int userExperience = proto.GetInt(start, ref start);
            // Only 0 and -1 navigate; any other value leaves this panel open with no prompt.
            if (userExperience == 0)
            {
                PanelMgr.instance.OpenPanel<SelectServerCanvas>("SelectServerCanvas", 0, data);
                Close();
            }
            else if (userExperience == -1)
            {
                PanelMgr.instance.OpenPanel<SelectServerCanvas>("SelectServerCanvas", -1, data);
                Close();
            }
        }
        else if (ret == 1)
        {
            // For a code of 1 the prompt appears, then the user ID is read and stored, so data is
            // already filled when Yes opens MainCanvas with it.
            Debug.Log("帐号已登录！");

            GameObject prompt = Resources.Load<GameObject>("other/Prompt");
            GameObject P = Instantiate(prompt);

            P.transform.SetParent(Main, false);
            P.transform.Find("Text").transform.GetComponent<Text>().text = "该帐号已登录，如非本人操作请修改密码！";

            P.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(1); });

            data.MyUser.ID = proto.GetInt(start, ref start);
            WechatLogin.UserID = data.MyUser.ID;
    }
        else if (ret == -1)
        {
            // For a code of -1 a wrong-credentials prompt stays until Yes; other codes do nothing.
            Debug.Log("登录失败！");
            GameObject prompt = Resources.Load<GameObject>("other/Prompt");
            GameObject P = Instantiate(prompt);

            P.transform.SetParent(Main, false);
            P.transform.Find("Text").transform.GetComponent<Text>().text = "帐号或密码错误，修改后重新登录！";

            P.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(-1); });
        }

    }

    //提示窗关闭
    public void Yes_btn(int val)
    {
        // The prompt is found by its clone name, so if several prompts are open, each press
        // destroys only one of them.
        GameObject prompt =  GameObject.Find("Prompt(Clone)");
        Destroy(prompt);
        // Codes: -1 keeps this panel, 0 returns to Login_Main, and 1 opens MainCanvas with data
        // and 2; the already-logged-in prompt passes 1.
        switch (val)
        {
            case -1:
                break;
            case 0:
                Close();
                PanelMgr.instance.OpenPanel<Login_Main>(string.Empty);
                break;
            case 1:
                Close();
                PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", data, 2);
                break;
            default:
                Debug.Log("未知错误！");
                break;
        }
        GameObject globalObb = GameObject.Find("Root");
        if (globalObb != null)
        {
            Music globalObj = globalObb.GetComponent<Music>();
            globalObj.PlayEffectMusic(0);
        }
    }

    /// <summary>
    /// 帐号在其它地方登录通知
    /// </summary>
    public void Quit(ProtocolBase protoBase)
    {
        // Shows a prompt whose Yes returns to Login_Main through Yes_btn(0); the message payload
        // is not read.
        GameObject prompt = Resources.Load<GameObject>("other/Prompt");
        GameObject P = Instantiate(prompt);

        P.transform.SetParent(Main, false);
        P.transform.Find("Text").transform.GetComponent<Text>().text = "帐号已在其它地方登录！";

        P.transform.Find("Yes").transform.GetComponent<Button>().onClick.AddListener(() => { Yes_btn(0); });
    }
    /// <summary>
    /// Closes without opening another panel.
    /// </summary>
    public void OnCloseClick()
    {
        Close();
    }

    //跳到忘记密码窗口事件
    public void FinPasswordOnClick()
    {
        // Closes before opening FindPassword; unlike the other navigation handlers, no click sound
        // plays here.
        Close();
        PanelMgr.instance.OpenPanel<FindPassword>(string.Empty);
    }


}
