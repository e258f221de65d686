using UnityEngine;

/// <summary>
/// The in-level prefabs (gem, bullet), the gems panel and the boost item the player collected,
/// which stays active for its time.
/// </summary>
public class UiController : SingletonMonoBehaviour<UiController>
{
    public GameObject addDiamon;
    public GameObject bullet;

    public string boostItem;
    public int boostSkin;
    public float boostTimeLeft;

    [SerializeField] private GameObject gemsPanel;
    [SerializeField] private GameObject boostItemObject;

    public void ShowGems(bool show)
    {
        gemsPanel.SetActive(show);
    }

    public void SetCollectBoostItem(string item, int skin, float time)
    {
        boostItem = item;
        boostSkin = skin;
        boostTimeLeft = time;
        boostItemObject.SetActive(true);
    }

    private void Update()
    {
        if (boostTimeLeft > 0f)
        {
            boostTimeLeft -= Time.deltaTime;
            if (boostTimeLeft <= 0f)
            {
                boostTimeLeft = 0f;
                boostItem = null;
                boostItemObject.SetActive(false);
            }
        }
    }
}
