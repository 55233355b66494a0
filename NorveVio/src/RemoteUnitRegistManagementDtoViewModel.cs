/*
 * Record of one new remote unit registration batch for a management list: when it ran and who
 * registered it, the company, comm type, protocol and contract, the uploaded file, the requested
 * and registered counts, and a result note. Each property raises change notification through
 * SetProperty. The constructor only sets WhoAmI, and the initialize and load overrides pass
 * straight through to the base class.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// ∴   STx_CF_BDT   원격단말기 신규등록 관리  DTO
    /// </summary>
    public class RemoteUnitRegistManagementDtoViewModel : ServiceBaseViewModel
    {
        #region 이하 기본 정보
        /// <summary>
        /// 기준일시
        /// </summary>
        private string _baseDt;
        /// <summary>
        /// Kept as text, so it is shown as given and not formatted here.
        /// </summary>
        public string BaseDt
        {
            get { return _baseDt; }
            set { SetProperty(ref _baseDt, value); }
        }

        /// <summary>
        /// 등록자
        /// </summary>
        private string _workerName;
        public string WorkerName
        {
            get { return _workerName; }
            set { SetProperty(ref _workerName, value); }
        }


        /// <summary>
        /// 등록업체
        /// </summary>
        private string _campanyName;
        public string CampanyName
        {
            get { return _campanyName; }
            set { SetProperty(ref _campanyName, value); }
        }

        /// <summary>
        /// 통신방식
        /// </summary>
        private IspCommType _ispCommType;
        public IspCommType IspCommType
        {
            get { return _ispCommType; }
            set { SetProperty(ref _ispCommType, value); }
        }

        /// <summary>
        /// 프로토콜 유형
        /// </summary>
        private ProtocolType _protocolType;
        public ProtocolType ProtocolType
        {
            get { return _protocolType; }
            set { SetProperty(ref _protocolType, value); }
        }

        /// <summary>
        /// 계약명
        /// </summary>
        private string _contractName;
        public string ContractName
        {
            get { return _contractName; }
            set { SetProperty(ref _contractName, value); }
        }


        /// <summary>
        /// 업로드한 파일명
        /// </summary>
        private string _uploadFileName;
        public string UploadFileName
        {
            get { return _uploadFileName; }
            set { SetProperty(ref _uploadFileName, value); }
        }

        /// <summary>
        /// 등록요청 수
        /// </summary>
        private int _requestCount;
        public int RequestCount
        {
            get { return _requestCount; }
            set { SetProperty(ref _requestCount, value); }
        }

        /// <summary>
        /// 등록건 수
        /// </summary>
        private int _registCount;
        /// <summary>
        /// Count of registered units, kept apart from RequestCount.
        /// </summary>
        public int RegistCount
        {
            get { return _registCount; }
            set { SetProperty(ref _registCount, value); }
        }

        /// <summary>
        /// 결과메시지
        /// </summary>
        private string _resultNote;
        public string ResultNote
        {
            get { return _resultNote; }
            set { SetProperty(ref _resultNote, value); }
        }

        #endregion
        public RemoteUnitRegistManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 등록관리 DTO 공용정보  VM";

        }
        #region 필수 생성 멤버 (신규 서비스별 개별 생성)


        #region 초기화
        /// <summary>
        /// The caller name is passed on explicitly; without it, CallerMemberName in the base call
        /// would record InitiaizeVM instead of the original caller.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Awaits the base load with the same parameter and caller name, so callers see its
        /// completion and any exception.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
        #endregion
    }
}
