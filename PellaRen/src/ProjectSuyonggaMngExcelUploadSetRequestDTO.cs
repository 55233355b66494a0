/*
 * Uploads SuyonggaUploadInfo rows, with an IsExceptSuyClosure flag that is false unless set.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngExcelUploadSetRequestDTO : SetRequestBaseDTO<SuyonggaUploadInfo>
    {
        public bool IsExceptSuyClosure { get; set; }
    }
}
