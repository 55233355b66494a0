using LanvoRix;

namespace PellaRen
{
    // 사용자 시간별 통합 미터 데이터 생성 처리 로그
    [Table("WTV01HH_HIS_DATA")]
    public class HisHourlyData : BaseModel
    {
        /// <summary>
        /// This is a job log that inherits BaseModel rather than BaseHis, so it lacks the save and
        /// update audit columns.
        /// </summary>
        [Column("BASE_DAY")]
        public string BaseDay { get; set; } = null!;
        // 기준시간(00~23)
        [Column("BASE_HOUR")]
        public string BaseHour { get; set; } = null!;
        [Column("DATA_KIND")]
        // 생성시간별 미터 데이터 : HIS_DATA, 생성 시간별 미터 부가데이터 = HIS_ADD_DATA, 생성 시간별 통합미터 데이터 : FINAL_DATA
        public string DataKind { get; set; } = null!;
        [Column("INSERT_COUNT")]
        public int InsertCount { get; set; }
        [Column("UPDATE_COUNT")]
        public int UpdateCount { get; set; }
        [Column("NOTE")]
        public string? Note { get; set; }
        /// <summary>
        /// These are declared nullable but set to null!, so a new instance starts with both values
        /// null.
        /// </summary>
        [Column("START_DT")]
        public string? StartDt { get; set; } = null!;
        [Column("END_DT")]
        public string? EndDt { get; set; } = null!;

    }
}
