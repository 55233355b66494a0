/*
 * Holds a message box's text, optional sub-messages, icon and the result choices that
 * DialogViewModel requires. When isXamlMessage is true, the constructor parses Message once with
 * XamlReader into ParsedMessage. A parse failure gives a wrapping TextBlock with the error text
 * and does not throw. Sub-messages are never parsed here; IsXamlSubMessage only flags them for the
 * view.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DorleZo
{
    public class MessageBoxViewModel : DialogViewModel
    {
        /// <summary>
        /// A null resultTypes throws ArgumentNullException from the DialogViewModel constructor.
        /// </summary>
        public MessageBoxViewModel(IEnumerable<DialogResultViewModel> resultTypes, string message, bool isXamlMessage = false, IEnumerable<string> subMessages = null, bool isXamlSubMessage = false, MessageBoxIconType iconType = MessageBoxIconType.NONE, ViewModelBase parent = null) : base(resultTypes, parent )
        {
            Message = message;
            IsXamlMessage = isXamlMessage;

            SubMessages = subMessages;
            IsXamlSubMessage = isXamlSubMessage;

            IconType = iconType;

            // Parsing happens only at construction, because Message is get-only. ParsedMessage
            // stays null for plain-text messages unless a caller sets it.
            if(IsXamlMessage)
            {
                UpdateParsedMessage();
            }
        }
        /// <summary>
        /// 원본 메시지 텍스트 속성
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// 원본 메시지 텍스트(Xaml) 객체 파싱 속성
        /// </summary>
        public object ParsedMessage { get; set; }

        /// <summary>
        /// MessageText content가 Xaml인지 여부(UserControl or Object)
        /// </summary>
        public bool IsXamlMessage { get; }

        /// <summary>
        /// May be null. HasSubMessages treats null and empty the same way.
        /// </summary>
        public IEnumerable<string> SubMessages { get; }

        /// <summary>
        /// SubMessageText content가 Xaml인지 여부(UserControl or Object)
        /// </summary>
        public bool IsXamlSubMessage { get; }

        /// <summary>
        /// 서브 메시지 속성(존재 여부)
        /// </summary>
        public bool HasSubMessages => SubMessages?.Any() == true;

        
        public MessageBoxIconType IconType { get; }


        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync( loadParam, caller);
        }

        private void UpdateParsedMessage()
        {
            // A blank or whitespace-only XAML message gives a null ParsedMessage instead of a
            // parse attempt.
            if (!IsXamlMessage || string.IsNullOrWhiteSpace(Message))
            {
                ParsedMessage = null;
                return;
            }

            try
            {
                // XamlReader.Parse returns the root object that the markup string builds, and that
                // object becomes the displayed content.
                object result = XamlReader.Parse(Message);
                ParsedMessage = result;
            }
            catch (System.Exception ex)
            {
                // The error is shown as the message content, so a malformed markup string still
                // produces a visible box.
                ParsedMessage = new TextBlock
                {
                    Text = $"XAML 파싱 실패: {ex.Message}",
                    TextWrapping = System.Windows.TextWrapping.Wrap
                };
            }
        }
    }
}
