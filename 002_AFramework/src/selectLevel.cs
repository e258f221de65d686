/*
 * Shows one level-select button with its number, the stars earned from a saved PlayerPrefs score,
 * and a lock until the level is unlocked. Awake fills in the label and stars through Init, which
 * takes a zero-based index. Start then sets the lock and hooks the click to SceneMgr's scene
 * loading, but only for unlocked levels.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class selectLevel : MonoBehaviour
{

    [SerializeField] private Button button;
     [SerializeField] private GameObject lockObj;
     [SerializeField] private GameObject starObj;
     [SerializeField] private Text lvText;

     [SerializeField] private GameObject star1;
     [SerializeField] private GameObject star2;
     [SerializeField] private GameObject star3;

     /// <summary>
     /// One-based level number, also the scene number passed to LoadScene; UpdateID can fill it
     /// from the object name.
     /// </summary>
     public int level; 

    public void Init(int levelIndex)
    {
        lvText.text = (1 + levelIndex).ToString();
        // Keys are one-based, so index 0 reads "level1". A stored 5 lights three stars, 7 two and
        // 9 one; any other value, including 0, changes none, and stars are never switched off
        // here.
        if (PlayerPrefs.GetInt("level" + (levelIndex + 1).ToString()) == 5)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }
            if (PlayerPrefs.GetInt("level" + (levelIndex + 1).ToString()) == 7)
        {
            star1.SetActive(true);
            star2.SetActive(true);
        }
            if (PlayerPrefs.GetInt("level" + (levelIndex + 1).ToString()) == 9)
        {
            star1.SetActive(true);
        }
    }

    void Awake() {
        // Init takes a zero-based index, so level 3 becomes 2 and reads the key "level3".
        Init(level - 1);
    }
    // Start is called before the first frame update
    void Start()
    {
        // A stored value of 0 means the level is still locked; the first level is always open.
        if (level > 1 && PlayerPrefs.GetInt("level" + level.ToString()) == 0)
        {
            lockObj.SetActive(true);
        }
        else
        {
            lockObj.SetActive(false);
        }
        selectLV();
    }

    public void selectLV() {
        // Same unlock test as Start, so a locked button gets no listener and clicks on it do
        // nothing.
        if (level == 1 || PlayerPrefs.GetInt("level" + level.ToString()) != 0)
        {
            button.onClick.AddListener(() => SceneMgr.Instance.LoadScene(level));
        }
    }

    [ContextMenu("Update ID")]
    public void UpdateID() {
        // Every "Level" is removed from the object name, so "Level12" gives 12; any other leftover
        // text makes int.Parse throw.
        level = int.Parse(GetSceneIndex());
    }

    private string GetSceneIndex()
    {
        return gameObject.name.Replace("Level", "");
    }
}
