/*
 * Holds one project row on top of ProjectManagementOverallBaseDtoViewModel: its id, name,
 * description, ProgressStatus and three dates, each exposed through SetProperty so bound views
 * pick up changes. The lifecycle overrides add nothing and only forward to the base with the
 * caller's name.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Threading.Tasks;

namespace NorveVio
{
    public class ProjectManagementOverallByProjectDtoViewModel : ProjectManagementOverallBaseDtoViewModel
    {
        public ProjectManagementOverallByProjectDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) { }

        private int _projectId;
        public int ProjectId
        {
            get => _projectId;
            set => SetProperty(ref _projectId, value);
        }

        private string _projectName;
        public string ProjectName
        {
            get => _projectName;
            set => SetProperty(ref _projectName, value);
        }

        private string _projectDesc;
        public string ProjectDesc
        {
            get => _projectDesc;
            set => SetProperty(ref _projectDesc, value);
        }

        private ProgressStatus _progressStatus;
        public ProgressStatus ProgressStatus
        {
            get => _progressStatus;
            set => SetProperty(ref _progressStatus, value);
        }

        /// <summary>
        /// DateTime is a value type, so an unassigned date reads as DateTime.MinValue, not null;
        /// views must treat that value as no date.
        /// </summary>
        private DateTime _contractDate;
        public DateTime ContractDate
        {
            get => _contractDate;
            set => SetProperty(ref _contractDate, value);
        }

        private DateTime _completeDueDate;
        public DateTime CompleteDueDate
        {
            get => _completeDueDate;
            set => SetProperty(ref _completeDueDate, value);
        }

        /// <summary>
        /// CompleteDate is stored independently of ProgressStatus and CompleteDueDate; nothing here
        /// keeps the three consistent or orders the dates.
        /// </summary>
        private DateTime _completeDate;
        public DateTime CompleteDate
        {
            get => _completeDate;
            set => SetProperty(ref _completeDate, value);
        }


        #region block of ViewModel override Functions
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Forwarding caller explicitly keeps the original member name instead of this override's
        /// name.
        /// </summary>
        async public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
