/*
 * Code-behind for a user control that exposes an old address, a new address, a visibility flag and
 * a command as dependency properties, so its XAML and callers can bind them. The class holds no
 * logic of its own: the load, unload and mouse-move handlers do nothing or only call the base, and
 * each property simply reads or writes its registered value. The defaults are true for the flag,
 * empty strings for both addresses and null for the command.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo;

/// <summary>
/// 画面住所（国・都道府県住所）の新旧表示アノテーションの UserControl クラスです。
/// </summary>
public partial class UcAdressAnnotation : UserControl
{
    #region イベント処理
    /// <summary>
    /// コンストラクタ。
    /// </summary>
    public UcAdressAnnotation()
    {
        // コンストラクタ・プロパティーのデザイナー読込み終了不要
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            // In the designer InitializeComponent is skipped, so the XAML content is not built at
            // design time.
            return;
        }

        InitializeComponent();
    }

    /// <summary>
    /// イベント(UserControl_Loaded) ロードイベント
    /// </summary>
    /// <param name="sender"> イベント発生元</param>
    /// <param name="e">イベント情報</param>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {

    }

    /// <summary>
    /// (UserControl_Unloaded)イベント UnLoadedイベント
    /// </summary>
    /// <param name="sender"> イベント発生元</param>
    /// <param name="e">イベント情報</param>
    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// (オーバーライド) マウスが移動したときに発生するイベントをオーバーライドする
    /// </summary>
    /// <param name="e">イベントのパラメータ</param>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
    }
    #endregion

    /// <summary>
    /// 移行マークフラグの依存関係プロパティ
    /// </summary>
    public static readonly DependencyProperty IsVisibleOldAddressTypeProperty
            = DependencyProperty.Register(nameof(IsVisibleOldAddressType), typeof(bool), typeof(UcAdressAnnotation), new FrameworkPropertyMetadata(true));

    /// <summary>
    /// 旧住所の依存関係プロパティ
    /// </summary>
    public static readonly DependencyProperty OldTypeAddressProperty
            = DependencyProperty.Register(nameof(OldTypeAddress), typeof(string), typeof(UcAdressAnnotation), new FrameworkPropertyMetadata(""));

    /// <summary>
    /// 新住所の依存関係プロパティ
    /// </summary>
    public static readonly DependencyProperty NewTypeAddressProperty
            = DependencyProperty.Register(nameof(NewTypeAddress), typeof(string), typeof(UcAdressAnnotation), new FrameworkPropertyMetadata(""));

    /// <summary>
    /// アプリケーション要求コマンドの依存関係プロパティ
    /// </summary>
    public static readonly DependencyProperty RunActionCommandProperty
        = DependencyProperty.Register(nameof(RunActionCommand), typeof(ICommand), typeof(UcAdressAnnotation), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// 旧住所の種別を表示するかどうかを取得または設定します。
    /// </summary>
    public bool IsVisibleOldAddressType
    {
        // Reads true until it is set, per the registered metadata.
        get { return (bool)GetValue(IsVisibleOldAddressTypeProperty); }
        set { SetValue(IsVisibleOldAddressTypeProperty, value); }
    }

    /// <summary>
    /// 旧住所は、コード取引国の正式名称、または県名称
    /// </summary>
    public string OldTypeAddress
    {
        // The default is an empty string rather than null; the same holds for NewTypeAddress.
        get { return (string)GetValue(OldTypeAddressProperty); }
        set { SetValue(OldTypeAddressProperty, value); }
    }

    /// <summary>
    /// 新住所は、新コード取引国、または新県コード
    /// </summary>
    public string NewTypeAddress
    {
        get { return (string)GetValue(NewTypeAddressProperty); }
        set { SetValue(NewTypeAddressProperty, value); }
    }

    /// <summary>
    /// アプリケーション実行要求するコマンド(Button押下)
    /// </summary>
    public ICommand RunActionCommand
    {
        get
        {
            // Returns null until a command is set or bound, because the metadata default is null.
            return (ICommand)GetValue(RunActionCommandProperty);
        }
        set
        {
            SetValue(RunActionCommandProperty, value);
        }
    }
}
