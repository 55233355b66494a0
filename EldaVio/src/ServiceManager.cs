/*
 * Provides one process-wide ServiceManager, created on first access, with setup, teardown, send
 * and receive methods for communication. Each method only writes INFO entries through LogUtil:
 * setup and teardown report true, SendMessage returns a new empty CommonDtoMessage, and
 * HandleMessageReceiving returns default(T). Each method catches any exception, logs its type,
 * message and stack trace as an ERROR, and reports failure as false, null or default instead of
 * throwing. No state is kept between calls, so nothing enforces calling setup before sending. The
 * awaits are on completed tasks, so the calls finish synchronously.
 */
using LanvoRix;
using System.Diagnostics;


namespace EldaVio;


public class ServiceManager
{
    /// <summary>
    /// By default, Lazy&lt;T&gt; runs the factory only once even when several threads read Instance
    /// first, so every caller gets the same object.
    /// </summary>
    private static readonly Lazy<ServiceManager> _instance =
        new Lazy<ServiceManager>(() => new ServiceManager());

    public static ServiceManager Instance => _instance.Value;

    /// <summary>
    /// The private constructor leaves Instance as the only way to obtain an object.
    /// </summary>
    private ServiceManager()
    {

    }

    public async Task<bool> CommunicationServiceSetup()
    {
        try
        {
            LogUtil.AddLog($"CommunicationServiceSetup", LogType.INFO, LogSrcType.PC);
            return true;
        }
        catch (Exception ex)
        {
            // The exception details are joined with CRLF line breaks, and the caller sees false
            // rather than the exception.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            return false;
        }
    }

    public async Task<bool> CommunicationServiceTearDown()
    {
        try
        {
            LogUtil.AddLog($"CommunicationServiceTearDown", LogType.INFO, LogSrcType.PC);
            return true;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            return false;
        }
    }

    public async Task<CommonDtoMessage> SendMessage(CommonDtoMessage commonDtoMessage)
    {
        try
        {
            LogUtil.AddLog($"SendMessage", LogType.INFO, LogSrcType.PC);

            LogUtil.AddLog($"Sending Dto Message", LogType.INFO, LogSrcType.PC);
            var sampleResponse = new CommonDtoMessage();
            // Task.FromResult returns an already completed task, so the await returns at once.
            return await Task.FromResult(sampleResponse);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            // Callers get null on failure and must check for it before using the response.
            return null;
        }
    }

    public async Task<T> HandleMessageReceiving<T>(CommonDtoMessage commonDtoMessage)
    {
        try
        {
            LogUtil.AddLog($"HandleMessageReceiving", LogType.INFO, LogSrcType.PC);
            // This is null for a reference type and the zero value for a value type, for example 0
            // for int.
            var sampleReceived = default(T);
            return await Task.FromResult(sampleReceived);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            return default(T);
        }
    }
}
