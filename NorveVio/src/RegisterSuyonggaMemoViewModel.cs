/*
 * Drives a dialog that writes one memo to one or more customer records, in new or modify mode.
 * LoadAsync takes the target list, plus a mode when given as a 2-tuple, and hands both to
 * UpdateRequestTitleSection. That method fills the header and builds SuyonggaMemoList with one
 * memo per target; in modify mode it also queries the memo's stored attachments. Ok validates the
 * entered text, copies the text, timestamps and attached photos into every memo in the list, asks
 * for confirmation and sends the list to the server in one call. Both Ok and Cancel clear the
 * targets' edit state before handing off to the base dialog.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public class RegisterSuyonggaMemoViewModel : DialogViewModel
{
	public RegisterSuyonggaMemoViewModel(ViewModelBase parentViewModel = null)
		: base(parentViewModel)
	{
		this.WhoAmI = "수용가메모게시판 - 등록 VM";
		MainVM = ViewModelMain.Instance;
		UserInfo = MainVM.AppConfig.UserInfo;
		this.TitleText = "수용가 메모관리 게시판 - 등록";

		// The command parameter set here is still null, because TargetSuyonggaInfoList is only
		// assigned in LoadAsync. LoadAsync therefore sets the parameter again once the targets are
		// known.
		RequestSectionVM = new RequestSectionViewModel(this);
		RequestSectionVM.RequestTitleSectionVM = new RequestTitleSectionViewModel(this)
		{
			Title = "메모 등록",
			IsContentsSectionExists = false,
			IsTargetSectionItemListExists = false,
			TargetSectionActionItem1 = "목록보기",
			TargetSectionActionItem1Command = ShowSuyonggaListCommand,
			TargetSectionActionItem1CommandParam = TargetSuyonggaInfoList,
		};
		RequestSectionVM.IsSubActionSectionVisible = false;

		var now = DateTime.Now;

		// These limits are what Ok checks before saving. For example, with a minimum of 5 and a
		// maximum of 200, a 4-character memo is rejected and a 200-character memo passes.
		RequestSectionVM.ContentsInputSectionVM = new TextContentsInputViewModel(this)
		{
			ContentsMinHeight = 120,
			ContentsLabel = "메모 내용",
			ContentsMaxLength = 200,
			ContentsMinLength = 5,
			ContentsMaxHeight = 120,
			IsSubContentsExists = false,
		};

		bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
		RequestSectionVM.AttatchedInputSectionVM = new FileItemsViewModel(false, true, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
		{
			Title = "첨부사진",
			IsConstraintGuideEnabled = false,
			IsFileDeleteEnabled = true,
			IsFileDownloadEnabled = false,
		};

		// Stamps the current user and the construction time onto the file slots that exist right
		// after construction. UpdateRequestTitleSection later replaces these slots by index in
		// modify mode.
		foreach (var fileItem in RequestSectionVM.AttatchedInputSectionVM.FileRawDataList)
		{
			fileItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
		}
	}

	#region property

	public ViewModelMain MainVM { get; init; }

	public UserItemInfo UserInfo { get; set; }

	private bool _isMultiTarget = false;
	/// <summary>
	/// Set to true only when more than one target is loaded. The value is passed to the server call
	/// in Ok.
	/// </summary>
	public bool IsMultiTarget
	{
		get => _isMultiTarget;
		set => SetProperty(ref _isMultiTarget, value);
	}

	private EditModeType _editMode = EditModeType.NEW;
	public EditModeType EditMode
	{
		get => _editMode;
		// The title changes only when SetProperty reports a real change. MODIFY gets the edit
		// title, and every other mode gets the register title that the constructor already set.
		set
		{
			if (SetProperty(ref _editMode, value))
			{
				if (_editMode == EditModeType.MODIFY)
				{
					this.TitleText = "수용가 메모관리 게시판 - 수정";
				}
				else
				{
					this.TitleText = "수용가 메모관리 게시판 - 등록";
				}
			}
		}
	}

	private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList;
	public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
	{
		get => _targetSuyonggaInfoList;
		set => SetProperty(ref _targetSuyonggaInfoList, value);
	}

	private List<SuyonggaMemoDtoViewModel> _suyonggaMemoList = new();
	/// <summary>
	/// Holds one memo per target customer and is rebuilt by UpdateRequestTitleSection. Ok refuses
	/// to save while it is empty.
	/// </summary>
	public List<SuyonggaMemoDtoViewModel> SuyonggaMemoList
	{
		get => _suyonggaMemoList;
		set => SetProperty(ref _suyonggaMemoList, value);
	}


	private SuyonggaMemoDtoViewModel _suyonggaMemo = new SuyonggaMemoDtoViewModel();
	/// <summary>
	/// In single-target mode this is the memo in the list. In multi-target mode it ends up as the
	/// last memo created, and Ok uses it as the carrier for the shared note and times.
	/// </summary>
	public SuyonggaMemoDtoViewModel SuyonggaMemo
	{
		get => _suyonggaMemo;
		set => SetProperty(ref _suyonggaMemo, value);
	}

	private RequestSectionViewModel? _requestSectionVM;
	public RequestSectionViewModel? RequestSectionVM
	{
		get => _requestSectionVM;
		set => SetProperty(ref _requestSectionVM, value);
	}


	#endregion

	#region ICommand

	private CommunityToolkit.Mvvm.Input.RelayCommand<object>? _showSuyonggaListCommand;
	public ICommand ShowSuyonggaListCommand => _showSuyonggaListCommand ??= new CommunityToolkit.Mvvm.Input.RelayCommand<object>(OnShowSuyonggaList, CanShowSuyonggaList);


	#endregion

	#region Command Action

	public override bool CanManualView(object obj)
	{
		return base.CanManualView(obj);
	}

	public override void OnManualView(object obj)
	{
		base.OnManualView(obj);

		#region 웹뷰 컨트롤 사용

		Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, this.ManualLinkUrl);

		#endregion
	}


	public bool CanShowSuyonggaList(object obj)
	{
		return true;
	}

	/// <summary>
	/// Opens the customer list screen for the targets passed as the command parameter. The screen
	/// has its OK button hidden and all per-row actions switched off, so it only displays the list.
	/// </summary>
	public async void OnShowSuyonggaList(object obj)
	{
		try
		{
			if (CanShowSuyonggaList(obj))
			{
				LogUtil.AddLog($"수용가 목록 보기:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

				LogStr = null;

				IsBusy = true;

				// A null or wrongly typed parameter fails this pattern match, and the user gets an
				// alert instead.
				if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
				{
					SuyonggaSearchResultViewModel vm = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this)
					{
						Title = Res.common_SuyonggaList,
						OkContents = Res.common_Select,
						CancelContents = Res.common_Exit,

						OkButtonWidth = 140,
						CancelButtonWidth = 140,

						IsShowMemoEnabled = false,
						IsRegisterMemoEnabled = false,
						IsRegisterASEnabled = false,
						IsInstallDoneManagementEnabled = false,
						IsInstallChangeManagementEnabled = false,
						IsRemoteUnitDumpAsNotAvailableEnabled = false,
						IsRemoteUnitDumpAsLostEnabled = false,
						IsRemoteUnitInstallCancelRetrieveEnabled = false,

						IsOkButtonVisible = false,
					};

					vm.SuyonggaTotalInfoListVM.LoadData(suyonggaTotalInfoList);


					MainVM.RequestMenu(MenuType.수용가검색결과,
						targetViewModel: vm);
				}
				else
				{
					LogStr = Res.common_NoSelectedSuyongga; //"수용가 정보가 없습니다.";
					LogUtil.AddLog(LogStr, LogType.ERROR);
					DialogManager.Alert(Overlay, LogStr);
				}

				IsBusy = false;
			}
		}
		catch (Exception e)
		{
			LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
			IsBusy = false;
		}

	}

	#endregion

	#region Dialog OKCancel/Message


	/// <summary>
	/// Checks run in this order: memo present, list not empty, text present, text within the
	/// maximum, text above the minimum. Each failed check shows an alert and returns before
	/// anything is changed.
	/// </summary>
	public override async void Ok(object obj)
	{
		try
		{
			LogUtil.AddLog($" {OkContents}");

			var mode = this.EditMode;

			var userInfo = UserInfo;

			if (SuyonggaMemo == null)
			{
				DialogManager.Alert(Overlay, Res.common_InputIsNullOrEmpty ?? "");
				return;
			}

			if (this.SuyonggaMemoList.IsNullOrEmpty())
			{
				DialogManager.Alert(Overlay, "SuyonggaMemoList is EMPTY!");
				return;
			}

			#region 입력검사: 내용

			if (RequestSectionVM.ContentsInputSectionVM.IsContentsExists == false)
			{
				DialogManager.Alert(Overlay, "내용을 입력하세요!");
				return;
			}
			if (RequestSectionVM.ContentsInputSectionVM.IsContentsExists)
			{
				// If Contents is kept as set in modify mode, it starts with the two line-break
				// characters added there, and these count toward this length. A 199-character
				// stored note would then reach 201 and fail the 200 limit.
				if (RequestSectionVM.ContentsInputSectionVM.ContentsMaxLength < RequestSectionVM.ContentsInputSectionVM.Contents.Length)
				{
					DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {RequestSectionVM.ContentsInputSectionVM.ContentsMaxLength}");
					return;
				}

				if (RequestSectionVM.ContentsInputSectionVM.ContentsMinLength > RequestSectionVM.ContentsInputSectionVM.Contents.Length)
				{
					DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {RequestSectionVM.ContentsInputSectionVM.ContentsMinLength}");
					return;
				}
			}

			#endregion

			// In modify mode the original save time is kept. In both modes the register date shown
			// in the header, set when the dialog loaded, becomes the save or modify time, not the
			// moment Ok is pressed.
			if (mode != EditModeType.MODIFY)
			{
				SuyonggaMemo.SaveTime = RequestSectionVM.RequestTitleSectionVM.RegisterDate;
			}
			SuyonggaMemo.ModifyTime = RequestSectionVM.RequestTitleSectionVM.RegisterDate;
			SuyonggaMemo.Note = RequestSectionVM.ContentsInputSectionVM.Contents;
			// A missing photo only triggers an informational toast. Saving continues without
			// attachments.
			if (RequestSectionVM.AttatchedInputSectionVM == null || RequestSectionVM.AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() || RequestSectionVM.AttatchedInputSectionVM.FileItemCount <= 0)
			{
				this.Overlay.ToastAsync(Res.common_NoSelectedPhotos ?? "", NotiLevel.NORMAL);
			}

			if (RequestSectionVM.AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() == false)
			{
				RequestSectionVM.AttatchedInputSectionVM.FileRawDataList.ForEach(i => i.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, SuyonggaMemo.ModifyTime, userInfo));
			}

			SuyonggaMemo.AttatchedPhotoFileInfoList = RequestSectionVM.AttatchedInputSectionVM.FileRawDataList;

			// Placeholder slots, marked IsDummy, are left out, so only real photos are copied to
			// each memo.
			var attatchedPhotoFileInfoByAccidentReportList = SuyonggaMemo.AttatchedPhotoFileInfoList.Where(i => i.IsDummy == false).ToList();

			List<FileInfoViewModel> attatchedPhotoFileInfoByRequestList = new();
			// The copy list is recreated on every pass. After the loop it holds only the copies
			// made for the last memo, and that list is what the server call receives.
			for (int suyPkMainIdx = 0; suyPkMainIdx < this.SuyonggaMemoList.Count(); suyPkMainIdx++)
			{
				attatchedPhotoFileInfoByRequestList = new();

				var suyonggaMemo = SuyonggaMemoList.ElementAtOrDefault(suyPkMainIdx);

				// A save time at or before the Unix epoch is treated as unset and is filled from
				// the register date.
				if (suyonggaMemo.SaveTime <= DateTime.UnixEpoch)
				{
					suyonggaMemo.SaveTime = RequestSectionVM.RequestTitleSectionVM.RegisterDate;
				}
				suyonggaMemo.ModifyTime = RequestSectionVM.RequestTitleSectionVM.RegisterDate;
				suyonggaMemo.Note = RequestSectionVM.ContentsInputSectionVM.Contents;
				suyonggaMemo.AttatchedPhotoFileInfoList = RequestSectionVM.AttatchedInputSectionVM.FileRawDataList;


				// Outside modify mode every memo gets a fresh key here, replacing the key made
				// during loading. This must happen before the copies below, so that each copy's
				// CustomKey matches its memo's final key.
				if (mode != EditModeType.MODIFY)
				{
					suyonggaMemo.SuyNoteKey = LanvoRix.Util.CreateUniqueKeyOnUUID();
					suyonggaMemo.SaveTime = RequestSectionVM.RequestTitleSectionVM.RegisterDate;
				}

				suyonggaMemo.UpdateBaseDmlData(userInfo.UserID, userInfo.UserSeqId, SuyonggaMemo.ModifyTime, userInfo);
				suyonggaMemo.Note = SuyonggaMemo.Note;

				// 첨부 파일 복사
				if (attatchedPhotoFileInfoByAccidentReportList.IsNullOrEmpty() == false)
				{
					foreach (var i in attatchedPhotoFileInfoByAccidentReportList)
					{
						// Each target gets its own deep copy with a new file key and FileID 0. For
						// example, 3 targets and 2 photos give 6 file records, each pair keyed to
						// a different memo.
						var item = i.DeepCopy();
						item.CustomKey = suyonggaMemo.SuyNoteKey;
						item.FileKey = LanvoRix.Util.CreateUniqueKeyOnUUID();
						item.FileID = 0;
						attatchedPhotoFileInfoByRequestList.Add(item);
					}
				}

				suyonggaMemo.AttatchedPhotoFileInfoList = attatchedPhotoFileInfoByRequestList;
			}


			// REMARK: 저장 확인메시지
			var result = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
			Console.WriteLine($"확인메시지 결과={result}");
			if (result == DialogReturnType.YES)
			{
				string? errorLog = null;

				// errorLog is captured by the lambda and stays null on success. The code after the
				// await uses it to choose between showing an alert and closing the dialog.
				await RunActionInProgressAsync(async (progress) =>
				{
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

					progress?.Report(Res.common_Begin ?? "");


					SetType serverSetType = SetType.INSERT;
					// MODIFY and DELETE are both sent as UPDATE, and every other mode is sent as
					// INSERT.
					switch (mode)
					{
						case EditModeType.MODIFY:
							serverSetType = SetType.UPDATE;
							break;
						case EditModeType.DELETE:
							serverSetType = SetType.UPDATE;
							break;
						default:
							serverSetType = SetType.INSERT;
							break;
					}

					/// REMARK: 메모 등록
					progress?.Report("수용가메모 등록");

					var registerResult = await MainVM.DataQueryMaintenanceManagementMemoRegister(
						SuyonggaMemoList,
						serverSetType,
						isMultiTarget: IsMultiTarget,
						attatchedPhotoFileInfoList: attatchedPhotoFileInfoByRequestList);

					var queryResult = registerResult.QueryResult;


					if (queryResult.IsSuccess)
					{
						var successList = registerResult.ResultData.SuccessList;
						var failList = registerResult.ResultData.FailList;
						LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
						// A partial failure is only reported. errorLog stays null, so the dialog
						// still resets the targets and closes as on full success.
						if (failList.Any())
						{
							DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
						}

						// Distinct removes repeated menu ids, for example when the current and
						// last menus are the same or both fall back to NONE. Each listed screen
						// then receives one reload request.
						var reloadMsg = new DataReloadRequestMessageWithTarget<MenuType>(
							new List<MenuType>()
							{
								MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, // ReportForm
								MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, // MainPage
								MenuType.유지관리종합정보_수용가메모관리게시판, // SuyonggaMemoViewer
							}.Distinct().ToList(),
							MenuType.수용가메모게시판_등록); // ReportForm에 전송
						MessagingService.SendMessage(reloadMsg);
					}
					else
					{
						errorLog = registerResult.ErrorLog;
						// On failure the result code and reason are appended to the server's error
						// text. A non-empty errorLog after the await keeps the dialog open and
						// shows the text.
						if (string.IsNullOrWhiteSpace(errorLog))
						{
							errorLog += $"\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})" + $"\r\n- {queryResult.Reason}";
						}
						else
						{
							errorLog += $"\r\n---------------\r\n{errorLog}" + $"\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})" + $"\r\n- {queryResult.Reason}";
						}
					}


					progress?.Report(Res.common_End ?? "");
				}, Res.common_OnQuery);

				if (string.IsNullOrWhiteSpace(errorLog) == false)
				{
					LogUtil.AddLog(errorLog, LogType.ERROR);
					DialogManager.Alert(Overlay, errorLog);
				}
				else
				{
					// Clears the edit snapshot on the shared target objects before the dialog
					// closes, so a later open of the same targets does not start from this memo.
					ResetSuyonggaMemoEditInfo(this.TargetSuyonggaInfoList);

					base.Ok(obj);
				}


			}

		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			this.LogStr = "";
			IsBusy = false;
		}
		finally
		{
			this.LogStr = "";
			IsBusy = false;
		}
	}


	/// <summary>
	/// Closing without saving needs a YES on the confirmation. Any other answer keeps the dialog
	/// open with its input intact.
	/// </summary>
	public override void Cancel(object obj)
	{
		// REMARK: 확인메시지
		var result = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);
		Console.WriteLine($"확인메시지 결과={result}");
		if (result == DialogReturnType.YES)
		{
			ResetSuyonggaMemoEditInfo(this.TargetSuyonggaInfoList);

			base.Cancel(obj);
		}

	}

	#endregion

	#region INavigationAware

	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}

	/// <summary>
	/// Accepts either a 2-tuple of (targets, edit mode) or a bare target list, which is treated as
	/// NEW. Any other parameter leaves the targets unchanged and stores a mismatch message, which
	/// is alerted after the header update.
	/// </summary>
	public async override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
		await base.LoadAsync(loadParam, caller);

		try
		{
			IsBusy = true;

			if (loadParam is ITuple tup && tup.Length == 2 && tup[0] is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaListFromTup && tup[1] is EditModeType editModeFromTup)
			{
				this.TargetSuyonggaInfoList = suyonggaListFromTup;

				this.RequestSectionVM.RequestTitleSectionVM.TargetSectionActionItem1CommandParam = this.TargetSuyonggaInfoList; // ChangeSuyonggaInfoViewer를 위한 수용가리스트 전달

				EditMode = editModeFromTup;
			}
			else if (loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
			{
				this.TargetSuyonggaInfoList = suyonggaTotalInfoList;

				this.RequestSectionVM.RequestTitleSectionVM.TargetSectionActionItem1CommandParam = this.TargetSuyonggaInfoList; // ChangeSuyonggaInfoViewer를 위한 수용가리스트 전달

				EditMode = EditModeType.NEW;
			}
			else
			{
				IsMultiTarget = false;
				LogStr = $"loadParam type mismatch: {loadParam}";
			}

			// UpdateRequestTitleSection is async void and is not awaited. In modify mode its
			// attachment query can still be running after this method's finally block has cleared
			// IsBusy.
			UpdateRequestTitleSection(this.TargetSuyonggaInfoList, this.EditMode);

			if (string.IsNullOrWhiteSpace(LogStr) == false)
			{
				LogUtil.AddLog(LogStr, LogType.ERROR);
				DialogManager.Alert(Overlay, LogStr);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			IsBusy = false;
		}
		finally
		{
			this.LogStr = "";
			IsBusy = false;
		}
	}

	public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
		await base.ReLoadAsync(LoadParam, caller);
	}
	#endregion

	#region IMessaging

	public override void InitMessaging([CallerMemberName] string caller = "")
	{
		base.InitMessaging(caller);
		MessagingService = MessagingManager.Instance;
	}


	#endregion

	#region IDisposable

	public override void Destroyed()
	{
		this.Dispose();

		base.Destroyed();
	}

	/// <summary>
	/// Drops the references to targets and memos, then disposes the request section. The
	/// disposedValue guard skips this cleanup when Dispose runs again.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			if (disposing)
			{
				this.TargetSuyonggaInfoList = null;

				SuyonggaMemoList?.Clear();
				SuyonggaMemoList = null;
				SuyonggaMemo = null;


				this.RequestSectionVM?.Dispose();
				this.RequestSectionVM = null;
			}
		}

		base.Dispose(disposing);
	}


	#endregion

	#region etc

	/// <summary>
	/// Fills the header and rebuilds SuyonggaMemoList. The header register date set here is the
	/// timestamp that Ok later writes into the memos.
	/// </summary>
	private async void UpdateRequestTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList, EditModeType editMode)
	{
		var now = DateTime.Now;
		string? errorLog = null;

		this.RequestSectionVM.RequestTitleSectionVM.RegisterDate = now;
		var user = UserInfo;
		// Produces text shaped like "Org / Sub / Name (id) / (phone)" from the current user's
		// fields.
		this.RequestSectionVM.RequestTitleSectionVM.User = $"{user.Organization} / {user.OrganizationSub} / {user.UserName} ({user.UserID}) / ({user.DepartmentPhoneNumber})";

		// With no targets the old memo list is left as is, and only a toast reports the problem.
		if (suyonggaInfoList.IsNullOrEmpty())
		{
			IsMultiTarget = false;
			errorLog = "수용가 정보가 없습니다.";
			LogUtil.AddLog(errorLog, LogType.ERROR);
			Overlay.ToastAsync(errorLog, NotiLevel.IMPORTANT);
		}
		else
		{
			// Clearing first keeps repeated loads from adding memos on top of earlier ones.
			SuyonggaMemoList.Clear();

			if (suyonggaInfoList.Count() == 1)
			{
				IsMultiTarget = false;
				var suyonggaInfo = suyonggaInfoList.First();

				this.RequestSectionVM.RequestTitleSectionVM.IsTargetSectionItemListExists = false;
				this.RequestSectionVM.RequestTitleSectionVM.TargetSectionItem1 = suyonggaInfo?.SuyonggaInfo?.SuyName;
				this.RequestSectionVM.RequestTitleSectionVM.TargetSectionItem2 = suyonggaInfo?.SuyonggaInfo?.SuyonggaNumber;
				this.RequestSectionVM.RequestTitleSectionVM.TargetSectionItem3 = suyonggaInfo?.SuyonggaInfo?.SuyAddr1;

				// 원격단말기 업체정보
				CompanyInfoDtoViewModel remoteUnit = suyonggaInfo?.RemoteUnitAsCompanyInfo;
				CompanyInfoDtoViewModel meterUnit = suyonggaInfo?.MeterUnitAsCompanyInfo;

				string? companyName = null;
				string? companyInfo = null;
				// Each company line reads "CompanyName / ManagerName (Department Phone)" when the
				// company is present. It is left null when the company is absent.
				if (remoteUnit != null)
				{
					companyName = remoteUnit.CompanyName;
					companyInfo = $"{remoteUnit.ManagerName} ({remoteUnit.ManagerDepartment} {remoteUnit.ManagerPhoneNumber})";
				}
				this.RequestSectionVM.RequestTitleSectionVM.TargetSectionItem5 = companyName;
				if (!string.IsNullOrWhiteSpace(companyInfo))
				{
					this.RequestSectionVM.RequestTitleSectionVM.TargetSectionItem5 += $" / {companyInfo}";
				}

				// 검침기 업체정보
				companyName = null;
				companyInfo = null;
				if (meterUnit != null)
				{
					companyName = meterUnit.CompanyName;
					companyInfo = $"{meterUnit.ManagerName} ({meterUnit.ManagerDepartment} {meterUnit.ManagerPhoneNumber})";
				}
				this.RequestSectionVM.RequestTitleSectionVM.TargetSectionItem6 = companyName;
				if (!string.IsNullOrWhiteSpace(companyInfo))
				{
					this.RequestSectionVM.RequestTitleSectionVM.TargetSectionItem6 += $" / {companyInfo}";
				}


				#region 등록/수정 모드별 메모 세팅

				// Any mode other than MODIFY starts a new memo with its own key, bound to the
				// target's main key. MODIFY rebuilds the memo from the target's SuyonggaMemoEdit
				// snapshot instead.
				if (editMode != EditModeType.MODIFY)
				{
					SuyonggaMemo = new SuyonggaMemoDtoViewModel();
					SuyonggaMemo.SuyNoteKey = Util.CreateUniqueKeyOnUUID();
					SuyonggaMemo.SuyPkMain = suyonggaInfo.SuyonggaInfo.SuyPkMain;
				}
				else
				{
					SuyonggaMemo = SuyonggaMemoDtoViewModel.From(suyonggaInfo.SuyonggaInfo.SuyonggaMemoEdit);
					SuyonggaMemo.EditMode = EditModeType.MODIFY;
					// The stored note is shown in the editor with a leading line break.
					RequestSectionVM.ContentsInputSectionVM.Contents = "\r\n" + SuyonggaMemo.Note;


					/// REMARK: 첨부파일 조회
					IEnumerable<FileInfoViewModel> fileList = null;
					await RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

						progress?.Report(Res.common_Begin ?? "");

						/// REMARK: 수용가메모 조회
						var queryResult = await MainVM.DataQueryMaintenanceManagementMemoDetailByAttatchedFiles(suyonggaInfo, SuyonggaMemo.SuyNoteKey);
						var runResult = queryResult.QueryResult;


						if (runResult.IsSuccess)
						{
							fileList = queryResult.ResultData.DataList;

							var fileCount = fileList.Count();
							var totalCount = queryResult.ResultData.TotalCount;
							LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}");

							SuyonggaMemo.AttatchedPhotoFileInfoList = fileList.ToList();
						}
						else
						{

							errorLog = queryResult.ErrorLog;
							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog += $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})" + $"\r\n- {runResult.Reason}";
							}
							else
							{
								errorLog += $"\r\n---------------\r\n{errorLog}" + $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})" + $"\r\n- {runResult.Reason}";
							}
						}

						progress?.Report(Res.common_End ?? "");
					}, Res.common_OnQuery);


					if (string.IsNullOrWhiteSpace(errorLog) == false)
					{
						LogUtil.AddLog(errorLog, LogType.ERROR);
						DialogManager.Alert(Overlay, errorLog);
					}

					/// REMARK: 첨부파일 세팅
					if (SuyonggaMemo.AttatchedPhotoFileInfoList.IsNullOrEmpty())
					{
						// REMARK: 수용가메모 수정시 첨부파일 정보가 없을 경우 미리보기 목록으로 첨부파일 항목을 채움.
						if (!SuyonggaMemo.AttatchedPhotoFileInfoPreviewList.IsNullOrEmpty())
						{
							for (int i = 0; i < SuyonggaMemo.AttatchedPhotoFileInfoPreviewList.Count(); i++)
							{
								var dummy = this.RequestSectionVM.AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
								var value = SuyonggaMemo.AttatchedPhotoFileInfoPreviewList.ElementAt(i);

								this.RequestSectionVM.AttatchedInputSectionVM.ReplaceFileItem(value, dummy);
							}
						}
					}
					else
					{
						for (int i = 0; i < SuyonggaMemo.AttatchedPhotoFileInfoList.Count(); i++)
						{
							var dummy = this.RequestSectionVM.AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
							var value = SuyonggaMemo.AttatchedPhotoFileInfoList.ElementAt(i);

							this.RequestSectionVM.AttatchedInputSectionVM.ReplaceFileItem(value, dummy);
						}

					}



				}

				#endregion
				SuyonggaMemoList.Add(SuyonggaMemo);
			}
			else
			{
				// Multi-target mode always builds new memos and ignores editMode. Each target gets
				// its own key and main key, and the header shows a combined "number(name)" list.
				IsMultiTarget = true;

				this.RequestSectionVM.RequestTitleSectionVM.IsTargetSectionItemListExists = true;
				this.RequestSectionVM.RequestTitleSectionVM.IsTargetSectionActionEnabled = true;

				RequestSectionVM.RequestTitleSectionVM.TargetSectionItemList = suyonggaInfoList.Select(i => i.SuyonggaInfo.SuyonggaNumber + "(" + i.SuyonggaInfo.SuyName + ")");
				RequestSectionVM.RequestTitleSectionVM.TargetSectionItem1 = RequestSectionVM.RequestTitleSectionVM.TargetSectionItemList.AggregatedPrint(false, ",", 3, "항목");


				foreach (var suionggaInfo in suyonggaInfoList)
				{
					SuyonggaMemo = new SuyonggaMemoDtoViewModel();

					SuyonggaMemo.SuyNoteKey = Util.CreateUniqueKeyOnUUID();
					SuyonggaMemo.SuyPkMain = suionggaInfo.SuyonggaInfo.SuyPkMain;

					SuyonggaMemoList.Add(SuyonggaMemo);

				}


			}


			if (SuyonggaMemoList.IsNullOrEmpty())
			{
				errorLog = "SuyonggaMemoList is EMPTY!";
				LogUtil.AddLog(errorLog, LogType.ERROR);
				Overlay.ToastAsync(errorLog, NotiLevel.IMPORTANT);
			}
		}

	}

	/// <summary>
	/// 여러수용가 메모 전송후 수용가DTO의 일부를 NULL로 변경
	/// </summary>
	/// <param name="suyonggaTotalInfoList"></param>
	private void ResetSuyonggaMemoEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList)
	{
		// Null or empty input does nothing. Targets without SuyonggaInfo are skipped.
		if (!suyonggaTotalInfoList.IsNullOrEmpty())
		{
			foreach (var i in suyonggaTotalInfoList)
			{
				var suyInfo = i.SuyonggaInfo;
				if (suyInfo != null)
				{
					suyInfo.SuyonggaMemoEdit = null;
				}
			}
		}
	}
	#endregion

}
