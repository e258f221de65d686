using UnityEngine;
using DG.Tweening;

public class RockMoveRotate : MonoBehaviour
{
    [SerializeField] private Transform objectRotate;
    [SerializeField] private float rotateSpeed;
    [SerializeField] private float rotateInterval;
    [SerializeField, Tooltip("If this value is 1, it will start at point index 1")] private int startIndex;

    private void Start()
    {
        Rotate();
    }

    private void Rotate()
    {
        // Each tween turns 179.9 times rotateInterval degrees on Z further from where the rock is.
        // For example, interval 2 gives 359.8 degrees. rotateSpeed is the duration in seconds, not
        // a rate.
        Vector3 rotateAmount = new Vector3(0, 0, 179.9f * rotateInterval);
        var rotation = Quaternion.Euler(objectRotate.transform.eulerAngles + rotateAmount);
        objectRotate.transform.DORotate(rotateAmount, rotateSpeed, RotateMode.FastBeyond360).SetRelative().OnComplete(() =>
        {
            Rotate();
            objectRotate.transform.rotation = rotation;
        }).SetEase(Ease.Linear);
    }
}
