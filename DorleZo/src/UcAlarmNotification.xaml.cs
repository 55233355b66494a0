using LanvoRix;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DorleZo;
public partial class UcAlarmNotification : UserControl
{
    #region #X_001 ~ DependencyProperty - Brush
    /// <summary>
    /// 기본 배경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultBackgroundBrushProperty =
        DependencyProperty.Register(
            nameof(DefaultBackgroundBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.White
                )
            );
    /// <summary>
    /// 기본 배경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush DefaultBackgroundBrush
    {
        get { return (Brush)GetValue(DefaultBackgroundBrushProperty); }
        set { SetValue(DefaultBackgroundBrushProperty, value); }
    }



    /// <summary>
    /// 기본 테두리 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultBorderBrushProperty =
        DependencyProperty.Register(
            nameof(DefaultBorderBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.White
                )
            );
    /// <summary>
    /// 기본 테두리 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush DefaultBorderBrush
    {
        get { return (Brush)GetValue(DefaultBorderBrushProperty); }
        set { SetValue(DefaultBorderBrushProperty, value); }
    }




    /// <summary>
    /// 기본 제목 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultTitleForegroundBrushProperty =
        DependencyProperty.Register(
            nameof(DefaultTitleForegroundBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.Gray
                )
            );
    /// <summary>
    /// 기본 제목 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush DefaultTitleForegroundBrush
    {
        get { return (Brush)GetValue(DefaultTitleForegroundBrushProperty); }
        set { SetValue(DefaultTitleForegroundBrushProperty, value); }
    }



    /// <summary>
    /// 기본 값 배경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultValueBackgroundBrushProperty =
        DependencyProperty.Register(
            nameof(DefaultValueBackgroundBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.Black
                )
            );
    /// <summary>
    /// 기본 값 배경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush DefaultValueBackgroundBrush
    {
        get { return (Brush)GetValue(DefaultValueBackgroundBrushProperty); }
        set { SetValue(DefaultValueBackgroundBrushProperty, value); }
    }



    /// <summary>
    /// 기본 값 테두리 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultValueBorderBrushProperty =
        DependencyProperty.Register(
            nameof(DefaultValueBorderBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.DarkBlue
                )
            );
    /// <summary>
    /// 기본 값 테두리 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush DefaultValueBorderBrush
    {
        get { return (Brush)GetValue(DefaultValueBorderBrushProperty); }
        set { SetValue(DefaultValueBorderBrushProperty, value); }
    }



    /// <summary>
    /// 기본 값 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultValueForegroundBrushProperty =
        DependencyProperty.Register(
            nameof(DefaultValueForegroundBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.Blue
                )
            );
    /// <summary>
    /// 기본 값 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush DefaultValueForegroundBrush
    {
        get { return (Brush)GetValue(DefaultValueForegroundBrushProperty); }
        set { SetValue(DefaultValueForegroundBrushProperty, value); }
    }



    /// <summary>
    /// 변동 값 배경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty FluctuationValueBackgroundBrushProperty =
        DependencyProperty.Register(
            nameof(FluctuationValueBackgroundBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.Yellow
                )
            );
    /// <summary>
    /// 변동 값 배경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush FluctuationValueBackgroundBrush
    {
        get { return (Brush)GetValue(FluctuationValueBackgroundBrushProperty); }
        set { SetValue(FluctuationValueBackgroundBrushProperty, value); }
    }



    /// <summary>
    /// 변동 값 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty FluctuationValueForegroundBrushProperty =
        DependencyProperty.Register(
            nameof(FluctuationValueForegroundBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.Yellow
                )
            );
    /// <summary>
    /// 변동 값 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush FluctuationValueForegroundBrush
    {
        get { return (Brush)GetValue(FluctuationValueForegroundBrushProperty); }
        set { SetValue(FluctuationValueForegroundBrushProperty, value); }
    }



    /// <summary>
    /// 상승 변동 값 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty FluctuationValueUpForegroundBrushProperty =
        DependencyProperty.Register(
            nameof(FluctuationValueUpForegroundBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.Orange
                )
            );
    /// <summary>
    /// 상승 변동 값 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush FluctuationValueUpForegroundBrush
    {
        get { return (Brush)GetValue(FluctuationValueUpForegroundBrushProperty); }
        set { SetValue(FluctuationValueUpForegroundBrushProperty, value); }
    }



