/*
 * Fades a path terrain toward a set alpha while a Spider is inside its trigger, and back to opaque
 * when it leaves. Each enter or exit stops the running fade and starts a new one from the
 * terrain's current alpha. The terrain is rebuilt on every frame of a fade.
 */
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

    private int currentAlpha;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Spider"))
        {
            // The terrain fades down to minA, over any fade back still running.
            base.StopAllCoroutines();
            base.StartCoroutine(this.StartFade(true));
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Spider"))
        {
            base.StopAllCoroutines();
            base.StartCoroutine(this.StartFade(false));
        }
    }

    /// <summary>
    /// Steps the terrain's alpha (0-255) by 15 a frame down to minA, or back up to 255.
    /// </summary>
    private IEnumerator StartFade(bool isFade = true)
    {
        this.currentAlpha = Mathf.RoundToInt(this.ferr2DT_PathTerrain.vertexColor.a * 255f);
        int target = isFade ? this.minA : 255;
        // MoveTowards by 15 never overshoots, so the loop ends exactly on target even when the gap
        // is not a multiple of 15. From 255 to a minA of 100 it takes 11 steps.
        while (this.currentAlpha != target)
        {
            this.currentAlpha = (int)Mathf.MoveTowards(this.currentAlpha, target, 15f);
            Color color = this.ferr2DT_PathTerrain.vertexColor;
            this.ferr2DT_PathTerrain.vertexColor = new Color(color.r, color.g, color.b, this.currentAlpha / 255f);
            this.ferr2DT_PathTerrain.Build(true);
            yield return null;
        }
    }
}
