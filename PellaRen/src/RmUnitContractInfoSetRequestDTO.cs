/*
 * Single-item set request for one RmUnitUploadInfo, plus a file given as DbFileData bytes, a
 * DbFileName and a DbFileType.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class RmUnitContractInfoSetRequestDTO : SetRequestSingleBaseDto<RmUnitUploadInfo>
    {
        public byte[] DbFileData { get; set; }
        public string DbFileName { get; set; }
        public AttatchedFileType DbFileType { get; set; }
        public RmUnitContractInfoSetRequestDTO()
        {
        }
    }
}
