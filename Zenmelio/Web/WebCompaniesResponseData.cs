/*
 * Reply listing companies, read from the JSON key companies.
 */
using Zenmelio.Models;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenmelio.Web
{
    public class WebCompaniesResponseData
    {
        [JsonProperty("companies")]
        public List<WebCompany> WebCompanies { get; set; }
    }
}
