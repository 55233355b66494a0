/*
 * Holds one remote-unit upload record as a bindable view model: ids and keys, device and delivery
 * kinds, upload step and status, maker and comm-plan references, contract and warranty dates,
 * counts, the uploaded file's name, bytes and server info, and the requester's maker and plan
 * objects. Almost every value field has a matching IsChangedBy flag beside it. Each setter goes
 * through SetProperty, and no setter cascades into another property. The only computed members are
 * the three Display date getters, which reformat their raw yyyyMMdd strings on every read.
 */
using LanvoRix;
using FensaTia;
using System;

namespace NorveVio
{
    /// <summary>
    /// The class holds state only. It has no methods beyond the constructor and inherited members,
    /// so loading, saving and acting on the flags happen in the code that uses it.
    /// </summary>
    public class RemoteUnitUploadInfoDtoViewModel : ServiceBaseViewModel
    {
        #region cTor
        public RemoteUnitUploadInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // The constructor only forwards the optional parent view model to the base and sets
            // the WhoAmI label. Every other field keeps its default, except _uploadKey, which has
            // its own initializer.
            this.WhoAmI = "원격단말기 업로드 DTO VM";
        }
        #endregion

        #region Property
        /// <summary>
        /// UploadId is the numeric id of the record and UploadKey is its string key. This class
        /// never derives either one from the other.
        /// </summary>
        private int _uploadId;

        /// <summary>
        /// 업로드 번호
        /// </summary>
        public int UploadId
        {
            get { return _uploadId; }
            set { SetProperty(ref _uploadId, value); }
        }

        private DisplayType _displayType;

        /// <summary>
        /// 장치 종류
        /// </summary>
        public DisplayType DisplayType
        {
            get { return _displayType; }
            set { SetProperty(ref _displayType, value); }
        }

        private DeliveryMethod _deliveryMethod;

        /// <summary>
        /// 배송 수단
        /// </summary>
        public DeliveryMethod DeliveryMethod
        {
            get { return _deliveryMethod; }
            set { SetProperty(ref _deliveryMethod, value); }
        }

        /// <summary>
        /// IsChangedByUploadId begins the pattern used below: a bool beside a value property,
        /// marked in its doc comment as whether that value is used as a search criterion. Nothing
        /// in this class reads or sets any of these flags. They start false and change only when a
        /// caller assigns them, so setting a value never marks its flag.
        /// </summary>
        private bool _isChangedByUploadId;

        /// <summary>
        /// ID 기준 검색 여부
        /// </summary>
        public bool IsChangedByUploadId
        {
            get { return _isChangedByUploadId; }
            set { SetProperty(ref _isChangedByUploadId, value); }
        }

        /// <summary>
        /// Each new instance starts with a key from Util.CreateUniqueKeyOnUUID instead of null. A
        /// caller that wants an existing record's key has to overwrite it through UploadKey.
        /// </summary>
        private string _uploadKey = Util.CreateUniqueKeyOnUUID();

        /// <summary>
        /// 업로드 고유키
        /// </summary>
        public string UploadKey
        {
            get { return _uploadKey; }
            set { SetProperty(ref _uploadKey, value); }
        }

        private bool _isChangedByUploadKey;

        /// <summary>
        /// Key 기준 검색 여부
        /// </summary>
        public bool IsChangedByUploadKey
        {
            get { return _isChangedByUploadKey; }
            set { SetProperty(ref _isChangedByUploadKey, value); }
        }

        /// <summary>
        /// UploadStep and UploadStatus are separate enums that are set independently. The class
        /// does not check that a combination of the two is consistent.
        /// </summary>
        private UploadStep _uploadStep;

        /// <summary>
        /// 업로드 단계
        /// </summary>
        public UploadStep UploadStep
        {
            get { return _uploadStep; }
            set { SetProperty(ref _uploadStep, value); }
        }

        private bool _isChangedByUploadStep;

        /// <summary>
        /// 업로드 단계 기준 검색 여부
        /// </summary>
        public bool IsChangedByUploadStep
        {
            get { return _isChangedByUploadStep; }
            set { SetProperty(ref _isChangedByUploadStep, value); }
        }

        private UploadStatus _uploadStatus;

        /// <summary>
        /// 업로드 상태
        /// </summary>
        public UploadStatus UploadStatus
        {
            get { return _uploadStatus; }
            set { SetProperty(ref _uploadStatus, value); }
        }

        private bool _isChangedByUploadStatus;

        /// <summary>
        /// 업로드 상태 기준 검색 여부
        /// </summary>
        public bool IsChangedByUploadStatus
        {
            get { return _isChangedByUploadStatus; }
            set { SetProperty(ref _isChangedByUploadStatus, value); }
        }

