/*
 * Backs a dialog that asks the user to re-confirm which imported items to register. LoadAsync
 * receives the candidate list as its load parameter and passes it to one child view model,
 * TargetDataVM, which holds the selection flags and the import and export lists. Ok checks that
 * something is selected and that a display type is chosen, then asks for confirmation. It then
 * copies the items whose BuildStatus matches each selected status flag into the export list before
 * closing through the base Ok. Cancel closes only after the user confirms discarding changes.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;

namespace NorveVio
{
	public class RegisterTargetConfirmViewModel : DialogViewModel
	{

		#region Field
		private RegisterUnregisterTargetDtoViewModel _targetDataVM;
		#endregion Field

		#region Constructor
		public RegisterTargetConfirmViewModel(ViewModelBase? parentViewModel = null /*대체로 parentViewModel 1개만 지원*/)
			: base(parentViewModel)
		{
			WhoAmI = $"등록대상 재확인  VM";			

			MainVM = ViewModelMain.Instance;
			UserInfo = MainVM.AppConfig.UserInfo;

			TitleText = Res.common_RegisterTargetConfirm;

			//기본 VM 인스턴스 생성
			if (TargetDataVM == null)
			{
				// The child is created with this dialog as its parent and IsRegister set to true;
				// Ok and LoadAsync read and write its lists without null checks, so it must exist
				// before either of them runs.
				TargetDataVM = new RegisterUnregisterTargetDtoViewModel(this)
				{
					IsRegister = true
				};
			}
		}

		public ViewModelMain MainVM { get; init; }
		public UserItemInfo UserInfo { get; set; }

        public RegisterUnregisterTargetDtoViewModel TargetDataVM
        {
            get { return _targetDataVM; }
            set { SetProperty(ref _targetDataVM, value); }
        }
        #endregion Constructor


        /******************************************  Base Override 재정의  ******************************************/
        /// <summary>
        /// 매뉴얼 실행기본 제어
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CanManualView(object obj)
		{
			return base.CanManualView(obj);
		}


		/// <summary>
		/// 매뉴얼 실행 및 기본 동작 수행
		/// </summary>
		/// <param name="obj"></param>
		public override void OnManualView(object obj)
		{
			// The base handler runs first, then the manual viewer is requested as a MANUAL_WEB
			// menu with ManualLinkUrl as its load parameter.
			base.OnManualView(obj);

			//매뉴얼 뷰어 실행
			Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
		}

		/// <summary>
		/// 확인처리 - 확인메시지 팝업 처리, 최종 기본 동작 수행
		/// </summary>
		/// <param name="obj"></param>
		public override void Ok(object obj)
		{
			try
			{
				LogUtil.AddLog($" {this.OkContents}");

                // The checks run in a fixed order and each one alerts and returns without closing:
                // first at least one selected item, then a display type other than NONE.
                if (TargetDataVM.SelectedItemCount <= 0)
				{
					DialogManager.Alert(Overlay, Res.common_NoSelectedItems ?? "");
					return;
				}

				if (TargetDataVM.DisplayType == DisplayType.NONE)
				{
                    DialogManager.Alert(Overlay, "단말기 타입을 선택하세요");
					return;
                }

                // Any answer other than YES leaves the dialog open and the export list unchanged.
                var ret = DialogManager.ConfirmSave(Overlay, Res.common_RegisterAsk);
				Console.WriteLine($"확인메시지 결과={ret}");
				if (ret == DialogReturnType.YES)
				{
					// Each selected status flag appends the import items with that BuildStatus, in
					// the order of the checks below, and since an item has one status it is added
					// at most once. For example, with the first and third flags set and imports of
					// statuses 사업비대상, 설치가능, 사업비대상, the result holds both 사업비대상 items first, then
					// the 설치가능 one.
					var tempList = new List<SuyonggaTotalInfoDtoViewModel>();
                    if (TargetDataVM.IsBuildStatusProjectNonTargetLabelSelected)
                        tempList.AddRange(TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.사업비대상));
					if (TargetDataVM.IsBuildStatusReplaceReadyLabelSelected)
                        tempList.AddRange(TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.교체대기));
					if (TargetDataVM.IsBuildStatusInstallPossibleLabelSelected)
                        tempList.AddRange(TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.설치가능));
					if (TargetDataVM.IsBuildStatusInstallHoldLabelSelected)
                        tempList.AddRange(TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.설치보류));
					if (TargetDataVM.IsBuildStatusInstalledLabelSelected)
                        tempList.AddRange(TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.설치완료));
					if (TargetDataVM.IsBuildStatusInstalledAndCheckLabelSelected)
                        tempList.AddRange(TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.AS점검));
                    // The export list is assigned before base.Ok so anything reading it after the
                    // dialog closes sees the filtered result; if the filtering throws, the catch
                    // below logs it and the dialog stays open.
                    TargetDataVM.ExportTargetSuyonggaList = tempList;
					base.Ok(obj);
                }
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 취소처리 - 확인메시지 팝업 처리, 최종 기본 동작 수행
		/// </summary>
		/// <param name="obj"></param>
		public override void Cancel(object obj)
		{
			var ret = DialogManager.Confirm(Overlay, Res.common_ExitDiscardAsk);
			Console.WriteLine($"확인메시지 결과={ret}");
			// Only a YES answer to the discard prompt reaches base.Cancel and closes the dialog.
			if (ret == DialogReturnType.YES) base.Cancel(obj);
		}

		/// <summary>
		/// 초기화
		/// </summary>
		/// <param name="caller"></param>
		public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		/// <summary>
		/// 비동기 로딩 - 스레드 풀 처리 UseThreadPool == true
		/// </summary>
		/// <param name="loadParam"></param>
		/// <param name="caller"></param>
		/// <returns></returns>
		public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			try
			{
				await base.LoadAsync(loadParam, caller);

				string? errorLog = null;

				// IsBusy stays raised for the whole progress action and is cleared in finally,
				// whether the load succeeds, returns early or throws.
				IsBusy = true;

				var ct = new CancellationTokenSource();
				await MainVM.RunActionInProgressAsync(async (progress) =>
				{
					LogUtil.AddLog($@"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
					progress?.Report(Res.common_Begin ?? "");

					// Only an enumerable of SuyonggaTotalInfoDtoViewModel is accepted; null or any
					// other type takes the else branch, which logs an error and queues an alert
					// through BeginInvoke.
					if (loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
					{
						// On an empty list the action returns right after the alert, so the end
						// progress message is not reported and ImportTargetSuyonggaList keeps its
						// previous value.
						if (suyonggaList.IsNullOrEmpty())
						{
                            DialogManager.Alert(Overlay, Res.common_EmptyValue);
							return;
                        }

						progress?.Report($"등록대상 재확인 초기화");
						this.TargetDataVM.ImportTargetSuyonggaList = suyonggaList;

						if (!string.IsNullOrWhiteSpace(errorLog)) LogStr = errorLog ?? "";
						// An alert is shown only when LogStr already holds text at this point;
						// finally clears LogStr after every load.
						if (!string.IsNullOrWhiteSpace(LogStr))
						{
							DialogManager.Alert(Overlay, LogStr);
						}
					}
					else
					{
						LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
						LogUtil.AddLog(LogStr, LogType.ERROR);
						BeginInvoke(() => DialogManager.Alert(Overlay, LogStr));
					}
					progress?.Report(Res.common_End ?? "");
				}, 
				Res.common_OnQuery);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

				IsBusy = false;
			}
			finally
			{
				LogStr = "";
				IsBusy = false;
				LogStr = null;
			}
		}

		/// <summary>
		/// 새로고침
		/// </summary>
		/// <param name="loadParam"></param>
		/// <param name="caller"></param>
		/// <returns></returns>
		public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			// The stored LoadParam property, not the loadParam argument, is passed on to the base
			// reload.
			await base.ReLoadAsync(LoadParam, caller);
		}
		/******************************************  Base Override 재정의 End  ******************************************/

		#region InitMessaging, Destroyed
		/// <summary>
		/// 메세지 초기화
		/// </summary>
		/// <param name="caller"></param>
		public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			base.InitMessaging(caller);

			//----------------------------------------------------------------------------------------------
			//MessagingService 혹은 WeakReferenceMessenger 이용
			MessagingService = MessagingManager.Instance;
		}

		/// <summary>
		/// ViewModel 종료시 
		/// </summary>
		public override void Destroyed()
		{
			base.Destroyed();
		}
		#endregion InitMessaging, Destroyed
	}
}
