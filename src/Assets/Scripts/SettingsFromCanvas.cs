/*
 * Settings panel that wires its close, mask and quit buttons once shown and binds three volume
 * sliders to PlayerPrefs keys, each defaulting to 0.5 on first use. Init must run before
 * OnShowing: it sets the skin path and layer and stores the Data from args[0], whose user ID goes
 * into the quit message. A slider change stores its value, then calls SetMusicVlaue on the Music
 * component of the object named Root.
 */
using UnityEngine;
using UnityEngine.UI;



/// <summary>

/// 设置界面
/// </summary>
public class SettingsFromCanvas : PanelBase
{
    Button exit;//退出按钮
    Button mask;
    Button QuitGame;

    Transform Main;

    /// <summary>
    /// Replaced in Init; only read when quitting, for the user ID.
    /// </summary>
    Data data = new Data();

    /// <summary>
    /// 初始化事件
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);

        skinPath = "SettingsFromCanvas";
        layer = PanelLayer.Layer1;

        // args[0] must be a Data; empty args or another type throws here.
        data = (Data)args[0];
    }


    /// <summary>
    /// 页面正式显示后的回调
    /// </summary>
    public override void OnShowing()
    {
        base.OnShowing();

        // The skin is available by this callback, so node lookups happen here rather than in Init.
        Main = skin.transform;


        //查找相关节点
        exit = Main.Find("Close").GetComponent<Button>();
        // Each child must exist under the skin, or GetComponent on a null Find result throws.
        exit.onClick.AddListener(OnCloseClick);
        mask = Main.Find("Mask").GetComponent<Button>();
        // Clicking the mask closes the panel just like the close button.
        mask.onClick.AddListener(OnCloseClick);
        QuitGame = Main.Find("Quit").GetComponent<Button>();
        QuitGame.onClick.AddListener(QuitGameOnClick);
        ShowPanel();
    }

    /// <summary>
    /// 关闭事件
    /// </summary>
    public override void OnClosing()
    {
        base.OnClosing();

    }

    /// <summary>
    /// 点击退出按钮
    /// </summary>
    public void OnCloseClick()
    {
        Close();
    }




    /// <summary>
    /// 打开设置界面
    /// </summary>
    public void ShowPanel()
    {
        // Writing the default first means a first-time slider shows 0.5 instead of 0.
        if (!PlayerPrefs.HasKey("EffectVal"))
        {
            PlayerPrefs.SetFloat("EffectVal", 0.5f);
        }
        {
            Transform t = Main.Find("Sound/Sound");
            if (t != null)
            {
                // The value is set before the listener is added, so this assignment does not call
                // ChangeEffectVale.
                t.GetComponent<Slider>().value = PlayerPrefs.GetFloat("EffectVal");
                t.GetComponent<Slider>().onValueChanged.AddListener(ChangeEffectVale);
            }
        }

        if (!PlayerPrefs.HasKey("BackGroundVal"))
        {
            PlayerPrefs.SetFloat("BackGroundVal", 0.5f);
        }
        {
            Transform t = Main.Find("Sound/Music");
            if (t != null)
            {
                t.GetComponent<Slider>().value = PlayerPrefs.GetFloat("BackGroundVal");
                t.GetComponent<Slider>().onValueChanged.AddListener(ChangeBackGroundVale);
            }
        }

        if (!PlayerPrefs.HasKey("Card_SkillVal"))
        {
            PlayerPrefs.SetFloat("Card_SkillVal", 0.5f);
        }
        {
            Transform t = Main.Find("Sound/Dubbing");
            if (t != null)
            {
                t.GetComponent<Slider>().value = PlayerPrefs.GetFloat("Card_SkillVal");
                t.GetComponent<Slider>().onValueChanged.AddListener(ChangeCard_SkillVale);
            }
        }

        // Saves any defaults written above; later slider changes are set but not saved here.
        PlayerPrefs.Save();
    }


    /// <summary>
    /// 音效改变
    /// </summary>
    public void ChangeEffectVale(float val)
    {
        PlayerPrefs.SetFloat("EffectVal", val);

        // If no Root object exists, only the stored value changes.
        GameObject RootSet = GameObject.Find("Root");
        if (RootSet != null)
        {
            Music BgMusics = RootSet.GetComponent<Music>();
            BgMusics.SetMusicVlaue();
        }
    }


    /// <summary>
    /// 背景音乐改变
    /// </summary>
    public void ChangeBackGroundVale(float val)
    {
        PlayerPrefs.SetFloat("BackGroundVal", val);

        GameObject RootSet = GameObject.Find("Root");
        if (RootSet != null)
        {
            Music BgMusics = RootSet.GetComponent<Music>();
            BgMusics.SetMusicVlaue();
        }
    }


    /// <summary>
    /// Same flow for the dubbing slider and its Card_SkillVal key.
    /// </summary>
    public void ChangeCard_SkillVale(float val)
    {
        PlayerPrefs.SetFloat("Card_SkillVal", val);

        GameObject RootSet = GameObject.Find("Root");
        if (RootSet != null)
        {
            Music BgMusics = RootSet.GetComponent<Music>();
            BgMusics.SetMusicVlaue();
        }
    }

    public void QuitGameOnClick()
    {

        ProtocolBytes protocol = new ProtocolBytes();
        // Message is the string CSQuit followed by the user ID.
        protocol.AddString("CSQuit");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);

        // The message is sent before the application quits.
        Application.Quit();
    }


}
