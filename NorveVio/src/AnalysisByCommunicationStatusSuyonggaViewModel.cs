using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using System.Windows.Input;
using System.Windows.Media;
 
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace NorveVio
{
    /// <summary>
    /// 「 통신현황수용가별분석」에 대한 클래스형 정의입니다.
    /// </summary>		
    /// 
    public class AnalysisByCommunicationStatusSuyonggaViewModel : DialogViewModel
    {
        #region << protected / private 멤버 변수 선언 >>

        private SubPanelViewModel _subPanelVM;
        private CommunicationManagementSidePanelViewModel _sidePanelVM;

        private bool _isShowMemoEnabled;
        private bool _isRegisterMemoEnabled;

        private bool _isRegisterASEnabled;

        private ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;

        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        private bool _hasSingleSuyongga;

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedTargetSuyonggaList;
        private int _selectedSuyonggaCountByList;

        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible;

        private bool _showBookMarkGroupPopup = false;
        private bool _hasOnlyRemoveItems = false;

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

        // LastPageQueryItemViewModel 여기에 저장해두었다가.
        // ItemLoaded시마다 PageQueryCommand 수행시 전달하여 리스트항목갱신
        private PaginationQueryItemViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel> _lastPageQueryParam;

        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        private AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel _queryParameterVM;

        private SeriesChartViewModel _commStatusAnalysisByDayChartVM;

        private QuarelixObservableCollection<SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>> _backupItems;

        List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        #endregion

        #region << 사용자 정의 이벤트 선언 / 정의 >>

        #endregion

        #region << 생성자에 대한 정의 >>

        /// <summary>
        /// 주 생성자입니다.
        /// </summary>
        /// 
        public AnalysisByCommunicationStatusSuyonggaViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신현황수용가별현황분석  VM";

            TitleText = MenuType.통신현황수용가별현황분석.GetDisplayAttributeInfo(DisplayAttrType.NAME);

            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            // 20230626 추가 : 조회조건 전역 사용하기 위한 QueryParameterViewModel 초기화 코드 추가
            this.QueryParameterVM = new AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel(this)
            {
                QueryCommand = this.QueryCommand,
                ExcelExportCommand = this.ExcelExportCommand,
            };

            // SubPanelInfoViewModel 인스턴스 생성 및 초기화
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true
            };

            if (this.SuyonggaTotalInfoListVM == null)
            {
                this.SuyonggaTotalInfoListVM = new ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,

                    // ItemsControlViewModel 초기화 코드 추가
                    GetItemDisplayNameDelegate = (item) => { return item.SuyonggaInfo?.SuyonggaTitle; },
                    GetItemCategoryDelegate = (item) => { return item.SuyonggaInfo?.SuyonggaNumber ?? ""; },

                    BindingPath = "Payload.CommHistoryList",
                    PageQueryDelegate = this.MainVM.DataQueryAnalysisByCommunicationStatusSuyongga
                };

                //3.2 . 필터
                this.SuyonggaTotalInfoListVM.Filter = new Predicate<SuyonggaTotalInfoDtoViewModel>(
                        obj =>
                        {
                            if (obj is SuyonggaTotalInfoDtoViewModel item)
                            {
                                var searchKeyword = this.SuyonggaTotalInfoListVM.SearchKeyword;

                                if (string.IsNullOrWhiteSpace(searchKeyword))
                                {
                                    return true;
                                }
                                else
                                {
                                    searchKeyword = searchKeyword.ToLower();

                                    // Matching ignores case because both sides are lowercased, and
                                    // it only looks at the customer title. It assumes SuyonggaInfo
                                    // and its title are not null.
                                    return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword);
                                }
                            }

                            return true;
                        });

                // InitiaizeVM -> LoadAsync 순으로 호출 필요 (InitiaizeVM에서 멤버들 초기화 수행)
                this.SuyonggaTotalInfoListVM.InitiaizeVM();
                this.SuyonggaTotalInfoListVM.LoadAsync();

                WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded); // 리스트항목이 바와되었을때...
                WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);

                WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);

                WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

                WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // This takes the initial selection from the list, which may be null before any
                // data arrives.
                this.SelectedSuyongga = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;

                // 초기화 : 동적 컬럼 0으로...
                this.SuyonggaTotalInfoListVM.FrozenColumnCount = 0;
            }

            // The column filter list is built after the main list so the column selector can
            // attach to it.
            this.DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.통신현황수용가별현황분석);

            // ColumnSelectorViewModel 인스턴스 생성 및 초기화
            this.ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = this.DataGridColumnFilterListVM, // 항목에 대한 필터링 ListView 적용
                ColumnSelectorHeight = 450,
            };
        }

        #endregion

        #region << 속성 정의 >>

        public ViewModelMain MainVM { get; set; }

        // 사용자 정보
        public UserItemInfo UserInfo { get; set; }

        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => base.SetProperty(ref _subPanelVM, value);
        }

        public CommunicationManagementSidePanelViewModel SidePanelVM
        {
            get => _sidePanelVM;
            set
            {
                var oldSidePanelVM = _sidePanelVM;

                if (base.SetProperty(ref _sidePanelVM, value))
                {
                    if (this._sidePanelVM != null)
                    {
                        // The handler is attached to each new side panel's filter. The old panel's
                        // handler is removed only when the value is set to null.
                        this._sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                    }
                    else
                    {
                        oldSidePanelVM?.TargetFilterVM?.RemoveCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                    }
                }
            }
        }

        private async void TargetFilterVM_CheckedItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LogUtil.AddLog("TargetFilterVM_CheckedItemCollectionChanged");

            // TargetFilter is always updated, but TargetIdList changes only when the checked items
            // match the selected filter type. Otherwise the previous ids are kept.
            if (!this.SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
            {
                this.QueryParameterVM.TargetFilter = this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType;

                switch (this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
                {
                    case TargetFilterType.사업_단말기업체:
                        var checked携带通信事業者s = this.SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!checked携带通信事業者s.IsNullOrEmpty())
                        {
                            this.QueryParameterVM.TargetIdList = checked携带通信事業者s.Select(i => i.Payload.ProjectCompanyMapId);
                        }
                        break;

                    case TargetFilterType.사업소_검침원:
                        var checkedMeterMans = this.SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                        if (!checkedMeterMans.IsNullOrEmpty())
                        {
                            this.QueryParameterVM.TargetIdList = checkedMeterMans.Select(i => i.Payload.MeterManId);
                        }
                        break;

                    case TargetFilterType.사업소_블록:
                        var checkedDongs = this.SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();
                        if (!checkedDongs.IsNullOrEmpty())
                        {
                            this.QueryParameterVM.TargetIdList = checkedDongs.Select(i => i.Payload.BlockId);
                        }
                        break;

                    case TargetFilterType.업체_통신타입:
                        var checkedISPs = this.SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                        if (!checkedISPs.IsNullOrEmpty())
                        {
                            this.QueryParameterVM.TargetIdList = checkedISPs.Select(i => i.Payload.CompanyTypeId);
                        }
                        break;
                }
            }
            else
            {
                this.QueryParameterVM.TargetFilter = this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                // With nothing checked, the query runs with an empty id list for the selected
                // filter type.
                this.QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
            }
        }

        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => base.SetProperty(ref _isShowMemoEnabled, value);
        }

        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => base.SetProperty(ref _isRegisterMemoEnabled, value);
        }

        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => base.SetProperty(ref _isRegisterASEnabled, value);
        }

        public ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => base.SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                //2352320 요중계 or 1개인 경우
                if (this.HasSingleSuyongga == true)
                {
                    // When the list holds exactly one item, the getter replaces the stored
                    // selection with the first raw item, so the value read can differ from the
                    // last one set.
                    _selectedSuyongga = this.SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _selectedSuyongga;
            }
            set => base.SetProperty(ref _selectedSuyongga, value);
        }

        public bool HasSingleSuyongga
        {
            get
            {
                // This is recomputed from the current item count on every read, so the backing
                // field only caches the last answer and is not a stable flag.
                _hasSingleSuyongga = this.SuyonggaTotalInfoListVM.Items.Count == 1;

                return _hasSingleSuyongga;
            }
        }

        public bool HasNoSuyongga => this.SuyonggaTotalInfoListVM.Items.Count <= 0;

        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SelectedTargetSuyonggaList
        {
            get => _selectedTargetSuyonggaList;
            set
            {
                if (base.SetProperty(ref _selectedTargetSuyonggaList, value))
                {
                    if (_selectedTargetSuyonggaList.IsNullOrEmpty())
                    {
                        this.SelectedSuyonggaCountByList = 0;
                    }
                    else
                    {
                        this.SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
                    }
                }
            }
        }

        public int SelectedSuyonggaCountByList
        {
            get => _selectedSuyonggaCountByList;
            set => base.SetProperty(ref _selectedSuyonggaCountByList, value);
        }

        // 항목에 대한 컬럼 셀렉터
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => base.SetProperty(ref _columnSelectorVM, value);
        }

        // 컬럼 셀렉터 창 Visible
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => base.SetProperty(ref _columnSelectorVisible, value);
        }

        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => base.SetProperty(ref _showBookMarkGroupPopup, value);
        }

        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => base.SetProperty(ref _hasOnlyRemoveItems, value);
        }

        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    if (this._suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        this.ShowBookMarkGroupPopup = false;
                    }
                    else
                    {
                        this.ShowBookMarkGroupPopup = true;
                    }
                }
            }
        }

        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (this._suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        this.HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // This depends on ShowBookMarkGroupPopup already being current.
                        // BookMarkStatusChanged assigns the add list before the remove list for
                        // that reason; it is true only when there are removals and no additions.
                        this.HasOnlyRemoveItems = !this.ShowBookMarkGroupPopup;
                    }
                }
            }
        }

        // 페이지 쿼리을 수행후 반환값 보존
        public PaginationQueryItemViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => base.SetProperty(ref _lastPageQueryParam, value);
        }

        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => base.SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => base.SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        /// <summary>
        /// 조회조건 속성값입니다.
        /// </summary>		
        public AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => base.SetProperty(ref _queryParameterVM, value);
        }

        // 통신현황 수용가별 일일현황
        public SeriesChartViewModel CommStatusAnalysisByDayChartVM
        {
            get => _commStatusAnalysisByDayChartVM;
            set => base.SetProperty(ref _commStatusAnalysisByDayChartVM, value);
        }

        /// <summary>
        /// // 더블클릭시 CollectionView.ItemsLoaded가 발생하여 item collection refresh -> ctrl를 누르지 않았기 때문에 하나의 아이템만 Checked됨
        /// </summary>
        public QuarelixObservableCollection<SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>> BackupItems
        {
            get => _backupItems;
            set => base.SetProperty(ref _backupItems, value);
        }

        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => base.SetProperty(ref _dics, value);
        }

        #endregion

        #region << Command 속성 정의 >>

        /// <summary>
        /// 조회 명령에 대한 property 입니다.
        /// </summary>		
        private ICommand? _queryCommand;
        /// <summary>
        /// 조회 명령입니다.
        /// </summary>	
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        /// <summary>
        /// 컬럼선택명령에 대한 property 입니다.
        /// </summary>		
        private ICommand? _selectColumnCommand;
        /// <summary>
        /// 컬럼선택명령입니다.
        /// </summary>	
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));

        /// <summary>
        /// 메모확인에 대한 property 입니다.
        /// </summary>		
        private ICommand? _showMemoCommand;
        /// <summary>
        /// 메모확인 명령입니다.
        /// </summary>	
        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));

        /// <summary>
        /// 관심수용가적용에 대한 property 입니다.
        /// </summary>		
        private RelayCommand<object>? _applyInterestSuyonggaCommand;
        /// <summary>
        /// 관심수용가적용 명령입니다.
        /// </summary>	
        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

        /// <summary>
        /// 엑셀내보내기에 대한 property 입니다.
        /// </summary>		
        private ICommand? _excelExportCommand;
        /// <summary>
        /// 엑셀내보내기 명령입니다.
        /// </summary>	
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        /// <summary>
        /// 메모등록에 대한 property 입니다.
        /// </summary>		
        private ICommand? _registerMemoCommand;
        /// <summary>
        /// 메모등록 명령입니다.
        /// </summary>	
        public ICommand RegisterMemoCommand => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));

        /// <summary>
        /// AS등록에 대한 property 입니다.
        /// </summary>		
        private ICommand? _registerASCommand;
        /// <summary>
        /// AS등록 명령입니다.
        /// </summary>	
        public ICommand RegisterASCommand => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));

        /// <summary>
        /// 통신원본분석에 대한 property 입니다.
        /// </summary>		
        private ICommand? _originalCommunicationAnalysisCommand;
        /// <summary>
        /// 통신원본분석 명령입니다.
        /// </summary>	
        public ICommand OriginalCommunicationAnalysisCommand => _originalCommunicationAnalysisCommand ?? (_originalCommunicationAnalysisCommand = new RelayCommand<object>(OnOriginalCommunicationAnalysis, CanOriginalCommunicationAnalysis));

        /// <summary>
        /// 통신시험에 대한 property 입니다.
        /// </summary>		
        private ICommand? _communicationTestCommand;
        /// <summary>
        /// 통신시험 명령입니다.
        /// </summary>	
        public ICommand CommunicationTestCommand => _communicationTestCommand ?? (_communicationTestCommand = new RelayCommand<object>(OnCommunicationTest, CanCommunicationTest));


        /// <summary>
        /// 수용가별통신이력에 대한 property 입니다.
        /// </summary>		
        private ICommand? _communicationHistoryBySuyonggaCommand;
        /// <summary>
        /// 수용가별통신이력 명령입니다.
        /// </summary>	
        public ICommand CommunicationHistoryBySuyonggaCommand => _communicationHistoryBySuyonggaCommand ?? (_communicationHistoryBySuyonggaCommand = new RelayCommand<object>(OnCommunicationHistoryBySuyongga, CanCommunicationHistoryBySuyongga));

        #endregion

        #region << Command 관련 메서드 >>
        
        // 항목선택 ( 데이터 그리드 컬럼 보이기 숨기기 )

        private bool CanSelectColumn(object obj)
        {
            return true;
        }

        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!this.CanSelectColumn(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={this.ColumnSelectorVisible}");

                this.ColumnSelectorVisible = !this.ColumnSelectorVisible;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // 조회
        public bool CanQuery(object? obj)
        {
            return true;
        }

        public async void OnQuery(object? obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}");

                await QueryAsync(this.QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // 관심수용가 저장
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (this.IsDirty)
            {
                return true;
            }

            return false;
        }

        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string? errorLog = null;

                // A removal-only batch is deleted straight away through the server and returns
                // here. Any addition goes through the group registration menu below instead.
                if (this.HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {this.SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        var waiting = await MainVM.FundamentalDataSaveInterestGroupItem(this.SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                        var result = waiting.QueryResult;

                        if (result.IsSuccess)
                        {
                            var successList = waiting.ResultData.SuccessList;
                            var failList = waiting.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // Both the bookmark menu and this screen are told to reload, so the
                            // removed bookmarks show up here at once.
                            this.MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
                            {
                                    MenuType.관심그룹,
                                    MenuType.통신현황수용가별현황분석 // 해당 메뉴 바로 반영되도록 조치
                            }));
                        }
                        else
                        {
                            errorLog = $"{waiting.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";

                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            // The alert is marshalled with BeginInvoke because this lambda runs
                            // inside the progress action, which may not be on the UI thread.
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }

                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }, Res.common_BookmarkSuyongga);
                    return;
                }

                if (this.ShowBookMarkGroupPopup)
                {
                    // Additions and removals go to the group registration menu together. An empty
                    // union throws, and the outer catch only logs it.
                    var bookmarkTargetItems = this.SuyonggaInfoListToBookmarkAdd.Union(this.SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.관심그룹, bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // 메모확인
        private bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfos && !suyonggaTotalInfos.IsNullOrEmpty())
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel)
            {
                return true;
            }

            return false;
        }

        private async void OnShowMemo(object? obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfos && !suyonggaTotalInfos.IsNullOrEmpty())
                {
                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // Memo view, original analysis, test and history each accept exactly one
                    // checked row.
                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var row = this.SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                    // If the checked row has no valid memo, a toast is shown instead of opening
                    // the memo screen.
                    if (row.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: row);
                    }
                    else
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                    }

                    return;
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel suyongga)
                {
                    if (suyongga.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyongga);
                    }
                    else
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                    }
                    return;
                }

                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // 엑셀내보내기
        private bool CanExcelExport(object obj)
        {
            return true;
        }

        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // The export buffer is replaced on every run so rows from an earlier export are
                // not carried over.
                dics = new List<Dictionary<string, string>>();

                IsBusy = true;

                var dialogResult = DialogManager.ConfirmAlt(Overlay
                        , Localization.Res.app_ExcelExportTypeQuestion
                        , isDefault: false, altButtonTextList: new List<string> { "현재", "전체", "취소" }
                        );
                // This branch exports only the rows currently loaded in the list, not the full
                // server result.
                if (dialogResult.Value == DialogReturnType.OK)
                {
                    // 엑셀 저장경로 SELECT
                    var filepath = UtilExcel.OpenExcelSaveDialog("수용가별현황분석");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        await Task.Run(() =>
                        {
                            // Only the current page of loaded items is walked here, so the output
                            // matches what the grid shows.
                            foreach (var row in this.SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> d = new();

                                //디스플레이 되는 항목 기준으로..Dictionary 등록
                                if (this.ColumnSelectorVM != null)
                                {
                                    // Only columns checked in the column selector are written, in
                                    // the selector's order. Fixed columns are added after by
                                    // FixColumnAdd.
                                    d.AddRange(this.ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }

                                ExcelConvertManager.FixColumnAdd(MenuType.통신현황수용가별현황분석, d, row);

                                dics.Add(d);
                            }
                        });

                        DataTable dt = UtilExcel.ConvertToDataTable(dics);

                        var querydic = new Dictionary<string, string>();
                        // The sheet header records the query period as start and end dates in
                        // yyyy-MM-dd, taken from the current filter item.
                        querydic.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));

                        UtilExcel.PagingExcelExport(filepath, "수용가별현황분석", querydic, dt);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");

                    });
                }
                else if (dialogResult.Value == DialogReturnType.APPLY)
                {
                    // 엑셀 저장경로 SELECT
                    var filepath = UtilExcel.OpenExcelSaveDialog("수용가별현황분석");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Begin}");

                        int pageSize = 500;
                        int totalElementsCnt = SuyonggaTotalInfoListVM.TotalItemsCount;
                        // This is the number of pages for the full export, rounded up. For
                        // example, 1234 items at 500 per page gives 2.468, which becomes 3 pages.
                        // With 0 items the range is empty, so no page is queried and an empty
                        // table is written.
                        int totalpage = (int)Math.Ceiling((double)totalElementsCnt / pageSize);
                        IEnumerable<int> pageList = Enumerable.Range(1, totalpage);

                        foreach (var i in pageList)
                        {
                            // Page numbers start at 1 with 500 rows per page. This must match
                            // pageSize above, or rows will be skipped or repeated.
                            var param = new PaginationQueryItemViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, i, 500, this.QueryParameterVM);
                            param.AsAsync = true;

                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");

                            var result = await MainVM.DataQueryAnalysisByCommunicationStatusSuyongga(param);
                            if (result.QueryResult.IsSuccess)
                            {
                                var listalldata = result.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: { DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                if (!listalldata.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in listalldata)
                                        {
                                            Dictionary<string, string> d = new();

                                            if (this.ColumnSelectorVM != null)
                                            {
                                                d.AddRange(this.ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }

                                            ExcelConvertManager.FixColumnAdd(MenuType.통신현황수용가별현황분석, d, row);

                                            dics.Add(d);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errorLog}"));
                                return;
                            }

                            // There is a short pause between page requests before the next one is
                            // sent.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");

                        await Task.Delay(10);

                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "수용가별현황분석");
                    });

                }


            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                IsBusy = false;
            }
        }

        // 메모등록
        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfos && !suyonggaTotalInfos.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnRegisterMemo(object? obj)
        {
            try
            {
                if (!CanRegisterMemo(obj))
                {
                    return;
                }

                LogUtil.AddLog($"메모등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfos)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: suyonggaTotalInfos);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        // AS접수
        private bool CanRegisterAS(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfos && !suyonggaTotalInfos.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnRegisterAS(object? obj)
        {
            try
            {
                if (!CanRegisterAS(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS접수등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfos)
                {
                    if (suyonggaTotalInfos.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // suyonggaTotalInfos.First() <- 현재값이 선택되서 넘어오는 값.
                    var payLoad = (suyonggaTotalInfos, EditModeType.NEW);

                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: payLoad);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // 원본통신분석
        private bool CanOriginalCommunicationAnalysis(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfos && !suyonggaTotalInfos.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnOriginalCommunicationAnalysis(object? obj)
        {
            try
            {
                if (!CanOriginalCommunicationAnalysis(obj))
                {
                    return;
                }

                if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    this.MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var row = this.SuyonggaTotalInfoListVM.CheckedRawItems.First();

                LogUtil.AddLog($"통신원본 분석: obj={obj}");

#pragma warning disable CS8601 // Possible null reference assignment.
                await Overlay.RequestMenu(MenuType.통신원본분석, this, loadParam: row);
#pragma warning restore CS8601 // Possible null reference assignment.

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        // 통신시험
        private bool CanCommunicationTest(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfos && !suyonggaTotalInfos.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnCommunicationTest(object? obj)
        {
            try
            {
                if (!CanCommunicationTest(obj))
                {
                    return;
                }


                if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var row = this.SuyonggaTotalInfoListVM.CheckedRawItems.First();

                LogUtil.AddLog($"통신원본 분석: obj={obj}");

                await Overlay.RequestMenu(MenuType.통신시험, loadParam: row);


            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // 수용가별통신이력
        private bool CanCommunicationHistoryBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfos && !suyonggaTotalInfos.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnCommunicationHistoryBySuyongga(object? obj)
        {
            try
            {
                if (!CanCommunicationHistoryBySuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 수용가별 통신이력: obj={obj}");

                if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    this.MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }


                // The history screen needs a selected customer as well as exactly one checked row.
                if (this.SelectedSuyongga is not null)
                {
                    var row = this.SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                    var payLoad = new OverallBySuyonggaQueryParameterDtoViewModel()
                    {
                        SuyonggaTotalInfoList = this.SuyonggaTotalInfoListVM.RawItems, // 현재 조회중인 Source
                        SelectedSuyonggaInfo = this.SelectedSuyongga
                    };

                    var baseQueryParamVM = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                    // Only the start and end dates are copied from the current query filter. The
                    // other constructor values are passed as they stand.
                    payLoad.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                    {
                        StartDate = baseQueryParamVM.StartDate,
                        EndDate = baseQueryParamVM.EndDate
                    };

                    await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: payLoad);
                }
                else
                {
                    this.MainVM.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region << Command method 정의 >>

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj);

            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: base.ManualLinkUrl);
        }

        #endregion

        #region << Public / internal 메서드 정의 >>

        // 선언한 ViewModel 인스턴스 초기화 코드 정의
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

            List<ManagementCategoryFilterViewModel> managementCategoryFilterViewModels =
                new List<ManagementCategoryFilterViewModel>
                {
                    new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea)
                    {

                    },
                    new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCommunicationType)
                    {
                    },
                    new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByBlock)
                    {
                    },
                    new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByMeterMan)
                    {

                    }
                };

            var targetfiltersource = MainVM.HierarchicalCustomerInfoDeepCopy();

            var sidePanelVM = new CommunicationManagementSidePanelViewModel(managementCategoryFilterViewModels, this)
            {
                TargetFilterVM = targetfiltersource,
                IsSidePanelAlarmSectionVisible = false, // 알람 Hide
                IsSidePaneToggleVisible = true
            }; // 부모ViewModel도 인입

            sidePanelVM.InitiaizeVM();

            this.SidePanelVM = sidePanelVM;

            if (this.SidePanelVM != null && this.SidePanelVM.TargetFilterVM != null)
            {
                this.SidePanelVM.TargetFilterVM.ExpandAllTreeItems(null); // 2345361

                this.SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();

                List<TargetFilterType> tagetfilerList = null;

                // Company-role users are offered only the carrier-based filters. Other users also
                // get meter reader and block filters.
                if (this.UserInfo.AsCompanyRole == true)
                {
                    tagetfilerList = new List<TargetFilterType> {
                TargetFilterType.사업_단말기업체,
                TargetFilterType.업체_통신타입,
                };
                }
                else
                {
                    tagetfilerList = new List<TargetFilterType> {
                TargetFilterType.사업소_검침원,
                TargetFilterType.사업소_블록,
                TargetFilterType.사업_단말기업체,
                TargetFilterType.업체_통신타입,
                };
                }
                this.SidePanelVM.TargetFilterVM.TargetFilterTypeList = tagetfilerList;

                //2358304 대모드 통신사업자 검침원이 추가/제거 되었을 때 필터링이 같이 사라짐
                if (this.SidePanelVM.TargetFilterVM.TargetFilterTypeList.Contains(MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType))
                {
                    this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType = MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType;
                }
                else
                {
                    this.SidePanelVM.TargetFilterVM.SelectedTargetFilterType = this.SidePanelVM.TargetFilterVM.TargetFilterTypeList.FirstOrDefault();
                }

                // Multiple carrier nodes may be checked at once on this screen.
                this.SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;
            }
        }

        /// <summary>
        /// 초기화 로딩 작업
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        // Loaded이벤트 발생후 특정로직을 처리할때 사용 (적용된 로직에서는 Loaded이벤트발생후 바로 ReloadAsync 형태로 사용하지만...)
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(this.LoadParam, caller);
        }

        // 현재 사용자 화면의 Messaging Request 등 실시간 Messaging과 관련된 등록작업 (ex. LiveMessageReceive 처리기)
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            this.MessagingService = MessagingManager.Instance;
        }

        // Application 종료시점 객체 disposed
        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed so the list event handlers are removed first.
            this.Dispose();

            base.Destroyed();
        }

        #region << 비동기 작업 VM별 정의 >>

        /// <summary>
        /// 통신현황 수용가별 조회
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel loadParamValue)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Begin}");

                        if (this.SuyonggaTotalInfoListVM != null)
                        {
                            var currentPageIndex = this.SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var totalPagesCount = this.SuyonggaTotalInfoListVM.TotalPagesCount;
                            var pageQueryDelegateParameter = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }

                        // Each query restarts at page 1 with 100 rows per page. The parameter is
                        // kept so later page moves can reuse the same conditions.
                        this.LastPageQueryParam = new PaginationQueryItemViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, this.QueryParameterVM);

                        // Because of AsAsync = false, the page query runs synchronously inside
                        // Task.Run below, so the progress overlay stays up until it finishes.
                        this.LastPageQueryParam.AsAsync = false;

                        await Task.Run(() =>
                        {
                            this.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report($"{Res.common_End}");
                    }
                    , Res.common_OnQuery);
                }
                else
                {
                    var errMsg = $"loadParam type mismatch: {loadParam}";

                    if (string.IsNullOrWhiteSpace(this.LogStr))
                    {
                        this.LogStr = errMsg;
                    }
                    else
                    {
                        this.LogStr += "\r\n" + "---------------" + "\r\n" + errMsg;
                    }
                }

                // LogStr collects errors from the branch above, and any collected text is shown
                // once as an alert. The finally block clears it so the next query starts empty.
                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
            finally
            {
                this.LogStr = "";
                this.IsBusy = false;
            }
        }

        // HeaderItems 가공-2350313
        public static IEnumerable<object> MakeDataItemDateTimeHeader(IEnumerable<CommunicationHistoryTotalDtoViewModel> source)
        {
            if (source.IsNullOrEmpty())
            {
                LogUtil.AddLog("source is NULL", LogType.ERROR);

                // An empty source also throws, not just null, so callers must check that history
                // exists first. ItemsLoaded does this with commList.Any().
                throw new ArgumentNullException(nameof(source));
            }

            List<object> result = new List<object>();

            IEnumerable<DateTime> datetimes = source
                .Select(i => i.BaseDateTime);

            if (!datetimes.IsNullOrEmpty())
            {
                foreach (var item in datetimes)
                {
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// 차트 초기화 코드 -> 2분의1 chart를 의미
        /// </summary>
        public SeriesChartViewModel SeriseChartInit(object param)
        {
            var result = new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS, SeriseChartToolTipType.BASE_KEYVALUE)
            {
                ChartTitle = "",
            };

            if (param is SuyonggaTotalInfoDtoViewModel suyonggaTotalInfoTableItem)
            {
                result.ClearAxesX();
                result.ClearAxesY();

                //2358303 0xxt일경우 시:분으로 표시
                result.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "dd일", "HH시mm분");
                // The Y axis is logarithmic and the values are shown as percentages. A success
                // rate of 0 cannot be placed on a log scale.
                result.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRxMeterRate", "", "###0'%'", "HH시mm분ss초", Visibility.Visible);
                result.ClearRenderableSeriesVM();

                // An item with no history gets back a chart with axes but no series.
                if (suyonggaTotalInfoTableItem.CommHistoryList.IsNullOrEmpty())
                {
                    return result;
                }

                // History is sorted by time once, and every series takes its X values from this
                // same sequence so the three curves line up point for point.
                var source = suyonggaTotalInfoTableItem.CommHistoryList.OrderBy(i => i.BaseDateTime);

                IEnumerable<DateTime> xAxisItemBaseDateTimes = source.Select(i => i.BaseDateTime);
                IEnumerable<double> gumchimSuccessRates = source.Select(i => i.GumchimSuccessRate);
                IEnumerable<double> reveiveSuccessRates = source.Select(i => i.ReceiveSuccessRate);
                IEnumerable<double> commicationSuccessRates = source.Select(i => i.CommunicationSuccessRate);

                IEnumerable<ToolTipMetadata?> metadata =
                    source.Select(i => new ToolTipMetadata("%"));

                // These brushes must exist as application resources, or the cast and the lookup
                // will throw.
                var reveiveItemBackgroundBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var meteringItemBackgroundBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                var communicationItemBackgroundBrush = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                result.InsertXyDataSeries(
                    SeriesChartDataType.DateTimeDouble,
                    xAxisItemBaseDateTimes,
                    reveiveSuccessRates,
                    metadata,
                    ChartGraphType.Line,
                    reveiveItemBackgroundBrush,
                    reveiveItemBackgroundBrush.Color,
                    Res.common_ReceiveRate);

                result.InsertXyDataSeries(
                   SeriesChartDataType.DateTimeDouble,
                   xAxisItemBaseDateTimes,
                   gumchimSuccessRates,
                   metadata,
                   ChartGraphType.Line,
                   meteringItemBackgroundBrush,
                   meteringItemBackgroundBrush.Color,
                   Res.common_MeterRate);

                result.InsertXyDataSeries(
                       SeriesChartDataType.DateTimeDouble,
                       xAxisItemBaseDateTimes,
                       commicationSuccessRates,
                       metadata,
                       ChartGraphType.Line,
                       communicationItemBackgroundBrush,
                       communicationItemBackgroundBrush.Color,
                       Res.common_CommunicationRate);
            }

            return result;
        }

        //2352318 리스트 항목 CheckBox 리스트항목 가공
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                // 항목 초기화
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
                    GetItemCategoryDelegate = (item) => { return item.ColumnGroup; },
                };

                listVM.Filter = new Predicate<DataColumnItem>(
                        obj =>
                        {
                            if (obj is DataColumnItem item)
                            {
                                var searchKeyword = listVM.SearchKeyword;

                                if (string.IsNullOrWhiteSpace(searchKeyword))
                                {
                                    return true;
                                }
                                else
                                {
                                    searchKeyword = searchKeyword.ToLower();

                                    return item.ColumnName.ToLower().Contains(searchKeyword);
                                }
                            }

                            return true;
                        });

                // InitiaizeVM -> LoadAsync 순으로 호출 필요 (InitiaizeVM에서 멤버들 초기화 수행)
                listVM.InitiaizeVM();

                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    // 체크된 아이템 갱신
                    this.CheckedDataGridColumnTypeList = listVM?.CheckedItems?.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    foreach (var filterListItem in this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        // Fixed columns always stay selected, whatever was checked in the list.
                        if (filterListItem.IsFixedSelected || this.CheckedDataGridColumnTypeList.Contains(filterListItem.ColumnType))
                        {
                            filterListItem.IsSelected = true;
                        }
                        else
                        {
                            filterListItem.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();

                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };

                var filterList = this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (!filterList.IsNullOrEmpty())
                {
                    listVM.LoadData(filterList, false, true, false, null, null);

                    foreach (var item in listVM.Items)
                    {
                        foreach (var filterListItem in filterList)
                        {
                            if (filterListItem.ColumnType == item.Payload.ColumnType)
                            {
                                // The list item and its payload are set to the same value so the
                                // grid and the stored filter agree when loading starts.
                                item.Payload.IsSelected = item.IsSelected = filterListItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // On failure an empty list view model is returned, so the column selector opens
                // with no columns instead of failing.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #endregion

        #region << 사용자 정의 EventHandler 메서드 선언 >>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;

            if (result.IsSuccess == false)
            {
                string errLog = null;

                errLog = result.Reason;

                this.BeginInvoke(() => { DialogManager.Alert(Overlay, errLog); });
            }
        }

        // ItemsLoaded이후 QueryResult바인딩
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {this.SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (this.SuyonggaTotalInfoListVM != null)
            {
                //2352330
                var itemCount = this.SuyonggaTotalInfoListVM.Items.Count();

                var pageQueryDelegateParameter = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;

                if (!this.SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                {
                    // 초기화
                    IEnumerable<object> dataItemDateTimeHeader = Enumerable.Empty<object>();

                    foreach (var t in this.SuyonggaTotalInfoListVM.Items)
                    {
                        var suyongga = t.Payload.SuyonggaInfo;
                        var meter = t.Payload.MeterUnitInfo;
                        var commList = t.Payload.CommHistoryList;

                        if (t.Payload.MeteringResultInfo != null && commList.Any())
                        {
                            // Each qualifying item overwrites the header, so the dynamic columns
                            // come from the last item that has metering results and history. They
                            // are assumed to match for every row.
                            dataItemDateTimeHeader = AnalysisByCommunicationStatusSuyonggaViewModel.MakeDataItemDateTimeHeader(t.Payload.CommHistoryList);
                        }
                    }

                    // 동적 생성된 컬럼 Count, Dynamicheader 바인딩
                    this.SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence = dataItemDateTimeHeader;
                    this.SuyonggaTotalInfoListVM.DynamicColumnCount = dataItemDateTimeHeader.Count();
                    // The value is flipped rather than set so that a change notification fires
                    // even when the header count stays the same.
                    this.SuyonggaTotalInfoListVM.DynamicColumnNoti = !this.SuyonggaTotalInfoListVM.DynamicColumnNoti;

                    // The loaded items are kept so selection state can be restored after a refresh
                    // caused by a double click.
                    this.BackupItems = this.SuyonggaTotalInfoListVM.Items;
                }
                else
                {
                    this.SuyonggaTotalInfoListVM.PaginationInfo = string.Empty;

                    // When the list is empty, the chart series are cleared so the previous
                    // customer's curves do not stay on screen.
                    CommStatusAnalysisByDayChartVM?.RenderableSeriesVMs.Clear();
                }
            }
        }

        /// <summary>
        /// 데이터 그리드에 바인딩한 아이템이 컬렉션이 변경 ( setter 아님 )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var collectionView = this.SuyonggaTotalInfoListVM.ItemCollectionView;

            if (collectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object sender, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {this.SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var Items = e.Items.FirstOrDefault();

            if (Items is not null)
            {
                if (Items.Payload.SuyonggaInfo is not null)
                {
                    this.SuyonggaTotalInfoListVM.PaginationInfo = $"{Items.Payload.SuyonggaInfo.SuyonggaTitle}/{Items.Payload.SuyonggaInfo.MeterManId}";

                    this.SelectedSuyongga = Items.Payload;

                    SubPanelVM.SuyonggaTotalInfo = this.SelectedSuyongga;
                }
                else
                {
                    this.SelectedSuyongga = null;
                }

                // The chart is rebuilt on every selection change, even when the payload has no
                // customer info.
                this.CommStatusAnalysisByDayChartVM = SeriseChartInit(Items.Payload);
            }
        }

        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            if (e.Items.FirstOrDefault() != null)
            {
                // A snapshot copy is taken so that later changes to the checked set do not change
                // this list while it is being used.
                SelectedTargetSuyonggaList = this.SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }
        }

        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {this.SuyonggaTotalInfoListVM.SelectionMode} / {this.SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        private async void CellDoubleClick(object? sender, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {this.SuyonggaTotalInfoListVM.SelectionMode} / {this.SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        // BookMarkStatusChanged 이벤트
        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
            // The bookmark counts are taken from all raw items, but this row is only used for
            // logging. It may be null when the toggled row was not selected first.
            SuyonggaTotalInfoDtoViewModel row = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={row?.SuyonggaInfo.IsBookmarked} / BookMarkStat={row?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // The dirty state is derived again from every row each time, so toggling a bookmark
            // back to its original state clears it.
            this.IsDirty = this.SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (this.IsDirty)
            {
                int totalCount = this.SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat ==  (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // The additions must be assigned before the removals, because the removal setter
                // reads the popup flag that this assignment sets.
                this.SuyonggaInfoListToBookmarkAdd = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                int countToAdd = this.SuyonggaInfoListToBookmarkAdd.Count();

                this.SuyonggaInfoListToBookmarkRemove = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                int countToRemove = this.SuyonggaInfoListToBookmarkRemove.Count();

                List<string> messages = new List<string>();
                var dirtyMessage = $"- {Res.common_InterestGroup}";

                var totalCountMessage = $"{Res.common_All}: {totalCount}";
                string? addCountMessage = null;
                string? removeCountMessage = null;

                if (countToAdd > 0)
                {
                    addCountMessage = $" / {Res.common_Add}: {countToAdd}";
                }

                if (countToRemove > 0)
                {
                    removeCountMessage = $" / {Res.common_Delete}: {countToRemove}";
                }

                dirtyMessage += $"({totalCountMessage}{addCountMessage}{removeCountMessage})";

                messages.Add(dirtyMessage);

                IsDirtyMessageList = messages;
            }
            else
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }


            // Apply is enabled only while IsDirty is true, so the command must be told to
            // re-evaluate after each change.
            this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        #endregion

        #endregion

        #region << IDisposable Support >>

        #region << Dispose region 정의 >>

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // These removals mirror the handlers registered in the constructor, one for
                    // each event name. Any new subscription needs a matching line here.
                    WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded); // 리스트항목이 바와되었을때...
                    WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);

                    WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);

                    WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

                    // 이벤트 핸들러 삭제
                    WeakEventManager<ItemsControlViewModel<AnalysisByCommunicationStatusSuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
