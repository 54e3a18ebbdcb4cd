// Stand-in for the analytics SDK, not the SDK itself: Initialize records that it ran; nothing is sent.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static bool initialized;

        public static void Initialize()
        {
            initialized = true;
        }
    }
}
