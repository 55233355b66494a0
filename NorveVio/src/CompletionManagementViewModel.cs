/*
 * Drives a dialog that handles project completion per company: picking a project and company,
 * showing their status, and confirming or cancelling completion. The constructor takes the main
 * view model, builds its own filter lists from the main view model's lists, and creates a summary
 * child and a status child. The selection setters push ids and info down to those children.
 * LoadAsync or a selection command picks a project and company and then calls QueryAsync, which
 * loads the project content and completion status into the children. Confirming or cancelling
 * calls the main view model, then sends a reload message; this view model's own handler receives
 * it and runs QueryAsync again, and closing the dialog afterwards sends a wider reload.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
	/// <summary>
	/// 사업별 준공관리 VM
	/// </summary>
	public class CompletionManagementViewModel : DialogViewModel
	{
		#region 생성자 
		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="parentViewModel"></param>
		public CompletionManagementViewModel(ViewModelBase? parentViewModel = null) : base (parentViewModel)
		{
			WhoAmI = "사업별 준공관리 화면 VM VM";

			// MainVM has to be assigned before Init runs, because Init reads the global settings
			// and the filter lists from it.
			MainVM = ViewModelMain.Instance;
			UserInfo = MainVM.AppConfig.UserInfo;

			// Init runs before the two child view models below are created. The selection setters
			// check for null children, so any selection made this early does not reach them.
			Init();

			if (ProjectInfoSummaryVM == null)
			{
				// The summary child gets the user and this view model as its owner, with the chart
				// turned off and the work board and project edit links turned on.
				ProjectInfoSummaryVM = new(UserInfo, this) { MainVM = MainVM, IsChartEnabled = false, IsWorkBoardLinkEnabled = true, IsProjectModifyLinkEnabled = true };
			}

			if (CompletionManagementStatus == null)
			{
				// The status child is replaced as a whole object on each successful QueryAsync, so
				// this instance only holds values until the first query.
				CompletionManagementStatus = new(this);
			}
		}
		#endregion

		#region 프로퍼티		
		public ViewModelMain MainVM { get; init; }
		public UserItemInfo UserInfo { get; set; }

		private int _selectedProjectId = 0;//0은 미선택상태를 의미		
		/// <summary>
		/// The children are updated only when the id actually changes, because SetProperty returns
		/// false for an equal value. A child that is still null is skipped, not created.
		/// </summary>
		public int SelectedProjectId
		{
			get { return _selectedProjectId; }
			set
			{
				if (SetProperty(ref _selectedProjectId, value))
				{
					if (ProjectInfoSummaryVM != null)
					{
						ProjectInfoSummaryVM.SelectedProjectId = _selectedProjectId;
					}
					if (CompletionManagementStatus != null)
					{
						CompletionManagementStatus.SelectedProjectId = _selectedProjectId;
					}
				}
			}
		}

		private ProjectInfoDtoViewModel? _selectedProjectInfo = null;
		/// <summary>
		/// Forwarded only to the status child. The summary child works from the ids and from
		/// ProjectContentInfo, which QueryAsync sets.
		/// </summary>
		public ProjectInfoDtoViewModel? SelectedProjectInfo
		{
			get { return _selectedProjectInfo; }
			set
			{
				if (SetProperty(ref _selectedProjectInfo, value))
				{
					if (CompletionManagementStatus != null)
					{
						CompletionManagementStatus.SelectedProjectInfo = _selectedProjectInfo;
					}
				}
			}
		}

		private int _selectedProjectCompanyMapId = 0;//0은 미선택상태를 의미
		/// <summary>
		/// Forwarded to both children in the same way as SelectedProjectId. A value of 0 is also
		/// what LoadAsync stores when no company can be found.
		/// </summary>
		public int SelectedProjectCompanyMapId
		{
			get { return _selectedProjectCompanyMapId; }
			set
			{
				if (SetProperty(ref _selectedProjectCompanyMapId, value))
				{
					if (ProjectInfoSummaryVM != null)
					{
						ProjectInfoSummaryVM.SelectedProjectCompanyMapId = _selectedProjectCompanyMapId;
					}
					if (CompletionManagementStatus != null)
					{
						CompletionManagementStatus.SelectedProjectCompanyMapId = _selectedProjectCompanyMapId;
					}
				}
			}
		}

		private ProjectCompanyInfoDtoViewModel? _selectedProjectCompanyInfo = null;
		/// <summary>
		/// Only the status child receives this object. QueryAsync also writes the queried progress
		/// status into it, so the company item in the filter list sees the same status.
		/// </summary>
		public ProjectCompanyInfoDtoViewModel? SelectedProjectCompanyInfo
		{
			get { return _selectedProjectCompanyInfo; }
			set
			{
				if (SetProperty(ref _selectedProjectCompanyInfo, value))
				{
					if (CompletionManagementStatus != null)
					{
						CompletionManagementStatus.SelectedProjectCompanyInfo = _selectedProjectCompanyInfo;
					}
				}
			}
		}

		private QueryFilterByRemoteUnitDtoViewModel? _queryFilterByRemoteUnitVM = null;
		/// <summary>
		/// This filter holds copies of the main view model's project and company lists, without
		/// dummy items. The tree selection commands read its SelectedCompany.
		/// </summary>
		public QueryFilterByRemoteUnitDtoViewModel? QueryFilterByRemoteUnitVM
		{
			get { return _queryFilterByRemoteUnitVM; }
			set { SetProperty(ref _queryFilterByRemoteUnitVM, value); }
		}

		// 진행상태: 진행중(Open), 준공또는 폐기(Close) - 공통코드P13: (1 :Open, 2 : Close)
		private ProgressStatus _progressStatus = ProgressStatus.진행중;
		/// <summary>
		/// Decides what the completion link does: 완료 makes it a cancellation, and any other value
		/// makes it a confirmation. It also decides which date goes into CompleteOrDueDate.
		/// </summary>
		public ProgressStatus ProgressStatus
		{
			get { return _progressStatus; }
			set { SetProperty(ref _progressStatus, value); }
		}

		private DateTime _completeOrDueDate = DateTime.MinValue;
		/// <summary>
		/// Holds the completion date when the status is 완료 and the due date otherwise. It becomes
		/// DateTime.MinValue when the company has no such date.
		/// </summary>
		public DateTime CompleteOrDueDate
		{
			get { return _completeOrDueDate; }
			set { SetProperty(ref _completeOrDueDate, value); }
		}

		private ProjectInfoSummaryViewModel? _projectInfoSummaryVM = null;
		public ProjectInfoSummaryViewModel? ProjectInfoSummaryVM
		{
			get { return _projectInfoSummaryVM; }
			set { SetProperty(ref _projectInfoSummaryVM, value); }
		}

		private CompletionManagementStatusDtoViewModel? _completionManagementStatus = null;
		/// <summary>
		/// QueryAsync replaces this object with the queried one and then restores the receive-rate
		/// reason on it. Anything bound to the old instance stops getting updates after that.
		/// </summary>
		public CompletionManagementStatusDtoViewModel? CompletionManagementStatus
		{
			get { return _completionManagementStatus; }
			set { SetProperty(ref _completionManagementStatus, value); }
		}

		//완료 불가능 사유-설치기준에 미달(계약 80%이상 시설): 하이퍼링크 클릭시 해당 텍스트박스에 포커스 설정을 위해 
		private bool _isFocusedCompletionReasonByInstallCount = false;

		/// <summary>
		/// The confirm link clears this flag before each attempt. Setting it to true again
		/// therefore always raises a change, even when the previous attempt was blocked for the
		/// same reason.
		/// </summary>
		public bool IsFocusedCompletionReasonByInstallCount
		{
			get { return _isFocusedCompletionReasonByInstallCount; }
			set { SetProperty(ref _isFocusedCompletionReasonByInstallCount, value); }
		}

		//완료 불가능 사유-수전불량(계약 80%이상 시설): 하이퍼링크 클릭시 해당 텍스트박스에 포커스 설정을 위해
		private bool _isFocusedCompletionReasonByReceiveRate = false;
		/// <summary>
		/// Handled like the install-count flag. It is set only when the install-count check has
		/// passed and the receive-rate check fails.
		/// </summary>
		public bool IsFocusedCompletionReasonByReceiveRate
		{
			get { return _isFocusedCompletionReasonByReceiveRate; }
			set { SetProperty(ref _isFocusedCompletionReasonByReceiveRate, value); }
		}

		/// <summary>
		/// 하자만료일 (DatePicker Value)
		/// </summary>
		private DateTime _defectExpirationDate;
		/// <summary>
		/// Can be changed directly through the picker after DefectExpirationYear has set it. When
		/// the expiration feature is off, completion confirm overwrites it with DateTime.UnixEpoch.
		/// </summary>
		public DateTime DefectExpirationDate
		{
			get { return _defectExpirationDate; }
			set { SetProperty(ref _defectExpirationDate, value); }
		}

		private int _defectExpirationYear;
		public int DefectExpirationYear
		{
			get { return _defectExpirationYear; }
			set
			{
				if (SetProperty(ref _defectExpirationYear, value))
				{
					// The year is added to today's date, so each change of the year gives a date
					// that many years from today. With a year of 2, the date becomes two years from
					// today; setting the same value again does nothing because SetProperty returns false.
					DefectExpirationDate = DateTime.Now.AddYears(_defectExpirationYear);
				}
			}
		}

		private bool _isDefectExpirationDateUsed = false;
		/// <summary>
		/// When false, completion confirm sends DateTime.UnixEpoch in place of the picked
		/// expiration date.
		/// </summary>
		public bool IsDefectExpirationDateUsed
		{
			get { return _isDefectExpirationDateUsed; }
			set
			{
				if(SetProperty(ref _isDefectExpirationDateUsed, value))
				{

				}
			}
		}
		#endregion

		#region 프로젝트/업체 선택 기능

		#region public System.Windows.Input.ICommand ProjectSelectionChangedCommand 프로젝트 변경 커맨드		
		private RelayCommand<object>? _projectSelectionChangedCommand;
		/// <summary>
		/// The command is created on first access and reused after that. Its can-execute check
		/// always returns true.
		/// </summary>
		public System.Windows.Input.ICommand ProjectSelectionChangedCommand => _projectSelectionChangedCommand ??= new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged);

		private bool CanProjectSelectionChanged(object? obj)
		{
			return true;
		}

		/// <summary>
		/// This is async void, so an exception cannot reach the caller; the catch below logs it
		/// instead.
		/// </summary>
		private async void OnProjectSelectionChanged(object? obj)
		{
			try
			{
				if (!CanProjectSelectionChanged(obj)) { return; }

				LogUtil.AddLog($"사업선택 변경: obj={obj} ");

				// A company must already be selected in the filter. Without one the project change
				// stops with an alert, and no selection or query happens.
				ProjectCompanyInfoDtoViewModel? selProjectCompanyInfo = QueryFilterByRemoteUnitVM.SelectedCompany?.Payload;
				if (selProjectCompanyInfo == null)
				{
					DialogManager.Alert(Overlay, "대상 업체가 없습니다");
					return;
				}

				// Only project tree items are handled. Any other argument leaves the selection
				// unchanged and skips the query.
				TreeViewItemByProjectInfoViewModel? projectInfo = obj as TreeViewItemByProjectInfoViewModel;
				if (projectInfo != null)
				{
					LogUtil.AddLog($"사업선택 : Name={projectInfo.Payload.ProjectName} /  ProjectId={projectInfo.Payload.ProjectId}");
					// The ids are set before the info objects. The query then uses the new project
					// id together with the company map id taken from the filter's current company.
					SelectedProjectId = projectInfo.Payload.ProjectId;
					SelectedProjectCompanyMapId = selProjectCompanyInfo.ProjectCompanyMapId;
					SelectedProjectInfo = projectInfo.Payload;
					SelectedProjectCompanyInfo = selProjectCompanyInfo;

					await QueryAsync(SelectedProjectId, SelectedProjectCompanyMapId);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion

		#region public System.Windows.Input.ICommand CompanySelectionChangedCommand 업체 변경 커맨드		
		private RelayCommand<object>? _companySelectionChangedCommand;
		public System.Windows.Input.ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ??= new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged);
		private bool CanCompanySelectionChanged(object? obj)
		{
			return true;
		}

		/// <summary>
		/// Takes one of two paths. A company tree item sets the selection, refreshes the status and
		/// date, and queries. Any other argument only refreshes the status and date from the
		/// filter's selected company, without a query.
		/// </summary>
		private async void OnCompanySelectionChanged(object? obj)
		{
			try
			{
				if (!CanCompanySelectionChanged(obj)) { return; }

				ProjectCompanyInfoDtoViewModel? selCompanyInfo = QueryFilterByRemoteUnitVM?.SelectedCompany?.Payload;
				LogUtil.AddLog($"업체선택 변경: obj={obj} / selCompanyName={selCompanyInfo?.AggregatedCompanyName} / selProjectCompanyMapId={selCompanyInfo?.ProjectCompanyMapId} ");

				TreeViewItemByProjectCompanyInfoViewModel? companyInfo = obj as TreeViewItemByProjectCompanyInfoViewModel;
				if (companyInfo != null)
				{
					LogUtil.AddLog($"업체선택 : Name={companyInfo.Payload.AggregatedCompanyName} /  ProjectCompanyMapId={companyInfo.Payload.ProjectCompanyMapId}");
					SelectedProjectCompanyMapId = companyInfo.Payload.ProjectCompanyMapId;
					SelectedProjectCompanyInfo = companyInfo.Payload;
					// A missing status counts as 진행중. For example, a company whose ProgressStatus
					// is 완료 shows its CompleteDate, while any other status shows its
					// CompleteDueDate.
					ProgressStatus = SelectedProjectCompanyInfo?.ProgressStatus ?? ProgressStatus.진행중;
					if (ProgressStatus == ProgressStatus.완료)//준공또는 폐기
					{
						CompleteOrDueDate = SelectedProjectCompanyInfo?.CompleteDate ?? DateTime.MinValue;
					}
					else
					{
						CompleteOrDueDate = SelectedProjectCompanyInfo?.CompleteDueDate ?? DateTime.MinValue;
					}

					await QueryAsync(SelectedProjectId, SelectedProjectCompanyMapId);

					// Returning here keeps the fallback below from overwriting the status that was
					// just set from the tree item.
					return;
				}

				// Runs when the argument is not a company tree item. Nothing changes if the filter
				// has no selected company either.
				if (selCompanyInfo != null)
				{
					ProgressStatus = selCompanyInfo?.ProgressStatus ?? ProgressStatus.진행중;
					if (ProgressStatus == ProgressStatus.완료)//준공또는 폐기
					{
						CompleteOrDueDate = selCompanyInfo?.CompleteDate ?? DateTime.MinValue;
					}
					else
					{
						CompleteOrDueDate = selCompanyInfo?.CompleteDueDate ?? DateTime.MinValue;
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion 

		#region public System.Windows.Input.ICommand BuildStatusOverallLinkCommand 설치현황 종합 링크
		private RelayCommand<object>? _buildStatusOverallLinkCommand;
		public System.Windows.Input.ICommand BuildStatusOverallLinkCommand => _buildStatusOverallLinkCommand ??= new RelayCommand<object>(OnBuildStatusOverallLink, CanBuildStatusOverallLink);
		private bool CanBuildStatusOverallLink(object? obj)
		{
			return true;
		}

		private async void OnBuildStatusOverallLink(object? obj)
		{
			try
			{
				if (!CanBuildStatusOverallLink(obj)) { return; }

				LogUtil.AddLog($"설치현황종합정보 링크: obj={obj}");

				// The target menu receives the project id and company map id as a tuple in its
				// load parameter.
				var args = (SelectedProjectId, SelectedProjectCompanyMapId);
				await Overlay.RequestMenu(MenuType.설치현황종합정보, loadParam: args);

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion 

		#region public System.Windows.Input.ICommand CompletionConfirmLinkCommand 준공처리 링크
		private RelayCommand<object>? _completionConfirmLinkCommand;
		public System.Windows.Input.ICommand CompletionConfirmLinkCommand => _completionConfirmLinkCommand ??= new RelayCommand<object>(OnCompletionConfirmLink, CanCompletionConfirmLink);
		private bool CanCompletionConfirmLink(object? obj)
		{
			return true;
		}

		private async void OnCompletionConfirmLink(object? obj)
		{
			try
			{
				if (!CanCompletionConfirmLink(obj)) { return; }

				LogUtil.AddLog($"준공처리 링크: obj={obj}");

				string? log = null;

				// Both focus flags are cleared first, so only the check that blocks this attempt
				// sets its flag again.
				IsFocusedCompletionReasonByInstallCount = false;
				IsFocusedCompletionReasonByReceiveRate = false;

				// For a company that is already completed, the link offers cancellation instead of
				// confirmation.
				if (ProgressStatus == ProgressStatus.완료)//준공또는 폐기
				{
					var reply = DialogManager.Confirm(Overlay, "'준공취소'를 진행하시겠습니까?");
					// Either OK or YES counts as consent. Any other reply ends the method without
					// doing anything.
					if (reply == DialogReturnType.OK || reply == DialogReturnType.YES)
					{
						await RunActionInProgressAsync(async (progress) =>
						{
							LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

							progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

							string? errorLog = null;

							progress?.Report($"사업별 준공취소 처리");
							// The cancel request carries a list holding only the current company
							// map id.
							var projectCompanyMapIdList = new List<int>()
							{
								SelectedProjectCompanyMapId,
							};
							DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> response = await MainVM.DataQueryCompletionCancel(projectCompanyMapIdList);
							if (response.QueryResult.IsSuccess)
							{
								IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = response.ResultData.SuccessList;
								IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = response.ResultData.FailList;

								LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
								// A partial failure is still a successful query. For example, 4
								// successes and 1 failure produce the message with "성공: 4 / 실패:
								// 1", and the reload message is still sent.
								if (failList.Any())
								{
									errorLog = $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
								}

								// The reload targets this menu and 설치현황종합정보, with this menu as the
								// sender. This view model's own registered handler receives it and
								// queries again.
								List<MenuType> targetMenuList = [MenuType.사업별준공관리, MenuType.설치현황종합정보,];
								DataReloadRequestMessageWithTarget<MenuType> data = new([.. targetMenuList.Distinct().ToList()], MenuType.사업별준공관리);
								MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(data);
								// Marks that data changed, so that closing the dialog sends the
								// wider ALL reload request.
								SendUpdateNoti = true;
							}
							else
							{
								// When the response has no ErrorLog, the message is built from the
								// result code, its display error code and the reason, each on its
								// own line.
								errorLog = response.ErrorLog;
								if (string.IsNullOrWhiteSpace(errorLog))
								{
									errorLog = $"{errorLog}\r\n- {response.QueryResult.ResultCode}({Res.common_ErrorCode}: {response.QueryResult.ResultErrorCodeDisplay})\r\n- {response.QueryResult.Reason}";
								}
								else
								{
									errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {response.QueryResult.ResultCode}({Res.common_ErrorCode}: {response.QueryResult.ResultErrorCodeDisplay})\r\n- {response.QueryResult.Reason}";
								}
							}

							//오류 발생시
							if (!string.IsNullOrWhiteSpace(errorLog))
							{
								DialogManager.Alert(Overlay, errorLog);
							}

							progress?.Report(FensaTia.Localization.Res.common_End ?? "");
						}, FensaTia.Localization.Res.common_OnQuery);
						return;
					}
				}
				else
				{
					var reply = DialogManager.Confirm(Overlay, "'준공처리'를 진행하시겠습니까?");
					if (reply == DialogReturnType.OK || reply == DialogReturnType.YES)
					{
						// The checks run in a fixed order, and each one stops with an alert: no
						// registered faucets, then an unmet install-count rule with no reason,
						// then an unmet receive-rate rule with no reason, then remaining faucets.
						if (ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.RegisteredCount <= 0)
						{
							DialogManager.Alert(Overlay, Res.common_NoFaucetRegistered);
							return;
						}

						// Any nonzero SuccessByInstallCount blocks completion unless the
						// install-count reason has text. The flag lets the view move focus to that
						// reason box.
						if (ProjectInfoSummaryVM.ProjectContentInfo.SuccessByInstallCount != 0 && string.IsNullOrWhiteSpace(ProjectInfoSummaryVM.ProjectContentInfo.CompletionConfirmReason))
						{
							DialogManager.Alert(Overlay, Localization.Res.app_CompleteionConfirmDenyByInstallDescription);
							IsFocusedCompletionReasonByInstallCount = true;
							return;
						}
						else if (CompletionManagementStatus.IsSuccessByReceiveRate == false && string.IsNullOrWhiteSpace(CompletionManagementStatus.CompletionConfirmReason))
						{
							DialogManager.Alert(Overlay, Localization.Res.app_CompleteionConfirmDenyByReceiveRateDescription);
							IsFocusedCompletionReasonByReceiveRate = true;
							return;
						}

						//잔여 수도꼭지 체크
						string? remnantFaucetInfo = null;
						int remnantFaucetCount = 0;

						// Faucets waiting for replacement, available for install, or on hold each
						// add a line. For example, 2 waiting and 1 on hold give two lines joined
						// by a line break, and completion is refused.
						if (ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.ReplaceReady.Count > 0)//교체대기
						{
							remnantFaucetCount += ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.ReplaceReady.Count;
							remnantFaucetInfo = $" - {FensaTia.Localization.Res.common_ReplacementWaiting}: {ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.ReplaceReady.Count} 전";
						}
						if (ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.InstallPossible.Count > 0)//설치가능
						{
							remnantFaucetCount += ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.InstallPossible.Count;
							if (string.IsNullOrWhiteSpace(remnantFaucetInfo))
							{
								remnantFaucetInfo = $" - {FensaTia.Localization.Res.common_InstallAvailable}: {ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.InstallPossible.Count} 전";
							}
							else
							{
								remnantFaucetInfo += $"\r\n - {FensaTia.Localization.Res.common_InstallAvailable}: {ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.InstallPossible.Count} 전";
							}
						}
						if (ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.InstallHold.Count > 0)//설치보류
						{
							remnantFaucetCount += ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.InstallHold.Count;
							if (string.IsNullOrWhiteSpace(remnantFaucetInfo))
							{
								remnantFaucetInfo = $" -  {FensaTia.Localization.Res.common_InstallHold}: {ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.InstallHold.Count} 전";
							}
							else
							{
								remnantFaucetInfo += $"\r\n - {FensaTia.Localization.Res.common_InstallHold}: {ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.InstallHold.Count} 전";
							}
						}
						// Whether completion is blocked depends only on the collected text being
						// non-empty.
						if (!string.IsNullOrWhiteSpace(remnantFaucetInfo))
						{
							log = Localization.Res.app_CompleteionConfirmDenyByRemnantFaucetsDescription + "\r\n" + remnantFaucetInfo;
							DialogManager.Alert(Overlay, log);
							return;
						}

						await RunActionInProgressAsync(async (progress) =>
						{
							LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

							progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

							string? errorLog = null;

							progress?.Report($"사업별 준공완료 처리");
							var projectCompanyMapIdList = new List<int>()
							{
								SelectedProjectCompanyMapId,
							};
							// With the expiration feature off, the property itself is set to the
							// Unix epoch, and it keeps that value after the call.
							if(IsDefectExpirationDateUsed == false)
							{
								DefectExpirationDate = DateTime.UnixEpoch;
							}
							// Sends the install-count reason from the summary content and the
							// receive-rate reason from the status child, together with the
							// expiration date.
							DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> response = await MainVM.DataQueryCompletionConfirm(projectCompanyMapIdList, ProjectInfoSummaryVM.ProjectContentInfo.CompletionConfirmReason, CompletionManagementStatus.CompletionConfirmReason, DefectExpirationDate);
							if (response.QueryResult.IsSuccess)
							{
								IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = response.ResultData.SuccessList;
								IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = response.ResultData.FailList;

								LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
								if (failList.Any())
								{
									errorLog = $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
								}

								List<MenuType> targetMenuList = [MenuType.사업별준공관리, MenuType.설치현황종합정보,];
								DataReloadRequestMessageWithTarget<MenuType> data = new([.. targetMenuList.Distinct().ToList()], MenuType.사업별준공관리);
								MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(data);
								SendUpdateNoti = true;
							}
							else
							{
								// The error text is put together the same way as in the
								// cancellation path.
								errorLog = response.ErrorLog;
								if (string.IsNullOrWhiteSpace(errorLog))
								{
									errorLog = $"{errorLog}\r\n- {response.QueryResult.ResultCode}({Res.common_ErrorCode}: {response.QueryResult.ResultErrorCodeDisplay})\r\n- {response.QueryResult.Reason}";
								}
								else
								{
									errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {response.QueryResult.ResultCode}({Res.common_ErrorCode}: {response.QueryResult.ResultErrorCodeDisplay})\r\n- {response.QueryResult.Reason}";
								}
							}

							//오류 발생시
							if (!string.IsNullOrWhiteSpace(errorLog))
							{
								DialogManager.Alert(Overlay, errorLog);
							}

							progress?.Report(FensaTia.Localization.Res.common_End ?? "");
						}, FensaTia.Localization.Res.common_OnQuery);
						// Returning right after the progress run means nothing below in this
						// branch runs after a confirmation.
						return;
					}
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion 
		#endregion

		#region 자료 출력 기능		

		#region public System.Windows.Input.ICommand ExportPhotoByPeriodLinkCommand 기간별사진출력 링크 커맨드		
		private RelayCommand<object>? _exportPhotoByPeriodLinkCommand;
		public System.Windows.Input.ICommand ExportPhotoByPeriodLinkCommand => _exportPhotoByPeriodLinkCommand ??= new RelayCommand<object>(OnExportPhotoByPeriodLink, CanExportPhotoByPeriodLink);

		private bool CanExportPhotoByPeriodLink(object? obj)
		{
			return true;
		}

		private async void OnExportPhotoByPeriodLink(object? obj)
		{
			try
			{
				if (!CanExportPhotoByPeriodLink(obj)) { return; }

				LogUtil.AddLog($"기간별사진출력 링크: obj={obj}");

				var args = (SelectedProjectId, SelectedProjectCompanyMapId);
				// Uses the same project id and company map id tuple as the installation status
				// link.
				await Overlay.RequestMenu(MenuType.준공사진저장_기간별, loadParam: args);

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion

		#region public System.Windows.Input.ICommand ExportCompletionStatusReportLinkCommand 준공현황 보고서 출력 커맨드
		private RelayCommand<object>? _exportCompletionStatusReportLinkCommand;
		public System.Windows.Input.ICommand ExportCompletionStatusReportLinkCommand => _exportCompletionStatusReportLinkCommand ??= new RelayCommand<object>(OnExportCompletionStatusReportLink, CanExportCompletionStatusReportLink);
		private bool CanExportCompletionStatusReportLink(object? obj)
		{
			return true;
		}

		private async void OnExportCompletionStatusReportLink(object? obj)
		{
			try
			{
				if (!CanExportCompletionStatusReportLink(obj)) { return; }

				LogUtil.AddLog($"준공현황 보고서 출력 링크: obj={obj}");

				// The result decides whether a message or an alert is shown. LogStr keeps the text
				// that was displayed.
				RunResult result = await ExportCompletionStatusReport();
				if (result.IsSuccess)
				{
					LogStr = $"준공현황 보고서 출력 완료!";
					DialogManager.DisplayMessage(Overlay, LogStr);
				}
				else
				{
					LogStr = $"준공현황 보고서 출력 실패!\r\n- {result.Reason}";
					DialogManager.Alert(Overlay, LogStr);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion
		#endregion
		 
		#region 유틸리티 기능
		#region TestCommand
		private static RelayCommand<object>? _testCommand;
		public System.Windows.Input.ICommand TestCommand => _testCommand ??= new RelayCommand<object>(async (obj) =>
		{
		});
		#endregion

		#region 기능 구현		
		public override bool CanManualView(object? obj)
		{
			return base.CanManualView(obj);
		}

		public override void OnManualView(object? obj)
		{
			base.OnManualView(obj);

			// Opens the manual as a web menu using ManualLinkUrl. The returned task is discarded,
			// so this method does not wait for it.
			_ = Overlay.RequestMenu(MenuType.MANUAL_WEB, caller: "OnManualView", loadParam: ManualLinkUrl);
		}

		protected override void OnCloseRequested()
		{
			// SendUpdateNoti is set only after a confirm or cancel request that succeeded, so a
			// dialog that only viewed data closes without sending a reload.
			if (SendUpdateNoti)
			{
				MessagingService.SendMessage(new CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>(MenuType.사업별준공관리, new List<CommonBaseDataType>(){ CommonBaseDataType.ALL}));
			}

			base.OnCloseRequested();
		}

		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		/// <summary>
		/// QueryAsync 
		/// </summary>
		/// <param name="loadParam"></param>
		/// <param name="caller"></param>
		/// <returns></returns>
		public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
		{
			try
			{
				// IsBusy stays true for the whole load. The finally block clears it and LogStr
				// even when the load returns early or fails.
				IsBusy = true;
				string? log = null;

				await base.LoadAsync(loadParam, caller);

				// Without a load parameter, the project id comes from a company in the filter's
				// company list. This happens only when the first project in the filter has child
				// company nodes.
				if (loadParam == null)
				{
					//default값 설정: 선택형화면이 아닌 일반화면의 경우 기본적으로 자신의 사업정보를 가지고 있어야 하므로
					TreeViewItemByProjectInfoViewModel? first = QueryFilterByRemoteUnitVM.TargetProjectList.FirstOrDefault();
					if (first != null)
					{
						if (first.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().IsNullOrEmpty() == false)
						{
							// A company-role user gets the company whose BuildCompanyId equals
							// their CompanyID. Other users get the first company that has a
							// payload.
							if (UserInfo.AsCompanyRole)
							{
								TreeViewItemByProjectCompanyInfoViewModel? mine = QueryFilterByRemoteUnitVM.CompanyList.Where(i => i.Payload != null).FirstOrDefault(i => i.Payload.BuildCompanyId == UserInfo.CompanyID);
								loadParam = mine.Payload.ProjectId;
							}
							else
							{
								TreeViewItemByProjectCompanyInfoViewModel? mine = QueryFilterByRemoteUnitVM.CompanyList.Where(i => i.Payload != null).FirstOrDefault();
								loadParam = mine.Payload.ProjectId;
							}
						}
					}
				}

				// Only an int is accepted as the project id. Null or any other type ends in the
				// alert in the else branch.
				if (loadParam != null && loadParam is Int32)
				{
					int selectedProjectId = (int)loadParam;
					// Zero or negative ids are rejected. For example, 0 is the unselected value,
					// so it alerts and returns without querying.
					if (selectedProjectId <= 0)
					{
						log = $"프로젝트 ID가 지정되지 않았습니다! loadParam={loadParam}";
						LogUtil.AddLog(log, LogType.ERROR);
						DialogManager.Alert(Overlay, log);
						return;
					}

					SelectedProjectId = selectedProjectId;

					if (QueryFilterByRemoteUnitVM != null)
					{
						// Finds the project by id among the filter's projects. If there is no
						// match, the filter selection and SelectedProjectInfo both become null,
						// and the query still runs with the id.
						var selectedProjectInfo = QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => i.Payload != null).FirstOrDefault(i => i.Payload.ProjectId == selectedProjectId);
						QueryFilterByRemoteUnitVM.SelectedTargetProject = selectedProjectInfo;
						SelectedProjectInfo = selectedProjectInfo?.Payload;

						if (UserInfo.AsCompanyRole)
						{
							var selectedCompanyInfo = QueryFilterByRemoteUnitVM.CompanyList.Where(i => i.Payload != null).FirstOrDefault(i => i.Payload.BuildCompanyId == UserInfo.CompanyID);
							QueryFilterByRemoteUnitVM.SelectedCompany = selectedCompanyInfo;
							// When no matching company exists, the map id becomes 0, which is the
							// unselected value, and the company info becomes null.
							SelectedProjectCompanyMapId = selectedCompanyInfo?.Payload?.ProjectCompanyMapId ?? 0;
							SelectedProjectCompanyInfo = selectedCompanyInfo?.Payload;
						}
						else
						{
							var selectedCompanyInfo = QueryFilterByRemoteUnitVM.CompanyList.Where(i => i.Payload != null).FirstOrDefault(); //초기 대표업체 설정
							QueryFilterByRemoteUnitVM.SelectedCompany = selectedCompanyInfo;
							SelectedProjectCompanyMapId = selectedCompanyInfo?.Payload?.ProjectCompanyMapId ?? 0;
							SelectedProjectCompanyInfo = selectedCompanyInfo?.Payload;
						}

						// The status and the date shown are taken from whichever company was
						// selected just above.
						ProgressStatus = QueryFilterByRemoteUnitVM?.SelectedCompany?.Payload?.ProgressStatus ?? ProgressStatus.진행중;
						if (ProgressStatus == ProgressStatus.완료)//준공또는 폐기
						{
							CompleteOrDueDate = QueryFilterByRemoteUnitVM?.SelectedCompany?.Payload?.CompleteDate ?? DateTime.MinValue;
						}
						else
						{
							CompleteOrDueDate = QueryFilterByRemoteUnitVM?.SelectedCompany?.Payload?.CompleteDueDate ?? DateTime.MinValue;
						}
					}
					else
					{
						// The catch below only logs this exception, so the load ends without
						// querying.
						throw new ArgumentNullException("QueryFilterByRemoteUnitVM");
					}

					await QueryAsync(SelectedProjectId, SelectedProjectCompanyMapId);
				}
				else
				{
					log = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
					LogUtil.AddLog(log, LogType.ERROR);
					DialogManager.Alert(Overlay, log);
				}

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
			finally
			{
				LogStr = "";
				IsBusy = false;
			}
		}

		public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
		{
			// Passes the LoadParam property to the base reload, not the loadParam argument.
			await base.ReLoadAsync(LoadParam, caller);
		}

		public override void ResetVM([CallerMemberName] string caller = "")
		{
			base.ResetVM(caller);
		}

		public override void InitMessaging([CallerMemberName] string caller = "")
		{
			base.InitMessaging(caller);

			// The messaging service has to be assigned before the reload handler is registered,
			// and Destroyed uses it to unregister.
			MessagingService = MessagingManager.Instance;

			//화면 리로딩 요청
			MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
			{
				LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

				if (message != null)
				{
					// Messages that do not list this menu are ignored. The query always uses the
					// selection that is current when the message arrives.
					if (message.TargetList.Contains(MenuType.사업별준공관리))
					{
						await QueryAsync(SelectedProjectId, SelectedProjectCompanyMapId);
					}
				}
			});
		}

		public override void Destroyed()
		{
			base.Destroyed();
			// Unregistering stops a destroyed view model from querying again when later reload
			// messages arrive.
			MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
		}

		public void Init([CallerMemberName] string caller = "")
		{
			LogUtil.AddLog("Init Called: caller=" + caller);

			#region 하자만료일 기본값 설정 
			// The date is set to today first; DefectExpirationYear below then replaces it with a
			// date counted from today.
			DefectExpirationDate = DateTime.Now;
			// The global settings are read only when the main view model has some. Otherwise the
			// expiration date stays at today and the feature flag stays false.
			if (MainVM.CommonCodeByGlobalSettingList.IsNullOrEmpty() == false)
			{
				var mstName = MainVM.CommonCodeByGlobalSettingList.FirstOrDefault(i => i.MstCode == "RM_DEFECT_EXPIRATION_YEAR")?.MstName;
				if (string.IsNullOrWhiteSpace(mstName) == false)
				{
					// A non-numeric setting leaves the year at its default, so the date stays at
					// today.
					if (Int32.TryParse(mstName, out int year))
					{
						DefectExpirationYear = year;
					}
				}

				var isUsed = MainVM.CommonCodeByGlobalSettingList.FirstOrDefault(i => i.MstCode == "XXXXXX")?.MstName;
				// Another global setting is read as a Y/N value and decides whether the expiration
				// date is sent. Debug mode always turns it on.
				IsDefectExpirationDateUsed = isUsed.YnToBool();
				if(IsDebugMode) { IsDefectExpirationDateUsed = true; }
			}
			#endregion

			// The filter gets this view model as its owner and excludes dummy companies.
			QueryFilterByRemoteUnitVM = new(this);
			QueryFilterByRemoteUnitVM.ExcludeDummyCompany = true;//준공처리에서는 더미업체를 포함시키지 않음

			IEnumerable<TreeViewItemByProjectInfoViewModel> targetProjects = MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => i.IsDummy == false && i.IsSelectAllDummy == false);
			// New collections are built here, so this dialog's filtering leaves the main view
			// model's lists unchanged. The item objects themselves are shared between both lists.
			QueryFilterByRemoteUnitVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(targetProjects);

			IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> companies = MainVM.QueryFilterByRemoteUnitVM.CompanyList.Where(i => i.IsDummy == false && i.IsSelectAllDummy == false);
			QueryFilterByRemoteUnitVM.CompanyList = new ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel>(companies);
		}

		/// <summary>
		/// Runs two queries in one progress run, project content first and then completion status.
		/// Failures from both are combined into a single alert.
		/// </summary>
		public async Task QueryAsync(int selectedProjectId, int selectedProjectCompanyMapId)
		{
			try
			{
				string? errorLog = null;
				string? errorLog2 = null;

				await RunActionInProgressAsync(async (progress) =>
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

					#region 사업내용 조회
					progress?.Report($"사업내용 조회");
					DataQueryResult<ProjectContentDtoViewModel> projectContentDataResult = await MainVM.FundamentalDataQueryProjectContent(selectedProjectId, selectedProjectCompanyMapId);
					if (projectContentDataResult.QueryResult.IsSuccess)
					{
						// The content is assigned before the null check. A null result still
						// replaces the previous content before the exception ends this run.
						ProjectInfoSummaryVM.ProjectContentInfo = projectContentDataResult.ResultData;
						if (ProjectInfoSummaryVM.ProjectContentInfo == null)
						{
							throw new NullReferenceException($"ResultData");
						}

						if (ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayInfoList.IsNullOrEmpty() == false)
						{
							// The install-count reason is copied from ProjectCompayFromList only
							// when the company info list has items.
							ProjectInfoSummaryVM.ProjectContentInfo.CompletionConfirmReason = ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayFromList.CompletionReasonByInstallCount;
						}

						ProjectInfoSummaryVM.RemoteUnitCompanyInfoListVM.LoadData(ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayInfoList);

						if(CompletionManagementStatus != null && ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayFromList != null)
						{
							// The queried status replaces ProgressStatus and the selected
							// company's status. That is why a completed company switches the link
							// to cancellation after the query.
							var progressStatus = ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayFromList.ProgressStatus;
							ProgressStatus = progressStatus;

							if(SelectedProjectCompanyInfo != null)
							{
								SelectedProjectCompanyInfo.ProgressStatus = progressStatus;
							}

							// These two values go onto the current status child, which the next
							// query replaces. They are saved below so they can be carried over.
							CompletionManagementStatus.ContractCount = ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayFromList.ContractCount;//계약에서 설정한 사업별 개수 설정
							CompletionManagementStatus.CompletionConfirmReason = ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayFromList.CompletionReasonByReceiveRate;//수납률 불량에 대한 완료 사유 설정
						}						
					}
					else
					{
						errorLog = projectContentDataResult.ErrorLog;
						if (string.IsNullOrWhiteSpace(errorLog))
						{
							errorLog = $"{errorLog}\r\n- {projectContentDataResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {projectContentDataResult.QueryResult.ResultErrorCodeDisplay})\r\n- {projectContentDataResult.QueryResult.Reason}";
						}
						else
						{
							errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {projectContentDataResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {projectContentDataResult.QueryResult.ResultErrorCodeDisplay})\r\n- {projectContentDataResult.QueryResult.Reason}";
						}
					}

					#region 준공완료에 사용된 데이타 보존(준공현황조회시 초기화됨)
					// Saved before the status query because that query replaces
					// CompletionManagementStatus with a new object that does not have these
					// values.
					var cmsCompletionConfirmReason = CompletionManagementStatus.CompletionConfirmReason;
					var contractCount = CompletionManagementStatus.ContractCount;
					#endregion

					#endregion

					#region 준공관리현황 조회
					progress?.Report($"준공관리현황 조회");
					DataQueryResult<CompletionManagementStatusDtoViewModel> completeManageStatus = await MainVM.DataQueryCompletionManagementStatus(selectedProjectId, selectedProjectCompanyMapId);
					if (completeManageStatus.QueryResult.IsSuccess)
					{
						CompletionManagementStatus = completeManageStatus.ResultData;

						#region 준공완료에 사용된 데이타 보존(준공현황조회시 초기화됨) - 이전 데이타 보존
						// The receive-rate reason is restored onto the new object. The contract
						// count is only compared: for example, 100 from the content query and 98
						// from the status query log and toast a mismatch, and the status keeps 98.
						CompletionManagementStatus.CompletionConfirmReason = cmsCompletionConfirmReason;
						if (CompletionManagementStatus.ContractCount != contractCount)
						{
							var msg = $"계약수량 불일치: 사업정보조회결과({contractCount})!=준공관리현황조회결과({CompletionManagementStatus.ContractCount})";
							LogUtil.AddLog(msg, LogType.ERROR);
							ToastAsync(msg, NotiLevel.URGENT);
						}
						#endregion

						// The selection is set directly on the new status object because it was
						// created by the query, not through this view model's setters.
						CompletionManagementStatus.SelectedProjectId = selectedProjectId;
						CompletionManagementStatus.SelectedProjectCompanyMapId = selectedProjectCompanyMapId;
						CompletionManagementStatus.SelectedProjectCompanyInfo = SelectedProjectCompanyInfo;
					}
					else
					{
						errorLog2 = completeManageStatus.ErrorLog;
						if (string.IsNullOrWhiteSpace(errorLog2))
						{
							errorLog2 = $"{errorLog2}\r\n- {completeManageStatus.QueryResult.ResultCode}({Res.common_ErrorCode}: {completeManageStatus.QueryResult.ResultErrorCodeDisplay})\r\n- {completeManageStatus.QueryResult.Reason}";
						}
						else
						{
							errorLog2 += $"\r\n---------------\r\n{errorLog2}\r\n- {completeManageStatus.QueryResult.ResultCode}({Res.common_ErrorCode}: {completeManageStatus.QueryResult.ResultErrorCodeDisplay})\r\n- {completeManageStatus.QueryResult.Reason}";
						}
					}
					#endregion					 

					// If only the status query failed, its message alone is shown. If both failed,
					// the two messages are joined with a line break. If neither failed, the text
					// is empty and no alert appears.
					if (string.IsNullOrWhiteSpace(errorLog))
					{
						errorLog = errorLog2 ?? "";
					}
					else
					{
						errorLog = $"{errorLog}" + "\r\n" + errorLog2;
					}

					if (string.IsNullOrWhiteSpace(errorLog) == false)
					{
						DialogManager.Alert(Overlay, errorLog);
					}

					progress?.Report(FensaTia.Localization.Res.common_End ?? "");

				}, FensaTia.Localization.Res.common_OnQuery);

			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				// IsBusy and LogStr are also cleared in the finally block, so they are reset
				// whether or not the run throws.
				IsBusy = false;
			}
			finally
			{
				LogStr = "";
				IsBusy = false;
			}
		}
		#endregion 여러건 기능 구현 메서드

		#region 준공현황 보고서 출력 구현
		private async Task<RunResult> ExportCompletionStatusReport()
		{
			await Task.Run(async () =>
			{
				await Task.Delay(1000);
			});

			return new RunResult(true);
		}
		#endregion
		#endregion
	}
}
