/*
 * Turns a drag on a UI element into per-frame pointer movement, published in static fields
 * together with a pressed flag for the camera to read. Pointer down records the start point and
 * pointer id, and a drag stores the latest event. Each Update measures the change since the last
 * frame and then moves the start point to the current position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputTouchpad : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {
	public static float HorizontalDelta;
	public static float VerticalDelta;

	float _startPositionX;
	float _startPositionY;
	int _pointerId;
    public static bool IsPressedDown = false;
    PointerEventData _touchInfo;

	public void OnPointerDown(PointerEventData touchInfo){
		_pointerId = touchInfo.pointerId;

		_startPositionX = touchInfo.position.x;
		_startPositionY = touchInfo.position.y;
        IsPressedDown = true;
	}

	public void OnDrag(PointerEventData touchInfo){
		// Drags from other pointers are ignored, so a second finger can't steer. Pointer up has no
		// such check, so lifting any pointer resets everything.
		if (_pointerId != touchInfo.pointerId) {
			return;
		}
        _touchInfo = touchInfo;
        IsPressedDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        HorizontalDelta = VerticalDelta = 0;
        _touchInfo = null;
        IsPressedDown = false;
    }

    void Update()
    {
        if (_touchInfo != null)
        {
            // Example: start x = 100 and current x = 130 give a delta of 30 this frame. If the
            // finger then holds still, the next frame gives 0 because the start point moved to
            // 130.
            HorizontalDelta = _touchInfo.position.x - _startPositionX;
            VerticalDelta = _touchInfo.position.y - _startPositionY;

            _startPositionX = _touchInfo.position.x;
            _startPositionY = _touchInfo.position.y;
        }
        else
        {
            HorizontalDelta = VerticalDelta = 0f;
        }
    }
}
