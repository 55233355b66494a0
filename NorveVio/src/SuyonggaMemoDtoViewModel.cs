/*
 * View model for one suyongga memo: key fields, note text, two collections of attached photo file
 * view models, and a MemoStatus computed from the note and its modify time. Each data property
 * raises change notification through SetProperty, and most have a matching IsChangedBy flag that
 * this class never sets itself. Copies come either from the static From, which builds a new
 * instance and assigns members one by one, or from DeepCopy and Clone, which start from
 * MemberwiseClone. Both copy paths copy the photo view models and point their parent at the new
 * memo. Destroyed disposes the photo view models before the base teardown runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;
using JalbeNex;

namespace NorveVio
{
    /// <summary>
    /// 수용가 메모 Dto ViewModel
    /// </summary>
    public class SuyonggaMemoDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        /// <summary>
        /// Both photo collections start as empty ObservableCollection instances, so they are not
        /// null until Dispose or a setter replaces them.
        /// </summary>
        public SuyonggaMemoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가 메모 DTO VM";
            AttatchedPhotoFileInfoList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            AttatchedPhotoFileInfoPreviewList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
        }

        #region 속성

        /// <summary>
        /// 수용가 메모 유효 여부
        /// </summary>
        private bool _isValidSuyonggaMemo;
        /// <summary>
        /// Gates MemoStatus: while this is false, MemoStatus reads as NONE whatever the note says.
        /// </summary>
        public bool IsValidSuyonggaMemo
        {
            get => _isValidSuyonggaMemo;
            set => SetProperty(ref _isValidSuyonggaMemo, value);
        }

        /// <summary>
        /// 수용가키 메인
        /// </summary>
        private string _suyPkMain = "";
        public string SuyPkMain
        {
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value);
        }

        /// <summary>
        /// Like the other IsChangedBy flags here, this is only stored and notified; nothing in this
        /// class computes it.
        /// </summary>
        private bool _isChangedBySuyPkMain;
        public bool IsChangedBySuyPkMain
        {
            get => _isChangedBySuyPkMain;
            set => SetProperty(ref _isChangedBySuyPkMain, value);
        }

        /// <summary>
        /// 수용가 노트 ID
        /// </summary>
        private int _suyNoteId;
        public int SuyNoteId
        {
            get => _suyNoteId;
            set => SetProperty(ref _suyNoteId, value);
        }

        private bool _isChangedBySuyNoteId;
        public bool IsChangedBySuyNoteId
        {
            get => _isChangedBySuyNoteId;
            set => SetProperty(ref _isChangedBySuyNoteId, value);
        }

        /// <summary>
        /// 수용가 노트 키
        /// </summary>
        private string _suyNoteKey = Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// Each new instance draws a fresh key from Util.CreateUniqueKeyOnUUID, but From and
        /// DeepCopy carry the source's key over, so a copy shares its key with the original.
        /// </summary>
        public string SuyNoteKey
        {
            get => _suyNoteKey;
            set => SetProperty(ref _suyNoteKey, value);
        }

        private bool _isChangedBySuyNoteKey;
        public bool IsChangedBySuyNoteKey
        {
            get => _isChangedBySuyNoteKey;
            set => SetProperty(ref _isChangedBySuyNoteKey, value);
        }

        /// <summary>
        /// 노트
        /// </summary> 
        private string _note = "";
        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        private bool _isChangedByNote;
        public bool IsChangedByNote
        {
            get => _isChangedByNote;
            set => SetProperty(ref _isChangedByNote, value);
        }

        /// <summary>
        /// Declared as IEnumerable but filled with ObservableCollection or List instances; Dispose
        /// can only clear it when the concrete type implements IList.
        /// </summary>
        private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoList;
        /// <summary> 첨부 사진 파일 정보 리스트 </summary>      
        public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoList
        {
            get => _attatchedPhotoFileInfoList;
            set => SetProperty(ref _attatchedPhotoFileInfoList, value);
        }

        private bool _isChangedByAttatchedPhotoFileInfoList;
        public bool IsChangedByAttatchedPhotoFileInfoList
        {
            get => _isChangedByAttatchedPhotoFileInfoList;
            set => SetProperty(ref _isChangedByAttatchedPhotoFileInfoList, value);
        }

        private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoPreviewList;
        /// <summary> 첨부 사진 파일 정보 – Preview LIst (수용가 메모 전용) </summary>      
        public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoPreviewList
        {
            get => _attatchedPhotoFileInfoPreviewList;
            set => SetProperty(ref _attatchedPhotoFileInfoPreviewList, value);
        }

        private bool _isChangedByAttatchedPhotoFileInfoPreviewList;
        public bool IsChangedByAttatchedPhotoFileInfoPreviewList
        {
            get => _isChangedByAttatchedPhotoFileInfoPreviewList;
            set => SetProperty(ref _isChangedByAttatchedPhotoFileInfoPreviewList, value);
        }

        /// <summary> 메모 상태 기준 날짜 차이</summary>
        private const int _memoStatusCriteriaByDay = 7;

        /// <summary> 메모 상태</summary>
        private MemoStatus _memoStatus = MemoStatus.NONE;
        /// <summary>
        /// Recomputed on every read and written back to _memoStatus. The property has no setter and
        /// does not call SetProperty, so a change in Note, IsValidSuyonggaMemo or ModifyTime raises
        /// no notification for it. Example: a ModifyTime of 10:00 on day D gives a cutoff of 10:00
        /// on D+7. A read at 10:01 on D+7 yields OLD, while a read at exactly 10:00 yields NEW
        /// because the comparison is strict.
        /// </summary>
        public MemoStatus MemoStatus
        {
            get
            {
                // 수용가 메모 Valid 한 경우만 체크
                if (!IsValidSuyonggaMemo) // 수용가 메모 유효하지 않으면 초기화
                    _memoStatus = MemoStatus.NONE;
                else // 수용가 메모 유효하면
                {
                    // 메모 내용이 없으면 초기화
                    if (String.IsNullOrWhiteSpace(Note))
                    {
                        _memoStatus = MemoStatus.NONE;
                    }
                    else
                    {
                        var nowDt = DateTime.Now;

                        // 최종 갱신 시간 == 수정 시간
                        if (ModifyTime.AddDays(_memoStatusCriteriaByDay) < nowDt)
                        {
                            _memoStatus = MemoStatus.OLD;
                        }
                        else
                        {
                            _memoStatus = MemoStatus.NEW;
                        }
                    }
                }
                return _memoStatus;
            }
        }

        private bool _isChangedByMemoStatus;
        /// <summary> 메모 상태 변경 여부</summary>
        public bool IsChangedByMemoStatus
        {
            get => _isChangedByMemoStatus;
            set => SetProperty(ref _isChangedByMemoStatus, value);
        }

        /// <summary>
        /// Stored count only. From does not copy it, while DeepCopy keeps it through
        /// MemberwiseClone.
        /// </summary>
        private int _suyonggaMemoCount;
        /// <summary> 수용가 메모 개수</summary>
        public int SuyonggaMemoCount
        {
            get => _suyonggaMemoCount;
            set => SetProperty(ref _suyonggaMemoCount, value);
        }

        private bool _isChangedBySuyonggaMemoCount;
        /// <summary> 수용가 메모 개수 변경 여부 </summary>
        public bool IsChangedBySuyonggaMemoCount
        {
            get => _isChangedBySuyonggaMemoCount;
            set => SetProperty(ref _isChangedBySuyonggaMemoCount, value);
        }

        #endregion

        #region 메서드

        /// <summary> ViewModel 초기화</summary>
        /// <param name="caller">메서드를 호출한 function 이름, 미지정(null)인 경우 호출한 메서드 이름이 입력됨</param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialization; the override only forwards the caller name.
            base.InitiaizeVM(caller);
            return;
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // 현재 VM 의 Dispose 를 실행(VM 이 가지고 있는 리소스의 선제 정리)
            Dispose();

            // ServiceBaseViewModel 의 Destroyed 호출하도록
            base.Destroyed();
        }
        /// <summary>
        /// The disposedValue guard and the disposing flag limit the photo cleanup to the first call
        /// made with disposing true. Repeat calls and calls with disposing false skip it, but still
        /// reach base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only non-empty lists are processed, so an empty list stays assigned rather
                    // than being set to null. Each item is disposed, the collection is emptied
                    // when it implements IList, and then the property is cleared so later reads
                    // see null.
                    if (AttatchedPhotoFileInfoList.IsNullOrEmpty() == false)
                    {
                        foreach (var item in AttatchedPhotoFileInfoList)
                        {
                            item?.Dispose();
                        }
                        // The as-cast yields null for an IEnumerable that is not a list; the clear
                        // is then skipped, but the reference is still dropped.
                        var listManager = AttatchedPhotoFileInfoList as System.Collections.IList;

                        if (listManager != null)
                        {
                            listManager.Clear();
                        }
                        AttatchedPhotoFileInfoList = null;
                    }

                    // Same cleanup as above, applied to the preview list.
                    if (AttatchedPhotoFileInfoPreviewList.IsNullOrEmpty() == false)
                    {
                        foreach (var item in AttatchedPhotoFileInfoPreviewList)
                        {
                            item?.Dispose();
                        }
                        var listManager = AttatchedPhotoFileInfoPreviewList as System.Collections.IList;

                        if (listManager != null)
                        {
                            listManager.Clear();
                        }
                        AttatchedPhotoFileInfoPreviewList = null;
                    }
                }

            }
            // Reached on every path, including repeat calls where the block above was skipped.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a new memo field by field instead of using MemberwiseClone, and returns null for
        /// a null source. The copy keeps the same ParentViewModel, audit fields, EditMode and
        /// SuyNoteKey. The IsChangedBy flags and SuyonggaMemoCount are not copied and start at
        /// their defaults. The user-info members are assigned directly rather than through
        /// DeepCopy. A null photo list in the source leaves the copy with the empty collection its
        /// constructor created.
        /// </summary>
        public static SuyonggaMemoDtoViewModel From(SuyonggaMemoDtoViewModel? self)
        {
            if (self == null) return null;

            var result = new SuyonggaMemoDtoViewModel(self.ParentViewModel);
            result.SaveUserID = self.SaveUserID;
            result.SaveUserSequenceID = self.SaveUserSequenceID;
            result.SaveTime = self.SaveTime;
            result.SaveUserInfo = self.SaveUserInfo;

            result.ModifyTime = self.ModifyTime;
            result.ModifyUserID = self.ModifyUserID;
            result.ModifyUserSequenceID = self.ModifyUserSequenceID;
            result.ModifyUserInfo = self.ModifyUserInfo;

            result.EditMode = self.EditMode;

            result.IsValidSuyonggaMemo = self.IsValidSuyonggaMemo;
            result.SuyPkMain = self.SuyPkMain;
            result.SuyNoteId = self.SuyNoteId;
            result.SuyNoteKey = self.SuyNoteKey;
            result.Note = self.Note;

            // The new collections hold copies of the FileInfoViewModel instances, each pointed at
            // the new memo as its parent.
            if (self.AttatchedPhotoFileInfoList != null)
            {
                // Here the copy is always an ObservableCollection, whereas DeepCopy stores a List
                // when the source is non-empty.
                var copiedFiles = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
                copiedFiles.AddRange(self.AttatchedPhotoFileInfoList.Select(f => f.DeepCopy()).ToList());
                foreach (var f in copiedFiles)
                {
                    f.ChangeParentViewModel(result);
                }
                result.AttatchedPhotoFileInfoList = copiedFiles;
            }

            if (self.AttatchedPhotoFileInfoPreviewList != null)
            {
                var copiedFiles = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
                copiedFiles.AddRange(self.AttatchedPhotoFileInfoPreviewList.Select(f => f.DeepCopy()).ToList());
                foreach (var f in copiedFiles)
                {
                    f.ChangeParentViewModel(result);
                }
                result.AttatchedPhotoFileInfoPreviewList = copiedFiles;
            }

            return result;
        }

        /// <summary>
        /// MemberwiseClone copies references only, so the clone shares both photo collections and
        /// their items with this instance; disposing one would dispose the other's photos.
        /// </summary>
        protected virtual SuyonggaMemoDtoViewModel ShallowCopy()
        {
            return (SuyonggaMemoDtoViewModel)this.MemberwiseClone();
        }

        /// <summary>
        /// Starts from MemberwiseClone and calls ResetCloneState on the clone before anything else
        /// is replaced. It then swaps the two user-info objects and the photo lists for copies. A
        /// non-empty photo list becomes a List of copied items re-parented to the clone, an empty
        /// one becomes a new empty ObservableCollection, and a null one stays null. Fields not
        /// reassigned here, such as SuyNoteKey, the IsChangedBy flags and SuyonggaMemoCount, keep
        /// the source values.
        /// </summary>
        public virtual SuyonggaMemoDtoViewModel DeepCopy()
        {
            var other = (SuyonggaMemoDtoViewModel)this.MemberwiseClone();
            other.ResetCloneState();

            other.SaveUserInfo = SaveUserInfo?.DeepCopy();
            other.ModifyUserInfo = ModifyUserInfo?.DeepCopy();

            // SuyonggaMemoDtoViewModel Data
            if (AttatchedPhotoFileInfoList.IsNullOrEmpty() == false)
            {
                // ToList materializes the copies so the re-parenting loop and the stored list see
                // the same instances; a lazy Select would create fresh copies on each enumeration.
                var copiedFiles = AttatchedPhotoFileInfoList.Select(f =>
                {
                    return f.DeepCopy();
                }).ToList();
                foreach (var f in copiedFiles)
                {
                    f.ChangeParentViewModel(other);
                }
                other.AttatchedPhotoFileInfoList = copiedFiles;
            }
            else if (AttatchedPhotoFileInfoList != null)
            {
                // Without this, the clone would keep the source's empty collection through
                // MemberwiseClone, and adding to one would show up in the other.
                other.AttatchedPhotoFileInfoList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            }

            // SuyonggaMemoDtoViewModel Data
            if (AttatchedPhotoFileInfoPreviewList.IsNullOrEmpty() == false)
            {
                var copiedFiles = AttatchedPhotoFileInfoPreviewList.Select(f =>
                {
                    return f.DeepCopy();
                }).ToList();
                foreach (var f in copiedFiles)
                {
                    f.ChangeParentViewModel(other);
                }
                other.AttatchedPhotoFileInfoPreviewList = copiedFiles;
            }
            else if (AttatchedPhotoFileInfoPreviewList != null)
            {
                other.AttatchedPhotoFileInfoPreviewList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            }


            return other;
        }

        /// <summary>
        /// ICloneable entry point; returns the same deep copy as DeepCopy, typed as object.
        /// </summary>
        public object Clone()
        {
            return DeepCopy();
        }

        #endregion
    }
}
