/*
 * Specializes AbstractRange for DateTime so both ends serialize through DateJsonConverter under
 * Newtonsoft.Json. The overrides add the attribute and forward to the base, with the End getter
 * reading _end directly.
 */
using Zenmelio.Abstractions;
using Zenmelio.Converters;
using System;

using Newtonsoft.Json;

namespace Zenmelio.Helpers
{
    public class DateRange : AbstractRange<DateTime>
    {
        [JsonConverter(typeof(DateJsonConverter))]
        public override DateTime Start
        {
            get => base.Start;

            set => base.Start = value;
        }

        [JsonConverter(typeof(DateJsonConverter))]
        public override DateTime End
        {
            get => _end;

            set => base.End = value;
        }
    }
}
