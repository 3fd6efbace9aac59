/*
 * Chapter list panel. Init sets its skin and layer, and OnShowing wires Close, the background mask
 * and the buttons of chapters 1 to 4. A chapter button closes this panel and opens
 * TeachingFromCanvas with Root.data and that chapter number.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 教学章节列表
/// </summary>
public class TechFromCanvas : PanelBase
{
    Transform Main;

    /// <summary>
    /// 关闭
    /// </summary>
    Button exit;
    Button mask;

    public TechFromCanvas()
    {
    }
    public override void Init(params object[] args)
    {
        base.Init(args);
        // PanelMgr reads skinPath after Init, so this name is the one loaded, whatever path the
        // caller passed.
        skinPath = "TechFromCanvas";
        layer = PanelLayer.Layer1;
    }
    public override void OnShowing()
    {
        base.OnShowing();

        Main = skin.transform;
        exit = Main.Find("Close").GetComponent<Button>();
        exit.onClick.AddListener(OnCloseClick);
        mask = Main.Find("Mask").GetComponent<Button>();
        mask.onClick.AddListener(OnCloseClick);

        //四个教学章节
        for (int i = 1; i < 5; i++)
        {
            // Copied on each pass because the lambda would otherwise capture the shared loop
            // variable, and every button would see 5.
            int val = i;
            Transform chapter = Main.Find(string.Format("TaskList/Makes/Content/{0}", i));
            chapter.Find("Button").GetComponent<Button>().onClick.AddListener(() => { StartTeacherPlan(val); });
        }
    }

    //开始教学章节
    public void StartTeacherPlan(int val)
    {
        Close();
        PanelMgr.instance.OpenPanel<TeachingFromCanvas>("TeachingFromCanvas", Root.data, val);
        OnClickMusic();
    }
    public void OnClickMusic()
    {
        GameObject root = GameObject.Find("Root");
        if (root != null)
        {
            root.GetComponent<Music>().PlayEffectMusic((int)EffectMusicType.OnClick);
        }
    }
    public void OnCloseClick()
    {
        Close();
        OnClickMusic();
    }
}
