using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 설명 : 업데이트 정보 조회 뷰모델
    /// 작성일 : Mon Feb 10 11:22:39 KST 2025
    /// 비고 없음
    /// </summary>---------------------------------------------------------------------
    public class UpdateInfoViewModel : DialogViewModel
    {
        #region 필드
        // 업데이트 이벤트 인수
        private UpdateInfoEventArgs _updateInfoEventArgs;

        // 변경 로그 URL
        private string _changeLogURL;

        // [취소] 가능 여부
        private bool _isCancelEnabled;

        private RelayCommand<object> _updateCommand;
        private RelayCommand<object> _updateCancelCommand;
        #endregion

        /// <summary>
        /// Args may be null; the title then keeps only the base text, the change log URL stays
        /// unset, and the update command does nothing.
        /// </summary>
        public UpdateInfoViewModel(UpdateInfoEventArgs args, ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "업데이트 정보 VM";
            UpdateInfoEventArgs = args;
            TitleText = "[관망천하(원격).v1] 업데이트";

            // 기본 정보
            if (UpdateInfoEventArgs != null)
            {
                // In AutoUpdater.NET, CurrentVersion is the version offered by the server and
                // InstalledVersion is the one running, so the new version shows first.
                TitleText += $": 새버전 {UpdateInfoEventArgs.CurrentVersion} 이(가) 있습니다 (현재버전:{UpdateInfoEventArgs.InstalledVersion})";
                ChangeLogURL = UpdateInfoEventArgs.ChangelogURL;
            }

            // Cancel is enabled only in debug mode; in other builds the flag stays false, so the
            // user cannot close the dialog without updating.
            if (IsDebugMode)
            {
                IsCancelEnabled = true;
            }
        }

        #region 프로퍼티

        /// <summary>
        /// 업데이트 정보 이벤트 인수
        /// </summary>
        public UpdateInfoEventArgs UpdateInfoEventArgs
        {
            get => _updateInfoEventArgs;
            set => SetProperty(ref _updateInfoEventArgs, value);
        }

        /// <summary>
        /// 변경 로그 URL
        /// </summary>
        public string ChangeLogURL
        {
            get => _changeLogURL;
            set => SetProperty(ref _changeLogURL, value);
        }

        /// <summary>
        /// [취소] 가능 여부
        /// </summary>
        public bool IsCancelEnabled
        {
            get => _isCancelEnabled;
            set => SetProperty(ref _isCancelEnabled, value);
        }

        /// <summary>
        /// 업데이트 명령
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                // The command is created once on first read and cached, so bindings share one
                // instance.
                return _updateCommand ??= new RelayCommand<object>(OnUpdate, CanUpdate);
            }
        }

        /// <summary>
        /// 업데이트 취소 명령
        /// </summary>
        public ICommand UpdateCancelCommand
        {
            get
            {
                return _updateCancelCommand ??= new RelayCommand<object>(OnUpdateCancel, CanUpdateCancel);
            }
        }
        #endregion

        #region 기능
        #region [다운로드] 명령
        /// <summary>
        /// [업데이트] 명령 실행 가능 여부
        /// </summary>
        /// <param name="obj">명령 파라미터</param>
        /// <returns>명령 실행 가능 여부</returns>
        private bool CanUpdate(object obj)
        {
            return true;
        }

        /// <summary>
        ///  [업데이트] 명령 실행
        /// </summary>
        /// <param name="obj">명령 파라미터</param>
        private async void OnUpdate(object obj)
        {
            try
            {
                // Checked again here because a direct call to the handler skips the command's
                // CanExecute gate.
                if (!CanUpdate(obj))
                {
                    return;
                }

                LogUtil.AddLog($"업데이트: obj={obj}");
                // Without update info there is nothing to download, so the app is left running.
                if (UpdateInfoEventArgs == null)
                {
                    return;
                }

                // Shutdown follows the download call so the running app does not keep its own
                // files in use while the update is applied.
                if (!AutoUpdater.DownloadUpdate(UpdateInfoEventArgs))
                {
                    return;
                }
                LogUtil.AddLog($"App 종료 처리 @ 업데이터");

                // The short delay lets the download call and the log write finish before the app
                // closes.
                await Task.Delay(600);
                Application.Current.Shutdown();
            }
            catch (Exception ex)
            {
                // async void has no caller to catch an error, so any failure is logged here
                // instead of crashing the app.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region [취소] 명령
        /// <summary>
        /// [업데이트 취소] 명령 실행 가능 여부
        /// </summary>
        /// <param name="obj">명령 파라미터</param>
        /// <returns>명령 실행 가능 여부</returns>
        private bool CanUpdateCancel(object obj)
        {
            // Tied to IsCancelEnabled, which is set only in the constructor, so the result stays
            // the same for the life of the dialog.
            if (IsCancelEnabled)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///  [업데이트 취소] 명령 실행
        /// </summary>
        /// <param name="obj">명령 파라미터</param>
        private async void OnUpdateCancel(object obj)
        {
            try
            {
                // Re-checked so the close cannot happen outside debug mode even if the handler is
                // invoked directly.
                if (!CanUpdateCancel(obj))
                {
                    return;
                }

                LogUtil.AddLog($"업데이트 취소: obj={obj}");
                CloseWindow();
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        /// <summary>
        /// [확인] 클릭시 액션
        /// </summary>
        /// <param name="obj">객체</param>
        public override async void Ok(object obj)
        {
            base.Ok(obj);
        }

        /// <summary>
        /// [취소] 클릭시 액션
        /// </summary>
        /// <param name="obj">객체</param>
        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }

        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        /// <param name="caller">호출한 함수명</param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 컴포넌트 초기화
        /// </summary>
        /// <param name="caller">호출한 함수명</param>
        public override void Init([CallerMemberName] string caller = "")
        {
            #region 초기화(필수)
            #endregion
        }

        /// <summary>
        /// 모델 로드
        /// </summary>
        /// <param name="loadParam">로드인수</param>
        /// <param name="caller">호출한 함수명</param>
        /// <returns>작업 결과 = 로드결과</returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            try
            {

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                // Any text left in LogStr is both logged and shown to the user as an alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
        }

        /// <summary>
        /// 모델 리로드
        /// </summary>
        /// <param name="loadParam">로드인수</param>
        /// <param name="caller">호출한 함수명</param>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Passes the LoadParam property, not the loadParam argument, so the value given by the
            // caller is ignored.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// 메세지 활성화
        /// </summary>
        /// <param name="caller">호출한 함수명</param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// 뷰모델 소멸시 액션
        /// </summary>
        public override void Destroyed()
        {
            // Releases resources before base teardown; Dispose(bool) below adds nothing of its own
            // and defers to the base.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Dispose 패턴 구현(7/7) : 정리화
        /// </summary>---------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }

            base.Dispose(disposing);
        }
        #endregion

        #region TASK 관련 함수
        /// <summary>
        /// 윈도우 닫기
        /// </summary>
        private void CloseWindow()
        {
            // OfType returns an empty sequence, never null, so a missing dialog is handled by
            // FirstOrDefault returning null.
            var window = Application.Current.Windows.OfType<UpdateInfoDialog>();
            if (window == null)
            {
                return;
            }

            // Only the first open UpdateInfoDialog is closed if several exist.
            window.FirstOrDefault()?.Close();
        }
    }
    #endregion
}
