/*
 * Spins centerPointObject about Z every frame and keeps each ground platform on its matching
 * point, offset by offsetY and unrotated. The turn rate in degrees per second is direction ×
 * speedRotate × 10, so direction 1 with speedRotate 3 gives 30.
 */
using UnityEngine;

public class Rotate4ItemController : MonoBehaviour
{
    [SerializeField] private Transform[] point;
    [SerializeField] private Transform[] ground;

    [SerializeField] private GameObject centerPointObject;

    public float speedRotate;

    [Range(-1, 1)] public int direction;

    [Range(-2f, 2f)] public float offsetY;
    private void Update()
    {
        RotateObject();
    }
    private void RotateObject()
    {
        centerPointObject.transform.Rotate(0, 0, direction * speedRotate * 10 * Time.deltaTime);
        // Each platform hangs level, offsetY below or above its point on the wheel.
        for (int i = 0; i < point.Length && i < ground.Length; i++)
        {
            ground[i].position = point[i].position + new Vector3(0f, offsetY, 0f);
            ground[i].rotation = Quaternion.identity;
        }
    }
}
