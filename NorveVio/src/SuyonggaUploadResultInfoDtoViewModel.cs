using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio
{


    /// <summary>
    /// Holds the outcome of one customer upload request: the success, failure, duplicate and
    /// calibration-code anomaly counts, the matching lists, and a failure-reason summary for
    /// display.
    /// </summary>
    public class SuyonggaUploadResultInfoDtoViewModel : ServiceBaseViewModel<SuyonggaTotalInfoDtoViewModel>
    {
        #region Fields
        /// <summary>
        /// DB 업로드 성공건수
        /// </summary>
        private int _checkSuccessCount;
        /// <summary>
        /// DB 업로드 실패건수
        /// </summary>
        private int _checkFailCount;
        /// <summary>
        /// DB 업로드 중복건수
        /// </summary>
        private int _checkDuplicateCount;
        /// <summary>
        /// 캘리브레이션코드 하나로 분석된 수용가 중 다른 캘리브레이션코드로 업로드 시도건수
        /// </summary>
        private int _checkCalibrationCodeAnomalyCount;

        /// <summary>
        /// DB 업로드 요청 수용가 목록
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _requestedSuyonggaInfoList;
        /// <summary>
        /// DB 업로드 성공 수용가 목록
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _checkSuccessSuyonggaInfoList;
        /// <summary>
        /// DB 업로드 실패 정보 목록
        /// </summary>
        private IEnumerable<SuyonggaUploadInfoDtoViewModel>? _checkFailSuyonggaUploadInfoList;
        /// <summary>
        /// DB 업로드 중복 정보 목록
        /// </summary>
        private IEnumerable<SuyonggaUploadInfoDtoViewModel>? _checkDuplicateSuyonggaUploadInfoList;
        /// <summary>
        /// DB 업로드 실패 이상사유 요약문구
        /// </summary>
        private string _checkFailItemsReasonDisplay = "이상사유: 알 수 없는 수용가 정보, 오타/공백 등으로 확인 불가한 수용가";
        #endregion

        #region Constructor
        /// <summary>
        /// The parent view model is optional and is passed unchanged to the base class.
        /// </summary>
        public SuyonggaUploadResultInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가  업로드 결과 정보  DTO VM";
        }
        #endregion

        #region Properties
        /// <summary>
        /// DB 업로드 성공건수
        /// </summary> 
        public int CheckSuccessCount
        {
            get => _checkSuccessCount;
            set => SetProperty(ref _checkSuccessCount, value);
        }

        /// <summary>
        /// DB 업로드 실패건수
        /// </summary> 
        public int CheckFailCount
        {
            get => _checkFailCount;
            set => SetProperty(ref _checkFailCount, value);
        }

        /// <summary>
        /// DB 업로드 중복건수
        /// </summary>
        public int CheckDuplicateCount
        {
            get => _checkDuplicateCount;
            set => SetProperty(ref _checkDuplicateCount, value);
        }

        /// <summary>
        /// 캘리브레이션코드 하나로 분석된 수용가 중 다른 캘리브레이션코드로 업로드 시도건수
        /// </summary>
        public int CheckCalibrationCodeAnomalyCount
        {
            get => _checkCalibrationCodeAnomalyCount;
            set => SetProperty(ref _checkCalibrationCodeAnomalyCount, value);
        }

        /// <summary>
        /// DB 업로드 실패 이상사유 요약문구
        /// </summary>
        public string CheckFailItemsReasonDisplay
        {
            get => _checkFailItemsReasonDisplay;
            set => SetProperty(ref _checkFailItemsReasonDisplay, value);
        }
        /// <summary>
        /// DB 업로드 요청 수용가 목록
        /// </summary> 
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> RequestedSuyonggaInfoList
        {
            // The backing field is nullable, so this getter can return null until a list has been
            // assigned.
            get => _requestedSuyonggaInfoList;
            set => SetProperty(ref _requestedSuyonggaInfoList, value);
        }
        /// <summary>
        /// DB 업로드 성공 수용가 목록
        /// </summary> 
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> CheckSuccessSuyonggaInfoList
        {
            get => _checkSuccessSuyonggaInfoList;
            set => SetProperty(ref _checkSuccessSuyonggaInfoList, value);
        }
        /// <summary>
        /// DB 업로드 실패 정보 목록
        /// </summary> 
        public IEnumerable<SuyonggaUploadInfoDtoViewModel> CheckFailSuyonggaUploadInfoList
        {
            get => _checkFailSuyonggaUploadInfoList;
            set
            {
                // The summary is rebuilt only when SetProperty reports a change, so assigning the
                // same list instance again leaves CheckFailItemsReasonDisplay as it is.
                if (SetProperty(ref _checkFailSuyonggaUploadInfoList, value))
                {
                    // A null or empty failure list falls back to the fixed base text that the
                    // field is initialised with.
                    if (_checkFailSuyonggaUploadInfoList.IsNullOrEmpty())
                    {
                        this.CheckFailItemsReasonDisplay = "이상사유: 알 수 없는 수용가 정보, 오타/공백 등으로 확인 불가한 수용가";
                    }
                    else
                    {
                        // Blank or whitespace reasons are dropped and repeats are collapsed, so
                        // three failures that share one reason add only one line to the summary.
                        IEnumerable<string>? failReasonDistinctList = _checkFailSuyonggaUploadInfoList?.Where(i => !string.IsNullOrWhiteSpace(i.UploadFailReason)).Select(i => i.UploadFailReason).Distinct();
                        // If every failure has a blank reason, the display shows only the base
                        // text, the same as for an empty list.
                        if (failReasonDistinctList.IsNullOrEmpty())
                            this.CheckFailItemsReasonDisplay = "이상사유: 알 수 없는 수용가 정보, 오타/공백 등으로 확인 불가한 수용가";
                        else
                            this.CheckFailItemsReasonDisplay = "이상사유: 알 수 없는 수용가 정보, 오타/공백 등으로 확인 불가한 수용가\r\n- " + failReasonDistinctList?.AggregatedPrint(true);
                    }
                }
            }
        }
        /// <summary>
        /// DB 업로드 중복 정보 목록
        /// </summary> 
        public IEnumerable<SuyonggaUploadInfoDtoViewModel> CheckDuplicateSuyonggaUploadInfoList
        {
            get => _checkDuplicateSuyonggaUploadInfoList;
            set => SetProperty(ref _checkDuplicateSuyonggaUploadInfoList, value);
        }
        #endregion

        #region Methods Overrides
        /// <summary>
        /// Only forwards to the base class. The override exists so this class has its own point to
        /// extend initialisation.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Loading is left entirely to the base class. The load parameter is passed through without
        /// being inspected.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion

    }
}
