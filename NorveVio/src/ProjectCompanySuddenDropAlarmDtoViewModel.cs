/*
 * Holds one communication sudden-drop alarm record for a project company: the base day and hour
 * with their DayHourType, the map id and company view model, the drop type, start day and
 * consecutive count, four optional item values and the alarm message. Every setter goes through
 * SetProperty so bound views are notified, and ToString flattens the record into one line.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;
public class ProjectCompanySuddenDropAlarmDtoViewModel : ServiceBaseViewModel
{
    public ProjectCompanySuddenDropAlarmDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "통신 급락 알람 정보  DTO VM";
    }

    #region 속성 (Properties)

    private DayHourType _dataType = default;
    public DayHourType DataType
    {
        get => _dataType;
        set => SetProperty(ref _dataType, value);
    }

    private DateTime _baseDay = default;
    public DateTime BaseDay
    {
        get => _baseDay;
        set => SetProperty(ref _baseDay, value);
    }

    /// <summary>
    /// BaseHour is kept as text beside the DateTime BaseDay and starts as null.
    /// </summary>
    private string _baseHour = default;
    public string BaseHour
    {
        get => _baseHour;
        set => SetProperty(ref _baseHour, value);
    }

    private int _projectCompanyMapId = default;
    public int ProjectCompanyMapId
    {
        get => _projectCompanyMapId;
        set => SetProperty(ref _projectCompanyMapId, value);
    }

    /// <summary>
    /// ProjectCompany and ProjectCompanyMapId are set separately; nothing here keeps the id equal
    /// to the company's own map id.
    /// </summary>
    private ProjectCompanyInfoDtoViewModel _projectCompany = default;
    public ProjectCompanyInfoDtoViewModel ProjectCompany
    {
        get => _projectCompany;
        set => SetProperty(ref _projectCompany, value);
    }

    private SuddenDropType _suddenDropType = default;
    public SuddenDropType SuddenDropType
    {
        get => _suddenDropType;
        set => SetProperty(ref _suddenDropType, value);
    }

    private DateTime _startDay = default;
    public DateTime StartDay
    {
        get => _startDay;
        set => SetProperty(ref _startDay, value);
    }

    private int _continueCount = default;
    public int ContinueCount
    {
        get => _continueCount;
        set => SetProperty(ref _continueCount, value);
    }

    /// <summary>
    /// The four item values are nullable, so null means no value rather than zero.
    /// </summary>
    private double? _itemVlu1 = default;
    public double? ItemVlu1
    {
        get => _itemVlu1;
        set => SetProperty(ref _itemVlu1, value);
    }

    private double? _itemVlu2 = default;
    public double? ItemVlu2
    {
        get => _itemVlu2;
        set => SetProperty(ref _itemVlu2, value);
    }

    private double? _itemVlu3 = default;
    public double? ItemVlu3
    {
        get => _itemVlu3;
        set => SetProperty(ref _itemVlu3, value);
    }

    private double? _itemVlu4 = default;
    public double? ItemVlu4
    {
        get => _itemVlu4;
        set => SetProperty(ref _itemVlu4, value);
    }
    private string _alarmMessage = default(string);
    public string AlarmMessage
    {
        get => _alarmMessage;
        set => SetProperty(ref _alarmMessage, value);
    }


    #endregion




    /// <summary>
    /// ProjectCompany is left out of the text. A null item value interpolates as empty, so ItemVlu1
    /// null gives "ItemVlu1: / ", and the dates use the current culture's format.
    /// </summary>
    public override string ToString()
    {
        return $"DataType:{DataType} / BaseDay:{BaseDay} / BaseHour:{BaseHour} / ProjectCompanyMapId:{ProjectCompanyMapId} / SuddenDropType:{SuddenDropType} / StartDay:{StartDay} / ContinueCount:{ContinueCount} / ItemVlu1:{ItemVlu1} / ItemVlu2:{ItemVlu2} / ItemVlu3:{ItemVlu3} / ItemVlu4:{ItemVlu4} / AlarmMessage:{AlarmMessage}";
    }

    /// <summary>
    /// Both lifecycle overrides only forward to the base with the caller's name.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }
}
