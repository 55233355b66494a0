/*
 * Holds one meter work-result entry as bindable properties, each of which raises change
 * notification through SetProperty, and produces independent copies of itself. DeepCopy starts
 * from a memberwise clone and resets the copy's clone state. It then swaps each nested view model
 * for its own deep copy and rebuilds the two collections, so later edits to the copy do not reach
 * the source. Clone goes through DeepCopy, and the lifecycle overrides hand off to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    public class RegisterMeterUnitWorkResultItemDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        #region ViewModel Member ...

        private MeterInstallMngSaveType _installMngSaveType;
        public MeterInstallMngSaveType InstallMngSaveType
        {
            get => _installMngSaveType;
            set => SetProperty(ref _installMngSaveType, value);
        }

        private string _meterSuyonggaMapKey;
        /// <summary>
        /// 수용가의 Key값 : KPX_SERVER_SEQ_ID + "_" + Tbl_Oper_Cust_Info.CUST_NO
        /// </summary>
        public string MeterSuyonggaMapKey
        {
            get => _meterSuyonggaMapKey;
            set => SetProperty(ref _meterSuyonggaMapKey, value);
        }

        private MeterUnitInstallInfoDtoViewModel _meterUnitInstallInfo;
        /// <summary>
        /// 계량기 원격검침기기의 설치정보
        /// </summary>
        public MeterUnitInstallInfoDtoViewModel MeterUnitInstallInfo
        {
            get => _meterUnitInstallInfo;
            set => SetProperty(ref _meterUnitInstallInfo, value);
        }

        /// <summary>
        /// Backing field for CommTestResult; DeepCopy replaces its value on the copy only when the
        /// source holds items.
        /// </summary>
        private IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> _commTestResulto;
        /// <summary>
        /// 원격검침기기 설치후 통신시험 결과
        /// </summary>
        public IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> CommTestResult
        {
            get => _commTestResulto;
            set => SetProperty(ref _commTestResulto, value);
        }

        private IEnumerable<FileInfoViewModel> _imgList;
        public IEnumerable<FileInfoViewModel> ImgList
        {
            get => _imgList;
            set => SetProperty(ref _imgList, value);
        }

        private string _asReplyReasonCode;
        /// <summary>
        /// A/S 회신사유 코드
        /// </summary>
        public string AsReplyReasonCode
        {
            get => _asReplyReasonCode;
            set => SetProperty(ref _asReplyReasonCode, value);
        }

        private string _asReplyProcessCode;
        /// <summary>
        /// A/S 회신처리 코드
        /// </summary>
        public string AsReplyProcessCode
        {
            get => _asReplyProcessCode;
            set => SetProperty(ref _asReplyProcessCode, value);
        }

        private TempSuyonggaInfoDtoViewModel _tempSuyonggaInfo;
        /// <summary>
        /// 임시수용가 정보 : Android '누수탐지 및 압력수집 전송' 기반
        /// </summary>
        public TempSuyonggaInfoDtoViewModel TempSuyonggaInfo
        {
            get => _tempSuyonggaInfo;
            set => SetProperty(ref _tempSuyonggaInfo, value);
        }

        /// <summary>
        /// This flag is stored separately from TempSuyonggaInfo, and nothing in this class keeps
        /// the two consistent with each other.
        /// </summary>
        private bool _isTempSuyongga;
        /// <summary>
        /// 임시수용가 여부 : Android '누수탐지 및 압력수집 전송' 기반
        /// </summary>
        public bool IsTempSuyongga
        {
            get => _isTempSuyongga;
            set => SetProperty(ref _isTempSuyongga, value);
        }

        private int _projectId;
        /// <summary>
        /// 프로젝트 ID
        /// </summary>
        public int ProjectId
        {
            get => _projectId;
            set => SetProperty(ref _projectId, value);
        }

        private int _projectCompanyMapId;
        public int ProjectCompanyMapId
        {
            get => _projectCompanyMapId;
            set => SetProperty(ref _projectCompanyMapId, value);
        }

        private string _projectName;
        public string ProjectName
        {
            get => _projectName;
            set => SetProperty(ref _projectName, value);
        }

        private int _buildCompanyId;
        public int BuildCompanyId
        {
            get => _buildCompanyId;
            set => SetProperty(ref _buildCompanyId, value);
        }

        private string _buildCompanyName;
        public string BuildCompanyName
        {
            get { return _buildCompanyName; }
            set { SetProperty(ref _buildCompanyName, value); }
        }

        private UserItemInfo _meterWorker;
        /// <summary>
        /// 계량기 작업자
        /// </summary>
        public UserItemInfo MeterWorker
        {
            get => _meterWorker;
            set => SetProperty(ref _meterWorker, value);
        }

        private int _meterUserSeqId;
        public int MeterUserSeqId
        {
            get { return _meterUserSeqId; }
            set { SetProperty(ref _meterUserSeqId, value); }
        }

        /// <summary>
        /// As a DateTime with no initializer, it reads as DateTime.MinValue until it is assigned,
        /// and DeepCopy carries it over through the memberwise clone.
        /// </summary>
        private DateTime _retisterDate;
        public DateTime RetisterDate
        {
            get => _retisterDate;
            set => SetProperty(ref _retisterDate, value);
        }

        private DateTime _defectExpirationDate;
        public DateTime DefectExpirationDate
        {
            get => _defectExpirationDate;
            set => SetProperty(ref _defectExpirationDate, value);
        }

        /// <summary>
        /// This can be null, and DeepCopy keeps a null model as null on the copy.
        /// </summary>
        private MeterUnitModelInfoDtoViewModel? _meterModel;
        public MeterUnitModelInfoDtoViewModel? MeterModel
        {
            get => _meterModel;
            set => SetProperty(ref _meterModel, value);
        }
        #endregion ... ViewModel Member

        /// <summary>
        /// The constructor sets this to ViewModelMain.Instance, and the memberwise clone copies
        /// that reference, so every copy points at the same main view model.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// The parent view model is optional and goes straight to the base constructor.
        /// </summary>
        public RegisterMeterUnitWorkResultItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 작업결과 이력(신설) - 계량기작업결과등록 항목  DTO VM";
            MainVM = ViewModelMain.Instance;
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// The base Dispose runs before the base Destroyed, so disposal has finished by the time
        /// destruction handling starts.
        /// </summary>
        public override void Destroyed()
        {
            base.Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every reference member is shared with the source here, including both collections and
        /// the nested view models, so changing one of them through the copy also changes the
        /// source.
        /// </summary>
        protected virtual RegisterMeterUnitWorkResultItemDtoViewModel ShallowCopy()
        {
            return (RegisterMeterUnitWorkResultItemDtoViewModel)this.MemberwiseClone();
        }

        public virtual RegisterMeterUnitWorkResultItemDtoViewModel DeepCopy()
        {
            var copy = (RegisterMeterUnitWorkResultItemDtoViewModel)this.MemberwiseClone();
            // This runs on the copy before any of the assignments below, all of which go through
            // the copy's SetProperty.
            copy.ResetCloneState();
            copy.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            copy.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            // A null string on the source becomes an empty string on the copy; for example, a null
            // AsReplyReasonCode gives the copy "" while the source stays null.
            copy.MeterSuyonggaMapKey = MeterSuyonggaMapKey ?? ("");
            copy.AsReplyReasonCode = AsReplyReasonCode ?? ("");
            copy.AsReplyProcessCode = AsReplyProcessCode ?? ("");
            // The null-conditional call leaves a missing nested object as null on the copy rather
            // than throwing.
            copy.MeterUnitInstallInfo = this.MeterUnitInstallInfo?.DeepCopy();
            copy.TempSuyonggaInfo = this.TempSuyonggaInfo?.DeepCopy();
            copy.MeterWorker = this.MeterWorker?.DeepCopy();
            copy.MeterModel = this.MeterModel?.DeepCopy();

            // When this check skips the branch, the copy keeps the collection reference it got
            // from the memberwise clone.
            if (!CommTestResult.IsNullOrEmpty())
            {
                // The query drops null elements and deep-copies the rest, so a source of three
                // items with one null gives a copy of two items.
                IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel?>? dic = from i in CommTestResult where i is not null select i.DeepCopy();
                // ToList runs the query once, so the copy holds fixed objects instead of a
                // deferred query that would make fresh copies on each enumeration.
                var dto = dic?.ToList();
                copy.CommTestResult = dto!;
            }

            if (!ImgList.IsNullOrEmpty())
            {
                // The new list is separate from the source, but it holds the same
                // FileInfoViewModel instances, so a change to one item's fields shows in both.
                List<FileInfoViewModel> imgList = [];
                imgList.AddRange(ImgList);
                copy.ImgList = imgList!;
            }
            return copy!;
        }

        /// <summary>
        /// This satisfies ICloneable by returning the deep copy typed as object, so callers must
        /// cast it back to this type.
        /// </summary>
        public object Clone()
        {
            return DeepCopy();
        }
    }
}
