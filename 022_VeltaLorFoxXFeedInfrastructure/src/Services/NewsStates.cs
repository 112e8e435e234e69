/*
 * Read-state filter used by NewsSearchCriteria, where UnRead is 0 and All is 1.
 */
namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public enum NewsStates
    {
        UnRead,
        All

    }
}
