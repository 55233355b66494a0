using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 해지 유닛 리스트 정보 모델
    /// </summary>
    public class TerminatedRmUnitData : TargetInfo
    {
        /// <summary>
        /// RM 유닛 키
        /// </summary>
        [Column("RM_UNIT_KEY")]
        public string RmUnitKey { get; set; }

        /// <summary>
        /// 폐기 기준 일시
        /// </summary>
        [Column("Disposal_BASE_DT")]
        public string DisposalBaseDt { get; set; }

        /// <summary>
        /// 폐기 관리 구분
        /// </summary>
        [Column("Disposal_MNG_TYPE")]
        public MngType DisposalMngType { get; set; }

        /// <summary>
        /// 폐기 관리 사유
        /// </summary>
        [Column("Disposal_MNG_REASON")]
        public string? DisposalMngReason { get; set; }

        /// <summary>
        /// 폐기 관리 비고
        /// </summary>
        [Column("Disposal_MNG_NOTE")]
        public string? DisposalMngNote { get; set; }

        /// <summary>
        /// 폐기 등록자 이름
        /// </summary>
        [Column("Disposal_REGISTER_USER")]
        public string DisposalUserName { get; set; }

        /// <summary>
        /// 폐기 등록자 시퀀스 ID
        /// </summary>
        [Column("Disposal_REGISTER_USR_SEQ_ID")]
        public int DisposalUserSeqId { get; set; }

        /// <summary>
        /// 폐기 등록자 정보
        /// </summary>
        public UserBasicData? DisposalRegisterUserInfo { get; set; }

        /// <summary>
        /// 해지 기준 일시
        /// </summary>
        [Column("Termination_BASE_DT")]
        public string TerminationBaseDt { get; set; }

        /// <summary>
        /// 해지 관리 사유
        /// </summary>
        [Column("Termination_MNG_REASON")]
        public string? TerminationMngReason { get; set; }

        /// <summary>
        /// 해지 관리 비고
        /// </summary>
        [Column("Termination_MNG_NOTE")]
        public string? TerminationMngNote { get; set; }

        /// <summary>
        /// 해지 등록자 이름
        /// </summary>
        [Column("Termination_REGISTER_USER")]
        public string TerminationUserName { get; set; }

        /// <summary>
        /// 해지 등록자 사용자 시퀀스 ID
        /// </summary>
        [Column("Termination_REGISTER_USR_SEQ_ID")]
        public int TerminationUserSeqId { get; set; }

        /// <summary>
        /// 해지 등록자 정보
        /// </summary>
        public UserBasicData? TerminationRegisterUserInfo { get; set; }
    }
}
