/*
 * Tilts each enabled smoke by a random angle from -50 to 49 degrees and mirrors it for positive
 * angles, so 30 gives an x scale of -1.
 */
using UnityEngine;

public class SmokeJump1 : MonoBehaviour
{
    [SerializeField]
    private Transform jump_1;
    private void OnEnable()
    {
        SetRotation();
    }

    private void SetRotation()
    {
        var newRotationZ = Random.Range(-50,50);
        jump_1.localScale = new Vector3(newRotationZ > 0 ? -1 : 1, 1, 1);
        jump_1.eulerAngles = new Vector3(0,0,newRotationZ);
    }
}
