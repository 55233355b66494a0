using LanvoRix;
using FensaTia;
using System;
using System.Globalization;
using System.Windows.Media;

namespace AlraVio
{
    /// <summary>
    /// One installation work item for a customer, with status, completion time, position and marker
    /// color.
    /// </summary>
    public class InstallProgress : ViewModelBase
    {
        /// <summary>
        /// 수용가 시공자 상세작업리스트 검색
        /// Command : ViewSuyonggaRefInfoCommand_DetailWorkerSearchButtonClick
        /// CommandParameter : ["Index", "OADDR_NO", "EADDR_NO"]
        /// </summary>
        public System.Windows.Input.ICommand DetailWorkerSearchButtonClickCommand { get; set; }
        /// <summary>
        /// 수용가 시설 일괄변경 리스트 검색
        /// Command : ViewSuyonggaRefInfoCommand_DirectChangeHistoryViewButtonClick
        /// CommandParameter : ["Index", "OADDR_NO", "EADDR_NO"]
        /// </summary>
        public System.Windows.Input.ICommand InstallStatusHistoryButtonClickCommand { get; set; }
        /// <summary>
        /// 리스트 내 row의 인덱스 번호
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 완료 최종 지점표시 여부
        /// </summary>
        public bool IsLastPoint { get; set; }
        /// <summary>
        /// 시공자 시퀀스
        /// </summary>
        private int _workManSeqID;
        /// <summary>
        /// 시공자 시퀀스
        /// </summary>
        public int WorkManSeqID
        {
            get { return _workManSeqID; }
            set { SetProperty(ref _workManSeqID, value); }
        }
        /// <summary>
        /// 시공상태유형
        /// </summary>
        public MngType InstallStatus { get; set; }
        /// <summary>
        /// 시공 Pending 여부
        /// </summary>
        public bool IsIstallPending { get; set; }
        /// <summary>
        /// 실제 작업완료일
        /// </summary>
        public string WorkDate { get; set; }
        /// <summary>
        /// 실제 작업완료일(Date 형식)
        /// </summary>
        public DateTime WorkDateTime
        {
            get
            {
                // Returns default(DateTime), 0001-01-01 00:00, when WorkDate is null, empty, or
                // not exactly 14 digits in yyyyMMddHHmmss form; "20240105143000" gives 2024-01-05
                // 14:30:00. The null format provider means current culture.
                DateTime result = default(DateTime);
                if (!String.IsNullOrEmpty(WorkDate))
                    DateTime.TryParseExact(WorkDate, "yyyyMMddHHmmss", null, DateTimeStyles.None, out result);
                return result;
            }

        }
        /// <summary>
        /// 수용가 이름
        /// </summary>
        public string SuyName { get; set; }
        /// <summary>
        /// 수용가 기본키
        /// </summary>
        public string SuyPK { get; set; }
        /// <summary>
        /// 상세작업리스트 검색창의 Label 목록
        /// </summary>
        public string DisplayLabelText { get; set; }

        /// <summary>
        /// gis 주소
        /// </summary>
        public string SuyAddress { get; set; }
        /// <summary>
        /// gis 경도
        /// </summary>
        public double GisX { get; set; }
        /// <summary>
        /// gis 위도
        /// </summary>
        public double GisY { get; set; }

        /// <summary>
        /// The panel range defaults to one month back through today, evaluated when the item is
        /// created; for example, created on the 31st of a month, AddMonths(-1) clamps to the last
        /// day of the shorter month.
        /// </summary>
        private DateTime _panelStartDate = DateTime.Today.AddMonths(-1);
        public DateTime PanelStartDate
        {
            get => _panelStartDate;
            set { SetProperty(ref _panelStartDate, value); }
        }

        private DateTime _panelEndDate = DateTime.Today;
        public DateTime PanelEndDate
        {
            get => _panelEndDate;
            set { SetProperty(ref _panelEndDate, value); }
        }

        /// <summary>
        /// 핀포인트 배경색
        /// </summary>
        private Brush _markerBrush;
        /// <summary>
        /// 핀포인트배경색
        /// </summary>
        public Brush MarkerBrush
        {
            get => _markerBrush;
            set { SetProperty(ref _markerBrush, value); }
        }
    }
}
