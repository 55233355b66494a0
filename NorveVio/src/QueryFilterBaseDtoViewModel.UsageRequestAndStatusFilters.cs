/*
 * Holds the filter state for usage, request, device, communication and notification searches as
 * bindable properties on a view model, with every setter going through SetProperty. Option lists
 * are built once, when the object is created, from enum values or fixed text. Multi-select lists
 * keep their checked state on each item and read it back through live queries. Several text
 * filters become dirty flags: a non-blank value sets the flag, and the flag's setter passes a
 * title and the dirty state to UpdateFilterItemStatus unless IsDirtyUpdateImplicitly is true.
 * Follow-up work in a setter runs only when SetProperty returns true for a change, so assigning
 * the same value again triggers nothing.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json.Serialization;

namespace NorveVio
{
	public partial class QueryFilterBaseDtoViewModel: ServiceBaseViewModel
	{
		#region -    공통 수도사업장   -        

		/// <summary>
		/// Trigger flag. Setting it to true when it was false copies the current worker selection
		/// into derived display state; setting it to false only stores the value. Because the work
		/// depends on a change, a second true in a row does nothing, so the flag has to go back to
		/// false before the next refresh.
		/// </summary>
		private bool _isDirtyUpdateBySelectedMeterWorker = false;
		public bool IsDirtyUpdateBySelectedMeterWorker
		{
			get
			{
				return _isDirtyUpdateBySelectedMeterWorker;
			}
			set
			{
				if (SetProperty(ref _isDirtyUpdateBySelectedMeterWorker, value))
				{
					if (_isDirtyUpdateBySelectedMeterWorker)
					{
						// The first selected worker becomes SelectedMeterUnitWorker by matching
						// its UserSeqId against the payloads of MeterUnitWorkerList, unless that
						// worker is a dummy entry. With no match the result is null. Only the
						// first entry is used, even when several workers are selected.
						if (!SelectedMeterUnitWorkerList.IsNullOrEmpty())
						{
							var comappManager = SelectedMeterUnitWorkerList.FirstOrDefault();

							if (comappManager != null && comappManager.IsDummy == false)
							{
								SelectedMeterUnitWorker = MeterUnitWorkerList.Where(c => c.Payload?.UserSeqId == comappManager.UserSeqId).FirstOrDefault();
							}
						}

						// The display list is cleared before the null check, so a null selection
						// leaves it empty rather than holding old names.
						SelectedMeterUnitWorkerListDisplayNameList.Clear();

						if (SelectedMeterUnitWorkerList != null)
						{
							// list is a deferred query, enumerated separately by AddRange and by
							// AggregatedPrint, and each pass reads the selection again. Example:
							// workers named A and B give a display list of the fixed label
							// followed by A and B, a count of 2 and the worker dirty flag set. An
							// empty but non-null selection gives only the label, a count of 0 and
							// the flag cleared.
							IEnumerable<string> list = SelectedMeterUnitWorkerList.Select(i => i.UserName);
							SelectedMeterUnitWorkerListDisplayNameList.Add("작업자");
							SelectedMeterUnitWorkerListDisplayNameList.AddRange(list);


							SelectedMeterUnitWorkerListDisplayName = list.AggregatedPrint();  // UpdateFilterItemStatus 에서 사용하기 때문에 반드시 필요함
							SelectedMeterUnitWorkerListCount = SelectedMeterUnitWorkerList.Count();

							if (!SelectedMeterUnitWorkerList.IsNullOrEmpty())
							{
								IsDirtyBySelectedMeterUnitWorker = true;
							}
							else
							{
								IsDirtyBySelectedMeterUnitWorker = false;
							}
						}
						else
						{
							// A null selection ends the same way as an empty one: no label text,
							// zero count, not dirty.
							SelectedMeterUnitWorkerListDisplayName = null;  // UpdateFilterItemStatus 에서 사용하기 때문에 반드시 필요함
							SelectedMeterUnitWorkerListCount = 0;
							IsDirtyBySelectedMeterUnitWorker = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Dirty state of the worker filter. On a change it sets the label to the same literal it
		/// passes to UpdateFilterItemStatus as the title, or sets the label to null when the flag
		/// is cleared. While IsDirtyUpdateImplicitly is true the label still changes, but no status
		/// update is sent.
		/// </summary>
		private bool _isDirtyBySelectedMeterUnitWorker = false;
		public bool IsDirtyBySelectedMeterUnitWorker
		{
			get
			{
				return _isDirtyBySelectedMeterUnitWorker;
			}
			set
			{
				if (SetProperty(ref _isDirtyBySelectedMeterUnitWorker, value))
				{
					bool dirty = false;
					if (_isDirtyBySelectedMeterUnitWorker)
					{
						IsDirtyBySelectedMeterUnitWorkerDisplayName = "작업자";
						dirty = true;
					}
					else
					{
						IsDirtyBySelectedMeterUnitWorkerDisplayName = null;
						dirty = false;
					}

					if (!IsDirtyUpdateImplicitly)
					{
						UpdateFilterItemStatus(dirty, "작업자");
					}
				}
			}
		}

		/// <summary>
		/// Label for the active worker filter; it is null whenever IsDirtyBySelectedMeterUnitWorker
		/// is false after a change.
		/// </summary>
		private string? _isDirtyBySelectedMeterUnitWorkerDisplayName = null;
		public string? IsDirtyBySelectedMeterUnitWorkerDisplayName
		{
			get
			{
				return _isDirtyBySelectedMeterUnitWorkerDisplayName;
			}
			set
			{
				SetProperty(ref _isDirtyBySelectedMeterUnitWorkerDisplayName, value);
			}
		}


		#endregion  -    공통 수도사업장   - 



		#region -    공통 계산불능   -        

		private string _calculationUnavailableTitle = "계산불능";
		public string CalculationUnavailableTitle
		{
			get
			{
				return _calculationUnavailableTitle;
			}
			set
			{
				SetProperty(ref _calculationUnavailableTitle, value);
			}
		}

		/// <summary>
		/// Built once, at construction, from every UsageCalculationUnavailableType value converted
		/// to its description, in the order Enum.GetValues returns them (ascending underlying
		/// value). The selection below stores one of these strings, not the enum value.
		/// </summary>
		private IEnumerable<string> _calculationUnavailableList = Enum.GetValues<UsageCalculationUnavailableType>().Select(i => i.GetDescription()).ToList();
		public IEnumerable<string> CalculationUnavailableList
		{
			get
			{
				return _calculationUnavailableList;
			}
			set
			{
				SetProperty(ref _calculationUnavailableList, value);
			}
		}

		/// <summary>
		/// Selected description string, or null when nothing is chosen. Unlike the text filters
		/// further down, setting it raises no dirty flag.
		/// </summary>
		private string? _calculationUnavailable;
		public string? CalculationUnavailable
		{
			get
			{
				return _calculationUnavailable;
			}
			set
			{
				SetProperty(ref _calculationUnavailable, value);
			}
		}
		#endregion  -    공통 계산불능   - 


		#region -    공통 증감사용   -        

		/// <summary>
		/// Fixed option texts for the increase/decrease filter; the first entry is the same one
		/// that opens the ratio list. IncreaseDecrease stores the chosen text itself.
		/// </summary>
		private IEnumerable<string> _increaseDecreaseList = new string[] {
			"전체",
			"증",
			"감"
		};
		public IEnumerable<string> IncreaseDecreaseList
		{
			get
			{
				return _increaseDecreaseList;
			}
			set
			{
				SetProperty(ref _increaseDecreaseList, value);
			}
		}

		private string? _increaseDecrease;
		public string? IncreaseDecrease
		{
			get
			{
				return _increaseDecrease;
			}
			set
			{
				SetProperty(ref _increaseDecrease, value);
			}
		}

		/// <summary>
		/// Threshold options stored as display text. The selected value is one of these strings,
		/// and nothing in this class turns them into numbers.
		/// </summary>
		private IEnumerable<string> _increaseDecreaseRatioList = new string[] {
			"전체",
			"10%초과",
			"20%초과",
			"30%초과",
			"40%초과",
			"50%초과",
			"60%초과",
			"70%초과",
			"80%초과"
		};
		public IEnumerable<string> IncreaseDecreaseRatioList
		{
			get
			{
				return _increaseDecreaseRatioList;
			}
			set
			{
				SetProperty(ref _increaseDecreaseRatioList, value);
			}
		}

		private string? _increaseDecreaseRatio;
		public string? IncreaseDecreaseRatio
		{
			get
			{
				return _increaseDecreaseRatio;
			}
			set
			{
				SetProperty(ref _increaseDecreaseRatio, value);
			}
		}

		#endregion  -    공통 증감사용   - 


		#region -    검침틱 품절   -        

		/// <summary>
		/// Fixed option texts for the abnormal-use filter. AbnormalUse holds the chosen text and
		/// AbnormalUseRemark is a separate free-text value; neither sets a dirty flag.
		/// </summary>
		private IEnumerable<string> _abnormalUseList = new string[] {
			"전체",
			"미지정",
			"검침틱",
			"품절",
			"계량",
			"사용구분",
			"1구간",
			"2구간",
			"그외"
		};
		public IEnumerable<string> AbnormalUseList
		{
			get
			{
				return _abnormalUseList;
			}
			set
			{
				SetProperty(ref _abnormalUseList, value);
			}
		}

		private string? _abnormalUse;
		public string? AbnormalUse
		{
			get
			{
				return _abnormalUse;
			}
			set
			{
				SetProperty(ref _abnormalUse, value);
			}
		}

		private string? _abnormalUseRemark;
		public string? AbnormalUseRemark
		{
			get
			{
				return _abnormalUseRemark;
			}
			set
			{
				SetProperty(ref _abnormalUseRemark, value);
			}
		}

		#endregion  -    검침틱 품절   - 


		#region -    상세검침필터     -        

		/// <summary>
		/// These three checkbox flags are independent. Each one is only stored and has no effect on
		/// the other filters or on UpdateFilterItemStatus.
		/// </summary>
		private bool _isSuspiciousLeak = false;
		public bool IsSuspiciousLeak
		{
			get
			{
				return _isSuspiciousLeak;
			}
			set
			{
				SetProperty(ref _isSuspiciousLeak, value);
			}
		}

		private bool _isSuspiciousReflux = false;
		public bool IsSuspiciousReflux
		{
			get
			{
				return _isSuspiciousReflux;
			}
			set
			{
				SetProperty(ref _isSuspiciousReflux, value);
			}
		}

		private bool _isSuspiciousNotUse = false;
		public bool IsSuspiciousNotUse
		{
			get
			{
				return _isSuspiciousNotUse;
			}
			set
			{
				SetProperty(ref _isSuspiciousNotUse, value);
			}
		}

		#endregion  -    상세검침필터     - 


		#region -    공통 작업결과     -        

		private string _requestResultTitle = "작업결과";
		public string RequestResultTitle
		{
			get
			{
				return _requestResultTitle;
			}
			set
			{
				SetProperty(ref _requestResultTitle, value);
			}
		}

		/// <summary>
		/// One unchecked selectable item for each ReqTaskStatus except NONE, labelled with the
		/// enum's display name and carrying the enum value as payload. The checked state lives on
		/// the items, so after the whole collection is replaced through the setter, the checks come
		/// from the new items.
		/// </summary>
		private ObservableCollection<SelectableItemViewModel<ReqTaskStatus>> _requestResultList = new ObservableCollection<SelectableItemViewModel<ReqTaskStatus>>(
			Enum.GetValues<ReqTaskStatus>()
			.Where(i => i != ReqTaskStatus.NONE)
			.Select(i => new SelectableItemViewModel<ReqTaskStatus>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))
		);
		public ObservableCollection<SelectableItemViewModel<ReqTaskStatus>> RequestResultList
		{
			get
			{
				return _requestResultList;
			}
			set
			{
				SetProperty(ref _requestResultList, value);
			}
		}

		/// <summary>
		/// Live query over the items. Each read evaluates IsSelected again, so the result is never
		/// cached and always reflects the latest checks.
		/// </summary>
		public IEnumerable<ReqTaskStatus> SelectedRequestResultList
		{
			get
			{
				return RequestResultList.Where(i => i.IsSelected).Select(i => i.Payload);
			}
		}

		SelectableItemViewModel<ReqTaskStatus>? _selectedRequestResult;
		public SelectableItemViewModel<ReqTaskStatus>? SelectedRequestResult
		{
			get
			{
				return _selectedRequestResult;
			}
			// Works as a refresh: every assignment rebuilds the summary text from all checked
			// items, even when SetProperty reports no change, so assigning the same item again
			// still refreshes the label. Example: with two statuses checked, the label is their
			// two display names combined by AggregatedPrint. With none checked, it is whatever
			// AggregatedPrint returns for an empty sequence.
			set
			{
				SetProperty(ref _selectedRequestResult, value);

				SelectedRequestResultListDisplayName = SelectedRequestResultList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME)).AggregatedPrint();
			}
		}


		private string? _selectedRequestResultListDisplayName;
		public string? SelectedRequestResultListDisplayName
		{
			get
			{
				return _selectedRequestResultListDisplayName;
			}
			set
			{
				SetProperty(ref _selectedRequestResultListDisplayName, value);
			}
		}

		#endregion  -    공통 작업결과     - 


		#region -    공통 요청구분     -        

		private string _requestTypeTitle = "요청구분";
		public string RequestTypeTitle
		{
			get
			{
				return _requestTypeTitle;
			}
			set
			{
				SetProperty(ref _requestTypeTitle, value);
			}
		}

		/// <summary>
		/// Built the same way as the request-result list: every TaskType except NONE, unchecked,
		/// labelled by its display name.
		/// </summary>
		private ObservableCollection<SelectableItemViewModel<TaskType>> _requestTypeList = new ObservableCollection<SelectableItemViewModel<TaskType>>(
			Enum.GetValues<TaskType>()
			.Where(i => i != TaskType.NONE)
			.Select(i => new SelectableItemViewModel<TaskType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))
		);
		public ObservableCollection<SelectableItemViewModel<TaskType>> RequestTypeList
		{
			get
			{
				return _requestTypeList;
			}
			set
			{
				SetProperty(ref _requestTypeList, value);
			}
		}

		/// <summary>
		/// Recomputed on every read from the items' IsSelected state.
		/// </summary>
		public IEnumerable<TaskType> SelectedRequestTypeList
		{
			get
			{
				return RequestTypeList.Where(i => i.IsSelected).Select(i => i.Payload);
			}
		}

		SelectableItemViewModel<TaskType>? _selectedRequestType;
		public SelectableItemViewModel<TaskType>? SelectedRequestType
		{
			get
			{
				return _selectedRequestType;
			}
			set
			{
				// Same refresh rule as SelectedRequestResult: each assignment recomputes
				// SelectedRequestTypeListDisplayName from the checked items, whether or not the
				// value changed.
				SetProperty(ref _selectedRequestType, value);

				SelectedRequestTypeListDisplayName = SelectedRequestTypeList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME)).AggregatedPrint();
			}
		}


		private string? _selectedRequestTypeListDisplayName;
		public string? SelectedRequestTypeListDisplayName
		{
			get
			{
				return _selectedRequestTypeListDisplayName;
			}
			set
			{
				SetProperty(ref _selectedRequestTypeListDisplayName, value);
			}
		}
		#endregion  -    공통 요청구분     - 


		#region -    공통 요청날짜     -        

		private string _requestDateTypeTitle = "요청날짜";
		public string RequestDateTypeTitle
		{
			get
			{
				return _requestDateTypeTitle;
			}
			set
			{
				SetProperty(ref _requestDateTypeTitle, value);
			}
		}

		/// <summary>
		/// Every ReqDateType except NONE, unchecked, labelled by its display name, following the
		/// same pattern as the two lists above.
		/// </summary>
		private ObservableCollection<SelectableItemViewModel<ReqDateType>> _requestDateTypeList = new ObservableCollection<SelectableItemViewModel<ReqDateType>>(
			Enum.GetValues<ReqDateType>()
			.Where(i => i != ReqDateType.NONE)
			.Select(i => new SelectableItemViewModel<ReqDateType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))
		);
		public ObservableCollection<SelectableItemViewModel<ReqDateType>> RequestDateTypeList
		{
			get
			{
				return _requestDateTypeList;
			}
			set
			{
				SetProperty(ref _requestDateTypeList, value);
			}
		}

		public IEnumerable<ReqDateType> SelectedRequestDateTypeList
		{
			get
			{
				return RequestDateTypeList.Where(i => i.IsSelected).Select(i => i.Payload);
			}
		}

		SelectableItemViewModel<ReqDateType>? _selectedRequestDateType;
		public SelectableItemViewModel<ReqDateType>? SelectedRequestDateType
		{
			get
			{
				return _selectedRequestDateType;
			}
			set
			{
				// Each assignment rebuilds the date-type summary from the checked items, including
				// when the same item is assigned again.
				SetProperty(ref _selectedRequestDateType, value);

				SelectedRequestDateTypeListDisplayName = SelectedRequestDateTypeList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME)).AggregatedPrint();
			}
		}


		private string? _selectedRequestDateTypeListDisplayName;
		public string? SelectedRequestDateTypeListDisplayName
		{
			get
			{
				return _selectedRequestDateTypeListDisplayName;
			}
			set
			{
				SetProperty(ref _selectedRequestDateTypeListDisplayName, value);
			}
		}
		#endregion  -    공통 요청날짜     - 


		#region -    공통 요청자     -        

		private string _requesterTitle = "요청자";
		public string RequesterTitle
		{
			get
			{
				return _requesterTitle;
			}
			set
			{
				SetProperty(ref _requesterTitle, value);
			}
		}

		/// <summary>
		/// The requester, organization, request-reason and reject-reason filters are plain bindable
		/// strings; none of them raises a dirty flag or calls UpdateFilterItemStatus.
		/// </summary>
		private string? _requester;

		public string? Requester
		{
			get
			{
				return _requester;
			}
			set
			{
				SetProperty(ref _requester, value);
			}
		}



		#endregion  -    공통 요청자     - 


		#region -    공통 요청기관     -        

		private string _requesterOrganizationTitle = "요청기관";
		public string RequesterOrganizationTitle
		{
			get
			{
				return _requesterOrganizationTitle;
			}
			set
			{
				SetProperty(ref _requesterOrganizationTitle, value);
			}
		}

		private string? _requesterOrganization;

		public string? RequesterOrganization
		{
			get
			{
				return _requesterOrganization;
			}
			set
			{
				SetProperty(ref _requesterOrganization, value);
			}
		}



		#endregion  -    공통 요청기관     - 


		#region -    공통 요청사유     -        

		private string _requestReasonTitle = "요청사유";
		public string RequestReasonTitle
		{
			get
			{
				return _requestReasonTitle;
			}
			set
			{
				SetProperty(ref _requestReasonTitle, value);
			}
		}

		private string? _requestReason;
		public string? RequestReason
		{
			get
			{
				return _requestReason;
			}
			set
			{
				SetProperty(ref _requestReason, value);
			}
		}



		#endregion  -    공통 요청사유     - 

		#region -    공통 반려사유     -        

		private string _rejectReasonTitle = "반려사유";
		public string RejectReasonTitle
		{
			get
			{
				return _rejectReasonTitle;
			}
			set
			{
				SetProperty(ref _rejectReasonTitle, value);
			}
		}

		private string? _rejectReason;
		public string? RejectReason
		{
			get
			{
				return _rejectReason;
			}
			set
			{
				SetProperty(ref _rejectReason, value);
			}
		}

		#endregion  -    공통 반려사유     - 

		#region -    공통 요청종류     -        

		/// <summary>
		/// Request kind stored as free text, separate from the checkable RequestTypeList and its
		/// TaskType payloads.
		/// </summary>
		private string? _requestType;
		public string? RequestType
		{
			get
			{
				return _requestType;
			}
			set
			{
				SetProperty(ref _requestType, value);
			}
		}



		#endregion  -    공통 요청종류     - 


		#region -    공통 요청진행상태     -        
		private string _requestProgressStatusTitle = "진행상태";
		public string RequestProgressStatusTitle
		{
			get
			{
				return _requestProgressStatusTitle;
			}
			set
			{
				SetProperty(ref _requestProgressStatusTitle, value);
			}
		}

		/// <summary>
		/// Descriptions of every ReqProgressStatus except Waiting, built once; the selection is
		/// stored as the description string.
		/// </summary>
		private IEnumerable<string> _requestProgressStatusList = Enum.GetValues<ReqProgressStatus>().Where(i => i != ReqProgressStatus.Waiting).Select(i => i.GetDescription()).ToList();
		public IEnumerable<string> RequestProgressStatusList
		{
			get
			{
				return _requestProgressStatusList;
			}
			set
			{
				SetProperty(ref _requestProgressStatusList, value);
			}
		}

		private string? _requestProgressStatus;
		public string? RequestProgressStatus
		{
			get
			{
				return _requestProgressStatus;
			}
			set
			{
				SetProperty(ref _requestProgressStatus, value);
			}
		}


		#endregion  -    공통 요청진행상태     - 

		/// <summary>
		/// Both authority type and target start as Unknown until assigned.
		/// </summary>
		private AuthorityType _authorityType = AuthorityType.Unknown;

		public AuthorityType AuthorityType
		{
			get
			{
				return _authorityType;
			}
			set
			{
				SetProperty(ref _authorityType, value);
			}
		}

		private AuthorityTarget _authorityTarget = AuthorityTarget.Unknown;

		public AuthorityTarget AuthorityTarget
		{
			get
			{
				return _authorityTarget;
			}
			set
			{
				SetProperty(ref _authorityTarget, value);
			}
		}


		#region -    요금에 수납률 전체, 유수율, 계량기, 통신   -        

		/// <summary>
		/// The three rates start at 0.0 and are stored as given; no range is enforced here.
		/// </summary>
		double _receiveRate = 0.0d;
		/// <summary>
		/// 수납율
		/// </summary>
		public double ReceiveRate
		{
			get
			{
				return _receiveRate;
			}
			set
			{
				SetProperty(ref _receiveRate, value);
			}
		}

		double _meterRate = 0.0d;
		/// <summary>
		/// 유수율
		/// </summary>
		public double MeterRate
		{
			get
			{
				return _meterRate;
			}
			set
			{
				SetProperty(ref _meterRate, value);
			}
		}

		double _commRate = 0.0d;
		/// <summary>
		/// 통신율
		/// </summary>
		public double CommRate
		{
			get
			{
				return _commRate;
			}
			set
			{
				SetProperty(ref _commRate, value);
			}
		}

		#endregion  -    요금에 수납률 전체, 유수율, 계량기, 통신 - 

		#region -    공통 디바이스장애     -        

		private string? _deviceStatusAlarm;
		/// <summary>
		/// 기기상태 알람
		/// </summary>
		public string? DeviceStatusAlarm
		{
			get
			{
				return _deviceStatusAlarm;
			}
			set
			{
				// Any non-blank text marks the device-alarm filter dirty, and null, empty or
				// whitespace clears it. Changing from one non-blank value to another leaves the
				// flag true, so no further status update is sent.
				if (SetProperty(ref _deviceStatusAlarm, value))
				{
					if (string.IsNullOrWhiteSpace(_deviceStatusAlarm))
					{
						IsDirtyByDeviceStatusAlarm = false;
					}
					else
					{
						IsDirtyByDeviceStatusAlarm = true;
					}
				}
			}
		}

		/// <summary>
		/// CompanyDeviceInfoDto 에는 보여주기 추가 연산된 속성이 들어있는게 아니다.  별도 속성 필요!
		/// </summary>

		private bool _isDirtyByDeviceStatusAlarm = false;

		public bool IsDirtyByDeviceStatusAlarm
		{
			get
			{
				return _isDirtyByDeviceStatusAlarm;
			}
			set
			{
				// Reports the change to UpdateFilterItemStatus under the text of
				// Res.common_DeviceStatusAlarm2, and skips the report while
				// IsDirtyUpdateImplicitly is true. The title is read each time the flag changes.
				if (SetProperty(ref _isDirtyByDeviceStatusAlarm, value))
				{
					bool dirty = false;
					var title = Res.common_DeviceStatusAlarm2;
					if (_isDirtyByDeviceStatusAlarm)
					{
						dirty = true;
					}
					else
					{
						dirty = false;
					}

					if (!IsDirtyUpdateImplicitly)
					{
						UpdateFilterItemStatus(dirty, title);
					}
				}
			}
		}

		#endregion  -    공통 디바이스장애     - 

		#region -    공통 검침터짐통합     -        

		private string? _abnormalUsaged;
		/// <summary>
		/// 검침터짐통합(이상사용/검침터짐)
		/// </summary>
		public string? AbnormalUsaged
		{
			get
			{
				return _abnormalUsaged;
			}
			set
			{
				// Same rule as the device alarm: blank text clears the dirty flag and any other
				// text sets it.
				if (SetProperty(ref _abnormalUsaged, value))
				{
					if (string.IsNullOrWhiteSpace(_abnormalUsaged))
					{
						IsDirtyByAbnormalUsaged = false;
					}
					else
					{
						IsDirtyByAbnormalUsaged = true;
					}
				}
			}
		}

		/// <summary>
		/// 사용량 이벤트:  검침 이상(검침틱,검침터짐,2구간검침,비가동전,기타,미지정), 검침 사용량 통계(검침사용량,기중기검침,사용불명,검침틱,정산,투입,사용전중지), 검침기 이벤트(계량기 자유전압)
		/// </summary>
		private bool _isDirtyByAbnormalUsaged = false;

		public bool IsDirtyByAbnormalUsaged
		{
			get
			{
				return _isDirtyByAbnormalUsaged;
			}
			set
			{
				// Reports the same way as the device-alarm flag, under the text of
				// Res.common_AbnormalUsagedAndGumchim.
				if (SetProperty(ref _isDirtyByAbnormalUsaged, value))
				{
					bool dirty = false;
					var title = Res.common_AbnormalUsagedAndGumchim;
					if (_isDirtyByAbnormalUsaged)
					{
						dirty = true;
					}
					else
					{
						dirty = false;
					}

					if (!IsDirtyUpdateImplicitly)
					{
						UpdateFilterItemStatus(dirty, title);
					}
				}
			}
		}

		#endregion  -    공통 검침터짐통합     - 

		#region -    공통 통신테스트     -        
		private string? _communicationStatus;
		/// <summary>
		/// 통신테스트(성공/장애)
		/// </summary>
		public string? CommunicationStatus
		{
			get
			{
				return _communicationStatus;
			}
			set
			{
				// Blank text clears the communication dirty flag and any other text sets it;
				// moving between two non-blank values sends nothing new.
				if (SetProperty(ref _communicationStatus, value))
				{
					if (string.IsNullOrWhiteSpace(_communicationStatus))
					{
						IsDirtyByCommunicationStatus = false;
					}
					else
					{
						IsDirtyByCommunicationStatus = true;
					}
				}
			}
		}

		/// <summary>
		/// 통신테스트 통합(성공/장애)
		/// </summary>
		private bool _isDirtyByCommunicationStatus = false;

		public bool IsDirtyByCommunicationStatus
		{
			get
			{
				return _isDirtyByCommunicationStatus;
			}
			set
			{
				// Reports under the text of Res.common_CommunicationStatusAlarm, unless
				// IsDirtyUpdateImplicitly is true.
				if (SetProperty(ref _isDirtyByCommunicationStatus, value))
				{
					bool dirty = false;
					var title = Res.common_CommunicationStatusAlarm;
					if (_isDirtyByCommunicationStatus)
					{
						dirty = true;
					}
					else
					{
						dirty = false;
					}

					if (!IsDirtyUpdateImplicitly)
					{
						UpdateFilterItemStatus(dirty, title);
					}
				}
			}
		}

		#endregion  -    공통 통신테스트     - 

		#region -    공통 마지막 진단(last_diagnosis)     -        

		/// <summary>
		/// Every value is selectable; the first (최종 수신일시) is the default.
		/// </summary>
		private List<LastDateTimeType> _lastDateTimeTypeList = Enum.GetValues<LastDateTimeType>().ToList();
		/// <summary>
		/// Built once from every LastDateTimeType value; unlike the fault-condition list below, no
		/// value is excluded.
		/// </summary>
		public List<LastDateTimeType> LastDateTimeTypeList
		{
			get
			{
				return _lastDateTimeTypeList;
			}
			set
			{
				SetProperty(ref _lastDateTimeTypeList, value);
			}
		}

		private LastDateTimeType _lastDateTimeType = LastDateTimeType.LastReceiveDateTime;
		public LastDateTimeType LastDateTimeType
		{
			get
			{
				return _lastDateTimeType;
			}
			set
			{
				SetProperty(ref _lastDateTimeType, value);
			}
		}

		#endregion  -    공통 마지막 진단(last_diagnosis)     - 


		#region -    공통 시간단위(timeBased)     -        

		/// <summary>
		/// Every TimeBasedType value is offered, and the selection defaults to BeforeBaseDateTime.
		/// </summary>
		private List<TimeBasedType> _timeBasedTypeList = Enum.GetValues<TimeBasedType>().ToList();
		public List<TimeBasedType> TimeBasedTypeList
		{
			get
			{
				return _timeBasedTypeList;
			}
			set
			{
				SetProperty(ref _timeBasedTypeList, value);
			}
		}

		private TimeBasedType _timeBasedType = TimeBasedType.BeforeBaseDateTime;
		public TimeBasedType TimeBasedType
		{
			get
			{
				return _timeBasedType;
			}
			set
			{
				SetProperty(ref _timeBasedType, value);
			}
		}

		#endregion  -    공통 시간단위(timeBased)     - 


		#region -    공통 금심통신테스트결과(gumChimTestResultType)     -        

		/// <summary>
		/// Every GumChimFaultConditionType except ALL is offered, but the selection starts at ALL.
		/// The initial value is therefore not in the list, and the day-count input starts disabled.
		/// </summary>
		private List<GumChimFaultConditionType> _faucetByCommTestResultTypeList = Enum.GetValues<GumChimFaultConditionType>().Where(i => i != GumChimFaultConditionType.ALL).ToList();
		public List<GumChimFaultConditionType> FaucetByCommTestResultTypeList
		{
			get
			{
				return _faucetByCommTestResultTypeList;
			}
			set
			{
				SetProperty(ref _faucetByCommTestResultTypeList, value);
			}
		}

		private GumChimFaultConditionType _faucetByCommTestResultType = GumChimFaultConditionType.ALL;
		public GumChimFaultConditionType FaucetByCommTestResultType
		{
			get
			{
				return _faucetByCommTestResultType;
			}
			set
			{
				// On a change, sets the day-count rules for the new condition. 정상수전 enables the
				// input with a maximum of 30, 장애수전 enables it with a maximum of 90, and ALL or any
				// other value disables it, raises the maximum to Int32.MaxValue and clears both
				// texts.
				if (SetProperty(ref _faucetByCommTestResultType, value))
				{
					if (_faucetByCommTestResultType == GumChimFaultConditionType.ALL)
					{
						IsFaucetByCommTestResultTypeDayCount = false;
						FaucetByCommTestResultTypeDayMaxCount = Int32.MaxValue;
						FaucetByCommTestResultTypeDayCountDisplay = null;
						FaucetByCommTestResultTypeDayCountTooltip = null;
					}
					else if (_faucetByCommTestResultType == GumChimFaultConditionType.정상수전)
					{
						IsFaucetByCommTestResultTypeDayCount = true;
						FaucetByCommTestResultTypeDayMaxCount = 30;

						// The current count is clamped into the range from
						// FaucetByCommTestResultTypeDayMinCount to the new maximum, checking the
						// maximum first and then the minimum, so the minimum wins if it ever
						// exceeds the maximum. Example: a count of 45 left over from the 90-day
						// mode becomes 30 here; with the default minimum of 0, a count of -3
						// becomes 0.
						if (FaucetByCommTestResultTypeDayCount > FaucetByCommTestResultTypeDayMaxCount)
						{
							FaucetByCommTestResultTypeDayCount = FaucetByCommTestResultTypeDayMaxCount;  // [+N] 등등 넘어서는 Size가 입력될 경우 일단, MaxCount로 Limit 해버리자!
						}
						if (FaucetByCommTestResultTypeDayCount < FaucetByCommTestResultTypeDayMinCount)
						{
							FaucetByCommTestResultTypeDayCount = FaucetByCommTestResultTypeDayMinCount;  // DayMinCount로 Limit 해버리자!
						}

						FaucetByCommTestResultTypeDayCountDisplay = " 일 이내 검침성공(1~30일)";
						FaucetByCommTestResultTypeDayCountTooltip = "최근 지정일 이내, 검침성공 수전\r\n 예시)\r\n - 1일이내: 오늘 지침값 있음\r\n - 3일이내: 오늘 포함, 최근 3일 중 지침값 있음";
					}
					else if (_faucetByCommTestResultType == GumChimFaultConditionType.장애수전)
					{
						IsFaucetByCommTestResultTypeDayCount = true;
						FaucetByCommTestResultTypeDayMaxCount = 90;

						// The count is not restored when switching back from the 30-day mode: a
						// count clamped to 30 stays 30 rather than returning to 45.
						if (FaucetByCommTestResultTypeDayCount > FaucetByCommTestResultTypeDayMaxCount)
						{
							FaucetByCommTestResultTypeDayCount = FaucetByCommTestResultTypeDayMaxCount;  // [+N] 등등 넘어서는 Size가 입력될 경우 일단, MaxCount로 Limit 해버리자!
						}
						if (FaucetByCommTestResultTypeDayCount < FaucetByCommTestResultTypeDayMinCount)
						{
							FaucetByCommTestResultTypeDayCount = FaucetByCommTestResultTypeDayMinCount;  // DayMinCount로 Limit 해버리자!
						}

						FaucetByCommTestResultTypeDayCountDisplay = " 일 이상 장애발생(1~90일)";
						FaucetByCommTestResultTypeDayCountTooltip = "장애 수전 중, 지정일 이상 장애 지속\r\n 예시)\r\n - 1일이상: 오늘 발생 포함, 전체 장애\r\n - 3일이상: 오늘 포함, 장애지속 3일 이상인 장기간 장애";
					}
					else
					{
						// Values other than the two handled conditions get the same reset as ALL.
						IsFaucetByCommTestResultTypeDayCount = false;
						FaucetByCommTestResultTypeDayMaxCount = Int32.MaxValue;
						FaucetByCommTestResultTypeDayCountDisplay = null;
						FaucetByCommTestResultTypeDayCountTooltip = null;
					}
				}
			}
		}

		/// <summary>
		/// The setter does not clamp. Range checks run only when FaucetByCommTestResultType
		/// changes, so a count set later is stored as given.
		/// </summary>
		int _faucetByCommTestResultTypeDayCount = 0;
		public int FaucetByCommTestResultTypeDayCount
		{
			get
			{
				return _faucetByCommTestResultTypeDayCount;
			}
			set
			{
				SetProperty(ref _faucetByCommTestResultTypeDayCount, value);
			}
		}



		/// <summary>
		/// Starts at 0 and stays 0 until the condition first changes; after that it is 30, 90 or
		/// Int32.MaxValue.
		/// </summary>
		int _faucetByCommTestResultTypeDayMaxCount = 0;
		public int FaucetByCommTestResultTypeDayMaxCount
		{
			get
			{
				return _faucetByCommTestResultTypeDayMaxCount;
			}
			set
			{
				SetProperty(ref _faucetByCommTestResultTypeDayMaxCount, value);
			}
		}

		/// <summary>
		/// Lower bound for the day count, 0 by default. Only the condition setter applies it.
		/// </summary>
		int _faucetByCommTestResultTypeDayMinCount = 0;
		public int FaucetByCommTestResultTypeDayMinCount
		{
			get
			{
				return _faucetByCommTestResultTypeDayMinCount;
			}
			set
			{
				SetProperty(ref _faucetByCommTestResultTypeDayMinCount, value);
			}
		}

		bool _isFaucetByCommTestResultTypeDayCount = false;
		public bool IsFaucetByCommTestResultTypeDayCount
		{
			get
			{
				return _isFaucetByCommTestResultTypeDayCount;
			}
			set
			{
				SetProperty(ref _isFaucetByCommTestResultTypeDayCount, value);
			}
		}

		string? _faucetByCommTestResultTypeDayCountDisplay = null;
		public string? FaucetByCommTestResultTypeDayCountDisplay
		{
			get
			{
				return _faucetByCommTestResultTypeDayCountDisplay;
			}
			set
			{
				SetProperty(ref _faucetByCommTestResultTypeDayCountDisplay, value);
			}
		}

		string? _faucetByCommTestResultTypeDayCountTooltip = null;
		public string? FaucetByCommTestResultTypeDayCountTooltip
		{
			get
			{
				return _faucetByCommTestResultTypeDayCountTooltip;
			}
			set
			{
				SetProperty(ref _faucetByCommTestResultTypeDayCountTooltip, value);
			}
		}

		#endregion  -    공통 금심통신테스트마지막결과타입   - 

		#region -    공통 SNS알림전화번호     -        

		private string? _snsNotiReceiveNumber;
		public string? SnsNotiReceiveNumber
		{
			get
			{
				return _snsNotiReceiveNumber;
			}
			set
			{
				// Blank text clears the notification-number dirty flag and any other text sets it.
				if (SetProperty(ref _snsNotiReceiveNumber, value))
				{
					if (string.IsNullOrWhiteSpace(_snsNotiReceiveNumber))
					{
						IsDirtyBySnsNotiReceiveNumber = false;
					}
					else
					{
						IsDirtyBySnsNotiReceiveNumber = true;
					}
				}
			}
		}

        private bool _isDirtyBySnsNotiReceiveNumber = false;
		public bool IsDirtyBySnsNotiReceiveNumber
		{
			get
			{
				return _isDirtyBySnsNotiReceiveNumber;
			}
			set
			{
				// Reports like the other dirty flags, but its title is a fixed literal here rather
				// than a Res entry.
				if (SetProperty(ref _isDirtyBySnsNotiReceiveNumber, value))
				{
					bool dirty = false;
					var title = "알림 수신 번호";
					if (_isDirtyBySnsNotiReceiveNumber)
					{
						dirty = true;
					}
					else
					{
						dirty = false;
					}

					if (!IsDirtyUpdateImplicitly)
					{
						UpdateFilterItemStatus(dirty, title);
					}
				}
			}
		}

		#endregion  -    공통 SNS알림전화번호     - 

		#region -    공통 SNS알림운행결과(snsNotiSendResults)     -        
		private string? _snsNotiSendResultTitle = "발송결과";
		public string? SnsNotiSendResultTitle
		{
			get
			{
				return _snsNotiSendResultTitle;
			}
			set
			{
				SetProperty(ref _snsNotiSendResultTitle, value);
			}
		}

		/// <summary>
		/// Every SnsSendResult except NONE is offered, while the selection defaults to NONE, which
		/// is not in the list.
		/// </summary>
		private List<SnsSendResult> _snsNotiSendResultList = Enum.GetValues<SnsSendResult>().Where(i => i != SnsSendResult.NONE).ToList();
		public List<SnsSendResult> SnsNotiSendResultList
		{
			get
			{
				return _snsNotiSendResultList;
			}
			set
			{
				SetProperty(ref _snsNotiSendResultList, value);
			}
		}

		private SnsSendResult _snsNotiSendResult = SnsSendResult.NONE;
		public SnsSendResult SnsNotiSendResult
		{
			get
			{
				return _snsNotiSendResult;
			}
			set
			{
				SetProperty(ref _snsNotiSendResult, value);
			}
		}

		/// <summary>
		/// Visibility of the send-result filter; it is shown by default.
		/// </summary>
		private bool _isSnsNotiSendResultVisible = true;
		public bool IsSnsNotiSendResultVisible
		{
			get
			{
				return _isSnsNotiSendResultVisible;
			}
			set
			{
				SetProperty(ref _isSnsNotiSendResultVisible, value);
			}
		}

        #endregion  -    공통 SNS알림운행결과(snsNotiSendResults)     - 

        #region 회사 리스트

        /// <summary>
        /// No initializer, so the list is null until it is assigned, even though its type is not
        /// marked nullable.
        /// </summary>
        private List<CompanyInfoDtoViewModel> _commonCompanyList;
        public List<CompanyInfoDtoViewModel> CommonCompanyList
        {
            get => _commonCompanyList;
            set => SetProperty(ref _commonCompanyList, value);
        }

        #endregion

    }
}
