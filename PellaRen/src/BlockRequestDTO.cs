using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Looks up blocks or block groups within one division.
    /// </summary>
    public  class BlockRequestDTO : GetRequestBaseDTO
    {
        public int DivisionId { get; set; }

        /// <summary>
        /// 블록그룹 조회일 때 : LanvoRix.BlockType.LargeGroup를 선택
        /// 블록조회일 때 : LanvoRix.BlockType.Block를 선택
        /// </summary>
        public BlockType BlockSearchType { get; set; }
    }
}
