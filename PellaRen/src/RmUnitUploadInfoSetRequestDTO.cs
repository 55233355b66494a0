/*
 * Set request over RmUnitUploadRow items that bundles upload settings with two files. The settings
 * are a company id, delivery, display, ISP comm and protocol types, CommInterval, CommChargeId and
 * three DateTime values, each DateTime.MinValue until set.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen
{
    public class RmUnitUploadInfoSetRequestDTO : SetRequestBaseDTO<RmUnitUploadRow>
    {
        public int CompanyId { get; set; }
        public DeliveryMethod DeliveryMethod { get; set; }
        public DisplayType DisplayType { get; set; }
        public IspCommType IspCommType { get; set; }
        public ProtocolType ProtocolType { get; set; }
        public int CommInterval { get; set; }
        public int CommChargeId { get; set; }
        public DateTime ContractStartDateTime { get; set; }
        public DateTime ContractEndDateTime { get; set; }
        public DateTime DefectExpirationDateTime { get; set; }
        public byte[] FileData { get; set; }
        public string FileName { get; set; }
        public AttatchedFileType FileType { get; set; }

        /// <summary>
        /// A second file, separate from FileData, with its own name and type; both byte arrays
        /// start null.
        /// </summary>
        public byte[] DbFileData { get; set; }
        public string DbFileName { get; set; }
        public AttatchedFileType DbFileType { get; set; }
        public RmUnitUploadInfoSetRequestDTO()
        {
        }
    }
}
