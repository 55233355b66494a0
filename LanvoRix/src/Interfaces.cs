/*
 * Declares the contracts the program's services implement: authentication, login and logout,
 * key-lock check, config storage, encryption, notices and the DTO communication channel, plus
 * small traits for bookmarks, checking and selection. ICommonDtoCommunicationService extends
 * ICommunicationService, so a DTO sender also carries setup, teardown, status checks, the user ID
 * and the login token. Calls such as Authenticate, LogIn, SendMessage and channel setup return
 * Task. Config operations other than LoadConfig return a RunResult directly.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoRix
{
    /// <summary>
    /// overrideReturnValue defaults to null; IKeyLock and ILogInOut take the same optional nullable
    /// flag.
    /// </summary>
    public interface IAuthentication<T>
    {
        Task<DataQueryResult<T>> Authenticate(string authenticationCode, string authenticationHardwareUniqueCode, ProductCode productCode, bool? overrideReturnValue = null);
    }

    /// <summary>
    /// IsChecked has the same name and type as ICheckable.IsChecked, so one public property
    /// satisfies both interfaces in a class that implements them together.
    /// </summary>
    public interface IBookMark
    {
        int UserSeqenceID { get; set; }
        string BookmarkID { get; set; }
        bool IsBookmarked { get; set; }
        BookMarkStatus BookMarkStat { get; set; }
        string DisplayName { get; set; }
        string BookmarkType { get; set; }
        string BookmarkDesc { get; set; }
        string BookmarkMemo { get; set; }
        int BookmarkGroupID { get; set; }
        string BookmarkGroupName { get; set; }
        bool IsChecked { get; set; }
        string BookmarkSearchKeyword { get; set; }
    }

    /// <summary>
    /// All three methods default check to true, so a bare call passes true.
    /// </summary>
    public interface ICheckable
    {
        bool IsChecked { get; set; }
        void IsCheckChanged(bool check = true);
        void ApplyChangeUpward(bool check = true);
        void ApplyChangeDownward(bool check = true);
    }

    public interface ICommonDtoCommunicationService : ICommunicationService
    {
        CommonDtoMessage CommonDtoMessage { get; set; }
        CommonDtoHeader HeaderDto { get; set; }
        CommonDtoData DataDto { get; set; }
        /// <summary>
        /// MakeMessage and SendMessage take the same action type, DtoDataType and generic content
        /// object. MakeMessage returns a CommonDtoMessage, while SendMessage returns a task of
        /// DataQueryDtoResult.
        /// </summary>
        CommonDtoMessage MakeMessage<T>(DtoActionType apiType, DtoDataType dataType, T dataContentObject);
        /// <summary>
        /// isPortalAction and useServerDTO are both off by default; so is the cancel token (most
        /// callers pass none), which aborts a long send when given.
        /// </summary>
        Task<DataQueryDtoResult> SendMessage<T>(DtoActionType apiType, DtoDataType dataType, T dataContentObject, CancellationToken cancelToken = default, bool isPortalAction = false, bool useServerDTO = false);
        /// <summary>
        /// Takes a whole CommonDtoMessage and reports the outcome as a task of bool.
        /// </summary>
        Task<bool> HandleMessageReceiving(CommonDtoMessage commonDtoMessage);
    }

    public interface ICommunicationService
    {
        string UserID { get; set; }
        string LoginToken { get; set; }
        VersionInfo VersionInfo { get; set; }
        /// <summary>
        /// params object[] lets callers pass any number of server entries. With none, the method
        /// receives an empty array rather than null.
        /// </summary>
        Task<bool> CommunicationServiceSetup(params object[] serverInfoList);
        Task<bool> CommunicationServiceTearDown();
        /// <summary>
        /// Defaults to a 1000 ms period on channel 0 and returns a StateLevel rather than a bool.
        /// </summary>
        Task<StateLevel> CommunicationStatusCheck(int checkPeriodInMs = 1000, int channel = 0);
        bool ChangeServiceConnectionAddress(string url, bool asPortalService = false);
    }

    /// <summary>
    /// The class, new() constraint lets an implementation create a fresh T with new T(). LoadConfig
    /// returns the RunResult and the loaded object together as a tuple.
    /// </summary>
    public interface IConfig<T> where T : class, new()
    {
        RunResult CreateConfig(string path, T configObject);
        Task<(RunResult, T)> LoadConfig(string path);
        RunResult SaveConfig(string path, T configObject);
        RunResult DeleteConfig(string path);
        RunResult EncryptConfig(string path);
        RunResult DecryptConfig(string path);
        RunResult ConfigExist(string path);
        /// <summary>
        /// bool? gives three outcomes: true, false or null.
        /// </summary>
        bool? IsNewConfig(T configObject);
    }

    public interface IEncrypt
    {
        string Encrypt(string plainText);
        string Decrypt(string cipherText);
    }

    /// <summary>
    /// Returns, synchronously, a tuple of a presence flag and a DateTime. It takes the same
    /// optional override flag as the login and authentication calls.
    /// </summary>
    public interface IKeyLock
    {
        (bool, DateTime) IsKeyLockExists(bool? overrideReturnValue = null);
    }

    public interface ILogInOut
    {
        /// <summary>
        /// Unlike SendMessage, the cancel token here has no default and must be passed. LogOut's
        /// cleansData defaults to true.
        /// </summary>
        Task<DataQueryResult<LoginResultInfo>> LogIn(string userID, string password, string loginToken, CancellationToken cancelToken, bool? overrideReturnValue = null);
        RunResult LogOut(bool cleansData = true);
    }

    public interface INotice<T, TResult>
    {
        /// <summary>
        /// showMessagePopup defaults to false.
        /// </summary>
        Task<TResult> NoticeQuery(T queryItem, bool showMessagePopup = false);
    }

    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
