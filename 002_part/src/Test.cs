/*
 * Holds one public method that only writes "test" to the Unity console.
 */
using UnityEngine;

public class Test : MonoBehaviour {
    public void Test1(){
        Debug.Log("test");
    }
}
