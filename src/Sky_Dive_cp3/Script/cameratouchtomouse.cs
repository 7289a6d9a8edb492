/*
 * Turns touches into mouse-style messages. For each touch it raycasts from this camera and sends
 * OnMouseDown on Began and OnTouchHold while Stationary. On Ended it sends OnMouseUp only if the
 * finger travelled little.
 */
using UnityEngine;

public class cameratouchtomouse : MonoBehaviour {

	private Ray ray;
	Vector2 touchPosition;
	Vector2 touchChange;
	
	public void Update()
    {
        RaycastHit hit;
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                ray = this.camera.ScreenPointToRay(Input.GetTouch(i).position);
                // This one field is shared by all touches, so Ended measures travel from the most
                // recent Began of any finger.
                this.touchPosition = Input.GetTouch(i).position;
                if (Physics.Raycast(this.ray, out hit))
                    hit.transform.gameObject.SendMessage("OnMouseDown");
            }
            if (Input.GetTouch(i).phase == TouchPhase.Stationary)
            {
                ray = this.camera.ScreenPointToRay(Input.GetTouch(i).position);
                if (Physics.Raycast(this.ray, out hit))
                    hit.transform.gameObject.SendMessage("OnTouchHold");
            }
            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                ray = this.camera.ScreenPointToRay(Input.GetTouch(i).position);
                this.touchChange = this.touchPosition - Input.GetTouch(i).position;
                if (Physics.Raycast(this.ray, out hit))
                    if (this.touchChange.sqrMagnitude < 1100f)
                        hit.transform.gameObject.SendMessage("OnMouseUp");
            }
        }
    }
}
