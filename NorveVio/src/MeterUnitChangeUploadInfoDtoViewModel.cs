/*
 * View model for one meter unit change upload: its id and key, upload step, type and status, row
 * and success counts, memo, file name, attached file info and file type, and per-row results.
 * Every property reads its backing field and routes each assignment through the inherited
 * SetProperty. No logic here links one property to another.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;

namespace NorveVio
{
    public class MeterUnitChangeUploadInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// The parent defaults to null, so an instance can be built without a parent view model.
        /// </summary>
        public MeterUnitChangeUploadInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 변경 업로드 DTO VM";
        }
        private int _changeUploadId;
        /// <summary>
        /// Filled at construction from Util.CreateUniqueKeyOnUUID, so the key has a value before
        /// any assignment; the setter can still replace it.
        /// </summary>
        private string _changeUploadKey = Util.CreateUniqueKeyOnUUID();
        private UploadStep _uploadStep;
        private UploadType _uploadType;
        private UploadStatus _uploadStatus;
        /// <summary>
        /// RowCount and SuccessCount are set separately and nothing here checks one against the
        /// other, e.g. 10 rows with 7 successes.
        /// </summary>
        private int _rowCount;
        private int _successCount;
        private string? _uploadMemo;
        private string? _uploadFileName;
        /// <summary>
        /// This field and the row result list have no initializer, so both hold null until
        /// assigned.
        /// </summary>
        private FileInfoViewModel _meterUnitChangeUploadFileInfo;
        private AttatchedFileType _fileType;
        private IEnumerable<MeterUnitChangeUploadRowResultDtoViewModel> _meterUnitChangeUploadRowInfoList;
        public int ChangeUploadId
        {
            get => _changeUploadId;
            set => SetProperty(ref _changeUploadId, value);
        }
        public string ChangeUploadKey
        {
            get => _changeUploadKey;
            set => SetProperty(ref _changeUploadKey, value);
        }
        public UploadStep UploadStep
        {
            get => _uploadStep;
            set => SetProperty(ref _uploadStep, value);
        }
        public UploadType UploadType
        {
            get => _uploadType;
            set => SetProperty(ref _uploadType, value);
        }
        public UploadStatus UploadStatus
        {
            get => _uploadStatus;
            set => SetProperty(ref _uploadStatus, value);
        }
        public int RowCount
        {
            get => _rowCount;
            set => SetProperty(ref _rowCount, value);
        }
        public int SuccessCount
        {
            get => _successCount;
            set => SetProperty(ref _successCount, value);
        }
        public string? UploadMemo
        {
            get => _uploadMemo;
            set => SetProperty(ref _uploadMemo, value);
        }
        public string? UploadFileName
        {
            get => _uploadFileName;
            set => SetProperty(ref _uploadFileName, value);
        }
        public FileInfoViewModel MeterUnitChangeUploadFileInfo
        {
            get => _meterUnitChangeUploadFileInfo;
            set => SetProperty(ref _meterUnitChangeUploadFileInfo, value);
        }

        public AttatchedFileType FileType
        {
            get => _fileType;
            set => SetProperty(ref _fileType, value);
        }
        /// <summary>
        /// Only replacing the whole sequence goes through SetProperty; changes to items inside it
        /// do not.
        /// </summary>
        public IEnumerable<MeterUnitChangeUploadRowResultDtoViewModel> MeterUnitChangeUploadRowInfoList
        {
            get => _meterUnitChangeUploadRowInfoList;
            set => SetProperty(ref _meterUnitChangeUploadRowInfoList, value);
        }
    }
}
