// Stand-in for DOTween's enums (DG.Tweening): the eases, loop types and rotate modes the project names.
namespace DG.Tweening
{
    public enum Ease
    {
        /// <summary>A field left unset: the default ease, OutQuad.</summary>
        Unset,
        Linear,
        OutQuad,
        InOutQuad,
        OutCirc,
        OutBounce,
        OutElastic
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum RotateMode
    {
        /// <summary>Turns the shortest way to the target angles (never more than 180° an axis).</summary>
        Fast,
        /// <summary>Turns from the start angles to the target ones, beyond 360° when they are.</summary>
        FastBeyond360
    }
}
