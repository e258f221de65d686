/*
 * Switches the map content on click: the Panel_map0 popup shows while "level11" is still 0 in
 * PlayerPrefs, and otherwise the random-level scroll shows.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class testScrollview : Selectable
{
	private BaseEventData m_data;
    
    public void btn() {
        // Both children must exist under Content, or Find returns null and reading gameObject
        // throws.
        GameObject popup =transform.Find("Content").Find("Panel_map0").gameObject;
        GameObject randomLevel = transform.Find("Content").Find("randomScroll").gameObject;
        if (PlayerPrefs.GetInt("level11") == 0)
        {
            popup.SetActive(true);
            randomLevel.SetActive(false);
        }else {
            popup.SetActive(false);
            randomLevel.SetActive(true);
        }
    }
}
