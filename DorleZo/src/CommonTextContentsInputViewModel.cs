/*
 * Wraps a text-contents editor in a dialog whose Ok and Cancel only close after validation and
 * confirmation. The constructor creates a child TextContentsInputViewModel parented to this
 * dialog, and Ok reads its presence flag, length limits and text. When a check fails, Ok shows an
 * alert and leaves the dialog open; it calls base Ok only after a YES from the save prompt. Cancel
 * asks before discarding only when contents exist. SimpleOk and SimpleCancel skip all prompts, and
 * Dispose releases the child editor.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace DorleZo
{
    public class CommonTextContentsInputViewModel : DialogViewModel
    {
        private TextContentsInputViewModel _contentsVM;

        public CommonTextContentsInputViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "공용 텍스트 입력 화면 VM";

            if (ContentsVM == null)
            {
                ContentsVM = new TextContentsInputViewModel(parentViewModel: this);
            }
        }

        public TextContentsInputViewModel ContentsVM
        {
            get => _contentsVM;
            set => SetProperty(ref _contentsVM, value);
        }

        public override void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($"{OkContents}");

                // Validation runs when text exists, or when the minimum is zero or negative so
                // empty text is allowed; with a minimum of 0 and empty text, both length checks
                // pass and the save prompt appears.
                if (ContentsVM.IsContentsExists ||  ContentsVM.ContentsMinLength <= 0)
                {
                    // A null Contents counts as length 0. For example, with a maximum of 10 and 12
                    // characters, an alert shows the limit 10 and the dialog stays open.
                    if (ContentsVM.ContentsMaxLength < (ContentsVM.Contents?.Length ?? 0))
                    {
                        var content = $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsVM.ContentsMaxLength}";

                        DialogManager.Alert(this.Overlay, content);

                        return;
                    }

                    // This is reached when text exists but is too short. For example, with a
                    // minimum of 5 and 3 characters, an alert shows the limit 5.
                    if (ContentsVM.ContentsMinLength > (ContentsVM.Contents?.Length ?? 0))
                    {
                        var content = $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsVM.ContentsMinLength}";

                        DialogManager.Alert(this.Overlay, content);

                        return;
                    }

                    // 다이얼로그 VM에서 확인(Ok)를 내려주면 결과에 따라 상위 화면단에서 값을 가져갈 수 있도록 구성
                    var result = DialogManager.ConfirmSave(this.Overlay, Res.common_SaveAsk);

                    System.Console.WriteLine($"확인메시지 결과={result}");

                    // Any answer other than YES returns without closing, so IsOk keeps its earlier
                    // value.
                    if (result == DialogReturnType.YES)
                    {
                        base.Ok(obj);
                    }
                }
                else
                {
                    DialogManager.Alert(this.Overlay, Res.common_NoContents);
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure inside Ok leaves the dialog
                // open.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        /// <summary>
        /// Closes through base Ok with no length checks and no save prompt.
        /// </summary>
        public void SimpleOk(object obj)
        {
            base.Ok(obj);
        }

        public override void Cancel(object obj)
        {
            // Empty contents close at once; existing contents need a YES before they are
            // discarded.
            if (ContentsVM.IsContentsExists)
            {
                var result = DialogManager.Confirm(this.Overlay, Res.common_ExitNoSaveAsk);

                System.Console.WriteLine($"확인메시지 결과={result}");

                if (result == DialogReturnType.YES)
                {
                    base.Cancel(obj);
                }
            }
            else
            {
                base.Cancel(obj);
            }
        }
        /// <summary>
        /// Closes through base Cancel with no discard prompt.
        /// </summary>
        public void SimpleCancel(object obj)
        {
            base.Cancel(obj);
        }

        #region # 기본폼 메서드

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        #endregion
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

        }
        public override void Destroyed()
        {
            // Disposal runs before base teardown, so the child editor is released first.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue keeps the child from being disposed twice when both Destroyed and an
            // outside Dispose run.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    ContentsVM?.Dispose();
                    ContentsVM = null;
                }
            }
            base.Dispose(disposing);
        }
    }

}
