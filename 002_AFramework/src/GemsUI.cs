/*
 * When the panel is enabled, it spawns three addDiamon gems at each of its three anchors, nine in
 * all. Each gem plays a collect sound and is launched with AddForce. HideGems plays the HIDE
 * animation and, half a second later, asks UiController to close the panel. GetPosGem maps an
 * index to one of the anchors.
 */
using UnityEngine;

public class GemsUI : MonoBehaviour
{
    [SerializeField] Animator animator;
    [SerializeField] private Transform posGem1;
    [SerializeField] private Transform posGem2;
    [SerializeField] private Transform posGem3;

    void OnEnable()
    {
        this.ShowDiamonStartEff();
    }

    private void ShowDiamonStartEff()
    {
        for (int i = 0; i < 3; i++)
        {
            EventController.OnSFX(ZalnorioConstants.SFX_COLLECT_GEM);
            SimplePool2.Spawn(UiController.instance.addDiamon, posGem1.transform).GetComponent<GemItem>().AddForce();
        }
        for (int i = 0; i < 3; i++)
        {
            EventController.OnSFX(ZalnorioConstants.SFX_COLLECT_GEM);
            SimplePool2.Spawn(UiController.instance.addDiamon, posGem2.transform).GetComponent<GemItem>().AddForce();
        }
        for (int i = 0; i < 3; i++)
        {
            EventController.OnSFX(ZalnorioConstants.SFX_COLLECT_GEM);
            SimplePool2.Spawn(UiController.instance.addDiamon, posGem3.transform).GetComponent<GemItem>().AddForce();
        }
    }

    public void HideGems()
    {
        this.animator.SetTrigger("HIDE");
        Invoke("HidePanel", 0.5f);
    }

    private void HidePanel()
    {
        UiController.instance.ShowGems(false);
    }

    public Transform GetPosGem(int index)
    {
        switch (index)
        {
            case 0:
                return this.posGem1;
            case 1:
                return this.posGem2;
            // Any index other than 0 or 1, negatives included, falls back to the third anchor.
            default:
                return this.posGem3;
        }
    }
}
