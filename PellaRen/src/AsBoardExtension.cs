using LanvoRix;

namespace PellaRen
{
    [Table("WTIAS_BOARD_TB")]
    public class AsBoardExtension : AsBoard
    {
        /// <summary>
        /// Members below carry no Column attribute, so they hold joined or computed values rather
        /// than WTIAS_BOARD_TB columns.
        /// </summary>
        public TargetInfo? TargetInfo { get; set; }
        public string? ReqContentDisplay { get; set; }
        public string? ReplyContentDisplay { get; set; }
        public AsWorkDivision AsWorkDivision { get; set; }
        public int? CompletePeriodDays { get; set; }
        public string? LastJobDt { get; set; }
        public string? LastJobInfo { get; set; }
        /// <summary>
        /// Defaults to MngType.NONE so an unset last job has a defined value.
        /// </summary>
        public MngType LastJobMngType { get; set; } = MngType.NONE;
    }
}
