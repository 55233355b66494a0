/*
 * Carries the data for a meter frozen-burst statistics report. It holds two lists of
 * FrozenHisExportData rows, two lists of FrozenBurstSubCell values labelled before-year and
 * current-year, and optional user info. It has no behavior beyond the constructor, which sets the
 * display name and captures the ViewModelMain singleton. Each list starts empty and is replaced as
 * a whole through its setter.
 */
using FensaTia;
using LanvoRix;
using ObvoTo;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class MeterUnitFrozenHisReportDtoViewModel : ServiceBaseViewModel
    {
        #region 속성

        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Declared nullable but initialized with default!. The null-forgiving operator only
        /// silences the compiler warning, so the property starts as null.
        /// </summary>
        public UserItemInfo? UserInfo { get; set; } = default!;

        IEnumerable<FrozenHisExportData> _dataList = [];
        public IEnumerable<FrozenHisExportData> DataList
        {
            get { return _dataList; }
            set
            {
                SetProperty(ref _dataList, value);
            }
        }

        /// <summary>
        /// Held separately from DataList. Both start as empty collections, so they can be
        /// enumerated before any data arrives.
        /// </summary>
        IEnumerable<FrozenHisExportData> _divisionDataList = [];
        public IEnumerable<FrozenHisExportData> DivisionDataList
        {
            get { return _divisionDataList; }
            set
            {
                SetProperty(ref _divisionDataList, value);
            }
        }

        IEnumerable<FrozenBurstSubCell> _beforeYearList = [];
        public IEnumerable<FrozenBurstSubCell> BeforeYearList
        {
            get { return _beforeYearList; }
            set
            {
                SetProperty(ref _beforeYearList, value);
            }
        }

        IEnumerable<FrozenBurstSubCell> _currentYearList = [];
        public IEnumerable<FrozenBurstSubCell> CurrentYearList
        {
            get { return _currentYearList; }
            set
            {
                SetProperty(ref _currentYearList, value);
            }
        }

        #endregion //속성

        #region 생성자/소멸자

        public MeterUnitFrozenHisReportDtoViewModel(ViewModelBase parentViewModel = default) : base(parentViewModel)
        {
            WhoAmI = "계량기 동파발생 통계자료 DTO VM";

            MainVM = ViewModelMain.Instance;
        }

        #endregion //생성자/소멸자
    }
}
