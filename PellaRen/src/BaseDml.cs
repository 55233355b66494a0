using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// DML이 수행되는 테이블의 기본 컬럼 만들어 놓은 것. 테이블 모델클래스에서 상속해서 사용함.
    /// </summary>
    public abstract class BaseDml : BaseDmlInsert
    {

        /// <summary>
        /// 마지막 수정일
        /// </summary>
        [Column("LAST_UPDUSR_DT")]
        public string? LastUpdateDt { get; set; }


        /// <summary>
        /// 최종 수정자 일련번호
        /// </summary>
        [Column("LAST_UPDUSR_SEQ_ID")]
        public int LastUpdateUserSeqId { get; set; } = default;


        /// <summary>
        /// 최종 수정자
        /// </summary>
        [Column("LAST_UPDUSR_ID")]
        public string? LastUpdateUser { get; set; }


        /// <summary>
        /// Not mapped. It is filled with the updating user's details when they are loaded, and is
        /// otherwise null.
        /// </summary>
        public UserBasicData? LastUpdateUserInfo { get; set; }
    }

}
