/*
 * Supplies the query filter for the abnormal-usage detection exception management screen. The
 * constructor builds one filter item from the shared lists on the ViewModelMain singleton, adds it
 * as the current item of a new QueryFilterViewModel and turns off extra filters. Query and
 * Excel-export commands assigned here are forwarded to that QueryFilterViewModel, which disposal
 * releases.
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
/// 사용량 지침 이상감지 예외관리 조회 파라미터  ViewModel 
/// </summary>
public class AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel
  : ServiceBaseViewModel
{
  public AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null)
    : base(parentViewModel)
  {
    WhoAmI = $"사용량/지침 이상 감지 예외관리 조회  파라미터 필터  DTO VM";

    MainVM = ViewModelMain.Instance;
    QueryFilterVM = new QueryFilterViewModel(this);



    #region 조회 필터 조건 :: 이상사용량 감지 예외관리

    // Each list gets a new collection built from the singleton's list, and each selection starts
    // at that list's first entry; if a source list is empty, FirstOrDefault returns null and the !
    // only silences the nullable warning.
    var normalFilter = new QueryFilterByAbnormalUsageExceptionManagementDtoViewModel(this)
    {
      CustomerSite = MainVM.CustomerInfoVM.CustomerSite,
      CustomerSiteName = MainVM.CustomerInfoVM.CustomerSiteName,
      SiGunGuList = new(MainVM.QueryFilterBySuyonggaInfoVM.SiGunGuList),

      SelectedSiGunGu = MainVM.QueryFilterBySuyonggaInfoVM.SiGunGuList.FirstOrDefault()!,
      BusinessSectorList = new(MainVM.QueryFilterByMeterUnitVM.BusinessSectorList),
      
      SelectedBusinessSector = MainVM.QueryFilterByMeterUnitVM.BusinessSectorList.FirstOrDefault()!,
      CaliberTypeList = new(MainVM.QueryFilterByMeterUnitVM.CaliberTypeList),
      
      SelectedCaliberType = MainVM.QueryFilterByMeterUnitVM.CaliberTypeList.FirstOrDefault()!
    };

    QueryFilterVM.QueryFilterItems.Add(normalFilter);
    QueryFilterVM.CurrentQueryFilterItem = normalFilter;


    QueryFilterVM.HasMoreFilters = false;

    #endregion     
  }



  public ViewModelMain MainVM { get; init; }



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



  private QueryFilterViewModel _queryFilterVM;
  public QueryFilterViewModel QueryFilterVM
  {
    get => _queryFilterVM;
    set => SetProperty(ref _queryFilterVM, value);
  }



  private ICommand _excelExportCommand;
  public ICommand ExcelExportCommand
  {
    get => _excelExportCommand;
    set
    {
      // A changed command is forwarded only at the moment of assignment, so a QueryFilterVM
      // assigned later does not receive the existing command, and nothing is forwarded once
      // disposal has set QueryFilterVM to null.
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
    // base.Dispose() is called before base.Destroyed(), in that order.
    base.Dispose();

    base.Destroyed();
  }



  protected override void Dispose(bool disposing)
  {
    // disposedValue keeps a second call from disposing QueryFilterVM again; on the disposing path
    // QueryFilterVM is disposed and then set to null, which also stops the command setters from
    // forwarding.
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
