/*
 * Holds system alarm notices mapped to SYSTEM_ALARM_INFO with the BaseDml audit columns, plus
 * request and response envelopes for reading and writing them. Each record carries the target
 * server and product codes, an importance level and a category, a title, an author and a note, two
 * keyword and URL link pairs, an attachment flag, and issue start and end dates as DateTime. Get
 * requests name a server and a product, while the set envelopes pass SystemAlarmInfoDTO through
 * their generic bases.
 */
using LanvoRix;
using EldaVio;
using System;

namespace MelvaNex
{
    /// <summary>
    /// Unlike the bare get requests for other records, this one carries both filter values, and
    /// both stay settable after construction.
    /// </summary>
    public class GetSystemAlarmRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// Typed as ServerCode to match SystemAlarmInfoDTO.ServerCode, whereas some other records
        /// keep the server code as a string.
        /// </summary>
        public ServerCode ServerCode { get; set; }
        public ProductCode ProductCode { get; set; }
        /// <summary>
        /// The parameterless constructor lets object initializers fill in the two filter values.
        /// </summary>
        public GetSystemAlarmRequestDTO() { }
    }
    /// <summary>
    /// Fixes the response payload type to SystemAlarmInfoDTO and adds no members.
    /// </summary>
    public class GetSystemAlarmResponseDTO : GetResponseBaseDTO<SystemAlarmInfoDTO>
    {
        public GetSystemAlarmResponseDTO() { }
    }

    /// <summary>
    /// Fixes the written record type to SystemAlarmInfoDTO and declares nothing else.
    /// </summary>
    public class SetSystemAlarmRequestDTO : SetRequestBaseDTO<SystemAlarmInfoDTO>
    {
        public SetSystemAlarmRequestDTO() { }
    }

    /// <summary>
    /// Shares the record type of the set request and adds no fields of its own.
    /// </summary>
    public class SetSystemAlarmResponseDTO : SetResponseBaseDTO<SystemAlarmInfoDTO>
    {
        public SetSystemAlarmResponseDTO() { }
    }

    /// <summary>
    /// 시스템 알림 정보 Table: SYSTEM_ALARM_INFO
    /// </summary>
    [Table("SYSTEM_ALARM_INFO")]
    public class SystemAlarmInfoDTO : BaseDml
    {
        /// <summary>
        /// 알림아이디(자동채번)
        /// </summary>
        [Column("ALARM_ID")]
        public int AlarmID { get; set; }
        /// <summary>
        /// 서버코드
        /// </summary>
        [Column("SERVER_CODE")]
        public ServerCode ServerCode { get; set; }
        /// <summary>
        /// 제품코드
        /// </summary>
        [Column("PRODUCT_CODE")]
        public ProductCode ProductCode { get; set; }
        /// <summary>
        /// 중요수준
        /// </summary>
        [Column("IMPORTENT_LEVEL")]
        public NotiLevel ImportentLevel { get; set; }
        /// <summary>
        /// 분류
        /// </summary>
        [Column("CATEGORY")]
        public NotiType Category { get; set; }
        /// <summary>
        /// 타이틀
        /// </summary>
        [Column("TITLE")]
        public string AlarmTitle { get; set; }
        /// <summary>
        /// 저자/출처
        /// </summary>
        [Column("AUTHOR")]
        public string Author { get; set; }
        /// <summary>
        /// 날짜
        /// </summary>
        [Column("ALARM_DATE")]
        public DateTime AlarmDate { get; set; }
        /// <summary>
        /// 비고
        /// </summary>
        [Column("ALARM_NOTE")]
        public string AlarmNote { get; set; }
        /// <summary>
        /// 링크키워드1
        /// </summary>
        [Column("LINK_KEYWORD")]
        public string LinkKeyword { get; set; }
        /// <summary>
        /// 링크URL1
        /// </summary>
        [Column("LINK_URL")]
        public string LinkUrl { get; set; }
        /// <summary>
        /// 링크키워드2
        /// </summary>
        [Column("LINK_KEYWORD_SUB")]
        public string LinkKeywordSub { get; set; }
        /// <summary>
        /// 링크URL2
        /// </summary>
        [Column("LINK_URL_SUB")]
        public string LinkUrlSub { get; set; }
        /// <summary>
        /// 첨부파일여부
        /// </summary>
        [Column("FILE_ATTACHED_YN")]
        public bool FileAttachedYN { get; set; }
        /// <summary>
        /// 시작일
        /// </summary>
        [Column("ISSUE_START_DATE")]
        public DateTime IssueStartDate { get; set; }
        /// <summary>
        /// 종료일
        /// </summary>
        [Column("ISSUE_END_DATE")]
        public DateTime IssueEndDate { get; set; }
    }
}
