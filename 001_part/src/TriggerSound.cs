/// <summary>
/// Plays a one-shot clip only the first time anything enters this trigger.
/// </summary>
[global::System.Serializable]
public class TriggerSound : global::UnityEngine.MonoBehaviour
{
	public bool closed;
	public global::UnityEngine.AudioClip Celldooropensound;

	public TriggerSound() => closed = true;
	
	public virtual void OnTriggerEnter()
	{
		if (closed)
		{
			// Never reset, so the sound plays once per instance.
			closed = false;
			this.GetComponent<global::UnityEngine.AudioSource>().PlayOneShot(Celldooropensound);
		}
	}
	public virtual void Main()
	{
	}
}
