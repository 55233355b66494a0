using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Work board save; BoardDmlType tells which DML action applies.
    /// </summary>
    public class MobileWorkBoardListSetRequestDTO : SetRequestBaseDTO<WorkBoard>
    {

        /// <summary>
        /// 게시판관리 DML시 구분하기위한 DmlType
        /// </summary>
        public BoardDmlDetailType BoardDmlType { get; set; }
    }
}
