/// <summary>
/// Each frame, after other updates, places this object behind and above the target, turning with
/// the target's yaw but keeping the pitch it had at start.
/// </summary>
[global::System.Serializable]
public class CameraController : global::UnityEngine.MonoBehaviour
{
	public global::UnityEngine.Transform target;
	public float distance;
	public float targetHeight;
	private float x;
	private float y;

	public CameraController()
	{
		distance = 2.8f;
		targetHeight = 2f;
	}
	public virtual void Start()
	{
		global::UnityEngine.Vector3 euler = this.transform.eulerAngles;
		x = euler.x;
		y = euler.y;
	}
	public virtual void LateUpdate()
	{
		// Unity's bool conversion treats a destroyed target as missing too, so the camera stays
		// put.
		if (!target) return;
		y = target.eulerAngles.y;
		global::UnityEngine.Quaternion rotation = global::UnityEngine.Quaternion.Euler(x, y, 0f);
		this.transform.rotation = rotation;
		// With zero rotation, the target at the origin and the defaults, this gives (0, 2, -2.8):
		// back along forward by distance, then raised by targetHeight.
		global::UnityEngine.Vector3 position = target.position - (rotation * global::UnityEngine.Vector3.forward * distance + new global::UnityEngine.Vector3(0f, -targetHeight, 0f));
		this.transform.position = position;
	}
	public virtual void Main()
	{
	}
}
