/*
 * Singleton that builds a default message header and data, and owns two client connections, one to
 * a portal service and one to a main service. CommunicationServiceSetup connects the portal first,
 * then the main service, and stamps each client's header with NodeInfo and the product
 * description. CommunicationServiceTearDown disconnects both clients, and
 * ChangeServiceConnectionAddress repoints one of them at a new URL. Teardown and address changes
 * rely on the managers that a successful setup stores.
 */
using System;
using System.Threading.Tasks;

using LanvoRix;
using EldaVio;
using MelvaNex.Client;
using CommunityToolkit.Mvvm.ComponentModel;
using static LanvoRix.LogUtil;
using static EldaVio.MainService;

namespace NorveVio
{
    public partial class CommunicationManager : ICommonDtoCommunicationService, ICommunicationService
    {
        private string _sendUserKey = "";
        private string _sendCommKey = "";
        private string _loginToken = "";
        private string _userId = "";
        private string _phoneNumber = "";
        private string _nodeInfo = "";
        public string NodeInfo { get; set; } = "";
        public bool UseGrpcWeb { get; set; } = true;
        private string _logStr;
        private DataMessage _requestDataMessage;
        private DataMessage _responseDataMessage;
        private VersionInfo _versionInfo;
        private LanvoRix.NodeType _nodeType;
        private DateTime _createMessageTime;
        private DateTime _modifyMessageTime;
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the private constructor at most once, on first
        /// access to Instance, even with concurrent callers.
        /// </summary>
        private static readonly Lazy<CommunicationManager> _instance = new Lazy<CommunicationManager>(() => new CommunicationManager());
        private CommunicationManager()
        {
            HeaderDto = new CommonDtoHeader
            {
                SendNodeKey = Util.CreateUniqueKeyOnUUID(), SendCommKey = Util.CreateUniqueKeyOnUUID(), NodeType = LanvoRix.NodeType.PC,
                CreateMessageTime = DateTime.Now, ModifyMessageTime = DateTime.Now
            };
            // The user key starts out equal to the freshly generated node key, so a new header
            // already carries a usable user identity.
            HeaderDto.SendUserKey = HeaderDto.SendNodeKey;

            DataDto = new CommonDtoData
            {
                MessageDataType = LanvoRix.DtoDataType.RAW
            };

            // The message wraps the HeaderDto and DataDto instances created just above.
            CommonDtoMessage = new CommonDtoMessage()
            {
                Header = HeaderDto, Data = DataDto
            };
        }

        public static CommunicationManager Instance => _instance.Value;
        private CommunicationClientManager PortalServiceManager { get; set; }
        private MainServiceClient PortalServiceDelegate { get; set; }
        private PellaRen.Client.CommunicationClientManager MainServiceManager { get; set; }
        private MainServiceClient MainServiceDelegate { get; set; }
        
        
        public string UserID { get; set; }
        public string LoginToken { get; set; }
        public VersionInfo VersionInfo { get; set; }
        public CommonDtoMessage CommonDtoMessage { get; set; }
        public CommonDtoHeader HeaderDto { get; set; }
        public CommonDtoData DataDto { get; set; }


        public async Task<bool> CommunicationServiceSetup(params object[] serverInfoList)
        {
            // Needs at least two arguments: element 0 a CommonServerInfo and element 1 the portal
            // URL string. Extra elements are ignored. One argument, or a wrong type in either
            // slot, returns false before any connection is attempted.
            if (serverInfoList is not {Length: > 1} ||
                serverInfoList[0] is not CommonServerInfo serverInfo ||
                !(serverInfoList[1] is string portalServerUrl)) return false;

            VersionInfo = serverInfo.VersionInfo;

            ProductCode productType = ProductCode.스마트_미터링_시스템;

            CommunicationClientManager portalServiceClientManager;
            // UseGrpcWeb defaults to true, so the HTTP/1 factory is used unless it is cleared
            // before setup.
            if (UseGrpcWeb)
            {
                portalServiceClientManager = CommunicationClientManager.CreateInstanceAsHttp1();
            }
            else
            {
                portalServiceClientManager = CommunicationClientManager.CreateInstance();
            }

            bool connectedResult = await portalServiceClientManager.Connect(portalServerUrl);
            if (!connectedResult)
            {
                return false;
            }
            // NodeInfo is read only at this point, so it must be set before setup to reach the
            // client headers.
            portalServiceClientManager.HeaderDto.SendUserKey = NodeInfo;
            portalServiceClientManager.HeaderDto.SendCommKey = productType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);

            // The portal fields are assigned before the main service connects, so if the main
            // connection fails they stay set while setup returns false.
            PortalServiceManager = portalServiceClientManager;
            PortalServiceDelegate = portalServiceClientManager.GetMainServerClient();


            PellaRen.Client.CommunicationClientManager? mainServiceClientManager;
            if (UseGrpcWeb)
            {
                mainServiceClientManager = PellaRen.Client.CommunicationClientManager.CreateInstanceAsHttp1();
            }
            else
            {
                mainServiceClientManager = PellaRen.Client.CommunicationClientManager.CreateInstance();
            }

            // The main service uses the URL carried in the server info, not the portal URL
            // argument.
            connectedResult = await mainServiceClientManager.Connect(serverInfo.ServerUrl);
            if (!connectedResult)
            {
                return false;
            }
            mainServiceClientManager.HeaderDto.SendUserKey = NodeInfo;
            mainServiceClientManager.HeaderDto.SendCommKey = productType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);

            MainServiceManager = mainServiceClientManager;
            MainServiceDelegate = mainServiceClientManager.GetMainServerClient();

            return true;
        }

        public async Task<bool> CommunicationServiceTearDown()
        {
            // Both disconnects are awaited before the results are combined, so the portal
            // disconnects even if the main service reports false. Both managers are dereferenced
            // directly, so this must follow a successful setup.
            var result = await MainServiceManager.Disconnect();
            var result2 = await PortalServiceManager.Disconnect();

            return result && result2;
        }

        public bool ChangeServiceConnectionAddress(string url, bool asPortalService = false)
        {
            // Each validation failure is thrown and then caught below, so callers never see an
            // exception, only a logged ERROR entry and a false return.
            try
            {
                AddLog($"ChangeServiceConnectionAddress: url={url}, asPortalService={asPortalService}");
                if (string.IsNullOrWhiteSpace(url))
                {
                    throw new NullReferenceException(nameof(url));
                }

                if (asPortalService)
                {
                    if (PortalServiceManager == null)
                    {
                        throw new NullReferenceException(nameof(PortalServiceManager));
                    }

                    // The order is reset, then new URL, then fetch. The stored delegate is taken
                    // only after the URL changes, so it comes from the manager's updated state and
                    // not from the previous client.
                    PortalServiceManager.ResetMainServerClient();
                    PortalServiceManager.MainServerUrl = url;
                    PortalServiceDelegate = PortalServiceManager.GetMainServerClient();
                }
                else
                {
                    if (MainServiceManager == null)
                    {
                        throw new NullReferenceException(nameof(MainServiceManager));
                    }

                    // Same sequence for the main service, which is the default target when
                    // asPortalService is omitted.
                    MainServiceManager.ResetMainServerClient();
                    MainServiceManager.MainServerUrl = url;
                    MainServiceDelegate = MainServiceManager.GetMainServerClient();
                }

                return true;
            }
            catch (Exception ex)
            {
                AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

            return false;
        }
    }
}
