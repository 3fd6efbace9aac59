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

    //按预制体打开面板（主界面已打开的不再重复）
    public void BtnOpen(GameObject Prefab)
    {
        if (Main.parent.Find(Prefab.name + "(Clone)") != null)
            return;
        GameObject Panel = Instantiate(Prefab);
        Panel.transform.SetParent(Main.parent, false);
    }

    //主界面按钮不再等待引导面板关闭
    public void CloseCanvasBtnLL()
    {
        StopCoroutine("CloseCanvasBtn");
    }

    //回到教学界面，指引刚打开的面板
    public void OpenTask() { OpenTeachingCanvas("TaskFromCanvas", 5); }
    public void OpenMalls() { OpenTeachingCanvas("MallsFromCanvas", 5); }
    public void OpenRole() { OpenTeachingCanvas("RoleFromCanvas", 5); }
    public void OpenPackage() { OpenTeachingCanvas("PackageFromCanvas", 5); }
    public void OpenMasonry() { OpenTeachingCanvas("MasonryFromCanvas", 5); }
    #endregion
}
