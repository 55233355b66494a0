/*
 * Builds the list of meter workers shown when picking a reset target. Raw per-worker status
 * records arrive in MeterJobWorkerStatusInfos. Whenever those records or the selected worker type
 * change, TargetWorkManListInit rebuilds DisplayTargetMeterJobWorkerStatusInfos as label view
 * models. It then replaces FilteredCollection with the default WPF collection view of the new list
 * and reapplies the text filter. For the 공동작업자 type the list is one aggregate row; for the other
 * types there is one row per record that has WorkerInfo. IsAllCheck copies its value to the
 * IsChecked flag of every row currently displayed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
// 계량기 작업자 대상 초기화 DTO  VM

namespace NorveVio
{
    /// <summary>
    /// 계량기 작업자 대상 초기화 DTO  VM
    /// </summary>
    public class MeterUnitWorkManTargetRefreshDtoViewModel : ServiceBaseViewModel
    {
        public MeterUnitWorkManTargetRefreshDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI ="계량기 작업자 대상 초기화 DTO  VM";
            MainVM = ViewModelMain.Instance;
            // Copies the reference once at construction; if AppConfig.UserInfo is replaced later,
            // this property keeps the old object.
            UserInfo = MainVM.AppConfig.UserInfo;

            // The first view wraps the empty collection from the field initializer, so FilterText
            // can install a filter before any data arrives.
            FilteredCollection  = System.Windows.Data.CollectionViewSource.GetDefaultView(DisplayTargetMeterJobWorkerStatusInfos);

        }

        public ViewModelMain MainVM { get; init; } = default!;

        public UserItemInfo? UserInfo { get; set; }
        
        #region FilteredCollection   <<---
        /// <summary>
        /// Replaced, not refreshed, on every rebuild, so bindings must follow this property's
        /// change notification to see the new view.
        /// </summary>
        private ICollectionView _filteredCollection;
        public ICollectionView FilteredCollection
        {
            get { return _filteredCollection; }
            set { SetProperty(ref _filteredCollection, value); }
        }
        #endregion


        #region TargetMeterWorkerTypes   <<---
        /// <summary>
        /// Offers every MeterWorkerType value except 전체.
        /// </summary>
        private IEnumerable<MeterWorkerType> _targetMeterWorkerTypes
            = Enum.GetValues<MeterWorkerType>().Where(c => c != MeterWorkerType.전체);
        public IEnumerable<MeterWorkerType> TargetMeterWorkerTypes
        {
            get { return _targetMeterWorkerTypes; }
            set { SetProperty(ref _targetMeterWorkerTypes, value); }
        }
        #endregion

        #region SelectedTargetMeterWorkerType   <<---
        /// <summary>
        /// Starts at default(MeterWorkerType) until it is set.
        /// </summary>
        private MeterWorkerType _selectedTargetMeterWorkerType;
        public MeterWorkerType SelectedTargetMeterWorkerType
        {
            get { return _selectedTargetMeterWorkerType; }
            // TargetWorkManListInit runs on every assignment, even when the value is unchanged,
            // because the result of SetProperty is ignored.
            set { SetProperty(ref _selectedTargetMeterWorkerType, value); TargetWorkManListInit(); }
        }
        #endregion

        #region MeterJobWorkerStatusInfos   <<---
        private IEnumerable<MeterJobWorkerStatusInfo>?_meterJobWorkerStatusInfo;
        public IEnumerable<MeterJobWorkerStatusInfo>? MeterJobWorkerStatusInfos
        {
            get { return _meterJobWorkerStatusInfo; }
            // Assigning new records always rebuilds the displayed rows for the currently selected
            // worker type.
            set { SetProperty(ref _meterJobWorkerStatusInfo, value); TargetWorkManListInit(); }
        }
        #endregion

        #region DisplayTargetMeterJobWorkerStatusInfos   <<---
        private System.Collections.ObjectModel.ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel> _displayTargetMeterJobWorkerStatusInfos
            = new System.Collections.ObjectModel.ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>();
        public System.Collections.ObjectModel.ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel> DisplayTargetMeterJobWorkerStatusInfos
        {
            get { return _displayTargetMeterJobWorkerStatusInfos; }
            set { SetProperty(ref _displayTargetMeterJobWorkerStatusInfos, value); }
        }
        #endregion

        #region IsAllCheck   <<---
        bool _isAllCheck = false;
        public bool IsAllCheck
        {
            get { return _isAllCheck; }
            set
            {
                // Only rows that exist at this moment are updated; rows built by a later rebuild
                // do not inherit this flag.
                SetProperty(ref _isAllCheck, value);
                if (DisplayTargetMeterJobWorkerStatusInfos.IsNullOrEmpty() == false)
                {
                    foreach(var Info in DisplayTargetMeterJobWorkerStatusInfos)
                    {
                        Info.IsChecked = _isAllCheck;
                    }
                }
            }
        }
        #endregion

        #region FilterText   <<---
        private string _filterText = string.Empty;
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                SetProperty(ref _filterText, value);

                // The filter reads _filterText when it runs, not when it is set. TargetWorkManListInit
                // applies it again to the new view of each rebuilt collection.
                FilteredCollection.Filter =
                               item =>
                               {
                                   if (item is MeterUnitWorkManTargetManagementLabelViewModel info)
                                   {
                                       // string.Contains is ordinal and case-sensitive. An empty
                                       // filter text matches every row, and items of any other
                                       // type are hidden.
                                       return info.WorkManInfo.Contains(_filterText);
                                   }
                                   return false;
                               };
            }
        }
        #endregion



        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);


        }



        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
           return base.LoadAsync(loadParam, caller);
        }

        #region Feature
        
        /// <summary>
        /// Rebuilds the displayed rows from MeterJobWorkerStatusInfos and
        /// SelectedTargetMeterWorkerType. Any check states on the previous rows are lost because
        /// new row objects are created.
        /// </summary>
        public void TargetWorkManListInit()
        {
            // Shared-work branch: this collapses every record without WorkerInfo into one public
            // row.
            if (SelectedTargetMeterWorkerType == MeterWorkerType.공동작업자)
            {
                var addItem = new MeterUnitWorkManTargetManagementLabelViewModel();
                addItem.IsPublicWorker = true;
                addItem.WorkManInfo = "공용작업(작업자 모두)";
                // For example, two records with null WorkerInfo and CompleteCnt values of 3 and 2
                // give CompletedCount 5. A null source gives 0 for both counts.
                var addItems = MeterJobWorkerStatusInfos?
                                        .Where(c=>c.WorkerInfo == null)
                                        .Sum(c=>c.CompleteCnt) ?? 0;
                
                var notCompletedItems = MeterJobWorkerStatusInfos?
                                        .Where(c=>c.WorkerInfo == null)
                                        .Sum(c=>c.InCompleteCnt) ?? 0;

                addItem.CompletedCount = addItems;
                addItem.NotCompletedCount = notCompletedItems;

                // Contains only the aggregate row; records that do have WorkerInfo are not listed
                // for this type.
                DisplayTargetMeterJobWorkerStatusInfos = new System.Collections.ObjectModel.ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>(new List<MeterUnitWorkManTargetManagementLabelViewModel>() { addItem });

                FilteredCollection = System.Windows.Data.CollectionViewSource.GetDefaultView(DisplayTargetMeterJobWorkerStatusInfos);
                // Reassigning FilterText installs the filter on the new view. The return skips the
                // per-worker branch.
                FilterText = _filterText;
                return;
            }
            // Every other type lists only entries that have WorkerInfo; the label reads as
            // UserId(UserName), for example "1234(Kim)".
            var displayTargetMeterJobWorkerStatusInfos 
            = MeterJobWorkerStatusInfos?.Where(c => c.WorkerInfo != null).Select(c => 
                    new MeterUnitWorkManTargetManagementLabelViewModel
                    {
                        IsPublicWorker = false,
                        WorkManInfo = c.WorkerInfo.UserId + "(" + c.WorkerInfo.UserName + ")",//초기값 작업자정보에서 사원번호(이름)
                        UserSeqId = c.WorkerInfo.UserSeqId,
                        CompletedCount = c.CompleteCnt,
                        NotCompletedCount = c.InCompleteCnt,
                    });
                    
            // The deferred Where/Select query runs here, when the collection copies it. A null
            // source yields an empty list.
            DisplayTargetMeterJobWorkerStatusInfos 
            = new System.Collections.ObjectModel.ObservableCollection<MeterUnitWorkManTargetManagementLabelViewModel>(displayTargetMeterJobWorkerStatusInfos ?? []);

            // The new view must be taken from the new collection, and the filter must be reapplied
            // to it, as the next line does.
            FilteredCollection = System.Windows.Data.CollectionViewSource.GetDefaultView(DisplayTargetMeterJobWorkerStatusInfos);
            FilterText = _filterText;
        }
        #endregion
    }
}
