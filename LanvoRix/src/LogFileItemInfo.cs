using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 로그 파일 정보를 담는 클래스
    /// </summary>
    public class LogFileItemInfo
    {
        /// <summary>
        /// Describes one log file: name, byte size, times and log type.
        /// </summary>
        public LogFileItemInfo()
        {
            
        }

        /// <summary>
        /// 파일명
        /// </summary>
        public string? FileName { get; set; }

        /// <summary>
        /// 파일 크기 (바이트 단위)
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// 파일 크기를 사람이 읽기 쉬운 형태로 표시 (MB 단위로 변환)
        /// </summary>
        public string DisplayFileSize
        {
            // Integer division cuts off the fraction: 1,572,864 bytes gives "1 MB", and anything
            // under 1,048,576 bytes but above zero shows "0 MB".
            get
            {
                // 파일이 없는 경우 "-" 반환
                if (FileSize == 0)
                {
                    // Zero bytes is shown as "-", the same as a missing file.
                    return "-";
                }

                // 바이트(B) → 킬로바이트(KB) → 메가바이트(MB) 단위로 변환
                long temp = (FileSize / 1024) / 1024;

                // MB 단위로 표시
                return $"{temp} MB";
            }
        }

        /// <summary>
        /// 파일 생성 날짜 및 시간
        /// </summary>
        public DateTime CreateDateTime { get; set; }

        /// <summary>
        /// 파일 수정 날짜 및 시간
        /// </summary>
        public DateTime UpdateDateTime { get; set; }

        /// <summary>
        /// Type of log this file belongs to.
        /// </summary>
        public LogSelectType LogSelectType { get; set; }
    }
}
