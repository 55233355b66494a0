using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using SciChart.Charting.Model.DataSeries;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio;

public partial class RegisterMeterUnitWorkResultViewModel : DialogViewModel
{
	#region Biz Properties

	#region 작업자

	// 	계량기작업자 LoodUp
	public UserItemInfo MeterUnitWorkerSelected
	{
		get => _meterUnitWorkerSelected;
		set
		{
			// 	계량기작업자 LoodUp
			if (base.SetProperty(ref _meterUnitWorkerSelected, value) && RegisterMeterUnitWorkResultItemForSave is not null)
			{
				// The install info is created on first need so the selection is never lost.
				// Nothing is written while the save item is null.
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo is null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
				}
				// Clearing the worker stores 0 as MeterUserSeqId.
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MeterUserSeqId = _meterUnitWorkerSelected?.UserSeqId ?? 0;
			}
		}
	}

	// 최초 데이터 집합(회사별)
	public Dictionary<int, IEnumerable<UserItemInfo>> UserInfoListDictByCompany
	{
		get => _userInfoListDictByCompany;
		set => SetProperty(ref _userInfoListDictByCompany, value);
	}

	#endregion

	#region 계량기 교체 비고

	// 계량기 교체 비고 리스트
	public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitRemarkList
	{
		get => _meterUnitRemarkList;
		set => SetProperty(ref _meterUnitRemarkList, value);
	}

	// 계량기 교체 비고 선택값
	public CommonCodeInfoDtoViewModel MeterUnitRemarkSelected
	{
		get => _meterUnitRemarkSelected;
		set
		{
			// 계량기 교체 비고 선택값
			if (base.SetProperty(ref _meterUnitRemarkSelected, value) && RegisterMeterUnitWorkResultItemForSave is not null)
			{
				if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo is null)
				{
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
				}
				// Clearing the remark stores null as MngNoteIndex.
				RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngNoteIndex = _meterUnitRemarkSelected?.MstCode;
			}
		}
	}

	#endregion

	#region 법적유효기간만료일

	// 1. 교체(만료) 계량기 만료일자
	//    - 초기값: 신규 계량기 최초 검침일자(최초 계량기 검침이 없으면 신규 계량기 만료일자를 활용) > 신규 계량기 편집값(신규 계량기 만료일자 조정)
	public DateTime? NewMeterExpireDate
	{
		get => _newMeterExpireDate;
		set
		{
			if (SetProperty(ref _newMeterExpireDate, value))
			{
				// 계량기 법적유효기간 산출
				if (_newMeterExpireDate.HasValue)
				{
					// The legal validity end date is the new meter's expiry date plus
					// DefectExpirationYear years. If DefectExpirationYear were 8, 2024-03-15 would
					// give 2032-03-15. AddYears moves a 29 February start to 28 February when the
					// target year is not a leap year.
					DefectExpirationDate = _newMeterExpireDate.Value.AddYears(DefectExpirationYear);
				}
				else
				{
					// DefectExpirationDate cannot be null, so a cleared expiry date is stored as
					// DateTime.UnixEpoch (1970-01-01).
					DefectExpirationDate = DateTime.UnixEpoch;
				}

				if (RegisterMeterUnitWorkResultItemForSave is not null)
				{
					if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo is null)
					{
						// This is the same lazy creation as for the worker and remark, so any of
						// the three setters can run first.
						RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
					}
					RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterExpireDate = _newMeterExpireDate;
				}
			}
		}
	}

	// 법적유효기간만료일
	public DateTime DefectExpirationDate
	{
		get => _defectExpirationDate;
		set => SetProperty(ref _defectExpirationDate, value);
	}

	#endregion

	#region GIS 지도

	// 지도 관련 VM
	public QuarelixMapViewModel MapVM
	{
		get => _mapVM;
		set => SetProperty(ref _mapVM, value);
	}

	// Step3 통과 여부
	// - 위치정보 오류(좌표가 없는 경우+수용가와의 경계선을 건너는 경우)
	//   > 경고메시지 처리시에는 [변경저장] 명령을 제어하지 않는다.
	//   -!> [변경저장] 명령을 활성화하고 시스템에 보낼 때 위치좌표를 보내도록 제한한다(경고 책임은 데이터 입력자에게 전가).
	public bool IsStep3Success
	{
		get => _isStep3Success;
		set
		{
			// The error list below is rebuilt on every assignment, even when SetProperty reports
			// no change. Assigning the same value again therefore refreshes ErrorByStep3List from
			// the current flags.
			SetProperty(ref _isStep3Success, value);

			if (_isStep3Success)
			{
				ErrorByStep3List = Enumerable.Empty<InstallCompletionInfoErrorType>();
			}
			else
			{
				List<InstallCompletionInfoErrorType> errorTypes = new();
				if (HasErrorByLonLat)
				{
					errorTypes.Add(InstallCompletionInfoErrorType.좌표정보오류);
				}
				if (HasErrorByBorderCross)
				{
					errorTypes.Add(InstallCompletionInfoErrorType.주소_좌표의타지역설정);
				}
				ErrorByStep3List = errorTypes;
			}
		}
	}

	// 작업 유효성 오류타입 리스트
	public IEnumerable<InstallCompletionInfoErrorType> ErrorByStep3List
	{
		get => _errorByStep3List;
		set => SetProperty(ref _errorByStep3List, value);
	}

	// 위도/경도 좌표 조회불가 여부(데이터 입력시 네이버맵 API 기준)
	public bool HasErrorByLonLatOri
	{
		get
		{
			// 위도/경도 좌표 조회불가 여부(데이터 입력시 네이버맵 API 기준)
			if (Lat is null || Lat <= 0 || Lon is null || Lon <= 0)
			{
				_hasErrorByLonLatOri = true;
			}
			else
			{
				_hasErrorByLonLatOri = false;
			}
			return _hasErrorByLonLatOri;
		}
	}

	// 위도/경도 좌표 조회불가 여부(수정 사항이 발생할 시 해당 위도/경도 좌표가 조회되는지 여부)
	public bool HasErrorByLonLat
	{
		get => _hasErrorByLonLat;
		set
		{
			if (SetProperty(ref _hasErrorByLonLat, value))
			{
				// 경계선을 건너는지 체크 필요 할 수 있도록 조정(step3 완료 체크)
				IsStep3Success = !_hasErrorByLonLat && !HasErrorByBorderCross;
			}
		}
	}

	// 수용가 경계선을 건너는지 여부
	public bool HasErrorByBorderCross
	{
		get => _hasErrorByBorderCross;
		set
		{
			if (SetProperty(ref _hasErrorByBorderCross, value))
			{
				// 위도/경도 좌표가 조회되는지 체크 필요 할 수 있도록 조정(step3 완료 체크)
				IsStep3Success = !_hasErrorByBorderCross && !HasErrorByLonLat;
			}
		}
	}

	#region GIS 지도/주소

	// 주소(원본)
	public string Address
	{
		get => _address;
		set => SetProperty(ref _address, value);
	}

	// 주소(구버전 calflat 측정기 활용 기준)
	public string AddressByOld
	{
		get => _addressByOld;
		set => SetProperty(ref _addressByOld, value);
	}

	// 위도(원본)
	public double? Lat
	{
		get => _lat;
		set
		{
			if (SetProperty(ref _lat, value))
			{
				// 위도/경도 좌표 조회불가 여부(데이터 입력시 네이버맵 API 기준)
				OnPropertyChanged(nameof(HasErrorByLonLatOri));
			}
		}
	}

	// 경도(원본)
	public double? Lon
	{
		get => _lon;
		set
		{
			if (SetProperty(ref _lon, value))
			{
				// 위도/경도 좌표 조회불가 여부(데이터 입력시 네이버맵 API 기준)
				OnPropertyChanged(nameof(HasErrorByLonLatOri));
			}
		}
	}

	#endregion

	#region GIS 지도/미터주소(수용가/계량기 경계에 다다른 현장 바이패스 계량기의 주소 입력 지원 개념)

	// 주소(Mod) - 수용가번호 변경으로 인한 DataKey
	public string AddressByMod
	{
		get => _addressByMod;
		set => SetProperty(ref _addressByMod, value);
	}

	// 주소(Mod, 구버전 calflat 측정기 활용 기준)
	public string AddressByModOld
	{
		get => _addressByModOld;
		set => SetProperty(ref _addressByModOld, value);
	}

	// 위도(Mod) - 수용가번호 변경으로 인한 DataKey
	public double LatByMod
	{
		get => _latByMod;
		set
		{
			if (SetProperty(ref _latByMod, value))
			{
				// Both modified coordinates are checked, and a value of 0 or less counts as
				// missing. Until both have a positive value, the first one assigned leaves
				// HasErrorByLonLat true. Only these modified coordinates drive HasErrorByLonLat.
				// Lat and Lon affect only HasErrorByLonLatOri.
				if (_latByMod <= 0 || _lonByMod <= 0)
				{
					HasErrorByLonLat = true;
				}
				else
				{
					HasErrorByLonLat = false;
				}
			}
		}
	}

	// 경도(Mod) - 수용가번호 변경으로 인한 DataKey
	public double LonByMod
	{
		get => _lonByMod;
		set
		{
			if (SetProperty(ref _lonByMod, value))
			{
				// This is the same rule as for LatByMod and must stay identical so both setters
				// agree.
				if (_latByMod <= 0 || _lonByMod <= 0)
				{
					HasErrorByLonLat = true;
				}
				else
				{
					HasErrorByLonLat = false;
				}
			}
		}
	}

	#endregion

	#endregion

	#region 명령

	// 사용중수용가 리스트 조회
	public ICommand ShowSuyonggaListCommand => _showSuyonggaListCommand ??= new RelayCommand<object>(OnShowSuyonggaList, CanShowSuyonggaList);

	// 수용가 중복체크 명령
	public ICommand SuyonggaNumDupCheckCommand => _suyonggaNumDupCheckCommand ??= new RelayCommand<object>(OnSuyonggaNumDupCheck, CanSuyonggaNumDupCheck);

	// 수정모드 전환
	// - 수용가
	public ICommand EditModeBySuyonggaToggleCommand => _editModeBySuyonggaToggleCommand ??= new RelayCommand<object>(OnEditModeBySuyonggaToggle, CanEditModeBySuyonggaToggle);
	// - 계량기
	public ICommand EditModeByMeterUnitToggleCommand => _editModeByMeterUnitToggleCommand ??= new RelayCommand<object>(OnEditModeByMeterUnitToggle, CanEditModeByMeterUnitToggle);
	// - 증빙
	public ICommand EditModeByPhotoToggleCommand => _editModeByPhotoToggleCommand ??= new RelayCommand<object>(OnEditModeByPhotoToggle, CanEditModeByPhotoToggle);

	// 사진 예시
	public IAsyncRelayCommand<object> ShowSamplePhotoCommand => _showSamplePhotoCommand ??= new AsyncRelayCommand<object>(OnShowSamplePhoto, CanShowSamplePhoto);

	// 사진 크게보기
	public IAsyncRelayCommand<object> PhotoShowCommand => _photoShowCommand ??= new AsyncRelayCommand<object>(OnPhotoShow, CanPhotoShow);
	#endregion

	#endregion

	#region Overrided Methods

	// 매뉴얼 보기
	public override bool CanManualView(object obj) => base.CanManualView(obj);
	public override void OnManualView(object obj)
	{
		base.OnManualView(obj);
		// The manual view opens with ManualLinkUrl as its argument, after the base handler has
		// run.
		Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
	}

	// 취소
	public override void Cancel(object obj)
	{
		// In Edit mode outside active editing, the base modal cancel runs without asking for
		// confirmation.
		if (EditMode == EditModeType.MODIFY)
		{
			// 수정 모드에 활성화 되어 있을 때에만 뷰 모드 전환 동작
			if (IsEditMode)
			{
				// Only a Close answer switches back to view mode. Any other answer leaves the
				// dialog in edit mode with its unsaved input.
				if (DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2, null, false, false, false, MessageBoxIconType.INFO) == DialogReturnType.YES)
				{
					// 뷰 모드 전환
					MoveToViewMode();
					return;
				}
			}
			else
			{
				// base의 모달 취소가 작동하도록 유도
				base.Cancel(obj);
			}
		}
		else if (EditMode == EditModeType.NEW)
		{
			// 취소 확인
			if (DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2, null, false, false, false, MessageBoxIconType.INFO) == DialogReturnType.YES)
			{
				// base의 모달 취소가 작동하도록 유도
				base.Cancel(obj);
			}
		}
	}

	// 초기화
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		// 초기화
		base.InitiaizeVM(caller);
	}

	#endregion

	#region 명령 연관 메소드

	// 사용중인 수용가 리스트 조회
	public bool CanShowSuyonggaList(object obj) => true;

	// 수용가번호 중복체크
	public bool CanSuyonggaNumDupCheck(object obj) => true;
	/// <summary>
	/// This method is async void, so any exception that is not caught here would not reach the
	/// caller. The try/catch logs every failure instead.
	/// </summary>
	public async void OnSuyonggaNumDupCheck(object obj)
	{
		try
		{
			// (1) 명령 가능 상태 체크
			if (!CanSuyonggaNumDupCheck(obj))
			{
				return;
			}

			// (2) 시작 로그 추가 및 사용자 기타 체크 처리
			LogUtil.AddLog($"수용가번호 중복확인: obj={obj}");

			// null 체크
			string errorLog = null;
			bool isDupCheckPassed = false;
			if (string.IsNullOrWhiteSpace(SuyonggaManagementNumberInternal))
			{
				DialogManager.Alert(Overlay, "수용가번호를 입력하세요", null, false);
				return;
			}

			// 길이 체크
			if (SuyonggaManagementNumberInternal.Length != SuyonggaManagementNumberValidCount)
			{
				DialogManager.Alert(Overlay, $"수용가번호가 유효하지 않습니다({SuyonggaManagementNumberValidCount:N0}자리 숫자를 입력하세요)", null, false);
				return;
			}

			// (3) 수용가번호 중복체크
			await RunActionInProgressAsync(async (progress) =>
			{
				// 시작 메시지 - ResProgressBar
				LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
				progress?.Report($"{Res.common_Begin}");

				// - 포탈 서버에 조회 조건(수용가번호) 전송 & 조회 함수
				var condition = new SuyonggaDupCheckConditionDtoViewModel(null) { SuyPkFull = SuyonggaManagementNumberInternal };
				// Only the number of rows returned matters here. Any row means the number is
				// already in use.
				var query = await MainVM.FundamentalDataQuerySuyonggaDupCheck(new PaginationQueryItemViewModel<SuyonggaDupCheckConditionDtoViewModel>(PageMoveType.LastPage, 0, 1, 100, condition) { AsAsync = false }, false);

				if (query.QueryResult.IsSuccess)
				{
					int successList = query.ResultData.DataList.Count();
					LogUtil.AddLog($"successList={successList}", LogType.DEBUG);

					// 결과 유무
					if (successList > 0)
					{
						errorLog = $"[{SuyonggaManagementNumber}]은(는) \r\n이미 사용중인 수용가 번호입니다.";
					}

					else
					{
						errorLog = "등록 가능한 수용가 번호 입니다.";
						isDupCheckPassed = true;
					}
				}
				else
				{
					errorLog = query.ErrorLog;

					// 에러 로그 만들기
					if (string.IsNullOrWhiteSpace(errorLog))
					{
						errorLog = $"{errorLog}\r\n- {query.QueryResult.ResultCode}({Res.common_ErrorCode}: {query.QueryResult.ResultErrorCodeDisplay})\r\n- {query.QueryResult.Reason}";
					}
					else
					{
						errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {query.QueryResult.ResultCode}({Res.common_ErrorCode}: {query.QueryResult.ResultErrorCodeDisplay})\r\n- {query.QueryResult.Reason}";
					}
				}

				// 완료 메시지 - ResProgressBar
				progress?.Report($"{Res.common_End}");
				return;
			}, Res.common_OnQuery, true);

			// 중복체크 허용 처리
			IsSuyonggaDupChecked = isDupCheckPassed;

			// 오류일 경우 에러 로그
			if (!string.IsNullOrWhiteSpace(errorLog))
			{
				LogUtil.AddLog(errorLog, LogType.ERROR);
				DialogManager.Alert(Overlay, errorLog, null, false);
				return;
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	// 	수정모드 전환 - 수용가
	public bool CanEditModeBySuyonggaToggle(object obj) => true;

	// 	수정모드 전환 - 계량기
	public bool CanEditModeByMeterUnitToggle(object obj) => true;

	// 	수정모드 전환 - 증빙
	public bool CanEditModeByPhotoToggle(object obj) => true;

	// 사진 예시
	public bool CanShowSamplePhoto(object obj) => true;
	public async Task OnShowSamplePhoto(object obj)
	{
		try
		{
			// (1) 명령 가능 상태 체크
			if (!CanShowSamplePhoto(obj))
			{
				return;
			}

			// (2) 시작 로그 추가 및 사용자 기타 체크 처리
			LogUtil.AddLog($"사진 예시:");

			// 보여주기
			await MainVM.RequestMenu(MenuType.유지관리_작업사진촬영예시, null, false, null, MenuType.NONE, MngTypeResult.계량기_신규설치_설치완료);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

	// 사진 보기
	public bool CanPhotoShow(object obj) => true;
	public async Task OnPhotoShow(object obj)
	{
		try
		{
			// (1) 명령 가능 상태 체크
			if (!CanPhotoShow(obj))
			{
				return;
			}

			// (2) 시작 로그 추가 및 사용자 기타 체크 처리
			LogUtil.AddLog($"사진 보기:");

			// 초기화 작업(현재 이미지와 격리된 새로운 프레젠터 VM)
			var selectedItem = AttatchedInputSectionVM.SelectedFileItem;
			// SelectedFileItem must be set. Otherwise this throws, and the exception is only
			// logged.
			var fileKey = selectedItem.FileKey;
			var tId = selectedItem.CustomKey;

			// 프레젠터 VM 초기화
			var presenterVM = InitAttatchedFileSectionVM(false, MngType.NONE);
			presenterVM.IsFileDownloadEnabled = true;
			presenterVM.IsFileCheckEnabled = false;
			presenterVM.IsFileCheckAllEnabled = false;

			// 프레젠터용과 증빙 첨부용 이미지 교체
			for (int i = 0; i < AttatchedInputSectionVM.FileRawDataList.Count(); i++)
			{
				var targetImage = presenterVM.FileRawDataList.ElementAt(i);
				var sourceImage = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
				presenterVM.ReplaceFileItem(sourceImage, targetImage);
			}

			// 데이터셋이 초기화된 다음 다시 최초 이미지 가져오기(Key를 기준으로 최초 선택한 이미지를 가져온다.)
			selectedItem = presenterVM.FileRawDataList.FirstOrDefault(i => i.FileKey == fileKey);

			// 프레젠터 재실행
			await Overlay.RequestMenu(MenuType.IMAGE_VIEW, presenterVM, false, null, MenuType.NONE, selectedItem);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
		}
	}

}
#endregion
