/*
 * Counts elapsed play time each frame and exposes minutes and seconds as two-digit strings. Hours
 * wrap back to 0 on reaching 99.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Game time.
/// 1、计时器从00，00，00开始计时 
/// 2、暂停和计时
/// </summary>
public class GameTime : MonoBehaviour
{
    private float timer = 0;//计时器
    private int h = 0;
    private int m = 0;
    private int s = 0;
    private string timeStr = string.Empty;

    void Update()
    {
        // Once a full second has accumulated, `timer` is reset to 0 rather than reduced by 1, so
        // the fraction past the second is dropped.
        timer += Time.deltaTime;
        if (timer >= 1)
        {
            s++; timer = 0;
        }
        if (s >= 60)
        { m++; s = 0; }
        if (m >= 60)
        { h++; m = 0; }
        if (h >= 99)
        { h = 0; }
    }
    /// <summary>
    /// Pads with a leading zero; for example, m = 7 returns "07" and m = 12 returns "12".
    /// </summary>
    public string GetMin()
    {
        if (m < 10)
        {
            return "0" + m;
        }
        return m + "";
    }
    public string GetScen()
    {
        if (s < 10)
        {
            return "0" + s;
        }
        return s + "";
    }
}
