/*
 * Each frame, turns this object about the z axis so its local up faces gameObj's screen position.
 * It also sets myImg's height to the distance from myImg to that point, keeping its width, and
 * prints the screen position.
 */
using UnityEngine;
using UnityEngine.UI;


public class TestUI : MonoBehaviour
{
    public Transform gameObj;
    public Camera camera;
    public Image myImg;
    public RectTransform CanvasRect;

	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
	{
	    var initialLookAt = camera.WorldToScreenPoint(gameObj.position) - transform.position;
        initialLookAt.Normalize();
        var degrees = Mathf.Atan2(initialLookAt.y, initialLookAt.x) * Mathf.Rad2Deg;

        // Atan2 gives the angle from the +x axis, and subtracting 90 aims local +y instead; a
        // target straight above gives 90°, which becomes a rotation of 0.
        transform.rotation =Quaternion.Euler(0, 0, degrees - 90);


        Vector2 viewportPoint = camera.WorldToViewportPoint(gameObj.position);
        var screenPos = camera.WorldToScreenPoint(gameObj.position);
	    print(screenPos);
	    Vector2 worldPoint = new Vector2
	        (viewportPoint.x*CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x*0.5f,
             viewportPoint.y*CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y*0.5f);

        // The distance is measured to the raw screen-space point, so the image height follows the
        // pixel distance to the target.
        float distance = Vector3.Distance(myImg.transform.position, screenPos);

        myImg.rectTransform.sizeDelta = new Vector2( myImg.rectTransform.sizeDelta.x, distance);
    }
}
