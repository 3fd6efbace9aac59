/*
 * Panel shown after login. It keeps the login value and user data from OpenPanel's arguments, and
 * on Enter it closes itself and opens LoadingCanvas.
 */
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
        // Expects args[0] to be an int and args[1] a Data; other types make these casts throw.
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
        // Any value other than -1 is passed on unchanged, not only 0. The skin path is empty, so
        // PanelMgr uses LoadingCanvas's own skinPath when its Init sets one.
        Close();
        //老玩家(-1)由LoadingCanvas按教学进度进入(2)，新玩家(0)直接进入第一章教学
        PanelMgr.instance.OpenPanel<LoadingCanvas>(string.Empty, data, val == -1 ? 2 : val);
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            root.GetComponent<Music>().PlayEffectMusic((int)EffectMusicType.OnClick);
        }
    }

    public void OnCloseClick()
    {
        Close();
    }
}
