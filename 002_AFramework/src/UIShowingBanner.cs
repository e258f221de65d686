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
}
