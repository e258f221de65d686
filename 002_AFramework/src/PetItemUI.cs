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


    /// <summary>
    /// Unity calls this on every activation, not only the first, and OnDisable on every
    /// deactivation.
    /// </summary>
    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    public void SetData(Sprite _sprite, int id)
    {
    }

    public void ClickItem()
    {
    }
    private void CheckUsing()
    {
    }


}
