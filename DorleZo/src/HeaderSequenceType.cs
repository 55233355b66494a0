/*
 * Lists value kinds for header sequences; NONE is the zero default.
 */
namespace DorleZo;


public enum HeaderSequenceType
{
    NONE,
    STRING,
    INT,
    DOUBLE,
    DATE,
    TIME,
    DATETIME,
    DATETIME_AS_LINES,
    DATETIME_AS_WEEK,
}
