using System;
using Newtonsoft.Json;
using Talrira.Common.Helpers;

namespace Zenmelio.Converters
{
    /// <summary>
    /// Writes a date as epoch seconds, like every other date the back office exchanges, and reads it
    /// back.
    /// </summary>
    public class DateJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(DateTime);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) =>
            Time.UnixEpochTimeToDate(Convert.ToInt64(reader.Value));

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
            writer.WriteValue(Time.DateToUnixEpochTime((DateTime)value));
    }
}
