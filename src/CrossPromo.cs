/*
 * Activates this object's first child and logs that the cross promo was shown.
 */
using UnityEngine;

public class CrossPromo : MonoBehaviour
{
    public void showZalrefenAds()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        Debug.Log("Cross promo shown");
    }
}
