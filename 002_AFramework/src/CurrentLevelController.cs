using UnityEngine;

/// <summary>
/// The loaded level's layout: its id (the theme follows it), where the player starts, the point
/// the camera starts on and the background holding one child per theme.
/// </summary>
public class CurrentLevelController : SingletonMonoBehaviour<CurrentLevelController>
{
    public int levelId;
    public Transform startPos;
    public Transform bgOnly;
    public GameObject background;
}
