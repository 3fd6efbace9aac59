/*
 * Lazily creates one waiting overlay from a Resources prefab under the object named Canvas and
 * switches it on or off. The overlay field is static, so every caller shares the same overlay.
 */
using UnityEngine;

public class WaitResponController{

    public static WaitResponController instance;
    /// <summary>
    /// 就绪等待画布
    /// </summary>
    public static GameObject WaitResponseCanvas;
    /// <summary>
    /// 单例入口
    /// </summary>
    /// <returns></returns>
    public static WaitResponController GetInstance() {
        if (instance==null) {
            instance = new WaitResponController();
        }
        return instance;
    }
    
    /// <summary>
    /// 加载应答等待画布
    /// </summary>
    public void LoadWaitResponseCanvas() {

        // The overlay is created only once; later calls just show it again.
        if (WaitResponseCanvas==null) {

            GameObject obj1 = Resources.Load("other/WaitResponseCanvas") as GameObject;
            WaitResponseCanvas = MonoBehaviour.Instantiate(obj1);
            WaitResponseCanvas.name = "WaitResponseCanvas";
            // Parented under the scene object named Canvas, then centred by zeroing its local
            // position.
            WaitResponseCanvas.transform.parent = GameObject.Find("Canvas").transform;
            WaitResponseCanvas.transform.localPosition = Vector3.zero;
           
        }
        WaitResponseCanvas.SetActive(true);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hidden() {
        // Does nothing if the overlay was never loaded.
        if (WaitResponseCanvas !=null) {
            WaitResponseCanvas.SetActive(false);
        }
        
    }



}
