/*
 * Declares a class with no members.
 */
namespace PellaRen;

public class CommunicationAlarmContent
{
}
