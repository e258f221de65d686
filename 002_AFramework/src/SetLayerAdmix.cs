/*
 * On start, moves this object to the ads banner height when that height is positive, setting x and
 * z to zero.
 */
using UnityEngine;
using UnityEngine.Rendering;
using Spine.Unity;
using UnityEngine.SceneManagement;

public class SetLayerAdmix : MonoBehaviour
{
    private void Start()
    {
        if (ManagerAds.Instance.bannerHeight > 0)
        {
            transform.localPosition = new Vector3(0, ManagerAds.Instance.bannerHeight, 0);
        }
    }
}
