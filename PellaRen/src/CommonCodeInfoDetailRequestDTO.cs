/*
 * Looks up one common code by the MstIndex and MstCode strings, both null by default.
 */
namespace PellaRen
{
    public class CommonCodeInfoDetailRequestDTO
    {
        public string MstIndex { get; set; }
        public string MstCode { get; set; }
        public CommonCodeInfoDetailRequestDTO()
        {
        }
    }
}
