/*
 * Loads and shows the receive log of one remote unit, and exports it to Excel. LoadAsync stores
 * the SuyonggaTotalInfoDtoViewModel it is given and calls QueryAsync. QueryAsync reads that
 * object's remote unit key and queries MainVM.DataQueryCommunicationSendLog inside the parent
 * overlay's progress runner. It then replaces RmUnitRcvLogDtoVM with the result, or with an empty
 * instance on failure. The export command turns the current CommTestReceiveLogData rows into a
 * table and writes it to a file the user picks, with the remote unit key as page header.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
	public class RemoteUnitReceiveLogQueryViewModel : DialogViewModel
	{
		public ViewModelMain MainVM { get; init; }
		public UserItemInfo UserInfo { get; set; }

		private RemoteUnitReceiveLogQueryDtoViewModel _rmUnitRcvLogDtoVM;
		public RemoteUnitReceiveLogQueryDtoViewModel RmUnitRcvLogDtoVM
		{
			get { return _rmUnitRcvLogDtoVM; }
			set { SetProperty(ref _rmUnitRcvLogDtoVM, value); }
		}

		private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;
		public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
		{
			get { return _suyonggaTotalInfo; }
			set { SetProperty(ref _suyonggaTotalInfo, value); }
		}

		public RemoteUnitReceiveLogQueryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI = "지정기기수신로그조회 VM";

			this.MainVM = ViewModelMain.Instance;
			this.UserInfo = MainVM.AppConfig.UserInfo;

			// An empty DTO view model is created up front, so bindings and the export loop have an
			// object before any query has run.
			RmUnitRcvLogDtoVM = new RemoteUnitReceiveLogQueryDtoViewModel(this);
		}

		private RelayCommand<object> _excelExportCommand;
		public ICommand ExcelExportCommand
		{
			// The command is created on first access and reused. CanExcelExport returns true, so
			// it is always enabled.
			get { return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport)); }
		}

		private bool CanExcelExport(object obj)
		{
			return true;
		}

		/// <summary>
		/// This is async void because it is a command handler. Exceptions cannot reach a caller, so
		/// the catch below logs them.
		/// </summary>
		private async void OnExcelExport(object obj)
		{
			try
			{
				if (!CanExcelExport(obj)) { return; }

				LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

				var filepath = UtilExcel.OpenExcelSaveDialog("수신로그조회");
				// A null or empty path ends the export with no file written.
				if (string.IsNullOrEmpty(filepath)) { return; }

				await RunActionInProgressAsync(async (progress) =>		// 프로그래스 로딩 표시
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

					List<Dictionary<string, string>> exportQueryDatas = new List<Dictionary<string, string>>();
					// Each log entry becomes one row with three keyed columns: the timestamp in
					// 24-hour form with seconds, the display name of the communication type, and
					// the raw data text.
					foreach (var item in RmUnitRcvLogDtoVM.CommTestReceiveLogData)
					{
						Dictionary<string, string> row = new Dictionary<string, string>();
						row.Add("일시", item.BaseDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
						row.Add("타입", item.CommunicationType.GetDisplayAttributeInfo(DisplayAttrType.NAME));
						row.Add("내용", item.Data);

						exportQueryDatas.Add(row);
					}

					DataTable table = UtilExcel.ConvertToDataTable(exportQueryDatas);

					Dictionary<string, string> pageHeaderInfo = new Dictionary<string, string>();
					// The key falls back to an empty string when no info has been loaded yet.
					pageHeaderInfo.Add("RmUnitKey", this.SuyonggaTotalInfo?.RemoteUnitInfo?.RemoteUnitKey ?? "");

					UtilExcel.PagingExcelExport(filepath, "수신로그조회", pageHeaderInfo, table);

					progress?.Report($"{Res.common_Excel}: {Res.common_End}");
				});
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#region - Overrides -
		public override bool CanManualView(object obj)
		{
			return base.CanManualView(obj);
		}

		public override void OnManualView(object obj)
		{
			base.OnManualView(obj);

			this.Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: this.ManualLinkUrl);
		}

		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}


		//실제 처리 조회(Query) Function
		public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			await base.LoadAsync(loadParam, caller);

			// Any other load parameter type is ignored: nothing is stored and no query runs.
			if (loadParam is SuyonggaTotalInfoDtoViewModel info)
			{
				this.SuyonggaTotalInfo = info;

				await QueryAsync(info);
			}
		}

		public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			// This passes the stored LoadParam rather than the argument, so a reload repeats the
			// last load whatever loadParam is given.
			await base.ReLoadAsync(this.LoadParam, caller);
		}

		public override void InitMessaging([CallerMemberName] string caller = "")
		{
			base.InitMessaging(caller);

			this.MessagingService = MessagingManager.Instance;
		}

		public override void Destroyed()
		{
			base.Destroyed();
		}
		#endregion

		public async Task QueryAsync(object loadParam)
		{
			try
			{
				// errorLog is captured by the lambda. It is set inside the progress run and
				// checked after it finishes.
				string errorLog = null;

				// The parent view model must implement IOverlay. Otherwise the cast yields null,
				// and the resulting exception is caught below.
				await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>		// Progress 로딩 표시
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					// SuyonggaTotalInfo must already be set, which LoadAsync does before calling
					// here.
					string rmUnitKey = this.SuyonggaTotalInfo.RemoteUnitInfo?.RemoteUnitKey;
					progress?.Report($"{Res.common_Query}: {Res.common_Begin}");
					if (string.IsNullOrWhiteSpace(rmUnitKey))
					{
						errorLog = "원격 단말기 키가 없습니다!";
					}
					else
					{
						var resultData = await MainVM.DataQueryCommunicationSendLog(rmUnitKey, false);

						var queryResult = resultData.QueryResult;
						if (queryResult.IsSuccess == true)
						{
							// On success the whole DTO view model is replaced, so SetProperty
							// notifies bindings of the new data.
							this.RmUnitRcvLogDtoVM = resultData.ResultData;
						}
						else
						{
							errorLog = $"{resultData.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
							LogUtil.AddLog(errorLog, LogType.ERROR);
							// The alert is posted with BeginInvoke because this code runs inside
							// the progress action.
							this.BeginInvoke(() =>
							{
								DialogManager.Alert(this.Overlay, errorLog);
							});
							this.RmUnitRcvLogDtoVM = new RemoteUnitReceiveLogQueryDtoViewModel(null);
						}
					}

					progress?.Report($"{Res.common_Query}: {Res.common_End}");
				}, "통신시험");

				// This check covers both failure paths. For a failed query, the message was
				// already logged and queued as an alert above.
				if (!string.IsNullOrWhiteSpace(errorLog))
				{
					LogUtil.AddLog(errorLog, LogType.ERROR);
					DialogManager.Alert(this.Overlay, errorLog);
				}

				// LogStr is not set in this file. It is reported here if set, then cleared in
				// finally.
				if (!string.IsNullOrWhiteSpace(this.LogStr))
				{
					this.IsBusy = false;
					LogUtil.AddLog(this.LogStr, LogType.ERROR);
					DialogManager.Alert(this.Overlay, this.LogStr);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				this.IsBusy = false;
			}
			finally
			{
				// LogStr is cleared and IsBusy reset on every outcome, so the next query starts
				// without a leftover message or busy state.
				this.LogStr = "";
				this.IsBusy = false;
			}
		}
	}
}
