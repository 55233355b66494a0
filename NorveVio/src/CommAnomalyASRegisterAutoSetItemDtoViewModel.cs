/*
 * Holds the automatic AS-registration settings for communication anomalies: one setting key plus
 * three item view models of the same type. Each item carries an on/off flag, a
 * consecutive-detection day count with separate minimum and maximum bounds, an AS type code picked
 * through a common-code selection, editable input text, and a generated default text. When Title
 * or ContinuousSensingDays changes, the item raises a change notice for InputTextDefault so that
 * bound views fetch the regenerated default text.
 */
using LanvoRix;
using FensaTia;
using System.ComponentModel;

namespace NorveVio;

/// <summary>
/// 통신이상AS접수자동설정 항목  DTO VM
/// </summary>
public class CommAnomalyASRegisterAutoSetItemDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// Passes the parent to the base view model and sets the WhoAmI label.
    /// </summary>
    public CommAnomalyASRegisterAutoSetItemDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "A통신이상 AS접수 자동설정  DTO VM";
    }

    public string AutoReceptSettingKey
    {
        get => _autoReceptSettingKey;
        set => SetProperty(ref _autoReceptSettingKey, value);
    }
    private string _autoReceptSettingKey;

    /// <summary>
    /// Each of the three item properties only swaps the reference and notifies on that swap. Edits
    /// made inside an item, such as toggling IsOn, raise notices on the item itself and not on this
    /// parent.
    /// </summary>
    public CommAnomalyASRegisterAutoSetItemViewModel CommAnomalyASRegisterAutoSetItemOnReceiveFail
    {
        get => _commAnomalyASRegisterAutoSetItemOnReceiveFail;
        set => SetProperty(ref _commAnomalyASRegisterAutoSetItemOnReceiveFail, value);
    }
    private CommAnomalyASRegisterAutoSetItemViewModel _commAnomalyASRegisterAutoSetItemOnReceiveFail;

    public CommAnomalyASRegisterAutoSetItemViewModel CommAnomalyASRegisterAutoSetItemOnMeterFail
    {
        get => _commAnomalyASRegisterAutoSetItemOnMeterFail;
        set => SetProperty(ref _commAnomalyASRegisterAutoSetItemOnMeterFail, value);
    }
    private CommAnomalyASRegisterAutoSetItemViewModel _commAnomalyASRegisterAutoSetItemOnMeterFail;

    public CommAnomalyASRegisterAutoSetItemViewModel CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail
    {
        get => _commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail;
        set => SetProperty(ref _commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail, value);
    }
    private CommAnomalyASRegisterAutoSetItemViewModel _commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail;


    /// <summary>
    /// Adds nothing to base initialization and only forwards the caller name.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// DataContext 가 바인딩 됐을때 실행됨
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // Only forwards to the base load and adds no loading of its own.
        await base.LoadAsync(loadParam, caller);
    }
}


