/*
 * Turns pointer down and up on a UI element into one of two events per press: onLongPress once the
 * hold reaches durationThreshold seconds, otherwise onClick on release.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 长按组件：按住超过durationThreshold秒触发onLongPress（按住时或松开时），否则松开时触发onClick
/// </summary>
public class LongPressCS : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float durationThreshold = 0.5f;
    public UnityEvent onLongPress = new UnityEvent();
    public UnityEvent onClick = new UnityEvent();

    private bool isPointerDown = false;
    private bool longPressTriggered = false;
    private float timePressStarted;

    void Update()
    {
        // longPressTriggered makes this fire only once per press; OnPointerDown clears it.
        if (isPointerDown && !longPressTriggered && Time.time - timePressStarted >= durationThreshold)
        {
            longPressTriggered = true;
            onLongPress.Invoke();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        timePressStarted = Time.time;
        isPointerDown = true;
        longPressTriggered = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerDown = false;
        if (longPressTriggered)
            return;
        // Covers a hold that crossed the threshold before Update ran. With the default 0.5, a
        // release at 0.3 s gives onClick and a release at 0.5 s or later gives onLongPress.
        if (Time.time - timePressStarted >= durationThreshold)
            onLongPress.Invoke();
        else
            onClick.Invoke();
    }
}
