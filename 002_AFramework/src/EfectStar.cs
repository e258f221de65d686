using UnityEngine;

public class EfectStar : MonoBehaviour
{
}
