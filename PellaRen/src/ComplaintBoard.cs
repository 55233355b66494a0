using LanvoRix;
using System.Collections.Generic;
using System.Linq;


namespace PellaRen
{
    /// <summary>
    /// 민원게시판
    /// </summary>
    [Table("WTICOMPLAINT_BOARD_TB")]
    public class ComplaintBoard : BaseDml
    {

        #region properties

        // 민원게시판 고유 ID
        [Column("COMPLAINT_BOARD_ID")]
        public int ComplaintBoardId { get; set; }

        // 민원게시판 키(UUID)
        [Column("COMPLAINT_BOARD_KEY")]
        public string ComplaintBoardKey { get; set; }

        // 대상지 키
        [Column("SUY_PK_MAIN")]
        public string SuyPkMain { get; set; }

        // 민원 실보안건(1:단순문의, 2:시공/자재문의, 3:보안문의)
        [Column("COMPLAINT_ITEM_TYPE")]
        public ComplaintItemType ComplaintItemType { get; set; }

        // 민원상태 (0:요청, 1:접수, 2:완료)
        [Column("COMPLAINT_STTUS")]
        public ComplaintStatus ComplaintStatus { get; set; }

        // 업체 ID
        [Column("COMPANY_ID")]
        public int CompanyId { get; set; }

        // 계량기 유저 ID
        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }

        // 요청 고유 키(민원접수 row의 Key)
        [Column("REQ_KEY")]
        public string ReqKey { get; set; }

        // 요청 상세 내용
        [Column("REQ_CONTENT")]
        public string ReqContent { get; set; }

        // 요청자 ID
        [Column("REQ_USR_SEQ_ID")]
        public int ReqUserSeqId { get; set; }

        // 요청 일시
        [Column("REQ_DT")]
        public string ReqDt { get; set; }

        // 답변 고유 키 (요청 row의 Key)
        [Column("REPLY_KEY")]
        public string ReplyKey { get; set; }

        // 답변 내용
        [Column("REPLY_CONTENT")]
        public string ReplyContent { get; set; }

        // 답변자 ID
        [Column("REPLY_USR_SEQ_ID")]
        public int ReplyUserSeqId { get; set; }

        // 답변 일시
        [Column("REPLY_DT")]
        public string ReplyDt { get; set; }

        #endregion properties

        #region relation

        // 업체 정보
        public CompanyInfo CompanyInfo { get; set; }

        // 요청자 정보
        public UserBasicData ReqUserInfo { get; set; }

        // 답변자 정보
        public UserBasicData ReplyUserInfo { get; set; }

        #endregion relation

        #region relation - file

        // 요청 첨부파일 정보
        public ComplaintBoardFileInfo ReqComplaintBoardFileInfo { get; set; }

        // 답변 첨부파일 정보
        public ComplaintBoardFileInfo ReplyComplaintBoardFileInfo { get; set; }

        // 요청 첨부파일 리스트
        public IEnumerable<ComplaintBoardFile> ReqComplaintBoardFileList { get; set; } = Enumerable.Empty<ComplaintBoardFile>();

        // 답변 첨부파일 리스트
        public IEnumerable<ComplaintBoardFile> ReplyComplaintBoardFileList { get; set; } = Enumerable.Empty<ComplaintBoardFile>();

        #endregion relation - file
    }

    /// <summary>
    /// WTICOMPLAINT_BOARD_TB를 사용하는 민원게시판 확장 모델(관련 정보를 포함)
    /// </summary>
    /// <remarks>ComplaintBoard를 상속받아 사용</remarks>
    [Table("WTICOMPLAINT_BOARD_TB")]
    public class ComplaintBoardExtension : ComplaintBoard
    {

        #region extension - target info

        /// <summary>
        /// 질문 대상지 추가 정보(장소, 맵 핀(핀 종류, 핀 번호(인덱스)), 계량기 상태 등의 정보)
        /// </summary>
        public TargetInfo TargetInfo { get; set; }

        #endregion extension - target info

        #region extension - content

        /// <summary>
        /// ReqContent에 대한 디스플레이용 처리 결과 문자열(처리값 없을 경우 처리 이전 값과 같음)
        /// </summary>
        public string ReqContentDisplay { get; set; }

        /// <summary>
        /// ReplyContent에 대한 디스플레이용 처리 결과 문자열(처리값 없을 경우 처리 이전 값과 같음)
        /// </summary>
        public string ReplyContentDisplay { get; set; }

        #endregion extension - content
    }
}
