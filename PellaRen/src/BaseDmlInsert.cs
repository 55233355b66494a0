using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// DML이 수행되는 테이블의 기본 컬럼 만들어 놓은 것. 단 입력 수행 컬럼만 정의한다.
    /// </summary>
    public abstract class BaseDmlInsert : BaseModel
    {
        /// <summary>
        /// 등록일
        /// </summary>
        [Column("REGISTER_DT")]
        public string? RegisterDt { get; set; }


        /// <summary>
        /// 등록자 일련번호
        /// </summary>
        [Column("REGISTER_USR_SEQ_ID")]
        public int RegisterUserSeqId { get; set; } = default;


        /// <summary>
        /// 등록자
        /// </summary>
        [Column("REGISTER_USER")]
        public string? RegisterUser { get; set; }

        /// <summary>
        /// Not mapped. It is filled with the registering user's details when they are loaded, and
        /// is otherwise null.
        /// </summary>
        public UserBasicData? RegisterUserInfo { get; set; }
    }
}
