using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wire tile sprites, indexed by rotate code minus one, so the list needs at least four.
/// </summary>
public class WiresParent : MonoBehaviour {

    public List<Sprite> sprites;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
