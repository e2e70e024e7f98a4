/*
 * Describes a notification as title, body and badge strings, a NotificationType, and a dictionary
 * of extra data, all settable.
 */
using System;
using System.Collections.Generic;
using Zenmelio.Notifications;

namespace Zenmelio.Abstractions
{
    public interface INotification
    {
        string Body { get; set; }
        Dictionary<string, object> Data { get; set; }
        string Title { get; set; }
        string Badge { get; set; }

        NotificationType Type { get; set; }
    }
}
