/*
 * Holds a single upload: a file path, the parsed spreadsheet rows, and the file's name, raw bytes
 * and type. Each property reads its backing field and writes through SetProperty from the base
 * view model. Nothing here checks that the rows match the file, so callers must fill the
 * properties consistently.
 */
using LanvoRix;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// 수기검침 업로드 정보 DTO ViewModel
    /// </summary>
    public class ManualMeterUploadInfoDtoViewModel : ServiceBaseViewModel
    {
        #region ■■■■■■■■■■ Private Memberss ■■■■■■■■■■

        private string _upLoadFilePath;
        /// <summary>
        /// Starts as an empty list, so the rows can be enumerated before any are assigned, but the
        /// setter still accepts null.
        /// </summary>
        private IEnumerable<ManualMeterExcelRowInfoDtoViewModel> _upLoadDataList = new List<ManualMeterExcelRowInfoDtoViewModel>();

        private string _fileName;
        /// <summary>
        /// The getter returns this same array, not a copy, so changes made through it affect the
        /// stored data.
        /// </summary>
        private byte[] _fileData;
        private AttatchedFileType _fileType;

        #endregion ■■■■■■■■■■ Private Memberss ■■■■■■■■■■

        #region ◎◎◎ 생성자 & 소멸자 ◎◎◎

        /// <summary>
        /// 생성자
        /// </summary>
        public ManualMeterUploadInfoDtoViewModel() : base()
        {

        }

        #endregion ◎◎◎ 생성자 & 소멸자 ◎◎◎

        #region ■■■■■■■■■■ Public Properties ■■■■■■■■■■

        /// <summary> 업로드 파일 경로 </summary>
        public string UpLoadFilePath { get => _upLoadFilePath; set => SetProperty(ref _upLoadFilePath, value); }

        /// <summary> 엑셀파일에 있는 행 데이터 </summary>
        public IEnumerable<ManualMeterExcelRowInfoDtoViewModel> UpLoadDataList { get => _upLoadDataList; set => SetProperty(ref _upLoadDataList, value); }

        /// <summary> 파일이름 </summary>
        public string FileName { get => _fileName; set => SetProperty(ref _fileName, value); }

        /// <summary> 파일데이터(바이트배열) </summary>
        public byte[] FileData { get => _fileData; set => SetProperty(ref _fileData, value); }

        /// <summary> 파일타입(이미지or엑셀) </summary>
        public AttatchedFileType FileType { get => _fileType; set => SetProperty(ref _fileType, value); }

        #endregion ■■■■■■■■■■ Public Properties ■■■■■■■■■■
    }
}
