/*
 * Extends the shared criteria item with the key of an exception entry, which ties an
 * exception-type item to an AbnormalUsageCriteriaItemExceptDtoViewModel by key.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;

namespace NorveVio;

public class AbnormalUsageCriteriaItemExceptTypeDtoViewModel
  : AbnormalUsageCriteriaItemDtoViewModel
{
  public AbnormalUsageCriteriaItemExceptTypeDtoViewModel(ViewModelBase? parentViewModel = null)
    : base(parentViewModel)
  {
    WhoAmI = $"이상사용량 감지기준 예외  항목  DTO VM";
  }



  /// <summary>
  /// Starts as a newly generated key of its own, so it matches no exception entry's
  /// AbnormalThresSettingExceptKey until that key is assigned here.
  /// </summary>
  private string _abnormalThresSettingExceptKey = Util.CreateUniqueKeyOnUUID();
  public string AbnormalThresSettingExceptKey
  {
    get => _abnormalThresSettingExceptKey;
    set => SetProperty(ref _abnormalThresSettingExceptKey, value);
  }



  public override void InitiaizeVM([CallerMemberName] string caller = "")
    => base.InitiaizeVM(caller);



  public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    => base.LoadAsync(loadParam, caller);
}
