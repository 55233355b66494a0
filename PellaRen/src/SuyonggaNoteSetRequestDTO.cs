/*
 * Set request of SuyonggaNote items with an attached file list that starts empty. IsDeleteFiles is
 * true unless a caller clears it.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class SuyonggaNoteSetRequestDTO : SetRequestBaseDTO<SuyonggaNote>
{
    public bool IsDeleteFiles { get; set; } = true;
    public IEnumerable<SuyonggaNoteFile> SuyonggaNoteFileList { get; set; } = Enumerable.Empty<SuyonggaNoteFile>();
}