/// <summary>
/// Holds one anomaly case's settings. It is the type used for all three properties of the DTO view
/// model above.
/// </summary>
public class CommAnomalyASRegisterAutoSetItemViewModel : ViewModelBase
{
    public CommAnomalyASRegisterAutoSetItemViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "통신이상 AS접수 자동설정 항목 VM";
    }



    /// <summary>
    /// 통신이상 AS접수 자동설정 사용여부
    /// </summary>
    public bool IsOn
    {
        get => _isOn;
        set => SetProperty(ref _isOn, value);
    }
    private bool _isOn;



    /// <summary>
    /// 연속 감지(일), n일
    /// </summary>
    public int ContinuousSensingDays
    {
        get => _continuousSensingDays;
        set
        {
            // Notifies InputTextDefault only when SetProperty reports an actual change. For
            // example, 7 to 14 regenerates "... 14일 이상 ..." in the default text. The setter does
            // not enforce the min/max range, which lives in separate properties a view can bind
            // to.
            if (SetProperty(ref _continuousSensingDays, value))
            {
                OnPropertyChanged(nameof(InputTextDefault));
            }
        }
    }
    /// <summary>
    /// Starts at 7 days.
    /// </summary>
    private int _continuousSensingDays = 7;

    /// <summary>
    /// 연속 감지(일), n일 최소
    /// </summary>
    public int ContinuousSensingDaysMinCount
    {
        get => _continuousSensingDaysMinCount;
        set => SetProperty(ref _continuousSensingDaysMinCount, value);
    }
    /// <summary>
    /// The minimum and maximum start at 1 and 372. They are plain values and are not cross-checked
    /// against each other.
    /// </summary>
    private int _continuousSensingDaysMinCount = 1;

    /// <summary>
    /// 연속 감지(일), n일 최대
    /// </summary>
    public int ContinuousSensingDaysMaxCount
    {
        get => _continuousSensingDaysMaxCount;
        set => SetProperty(ref _continuousSensingDaysMaxCount, value);
    }
    private int _continuousSensingDaysMaxCount = 372;

    /// <summary>
    /// 연속 감지(일) 툴팁
    /// </summary>
    public string ContinuousSensingDaysTooltip
    {
        get => _continuousSensingDaysTooltip;
        set => SetProperty(ref _continuousSensingDaysTooltip, value);
    }
    private string _continuousSensingDaysTooltip;

    /// <summary>
    /// AS 접수유형(코드) 선택
    /// </summary>
    public string AsTypeCodeSelected
    {
        get => _asTypeCodeSelected;
        set => SetProperty(ref _asTypeCodeSelected, value);
    }
    private string _asTypeCodeSelected;

    /// <summary>
    /// AS 접수유형, 공통코드 정보 선택(자재종류코드)
    /// </summary>
    public CommonCodeInfoDtoViewModel AsTypeByCommonCodeSelected
    {
        get => _asTypeByCommonCodeSelected;
        set
        {
            // A real common-code entry copies its MstCode into AsTypeCodeSelected. A null
            // selection or a dummy placeholder entry (IsDummy) clears the code to null. Setting
            // AsTypeCodeSelected directly does not change this selection object.
            if (SetProperty(ref _asTypeByCommonCodeSelected, value))
            {
                if (_asTypeByCommonCodeSelected is not null && !_asTypeByCommonCodeSelected.IsDummy)
                {
                    AsTypeCodeSelected = _asTypeByCommonCodeSelected.MstCode;
                }
                else
                {
                    AsTypeCodeSelected = null;
                }
            }
        }
    }
    private CommonCodeInfoDtoViewModel _asTypeByCommonCodeSelected;

    /// <summary>
    /// 입력 문구 (필터링 기준 즉 서버 로직에 의해 실제 저장될 설명을 편집가능하게 만듬)
    /// </summary>
    public string InputText
    {
        get => _inputText;
        set => SetProperty(ref _inputText, value);
    }
    private string _inputText;

    /// <summary>
    /// 입력 문구 기본값
    /// </summary>
    public string InputTextDefault
    {
        get
        {
            // Rebuilt on every read from Title and ContinuousSensingDays, with N0 formatting of
            // the day count. For example, Title "X" with 7 days gives "X 7일 이상 연속 발생, AS접수 자동요청".
            // A null Title leaves the text starting with a space.
            _inputTextDefault = $"{Title} {ContinuousSensingDays:N0}일 이상 연속 발생, AS접수 자동요청";
            return _inputTextDefault;
        }
    }
    private string _inputTextDefault;

    /// <summary>
    /// 발생원인
    /// </summary>
    public string Title
    {
        get => _title;
        set
        {
            // The title is part of the default text, so a real change also refreshes
            // InputTextDefault.
            if (SetProperty(ref _title, value))
            {
                OnPropertyChanged(nameof(InputTextDefault));
            }
        }
    }
    private string _title;

    /// <summary>
    /// 설명
    /// </summary>
    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }
    private string _description;




    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// DataContext 가 바인딩 됐을때 실행됨
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        // base.LoadAsync sits outside this try, so its exceptions still propagate. Exceptions
        // inside the try are logged at ERROR level with type, message and stack trace, and are not
        // rethrown.
        try
        {
            var now = DateTime.Now;

            if (loadParam is (IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoVMList, EditModeType editMode))
            {
            }

            // Writes LogStr to the log only when it holds non-whitespace text.
            if (string.IsNullOrWhiteSpace(LogStr) is not true)
            {
                LogUtil.AddLog(LogStr, caller: caller);
            }
        }
        catch(Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, caller: caller);
        }
    }


    public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }


    public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        // Binds this view model to the shared MessagingManager singleton after base messaging
        // setup.
        MessagingService = MessagingManager.Instance;
    }
    /// <summary>
    /// 메모리에서 해제되기전에 호출됨(클로저 등으로 인해서 GC가 즉시 작동 안할 수 있기 떄문)
    /// </summary> 
    public override void Destroyed()
    {
        // Disposes first, then runs the base teardown, so owned resources are released before the
        // base reacts to destruction.
        Dispose();
        base.Destroyed();
    }



    protected override void Dispose(bool disposing)
    {
        // Adds no disposal of its own.
        base.Dispose(disposing);
    }

}
