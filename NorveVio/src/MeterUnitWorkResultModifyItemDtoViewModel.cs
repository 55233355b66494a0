/*
 * Describes one change to a meter work result. It holds a task type and paired Ori/Tgt values for
 * a customer key, a meter map key, a maintenance key and a tax-applied flag. Each new instance
 * gets its own unique MeterMaintenanceKey from its field initializer. Clone and DeepCopy both
 * return a member-wise copy whose clone state is reset and whose SaveUserInfo and ModifyUserInfo
 * are deep-copied. Other reference fields, such as MainVM, stay shared with the source.
 * ShallowCopy returns the plain member-wise copy.
 */
using FensaTia;
using LanvoRix;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class MeterUnitWorkResultModifyItemDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        #region 속성

        public ViewModelMain MainVM { get; init; }

        int _meterMaintenanceId = default;
        public int MeterMaintenanceId
        {
            get { return _meterMaintenanceId; }
            set
            {
                SetProperty(ref _meterMaintenanceId, value);
            }
        }

        /// <summary>
        /// The initializer runs once per constructed instance. MemberwiseClone copies this field
        /// without running the initializer, so a copy carries the same key unless ResetCloneState
        /// or a later assignment changes it.
        /// </summary>
        string _meterMaintenanceKey = Util.CreateUniqueKeyOnUUID();
        public string MeterMaintenanceKey
        {
            get { return _meterMaintenanceKey; }
            set
            {
                SetProperty(ref _meterMaintenanceKey, value);
            }
        }

        MeterTaskType _taskType;
        public MeterTaskType TaskType
        {
            get { return _taskType; }
            set
            {
                SetProperty(ref _taskType, value);
            }
        }

        /// <summary>
        /// Each Ori* property has a Tgt* counterpart of the same type. The strings default to empty
        /// and the flags to false, never null.
        /// </summary>
        string _oriSuyPkMain = string.Empty;
        public string OriSuyPkMain
        {
            get { return _oriSuyPkMain; }
            set
            {
                SetProperty(ref _oriSuyPkMain, value);
            }
        }

		string _tgtSuyPkMain = string.Empty;
		public string TgtSuyPkMain
		{
			get { return _tgtSuyPkMain; }
			set
			{
				SetProperty(ref _tgtSuyPkMain, value);
			}
		}

		string _oriMeterMapKey = string.Empty;
		public string OriMeterMapKey
		{
			get { return _oriMeterMapKey; }
			set
			{
				SetProperty(ref _oriMeterMapKey, value);
			}
		}

		string _tgtMeterMapKey = string.Empty;
		public string TgtMeterMapKey
		{
			get { return _tgtMeterMapKey; }
			set
			{
				SetProperty(ref _tgtMeterMapKey, value);
			}
		}

		string _oriMaintenanceKey = string.Empty;
		public string OriMaintenanceKey
		{
			get { return _oriMaintenanceKey; }
			set
			{
				SetProperty(ref _oriMaintenanceKey, value);
			}
		}

		string _tgtMaintenanceKey = string.Empty;
		public string TgtMaintenanceKey
		{
			get { return _tgtMaintenanceKey; }
			set
			{
				SetProperty(ref _tgtMaintenanceKey, value);
			}
		}

        bool _isOriTaxApplied = false;
        public bool IsOriTaxApplied
        {
            get { return _isOriTaxApplied; }
            set
            {
                SetProperty(ref _isOriTaxApplied, value);
            }
        }

		bool _isTgtTaxApplied = false;
		public bool IsTgtTaxApplied
		{
			get { return _isTgtTaxApplied; }
			set
			{
				SetProperty(ref _isTgtTaxApplied, value);
			}
		}

		#endregion //속성

		#region 생성자/소멸자

		public MeterUnitWorkResultModifyItemDtoViewModel(ViewModelBase parentViewModel = default) : base(parentViewModel)
        {
            WhoAmI = "계량기 작업결과 변경 항목  DTO VM";
            
            MainVM = ViewModelMain.Instance;
        }

        #endregion //생성자/소멸자

        #region 메서드

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = default, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }

        /// <summary>
        /// Owns no disposable members of its own, so the cleanup is left to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The copy shares every reference with this instance, including SaveUserInfo and
        /// ModifyUserInfo, so changes made through one are seen by the other.
        /// </summary>
        protected virtual MeterUnitWorkResultModifyItemDtoViewModel ShallowCopy()
        {
            return (MeterUnitWorkResultModifyItemDtoViewModel)MemberwiseClone();
        }
        public virtual MeterUnitWorkResultModifyItemDtoViewModel DeepCopy()
        {
            // ResetCloneState runs on the copy before its user info is replaced, so the source
            // object's state is left as it was.
            var copy = (MeterUnitWorkResultModifyItemDtoViewModel)MemberwiseClone();
            copy.ResetCloneState();

            // The null-conditional keeps a null user info null in the copy instead of throwing.
            copy.SaveUserInfo = SaveUserInfo?.DeepCopy();
            copy.ModifyUserInfo = ModifyUserInfo?.DeepCopy();
            return copy;
        }

        /// <summary>
        /// Implements ICloneable by returning the deep copy as object, so callers must cast the
        /// result back to this type.
        /// </summary>
        public object Clone()
        {
            return DeepCopy();
        }

        #endregion //메서드
    }
}
