/*
 * Moves the camera with a one-finger drag that is not over a UI element, keeping it inside a box,
 * aimed at a pivot object, and slowly orbiting that pivot.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchCamera : MonoBehaviour
{
	public GameObject PivotPoint;
	public float speed = 0.1f;

	void Update()
	{
		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
				{
					return;
				}

				Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				// Moves opposite the finger along the camera's own axes: a drag of (10, -4) pixels
				// at speed 0.1 shifts it 1 unit left and 0.4 up. The world position is then
				// clamped to x and z in -75..75 and y in 1..75.
				transform.Translate(-touchDeltaPosition.x * speed, -touchDeltaPosition.y * speed, 0);
				transform.position = new Vector3(Mathf.Clamp(transform.position.x, -75, 75), Mathf.Clamp(transform.position.y, 1, 75), Mathf.Clamp(transform.position.z, -75, 75));
				transform.LookAt(PivotPoint.transform);
				// Each moved frame turns it Time.deltaTime times 10 degrees around world up, about
				// 0.17 degrees at 60 frames per second.
				transform.RotateAround(PivotPoint.transform.position, Vector3.up, Time.deltaTime * 10);
			}
		}
	}
}
