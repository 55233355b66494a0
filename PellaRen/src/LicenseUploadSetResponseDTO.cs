/*
 * Upload outcome with an IsSuccess flag and a SuccessCount, false and 0 by default.
 */
namespace PellaRen
{
    public class LicenseUploadSetResponseDTO
    {
        public bool IsSuccess { get; set; }
        public int SuccessCount { get; set; }
        public LicenseUploadSetResponseDTO()
        {
        }
    }
}
