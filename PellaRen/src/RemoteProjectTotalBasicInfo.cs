/*
 * Summarises a remote reading project: contract and due dates, contracted versus registered counts
 * with a rate, and optional contact names and phone numbers for the manager, sales, and field
 * staff.
 */
namespace PellaRen;

public class RemoteProjectTotalBasicInfo
{
    public DateTime ContractDateTime { get; set; }
    public DateTime CompleteDueDateTime { get; set; }
    public int ContractCount { get; set; }
    public int RegisterCount { get; set; }
    /// <summary>
    /// RegisterRate is stored as given; nothing here computes it from the two counts.
    /// </summary>
    public decimal RegisterRate { get; set; }
    public string? ManagerDepartment { get; set; }
    public string? ManagerName { get; set; }
    public string? ManagerTelNo { get; set; }
    public string? SalesManagerName { get; set; }
    public string? SalesManagerTelNo { get; set; }
    public string? FieldManagerName { get; set; }
    public string? FieldManagerTelNo { get; set; }
}
