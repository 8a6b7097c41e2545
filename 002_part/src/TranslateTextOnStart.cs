using UnityEngine;
using SmartLocalization;

/// <summary>
/// Sets the Text component to the localized value of key once, at start.
/// </summary>
public class TranslateTextOnStart : MonoBehaviour {

    public string key;

	// Use this for initialization
	void Start () {
        // Runs only once, so a later language change does not update this label.
        GetComponent<UnityEngine.UI.Text>().text = LanguageManager.Instance.GetTextValue(key);
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
