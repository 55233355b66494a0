/*
 * Data formats JSON, XML, TXT and CSV, numbered 0–3, with JSON as the default.
 */
namespace LanvoRix;


public enum CommDataType
{
    JSON = 0,
    XML = 1,
    TXT = 2,
    CSV = 3
}
