/*
 * Describes a time range with inclusion flags for each endpoint. Both flags default to true, so a
 * new range is closed at both ends. Nothing checks that FromDateTime precedes ToDateTime.
 */
using System;

namespace LanvoRix
{
    public class DateTimeRangeInfo
    {
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }

        //-- 기준 날짜 포함 여부
        public bool IsIncludeFromDateTime { get; set; } = true;
        public bool IsIncludeToDateTime { get; set; } = true;

        public override string ToString()
        {
            return $"FromDateTime: {FromDateTime} / ToDateTime: {ToDateTime} / IsIncludeFromDateTime: {IsIncludeFromDateTime} / IsIncludeToDateTime: {IsIncludeToDateTime}";
        }
    }
}
