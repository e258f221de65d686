using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShowingBanner : MonoBehaviour
{
    /// <summary>
    /// Private lists exposed to the inspector through SerializeField; fill both there.
    /// </summary>
    [SerializeField] List<GameObject> listObject;
    [SerializeField] List<Vector2> newPos;

    /// <summary>
    /// While the bottom banner shows, each object stands at its new position.
    /// </summary>
    private void Update()
    {
        if (ManagerAds.Instance.bannerHeight > 0)
        {
            for (int i = 0; i < listObject.Count; i++)
            {
                listObject[i].GetComponent<RectTransform>().anchoredPosition = newPos[i];
            }
        }
    }
}
