/*
 * Base for UI panels. Init stores the opening arguments, the virtual hooks do nothing until they
 * are overridden, and Close hands PanelMgr.instance the runtime type name, so a subclass closes
 * under its own name rather than PanelBase.
 */
using UnityEngine;

/// <summary>
/// 界面层级
/// </summary>
public enum PanelLayer
{
    Layer1,
}

/// <summary>
/// 界面基类：挂在Canvas上，skin是从skinPath加载的界面预制体
/// </summary>
public class PanelBase : MonoBehaviour
{
    public string skinPath;     //预制体路径（Init里设置）
    public GameObject skin;     //界面对象
    public PanelLayer layer;    //界面层级
    public object[] args;       //打开界面时传入的参数

    public virtual void Init(params object[] args)
    {
        this.args = args;
    }

    public virtual void OnShowing() { }

    public virtual void Update() { }

    public virtual void OnClosing() { }

    //关闭本界面
    protected void Close()
    {
        PanelMgr.instance.ClosePanel(GetType().ToString());
    }
}
