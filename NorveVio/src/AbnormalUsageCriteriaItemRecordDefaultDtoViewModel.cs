/*
 * Holds one history record of a default detection-criteria setting as bindable properties: a
 * record id and key, when and by whom it was registered, and a RecentSettingKey.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;

namespace NorveVio;

public class AbnormalUsageCriteriaItemRecordDefaultDtoViewModel
  : ServiceBaseViewModel
{
  public AbnormalUsageCriteriaItemRecordDefaultDtoViewModel(ViewModelBase? parentViewModel = null)
    : base(parentViewModel)
  {
    WhoAmI = $"이상사용량 감지기준 이력 기본 항목 DTO VM";
  }



  private long _recordAbnormaThresSettingDefaultId;
  public long RecordAbnormaThresSettingDefaultId
  {
    get => _recordAbnormaThresSettingDefaultId;
    set => SetProperty(ref _recordAbnormaThresSettingDefaultId, value);
  }



  /// <summary>
  /// RecordKey and RecentSettingKey are separate values generated for each instance, and they stay
  /// distinct unless they are assigned.
  /// </summary>
  private string _recordKey = Util.CreateUniqueKeyOnUUID();
  public string RecordKey
  {
    get => _recordKey;
    set => SetProperty(ref _recordKey, value);
  }



  /// <summary>
  /// Left at default(DateTime), which is DateTime.MinValue, until assigned.
  /// </summary>
  private DateTime _recordRegisterDate;
  public DateTime RecordRegisterDate
  {
    get => _recordRegisterDate;
    set => SetProperty(ref _recordRegisterDate, value);
  }



  /// <summary>
  /// Has no initializer, so it is null until assigned.
  /// </summary>
  private string _recordRegisterUser;
  public string RecordRegisterUser
  {
    get => _recordRegisterUser;
    set => SetProperty(ref _recordRegisterUser, value);
  }



  private string _recentSettingKey = Util.CreateUniqueKeyOnUUID();
  public string RecentSettingKey
  {
    get => _recentSettingKey;
    set => SetProperty(ref _recentSettingKey, value);
  }



  public override void InitiaizeVM([CallerMemberName] string caller = "")
    => base.InitiaizeVM(caller);



  public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    => base.LoadAsync(loadParam, caller);
}
