/*
 * Holds one exception entry of the abnormal-usage detection criteria as bindable properties, each
 * raising change notification through SetProperty; its Reason is what the register query view
 * model shows as ExceptionReason.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;

namespace NorveVio;

public class AbnormalUsageCriteriaItemExceptDtoViewModel
  : ServiceBaseViewModel
{
  public AbnormalUsageCriteriaItemExceptDtoViewModel(ViewModelBase? parentViewModel = null)
    : base(parentViewModel)
  {
    WhoAmI = $"이상사용량 감지기준 설정 예외  항목  DTO VM";
  }



  private int _abnormalThresSettingExceptId;
  public int AbnormalThresSettingExceptId
  {
    get => _abnormalThresSettingExceptId;
    set => SetProperty(ref _abnormalThresSettingExceptId, value);
  }



  /// <summary>
  /// Each new instance starts with its own generated key, so an instance has a key even while
  /// AbnormalThresSettingExceptId is still 0.
  /// </summary>
  private string _abnormalThresSettingExceptKey = Util.CreateUniqueKeyOnUUID();
  public string AbnormalThresSettingExceptKey
  {
    get => _abnormalThresSettingExceptKey;
    set => SetProperty(ref _abnormalThresSettingExceptKey, value);
  }



  /// <summary>
  /// Has no initializer, so it is null until assigned; unlike the current key, it is never
  /// generated here.
  /// </summary>
  private string? _abnormalThresSettingExceptKeyOld;
  public string? AbnormalThresSettingExceptKeyOld
  {
    get => _abnormalThresSettingExceptKeyOld;
    set => SetProperty(ref _abnormalThresSettingExceptKeyOld, value);
  }



  private SettingType _settingType = SettingType.Default;
  public SettingType SettingType
  {
    get => _settingType;
    set => SetProperty(ref _settingType, value);
  }



  /// <summary>
  /// Generated per instance independently of AbnormalThresSettingExceptKey, so the two keys differ
  /// unless one is assigned from the other.
  /// </summary>
  private string _recentSettingKey = Util.CreateUniqueKeyOnUUID();
  public string RecentSettingKey
  {
    get => _recentSettingKey;
    set => SetProperty(ref _recentSettingKey, value);
  }



  private string _reason;
  public string Reason
  {
    get => _reason;
    set => SetProperty(ref _reason, value);
  }



  private string _exceptTargetInfo;
  public string ExceptTargetInfo
  {
    get => _exceptTargetInfo;
    set => SetProperty(ref _exceptTargetInfo, value);
  }



  public override void InitiaizeVM([CallerMemberName] string caller = "")
    => base.InitiaizeVM(caller);



  public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    => base.LoadAsync(loadParam, caller);
}
