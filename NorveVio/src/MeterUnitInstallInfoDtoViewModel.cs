using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// Meter installation work input that adds work, note and target-meter fields to an
    /// installation result record.
    /// </summary>
    public class MeterUnitInstallInfoDtoViewModel : MeterUnitInstallResultInfoDtoViewModel
    {
        /// <summary>
        /// ★☆
        /// UI Only View Model
        /// </summary>
        /// <param name="parentViewModel"></param>
        public MeterUnitInstallInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "계량기 설치 정보 DTO VM";
        }

        /*
         * 예를 들어, parent는 새 객체로 생성된 인스턴스일 수 있으며, 외부에서 아직 붙어 있지 않는 Standalone 상태일지 모름, 이 때, 이 생성자 if (parent == null) throw new ArgumentNullException(nameof(parent)); 등의 예외처리는  이러한 표준적인 복사 패턴은 아래와 같이 복사 생성자( 멤버 필드값을 모두 일일히 직접 복사하는 생서자) 사용 방식으로 처리할 없습니다.
        */
        public MeterUnitInstallInfoDtoViewModel(MeterUnitInstallResultInfoDtoViewModel parent) : base(null)
        {
            // A null source throws at once, so a copy can never start from a missing record.
            if (parent == null) throw new ArgumentNullException(nameof(parent));

            // Only the inherited result fields are copied; the work-input fields below keep their
            // defaults, and reference values such as SaveUserInfo, ModifyUserInfo and
            // BuildUseCodeInfo are assigned as the same references.
            this.SaveTime = parent.SaveTime;
            this.SaveUserID = parent.SaveUserID;
            this.SaveUserSequenceID = parent.SaveUserSequenceID;
            this.ModifyTime = parent.ModifyTime;
            this.ModifyUserID = parent.ModifyUserID;
            this.ModifyUserSequenceID = parent.ModifyUserSequenceID;
            this.SaveUserInfo = parent.SaveUserInfo;
            this.ModifyUserInfo = parent.ModifyUserInfo;
            this.MaintenanceKey = parent.MaintenanceKey;
            this.SuyPkMain = parent.SuyPkMain;
            this.MeterUnitInstallResultId = parent.MeterUnitInstallResultId;
            this.MeterUnitInstallResultKey = parent.MeterUnitInstallResultKey;
            this.MeterUnitKey = parent.MeterUnitKey;
            this.BeforeMeterUnitKey = parent.BeforeMeterUnitKey;
            this.WorkMeterType = parent.WorkMeterType;
            this.WorkOrder = parent.WorkOrder;
            this.IsEnvMeterTypeSkip = parent.IsEnvMeterTypeSkip;
            this.IsEnvCommTestSkip = parent.IsEnvCommTestSkip;
            this.IsEnvCommTestSnSkip = parent.IsEnvCommTestSnSkip;
            this.IsCommTest = parent.IsCommTest;
            this.RcvTotalData = parent.RcvTotalData;
            this.MeteringDate = parent.MeteringDate;
            this.ReceiveDate = parent.ReceiveDate;
            this.TestDate = parent.TestDate;
            this.TestResultMeterValue = parent.TestResultMeterValue;
            this.TestMeterSerialNo = parent.TestMeterSerialNo;
            this.OriSuyAddr1 = parent.OriSuyAddr1;
            this.OriSuyAddr2 = parent.OriSuyAddr2;
            this.OriGisX = parent.OriGisX;
            this.OriGisY = parent.OriGisY;
            this.LastSuyAddr1 = parent.LastSuyAddr1;
            this.LastSuyAddr2 = parent.LastSuyAddr2;
            this.LastGisX = parent.LastGisX;
            this.LastGisY = parent.LastGisY;
            this.MeterTypeMismatch = parent.MeterTypeMismatch;
            this.OldMeterType = parent.OldMeterType;
            this.NewMeterType = parent.NewMeterType;
            this.MeterSerialNoMismatch = parent.MeterSerialNoMismatch;
            this.OldMeterSn = parent.OldMeterSn;
            this.NewMeterSn = parent.NewMeterSn;
            this.OldMeterValue = parent.OldMeterValue;
            this.NewMeterValue = parent.NewMeterValue;
            this.IsImpossibleMeterValue = parent.IsImpossibleMeterValue;
            this.BuildType = parent.BuildType;
            this.IsFrozenBreak = parent.IsFrozenBreak;
            this.FrozenReason = parent.FrozenReason;
            this.LaggingType = parent.LaggingType;
            this.NewMeterExpireDate = parent.NewMeterExpireDate;
            this.NewModelId = parent.NewModelId;
            this.NewMeterGuNo = parent.NewMeterGuNo;
            this.NewSealngSeCde = parent.NewSealngSeCde;
            this.NewModelName = parent.NewModelName;
            this.VerificationRst = parent.VerificationRst;
            this.AbnormalReasons = parent.AbnormalReasons;
            this.OldMeterGuNo = parent.OldMeterGuNo;
            this.BeforeMeterValue = parent.BeforeMeterValue;
            this.BeforeGumchimDt = parent.BeforeGumchimDt;
            this.BeforeUsagedValue = parent.BeforeUsagedValue;
            this.EstimatedUsagedValue = parent.EstimatedUsagedValue;
            this.BuildUse = parent.BuildUse;
            this.BuildUseCodeInfo = parent.BuildUseCodeInfo;
            this.ProductionCompany = parent.ProductionCompany;
            this.ConsCompany = parent.ConsCompany;
        }

        private int _workAddProjectId;
        /// <summary>
        /// 프로젝트ID
        /// </summary>
        public int WorkAddProjectId
        {
            get { return _workAddProjectId; }
            set { SetProperty(ref _workAddProjectId, value); }
        }

        private int _workAddCompanyId;
        /// <summary>
        /// 사업자ID
        /// </summary>
        public int WorkAddCompanyId
        {
            get { return _workAddCompanyId; }
            set { SetProperty(ref _workAddCompanyId, value); }
        }

        /// <summary>
        /// Starts at 계량기설치, so a new input is a meter installation until it is set otherwise.
        /// </summary>
        private MngType _workAddMngType = MngType.계량기관리_교체설치;
        /// <summary>
        /// 업무구분
        /// 설치유형 코드의 업무구분을 다시 표시하는 용도로 사용됨, 따라서 이 값을 수정할 것인지는 다시 생각해 봐야함
        /// </summary>
        public MngType WorkAddMngType
        {
            get { return _workAddMngType; }
            set { SetProperty(ref _workAddMngType, value); }
        }

        /// <summary>
        /// Holds the same value as WorkAddMngType and has to be kept in step with it by whoever
        /// sets either one.
        /// </summary>
        private string? _workAddWorkDivisionCode;
        /// <summary>
        /// WorkAddMngType하고 동일 값(WorkAddMngType 복구시 이 값도 제거해야 함)
        /// </summary>
        public string? WorkAddWorkDivisionCode
        {
            get { return _workAddWorkDivisionCode; }
            set { SetProperty(ref _workAddWorkDivisionCode, value); }
        }

        private string? _workAddWorkReasonCode;
        /// <summary>
        /// 업무 사유
        /// </summary>
        public string? WorkAddWorkReasonCode
        {
            get { return _workAddWorkReasonCode; }
            set { SetProperty(ref _workAddWorkReasonCode, value); }
        }

        private MngRst _mngRst;
        /// <summary>
        /// 처리결과
        /// </summary>
        public MngRst MngRst
        {
            get { return _mngRst; }
            set { SetProperty(ref _mngRst, value); }
        }

        /// <summary>
        /// Holds the note code index; MngNoteIndexCommonCode holds the code record itself and
        /// MngNote the note text.
        /// </summary>
        private string? _mngNoteIndex = default;
        /// <summary>
        /// 비고
        /// AI_보유수수료 정산_20251120.pdf 비고 정보 내용
        /// AI_수수료 정산(요약_보유).pdf 처리결과 문구
        /// 코드번호>비고 문구 테이블에서 소유주(코드작성자) 사업자 ID가 다른 경우가 존재해 데이터가 없는 현상이 발생할 수 있음,
        /// DA에서 수정 필요, 기존 코드 개발시 동일 코드를 타 BL 또는 AL에서 참조할 수 있음
        /// </summary>
        public string? MngNoteIndex
        {
            get { return _mngNoteIndex; }
            set { SetProperty(ref _mngNoteIndex, value); }
        }

        private CommonCodeInfoDtoViewModel? _mngNoteIndexCommonCode = default;
        /// <summary>
        /// 비고 코드 키
        /// </summary>
        public CommonCodeInfoDtoViewModel? MngNoteIndexCommonCode
        {
            get { return _mngNoteIndexCommonCode; }
            set { SetProperty(ref _mngNoteIndexCommonCode, value); }
        }

        private string? _mngNote = default;
        /// <summary>
        /// 비고 문구
        /// </summary>
        public string? MngNote
        {
            get { return _mngNote; }
            set { SetProperty(ref _mngNote, value); }
        }

        private string? _meterModelCode;
        /// <summary>
        /// 설치 대상 계량기 TFlowMeterModel.ModelId
        /// </summary>
        public string? MeterModelCode
        {
            get { return _meterModelCode; }
            set { SetProperty(ref _meterModelCode, value); }
        }

        private string? _barCodeValue;
        /// <summary>
        /// 설치 대상 계량기 바코드
        /// </summary>
        public string? BarCodeValue
        {
            get { return _barCodeValue; }
            set { SetProperty(ref _barCodeValue, value); }
        }

        private int _meterUserSeqId;
        /// <summary>
        /// 원격기기 최우선 사용자 항목키
        /// </summary>
        public int MeterUserSeqId
        {
            get { return _meterUserSeqId; }
            set { SetProperty(ref _meterUserSeqId, value); }
        }

        #region ViewModel 기본 

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion

        #region 복사함수
        /// <summary>
        /// MemberwiseClone shares every reference member with the copy, including
        /// MngNoteIndexCommonCode.
        /// </summary>
        protected override MeterUnitInstallInfoDtoViewModel ShallowCopy()
        {
            // 얕은 복사
            return (MeterUnitInstallInfoDtoViewModel)MemberwiseClone();
        }

        /// <summary>
        /// Starts from the base deep copy and then replaces the note code record, so the copy does
        /// not share it with the source.
        /// </summary>
        public virtual MeterUnitInstallInfoDtoViewModel DeepCopy()
        {
            // The cast assumes that base.DeepCopy returns an instance of this runtime type.
            var copy = (MeterUnitInstallInfoDtoViewModel)base.DeepCopy();

            // 참조 타입 멤버의 깊은 복사
            copy.MngNoteIndexCommonCode = this.MngNoteIndexCommonCode?.DeepCopy();
            // The copied code record is reparented to the new copy, so it does not keep pointing
            // at the source object.
            copy.MngNoteIndexCommonCode?.ChangeParentViewModel(copy);

            return copy;
        }
        #endregion
    }
}
