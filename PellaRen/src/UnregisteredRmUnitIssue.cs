/*
 * Carries a single flag for the unregistered remote unit issue.
 */
namespace PellaRen;

public class UnregisteredRmUnitIssue
{
    public bool HasIssue { get; set; }
}
