/*
 * Request for one AS board file, looked up by FileKey.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardFileRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 파일 키
        /// </summary>
        public string FileKey { get; set; }
    }
}
