/*
 * Holds one exception entry of the abnormal-usage detection criteria together with the criteria
 * items it covers. Replacing the caliber list or the business-sector list also rebuilds that
 * list's display text, and the text goes to null when the new list is null or empty. The Suyongga
 * data is kept as a full list and a separate selected list, and nothing here links the two. The
 * register query parameter view model reads the selected list, the sector and caliber lists and
 * the except entry's Reason from an instance of this class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;

namespace NorveVio;

public class AbnormalUsageCriteriaItemExceptDetailDtoViewModel
  : ServiceBaseViewModel
{
  public AbnormalUsageCriteriaItemExceptDetailDtoViewModel(ViewModelBase? parentViewModel = null)
    : base(parentViewModel)
  {
    WhoAmI = $"이상사용량 감지기준 설정 예외 상세 항목  DTO VM";
  }



  /// <summary>
  /// Has no initializer, so it is null until assigned, and code that reads its Reason has to allow
  /// for that.
  /// </summary>
  private AbnormalUsageCriteriaItemExceptDtoViewModel _abnormalUsageCriteriaItemExcept;
  public AbnormalUsageCriteriaItemExceptDtoViewModel AbnormalUsageCriteriaItemExcept
  {
    get => _abnormalUsageCriteriaItemExcept;
    set => SetProperty(ref _abnormalUsageCriteriaItemExcept, value);
  }



  private IEnumerable<AbnormalUsageCriteriaItemExceptTypeDtoViewModel> _abnormalUsageCriteriaItemExceptTypeList = Enumerable.Empty<AbnormalUsageCriteriaItemExceptTypeDtoViewModel>();
  public IEnumerable<AbnormalUsageCriteriaItemExceptTypeDtoViewModel> AbnormalUsageCriteriaItemExceptTypeList
  {
    get => _abnormalUsageCriteriaItemExceptTypeList;
    set => SetProperty(ref _abnormalUsageCriteriaItemExceptTypeList, value);
  }



  private IEnumerable<AbnormalUsageCriteriaItemByCaliberDtoViewModel> _abnormalUsageCriteriaItemByCaliberList = Enumerable.Empty<AbnormalUsageCriteriaItemByCaliberDtoViewModel>();
  public IEnumerable<AbnormalUsageCriteriaItemByCaliberDtoViewModel> AbnormalUsageCriteriaItemByCaliberList
  {
    get => _abnormalUsageCriteriaItemByCaliberList;
    set
    {
      // The display name is recomputed only when SetProperty reports a change, so changes made
      // inside the same list object do not refresh it.
      if (SetProperty(ref _abnormalUsageCriteriaItemByCaliberList, value))
      {
        if (_abnormalUsageCriteriaItemByCaliberList.IsNullOrEmpty())
        {
          AbnormalUsageCriteriaItemByCaliberListDisplayName = null;
        }
        else
        {
          // Each item renders as Caliber followed directly by CaliberUnit, e.g. Caliber 15 with
          // unit "mm" gives "15mm", and AggregatedPrint combines those strings into one.
          AbnormalUsageCriteriaItemByCaliberListDisplayName = _abnormalUsageCriteriaItemByCaliberList.Select(i => $"{i.Caliber}{i.CaliberUnit}").AggregatedPrint()!;
        }
      }
    }
  }



  /// <summary>
  /// Derived text that is overwritten whenever the caliber list changes, so a value set directly
  /// lasts only until then.
  /// </summary>
  private string _abnormalUsageCriteriaItemByCaliberListDisplayName;
  public string AbnormalUsageCriteriaItemByCaliberListDisplayName
  {
    get => _abnormalUsageCriteriaItemByCaliberListDisplayName;
    set => SetProperty(ref _abnormalUsageCriteriaItemByCaliberListDisplayName, value);
  }



  private IEnumerable<AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel> _abnormalUsageCriteriaItemByBusinessSectorList = Enumerable.Empty<AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel>();
  public IEnumerable<AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel> AbnormalUsageCriteriaItemByBusinessSectorList
  {
    get => _abnormalUsageCriteriaItemByBusinessSectorList;
    set
    {
      if (SetProperty(ref _abnormalUsageCriteriaItemByBusinessSectorList, value))
      {
        if (_abnormalUsageCriteriaItemByBusinessSectorList.IsNullOrEmpty())
        {
          AbnormalUsageCriteriaItemByBusinessSectorListDisplayName = null;
        }
        else
        {
          // Each item contributes only its raw UpJongCode, with no unit or extra text.
          AbnormalUsageCriteriaItemByBusinessSectorListDisplayName = _abnormalUsageCriteriaItemByBusinessSectorList.Select(i => i.UpJongCode).AggregatedPrint()!;
        }
      }
    }
  }



  private string _abnormalUsageCriteriaItemByBusinessSectorListDisplayName;
  public string AbnormalUsageCriteriaItemByBusinessSectorListDisplayName
  {
    get => _abnormalUsageCriteriaItemByBusinessSectorListDisplayName;
    set => SetProperty(ref _abnormalUsageCriteriaItemByBusinessSectorListDisplayName, value);
  }



  private IEnumerable<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel> _abnormalUsageCriteriaItemBySuyonggaList = Enumerable.Empty<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>();
  public IEnumerable<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel> AbnormalUsageCriteriaItemBySuyonggaList
  {
    get => _abnormalUsageCriteriaItemBySuyonggaList;
    set => SetProperty(ref _abnormalUsageCriteriaItemBySuyonggaList, value);
  }



  /// <summary>
  /// Set independently of AbnormalUsageCriteriaItemBySuyonggaList, and nothing here checks that its
  /// items come from that list; the register query view model maps this list, not the full one.
  /// </summary>
  private IEnumerable<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel> _abnormalUsageCriteriaItemBySuyonggaSelectedList = Enumerable.Empty<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel>();
  public IEnumerable<AbnormalUsageCriteriaItemBySuyonggaDtoViewModel> AbnormalUsageCriteriaItemBySuyonggaSelectedList
  {
    get => _abnormalUsageCriteriaItemBySuyonggaSelectedList;
    set => SetProperty(ref _abnormalUsageCriteriaItemBySuyonggaSelectedList, value);
  }



  /// <summary>
  /// Both overrides pass caller on explicitly, so the base sees the original caller's name instead
  /// of this override's name.
  /// </summary>
  public override void InitiaizeVM([CallerMemberName] string caller = "")
    => base.InitiaizeVM(caller);



  public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    => base.LoadAsync(loadParam, caller);
}
