/*
 * Invoice entity that keeps its date as a Unix epoch number and exposes it as a DateTime.
 */
using Talrira.Common.Helpers;

namespace Zenmelio.Models
{
    [System.Serializable]
    public class Invoice : BaseModel
    {
        public int InvoiceId { get; set; }

        public string InvoiceCode { get; set; }
        public long InvoiceDate { get; set; }
        public string TotalAmount { get; set; }
        
        /// <summary>
        /// Converted on every read, unlike BaseEvent.Date, which caches its value. It is neither
        /// stored nor serialized.
        /// </summary>
        [SQLite.Ignore]
        [Newtonsoft.Json.JsonIgnore]
        public System.DateTime Date => Time.UnixEpochTimeToDate(InvoiceDate);
    }
}
