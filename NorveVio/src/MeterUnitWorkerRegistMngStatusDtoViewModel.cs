/*
 * Turns per-project and per-company meter job status summaries into six count labels for the work
 * registration status view. Assigning MeterJobStatusInfoPerProjectInfo rebuilds the three project
 * labels. Assigning SelectedMeterJobStatusInfoPerCompanies rebuilds the three company labels. Each
 * label comes from the status entry whose job type is close, change install or new install.
 * LabelChangeValueRefresh later zeroes the change count on all six labels. Beyond these, the class
 * holds the main view model, the company list and the user info read at construction.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace NorveVio
{
    public class MeterUnitWorkerRegistMngStatusDtoViewModel : ServiceBaseViewModel
    {
        #region field

        /// <summary>
        /// Source of the three project-level labels; its setter rebuilds them on each assignment.
        /// </summary>
        private MeterJobStatusInfoPerProject _meterJobStatusInfoPerProjectInfo;

        /// <summary>
        /// Company list offered for selection; assigning it rebuilds no label, only choosing an
        /// item does.
        /// </summary>
        private ObservableCollection<MeterJobStatusInfoPerCompany> _meterJobStatusInfoPerCompanies;
        private MeterJobStatusInfoPerCompany _selectedMeterJobStatusInfoPerCompanies;

        /// <summary>
        /// All six labels start as default instances, so LabelChangeValueRefresh can run before any
        /// status has been assigned.
        /// </summary>
        private MeterUnitWorkCompleteLabelViewModel _closeMeterUnitCountLabel = new MeterUnitWorkCompleteLabelViewModel();
        private MeterUnitWorkCompleteLabelViewModel _changeMeterUnitCountLabel = new MeterUnitWorkCompleteLabelViewModel();
        private MeterUnitWorkCompleteLabelViewModel _newMeterUnitCountLabel = new MeterUnitWorkCompleteLabelViewModel();

        /// <summary>
        /// The company labels are kept apart from the project labels above, so choosing a company
        /// never overwrites the project counts.
        /// </summary>
        private MeterUnitWorkCompleteLabelViewModel _closeMeterUnitbyCompanyCountLabel = new MeterUnitWorkCompleteLabelViewModel();
        private MeterUnitWorkCompleteLabelViewModel _changeMeterUnitCompanyCountLabel = new MeterUnitWorkCompleteLabelViewModel();
        private MeterUnitWorkCompleteLabelViewModel _newMeterUnitCompanyCountLabel = new MeterUnitWorkCompleteLabelViewModel();
        #endregion

        #region ctor

        public MeterUnitWorkerRegistMngStatusDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "작업등록 관리현황]DTO  VM";

            this.MainVM = ViewModelMain.Instance;
            // Read once here; if AppConfig later replaces its UserInfo object, this property keeps
            // the earlier reference until it is set again.
            this.UserInfo = this.MainVM.AppConfig.UserInfo;
        }

        #endregion

        #region 속성 virtual

        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// UserInfo
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 계량기작업등록현황 요약 기본정보
        /// </summary>
        public MeterJobStatusInfoPerProject MeterJobStatusInfoPerProjectInfo
        {
            get => _meterJobStatusInfoPerProjectInfo;
            set
            {
                // The result of SetProperty is ignored, so the labels are rebuilt on every
                // assignment, even when the same value is set again.
                SetProperty(ref _meterJobStatusInfoPerProjectInfo, value);
                // A null summary or an empty status list leaves all three project labels as they
                // were.
                if (_meterJobStatusInfoPerProjectInfo != null && !_meterJobStatusInfoPerProjectInfo.MeterJobStatusList.IsNullOrEmpty<MeterJobMngTypeStatusInfo>())
                {
                    // FirstOrDefault takes the first entry of each job type; a type with no entry
                    // keeps its previous label.
                    var closeInfo = _meterJobStatusInfoPerProjectInfo.MeterJobStatusList.Where((c) => c.MeterJobMngType == MeterJobMngType.계량기관리_폐전작업).FirstOrDefault();
                    // The label receives the incomplete count, the change in that count, a
                    // direction flag and the complete count. The flag comes from
                    // InCompleteChangeCnt: 3 gives true, -2 gives false, and 0 gives null, so a
                    // change of zero carries no direction.
                    if (closeInfo != null)
                        CloseMeterUnitCountLabel = new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false
                                                                                                , closeInfo.InCompleteCnt, "전"
                                                                                                , closeInfo.InCompleteChangeCnt, (closeInfo.InCompleteChangeCnt != 0) ? (closeInfo.InCompleteChangeCnt >= 0) : null
                                                                                                , true, closeInfo.CompleteCnt);

                    // Built the same way from the change-install entry, with the same flag rule.
                    var changeInfo = _meterJobStatusInfoPerProjectInfo.MeterJobStatusList.Where((c) => c.MeterJobMngType == MeterJobMngType.계량기관리_교체설치).FirstOrDefault();
                    if (changeInfo != null)
                        ChangeMeterUnitCountLabel = new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false
                                                                                                , changeInfo.InCompleteCnt, "전"
                                                                                                , changeInfo.InCompleteChangeCnt, (changeInfo.InCompleteChangeCnt != 0) ? (changeInfo.InCompleteChangeCnt >= 0) : null
                                                                                                , true, changeInfo.CompleteCnt);

                    // Built the same way from the new-install entry, with the same flag rule.
                    var newInfo = _meterJobStatusInfoPerProjectInfo.MeterJobStatusList.Where((c) => c.MeterJobMngType == MeterJobMngType.계량기관리_신규설치).FirstOrDefault();
                    if (newInfo != null)
                        NewMeterUnitCountLabel = new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false
                                                                                                , newInfo.InCompleteCnt, "전"
                                                                                                , newInfo.InCompleteChangeCnt, (newInfo.InCompleteChangeCnt != 0) ? (newInfo.InCompleteChangeCnt >= 0) : null
                                                                                                , true, newInfo.CompleteCnt);
                }
            }
        }

        /// <summary>
        /// 계량기 회수 등록완료 라벨정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel CloseMeterUnitCountLabel
        {
            get => _closeMeterUnitCountLabel;
            set => SetProperty(ref _closeMeterUnitCountLabel, value);
        }

        /// <summary>
        /// 계량기 교체 등록완료 라벨정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel ChangeMeterUnitCountLabel
        {
            get => _changeMeterUnitCountLabel;
            set => SetProperty(ref _changeMeterUnitCountLabel, value);
        }

        /// <summary>
        /// 계량기 신규설치 등록완료 라벨정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel NewMeterUnitCountLabel
        {
            get => _newMeterUnitCountLabel;
            set => SetProperty(ref _newMeterUnitCountLabel, value);
        }

        /// <summary>
        /// 회사별 계량기작업등록현황 요약 상세정보
        /// </summary>
        public ObservableCollection<MeterJobStatusInfoPerCompany> MeterJobStatusInfoPerCompanies
        {
            get => _meterJobStatusInfoPerCompanies;
            set => SetProperty(ref _meterJobStatusInfoPerCompanies, value);
        }

        public MeterJobStatusInfoPerCompany SelectedMeterJobStatusInfoPerCompanies
        {
            get => _selectedMeterJobStatusInfoPerCompanies;
            set
            {
                // As in the project setter, the result of SetProperty is ignored, so the rebuild
                // runs on every assignment. Selecting null, or a company whose status list is
                // empty, keeps the three company labels unchanged.
                SetProperty(ref _selectedMeterJobStatusInfoPerCompanies, value);
                if (_selectedMeterJobStatusInfoPerCompanies != null && !_selectedMeterJobStatusInfoPerCompanies.MeterJobStatusList.IsNullOrEmpty<MeterJobMngTypeStatusInfo>())
                {
                    // Company labels are built exactly like the project labels, so the same flag
                    // rule applies: a change of 0 gives null, a positive change true, a negative
                    // one false.
                    var closeInfo = _selectedMeterJobStatusInfoPerCompanies.MeterJobStatusList.Where((c) => c.MeterJobMngType == MeterJobMngType.계량기관리_폐전작업).FirstOrDefault();
                    if (closeInfo != null)
                        CloseMeterUnitCompanyCountLabel = new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false
                                                                                                , closeInfo.InCompleteCnt, "전"
                                                                                                , closeInfo.InCompleteChangeCnt, (closeInfo.InCompleteChangeCnt != 0) ? (closeInfo.InCompleteChangeCnt >= 0) : null
                                                                                                , true, closeInfo.CompleteCnt);

                    var changeInfo = _selectedMeterJobStatusInfoPerCompanies.MeterJobStatusList.Where((c) => c.MeterJobMngType == MeterJobMngType.계량기관리_교체설치).FirstOrDefault();
                    if (changeInfo != null)
                        ChangeMeterUnitCompanyCountLabel = new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false
                                                                                                , changeInfo.InCompleteCnt, "전"
                                                                                                , changeInfo.InCompleteChangeCnt, (changeInfo.InCompleteChangeCnt != 0) ? (changeInfo.InCompleteChangeCnt >= 0) : null
                                                                                                , true, changeInfo.CompleteCnt);

                    var newInfo = _selectedMeterJobStatusInfoPerCompanies.MeterJobStatusList.Where((c) => c.MeterJobMngType == MeterJobMngType.계량기관리_신규설치).FirstOrDefault();
                    if (newInfo != null)
                        NewMeterUnitCompanyCountLabel = new MeterUnitWorkCompleteLabelViewModel(null, string.Empty, false
                                                                                                , newInfo.InCompleteCnt, "전"
                                                                                                , newInfo.InCompleteChangeCnt, (newInfo.InCompleteChangeCnt != 0) ? (newInfo.InCompleteChangeCnt >= 0) : null
                                                                                                , true, newInfo.CompleteCnt);
                }
            }
        }

        /// <summary>
        /// 계량기 회수 등록완료 라벨정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel CloseMeterUnitCompanyCountLabel
        {
            get => _closeMeterUnitbyCompanyCountLabel;
            set => SetProperty(ref _closeMeterUnitbyCompanyCountLabel, value);
        }

        /// <summary>
        /// 계량기 교체 등록완료 라벨정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel ChangeMeterUnitCompanyCountLabel
        {
            get => _changeMeterUnitCompanyCountLabel;
            set => SetProperty(ref _changeMeterUnitCompanyCountLabel, value);
        }

        /// <summary>
        /// 계량기 신규설치 등록완료 라벨정보
        /// </summary>
        public MeterUnitWorkCompleteLabelViewModel NewMeterUnitCompanyCountLabel
        {
            get => _newMeterUnitCompanyCountLabel;
            set => SetProperty(ref _newMeterUnitCompanyCountLabel, value);
        }
        #endregion

        #region 함수 virtual

        /// <summary>
        /// Both overrides only forward to the base class.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Zeroes ChangeCount on all six labels in place instead of replacing them, so the
        /// incomplete and complete counts they show are kept. None of the six labels may have been
        /// set to null through its public setter before this call.
        /// </summary>
        public void LabelChangeValueRefresh()
        {
            this.CloseMeterUnitCountLabel.ChangeCount = 0;
            this.ChangeMeterUnitCountLabel.ChangeCount = 0;
            this.NewMeterUnitCountLabel.ChangeCount = 0;

            this.CloseMeterUnitCompanyCountLabel.ChangeCount = 0;
            this.ChangeMeterUnitCompanyCountLabel.ChangeCount = 0;
            this.NewMeterUnitCompanyCountLabel.ChangeCount = 0;
        }
        #endregion
    }
}
