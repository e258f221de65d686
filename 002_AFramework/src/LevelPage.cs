using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles navigation between level select pages and the page indicator bullets.
/// </summary>
public class LevelPage : MonoBehaviour
{
    // UI elements
    public GameObject[] levelPages;
    public GameObject[] bullets;
    public GameObject buttonN;
    public GameObject buttonP;

    // Page index
    private int index;

    // Last page index
    [SerializeField] private int max;

    // Page to show first
    private int levelUnlock;

    // Each bullet's scale x as the scene set it
    private float[] bulletScales;

    #region Lifecycle

    private void OnEnable()
    {
        // Start from the first page
        levelUnlock = 0;
        // Always opens on page 0, because levelUnlock is reset just above.
        index = levelUnlock;
        // max is recomputed from levelPages on each enable and overrides the Inspector value. With
        // one page, max is 0.
        max = levelPages.Length - 1;
        ShowPage();
    }

    #endregion

    #region Button Events

    /// <summary>
    /// Go to the next page.
    /// </summary>
    public void btnNext()
    {
        // Together with btnPreview, this keeps index within 0..max. Clicks past either end are
        // ignored.
        if (index < max)
        {
            index++;
            ShowPage();
        }
    }

    /// <summary>
    /// Go to the previous page.
    /// </summary>
    public void btnPreview()
    {
        if (index > 0)
        {
            index--;
            ShowPage();
        }
    }

    #endregion


    /// <summary>
    /// Updates UI based on the current page index.
    /// </summary>
    private void ShowPage()
    {
        // Enable or disable page views based on current index
        for (int i = 0; i < levelPages.Length; i++)
        {
            // Exactly one page is active, the one at index.
            levelPages[i].SetActive(i == index);
        }

        // Update page selection bullet UI
        if (bulletScales == null)
        {
            bulletScales = new float[bullets.Length];
            for (int i = 0; i < bullets.Length; i++)
            {
                bulletScales[i] = bullets[i].transform.localScale.x;
            }
        }
        for (int i = 0; i < bullets.Length; i++)
        {
            var scale = bullets[i].transform.localScale;

            if (i == index)
            {
                // Child 0 of each bullet is its selected marker, so every bullet needs at least
                // one child.
                bullets[i].transform.GetChild(0).gameObject.SetActive(true);
                // The selected bullet sits at -40 + 40i and the others at -34 + 38i. For i = 1
                // that is x 0 versus x 4.
                bullets[i].transform.localPosition = new Vector3(-40 + i * 40, -43, 0);
                scale.x = bulletScales[i] - 1f;
            }
            else
            {
                bullets[i].transform.GetChild(0).gameObject.SetActive(false);
                bullets[i].transform.localPosition = new Vector3(-34 + i * 38, -43, 0);
                scale.x = bulletScales[i] + 1f;
            }

            bullets[i].transform.localScale = scale;
        }

        // Enable or disable previous/next button visibility
        if (index == 0)
        {
            // With a single page this branch is taken, so Next stays visible even though btnNext
            // has no effect.
            buttonP.SetActive(false);
            buttonN.SetActive(true);
        }
        else if (index == max && index > 0)
        {
            buttonN.SetActive(false);
            buttonP.SetActive(true);
        }
        else
        {
            buttonN.SetActive(true);
            buttonP.SetActive(true);
        }
    }
}
