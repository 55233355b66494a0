/*
 * Runs a dialog that shows, per block, a supply value (공급량), a usage value (사용량) and a rate (사용률)
 * in a summary grid, an all-block chart and a map, plus a detail grid and time chart for one
 * chosen block. Loading runs QueryAsync, and its page query ends in ItemsLoaded. That handler sets
 * ChartPeriodType and the detail grid title, rebuilds the all-block chart, picks the first block
 * and starts DetailQueryAsync, whose results reach DetailItemsLoaded and rebuild the
 * selected-block chart. Clicking a block shape on the map or double-clicking a summary row changes
 * DetailQueryParameterVM.BlockInfoDtoVM and reruns the detail query. Both grids export to Excel
 * through the shared dics list, and Dispose removes every handler the constructor attached.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Xpf.Map;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Data.Model;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace NorveVio
{
    public class LinkedAnalysisRevenueWaterRateViewModel : DialogViewModel
    {
        /// <summary>
        /// Wires the map, both query-parameter view models and both list view models here, and
        /// LoadAsync depends on QueryParameterVM and SuyonggaTotalInfoListVM already being set. The
        /// command properties read below create their RelayCommand on first read, so the parameter
        /// view models and this class share the same command instances.
        /// </summary>
        public LinkedAnalysisRevenueWaterRateViewModel(ViewModelBase parentViewModel = null) :
base(parentViewModel)
        {
            base.WhoAmI = "유수율 연계분석  VM";
            // MainVM is the ViewModelMain singleton. UserInfo, the GIS layer list, the customer
            // site, the GeoServer address and both page-query delegates are all read from it
            // during construction.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;

            // Picks the GIS layer entry whose BaseLayerKey equals the name of
            // GisBaseLayerKey.MAP__CUSTOMER. When none matches, FirstOrDefault gives null and the
            // ?. below passes a null target layer name to the map view model.
            var gisLayerInfoVM = this.MainVM.GisLayerModelInfoList.Where(c => c.BaseLayerKey == GisBaseLayerKey.MAP__CUSTOMER.ToString()).FirstOrDefault();

            this.MapVM = new QuarelixMapViewModel(this, this.MainVM.CustomerSite, gisLayerInfoVM?.TargetLayerName);
            // The function set and the legend type for this analysis are set before the GeoServer
            // URL and port from the customer info are supplied.
            this.MapVM.MapFunctionInit(MapBaseFunction.FunctionsType1, MapLayerLegendType.ANALYZE_REVENUE_WATER_RATE);
            this.MapVM.GeoServerConnectionInfoSet(this.MainVM.CustomerInfoVM.GeoServerUrl, this.MainVM.CustomerInfoVM.GeoServerPort);

            this.MapVM.Title = "";
            // This is a plain event subscription, unlike the weak ones on the two lists, so
            // Dispose removes it explicitly with -=.
            this.MapVM.MapItemSelectionChanged += MapVM_MapItemSelectionChanged;

            // The parameter view model gets this class's commands, so its query and export buttons
            // land in OnQuery and OnExcelExport. OnQuery always queries with QueryParameterVM and
            // uses the command argument only in its log line.
            this.QueryParameterVM = new LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            if (this.SuyonggaTotalInfoListVM == null)
            {
                // List view model for the per-block summary grid, with title and pagination turned
                // off. Its PageQueryDelegate points at
                // MainVM.DataQueryLinkedAnalysisRevenueWaterRate.
                this.SuyonggaTotalInfoListVM = new DorleZo.ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    IsPaginationEnabled = false,
                    PageQueryDelegate = this.MainVM.DataQueryLinkedAnalysisRevenueWaterRate,
                };
                // The filter runs per item and reads the list's SearchKeyword. Objects of another
                // type pass with true, and so does a blank or whitespace keyword.
                this.SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is LinkedAnalysisRevenueWaterRateDtoViewModel item)
                    {
                        bool matches = true;
                        string? filter = this.SuyonggaTotalInfoListVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(filter))
                        {
                            return true;
                        }
                        filter = filter.ToLower();

                        return matches;
                    }
                    return true;
                };
                // InitiaizeVM runs before LoadAsync. LoadAsync is started without awaiting, so the
                // constructor returns while the list is still loading.
                this.SuyonggaTotalInfoListVM.InitiaizeVM();
                this.SuyonggaTotalInfoListVM.LoadAsync();

                // WeakEventManager subscribes by event name string, so each name must match an
                // event on ItemsControlViewModel exactly, and the list then holds this view model
                // only weakly. Each AddHandler here has a matching RemoveHandler in Dispose with
                // the same type arguments, name and method.
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, RunResultEventArgs>
                    .AddHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", this.RunCompleted);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, EventArgs>
                    .AddHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", this.ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .AddHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", this.ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", this.ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", this.ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", this.SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", this.CellDoubleClick);

                // No grid column is frozen.
                this.SuyonggaTotalInfoListVM.FrozenColumnCount = 0;
            }

            // Same wiring as the summary side, for the grid of one block. DetailQueryCommand and
            // DetailExcelExportCommand route to OnDetailQuery and OnDetailExcelExport.
            this.DetailQueryParameterVM = new LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel(this)
            {
                QueryCommand = DetailQueryCommand,
                ExcelExportCommand = DetailExcelExportCommand,
            };

            if (this.DetailSuyonggaTotalInfoListVM == null)
            {
                // Detail list view model, whose PageQueryDelegate is
                // MainVM.DataQueryLinkedAnalysisRevenueWaterRateDetail. DetailQueryAsync runs it
                // only when DetailQueryParameterVM.BlockInfoDtoVM is set.
                this.DetailSuyonggaTotalInfoListVM = new DorleZo.ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    IsPaginationEnabled = false,
                    PageQueryDelegate = this.MainVM.DataQueryLinkedAnalysisRevenueWaterRateDetail,
                };
                // Same filter pattern as the summary list, reading the detail list's
                // SearchKeyword.
                this.DetailSuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is LinkedAnalysisRevenueWaterRateDetailDtoViewModel item)
                    {
                        bool matches = true;
                        string? filter = this.DetailSuyonggaTotalInfoListVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(filter))
                        {
                            return true;
                        }
                        filter = filter.ToLower();

                        return matches;
                    }
                    return true;
                };
                // Started without awaiting, like the summary list.
                this.DetailSuyonggaTotalInfoListVM.InitiaizeVM();
                this.DetailSuyonggaTotalInfoListVM.LoadAsync();

                // Handlers for the detail list, each undone by the matching RemoveHandler in
                // Dispose.
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, RunResultEventArgs>
                    .AddHandler(this.DetailSuyonggaTotalInfoListVM, "RunCompleted", this.DetailRunCompleted);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, EventArgs>
                    .AddHandler(this.DetailSuyonggaTotalInfoListVM, "ItemsLoaded", this.DetailItemsLoaded);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .AddHandler(this.DetailSuyonggaTotalInfoListVM, "ItemCollectionChanged", this.DetailItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(this.DetailSuyonggaTotalInfoListVM, "ItemSelectionChanged", this.DetailItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(this.DetailSuyonggaTotalInfoListVM, "ItemCheckedChanged", this.DetailItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(this.DetailSuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", this.DetailSelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(this.DetailSuyonggaTotalInfoListVM, "CellDoubleClick", this.DetailCellDoubleClick);

                this.DetailSuyonggaTotalInfoListVM.FrozenColumnCount = 0;
            }
        }

        #region Properties

        /// <summary>
        /// Init-only, assigned once in the constructor from ViewModelMain.Instance.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Parameters for the summary query. QueryAsync checks that its argument has this type, and
        /// LastPageQueryParam wraps this instance.
        /// </summary>
        public LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => this.SetProperty(ref _queryParameterVM, value);
        }

        #region SubViewModel

        /// <summary>
        /// Rebuilt on every QueryAsync run around QueryParameterVM and handed to the summary list's
        /// PageQueryCommand.
        /// </summary>
        public PaginationQueryItemViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel>
                    LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => this.SetProperty(ref _lastPageQueryParam, value);
        }

        /// <summary>
        /// Summary grid with one row per block. ItemsLoaded reads its Items for the all-block
        /// chart, the map shapes and the first detail block, and the map handler looks rows up here
        /// by block name.
        /// </summary>
        public ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>
            SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => this.SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        /// <summary>
        /// Parameters for the detail query. Its BlockInfoDtoVM is set by ItemsLoaded,
        /// MapVM_MapItemSelectionChanged and CellDoubleClick, and ItemsLoaded sets its filter's
        /// time range from QueryParameterVM.
        /// </summary>
        public LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel DetailQueryParameterVM
        {
            get => _detailQueryParameterVM;
            set => this.SetProperty(ref _detailQueryParameterVM, value);
        }

        /// <summary>
        /// Rebuilt on every DetailQueryAsync run around DetailQueryParameterVM.
        /// </summary>
        public PaginationQueryItemViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel>
            DetailLastPageQueryParam
        {
            get => _detailLastPageQueryParam;
            set => this.SetProperty(ref _detailLastPageQueryParam, value);
        }

        /// <summary>
        /// Detail grid for the selected block. DetailItemsLoaded feeds its Items to
        /// SelectedBlockChartVM.
        /// </summary>
        public ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>
            DetailSuyonggaTotalInfoListVM
        {
            get => _detailSuyonggaTotalInfoListVM;
            set => this.SetProperty(ref _detailSuyonggaTotalInfoListVM, value);
        }

        #endregion // SubViewModel

        public string MainGridDateColTitle
        {
            get => _mainGridDateColTitle;
            set => this.SetProperty(ref _mainGridDateColTitle, value);
        }

        public List<LinkedAnalysisRevenueWaterRateDetailDtoViewModel> LinkedAnalysisRevenueWaterRateDetailDtoVMs
        {
            get => _linkedAnalysisRevenueWaterRateDetailDtoVMs;
            set => this.SetProperty(ref _linkedAnalysisRevenueWaterRateDetailDtoVMs, value);
        }

        /// <summary>
        /// Set by ItemsLoaded from ChartPeriodType. For example, 연별 gives "사용율 상세(월)" and 일별 gives
        /// "사용율 상세(시)".
        /// </summary>
        public string DetailSubGridTitle
        {
            get => _detailSubGridTitle;
            set => this.SetProperty(ref _detailSubGridTitle, value);
        }

        /// <summary>
        /// Name of the block the detail query uses, or "-" when none is chosen. Both Excel exports
        /// put it into their title dictionary under the key "조회블록".
        /// </summary>
        public string SelectedBlockName
        {
            get => _SelectedBlockName;
            set => this.SetProperty(ref _SelectedBlockName, value);
        }

        public QuarelixMapViewModel MapVM
        {
            get => _mapVM;
            set => this.SetProperty(ref _mapVM, value);
        }

        /// <summary>
        /// Scratch list shared by both exports. Each export replaces it with a new list, fills one
        /// dictionary per grid row on a worker thread, then turns it into a DataTable.
        /// </summary>
        public List<Dictionary<string, string>> dics { get => _dics; set => this.SetProperty(ref _dics, value); }

        /// <summary>
        /// Period granularity of the current summary query, read from its query filter in
        /// ItemsLoaded. SeriseChartInit uses it to choose the detail chart's X axis format.
        /// </summary>
        public PeriodType ChartPeriodType
        {
            get => _chartPeriodType;
            set => this.SetProperty(ref _chartPeriodType, value);
        }

        /// <summary>
        /// Replaced on each summary load by a new chart from SeriseChartInit, after the old chart's
        /// series are cleared.
        /// </summary>
        public SeriesChartViewModel AllBlockStatusChartVM
        {
            get => _allBlockStatusChartVM;
            set => this.SetProperty(ref _allBlockStatusChartVM, value);
        }

        /// <summary>
        /// Replaced on each detail load in DetailItemsLoaded in the same way.
        /// </summary>
        public SeriesChartViewModel SelectedBlockChartVM
        {
            get => _selectedBlockChartVM;
            set => this.SetProperty(ref _selectedBlockChartVM, value);
        }

        /// <summary>
        /// Created on first read and then reused, so QueryParameterVM holds the same instance the
        /// constructor read. CanExcelExport returns true, so the command is never disabled.
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get
            {
                if (_excelExportCommand == null)
                {
                    _excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport);
                }
                return _excelExportCommand;
            }
        }

        /// <summary>
        /// Same create-on-first-read pattern for the detail grid export.
        /// </summary>
        public ICommand DetailExcelExportCommand
        {
            get
            {
                if (_detailExcelExportCommand == null)
                {
                    _detailExcelExportCommand = new RelayCommand<object>(OnDetailExcelExport, CanDetailExcelExport);
                }
                return _detailExcelExportCommand;
            }
        }

        /// <summary>
        /// Same create-on-first-read pattern; executing it runs OnQuery.
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                if (_queryCommand == null)
                {
                    _queryCommand = new RelayCommand<object>(OnQuery, CanQuery);
                }
                return _queryCommand;
            }
        }

        /// <summary>
        /// Same create-on-first-read pattern; executing it runs OnDetailQuery.
        /// </summary>
        public ICommand DetailQueryCommand
        {
            get
            {
                if (_detailQueryCommand == null)
                {
                    _detailQueryCommand = new RelayCommand<object>(OnDetailQuery, CanDetailQuery);
                }
                return _detailQueryCommand;
            }
        }
        #endregion // Properties

        #region Command Actions

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        /// <summary>
        /// After the base handling, asks the overlay for the MANUAL_WEB menu with ManualLinkUrl.
        /// The returned task is discarded, so this method does not wait for the menu.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            _ = this.Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: this.ManualLinkUrl);

        }

        /// <summary>
        /// Returns true, so the guard in OnExcelExport never returns early.
        /// </summary>
        private bool CanExcelExport(object obj) => true;
        /// <summary>
        /// An async void command handler, so the try/catch is what keeps exceptions from escaping;
        /// every failure is logged as ERROR. The steps run in this order: empty check with a toast,
        /// reset of dics, yes/no confirmation, save dialog, then conversion and file write inside
        /// RunActionInProgressAsync.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO, LogSrcType.PC);

                // With no rows, a toast is shown and nothing else happens; the toast task is not
                // awaited.
                if (SuyonggaTotalInfoListVM.Items.Count() == 0)
                {
                    base.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO, LogSrcType.PC);

                // dics is reset before the confirmation, so a "no" answer or a cancelled save
                // leaves it empty rather than holding the previous export.
                this.dics = new List<Dictionary<string, string>>();
                // Only a YES answer continues; any other result ends the export with no message.
                if (DialogManager.Confirm(this.Overlay, Localization.Res.app_ExcelExportTypeQuestion).Value == DialogReturnType.YES)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("유수율연계분석");


                    // A null or empty path ends the export before any work starts.
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        // The per-row conversion runs on a thread-pool thread.
                        // ExcelConvertManager.FixColumnAdd fills one dictionary per row payload
                        // with MenuType.유수율연계분석, and the dictionary is appended to dics.
                        // ConvertToDataTable runs only after this task completes, so it sees every
                        // row.
                        await Task.Run(() =>
                        {
                            foreach (var item in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> simpleDic = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.유수율연계분석, simpleDic, item);

                                this.dics.Add(simpleDic);
                            }
                        });
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);

                        // The single title entry maps "조회블록" to SelectedBlockName. ItemsLoaded
                        // sets that name to "-" when the result is empty.
                        Dictionary<String, String> title = new Dictionary<string, string>();

                        title.Add("조회블록", this.SelectedBlockName);

                        // Writes the DataTable and the title entries to the chosen file, passing
                        // the name "유수율연계분석".
                        UtilExcel.PagingExcelExport(filepath, "유수율연계분석", title, dt);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    });
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }

        }

        private bool CanQuery(object obj) => true;
        /// <summary>
        /// Passes QueryParameterVM to QueryAsync whatever obj is. Exceptions from the query are
        /// logged here instead of leaving this async void handler.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }
                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO, LogSrcType.PC);

                await this.QueryAsync(this.QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        private bool CanDetailQuery(object obj) => true;
        /// <summary>
        /// Same as OnQuery for the detail grid, passing DetailQueryParameterVM. A missing block is
        /// reported by DetailQueryAsync as an alert.
        /// </summary>
        private async void OnDetailQuery(object obj)
        {
            try
            {
                if (!CanDetailQuery(obj))
                {
                    return;
                }
                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO, LogSrcType.PC);

                await this.DetailQueryAsync(this.DetailQueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        private bool CanDetailExcelExport(object obj) => true;
        /// <summary>
        /// Mirrors OnExcelExport step for step on DetailSuyonggaTotalInfoListVM, using the name
        /// "유수율연계상세분석". It shares dics with the summary export, so both replace the same list.
        /// </summary>
        private async void OnDetailExcelExport(object obj)
        {
            try
            {
                if (!CanDetailExcelExport(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO, LogSrcType.PC);

                if (DetailSuyonggaTotalInfoListVM.Items.Count() == 0)
                {
                    base.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO, LogSrcType.PC);

                this.dics = new List<Dictionary<string, string>>();
                if (DialogManager.Confirm(this.Overlay, Localization.Res.app_ExcelExportTypeQuestion).Value == DialogReturnType.YES)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("유수율연계상세분석");


                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        await Task.Run(() =>
                        {
                            foreach (var item in DetailSuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> simpleDic = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.유수율연계분석, simpleDic, item);

                                this.dics.Add(simpleDic);
                            }
                        });
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);

                        Dictionary<String, String> title = new Dictionary<string, string>();

                        title.Add("조회블록", this.SelectedBlockName);

                        UtilExcel.PagingExcelExport(filepath, "유수율연계상세분석", title, dt);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    });
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }

        }

        /// <summary>
        /// VM의 초기화 루틴을 수행하는 메소드 (ViewModelBase로부터 override)
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        /// <summary>
        /// OnLoaded, Post, Refresh 등에 의해 화면이 처음 로딩되거나 리로딩될 때 로딩하는 루틴을 수행하는 메소드 (ViewModelBase로부터 override)
        /// </summary>
        /// <param name="caller"></param>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // After the base load finishes, runs the summary query. ItemsLoaded then chains into
            // the detail query, so one load refreshes both grids, both charts and the map shapes.
            await base.LoadAsync(loadParam, caller);
            await this.QueryAsync(this.QueryParameterVM);
        }

        /// <summary>
        /// 다시 로딩하는 루틴을 수행하는 메소드 (ViewModelBase로부터 override)
        /// </summary>
        /// <param name="caller"></param>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Passes base.LoadParam to the base reload rather than the loadParam argument, so the
            // argument has no effect.
            await base.ReLoadAsync(base.LoadParam, caller);
        }

        /// <summary>
        /// Messenger를 초기화하는 메소드로 Unregister등을 수행한다 (ViewModelBase로부터 override)
        /// </summary>
        /// <param name="caller"></param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base setup runs first, then MessagingService is set to the MessagingManager
            // singleton. Dispose uses it to unregister this instance's
            // DataReloadRequestMessageWithTarget<MenuType> messages.
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;
        }


        public override void Destroyed()
        {
            // This view model's subscriptions are disposed before the base teardown runs.
            this.Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue guards against a second run, and only a disposing call removes the
            // handlers. Each weak handler is removed with the same event name and method used in
            // the constructor.
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, EventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, NotifyCollectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>, BookMarkStatusChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(DetailSuyonggaTotalInfoListVM, "RunCompleted", DetailRunCompleted);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, EventArgs>
                        .RemoveHandler(DetailSuyonggaTotalInfoListVM, "ItemsLoaded", DetailItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, NotifyCollectionChangedEventArgs>
                        .RemoveHandler(DetailSuyonggaTotalInfoListVM, "ItemCollectionChanged", DetailItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(DetailSuyonggaTotalInfoListVM, "ItemSelectionChanged", DetailItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(DetailSuyonggaTotalInfoListVM, "ItemCheckedChanged", DetailItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(DetailSuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", DetailSelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(DetailSuyonggaTotalInfoListVM, "CellDoubleClick", DetailCellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>, BookMarkStatusChangedEventArgs>
                        .RemoveHandler(DetailSuyonggaTotalInfoListVM, "BookMarkStatusChanged", DetailBookMarkStatusChanged);

                    MapVM.MapItemSelectionChanged -= MapVM_MapItemSelectionChanged;

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);

                }
            }
            // The base disposal runs whether or not this instance was already disposed.
            base.Dispose(disposing);
        }
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        #endregion // Command Actions

        /// <summary>
        /// Handles a map selection. It reads the block-name attribute of the first selected shape,
        /// finds the summary row with that name and makes it the grid's selected item. It then
        /// points the detail query at that block, highlights it on the map and starts
        /// DetailQueryAsync. An exception, such as indexing an empty Selection, ends in the catch
        /// and is logged.
        /// </summary>
        private void MapVM_MapItemSelectionChanged(object? sender, MapItemSelectionChangedEventArgs e)
        {
            try
            {
                // Only a MapPath counts; other map items are ignored. For example, a shape whose
                // attribute value is "A" selects the first summary row whose
                // BlockInfoDtoVM.BlockName is "A".
                if (e.Selection[0] is MapPath selectedShape)
                {
                    // MapVM.GetBlockNameByBlockCode() returns the attribute key whose value is
                    // compared with block names. A shape without that attribute is ignored.
                    if (selectedShape.Attributes[MapVM.GetBlockNameByBlockCode()] == null)
                    {
                        return;
                    }
                    else
                    {
                        var ShapeValue = selectedShape.Attributes[MapVM.GetBlockNameByBlockCode()].Value;

                        // Matching uses exact string equality with ToString() of the attribute
                        // value. A block that is not in the current summary result is ignored.
                        var targetItem = SuyonggaTotalInfoListVM.Items.Where(c => c.Payload.BlockInfoDtoVM.BlockName == ShapeValue.ToString()).FirstOrDefault();

                        if (targetItem == null)
                        {
                            return;
                        }
                        else
                        {
                            // Set to true here; nothing in this class sets it back.
                            this.SuyonggaTotalInfoListVM.IsUseChartTrigger = true;
                            this.SuyonggaTotalInfoListVM.SelectedItem = targetItem;

                            this.DetailQueryParameterVM.BlockInfoDtoVM = SuyonggaTotalInfoListVM.SelectedItem?.Payload.BlockInfoDtoVM;
                            // "-" stands for no block, the same expression used in ItemsLoaded and
                            // CellDoubleClick.
                            this.SelectedBlockName = DetailQueryParameterVM.BlockInfoDtoVM == null ? "-" : DetailQueryParameterVM.BlockInfoDtoVM.BlockName;

                            // Highlights the block by its Block1Code; a null BlockInfoDtoVM passes
                            // null.
                            this.MapVM?.SelectedChangeShapeBlock(DetailQueryParameterVM.BlockInfoDtoVM?.Block1Code);

                            if (DetailQueryParameterVM.BlockInfoDtoVM != null)
                            {
                                // Not awaited, so this handler returns while the detail query
                                // runs; the results arrive through DetailItemsLoaded.
                                this.DetailQueryAsync(DetailQueryParameterVM);
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                LogUtil.AddLog($"{e1.GetType()}\r\n{e1.Message}\r\n{e1.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        #region Private Methods
        /// <summary>
        /// Runs the summary query. The argument must be a
        /// LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel; otherwise a type-mismatch
        /// message is collected in LogStr and shown as an alert. The query itself wraps
        /// QueryParameterVM in a new LastPageQueryParam and executes the list's PageQueryCommand on
        /// a worker thread. Finally clears LogStr and IsBusy on every path, so the next call starts
        /// with no stale error text.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel)
                {
                    // The lambda runs through the base RunActionInProgressAsync with
                    // Res.common_OnQuery, and the progress reports mark begin and end.
                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                        progress?.Report($"{Res.common_Begin}");

                        if (this.SuyonggaTotalInfoListVM != null)
                        {
                            var prevPageIndex = this.SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var prevTotalPagesCount = this.SuyonggaTotalInfoListVM.TotalPagesCount;
                            var prevDataQueryDelPayload = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }
                        // Built each run with PageMoveType.DesignatedPage and AsAsync false around
                        // QueryParameterVM. Every caller in this class passes QueryParameterVM as
                        // loadParam, so both refer to the same object.
                        this.LastPageQueryParam = new PaginationQueryItemViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 40000, this.QueryParameterVM)
                        { AsAsync = false };

                        // The command executes on a thread-pool thread. No result is read here;
                        // ItemsLoaded and RunCompleted handle what follows.
                        await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));

                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery);
                }
                else
                {
                    // Messages are appended, not replaced. If LogStr already holds "x", it becomes
                    // "x", a line break, a dashed separator, another line break, and then the new
                    // message.
                    string layerInfoVMsErrMsg = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{layerInfoVMsErrMsg}";
                    }
                    else
                    {
                        LogStr = $"{LogStr}\r\n---------------\r\n{layerInfoVMsErrMsg}";
                    }
                }

                // Collected text clears busy state, is logged as ERROR and is shown in an alert
                // whose task is discarded.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);

                    _ = DialogManager.Alert(this.Overlay,
                        LogStr
                        );
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and busy state is cleared; nothing is rethrown to the
                // caller.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = "";
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Runs the detail query for one block. A wrong argument type or a null BlockInfoDtoVM puts
        /// a message into LogStr, which is then logged and shown as an alert. Otherwise
        /// DetailLastPageQueryParam is rebuilt and the detail list's PageQueryCommand runs on a
        /// worker thread. As in QueryAsync, finally clears LogStr and IsBusy.
        /// </summary>
        public async Task DetailQueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel queryParam)
                {
                    if (queryParam.BlockInfoDtoVM == null)
                    {
                        string BlockInfoDtoVMErrMsg = $"선택된 블록정보 없음";
                        // This branch replaces LogStr, whereas the type-mismatch branch appends to
                        // it.
                        LogStr = $"{BlockInfoDtoVMErrMsg}";
                    }
                    else
                    {
                        await base.RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                            progress?.Report($"{Res.common_Begin}");

                            if (this.DetailSuyonggaTotalInfoListVM != null)
                            {
                                var prevPageIndex = this.DetailSuyonggaTotalInfoListVM.CurrentPageIndex;
                                var prevTotalPagesCount = this.DetailSuyonggaTotalInfoListVM.TotalPagesCount;
                                var prevDataQueryDelPayload = this.DetailSuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                            }
                            // Wraps DetailQueryParameterVM. Every caller in this class passes that
                            // same object as loadParam.
                            this.DetailLastPageQueryParam = new PaginationQueryItemViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 40000, this.DetailQueryParameterVM)
                            { AsAsync = false };

                            await Task.Run(() => DetailSuyonggaTotalInfoListVM.PageQueryCommand.Execute(DetailLastPageQueryParam));

                            progress?.Report($"{Res.common_End}");
                        }, Res.common_OnQuery);
                    }
                }
                else
                {
                    string layerInfoVMsErrMsg = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{layerInfoVMsErrMsg}";
                    }
                    else
                    {
                        LogStr = $"{LogStr}\r\n---------------\r\n{layerInfoVMsErrMsg}";
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);

                    _ = DialogManager.Alert(this.Overlay,
                        LogStr
                        );
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = "";
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Builds a new chart view model from a data sequence. ALL_BLOCK expects summary rows and
        /// plots one category per block; any other type expects detail rows and plots them against
        /// ConvertDate. A param of the wrong type leaves the chart with no axes and no series. An
        /// empty sequence keeps the axes, adds no series and turns the scroll bar panel off.
        /// </summary>
        public SeriesChartViewModel SeriseChartInit(object param, SeriseChartDataType type, PeriodType daytype)
        {
            var SeriseChartVM = new SeriesChartViewModel(this, type, SeriseChartToolTipType.BASE_CATEGORY_KEYVALUE)
            {
                ChartTitle = "",
            };
            SeriseChartVM.ClearAxesX();
            SeriseChartVM.ClearAxesY();

            if (type == SeriseChartDataType.ALL_BLOCK)
            {
                if (param is IEnumerable<LinkedAnalysisRevenueWaterRateDtoViewModel> linkedAnalysisRevenueWaterRateDtoVMs)
                {
                    // The scroll bar panel is turned on before the empty check, which turns it
                    // back off for no data.
                    SeriseChartVM.IsUseScrollBarPanel = true;
                    // Category X axis whose labels come from the label provider set below, which
                    // maps each index to a block name.
                    SeriseChartVM.AddXAxis(ChartAxisDataType.CategoryNumberic, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "", "HH시mm분");
                    // Two Y axes keyed "DefaultAxisId" (hidden, m²) and "YDataRight" (visible, %).
                    // Each series below names one of these keys, so the strings must match
                    // exactly.
                    SeriseChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "DefaultAxisId", "", "###0'm²'", "HH시mm분ss초", Visibility.Collapsed);
                    SeriseChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRight", "", "###0'%'", "HH시mm분ss초", Visibility.Visible);

                    SeriseChartVM.ClearRenderableSeriesVM();

                    if (linkedAnalysisRevenueWaterRateDtoVMs.IsNullOrEmpty())
                    {
                        SeriseChartVM.IsUseScrollBarPanel = false;
                        return SeriseChartVM;
                    }

                    // Pairs each row with its position. The query is lazy and is enumerated again
                    // by each Select below, so every series keeps the same order. For example,
                    // rows for blocks A, B, C give x values 0, 1, 2 and the label map {0:"A",
                    // 1:"B", 2:"C"}.
                    var indexedSortedStatItems = linkedAnalysisRevenueWaterRateDtoVMs.Select((item, index) => (index, item));
                    Dictionary<int, string> labelValueMap = indexedSortedStatItems?.ToDictionary(c => c.index, c => c.item.BlockName);
                    // First() is the single X axis added above.
                    SeriseChartVM.AxesXVMs.First().LabelProvider = new CustomLabelProvider(labelValueMap, SeriseChartDataType.ALL_BLOCK);
                    // Clips the X axis range at its minimum only.
                    SeriseChartVM.AxesXVMs.First().VisibleRangeLimitMode = RangeClipMode.Min;

                    IEnumerable<int> xData = indexedSortedStatItems.Select(i => i.index);
                    // Null values become double.NaN so each block still keeps its x position. For
                    // example, a null FlowUsagedValue at index 1 puts NaN at x=1.
                    IEnumerable<double?> yData_left = indexedSortedStatItems.Select(i => i.item.FlowUsagedValue.HasValue ? i.item.FlowUsagedValue : double.NaN);
                    IEnumerable<double?> yData_left2 = indexedSortedStatItems.Select(i => i.item.SuyonggaUsagedValue.HasValue ? i.item.SuyonggaUsagedValue : double.NaN);
                    IEnumerable<double?> yData_right = indexedSortedStatItems.Select(i => i.item.UsagedPer.HasValue ? i.item.UsagedPer : double.NaN);

                    // One tooltip entry per point: "m²" for the two volume series and "%" for the
                    // rate series, matching the axis units.
                    IEnumerable<ToolTipMetadata> tips = indexedSortedStatItems.Select(i => new ToolTipMetadata("m²"));
                    IEnumerable<ToolTipMetadata> tips2 = indexedSortedStatItems.Select(i => new ToolTipMetadata("%"));

                    // FindResource throws when a key is missing, and each resource must be a
                    // SolidColorBrush for the cast to succeed. Each brush and its Color go to one
                    // series.
                    SolidColorBrush ReceiveRateItemNormalBackgroundBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                    SolidColorBrush MeterRateItemNormalBackgroundBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                    SolidColorBrush CommunicationRateItemNormalBackgroundBrush = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                    // Two bar series on the left axis, 공급량 and then 사용량, plus one line series for
                    // the rate on the right axis. The return values are discarded.
                    _ = SeriseChartVM.InsertXyDataSeries(SeriesChartDataType.IntPercent, xData, yData_left, tips,
                            ChartGraphType.Bar, ReceiveRateItemNormalBackgroundBrush, ReceiveRateItemNormalBackgroundBrush.Color, "공급량", "0", "DefaultAxisId");
                    _ = SeriseChartVM.InsertXyDataSeries(SeriesChartDataType.IntPercent, xData, yData_left2, tips,
                            ChartGraphType.Bar, MeterRateItemNormalBackgroundBrush, MeterRateItemNormalBackgroundBrush.Color, "사용량", "1", "DefaultAxisId");
                    _ = SeriseChartVM.InsertXyDataSeries(SeriesChartDataType.IntPercent, xData, yData_right, tips2,
                            ChartGraphType.Line, CommunicationRateItemNormalBackgroundBrush, CommunicationRateItemNormalBackgroundBrush.Color, "사용률", "", "YDataRight");

                }
            }
            else
            {
                if (param is IEnumerable<LinkedAnalysisRevenueWaterRateDetailDtoViewModel> linkedAnalysisRevenueWaterRateDtoVMs)
                {
                    SeriseChartVM.IsUseScrollBarPanel = true;

                    // The X format follows the period. 연별 uses "yyyy-MM", 월별 uses "MM월dd일", and 일별
                    // uses a DateTime axis with "dd일HH시". Any other PeriodType adds no X axis.
                    if (daytype == PeriodType.연별)
                    {
                        SeriseChartVM.AddXAxis(ChartAxisDataType.CategoryDateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "yyyy-MM", "HH시mm분");
                    }
                    else if (daytype == PeriodType.월별)
                    {
                        SeriseChartVM.AddXAxis(ChartAxisDataType.CategoryDateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "MM월dd일", "HH시mm분");
                    }
                    else if (daytype == PeriodType.일별)
                    {
                        SeriseChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "dd일HH시", "HH시mm분");
                    }

                    SeriseChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "DefaultAxisId", "", "###0'm²'", "HH시mm분ss초", Visibility.Collapsed);
                    SeriseChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRight", "", "###0'%'", "HH시mm분ss초", Visibility.Visible);

                    SeriseChartVM.ClearRenderableSeriesVM();

                    if (linkedAnalysisRevenueWaterRateDtoVMs.IsNullOrEmpty())
                    {
                        SeriseChartVM.IsUseScrollBarPanel = false;
                        return SeriseChartVM;
                    }

                    // Detail rows are plotted in list order with ConvertDate as X, and nulls
                    // become NaN as in the block chart.
                    IEnumerable<DateTime> xData = linkedAnalysisRevenueWaterRateDtoVMs.Select(i => i.ConvertDate);
                    IEnumerable<double?> yData_left = linkedAnalysisRevenueWaterRateDtoVMs.Select(i => i.FlowUsagedValue.HasValue ? i.FlowUsagedValue : double.NaN);
                    IEnumerable<double?> yData_left2 = linkedAnalysisRevenueWaterRateDtoVMs.Select(i => i.SuyonggaUsagedValue.HasValue ? i.SuyonggaUsagedValue : double.NaN);
                    IEnumerable<double?> yData_right = linkedAnalysisRevenueWaterRateDtoVMs.Select(i => i.UsagedPer.HasValue ? i.UsagedPer : double.NaN);

                    IEnumerable<ToolTipMetadata> tips = linkedAnalysisRevenueWaterRateDtoVMs.Select(i => new ToolTipMetadata("m²"));
                    IEnumerable<ToolTipMetadata> tips2 = linkedAnalysisRevenueWaterRateDtoVMs.Select(i => new ToolTipMetadata("%"));

                    SolidColorBrush ReceiveRateItemNormalBackgroundBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                    SolidColorBrush MeterRateItemNormalBackgroundBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                    SolidColorBrush CommunicationRateItemNormalBackgroundBrush = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                    // All three are line series here. The rate goes in first, then usage, then
                    // supply, the reverse of the block chart's order.
                    _ = SeriseChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, xData, yData_right, tips2,
                            ChartGraphType.Line, CommunicationRateItemNormalBackgroundBrush, CommunicationRateItemNormalBackgroundBrush.Color, "사용률", "", "YDataRight");
                    _ = SeriseChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xData, yData_left2, tips,
                            ChartGraphType.Line, MeterRateItemNormalBackgroundBrush, MeterRateItemNormalBackgroundBrush.Color, "사용량", "", "DefaultAxisId");
                    _ = SeriseChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xData, yData_left, tips,
                            ChartGraphType.Line, ReceiveRateItemNormalBackgroundBrush, ReceiveRateItemNormalBackgroundBrush.Color, "공급량", "", "DefaultAxisId");
                }
            }

            return SeriseChartVM;
        }
        #endregion // private Ethods

        #region Event Handlers

        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            // Raised by the summary list after a run. A failed result's Reason is shown in an
            // alert queued through BeginInvoke; a success needs no action here.
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            var runResult = e.RunResult;

            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;
                this.BeginInvoke(() =>
                {
                    _ = DialogManager.Alert(this.Overlay,
                        errLog);
                });
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            // Central step after each summary load, and its order matters. ChartPeriodType is set
            // before DetailQueryAsync starts, and DetailItemsLoaded later reads it for the detail
            // chart's X axis.
            LogUtil.AddLog($"ItemsLoaded / {this.SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);
            if (this.SuyonggaTotalInfoListVM != null)
            {
                var newItemsCount = SuyonggaTotalInfoListVM.Items.Count();

                // Charts, detail block and map shapes are only updated when the list has a query
                // parameter. The pagination info below is updated either way.
                if (this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    // Reads the current query filter item as
                    // QueryFilterByBlockUsagedStatusDtoViewModel. Any other filter type gives null
                    // and leaves ChartPeriodType and DetailSubGridTitle unchanged.
                    var parameterVM = (SuyonggaTotalInfoListVM.PageQueryDelegateParameter.Payload.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByBlockUsagedStatusDtoViewModel);

                    if (parameterVM != null)
                    {
                        ChartPeriodType = parameterVM.SelectedDayFileter;

                        // The detail title is one step finer than the summary period: 연별 maps to
                        // month, 월별 to day and 일별 to hour. Any other period gets "사용율 상세".
                        if (ChartPeriodType == PeriodType.연별)
                        {
                            DetailSubGridTitle = "사용율 상세(월)";
                        }
                        else if (ChartPeriodType == PeriodType.월별)
                        {
                            DetailSubGridTitle = "사용율 상세(일)";

                        }
                        else if (ChartPeriodType == PeriodType.일별)
                        {
                            DetailSubGridTitle = "사용율 상세(시)";
                        }
                        else
                        {
                            DetailSubGridTitle = "사용율 상세";
                        }
                    }

                    // Sets the detail filter's time range from QueryParameterVM through
                    // SetTimeRange. This is skipped when the detail filter is another type.
                    var detailParameterVM = (DetailQueryParameterVM.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByBlockUsagedDetailStatusDtoViewModel);
                    detailParameterVM?.SetTimeRange(this.QueryParameterVM);
                    // Old series are cleared before the property is replaced with a new chart
                    // built from all summary payloads.
                    this.AllBlockStatusChartVM?.RenderableSeriesVMs.Clear();
                    this.AllBlockStatusChartVM = SeriseChartInit(SuyonggaTotalInfoListVM.Items.Select(c => c.Payload), SeriseChartDataType.ALL_BLOCK, ChartPeriodType);

                    // The first summary row becomes the detail block. An empty result gives null,
                    // the name "-" and no detail query.
                    DetailQueryParameterVM.BlockInfoDtoVM = SuyonggaTotalInfoListVM.Items.FirstOrDefault()?.Payload.BlockInfoDtoVM;
                    this.SelectedBlockName = DetailQueryParameterVM.BlockInfoDtoVM == null ? "-" : DetailQueryParameterVM.BlockInfoDtoVM.BlockName;
                    if (DetailQueryParameterVM.BlockInfoDtoVM != null)
                    {
                        // Not awaited; the detail results arrive through DetailItemsLoaded.
                        this.DetailQueryAsync(DetailQueryParameterVM);
                    }
                    if (this.MapVM != null)
                    {
                        // Passes the block names of all summary rows to BlockShapeViewInit.
                        this.MapVM.BlockShapeViewInit(SuyonggaTotalInfoListVM.Items.Select(c => c.Payload.BlockName).ToList());
                    }
                }

                // For example, 12 loaded rows with no AttachedData give "신규 데이터 로드: 12항목 / "
                // followed by a trailing space.
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {newItemsCount}항목 / {(this.SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            // Only logs counts and the action, and only when the collection view is a
            // ListCollectionView.
            if (SuyonggaTotalInfoListVM.ItemCollectionView is ListCollectionView lcv)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {lcv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);
                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = this.SuyonggaTotalInfoListVM.IsLoaded;
                }
            }

        }

        /// <summary>
        /// Has no body. Selecting a summary row does not change the detail block; only ItemsLoaded,
        /// the map handler and CellDoubleClick do.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Has no body; checking rows has no effect here.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.ItemSelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Has no body; cell selection has no effect here.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.CellSelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// On a summary row double-click, logs the first cell's column details. It then points the
        /// detail query at that row's block, awaits DetailQueryAsync and only afterwards highlights
        /// the block on the map. A null RowItem leaves the detail block unchanged.
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {this.SuyonggaTotalInfoListVM.SelectionMode} / {this.SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            var rowItm = e.RowItem;

            // The cells are read only for logging; the detail query uses RowItem.
            var firstCellInfo = e.Cells.FirstOrDefault();
            var validity = firstCellInfo.IsValid;
            var dataGridColumn = firstCellInfo.Column;
            var dataGridRow = firstCellInfo.Item;
            var isFrozen = dataGridColumn.IsFrozen;
            var displayIndex = dataGridColumn.DisplayIndex;
            // DataGrid.Resources에 선언된 DataTemplate에 의한 자동 행/열 생성으로 인해 Column 지정됨
            //      템플릿 컬럼의 Header 이어야 함
            var displayName = dataGridColumn.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.INFO, LogSrcType.PC);

            if (rowItm != null)
            {
                // A row whose BlockInfoDtoVM is null gives "-", and DetailQueryAsync then alerts
                // that no block is selected.
                this.DetailQueryParameterVM.BlockInfoDtoVM = rowItm.BlockInfoDtoVM;
                this.SelectedBlockName = DetailQueryParameterVM.BlockInfoDtoVM == null ? "-" : DetailQueryParameterVM.BlockInfoDtoVM.BlockName;
                await this.DetailQueryAsync(DetailQueryParameterVM);
                if (this.MapVM != null)
                {
                    this.MapVM.SelectedChangeShapeBlock(DetailQueryParameterVM.BlockInfoDtoVM?.Block1Code);
                }
            }
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }

        //--------------------------------------------------------------------
        private void DetailRunCompleted(object sender, RunResultEventArgs e)
        {
            // Same as RunCompleted, for the detail list.
            LogUtil.AddLog($"DetailRunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            var runResult = e.RunResult;

            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;
                this.BeginInvoke(() =>
                {
                    _ = DialogManager.Alert(this.Overlay,
                        errLog);
                });
            }
        }

        private void DetailItemsLoaded(object sender, EventArgs e)
        {
            // After each detail load, rebuilds SelectedBlockChartVM from the detail rows using the
            // ChartPeriodType set by ItemsLoaded, then calls UpdateToolbarRange on the new chart.
            LogUtil.AddLog($"DetailItemsLoaded / {this.DetailSuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);
            if (this.DetailSuyonggaTotalInfoListVM != null)
            {
                var newItemsCount = DetailSuyonggaTotalInfoListVM.Items.Count();

                if (this.DetailSuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    this.SelectedBlockChartVM?.RenderableSeriesVMs.Clear();
                    this.SelectedBlockChartVM = SeriseChartInit(this.DetailSuyonggaTotalInfoListVM.Items.Select(c => c.Payload), SeriseChartDataType.DETAIL_BLOCK, ChartPeriodType);

                    this.SelectedBlockChartVM?.UpdateToolbarRange();
                }

                // Same load summary text as the summary grid, counted over the detail rows.
                this.DetailSuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {newItemsCount}항목 / {(this.DetailSuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        private void DetailItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            // Logging only, as for the summary list.
            if (DetailSuyonggaTotalInfoListVM.ItemCollectionView is ListCollectionView lcv)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {lcv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);
                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = this.DetailSuyonggaTotalInfoListVM.IsLoaded;
                }
            }

        }

        /// <summary>
        /// Has no body; selecting a detail row has no effect here.
        /// </summary>
        private void DetailItemSelectionChanged(object sender, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
        }

        private void DetailItemCheckedChanged(object sender, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.ItemSelectionChangedEventArgs e)
        {

        }

        private void DetailSelectedCellCollectionChanged(object sender, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.CellSelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Logs the double-click and reads the row and first cell; nothing else follows.
        /// </summary>
        private async void DetailCellDoubleClick(object sender, ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {this.DetailSuyonggaTotalInfoListVM.SelectionMode} / {this.DetailSuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            var rowItm = e.RowItem;

            var firstCellInfo = e.Cells.FirstOrDefault();
        }

        private void DetailBookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }
        #endregion
        #region Fields

        private LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel _queryParameterVM;

        private PaginationQueryItemViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel> _lastPageQueryParam;

        private ItemsControlViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDtoViewModel> _suyonggaTotalInfoListVM;

        private LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel _detailQueryParameterVM;

        private PaginationQueryItemViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel> _detailLastPageQueryParam;

        private ItemsControlViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel, LinkedAnalysisRevenueWaterRateDetailDtoViewModel> _detailSuyonggaTotalInfoListVM;

        private string _mainGridDateColTitle;

        private List<LinkedAnalysisRevenueWaterRateDetailDtoViewModel> _linkedAnalysisRevenueWaterRateDetailDtoVMs;
        private string _detailSubGridTitle;
        /// <summary>
        /// Starts as an empty list, and both exports replace it before use.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        private string _SelectedBlockName;

        private QuarelixMapViewModel _mapVM;

        private BelraRia.SeriesChartViewModel _allBlockStatusChartVM;

        /// <summary>
        /// Default period until ItemsLoaded reads one from the query filter, so a detail chart
        /// built before then uses the 일별 format.
        /// </summary>
        private PeriodType _chartPeriodType = PeriodType.일별;

        private BelraRia.SeriesChartViewModel _selectedBlockChartVM;

        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _detailExcelExportCommand;
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _detailQueryCommand;

        #endregion // Fields
    }
}
