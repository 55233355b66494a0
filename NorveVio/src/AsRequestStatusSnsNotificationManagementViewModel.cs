/*
 * Backs a dialog that lists SNS notification history rows and lets the user query them, export
 * them to Excel, open related menus and request resends. The constructor builds a shared
 * QueryParameterVM, sets up its first filter's date window, creates the history list view model
 * with a company-name keyword filter and a page query delegate, starts its load and subscribes
 * weakly to its events. Dispose(bool) removes those same subscriptions and releases everything.
 * Queries go through QueryAsync, which wraps QueryParameterVM in a first-page pagination parameter
 * and runs the list's PageQueryCommand; ItemsLoaded then keeps the list's current page parameter
 * in LastPageQueryParam. Resends collect company ids from checked rows, or none for the whole
 * result, and pass them to ReSendSnsNoti, which reports the server's success and failure counts.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using JalbeNex;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HistoryListVM = DorleZo.ItemsControlViewModel<NorveVio.AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, NorveVio.AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>;

namespace NorveVio
{
	/// <summary>
	/// Dialog view model whose state lives in QueryParameterVM, the history list view model and the
	/// selection, paging and export fields below; all of it is released in Dispose(bool).
	/// </summary>
	public class AsRequestStatusSnsNotificationManagementViewModel : DialogViewModel
	{
		/// <summary>
		/// Taken from ViewModelMain.Instance in the constructor and used for the history and resend
		/// queries; cleared on dispose.
		/// </summary>
		public ViewModelMain MainVM { get; set; } = null;
		/// <summary>
		/// Copied from MainVM.AppConfig.UserInfo at construction.
		/// </summary>
		public UserItemInfo UserInfo { get; set; }
		public SettingByMenu MenuSetting { get; set; }

		#region ----- Data Property ------
		/// <summary>
		/// Shared query conditions: handed to every pagination parameter and to child menus as
		/// loadParam. Its SelectedCompany is rewritten by the send-history command and after each
		/// load.
		/// </summary>
		AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel _queryParameterVM;
		public AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel QueryParameterVM
		{
			get { return _queryParameterVM; }
			set { SetProperty(ref _queryParameterVM, value); }
		}

		/// <summary>
		/// Owns the grid rows, checked items, current cell and paging. Its events are observed
		/// through WeakEventManager, so the subscriptions alone do not keep this view model
		/// reachable from the list.
		/// </summary>
		ItemsControlViewModel<
			AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel,
			AsRequestStatusSnsNotificationHistoryInfoDtoViewModel
		> _asRequestStatusSnsNotiHistoryListVM;
		public ItemsControlViewModel<
			AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel,
			AsRequestStatusSnsNotificationHistoryInfoDtoViewModel
		> AsRequestStatusSnsNotiHistoryListVM
		{
			get { return _asRequestStatusSnsNotiHistoryListVM; }
			set { SetProperty(ref _asRequestStatusSnsNotiHistoryListVM, value); }
		}

		/// <summary>
		/// Row treated as selected: set from the first item of a selection change, from the current
		/// cell when the grid selects by cell, and once from the list's SelectedItem in the
		/// constructor.
		/// </summary>
		AsRequestStatusSnsNotificationHistoryInfoDtoViewModel _selectedAsRequestStatusSnsNotiHistoryItem;
		public AsRequestStatusSnsNotificationHistoryInfoDtoViewModel SelectedAsRequestStatusSnsNotiHistoryItem
		{
			get { return _selectedAsRequestStatusSnsNotiHistoryItem; }
			set { SetProperty(ref _selectedAsRequestStatusSnsNotiHistoryItem, value); }
		}

		/// <summary>
		/// Paging parameter of the last query. QueryAsync sets it before running the page query,
		/// and ItemsLoaded replaces it with the list's PageQueryDelegateParameter when that is not
		/// null.
		/// </summary>
		PaginationQueryItemViewModel<
			AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel
		> _lastPageQueryParam = null;
		public PaginationQueryItemViewModel<
			AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel
		> LastPageQueryParam
		{
			get { return _lastPageQueryParam; }
			set { SetProperty(ref _lastPageQueryParam, value); }
		}

		/// <summary>
		/// Row buffer for Excel export, one string map per exported row filled by
		/// ExcelConvertManager.FixColumnAdd; OnExcelExport replaces the list before each export.
		/// </summary>
		List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
		public List<Dictionary<string, string>> dics
		{
			get { return _dics; }
			set { SetProperty(ref _dics, value); }
		}
		#endregion
		#region ----- Command Property ------
		/// <summary>
		/// Each command is created on the first read of its property and cached in its field. The
		/// constructor reads QueryCommand and ExcelExportCommand to hand them to QueryParameterVM,
		/// and Dispose nulls all six fields.
		/// </summary>
		RelayCommand<object> _excelExportCommand = null;
		public ICommand ExcelExportCommand
		{
			get { return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport)); }
		}

		RelayCommand<object> _queryCommand = null;
		public ICommand QueryCommand
		{
			get { return _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery)); }
		}

		RelayCommand<object> _snsNotiSendHistoryCommand = null;
		public ICommand SnsNotiSendHistoryCommand
		{
			get { return _snsNotiSendHistoryCommand ?? (_snsNotiSendHistoryCommand = new RelayCommand<object>(OnSnsNotiSendHistory, CanSnsNotiSendHistory)); }
		}

		RelayCommand<object> _snsNotiTargetManagementCommand = null;
		public ICommand SnsNotiTargetManagementCommand
		{
			get { return _snsNotiTargetManagementCommand ?? (_snsNotiTargetManagementCommand = new RelayCommand<object>(OnSnsNotiTargetManagement, CanSnsNotiTargetManagement)); }
		}

		RelayCommand<object> _reSendAllSnsNotiCommand = null;
		public ICommand ReSendAllSnsNotiCommand
		{
			get { return _reSendAllSnsNotiCommand ?? (_reSendAllSnsNotiCommand = new RelayCommand<object>(OnReSendAllSnsNoti, CanReSendAllSnsNoti)); }
		}

		/// <summary>
		/// Enabled only when the command parameter is a non-empty sequence of history rows; see
		/// CanReSendPartialSnsNoti.
		/// </summary>
		RelayCommand<object> _reSendPartialSnsNotiCommand = null;
		public ICommand ReSendPartialSnsNotiCommand
		{
			get { return _reSendPartialSnsNotiCommand ?? (_reSendPartialSnsNotiCommand = new RelayCommand<object>(OnReSendPartialSnsNoti, CanReSendPartialSnsNoti)); }
		}
		#endregion
		protected override void OnCloseRequested()
		{
			base.OnCloseRequested();
		}

		/// <summary>
		/// Runs Dispose before the base Destroyed step, so the event removal and release in
		/// Dispose(bool) happen when the view model is destroyed.
		/// </summary>
		public override void Destroyed()
		{
			base.Dispose();
			base.Destroyed();
		}

		/// <summary>
		/// Standard dispose pattern: disposedValue guards against a second pass, managed state is
		/// released only when disposing is true, and the base class is called in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					// Handlers are removed first, while AsRequestStatusSnsNotiHistoryListVM is
					// still set, because RemoveHandler needs the same source object that was
					// passed to AddHandler. These seven pairs mirror the ones added in the
					// constructor.
					WeakEventManager<HistoryListVM, RunResultEventArgs>.RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.RunCompleted), RunCompleted);
					WeakEventManager<HistoryListVM, EventArgs>.RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.ItemsLoaded), ItemsLoaded);
					WeakEventManager<HistoryListVM, NotifyCollectionChangedEventArgs>.RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.ItemCollectionChanged), ItemCollectionChanged);
					WeakEventManager<HistoryListVM, HistoryListVM.ItemSelectionChangedEventArgs>.RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.ItemSelectionChanged), ItemSelectionChanged);
					WeakEventManager<HistoryListVM, HistoryListVM.ItemSelectionChangedEventArgs>.RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.ItemCheckedChanged), ItemCheckedChanged);
					WeakEventManager<HistoryListVM, HistoryListVM.CellSelectionChangedEventArgs>.RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
					WeakEventManager<HistoryListVM, HistoryListVM.CellDoubleClickEventArgs>.RemoveHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.CellDoubleClick), CellDoubleClick);

					#region ----- Data Property Dispose ------
					QueryParameterVM?.Dispose();
					QueryParameterVM = null;

					if (AsRequestStatusSnsNotiHistoryListVM != null)
					{
						// Delegates are cleared before the list is disposed, so the list no longer
						// holds the filter lambda that refers back to this view model or the
						// MainVM query method.
						AsRequestStatusSnsNotiHistoryListVM.PageQueryDelegateParameter = null;
						AsRequestStatusSnsNotiHistoryListVM.PageQueryDelegate = null;
						AsRequestStatusSnsNotiHistoryListVM.Filter = null;
						AsRequestStatusSnsNotiHistoryListVM.ShowMemoCommand = null;
						AsRequestStatusSnsNotiHistoryListVM.Dispose();
						AsRequestStatusSnsNotiHistoryListVM = null;
					}

					SelectedAsRequestStatusSnsNotiHistoryItem?.Dispose();
					SelectedAsRequestStatusSnsNotiHistoryItem = null;

					LastPageQueryParam?.Dispose();
					LastPageQueryParam = null;
					#endregion

					#region ----- Command Property Dispose ------
					// With the backing fields nulled, a later read of a command property would
					// build a new command.
					_excelExportCommand = null;
					_queryCommand = null;
					_snsNotiSendHistoryCommand = null;
					_snsNotiTargetManagementCommand = null;
					_reSendAllSnsNotiCommand = null;
					_reSendPartialSnsNotiCommand = null;
					#endregion
					//-----
					dics?.Clear();
					dics = null;

					UserInfo = null;

					MainVM = null;

					#region ----- WeakReferenceMessengeManager UnRegist ------
					// Undoes both registrations made in InitMessaging.
					MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
					MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
					#endregion
				}
			}
			base.Dispose(disposing);
		}

		#region ----- Constructor ------
		/// <summary>
		/// Builds state in a fixed order: QueryParameterVM and its filter come first because the
		/// list's page queries use it, then the list, its first load and finally the event
		/// subscriptions.
		/// </summary>
		public AsRequestStatusSnsNotificationManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI = "AS접수현황SNS알림관리 VM";

			MainVM = ViewModelMain.Instance;
			UserInfo = MainVM.AppConfig.UserInfo;

			TitleText = "AS접수현황 SNS 알림관리";

			// Reading QueryCommand and ExcelExportCommand here creates both commands, so the query
			// panel and this view model share the same instances.
			QueryParameterVM = new AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel(this)
			{
				QueryCommand = QueryCommand,
				ExcelExportCommand = ExcelExportCommand,
			};

			// The filter is reset with no group and extra filters are hidden. Only the first
			// filter item is configured below, and if there is none the date setup is skipped.
			QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE);
			QueryParameterVM.QueryFilterVM.HasMoreFilters = false;

			var filter = QueryParameterVM.QueryFilterVM.QueryFilterItems.FirstOrDefault();
			if (filter != null)
			{
				// ---- 일자 검색 활성화 -----
				DateTime endOfToday = DateTime.Now.EndOfDay();
				// Allowed range runs from DayRangeMax days before the end of today to the end of
				// today; with a DayRangeMax of 30 the user can reach back 30 days.
				filter.DateTimeRangeStart = endOfToday - TimeSpan.FromDays(filter.DayRangeMax);
				filter.DateTimeRangeEnd = endOfToday.EndOfDay();

				// Default window is the last seven days ending at the end of today. StartDate,
				// EndDate and the UseDate defaults are seeded with it, while UseDate, UseDateFixed
				// and UseDateVisible are turned off, so the date condition is neither applied nor
				// shown.
				filter.InitDateTimeStart = endOfToday - TimeSpan.FromDays(7);
				filter.InitDateTimeEnd = filter.DateTimeRangeEnd;

				filter.StartDate = filter.InitDateTimeStart;
				filter.EndDate = filter.InitDateTimeEnd;

				filter.UseDateDefualtStartDate1 = filter.StartDate;
				filter.UseDateDefualtEndDate1 = filter.EndDate;
				filter.UseDateFixed = false;
				filter.UseDate = false;
				filter.UseDateVisible = false;
				// -------------------------

				filter.IsSnsNotiSendResultVisible = false;
            }

			if (AsRequestStatusSnsNotiHistoryListVM == null)
			{
				// Rows are named by company name and categorised by device type, with a null
				// device type given as an empty category. Pages come from
				// MainVM.DataQueryAsRequestStatusSnsNotiHistory.
				AsRequestStatusSnsNotiHistoryListVM = new ItemsControlViewModel<
					AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel,
					AsRequestStatusSnsNotificationHistoryInfoDtoViewModel
				>(this)
				{
					IsTitleVisible = false,

					GetItemDisplayNameDelegate = (item) => { return item.CompanyNameDisplay; },
					GetItemCategoryDelegate = (item) => { return item.DeviceTypeDisplay ?? ""; },

					PageQueryDelegate = MainVM.DataQueryAsRequestStatusSnsNotiHistory,
				};

				// Keyword filter: any object that is not a history row passes, and a blank
				// SearchKeyword passes all rows. Otherwise a row passes when its
				// CompanyNameDisplay contains the keyword ignoring case; for example the keyword
				// Abc becomes abc and matches the name xabcx.
				AsRequestStatusSnsNotiHistoryListVM.Filter = (obj) =>
				{
					if (obj is AsRequestStatusSnsNotificationHistoryInfoDtoViewModel asRequestStatusSnsNotiItem)
					{
						string filterStr = AsRequestStatusSnsNotiHistoryListVM.SearchKeyword;
						if (string.IsNullOrWhiteSpace(filterStr))
						{
							return true;
						}

						filterStr = filterStr.ToLower();
						return asRequestStatusSnsNotiItem.CompanyNameDisplay.ToLower().Contains(filterStr);
					}

					return true;
				};

				// InitiaizeVM runs before LoadAsync. LoadAsync is started without await, so the
				// constructor returns while the first load may still be running, and the handlers
				// below are attached after that load has begun.
				AsRequestStatusSnsNotiHistoryListVM.InitiaizeVM();

				AsRequestStatusSnsNotiHistoryListVM.LoadAsync();

				//- AddHandler
				WeakEventManager<HistoryListVM, RunResultEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.RunCompleted), RunCompleted);
				WeakEventManager<HistoryListVM, EventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.ItemsLoaded), ItemsLoaded);
				WeakEventManager<HistoryListVM, NotifyCollectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.ItemCollectionChanged), ItemCollectionChanged);
				WeakEventManager<HistoryListVM, HistoryListVM.ItemSelectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.ItemSelectionChanged), ItemSelectionChanged);
				WeakEventManager<HistoryListVM, HistoryListVM.ItemSelectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.ItemCheckedChanged), ItemCheckedChanged);
				WeakEventManager<HistoryListVM, HistoryListVM.CellSelectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
				WeakEventManager<HistoryListVM, HistoryListVM.CellDoubleClickEventArgs>.AddHandler(AsRequestStatusSnsNotiHistoryListVM, nameof(HistoryListVM.CellDoubleClick), CellDoubleClick);

				// Seeds the selected row from whatever the list already has selected; null when
				// nothing is selected.
				SelectedAsRequestStatusSnsNotiHistoryItem = AsRequestStatusSnsNotiHistoryListVM.SelectedItem?.Payload;
			}
		}
		#endregion
		#region ----- Public Override Function ----

		public override bool CanManualView(object obj)
		{
			return base.CanManualView(obj);
		}

		public override void OnManualView(object obj)
		{
			base.OnManualView(obj);

			// After the base handling, opens the manual web menu with ManualLinkUrl as its load
			// parameter.
			Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
		}
		#endregion
		#region ----- Public Virtual Function ----
		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		public override void InitMessaging([CallerMemberName] string caller = "")
		{
			base.InitMessaging(caller);

			// MessagingService must be set before the registrations below; Dispose uses it again
			// to unregister them.
			MessagingService = MessagingManager.Instance;

			MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
			{
				LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

				// Reload happens only for messages whose target list names this menu; other reload
				// messages are logged and ignored.
				if (message != null && message.TargetList.Contains(MenuType.AS접수현황SNS알림관리))
				{
					await ReLoadAsync();
				}
			});

			// Multi-item selection messages are only logged.
			MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, (recipient, message) =>
			{
				LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
			});
		}

		/// <summary>
		/// After the base load, a query parameter object passed in is queried; any other loadParam,
		/// including null, falls back to the shared QueryParameterVM.
		/// </summary>
		public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			await base.LoadAsync(loadParam, caller);

			if (loadParam is AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel)
			{
				await QueryAsync(loadParam);
			}
			else
			{
				await QueryAsync(QueryParameterVM);
			}
		}

		public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			await base.ReLoadAsync(LoadParam, caller);
		}

		/// <summary>
		/// A query parameter argument starts a first-page query; any other argument is reported as
		/// a type mismatch in an alert. IsBusy and LogStr are reset in finally on every path, and
		/// exceptions are logged without an alert.
		/// </summary>
		public async Task QueryAsync(object loadParam)
		{
			try
			{
				// LogStr collects the messages to show; clearing it first means only this call's
				// messages reach the alert below.
				LogStr = "";

				#region ----- 에이전시 조회 ------
				// The argument decides only whether to query; the page parameter below always
				// wraps QueryParameterVM.
				if (loadParam is AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel asRequestStatusSnsNotiHisQueryParameterVM)
				{
					await RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
						progress?.Report(Res.common_Begin);

						//* PaginationQueryItemViewModel 정의 및 초기화
						//  - QueryParameterVM는 MenuVM 안에서 최초 한번만 생성한후 필요한 분양에서 공유해서 사용해야 한다.
						var pageQueryParam = new PaginationQueryItemViewModel<
							AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel
						>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
						{
							AsAsync = false
						};
						// Stored before the query runs, so LastPageQueryParam is set even if
						// ItemsLoaded does not replace it.
						LastPageQueryParam = pageQueryParam;

						// PageQueryCommand runs inside Task.Run, off the calling thread.
						// ICommand.Execute returns nothing, so awaiting the task waits only for
						// Execute to return before the end is reported.
						await Task.Run(() =>
						{
							//* 조회명령 함수 호출
							AsRequestStatusSnsNotiHistoryListVM.PageQueryCommand.Execute(LastPageQueryParam);
						});

						progress?.Report(Res.common_End);
					}, message: Res.common_OnQuery);
				}
				#endregion
				else
				{
					//- 예상하지 못한 loadParam
					var failMessage = $"loadParam type mismatch: {loadParam}";
					// Mismatch text is appended after a separator line when LogStr already holds
					// text; otherwise it becomes the whole message.
					if (string.IsNullOrWhiteSpace(LogStr))
					{
						LogStr = failMessage;
					}
					else
					{
						LogStr = $"{LogStr}\r\n---------------\r\n{failMessage}";
					}
				}

				// Any collected text turns off the busy state, is logged and is shown as an alert.
				if (string.IsNullOrWhiteSpace(LogStr) == false)
				{
					IsBusy = false;

					LogUtil.AddLog(LogStr);
					DialogManager.Alert(Overlay, LogStr);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

				IsBusy = false;
			}
			finally
			{
				LogStr = "";

				IsBusy = false;
			}
		}

		/// <summary>
		/// Sends the key list through MainVM.DataQueryAsRequestStatusSnsNotiReSend inside a
		/// progress action, then picks one dialog from the outcome.
		/// </summary>
		public async Task ReSendSnsNoti(IEnumerable<int> itemPkList)
		{
			string errorLog = null;

			// -1 marks counts that no successful response has set; any value not above zero ends
			// in the final failure alert.
			int successCount = -1;
			int failCount = -1;

			await RunActionInProgressAsync(async (progress) =>
			{
				LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
				progress?.Report("AS접수현황 SNS 알림관리 - 전체/부분 재전송");

				var result = await MainVM.DataQueryAsRequestStatusSnsNotiReSend(itemPkList);
				var runResult = result.QueryResult;
				if (runResult.IsSuccess)
				{
					var successList = result.ResultData.SuccessList;
					var failList = result.ResultData.FailList;

					// Counts are taken from the success and fail lists of a successful response
					// only.
					successCount = successList.Count();
					failCount = failList.Count();

					LogUtil.AddLog($"successList={successCount} / failList={failCount}");
				}
				else
				{
					errorLog = result.ErrorLog;
					// On failure the result code, error code display and reason are appended to
					// ErrorLog, with a separator line only when ErrorLog already has text; either
					// way errorLog ends up non-empty.
					if (string.IsNullOrWhiteSpace(errorLog) == true)
					{
						errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
					}
					else
					{
						errorLog = $"{errorLog}\r\n---------------\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
					}
				}

				progress?.Report(Res.common_End);
			}, message: Res.common_OnQuery);

			// Dialog choice, checked in order: any error text gives a failure alert; success and
			// failure counts both above zero give a partial-failure alert, so 3 and 2 shows 성공: 3건
			// / 실패: 2건; successes alone give a success message; everything else, such as 0
			// successes with any number of failures, gives the plain failure alert.
			if (string.IsNullOrWhiteSpace(errorLog) == false)
			{
				LogUtil.AddLog(errorLog);
				DialogManager.Alert(Overlay, $"재전송 요청 실패\r\n{errorLog}");
			}
			else if (successCount > 0 && failCount > 0)
			{
				DialogManager.Alert(Overlay, $"재전송 요청 일부 실패\r\n- 성공: {successCount:N0}건 / 실패: {failCount:N0}건");
			}
			else if (successCount > 0)
			{
				DialogManager.DisplayMessage(Overlay, $"재전송 요청 성공: {successCount:N0}건");
			}
			else
			{
				DialogManager.Alert(Overlay, "재전송 요청 실패");
			}
		}

		#endregion
		#region ----- Event Handler ----
		/// <summary>
		/// Only failures act here: the run result's Reason is shown as an alert queued through
		/// BeginInvoke, and a successful run does nothing.
		/// </summary>
		private void RunCompleted(object sender, RunResultEventArgs e)
		{
			LogUtil.AddLog($"RunCompleted /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

			var runResult = e.RunResult;
			if (runResult.IsSuccess == false)
			{
				var errLog = runResult.Reason;

				BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
				return;
			}
		}

		/// <summary>
		/// After each load this keeps the list's current paging parameter, clears SelectedCompany
		/// on the shared query parameters, and writes the loaded item count into PaginationInfo.
		/// </summary>
		private void ItemsLoaded(object sender, EventArgs e)
		{
			LogUtil.AddLog($"ItemsLoaded / {AsRequestStatusSnsNotiHistoryListVM.SelectionMode} /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

			if (AsRequestStatusSnsNotiHistoryListVM != null)
			{
				var itemsCount = AsRequestStatusSnsNotiHistoryListVM.Items.Count();

				if (AsRequestStatusSnsNotiHistoryListVM.PageQueryDelegateParameter != null)
				{
					//- 페이지 이동을 위해 현재 조회조건 보관
					LastPageQueryParam = AsRequestStatusSnsNotiHistoryListVM.PageQueryDelegateParameter;
				}

				//------- Reset Filter -------
				if (QueryParameterVM != null)
				{
					// Cleared after every load, so a company set by OnSnsNotiSendHistory does not
					// stay on the shared parameters past the next load.
					QueryParameterVM.SelectedCompany = null;
				}
				//----------------------------

				AsRequestStatusSnsNotiHistoryListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(AsRequestStatusSnsNotiHistoryListVM.AttachedData != null ? "AttachedData" : null)} ";
			}
		}

		/// <summary>
		/// Only logs the change and the view's total count; nothing happens when ItemCollectionView
		/// is null.
		/// </summary>
		private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			var cView = AsRequestStatusSnsNotiHistoryListVM.ItemCollectionView;
			if (cView != null)
			{
				LogUtil.AddLog($"ItemCollectionChanged / Total Count: {cView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
			}
		}

		/// <summary>
		/// Only the first item of the change counts: it becomes the selected row, and its company
		/// name and RegisterUser are shown in PaginationInfo. An empty change leaves both as they
		/// were.
		/// </summary>
		private void ItemSelectionChanged(object sender, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
		{
			LogUtil.AddLog($"ItemSelectionChanged / {AsRequestStatusSnsNotiHistoryListVM.SelectionMode} / {e.Items.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

			var item = e.Items.FirstOrDefault();
			if (item != null)
			{
				AsRequestStatusSnsNotiHistoryListVM.PaginationInfo = $"{item.Payload.CompanyNameDisplay}/{item.Payload.RegisterUser}";

				SelectedAsRequestStatusSnsNotiHistoryItem = item.Payload;
			}
		}

		/// <summary>
		/// Rewrites PaginationInfo from all currently checked rows, not just the rows in this
		/// change, each given as its SendStartDate in yyyy-MM-dd form and joined by
		/// AggregatedPrint.
		/// </summary>
		private void ItemCheckedChanged(object sender, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
		{
			LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

			AsRequestStatusSnsNotiHistoryListVM.PaginationInfo = AsRequestStatusSnsNotiHistoryListVM.CheckedItems.Select(i => i.Payload.SendStartDate.ToString("yyyy-MM-dd")).AggregatedPrint(false, ",", 1, "항목");
		}

		/// <summary>
		/// Reads the grid's CurrentCell rather than e.Cells; when that cell is valid, its column
		/// data is logged and its row is taken as a selectable item.
		/// </summary>
		private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.CellSelectionChangedEventArgs e)
		{
			LogUtil.AddLog($"SelectedCellCollectionChanged / {AsRequestStatusSnsNotiHistoryListVM.SelectionMode} / {AsRequestStatusSnsNotiHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

			int displayIndex = -1;
			bool isFrozen = false;
			string? displanName = null;

			SelectableItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>? asRequestStatusSnsNotiItem = null;

			DataGridCellInfo dCell = AsRequestStatusSnsNotiHistoryListVM.CurrentCell;

			if (dCell.IsValid)
			{
				var dataColumn = dCell.Column;
				asRequestStatusSnsNotiItem = dCell.Item as SelectableItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>;

				isFrozen = dataColumn.IsFrozen;
				displayIndex = dataColumn.DisplayIndex;
				// Columns without a header are logged as TemplateCol.
				displanName = dataColumn.Header?.ToString() ?? "TemplateCol";

				LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
			}

			// The selected row changes here only in cell selection mode, and an invalid current
			// cell or a row of another type sets it to null.
			if (AsRequestStatusSnsNotiHistoryListVM.SelectionUnit == DataGridSelectionUnit.Cell)
			{
				SelectedAsRequestStatusSnsNotiHistoryItem = asRequestStatusSnsNotiItem?.Payload;
			}
		}

		/// <summary>
		/// Logs the first double-clicked cell's column and the row's company name; it takes no
		/// other action.
		/// </summary>
		private async void CellDoubleClick(object sender, ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>.CellDoubleClickEventArgs e)
		{
			LogUtil.AddLog($"CellDoubleClick / {AsRequestStatusSnsNotiHistoryListVM.SelectionMode} / {AsRequestStatusSnsNotiHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

			AsRequestStatusSnsNotificationHistoryInfoDtoViewModel? asRequestStatusSnsNotiItem = e.RowItem;

			var dCell = e.Cells.FirstOrDefault();
			var dataColumn = dCell.Column;
			bool isFrozen = dataColumn.IsFrozen;
			int displayIndex = dataColumn.DisplayIndex;
			string displanName = dataColumn.Header?.ToString() ?? "TemplateCol";

			LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");

			if (asRequestStatusSnsNotiItem != null)
			{
				LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={asRequestStatusSnsNotiItem?.CompanyNameDisplay}");
			}
		}


		private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
		{

		}
		#endregion

		#region ----- Commands ------
		/// <summary>
		/// Always allows export; the empty-list check and the save dialog in OnExcelExport are what
		/// stop it.
		/// </summary>
		private bool CanExcelExport(object obj)
		{
			return true;
		}
		/// <summary>
		/// Asks whether to export the current page or every page. Cancel or any other answer ends
		/// without export, a cancelled save dialog also returns, and exceptions are only logged.
		/// </summary>
		private async void OnExcelExport(object obj)
		{
			try
			{
				if (CanExcelExport(obj) == false)
					return;

				// Items holds the rows of the list as loaded, so an empty result ends here with a
				// toast for both export choices.
				if (AsRequestStatusSnsNotiHistoryListVM.Items.Count() == 0)
				{

					ToastAsync("조회된 이력정보가 없습니다.");
					return;
				}

				LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

				// A new buffer for each export keeps rows from an earlier export out of this file.
				dics = new List<Dictionary<string, string>>();

				// The buttons read current, all and cancel. Ok selects the current-page export
				// below, and the Apply branch further down runs the all-pages export.
				var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, isDefault: false, altButtonTextList: new List<string> { "현재", "전체", "취소" }, iconType: MessageBoxIconType.INFO);

				//-- 현재 페이지
				if (result == DialogReturnType.OK)
				{
					var filepath = UtilExcel.OpenExcelSaveDialog("AS접수현황SNS알림관리_현재");
					if (string.IsNullOrEmpty(filepath))
					{
						return;
					}

					await RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
						progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

						await Task.Run(() =>
						{
							// Rows are converted on a background task, and PagingExcelExport runs
							// only after that task is awaited, so the buffer is complete before
							// the table is built.
							foreach (var item in AsRequestStatusSnsNotiHistoryListVM.Items.Select(c => c.Payload))
							{
								Dictionary<string, string> model = new Dictionary<string, string>();
								ExcelConvertManager.FixColumnAdd(MenuType.AS접수현황SNS알림관리, model, item);

								dics.Add(model);
							}
						});

						DataTable ds = UtilExcel.ConvertToDataTable(dics);
						UtilExcel.PagingExcelExport(filepath, "AS접수현황SNS알림관리", null, ds, true, false, false, "");

						progress?.Report($"{Res.common_Excel}: {Res.common_End}");
					}, message: "");
				}
				//-- 전체
				else if (result == DialogReturnType.APPLY)
				{
					var filepath = UtilExcel.OpenExcelSaveDialog("AS접수현황SNS알림관리_전체");
					if (string.IsNullOrEmpty(filepath))
					{
						return;
					}

					//- Progress with Cancel Usage: RunActionInProgressWithUsingTokenAsync
					//- Progress without Cancel Usage: RunActionInProgressAsync
					await RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
						progress?.Report(Res.common_Begin);

						// Pages are fetched again from the server in blocks of 500: for a
						// TotalItemsCount of 1201, 1201 / 500 = 2.402 rounds up to 3, so pages 1
						// to 3 are read. A count of 0 gives no pages and an empty table.
						var totalPage = (int)Math.Ceiling((double)AsRequestStatusSnsNotiHistoryListVM.TotalItemsCount / 500); // totalCount는 전체 아이템 수
						var pageNumbers = Enumerable.Range(1, totalPage);

						foreach (var pageNumber in pageNumbers)
						{
							// Each page parameter wraps the shared QueryParameterVM, so every page
							// uses the conditions currently set in the query panel.
							var pageQueryParam = new PaginationQueryItemViewModel<
								AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel
							>(PageMoveType.InitPage, 0, pageNumber, 500, QueryParameterVM)
							{
								AsAsync = true
							};

							progress?.Report($"엑셀 출력자료 조회중 {pageNumber}/{totalPage}");
							var queryResult = await MainVM.DataQueryAsRequestStatusSnsNotiHistory(pageQueryParam, false);
							// A failed page stops the export with an alert, so no partial file is
							// written.
							if (queryResult.QueryResult.IsSuccess == true)
							{
								IEnumerable<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel> asRequestStatusSnsNotiItems = queryResult.ResultData.Items;

								var searchEnd = DateTime.Now.ToString("HH:mm:ss");

								LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {searchEnd})");

								// Pages with no items add nothing but do not stop the loop.
								if (asRequestStatusSnsNotiItems.IsNullOrEmpty() == false)
								{
									await Task.Run(() =>
									{
										foreach (var item in asRequestStatusSnsNotiItems)
										{
											Dictionary<string, string> model = new Dictionary<string, string>();
											ExcelConvertManager.FixColumnAdd(MenuType.AS접수현황SNS알림관리, model, item);

											dics.Add(model);
										}
									});
								}
							}
							else
							{
								// The failure text combines ErrorLog, result code, error code
								// display and reason, and the page number is shown with the total
								// in the alert.
								string errorLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
								LogUtil.AddLog(errorLog, LogType.ERROR);
								BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pageNumber}/{totalPage}\r\n{errorLog}"));
								return;
							}

							await Task.Delay(100); //엑셀 자료를 가공하는 시간을 벌기 위해...
						}

						progress?.Report($"엑셀파일로 저장중...");

						await Task.Delay(10); //엑셀 자료를 가공하는 시간을 벌기 위해...

						// By now dics holds the rows of every page; the table is built and written
						// only after the loop has finished.
						DataTable ds = await UtilExcel.ConvertToDataTableAsync(dics);
						await UtilExcel.AllRowExcelExport(ds, filepath, "AS접수현황SNS알림관리", null, 10000);
					}, message: "");
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}
		#endregion

		private bool CanQuery(object obj)
		{
			return true;
		}

		/// <summary>
		/// Runs the shared QueryParameterVM through QueryAsync; the command parameter is only
		/// logged.
		/// </summary>
		private async void OnQuery(object obj)
		{
			try
			{
				if (CanQuery(obj) == false)
					return;

				LogUtil.AddLog($"조회: obj={obj}");

				await QueryAsync(QueryParameterVM);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		private bool CanSnsNotiSendHistory(object obj)
		{
			return true;
		}

		/// <summary>
		/// Opens the send-history menu with the shared QueryParameterVM whenever the list exists;
		/// only SelectedCompany differs between the cases.
		/// </summary>
		private async void OnSnsNotiSendHistory(object obj)
		{
			try
			{
				if (CanSnsNotiSendHistory(obj) == false)
					return;

				LogUtil.AddLog($"전송이력: obj={obj}");

				if (AsRequestStatusSnsNotiHistoryListVM != null)
				{
					if (AsRequestStatusSnsNotiHistoryListVM.CheckedRawItems.IsNullOrEmpty() == false)
					{
						var item = AsRequestStatusSnsNotiHistoryListVM.CheckedRawItems?.FirstOrDefault();
						// Exactly one checked row with company info sets SelectedCompany to that
						// company; several checked rows, or a single one without company info,
						// clear it.
						if (item != null && item.CompanyInfo != null && AsRequestStatusSnsNotiHistoryListVM.CheckedRawItems.Count() == 1)
						{
							QueryParameterVM.SelectedCompany = item.CompanyInfo;

							//-------------------------------------
							//- Overlay 메뉴 방식을 우선 권장 (메뉴 상태 관리 자유도가 높음) + Overlay.RequestMenu가 메뉴 이동 gating + NavigationInfo 로그/추후 분석에 유리
							await Overlay.RequestMenu(MenuType.AS접수현황SNS알림관리_전송이력, loadParam: QueryParameterVM);
						}
						else
						{
							QueryParameterVM.SelectedCompany = null;

							await Overlay.RequestMenu(MenuType.AS접수현황SNS알림관리_전송이력, loadParam: QueryParameterVM);
						}
					}
					else
					{
						QueryParameterVM.SelectedCompany = null;

						await Overlay.RequestMenu(MenuType.AS접수현황SNS알림관리_전송이력, loadParam: QueryParameterVM);
					}
				}
				else
				{
					// A missing list view model is reported as no selected items, and no menu
					// opens.
					Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
					return;
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		private bool CanSnsNotiTargetManagement(object obj)
		{
			return true;
		}

		/// <summary>
		/// Opens the target-management menu with the shared QueryParameterVM as its load parameter,
		/// without checking the selection.
		/// </summary>
		private async void OnSnsNotiTargetManagement(object obj)
		{
			try
			{
				if (CanSnsNotiTargetManagement(obj) == false)
					return;

				LogUtil.AddLog($"대상관리: obj={obj}");

				//-------------------------------------
				//- Overlay 메뉴 방식을 우선 권장 (메뉴 상태 관리 자유도가 높음) + Overlay.RequestMenu가 메뉴 이동 gating + NavigationInfo 로그/추후 분석에 유리
				await Overlay.RequestMenu(MenuType.AS접수현황SNS알림관리_대상관리, loadParam: QueryParameterVM);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		private bool CanReSendAllSnsNoti(object obj)
		{
			return true;
		}

		private async void OnReSendAllSnsNoti(object obj)
		{
			try
			{
				if (CanReSendAllSnsNoti(obj) == false)
					return;

				LogUtil.AddLog($"전체 재전송: obj={obj}");

				// An ItemsCount of zero or less stops before the confirm dialog.
				if (AsRequestStatusSnsNotiHistoryListVM.ItemsCount <= 0)
				{
					Overlay.ToastAsync("조회결과 AS업체 대상이 없습니다!");
					return;
				}

				// After the user answers YES, the whole-result resend passes this empty key list
				// to ReSendSnsNoti; the empty list is the only thing that sets it apart from the
				// partial resend.
				var itemPkList = System.Linq.Enumerable.Empty<int>();

				//-------
				string confirmMsg = "조회결과 전체 AS업체 대상으로, \r\n일괄 재전송 하시겠습니까?";

				if (DialogManager.Confirm(Overlay, confirmMsg, iconType: MessageBoxIconType.INFO) == DialogReturnType.YES)
				{
					await ReSendSnsNoti(itemPkList);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		/// <summary>
		/// Gate for the partial resend: the command parameter must be a non-empty sequence of
		/// history rows, but the keys that are sent come from CheckedRawItems, not from this
		/// parameter.
		/// </summary>
		private bool CanReSendPartialSnsNoti(object obj)
		{
			if (obj is IEnumerable<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel> sa && sa.IsNullOrEmpty() == false)
			{
				return true;
			}

			return false;
		}

		private async void OnReSendPartialSnsNoti(object obj)
		{
			try
			{
				if (CanReSendPartialSnsNoti(obj) == false)
					return;

				LogUtil.AddLog($"부분 재전송: obj={obj}");

				if (AsRequestStatusSnsNotiHistoryListVM != null)
				{
					if (AsRequestStatusSnsNotiHistoryListVM.CheckedRawItems.IsNullOrEmpty() == false)
					{
						// Keys are the CompanyInfo.CompanyId of checked rows that have company
						// info. Rows without it are skipped and repeated ids are kept, so 5
						// checked rows with 2 lacking company info give 3 keys. The query is lazy
						// and is enumerated again by Count and by ReSendSnsNoti.
						var itemPkList = AsRequestStatusSnsNotiHistoryListVM.CheckedRawItems.Where(i => i.CompanyInfo != null)?.Select(i => i.CompanyInfo.CompanyId);
						if (itemPkList.IsNullOrEmpty() == true)
						{
							DialogManager.Alert(Overlay, "선택 항목에 유효한 업체 정보가 없습니다!");
							return;
						}

						var cnt = itemPkList.Count();

						//-------
						string confirmMsg = $"총 {cnt:N0} AS업체 대상으로, \r\nAS접수현황 SNS 알림을 재전송 하시겠습니까?";

						if (DialogManager.Confirm(Overlay, confirmMsg, iconType: MessageBoxIconType.INFO) == DialogReturnType.YES)
						{
							await ReSendSnsNoti(itemPkList);
						}
					}
					else
					{
						Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
						return;
					}
				}
				else
				{
					Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
					return;
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}
	}
}
