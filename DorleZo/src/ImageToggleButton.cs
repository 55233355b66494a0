/*
 * Defines a ToggleButton with the same image, layout and text dependency properties and the same
 * capture tracking as ImageButton, for a template that declares PART_Image and PART_Text. Applying
 * a template fills missing state images and an unset image size from ImageSourceNormal and the
 * declared size, but only when a normal image exists. IsMouseCapturing is set when capture is
 * gained, which runs MouseCaptureComamnd. It is cleared on the next mouse-up, which runs
 * MouseCaptureReleaseCommand.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace DorleZo
{
    [TemplatePart(Name = "PART_Image", Type = typeof(Image))]
    [TemplatePart(Name = "PART_Text", Type = typeof(ContentPresenter))]
    public class ImageToggleButton : ToggleButton
    {
        #region ----- Field -----

        /// <summary>
        /// Scales the toggle button's declared Width and Height when ImageWidth or ImageHeight is
        /// still NaN; for example, 0.7 × 50 gives 35.
        /// </summary>
        private const double _imageRatio = 0.7;

        #endregion ----- Field -----

        #region ----- DependencyProperty -----

        /// <summary>
        /// Null by default. Only a non-null normal image lets OnApplyTemplate supply the focus,
        /// select and disable images.
        /// </summary>
        public static readonly DependencyProperty ImageSourceNormalProperty = DependencyProperty.Register("ImageSourceNormal", typeof(ImageSource), typeof(ImageToggleButton), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ImageSourceFocusProperty = DependencyProperty.Register("ImageSourceFocus", typeof(ImageSource), typeof(ImageToggleButton), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ImageSourceSelectProperty = DependencyProperty.Register("ImageSourceSelect", typeof(ImageSource), typeof(ImageToggleButton), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ImageSourceDisableProperty = DependencyProperty.Register("ImageSourceDisable", typeof(ImageSource), typeof(ImageToggleButton), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ImageStretchProperty = DependencyProperty.Register("ImageStretch", typeof(Stretch), typeof(ImageToggleButton), new FrameworkPropertyMetadata(Stretch.Uniform));

        /// <summary>
        /// NaN means the width is unset and will be derived from Width in OnApplyTemplate; an
        /// explicit value is never overwritten there.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(double), typeof(ImageToggleButton), new FrameworkPropertyMetadata(double.NaN));

        /// <summary>
        /// Uses the same NaN convention as ImageWidth, derived from Height instead.
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(ImageToggleButton), new FrameworkPropertyMetadata(double.NaN));

        /// <summary>
        /// Nullable with a null default, so an unset value differs from any number, including 0.
        /// </summary>
        public static readonly DependencyProperty ClickScaleProperty = DependencyProperty.Register("ClickScale", typeof(double?), typeof(ImageToggleButton), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// AddOwner returns the same identifier as AttachedProperties.CornerRadiusProperty, so
        /// setting either one on an ImageToggleButton sets the same value.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = AttachedProperties.CornerRadiusProperty.AddOwner(typeof(ImageToggleButton));

        public static readonly DependencyProperty ImageMarginProperty = DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(ImageToggleButton), new FrameworkPropertyMetadata(new Thickness(0)));

        public static readonly DependencyProperty ImageVerticalAlignmentProperty = DependencyProperty.Register("ImageVerticalAlignment", typeof(VerticalAlignment), typeof(ImageToggleButton), new FrameworkPropertyMetadata(VerticalAlignment.Center));

        public static readonly DependencyProperty ImageHorizontalAlignmentProperty = DependencyProperty.Register("ImageHorizontalAlignment", typeof(HorizontalAlignment), typeof(ImageToggleButton), new FrameworkPropertyMetadata(HorizontalAlignment.Center));

        /// <summary>
        /// A dependency property, so bindings and triggers see it change. It starts false, turns
        /// true on capture and turns false again on the next mouse-up.
        /// </summary>
        public static readonly DependencyProperty IsMouseCapturingProperty = DependencyProperty.Register("IsMouseCapturing", typeof(bool), typeof(ImageToggleButton), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Run with a null parameter whenever capture is gained; CanExecute is not called first.
        /// </summary>
        public static readonly DependencyProperty MouseCaptureComamndProperty = DependencyProperty.Register("MouseCaptureComamnd", typeof(ICommand), typeof(ImageToggleButton), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Run with a null parameter once per capture, on the first mouse-up that finds
        /// IsMouseCapturing true.
        /// </summary>
        public static readonly DependencyProperty MouseCaptureReleaseCommandProperty = DependencyProperty.Register("MouseCaptureReleaseCommand", typeof(ICommand), typeof(ImageToggleButton), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ContentWidthProperty = DependencyProperty.Register("ContentWidth", typeof(double), typeof(ImageToggleButton), new FrameworkPropertyMetadata(double.NaN));

        /// <summary>
        /// The left margin is 4, the top 2, and the right and bottom 0.
        /// </summary>
        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(ImageToggleButton), new FrameworkPropertyMetadata(new Thickness(4, 2, 0, 0)));

        public static readonly DependencyProperty TextLocationProperty = DependencyProperty.Register("TextLocation", typeof(ContentLocation), typeof(ImageToggleButton), new FrameworkPropertyMetadata(ContentLocation.Bottom));

        public static readonly DependencyProperty TextTrimProperty = DependencyProperty.Register("TextTrim", typeof(TextTrimming), typeof(ImageToggleButton), new FrameworkPropertyMetadata(TextTrimming.CharacterEllipsis));

        public static readonly DependencyProperty TextWrapProperty = DependencyProperty.Register("TextWrap", typeof(TextWrapping), typeof(ImageToggleButton), new FrameworkPropertyMetadata(TextWrapping.Wrap));

        #endregion ----- DependencyProperty -----

        #region ----- Static -----

        /// <summary>
        /// Overriding DefaultStyleKey makes WPF use the theme style keyed by ImageToggleButton
        /// instead of the ToggleButton style.
        /// </summary>
        static ImageToggleButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageToggleButton), new FrameworkPropertyMetadata(typeof(ImageToggleButton)));
        }

        #endregion ----- Static -----

        #region ----- Public Function -----

        /// <summary>
        /// Called on every template application, after base builds the tree. The ??= steps only
        /// fill nulls, so values from XAML, styles or an earlier pass survive. Values written here
        /// become local values and do not follow later edits to ImageSourceNormal.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If ImageSourceNormal is null, the other images and the NaN sizes are left untouched.
            // Select is filled after Focus and falls back to it, so with only a normal image all
            // four images end up equal; Disable copies Normal directly.
            if (ImageSourceNormal is not null)
            {
                // 初始化焦点时图片
                ImageSourceFocus ??= ImageSourceNormal;

                // 初始化选择时图片
                ImageSourceSelect ??= ImageSourceFocus;

                // 初始化禁用时图片
                ImageSourceDisable ??= ImageSourceNormal;

                // 初始化图片高度
                if (double.IsNaN(ImageHeight))
                {
                    // This reads the declared Height: a Height of 30 gives 21, while an unset
                    // Height is NaN and keeps ImageHeight NaN.
                    ImageHeight = Height * _imageRatio;
                }

                // 初始化图片宽度
                if (double.IsNaN(ImageWidth))
                {
                    // A Width of 80 gives 56; a NaN Width leaves ImageWidth NaN.
                    ImageWidth = Width * _imageRatio;
                }
            }

            this.GetTemplateChild("PART_Image");
            this.GetTemplateChild("PART_Text");
        }

        #endregion ----- Public Function -----

        #region ----- Override -----

        /// <summary>
        /// Fires on any capture gain, including the capture ButtonBase takes on a left press
        /// outside ClickMode.Hover. Base runs first, then the flag is set before the command, which
        /// therefore sees it as true.
        /// </summary>
        protected override void OnGotMouseCapture(MouseEventArgs e)
        {
            base.OnGotMouseCapture(e);
            IsMouseCapturing = true;

            if (MouseCaptureComamnd is not null)
            {
                MouseCaptureComamnd.Execute(null);
            }
        }

        /// <summary>
        /// The release command runs only when a capture was recorded, and at most once per capture
        /// because the flag is reset first. No other member here resets the flag.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            if (IsMouseCapturing)
            {
                // Reset before Execute, so the command observes false.
                IsMouseCapturing = false;

                if (MouseCaptureReleaseCommand is not null)
                {
                    MouseCaptureReleaseCommand.Execute(null);
                }
            }
        }

        #endregion ----- Override -----

        #region ----- Public Property -----

        /// <summary>
        /// Each CLR wrapper only forwards to GetValue or SetValue. XAML and bindings bypass these
        /// setters, so they must not hold extra logic.
        /// </summary>
        public ImageSource? ImageSourceNormal
        {
            get { return (ImageSource?)GetValue(ImageSourceNormalProperty); }
            set { SetValue(ImageSourceNormalProperty, value); }
        }

        public ImageSource? ImageSourceFocus
        {
            get { return (ImageSource?)GetValue(ImageSourceFocusProperty); }
            set { SetValue(ImageSourceFocusProperty, value); }
        }

        public ImageSource? ImageSourceSelect
        {
            get { return (ImageSource?)GetValue(ImageSourceSelectProperty); }
            set { SetValue(ImageSourceSelectProperty, value); }
        }

        public ImageSource? ImageSourceDisable
        {
            get { return (ImageSource?)GetValue(ImageSourceDisableProperty); }
            set { SetValue(ImageSourceDisableProperty, value); }
        }

        public Stretch ImageStretch
        {
            get { return (Stretch)GetValue(ImageStretchProperty); }
            set { SetValue(ImageStretchProperty, value); }
        }

        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        public double? ClickScale
        {
            get { return (double?)GetValue(ClickScaleProperty); }
            set { SetValue(ClickScaleProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public Thickness ImageMargin
        {
            get { return (Thickness)GetValue(ImageMarginProperty); }
            set { SetValue(ImageMarginProperty, value); }
        }

        public VerticalAlignment ImageVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(ImageVerticalAlignmentProperty); }
            set { SetValue(ImageVerticalAlignmentProperty, value); }
        }

        public HorizontalAlignment ImageHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(ImageHorizontalAlignmentProperty); }
            set { SetValue(ImageHorizontalAlignmentProperty, value); }
        }

        /// <summary>
        /// Because the setter is public, outside code that sets this flag changes whether OnMouseUp
        /// runs the release command.
        /// </summary>
        public bool IsMouseCapturing
        {
            get { return (bool)GetValue(IsMouseCapturingProperty); }
            set { SetValue(IsMouseCapturingProperty, value); }
        }

        public ICommand? MouseCaptureComamnd
        {
            get { return (ICommand?)GetValue(MouseCaptureComamndProperty); }
            set { SetValue(MouseCaptureComamndProperty, value); }
        }

        public ICommand? MouseCaptureReleaseCommand
        {
            get { return (ICommand?)GetValue(MouseCaptureReleaseCommandProperty); }
            set { SetValue(MouseCaptureReleaseCommandProperty, value); }
        }

        public double ContentWidth
        {
            get { return (double)GetValue(ContentWidthProperty); }
            set { SetValue(ContentWidthProperty, value); }
        }

        public Thickness ContentMargin
        {
            get { return (Thickness)GetValue(ContentMarginProperty); }
            set { SetValue(ContentMarginProperty, value); }
        }

        public ContentLocation TextLocation
        {
            get { return (ContentLocation)GetValue(TextLocationProperty); }
            set { SetValue(TextLocationProperty, value); }
        }

        /// <summary>
        /// Defaults to CharacterEllipsis; TextWrap below defaults to Wrap.
        /// </summary>
        public TextTrimming TextTrim
        {
            get { return (TextTrimming)GetValue(TextTrimProperty); }
            set { SetValue(TextTrimProperty, value); }
        }

        public TextWrapping TextWrap
        {
            get { return (TextWrapping)GetValue(TextWrapProperty); }
            set { SetValue(TextWrapProperty, value); }
        }

        #endregion ----- Public Property -----
    }
}
