using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls animation of spike traps that move down together and then rise one by one
/// using Animator sequences.
/// </summary>
public class SprikesUpDown : MonoBehaviour
{
    [SerializeField] private List<Animator> animators; // List of animators controlling spike movements
    [SerializeField] private bool rightToLeft;          // Direction flag: true = raise in list order, false = raise in reverse list order

    /// <summary>
    /// Initializes spike movement at start.
    /// </summary>
    private void Start()
    {
        // The sequence runs once per object lifetime, starting 0.4 s after Start and ignoring
        // Time.timeScale.
        StartCoroutine(Move(0.4f)); // Delays start of spike movement
    }

    /// <summary>
    /// Plays animation sequence for spikes with a delay.
    /// </summary>
    /// <param name="_timeDelay">Delay before starting animation</param>
    /// <returns>IEnumerator for coroutine</returns>
    private IEnumerator Move(float _timeDelay)
    {
        yield return new WaitForSecondsRealtime(_timeDelay); // Wait before starting sequence

        // Both branches lower every spike at once. They differ in the pause before raising (1.5 s
        // here, 1.8 s in the reverse branch) and in the raise order.
        if (rightToLeft)
        {
            foreach (var animator in animators)
            {
                animator.SetTrigger("Down"); // Trigger spike movement
            }
            yield return new WaitForSecondsRealtime(1.5f);
            // Sequentially raise spikes in list order
            foreach (var animator in animators)
            {
                // A spike may start with its Animator disabled. It is enabled no later than its
                // own turn to rise.
                if (!animator.enabled)
                {
                    animator.enabled = true;
                }
                animator.SetTrigger("Up"); // Trigger spike movement
                // Spikes rise 0.2 s apart. With 5 spikes, the last one rises 0.8 s after the
                // first.
                yield return new WaitForSecondsRealtime(0.2f);
            }
        }
        else
        {
            foreach (var animator in animators)
            {
                animator.SetTrigger("Down"); // Trigger spike movement
            }
            yield return new WaitForSecondsRealtime(1.8f);
            // Sequentially raise spikes in reverse list order
            for (int i = animators.Count - 1; i >= 0; i--)
            {
                if (!animators[i].enabled)
                {
                    animators[i].enabled = true;
                }

                animators[i].SetTrigger("Up"); // Trigger spike movement
                yield return new WaitForSecondsRealtime(0.2f);
            }
        }
    }

    /// <summary>
    /// Resets all animator triggers when the object is disabled.
    /// </summary>

    private void OnDisable()
    {
        // Reset triggers to prevent carry-over effects
        foreach (var animator in animators)
        {
            // Clearing both triggers stops a pending Down or Up from firing when re-enabled. Start
            // does not run again, so the sequence is not replayed.
            animator.ResetTrigger("Down");
            animator.ResetTrigger("Up");
        }
    }
}