        /// <summary>
        /// CompanyTypeId is a plain id, while CompanyInfo further down holds a full maker DTO. The
        /// two are stored independently, and neither setter updates the other.
        /// </summary>
        private int _companyTypeId;

        /// <summary>
        /// 제조사 종류 번호
        /// </summary>
        public int CompanyTypeId
        {
            get { return _companyTypeId; }
            set { SetProperty(ref _companyTypeId, value); }
        }

        private bool _isChangedByCompanyTypeId;

        /// <summary>
        /// 제조사 번호 기준 검색 여부
        /// </summary>
        public bool IsChangedByCompanyTypeId
        {
            get { return _isChangedByCompanyTypeId; }
            set { SetProperty(ref _isChangedByCompanyTypeId, value); }
        }

        /// <summary>
        /// CommChargeId likewise sits apart from the CommChargeInfo object below. Assigning one
        /// leaves the other untouched.
        /// </summary>
        private int _commChargeId;

        /// <summary>
        /// 통신 요금제 번호
        /// </summary>
        public int CommChargeId
        {
            get { return _commChargeId; }
            set { SetProperty(ref _commChargeId, value); }
        }

        private bool _isChangedByCommChargeId;
        /// <summary>
        /// 통신 요금제 번호 기준 검색 여부
        /// </summary>
        public bool IsChangedByCommChargeId
        {
            get { return _isChangedByCommChargeId; }
            set { SetProperty(ref _isChangedByCommChargeId, value); }
        }

        private int _commInterval;

        /// <summary>
        /// 통신 주기
        /// </summary>
        public int CommInterval
        {
            get { return _commInterval; }
            set { SetProperty(ref _commInterval, value); }
        }

        private bool _isChangedByCommInterval;

        /// <summary>
        /// 통신 주기 기준 검색 여부
        /// </summary>
        public bool IsChangedByCommInterval
        {
            get { return _isChangedByCommInterval; }
            set { SetProperty(ref _isChangedByCommInterval, value); }
        }

        /// <summary>
        /// RowCount, RequestCount and RegisterCount are three unrelated ints. Per their doc
        /// comments, RequestCount is the number of rows on the server when the upload data is
        /// registered. No code here relates any of the three.
        /// </summary>
        private int _rowCount;

        /// <summary>
        /// 총 건수
        /// </summary>
        public int RowCount
        {
            get { return _rowCount; }
            set { SetProperty(ref _rowCount, value); }
        }

        private string _uploadMemo;

        /// <summary>
        /// 업로드 요청 사유
        /// </summary>
        public string UploadMemo
        {
            get { return _uploadMemo; }
            set { SetProperty(ref _uploadMemo, value); }
        }

        private bool _isChangedByUploadMemo;

        /// <summary>
        /// 업로드 요청 사유 기준 검색 여부
        /// </summary>
        public bool IsChangedByUploadMemo
        {
            get { return _isChangedByUploadMemo; }
            set { SetProperty(ref _isChangedByUploadMemo, value); }
        }

        /// <summary>
        /// UploadFileName is the Excel file name. UploadDbFileName further down is kept separately,
        /// and neither is derived from the other.
        /// </summary>
        private string _uploadFileName;

        /// <summary>
        /// 업로드 Excel 파일 이름
        /// </summary>
        public string UploadFileName
        {
            get { return _uploadFileName; }
            set { SetProperty(ref _uploadFileName, value); }
        }

        private bool _isChangedByUploadFileName;

        /// <summary>
        /// 업로드 Excel 파일 이름 기준 검색 여부
        /// </summary>
        public bool IsChangedByUploadFileName
        {
            get { return _isChangedByUploadFileName; }
            set { SetProperty(ref _isChangedByUploadFileName, value); }
        }

        /// <summary>
        /// The date is stored as raw text, not as a DateTime. DisplayContractStartDate is the
        /// formatted view of it.
        /// </summary>
        private string _contractStartDate;

        /// <summary>
        /// 계약 시작일
        /// </summary>
        public string ContractStartDate
        {
            get { return _contractStartDate; }
            set { SetProperty(ref _contractStartDate, value); }
        }

