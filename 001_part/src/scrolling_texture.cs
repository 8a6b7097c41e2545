/// <summary>
/// Scrolls the renderer's main texture offset at steady rates: horizontally by scrollSpeed2 and
/// vertically downward by scrollSpeed.
/// </summary>
[global::System.Serializable]
public class scrolling_texture : global::UnityEngine.MonoBehaviour
{
	public float scrollSpeed;
	public float scrollSpeed2;

	public scrolling_texture()
	{
		scrollSpeed = 0.9f;
		scrollSpeed2 = 0.9f;
	}
	public virtual void FixedUpdate()
	{
		float offsetScroll = global::UnityEngine.Time.time * scrollSpeed;
		float offsetScroll2 = global::UnityEngine.Time.time * scrollSpeed2;
		// The offset comes from total elapsed time rather than being added up each step; at time 2
		// with the defaults it is (1.8, -1.8).
		this.GetComponent<global::UnityEngine.Renderer>().material.mainTextureOffset = new global::UnityEngine.Vector2(offsetScroll2, -offsetScroll);
	}
	public virtual void Main()
	{
	}
}
