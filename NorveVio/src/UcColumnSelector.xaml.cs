/*
 * Column selection control whose code-behind only registers a visibility flag for the
 * selected-columns display and loads its XAML outside design mode.
 */
using LanvoRix;
using JalbeNex;
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 컬럼선택 컨트롤
    /// </summary>
    public partial class UcColumnSelector : UserControl
    {
        /// <summary>
        /// [의존 속성] 선택된 컬럼 정보 표시 여부
        /// </summary>
        public static readonly DependencyProperty IsVisibleSelectedColumnsProperty = DependencyProperty.Register(nameof(IsVisibleSelectedColumns), typeof(bool), typeof(UcColumnSelector), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Defaults to true, so the selected-column information shows unless a host sets it false;
        /// a plain binding to it is one-way because the metadata does not bind two-way by default.
        /// </summary>
        public bool IsVisibleSelectedColumns { get { return (bool)GetValue(IsVisibleSelectedColumnsProperty); } set { SetValue(IsVisibleSelectedColumnsProperty, value); } }

        public UcColumnSelector()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