        /// <summary>
        /// This is a computed read-only property with no backing field. It parses ContractStartDate
        /// each time it is read, and because it has no setter it raises no change notification of
        /// its own.
        /// </summary>
        public string DisplayContractStartDate
        {
            get
            {
                // A null or empty raw value skips parsing and is returned as it is.
                if(!ContractStartDate.IsNullOrEmpty())
                {
                    // Only exactly eight digits in yyyyMMdd order parse. With DateTimeStyles.None,
                    // text with dashes, surrounding spaces or a time part fails the parse and
                    // falls to the raw-return branch.
                    if(DateTime.TryParseExact(ContractStartDate, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var nStartDate))
                    {
                        // A value that parses is rewritten with dashes, so yyyyMMdd becomes
                        // yyyy-MM-dd. A string that parses to the DateTime.UnixEpoch day is
                        // treated as a placeholder and returned in its raw eight-digit form
                        // instead.
                        if (nStartDate != DateTime.UnixEpoch) return nStartDate.ToString("yyyy-MM-dd");

                        else return this.ContractStartDate;
                    }

                    else return this.ContractStartDate;
                }

                else return this.ContractStartDate;
            }
        }
        private bool _isChangedByContractStartDate;

        /// <summary>
        /// 계약 시작일 기준 검색 여부
        /// </summary>
        public bool IsChangedByContractStartDate
        {
            get { return _isChangedByContractStartDate; }
            set { SetProperty(ref _isChangedByContractStartDate, value); }
        }

        /// <summary>
        /// This is the raw yyyyMMdd text of the contract end date. DisplayContractEndDate formats
        /// it.
        /// </summary>
        private string _contractEndDate;

        /// <summary>
        /// 계약 종료일
        /// </summary>
        public string ContractEndDate
        {
            get { return _contractEndDate; }
            set { SetProperty(ref _contractEndDate, value); }
        }

        /// <summary>
        /// It applies the same rules as DisplayContractStartDate to ContractEndDate: reformat a
        /// valid yyyyMMdd value, return the epoch day, unparseable text, null or empty as the raw
        /// string.
        /// </summary>
        public string DisplayContractEndDate
        {
            get
            {
                if (!ContractEndDate.IsNullOrEmpty())
                {
                    if (DateTime.TryParseExact(ContractEndDate, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var nEndDate))
                    {
                        if (nEndDate != DateTime.UnixEpoch) return nEndDate.ToString("yyyy-MM-dd");

                        else return this.ContractEndDate;
                    }

                    else return this.ContractEndDate;
                }

                else return this.ContractEndDate;
            }
        }
        private bool _isChangedByContractEndDate;

        /// <summary>
        /// 계약 종료일 기준 검색 여부
        /// </summary>
        public bool IsChangedByContractEndDate
        {
            get { return _isChangedByContractEndDate; }
            set { SetProperty(ref _isChangedByContractEndDate, value); }
        }

        /// <summary>
        /// This is the raw text of the defect warranty deadline. It gets the same display treatment
        /// as the contract dates.
        /// </summary>
        private string _defectExpirationDate;

        /// <summary>
        /// 하자 보증 기한
        /// </summary>
        public string DefectExpirationDate
        {
            get { return _defectExpirationDate; }
            set { SetProperty(ref _defectExpirationDate, value); }
        }

        /// <summary>
        /// It parses DefectExpirationDate with the same yyyyMMdd, epoch and fallback rules as the
        /// two contract-date getters above.
        /// </summary>
        public string DisplayDefectExpirationDate
        {
            get
            {
                if (!DefectExpirationDate.IsNullOrEmpty())
                {
                    if (DateTime.TryParseExact(DefectExpirationDate, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var nExpirationDate))
                    {
                        if (nExpirationDate != DateTime.UnixEpoch) return nExpirationDate.ToString("yyyy-MM-dd");

                        else return this.DefectExpirationDate;
                    }

                    else return this.DefectExpirationDate;
                }

                else return this.DefectExpirationDate;
            }
        }
        private bool _isChangedByDefectExpirationDate;

        /// <summary>
        /// 하자 보증 기한 기준 검색 여부
        /// </summary>
        public bool IsChangedByDefectExpirationDate
        {
            get { return _isChangedByDefectExpirationDate; }
            set { SetProperty(ref _isChangedByDefectExpirationDate, value); }
        }

        private int _requestCount;

        /// <summary>
        /// 요청 건수 : 업로드 데이터 등록 시, 서버의 데이터 Row 수
        /// </summary>
        public int RequestCount
        {
            get { return _requestCount; }
            set { SetProperty(ref _requestCount, value); }
        }

        private bool _isChangedByRequestCount;

        /// <summary>
        /// 요청 건수 기준 검색 여부
        /// </summary>
        public bool IsChangedByRequestCount
        {
            get { return _isChangedByRequestCount; }
            set { SetProperty(ref _isChangedByRequestCount, value); }
        }

        private string _uploadDbFileName;

