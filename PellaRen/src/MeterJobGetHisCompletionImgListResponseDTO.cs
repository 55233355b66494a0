/*
 * Rows are HisSuyonggaImgOutExtension items; nothing is added to the base response.
 */
using LanvoRix;
using EldaVio;
using Newtonsoft.Json;

namespace PellaRen
{
    public class MeterJobGetHisCompletionImgListResponseDTO: GetResponseBaseDTO<HisSuyonggaImgOutExtension>
    {        
    }
}
