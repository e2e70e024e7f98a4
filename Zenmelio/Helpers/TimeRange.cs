/*
 * Specializes AbstractRange for TimeSpan bounds, adding only a parameterless constructor.
 */
using Zenmelio.Abstractions;
using System;
namespace Zenmelio.Helpers
{
    public class TimeRange : AbstractRange<TimeSpan>
    {
        
        public TimeRange() { }
    }

}
