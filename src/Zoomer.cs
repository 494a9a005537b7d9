/*
 * Resizes this RectTransform with a two-finger pinch, keeping it between the frame's size and the
 * original size times _maxZoom. While two fingers are down, ScrollRect scrolling is off; with no
 * touches it is switched back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Zoomer : MonoBehaviour
{
	#region FIELDS

	[SerializeField]
	private ScrollRect _scroller;

	[SerializeField]
	private RectTransform _frame;

	[SerializeField]
	private float _maxZoom = 4.0f;

	[SerializeField]
	private float _zoomSensibility = 50.0f;

	private Vector2 _originalSize;
	private RectTransform _rectTransform;
	private Vector2 _startPinchScrollerPosition;

	#endregion

	#region UNITY METHODS

	private void Awake()
	{
		_rectTransform = GetComponent<RectTransform>();
		_originalSize = _rectTransform.sizeDelta;
	}

	private void Update()
	{
		if (Input.touchCount == 2)
		{
			// Runs on every two-touch frame, so the stored scroll position is refreshed each
			// frame, not only when the pinch begins.
			OnStartPinch();
		}
		else if (Input.touchCount == 0)
		{
			OnRelease();
		}

		if (Input.touchCount != 2)
		{
			return;
		}

		Touch touchZero = Input.GetTouch(0);
		Touch touchOne = Input.GetTouch(1);

		Vector2 prevTouchZeroPosition = touchZero.position - touchZero.deltaPosition;
		Vector2 prevTouchOnePosition = touchOne.position - touchOne.deltaPosition;

		float prevTouchDeltaMag = (prevTouchZeroPosition - prevTouchOnePosition).magnitude;
		float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

		float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

		// Fingers closing from 200 to 175 pixels apart give a diff of 25 and a multiplier of 1 -
		// 25/50 = 0.5, which halves the size. Spreading the fingers gives a multiplier above 1.
		float scaleMultiplier = 1.0f - deltaMagnitudeDiff/_zoomSensibility;
		float xSizeCalc = _rectTransform.sizeDelta.x * scaleMultiplier;
		float ySizeCalc = _rectTransform.sizeDelta.y * scaleMultiplier;

		// Shrinking is refused once either axis would fall below the frame, but growing is still
		// allowed there.
		if (xSizeCalc < _frame.rect.width || ySizeCalc < _frame.rect.height)
		{
			if (deltaMagnitudeDiff > 0)
				return;
		}

		if (xSizeCalc > _originalSize.x * _maxZoom || ySizeCalc > _originalSize.y * _maxZoom)
		{
			if (deltaMagnitudeDiff < 0)
				return;
		}

		_rectTransform.sizeDelta = new Vector2(xSizeCalc, ySizeCalc);

		// While shrinking, the scroll position read earlier this frame is written back.
		if (deltaMagnitudeDiff > 0)
		{
			_scroller.horizontalNormalizedPosition = _startPinchScrollerPosition.x;
			_scroller.verticalNormalizedPosition = _startPinchScrollerPosition.y;
		}
	}

	#endregion

	#region PRIVATE METHODS

	private void OnRelease()
	{
		_scroller.vertical = true;
		_scroller.horizontal = true;
	}

	private void OnStartPinch()
	{
		_scroller.vertical = false;
		_scroller.horizontal = false;
		_startPinchScrollerPosition =
			new Vector2(_scroller.horizontalNormalizedPosition, _scroller.verticalNormalizedPosition);
	}

	#endregion
}
