using System;
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// RM 유닛 설치 정보 모델
    /// </summary>
    public class RmUnitInstallInfo
    {
        /// <summary>
        /// RM 유닛 키
        /// </summary>
        public string RmUnitKey { get; set; }
        
        /// <summary>
        /// 교체 전 RM 유닛 키
        /// </summary>
        public string BeforeRmUnitKey { get; set; }
        /// <summary>
        /// 표기 구분 불일치 여부
        /// </summary>
        public bool DisplayTypeMismatchYn { get; set; }
        /// <summary>
        /// 계량기 일련번호 불일치 여부
        /// </summary>
        public bool MeterSerialNoMismatchYn { get; set; }
        /// <summary>
        /// RM 표시구분
        /// </summary>
        public DisplayType WorkDisplayType { get; set; }
        /// <summary>
        /// 작업의뢰 - 작업번호
        /// </summary>
        public string WorkOrder { get; set; }
        /// <summary>
        /// 설치 - RM 표기구분
        /// </summary>
        public DisplayType InstallDisplayType { get; set; }
        /// <summary>
        /// 일치/불일치/결측/정보없음 - 표기구분
        /// </summary>
        public MisMatchType DisplayTypeMisMatch { get; set; }
        /// <summary>
        /// 설치 - RM 수신 TOTAL 데이터
        /// </summary>
        public string RcvTotalData { get; set; }
        /// <summary>
        /// 설치 - RM 수신일시
        /// </summary>
        public DateTime? RcvDt { get; set; }
        /// <summary>
        /// 설치 - 계량기 검침일시
        /// </summary>
        public DateTime? MeterDt { get; set; }
        /// <summary>
        /// 설치 - 테스트일시
        /// </summary>
        public DateTime? TestDt { get; set; }
        /// <summary>
        /// 설치 - 테스트 결과 검침값
        /// </summary>
        public double? TestResultMeterValue { get; set; }
        /// <summary>
        /// 설치 - 입력한 검침값
        /// </summary>
        public double? InputMeterValue { get; set; }
        /// <summary>
        /// 설치 - 수용가계량기 일련번호
        /// </summary>
        public string SuyMeterSerialNo { get; set; }
        /// <summary>
        /// 설치 - 시험필증 일련번호
        /// </summary>
        public string TestMeterSerialNo { get; set; }
        /// <summary>
        /// 일치/불일치/결측/정보없음 여부 - 계량기 일련번호
        /// </summary>
        public MisMatchType MeterSerialNoMisMatch { get; set; }
        /// <summary>
        /// 설치 - 위치전점 GIS좌표 X
        /// </summary>
        public double? OriGisX { get; set; }
        /// <summary>
        /// 설치 - 위치전점 GIS좌표 Y
        /// </summary>
        public double? OriGisY { get; set; }
        /// <summary>
        /// 설치 - 설치점 GIS좌표 X
        /// </summary>
        public double? LastGisX { get; set; }
        /// <summary>
        /// 설치 - 설치점 GIS좌표 Y
        /// </summary>
        public double? LastGisY { get; set; }
        /// <summary>
        /// 설치 - SUYONGGA_INFO 테이블 기준 새로 부여된 최신의 설비번호 또는 제어번호 (위치전점)
        /// </summary>
        public string OriSuyAddr1 { get; set; }
        /// <summary>
        /// 설치 - SUYONGGA_INFO 테이블 기준 새로 부여된 최신의 설비번호 또는 제어번호 (설치점)
        /// </summary>
        public string OriSuyAddr2 { get; set; }
        /// <summary>
        /// 설치 - 설치시 변경된 설비번호 & 제어번호 (위치전점)
        /// </summary>
        public string LastSuyAddr1 { get; set; }
        /// <summary>
        /// 설치 - 설치시 변경된 설비번호 & 제어번호 (설치점)
        /// </summary>
        public string LastSuyAddr2 { get; set; }
        /// <summary>
        /// 상세정보 (제어번호, 설비번호, 비고 등)
        /// </summary>
        public string MngNoteIndex { get; set; }
        /// <summary>
        /// 상세 설치 비고 
        /// </summary>
        public string MngNote { get; set; }
        /// <summary>
        /// 설치 오류 상세 정보
        /// </summary>
        public RmUnitInstallSearchErrorDetails RmUnitInstallSearchErrorDetails { get; set; }
        /// <summary>
        /// RM 시험 결과
        /// </summary>
        public RmUnitTestResultDetail RmUnitTestResultDetail { get; set; }
    }
}
