using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 대상 정보
    /// </summary>
    public class TargetInfo
    {
        #region 프로퍼티
        /// <summary>
        /// 번호
        /// </summary>
        public int Idx { get; set; }
        /// <summary>
        /// 수용가 프로젝트 매핑 이력 정보
        /// </summary>
        public HisProjectSuyonggaMap HisProjectSuyonggaMap { get; set; }
        /// <summary>
        /// 프로젝트 계약사 매핑 이력 정보
        /// </summary>
        public HisProjectCompanyMap HisProjectCompanyMap { get; set; }
        /// <summary>
        /// 프로젝트 계약사 매핑 이력 정보 - 계량기의 시공 담당 계약사
        /// </summary>
        public HisProjectCompanyMap HisProjectCompanyMapForMeter { get; set; }
        /// <summary>
        /// 수용가 정보
        /// </summary>
        public SuyonggaInfo SuyonggaInfo { get; set; }
        /// <summary>
        /// 계량기 정보
        /// </summary>
        public MeterUnitInfo MeterUnitInfo { get; set; }
        /// <summary>
        /// RM 유닛 정보
        /// </summary>
        public RmUnitInfo RmUnitInfo { get; set; }
        /// <summary>
        /// 사업소 정보
        /// </summary>
        public DivisionInfo DivisionInfo { get; set; }
        /// <summary>
        /// 프로젝트 정보
        /// </summary>
        public HisProject HisProject { get; set; }
        /// <summary>
        /// 계약사 정보
        /// </summary>
        public CompanyInfo CompanyInfo { get; set; }
        /// <summary>
        /// 시공팀 정보
        /// </summary>
        public MeterManInfo MeterManInfo { get; set; }
        /// <summary>
        /// 자치구 코드 정보
        /// </summary>
        public MeterGuDefine MeterGuDefine { get; set; }
        /// <summary>
        /// RM 유닛 관련 모델(제조사 > 제품명)
        /// </summary>
        public ModelInfo ModelInfo { get; set; }
        /// <summary>
        /// 계량기 작업 진행 이력 내용
        /// </summary>
        public string MeterUnitJobHisMemo { get; set; }
        /// <summary>
        /// 설치 작업 결과 이력 정보
        /// </summary>
        public MeterUnitInstallResult MeterUnitInstallResult { get; set; }
        /// <summary>
        /// 업체 구분
        /// </summary>
        public CompanyType CompanyType { get; set; }
        /// <summary>
        /// 계약 요금 정보
        /// </summary>
        public CommCharge CommCharge { get; set; }
        /// <summary>
        /// RM 작업 배정 Dictionary
        /// </summary>
        public Dictionary<int, HisProjectSuyonggaAlloc> RmWorkAllocDic { get; set; }
        /// <summary>
        /// 계량기 작업 배정 리스트
        /// </summary>
        public List<UserBasicData> MeterWorkAllocList { get; set; }
        /// <summary>
        /// 수용가관리 기본 정보
        /// </summary>
        public HisSuyonggaMaintenance HisSuyonggaMaintenance { get; set; }
        /// <summary>
        /// 수용가관리 썸네일 정보
        /// </summary>
        public HisSuyonggaMaintenanceThumb HisSuyonggaMaintenanceThumb { get; set; }
        /// <summary>
        /// 수용가관리 동결 정보
        /// </summary>
        public HisSuyonggaMaintenanceMeterFreezing? HisSuyonggaMaintenanceMeterFreezing { get; set; }
        /// <summary>
        /// RM 유닛 관리 이력 정보
        /// </summary>
        public HisRmMaintenance? HisRmMaintenance { get; set; }
        /// <summary>
        /// RM 유닛 회수 이력 정보
        /// </summary>
        public HisRmUnitRecall HisRmUnitRecall { get; set; }
        /// <summary>
        /// RM 유닛 조인 정보(계량기 이력에서)
        /// </summary>
        public HisMeterSuyonggaMap HisMeterSuyonggaMap { get; set; }
        /// <summary>
        /// RM 유닛 설치 중지 정보
        /// </summary>
        public SuyonggaRmProhibit SuyonggaRmProhibit { get; set; }
        /// <summary>
        /// AS 게시판 정보 리스트
        /// </summary>
        public List<AsBoard> ReqAsBoardList { get; set; } = new List<AsBoard>();
        /// <summary>
        /// AS 게시판 정보
        /// </summary>
        public AsBoard ReplyAsBoard { get; set; }
        /// <summary>
        /// 비고 정보
        /// </summary>
        public SuyonggaNote SuyonggaNote { get; set; }
        /// <summary>
        /// 비고 썸네일 정보
        /// </summary>
        public SuyonggaNoteThumb SuyonggaNoteThumb { get; set; }
        /// <summary>
        /// 수용가 관심정보 그룹 Mapping
        /// </summary>
        public SuyonggaUserFavoritesGroup SuyonggaUserFavoritesGroup { get; set; }
        /// <summary>
        /// RM 유닛 정보(IMEI ID 기준) - 개통취소 엑셀 추출용
        /// </summary>
        public RmUnitCancelExportInfo RmUnitCancelExportInfo { get; set; }
        /// <summary>
        /// 지역 및 자치구 코드 (LOC_TYPE, GU_CODE, NAME)
        /// </summary>
        public LocGovCodeInfo LocGovCodeInfo { get; set; }
        /// <summary>
        /// 지역 및 자치구 코드 (LOC_TYPE, GU_CODE, NAME) - 두번 참조 시 필드 이름 다르게 맵핑
        /// </summary>
        public LocGovCodeInfo? BLocGovCodeInfo { get; set; }
        /// <summary>
        /// 동리 코드 (동리코드 및 법정동 코드)
        /// </summary>
        public BlockInfo BlockInfo { get; set; }
        /// <summary>
        /// 통 코드 (지역코드 및 법정동 코드)
        /// </summary>
        public BlockInfo SmallBlockInfo { get; set; }
        /// <summary>
        /// 시도 코드
        /// </summary>
        public CommonCodeInfo CityCdInfo { get; set; }
        /// <summary>
        /// This flag sits with no doc comment. It is a plain settable bool like the other Is*
        /// flags, defaulting to false until something sets it.
        /// </summary>
        public bool IsJojungCodeSuyClosure { get; set; }
        /// <summary>
        /// 원격검침 계량기여부 확인
        /// </summary>
        public bool IsMeterTypeAmr { get; set; }
        /// <summary>
        /// 수용가에 배정된(계량기 RM 작업 영역) 작업을 가지고 있는지 확인된 결과
        /// </summary>
        public bool IsAllocatedTask { get; set; }
        /// <summary>
        /// 교체할 RM 유닛 수용가 SIGUN 코드 필터에 참조
        /// </summary>
        public RmTargetChangeType RmTargetChangeType { get; set; }
        /// <summary>
        /// 경보/점검/정상 타입에 따른 상태구분
        /// </summary>
        public TargetAlarmStatus TargetAlarmStatus { get; set; }
        /// <summary>
        /// RM 작업자 회원사 정보
        /// </summary>
        public CompanyInfo RmAsCompanyInfo { get; set; }
        /// <summary>
        /// 계량기 작업자 회원사 정보
        /// </summary>
        public CompanyInfo MeterAsCompanyInfo { get; set; }
        /// <summary>
        /// 지역 계량기 교체 이력 정보
        /// </summary>
        public SuyonggaReRegist SuyonggaReRegist { get; set; }
        #endregion
    }
}
