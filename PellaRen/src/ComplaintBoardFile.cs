using LanvoRix;

namespace PellaRen
{
    #region 첨부파일 관련

    /// <summary>
    /// 민원게시판 첨부파일 모델 (Insert, Update, Delete에 사용)
    /// </summary>
    [Table("WTICOMPLAINT_BOARD_FILE_TB")]
    public class ComplaintBoardFile : AbsFile
    {

        #region properties

        // 복합키((민원)문의 게시판 KEY) => 중복 등록이 되면 안됨
        // 다른 Key들은 AbsFile에 정의되어 있음
        [Column("COMPLAINT_REQ_REPLY_KEY")]
        public string ComplaintReqReplyBoardKey { get; set; }

        #endregion properties

        /* 기본 생성자 */
        public ComplaintBoardFile() { }
    }

    /// <summary>
    /// 민원게시판 첨부파일 정보(업로드 정보 모델, 여러 테이블 Join으로 화면에 표시할 파일 정보를 가질 때 사용)
    /// </summary>
    [Table("WTICOMPLAINT_BOARD_FILE_INFO_TB")]
    public class ComplaintBoardFileInfo : AbsFileInfo
    {

        #region properties

        // 복합키((민원)문의 게시판 KEY)
        // 다른 Key들은 AbsFile에 정의되어 있음
        [Column("COMPLAINT_REQ_REPLY_KEY")]
        public string ComplaintReqReplyBoardKey { get; set; }

        #endregion properties

        /* 기본 생성자 */
        public ComplaintBoardFileInfo() { }
    }
    #endregion
}
