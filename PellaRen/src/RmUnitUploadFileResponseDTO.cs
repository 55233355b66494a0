/*
 * Wraps a single RmUnitUploadFile, which stays null until the responder assigns it.
 */
namespace PellaRen
{
    public class RmUnitUploadFileResponseDTO
    {
        public RmUnitUploadFile RmUnitUploadFile { get; set; }
        public RmUnitUploadFileResponseDTO()
        {
        }
    }
}
