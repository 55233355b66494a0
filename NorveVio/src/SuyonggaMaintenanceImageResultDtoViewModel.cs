using FensaTia;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 사진 조회 정보  DTO VM
    /// </summary>
    public class SuyonggaMaintenanceImageResultDtoViewModel : ServiceBaseViewModel
    {
        #region Fields

        /// <summary>
        /// 사진 조회목록 유지보수이력 단위
        /// </summary>
        /// <remarks>사진명 짬뽕을 위한 유지보수 이력번호</remarks>
        private HistoryBySuyonggaMaintenanceDtoViewModel? _historyBySuyonggaMaintenance;
        /// <summary>
        /// 유지보수 이력 건의 이미지 파일메태 정보 리스트
        /// </summary>
        /// <remarks>
        /// 유지보수 이력 건의 이미지 파일메태 정보 리스트
        /// <see cref="FileInfoDtoViewModel"/>,
        /// </remarks>
        private IEnumerable<FileInfoViewModel>? _historyBySuyonggaMaintenanceThumbnailList;
        /// <summary>
        /// 유지보수 이력 건의 이미지 파일메태 정보 리스트
        /// </summary>
        /// <remarks>
        /// 유지보수 이력 건의 이미지 파일메태 정보 리스트
        /// <see cref="FileInfoDtoViewModel"/>,
        /// </remarks>    
        private IEnumerable<FileInfoViewModel>? _historyBySuyonggaMaintenanceImageList;
        #endregion

        #region Constructor
        /// <summary>
        /// 사진 조회 정보  DTO VM
        /// </summary>
        /// <param name="parentViewModel"></param>
        public SuyonggaMaintenanceImageResultDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // This label says work photos, while the class summary says photo query. Both describe
            // the same view model.
            WhoAmI = "작업사진 조회 정보  DTO VM";
        }
        #endregion

        #region Properties

        /// <summary>
        /// 사진 조회목록 유지보수이력 단위
        /// </summary>
        /// <remarks>사진명 짬뽕을 위한 유지보수 이력번호</remarks>
        public HistoryBySuyonggaMaintenanceDtoViewModel? HistoryBySuyonggaMaintenance
        {
            get => _historyBySuyonggaMaintenance;
            set => SetProperty(ref _historyBySuyonggaMaintenance, value);
        }

        /// <summary>
        /// 유지보수 이력 건의  
        /// 유지보수 이력 건의 이미지 파일메태 정보 리스트
        /// </summary>
        /// <remarks>
        /// 유지보수 이력 건의 이미지 파일메태 정보 리스트
        /// <see cref="FileInfoDtoViewModel"/>
        /// </remarks>
        public IEnumerable<FileInfoViewModel>? HistoryBySuyonggaMaintenanceThumbnailList
        {
            get => _historyBySuyonggaMaintenanceThumbnailList;
            set => SetProperty(ref _historyBySuyonggaMaintenanceThumbnailList, value);
        }

        /// <summary>
        /// 유지보수 이력 건의  
        /// 유지보수 이력 건의 이미지 파일메태 정보 리스트
        /// </summary>
        /// <remarks>
        /// 유지보수 이력 건의 이미지 파일메태 정보 리스트
        /// <see cref="FileInfoDtoViewModel"/>
        /// </remarks>
        public IEnumerable<FileInfoViewModel>? HistoryBySuyonggaMaintenanceImageList
        {
            get => _historyBySuyonggaMaintenanceImageList;
            set => SetProperty(ref _historyBySuyonggaMaintenanceImageList, value);
        }
        #endregion

        #region Methods Overrides

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        /// <summary>
        /// Disposes this instance's child view models before the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        #endregion

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes a second call skip releasing the children, while
            // base.Dispose below still runs on every call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Each child is disposed before its reference is cleared, so a view still
                    // bound to it stops seeing it only after it has been released.
                    this.HistoryBySuyonggaMaintenance?.Dispose();
                    this.HistoryBySuyonggaMaintenance = null;
                    // Each list is enumerated once here. If it is a deferred query rather than a
                    // stored collection, this enumeration can yield new instances instead of the
                    // ones that were shown.
                    if (this.HistoryBySuyonggaMaintenanceThumbnailList != null)
                    {
                        foreach (var fittem in this.HistoryBySuyonggaMaintenanceThumbnailList)
                        {
                            // Null entries in the list are skipped instead of throwing.
                            fittem?.Dispose();
                        }
                    }
                    this.HistoryBySuyonggaMaintenanceThumbnailList = null;
                    if(this.HistoryBySuyonggaMaintenanceImageList != null)
                    {
                        foreach(var fittem in this.HistoryBySuyonggaMaintenanceImageList)
                        {
                            fittem?.Dispose();
                        }
                    }
                    this.HistoryBySuyonggaMaintenanceImageList= null;
                }
            }

            // Runs whether or not disposing is true, so the base class always gets to release its
            // own state.
            base.Dispose(disposing);
        }
        #endregion
    }
}
