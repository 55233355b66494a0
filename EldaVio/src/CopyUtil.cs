/*
 * Copies an object into another type by turning it into uncompressed JSON bytes and reading them
 * back as the target type.
 */
using System.Text.Json.Serialization;

namespace EldaVio;

public class CopyUtil
{
    public static T2? Copy<T1, T2>(T1 obj)
    {
        // A null source yields default for T2, which is null for reference types.
        if (obj is null)
        {
            return default;
        }

        return SerializeUtil<T2>.DeserializeJsonBytes(SerializeUtil<T1>.SerializeJsonBytes(obj, false), false);
    }
}
