/*
 * Drives the project-progress overall screen. The constructor builds four chart panels and a
 * configured map, a status-overview query fills those charts, and a status-detail query fills a
 * grid whose selected rows can be turned into navigation requests for other menus. QueryAsync is
 * the single data path: it runs inside MainVM.RunActionInProgressAsync, tests queryType as bit
 * flags, and writes into OverallByStatusOverview, ChartItemList and OverallByStatusDetail, which
 * the bound view reads. The detail query first runs lazily when IsDetailSectionSelected turns
 * true, and runs again on tab or filter changes while that section is selected. InitMessaging
 * registers two message handlers that Destroyed unregisters, and a reload message aimed at this
 * menu requeries the overview.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using ObvoTo;
using AlraVio;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 사업추진종합정보 VM
/// </summary>
public class ProjectProgressOverallViewModel : BaseOverallViewModel
{
    #region 필드
    private ProjectProgressSidePanelViewModel                  _sidePanelVM;
    private ServerCode                                         _customerSite;
    private string                                             _customerSiteName;
    private ProjectProgressOverallByStatusOverviewDtoViewModel _overallByStatusOverview;
    private ProjectProgressOverallByStatusDetailDtoViewModel   _overallByStatusDetail;
    /// <summary>
    /// Becomes true once the first lazy detail query has been dispatched from
    /// IsDetailSectionSelected. It is set right after the background task starts, not after it
    /// finishes, so a failed or still-running first load is not retried by selecting the section
    /// again. The tab and filter commands requery without looking at this flag.
    /// </summary>
    private bool                                               _isLoadedOverallByStatusDetail;
    private QuarelixMapViewModel                                 _mapVM;
    /// <summary>
    /// Holds the four panels built in the constructor, and QueryAsync maps them by index (0
    /// company, 1 protocol, 2 project, 3 communication type). The order of the Add calls below is
    /// therefore a contract with the index switch in QueryAsync.
    /// </summary>
    private List<ChartItemPanelViewModel>                      _chartItemList;
    private bool                                               _isDetailSectionSelected;
    #endregion //필드

    #region 생성자
    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel">부모 VM</param>
    public ProjectProgressOverallViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "사업추진 종합정보화면 VM";
        
        // MainVM and UserInfo are taken from the singleton first because the map setup and the
        // detail view model further down read MainVM.CustomerInfoVM.
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
        
        #region 컬럼 헤더를 위한 데이터 초기화
        //-------------------------------------------- 컬럼 헤더를 위한 데이터 초기화 --------------------------------------------//
        if (ChartItemList == null)
            ChartItemList = new List<ChartItemPanelViewModel>();
        
        // Clear runs even on a freshly created list, so whatever ChartItemList held before, the
        // four panels added below land at indexes 0 to 3, which QueryAsync relies on.
        ChartItemList.Clear();
        
        // A single label list instance is shared by all four panels: item name, faucet count with
        // its unit in parentheses, and ratio in percent. Because the same List object is assigned
        // to each panel, changing its contents later would change every panel's header at once.
        List<string> headerColumLabels = new List<string>()
        {
            Res.common_Item,
            Res.common_FaucetCount + "(" + Res.common_FaucetUnit + ")",
            Res.common_Ratio + "(%)"
        };
        
        // Each panel is created with isChangeDiffType false and chart data type NONE; only its
        // Title differs. Rows are not filled here. QueryAsync later replaces each panel's
        // ChartItems with a new collection built from the overview result.
        var chartItemVM = new ChartItemPanelViewModel(isChangeDiffType: false, parentViewModel: this, chartDataType: SeriseChartDataType.NONE)
                          {
                              Title = Res.common_RemoteUnitCompany,
                              ChartItemColumnLabelList = headerColumLabels
                          };
        
        ChartItemList.Add(chartItemVM); 
        
        chartItemVM = new ChartItemPanelViewModel(isChangeDiffType: false, parentViewModel: this, chartDataType: SeriseChartDataType.NONE)
        {
            Title = Res.common_Protocol,
            ChartItemColumnLabelList = headerColumLabels
        };
        
        ChartItemList.Add(chartItemVM); 
        
        chartItemVM = new ChartItemPanelViewModel(isChangeDiffType: false, parentViewModel: this, chartDataType: SeriseChartDataType.NONE)
        {
            Title = Res.common_Project,
            ChartItemColumnLabelList = headerColumLabels
        };
        
        ChartItemList.Add(chartItemVM); 
        
        // This is the fourth and last panel, and QueryAsync fills index 3 from
        // StatusInfoByIspCommTypeList. Inserting another panel anywhere in this sequence shifts
        // that mapping. A fifth panel would reach the index switch in QueryAsync with no matching
        // arm.
        chartItemVM = new ChartItemPanelViewModel(isChangeDiffType: false, parentViewModel: this, chartDataType: SeriseChartDataType.NONE)
        {
            Title = Res.common_CommunicationType,
            ChartItemColumnLabelList = headerColumLabels
        };
        
        ChartItemList.Add(chartItemVM); 
        //-------------------------------------------- 컬럼 헤더를 위한 데이터 초기화 --------------------------------------------//
        #endregion
        
        MapVM = MainVM.CreateMapViewModel();
        // The map is configured in a fixed order: function set and legend type first, then the
        // GeoServer address and port from the customer info, then a display refresh called with a
        // null argument. MapVM is assigned through the property beforehand, so bindings see the
        // instance while it is being configured.
        MapVM.MapFunctionInit(MapBaseFunction.FunctionsType2, MapLayerLegendType.PROJECT_TARGET, true);
        MapVM.GeoServerConnectionInfoSet(MainVM.CustomerInfoVM.GeoServerUrl, MainVM.CustomerInfoVM.GeoServerPort);
        MapVM.OnChangeDisplayItems(obj: null);
        
        // Both view models exist from construction, so bindings and commands have non-null targets
        // before any query runs. A successful overview query replaces OverallByStatusOverview as a
        // whole. OverallByStatusDetail is kept, and only its ProgressStatusDetailInfoList is
        // reassigned.
        OverallByStatusOverview = new ProjectProgressOverallByStatusOverviewDtoViewModel(parentViewModel: this);
        OverallByStatusDetail   = new ProjectProgressOverallByStatusDetailDtoViewModel(parentViewModel: this);

        // The detail view model gets the customer site straight from MainVM.CustomerInfoVM, not
        // from this class's CustomerSite property, which the constructor leaves unset.
        OverallByStatusDetail.CustomerSite = MainVM.CustomerInfoVM.CustomerSite;
    }
    #endregion //생성자
    
    #region 속성
    /// <summary>
    /// ViewModelMain 인스턴스
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 로그인하고 있는 사용자 정보
    /// </summary>
    public UserItemInfo UserInfo
    {
        get;
        set;
    }

    /// <summary>
    /// 사이드 패널 VM
    /// </summary>
    public ProjectProgressSidePanelViewModel SidePanelVM
    {
        get => _sidePanelVM;
        // SetProperty assigns the backing field and raises change notification only when the value
        // differs, and it returns whether a change happened. IsDetailSectionSelected relies on
        // that return value to run its side effect only on a real change.
        set => SetProperty(field: ref _sidePanelVM, newValue: value);
    }

    /// <summary>
    /// 고객사 사이트
    /// </summary>
    public ServerCode CustomerSite
    {
        get => _customerSite;
        set => SetProperty(field: ref _customerSite, newValue: value);
    }
    
    /// <summary>
    /// 고객사 사이트 명칭
    /// </summary>
    public string CustomerSiteName
    {
        get => _customerSiteName;
        set => SetProperty(field: ref _customerSiteName, newValue: value);
    }

    /// <summary>
    /// Overall : ByStatus : 'Overview' : Data ViewModel
    /// </summary>
    public ProjectProgressOverallByStatusOverviewDtoViewModel OverallByStatusOverview
    {
        get => _overallByStatusOverview;
        set => SetProperty(field: ref _overallByStatusOverview, newValue: value);
    }
    
    /// <summary>
    /// Overall : ByStatus : 'Detail' : Data ViewModel
    /// </summary>
    public ProjectProgressOverallByStatusDetailDtoViewModel OverallByStatusDetail
    {
        get => _overallByStatusDetail;
        set => SetProperty(field: ref _overallByStatusDetail, newValue: value);
    }
    
    /// <summary>
    /// 상세조회 기준정보 데이터 로딩했는지 여부
    /// </summary>
    public bool IsLoadedOverallByStatusDetail
    {
        // Read by the IsDetailSectionSelected setter to decide whether the lazy first detail load
        // is still pending. It is never reset to false in the shown code.
        get => _isLoadedOverallByStatusDetail;
        set => SetProperty(field: ref _isLoadedOverallByStatusDetail, newValue: value);
    }
    
    /// <summary>
    /// 지도 VM
    /// </summary>
    public QuarelixMapViewModel MapVM
    {
        get => _mapVM;
        set => SetProperty(field: ref _mapVM, newValue: value);
    }
    
    /// <summary>
    /// 차트 항목 리스트
    /// </summary>
    public List<ChartItemPanelViewModel> ChartItemList
    {
        // The list itself is not observable. Each panel's ChartItems is replaced as a whole in
        // QueryAsync rather than the list being modified.
        get => _chartItemList;
        set => SetProperty(field: ref _chartItemList, newValue: value);
    }
    
    /// <summary>
    /// 상세 섹션 선택 여부
    /// </summary>
    public bool IsDetailSectionSelected
    {
        get => _isDetailSectionSelected;
        set
        {
            if (SetProperty(field: ref _isDetailSectionSelected, newValue: value)) {
                // Only the transition to selected starts the detail query, and only while nothing
                // has been loaded yet. Deselecting, or selecting again after the first load, does
                // nothing here; after that, only the tab and filter commands requery the grid.
                if (_isDetailSectionSelected && IsLoadedOverallByStatusDetail == false)
                {
                    // The query is started with Task.Run and not awaited, so the setter returns at
                    // once on the caller's thread. QueryAsync catches and logs its own exceptions.
                    // The current StatusDetailFilter is passed as the detail item type, so the
                    // first load matches whatever filter is shown.
                    Task.Run(async () =>
                             {
                                 await QueryAsync(queryType: ProjectProgressOverviewQueryType.ByStatusDetail, detailItemType: OverallByStatusDetail.StatusDetailFilter);
                             });

                    // Set immediately after dispatch, before the query completes, so selecting the
                    // section again while the first query is still running does not start a second
                    // lazy load.
                    IsLoadedOverallByStatusDetail = true;
                }
            }
        }
    }
    #endregion //속성

    #region ICommand
    /// <summary>
    /// 엑셀 내보내기 명령
    /// </summary>
    public ICommand ExcelExportCommand
    {
        // Each command is created on first read and cached in its backing field, so the view
        // always binds to the same RelayCommand instance. The canExecute delegate is passed so
        // that CanExecute reflects the same guard the handler checks.
        get { return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(execute: OnExcelExport, canExecute: CanExcelExport)); }
    }
    
    /// <summary>
    /// 신규사업정보등록 탭 이동 명령
    /// </summary>
    public ICommand RegisterNewProjectInfoLinkCommand
    {
        get { return _registerNewProjectInfoLinkCommand ?? (_registerNewProjectInfoLinkCommand = new RelayCommand<object>(execute: OnRegisterNewProjectInfoLink, canExecute: CanRegisterNewProjectInfoLink)); }
    }
    
    /// <summary>
    /// 수용가 등록/관리 명령
    /// </summary>
    public ICommand RegisterSuyonggaLinkCommand
    {
        get { return _registerSuyonggaLinkCommand ?? (_registerSuyonggaLinkCommand = new RelayCommand<object>(execute: OnRegisterSuyonggaLink, canExecute: CanRegisterSuyonggaLink)); }
    }

    /// <summary>
    /// 통신운영 현황분석(일) 링크 명령
    /// </summary>
    public ICommand CommunicationOperationStatusAnalysisByDayLinkCommand
    {
        get { return _communicationOperationStatusAnalysisByDayLinkCommand ?? (_communicationOperationStatusAnalysisByDayLinkCommand = new RelayCommand<object>(execute: OnCommunicationOperationStatusAnalysisByDayLink, canExecute: CanCommunicationOperationStatusAnalysisByDayLink)); }
    }
    
    /// <summary>
    /// 통신비 분석 링크 명령
    /// </summary>
    public ICommand CommunicationCostAnalysisLinkCommand
    {
        get { return _communicationCostAnalysisLinkCommand ?? (_communicationCostAnalysisLinkCommand = new RelayCommand<object>(execute: OnCommunicationCostAnalysisLink, canExecute: CanCommunicationCostAnalysisLink)); }
    }

    /// <summary>
    /// 단가 관리로 이동
    /// </summary>
    public ICommand UnitCostManagementLinkCommand
    {
        get { return _unitCostManagementLinkCommand ?? (_unitCostManagementLinkCommand = new RelayCommand<object>(execute: OnUnitCostManagementLink, canExecute: CanUnitCostManagementLink)); }
    }
    
    /// <summary>
    /// 탭 선택 변경 명령
    /// </summary>
    public ICommand TabItemSelectionChangedCommand
    {
        get { return _tabItemSelectionChangedCommand ?? (_tabItemSelectionChangedCommand = new RelayCommand<object>(execute: OnTabItemSelectionChanged, canExecute: CanTabItemSelectionChanged)); }
    }
    
    /// <summary>
    /// 필터 콤보 박스 선택 변경 명령
    /// </summary>
    public ICommand FilterComboSelectionChangedCommand
    {
        get { return _filterComboSelectionChangedCommand ?? (_filterComboSelectionChangedCommand = new RelayCommand<object>(execute: OnFilterComboSelectionChanged, canExecute: CanFilterComboSelectionChanged)); }
    }
    
    /// <summary>
    /// Backing fields for the lazily created commands above. Each stays null until its property is
    /// first read.
    /// </summary>
    private RelayCommand<object> _excelExportCommand;
    private RelayCommand<object> _registerNewProjectInfoLinkCommand;
    private RelayCommand<object> _registerSuyonggaLinkCommand;

    private RelayCommand<object> _communicationOperationStatusAnalysisByDayLinkCommand;
    private RelayCommand<object> _communicationCostAnalysisLinkCommand;
    private RelayCommand<object> _unitCostManagementLinkCommand;
    
    private RelayCommand<object> _tabItemSelectionChangedCommand;
    private RelayCommand<object> _filterComboSelectionChangedCommand;
    #endregion //ICommand
    
    #region ICommand 핸들러 함수
    #region 'FilterComboSelectionChangedCommand' 관련
    /// <summary>
    /// '필터 콤보 박스 선택 변경' 명령이 실행될 수 있는지 여부를 반환합니다.
    /// </summary>
    private bool CanFilterComboSelectionChanged(object obj)
    {
        return true;
    }

    /// <summary>
    /// '필터 콤보 박스 선택 변경' 명령의 실제 실행 메소드
    /// </summary>
    private void OnFilterComboSelectionChanged(object obj)
    {
        try
        {
            // The handler repeats its own guard because RelayCommand runs the execute delegate
            // without consulting canExecute when Execute is called directly. Here the guard always
            // passes, since CanFilterComboSelectionChanged returns true.
            if (CanFilterComboSelectionChanged(obj: obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"필터콤보박스 변경: {nameof(obj)}={obj}",
                           LogType.DEBUG,
                           LogSrcType.PC);

            // A null argument ends the handler right after logging, so a combo change that passes
            // null starts no query.
            if (obj == null)
                return;
            
            // Only the detail grid depends on the filter, so a query runs only while the detail
            // section is selected. Otherwise the new filter is picked up by the lazy first load in
            // IsDetailSectionSelected or by the next tab change. Each change starts its own
            // unawaited query, and the grid shows whichever finishes last.
            if( IsDetailSectionSelected ) {
                Task.Run(async () =>
                         {
                             await QueryAsync(queryType: ProjectProgressOverviewQueryType.ByStatusDetail, detailItemType: OverallByStatusDetail.StatusDetailFilter);
                         });
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion //'FilterComboSelectionChangedCommand' 관련
    
    #region 'TabItemSelectionChangedCommand' 관련
    /// <summary>
    /// '탭 선택 변경' 명령이 실행될 수 있는지 여부를 반환합니다.
    /// </summary>
    private bool CanTabItemSelectionChanged(object obj)
    {
        return true;
    }

    /// <summary>
    /// '탭 선택 변경' 명령의 실제 실행 메소드
    /// </summary>
    private void OnTabItemSelectionChanged(object obj)
    {
        try
        {
            if (CanTabItemSelectionChanged(obj: obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"탭선택 변경: {nameof(obj)}={obj}",
                           LogType.DEBUG,
                           LogSrcType.PC);

            // Only SelectionChangedEventArgs arguments lead anywhere; other argument types are
            // logged above and otherwise ignored. The first added item is logged when present, but
            // the query does not depend on which tab was chosen.
            if (obj is SelectionChangedEventArgs e)
            {
                if (e.AddedItems is { Count: > 0 })
                {
                    LogUtil.AddLog($"탭={e.AddedItems[index: 0]}",
                                   LogType.DEBUG,
                                   LogSrcType.PC);
                }
             
                // Requeries the detail grid with the current filter whenever the detail section is
                // selected at the moment of the tab change, even if IsLoadedOverallByStatusDetail
                // is already true. The task is not awaited, as in the filter handler.
                if (IsDetailSectionSelected)
                {
                    Task.Run(async () =>
                             {
                                 await QueryAsync(queryType: ProjectProgressOverviewQueryType.ByStatusDetail, detailItemType: OverallByStatusDetail.StatusDetailFilter);
                             });
                }
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion //'TabItemSelectionChangedCommand' 관련
    
    #region 'ExcelExportCommand' 관련
    /// <summary>
    /// '엑셀 내보내기' 명령이 실행될 수 있는지 여부를 반환합니다.
    /// </summary>
    private bool CanExcelExport(object obj) { return true; }

    /// <summary>
    /// '엑셀 내보내기' 명령의 실제 실행 메소드
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (CanExcelExport(obj: obj) == false)
            {
                return;
            }

            // If OverallByStatusDetail is null, the null-conditional comparison yields false
            // rather than true. So the toast appears only when the item list is known to be empty.
            // The background step below checks emptiness again with IsNullOrEmpty.
            if (OverallByStatusDetail?.DetailStatusItemsVM.Items.Count == 0)
            {
                ToastAsync(message: "조회된 이력정보가 없습니다.");
                return;
            }

            LogUtil.AddLog($"엑셀 내보내기: {nameof(obj)}={obj}",
                           LogType.DEBUG,
                           LogSrcType.PC);

            #region without Grid Control
            // 파일 경로를 가져옵니다.
            string filepath = UtilExcel.OpenExcelSaveDialog("사업추진종합정보_추진현황개요");
            // A null or empty path ends the export before any progress work starts, and nothing is
            // written.
            if (string.IsNullOrEmpty(filepath))
            {
                return;
            }

            // RunActionInProgressAsync runs the delegate with a progress reporter, and the log
            // line records which thread it lands on and whether that thread is a background
            // thread. Begin and End are reported around two steps: building row dictionaries
            // inside Task.Run, then converting them and writing the file.
            await MainVM.RunActionInProgressAsync(asyncAction: async (IProgress<string> progress) =>
                                                           {
                                                               LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                                                                              LogType.INFO,
                                                                              LogSrcType.PC);

                                                               progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                                                               // (1) Data 로딩 및 데이터 컬럼 / 행 데이터 설정
                                                               //----------------------------------------------------------//
                                                               List<Dictionary<string, string>> dics = [];
                                                               // Each payload becomes one dictionary of column name
                                                               // to text, filled by
                                                               // ExcelConvertManager.FixColumnAdd for this menu
                                                               // type. dics ends up with one entry per grid item,
                                                               // in grid order. With no items the lambda returns
                                                               // early and dics stays empty, and that empty list is
                                                               // still converted and exported below.
                                                               await Task.Run(action: () =>
                                                                                      {
                                                                                          if (LanvoRix.UtilExtensions.IsNullOrEmpty(self: OverallByStatusDetail?.DetailStatusItemsVM.Items))
                                                                                          {
                                                                                              // Item Count 0 : 건너뛰기
                                                                                              return;
                                                                                          }

                                                                                          // Grid items are view-model wrappers, and Payload
                                                                                          // exposes the ProjectProgressStatusDetailInfo that
                                                                                          // the converter reads. The Select is lazy and is
                                                                                          // enumerated once by the foreach below.
                                                                                          IEnumerable<ProjectProgressStatusDetailInfo> targetStatusDetailInfo = OverallByStatusDetail.DetailStatusItemsVM.Items.Select(selector: c => c.Payload);
                                                                                          
                                                                                          foreach (ProjectProgressStatusDetailInfo targetItem in targetStatusDetailInfo)
                                                                                          {
                                                                                              Dictionary<string, string> dic = [];
                                                                                          
                                                                                              ExcelConvertManager.FixColumnAdd(menu: MenuType.사업추진종합정보, dic: dic, item: targetItem);
                                                                                          
                                                                                              dics.Add(item: dic);
                                                                                          }
                                                                                      }); 
                                                               //--(1) Data 로딩 및 데이터 컬럼 / 행 데이터 설정----------------------------//
                                                                
                                                               // (2) 넘어온 데이터를 DataTable 화 하여 Excel 로딩하기 위해 처리
                                                               //----------------------------------------------------------//
                                                               DataTable loadDT = UtilExcel.ConvertToDataTable(dics);
                                                               // The subtitle block carries one entry keyed "항목",
                                                               // whose value is the display name of the current
                                                               // StatusDetailFilter, so the exported file records
                                                               // which detail item was chosen. An empty string is
                                                               // used when OverallByStatusDetail is null.
                                                               Dictionary<string, string> footContent = new Dictionary<string, string>
                                                                                                        {
                                                                                                            { "항목", OverallByStatusDetail?.StatusDetailFilter.GetDisplayAttributeInfo() ?? "" },
                                                                                                        };
                                                               // The same title string suggested in the save dialog
                                                               // is passed as the export title. The DataTable
                                                               // conversion above runs on the progress delegate's
                                                               // thread, not inside the earlier Task.Run.
                                                               await UtilExcel.PagingExcelExport(path: filepath,
                                                                                           title: "사업추진종합정보_추진현황개요",
                                                                                           subTitle: footContent,
                                                                                           table: loadDT);
                                                               //--(2) 넘어온 데이터를 DataTable 화 하여 Excel 로딩하기 위해 처리----------------------//
                                                                
                                                               progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                                                           });
            #endregion //without Grid Control
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion //'ExcelExportCommand' 관련
    #region 'RegisterNewProjectInfoLinkCommand' 관련
    /// <summary>
    /// '신규사업정보등록' 명령이 실행될 수 있는지 여부를 반환합니다.
    /// </summary>
    private bool CanRegisterNewProjectInfoLink(object obj)
    {
        return true;
    }

    /// <summary>
    /// '신규사업정보등록' 명령의 실제 실행 메소드
    /// </summary>
    private async void OnRegisterNewProjectInfoLink(object obj)
    {
        try
        {
            if (CanRegisterNewProjectInfoLink(obj: obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"신규사업정보등록: {nameof(obj)}={obj}",
                           LogType.DEBUG,
                           LogSrcType.PC);

            // Requests the project registration menu through the overlay. This screen's MenuType
            // and the raw command argument are passed along unchanged.
            await Overlay.RequestMenu(MenuType.사업정보등록관리, null, true, null, MenuType.사업추진종합정보, obj);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion //'RegisterNewProjectInfoLinkCommand' 관련
    #region 'RegisterSuyonggaLinkCommand' 관련
    /// <summary>
    /// '수용가 등록/관리(프로젝트별)' 명령이 실행될 수 있는지 여부를 반환합니다.
    /// </summary>
    private bool CanRegisterSuyonggaLink(object obj)
    {
        // The command is enabled only for a non-empty sequence of ProjectProgressStatusDetailInfo.
        // Null, other argument types and empty sequences disable it, and the handler repeats this
        // check before doing anything.
        if(obj is IEnumerable<ProjectProgressStatusDetailInfo>  targetRow ) 
        {
            if ( targetRow.IsNullOrEmpty() == false) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// '수용가 등록/관리(프로젝트별)' 명령의 실제 실행 메소드
    /// </summary>
    private async void OnRegisterSuyonggaLink(object obj)
    {
        try
        {
            if (CanRegisterSuyonggaLink(obj: obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"수용가등록관리: {nameof(obj)}={obj}",
                           LogType.DEBUG,
                           LogSrcType.PC);
            
            List<ProjectProgressDetailItem> detailItemTypeList = [OverallByStatusDetail.StatusDetailFilter];

            if (obj is IEnumerable<ProjectProgressStatusDetailInfo>  targetRows ) 
            {
                if (targetRows.IsNullOrEmpty() == true) {
                    MainVM.ToastAsync(message: Res.common_NoSelectedItems);
                    return;
                }

                // A fresh parameter object is built for each navigation, with BySuyongga on and
                // the search range set to 전체. The six flags below turn smart-meter-only and
                // exclude-disposed on for each of the three search modes. The 계량기형식 case later
                // turns the by-suyongga smart-meter flag off again.
                SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel loadParam =
                    new SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel(parentViewModel: this)
                    {
                        BySuyongga           = true,
                        SearchTargetSuyonggaRange = SuyonggaProjectSearchOption.전체
                    };
                loadParam.IsSmartMeterUnitTypeOnlyBySuyongga = true;
                loadParam.IsExcludeDisposedFaucetBySuyongga  = true;
                
                loadParam.IsSmartMeterUnitTypeOnlyByProject = true;
                loadParam.IsExcludeDisposedFaucetByProject  = true;
                
                loadParam.IsSmartMeterUnitTypeOnlyByCancel = true;
                loadParam.IsExcludeDisposedFaucetByCancel  = true;

                //QueryFilterBySuyonggaVM 초기화 
                if (loadParam.QueryFilterBySuyonggaVM is {})
                {
                    //(사업구분)수용가 : 내부번호 기준 항목 (사업소/블록/검침원/행정동/법정동/구경)
                    IEnumerable<ProjectProgressStatusDetailInfo> targetRowsById
                        = targetRows.Where(predicate: i => i.ItemType == ItemType.ID);

                    //(사업구분)수용가 : 코드 기준 항목 (업종/계량기형식)
                    IEnumerable<ProjectProgressStatusDetailInfo> targetRowsByCode
                        = targetRows.Where(predicate: i => i.ItemType == ItemType.Code);

                    //(사업구분)수용가 : 계량기내구연한연차관리
                    IEnumerable<ProjectProgressStatusDetailInfo> targetRowsMeterDurabilityYear
                        = targetRows.Where(predicate: i => i.ItemType == ItemType.Enum);
                    
                    // 기준정보를 제외한 나머지 데이터 초기화
                    ResetFiltersExcpet(remainFilter: OverallByStatusDetail.StatusDetailFilter,
                                       targetParam: loadParam);
                    
                    // The rows were split by ItemType just above. ID rows are matched by ItemId
                    // (and by UpItemId for districts), Code rows by ItemCode, and Enum rows carry
                    // a MeterDurability value in ItemId. ResetFiltersExcpet first clears the lists
                    // the current filter does not use; then the case for StatusDetailFilter
                    // selects the matching entries in its own list. A filter value with no case
                    // here leaves only those cleared defaults.
                    switch (OverallByStatusDetail.StatusDetailFilter)
                    {
                        //(사업구분)수용가 : 사업소
                        case ProjectProgressDetailItem.사업소:
                        {
                            // Each list-based case stops with a toast and no navigation when its
                            // source list in QueryFilterBySuyonggaVM is null or empty, since no
                            // entry could be marked.
                            if (loadParam.QueryFilterBySuyonggaVM.DivisionList.IsNullOrEmpty())
                            {
                                MainVM.ToastAsync($"사업소 목록이 없습니다! {nameof(loadParam)}.{nameof(loadParam.QueryFilterBySuyonggaVM)}.{nameof(loadParam.QueryFilterBySuyonggaVM.DivisionList)} is NULL!");
                                return;
                            }

                            // 사업소 is the only case limited to a single row. Two or more selected
                            // rows show a toast and nothing is navigated.
                            if (targetRows.Count() > 1)
                            {
                                MainVM.ToastAsync(message: Res.common_SelectSingleItemOnly);
                                return;
                            }
                            
                            // Every non-dummy division is set selected or deselected by whether
                            // some ID row's ItemId equals the division's DivisionId. Dummy nodes
                            // keep whatever selection state they already had.
                            foreach (TreeViewItemByDivisionInfoViewModel division in loadParam.QueryFilterBySuyonggaVM.DivisionList)
                            {
                                if (division.IsDummy == false)
                                {
                                    if (targetRowsById.Any(predicate: i => i.ItemId == division.Payload.DivisionId))
                                    {
                                        division.IsSelected = true;
                                    }
                                    else
                                    {
                                        division.IsSelected = false;
                                    }
                                }
                            }

                            // The single-value properties take the last selected entry in list
                            // order. The list properties copy SelectedDivisionList from the filter
                            // view model, so the target screen receives both forms. When nothing
                            // matched, the single values become null.
                            loadParam.QueryFilterBySuyonggaVM.SelectedDidivison = loadParam.QueryFilterBySuyonggaVM.DivisionList.Where(predicate: i => i.IsSelected).LastOrDefault();
                            loadParam.SelectedDivisionList                      = loadParam.QueryFilterBySuyonggaVM.SelectedDivisionList.ToList();
                            loadParam.SelectedDivision                          = loadParam.QueryFilterBySuyonggaVM.SelectedDivisionList.LastOrDefault();
                            
                            break;
                        }
                        //(사업구분)수용가 : 블록
                        case ProjectProgressDetailItem.블록:
                        {
                            if (loadParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty())
                            {
                                MainVM.ToastAsync($"블록 목록이 없습니다! {nameof(loadParam)}.{nameof(loadParam.QueryFilterBySuyonggaVM)}.{nameof(loadParam.QueryFilterBySuyonggaVM.BlockList)} is NULL!");
                                return;
                            }
                            
                            foreach (TreeViewItemByBlockInfoViewModel block in loadParam.QueryFilterBySuyonggaVM.BlockList)
                            {
                                if (!block.IsDummy)
                                {
                                    if (targetRowsById.Any(predicate: i => i.ItemId == block.Payload.BlockId))
                                    {
                                        block.IsSelected = true;
                                    }
                                    else
                                    {
                                        block.IsSelected = false;
                                    }
                                }
                            }

                            // Blocks follow the same pattern but accept any number of rows.
                            // Example: rows with ItemId 3 and 7 select blocks whose BlockId is 3
                            // and 7, and SelectedBlock becomes whichever of the two appears later
                            // in BlockList.
                            loadParam.QueryFilterBySuyonggaVM.SelectedBlock = loadParam.QueryFilterBySuyonggaVM.BlockList.Where(predicate: i => i.IsSelected).LastOrDefault();
                            loadParam.SelectedBlockList                     = loadParam.QueryFilterBySuyonggaVM.SelectedBlockList.ToList();
                            loadParam.SelectedBlock                         = loadParam.QueryFilterBySuyonggaVM.SelectedBlockList.LastOrDefault();

                            break;
                        }
                        //(사업구분)수용가 : 검침원
                        case ProjectProgressDetailItem.검침원:
                        {
                            if (loadParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty())
                            {
                                MainVM.ToastAsync($"검침원 목록이 없습니다! {nameof(loadParam)}.{nameof(loadParam.QueryFilterBySuyonggaVM)}.{nameof(loadParam.QueryFilterBySuyonggaVM.MeterManList)} is NULL!");
                                return;
                            }
                            
                            foreach (MeterManInfoDtoViewModel meterMan in loadParam.QueryFilterBySuyonggaVM.MeterManList)
                            {
                                // Meter readers are matched by MeterManId. Entries whose display
                                // name is "-----" are skipped, the way dummy nodes are skipped in
                                // the tree lists, and keep their previous selection.
                                if (meterMan.MeterManDisplayName != "-----")
                                {
                                    if (targetRowsById.Any(predicate: i => i.ItemId == meterMan.MeterManId))
                                    {
                                        meterMan.IsSelected = true;
                                    }
                                    else
                                    {
                                        meterMan.IsSelected = false;
                                    }
                                }
                            }
                            
                            // As with divisions and blocks, the single selection is the last
                            // selected entry in list order, and the list form is copied from
                            // SelectedMeterManList.
                            loadParam.QueryFilterBySuyonggaVM.SelectedMeterMan  = loadParam.QueryFilterBySuyonggaVM.MeterManList.Where(predicate: i => i.IsSelected).LastOrDefault();
                            loadParam.SelectedMeterManList                      = loadParam.QueryFilterBySuyonggaVM.SelectedMeterManList.ToList();
                            loadParam.SelectedMeterMan                          = loadParam.QueryFilterBySuyonggaVM.SelectedMeterManList.LastOrDefault();
                            
                            break;
                        }
                        //(사업구분)수용가 : 행정동
                        case ProjectProgressDetailItem.행정동:
                        {
                            if (loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
                            {
                                MainVM.ToastAsync($"행정동 목록이 없습니다! {nameof(loadParam)}.{nameof(loadParam.QueryFilterBySuyonggaVM)}.{nameof(loadParam.QueryFilterBySuyonggaVM.DistrictUpperList)} is NULL!");
                                return;
                            }
                            
                            // 행정동 and 법정동 use the same DistrictUpperList and the same matching.
                            // They differ only in IsLegalDistrict (false here, true for 법정동) and
                            // in whether the ByAdmin or ByLegal properties of the parameter are
                            // filled.
                            loadParam.QueryFilterBySuyonggaVM.IsLegalDistrict = false;
                            foreach (TreeViewItemByDistrictInfoViewModel district in loadParam.QueryFilterBySuyonggaVM.DistrictUpperList)
                            {
                                if (!district.IsDummy)
                                {
                                    // Matching works on two levels. An upper node is selected when
                                    // any row's UpItemId equals its LocGovId, and only under a
                                    // selected upper node are the children compared with ItemId. A
                                    // row whose parent does not match selects nothing, and
                                    // children of unselected upper nodes keep their previous
                                    // state.
                                    if (targetRowsById.Any(predicate: i => i.UpItemId == district.Payload.LocGovId))
                                    {
                                        district.IsSelected = true;
                                        
                                        // Cast requires every child node to be a
                                        // TreeViewItemByDistrictInfoViewModel, while the
                                        // collection step further down uses OfType and skips other
                                        // node types.
                                        var districtDown = district.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>();
                                        if (districtDown.IsNullOrEmpty() == false)
                                        {
                                            foreach (TreeViewItemByDistrictInfoViewModel districtLower in districtDown)
                                            {
                                                if (districtLower.IsDummy == false)
                                                {
                                                    if (targetRowsById.Any(predicate: i => i.ItemId == districtLower.Payload.LocGovId))
                                                    {
                                                        districtLower.IsSelected = true;
                                                    }
                                                    else
                                                    {
                                                        districtLower.IsSelected = false;
                                                    }
                                                }
                                            }
                                        }
                                        
                                    }
                                    else
                                    {
                                        district.IsSelected = false;
                                    }
                                }
                            }
                            
                            // SelectedDistrictUpper takes the last entry of the whole
                            // DistrictUpperList, whether or not it is selected. The admin upper
                            // list and single value come from SelectedDistrictUpperList instead.
                            loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpper = loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.LastOrDefault();
                            loadParam.SelectedDistrictByAdminUpperList              = loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpperList.ToList();
                            loadParam.SelectedDistrictByAdminUpper                  = loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpperList.LastOrDefault();
                            
                            // Lower-level selections are gathered from the children of the
                            // selected upper nodes, and their payloads are copied into the admin
                            // lower list and single value. When no child is selected, those two
                            // properties are left as the parameter object initialized them.
                            var treeViewItemsUpped = loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.Where(predicate: i => i.IsSelected);
                            if (treeViewItemsUpped.IsNullOrEmpty() == false)
                            {
                                var targetDistrictLowered = treeViewItemsUpped.SelectMany(selector: i => i.ChildrenNodeItems)
                                                                              .OfType<TreeViewItemByDistrictInfoViewModel>()
                                                                              .Where(predicate: i => i.IsSelected);
                                if (targetDistrictLowered.IsNullOrEmpty() == false)
                                {
                                    var targetLocGovList = targetDistrictLowered.Select(selector: i => i.Payload);
                                    loadParam.SelectedDistrictByAdminLowerList = targetLocGovList.ToList();
                                    loadParam.SelectedDistrictByAdminLower     = targetLocGovList.LastOrDefault();
                                }
                            }
                            
                            break;
                        }
                        //(사업구분)수용가 : 법정동
                        case ProjectProgressDetailItem.법정동:
                        {
                            if (loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty())
                            {
                                MainVM.ToastAsync($"법정동 목록이 없습니다! {nameof(loadParam)}.{nameof(loadParam.QueryFilterBySuyonggaVM)}.{nameof(loadParam.QueryFilterBySuyonggaVM.DistrictUpperList)} is NULL!");
                                return;
                            }

                            // This mirrors the 행정동 case with IsLegalDistrict set to true. The
                            // UpItemId and ItemId matching rules are identical, and the results go
                            // to the ByLegal properties.
                            loadParam.QueryFilterBySuyonggaVM.IsLegalDistrict = true;
                            foreach (TreeViewItemByDistrictInfoViewModel district in loadParam.QueryFilterBySuyonggaVM.DistrictUpperList)
                            {
                                if (!district.IsDummy)
                                {
                                    if (targetRowsById.Any(predicate: i => i.UpItemId == district.Payload.LocGovId))
                                    {
                                        district.IsSelected = true;
                                        var districtDown = district.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>();
                                        if (districtDown.IsNullOrEmpty() == false)
                                        {
                                            foreach (TreeViewItemByDistrictInfoViewModel districtLower in districtDown)
                                            {
                                                if (districtLower.IsDummy == false)
                                                {
                                                    if (targetRowsById.Any(predicate: i => i.ItemId == districtLower.Payload.LocGovId))
                                                    {
                                                        districtLower.IsSelected = true;
                                                    }
                                                    else
                                                    {
                                                        districtLower.IsSelected = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        district.IsSelected = false;
                                    }
                                }
                            }
                            
                            // As in the 행정동 case, the filter's single upper selection is the last
                            // list entry regardless of selection, while the legal upper list and
                            // single value come from SelectedDistrictUpperList.
                            loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpper = loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.LastOrDefault();
                            loadParam.SelectedDistrictByLegalUpperList              = loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpperList.ToList();
                            loadParam.SelectedDistrictByLegalUpper                  = loadParam.QueryFilterBySuyonggaVM.SelectedDistrictUpperList.LastOrDefault();
                            
                            var targetDistrictUppered = loadParam.QueryFilterBySuyonggaVM.DistrictUpperList.Where(predicate: i => i.IsSelected);
                            if (targetDistrictUppered.IsNullOrEmpty() == false)
                            {
                                var targetDistrictLowered = targetDistrictUppered.SelectMany(selector: i => i.ChildrenNodeItems)
                                                                                 .OfType<TreeViewItemByDistrictInfoViewModel>()
                                                                                 .Where(predicate: i => i.IsSelected);
                                if (targetDistrictLowered.IsNullOrEmpty() == false)
                                {
                                    var targetLocGovList = targetDistrictLowered.Select(selector: i => i.Payload);
                                    loadParam.SelectedDistrictByLegalLowerList = targetLocGovList.ToList();
                                    loadParam.SelectedDistrictByLegalLower     = targetLocGovList.LastOrDefault();
                                }
                            }
                            
                            break;
                        }
                        //(사업구분)수용가 : 구경
                        case ProjectProgressDetailItem.구경:
                        {
                            if (loadParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty())
                            {
                                MainVM.ToastAsync($"구경 목록이 없습니다! {nameof(loadParam)}.{nameof(loadParam.QueryFilterBySuyonggaVM)}.{nameof(loadParam.QueryFilterBySuyonggaVM.CaliberTypeList)} is NULL!");
                                return;
                            }
                            
                            foreach (MeterCaliberInfoDtoViewModel caliber in loadParam.QueryFilterBySuyonggaVM.CaliberTypeList)
                            {
                                // Calibers are matched by comparing MeterCaliberNumber with the
                                // row's ItemId. Entries named "-----" are skipped and keep their
                                // previous state.
                                if (caliber.MeterCaliberName != "-----")
                                {
                                    if (targetRowsById.Any(predicate: i => i.ItemId == caliber.MeterCaliberNumber))
                                    {
                                        caliber.IsSelected = true;
                                    }
                                    else
                                    {
                                        caliber.IsSelected = false;
                                    }
                                }
                            }

                            // SelectedCaliberType takes the last list entry regardless of
                            // selection, while the list and single caliber values passed to the
                            // target come from SelectedCaliberTypeList.
                            loadParam.QueryFilterBySuyonggaVM.SelectedCaliberType = loadParam.QueryFilterBySuyonggaVM.CaliberTypeList.LastOrDefault();
                            loadParam.SelectedCaliberTypeList                     = loadParam.QueryFilterBySuyonggaVM.SelectedCaliberTypeList.ToList();
                            loadParam.SelectedCaliberType                         = loadParam.QueryFilterBySuyonggaVM.SelectedCaliberTypeList.LastOrDefault();

                            break;
                        }
                        //(사업구분)수용가 : 업종
                        case ProjectProgressDetailItem.업종:
                        {
                            if (loadParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty())
                            {
                                MainVM.ToastAsync($"업종 목록이 없습니다! {nameof(loadParam)}.{nameof(loadParam.QueryFilterBySuyonggaVM)}.{nameof(loadParam.QueryFilterBySuyonggaVM.BusinessSectorList)} is NULL!");
                                return;
                            }
                            
                            foreach (CommonCodeInfoDtoViewModel businessSector in loadParam.QueryFilterBySuyonggaVM.BusinessSectorList)
                            {
                                if (businessSector.MstName != "-----")
                                {
                                    // 업종 uses the Code rows and compares ItemCode with the entry's
                                    // MstCode, instead of a numeric id.
                                    if (targetRowsByCode.Any(predicate: i => i.ItemCode == businessSector.MstCode))
                                    {
                                        businessSector.IsSelected = true;
                                    }
                                    else
                                    {
                                        businessSector.IsSelected = false;
                                    }
                                }
                            }

                            // The single business-sector value on the filter view model is the
                            // last list entry. The parameter's list and single values come from
                            // SelectedBusinessSectorList.
                            loadParam.QueryFilterBySuyonggaVM.SelectedBusinessSector = loadParam.QueryFilterBySuyonggaVM.BusinessSectorList.LastOrDefault();
                            loadParam.SelectedBusinessSectorList                     = loadParam.QueryFilterBySuyonggaVM.SelectedBusinessSectorList.ToList();
                            loadParam.SelectedBusinessSector                         = loadParam.QueryFilterBySuyonggaVM.SelectedBusinessSectorList.LastOrDefault();

                            break;
                        }
                        //(사업구분)수용가 : 계량기내구연한연차관리
                        case ProjectProgressDetailItem.계량기잔여내구연한:
                        {
                            // Each Enum row holds a MeterDurability value in ItemId; the cast maps
                            // it back to that enum and Order sorts the values. The range below
                            // comes from a fixed chain of if statements in bucket order, so the
                            // sort does not change the result.
                            var meterDurabilitySelect = targetRowsMeterDurabilityYear.Select(selector: i => (MeterDurability)i.ItemId)
                                                                                     .Order();

                            // UseDate is set before the emptiness check and again after the dates
                            // are assigned. When the empty path returns, no navigation happens, so
                            // the early assignment does not reach the target screen.
                            loadParam.QueryFilterBySuyonggaVM.UseDate = true;
                            
                            // Both bounds are anchored on today: buckets add whole years to
                            // today's start for the lower bound, and add whole years then subtract
                            // one day from today's end for the upper bound.
                            DateTime todayStartPoint = DateTime.Today.StartOfDay();
                            DateTime todayEndPoint   = DateTime.Today.EndOfDay();

                            // With no Enum rows there is nothing to turn into a range, so the
                            // handler shows a toast and returns without navigating.
                            if (meterDurabilitySelect.IsNullOrEmpty() == true)
                            {
                                MainVM.ToastAsync("계량기잔여내구연한 항목이 없습니다!");
                                return;
                            }
                            
                            // default(DateTime) is DateTime.MinValue, which lies before UnixEpoch.
                            // The checks below use that to tell whether a start has been set yet:
                            // the first matching bucket in chain order fixes the start, and every
                            // later matching bucket only moves the end further out.
                            DateTime startDateTime = default;
                            DateTime endDateTime   = default;
                            // EXCEED fixes the start at UnixEpoch and the end at today's end minus
                            // one day. Any later bucket then only moves the end. Example: EXCEED
                            // plus UNDER_1YEAR gives UnixEpoch through today's end plus one year
                            // minus one day.
                            if (meterDurabilitySelect.Contains(MeterDurability.EXCEED))
                            {
                                startDateTime = DateTime.UnixEpoch;
                                endDateTime   = todayEndPoint.AddDays(-1);
                            }
                            
                            if (meterDurabilitySelect.Contains(MeterDurability.UNDER_1YEAR))
                            {
                                // Example: with BETWEEN_1TO2 and BETWEEN_3TO4 selected, the first
                                // bucket sets the start to today's start plus one year and the end
                                // to today's end plus two years minus a day. The second leaves the
                                // start alone and moves the end to plus four years minus a day, so
                                // the year in between is included.
                                if (startDateTime < DateTime.UnixEpoch)
                                    startDateTime = todayStartPoint;  
                                endDateTime = todayEndPoint.AddYears(1).AddDays(-1);
                            }
                            
                            if (meterDurabilitySelect.Contains(MeterDurability.BETWEEN_1TO2))
                            {
                                if (startDateTime < DateTime.UnixEpoch)
                                    startDateTime = todayStartPoint.AddYears(1);  
                                endDateTime = todayEndPoint.AddYears(2).AddDays(-1);
                            }
                            
                            if (meterDurabilitySelect.Contains(MeterDurability.BETWEEN_2TO3))
                            {
                                if (startDateTime < DateTime.UnixEpoch)
                                    startDateTime = todayStartPoint.AddYears(2);  
                                endDateTime = todayEndPoint.AddYears(3).AddDays(-1);
                            }
                            
                            if (meterDurabilitySelect.Contains(MeterDurability.BETWEEN_3TO4))
                            {
                                if (startDateTime < DateTime.UnixEpoch)
                                    startDateTime = todayStartPoint.AddYears(3);  
                                endDateTime = todayEndPoint.AddYears(4).AddDays(-1);
                            }
                            
                            if (meterDurabilitySelect.Contains(MeterDurability.BETWEEN_4TO5))
                            {
                                if (startDateTime < DateTime.UnixEpoch)
                                    startDateTime = todayStartPoint.AddYears(4);  
                                endDateTime = todayEndPoint.AddYears(5).AddDays(-1);
                            }
                            
                            if (meterDurabilitySelect.Contains(MeterDurability.BETWEEN_5TO6))
                            {
                                if (startDateTime < DateTime.UnixEpoch)
                                    startDateTime = todayStartPoint.AddYears(5);  
                                endDateTime = todayEndPoint.AddYears(6).AddDays(-1);
                            }
                            
                            if (meterDurabilitySelect.Contains(MeterDurability.BETWEEN_6TO7))
                            {
                                if (startDateTime < DateTime.UnixEpoch)
                                    startDateTime = todayStartPoint.AddYears(6);  
                                endDateTime = todayEndPoint.AddYears(7).AddDays(-1);
                            }
                            
                            if (meterDurabilitySelect.Contains(MeterDurability.BETWEEN_7TO8))
                            {
                                if (startDateTime < DateTime.UnixEpoch)
                                    startDateTime = todayStartPoint.AddYears(7);  
                                endDateTime = todayEndPoint.AddYears(8).AddDays(-1);
                            }

                            // The range is written twice: into the filter view model's date fields
                            // and into the parameter's expiration-date fields, each with its use
                            // flag turned on. If none of the chain's buckets matched the selected
                            // values, both bounds stay at DateTime.MinValue.
                            loadParam.QueryFilterBySuyonggaVM.StartDate = startDateTime;
                            loadParam.QueryFilterBySuyonggaVM.EndDate   = endDateTime;
                            loadParam.QueryFilterBySuyonggaVM.UseDate   = true;
                            
                            loadParam.StartDateByExpiration = startDateTime;
                            loadParam.EndDateByExpiration   = endDateTime;
                            loadParam.UseExpirationDate     = true;
                            // Several selected buckets collapse into one continuous range from the
                            // earliest start to the latest end, and the toast tells the user that
                            // this wider range is applied.
                            if (meterDurabilitySelect.Count() > 1)
                            {
                                MainVM.ToastAsync($"'선택한 내구연한의 가장최근/가장최종' 범위로 적용합니다");
                            }
                            
                            break;
                        }
                        //(사업구분)수용가 : 계량기형식
                        case ProjectProgressDetailItem.계량기형식:
                        {
                            if (loadParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty())
                            {
                                MainVM.ToastAsync($"계량기형식 목록이 없습니다! {nameof(loadParam)}.{nameof(loadParam.QueryFilterBySuyonggaVM)}.{nameof(loadParam.QueryFilterBySuyonggaVM.MeterUnitTypeList)} is NULL!");
                                return;
                            }
                            
                            // This case turns off the by-suyongga smart-meter-only flag set at the
                            // top, so meter types outside that restriction can be selected from
                            // the Code rows. Matching compares ItemCode with MstCode and skips
                            // entries named "-----".
                            loadParam.IsSmartMeterUnitTypeOnlyBySuyongga = false;
                            foreach (CommonCodeInfoDtoViewModel meterUnitType in loadParam.QueryFilterBySuyonggaVM.MeterUnitTypeList)
                            {
                                if (meterUnitType.MstName != "-----")
                                {
                                    if (targetRowsByCode.Any(predicate: i => i.ItemCode == meterUnitType.MstCode))
                                    {
                                        meterUnitType.IsSelected = true;
                                    }
                                    else
                                    {
                                        meterUnitType.IsSelected = false;
                                    }
                                }
                            }

                            // The filter's single meter type is the last list entry. The
                            // parameter's list and single values come from
                            // SelectedMeterUnitTypeList.
                            loadParam.QueryFilterBySuyonggaVM.SelectedMeterUnitType = loadParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.LastOrDefault();
                            loadParam.SelectedMeterUnitTypeList                     = loadParam.QueryFilterBySuyonggaVM.SelectedMeterUnitTypeList.ToList();
                            loadParam.SelectedMeterUnitType                         = loadParam.QueryFilterBySuyonggaVM.SelectedMeterUnitTypeList.LastOrDefault();

                            break;
                        }
                    }
                    
                    // Faucet status is copied from the filter view model after the switch,
                    // whichever case ran. Then the target menu receives the whole parameter object
                    // through the overlay.
                    loadParam.SelectedFaucetStatus = loadParam.QueryFilterBySuyonggaVM.SelectedFaucetStatus;
                    // 파라미터 전달하여 화면 이동 요청
                    await Overlay.RequestMenu(targetMenu: MenuType.사업별수용가등록관리_신규등록, loadParam: loadParam);
                }
                else
                {
                    // Without a filter view model none of the selections can be made, so a toast
                    // is shown and no navigation is requested.
                    MainVM.ToastAsync($"{nameof(loadParam)}.{nameof(loadParam.QueryFilterBySuyonggaVM)} is NULL!");
                    return;
                }
            }
            else
            {
                // Reached only when the argument is not a sequence of
                // ProjectProgressStatusDetailInfo. The guard at the top already returns for that
                // case, so this toast follows only if that guard changes.
                MainVM.ToastAsync(message: Res.common_NoSelectedItems);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion //'RegisterSuyonggaLinkCommand' 관련
    
    #region 'CommunicationOperationStatusAnalysisByDayLinkCommand' 관련
    /// <summary>
    /// '통신운영현황분석(일)' 명령이 실행될 수 있는지 여부를 반환합니다.
    /// </summary>
    private bool CanCommunicationOperationStatusAnalysisByDayLink(object obj)
    {
        return true;
    }

    /// <summary>
    /// '통신운영현황분석(일)' 명령의 실제 실행 메소드
    /// </summary>
    private async void OnCommunicationOperationStatusAnalysisByDayLink(object obj)
    {
        try
        {
            if (CanCommunicationOperationStatusAnalysisByDayLink(obj: obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"통신운영현황분석(일) 링크: {nameof(obj)}={obj}",
                           LogType.DEBUG,
                           LogSrcType.PC);
            
            // This link goes through MainVM.RequestMenu rather than Overlay. It passes a
            // TargetFilterType value instead of a parameter object, which selects the project and
            // terminal-company view on the target screen.
            await MainVM.RequestMenu(targetMenu: MenuType.통신현황분석, loadParam: TargetFilterType.사업_단말기업체);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion //'CommunicationOperationStatusAnalysisByDayLinkCommand' 관련
    
    #region 'CommunicationCostAnalysisLinkCommand' 관련
    /// <summary>
    /// '통신비 분석' 명령이 실행될 수 있는지 여부를 반환합니다.
    /// </summary>
    private bool CanCommunicationCostAnalysisLink(object obj)
    {
        return true;
    }

    /// <summary>
    /// '통신비 분석' 명령의 실제 실행 메소드
    /// </summary>
    private async void OnCommunicationCostAnalysisLink(object obj)
    {
        try
        {
            if (CanCommunicationCostAnalysisLink(obj: obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"통신비분석 링크: {nameof(obj)}={obj}",
                           LogType.DEBUG,
                           LogSrcType.PC);
            
            // Navigates through MainVM with no load parameter, so the target screen opens with its
            // own defaults.
            await MainVM.RequestMenu(targetMenu: MenuType.통신비트렌드분석);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion //'CommunicationCostAnalysisLinkCommand' 관련
    
    #region 'UnitCostManagementLinkCommand' 관련
    /// <summary>
    /// '단가 관리' 명령이 실행될 수 있는지 여부를 반환합니다.
    /// </summary>
    private bool CanUnitCostManagementLink(object obj)
    {
        return true;
    }

    /// <summary>
    /// '단가 관리' 명령의 실제 실행 메소드
    /// </summary>
    private async void OnUnitCostManagementLink(object obj)
    {
        try
        {
            if (CanUnitCostManagementLink(obj: obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"단가 관리 링크: {nameof(obj)}={obj}",
                           LogType.DEBUG,
                           LogSrcType.PC);

            // Unlike the cost-analysis link, this navigation goes through Overlay, again with no
            // load parameter.
            await Overlay.RequestMenu(targetMenu: MenuType.통신비단가관리);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion //'UnitCostManagementLinkCommand' 관련
    #endregion //ICommand 핸들러 함수

    #region BaseVM override
    #region 초기화 함수
    /// <summary>
    /// ViewModel을 초기화합니다.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Only forwards to the base class, passing caller through so the base sees the original
        // calling member.
        base.InitiaizeVM(caller: caller);
    }

    /// <summary>
    /// ViewModel을 초기화합니다(비동기 버전).
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
        
        // Only a ProjectProgressOverviewQueryType parameter starts a query; any other value is
        // handled by the base class alone. The value is tested as flags, so passing both flags
        // loads the overview and the detail grid in one progress run, with the detail using the
        // default item type 사업소.
        if (loadParam is ProjectProgressOverviewQueryType queryType)
        {
            await QueryAsync(queryType: queryType);
        }
    }
    
    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName]string caller = "")
    {
        // The base class receives the LoadParam property, not this method's loadParam argument,
        // and no query is started here.
        await base.ReLoadAsync(loadParam: LoadParam, caller);
    }
    
    /// <summary>
    /// ViewModel을 초기화합니다.
    /// </summary>
    public override void ResetVM([CallerMemberName] string caller = "")
    {
        base.ResetVM(caller: caller);
    }
    #endregion //초기화 함수
    
    #region 리소스 해제 함수
    /// <summary>
    /// ViewModel이 파괴될 때 호출됩니다.
    /// </summary>
    public override void Destroyed()
    {
        base.Destroyed();
        
        // Unregisters exactly the two message types that InitMessaging registers, after the base
        // cleanup, so neither handler runs against a destroyed instance.
        MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(recipient: this);
        MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(recipient: this);
    }

    /// <summary>
    /// 닫기 요청 시 호출됩니다.
    /// </summary>
    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }
    #endregion //리소스 해제 함수
    #endregion //BaseVM override
    
    #region 메시징 시스템 (MVVM)
    /// <summary>
    /// 메시징 시스템을 초기화합니다.
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller: caller);
        
        // MessagingService is assigned after base.InitMessaging, so the registrations below use
        // MessagingManager.Instance whatever the base set.
        MessagingService = MessagingManager.Instance;
        #region 데이터 재조회 요청 메시지 등록
        //DataReloadRequestMessageWithTarget<MenuType>
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(recipient: this,
                                                                                       handler: (async (recipient, message) =>
                                                                                                      {
                                                                                                          LogUtil.AddLog($"{nameof(recipient)}={recipient} / sender={message.Sender} / {nameof(message)}={message} / {nameof(ClassInstanceID)}={ClassInstanceID}",
                                                                                                                         caller: nameof(InitMessaging));
                                                                                                          // The handler acts only when the message's
                                                                                                          // TargetList contains this screen's menu type, and
                                                                                                          // it then reloads only the overview charts. The
                                                                                                          // detail grid is not requeried along this path.
                                                                                                          if(message is {} && message.TargetList.Contains(MenuType.사업추진종합정보))
                                                                                                          {
                                                                                                              bool _                          = IsDetailSectionSelected;
                                                                                                              await QueryAsync(queryType: ProjectProgressOverviewQueryType.ByStatusOverview);
                                                                                                          }
                                                                                                          
                                                                                                      })
                                                                                       );
        
        // This second registration only logs the sender and the message. Destroyed still
        // unregisters it.
        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(recipient: this,
                                                                                                             handler: ((recipient, message) =>
                                                                                                                            {
                                                                                                                                LogUtil.AddLog($"{nameof(recipient)}={recipient} / sender={message.Sender} / {nameof(message)}={message} / {nameof(ClassInstanceID)}={ClassInstanceID}",
                                                                                                                                               caller: nameof(InitMessaging));
                                                                                                                            })
                                                                                                             );
        #endregion //데이터 재조회 요청 메시지 등록
    }
    #endregion //메시징 시스템 (MVVM)
    
    #region 조회 관련 함수
    /// <summary>
    /// Data Query : 사업추진종합정보
    /// </summary>
    /// <param name="queryType"></param>
    /// <param name="detailItemType"></param>
    /// <param name="loadParam"></param>
    /// <param name="caller"></param>
    public async Task QueryAsync(ProjectProgressOverviewQueryType queryType     = ProjectProgressOverviewQueryType.ByStatusOverview,
                                 ProjectProgressDetailItem        detailItemType = ProjectProgressDetailItem.사업소,
                                 object                           loadParam      = null,
                                 [CallerMemberName]string         caller         = "")
    {
        try
        {
            // IsBusy is set before the progress run and cleared at the end of both the normal path
            // and the exception path.
            IsBusy = true;
            
            // The delegate captures errorLog and hasError, and both are read after it returns.
            // When both flags are requested, the detail query's ErrorLog overwrites the overview
            // query's, even if only the overview failed.
            string errorLog = null;
            bool   hasError = false;
            
            // Background Task 실행
            await MainVM.RunActionInProgressAsync(asyncAction: async (IProgress<string> progressTask) =>
                                                           {
                                                               progressTask?.Report($"{Res.common_Begin}");

                                                               // queryType is tested as a flags value, and each
                                                               // block runs when its bit is set. ByStatusOverview |
                                                               // ByStatusDetail runs both blocks in this order, and
                                                               // a value with neither bit set only reports Begin
                                                               // and End.
                                                               if ((queryType & ProjectProgressOverviewQueryType.ByStatusOverview) == ProjectProgressOverviewQueryType.ByStatusOverview)
                                                               {
                                                                   // loadParam is forwarded as the request object only
                                                                   // to the overview query. detailItemType is used only
                                                                   // by the detail query.
                                                                   DataQueryResult<ProjectProgressOverallByStatusOverviewDtoViewModel> dataResultAuto = await MainVM.OverallDataQueryProjectProgressByStatusOverview(requestObj: loadParam);
                                                                   RunResult                                              queryResult = dataResultAuto.QueryResult;
                                                                   ProjectProgressOverallByStatusOverviewDtoViewModel     overallByStatusOverviewDto = dataResultAuto.ResultData;
                                                                   errorLog = dataResultAuto.ErrorLog;
                                                                       
                                                                   if (queryResult.IsSuccess)
                                                                   {
                                                                       // A successful result replaces the whole overview
                                                                       // view model, and the four chart row lists are
                                                                       // projected from its lists. Each row shows the count
                                                                       // as text and the ratio as Per times 100 with unit
                                                                       // "%": Per 0.25 with Cnt 40 becomes value "40" and
                                                                       // ratio 25. The change-related fields are set to
                                                                       // zero or empty.
                                                                       OverallByStatusOverview = overallByStatusOverviewDto;
                                                                       
                                                                       //---------------- 차트 값 할당 ----------------//

                                                                       var statusInfoByCompanyListItems = OverallByStatusOverview.StatusInfoByCompanyList
                                                                                                                                 .Select(selector: i => new LabelValueRatioChangedDiffItemViewModel(label: i.CompanyInfo.CompanyName, value: $"{i.Cnt}", ratio: i.Per * 100d,
                                                                                                                                                                                                    isIncreased: null, labelChanged: "", valueChanged: "",
                                                                                                                                                                                                    ratioChanged: 0d, valueChangedDiff: "", ratioChangedDiff: 0d,
                                                                                                                                                                                                    valueNumeric: i.Cnt,
                                                                                                                                                                                                    unit: "%"));
                                                                       // Protocol and communication-type rows are labelled
                                                                       // with GetDisplayAttributeInfo on their enum values.
                                                                       // Company and project rows take names from their
                                                                       // payload objects.
                                                                       var statusInfoByProtocolListItems = OverallByStatusOverview.StatusInfoByProtocolList
                                                                                                                                  .Select(selector: i => new LabelValueRatioChangedDiffItemViewModel(label: i.ProtocolType.GetDisplayAttributeInfo(), value: $"{i.Cnt}", ratio: i.Per * 100d,
                                                                                                                                                                                                     isIncreased: null, labelChanged: "", valueChanged: "",
                                                                                                                                                                                                     ratioChanged: 0d, valueChangedDiff: "", ratioChangedDiff: 0d,
                                                                                                                                                                                                     valueNumeric: i.Cnt,
                                                                                                                                                                                                     unit: "%"));
                                                                       var StatusInfoByProjectListItems = OverallByStatusOverview.StatusInfoByProjectList
                                                                                                                                 .Select(selector: i => new LabelValueRatioChangedDiffItemViewModel(label: i.ProjectInfo.ProjectName, value: $"{i.Cnt}", ratio: i.Per * 100d,
                                                                                                                                                                                                    isIncreased: null, labelChanged: "", valueChanged: "",
                                                                                                                                                                                                    ratioChanged: 0d, valueChangedDiff: "", ratioChangedDiff: 0d,
                                                                                                                                                                                                    valueNumeric: i.Cnt,
                                                                                                                                                                                                    unit: "%"));
                                                                       var StatusInfoByIspTypeListItems = OverallByStatusOverview.StatusInfoByIspCommTypeList
                                                                                                                                 .Select(selector: i => new LabelValueRatioChangedDiffItemViewModel(label: i.IspCommType.GetDisplayAttributeInfo(), value: $"{i.Cnt}", ratio: i.Per * 100d,
                                                                                                                                                                                                    isIncreased: null, labelChanged: "", valueChanged: "",
                                                                                                                                                                                                    ratioChanged: 0d, valueChangedDiff: "", ratioChangedDiff: 0d,
                                                                                                                                                                                                    valueNumeric: i.Cnt,
                                                                                                                                                                                                    unit: "%"));
                                                                       // Each panel gets a new ObservableCollection that is
                                                                       // filled first and then assigned, so bindings see
                                                                       // one ChartItems change per panel rather than a
                                                                       // series of item additions.
                                                                       for (var index = 0;
                                                                            index < ChartItemList.Count;
                                                                            index++)
                                                                       {
                                                                           var chartItem = ChartItemList[index: index];

                                                                           // There is one arm per constructor panel and no
                                                                           // default arm. ChartItemList must keep exactly these
                                                                           // four entries in this order, since an index of 4 or
                                                                           // more has no matching arm and makes the switch
                                                                           // expression throw.
                                                                           var targetItems = index switch
                                                                                             {
                                                                                                 0 => statusInfoByCompanyListItems,
                                                                                                 1 => statusInfoByProtocolListItems,
                                                                                                 2 => StatusInfoByProjectListItems,
                                                                                                 3 => StatusInfoByIspTypeListItems,
                                                                                             };
                                                                           var chartItems = new ObservableCollection<LabelValueRatioChangedDiffItemViewModel>();
                                                                           chartItems.AddRange(collection: targetItems);
                                                                           chartItem.ChartItems = chartItems;
                                                                       }
                                                                       //---------------- 차트 값 할당 ----------------//
                                                                   }
                                                                   else
                                                                   {
                                                                       hasError = true;
                                                                   }
                                                               }
                                                                
                                                               if ((queryType & ProjectProgressOverviewQueryType.ByStatusDetail) == ProjectProgressOverviewQueryType.ByStatusDetail)
                                                               {
                                                                   // The detail query always passes projectId 0,
                                                                   // projectCompanyMapId 0 and isExceptSuyClosure true.
                                                                   // It passes showMessagePopup false, so failures
                                                                   // surface through the alert after the run rather
                                                                   // than from the query itself.
                                                                   DataQueryResult<IEnumerable<ProjectProgressStatusDetailInfo>> dataResultAuto = await MainVM.OverallDataQueryProjectProgressByProgressDetail(detailItemType: detailItemType,
                                                                                                                                                                                                               projectId: 0,
                                                                                                                                                                                                               projectCompanyMapId: 0,
                                                                                                                                                                                                               isExceptSuyClosure: true,
                                                                                                                                                                                                               showMessagePopup: false);
                                                                   RunResult                                               queryResult = dataResultAuto.QueryResult;
                                                                   IEnumerable<ProjectProgressStatusDetailInfo>            dataInfo    = dataResultAuto.ResultData;
                                                                   errorLog = dataResultAuto.ErrorLog;
                                                                       
                                                                   if (queryResult.IsSuccess)
                                                                   {
                                                                       //---------------- 그리드 값 할당 ----------------//
                                                                       if (OverallByStatusDetail is null)
                                                                       {
                                                                           // With no detail view model there is nothing to
                                                                           // assign the rows to. The error is logged here and
                                                                           // also shown in the alert after the run, since
                                                                           // hasError is set.
                                                                           errorLog = $"Query Success But, {nameof(OverallByStatusDetail)}.{nameof(OverallByStatusDetail.ProgressStatusDetailInfoList)} is NULL or EMPTY";
                                                                           LogUtil.AddLog(errorLog, logType: LogType.ERROR, logSrcType: LogSrcType.PC);
                                                                           hasError = true;
                                                                       }
                                                                       else
                                                                       {
                                                                           OverallByStatusDetail.ProgressStatusDetailInfoList = dataInfo;

                                                                           // An empty but successful result sets errorLog
                                                                           // without setting hasError, so no alert is shown.
                                                                           // The message stays in errorLog, where the alert
                                                                           // step never reads it.
                                                                           if (OverallByStatusDetail.ProgressStatusDetailInfoList.IsNullOrEmpty())
                                                                           {
                                                                               errorLog = $"Query Success But, {nameof(OverallByStatusDetail)}.{nameof(OverallByStatusDetail.ProgressStatusDetailInfoList)} is NULL or EMPTY";
                                                                           }
                                                                       }
                                                                       //---------------- 그리드 값 할당 ----------------//
                                                                   }
                                                                   else
                                                                   {
                                                                       // On failure the grid list is set to an empty
                                                                       // collection, so rows from an earlier query are not
                                                                       // left on screen next to a failed one.
                                                                       OverallByStatusDetail.ProgressStatusDetailInfoList = [];
                                                                       hasError = true;
                                                                   }
                                                               }

                                                               progressTask?.Report($"{Res.common_End}");
                                                           },
                                                   message: $"{Res.common_OnQuery}");

            // The alert is posted through BeginInvoke once the progress run has finished, and it
            // shows the last errorLog written. That value can be null if the failing query
            // returned no error text.
            if (hasError)
            {
                BeginInvoke(() =>
                            {
                                Overlay.Alert(message: errorLog);
                            });
            }
            
            // Cleared only after the alert has been posted, so IsBusy covers the whole progress
            // run.
            IsBusy = false;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            // The catch path clears IsBusy as well, so an exception from the progress run does not
            // leave the screen marked busy.
            IsBusy = false;
        }
    }
    #endregion //조회 관련 함수
    
    #region 필터 초기화 함수
    /// <summary>
    /// 필터값(DetailItem) 목록에 해당하지 않는 필터 정보를 initial 상태로 변경
    /// (remainFilter) Class 에서 Filter 항목이 먼저 설정되어 다른 항목의 초기화가 필요하여 작성
    /// </summary>
    /// <param name="remainFilter">유지할 필터항목</param>
    private void ResetFiltersExcpet(ProjectProgressDetailItem remainFilter, SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel targetParam)
    {
        // Clears IsSelected on every list other than the one kept for remainFilter, so the target
        // screen receives one active filter dimension. 행정동 and 법정동 both keep DistrictUpperList,
        // which they share. Only top-level entries are reset; district child nodes and
        // DivisionList are not touched by any case. A filter value with no case clears nothing.
        switch (remainFilter)
        {
            //(사업구분)수용가 : 사업소
            case ProjectProgressDetailItem.사업소:
            {
                // 블록 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty()==false)
                {
                    // Each reset is guarded by IsNullOrEmpty, so a list that the filter view model
                    // never loaded is skipped instead of being iterated.
                    targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => { i.IsSelected = false; });
                }
                // 검침원 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => { i.IsSelected = false; });
                }
                // 행정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 법정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 구경 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => { i.IsSelected = false; });
                }
                // 업종 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => { i.IsSelected = false; });
                }
                // 계량기형식 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => { i.IsSelected = false; });
                }
                break;
            }
            //(사업구분)수용가 : 블록
            case ProjectProgressDetailItem.블록:
            {
                // 검침원 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => { i.IsSelected = false; });
                }
                // 행정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    // The 블록 case clears every list except BlockList, including both district
                    // passes over DistrictUpperList.
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 법정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 구경 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => { i.IsSelected = false; });
                }
                // 업종 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => { i.IsSelected = false; });
                }
                // 계량기형식 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => { i.IsSelected = false; });
                }
                break;
            }
            //(사업구분)수용가 : 검침원
            case ProjectProgressDetailItem.검침원:
            {
                // 블록 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => { i.IsSelected = false; });
                }
                // 행정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 법정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 구경 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => { i.IsSelected = false; });
                }
                // 업종 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => { i.IsSelected = false; });
                }
                // 계량기형식 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => { i.IsSelected = false; });
                }
                break;
            }
            //(사업구분)수용가 : 행정동
            case ProjectProgressDetailItem.행정동:
            {
                // 블록 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty() == false)
                {
                    // The 행정동 case keeps DistrictUpperList, because the caller's switch marks its
                    // entries right after this reset. Block, meter reader, caliber, business
                    // sector and meter type lists are cleared.
                    targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => { i.IsSelected = false; });
                }
                // 검침원 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => { i.IsSelected = false; });
                }
                // 구경 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => { i.IsSelected = false; });
                }
                // 업종 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => { i.IsSelected = false; });
                }
                // 계량기형식 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => { i.IsSelected = false; });
                }
                break;
            }
            //(사업구분)수용가 : 법정동
            case ProjectProgressDetailItem.법정동:
            {
                // 블록 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => { i.IsSelected = false; });
                }
                // 검침원 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => { i.IsSelected = false; });
                }
                // 구경 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => { i.IsSelected = false; });
                }
                // 업종 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => { i.IsSelected = false; });
                }
                // 계량기형식 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => { i.IsSelected = false; });
                }
                break;
            }
            //(사업구분)수용가 : 구경
            case ProjectProgressDetailItem.구경:
            {
                // 블록 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => { i.IsSelected = false; });
                }
                // 검침원 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => { i.IsSelected = false; });
                }
                // 행정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 법정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 업종 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => { i.IsSelected = false; });
                }
                // 계량기형식 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => { i.IsSelected = false; });
                }
                break;
            }
            //(사업구분)수용가 : 업종
            case ProjectProgressDetailItem.업종:
            {
                // 블록 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => { i.IsSelected = false; });
                }
                // 검침원 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => { i.IsSelected = false; });
                }
                // 행정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 법정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 구경 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => { i.IsSelected = false; });
                }
                // 계량기형식 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => { i.IsSelected = false; });
                }
                break;
            }
            //(사업구분)수용가 : 계량기내구연한연차관리
            case ProjectProgressDetailItem.계량기잔여내구연한:
            {
                // 블록 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty() == false)
                {
                    // The durability filter works through a date range instead of a list
                    // selection, so this case clears every list-based selection: blocks, meter
                    // readers, districts, calibers, business sectors and meter types.
                    targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => { i.IsSelected = false; });
                }
                // 검침원 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => { i.IsSelected = false; });
                }
                // 행정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 법정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 구경 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => { i.IsSelected = false; });
                }
                // 업종 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => { i.IsSelected = false; });
                }
                // 계량기형식 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterUnitTypeList.ForEach(i => { i.IsSelected = false; });
                }
                break;
            }
            //(사업구분)수용가 : 계량기형식
            case ProjectProgressDetailItem.계량기형식:
            {
                // 블록 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BlockList.IsNullOrEmpty() == false)
                {
                    // The 계량기형식 case keeps MeterUnitTypeList, which the caller marks afterwards,
                    // and clears the block, meter reader, district, caliber and business sector
                    // selections.
                    targetParam.QueryFilterBySuyonggaVM.BlockList.ForEach(i => { i.IsSelected = false; });
                }
                // 검침원 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.MeterManList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.MeterManList.ForEach(i => { i.IsSelected = false; });
                }
                // 행정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 법정동 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.DistrictUpperList.ForEach(i => { i.IsSelected = false; });
                }
                // 구경 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.CaliberTypeList.ForEach(i => { i.IsSelected = false; });
                }
                // 업종 목록 선택값 초기화
                if (targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.IsNullOrEmpty() == false)
                {
                    targetParam.QueryFilterBySuyonggaVM.BusinessSectorList.ForEach(i => { i.IsSelected = false; });
                }
                break;
            }
        }
    }
    #endregion //필터 초기화 함수
}
