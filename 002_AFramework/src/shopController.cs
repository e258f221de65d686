/*
 * Drives a shop screen: tab buttons switch which shop panel shows, and button handlers open and
 * close detail popups for pets, items, combos, gold and stamina. Awake stores the instance in SC
 * and opens the first tab. For each pet key saved as 1 in PlayerPrefs, it also activates children
 * 5 and 10 of that pet's detail panel. Start then hides every detail panel, so those children are
 * already active the next time the panel opens.
 */
using UnityEngine;

public class shopController : MonoBehaviour
{
    /// <summary>
    /// Static handle to the latest instance, set in Awake.
    /// </summary>
    public static shopController SC;

    public GameObject[] shop;
    public GameObject[] btnShop;
    public GameObject[] btnShopSelected;

    public GameObject[] detailPet;
    public GameObject[] detailItem;
    public GameObject[] detailCombo;
    public GameObject detailGold;
    public GameObject detailStamina;

    /// <summary>
    /// PlayerPrefs keys, one per pet, matched by index to detailPet, which needs at least as many
    /// entries.
    /// </summary>
    public string[] Pet;

    private void Awake() {
        SC = this;
        btnShopSelect(0);
        for (int i = 0; i < Pet.Length; i++)
        {
            if (PlayerPrefs.GetInt(Pet[i]) == 1)
            {
                detailPet[i].SetActive(true);
                // The child indices are fixed, so each listed pet panel needs at least eleven
                // children.
                detailPet[i].transform.GetChild(5).gameObject.SetActive(true);
                detailPet[i].transform.GetChild(10).gameObject.SetActive(true);
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < detailPet.Length; i++)
        {
            detailPet[i].SetActive(false);

        }
        for (int i = 0; i < detailItem.Length; i++)
        {
            detailItem[i].SetActive(false);
        }
        for (int i = 0; i < detailCombo.Length; i++)
        {
            detailCombo[i].SetActive(false);
        }
        detailGold.SetActive(false);
        detailStamina.SetActive(false);
    }

    public void btnShopSelect(int index)
    {
        // btnShop and btnShopSelected must be at least as long as shop. The chosen index gets its
        // highlighted button and visible panel, and every other index gets the normal button and a
        // hidden panel; an index outside the range hides all panels.
        for (int i = 0; i < shop.Length; i++)
        {
            if (index == i)
            {
                btnShop[i].SetActive(false);
                btnShopSelected[i].SetActive(true);
                shop[i].SetActive(true);
            }
            else
            {
                btnShop[i].SetActive(true);
                btnShopSelected[i].SetActive(false);
                shop[i].SetActive(false);
            }
        }
    }

    public void btn_detailPet(int index)
    {
        detailPet[index].SetActive(true);
    }
    public void btnXPet(int index)
    {
        detailPet[index].SetActive(false);
    }
    public void btn_detailItem(int index)
    {
        detailItem[index].SetActive(true);
    }
    public void btnXItem(int index)
    {
        detailItem[index].SetActive(false);
    }
    public void btn_detailCombo(int index)
    {
        detailCombo[index].SetActive(true);
    }
    public void btn_detailCombo2()
    {
        // GameObject.Find only finds active objects by name, so the combo animator must be active
        // when this runs; it sets the Animator bool parameter named "bool".
        GameObject.Find("animatorCombo2").GetComponent<Animator>().SetBool("bool",true);
    }
    public void btnXCombo(int index)
    {
        detailCombo[index].SetActive(false);
    }
    public void btndetailGold()
    {
        detailGold.SetActive(true);
    }
    public void btndetailStamina()
    {
        detailStamina.SetActive(true);
    }
    public void xgoldStam()
    {
        // One close handler serves both popups by hiding both.
        detailGold.SetActive(false);
        detailStamina.SetActive(false);
    }
}
