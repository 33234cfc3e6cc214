// Stand-in for the GameAnalytics SDK: the progression statuses that GAManager's signature names.
namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }
}
