/*
 * One cell of the pet list. PetUIManager fills it through SetData with a sprite and a pet id. A
 * click hands that id back to SetSelectPet, which redraws every cell. CheckUsing compares the id
 * with the saved pet in use for the tick, and with the manager's shown pet for the box sprite.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class PetItemUI : MonoBehaviour
{
    private int petIndex;
    [SerializeField] private Image img_Box;
    [SerializeField] private Sprite sprite_Select;
    [SerializeField] private Sprite sprite_Defaul;
    [SerializeField] private GameObject tickUse;
    [SerializeField] private Image img_Pet;
    private int startTimeUnlocked;


    private void OnEnable()
    {
        // While the manager does not exist yet, the refresh is skipped, and SetData refreshes the
        // cell later.
        if (PetUIManager.Instance != null)
        {
            CheckUsing();
        }
    }

    private void OnDisable()
    {
    }

    public void SetData(Sprite _sprite, int id)
    {
        img_Pet.sprite = _sprite;
        petIndex = id;
        CheckUsing();
    }

    public void ClickItem()
    {
        PetUIManager.Instance.SetSelectPet(petIndex);
    }

    /// <summary>
    /// The tick marks the pet in use; the box is highlighted for the pet shown in the profile.
    /// </summary>
    private void CheckUsing()
    {
        tickUse.SetActive(PetUIManager.PetUsing == petIndex);
        img_Box.sprite = PetUIManager.Instance.indexIdPetSelect == petIndex ? sprite_Select : sprite_Defaul;
    }


}
