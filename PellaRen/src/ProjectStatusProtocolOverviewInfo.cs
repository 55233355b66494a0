using LanvoRix;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 프로토콜별 현황 개요 정보
    /// </summary>
    public class ProjectStatusProtocolOverviewInfo
    {
        #region 프로퍼티
        /// <summary>
        /// 번호
        /// </summary>
        public int RowNumber { get; set; }
        /// <summary>
        /// 프로토콜 종류
        /// </summary>
        public ProtocolType ProtocolType { get; set; }
        /// <summary>
        /// 통신사
        /// </summary>
        public IEnumerable<IspCommType> IspCommTypeList { get; set; } = Enumerable.Empty<IspCommType>();
        /// <summary>
        /// RM계약사 리스트
        /// </summary>
        public List<string> RmUnitCompanyList { get; set; } = new List<string>();
        /// <summary>
        /// RM계약사명 정보
        /// </summary>
        public string? RmUnitCompanyInfo
        {
            // Computed on every read from RmUnitCompanyList and never stored, so any change to the
            // list shows up on the next read. The setter is absent, so this value cannot be
            // assigned or bound back.
            get
            {
                // An empty list yields an empty string rather than null, so callers can display
                // the result without a null check.
                if (RmUnitCompanyList.IsNullOrEmpty())
                {
                    return "";
                }
                else
                {
                    // Only the first two company names are shown, and the rest are summed into a
                    // count suffix to keep the cell short. For example, five companies A through E
                    // give "A,B 외3개".
                    if (RmUnitCompanyList.Count > 2)
                    {
                        // Take(2) keeps list order, so the two names shown depend on the order the
                        // list was filled in.
                        return string.Join(",", RmUnitCompanyList.Take(2)) + $" 외{RmUnitCompanyList.Count - 2}개";
                    }

                    // With one or two entries every name is joined by a comma and no suffix is
                    // added, for example "A,B".
                    return string.Join(",", RmUnitCompanyList);

                }
            }
        }
        /// <summary>
        /// RM유닛 재고 대수
        /// </summary>
        public int RmUnitAssetCnt { get; set; }
        /// <summary>
        /// 예약 대수
        /// </summary>
        public int ReserveCnt { get; set; }
        /// <summary>
        /// 예약 대수 비율
        /// </summary>
        public double ReservePer { get; set; }
        /// <summary>
        /// 운영 대수
        /// </summary>
        public int OperationCnt { get; set; }
        /// <summary>
        /// 운영 대수 비율
        /// </summary>
        public double OperationPer { get; set; }
        /// <summary>
        /// 해지(폐기) 대수
        /// </summary>
        public int DisposeCnt { get; set; }
        /// <summary>
        /// 해지(폐기) 대수 비율
        /// </summary>
        public double DisposePer { get; set; }
        /// <summary>
        /// 개통취소 대수
        /// </summary>
        public int UnsubscribeCnt { get; set; }
        /// <summary>
        /// 개통취소대수 비율
        /// </summary>
        public double UnsubscribePer { get; set; }
        /// <summary>
        /// 프로토콜 사양서 다운로드 링크
        /// </summary>
        public string? ProtocolSpecDownloadUrl { get; set; }
        /// <summary>
        /// RM 유닛 제조사별 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> RmUnitVendorStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        /// <summary>
        /// 통신사 프로토콜별 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> IspCommTypeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        /// <summary>
        /// 프로젝트별 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> ProjectStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        /// <summary>
        /// 통신사 설치 현황
        /// </summary>
        public IEnumerable<ItemStatusInfo> CommStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
        #endregion
    }
}
