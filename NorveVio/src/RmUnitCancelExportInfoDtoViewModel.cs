/*
 * Defines bindable DTO view models for exporting communication-cancellation records.
 * RmUnitCancelExportInfoDtoViewModel is the header of one export: id, key, carrier and comm kinds,
 * row count and memo. RmUnitCancelExportInfoExtensionDtoViewModel bundles such a header with a
 * list of selectable row DTOs and the uploaded file's info. RmUnitCancelExportRowInfoDtoViewModel
 * holds one exported row, carrying both an export key and a unit key. RmUnitCancelRowDtoViewModel
 * holds the display fields of a cancelled unit. Every setter goes through SetProperty, and no
 * property derives another.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;

namespace NorveVio
{
    /// <summary>
    /// 단말기 해지 출력 정보 DTO
    /// </summary>
    public class RmUnitCancelExportInfoDtoViewModel : ServiceBaseViewModel
    {
        #region cTor
        /// <summary>
        /// The constructor only passes the parent to the base and sets the WhoAmI label.
        /// </summary>
        public RmUnitCancelExportInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {

            this.WhoAmI = "통신해지 출력 정보 DTO VM";
        }
        #endregion
        #region Property
        /// <summary>
        /// CancelExportId is the numeric id of the export record and CancelExportKey is its string
        /// key. Unlike the upload DTO, the key here has no initializer and starts as null.
        /// </summary>
        private int _cancelExportId;

        /// <summary>
        /// 통신 해지 출력 기록 번호
        /// </summary>
        public int CancelExportId
        {
            get { return _cancelExportId; }
            set { SetProperty(ref _cancelExportId, value); }
        }

        private string _cancelExportKey;

        /// <summary>
        /// 통신 해지 출력 고유 번호
        /// </summary>
        public string CancelExportKey
        {
            get { return _cancelExportKey; }
            set { SetProperty(ref _cancelExportKey, value); }
        }

        private IspType _ispType;

        /// <summary>
        /// 통신사 종류
        /// </summary>
        public IspType IspType
        {
            get { return _ispType; }
            set { SetProperty(ref _ispType, value); }
        }

        private CommType _commType;

        /// <summary>
        /// 통신 종류
        /// </summary>
        public CommType CommType
        {
            get { return _commType; }
            set { SetProperty(ref _commType, value); }
        }

        private int rowCount;

        /// <summary>
        /// 목록 총 건수
        /// </summary>
        public int RowCount
        {
            get { return rowCount; }
            set { SetProperty(ref rowCount, value); }
        }

        private string _memo;

        /// <summary>
        /// 비고
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set { SetProperty(ref _memo, value); }
        }

        /// <summary>
        /// IspCommType holds the carrier and comm kind together, next to the separate IspType and
        /// CommType properties. None of the three setters updates the others, so callers keep them
        /// consistent.
        /// </summary>
        private IspCommType _ispCommType;

        /// <summary>
        /// 통신사 & 통신 종류
        /// </summary>
        public IspCommType IspCommType
        { 
            get  { return _ispCommType; }
            set { SetProperty(ref _ispCommType, value); }
        }

        #endregion
    }

    /// <summary>
    /// 단말기 해지 출력 정보 확장 DTO
    /// </summary>
    public class RmUnitCancelExportInfoExtensionDtoViewModel : ServiceBaseViewModel
    {
        #region cTor
        /// <summary>
        /// The constructor sets only the WhoAmI label. The header, row list and file info all start
        /// as null until they are assigned.
        /// </summary>
        public RmUnitCancelExportInfoExtensionDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {

            this.WhoAmI = "통신해지 목록 출력이력 DTO VM";
        }
        #endregion
        #region Property
        private RmUnitCancelExportInfoDtoViewModel _rmUnitCancelExportInfoDtoVM;

        /// <summary>
        /// 단말기 해지 출력 정보
        /// </summary>
        public RmUnitCancelExportInfoDtoViewModel RmUnitCancelExportInfoDtoVM
        {
            get { return _rmUnitCancelExportInfoDtoVM; }
            set { SetProperty(ref _rmUnitCancelExportInfoDtoVM, value); }
        }

        /// <summary>
        /// Each row is wrapped in SelectableItemViewModel. The setter replaces the whole list, so
        /// adding to or removing from the existing List does not go through SetProperty.
        /// </summary>
        private List<SelectableItemViewModel<RmUnitCancelExportRowInfoDtoViewModel>> _rmUnitCancelExportRowInfoDtoList;

        /// <summary>
        /// 단말기 해지 출력 정보 Row
        /// </summary>
        public List<SelectableItemViewModel<RmUnitCancelExportRowInfoDtoViewModel>> 
            RmUnitCancelExportRowInfoDtoList
        {
            get { return _rmUnitCancelExportRowInfoDtoList; }
            set { SetProperty(ref _rmUnitCancelExportRowInfoDtoList, value); }
        }

        private FileInfoViewModel _rmUnitCancelExportUploadFileInfo;

        /// <summary>
        /// 통신해지 업로드 파일 정보
        /// </summary>
        public FileInfoViewModel RmUnitCancelExportUploadFileInfo
        {
            get { return _rmUnitCancelExportUploadFileInfo; }
            set { SetProperty(ref _rmUnitCancelExportUploadFileInfo, value); }
        }

        #endregion
    }

    /// <summary>
    /// 단말기 해지 출력 정보 Row DTO
    /// </summary>
    public class RmUnitCancelExportRowInfoDtoViewModel : ServiceBaseViewModel
    {
        #region cTor
        /// <summary>
        /// The constructor passes the parent to the base and sets the WhoAmI label.
        /// </summary>
        public RmUnitCancelExportRowInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        { 

            this.WhoAmI = "통신해지신청 출력 정보 DTO VM";
        }
        #endregion
        #region Property
        private int _cancelExportRowId;

        /// <summary>
        /// 통신 해지 출력 기록 Row 번호
        /// </summary>
        public int CancelExportRowId
        {
            get { return _cancelExportRowId; }
            set { SetProperty(ref _cancelExportRowId, value); }
        }

        private string _cancelExportRowKey;

        /// <summary>
        /// 통신 해지 출력 기록 Row 고유키
        /// </summary>
        public string CancelExportRowKey
        {
            get { return _cancelExportRowKey; }
            set { SetProperty(ref _cancelExportRowKey, value); }
        }

        /// <summary>
        /// This has the same name and type as the header's CancelExportKey. Nothing in this file
        /// links a row to its header.
        /// </summary>
        private string _cancelExportKey;

        public string CancelExportKey
        {
            get { return _cancelExportKey; }
            set { SetProperty(ref _cancelExportKey, value); }
        }

        private string _rmUnitKey;

        /// <summary>
        /// 단말기 키
        /// </summary>
        public string RmUnitKey
        {
            get { return _rmUnitKey; }
            set { SetProperty(ref _rmUnitKey, value); }
        }

        /// <summary>
        /// This string field is the disposal-history consumer info named in its doc comment. It is
        /// stored as is.
        /// </summary>
        private string _disposeHisSuyonggaMaintenance;

        /// <summary>
        /// 폐기 이력 수용가 정보
        /// </summary>
        public string DisposeHisSuyonggaMaintenance
        {
            get { return _disposeHisSuyonggaMaintenance; }
            set { SetProperty(ref _disposeHisSuyonggaMaintenance, value); }
        }

        private string _note;

        /// <summary>
        /// 비고
        /// </summary>
        public string Note
        {
            get { return _note; }
            set { SetProperty(ref _note, value); }
        }
        #endregion
    }


    /// <summary>
    /// This is a flat row of cancellation data for listing: registration time, maker name, device
    /// kind, device identifiers, phone number, the canceller's info, reason, time and unit key.
    /// Unlike RmUnitCancelExportRowInfoDtoViewModel, it holds no export id or key.
    /// </summary>
    public class RmUnitCancelRowDtoViewModel : ServiceBaseViewModel
    {
        #region cTor
        public RmUnitCancelRowDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "통신해지 목록 출력 Row DTO VM";
        }
        #endregion
        #region Property
        /// <summary>
        /// This is nullable, so null means no registration time is known. CancelDateTime below
        /// works the same way.
        /// </summary>
        private DateTime? registerDateTime;

        /// <summary>
        /// 등록일
        /// </summary>
        public DateTime? RegisterDateTime
        {
            get { return registerDateTime; }
            set { SetProperty(ref registerDateTime, value); }
        }

        private string _companyName;

        /// <summary>
        /// 제조사명
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { SetProperty(ref _companyName, value); }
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

        /// <summary>
        /// This is the only field declared nullable string. Its doc comment limits its use to some
        /// device kinds.
        /// </summary>
        private string? _serialNo;

        /// <summary>
        /// 시리얼 번호 : Lwan 제외 leakRateDevice에서만 사용됨
        /// </summary>
        public string? SerialNo
        {
            get { return _serialNo; }
            set { SetProperty(ref _serialNo, value); }
        }

        private string _imeiUuid;

        /// <summary>
        /// IMEI Upload : 휴대폰 IMEI, UUID
        /// </summary>
        public string ImeiUuid
        {
            get { return _imeiUuid; }
            set { SetProperty(ref _imeiUuid, value); }
        }

        /// <summary>
        /// The content of this string depends on the comm kind, as its doc comment lists. This
        /// class does not check the format.
        /// </summary>
        private string _deviceLoggerKey;

        /// <summary>
        /// 장치 식별기 데이터(WAN : DevEUI(Hex String), LAN : 멀티미터 시리얼번호, BLE : Device Identifier(MAC주소-Hex String))
        /// </summary>
        public string DeviceLoggerKey
        {
            get { return _deviceLoggerKey; }
            set { SetProperty(ref _deviceLoggerKey, value); }
        }

        private string _ctn;

        /// <summary>
        /// 전화번호(noDevice만 사용함)
        /// </summary>
        public string Ctn
        {
            get { return _ctn; }
            set { SetProperty(ref _ctn, value); }
        }

        /// <summary>
        /// This holds the canceller's data as one UserBasicData object, set as a whole through
        /// SetProperty.
        /// </summary>
        private UserBasicData _cancelUserBasicData;

        /// <summary>
        /// 해지자 정보
        /// </summary>
        public UserBasicData CancelUserBasicData
        {
            get { return _cancelUserBasicData; }
            set { SetProperty(ref _cancelUserBasicData, value); }
        }

        private string _cancelReason;

        /// <summary>
        /// 해지 요청 사유
        /// </summary>
        public string CancelReason
        {
            get { return _cancelReason; }
            set { SetProperty(ref _cancelReason, value); }
        }

        private DateTime? _cancelDateTime;

        /// <summary>
        /// 해지 요청 일시
        /// </summary>
        public DateTime? CancelDateTime
        {
            get { return _cancelDateTime; }
            set { SetProperty(ref _cancelDateTime, value); }
        }

        private string _rmUnitKey;

        /// <summary>
        /// 단말기 고유 번호
        /// </summary>
        public string RmUnitKey
        {
            get { return _rmUnitKey; }
            set { SetProperty(ref _rmUnitKey, value); }
        }
        #endregion
    }
}
