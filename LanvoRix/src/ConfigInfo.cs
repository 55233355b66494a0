/*
 * Holds one configuration record in which most settings are kept as encrypted text. Each encrypted
 * value has a [JsonIgnore] plain property plus a public string companion ending in Encrypted, and
 * System.Text.Json writes and reads that companion. Setters turn the value into text (a fixed date
 * format, ToString, or JSON for collections), encrypt it through Util and store it in the
 * companion. Getters decrypt the companion on every read, parse it into a private backing field
 * and return that field. The field decides the result only while the companion is blank, so field
 * initializers act as defaults. ServerUpdateTime is the one setter with side effects: it clears
 * IsIntact and recomputes the expiry date.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LanvoRix;

/// <summary>
/// Besides the encrypted pairs, many members are plain auto-properties saved as they are. The
/// [JsonIgnore] ones among them, such as UseAuthenticationDisableLock, are never written and come
/// back as their initializer on each new instance.
/// </summary>
public class ConfigInfo : IEncrypt
{
    /// <summary>
    /// Backing fields for the encrypted properties below. Each one is refreshed from its companion
    /// string on every read, so assigning a field directly has no lasting effect once the companion
    /// is non-blank. Change values only through the property setter.
    /// </summary>
    private DateTime _configFileExpirationDate;
    private DateTime _serverUpdateTime;
    private bool _isAuthenticationCompleted;
    private bool _isUseKeyLock;
    private bool _isKeyLockExists;
    private string _authenticationCode;
    private string _authenticatioHardwareUniqueCode;
    private int _authenticationFailCount;
    private DateTime _authenticationLockReleaseTime;
    private AuthorityTarget _authorityTarget;
    private AuthorityType _authorityType;
    private bool _isPcShowPrivateInfo;
    private bool _isMobileShowPrivateInfo;
    private bool _isLoginCompleted;
    private int _loginFailCount;
    private DateTime _loginLockReleaseTime;
    /// <summary>
    /// This is a public field, not a property. System.Text.Json skips fields unless its options
    /// enable field handling, and nothing in this class encrypts it.
    /// </summary>
    public IEnumerable<MenuGroupItemInfo> MenuGroupList;

    /// <summary>
    /// Number of days added after the server update when ServerUpdateTime recomputes the expiry. It
    /// is stored in plain form, not encrypted.
    /// </summary>
    private int _configFileValidDayCount = 30;
    /// <summary>
    /// Starts true. The only place in this class that sets it to false is ServerUpdateTime, and the
    /// initializer matters only until IsIntactEncrypted is filled.
    /// </summary>
    private bool _isIntact = true;
    [JsonIgnore]
    public bool UseAuthenticationDisableLock { get; set; } = true;
    /// <summary>
    /// These defaults apply only while the matching Encrypted text is blank. A companion that
    /// decrypts to text int.TryParse rejects does not fall back here: the count becomes 0, not 5 or
    /// 60.
    /// </summary>
    private int _authenticationRetryChanceCount = 5;
    private int _authenticationDisableTimeSpan = 60;
    [JsonIgnore]
    public bool UseLoginDisableLock { get; set; } = true;
    private int _loginRetryChanceCount = 5;
    private int _loginDisableTimeSpan = 60;
    public MapProviderType MapProvider { get; set; } = MapProviderType.VWORLD;
    public MapType MapStyle { get; set; } = MapType.NORMAL;
    /// <summary>
    /// The collection expressions give empty sequences, so these three lists read as empty rather
    /// than null until their companions are set. The menu and server lists further down have no
    /// initializer and read as null.
    /// </summary>
    private IEnumerable<DataColumnType> _dataColumnTypeList = [];
    private IEnumerable<DataColumnType> _selectedDataColumnTypeList = [];
    private IEnumerable<DataColumnType> _fixedSelectedDataColumnTypeList = [];
    public bool ShowAllRefreshButton { get; set; } = true;

    /// <summary>
    /// Gives TechSupportContact a starting value. When System.Text.Json builds the object it calls
    /// this constructor first and then overwrites the property with any value present in the JSON.
    /// </summary>
    public ConfigInfo()
    {
        TechSupportContact = "070-0000-0000";
    }

    /// <summary>
    /// Changing the day count does not move an expiry that was already computed. Only a later
    /// change of ServerUpdateTime applies the new count.
    /// </summary>
    public int ConfigFileValidDayCount
    {
        get => _configFileValidDayCount;
        set
        {
            if (value != _configFileValidDayCount)
            {
                _configFileValidDayCount = value;
            }
        }
    }

    /// <summary>
    /// [JsonIgnore] keeps the plain date out of the JSON. Only ConfigFileExpirationDateEncrypted is
    /// saved, holding the date as yyyy-MM-dd HH:mm:ss, so fractions of a second are lost on a round
    /// trip.
    /// </summary>
    [JsonIgnore]
    public DateTime ConfigFileExpirationDate
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(ConfigFileExpirationDateEncrypted))
            {
                var value = Decrypt(ConfigFileExpirationDateEncrypted);
                LogUtil.AddLog($"_configFileExpirationDate\r\n{_configFileExpirationDate}");

                // TryParseExact always writes its out argument, so a failed parse leaves
                // _configFileExpirationDate at DateTime.MinValue. The null provider means the
                // current culture, which matches the ToString in the setter as long as the culture
                // stays the same.
                if (!(DateTime.TryParseExact(value, "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out _configFileExpirationDate)))
                {
                    LogUtil.AddLog($"Try Parse Failed: _configFileExpirationDate\r\n{_configFileExpirationDate}");
                }
            }
            return _configFileExpirationDate;
        }
        set
        {
            if (_configFileExpirationDate != value)
            {
                _configFileExpirationDate = value;
            }
            // The companion is rewritten on every set, even when the value is equal, so after any
            // set the stored text is what later reads return.
            ConfigFileExpirationDateEncrypted = Encrypt(_configFileExpirationDate.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
    /// <summary>
    /// This is the persisted form of the expiry. Deserialization assigns it directly, and that is
    /// how a loaded file's date reaches the getter above.
    /// </summary>
    public string ConfigFileExpirationDateEncrypted { get; set; }
    public DateTime LoadTime { get; set; }
    public DateTime SaveTime { get; set; }
    public DateTime ServerUpdateTime
    {
        get => _serverUpdateTime;
        set
        {
            // Setting the same time again does nothing, so neither IsIntact nor the expiry is
            // touched.
            if (_serverUpdateTime != value)
            {
                _serverUpdateTime = value;
                // MinValue, the default of an unset DateTime, does not clear IsIntact. Moving the
                // time back to MinValue does not restore IsIntact either.
                if (_serverUpdateTime != DateTime.MinValue)
                {
                    IsIntact = false;
                } 
                // With the default count of 30, the offsets add up to 32 days after the update: 2
                // days before StartOfDay is applied and 30 after. This also runs when the new time
                // is MinValue, and it writes through the encrypting setter of
                // ConfigFileExpirationDate.
                ConfigFileExpirationDate = _serverUpdateTime.AddDays(2).StartOfDay().AddDays(_configFileValidDayCount);
            }
        }
    }
    public DateTime ExitTime { get; set; }
    public string FilePath { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }

    /// <summary>
    /// The getter decrypts IsIntactEncrypted and parses it with bool.TryParse. That accepts the
    /// True or False text from bool.ToString in any letter case. Text it rejects makes the getter
    /// return false, not the true initializer.
    /// </summary>
    [JsonIgnore]
    public bool IsIntact
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(IsIntactEncrypted))
            {
                bool.TryParse(Decrypt(IsIntactEncrypted), out _isIntact);
            }
            return _isIntact;
        }
        set
        {
            if (_isIntact != value)
            {
                _isIntact = value;
            }
            IsIntactEncrypted = Encrypt(_isIntact.ToString());
        }
    }
    public string IsIntactEncrypted { get; set; }

    /// <summary>
    /// Same encrypted bool pattern as IsIntact. Before the companion is set, it reads false because
    /// the field has no initializer.
    /// </summary>
    [JsonIgnore]
    public bool IsAuthenticationCompleted
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(IsAuthenticationCompletedEncrypted))
            {
                bool.TryParse(Decrypt(IsAuthenticationCompletedEncrypted), out _isAuthenticationCompleted);
            }
            return _isAuthenticationCompleted;
        }
        set
        {
            if (_isAuthenticationCompleted != value)
            {
                _isAuthenticationCompleted = value;
            }
            IsAuthenticationCompletedEncrypted = Encrypt(_isAuthenticationCompleted.ToString());
        }
    }
    public string IsAuthenticationCompletedEncrypted { get; set; }

    /// <summary>
    /// Encrypted bool like the ones above. Both key lock flags read false until their companions
    /// are written.
    /// </summary>
    [JsonIgnore]
    public bool IsUseKeyLock
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(IsUseKeyLockEncrypted))
            {
                bool.TryParse(Decrypt(IsUseKeyLockEncrypted), out _isUseKeyLock);
            }
            return _isUseKeyLock;
        }
        set
        {
            if (_isUseKeyLock != value)
            {
                _isUseKeyLock = value;
            }
            IsUseKeyLockEncrypted = Encrypt(_isUseKeyLock.ToString());
        }
    }
    public string IsUseKeyLockEncrypted { get; set; }

    [JsonIgnore]
    public bool IsKeyLockExists
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(IsKeyLockExistsEncrypted))
            {
                bool.TryParse(Decrypt(IsKeyLockExistsEncrypted), out _isKeyLockExists);
            }
            return _isKeyLockExists;
        }
        set
        {
            if (_isKeyLockExists != value)
            {
                _isKeyLockExists = value;
            }
            IsKeyLockExistsEncrypted = Encrypt(_isKeyLockExists.ToString());
        }
    }
    public string IsKeyLockExistsEncrypted { get; set; }

    /// <summary>
    /// TimeSpan.ToString writes the invariant c format, for example 00:05:00 for the five-minute
    /// default, and TimeSpan.TryParse reads that back. Text it cannot parse gives TimeSpan.Zero
    /// instead of the default.
    /// </summary>
    [JsonIgnore]
    public TimeSpan KeyLockCheckTimePeriod
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(KeyLockCheckTimePeriodnEncrypted))
            {
                var value = Decrypt(KeyLockCheckTimePeriodnEncrypted);
                LogUtil.AddLog("_keyLockCheckTimePeriod\r\n" + value);
                TimeSpan.TryParse(value, out _keyLockCheckTimePeriod);
            }
            return _keyLockCheckTimePeriod;
        }
        set
        {
            if (_keyLockCheckTimePeriod != value)
            {
                _keyLockCheckTimePeriod = value;
            }
            KeyLockCheckTimePeriodnEncrypted = Encrypt(_keyLockCheckTimePeriod.ToString());
        }
    }
    /// <summary>
    /// The property name is the JSON key this value is saved under. Renaming it, spelling included,
    /// means files saved earlier no longer fill it and the getter falls back to the field.
    /// </summary>
    public string KeyLockCheckTimePeriodnEncrypted { get; set; }
    /// <summary>
    /// Declared after its property, but field initializers run before the constructor body
    /// regardless of position, so the five-minute default still applies.
    /// </summary>
    private TimeSpan _keyLockCheckTimePeriod = TimeSpan.FromMinutes(5.0); 


    /// <summary>
    /// Stored as a raw string with no parsing: the getter returns whatever Decrypt returns. The
    /// field keeps its last value while the companion is blank.
    /// </summary>
    [JsonIgnore]
    public string AuthenticationCode
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AuthenticationCodeEncrypted))
            {
                _authenticationCode = Decrypt(AuthenticationCodeEncrypted);
                LogUtil.AddLog("_authenticationCode loaded");
            }
            return _authenticationCode;
        }
        set
        {
            if (_authenticationCode != value)
            {
                _authenticationCode = value;
            }
            AuthenticationCodeEncrypted = Encrypt(_authenticationCode);
        }
    }
    public string AuthenticationCodeEncrypted { get; set; }

    /// <summary>
    /// Same raw-string pattern as AuthenticationCode, kept in its own companion.
    /// </summary>
    [JsonIgnore]
    public string AuthenticatioHardwareUniqueCode
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AuthenticatioHardwareUniqueCodeEncrypted))
            {
                _authenticatioHardwareUniqueCode = Decrypt(AuthenticatioHardwareUniqueCodeEncrypted);
                LogUtil.AddLog("_authenticatioHardwareUniqueCode\r\n" + _authenticatioHardwareUniqueCode);
            }
            return _authenticatioHardwareUniqueCode;
        }
        set
        {
            if (_authenticatioHardwareUniqueCode != value)
            {
                _authenticatioHardwareUniqueCode = value;
            }
            AuthenticatioHardwareUniqueCodeEncrypted = Encrypt(_authenticatioHardwareUniqueCode);
        }
    }
    public string AuthenticatioHardwareUniqueCodeEncrypted { get; set; }

    /// <summary>
    /// Int values go through ToString and int.TryParse, both in the current culture. Text that does
    /// not parse turns the count into 0 rather than the default 5.
    /// </summary>
    [JsonIgnore]
    public int AuthenticationRetryChanceCount
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AuthenticationRetryChanceCountEncrypted))
            {
                var value = Decrypt(AuthenticationRetryChanceCountEncrypted);
                LogUtil.AddLog("_authenticationRetryChanceCount\r\n" + value);
                int.TryParse(value, out _authenticationRetryChanceCount);
            }
            return _authenticationRetryChanceCount;
        }
        set
        {
            if (_authenticationRetryChanceCount != value)
            {
                _authenticationRetryChanceCount = value;
            }
            AuthenticationRetryChanceCountEncrypted = Encrypt(_authenticationRetryChanceCount.ToString());
        }
    }
    public string AuthenticationRetryChanceCountEncrypted { get; set; }

    /// <summary>
    /// A plain int whose unit is set by the code that reads it. The default is 60, and a parse
    /// failure gives 0.
    /// </summary>
    [JsonIgnore]
    public int AuthenticationDisableTimeSpan
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AuthenticationDisableTimeSpanEncrypted))
            {
                var value = Decrypt(AuthenticationDisableTimeSpanEncrypted);
                LogUtil.AddLog("_authenticationDisableTimeSpan\r\n" + value);
                int.TryParse(value, out _authenticationDisableTimeSpan);
            }
            return _authenticationDisableTimeSpan;
        }
        set
        {
            if (_authenticationDisableTimeSpan != value)
            {
                _authenticationDisableTimeSpan = value;
            }
            AuthenticationDisableTimeSpanEncrypted = Encrypt(_authenticationDisableTimeSpan.ToString());
        }
    }
    public string AuthenticationDisableTimeSpanEncrypted { get; set; }

    /// <summary>
    /// Saved as a plain DateTime, unlike AuthenticationLockReleaseTime below, which is encrypted.
    /// </summary>
    public DateTime AuthenticationFailTime { get; set; }

    /// <summary>
    /// Follows the encrypted int pattern but has no [JsonIgnore], so the plain value is also a JSON
    /// member. On load its setter rewrites AuthenticationFailCountEncrypted, and whichever of the
    /// two System.Text.Json assigns last decides what the getter returns.
    /// </summary>
    public int AuthenticationFailCount
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AuthenticationFailCountEncrypted))
            {
                var value = Decrypt(AuthenticationFailCountEncrypted);
                LogUtil.AddLog("_authenticationFailCount\r\n" + value);
                int.TryParse(value, out _authenticationFailCount);
            }
            return _authenticationFailCount;
        }
        set
        {
            if (_authenticationFailCount != value)
            {
                _authenticationFailCount = value;
            }
            AuthenticationFailCountEncrypted = Encrypt(_authenticationFailCount.ToString());
        }
    }
    public string AuthenticationFailCountEncrypted { get; set; }

    /// <summary>
    /// Uses the same yyyy-MM-dd HH:mm:ss text as the expiry date. A value that fails to parse reads
    /// back as DateTime.MinValue.
    /// </summary>
    [JsonIgnore]
    public DateTime AuthenticationLockReleaseTime
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AuthenticationLockReleaseTimeEncrypted))
            {
                var value = Decrypt(AuthenticationLockReleaseTimeEncrypted);
                LogUtil.AddLog("_authenticationLockReleaseTime\r\n" + value);
                DateTime.TryParseExact(value, "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out _authenticationLockReleaseTime);
            }
            return _authenticationLockReleaseTime;
        }
        set
        {
            if (_authenticationLockReleaseTime != value)
            {
                _authenticationLockReleaseTime = value;
            }
            AuthenticationLockReleaseTimeEncrypted = Encrypt(_authenticationLockReleaseTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
    public string AuthenticationLockReleaseTimeEncrypted { get; set; }

    public string AuthenticationGuideMessage { get; set; }
    public IEnumerable<string> AuthenticationGuideMessageHighlightKeyword { get; set; }
    public UserItemInfo UserInfo { get; set; }
    public ServerCode LastServerCode { get; set; }


    /// <summary>
    /// Enums are saved by member name through ToString and read with Enum.TryParse, which also
    /// accepts numeric text. If a member is renamed, files saved before the rename fail to parse
    /// and read as the enum's zero value.
    /// </summary>
    [JsonIgnore]
    public AuthorityTarget AuthorityTarget
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AuthorityTargetEncrypted))
            {
                var value = Decrypt(AuthorityTargetEncrypted);
                LogUtil.AddLog("_authorityTarget\r\n" + value);
                Enum.TryParse(value, out _authorityTarget);
            }
            return _authorityTarget;
        }
        set
        {
            if (_authorityTarget != value)
            {
                _authorityTarget = value;
            }
            AuthorityTargetEncrypted = Encrypt(_authorityTarget.ToString());
        }
    }
    public string AuthorityTargetEncrypted { get; set; }

    /// <summary>
    /// Same name-based enum round trip as AuthorityTarget, with its own companion.
    /// </summary>
    [JsonIgnore]
    public AuthorityType AuthorityType
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AuthorityTypeEncrypted))
            {
                var value = Decrypt(AuthorityTypeEncrypted);
                LogUtil.AddLog("_authorityType\r\n" + value);
                Enum.TryParse(value, out _authorityType);
            }
            return _authorityType;
        }
        set
        {
            if (_authorityType != value)
            {
                _authorityType = value;
            }
            AuthorityTypeEncrypted = Encrypt(_authorityType.ToString());
        }
    }
    public string AuthorityTypeEncrypted { get; set; }

    /// <summary>
    /// The PC and mobile private-info flags are separate encrypted bools. Each reads false until
    /// its own companion is set.
    /// </summary>
    [JsonIgnore]
    public bool IsPcShowPrivateInfo
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(IsPcShowPrivateInfoEncrypted))
            {
                bool.TryParse(Decrypt(IsPcShowPrivateInfoEncrypted), out _isPcShowPrivateInfo);
            }
            return _isPcShowPrivateInfo;
        }
        set
        {
            if (_isPcShowPrivateInfo != value)
            {
                _isPcShowPrivateInfo = value;
            }
            IsPcShowPrivateInfoEncrypted = Encrypt(_isPcShowPrivateInfo.ToString());
        }
    }
    public string IsPcShowPrivateInfoEncrypted { get; set; }

    [JsonIgnore]
    public bool IsMobileShowPrivateInfo
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(IsMobileShowPrivateInfoEncrypted))
            {
                bool.TryParse(Decrypt(IsMobileShowPrivateInfoEncrypted), out _isMobileShowPrivateInfo);
            }
            return _isMobileShowPrivateInfo;
        }
        set
        {
            if (_isMobileShowPrivateInfo != value)
            {
                _isMobileShowPrivateInfo = value;
            }
            IsMobileShowPrivateInfoEncrypted = Encrypt(_isMobileShowPrivateInfo.ToString());
        }
    }
    public string IsMobileShowPrivateInfoEncrypted { get; set; }


    /// <summary>
    /// Unlike the authentication flag, this is a plain field-backed property with no encryption.
    /// Its setter only assigns.
    /// </summary>
    public bool IsLoginCompleted
    {
        get => _isLoginCompleted;
        set
        {
            if (value != _isLoginCompleted)
            {
                _isLoginCompleted = value;
            }
        }
    }

    /// <summary>
    /// The login lock settings mirror the authentication ones: encrypted int and date pairs with
    /// defaults of 5 and 60, plus a plain LoginFailTime.
    /// </summary>
    [JsonIgnore]
    public int LoginRetryChanceCount
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(LoginRetryChanceCountEncrypted))
            {
                var value = Decrypt(LoginRetryChanceCountEncrypted);
                LogUtil.AddLog("_loginRetryChanceCount\r\n" + value);
                int.TryParse(value, out _loginRetryChanceCount);
            }
            return _loginRetryChanceCount;
        }
        set
        {
            if (_loginRetryChanceCount != value)
            {
                _loginRetryChanceCount = value;
            }
            LoginRetryChanceCountEncrypted = Encrypt(_loginRetryChanceCount.ToString());
        }
    }
    public string LoginRetryChanceCountEncrypted { get; set; }

    [JsonIgnore]
    public int LoginDisableTimeSpan
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(LoginDisableTimeSpanEncrypted))
            {
                var value = Decrypt(LoginDisableTimeSpanEncrypted);
                LogUtil.AddLog("_loginDisableTimeSpan\r\n" + value);
                int.TryParse(value, out _loginDisableTimeSpan);
            }
            return _loginDisableTimeSpan;
        }
        set
        {
            if (_loginDisableTimeSpan != value)
            {
                _loginDisableTimeSpan = value;
            }
            LoginDisableTimeSpanEncrypted = Encrypt(_loginDisableTimeSpan.ToString());
        }
    }
    public string LoginDisableTimeSpanEncrypted { get; set; }

    public DateTime LoginFailTime { get; set; }

    /// <summary>
    /// Like AuthenticationFailCount, this also appears in the JSON in plain form. The last of the
    /// two members assigned during load decides the stored value.
    /// </summary>
    public int LoginFailCount
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(LoginFailCountEncrypted))
            {
                var value = Decrypt(LoginFailCountEncrypted);
                LogUtil.AddLog("_loginFailCount\r\n" + value);
                int.TryParse(value, out _loginFailCount);
            }
            return _loginFailCount;
        }
        set
        {
            if (_loginFailCount != value)
            {
                _loginFailCount = value;
            }
            LoginFailCountEncrypted = Encrypt(_loginFailCount.ToString());
        }
    }
    public string LoginFailCountEncrypted { get; set; }

    [JsonIgnore]
    public DateTime LoginLockReleaseTime
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(LoginLockReleaseTimeEncrypted))
            {
                var value = Decrypt(LoginLockReleaseTimeEncrypted);
                LogUtil.AddLog("_loginLockReleaseTime\r\n" + value);
                DateTime.TryParseExact(value, "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out _loginLockReleaseTime);
            }
            return _loginLockReleaseTime;
        }
        set
        {
            if (_loginLockReleaseTime != value)
            {
                _loginLockReleaseTime = value;
            }
            LoginLockReleaseTimeEncrypted = Encrypt(_loginLockReleaseTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
    public string LoginLockReleaseTimeEncrypted { get; set; }

    public string LoginGuideMessage { get; set; }
    public string LoginToken { get; set; }

    /// <summary>
    /// Collections are stored as encrypted JSON text. Each read deserializes afresh into _menuList,
    /// so changes made inside a collection returned earlier never reach MenuListEncrypted. Assign
    /// the whole collection back to store them. The != in the setter compares references only.
    /// </summary>
    public IEnumerable<MenuItemInfo<MenuType>> MenuList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(MenuListEncrypted))
            {
                var value = Decrypt(MenuListEncrypted);
                LogUtil.AddLog("_menuList\r\n" + value);
                _menuList = JsonDeSerialize<IEnumerable<MenuItemInfo<MenuType>>>(value);
            }
            return _menuList;
        }
        set
        {
            if (_menuList != value)
            {
                _menuList = value;
            }
            // The text is built from the field after assignment, so setting the same instance
            // again still re-serializes its current contents.
            var data = JsonSerialize(_menuList);
            LogUtil.AddLog("_menuList\r\n" + data);
            MenuListEncrypted = Encrypt(data);
            LogUtil.AddLog("MenuListEncrypted\r\n" + MenuListEncrypted);
        }
    }
    public string MenuListEncrypted { get; set; }
    /// <summary>
    /// Like the other collection caches, this starts null, so MenuList reads null until a list is
    /// set or loaded.
    /// </summary>
    private IEnumerable<MenuItemInfo<MenuType>> _menuList;


    /// <summary>
    /// Same JSON-then-encrypt pattern as MenuList, with MenuType as the type argument and its own
    /// companion.
    /// </summary>
    public IEnumerable<MenuItemInfo<MenuType>> BookmarkMenuList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(BookmarkMenuListEncrypted))
            {
                var value = Decrypt(BookmarkMenuListEncrypted);
                LogUtil.AddLog("_bookmarkMenuList\r\n" + value);
                _bookmarkMenuList = JsonDeSerialize<IEnumerable<MenuItemInfo<MenuType>>>(value);
            }
            return _bookmarkMenuList;
        }
        set
        {
            if (_bookmarkMenuList != value)
            {
                _bookmarkMenuList = value;
            }
            var data = JsonSerialize(_bookmarkMenuList);
            LogUtil.AddLog("_bookmarkMenuList\r\n" + data);
            BookmarkMenuListEncrypted = Encrypt(data);
            LogUtil.AddLog("BookmarkMenuListEncrypted\r\n" + BookmarkMenuListEncrypted);
        }
    }
    public string BookmarkMenuListEncrypted { get; set; }
    private IEnumerable<MenuItemInfo<MenuType>> _bookmarkMenuList;

    /// <summary>
    /// Mobile menus use MenuTypeMobile as the type argument, so their JSON is read back with that
    /// type. PC and mobile lists are stored in separate companions.
    /// </summary>
    public IEnumerable<MenuItemInfo<MenuTypeMobile>> MenuByMobileList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(MenuByMobileListEncrypted))
            {
                var value = Decrypt(MenuByMobileListEncrypted);
                LogUtil.AddLog("_menuByMobileList\r\n" + value);
                _menuByMobileList = JsonDeSerialize<IEnumerable<MenuItemInfo<MenuTypeMobile>>>(value);
            }
            return _menuByMobileList;
        }
        set
        {
            if (_menuByMobileList != value)
            {
                _menuByMobileList = value;
            }
            var data = JsonSerialize(_menuByMobileList);
            LogUtil.AddLog("_menuByMobileList\r\n" + data);
            MenuByMobileListEncrypted = Encrypt(data);
            LogUtil.AddLog("MenuByMobileListEncrypted\r\n" + MenuByMobileListEncrypted);
        }
    }
    public string MenuByMobileListEncrypted { get; set; }
    private IEnumerable<MenuItemInfo<MenuTypeMobile>> _menuByMobileList;

    public IEnumerable<MenuItemInfo<MenuTypeMobile>> BookmarkMenuByMobileList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(BookmarkMenuByMobileListEncrypted))
            {
                var value = Decrypt(BookmarkMenuByMobileListEncrypted);
                LogUtil.AddLog("_bookmarkMenuByMobileList\r\n" + value);
                _bookmarkMenuByMobileList = JsonDeSerialize<IEnumerable<MenuItemInfo<MenuTypeMobile>>>(value);
            }
            return _bookmarkMenuByMobileList;
        }
        set
        {
            if (_bookmarkMenuByMobileList != value)
            {
                _bookmarkMenuByMobileList = value;
            }
            var data = JsonSerialize(_bookmarkMenuByMobileList);
            LogUtil.AddLog("_bookmarkMenuByMobileList\r\n" + data);
            BookmarkMenuByMobileListEncrypted = Encrypt(data);
            LogUtil.AddLog("BookmarkMenuByMobileListEncrypted\r\n" + BookmarkMenuByMobileListEncrypted);
        }
    }
    public string BookmarkMenuByMobileListEncrypted { get; set; }
    private IEnumerable<MenuItemInfo<MenuTypeMobile>> _bookmarkMenuByMobileList;


    /// <summary>
    /// Starts as the empty sequence from its initializer. A loaded companion replaces it with
    /// whatever the stored JSON deserializes to.
    /// </summary>
    public IEnumerable<DataColumnType> DataColumnTypeList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(DataColumnTypeListEncrypted))
            {
                var value = Decrypt(DataColumnTypeListEncrypted);
                LogUtil.AddLog("_dataColumnTypeList\r\n" + value);
                _dataColumnTypeList = JsonDeSerialize<IEnumerable<DataColumnType>>(value);
            }
            return _dataColumnTypeList;
        }
        set
        {
            if (_dataColumnTypeList != value)
            {
                _dataColumnTypeList = value;
            }
            var data = JsonSerialize(_dataColumnTypeList);
            LogUtil.AddLog("_dataColumnTypeList\r\n" + data);
            DataColumnTypeListEncrypted = Encrypt(data);
            LogUtil.AddLog("DataColumnTypeListEncrypted\r\n" + DataColumnTypeListEncrypted);
        }
    }
    public string DataColumnTypeListEncrypted { get; set; }

    /// <summary>
    /// The selected and fixed-selected column lists keep separate companions, and nothing in this
    /// class keeps them consistent with DataColumnTypeList.
    /// </summary>
    public IEnumerable<DataColumnType> SelectedDataColumnTypeList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(SelectedDataColumnTypeListEncrypted))
            {
                var value = Decrypt(SelectedDataColumnTypeListEncrypted);
                LogUtil.AddLog("_selectedDataColumnTypeList\r\n" + value);
                _selectedDataColumnTypeList = JsonDeSerialize<IEnumerable<DataColumnType>>(value);
            }
            return _selectedDataColumnTypeList;
        }
        set
        {
            if (_selectedDataColumnTypeList != value)
            {
                _selectedDataColumnTypeList = value;
            }
            var data = JsonSerialize(_selectedDataColumnTypeList);
            LogUtil.AddLog("_selectedDataColumnTypeList\r\n" + data);
            SelectedDataColumnTypeListEncrypted = Encrypt(data);
            LogUtil.AddLog("SelectedDataColumnTypeListEncrypted\r\n" + SelectedDataColumnTypeListEncrypted);
        }
    }
    public string SelectedDataColumnTypeListEncrypted { get; set; }

    public IEnumerable<DataColumnType> FixedSelectedDataColumnTypeList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(FixedSelectedDataColumnTypeListEncrypted))
            {
                var value = Decrypt(FixedSelectedDataColumnTypeListEncrypted);
                LogUtil.AddLog("_fixedSelectedDataColumnTypeList\r\n" + value);
                _fixedSelectedDataColumnTypeList = JsonDeSerialize<IEnumerable<DataColumnType>>(value);
            }
            return _fixedSelectedDataColumnTypeList;
        }
        set
        {
            if (_fixedSelectedDataColumnTypeList != value)
            {
                _fixedSelectedDataColumnTypeList = value;
            }
            var data = JsonSerialize(_fixedSelectedDataColumnTypeList);
            LogUtil.AddLog("_fixedSelectedDataColumnTypeList\r\n" + data);
            FixedSelectedDataColumnTypeListEncrypted = Encrypt(data);
            LogUtil.AddLog("FixedSelectedDataColumnTypeListEncrypted\r\n" + FixedSelectedDataColumnTypeListEncrypted);
        }
    }
    public string FixedSelectedDataColumnTypeListEncrypted { get; set; }


    public ProductCode ProductCode { get; set; }
    public string ProductName { get; set; }
    public VersionInfo ProductVersion { get; set; }
    public bool UseCustomProductName { get; set; }
    public string CustomerLogoImageFilePath { get; set; }
    public string CustomProductNameImageFilePath { get; set; }

    /// <summary>
    /// The server lists are [JsonIgnore], unlike the menu lists, so only their encrypted JSON
    /// companions are saved.
    /// </summary>
    [JsonIgnore]
    public IEnumerable<string> AccessServerList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AccessServerListEncrypted))
            {
                var value = Decrypt(AccessServerListEncrypted);
                LogUtil.AddLog("_accessServerList\r\n" + value);
                _accessServerList = JsonDeSerialize<IEnumerable<string>>(value);
            }
            return _accessServerList;
        }
        set
        {
            if (_accessServerList != value)
            {
                _accessServerList = value;
            }
            var data = JsonSerialize(_accessServerList);
            LogUtil.AddLog("_accessServerList\r\n" + data);
            AccessServerListEncrypted = Encrypt(data);
            LogUtil.AddLog("AccessServerListEncrypted\r\n" + AccessServerListEncrypted);
        }
    }
    public string AccessServerListEncrypted { get; set; }
    private IEnumerable<string> _accessServerList;

    [JsonIgnore]
    public IEnumerable<string> GeoServerList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(GeoServerListEncrypted))
            {
                var value = Decrypt(GeoServerListEncrypted);
                LogUtil.AddLog("_geoServerList\r\n" + value);
                _geoServerList = JsonDeSerialize<IEnumerable<string>>(value);
            }
            return _geoServerList;
        }
        set
        {
            if (_geoServerList != value)
            {
                _geoServerList = value;
            }
            var data = JsonSerialize(_geoServerList);
            LogUtil.AddLog("_geoServerList\r\n" + data);
            GeoServerListEncrypted = Encrypt(data);
            LogUtil.AddLog("GeoServerListEncrypted\r\n" + GeoServerListEncrypted);
        }
    }
    public string GeoServerListEncrypted { get; set; }
    private IEnumerable<string> _geoServerList;

    public IEnumerable<bool> IsUseVpnList { get; set; }

    public bool IsUseVpn { get; set; }

    /// <summary>
    /// An encrypted JSON list like AccessServerList, with its own companion VpnServerListEncrypted
    /// and cache field _vpnServerList.
    /// </summary>
    [JsonIgnore]
    public IEnumerable<string> VpnServerList
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(VpnServerListEncrypted))
            {
                var value = Decrypt(VpnServerListEncrypted);
                LogUtil.AddLog("_geoServerList\r\n" + value);
                _vpnServerList = JsonDeSerialize<IEnumerable<string>>(value);
            }
            return _vpnServerList;
        }
        set
        {
            if (_vpnServerList != value)
            {
                _vpnServerList = value;
            }
            var data = JsonSerialize(_vpnServerList);
            LogUtil.AddLog("_geoServerList\r\n" + data);
            VpnServerListEncrypted = Encrypt(data);
            LogUtil.AddLog("VpnServerListEncrypted\r\n" + VpnServerListEncrypted);
        }
    }
    public string VpnServerListEncrypted { get; set; }
    private IEnumerable<string> _vpnServerList;

    public string VpnGuideMessage { get; set; }
    public string VpnLoginUrl { get; set; }
    public bool IsUseTechSupport { get; set; }
    public string TechSupportContact { get; set; }
    public string TechSupportAccessUrl { get; set; }
    public bool IsThemeMapSelected { get; set; }

    /// <summary>
    /// Every encrypted property goes through these two wrappers. Any change to Util.EncryptString
    /// or Util.DecryptString changes how all saved companions are written and read, and files saved
    /// earlier still need the matching Decrypt.
    /// </summary>
    public string Encrypt(string plainText) => Util.EncryptString(plainText);
    public string Decrypt(string cipherText) => Util.DecryptString(cipherText);
    /// <summary>
    /// Collections go through Util's JSON helpers rather than a local JsonSerializer call, so the
    /// serializer options used for the list companions are decided in Util.
    /// </summary>
    protected string JsonSerialize<T>(T obj) => Util.JsonSerialize(obj);
    protected T JsonDeSerialize<T>(string jsonValue) => Util.JsonDeSerialize<T>(jsonValue);

    /// <summary>
    /// Reading ConfigFileExpirationDate here runs its getter, so building this text decrypts the
    /// companion and writes a log entry each time.
    /// </summary>
    public override string ToString()
        => $"Name: {Name} / ServerUpdateTime: {ServerUpdateTime} / " +
            $"SaveTime: {SaveTime} / ConfigFileExpirationDate: {ConfigFileExpirationDate} / FilePath: {FilePath}";
}
