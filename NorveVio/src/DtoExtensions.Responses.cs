using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using FenteTro.DAO;

namespace NorveVio;

/// <summary>
/// Response DTO -> what the callers of each action read (CommunicationManager.SendMessage hands
/// these to the API methods as DtoDataObject). Set results keep the server's counts; their lists
/// are converted item by item with the record's own converter.
/// </summary>
public static partial class DtoExtensions
{
    #region generic shapes

    /// <summary>
    /// The counts are the server's; each list item goes through convert (the lists are materialized
    /// once, so the view models are not rebuilt on every enumeration).
    /// </summary>
    public static SetResponseBaseDTO<TOut> ToQuarelixSetResponse<TIn, TOut>(this SetResponseBaseDTO<TIn> self, Func<TIn, TOut> convert)
        => new()
        {
            SuccessCount = self.SuccessCount,
            FailCount = self.FailCount,
            SuccessList = self.SuccessList?.Select(convert).ToList() ?? [],
            FailList = self.FailList?.Select(convert).ToList() ?? [],
        };

    public static SetResponseBaseDTO<TOut> ToQuarelixSetResponse<TIn, TOut>(this SetResponseDB<TIn> self, Func<TIn, TOut> convert)
        => new()
        {
            SuccessCount = self.SuccessCount,
            FailCount = self.FailCount,
            SuccessList = self.SuccessList?.Select(convert).ToList() ?? [],
            FailList = self.FailList?.Select(convert).ToList() ?? [],
        };

    /// <summary>
    /// For results whose items carry only keys (or nothing the caller's item type can hold): the
    /// counts are the server's, the lists stay empty.
    /// </summary>
    public static SetResponseBaseDTO<TOut> ToQuarelixSetResponseCounts<TIn, TOut>(this SetResponseBaseDTO<TIn> self)
        => new()
        {
            SuccessCount = self.SuccessCount,
            FailCount = self.FailCount,
        };

    public static SetResponseSingleBaseDto<TOut> ToQuarelixSetResponse<TIn, TOut>(this SetResponseSingleBaseDto<TIn> self, Func<TIn, TOut> convert)
        => new()
        {
            IsSuccess = self.IsSuccess,
            Data = self.Data is null ? default : convert(self.Data),
        };

    public static GetResponseBaseDTO<TOut> ToQuarelixGetResponse<TIn, TOut>(this GetResponseBaseDTO<TIn> self, Func<TIn, TOut> convert)
        => new()
        {
            TotalCount = self.TotalCount,
            FilteredResultCount = self.FilteredResultCount,
            TotalPageCount = self.TotalPageCount,
            PageIndex = self.PageIndex,
            DataList = self.DataList?.Where(i => i != null).Select(convert).ToList() ?? [],
        };

    /// <summary>
    /// A page of the list screens: null records are skipped, the paging values are the server's.
    /// </summary>
    public static PaginationQueryResultItemViewModel<TOut> ToQuarelixPaginationResult<TIn, TOut>(this GetResponseBaseDTO<TIn> self, Func<TIn, TOut> convert)
        => new(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, self.DataList?.Where(i => i != null).Select(convert).ToList() ?? []);

    #endregion generic shapes

    #region 기초정보 / 환경설정

    public static CompanyInfoDtoViewModel ToQuarelixBasicType(this CompanyInfoResponseDTO self) => self.CompanyInfo?.ToQuarelixBasicType();

    public static CompanyInfoDtoViewModel ToQuarelixBasicType(this CompanyTypeDetailResponseDTO self) => self.CompanyType?.ToQuarelixBasicType();

    public static CommonCodeInfoDtoViewModel ToQuarelixBasicType(this CommonCodeInfoDetailResponseDTO self) => self.CommonCodeInfo?.ToQuarelixBasicType();

