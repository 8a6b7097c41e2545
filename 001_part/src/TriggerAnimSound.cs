/// <summary>
/// Plays the attached animation and a one-shot clip the first time anything enters this trigger.
/// </summary>
[global::System.Serializable]
public class TriggerAnimSound : global::UnityEngine.MonoBehaviour
{
	public bool closed;
	public global::UnityEngine.AudioClip Celldooropensound;

	public TriggerAnimSound() => closed = true;
	
	public virtual void OnTriggerEnter()
	{
		if (closed)
		{
			// Never set back, so later entries do nothing.
			closed = false;
			this.GetComponent<global::UnityEngine.Animation>().Play();
			this.GetComponent<global::UnityEngine.AudioSource>().PlayOneShot(Celldooropensound);
		}
	}
	public virtual void Main()
	{
	}
}
