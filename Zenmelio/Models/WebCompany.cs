/*
 * Serializable company record for JSON whose property names match the JSON keys one to one; it
 * carries no logic.
 */
using System;
using System.Xml.Serialization;

using Zenmelio.Abstractions;

using Newtonsoft.Json;

using Xamarin.Forms;

namespace Zenmelio.Models
{
    [Serializable]
    public class WebCompany
    {
        /// <summary>
        /// An int here, unlike the long ids used in User and UserSession.
        /// </summary>
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Address")]
        public string Address { get; set; }
        [JsonProperty("Area")]
        public string Area { get; set; }
        [JsonProperty("City")]
        public string City { get; set; }
        [JsonProperty("Zip")]
        public string Zip { get; set; }
        [JsonProperty("Email")]
        public string Email { get; set; }
    }
}
