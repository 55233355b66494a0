/*
 * Converts service response DTOs for remote-unit registration, upload verification,
 * communication-rate overruns, cancellation review and communication charges into screen view
 * models, plus one reverse mapping that builds an upload-list request from the current query
 * filter. For paged responses, the total count, page count and page index are copied unchanged
 * into PaginationQueryResultItemViewModel, and each row is converted by a per-item extension
 * method. The row sequences handed over are deferred LINQ queries, so those per-item conversions
 * run whenever the sequences are enumerated, not when these methods return.
 */
using LanvoRix;
using EldaVio;
using PellaRen;
using DorleZo;

namespace NorveVio;

public static partial class DtoExtensions
{
	/// <summary>
	/// 통신 초과 RM-Unit 관리
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this OverCommRateRmUnitManagementResponseDTO self)
	{

		// Each of the five filter lists maps a FilterStatusInfo to a selectable item the same way:
		// checked state, IsMarking as the highlight, Cnt1 as the shown value, and the source item
		// as payload. The first three take their label from the DESCRIPTION display attribute of
		// ItemId cast to an enum, while projects and companies use ItemName.
		var filterIspCommTypes = self.IspCommTypeList.Select(i =>
				new SelectableItemViewModel<FilterStatusInfo>(
					((IspCommType)i.ItemId).GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.DESCRIPTION),
					i.IsChecked,
					i,
					isHighlighted: i.IsMarking,
					itemValue: i.Cnt1)
			);

		var filterCommOverRates = self.CommOverRateList.Select(i =>
				new SelectableItemViewModel<FilterStatusInfo>(
					((CommOverRate)i.ItemId).GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.DESCRIPTION),
					i.IsChecked,
					i,
					isHighlighted: i.IsMarking,
					itemValue: i.Cnt1)
			);

		var filterCommStatus = self.CommStatusOverTimeList.Select(i =>
				new SelectableItemViewModel<FilterStatusInfo>(
					((CommStatusOverTime)i.ItemId).GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.DESCRIPTION),
					i.IsChecked,
					i,
					isHighlighted: i.IsMarking,
					itemValue: i.Cnt1)
			);

		var filterProjects = self.ProjectList.Select(i =>
				new SelectableItemViewModel<FilterStatusInfo>(
					i.ItemName,
					i.IsChecked,
					i,
					isHighlighted: i.IsMarking,
					itemValue: i.Cnt1)
			);

		var filterCompanies = self.CompanyList.Select(i =>
				new SelectableItemViewModel<FilterStatusInfo>(
					i.ItemName,
					i.IsChecked,
					i,
					isHighlighted: i.IsMarking,
					itemValue: i.Cnt1)
			);

		// The filter lists ride along as AttachedData, so the filter panel and the grid are filled
		// from the same response.
		var attachedData = new ExcessiveRetransmissionRmUnitManagementDtoViewModel
		{
			IspCommTypeList = filterIspCommTypes,
			CommOverRateList = filterCommOverRates,
			CommStatusOverTimeList = filterCommStatus,
			ProjectList = filterProjects,
			CompanyList = filterCompanies
		};

		// Rows are dropped after conversion when RemoteUnitInfo is null, but totalItemsCount still
		// reports FilteredResultCount; for example, 20 rows with 2 nulls give 18 items against an
		// unchanged total.
		var rowData = self.DataList
			.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType())
			.Where(i => i.RemoteUnitInfo != null);

		return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(
			totalItemsCount: self.FilteredResultCount,
			totalPagesCount: self.TotalPageCount,
			currentPageIndex: self.PageIndex,
			items: rowData)
		{
			AttachedData = attachedData
		};
	}

	/// <summary>
	/// 원격검침기 신규등록 - 업로드 결과
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static NewRemoteUnitRegistDtoViewModel ToQuarelixBasicType(this RmUnitUploadInfoSetResponseDTO self)
	{
		// RegistRequestCount is the number of rows in VerificationResult, not the sum of the
		// success and error counts; 10 rows give 10 even when only 7 passed.
		return new NewRemoteUnitRegistDtoViewModel
		{
			VerificationSuccessCount = self.VerificationSuccessCount,		// 정합 성공 건수
			OverlapErrorCount = self.DuplicateErrorCount,					// 중복 오류 건수
			TypeErrorCount = self.FormatErrorCount,							// 타입 오류 건수
			VerificationResult = self.VerificationResult,					// 정합 결과 목록
			RegistRequestCount = self.VerificationResult.Count,				// 등록 요청 건수
			UploadKey = self.UploadKey,										// 업로드키
			IsVerification = true											// 파일 첨부 후 버튼을 클릭했을 시, 무조건 검증 절차를 타기 때문에, 그 여부를 날림
		};
	}

	/// <summary>
	/// 원격검침기 신규등록 - 업로드 정합 결과(검증 후, 응답 결과)
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static NewRemoteUnitRegistResultDtoViewModel ToQuarelixBasicType(this RmUnitInfoSetResponseDTO self)
	{

		// Only the request count, success flag and message are carried over, with Message renamed
		// to ResultMessage.
		return new NewRemoteUnitRegistResultDtoViewModel
		{
			RequestCount = self.RequestCount,
			IsSuccess = self.IsSuccess,
			ResultMessage = self.Message
		};
	}

	/// <summary>
	/// 원격검침기 신규등록 - 업로드 한행 정합 결과
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static NewRemoteUnitRegistDtoViewModel ToQuarelixBasicType(this RmUnitUploadRowInfoListResponseDTO self)
	{
		// Only VerificationResult is set, materialized with ToList, and IsVerification is not set
		// here, unlike the upload-result overload; the counts and upload key keep whatever the
		// view model initializes them to.
		return new NewRemoteUnitRegistDtoViewModel
		{
			VerificationResult = self.DataList.ToList(),
		};
	}

	/// <summary>
	/// 폐국관리 - 검침기 별 통신비용 관리
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static PaginationQueryResultItemViewModel<CommChargeInfoDtoViewModel> ToQuarelixBasicType(this CommChargeListResponseDTO self)
	{
		// viewmodel 초기화
		IEnumerable<CommChargeInfoDtoViewModel> commChargeInfoDtoViewModelList = Enumerable.Empty<CommChargeInfoDtoViewModel>();

		// CommChargeKey가 null이 아닌 항목만 가진 리스트 생성
		var commChargeExtensionListWithKey = self.DataList.Where(i =>
				i != null &&
				!string.IsNullOrWhiteSpace(i.CommChargeKey)
			);

		// 항목이 0개가 아닐 때 CommChargeInfoViewModel 매핑 -> viewmodel 리스트에 할당
		if (commChargeExtensionListWithKey.Any())
		{
			// Where and Select are deferred, so the null and blank-key filter is evaluated once by
			// Any above and again each time items is enumerated. When no keyed row exists, the
			// empty sequence assigned at the start is returned.
			var items = commChargeExtensionListWithKey.Select(i => i.ToQuarelixBasicType());
			if (!items.IsNullOrEmpty())
			{
				commChargeInfoDtoViewModelList = items;
			}
		}

		// 결과 반환
		return new(
			totalItemsCount: self.FilteredResultCount,
			self.TotalPageCount,
			self.PageIndex,
			commChargeInfoDtoViewModelList
			);
	}

	/// <summary>
	/// RemoteUnitRegistManagementQueryParameterDtoViewModel → RmUnitUploadInfoListRequestDTO 변환
	/// </summary>
	public static RmUnitUploadInfoListRequestDTO ToCancelDtoType(this RemoteUnitRegistManagementQueryParameterDtoViewModel self)
	{
		// Checked up front because an extension method can be called on a null receiver.
		if (self == null)
			throw new ArgumentNullException(nameof(self));

		// The as cast yields null when the current filter item is a different type, and the !
		// below only silences the compiler, so such a filter fails with NullReferenceException
		// when StartDate is read.
		var filter = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByRemoteUnitRegistManagementDtoViewModel;

		var queryParam = new RmUnitUploadInfoListRequestDTO();

		// 🔹 날짜/작업자
		queryParam.FromDateTime = filter!.StartDate;
		// Only the end date passes through EndOfDay; the start date is used as given.
		queryParam.ToDateTime = filter.EndDate.EndOfDay();
		// Company and ISP type are copied only for a present, non-dummy selection; otherwise those
		// request properties stay at their defaults and that criterion is left unset.
		queryParam.Worker = filter.WorkerName;

		// 🔹 업체 선택
		if (filter.SelectedCompany is not null && filter.SelectedCompany.IsDummy is false)
			queryParam.CompanyId = filter.SelectedCompany.Payload.CompanyId;

		// 🔹 통신사 선택
		if (filter.SelectedIspCommType is not null && filter.SelectedIspCommType.IsDummy is false)
			queryParam.IspCommType = filter.SelectedIspCommType.Payload.IspCommType;

		// 🔹 방식/배송유형
		queryParam.DisplayType = filter.SelectedDisplayType;
		// Display type and delivery method are copied without any check, unlike the company and
		// ISP selections.
		queryParam.DeliveryMethod = filter.SelectedDeliveryType;

		return queryParam;
	}

	/// <summary>
	/// Upload-list rows are converted to remote-unit info without any filtering, and the empty
	/// object initializer adds no attached data.
	/// </summary>
	public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RmUnitUploadInfoListResponseDTO self)
	{
		var rowData = self.DataList.Select(i =>
			i.ToQuarelixBasicRemoteUnitInfoType());
		return new(
			totalItemsCount: self.FilteredResultCount,
			totalPagesCount: self.TotalPageCount,
			currentPageIndex: self.PageIndex,
			items: rowData)
		{

		};
	}


	/// <summary>
	/// 통신비용 추이 분석
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static CommunicationCostTrendAnalysisDtoViewModel ToQuarelixBasicType(this CommChargeTrendResponseDTO self)
	{
		// The three chart data sets are assigned directly, without conversion.
		return new CommunicationCostTrendAnalysisDtoViewModel
		{
			IspCommTypeData = self.IspCommTypeData,
			CommChargeData = self.CommChargeData,
			AssetStatusData = self.AssetStatusData
		};
	}

	/// <summary>
	/// 원격검침기 신규등록 - 통신비 변경 이력
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static CommunicationCostChangeHistoryDtoViewModel ToQuarelixBasicType(this CommChargeChangesResponseDTO self)
	{
		// Each history entry is converted lazily through its own per-entry overload.
		return new CommunicationCostChangeHistoryDtoViewModel
		{
			DataList = self.DataList.Select(c => c.ToQuarelixBasicType())
		};
	}

	/// <summary>
	/// 업로드 파일 다운
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static RemoteUnitUploadInfoDtoViewModel ToQuarelixBasicType(this RmUnitUploadFileResponseDTO self)
	{
		// Flattens the nested RmUnitUploadFile into name, data and type; a null RmUnitUploadFile
		// throws NullReferenceException here.
		return new RemoteUnitUploadInfoDtoViewModel
		{			
			UploadFileName = self.RmUnitUploadFile.FileName,
			FileData = self.RmUnitUploadFile.FileData,
			FileType = self.RmUnitUploadFile.FileType
		};
	}


	/// <summary>
	/// 원격검침기 일괄해지 심의 내역
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RmUnitCancelExportInfoResponseDTO self)
	{
		// The review list and its detail view share the same row conversion and paging fields.
		var rowData = self.DataList.Select(i =>
			i.ToQuarelixBasiSuyonggaTotalInfoType());

		return new(
			totalItemsCount: self.FilteredResultCount,
			totalPagesCount: self.TotalPageCount,
			currentPageIndex: self.PageIndex,
			items: rowData);


	}

	/// <summary>
	/// 원격검침기 일괄해지 심의 내역 상세
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RmUnitCancelExportRowInfoResponseDTO self)
	{		
		var rowData = self.DataList.Select(i =>
			i.ToQuarelixBasiSuyonggaTotalInfoType());

		return new(
			totalItemsCount: self.FilteredResultCount,
			totalPagesCount: self.TotalPageCount,
			currentPageIndex: self.PageIndex,
			items: rowData);
	}



	/// <summary>
	/// 통신관리 통합모니터링 관리 목록 DTO 변환
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static CommunicationManagementOverallDtoViewModel ToQuarelixBasicType(this CommunicationStatusTotalInformationResponseDTO self)
	{
		// With a null self, the null-conditional chain leaves every property null instead of
		// throwing. The guard stops at the summary objects, though, so a present summary with a
		// null inner list makes Select throw ArgumentNullException; only the ISP sudden-drop list
		// is guarded itself. Abnormal receive and meter-reading entries are sorted newest first by
		// LastDateTime and operation entries by ChangeDateTime, while the sudden-drop lists are
		// sorted ascending by company name and ISP type.
		return new CommunicationManagementOverallDtoViewModel
		{
			CommunicationStatistics = self?.CommunicationStatistics,
			CommunicationAlarmContent = self?.CommunicationAlarmContent,
			CommunicationStatisticsSummary = self?.CommunicationStatisticsSummary,
			CommunicationTrendDaily = self?.CommunicationTrendDaily,
			CommunicationTrendHourly = self?.CommunicationTrendHourly,
			CommunicationAbnormalReceive = self?.CommunicationAbnormalSummary?.CommunicationAbnormalReceive.Select(c => c.ToQuarelixBasicType()).OrderByDescending(c => c.LastDateTime),
			CommunicationAbnormalGumchim = self?.CommunicationAbnormalSummary?.CommunicationAbnormalGumchim.Select(c => c.ToQuarelixBasicType()).OrderByDescending(c => c.LastDateTime),
			CommunicationAbnormalOperation = self?.CommunicationAbnormalSummary?.CommunicationAbnormalState.Select(c => c.ToQuarelixBasicType()).OrderByDescending(c => c.ChangeDateTime),
			CommunicationSuddenDropCompanyStatus = self?.CommunicationSuddenDropCompanyStatus?.CommunicationSuddenDropCompany.Select(c => c.ToQuarelixBasicType()).OrderBy(c => c.CompanyName),
			CommunicationSuddenDropIspCommTypeStatus = self?.CommunicationSuddenDropIspCommTypeStatus?.CommunicationSuddenDropIspCommType?.Select(c => c.ToQuarelixBasicType()).OrderBy(c => c.IspCommType)
		};
	}
}
