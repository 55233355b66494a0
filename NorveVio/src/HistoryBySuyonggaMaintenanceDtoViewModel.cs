/*
 * Holds one maintenance history entry keyed by SuyPkMain. It covers meter readings, management
 * type and result, and the note code with its common-code details, and it can copy itself. Setting
 * MngRst to 작업불가 or 완료 drives IsDone. DeepCopy clones all fields, gives the copy its own
 * SaveUserInfo, ModifyUserInfo and MngNoteCommonCodeInfo, and hands the copied code info the copy
 * as parent. Destroyed disposes the object, and Dispose(bool) releases the owned
 * MngNoteCommonCodeInfo before deferring to the base.
 */
using LanvoRix; 
using FensaTia; 
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks; 

namespace NorveVio 
{
    /// <summary>
    /// 수용가 변경 이력 정보입니다. DTO VM
    /// </summary>
    public class HistoryBySuyonggaMaintenanceDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        /// <summary>
        /// Starts as an empty string rather than null, as does _mngReason.
        /// </summary>
        private string _suyPkMain = "";
        public string SuyPkMain 
        { 
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value, nameof(SuyPkMain)); 
        }

        private int _maintenanceId;
        public int MaintenanceId 
        { 
            get => _maintenanceId;
            set => SetProperty(ref _maintenanceId, value, nameof(MaintenanceId)); 
        }

        /// <summary>
        /// MaintenanceKey, RmUnitKey and FileGroupKey are each seeded by a separate
        /// Util.CreateUniqueKeyOnUUID call, so a new entry holds a value in each before any data is
        /// assigned.
        /// </summary>
        private string _maintenanceKey = Util.CreateUniqueKeyOnUUID();
        public string MaintenanceKey 
        { 
            get => _maintenanceKey;
            set => SetProperty(ref _maintenanceKey, value, nameof(MaintenanceKey)); 
        }

        private DateTime _baseDateTime;
        public DateTime BaseDateTime 
        { 
            get => _baseDateTime;
            set => SetProperty(ref _baseDateTime, value, nameof(BaseDateTime)); 
        }

        private int _workSeq;
        public int WorkSeq 
        { 
            get => _workSeq;
            set => SetProperty(ref _workSeq, value, nameof(WorkSeq)); 
        }

        private MngType _mngType;
        public MngType MngType 
        { 
            get => _mngType;
            set => SetProperty(ref _mngType, value, nameof(MngType)); 
        }

        private string _mngReason = "";
        /// <summary>
        /// 검침 사유
        /// </summary> 
        public string MngReason 
        { 
            get => _mngReason;
            set => SetProperty(ref _mngReason, value, nameof(MngReason)); 
        }

        private string? _mngNoteIndex;
        /// <summary>
        /// 검침 특이사항 코드
        /// </summary> 
        public string? MngNoteIndex 
        { 
            get => _mngNoteIndex;
            set => SetProperty(ref _mngNoteIndex, value, nameof(MngNoteIndex)); 
        }

        private string? _mngNoteIndexDisplayName;
        /// <summary>
        /// 검침 특이사항 코드 명
        /// </summary> 
        public string? MngNoteIndexDisplayName 
        { 
            get => _mngNoteIndexDisplayName;
            set => SetProperty(ref _mngNoteIndexDisplayName, value, nameof(MngNoteIndexDisplayName)); 
        }

        /// <summary>
        /// Not set by the MngNoteIndexDisplayName setter or by any other code here; the same holds
        /// for IsChangedByMngNote.
        /// </summary>
        private bool _isChangedByMngNoteIndexDisplayName;
        public bool IsChangedByMngNoteIndexDisplayName 
        { 
            get => _isChangedByMngNoteIndexDisplayName;
            set => SetProperty(ref _isChangedByMngNoteIndexDisplayName, value, nameof(IsChangedByMngNoteIndexDisplayName)); 
        }

        private string? _mngNote;
        /// <summary>
        /// 검침 특이사항 정보
        /// </summary> 
        public string? MngNote 
        { 
            get => _mngNote;
            set => SetProperty(ref _mngNote, value, nameof(MngNote)); 
        }

        private bool _isChangedByMngNote;
        public bool IsChangedByMngNote 
        { 
            get => _isChangedByMngNote;
            set => SetProperty(ref _isChangedByMngNote, value, nameof(IsChangedByMngNote)); 
        }

        private CommonCodeInfoDtoViewModel? _mngNoteCommonCodeInfo;
        /// <summary>
        /// 검침 특이사항 공통 코드 정보
        /// </summary> 
        public CommonCodeInfoDtoViewModel? MngNoteCommonCodeInfo 
        { 
            get => _mngNoteCommonCodeInfo;
            set => SetProperty(ref _mngNoteCommonCodeInfo, value, nameof(MngNoteCommonCodeInfo)); 
        }

        /// <summary>
        /// Starts at MngRst.NONE, which is neither 작업불가 nor 완료, so a fresh entry keeps IsDone at
        /// its default false until MngRst is set to one of those.
        /// </summary>
        private MngRst _mngRst = MngRst.NONE;
        public MngRst MngRst 
        { 
            get => _mngRst;
            set
            {
                // IsDone follows only when the value actually changed, and only for 작업불가 and
                // 완료; any other result leaves IsDone as it was.
                if (SetProperty(ref _mngRst, value, nameof(MngRst)))
                {
                    // Worked case: NONE → 완료 sets IsDone true; 완료 → 작업불가 sets it false; NONE → any
                    // other result leaves IsDone false.
                    if (_mngRst == MngRst.작업불가)
                    {
                        IsDone = false;
                    }
                    else if (_mngRst == MngRst.완료)
                    {
                        IsDone = true;
                    }
                }
            }
        }

        private MngTypeResult _mngTypeResult;
        public MngTypeResult MngTypeResult 
        { 
            get => _mngTypeResult;
            set => SetProperty(ref _mngTypeResult, value, nameof(MngTypeResult)); 
        }

        /// <summary>
        /// The meter values are nullable, so an absent reading stays distinct from a reading of 0.
        /// </summary>
        private double? _oldMeterValue;
        public double? OldMeterValue 
        { 
            get => _oldMeterValue;
            set => SetProperty(ref _oldMeterValue, value, nameof(OldMeterValue)); 
        }

        private double? _newMeterValue;
        public double? NewMeterValue 
        { 
            get => _newMeterValue;
            set => SetProperty(ref _newMeterValue, value, nameof(NewMeterValue)); 
        }

        private double? _rmMeterValue;
        public double? RmMeterValue 
        { 
            get => _rmMeterValue;
            set => SetProperty(ref _rmMeterValue, value, nameof(RmMeterValue)); 
        }

        private string _rmUnitKey = Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// 현재 설치된 RM_UNIT_KEY
        /// </summary>
        public string RmUnitKey 
        { 
            get => _rmUnitKey;
            set => SetProperty(ref _rmUnitKey, value, nameof(RmUnitKey)); 
        }

        private string _fileGroupKey = Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// 수용가 변경 이력의 사진 FileGroupKey
        /// </summary> 
        public string FileGroupKey 
        { 
            get => _fileGroupKey;
            set => SetProperty(ref _fileGroupKey, value, nameof(FileGroupKey)); 
        }

        private bool _isDone;
        /// <summary>
        /// 현장에서 검침을 마무리 해야 완료 처리합니다.
        /// </summary>
        public bool IsDone 
        { 
            get => _isDone;
            set => SetProperty(ref _isDone, value, nameof(IsDone)); 
        }

        public HistoryBySuyonggaMaintenanceDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가 변경 이력 정보  DTO VM";
        }

        // --- MemberwiseClone 함수 ---
        protected virtual HistoryBySuyonggaMaintenanceDtoViewModel ShallowCopy()
        {
            // Field-for-field copy with no further steps. The copy shares MngNoteCommonCodeInfo
            // and the user info objects with the original and gets no ResetCloneState call, unlike
            // DeepCopy.
            return (HistoryBySuyonggaMaintenanceDtoViewModel)MemberwiseClone();
        }

        public virtual HistoryBySuyonggaMaintenanceDtoViewModel DeepCopy()
        {
            // MemberwiseClone copies every field, inherited ones included, so the copy at first
            // shares all reference members with this object. The steps below replace the members
            // that must not be shared.
            HistoryBySuyonggaMaintenanceDtoViewModel obj = (HistoryBySuyonggaMaintenanceDtoViewModel)MemberwiseClone();
            // Called on the copy, never on this object, before any of its owned members are
            // swapped.
            obj.ResetCloneState();
            obj.SaveUserInfo = SaveUserInfo?.DeepCopy();
            obj.ModifyUserInfo = ModifyUserInfo?.DeepCopy();
            // Copied separately because Dispose(bool) disposes MngNoteCommonCodeInfo. A shared
            // instance would be disposed for both objects when either one is disposed.
            obj.MngNoteCommonCodeInfo = MngNoteCommonCodeInfo?.DeepCopy();
            // The copied code info is given obj as its parent view model. The null-conditional
            // leaves an entry without code info copied as null.
            obj.MngNoteCommonCodeInfo?.ChangeParentViewModel(obj);
            return obj;
        }

        public object Clone()
        {
            // ICloneable's entry point returns the same deep copy typed as object, so callers must
            // cast.
            return DeepCopy();
        }
        // --- MemberwiseClone 함수 ---

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Dispose runs first, releasing MngNoteCommonCodeInfo, before the base class's
            // teardown.
            Dispose();
            base.Destroyed();
        }

        // --- IDisposable 데이터 정리 ---
        protected override void Dispose(bool disposing)
        {
            // disposedValue guards the release below. The base call after the block runs whether
            // or not this object was already disposed.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Released only on the disposing path, and then cleared through its setter so
                    // the property no longer refers to the disposed object.
                    MngNoteCommonCodeInfo?.Dispose(); MngNoteCommonCodeInfo = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
