/*
 * Adds attached text properties for TextBlock-style elements. TextTriming, TextWrapping and
 * UnitText are stored only, for templates or styles to read. KeywordText actively rewrites a
 * TextBlock: on each change, it finds the first case-insensitive match of the keyword in the
 * current Text and rebuilds Inlines as plain prefix, bold DeepSkyBlue match, plain suffix.
 * Highlighting happens only when KeywordText changes, so the Text must already be set at that
 * moment.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace DorleZo
{
    /// <summary>
    /// TextBox 확장 속성 인터체인지 인터페이스 (고유 Property를 구현)
    /// </summary>
    public static class TextProperties
    {
        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty TextTrimingProperty =
            DependencyProperty.RegisterAttached("TextTriming",
                                                typeof(TextTrimming),
                                                typeof(TextProperties),
                                                new FrameworkPropertyMetadata(TextTrimming.None));




        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.RegisterAttached("TextWrapping",
                                                typeof(TextWrapping),
                                                typeof(TextProperties),
                                                new FrameworkPropertyMetadata(TextWrapping.NoWrap));



        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty UnitTextProperty =
            DependencyProperty.RegisterAttached("UnitText",
                                                typeof(string),
                                                typeof(TextProperties),
                                                new FrameworkPropertyMetadata(null));


        /// <summary>
        /// 고유속성(키워드) 형식 선언
        /// </summary>
        public static readonly DependencyProperty KeywordTextProperty =
            DependencyProperty.RegisterAttached("KeywordText",
                                                typeof(string),
                                                typeof(TextProperties),
                                                new FrameworkPropertyMetadata(null, OnKeywordTextChanged));

        /// <summary>
        /// TextBlock의 강조 키워드 색상 표시 할 수 있도록 속성값을 설정 함
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnKeywordTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Skips non-TextBlock targets, blank text and a null keyword, leaving existing Inlines
            // untouched.
            if (d is not TextBlock textBlock || string.IsNullOrWhiteSpace(textBlock.Text) || e.NewValue is not string keyword)
                return;

            try
            {
                var text = textBlock.Text;
                // Only the first occurrence is used. An empty keyword matches at index 0, which
                // yields an empty highlighted run followed by the whole text.
                var foundIndex = text.IndexOf(keyword, StringComparison.OrdinalIgnoreCase);

                // With no match, Inlines are left as they were, so highlighting from an earlier
                // keyword stays visible.
                if (foundIndex == -1)
                    return;

                var keywordLength = keyword.Length;
                var indices = new List<int>();

                string prefix = text.Substring(0, foundIndex);
                // Takes the matched slice from the text, keeping the text's own casing. For
                // example, Text "Seoul Station" with keyword "station" gives prefix "Seoul ", run
                // "Station" and suffix "".
                string keyWordText = text.Substring(foundIndex, keywordLength);
                string suffix = text.Substring(foundIndex + keywordLength);

                // Clearing replaces the TextBlock's content, and the three added pieces reproduce
                // the same characters.
                textBlock.Inlines.Clear();

                textBlock.Inlines.Add(prefix);

                var strRun = new Run(keyWordText) { Foreground = Brushes.DeepSkyBlue , FontWeight = FontWeights.Bold };

                textBlock.Inlines.Add(strRun);
                textBlock.Inlines.Add(suffix);

            }
            catch (Exception)
            {

                // Rethrows the exception unchanged, so any failure reaches the caller of the
                // property change.
                throw;
            }
        }

        /// <summary>
        /// Returns null when no keyword has been set, which matches the registered default.
        /// </summary>
        public static string GetKeywordText(DependencyObject obj)
        {
            return (string)obj.GetValue(KeywordTextProperty);
        }

        public static void SetKeywordText(DependencyObject obj, string value)
        {
            obj.SetValue(KeywordTextProperty, value);
        }


        public static TextTrimming GetTextTriming(DependencyObject obj)
        {
            return (TextTrimming)obj.GetValue(TextTrimingProperty);
        }

        public static void SetTextTriming(DependencyObject obj, TextTrimming value)
        {
            obj.SetValue(TextTrimingProperty, value);
        }

        public static TextWrapping GetTextWrapping(DependencyObject obj)
        {
            return (TextWrapping)obj.GetValue(TextWrappingProperty);
        }

        public static void SetTextWrapping(DependencyObject obj, TextWrapping value)
        {
            obj.SetValue(TextWrappingProperty, value);
        }

        public static string GetUnitText(DependencyObject obj)
        {
            return (string)obj.GetValue(UnitTextProperty);
        }

        public static void SetUnitText(DependencyObject obj, string value)
        {
            obj.SetValue(UnitTextProperty, value);
        }
    }
}
