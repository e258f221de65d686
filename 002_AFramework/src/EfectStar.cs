using UnityEngine;

// Token: 0x02000107 RID: 263
public class EfectStar : MonoBehaviour
{
}
