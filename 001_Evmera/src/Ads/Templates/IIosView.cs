namespace Evmera.Ads.Templates
{
    /// <summary>
    /// Marks the views whose native view is released with code 21 when they reset.
    /// </summary>
    internal interface IIosView
    {
    }
}
