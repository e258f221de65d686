using UnityEngine;

/// <summary>
/// Rows in step and objects in hideObjs are assigned in the inspector.
/// </summary>
public class Tutorial01 : MonoBehaviour
{
    [SerializeField]
    private GameObject buttonW;
    [SerializeField]
    private touchButton buttonSwap;
    [SerializeField]
    private GameObject[] hideObjs;
    public static Tutorial01 Instance;
    public GameObject[] step;
    bool endstep1, endstep2, endstep3, endstep4, endstep5;

    /// <summary>
    /// The tutorial starts at its first step, with the objects it teaches about hidden.
    /// </summary>
    void Start()
    {
        Instance = this;
        for (int i = 0; i < step.Length; i++)
        {
            step[i].SetActive(i == 0);
        }
        foreach (GameObject hideObj in hideObjs)
        {
            hideObj.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
