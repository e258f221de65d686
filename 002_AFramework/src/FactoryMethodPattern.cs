/*
 * The singleton keeps one serialized prefab for each boss attack and for the message text. Each
 * Create method makes a new copy of its prefab at the prefab's own position and returns it, so the
 * caller places and runs it. ShowMessageEnergyBlock instead places its copy itself and fills in
 * the text at once.
 */
using UnityEngine;

/// <summary>
/// Makes the boss's attacks and messages from their prefabs.
/// </summary>
public class FactoryMethodPattern : SingletonMonoBehaviour<FactoryMethodPattern>
{
    [SerializeField]
    private BossSlash_01 slash_01;

    [SerializeField]
    private BossSlash_03 slash_03;

    [SerializeField]
    private BossRainbow rainbow;

    [SerializeField]
    private TextUI message;

    public BossSlash_01 CreateSlash_01()
    {
        return Instantiate(slash_01);
    }

    public BossSlash_03 CreateSlash_03()
    {
        return Instantiate(slash_03);
    }

    public BossRainbow CreateRainbow()
    {
        return Instantiate(rainbow);
    }

    public void ShowMessageEnergyBlock(Vector3 position, string text)
    {
        // Each call makes a new message at the given position with no rotation.
        TextUI shown = Instantiate(message, position, Quaternion.identity);
        shown.ShowDame(text);
    }
}
