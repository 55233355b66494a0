/*
 * Image-output history result carrying HisSuyonggaImgOutExtension rows.
 */
using EldaVio;

namespace PellaRen
{
    public class CompletionMngGetHisCompletionImgListResponseDTO : GetResponseBaseDTO<HisSuyonggaImgOutExtension>
    {
    }
}
