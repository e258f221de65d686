/*
 * Shows up to three unlocked stars from PlayerPrefs flags and lets the player claim each one,
 * which raises the saved "hint" count to a floor tied to that star.
 */
using UnityEngine;

public class starControl : MonoBehaviour
{

    public GameObject[] starObj;
    public GameObject hand;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("star1") == 1 ) {
            starObj[0].SetActive(true);
            // The checks run in order, so the hand ends over the highest unlocked star; with star1
            // and star3 set it sits at x 320.
            hand.transform.localPosition = new Vector3(-150f,-90f,0) ;
        }
        if (PlayerPrefs.GetInt("star2")==1) {
            starObj[1].SetActive(true);
            hand.transform.localPosition = new Vector3(80f,-90f,0) ;
        }
        if (PlayerPrefs.GetInt("star3")==1) {
            starObj[2].SetActive(true);
            hand.transform.localPosition = new Vector3(320f,-90f,0) ;
        }

        
    }
    public void clickStar(int index) {
        if (index == 0) {
            // This only ever raises hint: a saved 12 stays 12 after star 0 but becomes 20 after
            // star 1.
            if (PlayerPrefs.GetInt("star1") == 1 && PlayerPrefs.GetInt("hint") < 9 ) {
                PlayerPrefs.SetInt("hint",9);
            }
        }
        if (index == 1) {
            if (PlayerPrefs.GetInt("star2") == 1 && PlayerPrefs.GetInt("hint") < 20 ) {
                PlayerPrefs.SetInt("hint",20);
            }
        }
        if (index == 2) {
            if (PlayerPrefs.GetInt("star3") == 1 && PlayerPrefs.GetInt("hint") < 35 ) {
                PlayerPrefs.SetInt("hint",35);
            }
        }
        // The hand is hidden on every click, even when the star is locked or nothing changed.
        hand.SetActive(false);
    }
    public void ClosePopUp() {
        gameObject.SetActive(false);
    }
}
