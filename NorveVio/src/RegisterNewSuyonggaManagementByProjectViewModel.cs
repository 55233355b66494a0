/*
 * Holds the state for a dialog that registers new suyongga per project: a project and company
 * picker, a paged suyongga grid, a map view, query filters and Excel upload settings. The
 * constructor takes shared data from the main view model, creates the map and query-parameter view
 * models, builds the grid view model with a text filter and weak event handlers, and then builds
 * the column selector. Choosing a project fills the company list and picks its first company. The
 * company's progress status then sets IsSelectedCompanyCompleted, which makes the save and
 * register commands re-check whether they can run. QueryParameterVM must exist before any
 * selection setter runs, because those setters write straight into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.Specialized;
using System.Collections;
using System.Windows.Controls;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Data;
using Microsoft.Win32;
using Microsoft.Web.WebView2.Wpf;
using Microsoft.Web.WebView2.Core;
using CommunityToolkit.Mvvm.Input;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using BelraRia;
using JalbeNex;
using LanvoRix;
using DorleZo;
using FenteTro;
using EldaVio;
using PellaRen;
using MelvaNex;
using static FensaTia.Localization.Res;

namespace NorveVio;

// 프로그램(사업별수용가등록관리 > 신규등록관리)
    public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
    {        
        #region property

        /// <summary>
        /// Backing fields for the column selector, the focused grid row, the grid's column list,
        /// the suyongga picked on the map, and the registration target data.
        /// </summary>
        private ColumnSelectorViewModel _columnSelectorVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _selectedTargetSuyonggaList;
        private RegisterUnregisterTargetDtoViewModel _targetDataVM;

        #endregion
        
        #region QuarelixDataGrid String
        
        /// <summary>
        /// Starts as true, so the suyongga-info tab counts as selected when the dialog opens.
        /// </summary>
        private bool _isSuyonggaInfoTabSelected = true;
        public bool IsSuyonggaInfoTabSelected { get => _isSuyonggaInfoTabSelected; set
        {
            // SetProperty returns true only when the value actually changes, so selecting the same
            // tab again leaves the filters as they are.
            if (SetProperty(ref _isSuyonggaInfoTabSelected, value))
            {
                // Clears all four filter groups back to NONE, as the constructor does, so a tab
                // switch never carries filters over from the other tab.
                QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter(QueryFilterGroupType.NONE);
                QueryParameterVM.QueryFilterByProjectVM.ResetFilter(QueryFilterGroupType.NONE);
                QueryParameterVM.QueryFilterByRemoteUnitVM.ResetFilter(QueryFilterGroupType.NONE);
                QueryParameterVM.QueryFilterByCancelVM.ResetFilter(QueryFilterGroupType.NONE);
                
                // This runs after the four resets, so BySuyongga is set on a query parameter
                // object whose filters have already been cleared.
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.BySuyongga = _isSuyonggaInfoTabSelected;
                }
            }
        }}
        
        /// <summary>
        /// Grid header titles come from the localized resources through the static Res import, and
        /// are read once when the instance is created.
        /// </summary>
        private string _projectNameTitle = common_Project;  
        
        private string _companyTitle = common_CompanyName;
        
        private string _suyonggaNameTitle = common_SuyonggaName;
        
        private string _customerNumberTitle = common_CustomerNumber;
        
        private string _suyonggaManagementNumberTitle = common_SuyonggaNumber;
        
        private string _suyonggaThingNumberTitle = common_ThingNumber;
        
        private string _siGunGuTitle = common_SiGunGu;
        
        private string _addressTitle = common_Address;
        
        private string _manufacturerCompanyTitle = common_Manufacturer;
        
        private string _meterUnitNumberTitle = common_MeterUnitNumber;
        
        private string _caliberTypeTitle = common_Caliber;
        
        private string _meterUnitTypeTitle = common_MeterUnitType;
        
        private string _meterCategoryTitle = common_Classification;

        private string _meterUnitReplaceDateTitle = common_MeterUnitReplaceDateTime;
        
        private string _faucetStatusTitle = common_ControlCode;
        
        private string _businessSectorTitle = common_BusinessSector;
        
        /// <summary>
        /// This header is a fixed literal rather than a localized resource string.
        /// </summary>
        private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        
        private string _remoteUnitTypeTitle = common_RemoteUnitType;
        
        private string _remoteUnitInstallDateTitle = common_RemoteUnitInstallDateTime;
        
        private string _commTypeTitle = common_CommunicationType;
        
        private string _buildStatusTitle = common_BuildStatus;
        
        private string _blockTitle = common_Block;
        
        #endregion

        #region QuarelixDataGrid Bool

        /// <summary>
        /// 버튼 > 컬럼 선택
        /// </summary>
        private RelayCommand<object>? _selectColumnCommand = null;
        
        /// <summary>
        /// 버튼 > 관심수용가 등록
        /// </summary>
        private RelayCommand<object>? _applyInterestSuyonggaCommand;
        
        /// <summary>
        /// 버튼 > 메모 팝업 띄우기
        /// </summary>
        private RelayCommand<object>? _showMemoCommand;

        /// <summary>
        /// 버튼 > 엑셀 출력
        /// </summary>
        private RelayCommand<object>? _excelExportCommand;
        
        /// <summary>
        /// 버튼 > 조회
        /// </summary>
        private RelayCommand<object>? _queryCommand;
        
        /// <summary>
        /// 버튼 > 메모등록
        /// </summary>
        private RelayCommand<object>? _registerMemoCommand;
        
        /// <summary>
        /// 버튼 > AS등록
        /// </summary>
        private RelayCommand<object>? _registerASCommand;
        
        /// <summary>
        /// 버튼 > 설치완료처리
        /// </summary>
        private RelayCommand<object>? _installDoneManagementCommand;
        
        /// <summary>
        /// 버튼 > 설치변경처리
        /// </summary>
        private RelayCommand<object>? _installChangeManagementCommand;
        
        /// <summary>
        /// 버튼 > 원격단말기 DUMP-AS사용불가
        /// </summary>
        private RelayCommand<object>? _remoteUnitDumpAsNotAvailableCommand;
        
        /// <summary>
        /// 버튼 > 원격단말기 DUMP-분실처리
        /// </summary>
        private RelayCommand<object>? _remoteUnitDumpAsLostCommand;
        
        /// <summary>
        /// 버튼 > 원격단말기 설치취소(회수)
        /// </summary>
        private RelayCommand<object>? _remoteUnitInstallCancelRetrieveCommand;
        
        /// <summary>
        /// 버튼 > 조회 > 프로젝트 목록 선택 변경
        /// </summary>
        private RelayCommand<object>? _projectSelectionChangedCommand;
        
        /// <summary>
        /// 버튼 > 조회 > 회사 목록 선택 변경
        /// </summary>
        private RelayCommand<object>? _companySelectionChangedCommand;
        
        /// <summary>
        /// 버튼 > 등록
        /// </summary>
        private RelayCommand<object>? _registerCommand;
        
        /// <summary>
        /// 버튼 > 저장
        /// </summary>
        private RelayCommand<object>? _saveCommand;

        /// <summary>
        /// 버튼 > 등록대상 수용가 목록 모두삭제
        /// </summary>
        private RelayCommand<object>? _targetClearCommand;
        
        /// <summary>
        /// 버튼 > 양식 다운로드
        /// </summary>
        private RelayCommand<object>? _formDownloadCommand;
        
        /// <summary>
        /// 버튼 > 파일 불러오기(엑셀 > 신규등록) 
        /// </summary>
        private RelayCommand<object>? _targetUploadCommand;
        
        /// <summary>
        /// 버튼 > 업로드 결과 내려받기(엑셀 > 신규등록) 
        /// </summary>
        private RelayCommand<object>? _targetUploadResultCommand;

        /// <summary>
        /// 버튼 > 업로드 결과 엑셀 출력(엑셀 > 신규등록) 
        /// </summary>
        private RelayCommand<object>? _excelExportByTargetUploadResultCommand;
        
        /// <summary>
        /// 버튼 > 총괄
        /// </summary>
        private RelayCommand<object>? _overallBySuyonggaCommand;
        
        #endregion
        
        #region constructor and method

        /// <summary>
        /// 컬럼명을 변경하기위해 생성해둠.
        /// </summary>
        List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        
        /// <summary>
        /// The order of steps matters here. The map and query parameter view models are created
        /// before the grid view model, and the grid view model is created before the column
        /// selector. The grid's page query delegate points at a method on the main view model.
        /// </summary>
        public RegisterNewSuyonggaManagementByProjectViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // Identifying label for this view model instance.
            WhoAmI = "사업별수용가등록관리-신규등록관리 VM";
            
            // 뷰모델 메인
            MainVM = ViewModelMain.Instance;
            
            // User info, site code and site name are copied from the main view model once, at
            // construction.
            UserInfo = MainVM.AppConfig.UserInfo;
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;
            
            // 지도 Viewmodel
            MapVM = MainVM.CreateMapViewModel();
            // 지도 기능 Option(이벤트)
            MapVM.MapFunctionInit(MapBaseFunction.None, MapLayerLegendType.SUYONGGA_INFO);
            
            // 지도 영역 조정 이벤트
            MapVM.MapViewportItemDisplayChanged += (sender, e) =>
            {
                // Fires when the map viewport changes. The setter for DisplaySuyonggaCount also
                // raises a change for DisplaySuyonggaCountLabel, so the "shown on screen" label
                // refreshes.
                DisplaySuyonggaCount = e.DisplayItemCount;
                
                // Writes the count to the console only, for tracing.
                Console.WriteLine($"DisplayItemCount >> {DisplaySuyonggaCount}");
            };

            // 지도에서 수용가 선택, 해제 이벤트
            MapVM.SuyonggaMapDotSelectionChanged += (sender, e) =>
            {
                // Records the map selection. Cast is lazy, so an item that is not a
                // SuyonggaTotalInfoDtoViewModel throws only when SelectedTargetSuyonggaList is
                // enumerated, not here.
                SelectedSuyonggaCountByMap = e.SelectedItemCount;
                SelectedTargetSuyonggaList = e.SelectedItem.Cast<SuyonggaTotalInfoDtoViewModel>();  
                Console.WriteLine($"Suyongga SelectedtemCount >> {DisplaySuyonggaCount}");
            };
            
            // 조회조건 Viewmodel 화면에서 통신중계기,수용가 이벤트
            QueryParameterVM = new SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel(this);
            // A freshly created query parameter view model has all four filter groups reset to
            // NONE, which matches the state that a tab switch produces.
            QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter(QueryFilterGroupType.NONE);
            QueryParameterVM.QueryFilterByProjectVM.ResetFilter(QueryFilterGroupType.NONE);
            QueryParameterVM.QueryFilterByRemoteUnitVM.ResetFilter(QueryFilterGroupType.NONE);
            QueryParameterVM.QueryFilterByCancelVM.ResetFilter(QueryFilterGroupType.NONE);
            
            // 나의 소속 프로젝트 목록
            TargetProjectList = QueryParameterVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            
            // 단말기 데이터 Export 버튼 비활성화
            IsExcelExportEnabled = false;

            // 수용가 정보 리스트VM과 Columns VM 생성.
            if(SuyonggaTotalInfoListVM == null)
            {
                // Created only when no grid view model exists yet. The grid gets the constructor's
                // parentViewModel as its parent, not this instance. Each item's display name is
                // its SuyonggaTitle, and its category is its SuyonggaNumber, or an empty string
                // when that is null.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
                {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (SuyonggaTotalInfoDtoViewModel item) => item.SuyonggaInfo.SuyonggaTitle,
                GetItemCategoryDelegate = (SuyonggaTotalInfoDtoViewModel item) => item.SuyonggaInfo.SuyonggaNumber ?? "",
                PageQueryDelegate = MainVM.DataQuerySuyonggaRegisterManagementAsNew
                };
                // Row filter: a null row always passes. A blank or whitespace keyword lets every
                // row through. Otherwise the row passes when its title contains the keyword,
                // ignoring case, because both sides are lowered. For example, the keyword "Ab"
                // becomes "ab", and the title "CAB House" becomes "cab house", so the row is
                // shown.
                SuyonggaTotalInfoListVM.Filter = obj => {
                    if (obj != null)
                    {
                        // The keyword is read each time the filter runs, so a new SearchKeyword
                        // applies the next time the view is filtered, without the delegate being
                        // rebuilt.
                        var searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(searchKeyword))
                            return true;

                        searchKeyword = searchKeyword.ToLower();

                        return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword);
                    }

                    return true;
                }; 
                // The grid is initialized before the first load is requested. The event handlers
                // and the memo command are attached after this.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync(null);
                
                // 컨텍스트 메뉴(오른쪽클릭)_VM > 메모 보기(실행)
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;
                
                // 수용가 리스트가 로드되면 수용가 정보 조회 완료 이벤트
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);

                // 수용가 리스트가 로드될때
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                // 수용가 리스트에 수용가가 추가되었을때.
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                // 수용가 리스트에서 하나를 선택했을때.
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                // 수용가 리스트에서 체크버튼 클릭했을때.
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                // 수용가 리스트에서 여러개 선택했을때
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                // 수용가 리스트에서 더블클릭했을때.
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                // 수용가 리스트에서 북마크 상태변경됬을때(예 북마크 추가되었습니다 or 북마크가 해제되었습니다)
                WeakEventManager<ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);
                
                // 수용가 정보 리스트 첫번째 데이터 선택
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }
            
            // 그리드에 사용 될 컬럼 리스트
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.사업별수용가등록관리_신규등록);

            // 수용가 리스트(그리드)의 Column 목록 VM
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 450,
            };
        }

        /// <summary>
        /// Init-only and set in the constructor to the application-wide singleton. Everything else
        /// in the constructor reads from it, so it is assigned first.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Read by the SelectedTargetProject setter to decide whether a company-role user is
        /// narrowed to a real project.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        private int _selectedProjectId;
        /// <summary>
        /// When the project id changes, the new id goes to the query parameters, and both the
        /// map-selected targets and the target data are dropped, so targets from another project
        /// are never kept.
        /// </summary>
        public int SelectedProjectId { get => _selectedProjectId; set
        {
            if (SetProperty(ref _selectedProjectId, value))
            {
                // QueryParameterVM is used without a null check, so the constructor must create it
                // before any project selection happens.
                QueryParameterVM.SelectedProjectId = _selectedProjectId;

                SelectedTargetSuyonggaList = null;
                TargetDataVM = null;
            }
        }}

        private int _selectedProjectCompanyMapId;
        /// <summary>
        /// Same pattern as SelectedProjectId: the new company mapping id goes to the query
        /// parameters, and the stale target selection and target data are cleared.
        /// </summary>
        public int SelectedProjectCompanyMapId { get => _selectedProjectCompanyMapId; set
        {
            if (SetProperty(ref _selectedProjectCompanyMapId, value))
            {
                QueryParameterVM.SelectedProjectCompanyMapId = _selectedProjectCompanyMapId;
                
                SelectedTargetSuyonggaList = null;
                TargetDataVM = null;
            }
        }}

        /// <summary>
        /// The constructor fills this from the remote-unit filter's project tree, with the dummy
        /// "all" entries removed.
        /// </summary>
        private IEnumerable<TreeViewItemByProjectInfoViewModel> _targetProjectList;
        public IEnumerable<TreeViewItemByProjectInfoViewModel> TargetProjectList { get => _targetProjectList; set => SetProperty(ref _targetProjectList, value); }

        private TreeViewItemByProjectInfoViewModel? _selectedTargetProject;

        /// <summary>
        /// 프로젝트 선택시 컬랙션을 바인딩 할 회사 리스트와 
        /// 프로젝트가 변경되면 수행할 회사리스트의 첫번째 데이터 선택 처리
        /// </summary>
        public TreeViewItemByProjectInfoViewModel? SelectedTargetProject
        {
            get => _selectedTargetProject;
            set
            {
                // On a real change, this setter resolves the project id, fills CompanyList from
                // the node's children and selects the first company. In every branch it then
                // unchecks all grid rows through AllCheckToggleCommand with false.
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    // A non-null node is either a dummy "all" entry or a concrete project. The two
                    // are handled differently.
                    if (_selectedTargetProject != null)
                    {
                        // 선택된 프로젝트가 전체 프로젝트(더미)이거나 프로젝트에 대한 전체 회사(더미)일 경우
                        if (_selectedTargetProject.IsDummy || _selectedTargetProject.IsSelectAllDummy)
                        {
                            // A dummy "all" node has no single project, so the id becomes 0 and
                            // the company list is built from the dummy's child nodes.
                            SelectedProjectId = 0;
                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                            // When there are no companies, the mapping id goes back to 0 and the
                            // selection is cleared. This makes IsSelectedCompanyCompleted true.
                            if (CompanyList.IsNullOrEmpty()) // 전체 회사가 없을 경우 회사리스트 데이터 초기화
                            {
                                SelectedProjectCompanyMapId = 0;
                                SelectedCompany = null;
                            }
                            else // 전체 회사가 있을경우 선택된 회사의 첫번째 데이터 선택
                            {
                                // The mapping id is set before SelectedCompany, and it falls back
                                // to 0 when the first company or its payload is missing.
                                var firstCompany = CompanyList.FirstOrDefault();
                                SelectedProjectCompanyMapId = firstCompany?.Payload?.ProjectCompanyMapId ?? 0;
                                SelectedCompany = firstCompany; 
                            }

                            // 업체에서 실행된고 타입이 업체일 경우 처리(전체 프로젝트라도 업체인 나만에 할당 되어진 프로젝트 검색)
                            if (UserInfo.AsCompanyRole)
                            {
                                // A company-role user is moved from the "all" entry to the first
                                // real project that has a payload. For example, with [P1 with no
                                // payload, P2], P2's ProjectId is chosen. CompanyList stays as the
                                // dummy's children.
                                var firstProject = TargetProjectList.Where(i => i.Payload != null && !i.IsDummy && !i.IsSelectAllDummy).FirstOrDefault();
                                if(firstProject != null)
                                {
                                    // This overrides the 0 set above. Because the value changes,
                                    // the SelectedProjectId setter runs again and clears the
                                    // target data.
                                    SelectedProjectId = firstProject.Payload.ProjectId;
                                }
                            }
                        }
                        else
                        {
                            // A concrete project is expected to carry a Payload, because ProjectId
                            // is read from it without a null check.
                            SelectedProjectId = _selectedTargetProject.Payload.ProjectId;
                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                            // Same handling as the dummy branch: empty children reset the company
                            // selection, otherwise the first company and its mapping id are
                            // selected.
                            if (CompanyList.IsNullOrEmpty()) // 회사 목록 데이터가 없을경우 회사리스트 데이터 초기화
                            {
                                SelectedProjectCompanyMapId = 0;
                                SelectedCompany = null;
                            }
                            else // 있을 경우 첫번째 데이터 선택
                            {
                                var firstCompany = CompanyList.FirstOrDefault();
                                SelectedProjectCompanyMapId = firstCompany?.Payload?.ProjectCompanyMapId ?? 0;
                                SelectedCompany = firstCompany;
                            }
                        }
                    }
                    else
                    {
                        // With no project selected, the project id, the company list and the
                        // company are all cleared. SelectedProjectCompanyMapId keeps its current
                        // value.
                        SelectedProjectId = 0;
                        CompanyList = null;
                        SelectedCompany = null;
                    }
                    
                    // 프로젝트가 변경되면 수용가 리스트의 수용가 체크 해제
                    SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);
                }
            }
        }

        /// <summary>
        /// Replaced as a whole on each project change rather than edited in place.
        /// </summary>
        private IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> _companyList;
        /// <summary>
        /// 회사 목록 속성
        /// </summary>
        public IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> CompanyList { get => _companyList; set => SetProperty(ref _companyList, value); }

        private TreeViewItemByProjectCompanyInfoViewModel? _selectedCompany;
        /// <summary>
        /// 선택한 회사
        /// </summary>
        public TreeViewItemByProjectCompanyInfoViewModel? SelectedCompany
        {
            get => _selectedCompany;
            set
            {
                // Completion is recomputed only when the selected company actually changes.
                if(SetProperty(ref _selectedCompany, value))
                {
                    // A company with a payload is complete only when its ProgressStatus is 완료. Any
                    // other status gives false.
                    if(_selectedCompany != null && _selectedCompany.Payload != null )
                    {
                        if(_selectedCompany.Payload.ProgressStatus == ProgressStatus.완료)
                        {
                            IsSelectedCompanyCompleted = true;
                        }
                        else
                        {
                            IsSelectedCompanyCompleted = false;
                        }
                    }
                    else
                    {
                        // When there is no company, or the company has no payload, the value is
                        // true, the same as for a finished company.
                        IsSelectedCompanyCompleted = true;
                    }
                }
            }
        }

        private int _selectedTabIndex;
        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                if (SetProperty(ref _selectedTabIndex, value))
                {
                    // Tab indices 2 and 3 turn off the grid's pagination actions, and every other
                    // index turns them back on. For example, going from tab 1 to tab 2 disables
                    // paging, and going from tab 3 to tab 0 enables it again.
                    if (_selectedTabIndex == 2 || _selectedTabIndex == 3)
                    {
                        // The grid view model may not exist yet, so each branch checks for null
                        // first.
                        if (SuyonggaTotalInfoListVM != null)
                        {
                            SuyonggaTotalInfoListVM.IsPaginationActionEnabled = false;
                        }
                    }
                    else
                    {
                        if(SuyonggaTotalInfoListVM != null)
                        {
                            SuyonggaTotalInfoListVM.IsPaginationActionEnabled = true;
                        }                        
                    }
                }

            }
        }
        #endregion
        
        #region ExcelUpLoad

        private bool _isExcellUploadTabSelected = false;
        public bool IsExcellUploadTabSelected { get => _isExcellUploadTabSelected; set
        {
            // Switching to or from the Excel upload tab always removes the highlight from the
            // verify section.
            if (SetProperty(ref _isExcellUploadTabSelected, value))
            {
                IsVerifySectionHighlighted = false;
            }
        }}

        private bool _isProjectReRegisterTabSelected = false;
        public bool IsProjectReRegisterTabSelected { get => _isProjectReRegisterTabSelected; set
        {
            // Only stores the flag and notifies listeners. Nothing else depends on it in this
            // setter.
            SetProperty(ref _isProjectReRegisterTabSelected, value);
        }}
        
        private bool _isGisViewSelected = false;
        public bool IsGisViewSelected { get => _isGisViewSelected; set => SetProperty(ref _isGisViewSelected, value); }

        private QuarelixMapViewModel _mapVM;
        /// <summary>
        /// Assigned in the constructor from the main view model's map factory, and set up with no
        /// base function and the SUYONGGA_INFO legend.
        /// </summary>
        public QuarelixMapViewModel MapVM { get => _mapVM; set => SetProperty(ref _mapVM, value); }

        private SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Created in the constructor with this instance as its owner. The tab and selection
        /// setters write into it directly.
        /// </summary>
        public SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel QueryParameterVM { get => _queryParameterVM; set => SetProperty(ref _queryParameterVM, value); }

        private bool _isSelectedCompanyCompleted;
        public bool IsSelectedCompanyCompleted { get => _isSelectedCompanyCompleted; set
        {
            // The save and register commands are reached through their backing fields with ?., so
            // if they have not been created yet there is nothing to notify and no error occurs.
            if (SetProperty(ref _isSelectedCompanyCompleted, value))
            {
                _saveCommand?.NotifyCanExecuteChanged();
                _registerCommand?.NotifyCanExecuteChanged();
            }
        }}

        private int _queryResultSuyonggaCount;
        public int QueryResultSuyonggaCount { get => _queryResultSuyonggaCount; set => SetProperty(ref _queryResultSuyonggaCount, value); }

        private LabelValueItemViewModel _queryResultSuyonggaCountLabel;
        /// <summary>
        /// Builds a new label object on every read, using the current QueryResultSuyonggaCount,
        /// with 건 as the unit text.
        /// </summary>
        public LabelValueItemViewModel QueryResultSuyonggaCountLabel => new LabelValueItemViewModel(common_QueryResult, $"{QueryResultSuyonggaCount}", QueryResultSuyonggaCount, null, "건", false, false, false, true);

        private int _displaySuyonggaCount;
        public int DisplaySuyonggaCount { get => _displaySuyonggaCount; set
        {
            // The label change is raised even when SetProperty finds the value unchanged, because
            // that call sits outside any check.
            SetProperty(ref _displaySuyonggaCount, value);
            OnPropertiesChanged(new[] { nameof(DisplaySuyonggaCountLabel) });
        }}

        private LabelValueItemViewModel _displaySuyonggaCountLabel;
        /// <summary>
        /// Built fresh on each read from DisplaySuyonggaCount, which the map viewport event keeps
        /// up to date.
        /// </summary>
        public LabelValueItemViewModel DisplaySuyonggaCountLabel => new LabelValueItemViewModel(common_DisplayOnScreen, $"{DisplaySuyonggaCount}", DisplaySuyonggaCount, null, "건", false, false, false, true);

        private int _selectedSuyonggaCountByMap;
        /// <summary>
        /// Set from the map selection event to the number of selected map items.
        /// </summary>
        public int SelectedSuyonggaCountByMap { get => _selectedSuyonggaCountByMap; set => SetProperty(ref _selectedSuyonggaCountByMap, value); }

        private int _selectedSuyonggaCountByList;
        public int SelectedSuyonggaCountByList { get => _selectedSuyonggaCountByList; set
        {
            // As with DisplaySuyonggaCount, SelectSuyonggaCountLabel is notified on every set,
            // whether or not the value changed.
            SetProperty(ref _selectedSuyonggaCountByList, value);
            OnPropertiesChanged(new[] { nameof(SelectSuyonggaCountLabel) });
        }}

        private LabelValueItemViewModel _selectSuyonggaCountLabel;
        /// <summary>
        /// The label's value comes from SelectedSuyonggaCountByMap.
        /// </summary>
        public LabelValueItemViewModel SelectSuyonggaCountLabel => new LabelValueItemViewModel(common_Select, $"{SelectedSuyonggaCountByMap}", SelectedSuyonggaCountByMap, null, "건", false, false, false, true);

        /// <summary>
        /// Enable flags for the row action buttons. They all start as false.
        /// </summary>
        private bool _isRegisterMemoEnabled = false;
        private bool _isRegisterASEnabled = false;
        private bool _isInstallDoneManagementEnabled = false;
        private bool _isInstallChangeManagementEnabled = false;
        private bool _isRemoteUnitDumpAsNotAvailableEnabled = false;
        private bool _isRemoteUnitDumpAsLostEnabled = false;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled = false;
        private bool _isShowMemoEnabled = false;

        /// <summary>
        /// The paged suyongga grid view model. The constructor creates it only when it is still
        /// null.
        /// </summary>
        private ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;

        private bool _hasSingleSuyongga;
        private PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel>? _lastPageQueryParam;
        /// <summary>
        /// Created at declaration with a null parent, so this field is never null from the start.
        /// </summary>
        private SuyonggaUploadResultInfoDtoViewModel _uploadResultInfo = new SuyonggaUploadResultInfoDtoViewModel(null);
        private IEnumerable<DataColumnType>? _checkedDataGridColumnTypeList;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _targetSuyonggaList;
        private bool _isTargetSuyonggaListValid;
        /// <summary>
        /// Starts as null.
        /// </summary>
        private string _selectedExcelFilePath = null;
        private bool _isVerifySectionHighlighted = false;
        private bool _isUploadFinished = false;
        
        /// <summary>
        /// 수용가 리스트(그리드)의 Column 목록 표시 여부
        /// </summary>
        private bool _columnSelectorVisible = false;
        /// <summary>
        /// Starts as true, but the constructor sets IsExcelExportEnabled to false.
        /// </summary>
        private bool _isExcelExportEnabled = true;
        /// <summary>
        /// Starts as true.
        /// </summary>
        private bool _isExcludeDisposedFaucet = true;
        private string? _toolTipByCalibrationCodeAnomaly = null;

        #endregion

        #region Overall

        private InstallStatusSummaryByProjectDtoViewModel _installStatusByProject;
        /// <summary>
        /// Property-changed events are raised only when a new summary object is assigned, not when
        /// its contents change.
        /// </summary>
        public InstallStatusSummaryByProjectDtoViewModel InstallStatusByProject { get => _installStatusByProject; set => SetProperty(ref _installStatusByProject, value); }

        private InstallStatusSummaryByProjectCompanyDtoViewModel _installStatusByProjectCompany;
        public InstallStatusSummaryByProjectCompanyDtoViewModel InstallStatusByProjectCompany { get => _installStatusByProjectCompany; set => SetProperty(ref _installStatusByProjectCompany, value); }

        private ServerCode _customerSite;
        /// <summary>
        /// Both site fields are filled once in the constructor from the main view model.
        /// </summary>
        public ServerCode CustomerSite { get => _customerSite; set => SetProperty(ref _customerSite, value); }

        private string _customerSiteName;
        public string CustomerSiteName { get => _customerSiteName; set => SetProperty(ref _customerSiteName, value); }

        private bool _asCompanyRole;
        /// <summary>
        /// A separate flag from UserInfo.AsCompanyRole. The project selection logic reads only
        /// UserInfo.AsCompanyRole.
        /// </summary>
        public bool AsCompanyRole { get => _asCompanyRole; set => SetProperty(ref _asCompanyRole, value); }
        #endregion

        #region filter

        /// <summary>
        /// Stores the filter group value.
        /// </summary>
        private QueryFilterGroupType _queryFilterGroup;

        #endregion 필터 변수, features

        #region dialog open close

        /// <summary>
        /// Backing flags for the bookmark group popup and for the case where a bookmark change only
        /// removes items.
        /// </summary>
        private bool _showBookMarkGroupPopup;
        private bool _hasOnlyRemoveItems;
        
        // 관심수용가 추가/ 해제 리스트
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        /// <summary>
        /// Suyongga queued for bookmark removal. The field above it holds the suyongga queued for
        /// addition.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        
        #endregion
    }
