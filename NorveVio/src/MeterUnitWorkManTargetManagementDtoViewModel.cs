/*
 * Drives a two-sided screen for moving meter-job targets between workers. A base side picks a
 * worker type and one status row, and a target side lists label rows for the other workers or for
 * shared work, narrowed by a text filter. Setting the source list, the base type, the base row or
 * the target type starts a cascade: BaseWorkManListInit rebuilds the base rows and selects the
 * first one, and that selection's setter calls TargetWorkManListInit, which rebuilds the target
 * rows. Each target rebuild swaps in a new collection, takes its default ICollectionView and
 * reapplies the filter text. Status rows with a null WorkerInfo stand for the shared pool.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Data;
namespace NorveVio
{
    public class MeterUnitWorkManTargetManagementDtoViewModel : ServiceBaseViewModel
    {
        #region [01. 변수]
        /// <summary>
        /// Enum.GetValues lists the values in declaration order, and 전체 is removed so it is never
        /// offered as a base type.
        /// </summary>
        private IEnumerable<MeterWorkerType> _baseMeterWorkerTypes = Enum.GetValues<MeterWorkerType>().Where(c => c != MeterWorkerType.전체);
        private MeterWorkerType _selectedBaseMeterWorkerType;
        private IEnumerable<MeterJobWorkerStatusInfo> _meterJobWorkerStatusInfo;
        private IEnumerable<MeterJobWorkerStatusInfo> _displayMeterJobWorkerStatusInfos;
        private MeterJobWorkerStatusInfo _selectedDisplayMeterJobWorkerStatusInfos;

        private TargetMngTypeBetweenWorkers _targetManagementType;

        private IEnumerable<MeterWorkerType> _targetMeterWorkerTypes = Enum.GetValues<MeterWorkerType>().Where(c => c != MeterWorkerType.전체);

        private MeterWorkerType _selectedTargetMeterWorkerType;
        private ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel> _displayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>();

        private ICollectionView _filteredCollection;

        private bool _isAllCheck;
        private string _filterText = string.Empty;
        /// <summary>
        /// Both common counts are read only when BaseWorkManListInit builds the shared row, so they
        /// must be set before the base type changes to 공동작업자; later changes do not reach a row that
        /// already exists.
        /// </summary>
        private int _commonWorkerCompleteCount;
        private int _commonWorkerNotCompleteCount;
        #endregion

        #region [02. 속성]
        public MeterUnitWorkManTargetManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "계량기 작업자간 대상관리 DTO  VM";

            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;

            // Takes the default view of the initial empty collection; TargetWorkManListInit
            // replaces this view each time it swaps the collection.
            this.FilteredCollection = CollectionViewSource.GetDefaultView(this.DisplayTargetMeterJobWorkerStatusInfos);
        }

        public ViewModelMain MainVM { get; init; }
        public LanvoRix.UserItemInfo UserInfo { get; set; }
        public ICollectionView FilteredCollection
        {
            get => _filteredCollection;
            set => SetProperty(ref _filteredCollection, value);
        }
        public IEnumerable<MeterWorkerType> BaseMeterWorkerTypes
        {
            get => _baseMeterWorkerTypes;
            set => this.SetProperty(ref _baseMeterWorkerTypes, value);
        }
        public MeterWorkerType SelectedBaseMeterWorkerType
        {
            get => _selectedBaseMeterWorkerType;
            set
            {
                // The result of SetProperty is ignored, so both lists are rebuilt even when the
                // same type is set again; the base rebuild can already rebuild the target through
                // its row selection, and the target is then rebuilt once more.
                SetProperty(ref _selectedBaseMeterWorkerType, value);

                this.BaseWorkManListInit();
                this.TargetWorkManListInit();
            }
        }

        public IEnumerable<MeterJobWorkerStatusInfo> MeterJobWorkerStatusInfos
        {
            get => _meterJobWorkerStatusInfo;
            set
            {
                this.SetProperty(ref _meterJobWorkerStatusInfo, value);

                // When the list is null, the base rows are cleared and the selection is set to
                // null, which makes TargetWorkManListInit empty the target side unless the target
                // type is 공동작업자.
                if (_meterJobWorkerStatusInfo != null)
                {
                    this.BaseWorkManListInit();
                }
                else
                {
                    DisplayMeterJobWorkerStatusInfos = Enumerable.Empty<MeterJobWorkerStatusInfo>();
                    SelectedDisplayMeterJobWorkerStatusInfos = null;
                }
            }
        }

        public IEnumerable<MeterJobWorkerStatusInfo> DisplayMeterJobWorkerStatusInfos
        {
            get => _displayMeterJobWorkerStatusInfos;
            set => this.SetProperty(ref _displayMeterJobWorkerStatusInfos, value);
        }

        public MeterJobWorkerStatusInfo SelectedDisplayMeterJobWorkerStatusInfos
        {
            get => _selectedDisplayMeterJobWorkerStatusInfos;
            set
            {
                // Runs on every set, including the first-row selection made by
                // BaseWorkManListInit, so the target side always follows the base row.
                SetProperty(ref _selectedDisplayMeterJobWorkerStatusInfos, value);

                this.TargetWorkManListInit();
            }
        }

        public TargetMngTypeBetweenWorkers TargetManagementType
        {
            get => _targetManagementType;
            set => SetProperty(ref _targetManagementType, value);
        }

        public IEnumerable<MeterWorkerType> TargetMeterWorkerTypes
        {
            get => _targetMeterWorkerTypes;
            set => this.SetProperty(ref _targetMeterWorkerTypes, value);
        }

        public MeterWorkerType SelectedTargetMeterWorkerType
        {
            get => _selectedTargetMeterWorkerType;
            set
            {
                SetProperty(ref _selectedTargetMeterWorkerType, value);

                this.TargetWorkManListInit();
            }
        }

        public ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel> DisplayTargetMeterJobWorkerStatusInfos
        {
            get => _displayTargetMeterJobWorkerStatusInfos;
            set => this.SetProperty(ref _displayTargetMeterJobWorkerStatusInfos, value);
        }

        public bool IsAllCheck
        {
            get => _isAllCheck;
            set
            {
                SetProperty(ref _isAllCheck, value);

                // The loop walks the source collection rather than the filtered view, so rows
                // hidden by the filter are checked or unchecked too.
                if (DisplayTargetMeterJobWorkerStatusInfos.IsNullOrEmpty() == false)
                {
                    foreach (var item in DisplayTargetMeterJobWorkerStatusInfos)
                    {
                        item.IsChecked = _isAllCheck;
                    }
                }
            }
        }

        public string FilterText
        {
            get => _filterText;
            set
            {
                SetProperty(ref _filterText, value);

                // Each set installs a new predicate that reads _filterText when it runs. It uses a
                // case-sensitive ordinal Contains, so an empty filter keeps every label, and the
                // filter "u1" keeps "u1(A)" but drops "U1(A)". Items that are not label view
                // models are hidden.
                this.FilteredCollection.Filter = (item) =>
                {
                    if (item is MeterUnitWorkManTargetManagementLabelViewModel c)
                    {
                        return c.WorkManInfo.Contains(_filterText);
                    }

                    return false;
                };
            }
        }

        public int CommonWorkerCompleteCount
        {
            get => _commonWorkerCompleteCount;
            set => SetProperty(ref _commonWorkerCompleteCount, value);
        }

        public int CommonWorkerNotCompleteCount
        {
            get => _commonWorkerNotCompleteCount;
            set => SetProperty(ref _commonWorkerNotCompleteCount, value);
        }
        #endregion

        #region [03. 메서드]
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public async override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        public void BaseWorkManListInit()
        {
            // For 공동작업자 the base side shows one made-up row with no worker that carries the common
            // counts; with counts 3 and 5 it has CompleteCnt 3 and InCompleteCnt 5. Selecting it
            // sends TargetWorkManListInit down the pool branch.
            if (this.SelectedBaseMeterWorkerType == MeterWorkerType.공동작업자)
            {
                var commonStatusInfo = new MeterJobWorkerStatusInfo() { WorkerInfo = null, CompleteCnt = CommonWorkerCompleteCount, InCompleteCnt = CommonWorkerNotCompleteCount };
                this.DisplayMeterJobWorkerStatusInfos = new List<MeterJobWorkerStatusInfo>() { commonStatusInfo };

                this.SelectedDisplayMeterJobWorkerStatusInfos = this.DisplayMeterJobWorkerStatusInfos.First();
            }
            else
            {
                // The source list is shown as it is; when it is null or empty no row is selected,
                // so any earlier selection is left unchanged.
                this.DisplayMeterJobWorkerStatusInfos = MeterJobWorkerStatusInfos;

                if (this.DisplayMeterJobWorkerStatusInfos.IsNullOrEmpty() == false)
                    this.SelectedDisplayMeterJobWorkerStatusInfos = this.DisplayMeterJobWorkerStatusInfos.First();
            }
        }

        public void TargetWorkManListInit()
        {
            // The shared target ignores the base selection and sums over the rows that have no
            // worker: two such rows with CompleteCnt 2 and 4 give a CompletedCount of 6, and a
            // null source list gives 0 for both counts.
            if (this.SelectedTargetMeterWorkerType == MeterWorkerType.공동작업자)
            {
                var commonLabel = new MeterUnitWorkManTargetManagementLabelViewModel
                {
                    IsPublicWorker = true,
                    WorkManInfo = $"공용작업(작업자 모두)",
                    CompletedCount = MeterJobWorkerStatusInfos == null ? 0 : MeterJobWorkerStatusInfos.Where(c => c.WorkerInfo == null).Sum(c => c.CompleteCnt),
                    NotCompletedCount = MeterJobWorkerStatusInfos == null ? 0 : MeterJobWorkerStatusInfos.Where(c => c.WorkerInfo == null).Sum(c => c.InCompleteCnt),
                };

                this.DisplayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>(new List<MeterUnitWorkManTargetManagementLabelViewModel>() { commonLabel });

                // A new collection needs its own default view; the previous view still points at
                // the old collection, so the view only changes through FilteredCollection's change
                // notification.
                this.FilteredCollection = CollectionViewSource.GetDefaultView(this.DisplayTargetMeterJobWorkerStatusInfos);
            }
            else
            {
                if (this.SelectedDisplayMeterJobWorkerStatusInfos != null)
                {
                    // When the base selection is the pool row (no worker), every worker is offered
                    // as a target. Rows without a worker are left out.
                    if (this.SelectedDisplayMeterJobWorkerStatusInfos.WorkerInfo == null)
                    {
                        var targetWorkerLabels = (MeterJobWorkerStatusInfos ?? Enumerable.Empty<MeterJobWorkerStatusInfo>()).Where(c => c.WorkerInfo != null).Select(c => new MeterUnitWorkManTargetManagementLabelViewModel
                        {
                            IsPublicWorker = false,
                            WorkManInfo = $"{c.WorkerInfo.UserId}({c.WorkerInfo.UserName})",
                            UserSeqId = c.WorkerInfo.UserSeqId,
                            CompletedCount = c.CompleteCnt,
                            NotCompletedCount = c.InCompleteCnt
                        });

                        // The Where/Select query is deferred, and the ObservableCollection
                        // constructor enumerates it once here, so the labels reflect the source
                        // list as it is at this moment; a null source list is treated as empty.
                        this.DisplayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>(targetWorkerLabels);

                        this.FilteredCollection = CollectionViewSource.GetDefaultView(this.DisplayTargetMeterJobWorkerStatusInfos);
                    }
                    else
                    {
                        // Leaves out the selected base worker by UserId, so work is never moved
                        // from a worker to the same worker. Rows without a worker are left out.
                        var targetWorkerLabels = MeterJobWorkerStatusInfos.Where(c => c.WorkerInfo != null && c.WorkerInfo.UserId != this.SelectedDisplayMeterJobWorkerStatusInfos.WorkerInfo.UserId).Select(c => new MeterUnitWorkManTargetManagementLabelViewModel
                        {
                            IsPublicWorker = false,
                            WorkManInfo = $"{c.WorkerInfo.UserId}({c.WorkerInfo.UserName})",
                            UserSeqId = c.WorkerInfo.UserSeqId,
                            CompletedCount = c.CompleteCnt,
                            NotCompletedCount = c.InCompleteCnt
                        });

                        // Every row whose UserId equals the base worker's is dropped, whatever its
                        // UserSeqId, and the labels are built while this collection is filled.
                        this.DisplayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>(targetWorkerLabels);

                        this.FilteredCollection = CollectionViewSource.GetDefaultView(this.DisplayTargetMeterJobWorkerStatusInfos);
                    }
                }
                else
                {
                    // With nothing selected on the base side, the target list is emptied and given
                    // a new view.
                    this.DisplayTargetMeterJobWorkerStatusInfos = new ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>();

                    // The emptied list gets a new view as well, so FilteredCollection never points
                    // at a collection that is no longer displayed.
                    this.FilteredCollection = CollectionViewSource.GetDefaultView(this.DisplayTargetMeterJobWorkerStatusInfos);
                }
            }

            // Every branch fetched a new view, so the filter text is applied to it again.
            this.FilterText = _filterText;
        }
        #endregion
    }
}
