/*
 * Response carrying one AS board file.
 */
namespace PellaRen
{
    public class MobileRemoteManagementAsBoardFileResponseDTO
    {
        public AsBoardFile AsBoardFile { get; set; }
    }
}
