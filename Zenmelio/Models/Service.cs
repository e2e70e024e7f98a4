/*
 * Stores a named service and its sub-service count, which defaults to one.
 */
using SQLite;
using System;

namespace Zenmelio.Models
{
    [Serializable]
    public class Service : BaseModel
    {
        public string Name { get; set; }

        public int NumSubServices { get; set; } = 1;
    }
}
