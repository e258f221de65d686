using UnityEngine;

public class AnimButton : MonoBehaviour
{
    [SerializeField] private Vector3 start;

    [SerializeField] private Vector3 end;

    private float time;
    
    private void OnEnable()
    {
    }
}
