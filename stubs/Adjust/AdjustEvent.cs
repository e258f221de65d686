// Stand-in for the Adjust SDK: an event named by its token.
namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public string EventToken { get; }

        public AdjustEvent(string eventToken)
        {
            EventToken = eventToken;
        }
    }
}
