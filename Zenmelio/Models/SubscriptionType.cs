/*
 * Whether a subscription is counted by time or by sessions.
 */
namespace Zenmelio.Models
{
    public enum SubscriptionType
    {
        ByTime,
        BySessions
    }
}
