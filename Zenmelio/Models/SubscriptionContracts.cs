/*
 * Records a subscription contract's date and a link to its PDF.
 */
using System;

namespace Zenmelio.Models
{
    [Serializable]
    public class SubscriptionContracts : BaseModel
    {
        public DateTime ContractDate { get; set; }
        public string PdfLink { get; set; }
    }
}
