using Spine.Unity;
using UnityEngine;

/// <summary>
/// Private serialized fields, so their values come from the Inspector.
/// </summary>
public class GetSkinAdsHome : MonoBehaviour
{
    // Fields
    [SerializeField]
    [Header("REFERENCES")]
    private SkeletonGraphic playerFire;
    [SerializeField]
    private int indexSkin;
    [SerializeField]
    private int[] skinList;
    [SerializeField]
    private GameObject heathButton;
}
