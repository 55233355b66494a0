/*
 * Holds three integer counts with column names; unlike most models here, it inherits no base class
 * or audit columns.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIAS_BOARD_TB")]
    public class AsBoardStatus
    {
        [Column("STACK_READY_COUNT")]
        public int StackReadyCount { get; set; }
        [Column("STACK_PROCESSING_COUNT")]
        public int StackProcessingCount { get; set; }
        [Column("NEW_COUNT")]
        public int NewCount { get; set; }
    }
}
