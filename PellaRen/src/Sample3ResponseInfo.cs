/*
 * An empty class with no base type and no members; it carries nothing.
 */
namespace PellaRen;
public class Sample3ResponseInfo
{
}
