/*
 * Holds the bindable filter state a query screen uses to narrow work items: complaint type,
 * process result, photo save and export status, alarm status, work type flags, meter status,
 * delivery method, work reasons and priority. Nearly every property stores its value through
 * SetProperty and does nothing else. The complaint type setter also clears the other selections
 * when 전체 is chosen and rebuilds a display string. The reset command is created lazily. The
 * lifecycle overrides forward to the base class unchanged.
 */
using FensaTia;
using LanvoRix;
using DorleZo;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace NorveVio
{
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Single selected complaint type, with side effects on the whole type list and on the
        /// summary text.
        /// </summary>
        public SelectableItemViewModel<ComplaintItemType> SelectedComplaintManagementType
        {
            get => _selectedComplaintManagementType;
            set
            {
                // The bool result of SetProperty gates the clearing, so re-assigning the current
                // item or assigning null never touches the list.
                if (SetProperty(ref _selectedComplaintManagementType, value) && _selectedComplaintManagementType != null)
                {
                    // Choosing 전체 sets IsSelected to false on every item in
                    // ComplaintManagementTypeList, so that entry stands in for all the others.
                    if (_selectedComplaintManagementType.Payload == ComplaintItemType.전체)
                        ComplaintManagementTypeList.ForEach(i => i.IsSelected = false);
                }

                // This runs on every assignment, including null or an unchanged value, so the
                // display name is always rebuilt from SelectedManagementTypeList.
                SelectedComplaintManagementTypeListDisplayName = SelectedManagementTypeList.AggregatedPrint(true, ",", 1, "항목");
            }
        }

        // 수행결과
        public List<ComplaintStatus> ComplaintProcessResultList
        {
            get => _complaintProcessResultList;
            // This is a plain List, so adding or removing items in place raises no notification;
            // only assigning a new list does.
            set => SetProperty(ref _complaintProcessResultList, value);
        }

        // 수행결과
        public ComplaintStatus ComplaintProcessResult
        {
            get => _complaintProcessResult;
            set => SetProperty(ref _complaintProcessResult, value);
        }

        // 수용가사진 저장여부
        public string SuyonggaPhotoSaveTypeTitle
        {
            get => _suyonggaPhotoSaveTypeTitle;
            set => SetProperty(ref _suyonggaPhotoSaveTypeTitle, value);
        }
        
        // 수용가사진 저장여부
        public IEnumerable<ImgOutStatus> SuyonggaPhotoSaveTypeList
        {
            get => _suyonggaPhotoSaveTypeList;
            set => SetProperty(ref _suyonggaPhotoSaveTypeList, value);
        }

        // 수용가사진 저장여부
        public ImgOutStatus SuyonggaPhotoSaveTypeSelected
        {
            get => _suyonggaPhotoSaveTypeSelected;
            set => SetProperty(ref _suyonggaPhotoSaveTypeSelected, value);
        }

        // 추출여부
        public string PhotoListExportTypeTitle
        {
            get => _photoListExportTypeTitle;
            set => SetProperty(ref _photoListExportTypeTitle, value);
        }
        
        // 추출여부
        public IEnumerable<ImgOutStatus> PhotoListExportTypeList
        {
            get => _photoListExportTypeList;
            set => SetProperty(ref _photoListExportTypeList, value);
        }
        
        // 추출여부
        public ImgOutStatus PhotoListExportTypeSelected
        {
            get => _photoListExportTypeSelected;
            set => SetProperty(ref _photoListExportTypeSelected, value);
        }

        // 검침기 경보상황
        public IEnumerable<DeviceAlarmStatus> DeviceAlarmStatusList
        {
            get => _deviceAlarmStatusList;
            set => SetProperty(ref _deviceAlarmStatusList, value);
        }

        // 선택된 경보상황
        public DeviceAlarmStatus SelectedDeviceAlarmStatus
        {
            get => _selectedDeviceAlarmStatus;
            set => SetProperty(ref _selectedDeviceAlarmStatus, value);
        }

        // 작업구분
        public string WorkTypeTitle
        {
            get => _workTypeTitle;
            set => SetProperty(ref _workTypeTitle, value);
        }
        // 통신모듈 신규설치
        public bool IsWorkTypeMeterUnitNewInstallSelected
        {
            // The three work type flags are independent bools, so any combination of them,
            // including none, can be set at once.
            get => _isWorkTypeMeterUnitNewInstallSelected;
            set => SetProperty(ref _isWorkTypeMeterUnitNewInstallSelected, value);
        }

        // 통신모듈 교체
        public bool IsWorkTypeMeterUnitChangeSelected
        {
            get => _isWorkTypeMeterUnitChangeSelected;
            set => SetProperty(ref _isWorkTypeMeterUnitChangeSelected, value);
        }

        // 통신모듈 철거
        public bool IsWorkTypeMeterUnitCloseSelected
        {
            get => _isWorkTypeMeterUnitCloseSelected;
            set => SetProperty(ref _isWorkTypeMeterUnitCloseSelected, value);
        }
        
        // 미터기 상태
        public IEnumerable<MeterStatus> MeterStatusList
        {
            get => _meterStatusList;
            set => SetProperty(ref _meterStatusList, value);
        }

        // 선택된 미터기 상태
        public MeterStatus SelectedMeterStatus
        {
            get => _selectedMeterStatus;
            set => SetProperty(ref _selectedMeterStatus, value);
        }

        // 계량방식
        public IEnumerable<DeliveryMethod> DeliveryTypes
        {
            get => _deliveryTypes;
            set => SetProperty(ref _deliveryTypes, value);
        }

        // 선택된 계량방식
        public DeliveryMethod SelectedDeliveryType
        {
            get => _selectedDeliveryType;
            set => SetProperty(ref _selectedDeliveryType, value);
        }

        // 통신모듈 - 작업사유
        public ObservableCollection<CommonCodeInfoDtoViewModel> WorkReasonByRemoteUnitList
        {
            // Assigning a new collection notifies through SetProperty, while adding or removing
            // items notifies through the ObservableCollection itself.
            get => _workReasonByRemoteUnitList;
            set => SetProperty(ref _workReasonByRemoteUnitList, value);
        }

        // 통신모듈 - 작업사유
        public CommonCodeInfoDtoViewModel SelectedWorkReasonByRemoteUnit
        {
            // Holds an item from WorkReasonByRemoteUnitList, but nothing here checks that the two
            // stay consistent after the list is replaced.
            get => _selectedWorkReasonByRemoteUnit;
            set => SetProperty(ref _selectedWorkReasonByRemoteUnit, value);
        }

        // 미터기 - 작업사유
        public ObservableCollection<CommonCodeInfoDtoViewModel> WorkReasonByMeterUnitList
        {
            get => _workReasonByMeterUnitList;
            set => SetProperty(ref _workReasonByMeterUnitList, value);
        }

        // 미터기 - 작업사유
        public CommonCodeInfoDtoViewModel SelectedWorkReasonByMeterUnit
        {
            get => _selectedWorkReasonByMeterUnit;
            set => SetProperty(ref _selectedWorkReasonByMeterUnit, value);
        }

        // 우선작업여부
        public bool IsPriorityWork
        {
            get => _isPriorityWork;
            set => SetProperty(ref _isPriorityWork, value);
        }

        /// <summary>
        /// Built on first access with ??= and cached in _selectedFilterResetCommand, so every
        /// binding gets the same command instance.
        /// </summary>
        public ICommand SelectedFilterResetCommand => _selectedFilterResetCommand ??= new RelayCommand<object>(OnSelectedFilterReset, CanSelectedFilterReset);

        /// <summary>
        /// Always allows the reset here; a derived view model can override it to disable the
        /// command.
        /// </summary>
        public virtual bool CanSelectedFilterReset(object obj) => true;

        // OnSelectedFilterReset(object): the copy built is in QueryFilterBaseDtoViewModel.FilterStatusAndDateTimeFilters.cs

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Passes the captured caller on explicitly, so the base sees the original caller's
            // name rather than this override's.
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Forwards the load parameter and caller unchanged and awaits the base, so loading
            // completes only when the base load does.
            await base.LoadAsync(loadParam, caller);
        }

        protected override void Dispose(bool disposing)
        {
            // This guarded block is empty, so this part releases nothing of its own.
            if (!disposedValue)
            {
                // dispose because of no longer used
                
            }

            // Runs on every call, whatever the values of disposedValue and disposing.
            base.Dispose(disposing);
        }
    }
}
