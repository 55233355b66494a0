/*
 * Dialog view model that holds the address of a manual page and turns it into a Uri for a web view
 * to show. LoadAsync takes a string parameter and assigns it to WebManualUrlPath. That setter
 * parses the text into WebManualUrl, adding an https scheme to host-style text that has no scheme.
 * Any text left in LogStr after loading is logged as an error and shown as an alert, while
 * exceptions are only logged.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

using LanvoRix;

using FensaTia;

using MelvaNex;

using DorleZo;

namespace NorveVio;
public class ManualWebViewModel : DialogViewModel {

  /// <summary>
  /// The constructor reads ViewModelMain.Instance and its AppConfig.UserInfo, so that singleton and
  /// its config must exist before this dialog is built.
  /// </summary>
  public ManualWebViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {
    WhoAmI = "매뉴얼 - Web VM";
    MainVM = ViewModelMain.Instance;
    UserInfo = MainVM.AppConfig.UserInfo;
    TitleText = "매뉴얼(웹)";
  }

  public override async void Ok(object obj) {
    base.Ok(obj);
  }

  public override void Cancel(object obj) {
    base.Cancel(obj);
  }

  public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
    base.InitiaizeVM(caller);
  }
  public override void Init([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
  }

  public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
    try {
      InitiaizeVM(caller);
      // A parameter that is not a string leaves the path unchanged.
      if (loadParam is string html) {
        WebManualUrlPath = html;
      }

      if (!string.IsNullOrWhiteSpace(LogStr)) {
        LogUtil.AddLog(LogStr, LogType.ERROR);
        DialogManager.Alert(Overlay, LogStr);
      }
    }
    catch (Exception exc) {
      LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
    }
  }

  public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
    await base.ReLoadAsync(LoadParam, caller);
  }

  public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
    base.InitMessaging(caller);
    MessagingService = MessagingManager.Instance;
  }

  public override void Destroyed() {
    // References are cleared through Dispose before the base teardown runs.
    Dispose();
    base.Destroyed();
  }

  /// <summary>
  /// A field initializer does not go through the setter, so WebManualUrl stays null until a path is
  /// assigned.
  /// </summary>
  private string _webManualUrlPath = "http://www.google.com";
  public string WebManualUrlPath {
    get => _webManualUrlPath;
    set {
      if (SetProperty(ref _webManualUrlPath, value)) {
        // When neither parse succeeds, WebManualUrl keeps its previous value.
        if (Uri.TryCreate(_webManualUrlPath, UriKind.Absolute, out var result)) {
          WebManualUrl = result;
          return;
        }
        // 1. 입력된 값에 '.'이 포함되어 있는지 확인 (예: google.com)
        // 2. URL 형식인지 확인 (예: "test", "hello world" 등은 제외)
        else if (UtilExtensions.IsValidURL(_webManualUrlPath) && _webManualUrlPath.Contains(".") &&
            Uri.TryCreate($"https://{_webManualUrlPath}", UriKind.Absolute, out result)) {
          WebManualUrl = result;
        }
      }
    }
  }

  private Uri _webManualUrl;
  public Uri WebManualUrl {
    get => _webManualUrl;
    set => SetProperty(ref _webManualUrl, value);
  }

  private UserItemInfo userInfo;
  public UserItemInfo UserInfo {
    get => userInfo;
    set { userInfo = value; }
  }

  public ViewModelMain MainVM { get; set; }

  /// <summary>
  /// References are released only on the disposing path and only while disposedValue is still
  /// false.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (!disposedValue) {
      if (disposing) {
        UserInfo = null;
        MainVM = null;
      }
    }
    base.Dispose(disposing);
  }
}
