using UnityEngine;

/// <summary>
/// Keeps the camera on its target until StopFollowing.
/// </summary>
public class CameraController : SingletonMonoBehaviour<CameraController>
{
    [SerializeField] private Transform target;
    public bool isFollowing = true;

    public void StopFollowing()
    {
        isFollowing = false;
    }

    private void LateUpdate()
    {
        if (isFollowing && target != null)
        {
            transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
    }
}
