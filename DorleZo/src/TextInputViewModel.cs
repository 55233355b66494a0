/*
 * Runs a single-text input dialog with a placeholder, line limits and a length limit counted in
 * bytes or characters. Both constructors apply the same settings, fall back to a localized title
 * when the given one is blank, and finish by clearing IsDirty. Changes to Text, MaxLength or
 * MaxLengthAsByte raise a change for HasMaxLengthError. The HasMaxLengthError getter measures the
 * text in the chosen unit, stores that count in TextLength, logs it and reports whether it is over
 * MaxLength. TextLength is therefore refreshed only when something reads HasMaxLengthError.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace DorleZo
{
    public class TextInputViewModel : DialogViewModel
    {
        private string _text;
        private string _placeHolderText;
        /// <summary>
        /// This stays 0 until HasMaxLengthError is first read, because only that getter writes it.
        /// </summary>
        private int _textLength = 0;

        /// <summary>
        /// int.MaxValue serves as the no-limit default for the maximum lines and the maximum
        /// length.
        /// </summary>
        private int _maxLines = int.MaxValue;
        private int _minLines = 1;

        private int _maxLength = int.MaxValue;

        private TextInputType _inputType = TextInputType.Default;

        /// <summary>
        /// The default counts bytes, through GetByteLengthAsEucKr, instead of characters.
        /// </summary>
        private bool _maxLengthAsBytes = true;
        private bool _isTextLengthVisible = true;
        /// <summary>
        /// This caches the last result of the HasMaxLengthError getter; nothing else reads it.
        /// </summary>
        private bool _hasMaxLengthError;


        public TextInputViewModel(string title = "", string text = "", string placeHolderText = "", int maxLength = int.MaxValue, bool maxLengthAsByte = true, int maxLines = int.MaxValue, int minLines = 1, bool isTextLengthVisible = true, TextInputType inputType = TextInputType.Default, ViewModelBase parent = null) : base(parent)
        {
            TitleText = String.IsNullOrWhiteSpace(title) ? Res.common_InputWindow : title;

            Text = text;
            PlaceHolderText = placeHolderText;
            MaxLength = maxLength;
            MaxLengthAsByte = maxLengthAsByte;
            MaxLines = maxLines;
            MinLines = minLines;
            IsTextLengthVisible = isTextLengthVisible;
            InputType = inputType;
            // This must come last because the Text setter above marks the dialog dirty; without
            // it, a freshly opened dialog would count as edited.
            IsDirty = false;
        }

        public TextInputViewModel(IEnumerable<DialogResultViewModel> resultTypes, string title = "", string text = "", string placeHolderText = "", int maxLength = int.MaxValue, bool maxLengthAsByte = true, int maxLines = int.MaxValue, int minLines = 1, bool isTextLengthVisible = true, TextInputType inputType = TextInputType.Default, ViewModelBase parent = null) : base(resultTypes, parent)
        {
            TitleText = String.IsNullOrWhiteSpace(title) ? Res.common_InputWindow : title;

            Text = text;
            PlaceHolderText = placeHolderText;
            MaxLength = maxLength;
            MaxLengthAsByte = maxLengthAsByte;
            MaxLines = maxLines;
            MinLines = minLines;
            IsTextLengthVisible = isTextLengthVisible;
            InputType = inputType;
            // The same reset applies for the result-types overload, which sets Text in the same
            // way.
            IsDirty = false;
        }

        public string Text
        {
            get => _text;
            set
            {
                // SetProperty returns true only on a real change, so assigning the same text
                // leaves IsDirty and the error state alone.
                if (SetProperty(ref _text, value))
                {
                    IsDirty = true;
                    OnPropertyChanged(nameof(HasMaxLengthError));
                }
            }
        }
        public string PlaceHolderText
        {
            get => _placeHolderText;
            set => SetProperty(ref _placeHolderText, value);
        }
        public int MaxLines
        {
            get => _maxLines;
            set => SetProperty(ref _maxLines, value);
        }
        public int MinLines
        {
            get => _minLines;
            set => SetProperty(ref _minLines, value);
        }

        public int TextLength
        {
            get => _textLength;
            set => SetProperty(ref _textLength, value);
        }

        public int MaxLength
        {
            get => _maxLength;
            set
            {
                // A new limit raises a change for HasMaxLengthError, so bound views recheck the
                // current text against it.
                if(SetProperty(ref _maxLength, value))
                {
                    OnPropertyChanged(nameof(HasMaxLengthError));
                }
            }
        }

        public bool MaxLengthAsByte
        {
            get => _maxLengthAsBytes;
            set
            {
                if(SetProperty(ref _maxLengthAsBytes, value))
                {
                    OnPropertyChanged(nameof(HasMaxLengthError));
                }
            }
        }

        public TextInputType InputType
        {
            get => _inputType;
            set => SetProperty(ref _inputType, value);
        }
        public bool IsTextLengthVisible
        {
            get => _isTextLengthVisible;
            set => SetProperty(ref _isTextLengthVisible, value);
        }
        /// <summary>
        /// The getter has a side effect: it writes TextLength, which raises that property's own
        /// change. For example, with MaxLengthAsByte false and MaxLength 5, "hello!" gives a
        /// charLength of 6 and a TextLength of 6, so it returns true.
        /// </summary>
        public bool HasMaxLengthError
        {
            get
            {
                int byteLength = 0;
                int charLength = 0;

                // Only the branch that runs fills its counter, so the log line shows 0 for the
                // unit that was not measured.
                if(MaxLengthAsByte)
                {
                    byteLength = Text.GetByteLengthAsEucKr();
                    _hasMaxLengthError = byteLength > MaxLength;
                    TextLength = byteLength;
                }
                else
                {
                    charLength = Text.Length;
                    _hasMaxLengthError = charLength > MaxLength;
                    TextLength = charLength;
                }

                // Every evaluation writes a log entry, including each binding refresh after a
                // keystroke.
                LogUtil.AddLog($"{(_hasMaxLengthError ? "IsMaxLengthError" : "GOOD")}=> charLength({charLength}) / byteLength({byteLength}) ");

                return _hasMaxLengthError;
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
    }
}
