/*
 * Holds one customer's settings as bindable properties: site, code, contact people, VPN, access
 * and geo server endpoints, external links and feature switches. Every setter goes through
 * SetProperty from the base view model. A few setters also refresh read-only derived properties:
 * CustomerCode drives CustomerName, and CustomerSite drives the site name, group name and
 * description. The two logo images are marked JsonIgnore, so a System.Text.Json round trip keeps
 * the text and numeric settings but drops the images, which must be assigned again afterwards.
 * ToString condenses the site, the identity, the first server of each list and the access flags
 * into one line.
 */
using LanvoRix;
using FensaTia;
using System.Text.Json.Serialization;
using System.Windows.Media.Imaging;

namespace NorveVio
{
    /// <summary>
    /// 고객사 정보 VM 클래스
    /// </summary>
    public class CustomerInfoViewModel : ServiceBaseViewModel
    {
        private string _customerCode;
        /// <summary>
        /// 고객사 코드
        /// </summary>
        public string CustomerCode
        {
            get => _customerCode;
            set
            {
                // CustomerName is refreshed only when SetProperty reports that the code really
                // changed, so assigning the same code again raises no second notification. With
                // its private setter, the name always mirrors the code: code "A01" gives name
                // "A01", and a null code gives a null name.
                if (SetProperty(ref _customerCode, value))
                {
                    CustomerName = _customerCode?.ToString();
                }
            }
        }

        private string _customerName;
        /// <summary>
        /// 고객사 이름
        /// </summary>
        public string CustomerName
        {
            get => _customerName;
            // Private, so the name can only follow CustomerCode and outside callers cannot give it
            // a different value.
            private set => SetProperty(ref _customerName, value);
        }

        private string _customerTitle;
        /// <summary>
        /// 귀하 문자열
        /// </summary>
        public string CustomerTitle
        {
            get => _customerTitle;
            set => SetProperty(ref _customerTitle, value);
        }

        private ProductCode _productCode;
        /// <summary>
        /// 제품 코드
        /// </summary>
        public ProductCode ProductCode
        {
            get => _productCode;
            set => SetProperty(ref _productCode, value);
        }

