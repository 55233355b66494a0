/*
 * Carries the outcome of a new remote unit registration for display: the request count, a result
 * message and a nullable success flag, with MainVM taken from the ViewModelMain singleton in the
 * constructor.
 */
using LanvoRix;
using FensaTia;
using DorleZo;

namespace NorveVio
{
    //∴ 원격 단말기 종합 정보   ☆  STx_CF_BHJ  ☆
    public class NewRemoteUnitRegistResultDtoViewModel : ServiceBaseViewModel
    {
        #region 필수 생성 멤버 (신규 서비스별 개별 생성)
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        #endregion

        #region ╬※╢ 이하 기본 정보 ╢※╬
        /// <summary>
        /// 요청수
        /// </summary>
        private int _requestCount;
        public int RequestCount
        {
            get => _requestCount;
            set => SetProperty(ref _requestCount, value);
        }

        /// <summary>
        /// 요청수 레이블 VM
        /// </summary>
        private LabelValueItemViewModel _requestCountLabelVM;
        public LabelValueItemViewModel RequestCountLabelVM
        {
            // Every read builds a new label item from RequestCount, labelled 등록요청 with the unit
            // EA; the RequestCount setter raises a change only for RequestCount itself.
            get => new LabelValueItemViewModel("등록요청", $"{RequestCount}", RequestCount, unit: "EA");
            set => SetProperty(ref _requestCountLabelVM, value);
        }

        /// <summary>
        /// 결과메시지
        /// </summary>
        private string _resultMessage;
        public string ResultMessage
        {
            get => _resultMessage;
            set => SetProperty(ref _resultMessage, value);
        }

        /// <summary>
        /// 결과
        /// </summary>
        private bool? _isSuccess;
        public bool? IsSuccess
        {
            get => _isSuccess;
            set => SetProperty(ref _isSuccess, value);
        }
        #endregion
        /// <summary>
        /// 생성자
        /// </summary>
        public NewRemoteUnitRegistResultDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "신규 원격단말기 등록결과 DTO VM";
            MainVM = ViewModelMain.Instance;
        }
    }
}
