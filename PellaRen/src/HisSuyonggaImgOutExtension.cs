/*
 * Extends TargetInfo with both image mapping records; either may be null.
 */
using LanvoRix;

namespace PellaRen;

public class HisSuyonggaImgOutExtension : TargetInfo
{
    public HisSuyonggaImgOut? HisSuyonggaImgOut { get; set; }

    public HisSuyonggaImgOut2? HisSuyonggaImgOut2 { get; set; }
}
