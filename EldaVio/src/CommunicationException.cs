/*
 * Declares an empty internal class that has no members.
 */
namespace EldaVio;

internal class CommunicationException
{
}
