// Stand-in for the iOS Taptic plugin (a device's haptics, not rebuilt): counts the success
// feedbacks played, for tests to read.
namespace TapticPlugin
{
    public static class TapticManager
    {
        /// <summary>How many success feedbacks were played.</summary>
        public static int Successes;

        public static void Success()
        {
            Successes++;
        }
    }
}