        /// <summary>
        /// 업로드 DB 파일 이름
        /// </summary>
        public string UploadDbFileName
        {
            get { return _uploadDbFileName; }
            set { SetProperty(ref _uploadDbFileName, value); }
        }

        private bool _isChangedByUploadDbFileName;

        /// <summary>
        /// 업로드 DB 파일 이름 기준 검색 여부
        /// </summary>
        public bool IsChangedByUploadDbFileName
        {
            get { return _isChangedByUploadDbFileName; }
            set { SetProperty(ref _isChangedByUploadDbFileName, value); }
        }

        /// <summary>
        /// RemoteUnitUploadFileInfo describes the file held on the file server. FileData holds raw
        /// bytes and FileType holds the attachment kind. All three are set independently.
        /// </summary>
        private FileInfoViewModel _remoteUnitUploadFileInfo;

        /// <summary>
        /// File Server 파일 정보
        /// </summary>
        public FileInfoViewModel RemoteUnitUploadFileInfo
        {
            get { return _remoteUnitUploadFileInfo; }
            set { SetProperty(ref _remoteUnitUploadFileInfo, value); }
        }

        private bool _isChangedByRemoteUnitUploadFileInfo;

        /// <summary>
        /// 파일 정보 기준 검색 여부
        /// </summary>
        public bool IsChangedByRemoteUnitUploadFileInfo
        {
            get { return _isChangedByRemoteUnitUploadFileInfo; }
            set { SetProperty(ref _isChangedByRemoteUnitUploadFileInfo, value); }
        }

        /// <summary>
        /// The array is stored as given. Changing elements inside it does not go through the
        /// setter.
        /// </summary>
        private byte[] _fileData;

        /// <summary>
        /// 파일 데이터
        /// </summary>
        public byte[] FileData
        {
            get { return _fileData; }
            set { SetProperty(ref _fileData, value); }
        }


        private bool _isChangedByFileData;

        /// <summary>
        /// 파일 기준 검색 여부
        /// </summary>
        public bool IsChangedByFileData
        {
            get { return _isChangedByFileData; }
            set { SetProperty(ref _isChangedByFileData, value); }
        }

        private AttatchedFileType _fileType;

        /// <summary>
        /// 파일 종류
        /// </summary>
        public AttatchedFileType FileType
        {
            get { return _fileType; }
            set { SetProperty(ref _fileType, value); }
        }


        private bool _isChangedByFileType;

        /// <summary>
        /// File Type 기준 검색 여부
        /// </summary>
        public bool IsChangedByFileType
        {
            get { return _isChangedByFileType; }
            set { SetProperty(ref _isChangedByFileType, value); }
        }

        /// <summary>
        /// This holds a full maker DTO for the requester, apart from CompanyTypeId.
        /// </summary>
        private CompanyInfoDtoViewModel _companyInfo;

        /// <summary>
        /// 요청자 제조사 정보
        /// </summary>
        public CompanyInfoDtoViewModel CompanyInfo
        {
            get { return _companyInfo; }
            set { SetProperty(ref _companyInfo, value); }
        }

        private bool _isChangedByCompanyInfo;

        /// <summary>
        /// 제조사 정보 기준 검색 여부
        /// </summary>
        public bool IsChangedByCompanyInfo
        {
            get { return _isChangedByCompanyInfo; }
            set { SetProperty(ref _isChangedByCompanyInfo, value); }
        }


        /// <summary>
        /// This holds the carrier or comm-plan DTO, apart from CommChargeId.
        /// </summary>
        private CommChargeInfoDtoViewModel _commChargeInfo;

        /// <summary>
        /// 통신사(통신요금제) 정보
        /// </summary>
        public CommChargeInfoDtoViewModel CommChargeInfo
        {
            get { return _commChargeInfo; }
            set { SetProperty(ref _commChargeInfo, value); }
        }

        private bool _isChangedByCommChargeInfo;

        /// <summary>
        /// 통신사(통신요금제) 기준 검색 여부
        /// </summary>
        public bool IsChangedByCommChargeInfo
        {
            get { return _isChangedByCommChargeInfo; }
            set { SetProperty(ref _isChangedByCommChargeInfo, value); }
        }

        private int _registerCount;

        /// <summary>
        /// 등록 건수
        /// </summary>
        public int RegisterCount
        {
            get { return _registerCount; }
            set { SetProperty(ref _registerCount, value); }
        }

        private bool _isChangedByRegisterCount;

        /// <summary>
        /// 등록 건수 기준 검색 여부
        /// </summary>
        public bool IsChangedByRegisterCount
        {
            get { return _isChangedByRegisterCount; }
            set { SetProperty(ref _isChangedByRegisterCount, value); }
        }
        #endregion
    }
}
