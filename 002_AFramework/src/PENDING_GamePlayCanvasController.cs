using UnityEngine;

/// <summary>
/// Placeholder for issue 4's GamePlayCanvasController: only what the player files call.
/// </summary>
public class GamePlayCanvasController : SingletonMonoBehaviour<GamePlayCanvasController>
{
    public static float useMagnet;

    public void SetPosMagnet(Vector2 startPos)
    {
        useMagnet = 1;
    }
}
