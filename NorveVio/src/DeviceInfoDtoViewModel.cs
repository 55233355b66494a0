/*
 * Holds one device record for binding: identifier, name, block, type code, serial number, data
 * linkage settings, spec, operating group, GIS and two location coordinate pairs, meter build date
 * and lifetime, location text, and two nullable numeric values. Each property's setter passes its
 * backing field, the new value and the property name to the inherited SetProperty. Only DeviceId
 * has a change flag, and it is a plain stored boolean. Unlike the company record, this class has
 * no copy methods, and its initialisation and load calls just forward to the base view model.
 */
using LanvoRix;
using FensaTia;
using System.Threading.Tasks;

namespace NorveVio;

public class DeviceInfoDtoViewModel : ServiceBaseViewModel
{
    public DeviceInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {
        // WhoAmI is a fixed label made of two literals.
        WhoAmI = "\uc7a5\ube44 \uc815\ubcf4 " + " DTO VM";
    }

    /// <summary>
    /// Backs the DeviceId property; DeviceId reads and writes this field.
    /// </summary>
    private int _dlockId;

    /// <summary>
    /// Only callers set and read this flag; assigning DeviceId does not touch it.
    /// </summary>
    private bool _isChangedByDeviceId;

    private string _deviceName;

    private int _blockId;

    /// <summary>
    /// Typed with CODE__DEVICE_TYPE, a different type from the DeviceType used by the company view
    /// model. Moving a value between the two DeviceType properties needs a conversion.
    /// </summary>
    private CODE__DEVICE_TYPE _deviceType;

    private string _deviceSerialNo;

    private int _dataLinkageType;

    private string _dataLinkageInfo;

    private string _deviceSpec;

    private int _deviceOperGrp;

    /// <summary>
    /// Like every double here, the GIS coordinates default to 0.0, so a real zero cannot be told
    /// apart from a value that was never set.
    /// </summary>
    private double _gisX;

    private double _gisY;

    /// <summary>
    /// Two separate X/Y pairs. Nothing in this class relates them to GisX and GisY or to each
    /// other.
    /// </summary>
    private double _locX1;

    private double _locY1;

    private double _locX2;

    private double _locY2;

    /// <summary>
    /// Kept as text; nothing here parses it or checks that it is a date.
    /// </summary>
    private string _meterBuildDate;

    private int _meterLifeTime;

    private string _location;

    /// <summary>
    /// Nullable, so for Usage and MainpipeDip a null stays distinct from 0, unlike the plain int
    /// fields above.
    /// </summary>
    private int? _usage;

    private int? _mainpipeDip;

    public int DeviceId
    {
        get
        {
            return _dlockId;
        }
        set
        {
            // The name handed to SetProperty is the property's, DeviceId, not the name of the
            // backing field.
            SetProperty(ref _dlockId, value, "DeviceId");
        }
    }

    public bool IsChangedByDeviceId
    {
        get
        {
            return _isChangedByDeviceId;
        }
        set
        {
            SetProperty(ref _isChangedByDeviceId, value, "IsChangedByDeviceId");
        }
    }

    public string DeviceName
    {
        get
        {
            return _deviceName;
        }
        set
        {
            SetProperty(ref _deviceName, value, "DeviceName");
        }
    }

    public int BlockId
    {
        get
        {
            return _blockId;
        }
        set
        {
            SetProperty(ref _blockId, value, "BlockId");
        }
    }

    public CODE__DEVICE_TYPE DeviceType
    {
        get
        {
            return _deviceType;
        }
        set
        {
            SetProperty(ref _deviceType, value, "DeviceType");
        }
    }

    public string DeviceSerialNo
    {
        get
        {
            return _deviceSerialNo;
        }
        set
        {
            SetProperty(ref _deviceSerialNo, value, "DeviceSerialNo");
        }
    }

    public int DataLinkageType
    {
        get
        {
            return _dataLinkageType;
        }
        set
        {
            SetProperty(ref _dataLinkageType, value, "DataLinkageType");
        }
    }

    public string DataLinkageInfo
    {
        get
        {
            return _dataLinkageInfo;
        }
        set
        {
            SetProperty(ref _dataLinkageInfo, value, "DataLinkageInfo");
        }
    }

    public string DeviceSpec
    {
        get
        {
            return _deviceSpec;
        }
        set
        {
            SetProperty(ref _deviceSpec, value, "DeviceSpec");
        }
    }

    public int DeviceOperGrp
    {
        get
        {
            return _deviceOperGrp;
        }
        set
        {
            SetProperty(ref _deviceOperGrp, value, "DeviceOperGrp");
        }
    }

    public double GisX
    {
        get
        {
            return _gisX;
        }
        set
        {
            SetProperty(ref _gisX, value, "GisX");
        }
    }

    public double GisY
    {
        get
        {
            return _gisY;
        }
        set
        {
            SetProperty(ref _gisY, value, "GisY");
        }
    }

    public double LocX1
    {
        get
        {
            return _locX1;
        }
        set
        {
            SetProperty(ref _locX1, value, "LocX1");
        }
    }

    public double LocY1
    {
        get
        {
            return _locY1;
        }
        set
        {
            SetProperty(ref _locY1, value, "LocY1");
        }
    }

    public double LocX2
    {
        get
        {
            return _locX2;
        }
        set
        {
            SetProperty(ref _locX2, value, "LocX2");
        }
    }

    public double LocY2
    {
        get
        {
            return _locY2;
        }
        set
        {
            SetProperty(ref _locY2, value, "LocY2");
        }
    }

    public string MeterBuildDate
    {
        get
        {
            return _meterBuildDate;
        }
        set
        {
            SetProperty(ref _meterBuildDate, value, "MeterBuildDate");
        }
    }

    public int MeterLifeTime
    {
        get
        {
            return _meterLifeTime;
        }
        set
        {
            SetProperty(ref _meterLifeTime, value, "MeterLifeTime");
        }
    }

    public string Location
    {
        get
        {
            return _location;
        }
        set
        {
            SetProperty(ref _location, value, "Location");
        }
    }

    public int? Usage
    {
        get
        {
            return _usage;
        }
        set
        {
            SetProperty(ref _usage, value, "Usage");
        }
    }

    public int? MainpipeDip
    {
        get
        {
            return _mainpipeDip;
        }
        set
        {
            SetProperty(ref _mainpipeDip, value, "MainpipeDip");
        }
    }

    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // Passes caller on explicitly, so the base sees the original caller name filled in by
        // CallerMemberName rather than this override.
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // Passes loadParam through unchanged and returns the base task.
        return base.LoadAsync(loadParam, caller);
    }
}
