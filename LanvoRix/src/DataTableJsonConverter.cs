/*
 * Converts a JSON array of flat objects into a DataTable of string columns, and writes a DataTable
 * back out as such an array. Read parses the whole value into a JsonDocument first, takes the
 * column names from the first object, then adds one row per object.
 */
using System;
using System.Data;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LanvoRix
{
    /// <summary>
    /// JSON을 DataTable로 파싱하는 커스텀 변환 로직
    /// </summary>
    public class DataTableJsonConverter : JsonConverter<DataTable>
    {
        public override DataTable Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            DataTable dt = new DataTable();

            using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
            {
                // Columns come only from the first object, so later objects must use only its
                // property names; an empty array yields a table with no columns and no rows.
                bool isFirst = true;

                // JSON 배열: [ {열:값, ...}, {열:값, ...} ]
                foreach (JsonElement element in doc.RootElement.EnumerateArray())
                {
                    // 첫 번째 객체에서 컬럼 생성
                    if (isFirst)
                    {
                        foreach (JsonProperty prop in element.EnumerateObject())
                        {
                            dt.Columns.Add(prop.Name, typeof(string));
                        }
                        isFirst = false;
                    }

                    DataRow row = dt.NewRow();
                    foreach (JsonProperty prop in element.EnumerateObject())
                    {
                        // Non-string values keep their raw JSON text, so the number 12 is stored
                        // as the string "12".
                        row[prop.Name] = prop.Value.ToString();
                    }
                    dt.Rows.Add(row);
                }
            }

            return dt;
        }

        public override void Write(Utf8JsonWriter writer, DataTable value, JsonSerializerOptions options)
        {
            // DataTable을 다시 JSON(배열 형태)으로 보낼 때의 로직
            writer.WriteStartArray();
            foreach (DataRow row in value.Rows)
            {
                writer.WriteStartObject();
                foreach (DataColumn col in value.Columns)
                {
                    writer.WritePropertyName(col.ColumnName);
                    // Each cell is written according to its runtime type, so a table produced by
                    // Read writes {"n":1} back out as {"n":"1"}.
                    JsonSerializer.Serialize(writer, row[col], row[col]?.GetType() ?? typeof(object), options);
                }
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }
    }
}
