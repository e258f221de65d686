namespace Ferr
{
    /// <summary>
    /// A value that can blend toward another of its kind, as Ferr2D's path points do.
    /// </summary>
    public interface ILerpable<T>
    {
        T Lerp(T aWith, float aLerp);
    }
}