    public static SetResponseBaseDTO<BookMarkGroupViewModel> ToQuarelixBasicType(this SuyonggaUserFavoritesGroupSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this SuyonggaUserFavoritesMapSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<MenuUserFavoritesDtoViewModel> ToQuarelixBasicType(this MenuUserFavoritesSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<AuthorityItemInfo> ToQuarelixBasicType(this AuthorityInfoSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<UserItemInfo> ToQuarelixBasicType(this UserInfoSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<DivisionInfoDtoViewModel> ToQuarelixBasicType(this DivisionInfoSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<CompanyInfoDtoViewModel> ToQuarelixBasicType(this CompanyInfoSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<CompanyInfoDtoViewModel> ToQuarelixBasicType(this CompanyTypeSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<CommonCodeInfoDtoViewModel> ToQuarelixBasicType(this CommonCodeInfoSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<CommonCodeInfoDtoViewModel> ToQuarelixBasicType(this CommonCodeInfoDeleteSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    /// <summary>
    /// 기술지원 - SQL 실행: the server's counts.
    /// </summary>
    public static TechSupportItemInfo ToQuarelixBasicType(this TechSupportQuerySetResponseDTO self)
        => new() { SuccessCount = self.SuccessCount, FailCount = self.FailCount };

    /// <summary>
    /// 기술지원 - 캐싱 재적재: the counts and the server's message of each cache reloaded or not.
    /// </summary>
    public static TechSupportItemInfo ToQuarelixBasicType(this TechSupportCachingReloadSetResponseDTO self)
        => new() { SuccessCount = self.SuccessCount, FailCount = self.FailCount, SuccessMessageList = self.SuccessList, FailMessageList = self.FailList };

    /// <summary>
    /// 기술지원 - 로그 파일: the file's bytes.
    /// </summary>
    public static TechSupportItemInfo ToQuarelixBasicType(this TechSupportLogDataResponseDTO self)
        => new() { LogData = self.LogFileData?.FileData };

    /// <summary>
    /// 권한/사용자 ID 중복체크: true when the name is already taken.
    /// </summary>
    public static bool? ToQuarelixBasicType(this AuthorityDuplicateResponseDTO self) => self.IsDuplicate;

    public static bool? ToQuarelixBasicType(this UserDuplicateResponseDTO self) => self.IsDuplicate;

    public static SetResponseBaseDTO<HealthAlarmNoticeInfoDtoViewModel> ToQuarelixBasicType(this SetHealthNoticeAlarmResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    #endregion 기초정보 / 환경설정

    #region 사업관리

    public static SetResponseBaseDTO<ProjectCompanyInfoDtoViewModel> ToQuarelixBasicType(this ProjectCompanySetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<ProjectWorkBoardItemDtoViewModel> ToQuarelixBasicType(this ProjectWorkBoardSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<FileInfoViewModel> ToQuarelixBasicType(this ProjectWorkBoardFileSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    #endregion 사업관리

    #region 설치관리

    public static SetResponseBaseDTO<ProjectSuyonggaInfoDtoViewModel> ToQuarelixBasicType(this CompanyInstallStatusPriorityWorkSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this ProjectSuyonggaMngRegiestTargetSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this ProjectSuyonggaMngDeRegiestTargetSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this CompletionMngPerProjectSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this DeCompletionMngPerProjectSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    public static GetResponseBaseDTO<FileInfoViewModel> ToQuarelixBasicType(this CompletionMngGetCompletionImgResponseDTO self) => self.ToQuarelixGetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel> ToQuarelixBasicType(this ChangeInstallReqListSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel> ToQuarelixBasicType(this ChangeInstallApprovalRejectListSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<RemoteUnitInfoDtoViewModel> ToQuarelixBasicType(this CompanyInstallStatusDefectExpirationSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RmJobRegistMngListResponseDTO self) => self.ToQuarelixPaginationResult(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    /// <summary>The company's remote-unit workers, in the worker list the target screens show (the meter one: no authority filter).</summary>
    public static MeterUnitWorkerManRegistStatusDtoViewModel ToQuarelixBasicType(this RmJobWorkersRegistStatusResponseDTO self)
        => new() { MeterJobWorkerStatusInfos = self.DataList.Select(i => new MeterJobWorkerStatusInfo { WorkerInfo = i.WorkerInfo, InCompleteCnt = i.InCompleteCnt }).ToList() };

    #endregion 설치관리

    #region 검침관리

    public static SetResponseSingleBaseDto<MeteringResultItemDtoViewModel> ToQuarelixBasicType(this DirectMeterGumchimDataSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    /// <summary>
    /// 수기검침 기초정보: the billing month (yyyyMM; an unreadable one becomes the Unix epoch, as
    /// the reading converter does) and the previous reading and usage.
    /// </summary>
    public static MeteringResultItemDtoViewModel ToQuarelixBasicType(this DirectMeterGumchimRegistInfoResponseDTO self)
        => new()
        {
            NotificationMonth = self.NotificationMonth.TryParseExtractWithFormat("yyyyMM") ?? DateTime.UnixEpoch,
            PreMeteringValue = self.BeforeMeterValue,
            PreMeteringUsage = self.BeforeUsagedValue,
        };

    public static DateTimeRangeInfo ToQuarelixBasicType(this DirectMeterGumchimFromToDateResponseDTO self)
        => new() { FromDateTime = self.FromDateTime, ToDateTime = self.ToDateTime };

    public static SetResponseBaseDTO<MeteringSnsNotificationHistoryInfoDtoViewModel> ToQuarelixBasicType(this GumchimSnsAlarmTargetSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<object> ToQuarelixBasicType(this GumchimSnsAlarmSetResponseDTO self) => self.ToQuarelixSetResponse(i => (object)i.ToQuarelixBasicType());

    /// <summary>
    /// 월과금 통지일 갱신: the server's counts (its items are notice cells, not the callers' ints).
    /// </summary>
    public static SetResponseBaseDTO<int> ToQuarelixBasicType(this SuyonggaMeterModNotiDateSetResponseDTO self) => self.ToQuarelixSetResponseCounts<SuyonggaMeterModNotiDateCell, int>();

    #endregion 검침관리

    #region 통신관리

    public static double? ToQuarelixBasicType(this CommunicationSuddenDropThresholdResponseDTO self) => self.SuddenDropThreshold;

    /// <summary>
    /// The threshold save: the server's counts (its items are untyped).
    /// </summary>
    public static SetResponseBaseDTO<CommunicationStatusSharpDeclineViewModel> ToQuarelixBasicType(this CommunicationSuddenDropThresholdSetResponseDTO self) => self.ToQuarelixSetResponseCounts<object, CommunicationStatusSharpDeclineViewModel>();

    #endregion 통신관리

    #region 유지관리

    public static SetResponseBaseDTO<DeviceAlarmExceptSettingItemDtoViewModel> ToQuarelixBasicType(this DeviceAlarmExceptSettingSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<SuyonggaMemoDtoViewModel> ToQuarelixBasicType(this SuyonggaNoteSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static GetResponseBaseDTO<SuyonggaMemoDtoViewModel> ToQuarelixBasicType(this SuyonggaNoteDetailResponseDTO self) => self.ToQuarelixGetResponse(i => i.ToQuarelixBasicType());

    public static GetResponseBaseDTO<FileInfoViewModel> ToQuarelixBasicType(this SuyonggaNoteFileListResponseDTO self) => self.ToQuarelixGetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<AfterServiceItemDtoViewModel> ToQuarelixBasicType(this AsBoardSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<WorkBoardItemDtoViewModel> ToQuarelixBasicType(this WorkBoardSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static AfterServiceItemDtoViewModel ToQuarelixBasicType(this AsBoardDetailResponseDTO self) => self.AsBoard?.ToQuarelixBasicType();

    public static GetResponseBaseDTO<FileInfoViewModel> ToQuarelixBasicType(this AsBoardFileListResponseDTO self) => self.ToQuarelixGetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<AbnormalUsageCriteriaItemDtoViewModel> ToQuarelixBasicType(this AbnormalThresSettingSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<AbnormalUsageCriteriaItemExceptDtoViewModel> ToQuarelixBasicType(this AbnormalThresSettingExceptSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<FileInfoViewModel> ToQuarelixBasicType(this ProjectMaintenanceFileSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel> ToQuarelixBasicType(this AsStatusSnsAlarmTargetSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel> ToQuarelixBasicType(this AsStatusSnsAlarmSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static CommAnomalyASRegisterAutoSetItemDtoViewModel ToQuarelixBasicType(this AsBoardAutoReceptSettingResponseDTO self) => self.AsBoardAutoReceptSetting?.ToQuarelixBasicType();

    public static SetResponseSingleBaseDto<CommAnomalyASRegisterAutoSetItemDtoViewModel> ToQuarelixBasicType(this AsBoardAutoReceptSettingSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<ASGranAutoSetItemDtoViewModel> ToQuarelixBasicType(this AsBoardAutoApprovalSettingSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<FileInfoViewModel> ToQuarelixBasicType(this SuyonggaMaintenanceBoardFileListSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    /// <summary>
    /// 유지관리/AS업체관리 - 유지관리 정보 등록/수정/삭제: each project company saved, as the AS-company row
    /// the screen lists.
    /// </summary>
    public static SetResponseBaseDTO<ASCompanyProjectCompanyInfoDtoViewModel> ToQuarelixASCompanyProjectCompanyType(this SetResponseBaseDTO<HisProjectCompanyMap> self)
        => self.ToQuarelixSetResponse(i => new ASCompanyProjectCompanyInfoDtoViewModel() { ProjectCompanyInfo = i?.ToQuarelixBasicType() });

    #endregion 유지관리

    #region 단말기자산관리

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this CancelRmUnitInfoInstallResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this CancelRmUnitInfoRegistrationResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this DisposeRmUnitInfoUselessResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this DisposeRmUnitInfoLostResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RollbackInstallCancelRmUnitInfoSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RollbackDisposeCancelRmUnitInfoSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

    /// <summary>
    /// 회수등록: each unit recalled, as the customer row the screens list (only its remote unit is
    /// known).
    /// </summary>
    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RmUnitRecallSetResponseDTO self)
        => self.ToQuarelixSetResponse(i => new SuyonggaTotalInfoDtoViewModel() { RemoteUnitInfo = i?.ToQuarelixBasicType() });

    /// <summary>
    /// 통신비 단가 추가/수정/삭제: each unit-cost entry saved.
    /// </summary>
    public static SetResponseBaseDTO<CommunicationUnitCostManagementDtoViewModel> ToQuarelixBasicType(this CommChargeSetResponseDTO self)
        => self.ToQuarelixSetResponse(i => new CommunicationUnitCostManagementDtoViewModel()
        {
            CommunicationUnitCostItemName = i.ContractName,
            IspType = i.IspType,
            CommType = i.CommType,
            IspCommType = i.IspCommType,
            UnitCost = i.Comm_Charge,
            ReferenceSource = i.Source,
        });

    /// <summary>
    /// 통신해지 요청 파일 업로드 / 해지처리 / 계약정보 등록: the server's counts (its items are files,
    /// export rows and one upload record, none of them a customer row).
    /// </summary>
    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RmUnitCancelUploadInfoSetResponseDTO self) => self.ToQuarelixSetResponseCounts<RmUnitCancelExportFile, SuyonggaTotalInfoDtoViewModel>();

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RmUnitCancelExportSetResponseDTO self) => self.ToQuarelixSetResponseCounts<RmUnitCancelExportRowInfo, SuyonggaTotalInfoDtoViewModel>();

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RmUnitContractInfoSetResponseDTO self)
        => new() { SuccessCount = self.IsSuccess ? 1 : 0, FailCount = self.IsSuccess ? 0 : 1 };

    #endregion 단말기자산관리

    #region 계량기자산관리

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterUnitRegistAndExportManagementSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    /// <summary>
    /// 작업자 등록/해제: the server's counts (its items are customer keys).
    /// </summary>
    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterJobRegistWorkersSetResponseDTO self) => self.ToQuarelixSetResponseCounts<string, SuyonggaTotalInfoDtoViewModel>();

    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterJobDeRegistWorkersSetResponseDTO self) => self.ToQuarelixSetResponseCounts<string, SuyonggaTotalInfoDtoViewModel>();

    /// <summary>
    /// 작업자간 대상 이관: the server's counts (its items are ids).
    /// </summary>
    public static SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterJobWorkerCopySetResponseDTO self) => self.ToQuarelixSetResponseCounts<int, SuyonggaTotalInfoDtoViewModel>();

    public static SetResponseBaseDTO<MeterUnitInstallInfoDtoViewModel> ToQuarelixBasicType(this MeterJobInfoSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static GetResponseBaseDTO<FileInfoViewModel> ToQuarelixBasicType(this MeterJobGetCompletionImgResponseDTO self) => self.ToQuarelixGetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel> ToQuarelixBasicType(this ChangeJobReqListSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel> ToQuarelixBasicType(this ChangeJobApprovalRejectListSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel> ToQuarelixBasicType(this SuyonggaLinkSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel> ToQuarelixBasicType(this SuyonggaDeLinkSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    public static SetResponseSingleBaseDto<ReRegistSiteInfoItemDtoViewModel> ToQuarelixBasicType(this SuyonggaReRegistSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    /// <summary>
    /// 현장정보 재등록 통지일 변경: the server's counts (its items are keys).
    /// </summary>
    public static SetResponseBaseDTO<int> ToQuarelixBasicType(this SuyonggaReRegistModNotiDateSetResponseDTO self) => self.ToQuarelixSetResponseCounts<string, int>();

    public static SetResponseSingleBaseDto<MeterUnitWorkResultModifyItemDtoViewModel> ToQuarelixBasicType(this ChangeMeterJobSetResponseDTO self) => self.ToQuarelixSetResponse(i => i.ToQuarelixBasicType());

    #endregion 계량기자산관리
}
