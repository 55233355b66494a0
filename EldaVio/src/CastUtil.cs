/*
 * Converts doubles to int by truncating toward zero, with a null double becoming 0.
 */
using Google.Protobuf.WellKnownTypes;

namespace EldaVio;

public class CastUtil
{
    public static int CastInt(double value) => (int)value;
    public static int CastInt(double? value) => (int)(value ?? 0);
}
