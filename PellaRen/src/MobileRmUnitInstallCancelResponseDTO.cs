/*
 * Cancel details for an RM unit install. It carries the unit with its project and companies, AS
 * worker contact, and display, serial, communication and protocol settings. It also records who
 * cancelled the install and why, and the recall state and location.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileRmUnitInstallCancelResponseDTO
    {
        public string RmUnitKey { get; set; }

        public string ProjectName { get; set; }

        public string CompanyName { get; set; }

        public string RmCompanyName { get; set; }

        public string AsCompanyName { get; set; }

        public string AsWorkerName { get; set; }

        public string AsWorkerPhone { get; set; }

        public DisplayType DisplayType { get; set; }

        public string SerialNo { get; set; }

        public IspCommType IspCommType { get; set; }

        public ProtocolType ProtocolType { get; set; }

        public string ImeiUuid { get; set; }

        /// <summary>
        /// Nullable, so an unset cancel time is null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? InstallCancelDateTime { get; set; }

        public string InstallCancelCompanyName { get; set; }

        public string InstallCancelWorkerName { get; set; }

        public string InstallCancelWorkerId { get; set; }

        public string InstallCancelReason { get; set; }

        public IsRmUnitRecall IsRmUnitRecall { get; set; }

        public string RecallLocation { get; set; }

        public string RecallLocationNote { get; set; }
    }
}
