/*
 * Keeps one open panel per PanelBase subclass, keyed by its type name. OpenPanel adds the panel as
 * a component on the Canvas object, calls Init, loads its skin and parents it, then calls
 * OnShowing. ClosePanel calls OnClosing, then destroys the skin and the component; it needs that
 * same type-name string.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理器：挂在Root上
/// </summary>
public class PanelMgr : MonoBehaviour
{
    public static PanelMgr instance;
    //已打开的界面，按类名
    private Dictionary<string, PanelBase> dict = new Dictionary<string, PanelBase>();

    void Awake()
    {
        instance = this;
    }

    //打开界面：同类界面已打开时不重复打开
    public void OpenPanel<T>(string skinPath, params object[] args) where T : PanelBase
    {
        string name = typeof(T).ToString();
        if (dict.ContainsKey(name))
            return;
        GameObject canvas = GameObject.Find("Canvas");
        PanelBase panel = canvas.AddComponent<T>();
        // Init runs before skinPath is read, so a path set in Init overrides the argument.
        // OnShowing comes last, after the skin exists, because panels read skin there.
        panel.Init(args);
        dict.Add(name, panel);
        //皮肤
        if (!string.IsNullOrEmpty(panel.skinPath))
            skinPath = panel.skinPath;
        panel.skin = Instantiate(Resources.Load<GameObject>(skinPath));
        panel.skin.transform.SetParent(canvas.transform.Find(panel.layer.ToString()), false);
        panel.OnShowing();
    }

    //关闭界面
    public void ClosePanel(string name)
    {
        PanelBase panel;
        if (!dict.TryGetValue(name, out panel))
            return;
        panel.OnClosing();
        dict.Remove(name);
        Destroy(panel.skin);
        Destroy(panel);
    }
}
