using System.Runtime.InteropServices; // DllImport 사용을 위해 필요

namespace FensaTia;

/// <summary>
/// USB 장치 연결/분리 알림을 수신하기 위한 시스템 이벤트 핸들링 클래스.
/// </summary>
public class USBNoti : IDisposable
{
    // --- Win32 API 구조체 및 메시지 정의 ---

    // Windows에서 장치 상태 변경 시 보내는 메시지 ID
    public const int WM_DEVICECHANGE = 0x0219; // 537 in decimal

    // 장치 이벤트 타입 (wParam에 들어오는 값)
    public const int DBT_DEVNODES_CHANGED = 0x0007; // 기기 변화 감지
    public const int DBT_QUERYCHANGECONFIG = 0x0017; // 설정 변경 요청
    public const int DBT_CONFIGCHANGED = 0x0018; // 설정 변경됨
    public const int DBT_CONFIGCHANGECANCELED = 0x0019; // 설정 변경 취소됨
    public const int DBT_DEVICEARRIVAL = 0x8000; // 장치 연결됨
    public const int DBT_DEVICEQUERYREMOVE = 0x8001; // 장치 제거 확인 요청
    public const int DBT_DEVICEQUERYREMOVEFAILED = 0x8002; // 장치 제거 실패
    public const int DBT_DEVICEREMOVEPENDING = 0x8003; // 장치 제거 대기 중
    public const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // 장치 제거됨
    public const int DBT_DEVICETYPESPECIFIC = 0x8005; // 장치 타입 특정 이벤트
    public const int DBT_CUSTOMEVENT = 0x8006; // 커스텀 이벤트
    public const int DBT_USERDEFINED = 0xFFFF; // 사용자 정의 메시지

    // 장치 타입 (dbcc_devicetype)
    public const int DBT_DEVTYP_OEM = 0x00000000;
    public const int DBT_DEVTUP_VOLUME = 0x00000002;
    public const int DBT_DEVTYP_PORT = 0x00000003;
    public const int DBT_DEVTYP_DEVICEINTERFACE = 0x00000005;
    public const int DBT_DEVTYP_HANDLE = 0x00000006;

    // Register 시 사용
    public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;

    [DllImport("user32.dll", SetLastError = true)]
    private static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, uint Flags);

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool UnregisterDeviceNotification(IntPtr Handle);

    /// <summary>
    /// Holds only the handles that registration returned. Each one must be passed to
    /// UnregisterDeviceNotification exactly once.
    /// </summary>
    private List<IntPtr> _notifications = new List<IntPtr>();

    /// <summary>
    /// Registers the window for WM_DEVICECHANGE notifications, once for each interface class GUID
    /// in GUID_DEVINTERFACE_LIST. The handle must be a live window handle, or every registration
    /// fails and the list stays empty.
    /// </summary>
    public USBNoti(IntPtr windowHandle)
    {
        // dbcc_size must equal the managed struct's marshalled size, or Windows rejects the
        // filter.
        DEV_BROADCAST_DEVICEINTERFACE deviceNotificationFilter = new DEV_BROADCAST_DEVICEINTERFACE
        {
            dbcc_size = DEV_BROADCAST_DEVICEINTERFACE.Size,
            dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE,
        };
        
        // One struct is reused for every GUID. Windows reads the filter only during the call, so
        // overwriting the GUID afterwards does not affect earlier registrations.
        foreach (var id in GUID_DEVINTERFACE_LIST)
        {
            deviceNotificationFilter.dbcc_classguid = id;
            unsafe
            {
                // The struct is a stack local, so the garbage collector never moves it. Its
                // address can be taken without a fixed block.
                IntPtr notify = (IntPtr)(&deviceNotificationFilter);
                IntPtr devNotification = RegisterDeviceNotification(windowHandle, notify, DEVICE_NOTIFY_WINDOW_HANDLE);

                // A zero handle means registration failed for that class. It is skipped rather
                // than thrown, so the other classes still register.
                if (devNotification != IntPtr.Zero)
                {
                    _notifications.Add(devNotification);
                }
            }
        }
    }

    /// <summary>
    /// Releases every handle collected in the constructor. GUIDs that failed to register were never
    /// stored, so nothing is owed for them.
    /// </summary>
    public void Dispose()
    {
        foreach (var notification in _notifications)
        {
            UnregisterDeviceNotification(notification);
        }
    }

    private Guid[] GUID_DEVINTERFACE_LIST = new Guid[]
    {
        new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED"), // USB_DEVICE (USB 디바이스)
        new Guid("86E0D1E0-8089-11D0-9CE4-08003E301F73"),
        new Guid("2C7089AA-2E0E-11D1-B114-00C04FC2AAE4"),
        new Guid("53F56307-B6BF-11D0-94F2-00A0C91EFB8B"), // Disk_CLASSS (Disk 디바이스)
        new Guid("4D1E55B2-F16F-11CF-88CB-001111000030"),
        new Guid("AD498944-762F-11D0-8DCB-00C04FC3358C"),
        new Guid("4D36E978-E325-11CE-BFC1-08002BE10318"),
        new Guid("97F76EF0-F883-11D0-AF1F-0000F800845C"),
        new Guid("811FC6A5-F728-11D0-A537-0000F8753ED1")
    };
}

/// <summary>
/// RegisterDeviceNotification 호출 시 사용할 구조체
/// </summary>
public struct DEV_BROADCAST_DEVICEINTERFACE
{
    /// <summary>
    /// Field order and types must match the Win32 layout, because the struct is passed by pointer.
    /// </summary>
    public int dbcc_size;
    public int dbcc_devicetype;
    public int dbcc_reserved;
    public Guid dbcc_classguid;
    /// <summary>
    /// A single char stands in for the variable-length name field. It is not used when building a
    /// filter.
    /// </summary>
    public char dbcc_name;
    /// <summary>
    /// Computed once from the marshalled layout, including any padding, and used as dbcc_size.
    /// </summary>
    public static readonly int Size = Marshal.SizeOf(typeof(DEV_BROADCAST_DEVICEINTERFACE));
}
