using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选择服务器（登录成功后进入游戏）
/// </summary>
public class SelectServerCanvas : PanelBase
{
    private Transform Main;
    private Button EnterBtn;

    //登录返回的值和用户数据
    private int val;
    Data data = new Data();

    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "SelectServerCanvas";
        layer = PanelLayer.Layer1;//界面层级
        val = (int)args[0];
        data = (Data)args[1];
    }

    public override void OnShowing()
    {
        base.OnShowing();
        Main = skin.transform;

        //找到进入游戏按钮
        EnterBtn = Main.Find("Main/Enter").GetComponent<Button>();
        //添加进入游戏按钮监听事件
        EnterBtn.onClick.AddListener(OnEnterClick);
    }

    //进入游戏点击事件
    public void OnEnterClick()
    {
        Close();
        PanelMgr.instance.OpenPanel<LoadingCanvas>(string.Empty, data, val);
        GameObject globalObb = GameObject.Find("Root");
        if (globalObb != null)
        {
            Music globalObj = globalObb.GetComponent<Music>();
            globalObj.PlayEffectMusic(0);
        }
    }

    public void OnCloseClick()
    {
        Close();
    }
}
