/*
 * Gives derived objects a Serialize method that writes them as JSON, optionally indented.
 */
using Newtonsoft.Json;

namespace Talrira.Common.Web
{
    public class WebObject
    {
        public string Serialize(bool formatted = false) => JsonConvert.SerializeObject(this, formatted ? Formatting.Indented : Formatting.None);
    }
}
