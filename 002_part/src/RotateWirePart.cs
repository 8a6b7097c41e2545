/*
 * Tile of the wire puzzle with a rotation code from 1 to 4. Each RotatePart plays a press sound,
 * steps the code down with wraparound, shows the matching sprite from the parent's WiresParent
 * list and asks GraphicKeyController to check whether the picture is solved.
 */
using System.Collections.Generic;
using UnityEngine;

public class RotateWirePart : MonoBehaviour {

    public int correctRotateCode;
    public int currentRotateCode;

    List<Sprite> spriteList;

    // Use this for initialization
    void Start () {
        // The parent must carry a WiresParent whose list holds at least four sprites, since codes
        // 1–4 index entries 0–3.
        spriteList = transform.parent.GetComponent<WiresParent>().sprites;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void RotatePart()
    {
        CommonSoundController.Instance.PlaySound(CommonSoundController.Instance.pressButtonSound);
        // Any code of 1 or less, including 0, wraps to 4; for example, 1 becomes 4 and shows
        // sprites[3], and 3 becomes 2 and shows sprites[1].
        if (currentRotateCode <= 1)
        {
            currentRotateCode = 4;
        }
        else
        {
            currentRotateCode--;
        }

        GetComponent<UnityEngine.UI.Image>().overrideSprite = spriteList[currentRotateCode-1];
        GraphicKeyController.Instance.CheckPicture();
    }
}
