/*
 * Result rows are HisSuyonggaMaintenanceImgExtension items; no members are added.
 */
using LanvoRix;
using EldaVio;
using Newtonsoft.Json;

namespace PellaRen
{
    public class MeterJobGetCompletionImgResponseDTO: GetResponseBaseDTO<HisSuyonggaMaintenanceImgExtension>
    {        
    }
}
