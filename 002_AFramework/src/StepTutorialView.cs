using UnityEngine;

/// <summary>
/// The tutorial's steps on screen, hidden by index once done.
/// </summary>
public class StepTutorialView : SingletonMonoBehaviour<StepTutorialView>
{
    [SerializeField] private GameObject[] steps;

    public void Hide(int index)
    {
        steps[index].SetActive(false);
    }
}
