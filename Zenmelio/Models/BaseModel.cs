/*
 * Base entity whose PK is both the SQLite primary key and the JSON "id" field, so server ids
 * become local keys.
 */
using System;
using Talrira.XForms.Database;

namespace Zenmelio.Models
{
    [Serializable]
    public class BaseModel : IEntity
    {
        [SQLite.PrimaryKey]
        [Newtonsoft.Json.JsonProperty("id")]
        public long PK
        {
            get;
            set;
        }
    }
}
