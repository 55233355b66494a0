/*
 * Declares a user control whose visual content comes from its XAML part, while this code-behind
 * defines the bindable properties that content can read. Most of these properties are taken over
 * from QuarelixComboBox with AddOwner, so they share that control's property identifiers and
 * default metadata. IsAllCheckable, CustomItemTemplate and ItemFocusable are registered here with
 * their own defaults. The constructor loads the XAML only outside the designer, and each wrapper
 * property forwards to GetValue and SetValue without extra logic.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    /// <summary>
    /// ЧЭЧД НУ
    /// </summary>
    public partial class MultiSelectComboBox : UserControl
    {
        #region ПЌАс

        /// <summary>
        /// AddOwner reuses QuarelixComboBox's existing property instead of registering a new one,
        /// so this control stores its value under the same identifier and inherits that
        /// registration's default metadata; the other AddOwner fields below work the same way.
        /// </summary>
        public static readonly DependencyProperty PlaceholderTextProperty = QuarelixComboBox.PlaceholderTextProperty.AddOwner(typeof(MultiSelectComboBox));
        public static readonly DependencyProperty PopupTitleProperty = QuarelixComboBox.PopupTitleProperty.AddOwner(typeof(MultiSelectComboBox));

        /// <summary>
        /// Registered by this class rather than shared, with a default of true until a value is set
        /// or bound.
        /// </summary>
        public static readonly DependencyProperty IsAllCheckableProperty =
            DependencyProperty.Register(nameof(IsAllCheckable), typeof(bool), typeof(MultiSelectComboBox),
            new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty PopupHeaderProperty = QuarelixComboBox.PopupHeaderProperty.AddOwner(typeof(MultiSelectComboBox));
        public static readonly DependencyProperty PopupHeaderTemplateProperty = QuarelixComboBox.PopupHeaderTemplateProperty.AddOwner(typeof(MultiSelectComboBox));
        public static readonly DependencyProperty PopupFooterProperty = QuarelixComboBox.PopupFooterProperty.AddOwner(typeof(MultiSelectComboBox));
        public static readonly DependencyProperty PopupFooterTemplateProperty = QuarelixComboBox.PopupFooterTemplateProperty.AddOwner(typeof(MultiSelectComboBox));

        public static readonly DependencyProperty MaxDropDownWidthProperty = QuarelixComboBox.MaxDropDownWidthProperty.AddOwner(typeof(MultiSelectComboBox));
        public static readonly DependencyProperty CustomSelectionBoxItemTemplateProperty = QuarelixComboBox.CustomSelectionBoxItemTemplateProperty.AddOwner(typeof(MultiSelectComboBox));

        /// <summary>
        /// Unlike CustomSelectionBoxItemTemplate above, this template is registered here with its
        /// own null default, so it is independent of QuarelixComboBox.
        /// </summary>
        public static readonly DependencyProperty CustomItemTemplateProperty =
            DependencyProperty.Register(nameof(CustomItemTemplate), typeof(DataTemplate), typeof(MultiSelectComboBox),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty EmptyMessageProperty = QuarelixComboBox.EmptyMessageProperty.AddOwner(typeof(MultiSelectComboBox));

        /// <summary>
        /// A separate registration owned by this control, defaulting to true.
        /// </summary>
        public static readonly DependencyProperty ItemFocusableProperty =
            DependencyProperty.Register(nameof(ItemFocusable), typeof(bool), typeof(MultiSelectComboBox),
            new FrameworkPropertyMetadata(true));

        #endregion

        public MultiSelectComboBox()
        {
            // In the designer the constructor returns before InitializeComponent, so the XAML
            // content is not loaded there, but the dependency properties still work with their
            // defaults.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }

        #region ИтЙі яЁ

        /// <summary>
        /// ЧЅНУЧв ХиНКЦЎ
        /// </summary>
        public string PlaceholderText
        {
            get { return (string)GetValue(PlaceholderTextProperty); }
            set { SetValue(PlaceholderTextProperty, value); }
        }

        /// <summary>
        /// ЦЫОї СІИё
        /// </summary>
        public string PopupTitle
        {
            get { return (string)GetValue(PopupTitleProperty); }
            set { SetValue(PopupTitleProperty, value); }
        }

        /// <summary>
        /// РќУМ ЛѓХТБт ЙіЦА ЧЅНУЙЋ
        /// </summary>
        public bool IsAllCheckable
        {
            get { return (bool)GetValue(IsAllCheckableProperty); }
            set { SetValue(IsAllCheckableProperty, value); }
        }

        /// <summary>
        /// ЦЫОї ЧьДѕ ГЛПы
        /// </summary>
        public object PopupHeader
        {
            // Typed as object, so any value, not only text, can be stored as the header; the
            // getter returns it uncast.
            get { return GetValue(PopupHeaderProperty); }
            set { SetValue(PopupHeaderProperty, value); }
        }

        /// <summary>
        /// ЦЫОї ЧьДѕ ХлЧУИД ЙйРЮЕљ ЙќРЇ
        /// </summary>
        public DataTemplate PopupHeaderTemplate
        {
            get { return (DataTemplate)GetValue(PopupHeaderTemplateProperty); }
            set { SetValue(PopupHeaderTemplateProperty, value); }
        }

        /// <summary>
        /// ЦЫОї ЧЯДм ГЛПы
        /// </summary>
        public object PopupFooter
        {
            get { return GetValue(PopupFooterProperty); }
            set { SetValue(PopupFooterProperty, value); }
        }

        /// <summary>
        /// ЦЫОї ЧЯДм ХлЧУИД ЙйРЮЕљ ЙќРЇ
        /// </summary>
        public DataTemplate PopupFooterTemplate
        {
            get { return (DataTemplate)GetValue(PopupFooterTemplateProperty); }
            set { SetValue(PopupFooterTemplateProperty, value); }
        }

        /// <summary>
        /// ЦЫОї УжДы ГЪКё
        /// </summary>
        /// <remarks>
        /// 0РЯ АцПь PlacementTargetРЧ ГЪКёЙЋРЬАэ, О№ДѕЖѓЕппЁМ­ИИ ЛчПыЕЩ АЊ
        /// </remarks>
        public double MaxDropDownWidth
        {
            // The default and any value checks come from QuarelixComboBox's registration; this
            // wrapper only casts the stored value to double.
            get { return (double)GetValue(MaxDropDownWidthProperty); }
            set { SetValue(MaxDropDownWidthProperty, value); }
        }

        /// <summary>
        /// BoxРЛ РњЙЋЧд
        /// </summary>
        public DataTemplate CustomSelectionBoxItemTemplate
        {
            get { return (DataTemplate)GetValue(CustomSelectionBoxItemTemplateProperty); }
            set { SetValue(CustomSelectionBoxItemTemplateProperty, value); }
        }

        /// <summary>
        /// ComboBoxItem РњЙЋЧд
        /// </summary>
        public DataTemplate CustomItemTemplate
        {
            // Reads this class's own registration, not a shared one, so a value set on a
            // QuarelixComboBox identifier does not reach it.
            get { return (DataTemplate)GetValue(CustomItemTemplateProperty); }
            set { SetValue(CustomItemTemplateProperty, value); }
        }

        /// <summary>
        /// ИёЗЯРЬ ОјРЛ ЖЇ ЙцЙЎРкПЁАд ОЫЗССжДТ ИоММСі
        /// </summary>
        /// <remarks>
        /// Г­Ад ОВРЯБюЙЋЛч ЙЋНУЧвЗЇ?
        /// </remarks>
        public string EmptyMessage
        {
            get { return (string)GetValue(EmptyMessageProperty); }
            set { SetValue(EmptyMessageProperty, value); }
        }

        /// <summary>
        /// РЬКЅЦЎ ЙпЛ§ ПРКъСЇЦЎ Focusable
        /// </summary>
        public bool ItemFocusable
        {
            // Falls back to the true default from the registration above until it is set.
            get { return (bool)GetValue(ItemFocusableProperty); }
            set { SetValue(ItemFocusableProperty, value); }
        }

        #endregion

    }
}
