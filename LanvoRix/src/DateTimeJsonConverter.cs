/*
 * Reads and writes DateTime values as strings in one fixed format, by default year-month-day with
 * 24-hour time and milliseconds. Invariant culture is used in both directions so that reading and
 * writing agree.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LanvoRix
{
    public class DateTimeJsonConverter : JsonConverter<DateTime>
    {
        string _formatter = "";
        public DateTimeJsonConverter(string formatter = "yyyy-MM-dd HH:mm:ss.fff")
        {
            _formatter = formatter;
        }
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // The text must match the format exactly, and the result carries no time zone.
            return DateTime.ParseExact(reader.GetString()!, _formatter, CultureInfo.InvariantCulture);
        }

        public override void Write(Utf8JsonWriter writer, DateTime dateTimeValue, JsonSerializerOptions options)
        {
            writer.WriteStringValue(dateTimeValue.ToString(_formatter, CultureInfo.InvariantCulture));
        }
    }
}
