/*
 * Holds one remote terminal's communication test outcome: a parse result with its test time,
 * receive, meter and verify results, a detail view model and a list of install test results, all
 * as change-notifying properties. IsAbnormalAnalyzeData inspects the parse items' error codes and,
 * as a side effect of being read, updates the IsAbnormalDeviceNumber and IsAbnormalGumchinDate
 * flags. Those flags are refreshed only when the getter is read and gets past its early returns.
 * The extension method at the end formats the test, receive and last meter dates from this object
 * and returns the install management object it was given.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using CommunityToolkit.Mvvm.Input;
using System.Net.Http;
using System.Text.Json;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 통신 시험 결과 정보 DTO 뷰모델
    /// </summary>
    public class RemoteUnitCommTestResultByParseResultInfoDtoViewModel : ServiceBaseViewModel
    {
        #region ○ 생성자 - RemoteUnitCommTestResultByParseResultInfoDtoViewModel(parent)
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public RemoteUnitCommTestResultByParseResultInfoDtoViewModel(ViewModelBase parentViewModel = null) :
            base(parentViewModel)
        {
            WhoAmI = "원격단말기 통신 시험 결과 정보 DTO VM";
        }

        #endregion

        #region ○ 객체 변수 선언 - 상위 DTO 속성
        private ParseResult _parseResult;
        public ParseResult ParseResult { get => _parseResult; set => SetProperty(ref _parseResult, value); }

        private DateTime _testDate;
        public DateTime TestDate { get => _testDate; set => SetProperty(ref _testDate, value); }

        private CommTestResultVerify _commTestResultVerify;
        public CommTestResultVerify CommTestResultVerify { get => _commTestResultVerify; set => SetProperty(ref _commTestResultVerify, value); }

        /// <summary>
        /// Initialized to 수신실패, so an unset receive result reads as that member rather than the
        /// enum default.
        /// </summary>
        private CommTestResultRcv _commTestResultRcv = CommTestResultRcv.수신실패;
        public CommTestResultRcv CommTestResultRcv { get => _commTestResultRcv; set => SetProperty(ref _commTestResultRcv, value); }

        private CommTestResultMeter _commTestResultMeter;
        public CommTestResultMeter CommTestResultMeter { get => _commTestResultMeter; set => SetProperty(ref _commTestResultMeter, value); }

        private RemoteUnitTestResultDetailInfoDtoViewModel _rmUnitTestResultDetail;
        /// <summary>
        /// 원격단말기 통신시험 결과 상세정보 DTO
        /// </summary>
        public RemoteUnitTestResultDetailInfoDtoViewModel RmUnitTestResultDetail { 
            get => _rmUnitTestResultDetail; 
            set => SetProperty(ref _rmUnitTestResultDetail, value); 
        }

        private IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> _rmUnitInstallCommTestResultList;
        /// <summary>
        /// 원격단말기 설치 통신시험 결과 정보
        /// </summary>
        public IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> RmUnitInstallCommTestResultList { 
            get => _rmUnitInstallCommTestResultList; 
            set => SetProperty(ref _rmUnitInstallCommTestResultList, value); 
        }
        
        /// <summary>
        /// Returns false when there is no parse result or when every item is error-free, and true
        /// otherwise. Only the true path refreshes the two flag properties; the false paths leave
        /// them at their previous values.
        /// </summary>
        public bool IsAbnormalAnalyzeData
        {
            get
            {
                if (ParseResult == null)
                {
                    return false;
                }

                // 1. 에러가 없으면 정상
                // 1-1) 아이템 리스트가 하나라도 있으면
                if (ParseResult.ParseItemList.Count() > 0)
                {
                    // 1-2) 모든 아이템의 에러타입이 None일 때
                    if (ParseResult.ParseItemList.Count() == ParseResult.ParseItemList.Where(c => c.CommTestResultError == CommTestResultError.NONE).Count())
                    {
                        // Example: three items all NONE gives 3 == 3 and returns false here. If
                        // one were 기물번호불일치 the counts would be 3 and 2, so the code falls through
                        // to set the flags.
                        return false;
                    }
                }

                // 2. A) 기기번호 에러 발생 여부, B) 검침일자 에러 발생 여부
                if (ParseResult.ParseItemList.Where(c => c.CommTestResultError == CommTestResultError.기물번호불일치).Count() > 0)
                {
                    IsAbnormalDeviceNumber = true;
                }
                else
                {
                    IsAbnormalDeviceNumber = false;
                }

                // Set independently of the device flag, so both flags can be true when the items
                // carry both kinds of error.
                if (ParseResult.ParseItemList.Where(c => c.CommTestResultError == CommTestResultError.검침수신시간이상).Count() > 0)
                {
                    IsAbnormalGumchinDate = true;
                }
                else
                {
                    IsAbnormalGumchinDate = false;
                }

                // An empty ParseItemList skips the all-NONE check and matches neither error, so it
                // reaches this line with both flags false and still reports true.
                return true;
            }
        }

        private bool _isAbnormalDeviceNumber;
        public bool IsAbnormalDeviceNumber { get => _isAbnormalDeviceNumber; set => SetProperty(ref _isAbnormalDeviceNumber, value); }

        private bool _isAbnormalGumchinDate;
        public bool IsAbnormalGumchinDate { get => _isAbnormalGumchinDate; set => SetProperty(ref _isAbnormalGumchinDate, value); }
        #endregion

        #region ○ 서버 쿼리 준비 - InitiaizeVM(caller)
        /// <summary>
        /// 뷰 모델 초기화
        /// </summary>
        /// <param name="caller">호출한 계층구조</param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            #region ● BaseViewModel 초기화
            base.InitiaizeVM(caller);
            #endregion
        }
        #endregion

        #region ○ 조회 서비스 실행 - LoadAsync(loadParam, caller)
        /// <summary>
        /// 조회 서비스 실행
        /// </summary>
        /// <param name="loadParam">조회 파라미터</param>
        /// <param name="caller">호출한 계층구조</param>
        /// <returns>Task</returns>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion

    }


    public static class RemoteUnitCommTestResultByParseResultInfoDtoViewModelExtensions
    {
        public static RemoteUnitInstallInfomationManagementDtoViewModel UpdateRemoteUnitInstallResultInfoDtoViewModel(this RemoteUnitCommTestResultByParseResultInfoDtoViewModel self, RemoteUnitInstallInfomationManagementDtoViewModel installCompleteManagementDto)
        {
            // A null target returns at once, before self.ParseResult is touched.
            if (installCompleteManagementDto == null)
            {
                return null;
            }

            var parseResult = self.ParseResult;

            // 1. 원격단말기 검침, 마지막 파싱 검침, 수신 데이터 검침
            var testDate = self.TestDate.ToString("yyyyMMddHHmmss");
            // Nullable dates become 14-digit strings of year, month, day, 24-hour hour, minute and
            // second, each zero-padded, or an empty string when absent.
            var rcvDate = parseResult.RcvDate != null ? parseResult.RcvDate.GetValueOrDefault().ToString("yyyyMMddHHmmss") : "";
            var meteringDate = parseResult.LastMeterDate != null ? parseResult.LastMeterDate.GetValueOrDefault().ToString("yyyyMMddHHmmss") : "";
            // The caller's object comes back as passed; the formatted strings above are not
            // written into it here.
            return installCompleteManagementDto;
        }
    }
}
