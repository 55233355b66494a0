/*
 * Shows one customer's memo board as a detail dialog: it lists the customer's memos and lets the
 * user register, modify and delete memos and view a memo's photos. LoadAsync takes the customer
 * record handed in as loadParam and wraps it in a one-element target list. QueryAsync then fetches
 * the memos and turns each into a HistoryDataItem row bound to the modify, delete and attachment
 * commands, and UpdateRequestTitleSection fills the header. A delete sends a reload message aimed
 * at this screen's own menu type, and the handler registered in InitMessaging answers it by
 * reloading. Edits are staged on the target's SuyonggaMemoEdit, which is cleared after a delete
 * and when the dialog closes.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 상세보기 ViewModel
    /// </summary>
    public class DetailViewSuyonggaMemoViewModel : DialogViewModel
    {
        #region 생성자 및 전역변수

        /// <summary>
        /// 생성자
        /// </summary>
        public DetailViewSuyonggaMemoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            // Reading RegisterMemoCommand in the initializer below creates and caches that command
            // now, so the header button and the property share one instance.
            this.WhoAmI = "수용가메모게시판 - 상세보기 VM";
            this.MainVM = ViewModelMain.Instance;
            // The user is captured once here; QueryAsync reads this copy for its per-row
            // permission checks, while UpdateRequestTitleSection reads MainVM.AppConfig.UserInfo
            // again each time.
            this.UserInfo = MainVM.AppConfig.UserInfo;

            this.TitleText = "수용가 메모관리 게시판 - 상세보기";

            this.RequestTitleSectionVM = new RequestTitleSectionViewModel(this)
            {
                Title = "메모 등록",
                IsTitleSectionActionEnabled = true,
                IsTitleSectionActionItem1Enabled = true,
                IsTitleSectionActionItem2Enabled = false,
                TitleSectionActionItem1 = "신규등록",
                TitleSectionActionItem1Command = RegisterMemoCommand,
                IsTargetSectionItemListExists = false,
                IsContentsSectionExists = true,
                IsContentsSectionAttatchedExists = true,
                ContentsSectionAttatchedTitle = "총 N건",
                IsContentsSectionContentsListExists = true,
                ContentsListHeight = 330
            };
            // Replaces the placeholder count text with the list's current count; QueryAsync writes
            // the same label again after it fills the list.
            this.RequestTitleSectionVM.ContentsSectionAttatchedTitle = $"총 {RequestTitleSectionVM.ContentsListItemCount}건";
        }

        /// <summary>
        /// Main VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보 (id, 소속, 조직 등)
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

		/// <summary>
		/// Static, so the count is shared by every instance of this view model; it is only logged
		/// each time a reload message for this screen arrives.
		/// </summary>
		private static int msgCnt;

		/// <summary>
		/// Set by UpdateRequestTitleSection: true only when more than one target is shown, and
		/// false for zero or one target or for an unusable loadParam.
		/// </summary>
		private bool _isMultiTarget;

		/// <summary>
		/// 다중타겟 여부
		/// </summary>
		public bool IsMultiTarget
		{
			get { return _isMultiTarget; }
			set { SetProperty(ref _isMultiTarget, value); }
		}

		/// <summary>
		/// The object received as loadParam, so changes made through it, such as SuyonggaMemoEdit,
		/// are seen by whoever passed it in.
		/// </summary>
		private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;

		/// <summary>
		/// 대상 수용가 정보
		/// </summary>
		public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
		{
			get { return _targetSuyonggaInfo; }
			set { SetProperty(ref _targetSuyonggaInfo, value); }
		}

		/// <summary>
		/// Holds only TargetSuyonggaInfo in a one-element list after LoadAsync; the commands read
		/// its first element.
		/// </summary>
		private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList;

		/// <summary>
		/// 대상 수용가 정보 목록
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
		{
			get { return _targetSuyonggaInfoList; }
			set { SetProperty(ref _targetSuyonggaInfoList, value); }
		}

		/// <summary>
		/// Starts as an empty list so QueryAsync can Clear and AddRange without a null check;
		/// Dispose sets it to null.
		/// </summary>
		private List<SuyonggaMemoDtoViewModel> _suyonggaMemoList = new List<SuyonggaMemoDtoViewModel>();

		/// <summary>
		/// 수용가 메모 목록
		/// </summary>
		public List<SuyonggaMemoDtoViewModel> SuyonggaMemoList
		{
			get { return _suyonggaMemoList; }
			set { SetProperty(ref _suyonggaMemoList, value); }
		}

		/// <summary>
		/// Header and content-list section; QueryAsync replaces its ContentsList on each query.
		/// </summary>
		private RequestTitleSectionViewModel _requestTitleSectionVM;

		/// <summary>
		/// 요청 사항(타이틀) ViewModel
		/// </summary>
		public RequestTitleSectionViewModel RequestTitleSectionVM
		{
			get { return _requestTitleSectionVM; }
			set { SetProperty(ref _requestTitleSectionVM, value); }
		}

		private FileItemsViewModel _attatchedFilesVM;

		/// <summary>
		/// 첨부파일 ViewModel
		/// </summary>
		public FileItemsViewModel AttatchedFilesVM
		{
			get { return _attatchedFilesVM; }
			set { SetProperty(ref _attatchedFilesVM, value); }
		}

		private FileInfoViewModel _selectedAttatchedDataItem;

		/// <summary>
		/// 클릭한(선택한) 첨부파일 아이템
		/// </summary>
		public FileInfoViewModel SelectedAttatchedDataItem
		{
			get { return _selectedAttatchedDataItem; }
			set { SetProperty(ref _selectedAttatchedDataItem, value); }
		}

		#endregion


		#region 커맨드
		/// <summary>
		/// Each command below is created lazily on first read and cached, so every row's buttons
		/// get the same instance.
		/// </summary>
		private RelayCommand<object> _registerMemoCommand;

		/// <summary>
		/// [커맨드] 메모등록
		/// </summary>
		public ICommand RegisterMemoCommand
		{
			get
			{
				if (_registerMemoCommand == null)
				{
					_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
				}
				return _registerMemoCommand;
			}
		}


		private RelayCommand<object> _modifyMemoCommand;

		/// <summary>
		/// [커맨드] 메모수정
		/// </summary>
		public ICommand ModifyMemoCommand
		{
			get
			{
				if (_modifyMemoCommand == null)
				{
					_modifyMemoCommand = new RelayCommand<object>(OnModifyMemo, CanModifyMemo);
				}
				return _modifyMemoCommand;
			}
		}


		private RelayCommand<object> _deleteMemoCommand;

		/// <summary>
		/// [커맨드] 메모삭제
		/// </summary>
		public ICommand DeleteMemoCommand
		{
			get
			{
				if (_deleteMemoCommand == null)
				{
					_deleteMemoCommand = new RelayCommand<object>(OnDeleteMemo, CanDeleteMemo);
				}
				return _deleteMemoCommand;
			}
		}


		private RelayCommand<object> _showAttatchedFilesCommand;

		/// <summary>
		/// [커맨드] 첨부파일 보기
		/// </summary>
		public ICommand ShowAttatchedFilesCommand
		{
			get
			{
				if (_showAttatchedFilesCommand == null)
				{
					_showAttatchedFilesCommand = new RelayCommand<object>(OnShowAttatchedFiles, CanShowAttatchedFiles);
				}
				return _showAttatchedFilesCommand;
			}
		}


		#endregion


		#region 커맨드 로직 메서드


		#region 사용자 설명서 보기
		/// <summary>
		/// [커맨드가능] 사용자 설명서 보기
		/// </summary>
		/// <param name="obj"></param>  
		public override bool CanManualView(object obj)
		{
			// Adds nothing to the base check.
			return base.CanManualView(obj);
		}

		/// <summary>
		/// [커맨드] 사용자 설명서 보기
		/// </summary>
		/// <param name="obj"></param>  
		public override void OnManualView(object obj)
		{
			base.OnManualView(obj);
			// After the base handling, opens the manual web page at ManualLinkUrl.
			Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
		}
		#endregion


		#region 메모 등록하기
		/// <summary>
		/// [커맨드가능] 메모 등록하기
		/// </summary>
		private bool CanRegisterMemo(object obj)
		{
			// Always allows the command, so the check inside OnRegisterMemo never stops it.
			return true;
		}

		/// <summary>
		/// [커맨드] 메모 등록하기
		/// </summary>
		private async void OnRegisterMemo(object obj)
		{
			try
			{
				// The check is repeated here because the method can also be reached without going
				// through the command's CanExecute.
				if (!CanRegisterMemo(obj))
				{
					return;
				}

				LogUtil.AddLog($"메모등록: obj={obj}");

				// A registration needs at least one target; with none the user only sees a toast.
				if (!TargetSuyonggaInfoList.IsNullOrEmpty())
				{
					// Passes the bare target list, whereas the modify path passes a tuple that
					// also carries EditModeType.MODIFY, so the two requests differ in payload
					// shape.
					await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, TargetSuyonggaInfoList);
				}
				else
				{
					Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, since an async void handler has no caller to
				// receive them.
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion


		#region 메모 수정하기
		
		/// <summary>
		/// [커맨드가능] 메모 수정하기
		/// </summary>
		private bool CanModifyMemo(object obj)
		{
			return true;
		}

		/// <summary>
		/// [커맨드] 메모 수정하기
		/// </summary>
		private async void OnModifyMemo(object obj)
		{
			try
			{
				if (!CanModifyMemo(obj))
				{
					return;
				}

				LogUtil.AddLog($"메모수정: obj={obj}");

				// The command parameter must be the clicked HistoryDataItem row; any other type
				// ends with a type-mismatch toast.
				if (obj is HistoryDataItem selectedItem)
				{
					if (!TargetSuyonggaInfoList.IsNullOrEmpty())
					{
						// Only the first target is used; LoadAsync always supplies exactly one.
						var suyong = TargetSuyonggaInfoList.FirstOrDefault(); //수정대상은 1건이기 때문에 first or default
						if (suyong.SuyonggaInfo is SuyonggaInfoDtoViewModel suyongInfo)
						{
							// Clears any earlier staged edit first, so an early return below
							// leaves no stale memo behind.
							suyongInfo.SuyonggaMemoEdit = null;

							var editInfo = selectedItem.OriginalData as SuyonggaMemoDtoViewModel;
							if (editInfo == null)
							{
								Overlay.ToastAsync("원본 메모 객체가 없습니다! -> 불가");
								return;
							}

							// Stages a copy made by From instead of the row's own object, so edits
							// in the register dialog go to the copy and not to the displayed row.
							suyongInfo.SuyonggaMemoEdit = SuyonggaMemoDtoViewModel.From(editInfo);
							suyongInfo.SuyonggaMemoEdit.EditMode = EditModeType.MODIFY;
							// Sends the target list together with MODIFY, which tells the register
							// dialog to edit the staged memo instead of starting a new one.
							await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, (TargetSuyonggaInfoList, EditModeType.MODIFY));
						}
						else
						{
							Overlay.ToastAsync("수용가 정보가 없습니다!");
						}
					}
					else
					{
						Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
					}
				}
				else
				{
					Overlay.ToastAsync(Res.common_ObjectTypeMismatch);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion


		#region 메모 삭제하기

		/// <summary>
		/// [커맨드가능] 메모 삭제하기
		/// </summary>
		private bool CanDeleteMemo(object obj)
		{
			return true;
		}

		/// <summary>
		/// [커맨드] 메모 삭제하기
		/// </summary>
		private async void OnDeleteMemo(object obj)
		{
			try
			{
				if (!CanDeleteMemo(obj))
				{
					return;
				}

				LogUtil.AddLog($"메모삭제: obj={obj}");

				if (obj is HistoryDataItem selectedItem)
				{
					if (!TargetSuyonggaInfoList.IsNullOrEmpty())
					{
						var suyong = TargetSuyonggaInfoList.FirstOrDefault(); //수정대상은 1건이기 때문에 first or default
						if (suyong.SuyonggaInfo is SuyonggaInfoDtoViewModel suyongInfo)
						{
							// Blocks for the user's answer; anything other than YES, including
							// closing the box, cancels the delete before any state changes.
							var selectedBtn = DialogManager.Confirm(Overlay, FensaTia.Localization.Res.common_DeleteAsk); //삭제확인 메시지
							Console.WriteLine($"확인메시지 결과={selectedBtn}");

							if (selectedBtn is not DialogReturnType.YES)
							{
								return;
							}

							// Cleared only after the user confirms, so cancelling keeps any staged
							// edit.
							suyongInfo.SuyonggaMemoEdit = null;

							var editInfo = selectedItem.OriginalData as SuyonggaMemoDtoViewModel;
							if (editInfo == null)
							{
								Overlay.ToastAsync("원본 메모 객체가 없습니다! -> 불가");
								return;
							}

							// The server request gets a copy marked DELETE, so the displayed row's
							// own memo object is left unchanged.
							editInfo = SuyonggaMemoDtoViewModel.From(editInfo);
							editInfo.EditMode = EditModeType.DELETE;
							// The register call takes a list and a SetType, so a single delete is
							// sent as a one-element list with SetType.DELETE.
							var selectedMemoList = new List<SuyonggaMemoDtoViewModel>() { editInfo };

							string? errorLog = null;
							// The server call runs inside the progress UI; errorLog is captured by
							// the lambda and read once the whole action has finished.
							await RunActionInProgressAsync(async (progress) =>
							{
								LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

								progress?.Report(Res.common_Begin);

								progress?.Report("수용가메모 삭제");
								var result = await MainVM.DataQueryMaintenanceManagementMemoRegister(selectedMemoList, SetType.DELETE);


								var rs = result.QueryResult;
								// A successful query can still have failed items, so the success
								// and fail lists are checked separately.
								if (rs.IsSuccess)
								{
									var successList = result.ResultData.SuccessList;
									var failList = result.ResultData.FailList;
									LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
									// A partial failure only shows an alert; the reload below
									// still runs and brings back the rows that were not deleted.
									if (failList.Any())
									{
										DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
									}

									//화면갱신
									var reloadRequestMsg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.수용가메모게시판_상세보기 }.Distinct().ToList(),
																												MenuType.수용가메모게시판_상세보기);
									// Targets this screen's own menu type, so the handler from
									// InitMessaging picks it up and reloads the list.
									MessagingService.SendMessage(reloadRequestMsg);
								}
								else
								{
									// Builds the error text from the server's ErrorLog, adding the
									// result code, display error code and reason.
									errorLog = result.ErrorLog;

									// When the server's ErrorLog is blank, the text starts with a
									// line break followed by only the code and reason lines.
									if (string.IsNullOrWhiteSpace(errorLog))
									{
										errorLog = $"{errorLog}\r\n- {rs.ResultCode}({Res.common_ErrorCode}: {rs.ResultErrorCodeDisplay})\r\n- {rs.Reason}";
									}
									else
									{
										errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {rs.ResultCode}({Res.common_ErrorCode}: {rs.ResultErrorCodeDisplay})\r\n- {rs.Reason}";
									}
								}

								progress?.Report(Res.common_End);
							}
							, Res.common_OnQuery
							);


							//에러로그 존재시 보여줌
							if (!string.IsNullOrWhiteSpace(errorLog))
							{
								// Shown only after the progress UI has closed; the staged edit is
								// reset only when no error text was produced.
								LogUtil.AddLog(errorLog, LogType.ERROR);
								DialogManager.Alert(Overlay, errorLog);
							}
							else
							{
								// Clears SuyonggaMemoEdit on every target so a later register
								// starts without the deleted memo.
								ResetSuyonggaMemoEditInfo(TargetSuyonggaInfoList);
							}
						}
						else
						{
							Overlay.ToastAsync("수용가 정보가 없습니다!");
						}
					}
					else
					{
						Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
					}
				}
				else
				{
					Overlay.ToastAsync(Res.common_ObjectTypeMismatch);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion


		#region 첨부파일 보기

		/// <summary>
		/// [커맨드가능] 첨부파일 보기
		/// </summary>
		private bool CanShowAttatchedFiles(object obj)
		{
			return true;
		}

		/// <summary>
		/// [커맨드] 첨부파일 보기
		/// </summary>
		private async void OnShowAttatchedFiles(object obj)
		{
			try
			{
				if (!CanShowAttatchedFiles(obj))
				{
					return;
				}

				LogUtil.AddLog($"첨부파일 보기: obj={obj}");

				// A thumbnail fallback notice also uses errorLog for a moment and is reset to
				// null, so only a failed server query counts as an error further down.
				string? errorLog = null;
				if (obj is HistoryDataItem selectedItem)
				{
					if (!TargetSuyonggaInfoList.IsNullOrEmpty())
					{
						var suyong = TargetSuyonggaInfoList.FirstOrDefault(); //수정대상은 1건이기 때문에 first or default
						if (suyong.SuyonggaInfo is SuyonggaInfoDtoViewModel suyongInfo)
						{
							SuyonggaMemoDtoViewModel? selectedSuyonggaMemo = selectedItem.OriginalData as SuyonggaMemoDtoViewModel;
							if (selectedSuyonggaMemo == null)
							{
								Overlay.ToastAsync("원본 메모 객체가 없습니다! -> 불가");
								return;
							}
							// Works on a copy, so reading its file lists cannot change the row's
							// memo.
							selectedSuyonggaMemo = SuyonggaMemoDtoViewModel.From(selectedSuyonggaMemo);

							var suyNoteKey = selectedSuyonggaMemo.SuyNoteKey;
							var selectedItemIdx = selectedItem.SelectedAttatchedDataItemIndex;
							var selectedItemSeq = selectedItem.SelectedAttatchedDataItem as FileInfoViewModel;
							// Falls back to false when MainVM is null.
							var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

							// A viewer made only for this call; it is disposed once the image view
							// closes.
							var attatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5
																			, null, null, true, null, false, isFileSizeShrinkDisabled, this)
							{
								TitleText = "이미지보기",
								Title = "",
								MainItemTitle = "사진설명",
								IsConstraintGuideEnabled = false,
								IsFileDeleteEnabled = false,
								IsFileDownloadEnabled = true,
								IsFileCheckAllEnabled = true,
								IsFileCheckEnabled = true,
								OkContents = Res.common_Download,
								CancelContents = Res.common_Exit
							};
							// Starts empty, so only the files added below are shown.
							attatchedFilesVM.FileRawDataList.Clear();

							List<FileInfoViewModel> selectedFileList = new List<FileInfoViewModel>();

							// Full photo files take priority; thumbnails are used only when there
							// are none, and each file is deep-copied so the viewer cannot change
							// the memo's own entries.
							if (!selectedSuyonggaMemo.AttatchedPhotoFileInfoList.IsNullOrEmpty())
							{
								foreach (var src in selectedSuyonggaMemo.AttatchedPhotoFileInfoList)
								{
									selectedFileList.Add(src.DeepCopy());
								}
								attatchedFilesVM.FileRawDataList.AddRange(selectedFileList);
							}
							else
							{
								errorLog = "원본 이미지 없음 -> 섬네일 대체";
								LogUtil.AddLog(errorLog);
								Overlay.ToastAsync(errorLog);

								if (!selectedSuyonggaMemo.AttatchedPhotoFileInfoPreviewList.IsNullOrEmpty())
								{
									foreach (var src in selectedSuyonggaMemo.AttatchedPhotoFileInfoPreviewList)
									{
										selectedFileList.Add(src.DeepCopy());
									}
									attatchedFilesVM.FileRawDataList.AddRange(selectedFileList);
								}
								else
								{
									LogUtil.AddLog("섬네일 이미지 없음");
								}

								// Clears the notice so the check after the server query does not
								// treat it as an error.
								errorLog = null;
							}


							#region 서버통신 - 수용가 메모에 대한 첨부파일 조회하기
							// The query uses TargetSuyonggaInfo and the memo's SuyNoteKey with no
							// file key, which requests every file attached to that memo.
							await RunActionInProgressAsync(async (progress) =>
							{
								LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

								progress?.Report(Res.common_Begin);

								//수용가에 대한 파일리스트 조회
								var fileResult = await MainVM.DataQueryMaintenanceManagementMemoDetailByAttatchedFiles(TargetSuyonggaInfo, suyNoteKey, fileKey: null, true, true, false);

								// On success the server's list fully replaces the local copies
								// added above; on failure the local copies stay.
								var fileRs = fileResult.QueryResult;
								if (fileRs.IsSuccess)
								{
									var fileList = fileResult.ResultData.DataList;
									var fileCount = fileList.Count();
									var totalCount = fileResult.ResultData.TotalCount;
									LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}", LogType.DEBUG);

									attatchedFilesVM.FileRawDataList.Clear();
									// Sets capacity to the returned count, for example 9 when the
									// server returns 9 files; with 0 files the empty-list check
									// below ends the command.
									attatchedFilesVM.MaxFileItemsCapacity = fileCount; //제한크기 재설정( ex. 5개 -> 9개)

									if (!fileList.IsNullOrEmpty())
									{
										attatchedFilesVM.FileRawDataList.AddRange(fileList);
									}

									// The row's selected file is looked up again by FileKey in the
									// new list, so the viewer opens on the same file. If no file
									// matches, or the row has no selected attachment, this
									// becomes null.
									selectedItemSeq = selectedItemSeq == null ? null : attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItemSeq.FileKey);
								}
								else
								{
									// The error text is built the same way as in the delete path.
									errorLog = fileResult.ErrorLog;

									if (string.IsNullOrWhiteSpace(errorLog))
									{
										errorLog = $"{errorLog}\r\n- {fileRs.ResultCode}({Res.common_ErrorCode}: {fileRs.ResultErrorCodeDisplay})\r\n- {fileRs.Reason}";
									}
									else
									{
										errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {fileRs.ResultCode}({Res.common_ErrorCode}: {fileRs.ResultErrorCodeDisplay})\r\n- {fileRs.Reason}";
									}
								}

								progress?.Report(Res.common_End);
							}
							, Res.common_OnQuery
							);


							//에러로그 존재시 보여줌
							if (!string.IsNullOrWhiteSpace(errorLog))
							{
								// After a failed query the alert is shown and the code falls
								// through, so the viewer still opens on the local copies.
								IsBusy = false;
								LogUtil.AddLog(errorLog, LogType.ERROR);
								DialogManager.Alert(Overlay, errorLog);
							}
							else if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
							{
								// Returns without opening the viewer only when neither the server
								// nor the local copies gave any file.
								Overlay.ToastAsync("파일 목록이 없습니다!");
								return;
							}
							#endregion


							// Opens on selectedItemSeq, which is null when the row had no selected
							// file or no file in the new list had its FileKey.
							await Overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedFilesVM, false, null, MenuType.NONE, selectedItemSeq);

							// Runs after the image view returns, so the viewer is released once
							// the user closes it.
							attatchedFilesVM?.Dispose();
							attatchedFilesVM = null;
						}
						else
						{
							Overlay.ToastAsync("수용가 정보가 없습니다!");
						}
					}
					else
					{
						Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
					}
				}
				else
				{
					Overlay.ToastAsync(Res.common_ObjectTypeMismatch);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion

		#endregion


		#region ★★★★★ [서버통신 관련] ★★★★★
		/// <summary>
		/// 초기화(private 필드 등을 초기화)
		/// </summary>
		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			// Only the base initialization runs here.
			base.InitiaizeVM(caller);
		}

		/// <summary>
		/// 조회수행 & 바인딩될 리스트객체 초기화
		/// </summary>
		public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
		{
			// The base load runs first, before this screen reads its parameter.
			await base.LoadAsync(loadParam, caller);
			try
			{
				// The finally block always clears IsBusy, even if the query throws.
				IsBusy = true;

				var cts = new CancellationTokenSource();

				//★★★★★[★필수★]★★★★★ 
				//- 이전 페이지에서 파라미터로 넘겨 준 값 받기 (파라미터 형변환 필요)
				if (loadParam is SuyonggaTotalInfoDtoViewModel suyData)
				{
					// Only a SuyonggaTotalInfoDtoViewModel is accepted; the single target is kept
					// both on its own and in a one-element list for the commands.
					TargetSuyonggaInfo = suyData;
					TargetSuyonggaInfoList = new List<SuyonggaTotalInfoDtoViewModel>() { TargetSuyonggaInfo };

					await QueryAsync(suyData);
				}
				else
				{
					// For any other parameter no query runs, and LogStr holds the mismatch text
					// that the alert below shows.
					IsMultiTarget = false;
					this.LogStr = $"loadParam type mismatch: {loadParam}";
				}
				// Runs on both paths; with a mismatched parameter on first load the list is null,
				// so the header only gets user and date and IsMultiTarget becomes false.
				UpdateRequestTitleSection(TargetSuyonggaInfoList);

				//에러로그 존재시 보여줌
				if (!string.IsNullOrWhiteSpace(this.LogStr))
				{
					// QueryAsync shows its own errors and its finally sets LogStr to "", so in
					// practice this alert appears only for the parameter-mismatch case.
					LogUtil.AddLog(this.LogStr, LogType.ERROR);
					DialogManager.Alert(Overlay, this.LogStr);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				IsBusy = false;
			}
			finally
			{
				// LogStr ends up null, so the next call starts without old error text.
				this.LogStr = "";
				IsBusy = false;
				this.LogStr = null;
			}
		}

		/// <summary>
		/// 이전화면에서 요청하는 경우 해당 로직 수행
		/// </summary>
		/// <param name="loadParam"></param>
		public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
		{
			// Passes the base class's LoadParam and not the loadParam argument, so the
			// message-driven call with null still reloads the same target.
			await base.ReLoadAsync(LoadParam, caller);
		}
		#endregion


		#region ★★★★★ [Messaging 처리 관련] ★★★★★
		/// <summary>
		/// 메시징 서비스 초기화(사용시 override 필요)
		/// </summary>
		public override void InitMessaging([CallerMemberName] string caller = "")
		{
			// The base registration runs first, and then this class's reload handler is added to
			// MessagingManager.Instance.
			base.InitMessaging(caller);

			MessagingService = MessagingManager.Instance;

			//화면 갱신 메시지 처리(재랜더링 필요한 경우)
			MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
			{
				// Every reload message reaches this handler; the check below narrows it to
				// messages whose target list includes this screen.
				LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

				if (message is not null &&
						message.TargetList.Contains(MenuType.수용가메모게시판_상세보기))
				{
					// The post-increment logs the count before it goes up, so the first message
					// shows 0.
					LogUtil.AddLog($"msgCnt={msgCnt++}", LogType.WARN);
					// A reload triggered by this screen's own delete lands here and refreshes the
					// memo list.
					await ReLoadAsync(null, caller: nameof(InitMessaging));
				}
			});
		}
		#endregion


		#region ★★★★★[★Dispose★]★★★★★ 
		/// <summary>
		/// Dialogs Destroy
		/// </summary>
		public override void Destroyed()
		{
			// Disposal runs before the base teardown.
			base.Dispose();
			base.Destroyed();
		}

		/// <summary>
		/// destroy vm
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The disposedValue guard stops a second call from disposing or unregistering again;
			// the base Dispose is still called each time.
			if (!disposedValue)
			{
				if (disposing)
				{
					#region Dispose (unmanaged object 해제)
					// Child view models are disposed before their references are cleared.
					RequestTitleSectionVM?.Dispose();
					RequestTitleSectionVM = null;


					TargetSuyonggaInfo = null;

					// Cleared only when non-empty; a list that is already empty is left as it is.
					if (!TargetSuyonggaInfoList.IsNullOrEmpty())
					{
						TargetSuyonggaInfoList = null;
					}

					// Every memo object is disposed, then the list is cleared and set to null.
					if (!SuyonggaMemoList.IsNullOrEmpty())
					{
						foreach (var item in SuyonggaMemoList)
						{
							item?.Dispose();
						}

						SuyonggaMemoList.Clear();
						SuyonggaMemoList = null;
					}

					AttatchedFilesVM?.Dispose();
					AttatchedFilesVM = null;

					SelectedAttatchedDataItem?.Dispose();
					SelectedAttatchedDataItem = null;
					#endregion


					#region Unregister Messages (해당 ViewModel에 등록되어 있는 모든 Messages Unregister)
					// Removes this instance's reload handler so a message sent after disposal is
					// not handled here.
					MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
					#endregion
				}
			}

			// Always runs, whether or not this class had already disposed.
			base.Dispose(disposing);
		}
		#endregion


		#region QueryAsync (필요시 LoadAsync에서 각 서버통신 함수 호출)
		/// <summary>
		/// [상세조회] QueryAsync
		/// </summary>
		/// <param name="queryParam"></param>
		public async Task QueryAsync(SuyonggaTotalInfoDtoViewModel queryParam)
		{
			try
			{
				//초기화
				this.LogStr = null;
				// Set inside the progress lambda and copied to LogStr once the action has
				// finished.
				string? errorLog = null;
				var userInfo = UserInfo;

				// Both null checks only set LogStr, and the alert at the end of this method shows
				// it.
				if (queryParam is null)
				{
					this.LogStr = "조회 파라미터가 없습니다!";
				}
				else if (queryParam.SuyonggaInfo is null)
				{
					this.LogStr = Res.common_NoSelectedSuyongga;
				}
				else
				{
					//동작 실행 - progress UI 보여지는 형태
					await RunActionInProgressAsync(async (progress) =>
					{
						// The memo query and the building of the rows below run inside the
						// progress UI.
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

						progress?.Report(Res.common_Begin);



						#region 수용가 메모리포트 상세조회
						//수용가 정보 조회
						var result = await MainVM.DataQueryMaintenanceManagementMemoDetail(TargetSuyonggaInfo, true, true, true, false);

						// On failure the current list and rows are left untouched and only the
						// error text is built.
						var rs = result.QueryResult;
						if (rs.IsSuccess)
						{
							//수용가 메모 리스트 저장
							var memoList = result.ResultData.DataList.ToList();
							// TotalCount is only logged; the rows are built from DataList.
							var totalCount = result.ResultData.TotalCount;
							LogUtil.AddLog($"totalCount={totalCount} / memoList={memoList.Count()}", LogType.DEBUG);

							// The cached memo list is cleared and refilled, so it always matches
							// the latest query.
							SuyonggaMemoList.Clear();
							SuyonggaMemoList.AddRange(memoList);

							// The rows are built into a new list and assigned as a whole, so the
							// header's count is taken from the complete list.
							List<HistoryDataItem> histories = [];
							foreach (var item in memoList)
							{
								// OriginalData keeps the memo object so the modify, delete and
								// attachment commands can get it back from the clicked row.
								var history = new HistoryDataItem()
								{
									IsDateItemVisible = true,
									DateLabel = "등록일시",
									DateItem = item.SaveTime,
									TitleLabel = "등록자",
									Title = item.SaveUserInfo is null ? (item.SaveUserID ?? "") : $"{item.SaveUserInfo.Organization} {item.SaveUserInfo.OrganizationSub} / {item.SaveUserInfo.UserName}({item.SaveUserInfo.UserID}) / {item.SaveUserInfo.DepartmentPhoneNumber}",
									Contents = item.Note,
									HasAttatchedData = true,
									OriginalData = item
								};
								
								// Prefers full photos and falls back to thumbnails; with neither
								// the row gets an empty list, while HasAttatchedData stays true.
								List<object> attatchedFiles = new List<object>();
								if (!item.AttatchedPhotoFileInfoList.IsNullOrEmpty())
								{
									foreach (var im in item.AttatchedPhotoFileInfoList)
									{
										attatchedFiles.Add(im);
									}
								}
								else if (!item.AttatchedPhotoFileInfoPreviewList.IsNullOrEmpty())
								{
									foreach (var im in item.AttatchedPhotoFileInfoPreviewList)
									{
										attatchedFiles.Add(im);
									}
								}
								
								// The row's attachment list contains the memo's own file objects,
								// not copies.
								history.AttatchedDataList = attatchedFiles;
								
								// Each row is bound to the same cached command instances, and the
								// row itself is the command parameter.
								history.ActionItem1Command = ModifyMemoCommand;
								history.ActionItem2Command = DeleteMemoCommand;
								history.ShowAttatchedFilesCommand = ShowAttatchedFilesCommand;
								
								// AsCompanyRole is checked first, so a user who also has
								// AsHighCouncil gets the own-memo rule; a high-council-only user
								// may modify and delete every row.
								if (userInfo.AsCompanyRole)
								{
									//업체권한 메모리스트 수정/삭제는 본인만 가능
									if ( (userInfo.UserSeqId == item.SaveUserSequenceID) && (userInfo.UserID == item.SaveUserID) )
									{
										history.IsActionItem1Enabled = true;
										history.ActionItem1Content = "수정";
										history.IsActionItem2Enabled = true;
										history.ActionItem2Content = "삭제";
									}
								}
								else if (userInfo.AsHighCouncil)
								{
									//본부권한 제공 가능
									history.IsActionItem1Enabled = true;
									history.ActionItem1Content = "수정";
									history.IsActionItem2Enabled = true;
									history.ActionItem2Content = "삭제";
								}
								else
								{
									// Other users also act only on their own memos: both UserSeqId
									// and UserID must match the saver, and otherwise both buttons
									// stay disabled.
									if ((userInfo.UserSeqId == item.SaveUserSequenceID) && (userInfo.UserID == item.SaveUserID))
									{
										history.IsActionItem1Enabled = true;
										history.ActionItem1Content = "수정";
										history.IsActionItem2Enabled = true;
										history.ActionItem2Content = "삭제";
									}
								}

								histories.Add(history);
							}

							// Assigning the new list replaces all old rows, and the count label is
							// refreshed right after.
							RequestTitleSectionVM.ContentsList = histories;
							RequestTitleSectionVM.ContentsSectionAttatchedTitle = $"총 {RequestTitleSectionVM.ContentsListItemCount}건";
						}
						else
						{
							// The error text is built from the server's ErrorLog plus the result
							// code and reason, as in the other queries.
							errorLog = result.ErrorLog;

							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog = $"{errorLog}\r\n- {rs.ResultCode}({Res.common_ErrorCode}: {rs.ResultErrorCodeDisplay})\r\n- {rs.Reason}";
							}
							else
							{
								errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {rs.ResultCode}({Res.common_ErrorCode}: {rs.ResultErrorCodeDisplay})\r\n- {rs.Reason}";
							}
						}
						#endregion


						progress?.Report(Res.common_End);
					}
					, Res.common_OnQuery
					);
				}


				// Moves any query error into LogStr so one check below covers both parameter
				// errors and server errors.
				if (!string.IsNullOrWhiteSpace(errorLog))
				{
					this.LogStr = errorLog;
				}

				//초기화면에서 에러로그 존재시 보여줌
				if (!string.IsNullOrWhiteSpace(this.LogStr))
				{
					// IsBusy is cleared before the alert so the progress state does not stay
					// behind it.
					IsBusy = false;
					LogUtil.AddLog(this.LogStr, LogType.ERROR);
					DialogManager.Alert(Overlay, this.LogStr);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
				IsBusy = false;
			}
			finally
			{
				// Leaves LogStr empty, not null, which LoadAsync's whitespace check treats as no
				// error.
				this.LogStr = "";
				IsBusy = false;
			}
		}


		/// <summary>
		/// 대상 수용가 정보 기반으로 화면 요청제목 섹션을 업데이트합니다.
		/// </summary>
		/// <param name="suyonggaInfoList"></param>
		private void UpdateRequestTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaInfoList = null)
		{
			// Sets the header date to the current time on each call, not to a date from the loaded
			// data.
			RequestTitleSectionVM.RegisterDate = DateTime.Now;
			var userInfo = MainVM.AppConfig.UserInfo;
			// Builds the header's user line from the current user's organization, name, ID and
			// department phone.
			RequestTitleSectionVM.User = $"{userInfo.Organization} / {userInfo.OrganizationSub} / {userInfo.UserName} ({userInfo.UserID}) / ({userInfo.DepartmentPhoneNumber})";

			// With no targets only IsMultiTarget is reset, and the target fields keep whatever
			// they held.
			if (suyonggaInfoList.IsNullOrEmpty())
			{
				IsMultiTarget = false;
			}
			else
			{
				// Exactly one target fills fixed fields for name, number and address; two or more
				// switch the header to list mode.
				if (suyonggaInfoList.Count() == 1)
				{
					IsMultiTarget = false;

					// First() is safe here because the list has just been checked to hold one
					// item.
					var suyInfo = suyonggaInfoList.First();
					RequestTitleSectionVM.IsTargetSectionItemListExists = false;
					RequestTitleSectionVM.TargetSectionItem1 = suyInfo?.SuyonggaInfo?.SuyName;
					RequestTitleSectionVM.TargetSectionItem2 = suyInfo?.SuyonggaInfo?.SuyonggaNumber;
					RequestTitleSectionVM.TargetSectionItem3 = suyInfo?.SuyonggaInfo?.SuyAddr1;

					// Both company lines use the same rule. For example, a company with manager
					// details shows "CompanyName / ManagerName (Department Phone)", while a
					// missing record leaves the field null.
					var rts = suyInfo?.RemoteUnitAsCompanyInfo;
					var mts = suyInfo?.MeterUnitAsCompanyInfo;

					string? tsiCompanyName = null;
					string? tsiCompanyMa = null;
					// The manager text is built only when the company record exists, so a missing
					// record adds no " / " suffix.
					if (rts is not null)
					{
						tsiCompanyName = rts.CompanyName;
						tsiCompanyMa = $"{rts.ManagerName} ({rts.ManagerDepartment} {rts.ManagerPhoneNumber})";
					}
					// Written even when null, so a blank field clears text left from an earlier
					// target.
					RequestTitleSectionVM.TargetSectionItem5 = tsiCompanyName;
					if (!string.IsNullOrWhiteSpace(tsiCompanyMa))
					{
						RequestTitleSectionVM.TargetSectionItem5 += " / " + tsiCompanyMa;
					}

					// Cleared so the second company line does not reuse the first line's values.
					tsiCompanyName = null;
					tsiCompanyMa = null;
					if (mts is not null)
					{
						tsiCompanyName = mts.CompanyName;
						tsiCompanyMa = $"{mts.ManagerName} ({mts.ManagerDepartment} {mts.ManagerPhoneNumber})";
					}
					RequestTitleSectionVM.TargetSectionItem6 = tsiCompanyName;
					if (!string.IsNullOrWhiteSpace(tsiCompanyMa))
					{
						RequestTitleSectionVM.TargetSectionItem6 += " / " + tsiCompanyMa;
					}
				}
				else
				{
					// Two or more targets switch the header to list mode and enable the
					// target-section action.
					IsMultiTarget = true;
					RequestTitleSectionVM.IsTargetSectionItemListExists = true;
					RequestTitleSectionVM.IsTargetSectionActionEnabled = true;
					var suyongList = suyonggaInfoList.Select(i => i.SuyonggaInfo);
					// Each entry reads "number(name)"; the first target field then shows these
					// entries joined by AggregatedPrint.
					RequestTitleSectionVM.TargetSectionItemList = suyonggaInfoList.Select(i => i.SuyonggaInfo.SuyonggaNumber + "(" + i.SuyonggaInfo.SuyName + ")");

					//총 #건 (수용가번호(수용가명), 수용가번호(수용가명), ...)
					RequestTitleSectionVM.TargetSectionItem1 = RequestTitleSectionVM.TargetSectionItemList.AggregatedPrint(false);
				}
			}
		}


		/// <summary>
		/// 수용가 메모 정보(SuyonggaMemoEdit) 초기화
		/// </summary>
		/// <param name="suyonggaTotalInfoList"></param>
		private void ResetSuyonggaMemoEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList)
		{
			// A null or empty list does nothing; null SuyonggaInfo entries are skipped.
			if (!suyonggaTotalInfoList.IsNullOrEmpty())
			{
				foreach (var info in suyonggaTotalInfoList)
				{
					var suyongInfo = info.SuyonggaInfo;
					if (suyongInfo is not null)
					{
						// Dropping the staged memo means a later modify or register starts clean
						// on this shared target object.
						suyongInfo.SuyonggaMemoEdit = null;
					}
				}
			}
		}


		/// <summary>
		/// [이벤트 핸들러] Dialog 닫힐 때 처리
		/// </summary>
		protected override void OnCloseRequested()
		{
			// Clears staged edits before the base close logic, so nothing staged in this dialog
			// stays on the caller's target.
			ResetSuyonggaMemoEditInfo(TargetSuyonggaInfoList);

			base.OnCloseRequested();
		}
		#endregion
	}
}
