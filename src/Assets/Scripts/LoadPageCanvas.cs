/*
 * Loading screen that starts background music 0 when shown, fills a progress bar over about one
 * second, and then replaces itself with the Login_Main panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadPageCanvas : PanelBase
{
    Transform Main;
    Image Process;

    public LoadPageCanvas()
    {
    }
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "LoadPageCanvas";
        layer = PanelLayer.Layer1;
    }
    public override void OnShowing()
    {
        base.OnShowing();

        Transform skintransform = skin.transform;
        Main = skin.transform;

        Process = Main.Find("Bar").Find("Process").GetComponent<Image>();

        GameObject MusicObject = GameObject.Find("Root");
        if (MusicObject != null)
        {
            Music Music = MusicObject.GetComponent<Music>();
            Music.PlayBackGroundMusic(0);
        }



    }

    public override void Update()
    {
        Process.fillAmount += Time.deltaTime;
        // Image.fillAmount is clamped to 0..1, so the running sum settles exactly on 1 and this
        // equality check becomes true.
        if (Process.fillAmount == 1)
        {
            On_PhoneLogin_btn();
        }
    }
    public void On_PhoneLogin_btn()
    {
        Close();
        PanelMgr.instance.OpenPanel<Login_Main>(string.Empty);
    }
    public void OnCloseClick()
    {
        Close();
    }
}
