/*
 * Exposes an altitude reading, its display unit and an action command as dependency properties so
 * that they can take bindings, styles and animations. The constructor loads the XAML-defined
 * content only at run time, and the remaining handlers hand off to the base control.
 */
using LanvoRix;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo;
public partial class UcAltitudeAnnotation : UserControl
{
    #region X_002 ~ Dependency Properties 
    /// <summary>
    /// 고도를 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty AltitudeProperty =
              DependencyProperty.Register(
                  nameof(Altitude),
                  typeof(Double),
                  typeof(UcAltitudeAnnotation),
                  new FrameworkPropertyMetadata(
                          0.0
                          )
                  );
    /// <summary>
    /// 고도를 설정하거나 가져옵니다.
    /// </summary>
    public Double Altitude
    {
        get
        {
            // Reads the effective value from the property system, so a binding, style or local
            // value takes precedence over the registered 0.0 default.
            return (Double)GetValue(AltitudeProperty);
        }
        set
        {
            // SetValue stores a local value, which replaces any one-way binding that was set on
            // this property.
            SetValue(AltitudeProperty, value);
        }
    }


    /// <summary>
    /// 단위를 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty UnitProperty =
              DependencyProperty.Register(
                  nameof(Unit),
                  typeof(String),
                  typeof(UcAltitudeAnnotation),
                  new FrameworkPropertyMetadata(
                          "m"
                          )
                  );
    /// <summary>
    /// 단위를 설정하거나 가져옵니다.
    /// </summary>
    public String Unit
    {
        get
        {
            // Yields "m" until something sets the property; an explicitly set null stays null and
            // is not reset to "m".
            return (String)GetValue(UnitProperty);
        }
        set
        {
            SetValue(UnitProperty, value);
        }
    }





    /// <summary>
    /// 실행 명령을 설정하거나 가져옵니다.
    /// </summary>
    public static readonly DependencyProperty RunActionCommandProperty =
              DependencyProperty.Register(
                  nameof(RunActionCommand),
                  typeof(ICommand),
                  typeof(UcAltitudeAnnotation),
                  new FrameworkPropertyMetadata(
                          null
                          )
                  );
    /// <summary>
    /// 실행 명령을 설정하거나 가져옵니다.
    /// </summary>
    public ICommand RunActionCommand
    {
        get
        {
            // The registered default is null, so any code that executes this command has to handle
            // the case where nothing was bound.
            return (ICommand)GetValue(RunActionCommandProperty);
        }
        set
        {
            SetValue(RunActionCommandProperty, value);
        }
    }
    #endregion ~ Dependency Properties



    #region ~ Ctor
    public UcAltitudeAnnotation()
    {
        // UI를 사용할 수 없는 상태 (Blend with IsInDesignMode)
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            // Returning here skips InitializeComponent, so in a designer the XAML content is never
            // built and named elements stay unset.
            return;
        }

        InitializeComponent();
    }
    #endregion ~ Ctor



    #region ~ UserControl_Loaded
    /// <summary>
    /// UserControl이 로드된 후 발생
    /// </summary>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
    }
    #endregion ~ UserControl_Loaded



    #region ~ UserControl_Unloaded
    /// <summary>
    /// UserControl이 언로드된 후 발생
    /// </summary>
    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
    }
    #endregion ~ UserControl_Unloaded



    #region X_001 ~ OnMouseMove
    protected override void OnMouseMove(MouseEventArgs e)
    {
        // Passes the event to the base implementation so default mouse handling still runs.
        base.OnMouseMove(e);
    }
    #endregion  ~ OnMouseMove
}
