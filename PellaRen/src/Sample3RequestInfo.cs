/*
 * An empty class with no base type and no members.
 */
namespace PellaRen;
public class Sample3RequestInfo
{
}
