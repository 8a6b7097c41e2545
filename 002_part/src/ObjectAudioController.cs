using UnityEngine;

/// <summary>
/// Plays one clip at a time through this object's AudioSource.
/// </summary>
public class ObjectAudioController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Replaces the current clip, so any sound still playing is cut off.
    /// </summary>
    public void PlayClip(AudioClip clip)
    {
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
    }
}
