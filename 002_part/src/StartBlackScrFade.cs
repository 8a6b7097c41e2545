using UnityEngine;

/// <summary>
/// Fades the black overlay image out once the scene starts.
/// </summary>
public class StartBlackScrFade : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // A half-second delay before the fade starts.
        Invoke("FadeOnStart", 0.5f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void FadeOnStart()
    {
        // Fades to transparent over one second, ignoring Time.timeScale.
        GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 1f, true);
    }
}
