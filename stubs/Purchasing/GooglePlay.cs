// Stand-in for Unity IAP: the Google Play store's name, the store the stand-in answers for.
namespace UnityEngine.Purchasing
{
    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }
}
