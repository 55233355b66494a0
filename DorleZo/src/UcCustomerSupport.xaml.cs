using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo;

public partial class UcCustomerSupport : UserControl
{
    #region X_002 ~ Dependency Properties 
    /// <summary>
    /// 항목 간 간격 설정 혹은 가져오기
    /// </summary>
    public static readonly DependencyProperty SpacingProperty =
              DependencyProperty.Register(
                  nameof(Spacing),
                  typeof(Double),
                  typeof(UcCustomerSupport),
                  new FrameworkPropertyMetadata(
                          0.0
                          )
                  );
    /// <summary>
    /// 항목 간 간격 설정 혹은 가져오기
    /// </summary>
    public Double Spacing
    {
        get
        {
            return (Double)GetValue(SpacingProperty);
        }
        set
        {
            SetValue(SpacingProperty, value);
        }
    }





    /// <summary>
    /// 고객센터 전화번호 설정 혹은 가져오기
    /// </summary>
    public static readonly DependencyProperty ContactPhoneNumberProperty =
              DependencyProperty.Register(
                  nameof(ContactPhoneNumber),
                  typeof(String),
                  typeof(UcCustomerSupport),
                  new FrameworkPropertyMetadata(
                          "000-000-0000"
                          )
                  );
    /// <summary>
    /// 고객센터 전화번호 설정 혹은 가져오기
    /// </summary>
    public String ContactPhoneNumber
    {
        get
        {
            return (String)GetValue(ContactPhoneNumberProperty);
        }
        set
        {
            SetValue(ContactPhoneNumberProperty, value);
        }
    }





    /// <summary>
    /// 고객센터 전화번호 표시 여부 설정 혹은 가져오기
    /// </summary>
    public static readonly DependencyProperty IsVisibleContactPhoneNumberProperty =
              DependencyProperty.Register(
                  nameof(IsVisibleContactPhoneNumber),
                  typeof(Boolean),
                  typeof(UcCustomerSupport),
                  new FrameworkPropertyMetadata(
                          true
                          )
                  );
    /// <summary>
    /// 고객센터 전화번호 표시 여부 설정 혹은 가져오기
    /// </summary>
    public Boolean IsVisibleContactPhoneNumber
    {
        get
        {
            return (Boolean)GetValue(IsVisibleContactPhoneNumberProperty);
        }
        set
        {
            SetValue(IsVisibleContactPhoneNumberProperty, value);
        }
    }





    /// <summary>
    /// 카카오톡 문의 표시 여부 설정 혹은 가져오기
    /// </summary>
    public static readonly DependencyProperty IsVisibleKakaoTalkQueryProperty =
              DependencyProperty.Register(
                  nameof(IsVisibleKakaoTalkQuery),
                  typeof(Boolean),
                  typeof(UcCustomerSupport),
                  new FrameworkPropertyMetadata(
                          true
                          )
                  );
    /// <summary>
    /// 카카오톡 문의 표시 여부 설정 혹은 가져오기
    /// </summary>
    public Boolean IsVisibleKakaoTalkQuery
    {
        get
        {
            return (Boolean)GetValue(IsVisibleKakaoTalkQueryProperty);
        }
        set
        {
            SetValue(IsVisibleKakaoTalkQueryProperty, value);
        }
    }






    /// <summary>
    /// 캡처 문의 표시 여부 설정 혹은 가져오기
    /// </summary>
    public static readonly DependencyProperty IsVisibleCaptureQueryProperty =
              DependencyProperty.Register(
                  nameof(IsVisibleCaptureQuery),
                  typeof(Boolean),
                  typeof(UcCustomerSupport),
                  new FrameworkPropertyMetadata(
                          true
                          )
                  );
    /// <summary>
    /// 캡처 문의 표시 여부 설정 혹은 가져오기
    /// </summary>
    public Boolean IsVisibleCaptureQuery
    {
        get
        {
            return (Boolean)GetValue(IsVisibleCaptureQueryProperty);
        }
        set
        {
            SetValue(IsVisibleCaptureQueryProperty, value);
        }
    }








    /// <summary>
    /// 기술지원 문의 표시 여부 설정 혹은 가져오기
    /// </summary>
    public static readonly DependencyProperty IsVisibleTechSupportQueryProperty =
              DependencyProperty.Register(
                  nameof(IsVisibleTechSupportQuery),
                  typeof(Boolean),
                  typeof(UcCustomerSupport),
                  new FrameworkPropertyMetadata(
                          true
                          )
                  );
    /// <summary>
    /// 기술지원 문의 표시 여부 설정 혹은 가져오기
    /// </summary>
    public Boolean IsVisibleTechSupportQuery
    {
        get
        {
            return (Boolean)GetValue(IsVisibleTechSupportQueryProperty);
        }
        set
        {
            SetValue(IsVisibleTechSupportQueryProperty, value);
        }
    }






    /// <summary>
    /// 카카오톡 문의 명령 설정 혹은 가져오기
    /// </summary>
    public static readonly DependencyProperty KakaoTalkQueryCommandProperty =
              DependencyProperty.Register(
                  nameof(KakaoTalkQueryCommand),
                  typeof(ICommand),
                  typeof(UcCustomerSupport),
                  new FrameworkPropertyMetadata(
                          null
                          )
                  );
    /// <summary>
    /// 카카오톡 문의 명령 설정 혹은 가져오기
    /// </summary>
    public ICommand KakaoTalkQueryCommand
    {
        get
        {
            return (ICommand)GetValue(KakaoTalkQueryCommandProperty);
        }
        set
        {
            SetValue(KakaoTalkQueryCommandProperty, value);
        }
    }






    /// <summary>
    /// 캡처 문의 명령 설정 혹은 가져오기
    /// </summary>
    public static readonly DependencyProperty CaptureQueryCommandProperty =
              DependencyProperty.Register(
                  nameof(CaptureQueryCommand),
                  typeof(ICommand),
                  typeof(UcCustomerSupport),
                  new FrameworkPropertyMetadata(
                          null
                          )
                  );
    /// <summary>
    /// 캡처 문의 명령 설정 혹은 가져오기
    /// </summary>
    public ICommand CaptureQueryCommand
    {
        get
        {
            return (ICommand)GetValue(CaptureQueryCommandProperty);
        }
        set
        {
            SetValue(CaptureQueryCommandProperty, value);
        }
    }






    /// <summary>
    /// 기술지원 문의 명령 설정 혹은 가져오기
    /// </summary>
    public static readonly DependencyProperty TechSupportQueryCommandProperty =
              DependencyProperty.Register(
                  nameof(TechSupportQueryCommand),
                  typeof(ICommand),
                  typeof(UcCustomerSupport),
                  new FrameworkPropertyMetadata(
                          null
                          )
                  );
    /// <summary>
    /// 기술지원 문의 명령 설정 혹은 가져오기
    /// </summary>
    public ICommand TechSupportQueryCommand
    {
        get
        {
            return (ICommand)GetValue(TechSupportQueryCommandProperty);
        }
        set
        {
            SetValue(TechSupportQueryCommandProperty, value);
        }
    }
    #endregion ~ Dependency Properties



    #region ~ Ctor
    public UcCustomerSupport()
    {
        // UI를 사용할 수 없는 상태 (Blend with IsInDesignMode)
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        // Outside design mode InitializeComponent loads the XAML. The visibility flags all default
        // to true, so the phone number and all three request buttons show unless they are turned
        // off.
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
}
