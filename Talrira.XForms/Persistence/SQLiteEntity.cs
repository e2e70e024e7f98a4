/*
 * Base for stored entities, giving each one an integer primary key PK.
 */
using SQLite;

namespace Talrira.XForms.Persistence
{
    public class SQLiteEntity
    {
        [PrimaryKey]
        public int PK { get; set; }
    }
}
