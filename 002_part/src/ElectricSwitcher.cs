using UnityEngine;

/// <summary>
/// Powers its object on or off and saves the state under the key that SwitchOnStart reads.
/// </summary>
public class ElectricSwitcher : MonoBehaviour
{
    public GameObject poweredObject;

    public void GeneratorController(bool isOn)
    {
        poweredObject.SetActive(isOn);
        PlayerPrefs.SetInt("GeneratorSwitcher", isOn ? 1 : 0);
    }

    public void ElevatorController(bool isOn)
    {
        poweredObject.SetActive(isOn);
        PlayerPrefs.SetInt("ElevatorSwitcher", isOn ? 1 : 0);
    }
}
