/*
 * Carries the result of a receive-log query for a designated device: the log entries plus send and
 * receive counts, each a change-notifying property for binding. The counts are stored separately,
 * and nothing here derives them from the list, so whoever fills this object must keep the three
 * values consistent.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using System.Collections.Generic;

namespace NorveVio
{
    /// ####################################################################################################
    /// <summary>
    /// 원격단말기 수신 로그 조회 뷰모델
    /// </summary>
    /// ####################################################################################################
    public class RemoteUnitReceiveLogQueryDtoViewModel : FensaTia.ServiceBaseViewModel
    {
        #region ○ 생성자 - RemoteUnitReceiveLogQueryDtoViewModel(parent)
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public RemoteUnitReceiveLogQueryDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) :
            base(parentViewModel)
        {
            WhoAmI = "통신시험 - 지정기기 수신로그 조회 DTO VM";

            // MainVM is fixed at construction from the shared ViewModelMain.Instance. UserInfo is
            // left unset here, unlike in the query parameter view model, which fills it from the
            // main view model's configuration.
            MainVM = ViewModelMain.Instance;
        }

        /// <summary>
        /// 메인 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public LanvoRix.UserItemInfo UserInfo { get; set; }
        #endregion

        #region ○ 객체 변수 선언 - 상위 DTO 속성
        #region ● CommTestReceiveLogData

        private IEnumerable<CommTestReceiveLog> _commTestReceiveLogData;
        /// <summary>
        /// 로그 리스트
        /// </summary>
        public IEnumerable<CommTestReceiveLog> CommTestReceiveLogData { get => _commTestReceiveLogData; set => SetProperty(ref _commTestReceiveLogData, value); }

        #endregion

        #region ● SendCount

        private int _sendCount;
        /// <summary>
        /// 발송 개수
        /// </summary>
        public int SendCount { get => _sendCount; set => SetProperty(ref _sendCount, value); }

        #endregion

        #region ● ReceiveCount

        private int _receiveCount;
        /// <summary>
        /// 수신 개수
        /// </summary>
        public int ReceiveCount { get => _receiveCount; set => SetProperty(ref _receiveCount, value); }

        #endregion

        #endregion
    }
}
