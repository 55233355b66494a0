/*
 * Offers the same JSON and XML conversion as MarshalingUtil, but as a generic class, so T is fixed
 * once for each use. The JSON paths try System.Text.Json first and, if it throws, retry with
 * Newtonsoft's JsonConvert, which uses its own default settings. JSON bytes are compressed by
 * default, while the string helpers turn that off. The dispatch methods map Raw and unknown
 * DataType values to empty results or default. CopyUtil relies on both JSON byte methods with
 * compression off.
 */
using LanvoRix;
using Newtonsoft.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace EldaVio;

public class SerializeUtil<T>
{
    /// <summary>
    /// Each closed generic type gets one shared instance, which these methods never change after it
    /// is built.
    /// </summary>
    private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    #region " 單純Serialize/Deserialize "

    public static string Serialize(T obj, DataType dataType)
    {
        switch (dataType)
        {
            case DataType.Raw:
                return string.Empty;
            case DataType.Json:
                return SerializeJson(obj);
            case DataType.Xml:
                return SerializeXml(obj);
            default:
                return string.Empty;
        }
    }

    public static byte[] SerializeBytes(T obj, DataType dataType)
    {
        switch (dataType)
        {
            case DataType.Raw:
                return Array.Empty<byte>();
            case DataType.Json:
                // The default flag applies here, so these JSON bytes come back compressed.
                return SerializeJsonBytes(obj);
            case DataType.Xml:
                return SerializeXmlBytes(obj);
            default:
                return Array.Empty<byte>();
        }
    }

    public static T? Deserialize(string data, DataType dataType)
    {

        switch (dataType)
        {
            case DataType.Raw:
                return default;
            case DataType.Json:
                return DeserializeJson(data);
            case DataType.Xml:
                return DeserializeXml(data);
            default:
                return default;
        }
    }

    public static T? DeserializeBytes(byte[] data, DataType dataType)
    {
        switch (dataType)
        {
            case DataType.Raw:
                return default;
            case DataType.Json:
                // Compressed bytes are expected here, as SerializeBytes produces them.
                return DeserializeJsonBytes(data);
            case DataType.Xml:
                return DeserializeXmlBytes(data);
            default:
                return default;
        }
    }

    #endregion

    #region " JSON "
    /// <summary>
    /// This string is uncompressed JSON text, so it can be passed back through DeserializeJson.
    /// </summary>
    public static string? SerializeJson(T obj)
    {
        var jsonBytes = SerializeJsonBytes(obj, false);
        if (jsonBytes is null)
        {
            return null;
        }
        return System.Text.Encoding.UTF8.GetString(jsonBytes, 0, jsonBytes.Length);
    }

    public static byte[]? SerializeJsonBytes(T obj, bool useCompress = true)
    {
        byte[]? jsonBytes = null;
        try
        {
            // If System.Text.Json throws for any reason, the Newtonsoft fallback writes compact
            // output that keeps null properties, because jsonOptions is not passed to it.
            jsonBytes = System.Text.Json.JsonSerializer.SerializeToUtf8Bytes(obj, jsonOptions);
        }
        catch (Exception)
        {
            var jsonStr = JsonConvert.SerializeObject(obj);
            // If the fallback gives empty or whitespace text, jsonBytes stays null, and that null
            // is still passed to the compress step and then returned.
            if (!string.IsNullOrWhiteSpace(jsonStr))
            {
                jsonBytes = System.Text.Encoding.UTF8.GetBytes(jsonStr);
            }

        }

        if (useCompress)
        {
            jsonBytes = Util.CompressUtil.Compress(jsonBytes);
        }

        return jsonBytes;
    }

    #region " Deserialize "

    /// <summary>
    /// Null, empty or whitespace returns default; other text is read as plain, uncompressed JSON.
    /// </summary>
    public static T? DeserializeJson(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
        {
            return default;
        }

        // Compression is off, so the text must be plain JSON, such as the output of SerializeJson.
        return DeserializeJsonBytes(System.Text.Encoding.UTF8.GetBytes(json), false);
    }

    public static T? DeserializeJsonBytes(byte[] jsonBytes, bool useCompress = true)
    {
        T? returnValue = default;
        if (jsonBytes is null)
        {
            return returnValue;
        }

        if (useCompress)
        {
            // Decompression runs outside the try, so a failure there reaches the caller without
            // the Newtonsoft retry.
            jsonBytes = Util.CompressUtil.Decompress(jsonBytes);
        }
        try
        {
            // On any exception, the same bytes are decoded as UTF-8 and parsed by Newtonsoft,
            // whose property matching also accepts differences in letter case; an error from that
            // second parse reaches the caller.
            returnValue = System.Text.Json.JsonSerializer.Deserialize<T>(jsonBytes, jsonOptions);
        }
        catch (Exception)
        {
            returnValue = JsonConvert.DeserializeObject<T>(System.Text.Encoding.UTF8.GetString(jsonBytes));
        }

        return returnValue;
    }

    #endregion

    #endregion

    #region " XML "

    public static string? SerializeXml(T obj)
    {
        var xmlBytes = SerializeXmlBytes(obj);
        if (xmlBytes is null)
        {
            return null;
        }
        return System.Text.Encoding.UTF8.GetString(xmlBytes, 0, xmlBytes.Length);
    }

    public static byte[]? SerializeXmlBytes(T obj)
    {
        byte[]? xmlBytes = null;
        using (var ms = new MemoryStream())
        {
            // The serializer is built for the declared type T, so a derived object is written
            // according to T's definition.
            var xmlSerializer = new XmlSerializer(typeof(T));
            xmlSerializer.Serialize(ms, obj);
            xmlBytes = ms.ToArray();
        }
        if (xmlBytes is null)
        {
            return null;
        }

        return xmlBytes;
    }

    #region " Deserialize "

    public static T? DeserializeXml(string xmlStr)
    {
        if (string.IsNullOrWhiteSpace(xmlStr))
        {
            return default;
        }

        // Surrounding whitespace is trimmed because text ahead of an XML declaration makes the
        // reader fail.
        return DeserializeXmlBytes(System.Text.Encoding.UTF8.GetBytes(xmlStr.Trim()));
    }

    public static T? DeserializeXmlBytes(byte[] xmlBytes)
    {
        T? returnValue = default;

        if (xmlBytes is null)
        {
            return returnValue;
        }
        using (var ms = new MemoryStream(xmlBytes))
        {
            var xmlSerializer = new XmlSerializer(typeof(T));
            // Malformed XML makes XmlSerializer throw an InvalidOperationException, which is not
            // caught here.
            returnValue = (T?)xmlSerializer.Deserialize(ms);
        }
        return returnValue;
    }

    #endregion

    #endregion
}
