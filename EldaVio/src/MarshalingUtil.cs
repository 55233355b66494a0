/*
 * Converts objects to and from JSON or XML, as text or bytes, choosing the format from a DataType
 * value. The four dispatch methods send Json and Xml to the matching helpers and answer Raw or any
 * other value with an empty result or default. The JSON byte helpers use System.Text.Json, with
 * indented output and null properties left out, and by default run the bytes through CompressUtil.
 * The JSON string helpers pass false for that flag, so their text is plain JSON. XML uses
 * XmlSerializer on the declared type T, with no compression.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using CompressUtil = LanvoRix.Util.CompressUtil;

namespace EldaVio;

public class MarshalingUtil
{
    /// <summary>
    /// Raw gives an empty string rather than any content, the same as an unknown DataType value.
    /// </summary>
    public static string Serialize<T>(T obj, DataType dataType)
    {

        switch (dataType)
        {
            case DataType.Raw:
            {
                return "";
            }
            case DataType.Json:
            {
                return SerializeJson(obj);
            }
            case DataType.Xml:
            {
                return SerializeXml(obj);
            }
            default:
            {
                return "";
            }
        }
    }

    /// <summary>
    /// The Json case uses the default compress flag, so these bytes are compressed, unlike the text
    /// that Serialize returns.
    /// </summary>
    public static byte[] SerializeBytes<T>(T obj, DataType dataType)
    {
        switch (dataType)
        {
            case DataType.Raw:
            {
                return Array.Empty<byte>();
            }
            case DataType.Json:
            {
                return SerializeJsonBytes(obj);
            }
            case DataType.Xml:
            {
                return SerializeXmlBytes(obj);
            }
            default:
            {
                return Array.Empty<byte>();
            }
        }
    }

    public static T? Deserialize<T>(string data, DataType dataType)
    {

        switch (dataType)
        {
            case DataType.Raw:
            {
                return default;
            }
            case DataType.Json:
            {
                return DeserializeJson<T>(data);
            }
            case DataType.Xml:
            {
                return DeserializeXml<T>(data);
            }
            default:
            {
                return default;
            }
        }
    }

    /// <summary>
    /// Json bytes are decompressed before parsing, which matches the compressed output of
    /// SerializeBytes.
    /// </summary>
    public static T? DeserializeBytes<T>(byte[] data, DataType dataType)
    {
        switch (dataType)
        {
            case DataType.Raw:
            {
                return default;
            }
            case DataType.Json:
            {
                return DeserializeJsonBytes<T>(data);
            }
            case DataType.Xml:
            {
                return DeserializeXmlBytes<T>(data);
            }
            default:
            {
                return default;
            }
        }
    }

    #region " JSON "
    /// <summary>
    /// The bytes are written without compression, so this string is readable JSON.
    /// </summary>
    public static string SerializeJson<T>(T obj)
    {
        var jsonBytes = SerializeJsonBytes(obj, false);
        if (jsonBytes is null){
            return null;
        }
        return System.Text.Encoding.UTF8.GetString(jsonBytes, 0, jsonBytes.Length);
    }

    public static byte[] SerializeJsonBytes<T>(T obj, bool useCompress = true)
    {
        // The options are built again on each call; they only shape writing, indenting the output
        // and skipping properties whose value is null.
        var jsonSerializerOptions = new JsonSerializerOptions
        {
            WriteIndented = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };
        var jsonBytes = JsonSerializer.SerializeToUtf8Bytes(obj, jsonSerializerOptions);
        if(useCompress){
            jsonBytes = CompressUtil.Compress(jsonBytes);
        }
        return jsonBytes;
    }

    /// <summary>
    /// Null, empty or whitespace input returns default; otherwise the text is parsed as plain JSON
    /// without decompression.
    /// </summary>
    public static T? DeserializeJson<T>(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
        {
            return default;
        }

        return DeserializeJsonBytes<T>(System.Text.Encoding.UTF8.GetBytes(json), false);
    }

    /// <summary>
    /// Null input returns default before CompressUtil is reached; with useCompress true, the bytes
    /// must be ones that CompressUtil compressed.
    /// </summary>
    public static T? DeserializeJsonBytes<T>(byte[] jsonBytes, bool useCompress = true)
    {
        T? returnValue = default;
        if (jsonBytes is null){
            return returnValue;
        }

        if(useCompress){
            jsonBytes = CompressUtil.Decompress(jsonBytes);
        }

        // The writing options have no effect here, so parsing keeps the library defaults, such as
        // case-sensitive property names.
        var jsonSerializerOptions = new JsonSerializerOptions
        {
            WriteIndented = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };
        // Malformed JSON raises an exception that goes straight to the caller, because nothing in
        // this class catches it.
        returnValue = JsonSerializer.Deserialize<T>(jsonBytes, jsonSerializerOptions);

        return returnValue;
    }

    #endregion

    #region " XML "

    public static string SerializeXml<T>(T obj)
    {
        var xmlBytes = SerializeXmlBytes(obj);
        if (xmlBytes is null) {
            return null;
        }
        return System.Text.Encoding.UTF8.GetString(xmlBytes, 0, xmlBytes.Length);
    }

    public static byte[] SerializeXmlBytes<T>(T obj)
    {
        byte[]? xmlBytes = null;
        using (var ms = new MemoryStream())
        {
            // The serializer is built for the declared type T, not for the runtime type of obj.
            var xmlSerializer = new XmlSerializer(typeof(T));
            xmlSerializer.Serialize(ms, obj);
            xmlBytes = ms.ToArray();
        }
        if (xmlBytes is null){
            return null;
        }

        return xmlBytes;
    }

    public static T? DeserializeXml<T>(string xmlStr)
    {
        if (string.IsNullOrWhiteSpace(xmlStr))
        {
            return default;
        }

        // Surrounding whitespace is trimmed first, because text ahead of an XML declaration makes
        // the reader fail.
        return DeserializeXmlBytes<T>(System.Text.Encoding.UTF8.GetBytes(xmlStr.Trim()));
    }

    public static T? DeserializeXmlBytes<T>(byte[] xmlBytes)
    {
        T returnValue = default;

        if (xmlBytes is null){
            return returnValue;
        }
        using (var ms = new MemoryStream(xmlBytes))
        {
            var xmlSerializer = new XmlSerializer(typeof(T));
            // XmlSerializer reports malformed XML with an InvalidOperationException, which is not
            // caught here.
            returnValue = (T?)xmlSerializer.Deserialize(ms);
        }
        return returnValue;
    }

    #endregion
}
