/*
 * Holds a technical-support result: free text or a DataTable, a status and message, success, fail,
 * total and filtered counts, the matching message lists, and log file details with their packed
 * bytes. No count is derived from the lists here.
 */
using System.Data;

namespace LanvoRix
{
    public class TechSupportItemInfo
    {
        public TechSupportItemInfo()
        {
            
        }

        public string? TextData { get; set; }
        public DataTable? ResultDataTable { get; set; }

        public string? Status { get; set; }
        public string? Message { get; set; }
        public int SuccessCount { get; set; }
        public int FailCount { get; set; }
        public IEnumerable<string>? SuccessMessageList { get; set; }
        public IEnumerable<string>? FailMessageList { get; set; }
        public int TotalCount { get; set; }
        public int FilteredResultCount { get; set; }

        public IEnumerable<LogFileItemInfo>? LogFileList { get; set; }  // 로그 파일들의 정보 리스트
        public byte[]? LogData { get; set; }  // 모든 로그 파일을 압축하여 얻은 바이트 배열 데이터
    }
}
