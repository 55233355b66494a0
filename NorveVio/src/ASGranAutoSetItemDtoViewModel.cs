using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// AS자동승인설정 항목 DTO VM
    /// </summary>
    public class ASGranAutoSetItemDtoViewModel : ServiceBaseViewModel
    {
        #region [ CONSTRUCTOR ]

        /// <summary>
        /// AS자동승인설정 항목 DTO VM
        /// </summary>
        /// <param name="parentViewModel"></param>
        public ASGranAutoSetItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS자동승인설정 항목 DTO VM";
        }

        #endregion

        #region [Property]

        /// <summary>
        /// AS자동승인설정 키
        /// </summary>
        private string _autoApprovalSettingKey;

        /// <summary>
        /// AS자동승인설정 키
        /// </summary>
        public string AutoApprovalSettingKey
        {
            // The key is stored as given. It plays no part in IsItemInvalid or the tooltip, so an
            // empty key does not make the row invalid.
            get => _autoApprovalSettingKey;
            set => SetProperty(ref _autoApprovalSettingKey, value);
        }

        /// <summary>
        /// 사업ID
        /// </summary>
        private int _projectId;

        /// <summary>
        /// 사업명
        /// </summary>
        private string _projectName;

        /// <summary>
        /// AS업체ID
        /// </summary>
        private int _asCompanyId;

        /// <summary>
        /// AS업체명
        /// </summary>
        private string _asCompanyName;

        /// <summary>
        /// <see cref="ApprovalStatus"/> 에 따른 승인여부
        /// <para>true: 승인됨</para>
        /// <para>false: 미승인됨</para>
        /// </summary>
        private bool _isApproved;

        /// <summary>
        /// 승인상태
        /// </summary>
        private ApprovalStatus _approvalStatus = ApprovalStatus.ALL;

        /// <summary>
        /// 사업검색상태
        /// </summary>
        private ProjectSearchType _projectSearchType;

        /// <summary>
        /// 사업ID
        /// </summary>
        public int ProjectId
        {
            get => _projectId;
            set
            {
                if (SetProperty(ref _projectId, value) is true)
                {
                    OnPropertyChanged(nameof(IsItemInvalid));
                }
            }
        }

        /// <summary>
        /// 사업명
        /// </summary>
        public string ProjectName
        {
            get => _projectName;
            set
            {
                if (SetProperty(ref _projectName, value) is true)
                {
                    OnPropertyChanged(nameof(ItemTooltipDisplay));
                    OnPropertyChanged(nameof(IsItemInvalid));
                }
            }
        }

        /// <summary>
        /// AS업체ID
        /// </summary>
        public int AsCompanyId
        {
            get => _asCompanyId;
            set
            {
                if (SetProperty(ref _asCompanyId, value) is true)
                {
                    OnPropertyChanged(nameof(IsItemInvalid));
                }
            }
        }

        /// <summary>
        /// AS업체명
        /// </summary>
        public string AsCompanyName
        {
            get => _asCompanyName;
            set
            {
                if (SetProperty(ref _asCompanyName, value) is true)
                {
                    OnPropertyChanged(nameof(ItemTooltipDisplay));
                    OnPropertyChanged(nameof(IsItemInvalid));
                }
            }
        }

        /// <summary>
        /// 승인상태
        /// </summary>
        public ApprovalStatus ApprovalStatus
        {
            get => _approvalStatus;
            set
            {
                // ApprovalStatus and IsApproved set each other. The loop ends because SetProperty
                // returns false once a value is unchanged. For example, setting NONE while
                // IsApproved is true sets IsApproved to false, which in turn sets the status to
                // NOT_APPROVED. NONE is kept only when IsApproved was already false.
                if (SetProperty(ref _approvalStatus, value) is true)
                {
                    if (_approvalStatus == ApprovalStatus.승인)
                    {
                        IsApproved = true;
                    }
                    else
                    {
                        IsApproved = false;
                    }

                    // This reads the field after the nested IsApproved update, so the display text
                    // matches the final status (NOT_APPROVED in the case above), not the value
                    // that was passed in.
                    AutoGrantSetDisplay = _approvalStatus.GetDisplayAttributeInfo();
                    OnPropertyChanged(nameof(ItemTooltipDisplay));
                    OnPropertyChanged(nameof(IsItemInvalid));
                }
            }
        }

        /// <summary>
        /// <see cref="ApprovalStatus"/> 에 따른 승인여부
        /// <para>true: 승인됨</para>
        /// <para>false: 미승인됨</para>
        /// </summary>
        public bool IsApproved
        {
            get => _isApproved;
            set
            {
                if (SetProperty(ref _isApproved, value) is true)
                {
                    if (_isApproved)
                    {
                        // Only APPROVED and NOT_APPROVED are ever produced from this side. A false
                        // flag never maps back to NONE.
                        ApprovalStatus = ApprovalStatus.승인;
                    }
                    else
                    {
                        ApprovalStatus = ApprovalStatus.미승인;
                    }
                }
            }
        }

        /// <summary>
        /// AS자동승인설정 하여 보여질 값
        /// </summary>
        private string _autoGrantSetDisplay = "-----";

        /// <summary>
        /// AS자동승인설정 하여 보여질 값
        /// </summary>
        public string AutoGrantSetDisplay
        {
            // The text stays "-----" until ApprovalStatus first changes. A row left at NONE keeps
            // that placeholder.
            get => _autoGrantSetDisplay;
            set => SetProperty(ref _autoGrantSetDisplay, value);
        }

        /// <summary>
        /// 사업검색유형
        /// </summary>
        public ProjectSearchType ProjectSearchType
        {
            get => _projectSearchType;
            set
            {
                if (SetProperty(ref _projectSearchType, value) is true)
                {
                    OnPropertyChanged(nameof(IsItemInvalid));
                }
            }
        }

        /// <summary>
        /// 계약시작일시
        /// </summary>
        private DateTime _contractStartDt;

        /// <summary>
        /// 계약시작일시
        /// </summary>
        public DateTime ContractStartDt
        {
            get => _contractStartDt;
            // The contract start date does not enter the tooltip or the validity check, so it
            // raises no extra notifications.
            set => SetProperty(ref _contractStartDt, value);
        }

        /// <summary>
        /// 항목 툴팁 표시
        /// </summary>
        private string _itemTooltipDisplay;

        /// <summary>
        /// 항목 툴팁 표시
        /// </summary>
        public string ItemTooltipDisplay
        {
            get
            {
                // The text is rebuilt on every read, so the backing field only caches the last
                // string returned. It refreshes in the view only when ItemTooltipDisplay is
                // notified, which the name and status setters do.
                _itemTooltipDisplay = $"{this.ProjectName}({this.ProjectId} | {this.ProjectSearchType}) / {this.AsCompanyName}({this.AsCompanyId}) / {this.ApprovalStatus}({this.IsApproved})";
                return _itemTooltipDisplay;
            }
        }

        /// <summary>
        /// 이 항목에서 계속 진행할 수 없는지 여부 판단
        /// </summary>
        private bool _isItemInvalid;

        /// <summary>
        /// 이 항목에서 계속 진행할 수 없는지 여부 판단
        /// <para>정보 확인을 요청할 수 없는 조건</para>
        /// <para>- 사업ID가 unsigned이지만 음수이거나 0이 경우(=0에는 이미 DB에서 예약됨)</para>
        /// <para>- 입력된 사업명이 없는 경우</para>
        /// <para>- AS업체ID가 unsigned이지만 음수이거나 0이 경우(=0에는 이미 DB에서 예약됨)</para>
        /// <para>- 입력된 AS업체명이 없는 경우</para>
        /// <para>- 승인상태가 승인 또는 미승인이 아닌 경우</para>
        /// </summary>
        public bool IsItemInvalid
        {
            get
            {
                // The row is invalid if any one of these holds. For example, ProjectId 0, or a
                // name of only spaces, or a status of ALL (unset) each makes it invalid, even when every
                // other field is filled.
                _isItemInvalid = this.ProjectId <= 0
                || this.AsCompanyId <= 0
                || string.IsNullOrWhiteSpace(this.ProjectName)
                || string.IsNullOrWhiteSpace(this.AsCompanyName)
                || (this.ApprovalStatus != ApprovalStatus.승인 && this.ApprovalStatus != ApprovalStatus.미승인);
                return _isItemInvalid;
            }
        }

        #endregion

        #region [ METHOD ]

        /// <summary>
        /// 개체를 나타내는 문자열을 반환합니다.
        /// </summary>
        /// <returns>
        /// System.String 제어장치를 나타내는 문자열입니다.
        /// </returns>
        public override string ToString() => $"{this.AutoGrantSetDisplay} / {this.ProjectName}({ProjectId}) / {this.AsCompanyName}({this.AsCompanyId}) / {this.ProjectSearchType}";

        /// <summary>
        /// ViewModel 이 생성된 후 최초 1회 수행됨
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 호출자매개변수 데이터를 사용하여 비동기 작업을 수행합니다.
        /// </summary>
        /// <param name="loadParam">외부에서 로드함수에 전달 요청된 매개변수 object 타입</param>
        /// <param name="caller">호출자</param>
        /// <remarks>
        /// <seealso cref="FensaTia.ServiceBaseViewModel.LoadAsync"/>
        /// </remarks>
        /// <returns>
        /// A <see cref="Task"/> that represents the asynchronous operation.
        /// </returns>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 파기되었을 때 수행됨
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before the base Destroyed, so this object is torn down before the base
            // does its own cleanup.
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 리소스를 확보 및 해제, 재설정과 관련된 응용 프로그램 정의 작업을 수행합니다.
        /// </summary>
        /// <param name="disposing">
        /// - true 인 경우 관리되는 리소스 및 관리되지 않는 리소스를 모두 해제합니다. <br />
        /// - false 인 경우 관리되지 않는 리소스만 해제합니다.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            //파기되지 않았으면
            if (!disposedValue)
            {
            }

            // The base dispose always runs, even when this object was already disposed, so the
            // base must cope with being called more than once.
            base.Dispose(disposing);
        }

        #endregion
    }
}
