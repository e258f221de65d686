// Stand-in for Firebase Analytics (an analytics service, not rebuilt).
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
    }
}
