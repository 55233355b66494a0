/*
 * Holds the UI text strings, grouped into main, message and other sections, in one shared instance
 * that is shaped for XmlSerializer. The root maps to a UiData element whose Main, Messages and Etc
 * children fill the three section objects, and each string property maps by default to a child
 * element of the same name, so the AppTitle element under Main ends up in
 * Instance.VmMainUiText.AppTitle. Views can bind through Instance, and replacing a whole section
 * or a single string goes through SetProperty.
 */
using FensaTia;
using System.Xml.Serialization;

namespace NorveVio;

[XmlRoot("UiData")]
public class ViewModelUiText : ViewModelBase
{
    /// <summary>
    /// Lazy creates the instance on the first read of Instance, and in its default mode only one
    /// thread runs the factory even when several read it at once.
    /// </summary>
    private static readonly Lazy<ViewModelUiText> _instance = new(() => new ViewModelUiText());

    /// <summary>
    /// The private constructor leaves Instance as the only way for other code to obtain this
    /// object.
    /// </summary>
    private ViewModelUiText()
    {
        // Prevent instantiation
    }

    public static ViewModelUiText Instance => _instance.Value;

    /// <summary>
    /// Each section starts as an empty object, so a binding path such as VmMainUiText.AppTitle does
    /// not meet a null section before any text is loaded.
    /// </summary>
    private ViewModelUiTextMain _vmMainUiText = new ViewModelUiTextMain();

    /// <summary>
    /// XmlElement fixes the element name as Main, so the XML name stays independent of the property
    /// name and renaming the property does not change the file format.
    /// </summary>
    [XmlElement("Main")]
    public ViewModelUiTextMain VmMainUiText
    {
        get => _vmMainUiText;
        set => SetProperty(ref _vmMainUiText, value);
    }

    private ViewModelUiTextMessages _vmMainUiTextMessage = new ViewModelUiTextMessages();

    [XmlElement("Messages")]
    public ViewModelUiTextMessages VmMainUiTextMessage
    {
        get => _vmMainUiTextMessage;
        set => SetProperty(ref _vmMainUiTextMessage, value);
    }

    private ViewModelUiTextEtc _vmEtcUiText = new ViewModelUiTextEtc();

    [XmlElement("Etc")]
    public ViewModelUiTextEtc VmEtcUiText
    {
        get => _vmEtcUiText;
        set => SetProperty(ref _vmEtcUiText, value);
    }
}

public class ViewModelUiTextMain : ViewModelBase
{
    /// <summary>
    /// The string fields start null and stay null until assigned, so a text element missing from
    /// the XML leaves its property null.
    /// </summary>
    private string _appTitle;

    public string AppTitle
    {
        get => _appTitle;
        set => SetProperty(ref _appTitle, value);
    }

    private string _siteName;
    public string SiteName
    {
        get => _siteName;
        set => SetProperty(ref _siteName, value);
    }

    private string _stateTitle;
    public string StateTitle
    {
        get => _stateTitle;
        set => SetProperty(ref _stateTitle, value);
    }

    private string _days;
    public string Days
    {
        get => _days;
        set => SetProperty(ref _days, value);
    }

    private string _hours;
    public string Hours
    {
        get => _hours;
        set => SetProperty(ref _hours, value);
    }

    private string _minutes;
    public string Minutes
    {
        get => _minutes;
        set => SetProperty(ref _minutes, value);
    }

    private string _seconds;
    public string Seconds
    {
        get => _seconds;
        set => SetProperty(ref _seconds, value);
    }

    private string _setting;
    public string Setting
    {
        get => _setting;
        set => SetProperty(ref _setting, value);
    }


    private string _debug;

    public string Debug
    {
        get => _debug;
        set => SetProperty(ref _debug, value);
    }

    private string _menuTest;
    public string MenuTest
    {
        get => _menuTest;
        set => SetProperty(ref _menuTest, value);
    }

    private string _menuLogin;
    public string MenuLogin
    {
        get => _menuLogin;
        set => SetProperty(ref _menuLogin, value);
    }

    private string _exit;
    public string Exit
    {
        get => _exit;
        set => SetProperty(ref _exit, value);
    }

    private string _menuLogClear;
    public string MenuLogClear
    {
        get => _menuLogClear;
        set => SetProperty(ref _menuLogClear, value);
    }

    private string _log;

    public string Log
    {
        get => _log;
        set => SetProperty(ref _log, value);
    }

    private string _logType;

    /// <summary>
    /// Inside this class the name LogType refers to this string property, not to any type of the
    /// same name.
    /// </summary>
    public string LogType
    {
        get => _logType;
        set => SetProperty(ref _logType, value);
    }

    private string _logSrcType;

    public string LogSrcType
    {
        get => _logSrcType;
        set => SetProperty(ref _logSrcType, value);
    }

    private string _logMsg;

    public string LogMsg
    {
        get => _logMsg;
        set => SetProperty(ref _logMsg, value);
    }

    private string _logTimeStamp;

    public string LogTimeStamp
    {
        get => _logTimeStamp;
        set => SetProperty(ref _logTimeStamp, value);
    }

    private string _login;

    public string Login
    {
        get => _login;
        set => SetProperty(ref _login, value);
    }

    private string _logout;

    public string Logout
    {
        get => _logout;
        set => SetProperty(ref _logout, value);
    }

    private string _accessLevel;

    public string AccessLevel
    {
        get => _accessLevel;
        set => SetProperty(ref _accessLevel, value);
    }

    private string _password;

    public string Password
    {
        get => _password;
        set => SetProperty(ref _password, value);
    }

    private string _setPassword;

    public string SetPassword
    {
        get => _setPassword;
        set => SetProperty(ref _setPassword, value);
    }

    private string _newPassword;

    public string NewPassword
    {
        get => _newPassword;
        set => SetProperty(ref _newPassword, value);
    }

    private string _confirmPassword;

    public string ConfirmPassword
    {
        get => _confirmPassword;
        set => SetProperty(ref _confirmPassword, value);
    }

    private string _account;

    public string Account
    {
        get => _account;
        set => SetProperty(ref _account, value);
    }
}

/// <summary>
/// Message1 is the only message string, read from a Message1 element inside Messages.
/// </summary>
public class ViewModelUiTextMessages : ViewModelBase
{
    private string _message1;
    public string Message1
    {
        get => _message1;
        set => SetProperty(ref _message1, value);
    }
}

/// <summary>
/// Test is the only entry, read from a Test element inside Etc.
/// </summary>
public class ViewModelUiTextEtc : ViewModelBase
{
    private string _test;
    public string Test
    {
        get => _test;
        set => SetProperty(ref _test, value);
    }
}
