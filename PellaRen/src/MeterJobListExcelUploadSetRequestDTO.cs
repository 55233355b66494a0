/*
 * Upload payload of SuyonggaUploadInfo items, with an IsExceptSuyClosure switch.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MeterJobListExcelUploadSetRequestDTO: SetRequestBaseDTO<SuyonggaUploadInfo>
    {
        public bool IsExceptSuyClosure { get; set; }
    }
}
