using UnityEngine;

/// <summary>
/// Plain data holder with grid coordinates and two part numbers for a wire tile.
/// </summary>
public class WirePartInfo : MonoBehaviour {

    public int xCoord;
    public int yCoord;

    public int firstPart;
    public int secPart;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
