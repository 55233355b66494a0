namespace PellaRen
{
    /// <summary>
    /// Requests one maintenance image by file key.
    /// </summary>
    public class MobileSuyonggaIMaintenanceImgRequestDTO
    {
        /// <summary>
        /// file key - 수용가 유지보수 이력 이미지
        /// </summary>
        public string FileKey { get; set; }
    }
}
