using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 변경 - 업로드 VM 
    /// </summary>
    public class RemoteUnitChangeUploadInfoDtoViewModel : ServiceBaseViewModel
    {


        /// <summary>
        /// 원격단말기 변경 - 업로드 VM 
        /// </summary>
        public RemoteUnitChangeUploadInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI is set after the base constructor has run, so the base class sees its own
            // default label until this line executes.
            WhoAmI = "원격단말기 변경 업로드 DTO VM";
        }

        /// <summary> 원격단말기 변경 업로드 - 업로드 Id</summary>
        private int _changeUploadId;
        /// <summary>
        /// SetProperty raises change notification only when the value differs, so reassigning the
        /// same Id does not refresh bindings.
        /// </summary>
        public int ChangeUploadId { get => _changeUploadId; set => SetProperty(ref _changeUploadId, value); }

        /// <summary> 원격단말기 변경 업로드 - 업로드 key</summary>
        private string _changeUploadKey = Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// Each new instance gets a fresh unique key at construction, so an upload row is
        /// distinguishable before the server assigns ChangeUploadId; assigning a loaded key
        /// overwrites it.
        /// </summary>
        public string ChangeUploadKey { get => _changeUploadKey; set => SetProperty(ref _changeUploadKey, value); }

        /// <summary> 원격단말기 변경 업로드 - 업로드 단계</summary>
        private UploadStep _uploadStep;
        public UploadStep UploadStep { get => _uploadStep; set => SetProperty(ref _uploadStep, value); }

        /// <summary> 원격단말기 변경 업로드 - 업로드 구분</summary>
        private UploadType _uploadType;
        public UploadType UploadType { get => _uploadType; set => SetProperty(ref _uploadType, value); }

        /// <summary> 원격단말기 변경 업로드 - 업로드 상태</summary>
        private UploadStatus _uploadStatus;
        public UploadStatus UploadStatus { get => _uploadStatus; set => SetProperty(ref _uploadStatus, value); }

        /// <summary> 원격단말기 변경 업로드 - 읽은 항목 수</summary>
        private int _rowCount;
        public int RowCount { get => _rowCount; set => SetProperty(ref _rowCount, value); }

        /// <summary> 원격단말기 변경 업로드 - 변경성공 수</summary>
        private int _successCount;
        public int SuccessCount { get => _successCount; set => SetProperty(ref _successCount, value); }

        /// <summary> 원격단말기 변경 업로드 - 업로드 메모</summary>
        private string? _uploadMemo;
        public string? UploadMemo { get => _uploadMemo; set => SetProperty(ref _uploadMemo, value); }

        /// <summary> 원격단말기 변경 업로드 - 업로드 파일명</summary>
        private string? _uploadFileName;
        public string? UploadFileName { get => _uploadFileName; set => SetProperty(ref _uploadFileName, value); }

        /// <summary> 원격단말기 변경 업로드 - 파일정보</summary>
        private FileInfoViewModel? _remoteUnitChangeUploadFileInfo;
        /// <summary>
        /// Null means no file has been chosen yet; bindings must tolerate a missing file info.
        /// </summary>
        public FileInfoViewModel? RemoteUnitChangeUploadFileInfo { get => _remoteUnitChangeUploadFileInfo; set => SetProperty(ref _remoteUnitChangeUploadFileInfo, value); }

        /// <summary> 원격단말기 변경 업로드 - 첨부파일 구분</summary>
        private AttatchedFileType _fileType;
        public AttatchedFileType FileType { get => _fileType; set => SetProperty(ref _fileType , value); }

        /// <summary> 원격단말기 변경 업로드 - 업로드 목록 </summary>
        private IEnumerable<RemoteUnitChangeUploadRowResultDtoViewModel>? _rmUnitChangeUploadRowInfoList;
        /// <summary>
        /// Replacing the whole sequence raises one notification; changes made inside an existing
        /// list are not reported by this property.
        /// </summary>
        public IEnumerable<RemoteUnitChangeUploadRowResultDtoViewModel>? RmUnitChangeUploadRowInfoList { get => _rmUnitChangeUploadRowInfoList; set => SetProperty(ref _rmUnitChangeUploadRowInfoList, value); }

    }
}
