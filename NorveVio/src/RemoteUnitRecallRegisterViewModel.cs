/*
 * Backs a dialog that registers the recall of a single remote unit, collecting a recall type, a
 * recall location code, an optional free-text location and a reason. The constructor fills both
 * pick lists from the shared main view model and selects their first entries. LoadAsync then
 * supplies the target item. Ok validates the input, asks for confirmation and sends one query
 * inside a progress overlay. When no error text results, it asks the matching menu to reload and
 * closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 단말기 회수 등록
/// </summary>
public class RemoteUnitRecallRegisterViewModel : CommonTextContentsInputViewModel
{
	public ViewModelMain MainVM { get; init; }

	public UserItemInfo UserInfo { get; set; }

	private SuyonggaTotalInfoDtoViewModel _targetDtoVM;
	/// <summary>
	/// Starts as an empty instance from the constructor and is replaced by LoadAsync. Ok reads
	/// RemoteUnitInfo.RemoteUnitKey from it as the only key sent.
	/// </summary>
	public SuyonggaTotalInfoDtoViewModel TargetDtoVM
	{
		get => _targetDtoVM;
		set => SetProperty(ref _targetDtoVM, value);
	}

	private IEnumerable<IsRmUnitRecall> _isRmUnitRecallType;
	/// <summary>
	/// Filled with every value of the enum, in declaration order, and the first one becomes the
	/// default selection.
	/// </summary>
	public IEnumerable<IsRmUnitRecall> IsRmUnitRecallType
	{
		get => _isRmUnitRecallType;
		set => SetProperty(ref _isRmUnitRecallType, value);
	}

	private IsRmUnitRecall _selectedIsRmUnitRecall;
	public IsRmUnitRecall SelectedIsRmUnitRecall
	{
		get => _selectedIsRmUnitRecall;
		set => SetProperty(ref _selectedIsRmUnitRecall, value);
	}

	private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByRmUnitRecallLocationList;
	public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByRmUnitRecallLocationList
	{
		get => _commonCodeByRmUnitRecallLocationList;
		set => SetProperty(ref _commonCodeByRmUnitRecallLocationList, value);
	}

	private CommonCodeInfoDtoViewModel _selectedCommonCodeByRmUnitRecallLocation;
	public CommonCodeInfoDtoViewModel SelectedCommonCodeByRmUnitRecallLocation
	{
		get => _selectedCommonCodeByRmUnitRecallLocation;
		// Each non-null selection sets IsLocationInserMode from the code's IsNeedNoteType flag. A
		// null selection leaves the mode as it was.
		set
		{
			SetProperty(ref _selectedCommonCodeByRmUnitRecallLocation, value);
			if (_selectedCommonCodeByRmUnitRecallLocation != null)
			{
				if(_selectedCommonCodeByRmUnitRecallLocation.IsNeedNoteType)
				{
					IsLocationInserMode = true;
				}
				else
				{
					IsLocationInserMode = false;
				}
			}
		}
	}

	private bool _isLocationInserMode = false;
	/// <summary>
	/// When true, Ok checks the length of RecallLocation and sends its text. When false, an empty
	/// string is sent in its place.
	/// </summary>
	public bool IsLocationInserMode
	{
		get => _isLocationInserMode;
		set => SetProperty(ref _isLocationInserMode, value);
	}

	private string _recallLocation = "";
	public string RecallLocation
	{
		get => _recallLocation;
		set => SetProperty(ref _recallLocation, value);
	}

	/// <summary>
	/// The order matters here: the location list must exist before its first item is selected,
	/// because that selection sets IsLocationInserMode. If no common code carries the
	/// recall-location index, the selection is null and the mode stays false.
	/// </summary>
	public RemoteUnitRecallRegisterViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
	{
		WhoAmI = "단말기 회수 등록 VM";

		MainVM = ViewModelMain.Instance;
		UserInfo = MainVM.AppConfig.UserInfo;

		ContentsVM.ContentsLabel = Res.common_Reason;
		ContentsVM.ContentsMaxLength = 200;
		ContentsVM.ContentsMinLength = 5;

		CommonCodeByRmUnitRecallLocationList = MainVM.CommonCodeList.Where(i => i.MstIndex.Equals(CommonIndex.RmUnitRecallLocation));
		SelectedCommonCodeByRmUnitRecallLocation = CommonCodeByRmUnitRecallLocationList.FirstOrDefault();

		IsRmUnitRecallType = Enum.GetValues<IsRmUnitRecall>();
		SelectedIsRmUnitRecall = IsRmUnitRecallType.FirstOrDefault();

		TargetDtoVM = new();
	}


	#region [M] Override Method
	/// <summary>
	/// Declared async void, so any exception has to be caught here rather than passed back to the
	/// caller.
	/// </summary>
	public override async void Ok(object obj)
	{
		try
		{
			LogUtil.AddLog(" " + OkContents);

			if (this.IsLocationInserMode)
			{
				// The accepted range is 3 to 100 characters, checked only in insert mode. For
				// example, 101 or 2 characters show an alert and stop, while 3 and 100 pass.
				if (100 < RecallLocation.Length)
				{
					DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {RecallLocation.Length}");
					return;
				}
				if (3 > RecallLocation.Length)
				{
					DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {RecallLocation.Length}");
					return;
				}
			}
			var confirmT = DialogManager.Confirm(Overlay, $"해당 단말기를 회수등록 처리합니다.");
			Console.WriteLine($"확인메시지 결과={confirmT}");
			// Only a YES answer goes on. Any other answer ends the method without a query and
			// leaves the dialog open.
			if (confirmT == DialogReturnType.YES)
			{
				var RmKey = new List<string>();
				RmKey.Add(TargetDtoVM.RemoteUnitInfo.RemoteUnitKey);

				// 오버레이를 사용하는 경우
				string errorLog = null;
				// errorLog is captured by the lambda, so the code after the await can see whether
				// the query reported a failure.
				await RunActionInProgressAsync(async progress =>
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

					progress?.Report(Res.common_Begin ?? "");
					progress?.Report($"설치취소(회수) 처리 요청");
					var dataQueryRslt = await MainVM.DataQueryRemoteUnitRecallRegister(RmKey, SelectedIsRmUnitRecall, SelectedCommonCodeByRmUnitRecallLocation.MstCode, IsLocationInserMode ? RecallLocation : string.Empty);
					var rslt = dataQueryRslt.QueryResult;
					// On success the success and fail counts are logged, and items in the fail
					// list are alerted. They do not stop the reload or close.
					if (rslt.IsSuccess)
					{
						// Partial failures only raise an alert and set no error text, so the
						// reload and close below still happen.
						var suyonggaInfoDTOs = dataQueryRslt.ResultData.SuccessList;
						var failList = dataQueryRslt.ResultData.FailList;
						LogUtil.AddLog($"successList={suyonggaInfoDTOs.Count()} / failList={failList.Count()}");
						if (failList.Any())
						{
							DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {suyonggaInfoDTOs.Count()} / 실패: {failList.Count()}");
						}
					}
					else
					{
						errorLog = dataQueryRslt.ErrorLog;
						if (string.IsNullOrWhiteSpace(errorLog)) { errorLog = $"{errorLog}\r\n- {rslt.ResultCode}({Res.common_ErrorCode}: {rslt.ResultErrorCodeDisplay})\r\n- {rslt.Reason}"; }
						else { errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {rslt.ResultCode}({Res.common_ErrorCode}: {rslt.ResultErrorCodeDisplay})\r\n- {rslt.Reason}"; }
					}

					// 에러메시지가 있을 경우
					if (!string.IsNullOrWhiteSpace(errorLog))
					{
						DialogManager.Alert(Overlay, errorLog);
					}
					progress?.Report(Res.common_End ?? "");

				}, Res.common_OnQuery);


				// Any error text returns early, before the reload request and the close, which
				// leaves the dialog open.
				if (!string.IsNullOrWhiteSpace(errorLog))
				{
					LogUtil.AddLog(errorLog, LogType.ERROR);
					DialogManager.Alert(Overlay, errorLog);
					return;
				}


				// Asks only the listed menu type to reload its data, then closes the dialog
				// through the base OK path.
				MessagingService.SendMessage<DataReloadRequestMessageWithTarget<MenuType>>(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.관리필요단말기현황_설치취소_회수_단말관리 }));
				base.SimpleOk(obj);
			}
		}
		catch (Exception ex)
		{
			// The exception is logged and swallowed, so the dialog stays open.
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			LogStr = "";
			IsBusy = false;
		}
		finally
		{
			// Runs on every path, including the early returns, so the busy flag and log text are
			// always reset.
			LogStr = "";
			IsBusy = false;
		}
	}
	public override void Cancel(object obj)
	{
		base.Cancel(obj);
	}


	public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}

	public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		// Only a selectable wrapper is accepted, and its Payload becomes the target. Any other
		// parameter leaves TargetDtoVM unchanged.
		if (loadParam is SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> dtoVM)
		{
			this.TargetDtoVM = dtoVM.Payload;
		}
	}

	public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		await base.ReLoadAsync(LoadParam, caller);
	}

	public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		base.InitMessaging(caller);

		// Set after the base setup, and Ok uses it to send the reload request.
		MessagingService = MessagingManager.Instance;
	}

	#endregion
}
