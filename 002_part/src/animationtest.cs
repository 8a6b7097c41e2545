/*
 * Sets the Animator integer "cond" from held keys every frame. The checks run in order, so the
 * last matching one wins: W and S together give -1, W with Shift gives 2, and holding O gives 3, 4
 * with W, or -4 with S.
 */
using UnityEngine;

public class animationtest : MonoBehaviour {
	public Animator anim;
	// Use this for initialization
	void Start () {
	 // Replaces any Animator assigned to anim with the one on this object.
	 anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Without S held the value resets to 0, but DownArrow alone still reaches the -1 branch
		// below.
		if (!Input.GetKey (KeyCode.S)) {
			anim.SetInteger ("cond",0);
		}
		if (Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.UpArrow)) {
			anim.SetInteger ("cond",1);
		}
		if (Input.GetKey (KeyCode.S) || Input.GetKey (KeyCode.DownArrow)) {
			anim.SetInteger ("cond",-1);
		}
		if (Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.UpArrow)) {
		if (Input.GetKey (KeyCode.LeftShift)) {
			anim.SetInteger ("cond",2);
		}
		}
	
		if (Input.GetKey (KeyCode.O)) {
			anim.SetInteger ("cond",3);
           
			if (Input.GetKey (KeyCode.W)) {
				anim.SetInteger ("cond",4);
			}

			if (Input.GetKey (KeyCode.S)) {
				anim.SetInteger ("cond",-4);
			}
		}




	}
}
