/*
 * Binds each cell of a template column to a data path. After the base class builds a cell's
 * display or editing element from the column's templates, the element's ContentPresenter.Content
 * is bound to BindingPath, resolved against that element's DataContext. The resulting expression
 * is kept in a property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DorleZo
{
    public class DataGridBindingTemplateColumn : DataGridTemplateColumn
    {
        #region ----- Public Variable -----

        /// <summary>
        /// A null path gives a Binding without a Path, which binds Content to the data context
        /// itself.
        /// </summary>
        public string? BindingPath { get; set; }

        /// <summary>
        /// Every generated cell overwrites this, so it holds only the most recently generated
        /// display element's expression; BindingEditExp works the same way for editing elements.
        /// </summary>
        public BindingExpressionBase? BindingExp { get; set; }

        public BindingExpressionBase? BindingEditExp { get; set; }

        #endregion ----- Public Variable -----

        #region ----- 编辑模式下生成控件 -----

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateEditingElement(cell, dataItem);
            BindingEditExp = element.SetBinding(ContentPresenter.ContentProperty, new Binding(BindingPath));
            return element;
        }

        #endregion ----- 编辑模式下生成控件 -----

        #region ----- 默认模式下生成控件 -----

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateElement(cell, dataItem);
            Binding binding = new Binding(BindingPath);
            BindingExp = element.SetBinding(ContentPresenter.ContentProperty, binding);
            return element;
        }

        #endregion ----- 默认模式下生成控件 -----
    }
}
