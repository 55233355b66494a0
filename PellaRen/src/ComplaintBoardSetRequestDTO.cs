/*
 * Save request for a ComplaintBoard record with a detail DML type, a file-delete flag that starts
 * true, and a file list that defaults to empty.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class ComplaintBoardSetRequestDTO : SetRequestBaseDTO<ComplaintBoard>
{
    public BoardDmlDetailType BoardDmlDetailType { get; set; }

    // =======================
    // FILE 정보
    // =========================
    public bool IsDeleteFiles { get; set; } = true;
    public IEnumerable<ComplaintBoardFile> ReqComplaintBoardFileList { get; set; } = Enumerable.Empty<ComplaintBoardFile>();
}
