using Com.LuisPedroFonseca.ProCamera2D;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FallingRock : MonoBehaviour
{
    [Header("Reference")] [SerializeField] private Rigidbody2D rb2;

    [SerializeField] private GameObject boxTrigger;

    [Header("Animation")] [SerializeField] private Animator animator;

    [SerializeField] private float timeDelayFalling = 2f;

    [SerializeField] private ProCamera2DShake shakePro;

    private bool canSFX;

    // Start is called before the first frame update
    void Start()
    {
        // Physics stays off so the rock hangs in place until StartFalling.
        this.rb2.simulated = false;
        this.boxTrigger.SetActive(true);
    }

    /// <summary>
    /// Called by the rock triggers: the rock shakes, the camera shakes with it, and after
    /// timeDelayFalling the rock falls.
    /// </summary>
    public void EneableRock()
    {
        this.ShakeCam();
        this.StartFalling();
    }

    public void StartFalling()
    {
        StartCoroutine(Falling());
    }

    IEnumerator Falling()
    {
        this.animator.SetTrigger("SHAKE");
        yield return new WaitForSeconds(this.timeDelayFalling);
        // Rebind and Update(0) reset the animator to its default pose. This clears the shake
        // offset before physics takes over.
        this.animator.Rebind();
        this.animator.Update(0f);
        this.rb2.simulated = true;
    }

    public void ShakeCam()
    {
        this.shakePro.Shake();
    }
}
