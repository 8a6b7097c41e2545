/*
 * Restores an ElectricSwitcher's on or off state from PlayerPrefs at startup: objects tagged
 * ElectricGenerator read the GeneratorSwitcher key, and every other object reads ElevatorSwitcher.
 * Any nonzero value passes true; zero or a missing key passes false.
 */
using UnityEngine;

public class SwitchOnStart : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (gameObject.tag == "ElectricGenerator")
        {
            if (PlayerPrefs.GetInt("GeneratorSwitcher") != 0)
                GetComponent<ElectricSwitcher>().GeneratorController(true);
            else
                GetComponent<ElectricSwitcher>().GeneratorController(false);
        }

        else
        {
            if (PlayerPrefs.GetInt("ElevatorSwitcher") != 0)
                GetComponent<ElectricSwitcher>().ElevatorController(true);
            else
                GetComponent<ElectricSwitcher>().ElevatorController(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