    /// <summary>
    /// 하락 변동 값 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty FluctuationValueDownForegroundBrushProperty =
        DependencyProperty.Register(
            nameof(FluctuationValueDownForegroundBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.DodgerBlue
                )
            );
    /// <summary>
    /// 하락 변동 값 전경 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush FluctuationValueDownForegroundBrush
    {
        get { return (Brush)GetValue(FluctuationValueDownForegroundBrushProperty); }
        set { SetValue(FluctuationValueDownForegroundBrushProperty, value); }
    }



    /// <summary>
    /// 기본 램프 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultLampBrushProperty =
        DependencyProperty.Register(
            nameof(DefaultLampBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.DarkGray
                )
            );
    /// <summary>
    /// 기본 램프 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush DefaultLampBrush
    {
        get { return (Brush)GetValue(DefaultLampBrushProperty); }
        set { SetValue(DefaultLampBrushProperty, value); }
    }



    /// <summary>
    /// 새 알림이 있을 때의 램프 색상을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultLampHasNewBrushProperty =
        DependencyProperty.Register(
            nameof(DefaultLampHasNewBrush),
            typeof(Brush),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                Brushes.Red
                )
            );
    /// <summary>
    /// 새 알림이 있을 때의 램프 색상을 설정하거나 가져옵니다.
    /// </summary>
    public Brush DefaultLampHasNewBrush
    {
        get { return (Brush)GetValue(DefaultLampHasNewBrushProperty); }
        set { SetValue(DefaultLampHasNewBrushProperty, value); }
    }
    #endregion ~ DependencyProperty - Brush



    /// <summary>
    /// 기본 테두리 두께를 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultBorderThicknessProperty =
        DependencyProperty.Register(
            nameof(DefaultBorderThickness),
            typeof(Thickness),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                new Thickness(1.0)
                )
            );
    /// <summary>
    /// 기본 테두리 두께를 설정하거나 가져옵니다.
    /// </summary>
    public Thickness DefaultBorderThickness
    {
        get { return (Thickness)GetValue(DefaultBorderThicknessProperty); }
        set { SetValue(DefaultBorderThicknessProperty, value); }
    }



    /// <summary>
    /// 기본 모서리 반경을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultCornerRadiusProperty =
        DependencyProperty.Register(
            nameof(DefaultCornerRadius),
            typeof(CornerRadius),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                new CornerRadius(0.0)
                )
            );
    /// <summary>
    /// 기본 모서리 반경을 설정하거나 가져옵니다.
    /// </summary>
    public CornerRadius DefaultCornerRadius
    {
        get { return (CornerRadius)GetValue(DefaultCornerRadiusProperty); }
        set { SetValue(DefaultCornerRadiusProperty, value); }
    }



    /// <summary>
    /// 기본 안쪽 모서리 반경을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty DefaultInnerCornerRadiusProperty =
        DependencyProperty.Register(
            nameof(DefaultInnerCornerRadius),
            typeof(CornerRadius),
            typeof(UcAlarmNotification),
            new FrameworkPropertyMetadata(
                new CornerRadius(0.0)
                )
            );
    /// <summary>
    /// 기본 안쪽 모서리 반경을 설정하거나 가져옵니다.
    /// </summary>
    public CornerRadius DefaultInnerCornerRadius
    {
        get { return (CornerRadius)GetValue(DefaultInnerCornerRadiusProperty); }
        set { SetValue(DefaultInnerCornerRadiusProperty, value); }
    }



    /// <summary>
    /// 제목을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty TitleProperty =
              DependencyProperty.Register(
                  nameof(Title),
                  typeof(string),
                  typeof(UcAlarmNotification),
                  new FrameworkPropertyMetadata(
                          "제목 영역"
                          )
                  );
    /// <summary>
    /// 제목을 설정하거나 가져옵니다.
    /// </summary>
    public string Title
    {
        get { return (string)GetValue(TitleProperty); }
        set { SetValue(TitleProperty, value); }
    }



    /// <summary>
    /// 값을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty ValueProperty =
              DependencyProperty.Register(
                  nameof(Value),
                  typeof(string),
                  typeof(UcAlarmNotification),
                  new FrameworkPropertyMetadata(
                          "값 영역"
                          )
                  );
    /// <summary>
    /// 값을 설정하거나 가져옵니다.
    /// </summary>
    public string Value
    {
        get { return (string)GetValue(ValueProperty); }
        set { SetValue(ValueProperty, value); }
    }



    /// <summary>
    /// 단위를 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty UnitProperty =
              DependencyProperty.Register(
                  nameof(Unit),
                  typeof(string),
                  typeof(UcAlarmNotification),
                  new FrameworkPropertyMetadata(
                          null
                          )
                  );
    /// <summary>
    /// 단위를 설정하거나 가져옵니다.
    /// </summary>
    public string Unit
    {
        get { return (string)GetValue(UnitProperty); }
        set { SetValue(UnitProperty, value); }
    }



    /// <summary>
    /// 새 알림 여부를 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty HasNewProperty =
              DependencyProperty.Register(
                  nameof(HasNew),
                  typeof(bool),
                  typeof(UcAlarmNotification),
                  new FrameworkPropertyMetadata(
                          false,
                          new PropertyChangedCallback(HasNewPropertyChanged)
                          )
                  );
    /// <summary>
    /// 새 알림 여부를 설정하거나 가져옵니다.
    /// </summary>
    public bool HasNew
    {
        get { return (bool)GetValue(HasNewProperty); }
        set { SetValue(HasNewProperty, value); }
    }
    /// <summary>
    /// 새 알림 여부가 변경되면
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void HasNewPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // The callback reads the instance and the new flag but changes no state. The lamp colour
        // switch for HasNew therefore has to come from the XAML bindings or triggers.
        UcAlarmNotification uc = (UcAlarmNotification)d;
        bool isHasNew = (bool)e.NewValue;
    }



    /// <summary>
    /// 변동 여부를 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty HasFluctuationProperty =
              DependencyProperty.Register(
                  nameof(HasFluctuation),
                  typeof(bool),
                  typeof(UcAlarmNotification),
                  new FrameworkPropertyMetadata(
                          false
                          )
                  );
    /// <summary>
    /// 변동 여부를 설정하거나 가져옵니다.
    /// </summary>
    public bool HasFluctuation
    {
        get { return (bool)GetValue(HasFluctuationProperty); }
        set { SetValue(HasFluctuationProperty, value); }
    }



    /// <summary>
    /// 변동 값을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty FluctuationValueProperty =
              DependencyProperty.Register(
                  nameof(FluctuationValue),
                  typeof(string),
                  typeof(UcAlarmNotification),
                  new FrameworkPropertyMetadata(
                          null
                          )
                  );
    /// <summary>
    /// 변동 값을 설정하거나 가져옵니다.
    /// </summary>
    public string FluctuationValue
    {
        get { return (string)GetValue(FluctuationValueProperty); }
        set { SetValue(FluctuationValueProperty, value); }
    }



    /// <summary>
    /// 변동 단위를 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty FluctuationUnitProperty =
              DependencyProperty.Register(
                  nameof(FluctuationUnit),
                  typeof(string),
                  typeof(UcAlarmNotification),
                  new FrameworkPropertyMetadata(
                          null
                          )
                  );
    /// <summary>
    /// 변동 단위를 설정하거나 가져옵니다.
    /// </summary>
    public string FluctuationUnit
    {
        get { return (string)GetValue(FluctuationUnitProperty); }
        set { SetValue(FluctuationUnitProperty, value); }
    }



    /// <summary>
    /// 상승여부 여부를 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty IsFluctuationUpProperty =
              DependencyProperty.Register(
                  nameof(IsFluctuationUp),
                  typeof(bool?),
                  typeof(UcAlarmNotification),
                  new FrameworkPropertyMetadata(
                          null
                          )
                  );
    /// <summary>
    /// 상승여부 여부를 설정하거나 가져옵니다.
    /// </summary>
    public bool? IsFluctuationUp
    {
        get { return (bool?)GetValue(IsFluctuationUpProperty); }
        set { SetValue(IsFluctuationUpProperty, value); }
    }



    public UcAlarmNotification()
    {
        // InitializeComponent builds the visual tree from the XAML. The brush, corner radius and
        // thickness properties keep their registered defaults until OnApplyTemplate runs, so
        // anything read before that point sees the metadata values (for example White background,
        // DarkBlue value border, Thickness 1.0).
        InitializeComponent();
    }



    /// <summary>
    /// UserControl이 로드된 후 발생
    /// </summary>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
    }



    /// <summary>
    /// UserControl이 언로드된 후 발생
    /// </summary>
    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
    }



    /// <summary>
    /// 템플릿이 자동으로 호출됨
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        #region X_001 ~ Default Brush
        // These assignments replace the registered defaults with theme resources each time the
        // template is applied, unless a local value or binding has been set on the property.
        // FindResource throws ResourceReferenceKeyNotFoundException when a key is missing, so
        // every key named here must be reachable from this control's resource lookup path, or
        // template application fails.
        SetDefaultFromResource<Brush>(DefaultBackgroundBrushProperty, "AlarmNoticeBackgroundBrush");
        SetDefaultFromResource<Brush>(DefaultBorderBrushProperty, "AlarmNoticeBorderBrush");

        SetDefaultFromResource<Brush>(DefaultTitleForegroundBrushProperty, "AlarmNoticeTitleForegroundBrush");

        SetDefaultFromResource<Brush>(DefaultValueBackgroundBrushProperty, "AlarmNoticeValueBackgroundBrush");
        SetDefaultFromResource<Brush>(DefaultValueBorderBrushProperty, "AlarmNoticeValueBorderBrush");
        SetDefaultFromResource<Brush>(DefaultValueForegroundBrushProperty, "AlarmNoticeValueForegroundBrush");

        // The four fluctuation brushes are loaded as separate resources. Up and down are kept
        // apart from the plain fluctuation foreground, so a theme can colour a rise and a fall
        // differently while a change of unknown direction uses the plain brush.
        SetDefaultFromResource<Brush>(FluctuationValueBackgroundBrushProperty, "AlarmNoticeValueFluctuationBackgroundBrush");
        SetDefaultFromResource<Brush>(FluctuationValueForegroundBrushProperty, "AlarmNoticeValueFluctuationForegroundBrush");
        SetDefaultFromResource<Brush>(FluctuationValueUpForegroundBrushProperty, "AlarmNoticeValueFluctuationUpForegroundBrush");
        SetDefaultFromResource<Brush>(FluctuationValueDownForegroundBrushProperty, "AlarmNoticeValueFluctuationDownForegroundBrush");

        // The lamp has two brushes, one for the idle state and one for when HasNew is true. The
        // choice between them is made in the XAML bindings, not in this class.
        SetDefaultFromResource<Brush>(DefaultLampBrushProperty, "AlarmNoticeLampBackgroundBrush");
        SetDefaultFromResource<Brush>(DefaultLampHasNewBrushProperty, "AlarmNoticeLampHasNewBackgroundBrush");
        #endregion ~ Default Brush

        #region X_001 ~ Default 
        // The casts to CornerRadius and Thickness are unboxing conversions. A resource with the
        // right key but a different type, such as a double, throws InvalidCastException here
        // instead of being converted.
        SetDefaultFromResource<CornerRadius>(DefaultCornerRadiusProperty, "DefaultAlarmNotificationCornerRadius");
        SetDefaultFromResource<CornerRadius>(DefaultInnerCornerRadiusProperty, "DefaultAlarmNotificationInnerCornerRadius");
        SetDefaultFromResource<Thickness>(DefaultBorderThicknessProperty, "DefaultAlarmNotificationBorderThickness");
        #endregion ~ Default 
    }

    /// <summary>
    /// Sets the property to the resource under <paramref name="key"/> unless a local value or
    /// binding has been set on it.
    /// </summary>
    private void SetDefaultFromResource<T>(DependencyProperty property, string key)
    {
        if (ReadLocalValue(property) == DependencyProperty.UnsetValue) SetValue(property, (T)FindResource(key));
    }
}
