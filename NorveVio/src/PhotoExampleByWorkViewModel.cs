/*
 * Dialog view model that shows an example photo for a kind of work result, sized to suit that
 * kind. The constructor fills PhotoFileInfoAsOneByTypeDict, which maps MngTypeResult values to
 * FileInfoViewModel items wrapping images packed into the application. LoadAsync expects a
 * MngTypeResult and assigns it to WorkMngResultType. That setter sets MainAreaWidth and
 * MainAreaHeight and picks either a single photo or a list of photos, depending on
 * IsSamplePhotoAsOne. Any other parameter puts a message in LogStr, which is then logged and shown
 * as an alert.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

using LanvoRix;

using FensaTia;

using DorleZo;
namespace NorveVio;
public class PhotoExampleByWorkViewModel : DialogViewModel {

  /// <summary>
  /// Like the other dialogs, this reads ViewModelMain.Instance, so the main view model must already
  /// exist.
  /// </summary>
  public PhotoExampleByWorkViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {
    WhoAmI = "작업사진촬영예시   VM";
    MainVM = ViewModelMain.Instance;
    UserInfo = MainVM.AppConfig.UserInfo;

    NotiTitleItemList = new List<string>() { "동일 각도", "동일 위치", "동일 크기" };
    // _isSamplePhotoAsOne starts as true and nothing changes it before this line, so this block
    // always runs when the object is built.
    if (IsSamplePhotoAsOne) {
      BitmapImage bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/원격단말기/신규설치/설치완료/원격단말기설치완료.png"));
      FileInfoViewModel fi = new(null) { FileImageSource = bi };
      // Dictionary.Add throws on a duplicate key. Each of the ten types is added once here.
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.원격단말기_신규설치_설치완료, fi);

      bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/원격단말기/신규설치/설치보류/설치보류.png"));
      fi = new(null) { FileImageSource = bi };
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.원격단말기_신규설치_설치보류, fi);

      bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/원격단말기/교체설치/설치완료/원격단말기설치완료.png"));
      fi = new(null) { FileImageSource = bi };
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.원격단말기_교체설치_설치완료, fi);

      bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/원격단말기/교체설치/설치보류/설치보류.png"));
      fi = new(null) { FileImageSource = bi };
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.원격단말기_교체설치_설치보류, fi);

      bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/계량기/신규설치/설치완료/계량기설치완료.png"));
      fi = new(null) { FileImageSource = bi };
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.계량기_신규설치_설치완료, fi);

      bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/계량기/신규설치/설치보류/설치보류.png"));
      fi = new(null) { FileImageSource = bi };
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.계량기_신규설치_설치보류, fi);

      bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/계량기/교체설치/설치완료/계량기교체설치및폐전완료.png"));
      fi = new(null) { FileImageSource = bi };
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.계량기_교체설치_설치완료, fi);

      bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/계량기/교체설치/설치보류/설치보류.png"));
      fi = new(null) { FileImageSource = bi };
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.계량기_교체설치_설치보류, fi);

      bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/계량기/폐전/완료/폐전완료.png"));
      fi = new(null) { FileImageSource = bi };
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.계량기_폐전_완료, fi);

      bi = new BitmapImage(new Uri("pack://application:,,,/Assets/Images/작업사진예시/계량기/폐전/작업불가/계량기교체설치작업불가.png"));
      fi = new(null) { FileImageSource = bi };
      PhotoFileInfoAsOneByTypeDict.Add(MngTypeResult.계량기_폐전_작업불가, fi);

      // The setter has not run yet, so WorkMngResultType still holds the enum's default value.
      // This picks a photo only if that default is one of the ten keys.
      if (PhotoFileInfoAsOneByTypeDict.TryGetValue(WorkMngResultType, out var photoInfo)) {
        PhotoFileInfoAsOne = photoInfo;
      }
    }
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
      // A null or non-enum parameter fails the pattern match and falls to the else branch.
      if (loadParam is MngTypeResult mngResultType) {
        // The setter does nothing when the value is unchanged, so the lookup below is repeated to
        // set the photo in that case too.
        WorkMngResultType = mngResultType;
        if (PhotoFileInfoAsOneByTypeDict.TryGetValue(WorkMngResultType, out var photoInfo)) {
          PhotoFileInfoAsOne = photoInfo;
        }
      }
      else {
        // Putting the message in LogStr is what triggers the log entry and alert just below.
        LogStr = $"loadParam type mismatch: {loadParam}";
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
    // Unlike the manual dialog, this does not call Dispose before the base teardown.
    base.Destroyed();
  }

  private MngTypeResult _workMngResultType;
  public MngTypeResult WorkMngResultType {
    get => _workMngResultType;
    set {
      // The switch runs only when SetProperty reports a new value. Completed types use width 1130,
      // hold types use 460, and the one labelled 작업불가 uses 780. In single-photo mode, only the
      // hold types set the height. For example, 원격단말기_신규설치_설치보류 ends at 460 by 440 in either mode,
      // because the unconditional 440 comes after the 534. Completed types keep whatever height
      // was there before: 620 at first, or 440 if a hold type was shown earlier.
      if (SetProperty(ref _workMngResultType, value)) {
        switch (_workMngResultType) {
          case MngTypeResult.원격단말기_신규설치_설치완료:
            MainAreaWidth = 1130;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 560;
            }
            break;
          case MngTypeResult.원격단말기_신규설치_설치보류:
            MainAreaWidth = 460;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 534;
            }
            MainAreaHeight = 440;
            break;
          case MngTypeResult.원격단말기_교체설치_설치완료:
            MainAreaWidth = 1130;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 560;
            }
            break;
          case MngTypeResult.원격단말기_교체설치_설치보류:
            MainAreaWidth = 460;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 534;
            }
            MainAreaHeight = 440;
            break;
          case MngTypeResult.계량기_신규설치_설치완료:
            MainAreaWidth = 1130;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 560;
            }
            break;
          case MngTypeResult.계량기_신규설치_설치보류:
            MainAreaWidth = 460;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 534;
            }
            MainAreaHeight = 440;
            break;
          case MngTypeResult.계량기_교체설치_설치완료:
            MainAreaWidth = 1130;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 560;
            }
            break;
          case MngTypeResult.계량기_교체설치_설치보류:
            MainAreaWidth = 460;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 534;
            }
            MainAreaHeight = 440;
            break;
          case MngTypeResult.계량기_폐전_작업불가:
            MainAreaWidth = 780;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 560;
            }
            break;
          case MngTypeResult.계량기_폐전_완료:
            MainAreaWidth = 1130;
            if (!IsSamplePhotoAsOne) {
              MainAreaHeight = 560;
            }
            break;
          // NONE and any unlisted value leave the size as it was.
          case MngTypeResult.NONE:
          default:
            break;
        };

        // When the new type has no entry in the chosen dictionary, the photo or list shown before
        // stays in place.
        if (IsSamplePhotoAsOne) {
          if (PhotoFileInfoAsOneByTypeDict.TryGetValue(_workMngResultType, out var item)) {
            PhotoFileInfoAsOne = item;
          }
        }
        else {
          if (PhotoFileInfoListByTypeDict.TryGetValue(_workMngResultType, out var items)) {
            PhotoFileInfoList = items;
          }
        }
      }
    }
  }

  private string _mainTitle  = "작업 사진 촬영 예시";
  public string MainTitle {
    get => _mainTitle;
    set => SetProperty(ref _mainTitle, value);
  }

  private string _notiTitle = "주의사항, ,지켜주세요";
  public string NotiTitle {
    get => _notiTitle;
    set => SetProperty(ref _notiTitle, value);
  }

  private IEnumerable<string> _notiTitleItemList;
  /// <summary>
  /// The constructor sets three notice entries here. The view shows them as a list.
  /// </summary>
  public IEnumerable<string> NotiTitleItemList {
    get => _notiTitleItemList;
    set => SetProperty(ref _notiTitleItemList, value);
  }

  private IEnumerable<FileInfoViewModel> _photoFileInfoList;
  public IEnumerable<FileInfoViewModel> PhotoFileInfoList {
    get => _photoFileInfoList;
    set => SetProperty(ref _photoFileInfoList, value);
  }

  /// <summary>
  /// This dictionary is looked up instead of the single-photo one when IsSamplePhotoAsOne is false.
  /// </summary>
  private Dictionary<MngTypeResult, IEnumerable<FileInfoViewModel>> _photoFileInfoListByTypeDict 
    = new Dictionary<MngTypeResult, IEnumerable<FileInfoViewModel>>();
  public Dictionary<MngTypeResult, IEnumerable<FileInfoViewModel>> PhotoFileInfoListByTypeDict {
    get => _photoFileInfoListByTypeDict;
    set => SetProperty(ref _photoFileInfoListByTypeDict, value);
  }

  private FileInfoViewModel _photoFileInfoAsOne;
  public FileInfoViewModel PhotoFileInfoAsOne {
    get => _photoFileInfoAsOne;
    set => SetProperty(ref _photoFileInfoAsOne, value);
  }

  private Dictionary<MngTypeResult, FileInfoViewModel> _photoFileInfoAsOneByTypeDict
    = new Dictionary<MngTypeResult, FileInfoViewModel>();
  public Dictionary<MngTypeResult, FileInfoViewModel> PhotoFileInfoAsOneByTypeDict {
    get => _photoFileInfoAsOneByTypeDict;
    set => SetProperty(ref _photoFileInfoAsOneByTypeDict, value);
  }

  /// <summary>
  /// 1130 by 620 is the size used until a type sets its own values.
  /// </summary>
  private double _mainAreaWidth = 1130;
  public double MainAreaWidth {
    get => _mainAreaWidth;
    set => SetProperty(ref _mainAreaWidth, value);
  }

  private double _mainAreaHeight = 620;
  public double MainAreaHeight {
    get => _mainAreaHeight;
    set => SetProperty(ref _mainAreaHeight, value);
  }
 
  /// <summary>
  /// TitleAreaHeight is changed by no code here and stays at 60 unless something outside this class
  /// sets it.
  /// </summary>
  private double _titleAreaHeight = 60;
  public double TitleAreaHeight {
    get => _titleAreaHeight;
    set => SetProperty(ref _titleAreaHeight, value);
  }

  /// <summary>
  /// This flag decides which dictionary and photo property the type setter uses, and whether the
  /// constructor's sample block runs.
  /// </summary>
  private bool _isSamplePhotoAsOne = true;
  public bool IsSamplePhotoAsOne {
    get => _isSamplePhotoAsOne;
    set => SetProperty(ref _isSamplePhotoAsOne, value);
  }

  /// <summary>
  /// This property is init-only and is set once in the constructor.
  /// </summary>
  public ViewModelMain MainVM { get; init; }

  private UserItemInfo userInfo;
  /// <summary>
  /// UserInfo raises no change notification, unlike the other properties, so a view bound to it
  /// does not update on reassignment.
  /// </summary>
  public UserItemInfo UserInfo {
    get => userInfo;
    set { userInfo = value; }
  }
}
