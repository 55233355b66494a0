/*
 * Provides a UserControl that holds five dependency properties: two bool flags defaulting to true,
 * a keyword string, and a command with its parameter defaulting to null. The code-behind only
 * stores these values for bindings. None of its methods reads them or executes
 * KeywordSearchCommand, and its Loaded and Unloaded handlers are empty. In design mode the
 * constructor returns before InitializeComponent, so the markup is not loaded there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio;

public partial class UcTargetFilter : UserControl
{
    /// <summary>
    /// Defaults to true; hosts set false to lock the target choice, and no method here reads it.
    /// </summary>
    public static readonly DependencyProperty CanTargetChangeProperty =
            DependencyProperty.Register("CanTargetChange", typeof(bool), typeof(UcTargetFilter), new FrameworkPropertyMetadata(true));

    public static readonly DependencyProperty IsKeywordSearchEnabledProperty =
        DependencyProperty.Register("IsKeywordSearchEnabled", typeof(bool), typeof(UcTargetFilter), new FrameworkPropertyMetadata(true));

    /// <summary>
    /// Defaults to null rather than an empty string, so a consumer reading it before any input gets
    /// null.
    /// </summary>
    public static readonly DependencyProperty SearchKeywordProperty =
           DependencyProperty.Register("SearchKeyword", typeof(string), typeof(UcTargetFilter), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// Null unless a host binds one; nothing here executes it, so running the search depends on the
    /// markup or the host.
    /// </summary>
    public static readonly DependencyProperty KeywordSearchCommandProperty =
           DependencyProperty.Register("KeywordSearchCommand", typeof(ICommand), typeof(UcTargetFilter), new FrameworkPropertyMetadata(null));

    public static readonly DependencyProperty KeywordSearchCommandParameterProperty =
             DependencyProperty.Register("KeywordSearchCommandParameter", typeof(object), typeof(UcTargetFilter), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// Skipping InitializeComponent keeps the designer from loading the markup.
    /// </summary>
    public UcTargetFilter()
    {
        if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        InitializeComponent();
    }

    /// <summary>
    /// Has no body, so loading the control does no extra work.
    /// </summary>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {

    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
    }


    public bool CanTargetChange
    {
        get { return (bool)GetValue(CanTargetChangeProperty); }
        set { SetValue(CanTargetChangeProperty, value); }
    }

    public bool IsKeywordSearchEnabled
    {
        get { return (bool)GetValue(IsKeywordSearchEnabledProperty); }
        set { SetValue(IsKeywordSearchEnabledProperty, value); }
    }

    public string SearchKeyword
    {
        get { return (string)GetValue(SearchKeywordProperty); }
        set { SetValue(SearchKeywordProperty, value); }
    }

    public ICommand KeywordSearchCommand
    {
        get { return (ICommand)GetValue(KeywordSearchCommandProperty); }
        set { SetValue(KeywordSearchCommandProperty, value); }
    }
    public object KeywordSearchCommandParameter
    {
        get { return GetValue(KeywordSearchCommandParameterProperty); }
        set { SetValue(KeywordSearchCommandParameterProperty, value); }
    }
}
