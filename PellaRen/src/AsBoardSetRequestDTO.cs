/*
 * Save request for an AsBoard record adding a detail DML type, a duplicate-handling choice, a
 * file-delete flag that starts true, and a list of files that defaults to empty.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class AsBoardSetRequestDTO : SetRequestBaseDTO<AsBoard>
{
    public BoardDmlDetailType BoardDmlDetailType { get; set; }
    public AsDupProcess AsDupProcess { get; set; }

    // =======================
    // FILE 정보
    // =========================
    public bool IsDeleteFiles { get; set; } = true;
    public IEnumerable<AsBoardFile> ReqAsBoardFileList { get; set; } = Enumerable.Empty<AsBoardFile>();
}
