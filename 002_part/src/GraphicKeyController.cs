/*
 * Runs a wire-rotation puzzle window. Start collects every child of wiresContainer as a tile and
 * then hides the window. After each rotation, a tile's RotatePart calls CheckPicture through the
 * static Instance. When every tile's current code equals its correct code, the LED turns green
 * and, half a second later, CorrectCode slides the grid with its TweenPosition, plays a sound,
 * stores GridOpened=1 in PlayerPrefs and closes the window. On a later load, a stored flag of 1
 * makes Start hide the grid outright.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GraphicKeyController : MonoBehaviour {

    public static GraphicKeyController Instance;
    public GameObject led;
    public GameObject wiresContainer;
    public Image ledImage;
    public Sprite greenLed;
    public GameObject grid;

    List<GameObject> wiresParts;

    void Awake ()
    {
        // Assigned in Awake, which runs before this object's Start deactivates it, so tiles can
        // still reach CheckPicture through Instance.
        Instance = this;
    }

    // Use this for initialization
    void Start () {
        wiresParts = new List<GameObject>();
        for (int i = 0; i < wiresContainer.transform.childCount; i++)
        {
            wiresParts.Add(wiresContainer.transform.GetChild(i).gameObject);
        }
        // The tile list is already filled here, and Start runs only once, so reopening the window
        // keeps the same list.
        gameObject.SetActive(false);

		if(PlayerPrefs.GetInt ("GridOpened")==1){
			grid.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CheckPicture()
    {
        // The puzzle counts as solved only when no tile is off its target code.
        bool isWrong = false;
        foreach (GameObject part in wiresParts)
        {
            int correct = part.GetComponent<RotateWirePart>().correctRotateCode;
            int current = part.GetComponent<RotateWirePart>().currentRotateCode;
            if (correct != current)
            {
                isWrong = true;
            }
        }

        if (!isWrong)
        {
            Debug.Log("Correct");
            ledImage.overrideSprite = greenLed;
            // The call is made by method name after 0.5 seconds of scaled time, so the green LED
            // shows before the grid moves and the window closes.
            Invoke("CorrectCode", 0.5f);
        }
    }

    void CorrectCode()
    {
        grid.GetComponent<TweenPosition>().enabled = true;
        CommonSoundController.Instance.PlaySound(CommonSoundController.Instance.openLockerSound);
		PlayerPrefs.SetInt ("GridOpened",1);
        CloseWindow();
    }

    public void ShowHint(string hintText)
    {
        gameObject.GetComponent<CanvasGroup>().alpha = 1;
        gameObject.transform.GetChild(0).GetComponent<Text>().text = hintText;
    }

    public void OpenWindow(GameObject controlledDoor)
    {
        gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        gameObject.SetActive(false);
    }
}
