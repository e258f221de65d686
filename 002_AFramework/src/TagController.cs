using UnityEngine;

/// <summary>
/// The tags the level gives its objects at run time.
/// </summary>
public class TagController : SingletonMonoBehaviour<TagController>
{
    public string _TagEnemy = "Enemy";
}
