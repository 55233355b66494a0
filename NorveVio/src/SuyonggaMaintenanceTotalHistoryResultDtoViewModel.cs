using FensaTia;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio {
    /// <summary>
    /// 수용가 작업이력/사진 조회 결과 _모델(데이터 전송)
    /// </summary>
    public class SuyonggaMaintenanceTotalHistoryResultDtoViewModel : ServiceBaseViewModel {

        /// <summary>
        /// Remote reading unit history is held apart from the meter history below, so each list
        /// pages and totals on its own.
        /// </summary>
        private HistoryBySuyonggaMaintenanceDtoViewModel _suyonggaMaintenanceHistoryByRemoteUnit;
        /// <summary>
        /// 원격검침기 작업 이력 목록 (페이징 + 총계)
        /// </summary>
        public HistoryBySuyonggaMaintenanceDtoViewModel SuyonggaMaintenanceHistoryByRemoteUnit {
            get => _suyonggaMaintenanceHistoryByRemoteUnit;
            set => SetProperty(ref _suyonggaMaintenanceHistoryByRemoteUnit, value);
        }

        /// <summary>
        /// Thumbnails and originals are kept as two separate lists; a view can bind previews
        /// without loading full images, and neither list is derived from the other.
        /// </summary>
        private IEnumerable<FileInfoViewModel> _suyonggaMaintenanceHistoryByRemoteUnitThumbnailList;
        /// <summary>
        /// 원격검침기 사진 목록(USKY API 연동)
        /// </summary>
        public IEnumerable<FileInfoViewModel> SuyonggaMaintenanceHistoryByRemoteUnitThumbnailList {
            get => _suyonggaMaintenanceHistoryByRemoteUnitThumbnailList;
            set => SetProperty(ref _suyonggaMaintenanceHistoryByRemoteUnitThumbnailList, value);
        }
        /// <summary>
        /// Replacing the whole sequence raises one change notification; mutating items inside an
        /// existing sequence does not notify through this property.
        /// </summary>
        private IEnumerable<FileInfoViewModel> _suyonggaMaintenanceHistoryByRemoteUnitImageList;
        /// <summary>
        /// 원격검침기 사진 원본 이미지 목록(USKY API 연동)
        /// </summary>
        public IEnumerable<FileInfoViewModel> SuyonggaMaintenanceHistoryByRemoteUnitImageList {
            get => _suyonggaMaintenanceHistoryByRemoteUnitImageList;
            set => SetProperty(ref _suyonggaMaintenanceHistoryByRemoteUnitImageList, value);
        }
        private HistoryBySuyonggaMaintenanceDtoViewModel _suyonggaMaintenanceHistoryByMeterUnit;
        /// <summary>
        /// 계량기 작업 이력 목록 (페이징 + 총계)
        /// </summary>
        public HistoryBySuyonggaMaintenanceDtoViewModel SuyonggaMaintenanceHistoryByMeterUnit {
            get => _suyonggaMaintenanceHistoryByMeterUnit;
            set => SetProperty(ref _suyonggaMaintenanceHistoryByMeterUnit, value);
        }
        private IEnumerable<FileInfoViewModel> _suyonggaMaintenanceHistoryByMeterUnitThumbnailList;
        /// <summary>
        /// 계량기 작업 사진 미리보기 목록(USKY API 통신)
        /// </summary>
        public IEnumerable<FileInfoViewModel> SuyonggaMaintenanceHistoryByMeterUnitThumbnailList {
            get => _suyonggaMaintenanceHistoryByMeterUnitThumbnailList;
            set => SetProperty(ref _suyonggaMaintenanceHistoryByMeterUnitThumbnailList, value);
        }
        private IEnumerable<FileInfoViewModel> _suyonggaMaintenanceHistoryByMeterUnitImageList;
        /// <summary>
        /// 계량기 작업 사진 원본 이미지 목록(USKY API 통신)
        /// </summary>
        public IEnumerable<FileInfoViewModel> SuyonggaMaintenanceHistoryByMeterUnitImageList {
            get => _suyonggaMaintenanceHistoryByMeterUnitImageList;
            set => SetProperty(ref _suyonggaMaintenanceHistoryByMeterUnitImageList, value);
        }

        /// <summary>
        /// <inheritdoc cref="SuyonggaMaintenanceTotalHistoryResultDtoViewModel"/>
        /// 수용가 작업이력/사진 조회 결과 _모델(데이터 전송)
        /// </summary>
        /// <param name="parentViewModel"></param>
        public SuyonggaMaintenanceTotalHistoryResultDtoViewModel(ViewModelBase parentViewModel = null) 
            : base(parentViewModel) {

            WhoAmI = "수용가 작업이력/사진 조회 정보 DTO VM";
        }

        /// <summary>
        /// Only forwards to the base; kept as an override point so subclasses and callers see the
        /// same entry as other DTO view models.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Adds no loading of its own; the result lists are filled by assigning the properties
        /// above.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "") {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
