/*
 * Wraps a single CommonCodeInfo, which stays null until the responder assigns it.
 */
namespace PellaRen
{
    public class CommonCodeInfoDetailResponseDTO
    {
        public CommonCodeInfo CommonCodeInfo { get; set; }
        public CommonCodeInfoDetailResponseDTO()
        {
        }
    }
}
