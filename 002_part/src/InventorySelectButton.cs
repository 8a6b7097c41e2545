/*
 * Pickup-window button whose selected state shows only as its arrow object being active.
 */
using UnityEngine;

public class InventorySelectButton : MonoBehaviour
{
    public GameObject selectArrow;

    public void SelectButton()
    {
        selectArrow.SetActive(true);
    }

    public void UnSelectButton()
    {
        selectArrow.SetActive(false);
    }
}
