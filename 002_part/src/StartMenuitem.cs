using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Menu entry highlighted through background alpha: opaque when selected, transparent otherwise.
/// </summary>
public class StartMenuitem : MonoBehaviour
{
    public Image bgImage;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SetSelected()
    {
        bgImage.color = new Color(255, 255, 225, 1);
    }
    public void SetUnselected()
    {
        bgImage.color = new Color(255, 255, 225, 0);
    }
}
