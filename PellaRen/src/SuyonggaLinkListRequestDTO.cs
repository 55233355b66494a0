using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 수용가 연계 리스트 조회 RequestDTO
    /// </summary>
    public class SuyonggaLinkListRequestDTO
    {
        /// <summary>
        /// 수용가 연계 검색 모드 정보
        /// </summary>
        public SuyonggaLinkSearchMode SuyonggaLinkSearchMode { get; set; }

        /// <summary>
        /// 수용가 연계 임시 검색 필터
        /// </summary>
        public SuyonggaLinkSearch TempSuyonggaLinkSearch { get; set; }

        /// <summary>
        /// 수용가 연계 실제 검색 필터
        /// </summary>
        public SuyonggaLinkSearch RealSuyonggaLinkSearch { get; set; }

    }

    /// <summary>
    /// 수용가 연계 검색 필터 SubClass
    /// </summary>
    public class SuyonggaLinkSearch
    {
        /// <summary>
        /// 대상 조회 FromDateTime
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// 대상 조회 ToDateTime
        /// </summary>
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// SectionLocGov Filter
        /// </summary>
        public SectionLocGovType SectionLocGovType { get; set; }

        /// <summary>
        /// UpLocGov  
        /// </summary>
        public string UpLocGovCode { get; set; }

        /// <summary>
        /// 수용가 명칭
        /// </summary>
        public string SuyName { get; set; }

        /// <summary>
        /// 읍 ~ 동 LocGovCode List
        /// </summary>
        public IEnumerable<string> LocGovCodeList { get; set; } = Enumerable.Empty<string>();
    }
}
