/*
 * Chapter five of the teaching panel. Its handlers open panels named after prefabs, play 小皇帝's
 * cards, and return to the teaching view at step 5 for the panel just opened, first stopping the
 * CloseCanvasBtn coroutine.
 */
using UnityEngine;

public partial class TeachingFromCanvas : PanelBase
{
    #region 第五章
    //签到提示框：Back 关闭 Tips 下的提示框
    public class UITask
    {
        public void Back()
        {
            Object.Destroy(GameObject.Find("Tips/Message(Clone)"));
        }
    }
    UITask uiTask = new UITask();

    //主界面各按钮要打开的面板预制体
    GameObject TaskFromCanvasPrefab { get { return Resources.Load<GameObject>("TaskFromCanvas"); } }
    /// <summary>
    /// Each prefab property calls Resources.Load on every access; nothing is cached.
    /// </summary>
    GameObject MallsFromCanvasPrefab { get { return Resources.Load<GameObject>("MallsFromCanvas"); } }
    GameObject RoleFromCanvasPrefab { get { return Resources.Load<GameObject>("RoleFromCanvas"); } }
    GameObject PackageFromCanvasPrefab { get { return Resources.Load<GameObject>("PackageFromCanvas"); } }
    GameObject MasonryFromCanvasPrefab { get { return Resources.Load<GameObject>("MasonryFromCanvas"); } }

    //小皇帝出牌（见 OnClick_2）
    public void OutCard3(int cardName, int cardColor)
    {
        OnClick_2(cardName, cardColor, 2, 5, 19);
    }

    //灌篮：打出灌篮的三张技能牌（见 OnClick_2()）
    public void ShowOutCard3(int cardName, int cardColor)
    {
        OnClick_2();
    }

    //按预制体打开面板（主界面按钮已打开的不再重复），引导进到下一步
    public void BtnOpen(GameObject Prefab)
    {
        // Reflection calls OpenPanel<T> with T resolved from the prefab name by Type.GetType, the
        // prefab name as skin path and Root.data as the only panel argument. If that panel type is
        // already open, OpenPanel returns early, but StepVal still advances.
        typeof(PanelMgr).GetMethod("OpenPanel").MakeGenericMethod(System.Type.GetType(Prefab.name))
            .Invoke(PanelMgr.instance, new object[] { Prefab.name, new object[] { Root.data } });
        StepVal++;
    }

    //点击主界面按钮时已进到下一步：面板关闭不再进一步
    public void CloseCanvasBtnLL()
    {
        StopCoroutine("CloseCanvasBtn");
    }

    //回到教学界面，指引刚打开的面板
    public void OpenTask() { CloseCanvasBtnLL(); OpenTeachingCanvas("TaskFromCanvas", 5); }
    public void OpenMalls() { CloseCanvasBtnLL(); OpenTeachingCanvas("MallsFromCanvas", 5); }
    public void OpenRole() { CloseCanvasBtnLL(); OpenTeachingCanvas("RoleFromCanvas", 5); }
    public void OpenPackage() { CloseCanvasBtnLL(); OpenTeachingCanvas("PackageFromCanvas", 5); }
    public void OpenMasonry() { CloseCanvasBtnLL(); OpenTeachingCanvas("MasonryFromCanvas", 5); }
    #endregion
}
