/*
 * Names one uploaded file by an UploadKey string and an int FileSeq.
 */
namespace PellaRen
{
    public class RmUnitUploadFileRequestDTO
    {
        public string UploadKey { get; set; }
        public int FileSeq { get; set; }
        public RmUnitUploadFileRequestDTO()
        {
        }
    }
}
