/*
 * Holds WPF attached properties that XAML styles and templates can set on any DependencyObject,
 * covering corner radii, flags, brushes, texts, sizes, alignments, paddings, images, templates and
 * styles. Each one is registered through RegisterAttached with this class as owner, and the value
 * is stored per object by the WPF property system. The paired static Get/Set methods call
 * GetValue/SetValue and cast the result, which lets XAML resolve the attached syntax. The image
 * setters take an Image and store its Source, or null. Only SearchKeyword and ControlItemWidth
 * register change callbacks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace DorleZo;

// 添加附加属性：System.Windows.DependencyProperty.RegisterAttached()
// 添加依赖属性：System.Windows.DependencyProperty.Register()
public static class AttachedProperties
{
    // 添加附加属性（DependencyObject Getter/Setter）
    public static CornerRadius GetCornerRadius( DependencyObject obj ) { return ( CornerRadius )obj.GetValue( CornerRadiusProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetCornerRadius( DependencyObject obj, CornerRadius value ) { obj.SetValue( CornerRadiusProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static CornerRadius GetInnerCornerRadius( DependencyObject obj ) { return ( CornerRadius )obj.GetValue( InnerCornerRadiusProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetInnerCornerRadius( DependencyObject obj, CornerRadius value ) { obj.SetValue( InnerCornerRadiusProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static CornerRadius GetOuterCornerRadius( DependencyObject obj ) { return ( CornerRadius )obj.GetValue( OuterCornerRadiusProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetOuterCornerRadius( DependencyObject obj, CornerRadius value ) { obj.SetValue( OuterCornerRadiusProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static CornerRadius GetExtraCornerRadius( DependencyObject obj ) { return ( CornerRadius )obj.GetValue( ExtraCornerRadiusProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetExtraCornerRadius( DependencyObject obj, CornerRadius value ) { obj.SetValue( ExtraCornerRadiusProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static CornerRadius GetItemCornerRadius( DependencyObject obj ) { return ( CornerRadius )obj.GetValue( ItemCornerRadiusProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetItemCornerRadius( DependencyObject obj, CornerRadius value ) { obj.SetValue( ItemCornerRadiusProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsDynamicallyGenerated( DependencyObject obj ) { return ( bool )obj.GetValue( IsDynamicallyGeneratedProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsDynamicallyGenerated( DependencyObject obj, bool value ) { obj.SetValue( IsDynamicallyGeneratedProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsTextClearEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsTextClearEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsTextClearEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsTextClearEnabledProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsCompleted( DependencyObject obj ) { return ( bool )obj.GetValue( IsCompletedProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsCompleted( DependencyObject obj, bool value ) { obj.SetValue( IsCompletedProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsFirst( DependencyObject obj ) { return ( bool )obj.GetValue( IsFirstProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsFirst( DependencyObject obj, bool value ) { obj.SetValue( IsFirstProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsLast( DependencyObject obj ) { return ( bool )obj.GetValue( IsLastProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsLast( DependencyObject obj, bool value ) { obj.SetValue( IsLastProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetHasMouseOverEffect( DependencyObject obj ) { return ( bool )obj.GetValue( HasMouseOverEffectProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHasMouseOverEffect( DependencyObject obj, bool value ) { obj.SetValue( HasMouseOverEffectProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetHasUnderlineHighlight( DependencyObject obj ) { return ( bool )obj.GetValue( HasUnderlineHighlightProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHasUnderlineHighlight( DependencyObject obj, bool value ) { obj.SetValue( HasUnderlineHighlightProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsIconVisible( DependencyObject obj ) { return ( bool )obj.GetValue( IsIconVisibleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsIconVisible( DependencyObject obj, bool value ) { obj.SetValue( IsIconVisibleProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsSelectedItemVisible( DependencyObject obj ) { return ( bool )obj.GetValue( IsSelectedItemVisibleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsSelectedItemVisible( DependencyObject obj, bool value ) { obj.SetValue( IsSelectedItemVisibleProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsItemsOccupyEvenSize( DependencyObject obj ) { return ( bool )obj.GetValue( IsItemsOccupyEvenSizeProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsItemsOccupyEvenSize( DependencyObject obj, bool value ) { obj.SetValue( IsItemsOccupyEvenSizeProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsTitleAreaVisible( DependencyObject obj ) { return ( bool )obj.GetValue( IsTitleAreaVisibleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsTitleAreaVisible( DependencyObject obj, bool value ) { obj.SetValue( IsTitleAreaVisibleProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsBodyVisible( DependencyObject obj ) { return ( bool )obj.GetValue( IsBodyVisibleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsBodyVisible( DependencyObject obj, bool value ) { obj.SetValue( IsBodyVisibleProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsRectStyle( DependencyObject obj ) { return ( bool )obj.GetValue( IsRectStyleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsRectStyle( DependencyObject obj, bool value ) { obj.SetValue( IsRectStyleProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsToolTipVisible( DependencyObject obj ) { return ( bool )obj.GetValue( IsToolTipVisibleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsToolTipVisible( DependencyObject obj, bool value ) { obj.SetValue( IsToolTipVisibleProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsCheckBoxVisible( DependencyObject obj ) { return ( bool )obj.GetValue( IsCheckBoxVisibleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsCheckBoxVisible( DependencyObject obj, bool value ) { obj.SetValue( IsCheckBoxVisibleProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsCheckable( DependencyObject obj ) { return ( bool )obj.GetValue( IsCheckableProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsCheckable( DependencyObject obj, bool value ) { obj.SetValue( IsCheckableProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsAllCheckable( DependencyObject obj ) { return ( bool )obj.GetValue( IsAllCheckableProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsAllCheckable( DependencyObject obj, bool value ) { obj.SetValue( IsAllCheckableProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsAllCheckableButtonEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsAllCheckableButtonEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsAllCheckableButtonEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsAllCheckableButtonEnabledProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsDataGridColumnSorterVisible( DependencyObject obj ) { return ( bool )obj.GetValue( IsDataGridColumnSorterVisibleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsDataGridColumnSorterVisible( DependencyObject obj, bool value ) { obj.SetValue( IsDataGridColumnSorterVisibleProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetHasDropShadowEffect( DependencyObject obj ) { return ( bool )obj.GetValue( HasDropShadowEffectProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHasDropShadowEffectD( DependencyObject obj, bool value ) { obj.SetValue( HasDropShadowEffectProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHasDropShadowEffect( DependencyObject obj, bool value ) { obj.SetValue( HasDropShadowEffectProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetHasCheckBox( DependencyObject obj ) { return ( bool )obj.GetValue( HasCheckBoxProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHasCheckBox( DependencyObject obj, bool value ) { obj.SetValue( HasCheckBoxProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetHasBookMark( DependencyObject obj ) { return ( bool )obj.GetValue( HasBookMarkProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHasBookMark( DependencyObject obj, bool value ) { obj.SetValue( HasBookMarkProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsKeywordSearchEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsKeywordSearchEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsKeywordSearchEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsKeywordSearchEnabledProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsItemRemoveEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsItemRemoveEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsItemRemoveEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsItemRemoveEnabledProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsItemEditEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsItemEditEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsItemEditEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsItemEditEnabledProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsItemWrapEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsItemWrapEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsItemWrapEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsItemWrapEnabledProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsSingleItemOnlySelectable( DependencyObject obj ) { return ( bool )obj.GetValue( IsSingleItemOnlySelectableProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsSingleItemOnlySelectable( DependencyObject obj, bool value ) { obj.SetValue( IsSingleItemOnlySelectableProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsShadowVisible( DependencyObject obj ) { return ( bool )obj.GetValue( IsShadowVisibleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsShadowVisible( DependencyObject obj, bool value ) { obj.SetValue( IsShadowVisibleProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetShowOuterBorder( DependencyObject obj ) { return ( bool )obj.GetValue( ShowOuterBorderProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetShowOuterBorder( DependencyObject obj, bool value ) { obj.SetValue( ShowOuterBorderProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsPrevious( DependencyObject obj ) { return ( bool )obj.GetValue( IsPreviousProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsPrevious( DependencyObject obj, bool value ) { obj.SetValue( IsPreviousProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool? GetIsPlaceholderTextAsTextBoxLook( DependencyObject obj ) { return ( bool? )obj.GetValue( IsPlaceholderTextAsTextBoxLookProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsPlaceholderTextAsTextBoxLook( DependencyObject obj, bool? value ) { obj.SetValue( IsPlaceholderTextAsTextBoxLookProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool? GetIsPlaceholderTextHighlight( DependencyObject obj ) { return ( bool? )obj.GetValue( IsPlaceholderTextHighlightProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsPlaceholderTextHighlight( DependencyObject obj, bool? value ) { obj.SetValue( IsPlaceholderTextHighlightProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsDropDownPopupWidthFit( DependencyObject obj ) { return ( bool )obj.GetValue( IsDropDownPopupWidthFitProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsDropDownPopupWidthFit( DependencyObject obj, bool value ) { obj.SetValue( IsDropDownPopupWidthFitProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsWindowDragEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsWindowDragEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsWindowDragEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsWindowDragEnabledProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetNormalForegroundBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( NormalForegroundBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetNormalForegroundBrush( DependencyObject obj, Brush? value ) { obj.SetValue( NormalForegroundBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetNormalBackgroundBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( NormalBackgroundBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetNormalBackgroundBrush( DependencyObject obj, Brush? value ) { obj.SetValue( NormalBackgroundBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetSelectForegroundBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( SelectForegroundBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetSelectForegroundBrush( DependencyObject obj, Brush? value ) { obj.SetValue( SelectForegroundBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetSelectBackgroundBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( SelectBackgroundBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetSelectBackgroundBrush( DependencyObject obj, Brush? value ) { obj.SetValue( SelectBackgroundBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetFocusForegroundBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( FocusForegroundBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetFocusForegroundBrush( DependencyObject obj, Brush? value ) { obj.SetValue( FocusForegroundBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetFocusBackgroundBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( FocusBackgroundBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetFocusBackgroundBrush( DependencyObject obj, Brush? value ) { obj.SetValue( FocusBackgroundBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetFocusBorderBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( FocusBorderBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetFocusBorderBrush( DependencyObject obj, Brush? value ) { obj.SetValue( FocusBorderBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetSeparatorBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( SeparatorBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetSeparatorBrush( DependencyObject obj, Brush? value ) { obj.SetValue( SeparatorBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetExtraForegroundBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( ExtraForegroundBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetExtraForegroundBrush( DependencyObject obj, Brush? value ) { obj.SetValue( ExtraForegroundBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetExtraBackgroundBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( ExtraBackgroundBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetExtraBackgroundBrush( DependencyObject obj, Brush? value ) { obj.SetValue( ExtraBackgroundBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Brush? GetOverlayTextForegroundBrush( DependencyObject obj ) { return ( Brush? )obj.GetValue( OverlayTextForegroundBrushProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetOverlayTextForegroundBrush( DependencyObject obj, Brush? value ) { obj.SetValue( OverlayTextForegroundBrushProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetId( DependencyObject obj ) { return ( string )obj.GetValue( IdProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetId( DependencyObject obj, string value ) { obj.SetValue( IdProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetText( DependencyObject obj ) { return ( string )obj.GetValue( TextProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetText( DependencyObject obj, string value ) { obj.SetValue( TextProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetPlaceholderText( DependencyObject obj ) { return ( string )obj.GetValue( PlaceholderTextProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetPlaceholderText( DependencyObject obj, string value ) { obj.SetValue( PlaceholderTextProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetHeaderText( DependencyObject obj ) { return ( string )obj.GetValue( HeaderTextProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHeaderText( DependencyObject obj, string value ) { obj.SetValue( HeaderTextProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetFooterText( DependencyObject obj ) { return ( string )obj.GetValue( FooterTextProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetFooterText( DependencyObject obj, string value ) { obj.SetValue( FooterTextProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetHighlightText( DependencyObject obj ) { return ( string )obj.GetValue( HighlightTextProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHighlightText( DependencyObject obj, string value ) { obj.SetValue( HighlightTextProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetEmptyMessage( DependencyObject obj ) { return ( string )obj.GetValue( EmptyMessageProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetEmptyMessage( DependencyObject obj, string value ) { obj.SetValue( EmptyMessageProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetTitleText( DependencyObject obj ) { return ( string )obj.GetValue( TitleTextProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetTitleText( DependencyObject obj, string value ) { obj.SetValue( TitleTextProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetBodyText( DependencyObject obj ) { return ( string )obj.GetValue( BodyTextProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetBodyText( DependencyObject obj, string value ) { obj.SetValue( BodyTextProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetToolTipText( DependencyObject obj ) { return ( string )obj.GetValue( ToolTipTextProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetToolTipText( DependencyObject obj, string value ) { obj.SetValue( ToolTipTextProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static object? GetHeaderToolTip( DependencyObject obj ) { return obj.GetValue(HeaderToolTipProperty); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHeaderToolTip( DependencyObject obj, object? value ) { obj.SetValue( HeaderToolTipProperty, value ); }

    // 添加附加属性（DependencyObject Changed）
    private static void OnSearchKeywordPropertyChanged( DependencyObject d, DependencyPropertyChangedEventArgs e ) 
    {
        // WPF calls this from the SearchKeywordProperty metadata whenever an object's effective
        // SearchKeyword value changes, and e.NewValue then holds that new value. Because the
        // property is registered as string with a null default, NewValue is either a string or
        // null. The cast therefore succeeds in both cases, and a cleared keyword gives null rather
        // than an exception.
        string str_new_value = ( string )e.NewValue;
    }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetSearchKeyword( DependencyObject obj ) { return ( string )obj.GetValue( SearchKeywordProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetSearchKeyword( DependencyObject obj, string value ) { obj.SetValue( SearchKeywordProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static string GetDisplayText( DependencyObject obj ) { return ( string )obj.GetValue( DisplayTextProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetDisplayText( DependencyObject obj, string value ) { obj.SetValue( DisplayTextProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static int GetDisplayCount( DependencyObject obj ) { return ( int )obj.GetValue( DisplayCountProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetDisplayCount( DependencyObject obj, int value ) { obj.SetValue( DisplayCountProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static double? GetDisplayValue( DependencyObject obj ) { return ( double? )obj.GetValue( DisplayValueProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetDisplayValue( DependencyObject obj, double? value ) { obj.SetValue( DisplayValueProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetTitleHeight( DependencyObject obj ) { return ( double )obj.GetValue( TitleHeightProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetTitleHeight( DependencyObject obj, double value ) { obj.SetValue( TitleHeightProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetBodyHeight( DependencyObject obj ) { return ( double )obj.GetValue( BodyHeightProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetBodyHeight( DependencyObject obj, double value ) { obj.SetValue( BodyHeightProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetControlHeight( DependencyObject obj ) { return ( double )obj.GetValue( ControlHeightProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetControlHeight( DependencyObject obj, double value ) { obj.SetValue( ControlHeightProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetImageHeight( DependencyObject obj ) { return ( double )obj.GetValue( ImageHeightProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetImageHeight( DependencyObject obj, double value ) { obj.SetValue( ImageHeightProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetBadgeHeight( DependencyObject obj ) { return ( double )obj.GetValue( BadgeHeightProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetBadgeHeight( DependencyObject obj, double value ) { obj.SetValue( BadgeHeightProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetSeparatorHeight( DependencyObject obj ) { return ( double )obj.GetValue( SeparatorHeightProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetSeparatorHeight( DependencyObject obj, double value ) { obj.SetValue( SeparatorHeightProperty, value ); }

    // 添加附加属性（DependencyObject Changed）
    private static void FrameworkElementActualWidthPropertyChanged( DependencyObject d, DependencyPropertyChangedEventArgs e ) {}

    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetControlItemWidth( DependencyObject obj ) { return ( double )obj.GetValue( ControlItemWidthProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetControlItemWidth( DependencyObject obj, double value ) { obj.SetValue( ControlItemWidthProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetControlWidth( DependencyObject obj ) { return ( double )obj.GetValue( ControlWidthProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetControlWidth( DependencyObject obj, double value ) { obj.SetValue( ControlWidthProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetImageWidth( DependencyObject obj ) { return ( double )obj.GetValue( ImageWidthProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetImageWidth( DependencyObject obj, double value ) { obj.SetValue( ImageWidthProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetBadgeWidth( DependencyObject obj ) { return ( double )obj.GetValue( BadgeWidthProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetBadgeWidth( DependencyObject obj, double value ) { obj.SetValue( BadgeWidthProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static HorizontalAlignment GetHorizontalAlignment( DependencyObject obj ) { return ( HorizontalAlignment )obj.GetValue( HorizontalAlignmentProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHorizontalAlignment( DependencyObject obj, HorizontalAlignment value ) { obj.SetValue( HorizontalAlignmentProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static VerticalAlignment GetVerticalAlignment( DependencyObject obj ) { return ( VerticalAlignment )obj.GetValue( VerticalAlignmentProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetVerticalAlignment( DependencyObject obj, VerticalAlignment value ) { obj.SetValue( VerticalAlignmentProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static HorizontalAlignment GetHorizontalContentAlignment( DependencyObject obj ) { return ( HorizontalAlignment )obj.GetValue( HorizontalContentAlignmentProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHorizontalContentAlignment( DependencyObject obj, HorizontalAlignment value ) { obj.SetValue( HorizontalContentAlignmentProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static VerticalAlignment GetVerticalContentAlignment( DependencyObject obj ) { return ( VerticalAlignment )obj.GetValue( VerticalContentAlignmentProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetVerticalContentAlignment( DependencyObject obj, VerticalAlignment value ) { obj.SetValue( VerticalContentAlignmentProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static HorizontalAlignment GetHorizontalPlaceholderAlignment( DependencyObject obj ) { return ( HorizontalAlignment )obj.GetValue( HorizontalPlaceholderAlignmentProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetHorizontalPlaceholderAlignment( DependencyObject obj, HorizontalAlignment value ) { obj.SetValue( HorizontalPlaceholderAlignmentProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static VerticalAlignment GetVerticalPlaceholderAlignment( DependencyObject obj ) { return ( VerticalAlignment )obj.GetValue( VerticalPlaceholderAlignmentProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetVerticalPlaceholderAlignment( DependencyObject obj, VerticalAlignment value ) { obj.SetValue( VerticalPlaceholderAlignmentProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Thickness GetItemsControlItemPadding( DependencyObject obj ) { return ( Thickness )obj.GetValue( ItemsControlItemPaddingProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetItemsControlItemPadding( DependencyObject obj, Thickness value ) { obj.SetValue( ItemsControlItemPaddingProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Thickness GetItemsPresenterPadding( DependencyObject obj ) { return ( Thickness )obj.GetValue( ItemsPresenterPaddingProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetItemsPresenterPadding( DependencyObject obj, Thickness value ) { obj.SetValue( ItemsPresenterPaddingProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Thickness GetControlContentsGapMargin( DependencyObject obj ) { return ( Thickness )obj.GetValue( ControlContentsGapMarginProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetControlContentsGapMargin( DependencyObject obj, Thickness value ) { obj.SetValue( ControlContentsGapMarginProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Thickness GetExtraBorderThickness( DependencyObject obj ) { return ( Thickness )obj.GetValue( ExtraBorderThicknessProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetExtraBorderThickness( DependencyObject obj, Thickness value ) { obj.SetValue( ExtraBorderThicknessProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static ImageSource? GetBadgeImage( DependencyObject obj ) { return ( ImageSource? )obj.GetValue( BadgeImageProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetBadgeImage( DependencyObject obj, Image value ) { obj.SetValue( BadgeImageProperty, value?.Source ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static ImageSource? GetNormalImage( DependencyObject obj ) { return ( ImageSource? )obj.GetValue( NormalImageProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetNormalImage( DependencyObject obj, Image value ) { obj.SetValue( NormalImageProperty, value?.Source ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static ImageSource? GetFocusImage( DependencyObject obj ) { return ( ImageSource? )obj.GetValue( FocusImageProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetFocusImage( DependencyObject obj, Image value ) { obj.SetValue( FocusImageProperty, value?.Source ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static ImageSource? GetSelectImage( DependencyObject obj ) { return ( ImageSource? )obj.GetValue( SelectImageProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetSelectImage( DependencyObject obj, Image value ) { obj.SetValue( SelectImageProperty, value?.Source ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static ImageSource? GetDisableImage( DependencyObject obj ) { return ( ImageSource? )obj.GetValue( DisableImageProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetDisableImage( DependencyObject obj, Image value ) { obj.SetValue( DisableImageProperty, value?.Source ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static FrameworkElement? GetLayoutRoot( DependencyObject obj ) { return ( FrameworkElement? )obj.GetValue( LayoutRootProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetLayoutRoot( DependencyObject obj, FrameworkElement value ) { obj.SetValue( LayoutRootProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static DataTemplate? GetDataTemplate( DependencyObject obj ) { return ( DataTemplate? )obj.GetValue( DataTemplateProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetDataTemplate( DependencyObject obj, DataTemplate value ) { obj.SetValue( DataTemplateProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Style? GetTextStyle( DependencyObject obj ) { return ( Style? )obj.GetValue( TextStyleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetTextStyle( DependencyObject obj, Style value ) { obj.SetValue( TextStyleProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static Style? GetUnitTextStyle( DependencyObject obj ) { return ( Style? )obj.GetValue( UnitTextStyleProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetUnitTextStyle( DependencyObject obj, Style value ) { obj.SetValue( UnitTextStyleProperty, value ); } 

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetTrue( DependencyObject obj ) { return ( bool )obj.GetValue( TrueProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetTrue( DependencyObject obj, bool value ) { obj.SetValue( TrueProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetFalse( DependencyObject obj ) { return ( bool )obj.GetValue( FalseProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetFalse( DependencyObject obj, bool value ) { obj.SetValue( FalseProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static double GetZero( DependencyObject obj ) { return ( double )obj.GetValue( ZeroProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetZero( DependencyObject obj, double value ) { obj.SetValue( ZeroProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static object? GetValue( DependencyObject obj ) { return obj.GetValue(ValueProperty); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetValue( DependencyObject obj, object value ) { obj.SetValue( ValueProperty, value ); }

    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsTextEditEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsTextEditEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsTextEditEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsTextEditEnabledProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsPaginationEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsPaginationEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsPaginationEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsPaginationEnabledProperty, value ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static bool GetIsPaginationActionEnabled( DependencyObject obj ) { return ( bool )obj.GetValue( IsPaginationActionEnabledProperty ); }
    // 添加附加属性（DependencyObject Getter/Setter）
    public static void SetIsPaginationActionEnabled( DependencyObject obj, bool value ) { obj.SetValue( IsPaginationActionEnabledProperty, value ); }

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.RegisterAttached( "CornerRadius", typeof( CornerRadius ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( default( CornerRadius ) ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty InnerCornerRadiusProperty = DependencyProperty.RegisterAttached( "InnerCornerRadius", typeof( CornerRadius ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( default( CornerRadius ) ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty OuterCornerRadiusProperty = DependencyProperty.RegisterAttached( "OuterCornerRadius", typeof( CornerRadius ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( default( CornerRadius ) ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ExtraCornerRadiusProperty = DependencyProperty.RegisterAttached( "ExtraCornerRadius", typeof( CornerRadius ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( default( CornerRadius ) ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ItemCornerRadiusProperty = DependencyProperty.RegisterAttached( "ItemCornerRadius", typeof( CornerRadius ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( default( CornerRadius ) ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsDynamicallyGeneratedProperty = DependencyProperty.RegisterAttached( "IsDynamicallyGenerated", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsTextClearEnabledProperty = DependencyProperty.RegisterAttached( "IsTextClearEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsCompletedProperty = DependencyProperty.RegisterAttached( "IsCompleted", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsFirstProperty = DependencyProperty.RegisterAttached( "IsFirst", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsLastProperty = DependencyProperty.RegisterAttached( "IsLast", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HasMouseOverEffectProperty = DependencyProperty.RegisterAttached( "HasMouseOverEffect", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HasUnderlineHighlightProperty = DependencyProperty.RegisterAttached( "HasUnderlineHighlight", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsIconVisibleProperty = DependencyProperty.RegisterAttached( "IsIconVisible", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsSelectedItemVisibleProperty = DependencyProperty.RegisterAttached( "IsSelectedItemVisible", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsItemsOccupyEvenSizeProperty = DependencyProperty.RegisterAttached( "IsItemsOccupyEvenSize", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsTitleAreaVisibleProperty = DependencyProperty.RegisterAttached( "IsTitleAreaVisible", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsBodyVisibleProperty = DependencyProperty.RegisterAttached( "IsBodyVisible", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsRectStyleProperty = DependencyProperty.RegisterAttached( "IsRectStyle", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsToolTipVisibleProperty = DependencyProperty.RegisterAttached( "IsToolTipVisible", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsCheckBoxVisibleProperty = DependencyProperty.RegisterAttached( "IsCheckBoxVisible", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsCheckableProperty = DependencyProperty.RegisterAttached( "IsCheckable", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsAllCheckableProperty = DependencyProperty.RegisterAttached( "IsAllCheckable", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsAllCheckableButtonEnabledProperty = DependencyProperty.RegisterAttached( "IsAllCheckableButtonEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsDataGridColumnSorterVisibleProperty = DependencyProperty.RegisterAttached( "IsDataGridColumnSorterVisible", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HasDropShadowEffectProperty = DependencyProperty.RegisterAttached( "HasDropShadowEffect", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HasCheckBoxProperty = DependencyProperty.RegisterAttached( "HasCheckBox", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HasBookMarkProperty = DependencyProperty.RegisterAttached( "HasBookMark", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );


    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsKeywordSearchEnabledProperty = DependencyProperty.RegisterAttached( "IsKeywordSearchEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsItemRemoveEnabledProperty = DependencyProperty.RegisterAttached( "IsItemRemoveEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsItemEditEnabledProperty = DependencyProperty.RegisterAttached( "IsItemEditEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsItemWrapEnabledProperty = DependencyProperty.RegisterAttached( "IsItemWrapEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsSingleItemOnlySelectableProperty = DependencyProperty.RegisterAttached( "IsSingleItemOnlySelectable", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsShadowVisibleProperty = DependencyProperty.RegisterAttached( "IsShadowVisible", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ShowOuterBorderProperty = DependencyProperty.RegisterAttached( "ShowOuterBorder", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsPreviousProperty = DependencyProperty.RegisterAttached( "IsPrevious", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsPlaceholderTextAsTextBoxLookProperty = DependencyProperty.RegisterAttached( "IsPlaceholderTextAsTextBoxLook", typeof( bool? ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsPlaceholderTextHighlightProperty = DependencyProperty.RegisterAttached( "IsPlaceholderTextHighlight", typeof( bool? ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsDropDownPopupWidthFitProperty = DependencyProperty.RegisterAttached( "IsDropDownPopupWidthFit", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsWindowDragEnabledProperty = DependencyProperty.RegisterAttached( "IsWindowDragEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty NormalForegroundBrushProperty = DependencyProperty.RegisterAttached( "NormalForegroundBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty NormalBackgroundBrushProperty = DependencyProperty.RegisterAttached( "NormalBackgroundBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty SelectForegroundBrushProperty = DependencyProperty.RegisterAttached( "SelectForegroundBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty SelectBackgroundBrushProperty = DependencyProperty.RegisterAttached( "SelectBackgroundBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty FocusForegroundBrushProperty = DependencyProperty.RegisterAttached( "FocusForegroundBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty FocusBackgroundBrushProperty = DependencyProperty.RegisterAttached( "FocusBackgroundBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty FocusBorderBrushProperty = DependencyProperty.RegisterAttached( "FocusBorderBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty SeparatorBrushProperty = DependencyProperty.RegisterAttached( "SeparatorBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ExtraForegroundBrushProperty = DependencyProperty.RegisterAttached( "ExtraForegroundBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ExtraBackgroundBrushProperty = DependencyProperty.RegisterAttached( "ExtraBackgroundBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty OverlayTextForegroundBrushProperty = DependencyProperty.RegisterAttached( "OverlayTextForegroundBrush", typeof( Brush ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( Brushes.White ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IdProperty = DependencyProperty.RegisterAttached( "Id", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty TextProperty = DependencyProperty.RegisterAttached( "Text", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty PlaceholderTextProperty = DependencyProperty.RegisterAttached( "PlaceholderText", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.RegisterAttached( "HeaderText", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty FooterTextProperty = DependencyProperty.RegisterAttached( "FooterText", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HighlightTextProperty = DependencyProperty.RegisterAttached( "HighlightText", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty EmptyMessageProperty = DependencyProperty.RegisterAttached( "EmptyMessage", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty TitleTextProperty = DependencyProperty.RegisterAttached( "TitleText", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty BodyTextProperty = DependencyProperty.RegisterAttached( "BodyText", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ToolTipTextProperty = DependencyProperty.RegisterAttached( "ToolTipText", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HeaderToolTipProperty = DependencyProperty.RegisterAttached( "HeaderToolTip", typeof( object ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty SearchKeywordProperty = DependencyProperty.RegisterAttached( "SearchKeyword", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.None, OnSearchKeywordPropertyChanged, null, false, UpdateSourceTrigger.PropertyChanged ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty DisplayTextProperty = DependencyProperty.RegisterAttached( "DisplayText", typeof( string ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty DisplayCountProperty = DependencyProperty.RegisterAttached( "DisplayCount", typeof( int ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 0 ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty DisplayValueProperty = DependencyProperty.RegisterAttached( "DisplayValue", typeof( double? ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );


    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty TitleHeightProperty = DependencyProperty.RegisterAttached( "TitleHeight", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 0.0 ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty BodyHeightProperty = DependencyProperty.RegisterAttached( "BodyHeight", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 0.0 ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ControlHeightProperty = DependencyProperty.RegisterAttached( "ControlHeight", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 0.0 ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.RegisterAttached( "ImageHeight", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 20.0 ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty BadgeHeightProperty = DependencyProperty.RegisterAttached( "BadgeHeight", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 20.0 ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty SeparatorHeightProperty = DependencyProperty.RegisterAttached( "SeparatorHeight", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 0.0 ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ControlItemWidthProperty = DependencyProperty.RegisterAttached( "ControlItemWidth", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, FrameworkElementActualWidthPropertyChanged ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ControlWidthProperty = DependencyProperty.RegisterAttached( "ControlWidth", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 0.0 ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.RegisterAttached( "ImageWidth", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 20.0 ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty BadgeWidthProperty = DependencyProperty.RegisterAttached( "BadgeWidth", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 20.0 ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HorizontalAlignmentProperty = DependencyProperty.RegisterAttached( "HorizontalAlignment", typeof( HorizontalAlignment ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( HorizontalAlignment.Stretch ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty VerticalAlignmentProperty = DependencyProperty.RegisterAttached( "VerticalAlignment", typeof( VerticalAlignment ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( VerticalAlignment.Center ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HorizontalContentAlignmentProperty = DependencyProperty.RegisterAttached( "HorizontalContentAlignment", typeof( HorizontalAlignment ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( HorizontalAlignment.Stretch ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty VerticalContentAlignmentProperty = DependencyProperty.RegisterAttached( "VerticalContentAlignment", typeof( VerticalAlignment ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( VerticalAlignment.Center ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty HorizontalPlaceholderAlignmentProperty = DependencyProperty.RegisterAttached( "HorizontalPlaceholderAlignment", typeof( HorizontalAlignment ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( HorizontalAlignment.Stretch ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty VerticalPlaceholderAlignmentProperty = DependencyProperty.RegisterAttached( "VerticalPlaceholderAlignment", typeof( VerticalAlignment ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( VerticalAlignment.Center ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ItemsControlItemPaddingProperty = DependencyProperty.RegisterAttached( "ItemsControlItemPadding", typeof( Thickness ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( new Thickness( 0.0 ) ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ItemsPresenterPaddingProperty = DependencyProperty.RegisterAttached( "ItemsPresenterPadding", typeof( Thickness ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( new Thickness( 0.0 ) ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ControlContentsGapMarginProperty = DependencyProperty.RegisterAttached( "ControlContentsGapMargin", typeof( Thickness ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( new Thickness( 0.0 ) ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ExtraBorderThicknessProperty = DependencyProperty.RegisterAttached( "ExtraBorderThickness", typeof( Thickness ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( new Thickness( 0.0 ) ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty BadgeImageProperty = DependencyProperty.RegisterAttached( "BadgeImage", typeof( ImageSource ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty NormalImageProperty = DependencyProperty.RegisterAttached( "NormalImage", typeof( ImageSource ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty FocusImageProperty = DependencyProperty.RegisterAttached( "FocusImage", typeof( ImageSource ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty SelectImageProperty = DependencyProperty.RegisterAttached( "SelectImage", typeof( ImageSource ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty DisableImageProperty = DependencyProperty.RegisterAttached( "DisableImage", typeof( ImageSource ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty LayoutRootProperty = DependencyProperty.RegisterAttached( "LayoutRoot", typeof( FrameworkElement ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty DataTemplateProperty = DependencyProperty.RegisterAttached( "DataTemplate", typeof( DataTemplate ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty TextStyleProperty = DependencyProperty.RegisterAttached( "TextStyle", typeof( Style ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty UnitTextStyleProperty = DependencyProperty.RegisterAttached( "UnitTextStyle", typeof( Style ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty TrueProperty = DependencyProperty.RegisterAttached( "True", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty FalseProperty = DependencyProperty.RegisterAttached( "False", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ZeroProperty = DependencyProperty.RegisterAttached( "Zero", typeof( double ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( 0.0 ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty ValueProperty = DependencyProperty.RegisterAttached( "Value", typeof( object ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( null ) );

    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsTextEditEnabledProperty = DependencyProperty.RegisterAttached( "IsTextEditEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsPaginationEnabledProperty = DependencyProperty.RegisterAttached( "IsPaginationEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( true ) );
    // 添加附加属性（DependencyProperty）
    public static readonly DependencyProperty IsPaginationActionEnabledProperty = DependencyProperty.RegisterAttached( "IsPaginationActionEnabled", typeof( bool ), typeof( AttachedProperties ), new FrameworkPropertyMetadata( false ) );
}
