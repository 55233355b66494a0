/*
 * Holds one meter model record as a view model. Each value sits behind a property that assigns
 * through the base class's SetProperty and is paired with its own IsChangedBy flag. A flag changes
 * only when it is assigned directly, never as a side effect of setting its value. Lifecycle calls
 * forward to the base view model. DeepCopy and Clone produce a memberwise copy with separately
 * copied session user info objects, while ShallowCopy shares them.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class MeterUnitModelInfoDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        /// <summary>
        /// parentViewModel defaults to null and goes to the base unchanged. WhoAmI is assigned
        /// afterwards as this instance's label.
        /// </summary>
        public MeterUnitModelInfoDtoViewModel(ViewModelBase parentViewModel = default)
            : base(parentViewModel)
        {
            WhoAmI = "계량기 모델  정보  DTO VM";
        }

        // 계량기 모델 Id
        private int _modelId;
        /// <summary>
        /// An int that reads 0 until loaded or assigned. No range check is made here.
        /// </summary>
        public int ModelId
        {
            get { return _modelId; }
            set { SetProperty(ref _modelId, value); }
        }

        // 계량기 모델 Id 변경 플래그
        private bool _isChangedByModelId;
        public bool IsChangedByModelId
        {
            get { return _isChangedByModelId; }
            set { SetProperty(ref _isChangedByModelId, value); }
        }

        // 계량기 모델 Key
        private string _modelKey;
        /// <summary>
        /// Unlike the meter reader key, this field has no initializer, so it stays null until
        /// something assigns it.
        /// </summary>
        public string ModelKey
        {
            get { return _modelKey; }
            set { SetProperty(ref _modelKey, value); }
        }

        // 계량기 모델 Key 변경 플래그
        private bool _isChangedByModelKey;
        public bool IsChangedByModelKey
        {
            get { return _isChangedByModelKey; }
            set { SetProperty(ref _isChangedByModelKey, value); }
        }

        // 계량기 모델 코드
        private string _modelCode;
        public string ModelCode
        {
            get { return _modelCode; }
            set { SetProperty(ref _modelCode, value); }
        }

        // 계량기 모델 코드 변경 플래그
        private bool _isChangedByModelCode;
        public bool IsChangedByModelCode
        {
            get { return _isChangedByModelCode; }
            set { SetProperty(ref _isChangedByModelCode, value); }
        }

        // 계량기 모델 명
        private string _modelName;
        public string ModelName
        {
            get { return _modelName; }
            set { SetProperty(ref _modelName, value); }
        }

        // 계량기 모델 명 변경 플래그
        private bool _isChangedByModelName;
        public bool IsChangedByModelName
        {
            get { return _isChangedByModelName; }
            set { SetProperty(ref _isChangedByModelName, value); }
        }

        // 계량기 모델 설명
        private string _modelDesc;
        public string ModelDesc
        {
            get { return _modelDesc; }
            set { SetProperty(ref _modelDesc, value); }
        }

        // 계량기 모델 설명 변경 플래그
        private bool _isChangedByModelDesc;
        public bool IsChangedByModelDesc
        {
            get { return _isChangedByModelDesc; }
            set { SetProperty(ref _isChangedByModelDesc, value); }
        }

        // Vendor Id
        private int _companyId;
        /// <summary>
        /// Holds 0 until set, so 0 is what a record with no assigned vendor carries.
        /// </summary>
        public int CompanyId
        {
            get { return _companyId; }
            set { SetProperty(ref _companyId, value); }
        }

        // Vendor Id 변경 플래그
        private bool _isChangedByCompanyId;
        public bool IsChangedByCompanyId
        {
            get { return _isChangedByCompanyId; }
            set { SetProperty(ref _isChangedByCompanyId, value); }
        }

        private double? _item1;
        /// <summary>
        /// Item1, Item2 and Item3 are nullable, so null means no value was set, as distinct from
        /// 0.0.
        /// </summary>
        public double? Item1
        {
            get { return _item1; }
            set { SetProperty(ref _item1, value); }
        }

        // Item1 변경 플래그
        private bool _isChangedByItem1;
        /// <summary>
        /// Each Item flag is independent of its value property: setting Item1 to null or to a
        /// number leaves this flag as it was.
        /// </summary>
        public bool IsChangedByItem1
        {
            get { return _isChangedByItem1; }
            set { SetProperty(ref _isChangedByItem1, value); }
        }

        private double? _item2;
        public double? Item2
        {
            get { return _item2; }
            set { SetProperty(ref _item2, value); }
        }

        // Item2 변경 플래그
        private bool _isChangedByItem2;
        public bool IsChangedByItem2
        {
            get { return _isChangedByItem2; }
            set { SetProperty(ref _isChangedByItem2, value); }
        }

        private double? _item3;
        public double? Item3
        {
            get { return _item3; }
            set { SetProperty(ref _item3, value); }
        }

        // Item3 변경 플래그
        private bool _isChangedByItem3;
        public bool IsChangedByItem3
        {
            get { return _isChangedByItem3; }
            set { SetProperty(ref _isChangedByItem3, value); }
        }

        // 사용 여부
        private bool _isUse;
        /// <summary>
        /// Starts false, so a new model record is not marked in use until this is set.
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

        // 비고
        private string _note;
        /// <summary>
        /// Null until assigned, since the backing field has no initializer.
        /// </summary>
        public string Note
        {
            get { return _note; }
            set { SetProperty(ref _note, value); }
        }

        // 비고 변경 플래그
        private bool _isChangedByNote;
        public bool IsChangedByNote
        {
            get { return _isChangedByNote; }
            set { SetProperty(ref _isChangedByNote, value); }
        }

        /// <summary>
        /// caller holds the invoking member's name when omitted and is handed on, so the base sees
        /// the original caller.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Hands back the base task directly without awaiting it. loadParam may be null and is
        /// passed along unchanged.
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
            // Disposes this object before the base Destroyed logic runs, so teardown happens in
            // that order.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }
            // Always calls the base implementation whatever disposing is, so base cleanup is not
            // skipped.
            base.Dispose(disposing);
        }


        #endregion

        #region Copy Method

        protected virtual MeterUnitModelInfoDtoViewModel ShallowCopy()
        {
            // Returns a memberwise copy that shares every reference held in base fields, such as
            // SaveUserInfo and ModifyUserInfo, with the original.
            return (MeterUnitModelInfoDtoViewModel)this.MemberwiseClone();
        }

        public virtual MeterUnitModelInfoDtoViewModel DeepCopy()
        {
            // Strings, numbers, nullable items and every IsChangedBy flag are copied as they are,
            // so the clone starts with the same data and change state.
            MeterUnitModelInfoDtoViewModel clone = (MeterUnitModelInfoDtoViewModel)this.MemberwiseClone();

            // 부모 클래스 기본언어 타입변수 복사
            clone.ResetCloneState();

            // 부모 클래스 세션정보 변수 복사
            clone.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            // A null source property stays null through ?. on the clone. Otherwise the clone gets
            // a separate copy that can be changed without affecting this instance.
            clone.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            return clone;
        }

        public object Clone()
        {
            // Gives ICloneable callers the deep copy as object, so they must cast it back to
            // MeterUnitModelInfoDtoViewModel.
            return DeepCopy();
        }
        #endregion
    }
}
