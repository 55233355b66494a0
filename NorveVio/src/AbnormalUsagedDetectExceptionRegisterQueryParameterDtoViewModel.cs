/*
 * Supplies the query parameters for the abnormal-usage detection exception registration screen.
 * Unlike the management variant, the constructor adds no filter items to its QueryFilterViewModel.
 * Assigning AbnormalUsageCriteriaItemExceptDetail flattens that detail into four display
 * properties: Suyongga info, business sectors, meter calibers and the exception reason; a null
 * detail clears all four. Query and Excel-export commands assigned here are forwarded to the
 * QueryFilterViewModel, which disposal releases and sets to null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

using LanvoRix;
using FensaTia;

namespace NorveVio;

/// <summary>
/// 사용량/지침 이상 감지 예외등록 기본 조회 파라미터 필터 ViewModel 
/// </summary>
public class AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel
  : ServiceBaseViewModel
{
  public AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
    : base(parentViewModel)
  {
    WhoAmI = $"사용량/지침 이상 감지 예외등록 기본 조회 파라미터 필터  DTO VM";

    MainVM = ViewModelMain.Instance;
    // QueryFilterVM exists from construction, so command assignments made after the constructor
    // reach it.
    QueryFilterVM = new QueryFilterViewModel(this);
  }



  public ViewModelMain MainVM { get; init; }

  
  #region TargetFilter/TargetIdList :: 조회 필터 대상

  private TargetFilterType _targetFilter = TargetFilterType.미지정;
  public TargetFilterType TargetFilter
  {
    get => _targetFilter;
    set => SetProperty(ref _targetFilter, value);
  }



  private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
  public IEnumerable<int> TargetIdList
  {
    get => _targetIdList;
    set => SetProperty(ref _targetIdList, value);
  }

  #endregion



  private QueryFilterViewModel _queryFilterVM;
  public QueryFilterViewModel QueryFilterVM
  {
    get => _queryFilterVM;
    set => SetProperty(ref _queryFilterVM, value);
  }



  #region TargetMenuType :: 선택된 메뉴 타입

  /// <summary>
  /// Starts at MenuType.이상사용량감지예외등록_수용가별 until changed.
  /// </summary>
  private MenuType _selectedMenuType = MenuType.이상사용량감지예외등록_수용가별;
  public MenuType SelectedMenuType
  {
    get => _selectedMenuType;
    set => SetProperty(ref _selectedMenuType, value);
  }

  #endregion



  #region AbnormalUsageCriteriaItemExceptDetail :: 이상사용량 감지 예외 상세 항목 선택 데이터 맴핑

  private AbnormalUsageCriteriaItemExceptDetailDtoViewModel _abnormalUsageCriteriaItemExceptDetail;
  public AbnormalUsageCriteriaItemExceptDetailDtoViewModel AbnormalUsageCriteriaItemExceptDetail
  {
    get => _abnormalUsageCriteriaItemExceptDetail;
    set
    {
      // The four mapped properties are rebuilt only when SetProperty reports a change, so
      // assigning the same detail object again, or changing lists inside it, leaves them as they
      // were.
      if (SetProperty(ref _abnormalUsageCriteriaItemExceptDetail, value))
      {
        if (_abnormalUsageCriteriaItemExceptDetail is not null)
        {
          if (_abnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemBySuyonggaSelectedList.IsNullOrEmpty())
          {
            SuyonggaTotalInfoList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
          }
          else
          {
            // Select is lazy, so the captured list object is read each time SuyonggaTotalInfoList
            // is enumerated; later changes to that object show up, but replacing the detail's list
            // property does not.
            SuyonggaTotalInfoList = _abnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemBySuyonggaSelectedList.Select(i => i.SuyonggaTotalInfo);
          }


          if (_abnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemByBusinessSectorList.IsNullOrEmpty())
          {
            BusinessSectorList = Enumerable.Empty<CommonCodeInfoDtoViewModel>();
          }
          else
          {
            // Each sector becomes a new CommonCodeInfoDtoViewModel with MstType.직접입력 and
            // CommonIndex.UpJong, using UpJongCode as code, name and display name; the projection
            // is lazy, so every enumeration creates new instances that are not the objects from
            // the previous pass.
            BusinessSectorList = _abnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemByBusinessSectorList.Select(i => new CommonCodeInfoDtoViewModel(default) { MstType = MstType.직접입력, MstIndex = CommonIndex.UpJong, MstCode = i.UpJongCode, MstName = i.UpJongCode, MstDisplayName = i.UpJongCode });
          }


          if (_abnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemByCaliberList.IsNullOrEmpty())
          {
            MeterCaliberInfoList = Enumerable.Empty<MeterCaliberInfoDtoViewModel>();
          }
          else
          {
            // Only Caliber is used and the unit is fixed to mm, e.g. Caliber 20 gives
            // MeterCaliberName "20mm" whatever CaliberUnit the item holds.
            MeterCaliberInfoList = _abnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemByCaliberList.Select(i => new MeterCaliberInfoDtoViewModel(default) { MeterCaliberNumber = i.Caliber, MeterCaliberName = $"{i.Caliber}mm" });
          }


          // The nested exception entry can be null, and in that case the reason is cleared.
          if (_abnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemExcept is not null)
          {
            ExceptionReason = _abnormalUsageCriteriaItemExceptDetail.AbnormalUsageCriteriaItemExcept.Reason;
          }
          else
          {
            ExceptionReason = null;
          }
        }
        else
        {
          // A null detail resets the three lists to empty sequences rather than null, while the
          // reason goes to null.
          SuyonggaTotalInfoList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
          BusinessSectorList = Enumerable.Empty<CommonCodeInfoDtoViewModel>();
          MeterCaliberInfoList = Enumerable.Empty<MeterCaliberInfoDtoViewModel>();
          ExceptionReason = null;
        }
      }
    }
  }



  /// <summary>
  /// These three lists have no initializer, so they are null until
  /// AbnormalUsageCriteriaItemExceptDetail first reports a change; after that they are always
  /// non-null sequences.
  /// </summary>
  private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;
  public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList
  {
    get => _suyonggaTotalInfoList;
    set => SetProperty(ref _suyonggaTotalInfoList, value);
  }



  private IEnumerable<CommonCodeInfoDtoViewModel> _businessSectorList;
  public IEnumerable<CommonCodeInfoDtoViewModel> BusinessSectorList
  {
    get => _businessSectorList;
    set => SetProperty(ref _businessSectorList, value);
  }



  private IEnumerable<MeterCaliberInfoDtoViewModel> _meterCaliberInfoList;
  public IEnumerable<MeterCaliberInfoDtoViewModel> MeterCaliberInfoList
  {
    get => _meterCaliberInfoList;
    set => SetProperty(ref _meterCaliberInfoList, value);
  }



  private string _exceptionReason;
  public string ExceptionReason
  {
    get => _exceptionReason;
    set => SetProperty(ref _exceptionReason, value);
  }


  #endregion



  private bool _asNew = true;
  public bool AsNew
  {
    get => _asNew;
    set => SetProperty(ref _asNew, value);
  }



  private ICommand _excelExportCommand;
  public ICommand ExcelExportCommand
  {
    get => _excelExportCommand;
    set
    {
      // The command is forwarded to QueryFilterVM only at assignment; if QueryFilterVM is null, as
      // after disposal, the command is kept here and not forwarded.
      if (SetProperty(ref _excelExportCommand, value))
      {
        if (QueryFilterVM is not null)
        {
          QueryFilterVM.ExcelExportCommand = _excelExportCommand;
        }
      }
    }
  }



  private ICommand _queryCommand;
  public ICommand QueryCommand
  {
    get => _queryCommand;
    set
    {
      if (SetProperty(ref _queryCommand, value))
      {
        if (QueryFilterVM is not null)
        {
          QueryFilterVM.QueryCommand = _queryCommand;
        }
      }
    }
  }



  public override void InitiaizeVM([CallerMemberName] string caller = "")
    => base.InitiaizeVM(caller);



  public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    => base.LoadAsync(loadParam, caller);



  public override void Destroyed()
  {
    base.Dispose();

    base.Destroyed();
  }



  protected override void Dispose(bool disposing)
  {
    // disposedValue keeps a second call from disposing QueryFilterVM again; on the disposing path
    // QueryFilterVM is disposed and set to null, after which the command setters stop forwarding.
    if (!disposedValue)
    {
      if (disposing)
      {
        QueryFilterVM?.Dispose();

        QueryFilterVM = null!;
      }
    }

    base.Dispose(disposing);
  }
}
