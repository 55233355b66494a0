/*
 * Extends the shared criteria item with history fields: a long record id, a generated record key,
 * and the registration date and user, all bindable through SetProperty.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;

namespace NorveVio;

public class AbnormalUsageCriteriaItemRecordDtoViewModel
  : AbnormalUsageCriteriaItemDtoViewModel
{
  public AbnormalUsageCriteriaItemRecordDtoViewModel(ViewModelBase? parentViewModel = null)
    : base(parentViewModel)
  {
    WhoAmI = $"이상사용량 감지기준 이력 항목 DTO VM";
  }



  /// <summary>
  /// This id is a long, while the exception entry's id is an int.
  /// </summary>
  private long _recordAbnormaThresSettingId;
  public long RecordAbnormaThresSettingId
  {
    get => _recordAbnormaThresSettingId;
    set => SetProperty(ref _recordAbnormaThresSettingId, value);
  }



  /// <summary>
  /// Each instance gets its own generated key unless one is assigned.
  /// </summary>
  private string _recordKey = Util.CreateUniqueKeyOnUUID();
  public string RecordKey
  {
    get => _recordKey;
    set => SetProperty(ref _recordKey, value);
  }



  /// <summary>
  /// Stays DateTime.MinValue, the default for DateTime, until assigned.
  /// </summary>
  private DateTime _recordRegisterDate;
  public DateTime RecordRegisterDate
  {
    get => _recordRegisterDate;
    set => SetProperty(ref _recordRegisterDate, value);
  }



  private string _recordRegisterUser;
  public string RecordRegisterUser
  {
    get => _recordRegisterUser;
    set => SetProperty(ref _recordRegisterUser, value);
  }



  public override void InitiaizeVM([CallerMemberName] string caller = "")
    => base.InitiaizeVM(caller);



  public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    => base.LoadAsync(loadParam, caller);
}