        /// <summary>
        /// The field initializer bypasses the setter, so the three site strings below keep their
        /// own initial values until CustomerSite is first assigned.
        /// </summary>
        private ServerCode _customerSite = ServerCode.NONE;
        /// <summary>
        /// 고객사 사이트 종류
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // Unlike CustomerCode, the derived strings below are recomputed on every
                // assignment, whether or not SetProperty found a change, so setting the same site
                // again still refreshes them.
                SetProperty(ref _customerSite, value);
                // Each derived string is read from the same enum value through
                // GetDisplayAttributeInfo with a different attribute kind, so the name, group and
                // description always describe one site.
                CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                CustomerSiteGroupName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME);
                CustomerSiteDesc = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);
            }
        }

        private string _customerSiteName;
        /// <summary>
        /// 고객사 사이트 이름
        /// </summary>
        public string CustomerSiteName
        {
            get => _customerSiteName;
            private set => SetProperty(ref _customerSiteName, value);
        }

        /// <summary>
        /// Holds a fixed placeholder until CustomerSite is first set, while the site name and
        /// description start as null.
        /// </summary>
        private string _customerSiteGroupName = "없음";
        /// <summary>
        /// 고객사 사이트 그룹명
        /// </summary>
        public string CustomerSiteGroupName
        {
            get => _customerSiteGroupName;
            private set => SetProperty(ref _customerSiteGroupName, value);
        }

        private string _customerSiteDesc;
        /// <summary>
        /// 고객사 사이트 설명
        /// </summary>
        public string CustomerSiteDesc
        {
            get => _customerSiteDesc;
            private set => SetProperty(ref _customerSiteDesc, value);
        }

        private BitmapSource _customerLogoImageSource;
        /// <summary>
        /// 고객사 로고 이미지 소스
        /// </summary>
        [JsonIgnore]
        public BitmapSource CustomerLogoImageSource
        {
            get => _customerLogoImageSource;
            set => SetProperty(ref _customerLogoImageSource, value);
        }

        private BitmapSource _customerTitleLogoImageSource;
        /// <summary>
        /// 고객사 타이틀 로고 이미지 소스
        /// </summary>
        [JsonIgnore]
        public BitmapSource CustomerTitleLogoImageSource
        {
            get => _customerTitleLogoImageSource;
            set => SetProperty(ref _customerTitleLogoImageSource, value);
        }

        /// <summary>
        /// Both manager properties hold whole child view models, and this property notifies only
        /// when a different instance is assigned, not when fields inside the current one change.
        /// </summary>
        private PersonInChargeViewModel _mainManagerInfo;
        /// <summary>
        /// 주 책임자 정보
        /// </summary>
        public PersonInChargeViewModel MainManagerInfo
        {
            get => _mainManagerInfo;
            set => SetProperty(ref _mainManagerInfo, value);
        }

        private PersonInChargeViewModel _subManagerInfo;
        /// <summary>
        /// 부 책임자 정보
        /// </summary>
        public PersonInChargeViewModel SubManagerInfo
        {
            get => _subManagerInfo;
            set => SetProperty(ref _subManagerInfo, value);
        }

        private bool _isUseVpn;
        /// <summary>
        /// VPN 연결 사용 여부
        /// </summary>
        public bool IsUseVpn
        {
            get => _isUseVpn;
            set => SetProperty(ref _isUseVpn, value);
        }

        private string _vpnUrl;
        /// <summary>
        /// VPN 서버 URL
        /// </summary>
        public string VpnUrl
        {
            get => _vpnUrl;
            set => SetProperty(ref _vpnUrl, value);
        }


        /// <summary>
        /// Ports stay at zero until assigned, and the same holds for AccessServerPort and
        /// GeoServerPort.
        /// </summary>
        private int _vpnPort;
        /// <summary>
        /// VPN 검사 포트
        /// </summary>
        public int VpnPort
        {
            get => _vpnPort;
            set => SetProperty(ref _vpnPort, value);
        }
        /// <summary>
        /// An IEnumerable gives no change notification of its own, so the view sees a new server
        /// list only when a new sequence is assigned here. AccessServerList and GeoServerList work
        /// the same way.
        /// </summary>
        private IEnumerable<string> _vpnServerList;
        /// <summary>
        /// 고객사 VPN 서버 목록
        /// </summary>
        public IEnumerable<string> VpnServerList
        {
            get => _vpnServerList;
            set => SetProperty(ref _vpnServerList, value);
        }

        private string _vpnManualUrl = "http://www.google.com";
        /// <summary>
        /// VPN 수동 연결 URL
        /// </summary>
        public string VpnManualUrl
        {
            get => _vpnManualUrl;
            set => SetProperty(ref _vpnManualUrl, value);
        }

        private string _accessServerUrl;
        /// <summary>
        /// 접속 서버 URL
        /// </summary>
        public string AccessServerUrl
        {
            get => _accessServerUrl;
            set => SetProperty(ref _accessServerUrl, value);
        }

        private int _accessServerPort;
        /// <summary>
        /// 접속 서버 검사 포트
        /// </summary>
        public int AccessServerPort
        {
            get => _accessServerPort;
            set => SetProperty(ref _accessServerPort, value);
        }
        private IEnumerable<string> _accessServerList;
        /// <summary>
        /// 고객사 접속 서버 목록
        /// </summary>
        public IEnumerable<string> AccessServerList
        {
            get => _accessServerList;
            set => SetProperty(ref _accessServerList, value);
        }

        private string _geoServerUrl;
        /// <summary>
        /// 지리정보 서버 URL
        /// </summary>
        public string GeoServerUrl
        {
            get => _geoServerUrl;
            set => SetProperty(ref _geoServerUrl, value);
        }

        private int _geoServerPort;
        /// <summary>
        /// 지리정보 서버 검사 포트
        /// </summary>
        public int GeoServerPort
        {
            get => _geoServerPort;
            set => SetProperty(ref _geoServerPort, value);
        }

        private IEnumerable<string> _geoServerList;
        /// <summary>
        /// 고객사 지리정보 서버 목록
        /// </summary>
        public IEnumerable<string> GeoServerList
        {
            get => _geoServerList;
            set => SetProperty(ref _geoServerList, value);
        }

        /// <summary>
        /// Starts as an empty string rather than null, unlike the other text settings, so string
        /// use before any load sees an empty value.
        /// </summary>
        private string _contactPhoneNumber = "";
        /// <summary>
        /// 연락처
        /// </summary>
        public string ContactPhoneNumber
        {
            get => _contactPhoneNumber;
            set => SetProperty(ref _contactPhoneNumber, value);
        }

        private string _linkKeyword;
        /// <summary>
        /// 링크 정보 키워드
        /// </summary>
        public string LinkKeyword
        {
            get => _linkKeyword;
            set => SetProperty(ref _linkKeyword, value);
        }
        private string _linkUrl;
        /// <summary>
        /// 외부 링크 URL
        /// </summary>
        public string LinkUrl
        {
            get => _linkUrl;
            set => SetProperty(ref _linkUrl, value);
        }
        private string _linkKeywordSub;
        /// <summary>
        /// 링크 정보 키워드
        /// </summary>
        public string LinkKeywordSub
        {
            get => _linkKeywordSub;
            set => SetProperty(ref _linkKeywordSub, value);
        }
        private string _linkUrlSub;
        /// <summary>
        /// 외부 링크 URL
        /// </summary>
        public string LinkUrlSub
        {
            get => _linkUrlSub;
            set => SetProperty(ref _linkUrlSub, value);
        }

        private bool _isUseKeyLock;
        /// <summary>
        /// Key-Lock 사용 여부
        /// </summary>
        public bool IsUseKeyLock
        {
            get => _isUseKeyLock;
            set => SetProperty(ref _isUseKeyLock, value);
        }

        private bool _isServerAccessible;
        /// <summary>
        /// 서버 접속 가능 여부
        /// </summary>
        public bool IsServerAccessible
        {
            get => _isServerAccessible;
            set => SetProperty(ref _isServerAccessible, value);
        }

        private string _serverMessage;
        /// <summary>
        /// 서버 메세지
        /// </summary>
        public string ServerMessage
        {
            get => _serverMessage;
            set => SetProperty(ref _serverMessage, value);
        }

        private bool _isUseTechSupport;
        /// <summary>
        /// 기술 지원 사용 여부
        /// </summary>
        public bool IsUseTechSupport
        {
            get => _isUseTechSupport;
            set => SetProperty(ref _isUseTechSupport, value);
        }

        private string _techSupportAccessUrl;
        /// <summary>
        /// 기술 지원 URL
        /// </summary>
        public string TechSupportAccessUrl
        {
            get => _techSupportAccessUrl;
            set => SetProperty(ref _techSupportAccessUrl, value);
        }
        /// <summary>
        /// Defaults to 30 days when nothing else is assigned.
        /// </summary>
        private int _configFileValidDayCount = 30;
        /// <summary>
        /// config 파일 유효기간(단위: 일)
        /// </summary>
        public int ConfigFileValidDayCount
        {
            get => _configFileValidDayCount;
            set => SetProperty(ref _configFileValidDayCount, value);
        }

        /// <summary>
        /// Gives code that needs a public parameterless constructor, such as System.Text.Json
        /// deserialization, a way to build the object. It forwards to the main constructor with no
        /// parent.
        /// </summary>
        public CustomerInfoViewModel() : this(null)
        {
        }
        public CustomerInfoViewModel(ViewModelBase parent = null) : base(parent)
        {
        }

        public override string ToString()
        {
            // Each list is read with a null-conditional FirstOrDefault, so a null or empty list
            // prints as an empty gap instead of throwing. Only the first server of each list is
            // shown.
            return $"CustomerSite: {CustomerSite} / CustomerName: {CustomerName} / CustomerCode: {CustomerCode} / " +
                $"Server: {AccessServerList?.FirstOrDefault()} / Vpn: {VpnServerList?.FirstOrDefault()} / Geo: {GeoServerList?.FirstOrDefault()}" +
                $"/ IsServerAccessible:  {IsServerAccessible} / UseVPN:{IsUseVpn}";
        }
    }
}
