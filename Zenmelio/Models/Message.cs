/*
 * Message entity whose local primary key is kept apart from the server id. PK is never serialized,
 * while Id maps to JSON "id" and is indexed for lookups.
 */
using System;
using Talrira.Common.Helpers;
using Talrira.XForms.Database;

namespace Zenmelio.Models
{
    public class Message : IEntity
    {
        [SQLite.PrimaryKey]
        [Newtonsoft.Json.JsonIgnore]
        public long PK { get; set; }

        [SQLite.Indexed]
        [Newtonsoft.Json.JsonProperty("id")]
        public long Id { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }

        /// <summary>
        /// Serialized as "body_html" with the same text as Body.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("body_html")]
        public string BodyHtml => Body;

        public long CreationDate { get; set; }
        /// <summary>
        /// UserId and IsRead exist only in the local store and are not sent in JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public long UserId { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public bool IsRead { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        [SQLite.Ignore]
        public DateTime CreationDateTime => Time.UnixEpochTimeToDate(CreationDate);
    }
}
