/*
 * Builds a notification from a push payload dictionary and returns null when the payload can't be
 * read.
 */
using System;
using System.Collections.Generic;
using Zenmelio.Abstractions;
using Zenmelio.Helpers;

namespace Zenmelio.Notifications
{
    public class FirebaseNotification : INotification
    {
        public string Body { get; set; }
        public Dictionary<string, object> Data { get; set; }
        public string Title { get; set; }
        public string Badge { get; set; }
        public NotificationType Type { get; set; }

        public static FirebaseNotification GetFromRawData(IDictionary<string, object> data)
        {
            // Data is not filled here, so it stays null.
            var notification = new FirebaseNotification();

            // The keys title, body and badge are required. A missing key or a null value throws,
            // and so does a non-numeric type. Each of these is logged and gives a null result.
            try
            {
                notification.Title = data["title"].ToString();
                notification.Body = data["body"].ToString();
                notification.Badge = data["badge"].ToString();
            
                // The type key is optional, and Type keeps the enum default when it is absent. For
                // example, "2" becomes (NotificationType)2.
                if (data.ContainsKey("type"))
                {
                    notification.Type = (NotificationType)Int32.Parse(data["type"].ToString());
                }
            }
            catch (Exception e)
            {
                Log.M(e);
                return null;
            }

            return notification;
        }
    }
}
