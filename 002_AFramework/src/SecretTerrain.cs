using System.Collections;
using Ferr;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SecretTerrain : MonoBehaviour
{
    [SerializeField]
    private Ferr2DT_PathTerrain ferr2DT_PathTerrain;

    [SerializeField]
    private int minA;

    private int currentValueI;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Spider"))
        {
            // StartFade ends immediately, so entering changes nothing on the terrain or in minA or
            // currentValueI.
            base.StartCoroutine(this.StartFade(true));
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
    }

    private IEnumerator StartFade(bool isFade = true)
    {
        yield break;
    }
}
