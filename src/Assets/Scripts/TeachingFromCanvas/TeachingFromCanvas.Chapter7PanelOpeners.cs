/*
 * Chapter seven handlers: each ignores CanvasName and returns to the teaching view for its own
 * fixed panel.
 */
using UnityEngine;

public partial class TeachingFromCanvas : PanelBase
{
    //第七章：主界面按钮打开面板后，回到教学界面（CanvasName 即本界面）并指引该面板
    public void TaskFromCanvasOpen(string CanvasName) { OpenTeachingCanvas2("TaskFromCanvas"); }
    public void RankingListFromCanvasOpen(string CanvasName) { OpenTeachingCanvas2("RankingListFromCanvas"); }
    public void UserMessageFromCanvasOpen(string CanvasName) { OpenTeachingCanvas2("UserMessageFromCanvas"); }
}
