/*
 * A content control that rounds its template's content Border only on the side opposite the torn
 * edge. IsBottomTorn picks the side: true rounds the top, false rounds the bottom, and null rounds
 * nothing. ContentCornerRadius gives the radius. The corners are written in OnApplyTemplate, so
 * they reflect the property values at the moment the template is applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    [TemplatePart(Name = "PART_ContentBorder", Type = typeof(Border))]

    public class TornPaperBorder : System.Windows.Controls.ContentControl
    {
        public bool? IsBottomTorn
        {
            get { return (bool?)GetValue(IsBottomTornProperty); }
            set { SetValue(IsBottomTornProperty, value); }
        }

        public double ContentCornerRadius
        {
            get { return (double)GetValue(ContentCornerRadiusProperty); }
            set { SetValue(ContentCornerRadiusProperty, value); }
        }


        static TornPaperBorder()
        {
            IsTabStopProperty.OverrideMetadata(
                typeof(TornPaperBorder), new FrameworkPropertyMetadata(false));
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TornPaperBorder), new FrameworkPropertyMetadata(typeof(TornPaperBorder)));
        }

        /// <summary>
        /// Nullable with a default of true, so the bottom edge counts as torn unless set otherwise.
        /// </summary>
        public static readonly DependencyProperty IsBottomTornProperty =
            DependencyProperty.Register(
                nameof(IsBottomTorn),
                typeof(bool?),
                typeof(TornPaperBorder),
                new FrameworkPropertyMetadata(true)
            );

        public static readonly DependencyProperty ContentCornerRadiusProperty =
             DependencyProperty.Register(
                 nameof(ContentCornerRadius),
                 typeof(double),
                 typeof(TornPaperBorder),
                 new FrameworkPropertyMetadata(0.0)
             );


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Expects the template to name a Border PART_ContentBorder; the as cast yields null
            // for any other element type.
            var contentBorder = GetTemplateChild("PART_ContentBorder") as Border;
            // CornerRadius takes top-left, top-right, bottom-right, bottom-left; with
            // ContentCornerRadius 8 this gives (8, 8, 0, 0), rounding the top and leaving the torn
            // bottom square.
            if (IsBottomTorn == true)
            {
                contentBorder.CornerRadius = new CornerRadius(ContentCornerRadius, ContentCornerRadius, 0, 0);
            }
            else if (IsBottomTorn == false)
            {
                // With a radius of 8 this gives (0, 0, 8, 8), rounding only the bottom corners.
                contentBorder.CornerRadius = new CornerRadius(0, 0, ContentCornerRadius, ContentCornerRadius);
            }
            else
            {
                contentBorder.CornerRadius = new CornerRadius(0, 0, 0, 0);
            }
        }
    }
}
