/*
 * Same block levels and values as BlockStep, without Display labels or 전체.
 */
namespace LanvoRix;

public enum CODE__BLOCK_STEP
{
    대블록 = 0,
    중블록 = 1,
    소블록 = 2
}
