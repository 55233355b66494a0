/*
 * Set request of WorkBoard items with a detail DML type and request files. IsDeleteFiles defaults
 * to true and the file list defaults to empty.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;

namespace PellaRen
{
    public class WorkBoardSetRequestDTO : SetRequestBaseDTO<WorkBoard>
    {
        public BoardDmlDetailType BoardDmlDetailType { get; set; }
        public bool IsDeleteFiles { get; set; } = true;
        public IEnumerable<WorkBoardFile> ReqWorkBoardFileList { get; set; }= Enumerable.Empty<WorkBoardFile>();
    }
}
