/*
 * Holds one meter reader record as a view model. Each data value lives in a private field behind a
 * property that assigns through the base class's SetProperty, and each value has its own
 * IsChangedBy flag property. The flags are separate fields: setting a value never sets its flag,
 * so whatever edits the record must raise the matching flag itself. Lifecycle calls (InitiaizeVM,
 * LoadAsync, Destroyed) forward to the base view model. DeepCopy builds a memberwise clone and
 * then gives it its own copies of the session user info objects.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class MeterManInfoDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        /// <summary>
        /// parentViewModel defaults to null and is passed unchanged to the base constructor. WhoAmI
        /// is set after the base constructor runs, so it is the label this instance carries.
        /// </summary>
        public MeterManInfoDtoViewModel(ViewModelBase parentViewModel = default)
            : base(parentViewModel)
        {
            WhoAmI = "검침원 정보  DTO VM";
        }

        // 검침원 Id
        private int _meterManId;
        /// <summary>
        /// Reads 0 until assigned, because int fields start at zero, and nothing here checks the
        /// range of the value.
        /// </summary>
        public int MeterManId
        {
            get { return _meterManId; }
            set { SetProperty(ref _meterManId, value); }
        }

        // 검침원 Id 변경 플래그
        private bool _isChangedByMeterManId;
        /// <summary>
        /// Assigning MeterManId leaves this flag untouched, so it stays false until something sets
        /// it explicitly.
        /// </summary>
        public bool IsChangedByMeterManId
        {
            get { return _isChangedByMeterManId; }
            set { SetProperty(ref _isChangedByMeterManId, value); }
        }

        // 검침원 Key
        private string _meterManKey = Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// The backing field's initializer calls Util.CreateUniqueKeyOnUUID() for each constructed
        /// instance, so a new record has a key before any data is loaded. MemberwiseClone runs no
        /// initializers, so a copy keeps the same key string as its source.
        /// </summary>
        public string MeterManKey
        {
            get { return _meterManKey; }
            set { SetProperty(ref _meterManKey, value); }
        }

        // 검침원 Key 변경 플래그
        private bool _isChangedByMeterManKey;
        public bool IsChangedByMeterManKey
        {
            get { return _isChangedByMeterManKey; }
            set { SetProperty(ref _isChangedByMeterManKey, value); }
        }

        // 검침원 코드
        private string _meterManCode;
        public string MeterManCode
        {
            get { return _meterManCode; }
            set { SetProperty(ref _meterManCode, value); }
        }

        // 검침원 코드 변경 플래그
        private bool _isChangedByMeterManCode;
        public bool IsChangedByMeterManCode
        {
            get { return _isChangedByMeterManCode; }
            set { SetProperty(ref _isChangedByMeterManCode, value); }
        }

        // 검침원 명
        private string _meterManName;
        public string MeterManName
        {
            get { return _meterManName; }
            set { SetProperty(ref _meterManName, value); }
        }

        // 검침원 명 변경 플래그
        private bool _isChangedByMeterManName;
        public bool IsChangedByMeterManName
        {
            get { return _isChangedByMeterManName; }
            set { SetProperty(ref _isChangedByMeterManName, value); }
        }

        // 검침원 표시 명
        private string _meterManDisplayName = "-----";
        /// <summary>
        /// Starts as the dash placeholder rather than null, so anything bound to it shows dashes
        /// until a real name is assigned.
        /// </summary>
        public string MeterManDisplayName
        {
            get { return _meterManDisplayName; }
            set { SetProperty(ref _meterManDisplayName, value); }
        }

        // 검침원 표시 명 변경 플래그
        private bool _isChangedByMeterManDisplayName;
        public bool IsChangedByMeterManDisplayName
        {
            get { return _isChangedByMeterManDisplayName; }
            set { SetProperty(ref _isChangedByMeterManDisplayName, value); }
        }

        // 검침원 연락처
        private string _meterManContact;
        public string MeterManContact
        {
            get { return _meterManContact; }
            set { SetProperty(ref _meterManContact, value); }
        }

        // 검침원 연락처 변경 플래그
        private bool _isChangedByMeterManContact;
        public bool IsChangedByMeterManContact
        {
            get { return _isChangedByMeterManContact; }
            set { SetProperty(ref _isChangedByMeterManContact, value); }
        }

        // 검침원 설명
        private string _meterManDesc;
        public string MeterManDesc
        {
            get { return _meterManDesc; }
            set { SetProperty(ref _meterManDesc, value); }
        }

        // 검침원 설명 변경 플래그
        private bool _isChangedByMeterManDesc;
        public bool IsChangedByMeterManDesc
        {
            get { return _isChangedByMeterManDesc; }
            set { SetProperty(ref _isChangedByMeterManDesc, value); }
        }

        // 소속 Id
        private int _divisionId;
        public int DivisionId
        {
            get { return _divisionId; }
            set { SetProperty(ref _divisionId, value); }
        }

        // 소속 Id 변경 플래그
        private bool _isChangedByDivisionId;
        public bool IsChangedByDivisionId
        {
            get { return _isChangedByDivisionId; }
            set { SetProperty(ref _isChangedByDivisionId, value); }
        }

        // 소속 명
        private string _divisionName;
        public string DivisionName
        {
            get { return _divisionName; }
            set { SetProperty(ref _divisionName, value); }
        }

        // 소속 명 변경 플래그
        private bool _isChangedByDivisionName;
        public bool IsChangedByDivisionName
        {
            get { return _isChangedByDivisionName; }
            set { SetProperty(ref _isChangedByDivisionName, value); }
        }

        // 사용 여부
        private bool _isUse;
        /// <summary>
        /// Defaults to false, so a newly built record counts as not in use until this is set.
        /// </summary>
        public bool IsUse
        {
            get { return _isUse; }
            set { SetProperty(ref _isUse, value); }
        }

        // 사용 여부 변경 플래그
        private bool _isChangedByIsUse;
        public bool IsChangedByIsUse
        {
            get { return _isChangedByIsUse; }
            set { SetProperty(ref _isChangedByIsUse, value); }
        }

        /// <summary>
        /// When the argument is omitted, the language fills caller with the calling member's name.
        /// Passing it on lets the base see that original name rather than this override's.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Returns the base task without awaiting it. A null loadParam is passed through as is.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #region Destroy

        /// <summary>
        /// 화면 종료
        /// </summary>
        public override void Destroyed()
        {
            // Disposal runs before the base Destroyed logic, so this object's state is released
            // first.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }
            // Forwards to the base whatever the value of disposing, so the base cleanup still
            // runs.
            base.Dispose(disposing);
        }

        #endregion

        #region Copy Method

        protected virtual MeterManInfoDtoViewModel ShallowCopy()
        {
            // MemberwiseClone copies every field, so reference values from the base class are
            // shared with the original, including SaveUserInfo and ModifyUserInfo. Use DeepCopy
            // when the copy will be edited on its own.
            return (MeterManInfoDtoViewModel)this.MemberwiseClone();
        }

        public virtual MeterManInfoDtoViewModel DeepCopy()
        {
            // Value fields and strings come over as they are, including every IsChangedBy flag.
            // The clone therefore starts with the source's data and its change state.
            MeterManInfoDtoViewModel clone = (MeterManInfoDtoViewModel)this.MemberwiseClone();

            // 부모 클래스 기본언어 타입변수 복사
            clone.ResetCloneState();

            // 부모 클래스 세션정보 변수 복사
            clone.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            // The ?. keeps the clone's property null when the source's is null. Otherwise the
            // clone gets its own copy, so editing the clone's user info leaves the original alone.
            clone.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            return clone;
        }

        public object Clone()
        {
            // ICloneable callers receive the deep copy typed as object and must cast it back to
            // MeterManInfoDtoViewModel.
            return DeepCopy();
        }
        #endregion
    }
}
