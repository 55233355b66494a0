/*
 * Builds one outgoing client request as a CommonDtoMessage and returns it to the caller without
 * sending it. The header is filled from the manager's user ID, login token, version and node data,
 * plus a freshly requested key and one clock reading. The data part records the action and data
 * type. For JSON it also holds the request serialized to bytes. For JSON, the action type decides
 * which request class the content must be, so every caller has to pair an action with its matching
 * DTO. Actions without a case fall to a default that serializes whatever object arrives. A local
 * CheckArray helper then rejects a payload that its IsNullOrEmpty test flags, before DataContent
 * is set.
 */
namespace NorveVio
{
    using LanvoRix;
    using BelraRia;
    using FensaTia.Localization;
    using EldaVio;
    using MelvaNex;
    using PellaRen;
    using JalbeNex;
    using AlraVio;
    using DorleZo;
    using FenteTro;
    using System;
    using System.Linq;

    public partial class CommunicationManager : ICommonDtoCommunicationService, ICommunicationService
    {
        #region CommonDtoMessage Maker For ClientSide
        /// <summary>
        /// Builds the client-side envelope for one request. The header carries sender, session and
        /// version data. The data part carries the action, the data type and, for JSON, the
        /// serialized request. Every failure inside is caught at the end and turned into a null
        /// return, including the argument checks this method throws itself. Callers must test the
        /// result for null; catching exceptions gets them nothing.
        /// </summary>
        public CommonDtoMessage MakeMessage<T>(DtoActionType apiType, DtoDataType dataType, T dataContentObject)
        {
            // Header construction, serialization and the in-method log calls all sit inside this
            // try. An exception from CreateUniqueKeyOnUUID, JsonSerializeToBytes or LogUtil
            // therefore reaches the catch at the end and becomes a null result; it never
            // propagates to the caller.
            try
            {
                // The null-conditional GetType keeps this log line from throwing when no content
                // is passed, which is allowed only for DtoDataType.NONE.
                LogUtil.AddLog($"Make Common Dto Message from Object {dataContentObject?.GetType()} with Action {apiType}");

                // Null content is accepted only with DtoDataType.NONE; every other data type
                // rejects it here. Because of this guard, dataContentObject is never null inside
                // the JSON branch. That is why the mismatch messages there can call GetType
                // on it without a null check.
                if (dataType != DtoDataType.NONE && dataContentObject == null)
                {
                    // _logStr is an instance field that CheckArray writes as well. It is filled
                    // just before use so that the same text goes to the WARN entry and into the
                    // exception message.
                    _logStr = $"dataType is not None, but dataContent is Null!!";
                    LogUtil.AddLog(_logStr, LogType.WARN);
                    // ArgumentNullException derives from ArgumentException and so from Exception,
                    // so the catch below takes it, logs it again at ERROR and returns null.
                    // Example: dataType JSON with null content gives one WARN entry, one ERROR
                    // entry and a null result, and no header key is requested because this throw
                    // comes first.
                    throw new ArgumentNullException(nameof(dataContentObject), _logStr);
                }

                // One key fills two fields: SendNodeKey always, and SendUserKey as well when no
                // user ID is set. It is requested on every call, after the null guard has passed.
                var guid = Util.CreateUniqueKeyOnUUID();
                // The clock is read once, so CreateMessageTime and ModifyMessageTime are identical
                // on a freshly built message. DateTime.Now gives local time, not UTC.
                var now = DateTime.Now;

                // The blank tests treat null, "" and whitespace alike. Example: UserID "user01"
                // with LoginToken null gives SendUserKey "user01", UserId "user01", LoginToken "".
                // UserID "   " gives SendUserKey equal to the new key and UserId "". VersionInfo
                // and NodeInfo get no blank check and are taken as they are.
                var header = new CommonDtoHeader
                {
                    SendNodeKey = guid,
                    SendUserKey = string.IsNullOrWhiteSpace(this.UserID) ? guid : this.UserID,
                    LoginToken = string.IsNullOrWhiteSpace(this.LoginToken) ? "" : this.LoginToken,
                    UserId = string.IsNullOrWhiteSpace(this.UserID) ? "" : this.UserID,
                    VersionInfo = this.VersionInfo,
                    NodeType = LanvoRix.NodeType.CLIENT,
                    CreateMessageTime = now,
                    ModifyMessageTime = now,
                    NodeInfo = NodeInfo,
                };

                // DataContent is left unset here and assigned at the very end, after every check
                // has passed. messageObject.Data holds this same object, so that late assignment
                // is visible in the returned message.
                var dataPart = new CommonDtoData
                {
                    MessageActionType = apiType,
                    MessageDataType = dataType
                };

                var messageObject = new CommonDtoMessage
                {
                    Header = header,
                    Data = dataPart
                };

                // This stays null unless a JSON case assigns it; no other data-type branch
                // writes to it.
                byte[] dataArray = null;
                // Only JSON serializes the content object. The other data types leave
                // dataArray untouched, so the content object passed with them is not used.
                switch (dataType)
                {
                    // JSON content is checked in two stages. First, the inner switch makes sure
                    // the object has the class the action expects and serializes it. Then
                    // CheckArray makes sure the resulting bytes pass its IsNullOrEmpty test.
                    case DtoDataType.JSON:
                        // The action is read back from the data part, which was set from apiType,
                        // so the switch runs on exactly the value the caller passed. Any
                        // DtoActionType member without its own label falls through to the default
                        // at the bottom.
                        switch (messageObject.Data.MessageActionType)
                        {
                            // Server login accepts an AuthenticationRequestDtoMessage, or an
                            // object of a type derived from it. It is one of the two cases in
                            // which the matched object is converted before it is written.
                            case DtoActionType.COMMON_SERVER_LOGIN:
                                if (dataContentObject is AuthenticationRequestDtoMessage d)
                                {
                                    // ToDtoType runs first, and its result, not the caller's
                                    // message object, becomes the JSON payload. An exception
                                    // thrown by the conversion is caught like any other and yields
                                    // null.
                                    dataArray = Util.JsonSerializeToBytes(d.ToDtoType());
                                }
                                else
                                {
                                    // Null content was already rejected for JSON at the top,
                                    // so GetType here cannot throw. The ArgumentException is
                                    // caught at the end of the method and the caller gets null.
                                    // Each mismatch branch below works the same way.
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The system alarm list needs a GetSystemAlarmRequestDTO. The runtime
                            // type is tested, not T, so a DTO passed through MakeMessage<object>
                            // still matches this branch.
                            case DtoActionType.PORTAL_SERVICE_COMMON_GET_SYSTEM_ALARM_LIST:
                                if (dataContentObject is GetSystemAlarmRequestDTO d2)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d2);
                                }
                                else
                                {
                                    // GetType reports the runtime class of what was passed, for
                                    // example a derived class rather than T. That name ends up in
                                    // the ERROR log through the exception message.
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Setting the health alarm notice needs a
                            // SetHealthNoticeAlarmRequestDTO. The two portal actions use distinct
                            // DTOs, so a GetSystemAlarmRequestDTO sent here fails the test and the
                            // caller gets null.
                            case DtoActionType.PORTAL_SERVICE_HEALTH_SET_HEALTH_ALARM_NOTICE:
                                if (dataContentObject is SetHealthNoticeAlarmRequestDTO d3)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d3);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // User login accepts a LoginRequestDtoMessage. Like server login, it
                            // matches a message type and converts it, instead of writing the
                            // matched object directly.
                            case DtoActionType.COMMON_USER_LOGIN:
                                if (dataContentObject is LoginRequestDtoMessage d4)
                                {
                                    // The ToDtoType result is what gets serialized, so fields that
                                    // exist only on the LoginRequestDtoMessage and are not carried
                                    // over by the conversion do not reach the payload.
                                    dataArray = Util.JsonSerializeToBytes(d4.ToDtoType());
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The COMMON code list request must be a CommonCodeRequestDTO. The
                            // SETTINGS code list action further down takes
                            // CommonCodeInfoListRequestDTO, and neither class is accepted for the
                            // other action.
                            case DtoActionType.SMARTMETERING_COMMON_GET_COMMON_CODE_LIST:
                                if (dataContentObject is CommonCodeRequestDTO d5)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d5);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The model list needs a ModelRequestDTO, which is written out as the
                            // matched object with no conversion step.
                            case DtoActionType.SMARTMETERING_COMMON_GET_MODEL_LIST:
                                if (dataContentObject is ModelRequestDTO d6)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d6);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Meter GU definitions need a MeterGuDefineRequestDTO. Even a correct
                            // match still fails if the serializer yields bytes that CheckArray
                            // flags, because that check runs after the inner switch.
                            case DtoActionType.SMARTMETERING_COMMON_GET_METER_GU_DEFINE_LIST:
                                if (dataContentObject is MeterGuDefineRequestDTO d7)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d7);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The COMMON division list takes DivisionRequestDTO. The SETTINGS
                            // division list wants DivisionInfoListRequestDTO, so each action must
                            // be paired with its own class.
                            case DtoActionType.SMARTMETERING_COMMON_GET_DIVISION_LIST:
                                if (dataContentObject is DivisionRequestDTO d8)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d8);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The METER_MAN_LIST action needs a MeterManRequestDTO. Trace for a
                            // wrong object: the null guard passes, header and data part are built,
                            // this test fails, the ArgumentException is logged at ERROR, and null
                            // is returned with DataContent never set.
                            case DtoActionType.SMARTMETERING_COMMON_GET_METER_MAN_LIST:
                                if (dataContentObject is MeterManRequestDTO d9)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d9);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The block list takes BlockRequestDTO. The block usage actions in the
                            // gumchim group use BlockUsageRequestDTO and
                            // BlockUsageDetailRequestDTO, which this test does not accept.
                            case DtoActionType.SMARTMETERING_COMMON_GET_BLOCK_LIST:
                                if (dataContentObject is BlockRequestDTO d10)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d10);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // SI_GUN_GU_CODE_LIST needs a SiGunGuCodeRequestDTO. The pattern
                            // variable hands the serializer that static type rather than the
                            // generic T.
                            case DtoActionType.SMARTMETERING_COMMON_GET_SI_GUN_GU_CODE_LIST:
                                if (dataContentObject is SiGunGuCodeRequestDTO d11)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d11);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // LOG_GOV_CODE_LIST needs a LogGovCodeRequestDTO. An instance of a
                            // subclass also passes, because a type pattern accepts derived types,
                            // and the whole object is serialized.
                            case DtoActionType.SMARTMETERING_COMMON_GET_LOG_GOV_CODE_LIST:
                                if (dataContentObject is LogGovCodeRequestDTO d12)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d12);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // This switch has three company list actions, each with its own
                            // request class: CompanyRequestDTO here under COMMON,
                            // CompanyRequestListDTO under CONFIG, and CompanyInfoListRequestDTO
                            // under SETTINGS.
                            case DtoActionType.SMARTMETERING_COMMON_GET_COMPANY_LIST:
                                if (dataContentObject is CompanyRequestDTO d13)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d13);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The project maintenance map list, a SETTINGS action, expects a
                            // ProjectMaintenanceMapRequestDTO and serializes it unchanged.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_PROJECT_MAINTENANCE_MAP_LIST:
                                if (dataContentObject is ProjectMaintenanceMapRequestDTO d14)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d14);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // HIS_PROJECT_LIST takes HisProjectRequestDTO, and the CONFIG detail
                            // action takes HisProjectRequestDetailDTO. The two class names differ
                            // only in word order, so mixing them up lands in the mismatch branch.
                            case DtoActionType.SMARTMETERING_COMMON_GET_HIS_PROJECT_LIST:
                                if (dataContentObject is HisProjectRequestDTO d15)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d15);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // COMMON HIS_PROJECT_COMPANY_MAP_LIST needs
                            // HisProjectCompanyMapRequestDTO. The CONFIG action of the same name
                            // wants HisProjectCompanyMapListRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMON_GET_HIS_PROJECT_COMPANY_MAP_LIST:
                                if (dataContentObject is HisProjectCompanyMapRequestDTO d16)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d16);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The COMMON company type list accepts CompanyTypeRequestDTO. SETTINGS
                            // has a separate CompanyTypeListRequestDTO for its own list action.
                            case DtoActionType.SMARTMETERING_COMMON_GET_COMPANY_TYPE_LIST:
                                if (dataContentObject is CompanyTypeRequestDTO d17)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d17);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // MENU_GROUP_TYPE_LIST expects a MenuGroupRequestDTO and writes it out
                            // as matched.
                            case DtoActionType.SMARTMETERING_COMMON_GET_MENU_GROUP_TYPE_LIST:
                                if (dataContentObject is MenuGroupRequestDTO d18)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d18);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // TARGET_LIST needs a TargetListRequestDTO; any other class ends in
                            // the mismatch exception and a null message.
                            case DtoActionType.SMARTMETERING_COMMON_GET_TARGET_LIST:
                                if (dataContentObject is TargetListRequestDTO d19)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d19);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // SUYONGGA_DUP_CHECK must receive a SuyonggaDupCheckRequestDTO. Like
                            // every typed case, it goes through both the class test and the
                            // CheckArray test.
                            case DtoActionType.SMARTMETERING_COMMON_GET_SUYONGGA_DUP_CHECK:
                                if (dataContentObject is SuyonggaDupCheckRequestDTO d20)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d20);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // RM_UNIT_SEARCH_LIST accepts an RmUnitSearchListRequestDTO, or a type
                            // derived from it, and serializes the matched object.
                            case DtoActionType.SMARTMETERING_COMMON_GET_RM_UNIT_SEARCH_LIST:
                                if (dataContentObject is RmUnitSearchListRequestDTO d21)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d21);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The maintenance image request needs a
                            // SuyonggaMaintenanceImgRequestDTO. The sub-suyongga image action that
                            // follows has its own class, and the two do not overlap.
                            case DtoActionType.SMARTMETERING_COMMON_GET_SUYONGGA_MAINTENANCE_IMG:
                                if (dataContentObject is SuyonggaMaintenanceImgRequestDTO d22)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d22);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The SUB_SUYONGGA image action takes
                            // SuyonggaSubSuyonggaMaintenanceImgRequestDTO. A plain
                            // SuyonggaMaintenanceImgRequestDTO fails here unless its runtime class
                            // derives from this one.
                            case DtoActionType.SMARTMETERING_COMMON_GET_SUYONGGA_SUB_SUYONGGA_MAINTENANCE_IMG:
                                if (dataContentObject is SuyonggaSubSuyonggaMaintenanceImgRequestDTO d23)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d23);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Reading the favorites map list needs the List request class. The
                            // matching SET action below needs a separate Set request class, so a
                            // read DTO cannot be reused to write.
                            case DtoActionType.SMARTMETERING_CONFIG_GET_SUYONGGA_USER_FAVORITES_MAP_LIST:
                                if (dataContentObject is SuyonggaUserFavoritesMapListRequestDTO d24)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d24);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Writing the favorites map list requires a
                            // SuyonggaUserFavoritesMapSetRequestDTO. A
                            // SuyonggaUserFavoritesMapListRequestDTO sent here hits the mismatch
                            // branch.
                            case DtoActionType.SMARTMETERING_CONFIG_SET_SUYONGGA_USER_FAVORITES_MAP_LIST:
                                if (dataContentObject is SuyonggaUserFavoritesMapSetRequestDTO d25)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d25);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The favorites group list read takes a
                            // SuyonggaUserFavoritesGroupListRequestDTO. It has the same get/set
                            // split as the map actions above it.
                            case DtoActionType.SMARTMETERING_CONFIG_GET_SUYONGGA_USER_FAVORITES_GROUP_LIST:
                                if (dataContentObject is SuyonggaUserFavoritesGroupListRequestDTO d26)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d26);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the favorites group list takes a
                            // SuyonggaUserFavoritesGroupSetRequestDTO and serializes it with no
                            // change.
                            case DtoActionType.SMARTMETERING_CONFIG_SET_SUYONGGA_USER_FAVORITES_GROUP_LIST:
                                if (dataContentObject is SuyonggaUserFavoritesGroupSetRequestDTO d27)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d27);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The COMMON charge list read needs a CommChargeRequestDTO. The RM
                            // asset SET actions for charges use CommChargeSetRequestDTO instead.
                            case DtoActionType.SMARTMETERING_COMMON_GET_COMM_CHARGE_LIST:
                                if (dataContentObject is CommChargeRequestDTO d28)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d28);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The alarm mini view needs an AlarmMiniViewRequestDTO, which is
                            // serialized as it is.
                            case DtoActionType.SMARTMETERING_COMMON_GET_ALARM_MINI_VIEW:
                                if (dataContentObject is AlarmMiniViewRequestDTO d29)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d29);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // PROJECT_TASK_QUEUE accepts a ProjectTaskQueueRequestDTO. A failure
                            // here, as in any case, is caught at the end of the method and becomes
                            // null.
                            case DtoActionType.SMARTMETERING_COMMON_GET_PROJECT_TASK_QUEUE:
                                if (dataContentObject is ProjectTaskQueueRequestDTO d30)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d30);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The progress status overview and the detail action below are
                            // separate actions with separate classes,
                            // ProjectProgressStatusOverviewRequestDTO and
                            // ProjectProgressStatusDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_PROGRESS_STATUS_OVERVIEW:
                                if (dataContentObject is ProjectProgressStatusOverviewRequestDTO d31)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d31);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The progress detail read requires a
                            // ProjectProgressStatusDetailRequestDTO; the overview DTO is not
                            // accepted here.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_PROGRESS_STATUS_DETAIL:
                                if (dataContentObject is ProjectProgressStatusDetailRequestDTO d32)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d32);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The status overview list takes a
                            // ProjectStatusOverviewListRequestDTO. The progress actions above use
                            // differently named classes.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_STATUS_OVERVIEW_LIST:
                                if (dataContentObject is ProjectStatusOverviewListRequestDTO d33)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d33);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Status detail per company needs a
                            // ProjectStatusDetailPerCompanyRequestDTO, written out directly.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_STATUS_DETAIL_PER_COMPANY:
                                if (dataContentObject is ProjectStatusDetailPerCompanyRequestDTO d34)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d34);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The CONFIG history project detail takes HisProjectRequestDetailDTO,
                            // not the HisProjectRequestDTO used by the COMMON history project
                            // list.
                            case DtoActionType.SMARTMETERING_CONFIG_GET_HIS_PROJECT_DETAIL:
                                if (dataContentObject is HisProjectRequestDetailDTO d35)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d35);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The CONFIG history project company map list wants a
                            // HisProjectCompanyMapListRequestDTO. The COMMON action with the same
                            // tail uses HisProjectCompanyMapRequestDTO.
                            case DtoActionType.SMARTMETERING_CONFIG_GET_HIS_PROJECT_COMPANY_MAP_LIST:
                                if (dataContentObject is HisProjectCompanyMapListRequestDTO d36)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d36);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The CONFIG company list takes a CompanyRequestListDTO. Passing the
                            // COMMON CompanyRequestDTO here returns null.
                            case DtoActionType.SMARTMETERING_CONFIG_GET_COMPANY_LIST:
                                if (dataContentObject is CompanyRequestListDTO d37)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d37);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Setting the project company list takes a
                            // ProjectCompanySetRequestDTO, which is serialized as given.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_SET_PROJECT_COMPANY_LIST:
                                if (dataContentObject is ProjectCompanySetRequestDTO d38)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d38);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The project content read needs a ProjectContentRequestDTO.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_CONTENT:
                                if (dataContentObject is ProjectContentRequestDTO d39)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d39);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The workboard list read takes a ProjectWorkBoardListRequestDTO. The
                            // workboard detail, file list and set actions that follow each want
                            // their own class.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_WORKBOARD_LIST:
                                if (dataContentObject is ProjectWorkBoardListRequestDTO d40)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d40);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The workboard detail needs a ProjectWorkBoardDetailRequestDTO; a
                            // list DTO passed here fails the test.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_WORKBOARD_DETAIL:
                                if (dataContentObject is ProjectWorkBoardDetailRequestDTO d41)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d41);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The workboard file list read takes a
                            // ProjectWorkBoardFileListRequestDTO. The matching SET action uses
                            // ProjectWorkBoardFileSetRequestDTO.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_WORKBOARD_FILE_LIST:
                                if (dataContentObject is ProjectWorkBoardFileListRequestDTO d42)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d42);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving workboard entries requires a ProjectWorkBoardSetRequestDTO,
                            // which is distinct from the list read class.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_SET_PROJECT_WORKBOARD_LIST:
                                if (dataContentObject is ProjectWorkBoardSetRequestDTO d43)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d43);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving workboard files requires a ProjectWorkBoardFileSetRequestDTO,
                            // which is serialized unchanged.
                            case DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_SET_PROJECT_WORKBOARD_FILE_LIST:
                                if (dataContentObject is ProjectWorkBoardFileSetRequestDTO d44)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d44);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The company install status read takes a
                            // CompanyInstallStatusRequestDTO. Its detail action below uses a
                            // separate Detail class.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPANY_INSTALL_STATUS:
                                if (dataContentObject is CompanyInstallStatusRequestDTO d45)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d45);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The install status detail needs a
                            // CompanyInstallStatusDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPANY_INSTALL_STATUS_DETAIL:
                                if (dataContentObject is CompanyInstallStatusDetailRequestDTO d46)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d46);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Setting the priority work flag takes a
                            // CompanyInstallStatusPriorityWorkSetRequestDTO, one of the two SET
                            // actions on install status.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPANY_INSTALL_STATUS_PRIORITY_WORK:
                                if (dataContentObject is CompanyInstallStatusPriorityWorkSetRequestDTO d47)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d47);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Setting the defect expiration takes a
                            // CompanyInstallStatusDefectExpirationSetRequestDTO; the priority work
                            // DTO does not pass here.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPANY_INSTALL_STATUS_DEFECT_EXPIRATION:
                                if (dataContentObject is CompanyInstallStatusDefectExpirationSetRequestDTO d48)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d48);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The project install summary needs a ProjectInstallSummaryRequestDTO.
                            // The per-company summary that follows has its own class.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PROJECT_INSTALL_SUMMARY:
                                if (dataContentObject is ProjectInstallSummaryRequestDTO d49)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d49);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The per-company install summary takes a
                            // ProjectCompanyInstallSummaryRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PROJECT_COMPANY_INSTALL_SUMMARY:
                                if (dataContentObject is ProjectCompanyInstallSummaryRequestDTO d50)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d50);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The per-suyongga management read takes
                            // ProjectSuyonggaMngPerSuyonggaRequestDTO. The per-project read below
                            // uses ProjectSuyonggaMngPerProjectRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PER_PROJECT_SUYONGGA_MANAGEMENT:
                                if (dataContentObject is ProjectSuyonggaMngPerSuyonggaRequestDTO d51)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d51);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // ProjectSuyonggaMngPerProjectRequestDTO is accepted here and again
                            // for the meter job list by project action. The same DTO can therefore
                            // feed both, and only MessageActionType tells the two messages apart.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PER_PROJECT_MANAGEMENT:
                                if (dataContentObject is ProjectSuyonggaMngPerProjectRequestDTO d52)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d52);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // SET_REGISTER_TARGET and SET_REGIST_TARGET_RESERV, the next case,
                            // both accept ProjectSuyonggaMngRegiestTargetSetRequestDTO. Identical
                            // content can produce both messages; only MessageActionType differs.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_REGISTER_TARGET:
                                if (dataContentObject is ProjectSuyonggaMngRegiestTargetSetRequestDTO d53)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d53);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // This takes the same class as SET_REGISTER_TARGET. The payload bytes
                            // for the same object are produced the same way in both cases.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_REGIST_TARGET_RESERV:
                                if (dataContentObject is ProjectSuyonggaMngRegiestTargetSetRequestDTO d54)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d54);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The project suyongga Excel upload takes a
                            // ProjectSuyonggaMngExcelUploadSetRequestDTO, written out directly.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_PROJECT_SUYONGGA_EXCEL_UPLOAD:
                                if (dataContentObject is ProjectSuyonggaMngExcelUploadSetRequestDTO d55)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d55);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The cancel management read needs a
                            // ProjectSuyonggaMngCancelMngRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_CANCEL_MANAGEMENT:
                                if (dataContentObject is ProjectSuyonggaMngCancelMngRequestDTO d56)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d56);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // SET_DE_REGIST_TARGET_RESERV and SET_DEREGISTER_TARGET below share
                            // ProjectSuyonggaMngDeRegiestTargetSetRequestDTO, mirroring the
                            // register pair above.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DE_REGIST_TARGET_RESERV:
                                if (dataContentObject is ProjectSuyonggaMngDeRegiestTargetSetRequestDTO d57)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d57);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // This accepts the same de-register class as the reserve action; only
                            // the action type placed in the data part separates the two.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DEREGISTER_TARGET:
                                if (dataContentObject is ProjectSuyonggaMngDeRegiestTargetSetRequestDTO d58)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d58);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Deregistering a project company takes a
                            // ProjectSuyonggaMngDeRegiestProjectCompanySetRequestDTO, a different
                            // class from the target de-register DTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DEREGISTER_PROJECT_COMPANY:
                                if (dataContentObject is ProjectSuyonggaMngDeRegiestProjectCompanySetRequestDTO d59)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d59);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The completion management read per project needs a
                            // CompletionMngPerProjectRequestDTO. The SET actions that follow take
                            // the Set variant.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPLETION_MANAGEMENT_PER_PROJECT:
                                if (dataContentObject is CompletionMngPerProjectRequestDTO d60)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d60);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // SET_COMPLETION_MANAGEMENT_PER_PROJECT and its RESERV twin accept one
                            // class, CompletionMngPerProjectSetRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPLETION_MANAGEMENT_PER_PROJECT:
                                if (dataContentObject is CompletionMngPerProjectSetRequestDTO d61)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d61);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // This takes the same class as the non-reserve completion set above;
                            // the two messages differ only in MessageActionType.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPLETION_MANAGEMENT_PER_PROJECT_RESERV:
                                if (dataContentObject is CompletionMngPerProjectSetRequestDTO d62)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d62);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The decompletion set actions, plain and RESERV, share
                            // DeCompletionMngPerProjectSetRequestDTO. A completion Set DTO is not
                            // accepted here.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DECOMPLETION_MANAGEMENT_PER_PROJECT:
                                if (dataContentObject is DeCompletionMngPerProjectSetRequestDTO d63)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d63);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // This reuses DeCompletionMngPerProjectSetRequestDTO from the
                            // preceding decompletion case.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DECOMPLETION_MANAGEMENT_PER_PROJECT_RESERV:
                                if (dataContentObject is DeCompletionMngPerProjectSetRequestDTO d64)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d64);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // This install GIS dashboard action takes
                            // CompanyInstallProgressGisDashboardRequestDTO. The asset management
                            // dashboard action later wants the MeterJob-prefixed class instead.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_INSTALL_PROGRESS_GIS_DASHBOARD:
                                if (dataContentObject is CompanyInstallProgressGisDashboardRequestDTO d65)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d65);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The install progress trend needs
                            // CompanyInstallProgressTrendRequestDTO. The meter asset trend action
                            // takes MeterJobCompanyInstallProgressTrendRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_INSTALL_PROGRESS_TREND:
                                if (dataContentObject is CompanyInstallProgressTrendRequestDTO d66)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d66);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The installed info read takes an InstalledInfoMngRequestDTO, and the
                            // SET action below takes InstalledInfoMngSetRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_INSTALLED_INFO_MANAGEMENT:
                                if (dataContentObject is InstalledInfoMngRequestDTO d67)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d67);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving installed info requires an InstalledInfoMngSetRequestDTO; the
                            // read class fails the test.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_INSTALLED_INFO_MANAGEMENT:
                                if (dataContentObject is InstalledInfoMngSetRequestDTO d68)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d68);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The remote unit comm test result read needs an
                            // RmUnitCommTestRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_REMOTE_UNIT_COMM_TEST_RESULT:
                                if (dataContentObject is RmUnitCommTestRequestDTO d69)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d69);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The install completion image history takes
                            // CompletionMngGetHisCompletionImgListRequestDTO. The meter asset
                            // image history uses a MeterJob-prefixed class.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_HIS_COMPLETION_IMAGE_LIST:
                                if (dataContentObject is CompletionMngGetHisCompletionImgListRequestDTO d70)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d70);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // A single completion image needs
                            // CompletionMngGetCompletionImgRequestDTO, which is separate from the
                            // history list class above.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPLETION_IMAGE:
                                if (dataContentObject is CompletionMngGetCompletionImgRequestDTO d71)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d71);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The change install request list read takes
                            // ChangeInstallReqListRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_CHANGE_INSTALL_REQUEST_MANAGEMENT:
                                if (dataContentObject is ChangeInstallReqListRequestDTO d72)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d72);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Submitting a change install takes ChangeInstallReqListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_CHANGE_INSTALL:
                                if (dataContentObject is ChangeInstallReqListSetRequestDTO d73)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d73);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Approving or rejecting change installs takes
                            // ChangeInstallApprovalRejectListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_CHANGE_INSTALL_APPROVAL_REJECT:
                                if (dataContentObject is ChangeInstallApprovalRejectListSetRequestDTO d74)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d74);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // This install replace list upload needs
                            // RepaceListUploadListSetRequestDTO, spelled as it stands. The meter
                            // asset upload uses MeterRepaceListUploadListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_REPLACE_LIST_UPLOAD:
                                if (dataContentObject is RepaceListUploadListSetRequestDTO d75)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d75);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The upload history read takes RepaceListUploadHisListRequestDTO.
                            case DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_REPLACE_LIST_UPLOAD_HISTORY:
                                if (dataContentObject is RepaceListUploadHisListRequestDTO d76)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d76);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // 11−1. 수용가고장
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_RM_PROHIBIT_LIST:
                                // The RM prohibit list read needs a
                                // SuyonggaRmProhibitListRequestDTO; its SET counterpart follows.
                                if (dataContentObject is SuyonggaRmProhibitListRequestDTO d77)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d77);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the RM prohibit list takes a SuyonggaRmProhibitSetRequestDTO;
                            // the list read class is rejected here.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_SUYONGGA_RM_PROHIBIT_LIST:
                                if (dataContentObject is SuyonggaRmProhibitSetRequestDTO d78)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d78);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // 13. 검침
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_TOTAL_INFORMATION:
                                // The gumchim total information read takes a
                                // TotalGumchimRequestDTO, serialized unchanged.
                                if (dataContentObject is TotalGumchimRequestDTO d79)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d79);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The hourly gumchim by suyongga list takes
                            // HourlyGumchimPerSuyonggaListRequestDTO. The per-suyongga hourly
                            // action further down wants the non-List class
                            // HourlyGumchimPerSuyonggaRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_BY_SUYONGGALIST:
                                if (dataContentObject is HourlyGumchimPerSuyonggaListRequestDTO d80)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d80);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Daily gumchim data needs a DailyGumchimRequestDTO. The per-suyongga
                            // daily action uses DailyGumchimPerSuyonggaRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_DATA:
                                if (dataContentObject is DailyGumchimRequestDTO d81)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d81);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Hourly gumchim data takes an HourlyGumchimRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_DATA:
                                if (dataContentObject is HourlyGumchimRequestDTO d82)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d82);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Real-time gumchim data takes a RealTimeGumchimRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_REAL_TIME_GUMCHIM_DATA:
                                if (dataContentObject is RealTimeGumchimRequestDTO d83)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d83);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Gumchim per cycle needs a GumchimPerCycleRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_PER_CYCLE_DATA:
                                if (dataContentObject is GumchimPerCycleRequestDTO d84)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d84);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // MONTH_CHARGE_USAGE_GUMCHIM takes MonthChargeGumchimUsageRequestDTO.
                            // The similarly named usage data and detail actions below take the
                            // ...SendRequest classes, which carry no DTO suffix.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_USAGE_GUMCHIM:
                                if (dataContentObject is MonthChargeGumchimUsageRequestDTO d85)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d85);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The gumchim alarm data read matches AbnormalGumchimRequestDTO, so
                            // the class name does not echo the action name here.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_ALARM_DATA:
                                if (dataContentObject is AbnormalGumchimRequestDTO d86)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d86);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The direct meter upload list takes
                            // DirectMeterGumchimUploadListRequestDTO. The upload actions that
                            // follow each need their own class.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_UPLOAD_LIST:
                                if (dataContentObject is DirectMeterGumchimUploadListRequestDTO d87)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d87);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The direct meter upload file read needs
                            // DirectMeterGumchimUploadFileRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_UPLOAD_FILE:
                                if (dataContentObject is DirectMeterGumchimUploadFileRequestDTO d88)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d88);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // UPLOAD_VALID takes DirectMeterGumchimUploadSetRequestDTO, while the
                            // plain UPLOAD action takes DirectMeterGumchimUploadRegistRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_UPLOAD_VALID:
                                if (dataContentObject is DirectMeterGumchimUploadSetRequestDTO d89)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d89);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The direct meter upload registration takes
                            // DirectMeterGumchimUploadRegistRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_UPLOAD:
                                if (dataContentObject is DirectMeterGumchimUploadRegistRequestDTO d90)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d90);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The upload row list read needs
                            // DirectMeterGumchimUploadRowListRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_UPLOAD_ROW_LIST:
                                if (dataContentObject is DirectMeterGumchimUploadRowListRequestDTO d91)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d91);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The direct meter data read takes DirectMeterGumchimDataRequestDTO,
                            // and the SET below takes the Set class.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_DATA:
                                if (dataContentObject is DirectMeterGumchimDataRequestDTO d92)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d92);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving direct meter data requires
                            // DirectMeterGumchimDataSetRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_DATA:
                                if (dataContentObject is DirectMeterGumchimDataSetRequestDTO d93)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d93);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The registration info read takes
                            // DirectMeterGumchimRegistInfoRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_REGIST_INFO:
                                if (dataContentObject is DirectMeterGumchimRegistInfoRequestDTO d94)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d94);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The from-to date info read takes
                            // DirectMeterGumchimFromToDateRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_FROM_TO_DATE_INFO:
                                if (dataContentObject is DirectMeterGumchimFromToDateRequestDTO d95)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d95);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The gumchim SNS alarm read takes GumchimSnsAlarmRequestDTO. History,
                            // registration target and target reads follow, each with its own
                            // class.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM:
                                if (dataContentObject is GumchimSnsAlarmRequestDTO d96)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d96);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The SNS alarm history takes GumchimSnsAlarmHistoryRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM_HISTORY:
                                if (dataContentObject is GumchimSnsAlarmHistoryRequestDTO d97)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d97);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The SNS alarm registration target read takes
                            // GumchimSnsAlarmRegistrationTargetRequestDTO, which is separate from
                            // the plain target class below.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM_REGISTRATION_TARGET:
                                if (dataContentObject is GumchimSnsAlarmRegistrationTargetRequestDTO d98)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d98);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The SNS alarm target read needs GumchimSnsAlarmTargetRequestDTO, and
                            // the next case takes its Set counterpart.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_SNS_ALARM_TARGET:
                                if (dataContentObject is GumchimSnsAlarmTargetRequestDTO d99)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d99);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving SNS alarm targets requires
                            // GumchimSnsAlarmTargetSetRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_GUMCHIM_SNS_ALARM_TARGET:
                                if (dataContentObject is GumchimSnsAlarmTargetSetRequestDTO d100)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d100);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the SNS alarm itself takes GumchimSnsAlarmSetRequestDTO, not
                            // the target Set class.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_GUMCHIM_SNS_ALARM:
                                if (dataContentObject is GumchimSnsAlarmSetRequestDTO d101)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d101);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Sending the gumchim SNS alarm takes
                            // SendGumchimSnsAlarmSetRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_SEND_GUMCHIM_SNS_ALARM:
                                if (dataContentObject is SendGumchimSnsAlarmSetRequestDTO d102)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d102);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // MONTH_CHARGE_GUMCHIM_USAGE_DATA matches
                            // MonthChargeGumchimSendRequest, a class without the DTO suffix used
                            // by most cases.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_GUMCHIM_USAGE_DATA:
                                if (dataContentObject is MonthChargeGumchimSendRequest d103)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d103);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The month charge usage detail takes
                            // MonthChargeGumchimSendDetailRequest.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_USAGE_GUMCHIM_DETAIL:
                                if (dataContentObject is MonthChargeGumchimSendDetailRequest d104)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d104);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The tax reference data read takes RefTaxDataForOutRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_TAX_REF_DATA_FOR_OUT:
                                if (dataContentObject is RefTaxDataForOutRequestDTO d105)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d105);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Block usage needs BlockUsageRequestDTO. The detail action below
                            // takes BlockUsageDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_BLOCK_USAGE:
                                if (dataContentObject is BlockUsageRequestDTO d106)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d106);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Block usage detail takes BlockUsageDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_BLOCK_USAGE_DETAIL:
                                if (dataContentObject is BlockUsageDetailRequestDTO d107)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d107);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // 11−2. 통신이상 
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_TOTAL_INFORMATION:
                                // The communication total information read takes
                                // CommunicationStatusTotalInformationRequestDTO.
                                if (dataContentObject is CommunicationStatusTotalInformationRequestDTO d108)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d108);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The daily status analysis takes
                            // CommunicationStatusAnalysisDailyRequestDTO, and its graph action
                            // takes the DailyGraph class.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_DAILY:
                                if (dataContentObject is CommunicationStatusAnalysisDailyRequestDTO d109)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d109);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The daily graph takes
                            // CommunicationStatusAnalysisDailyGraphRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_DAILY_GRAPH:
                                if (dataContentObject is CommunicationStatusAnalysisDailyGraphRequestDTO d110)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d110);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The hourly status analysis takes
                            // CommunicationStatusAnalysisHourlyRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_HOURLY:
                                if (dataContentObject is CommunicationStatusAnalysisHourlyRequestDTO d111)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d111);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_HOURLY_GRAPH:
                                if (dataContentObject is CommunicationStatusAnalysisDailyGraphRequestDTO d112)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d112);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The connection test receive log takes
                            // CommunicationConnectionTestReceiveLogRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_CONNECTION_TEST_RECEIVE_LOG:
                                if (dataContentObject is CommunicationConnectionTestReceiveLogRequestDTO d113)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d113);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Communication data analysis takes
                            // CommunicationDataAnalysisRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_DATA_ANALYSIS:
                                if (dataContentObject is CommunicationDataAnalysisRequestDTO d114)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d114);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The data verification utility read takes
                            // CommunicationDataVerificationUtilityRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_DATA_VERIFICATION_UTILITY:
                                if (dataContentObject is CommunicationDataVerificationUtilityRequestDTO d115)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d115);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Analysis by ISP comm type takes
                            // CommunicationStatusAnalysisTrendByIspCommTypeRequestDTO. The
                            // by-company and by-project-company actions below use their own Trend
                            // classes.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_ISP_COMM_TYPE:
                                if (dataContentObject is CommunicationStatusAnalysisTrendByIspCommTypeRequestDTO d116)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d116);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Analysis by company takes
                            // CommunicationStatusAnalysisTrendByCompanyRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_COMPANY:
                                if (dataContentObject is CommunicationStatusAnalysisTrendByCompanyRequestDTO d117)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d117);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Analysis by project company takes
                            // CommunicationStatusAnalysisTrendByProjectCompanyRequestDTO, and its
                            // graph variant follows.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_PROJECT_COMPANY:
                                if (dataContentObject is CommunicationStatusAnalysisTrendByProjectCompanyRequestDTO d118)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d118);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The project company graph takes
                            // CommunicationStatusAnalysisTrendByProjectCompanyGraphRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_PROJECT_COMPANY_GRAPH:
                                if (dataContentObject is CommunicationStatusAnalysisTrendByProjectCompanyGraphRequestDTO d119)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d119);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Analysis by suyongga takes
                            // CommunicationStatusAnalysisSuyonggaRequestDTO, a name without "By".
                            // The detail action takes the BySuyonggaDetail class.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_SUYONGGA:
                                if (dataContentObject is CommunicationStatusAnalysisSuyonggaRequestDTO d120)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d120);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The by-suyongga detail takes
                            // CommunicationStatusAnalysisBySuyonggaDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_SUYONGGA_DETAIL:
                                if (dataContentObject is CommunicationStatusAnalysisBySuyonggaDetailRequestDTO d121)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d121);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            case DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_SUDDEN_DROP_THRESHOLD:
                                if (dataContentObject is MenuGroupRequestDTO d122)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d122);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the sudden drop threshold takes
                            // CommunicationSuddenDropThresholdSetRequestDTO.
                            case DtoActionType.SMARTMETERING_COMMUNICATION_SET_COMMUNICATION_SUDDEN_DROP_THRESHOLD:
                                if (dataContentObject is CommunicationSuddenDropThresholdSetRequestDTO d123)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d123);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // 13−1. 검침변경 
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_REMOTE_TARGET_CHANGE_STATUS_OVERVIEW:
                                // The remote target change overview takes
                                // RmTargetChangeStatusOverviewRequestDTO.
                                if (dataContentObject is RmTargetChangeStatusOverviewRequestDTO d124)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d124);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The remote target change board list takes
                            // RmTargetChangeStatusBoardListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_REMOTE_TARGET_CHANGE_STATUS_BOARD_LIST:
                                if (dataContentObject is RmTargetChangeStatusBoardListRequestDTO d125)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d125);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // 14. 유지보수 
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_NOTE_LIST:
                                // The suyongga note list read takes SuyonggaNoteListRequestDTO.
                                // The note set, detail and file list actions appear later in this
                                // switch.
                                if (dataContentObject is SuyonggaNoteListRequestDTO d126)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d126);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The suyongga maintenance board list takes
                            // SuyonggaMaintenanceBoardListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_MAINTENANCE_BOARD_LIST:
                                if (dataContentObject is SuyonggaMaintenanceBoardListRequestDTO d127)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d127);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS board list takes AsBoardListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_LIST:
                                if (dataContentObject is AsBoardListRequestDTO d128)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d128);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS approval management board list takes
                            // AsApprovalMngBoardListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_APPROVAL_MNG_BOARD_LIST:
                                if (dataContentObject is AsApprovalMngBoardListRequestDTO d129)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d129);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS company management list read matches
                            // AsCompanyMngDetailRequestDTO, a Detail class for a LIST action, as
                            // the code stands.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_COMPANY_MNG_LIST:
                                if (dataContentObject is AsCompanyMngDetailRequestDTO d130)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d130);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the AS company management list takes
                            // AsCompanyMngListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_COMPANY_MNG_LIST:
                                if (dataContentObject is AsCompanyMngListSetRequestDTO d131)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d131);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter AS company management read takes
                            // MeterAsCompanyMngDetailRequestDTO, separate from the AS company
                            // class above.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_METER_AS_COMPANY_MNG_LIST:
                                if (dataContentObject is MeterAsCompanyMngDetailRequestDTO d132)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d132);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the meter AS company list takes
                            // MeterAsCompanyMngListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_METER_AS_COMPANY_MNG_LIST:
                                if (dataContentObject is MeterAsCompanyMngListSetRequestDTO d133)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d133);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The work board list takes WorkBoardListRequestDTO. The project
                            // workboard actions use ProjectWorkBoard-prefixed classes.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_WORK_BOARD_LIST:
                                if (dataContentObject is WorkBoardListRequestDTO d134)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d134);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The complaint board list takes ComplaintBoardListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_COMPLAINT_BOARD_LIST:
                                if (dataContentObject is ComplaintBoardListRequestDTO d135)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d135);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The suyongga maintenance history takes
                            // HisSuyonggaMaintenanceListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_SUYONGGA_MAINTENANCE_LIST:
                                if (dataContentObject is HisSuyonggaMaintenanceListRequestDTO d136)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d136);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The RM unit maintenance history takes
                            // HisRmUnitMaintenanceListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_RM_UNIT_MAINTENANCE_LIST:
                                if (dataContentObject is HisRmUnitMaintenanceListRequestDTO d137)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d137);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // 14−0. 검침현황 
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_PER_SUYONGGA:
                                // Daily gumchim per suyongga takes
                                // DailyGumchimPerSuyonggaRequestDTO; the plain
                                // DailyGumchimRequestDTO is not accepted here.
                                if (dataContentObject is DailyGumchimPerSuyonggaRequestDTO d138)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d138);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Hourly gumchim per suyongga takes
                            // HourlyGumchimPerSuyonggaRequestDTO, without the List suffix of the
                            // earlier by-suyongga-list action.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_PER_SUYONGGA:
                                if (dataContentObject is HourlyGumchimPerSuyonggaRequestDTO d139)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d139);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Month charge usage per suyongga matches
                            // MonthChargeGumchimSendPerSuyonggaRequest.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_GUMCHIM_USAGE_PER_SUYONGGA:
                                if (dataContentObject is MonthChargeGumchimSendPerSuyonggaRequest d140)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d140);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Gumchim alarm data per suyongga takes
                            // GumchimAlarmDataPerSuyonggaRequestDTO, not the
                            // AbnormalGumchimRequestDTO of the general alarm read.
                            case DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_ALARM_DATA_PER_SUYONGGA:
                                if (dataContentObject is GumchimAlarmDataPerSuyonggaRequestDTO d141)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d141);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // 14−1. AS처리현황 
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ASBOARD_PER_SUYONGGA:
                                // The AS board per suyongga takes AsBoardPerSuyonggaRequestDTO.
                                if (dataContentObject is AsBoardPerSuyonggaRequestDTO d142)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d142);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // 14−2. 기기알림 
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ALARM_EXCEPTION_TARGET_LIST:
                                // The alarm exception target list takes
                                // DeviceAlarmExceptSettingListRequestDTO, and its SET counterpart
                                // follows.
                                if (dataContentObject is DeviceAlarmExceptSettingListRequestDTO d143)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d143);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving alarm exception target info takes
                            // DeviceAlarmExceptSettingSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_ALARM_EXCEPTION_TARGET_INFO:
                                if (dataContentObject is DeviceAlarmExceptSettingSetRequestDTO d144)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d144);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving suyongga notes takes SuyonggaNoteSetRequestDTO, separate from
                            // the note list read class.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_SUYONGGA_NOTE_LIST:
                                if (dataContentObject is SuyonggaNoteSetRequestDTO d145)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d145);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The suyongga note detail takes SuyonggaNoteDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_NOTE_DETAIL:
                                if (dataContentObject is SuyonggaNoteDetailRequestDTO d146)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d146);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The suyongga note file list takes SuyonggaNoteFileListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_NOTE_FILE_LIST:
                                if (dataContentObject is SuyonggaNoteFileListRequestDTO d147)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d147);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving AS board entries takes AsBoardSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_LIST:
                                if (dataContentObject is AsBoardSetRequestDTO d148)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d148);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS board detail takes AsBoardDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_DETAIL:
                                if (dataContentObject is AsBoardDetailRequestDTO d149)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d149);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS board file list read takes AsBoardFileListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_FILE_LIST:
                                if (dataContentObject is AsBoardFileListRequestDTO d150)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d150);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The suyongga maintenance board detail takes
                            // SuyonggaMaintenanceBoardDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_MAINTENANCE_BOARD_DETAIL:
                                if (dataContentObject is SuyonggaMaintenanceBoardDetailRequestDTO d151)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d151);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving maintenance board files takes
                            // SuyonggaMaintenanceBoardFileListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_SUYONGGA_MAINTENANCE_BOARD_FILE_LIST:
                                if (dataContentObject is SuyonggaMaintenanceBoardFileListSetRequestDTO d152)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d152);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_FILE_LIST:
                                if (dataContentObject is AsBoardFileListRequestDTO d153)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d153);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The abnormal threshold setting read takes
                            // AbnormalThresSettingRequestDTO, and the next case takes the Set
                            // class.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ABNORMAL_THRES_SETTING:
                                if (dataContentObject is AbnormalThresSettingRequestDTO d154)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d154);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the abnormal threshold takes
                            // AbnormalThresSettingSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_ABNORMAL_THRES_SETTING:
                                if (dataContentObject is AbnormalThresSettingSetRequestDTO d155)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d155);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The threshold setting record list takes
                            // RecordAbnormalThresSettingListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_RECORD_ABNORMAL_THRES_SETTING_LIST:
                                if (dataContentObject is RecordAbnormalThresSettingListRequestDTO d156)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d156);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The threshold setting record detail takes
                            // RecordAbnormalThresSettingDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_RECORD_ABNORMAL_THRES_SETTING_DETAIL:
                                if (dataContentObject is RecordAbnormalThresSettingDetailRequestDTO d157)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d157);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The threshold exception list takes
                            // AbnormalThresSettingExceptListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ABNORMAL_THRES_SETTING_EXCEPT_LIST:
                                if (dataContentObject is AbnormalThresSettingExceptListRequestDTO d158)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d158);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The threshold exception detail takes
                            // AbnormalThresSettingExceptDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_ABNORMAL_THRES_SETTING_EXCEPT_DETAIL:
                                if (dataContentObject is AbnormalThresSettingExceptDetailRequestDTO d159)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d159);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving a threshold exception takes
                            // AbnormalThresSettingExceptSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_ABNORMAL_THRES_SETTING_EXCEPT:
                                if (dataContentObject is AbnormalThresSettingExceptSetRequestDTO d160)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d160);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The suyongga change history takes HisSuyonggaChangeListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_SUYONGGA_CHANGE_LIST:
                                if (dataContentObject is HisSuyonggaChangeListRequestDTO d161)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d161);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The RM unit change history takes HisRmUnitChangeListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_RM_UNIT_CHANGE_LIST:
                                if (dataContentObject is HisRmUnitChangeListRequestDTO d162)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d162);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The maintenance project company list takes
                            // ProjectCompanyListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_PROJECT_COMPANY_LIST:
                                if (dataContentObject is ProjectCompanyListRequestDTO d163)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d163);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The project maintenance list read takes
                            // ProjectMaintenanceListRequestDTO. Its SET action further down takes
                            // a generic set request instead.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_PROJECT_MAINTENANCE_LIST:
                                if (dataContentObject is ProjectMaintenanceListRequestDTO d164)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d164);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The maintenance company AS history takes
                            // MaintenanceCompanyAsHistoryRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_MAINTENANCE_COMPANY_AS_HISTORY:
                                if (dataContentObject is MaintenanceCompanyAsHistoryRequestDTO d165)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d165);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving a project maintenance file takes
                            // ProjectMaintenanceFileSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_PROJECT_MAINTENANCE_FILE:
                                if (dataContentObject is ProjectMaintenanceFileSetRequestDTO d166)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d166);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The project maintenance file list takes
                            // ProjectMaintenanceFileListRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_PROJECT_MAINTENANCE_FILE_LIST:
                                if (dataContentObject is ProjectMaintenanceFileListRequestDTO d167)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d167);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving installed info images takes InstalledInfoImgSetRequestDTO,
                            // which is separate from InstalledInfoMngSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_INSTALLED_INFO_IMG:
                                if (dataContentObject is InstalledInfoImgSetRequestDTO d168)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d168);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // 16. 알림 SMS
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM:
                                // The AS status SNS alarm read takes AsStatusSnsAlarmRequestDTO.
                                // These AS SNS actions have the same layout as the gumchim SNS
                                // actions, but with AsStatus-prefixed classes.
                                if (dataContentObject is AsStatusSnsAlarmRequestDTO d169)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d169);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS status SNS alarm history takes
                            // AsStatusSnsAlarmHistoryRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM_HISTORY:
                                if (dataContentObject is AsStatusSnsAlarmHistoryRequestDTO d170)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d170);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS status SNS alarm target read takes
                            // AsStatusSnsAlarmTargetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM_TARGET:
                                if (dataContentObject is AsStatusSnsAlarmTargetRequestDTO d171)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d171);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving AS status SNS alarm targets takes
                            // AsStatusSnsAlarmTargetSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_STATUS_SNS_ALARM_TARGET:
                                if (dataContentObject is AsStatusSnsAlarmTargetSetRequestDTO d172)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d172);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the AS status SNS alarm takes AsStatusSnsAlarmSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_STATUS_SNS_ALARM:
                                if (dataContentObject is AsStatusSnsAlarmSetRequestDTO d173)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d173);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Sending the AS status SNS alarm takes
                            // SendAsStatusSnsAlarmSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_SEND_AS_STATUS_SNS_ALARM:
                                if (dataContentObject is SendAsStatusSnsAlarmSetRequestDTO d174)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d174);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS board auto-receipt setting read takes
                            // AsBoardAutoReceptSettingRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_AUTO_RECEPT_SETTING:
                                if (dataContentObject is AsBoardAutoReceptSettingRequestDTO d175)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d175);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the auto-receipt setting takes
                            // AsBoardAutoReceptSettingSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_AUTO_RECEPT_SETTING:
                                if (dataContentObject is AsBoardAutoReceptSettingSetRequestDTO d176)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d176);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS board auto-approval setting read takes
                            // AsBoardAutoApprovalSettingRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_AUTO_APPROVAL_SETTING:
                                if (dataContentObject is AsBoardAutoApprovalSettingRequestDTO d177)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d177);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving the auto-approval setting takes
                            // AsBoardAutoApprovalSettingSetRequestDTO.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_AUTO_APPROVAL_SETTING:
                                if (dataContentObject is AsBoardAutoApprovalSettingSetRequestDTO d178)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d178);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The RM asset total information read takes
                            // RmUnitTotalInformationRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_TOTAL_INFOMATION:
                                if (dataContentObject is RmUnitTotalInformationRequestDTO d179)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d179);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The RM unit list matches RmAssetManagementRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_LIST:
                                if (dataContentObject is RmAssetManagementRequestDTO d180)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d180);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The canceled RM unit list takes CanceledRmAssetManagementRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_CANCELED_RM_UNIT_LIST:
                                if (dataContentObject is CanceledRmAssetManagementRequestDTO d181)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d181);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The terminated RM unit list takes
                            // TerminatedRmUnitAssetManagementRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_TERMINATED_RM_UNIT_LIST:
                                if (dataContentObject is TerminatedRmUnitAssetManagementRequestDTO d182)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d182);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The contract-required RM unit list takes
                            // ContractRequiredRmUnitAssetManagementRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_CONTRACT_REQUIRED_RM_UNIT_LIST:
                                if (dataContentObject is ContractRequiredRmUnitAssetManagementRequestDTO d183)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d183);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The unidentified RM unit list takes
                            // UnidentifiedRmUnitAssetDataRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_UNIDENTIFIED_RM_UNIT_LIST:
                                if (dataContentObject is UnidentifiedRmUnitAssetDataRequestDTO d184)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d184);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_Overload_RM_UNIT_DETAIL_LIST:
                                if (dataContentObject is UnidentifiedRmUnitDetailListRequestDTO d185)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d185);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The unidentified RM unit receive total takes
                            // UnidentifiedRmUnitRcvTotalDataRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_UNIDENTIFIED_RM_UNITRcvTOTAL_DATA:
                                if (dataContentObject is UnidentifiedRmUnitRcvTotalDataRequestDTO d186)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d186);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The OVERLOAD RM unit list matches
                            // OverCommRateRmUnitManagementRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_OVERLOAD_RM_UNITLIST:
                                if (dataContentObject is OverCommRateRmUnitManagementRequestDTO d187)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d187);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The RM unit cancel export info list takes
                            // RmUnitCancelExportInfoRequestDTO, and its row-level variant follows.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GETRM_UNIT_CANCEL_EXPORT_INFO_LIST:
                                if (dataContentObject is RmUnitCancelExportInfoRequestDTO d188)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d188);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The cancel export row info list takes
                            // RmUnitCancelExportRowInfoRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GETRM_UNIT_CANCEL_EXPORT_ROW_INFO_LIST:
                                if (dataContentObject is RmUnitCancelExportRowInfoRequestDTO d189)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d189);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Uploading the RM unit cancel file takes
                            // RmUnitCancelUploadInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_UPLOAD_FILE_RM_UNIT_CANCEL:
                                if (dataContentObject is RmUnitCancelUploadInfoSetRequestDTO d190)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d190);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Canceling RM unit install info takes
                            // CancelRmUnitInfoInstallRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_CANCEL_RM_UNITINFO_INSTALL:
                                if (dataContentObject is CancelRmUnitInfoInstallRequestDTO d191)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d191);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Canceling RM unit registration takes
                            // CancelRmUnitInfoRegistrationRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_CANCEL_RM_UNITINFO_REGISTRATION:
                                if (dataContentObject is CancelRmUnitInfoRegistrationRequestDTO d192)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d192);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Disposing of an RM unit as useless takes
                            // DisposeRmUnitInfoUselessRequestDTO. The LOST action takes a
                            // different class.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_DISPOSE_RM_UNITINFO_USELESS:
                                if (dataContentObject is DisposeRmUnitInfoUselessRequestDTO d193)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d193);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Disposing of an RM unit as lost takes
                            // DisposeRmUnitInfoLostRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_DISPOSE_RM_UNITINFO_LOST:
                                if (dataContentObject is DisposeRmUnitInfoLostRequestDTO d194)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d194);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // RM unit recall takes RmUnitRecallSetRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_RECALL:
                                if (dataContentObject is RmUnitRecallSetRequestDTO d195)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d195);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving RM unit contract info takes RmUnitContractInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_CONTRACT_INFO:
                                if (dataContentObject is RmUnitContractInfoSetRequestDTO d196)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d196);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Rolling back an install cancel takes
                            // RollbackInstallCancelRmUnitInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_ROLLBACK_INSTALL_CANCEL_RM_UNITINFO:
                                if (dataContentObject is RollbackInstallCancelRmUnitInfoSetRequestDTO d197)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d197);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Rolling back a dispose cancel takes
                            // RollbackDisposeCancelRmUnitInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_ROLLBACK_DISPOSE_CANCEL_RM_UNITINFO:
                                if (dataContentObject is RollbackDisposeCancelRmUnitInfoSetRequestDTO d198)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d198);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The comm charge trend takes CommChargeTrendRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_COMM_CHARGE_TREND:
                                if (dataContentObject is CommChargeTrendRequestDTO d199)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d199);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The comm charge changes read takes CommChargeChangesRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_COMM_CHARGE_CHANGES:
                                if (dataContentObject is CommChargeChangesRequestDTO d200)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d200);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // SET_COMM_CHARGE_LIST and SET_COMM_CHARGE_APPROVAL both accept
                            // CommChargeSetRequestDTO, so one object can produce either message.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_COMM_CHARGE_LIST:
                                if (dataContentObject is CommChargeSetRequestDTO d201)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d201);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // This uses the same class as the charge list set above; only the
                            // action type distinguishes the approval message.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_COMM_CHARGE_APPROVAL:
                                if (dataContentObject is CommChargeSetRequestDTO d202)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d202);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The RM unit upload info list takes RmUnitUploadInfoListRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_UPLOAD_INFO_LIST:
                                if (dataContentObject is RmUnitUploadInfoListRequestDTO d203)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d203);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The RM unit upload file takes RmUnitUploadFileRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_UPLOAD_FILE:
                                if (dataContentObject is RmUnitUploadFileRequestDTO d204)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d204);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving RM unit upload info takes RmUnitUploadInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_UPLOAD_INFO:
                                if (dataContentObject is RmUnitUploadInfoSetRequestDTO d205)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d205);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving RM unit info takes RmUnitInfoSetRequestDTO, a class apart
                            // from the upload info Set class.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_RM_UNIT_INFO:
                                if (dataContentObject is RmUnitInfoSetRequestDTO d206)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d206);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The RM unit upload row info takes RmUnitUploadRowInfoListRequestDTO.
                            case DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_RM_UNIT_UPLOAD_ROW_INFO:
                                if (dataContentObject is RmUnitUploadRowInfoListRequestDTO d207)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d207);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter unit asset status takes
                            // MeterUnitAssetStatusListRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METERUNIT_ASSET_STATUS:
                                if (dataContentObject is MeterUnitAssetStatusListRequestDTO d208)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d208);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Meter unit registration and export management takes
                            // MeterUnitRegistAndExportManagementSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METERUNIT_REGIST_AND_EXPORT_MANAGEMENT:
                                if (dataContentObject is MeterUnitRegistAndExportManagementSetRequestDTO d209)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d209);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The export half-year type read takes
                            // MeterUnitExportHalfYearTypeRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METERUNIT_EXPORT_HALFYEAR_TYPE:
                                if (dataContentObject is MeterUnitExportHalfYearTypeRequestDTO d210)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d210);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The export-possible read takes MeterUnitExportPossibleRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METERUNIT_EXPORT_POSSIBLE:
                                if (dataContentObject is MeterUnitExportPossibleRequestDTO d211)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d211);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter job list by suyongga takes
                            // MeterJobListBySuyonggaRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_BY_SUYONGGA:
                                if (dataContentObject is MeterJobListBySuyonggaRequestDTO d212)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d212);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter job list by project reuses
                            // ProjectSuyonggaMngPerProjectRequestDTO, the class of the install
                            // per-project management read.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_BY_PROJECT:
                                if (dataContentObject is ProjectSuyonggaMngPerProjectRequestDTO d213)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d213);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_BY_EXCEL_UPLOAD:
                                if (dataContentObject is MeterJobListExcelUploadSetRequestDTO d214)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d214);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter job registration management status takes
                            // MeterJobRegistMngStatusRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_REGIST_MNG_STATUS:
                                if (dataContentObject is MeterJobRegistMngStatusRequestDTO d215)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d215);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The workers registration status action, spelled GEGIST as it stands,
                            // takes MeterJobWorkersRegistStatusRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_WORKERS_GEGIST_STATUS:
                                if (dataContentObject is MeterJobWorkersRegistStatusRequestDTO d216)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d216);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Registering meter job workers takes
                            // MeterJobRegistWorkersSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_REGIST_WORKERS:
                                if (dataContentObject is MeterJobRegistWorkersSetRequestDTO d217)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d217);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter job list for de-registration takes
                            // MeterJobListForDeRegistRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_FOR_DE_REGIST:
                                if (dataContentObject is MeterJobListForDeRegistRequestDTO d218)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d218);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // De-registering meter job workers takes
                            // MeterJobDeRegistWorkersSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_DE_REGIST_WORKERS:
                                if (dataContentObject is MeterJobDeRegistWorkersSetRequestDTO d219)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d219);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter job result history takes MeterJobResultHisListRequestDTO.
                            // The _NEW action below needs MeterJobResultHisListNewRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_RESULT_HIS_LIST:
                                if (dataContentObject is MeterJobResultHisListRequestDTO d220)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d220);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The _NEW result history takes MeterJobResultHisListNewRequestDTO;
                            // the older list DTO is rejected here unless it derives from this
                            // class.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_RESULT_HIS_LIST_NEW:
                                if (dataContentObject is MeterJobResultHisListNewRequestDTO d240)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d240);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving meter job info takes MeterJobInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_INFO:
                                if (dataContentObject is MeterJobInfoSetRequestDTO d237)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d237);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Meter job approval takes MeterJobApprovalSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_APPROVAL:
                                if (dataContentObject is MeterJobApprovalSetRequestDTO d238)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d238);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter job info read matches MeterJobInfoDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_INFO:
                                if (dataContentObject is MeterJobInfoDetailRequestDTO d239)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d239);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter job freezing history list takes
                            // MeterJobFreezingHisListRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_FREEZING_HIS_LIST:
                                if (dataContentObject is MeterJobFreezingHisListRequestDTO d221)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d221);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;
                            // Meter job status per worker takes
                            // MeterJobStatusPerWorkersListRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_STATUS_PER_WORKERS:
                                if (dataContentObject is MeterJobStatusPerWorkersListRequestDTO d234)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d234);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // This dashboard action's enum name has no METER segment. It takes
                            // MeterJobCompanyInstallProgressGisDashboardRequestDTO, not the
                            // install management dashboard class.
                            case DtoActionType.SMARTMETERING_ASSET_MANAGEMENT_GET_INSTALL_PROGRESS_GIS_DASHBOARD:
                                if (dataContentObject is MeterJobCompanyInstallProgressGisDashboardRequestDTO d235)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d235);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter asset install progress trend takes
                            // MeterJobCompanyInstallProgressTrendRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_INSTALL_PROGRESS_TREND:
                                if (dataContentObject is MeterJobCompanyInstallProgressTrendRequestDTO d236)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d236);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The freezing history report action, spelled PREEZING as it stands,
                            // takes MeterJobFreezingHisReportRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_PREEZING_HIS_REPORT:
                                if (dataContentObject is MeterJobFreezingHisReportRequestDTO d241)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d241);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Moving meter job targets between workers takes
                            // MeterJobWorkerCopySetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_TARGET_MANAGEMENT_BETWEEN_WORKERS:
                                if (dataContentObject is MeterJobWorkerCopySetRequestDTO d244)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d244);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter job overview takes MeterJobOverviewRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_OVERVIEW:
                                if (dataContentObject is MeterJobOverviewRequestDTO d222)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d222);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Remaining meter durability takes MeterRemainingDurabilityRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_REMAINING_DURABILITY:
                                if (dataContentObject is MeterRemainingDurabilityRequestDTO d223)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d223);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter asset completion image history takes
                            // MeterJobGetHisCompletionImgListRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_HIS_COMPLETION_IMAGE_LIST:
                                if (dataContentObject is MeterJobGetHisCompletionImgListRequestDTO d242)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d242);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // A single meter asset completion image takes
                            // MeterJobGetCompletionImgRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_COMPLETION_IMAGE:
                                if (dataContentObject is MeterJobGetCompletionImgRequestDTO d243)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d243);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The change job request list takes ChangeJobReqListRequestDTO. Its
                            // SET and approval actions follow.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_CHANGE_JOB_REQUEST_MANAGEMENT:
                                if (dataContentObject is ChangeJobReqListRequestDTO d245)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d245);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Submitting a change job takes ChangeJobReqListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_CHANGE_JOB:
                                if (dataContentObject is ChangeJobReqListSetRequestDTO d246)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d246);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Approving or rejecting change jobs takes
                            // ChangeJobApprovalRejectListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_CHANGE_JOB_APPROVAL_REJECT:
                                if (dataContentObject is ChangeJobApprovalRejectListSetRequestDTO d247)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d247);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter asset replace list upload takes
                            // MeterRepaceListUploadListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_REPLACE_LIST_UPLOAD:
                                if (dataContentObject is MeterRepaceListUploadListSetRequestDTO d248)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d248);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The meter asset upload history takes
                            // MeterRepaceListUploadHisListRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_REPLACE_LIST_UPLOAD_HISTORY:
                                if (dataContentObject is MeterRepaceListUploadHisListRequestDTO d249)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d249);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The suyongga link list takes SuyonggaLinkListRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_SUYONGGA_LINK_LIST:
                                if (dataContentObject is SuyonggaLinkListRequestDTO d250)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d250);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The suyongga link history takes HisSuyonggaLinkListRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_HIS_SUYONGGA_LINK_LIST:
                                if (dataContentObject is HisSuyonggaLinkListRequestDTO d251)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d251);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Linking a suyongga takes SuyonggaLinkSetRequestDTO, and unlinking in
                            // the next case takes its own class.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_LINK:
                                if (dataContentObject is SuyonggaLinkSetRequestDTO d252)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d252);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;
                            // Unlinking a suyongga takes SuyonggaDeLinkSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_DE_LINK:
                                if (dataContentObject is SuyonggaDeLinkSetRequestDTO d253)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d253);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The suyongga re-registration history takes
                            // SuyonggaReRegistHisListRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_SUYONGGA_RE_REGIST_HIS_LIST:
                                if (dataContentObject is SuyonggaReRegistHisListRequestDTO d254)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d254);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The re-registration read takes SuyonggaReRegistRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_SUYONGGA_RE_REGIST:
                                if (dataContentObject is SuyonggaReRegistRequestDTO d255)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d255);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving a re-registration takes SuyonggaReRegistSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_RE_REGIST:
                                if (dataContentObject is SuyonggaReRegistSetRequestDTO d256)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d256);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Re-registration approval takes
                            // SuyonggaReRegistApprovalSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_RE_REGIST_APPROVAL:
                                if (dataContentObject is SuyonggaReRegistApprovalSetRequestDTO d257)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d257);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Changing the re-registration notice date takes
                            // SuyonggaReRegistModNotiDateSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_RE_REGIST_MOD_NOTIDATE:
                                if (dataContentObject is SuyonggaReRegistModNotiDateSetRequestDTO d258)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d258);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The equipment job history takes
                            // MeterEquipJobResultHisListRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_EQUIP_JOB_HIS_LIST:
                                if (dataContentObject is MeterEquipJobResultHisListRequestDTO d259)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d259);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving an equipment job takes MeterEquipJobSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_EQUIP_JOB:
                                if (dataContentObject is MeterEquipJobSetRequestDTO d260)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d260);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Changing a meter job takes ChangeMeterJobSetRequestDTO, which is
                            // separate from ChangeJobReqListSetRequestDTO.
                            case DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_CHANGE_METER_JOB:
                                if (dataContentObject is ChangeMeterJobSetRequestDTO d261)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d261);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The CONFIG user list takes UserListRequestDTO. The SETTINGS user
                            // list wants UserInfoListRequestDTO.
                            case DtoActionType.SMARTMETERING_CONFIG_GET_USER_LIST:
                                if (dataContentObject is UserListRequestDTO d262)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d262);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving menu favorites takes MenuUserFavoritesSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_MENU_USER_FAVORITES:
                                if (dataContentObject is MenuUserFavoritesSetRequestDTO d263)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d263);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The authority list takes AuthorityListRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_AUTHORITY_LIST:
                                if (dataContentObject is AuthorityListRequestDTO d264)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d264);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Authority activation takes AuthorityActivationSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_AUTHORITY_ACTIVATION:
                                if (dataContentObject is AuthorityActivationSetRequestDTO d265)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d265);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The authority duplicate check takes AuthorityDuplicateRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_AUTHORITY_DUPLICATE:
                                if (dataContentObject is AuthorityDuplicateRequestDTO d266)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d266);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The authority info read takes AuthorityInfoRequestDTO, and the next
                            // case takes its Set class.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_AUTHORITY_INFO:
                                if (dataContentObject is AuthorityInfoRequestDTO d267)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d267);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving authority info takes AuthorityInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_AUTHORITY_INFO:
                                if (dataContentObject is AuthorityInfoSetRequestDTO d268)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d268);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The SETTINGS user list takes UserInfoListRequestDTO, not the CONFIG
                            // UserListRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_USER_LIST:
                                if (dataContentObject is UserInfoListRequestDTO d269)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d269);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // User activation takes UserActivationSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_USER_ACTIVATION:
                                if (dataContentObject is UserActivationSetRequestDTO d270)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d270);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The user duplicate check takes UserDuplicateRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_USER_DUPLICATE:
                                if (dataContentObject is UserDuplicateRequestDTO d271)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d271);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The user info read takes UserInfoRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_USER_INFO:
                                if (dataContentObject is UserInfoRequestDTO d272)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d272);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving user info takes UserInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_USER_INFO:
                                if (dataContentObject is UserInfoSetRequestDTO d273)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d273);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Changing a user's effective life takes
                            // UserChangeEffectiveLifeSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_USER_CHANGE_EFFECTIVE_LIFE:
                                if (dataContentObject is UserChangeEffectiveLifeSetRequestDTO d274)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d274);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Changing a user's password takes UserChangePasswordSetRequestDTO.
                            // Like every payload, it is written in full into DataContent.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_USER_CHANGE_PASSWORD:
                                if (dataContentObject is UserChangePasswordSetRequestDTO d275)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d275);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The SETTINGS division list takes DivisionInfoListRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_DIVISION_LIST:
                                if (dataContentObject is DivisionInfoListRequestDTO d276)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d276);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Division activation takes DivisionActivationSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_DIVISION_ACTIVATION:
                                if (dataContentObject is DivisionActivationSetRequestDTO d277)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d277);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The division info read takes DivisionInfoRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_DIVISION_INFO:
                                if (dataContentObject is DivisionInfoRequestDTO d278)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d278);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving division info takes DivisionInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_DIVISION_INFO:
                                if (dataContentObject is DivisionInfoSetRequestDTO d279)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d279);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The division info status takes DivisionInfoStatusRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_DIVISION_INFO_STATUS:
                                if (dataContentObject is DivisionInfoStatusRequestDTO d280)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d280);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The SETTINGS company list takes CompanyInfoListRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_LIST:
                                if (dataContentObject is CompanyInfoListRequestDTO d281)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d281);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Company activation takes CompanyActivationSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_ACTIVATION:
                                if (dataContentObject is CompanyActivationSetRequestDTO d282)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d282);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The company info read takes CompanyInfoRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_INFO:
                                if (dataContentObject is CompanyInfoRequestDTO d283)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d283);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving company info takes CompanyInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_INFO:
                                if (dataContentObject is CompanyInfoSetRequestDTO d284)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d284);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The SETTINGS company type list takes CompanyTypeListRequestDTO, not
                            // the COMMON CompanyTypeRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_TYPE_LIST:
                                if (dataContentObject is CompanyTypeListRequestDTO d285)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d285);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Deleting a company type takes CompanyTypeDeleteSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_TYPE_DELETE:
                                if (dataContentObject is CompanyTypeDeleteSetRequestDTO d286)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d286);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The single company type read matches CompanyTypeDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_TYPE:
                                if (dataContentObject is CompanyTypeDetailRequestDTO d287)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d287);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving a company type takes CompanyTypeSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_TYPE:
                                if (dataContentObject is CompanyTypeSetRequestDTO d288)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d288);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The SETTINGS common code list takes CommonCodeInfoListRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_COMMON_CODE_INFO_LIST:
                                if (dataContentObject is CommonCodeInfoListRequestDTO d289)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d289);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Deleting common codes takes CommonCodeInfoDeleteSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_COMMON_CODE_INFO_DELETE:
                                if (dataContentObject is CommonCodeInfoDeleteSetRequestDTO d290)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d290);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The common code info read matches CommonCodeInfoDetailRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_COMMON_CODE_INFO:
                                if (dataContentObject is CommonCodeInfoDetailRequestDTO d291)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d291);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Saving common code info takes CommonCodeInfoSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_COMMON_CODE_INFO:
                                if (dataContentObject is CommonCodeInfoSetRequestDTO d292)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d292);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The license status read takes LicenseStatusRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_GET_LICENSE_STATUS:
                                if (dataContentObject is LicenseStatusRequestDTO d293)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d293);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The license upload takes LicenseUploadSetRequestDTO.
                            case DtoActionType.SMARTMETERING_SETTINGS_SET_LICENSE_UPLOAD:
                                if (dataContentObject is LicenseUploadSetRequestDTO d294)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d294);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The mobile administrative district check takes
                            // AdministrativeDistrictCheckRequestDTO.
                            case DtoActionType.SMARTMETERING_MOBILE_COMMON_GET_IS_ADMINISTRATIVE_DISTRICT:
                                if (dataContentObject is AdministrativeDistrictCheckRequestDTO d295)
                                {
                                    dataArray = Util.JsonSerializeToBytes(d295);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Logout reads and type-checks nothing from the content object. With
                            // DtoDataType.NONE, this inner switch is not reached at all.
                            case DtoActionType.COMMON_USER_LOGOUT:
                                break;

                            // No request DTO is named for this action: the project-company maps
                            // to save go in the generic set request (SetType, AllSuccess,
                            // ContainsData, DataList).
                            case DtoActionType.SMARTMETERING_MAINTENANCE_SET_PROJECT_MAINTENANCE_LIST:
                                // The type argument must match exactly. A SetRequestBaseDTO over
                                // any element type other than HisProjectCompanyMap fails, because
                                // class type arguments in C# carry no variance; a class derived
                                // from SetRequestBaseDTO<HisProjectCompanyMap> still passes.
                                if (dataContentObject is SetRequestBaseDTO<HisProjectCompanyMap> dProjectMaintenanceSet)
                                {
                                    dataArray = Util.JsonSerializeToBytes(dProjectMaintenanceSet);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // The AS status SNS alarm registration target takes
                            // AsStatusSnsAlarmRegistrationTargetRequestDTO. Its position after the
                            // generic case does not matter, since the labels are distinct
                            // constants.
                            case DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM_REGISTRATION_TARGET:
                                if (dataContentObject is AsStatusSnsAlarmRegistrationTargetRequestDTO dAsStatusSnsAlarmRegistrationTarget)
                                {
                                    dataArray = Util.JsonSerializeToBytes(dAsStatusSnsAlarmRegistrationTarget);
                                }
                                else
                                {
                                    throw new ArgumentException($"dataContentObject type mismatch: dataContentObject is of type {dataContentObject.GetType()}");
                                }
                                break;

                            // Any action without its own case lands here and is serialized with no
                            // class check. Example: an unlisted action given a
                            // LoginRequestDtoMessage writes that message directly, without the
                            // ToDtoType step the login case applies.
                            default:
                                // The null guard at the top ensures that content reaching this
                                // branch under JSON is not null.
                                dataArray = Util.JsonSerializeToBytes(dataContentObject);
                                break;
                        }

                        // Runs after every inner case that did not throw, so the default branch
                        // and typed matches alike must yield bytes that pass CheckArray.
                        CheckArray(dataArray);
                        break;
                    case DtoDataType.RAW:
                        CheckArray(dataArray);
                        break;
                    // PLAIN performs no serialization and no check, so DataContent ends up null
                    // and any content object passed is ignored.
                    case DtoDataType.PLAIN:
                        break;
                    // NONE and any other data type without a label land here. With NONE, content
                    // may be null, and the message is returned with DataContent null.
                    default:
                        break;
                }

                // This is reached only after every check above has passed. For NONE, PLAIN or any
                // unlisted data type it stores null, because only the JSON branch fills dataArray.
                dataPart.DataContent = dataArray;

                // Returned only on the success path; header, action, data type and payload all
                // arrive in this one object.
                return messageObject;
            }
            catch (Exception e)
            {
                // Logs the runtime type, message and stack trace joined by CR LF at ERROR.
                // Failures of the null guard or CheckArray therefore appear twice, once as WARN
                // and once here; a type mismatch appears only here.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                // Any message built up to the failure point is discarded.
                return null;
            }

            // This is a local function, so the JSON and RAW branches share one
            // rule. Its parameter has the same name as the outer local and receives the same
            // reference. It is only ever called inside the try above, so its exception is handled
            // like the others.
            void CheckArray(byte[] dataArray)
            {
                // IsNullOrEmpty is an extension on byte[], since arrays have no such member.
                // Whatever it flags, including the null left by a branch that assigned nothing,
                // ends in the throw below.
                if (dataArray.IsNullOrEmpty())
                {
                    // The text comes from the Res resource class in FensaTia.Localization, not
                    // from a literal. It is stored in the shared _logStr field like the top
                    // guard's message.
                    _logStr = $"dataContent array is {Res.common_NullOrEmptyValue}";
                    LogUtil.AddLog(_logStr, LogType.WARN);
                    // nameof gives "dataArray", the local function's parameter name. The exception
                    // leaves CheckArray and is taken by MakeMessage's catch, so the caller sees
                    // null.
                    throw new ArgumentNullException(nameof(dataArray), _logStr);
                }
            }
        }
        #endregion
    }
}
