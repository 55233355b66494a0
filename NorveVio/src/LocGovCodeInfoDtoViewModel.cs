/*
 * Carries one local-government area record and pairs each value with an IsChangedBy flag. The
 * flags start false and change only through their own setters, since no value setter touches them,
 * so marking a field as changed is up to the code that edits the record. Code and name start as a
 * dashed placeholder, and the type starts as LocGovType.전체, set explicitly. Destroyed disposes the
 * instance before the base teardown runs.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    public class LocGovCodeInfoDtoViewModel: ServiceBaseViewModel
    {

        /// <summary>
        /// Starts at 0. DivisionInfoDtoViewModel's two district collections key their lookups on
        /// this value.
        /// </summary>
        private int _locGovId;
        public int LocGovId
        {
            get => _locGovId;
            set => SetProperty(ref _locGovId, value);
        }


        private string _locGovKey;
        public string LocGovKey
        {
            get => _locGovKey;
            set => SetProperty(ref _locGovKey, value);
        }

        /// <summary>
        /// Each IsChangedBy flag sits next to its value but is independent of it; setting LocGovId,
        /// for example, leaves this flag as it was.
        /// </summary>
        private bool _isChangedByLocGovId = false;
        public bool IsChangedByLocGovId
        {
            get => _isChangedByLocGovId;
            set => SetProperty(ref _isChangedByLocGovId, value);
        }


        /// <summary>
        /// Starts as the same dashed text as the placeholder user in DivisionInfoDtoViewModel, so
        /// an unset record shows dashes rather than a blank.
        /// </summary>
        private string _locGovCode = "-----";
        public string LocGovCode
        {
            get => _locGovCode;
            set => SetProperty(ref _locGovCode, value);
        }

        private bool _isChangedByLocGovCode = false;
        public bool IsChangedByLocGovCode
        {
            get => _isChangedByLocGovCode;
            set => SetProperty(ref _isChangedByLocGovCode, value);
        }

        private string _locGovName = "-----";
        public string LocGovName
        {
            get => _locGovName;
            set => SetProperty(ref _locGovName, value);
        }
        private bool _isChangedByLocGovName = false;
        public bool IsChangedByLocGovName
        {
            get => _isChangedByLocGovName;
            set => SetProperty(ref _isChangedByLocGovName, value);
        }

        private string _locGovDesc;
        public string LocGovDesc
        {
            get => _locGovDesc;
            set => SetProperty(ref _locGovDesc, value);
        }

        private bool _isChangedByLocGovDesc = false;
        public bool IsChangedByLocGovDesc
        {
            get => _isChangedByLocGovDesc;
            set => SetProperty(ref _isChangedByLocGovDesc, value);
        }


        private string _upLocGovCode;
        public string UpLocGovCode
        {
            get => _upLocGovCode;
            set => SetProperty(ref _upLocGovCode, value);
        }

        private bool _isChangedByUpLocGovCode = false;
        public bool IsChangedByUpLocGovCode
        {
            get => _isChangedByUpLocGovCode;
            set => SetProperty(ref _isChangedByUpLocGovCode, value);
        }

        private string _upLocGovName;
        public string UpLocGovName
        {
            get => _upLocGovName;
            set => SetProperty(ref _upLocGovName, value);
        }

        private bool _isChangedByUpLocGovName = false;
        public bool IsChangedByUpLocGovName
        {
            get => _isChangedByUpLocGovName;
            set => SetProperty(ref _isChangedByUpLocGovName, value);
        }

        /// <summary>
        /// Set explicitly to LocGovType.전체 rather than left to the enum's zero value.
        /// </summary>
        private LocGovType _locGovType = LocGovType.전체;
        public LocGovType LocGovType
        {
            get => _locGovType;
            set => SetProperty(ref _locGovType, value);
        }

        private bool _isChangedByLocGovType = false;
        public bool IsChangedByLocGovType
        {
            get => _isChangedByLocGovType;
            set => SetProperty(ref _isChangedByLocGovType, value);
        }

        /// <summary>
        /// DivisionId and DivisionName tie the area to a division; nothing in this class checks
        /// them against each other or against a division record.
        /// </summary>
        private int _divisionId;
        public int DivisionId
        {
            get => _divisionId;
            set => SetProperty(ref _divisionId, value);
        }

        private bool _isChangedByDivisionId = false;
        public bool IsChangedByDivisionId
        {
            get => _isChangedByDivisionId;
            set => SetProperty(ref _isChangedByDivisionId, value);
        }

        private string _divisionName;
        public string DivisionName
        {
            get => _divisionName;
            set => SetProperty(ref _divisionName, value);
        }

        private bool _isChangedByDivisionName = false;
        public bool IsChangedByDivisionName 
        {
            get => _isChangedByDivisionName;
            set => SetProperty(ref _isChangedByDivisionName, value);
        }

        /// <summary>
        /// Only sets the WhoAmI label; all defaults come from the field initializers, which run
        /// before this body.
        /// </summary>
        public LocGovCodeInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = " 행정구역 정보  DTO VM";

        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        /// <summary>
        /// Forwards to the base and returns its task unawaited.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Disposes first, then calls base.Destroyed, in the same order as
            // DivisionInfoDtoViewModel.
            this.Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases nothing of its own; base.Dispose runs on every call, leaving repeat-call
            // handling to the base.
            if (!disposedValue)
            {
                if(disposing)
                {
                }
             
            }

            base.Dispose(disposing);
        }


    }
}
