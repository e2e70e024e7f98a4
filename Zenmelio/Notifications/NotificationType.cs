/*
 * Kinds of notification: generic, session or message.
 */
namespace Zenmelio.Notifications
{
    public enum NotificationType
    {
        Generic,
        Session,
        Message
    }
}
