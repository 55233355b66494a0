using FensaTia;

using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 수기검침 업로드 결과 정보 DTO ViewModel
    /// </summary>
    public class ManualMeterUploadResultInfoDtoViewModel : ServiceBaseViewModel<SuyonggaTotalInfoDtoViewModel>
    {
        #region ■■■■■■■■■■ Private Memberss ■■■■■■■■■■

        /// <summary>
        /// Counts are plain ints with no check that success plus fail equals the total; they only
        /// hold what the upload result reports.
        /// </summary>
        private string _uploadKey;                                                                          /// <summary> 계기 업로드 KEY </summary>
        private int _totalRowCount;                                                                         /// <summary> 계기 업로드 총 행 개수 </summary>
        private int _uploadSuccessCount;                                                                    /// <summary> 정상 업로드 행 개수 </summary>
        private int _uploadFailCount;                                                                       /// <summary> 업로드 실패 행 개수 </summary>
        private int _totalImgCount;                                                                         /// <summary> 계기 이미지 총 개수 </summary>
        private int _imageExcludeCount;                                                                     /// <summary> 계기 이미지 제외 개수 </summary>
        /// <summary>
        /// Starts as an empty list so a result without rows still enumerates safely.
        /// </summary>
        private IEnumerable<ManualMeterExcelRowInfoDtoViewModel> _upLoadDataList = new List<ManualMeterExcelRowInfoDtoViewModel>();     /// <summary> 엑셀파일에 있는 행 데이터 </summary>

        #endregion ■■■■■■■■■■ Private Memberss ■■■■■■■■■■

        #region ◎◎◎ 생성자 & 소멸자 ◎◎◎

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"> 부모 MV </param>
        public ManualMeterUploadResultInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = @"수기검침  업로드 결과 정보  DTO VM";
        }

        #endregion ◎◎◎ 생성자 & 소멸자 ◎◎◎

        #region ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        /// <summary> 계기 업로드 KEY </summary>
        public string UploadKey { get => _uploadKey; set => SetProperty(ref _uploadKey, value); }

        /// <summary> 계기 업로드 총 행 개수 </summary>
        public int TotalRowCount { get => _totalRowCount; set => SetProperty(ref _totalRowCount, value); }

        /// <summary> 정상 업로드 행 개수 </summary>
        public int UploadSuccessCount { get => _uploadSuccessCount; set => SetProperty(ref _uploadSuccessCount, value); }

        /// <summary> 업로드 실패 행 개수 </summary>
        public int UploadFailCount { get => _uploadFailCount; set => SetProperty(ref _uploadFailCount, value); }

        /// <summary> 계기 이미지 총 개수 </summary>
        public int TotalImgCount { get => _totalImgCount; set => SetProperty(ref _totalImgCount, value); }

        /// <summary> 계기 이미지 업로드 성공 개수 (총 이미지 개수 - 이미지 제외 개수) </summary>
        public int ImageSuccessCount => this.TotalImgCount - this.ImageExcludeCount;



        /// <summary> 계기 이미지 제외 개수 </summary>
        public int ImageExcludeCount { get => _imageExcludeCount; set => SetProperty(ref _imageExcludeCount, value); }



        /// <summary> 엑셀파일에 있는 행 데이터 </summary>
        public IEnumerable<ManualMeterExcelRowInfoDtoViewModel> UpLoadDataList { get => _upLoadDataList; set => SetProperty(ref _upLoadDataList, value); }

        #endregion ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        #region ■■■■■■■■■■ Public Methods ■■■■■■■■■■

        /// <summary>
        /// Adds nothing over the base initialisation.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #endregion ■■■■■■■■■■ Public Methods ■■■■■■■■■■
    }
}
