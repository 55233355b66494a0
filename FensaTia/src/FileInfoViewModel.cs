using LanvoRix;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;


namespace FensaTia
{
    /// <summary>
    /// 공용 파일 정보 단일 관리 VM 타입
    /// </summary>
    public class FileInfoViewModel : ServiceBaseViewModel, ICloneable
    {
        public FileInfoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "파일정보 DTO  VM";
        }

        #region ## 속성 정의 ## 

        /// <summary>
        /// 업무측 사용자 커스텀 키
        /// </summary>
        public string? CustomKey
        {
            get => _customKey;
            set => SetProperty(ref _customKey, value);
        }
        private string? _customKey;

        /// <summary>
        /// 수용자 주키
        /// </summary>
        public string? SuyPkMain
        {
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value);
        }
        private string? _suyPkMain = "";

        /// <summary>
        /// MainViewModel.FileMaintenance.MaintenanceKey
        /// </summary>
        public string? MaintenanceKey
        {
            get => _maintenanceKey;
            set => SetProperty(ref _maintenanceKey, value);
        }
        private string? _maintenanceKey = "";

        public string? FileKey
        {
            get => _fileKey;
            set => SetProperty(ref _fileKey, value);
        }
        /// <summary>
        /// Each new instance gets a fresh key, and MemberwiseClone in DeepCopy keeps the source's
        /// key rather than making a new one.
        /// </summary>
        private string? _fileKey = Util.CreateUniqueKeyOnUUID();

        /// <summary>
        /// 저장 이후 파일 ID
        /// </summary>
        public int FileID
        {
            get => _fileID;
            set => SetProperty(ref _fileID, value);
        }
        private int _fileID;

        /// <summary>
        /// 목록에서 보여질 인덱스 순서
        /// </summary>
        public int FileIndex
        {
            get => _fileIndex;
            set => SetProperty(ref _fileIndex, value);
        }
        private int _fileIndex;

        /// <summary>
        /// 처리 가능한 최대 인덱스 
        /// </summary>
        public int MaxFileIndex
        {
            get => _maxFileIndex;
            set => SetProperty(ref _maxFileIndex, value);
        }
        private int _maxFileIndex = 5;

        public string? FilePath
        {
            get => _filePath;
            set => SetProperty(ref _filePath, value);
        }
        private string? _filePath;

        public string FileName          // Required 원본파일명
        {
            get => _fileName;
            set
            {
                // Memo is overwritten only when the name actually changes, so setting the same
                // name again keeps a Memo the user edited.
                if (SetProperty(ref _fileName, value))
                    Memo = _fileName;   // Memo 초기값 설정
            }
        }
        private string? _fileName;

        /// <summary>
        /// 화면 목록에서 보여지는 이름
        /// </summary>
        public string? DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }
        private string? _displayName = "";

        /// <summary>
        /// 화면 목록에서 보여지는 이름 앞에 [V] 마킹 여부 
        /// </summary>
        public bool IsDisplayNameMarked
        {
            get => _isDisplayNameMarked;
            set => SetProperty(ref _isDisplayNameMarked, value);
        }
        private bool _isDisplayNameMarked = false;

        /// <summary>
        /// FilAttach에서 파일 조회해오다 실패할경우 true가 된다
        /// </summary>
        public bool HasErrorByFileAttach
        {
            get => _hasErrorByFileAttach;
            set => SetProperty(ref _hasErrorByFileAttach, value);
        }
        private bool _hasErrorByFileAttach = false;

        /// <summary>
        /// 파일 사이즈
        /// </summary>
        public int FileSize
        {
            get => _fileSize;
            set
            {
                SetProperty(ref _fileSize, value);
                // FileSizeDisplay is recomputed on every set, even when the size is unchanged; a
                // negative size gives an empty string.
                FileSizeDisplay = _fileSize >= 0 ? Util.DataSizeToHumanReadable(_fileSize, 0) : "";
            }
        }
        private int _fileSize;

        /// <summary>
        /// 파일 사이즈 표현
        /// </summary>
        public string FileSizeDisplay
        {
            get => _fileSizeDisplay;
            set => SetProperty(ref _fileSizeDisplay, value);
        }
        private string? _fileSizeDisplay;

        /// <summary>
        /// 파일 데이터가 존재함.
        /// </summary>
        public bool IsFileDataExists
        {
            get
            {
                // Derived from FileSize on every read, so the cached field never goes stale but
                // also never raises a change of its own.
                _isFileDataExists = FileSize > 0;
                return _isFileDataExists;
            }
        }
        private bool _isFileDataExists;

        /// <summary>
        /// 파일 메타데이터만 존재하며 파일 데이터는 배제되어있음. DB에 파일사이즈만 기록되어있는 상태에서 추출해온 상황
        /// </summary>
        public bool IsFileMetaDataExistsOnly
        {
            get
            {
                // This is true when a size is known but the bytes are null or empty, for example
                // 2048 bytes recorded with no data loaded.
                _isFileMetaDataExistsOnly = IsFileDataExists && FileData.IsNullOrEmpty();
                return _isFileMetaDataExistsOnly;
            }
        }
        private bool _isFileMetaDataExistsOnly;

        /// <summary>
        /// 썸네일용 파일내용인가? : true / false / null(default)
        /// </summary>
        public bool? IsThumbnailData
        {
            get => _isThumbnailData;
            set => SetProperty(ref _isThumbnailData, value);
        }
        private bool? _isThumbnailData;

        /// <summary>
        /// 약식보기에 나타날 기타자료 문자열
        /// </summary>
        public string? ExtraInfoDisplay
        {
            get => _extraInfoDisplay;
            set => SetProperty(ref _extraInfoDisplay, value);
        }
        private string? _extraInfoDisplay;

        /// <summary>
        /// 파일 속성 타입
        /// </summary>
        public AttatchedFileType FileType
        {
            get => _fileType;
            set
            {
                // IsImageFile follows FileType only on a real change, so it stays consistent as
                // long as FileType goes through this setter.
                if (SetProperty(ref _fileType, value))
                {
                    if (_fileType == AttatchedFileType.PNG ||
                        _fileType == AttatchedFileType.JPG ||
                        _fileType == AttatchedFileType.BMP ||
                        _fileType == AttatchedFileType.IMAGE)
                        IsImageFile = true;

                    else IsImageFile = false;
                }
            }
        }
        private AttatchedFileType _fileType;

        /// <summary>
        /// Image파일인가?
        /// </summary>
        public bool IsImageFile { get => _isImageFile; set => SetProperty(ref _isImageFile, value); }
        private bool _isImageFile = false;

        /// <summary>
        /// 첨부파일
        /// </summary>
        public byte[] FileData
        {
            get => _fileData;
            set
            {
                // The side effects below run even when the same array is assigned again.
                SetProperty(ref _fileData, value);

                if (_fileData != null)
                {
                    // FileSize is set before the image check so the check below sees the new
                    // length.
                    FileSize = _fileData.Length;        // 파일 사이즈 
                    if (FileType == AttatchedFileType.PNG || FileType == AttatchedFileType.JPG || FileType == AttatchedFileType.BMP || FileType == AttatchedFileType.IMAGE)  // 이미지 별도처리
                    {
                        if (FileSize > 0)           // 데이터 존재할때만
                        {
                            if (FileType == AttatchedFileType.IMAGE)     // 이전이미지 타입일때만 
                            {
                                // The legacy combined image type becomes JPG once real bytes
                                // exist, and this also sets IsImageFile through the FileType
                                // setter.
                                FileType = AttatchedFileType.JPG;
                            }
                        }
                        else FileImageSource = null;        // 빈파일일경우 이미지 소스도 없앤다.
                    }
                }
                else
                {
                    FileSize = 0;               // 파일 사이즈
                    // Clearing the image source also resets the rotation to 0 through the
                    // FileImageSource setter.
                    FileImageSource = null;     // 파일데이터가 NULL 또는 빈값으로 나왔다면 이미지 소스도 NULL로
                }

                // Raised by hand because IsFileMetaDataExistsOnly is computed and has no setter to
                // notify.
                OnPropertyChanged(nameof(IsFileMetaDataExistsOnly));
            }
        }
        private byte[] _fileData;

        /// <summary>
        /// 이미지 소스
        /// </summary>
        public BitmapSource FileImageSource
        {
            get => _fileImageSource;
            set
            {
                // The rotation is reset only when the image becomes null, not when it is replaced
                // by another image.
                if (SetProperty(ref _fileImageSource, value) && _fileImageSource == null)
                    ImageRotation = Rotation.Rotate0;    // 1:90도, 2:180도, 3:270도
            }
        }
        private BitmapSource _fileImageSource;

        /// <summary>
        /// 이미지 회전 
        /// </summary>
        public Rotation? ImageRotation
        {
            get => _imageRotation;
            set
            {
                if (SetProperty(ref _imageRotation, value))
                {
                    // Null and Rotate0 both map to 0 degrees.
                    switch (_imageRotation)
                    {
                        case Rotation.Rotate90:
                            ImageRotateAngle = 90;
                            break;
                        case Rotation.Rotate180:
                            ImageRotateAngle = 180;
                            break;
                        case Rotation.Rotate270:
                            ImageRotateAngle = 270;
                            break;
                        default:
                            ImageRotateAngle = 0;
                            break;
                    }
                }
            }
        }
        private Rotation? _imageRotation = Rotation.Rotate0;         // 1:90도, 2:180도, 3:270도

        public double ImageRotateAngle
        {
            get => _imageRotateAngle;
            set => SetProperty(ref _imageRotateAngle, value);
        }
        private double _imageRotateAngle = 0;              // 1:90도, 2:180도, 3:270도의 각도

        /// <summary>
        /// 비고
        /// </summary>
        public string? Memo
        {
            get => _memo;
            set => SetProperty(ref _memo, value);
        }
        private string? _memo;

        /// <summary>
        /// 셋팅 타입
        /// </summary>
        public ManipulationType SetType
        {
            get => _setType;
            set => SetProperty(ref _setType, value);
        }
        private ManipulationType _setType;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
        private bool _isSelected;

        /// <summary>
        /// 사용자 별도 체크 여부 - 다중 체크 가능 
        /// </summary>
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // The checked event fires on every set, even when the value is unchanged.
                SetProperty(ref _isChecked, value);

                var dataItemsChecked = new List<FileInfoViewModel> { this };
                OnDataItemsChecked(new DataItemCheckedEventArgs(dataItemsChecked));
            }
        }
        private bool _isChecked;

        #region ## 한번에 여러 파일 추가의 경우 이용 될 별도 속성 ##

        /// <summary>
        /// 일괄 파일 삽입시 처리될 배열 리스트
        /// </summary>
        public IEnumerable<string>? DroppedFileList
        {
            get => _droppedFileList;
            set => SetProperty(ref _droppedFileList, value);
        }
        private IEnumerable<string>? _droppedFileList;

        /// <summary>
        /// 이름과 사이즈만으로 비교하지 않고 파일 속성 데이터(buffer Checksum)까지 비교
        /// </summary>
        public bool IsPreciseCompare
        {
            get => _isPreciseCompare;
            set => SetProperty(ref _isPreciseCompare, value);
        }
        private bool _isPreciseCompare = false;

        /// <summary>
        /// 파일 화면캡처시 소요시간 UI여부 
        /// </summary>
        public bool IsScreenCaptureDelayPopupOpen
        {
            get => _isScreenCaptureDelayPopupOpen;
            set => SetProperty(ref _isScreenCaptureDelayPopupOpen, value);
        }
        private bool _isScreenCaptureDelayPopupOpen;
        #endregion

        /// <summary>
        /// 더미데이터 여부 
        /// </summary>
        public bool IsDummy
        {
            get => _isDummy;
            set => SetProperty(ref _isDummy, value);
        }
        private bool _isDummy = false;

        /// <summary>
        /// 목록 전체표시시에만 노출되는 사용자 커스텀 설명
        /// </summary>
        public string? Desc
        {
            get => _desc;
            set => SetProperty(ref _desc, value);
        }
        private string? _desc;

        /// <summary>
        /// 사진 최대 사이즈 별도처리 여부
        /// </summary>
        public bool? IsFileSizeShrink
        {
            get => _isFileSizeShrink;
            set => SetProperty(ref _isFileSizeShrink, value);
        }
        private bool? _isFileSizeShrink = true;

        /// <summary>
        /// 압축된 파일 설명
        /// </summary>
        public string? FileSizeShrinkDesc
        {
            get => _fileSizeShrinkDesc;
            set => SetProperty(ref _fileSizeShrinkDesc, value);
        }
        private string? _fileSizeShrinkDesc;

        #endregion

        #region ## 생명주기 ##

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override string ToString()
        {
            return $"Name={FileName} / DisplayName={DisplayName} / Size={FileSizeDisplay} / Index={FileIndex} / FileKey={FileKey} / CustomKey={CustomKey}";
        }

        /// <summary>
        /// 소멸시
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before base teardown so data and image references are cleared first.
            Dispose();              // ServiceBaseViewModel > ViewModelBase > IDiposable

            base.Destroyed();
        }

        /// <summary>
        /// 관리 리소스(IDisposable 구조체) 해제 : virtual_in_child_impl 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Clearing FileData here also clears the image and resets size and rotation
                    // through its setter.
                    DroppedFileList = null;
                    FileImageSource = null;
                    FileData = null;
                }
            }

            // 관리 리소스 해제
            base.Dispose(disposing);
        }
        #endregion

        #region ## 비교/복제 관리 ##

        public bool IsEqualCheck(FileInfoViewModel? other)      // 동등성
        {
            if (other == null) return false;

            bool result = true;

            // Identity needs the key, ID, index, name and size all equal, so two files with the
            // same content at different indexes are not equal.
            result = FileKey == other.FileKey && FileID == other.FileID && FileIndex == other.FileIndex && FileName == other.FileName && FileSize == other.FileSize;

            // Only this instance's IsPreciseCompare flag decides, so a.IsEqualCheck(b) can differ
            // from b.IsEqualCheck(a).
            if (IsPreciseCompare)
            {
                // When both arrays are null the comparison is skipped; otherwise both must exist
                // and hold the same bytes.
                if (FileData != null || other.FileData != null)
                    result = result && FileData != null && other.FileData != null && FileData.SequenceEqual(other.FileData);              // byte 배열 > 바이트 수준 비교
            }

            return result;
        }

        protected virtual FileInfoViewModel ShallowCopy()
        {
            return (FileInfoViewModel)MemberwiseClone();
        }

        /// <summary>
        /// 깊은 복사 : ICloneable.Clone() override 필수
        /// </summary>
        /// <returns></returns>
        public virtual FileInfoViewModel DeepCopy()
        {
            // MemberwiseClone copies references, so each shared reference type is replaced below,
            // and ResetCloneState runs first to detach state that must not be shared.
            var clone = (FileInfoViewModel)MemberwiseClone();
            clone.ResetCloneState();

            // 로그 속성이 있다면 Deep 복사가 주기에 해당함.
            clone.SaveUserInfo = SaveUserInfo?.DeepCopy();
            clone.ModifyUserInfo = ModifyUserInfo?.DeepCopy();

            // 문자열 복사
            clone.FileKey = FileKey ?? "";
            clone.FilePath = FilePath ?? "";
            // Setting FileName on the clone also sets its Memo to the name, so the Memo copy below
            // must come after this line to keep the source's memo.
            clone.FileName = FileName ?? "";
            clone.DisplayName = DisplayName ?? "";
            clone.FileSizeDisplay = FileSizeDisplay ?? "";
            clone.Memo = Memo ?? "";
            clone.Desc = Desc ?? "";

            // byte[] 복제
            if (!FileData.IsNullOrEmpty())
                clone.FileData = FileData == null ? null : (byte[])FileData.Clone();

            // 이미지 복사
            clone.FileImageSource = UtilUI.DeepCopyImage(FileImageSource);

            // 파일 목록 복사
            if (!DroppedFileList.IsNullOrEmpty())
            {
                // Copied into a new list so changes to the source's sequence do not reach the
                // clone.
                var newList = new List<string>();
                newList.AddRange(DroppedFileList);
                clone.DroppedFileList = newList;
            }

            return clone;
        }

        /// <summary>
        /// DeepCopy 위임
        /// </summary>
        public object Clone()
        {
            // Clone always returns a deep copy, never the shallow one.
            return DeepCopy();
        }
        #endregion

    }

}
