using CommunityToolkit.Mvvm.Messaging;
using LanvoRix;
using FensaTia;
using PellaRen;
using ObvoTo;
using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// MeterCaliber ViewModel
    /// </summary>
    public class MeterCaliberInfoDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        #region 생성자

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">부모 ViewModel</param>
        public MeterCaliberInfoDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            // The label identifies this view model instance to the ViewModelBase plumbing. It does
            // not depend on any field, so it is safe to set before the properties are filled.
            WhoAmI = $"계량기 구경  정보  DTO VM";
        }

        #endregion

        #region 클래스변수

        /// <summary>
        ///  계량기구경 정보(From)
        /// </summary>
        private int _meterCaliberFrom;

        /// <summary>
        /// 계량기구경 정보(From)
        /// </summary>
        private bool _isChangedByMeterCaliberFrom;

        /// <summary>
        ///  계량기구경 정보(To)
        /// </summary>
        private int _meterCaliberTo;

        /// <summary>
        /// 계량기구경 정보(To)
        /// </summary>
        private bool _isChangedByMeterCaliberTo;

        /// <summary>
        /// 계량기구경 정보(구경)
        /// </summary>
        private int _meterCaliberNumber;

        /// <summary>
        /// 계량기구경 정보(구경)
        /// </summary>
        private bool _isChangedByMeterCaliberNumber;

        /// <summary>
        /// 계량기구경 정보(구경명)
        /// </summary>
        private string _meterCaliberName;

        /// <summary>
        /// 계량기구경 정보(구경명)
        /// </summary>
        private bool _isChangedByMeterCaliberName;

        /// <summary>
        /// 계량기구경 정보(계량기유형)
        /// </summary>
        private MeterGuBigType _meterCaliberType;

        /// <summary>
        /// 계량기구경 정보(계량기유형)
        /// </summary>
        private bool _isChangedByMeterCaliberType;

        /// <summary>
        /// 계량기구경 정보(비고)
        /// </summary>
        private string _note;

        /// <summary>
        /// 계량기구경 정보(비고)
        /// </summary>
        private bool _isChangedByNote;

        /// <summary>
        /// 계량기구경 정보(계량기구경)
        /// </summary>
        private string _meterGuCode;

        /// <summary>
        /// 계량기구경 정보(계량기구경)
        /// </summary>
        private bool _isChangedByMeterGuCode;

        /// <summary>
        /// 계량기구경 정보(계량기구경)
        /// </summary>
        private bool _isDummy;

        #endregion

        #region 속성

        /// <summary>
        /// 계량기구경 정보(From)
        /// </summary>
        public int MeterCaliberFrom
        {
            get
            {
                // Every property here is a plain backing-field wrapper. SetProperty raises the
                // change notice only when the new value differs from the stored one, so assigning
                // an equal value is silent.
                return this._meterCaliberFrom;
            }
            set
            {
                SetProperty(ref _meterCaliberFrom, value, nameof(MeterCaliberFrom));
            }
        }

        /// <summary>
        /// 계량기구경 정보(From)
        /// </summary>
        public bool IsChangedByMeterCaliberFrom
        {
            get
            {
                return this._isChangedByMeterCaliberFrom;
            }
            set
            {
                // The IsChangedBy flags are never set by the value setters in this class. Callers
                // must set them, and they stay as set until a caller clears them.
                SetProperty(ref _isChangedByMeterCaliberFrom, value, nameof(IsChangedByMeterCaliberFrom));
            }
        }

        /// <summary>
        /// 계량기구경 정보(To)
        /// </summary>
        public int MeterCaliberTo
        {
            get
            {
                return this._meterCaliberTo;
            }
            set
            {
                SetProperty(ref _meterCaliberTo, value, nameof(MeterCaliberTo));
            }
        }

        /// <summary>
        /// 계량기구경 정보(To)
        /// </summary>
        public bool IsChangedByMeterCaliberTo
        {
            get
            {
                return this._isChangedByMeterCaliberTo;
            }
            set
            {
                SetProperty(ref _isChangedByMeterCaliberTo, value, nameof(IsChangedByMeterCaliberTo));
            }
        }

        /// <summary>
        /// 계량기구경 정보(구경)
        /// </summary>
        public int MeterCaliberNumber
        {
            get
            {
                return this._meterCaliberNumber;
            }
            set
            {
                SetProperty(ref _meterCaliberNumber, value, nameof(MeterCaliberNumber));
            }
        }

        /// <summary>
        /// 계량기구경 정보(구경)
        /// </summary>
        public bool IsChangedByMeterCaliberNumber
        {
            get
            {
                return this._isChangedByMeterCaliberNumber;
            }
            set
            {
                SetProperty(ref _isChangedByMeterCaliberNumber, value, nameof(IsChangedByMeterCaliberNumber));
            }
        }

        /// <summary>
        /// 계량기구경 정보(구경명)
        /// </summary>
        public string MeterCaliberName
        {
            get
            {
                return this._meterCaliberName;
            }
            set
            {
                SetProperty(ref _meterCaliberName, value, nameof(MeterCaliberName));
            }
        }

        /// <summary>
        /// 계량기구경 정보(구경명)
        /// </summary>
        public bool IsChangedByMeterCaliberName
        {
            get
            {
                return this._isChangedByMeterCaliberName;
            }
            set
            {
                SetProperty(ref _isChangedByMeterCaliberName, value, nameof(IsChangedByMeterCaliberName));
            }
        }

        /// <summary>
        /// 계량기구경 정보(계량기유형)
        /// </summary>
        public MeterGuBigType MeterCaliberType
        {
            get
            {
                return this._meterCaliberType;
            }
            set
            {
                SetProperty(ref _meterCaliberType, value, nameof(MeterCaliberType));
            }
        }

        /// <summary>
        /// 계량기구경 정보(계량기유형)
        /// </summary>
        public bool IsChangedByMeterCaliberType
        {
            get
            {
                return this._isChangedByMeterCaliberType;
            }
            set
            {
                SetProperty(ref _isChangedByMeterCaliberType, value, nameof(IsChangedByMeterCaliberType));
            }
        }

        /// <summary>
        /// 계량기구경 정보(비고)
        /// </summary>
        public string Note
        {
            get
            {
                return this._note;
            }
            set
            {
                SetProperty(ref _note, value, nameof(Note));
            }
        }

        /// <summary>
        /// 계량기구경 정보(비고)
        /// </summary>
        public bool IsChangedByNote
        {
            get
            {
                return this._isChangedByNote;
            }
            set
            {
                SetProperty(ref _isChangedByNote, value, nameof(IsChangedByNote));
            }
        }

        /// <summary>
        /// 계량기구경 정보(계량기구경)
        /// </summary>
        public string MeterGuCode
        {
            get
            {
                return this._meterGuCode;
            }
            set
            {
                SetProperty(ref _meterGuCode, value, nameof(MeterGuCode));
            }
        }

        /// <summary>
        /// 계량기구경 정보(계량기구경)
        /// </summary>
        public bool IsChangedByMeterGuCode
        {
            get
            {
                return this._isChangedByMeterGuCode;
            }
            set
            {
                SetProperty(ref _isChangedByMeterGuCode, value, nameof(IsChangedByMeterGuCode));
            }
        }

        /// <summary>
        /// 계량기구경 정보(계량기구경)
        /// </summary>
        public bool IsDummy
        {
            get
            {
                return this._isDummy;
            }
            set
            {
                // IsDummy is a stored flag only. Nothing in this class reads it, so any meaning it
                // has is decided by the code that sets it.
                SetProperty(ref _isDummy, value, nameof(IsDummy));
            }
        }

        #endregion

        #region implement/override

        /// <summary>
        /// VM을 초기화한다
        /// </summary>
        /// <param name="caller">호출자</param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // The override adds nothing. It exists so subclasses and callers see the same
            // CallerMemberName-based entry point as in the other DTO view models.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// LoadAsync
        /// </summary>
        /// <param name="loadParam">파라미터</param>
        /// <param name="caller">호출자</param>
        /// <returns>작업 결과</returns>
        public override Task LoadAsync(Object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The load parameter passes straight through. This view model keeps no data of its own
            // to load.
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// VM을 Destroy한다
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed so this instance's resources are released while
            // the base state is still intact. Keep this order if cleanup is added.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 资源を解放する
        /// </summary>
        /// <param name="disposing">マネージャーリソースを解放するかどうか</param>
        protected override void Dispose(bool disposing)
        {
            // This class owns no resources of its own, so the guard body stays empty. Base.Dispose
            // still runs on every call and handles the disposedValue bookkeeping.
            if (!disposedValue)
            {
            }

            base.Dispose(disposing);
        }

        #endregion // END implement/override

        #region COPY

        /// <summary>
        /// 얕은 복사한 MeterCaliberInfoDtoViewModel 객체 반환
        /// </summary>
        protected virtual MeterCaliberInfoDtoViewModel ShallowCopy()
        {
            // MemberwiseClone copies every field, including the IsChangedBy flags. The copy shares
            // all reference-typed members with the source, so changing one of them through either
            // object affects both.
            return (MeterCaliberInfoDtoViewModel)this.MemberwiseClone();
        }

        /// <summary>
        /// 깊은 복사한 MeterCaliberInfoDtoViewModel 객체를 반환
        /// </summary>
        /// <returns>복사된 MeterCaliberInfoDtoViewModel 객체</returns>
        public virtual MeterCaliberInfoDtoViewModel DeepCopy()
        {
            // MemberwiseClone produces the same field values as the source, including the change
            // flags and IsDummy. The steps below then fix up the shared state.
            var copy = (MeterCaliberInfoDtoViewModel)this.MemberwiseClone();

            // ResetCloneState runs before the reference members are replaced. Whatever
            // per-instance state the base keeps is then not shared with the source.
            copy.ResetCloneState();

            // 참조형 프로퍼티 Deep Copy
            copy.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            // A null source value stays null in the copy because of the ?. operator. A non-null
            // value gets its own DeepCopy, so editing user info on the copy leaves the source
            // unchanged.
            copy.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            // The string fields are still shared between source and copy. This is harmless because
            // strings are immutable.
            return copy;
        }

        /// <summary>
        /// ICloneable의 Clone 메서드 구현(Deep Copy 기본 사용)
        /// </summary>
        public object Clone() => DeepCopy();

        #endregion // END COPY

    }
}
