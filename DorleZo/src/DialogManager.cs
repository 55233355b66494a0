/*
 * Builds and shows the dialogs: a text-input window and a message box whose row of result buttons
 * comes from a list of DialogResultViewModel. Every message-box helper ends in ShowMessageBox or
 * ShowMessageBoxAsync, passing one of the static presets below or a list built from caller
 * captions, an icon type and an owner WindowViewModel. IOverlay extensions mostly take the owner
 * from self.GetWindowViewModel(), while the static overloads and a few extensions take it as an
 * argument and pass it on as given. The blocking variants return the chosen DialogReturnType or
 * the entered text, and null when nothing was chosen or the input was not confirmed. The Async
 * variants return nothing.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;

namespace DorleZo;

public static class DialogManager
{
    /// <summary>
    /// Each preset is created once at type initialization and reused by every dialog that picks it.
    /// The DialogResultViewModel objects are therefore shared across dialogs. In every preset the
    /// first button gets the flags true, true, false and the last negative button gets false,
    /// false, true. A null final argument means no caption is supplied here.
    /// </summary>
    public static readonly IEnumerable<DialogResultViewModel> YesResultType = [new DialogResultViewModel(DialogReturnType.YES, true, true, false, null)];
    public static readonly IEnumerable<DialogResultViewModel> YesNoResultType = [new DialogResultViewModel(DialogReturnType.YES, true, true, false, null), new DialogResultViewModel(DialogReturnType.NO, false, false, true, null)];
    public static readonly IEnumerable<DialogResultViewModel> OkResultType = [new DialogResultViewModel(DialogReturnType.OK, true, true, false, null)];
    public static readonly IEnumerable<DialogResultViewModel> OkCancelResultType = [new DialogResultViewModel(DialogReturnType.OK, true, true, false, null), new DialogResultViewModel(DialogReturnType.CANCEL, false, false, true, null)];
    /// <summary>
    /// The middle APPLY entry has all three flags false, unlike both the first and the last button.
    /// </summary>
    public static readonly IEnumerable<DialogResultViewModel> OkApplyCancelResultType = [new DialogResultViewModel(DialogReturnType.OK, true, true, false, null), new DialogResultViewModel(DialogReturnType.APPLY, false, false, false, null), new DialogResultViewModel(DialogReturnType.CANCEL, false, false, true, null)];
    public static readonly IEnumerable<DialogResultViewModel> CloseResultType = [new DialogResultViewModel(DialogReturnType.CLOSE, true, true, false, null)];
    /// <summary>
    /// The affirmative button returns DELETE rather than YES or OK, so callers must compare against
    /// DialogReturnType.DELETE.
    /// </summary>
    public static readonly IEnumerable<DialogResultViewModel> DeleteResultType = [new DialogResultViewModel(DialogReturnType.DELETE, true, true, false, Res.common_Delete), new DialogResultViewModel(DialogReturnType.NO, false, false, true, null)];
    /// <summary>
    /// The result stays YES and only the caption becomes Res.common_Save, so callers test for YES.
    /// </summary>
    public static readonly IEnumerable<DialogResultViewModel> SaveResultType = [new DialogResultViewModel(DialogReturnType.YES, true, true, false, Res.common_Save), new DialogResultViewModel(DialogReturnType.NO, false, false, true, null)];
    /// <summary>
    /// Returns OK from the first button and captions it with Res.common_Save, the same caption
    /// resource used by SaveResultType.
    /// </summary>
    public static readonly IEnumerable<DialogResultViewModel> SendInquiryResultType = [new DialogResultViewModel(DialogReturnType.OK, true, true, false, Res.common_Save), new DialogResultViewModel(DialogReturnType.CANCEL, false, false, true, null)];
    public static readonly IEnumerable<DialogResultViewModel> ExportExcelResultType = [new DialogResultViewModel(DialogReturnType.OK, true, true, false, Res.common_Excel), new DialogResultViewModel(DialogReturnType.CANCEL, false, false, true, null)];
    /// <summary>
    /// The first caption is a string literal rather than a Res entry, so it does not follow the Res
    /// localization.
    /// </summary>
    public static readonly IEnumerable<DialogResultViewModel> UnregisterResultType = [new DialogResultViewModel(DialogReturnType.OK, true, true, false, "해지"), new DialogResultViewModel(DialogReturnType.CANCEL, false, false, true, null)];
    /// <summary>
    /// Mixes YES, APPLY and NO, with a custom caption only on the NO button.
    /// </summary>
    public static readonly IEnumerable<DialogResultViewModel> TestResultType = [new DialogResultViewModel(DialogReturnType.YES, true, true, false, null), new DialogResultViewModel(DialogReturnType.APPLY, false, false, false, null), new DialogResultViewModel(DialogReturnType.NO, false, false, true, "아니오이지만...")];

    /// <summary>
    /// Blocks on a message box with the three-button test preset and the WARN icon, owned by self's
    /// window view model.
    /// </summary>
    public static DialogReturnType? TestMessageBox(this IOverlay self)
        =>ShowMessageBox(TestResultType, "테스트 메시지 전시 팝업...? Ok,Apply,Cancel", null, false, false, MessageBoxIconType.WARN, self.GetWindowViewModel());

    /// <summary>
    /// Same preset as TestMessageBox but modeless with the INFO icon, so no result reaches the
    /// caller.
    /// </summary>
    public static void TestMessageBoxAsync(this IOverlay self)
        =>ShowMessageBoxAsync(TestResultType, "테스트 메시지 전시 팝업...ㅁㅁAAAAAAAAAAAAAAABBBBBBBBBBBBBBBBBBCCCCCCCCCCCCCCCdsfdlj d dklsfjkldsfkldsjflksadjfkldjalfkdjlafkdjfkljdfalsepwriopefidkfks;lkdllllllddddddddddddddddddddddddddddddddddddddddddddddddddddddllllllllllllllllllllllllllllllllllllllllllllleeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeefl;sdkl2;313912-03921-3912-039-02193-02193-012930-1293-021930-129312-093ioidopisadpoisaopdisopaidposaidopsaidopsaidopsaidopsaidopsaidopsaidopsiadopisaopdisaopdiopsaidopsaidposaidposaiopdisaopdiopwe0-qwe0-wq9e-09qw0-eocsodoapsidopsaidops시 팝업...ㅁㅁAAAAAAAAAAAAAAABBBBBBBBBBBBBBBBBBCCCCCCCCCCCCCCCdsfdlj d dklsfjkldsfkldsjflksadjfkldjalfkdjlafkdjfkljdfalsepwriopefidkfks;lkdllllllddddddddddddddddddddddddddddddddddddddddddddddddddddddllllllllllllllllllllllllllllllllllllllllllllleeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeefl;sdkl2;313912-03921-3912-039-02193-02193-012930-1293-021930-129312-093ioidopisadpoisaopdisopaidposaidopsaidopsaidopsaidopsaidopsaidopsaidopsiadopisaopdisaopdiopsaidopsaidposaidposaiopdisaopdiopwe0-qwe0-wq9e-09qw0-eocsodoapsidopsaidopsaa? Ok,Apply,Cancel", null, false, false, MessageBoxIconType.INFO, self.GetWindowViewModel());

    /// <summary>
    /// Builds a TextInputViewModel and shows it modally in a TextInputDialog, then reads the
    /// outcome back from that view model. Returns null when the dialog was not confirmed, so a
    /// caller can tell a cancel apart from confirmed empty text (""). The defaults int.MaxValue for
    /// maxLength and maxLines leave both unbounded. With maxLengthAsByte true, maxLength is passed
    /// as a byte count.
    /// </summary>
    public static string? ShowInputTextBox(string title, string text = "", string placeHolderText = "", int maxLength = int.MaxValue, bool maxLengthAsByte = true, int maxLines = int.MaxValue, int minLines = 1, bool isTextLengthVisible=true, TextInputType inputType = TextInputType.Default, WindowViewModel ownerViewModel = null)
    {
        var ownerVM = new TextInputViewModel(title, text, placeHolderText, maxLength, maxLengthAsByte, maxLines, minLines, isTextLengthVisible, inputType, ownerViewModel);

        var dialog = NewWindow.Create<TextInputDialog>(ownerVM, (ViewModelBase)ownerViewModel);
        // ShowDialog returns only after the window closes, so IsOk and Text are final when read
        // below.
        dialog.ShowDialog();
        // Detaches the closed dialog from its owner window before the result is read.
        dialog.Owner = null;
        // The entered text is only returned when IsOk is set; any other way of closing yields
        // null.
        if (!ownerVM.IsOk)
        {
            return null;
        }
        return ownerVM.Text;
    }

    /// <summary>
    /// Same construction as ShowInputTextBox but shown with Show, which returns at once. The caller
    /// gets no text back, and the view model is only reachable through the dialog.
    /// </summary>
    public static void ShowInputTextBoxAsync(string title, string text = "", string placeHolderText = "", int maxLength = int.MaxValue, bool maxLengthAsByte = true, int maxLines = int.MaxValue, int minLines = 1, bool isTextLengthVisible = true, TextInputType inputType = TextInputType.Default, WindowViewModel ownerViewModel = null)
    {
        var ownerVM = new TextInputViewModel(title, text, placeHolderText, maxLength, maxLengthAsByte, maxLines, minLines, isTextLengthVisible, inputType, ownerViewModel);
        var dialog = NewWindow.Create<TextInputDialog>(ownerVM, (ViewModelBase)ownerViewModel);
        dialog.Show();
        // The owner is cleared right after Show returns, while the dialog is still open.
        dialog.Owner = null;
    }

    /// <summary>
    /// Single-line text input owned by self's window view model.
    /// </summary>
    public static string? TextInput(this IOverlay self, string title, string text = "", string placeHolderText = "", int maxLength = int.MaxValue, bool maxLengthAsByte = true, int maxLines = int.MaxValue, int minLines = 1, bool isTextLengthVisible = true, TextInputType inputType = TextInputType.Default)
        =>ShowInputTextBox(title, text, placeHolderText, maxLength, maxLengthAsByte, maxLines, minLines, isTextLengthVisible, inputType, self.GetWindowViewModel());
    /// <summary>
    /// Differs from TextInput only in its defaults. It uses the Multiline input type and fixes the
    /// height at 10 lines (minLines = maxLines = 10) unless overridden.
    /// </summary>
    public static string? TextInputMultiLine(this IOverlay self, string title, string text = "", string placeHolderText = "", int maxLength = int.MaxValue, bool maxLengthAsByte = true, int maxLines = 10, int minLines = 10, bool isTextLengthVisible = true, TextInputType inputType = TextInputType.Multiline)
        => ShowInputTextBox(title, text, placeHolderText, maxLength, maxLengthAsByte, maxLines, minLines, isTextLengthVisible, inputType, self.GetWindowViewModel());


    /// <summary>
    /// Creates the MessageBoxViewModel, shows it modally and returns the Result of the button the
    /// user picked. The order of resultTypes is the order handed to the view model. isXamlMessage
    /// and isXamlSubMessage flag the message and the sub-messages separately.
    /// </summary>
    public static DialogReturnType? ShowMessageBox(IEnumerable<DialogResultViewModel> resultTypes, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, MessageBoxIconType iconType = MessageBoxIconType.NONE, WindowViewModel ownerViewModel = null)
    {
        var ownerVM = new MessageBoxViewModel(resultTypes, message, isXamlMessage, subMessages, isXamlSubMessage, iconType);
        var dialog = NewWindow.Create<MessageBoxDialog>(ownerVM, (ViewModelBase)ownerViewModel);
        dialog.ShowDialog();
        dialog.Owner = null;
        // SelectedRestult is null when the window closed without a button being chosen, and then
        // the method returns null.
        return ownerVM.SelectedRestult?.Result;
    }
    /// <summary>
    /// Non-blocking counterpart of ShowMessageBox. No result is returned, and the owner is not
    /// cleared after showing.
    /// </summary>
    public static void ShowMessageBoxAsync(IEnumerable<DialogResultViewModel> resultTypes, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, MessageBoxIconType iconType = MessageBoxIconType.NONE, WindowViewModel ownerViewModel = null)
    {
        var ownerVM = new MessageBoxViewModel(resultTypes, message, isXamlMessage, subMessages, isXamlSubMessage, iconType);
        var dialog = NewWindow.Create<MessageBoxDialog>(ownerVM, (ViewModelBase)ownerViewModel);
        dialog.Show();
    }

    /// <summary>
    /// Shows YES/NO by default, or OK/CANCEL when useOkCancelResult is set. Callers must therefore
    /// compare against the result type matching the flag they passed.
    /// </summary>
    public static DialogReturnType? Confirm(this IOverlay self, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, bool useOkCancelResult = false, MessageBoxIconType iconType = MessageBoxIconType.INFO)
    {
        return ShowMessageBox(useOkCancelResult ? OkCancelResultType : YesNoResultType, message, subMessages, isXamlMessage, isXamlSubMessage, iconType, self.GetWindowViewModel());
    }

    /// <summary>
    /// Builds an OK/CANCEL pair from the first two captions in altButtonTextList. When isDefault is
    /// set, the caption list is ignored and the OK/CANCEL preset is used. For example, ["Send",
    /// "Later"] gives OK captioned "Send" and CANCEL captioned "Later". Items after the second are
    /// ignored.
    /// </summary>
    public static DialogReturnType? Confirm(this IOverlay self, string message, IEnumerable<string> altButtonTextList, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, bool isDefault = false, MessageBoxIconType iconType = MessageBoxIconType.INFO)
    {
        IEnumerable<DialogResultViewModel> resultTypes = null;
        if (isDefault)
        {
            resultTypes = OkCancelResultType;
        }
        else
        {
            // Rejects lists with fewer than two items before any caption is read. Count()
            // enumerates the sequence once here and ElementAtOrDefault walks it again below.
            if (altButtonTextList.IsNullOrEmpty() || altButtonTextList.Count() < 2)
            {
                throw new ArgumentException($"{nameof(altButtonTextList)} needs 2 items at minimum!");
            }
            var text1 = altButtonTextList.ElementAtOrDefault(0);
            // A null second item falls back to Res.common_Cancel, so only a null first item, or
            // any blank string, reaches the check below.
            var text2 = altButtonTextList.ElementAtOrDefault(1) ?? Res.common_Cancel;
            if (string.IsNullOrWhiteSpace(text1) || string.IsNullOrWhiteSpace(text2))
            {
                throw new ArgumentException($"{nameof(altButtonTextList)} Item is Null or Empty!");
            }
            resultTypes = new DialogResultViewModel[]{new DialogResultViewModel(DialogReturnType.OK, true, true, false, text1),
                                                      new DialogResultViewModel(DialogReturnType.CANCEL, false, false, true, text2)};
        }

        return ShowMessageBox(resultTypes, message, subMessages, isXamlMessage, isXamlSubMessage, iconType, self.GetWindowViewModel());
    }

    /// <summary>
    /// Static form of the first Confirm for callers without an IOverlay. The owner is whatever
    /// ownerVM is passed.
    /// </summary>
    public static DialogReturnType? Confirm(string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, bool useOkCancelResult = false, WindowViewModel ownerVM = null, MessageBoxIconType iconType = MessageBoxIconType.INFO)
    {
        return ShowMessageBox(useOkCancelResult ? OkCancelResultType : YesNoResultType, message, subMessages, isXamlMessage, isXamlSubMessage, iconType, ownerVM);
    }

    /// <summary>
    /// Unlike the Confirm overloads, isDefault defaults to true here (the Ok/Apply/Cancel preset when no captions
    /// are passed; passed captions are used), and the dialog is owned by ownerVM rather than by self, so with no
    /// ownerVM it has no owner.
    /// </summary>
    public static DialogReturnType? ConfirmAlt(this IOverlay self, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, bool isDefault = true, IEnumerable<string> altButtonTextList=null, WindowViewModel ownerVM = null, MessageBoxIconType iconType = MessageBoxIconType.INFO)
    {
        IEnumerable<DialogResultViewModel> resultTypes = null;
        // The preset is used only when isDefault is set and no list was passed. A non-null list is
        // always validated and used, even when isDefault is true.
        if (isDefault && altButtonTextList is null)
        {
            resultTypes = OkApplyCancelResultType;
        }
        else
        {
            // Needs three captions, mapped in order to OK, APPLY and CANCEL. For example, ["Save",
            // "Apply", "Discard"] gives three buttons with those captions.
            if (altButtonTextList.IsNullOrEmpty() || altButtonTextList.Count() < 3)
            {
                throw new ArgumentException($"{nameof(altButtonTextList)} needs 3 items at minimum!");
            }
            var text1 = altButtonTextList.ElementAtOrDefault(0);
            var text2 = altButtonTextList.ElementAtOrDefault(1) ;
            // Only the third caption falls back to Res.common_Cancel. A null second item has no
            // fallback and fails the blank check below.
            var text3 = altButtonTextList.ElementAtOrDefault(2) ?? Res.common_Cancel;
            if (string.IsNullOrWhiteSpace(text1) || string.IsNullOrWhiteSpace(text2) || string.IsNullOrWhiteSpace(text3))
            {
                throw new ArgumentException($"{nameof(altButtonTextList)} Item is Null or Empty!");
            }
            resultTypes = new DialogResultViewModel[]{new DialogResultViewModel(DialogReturnType.OK, true, true, false, text1),
                                                      new DialogResultViewModel(DialogReturnType.APPLY, false, false, false, text2),
                                                      new DialogResultViewModel(DialogReturnType.CANCEL, false, false, true, text3)};
        }

        return ShowMessageBox(resultTypes, message, subMessages, isXamlMessage, isXamlSubMessage, iconType, ownerVM);
    }

    /// <summary>
    /// Delete confirmation with the DELETE icon. The affirmative button returns
    /// DialogReturnType.DELETE.
    /// </summary>
    public static DialogReturnType? ConfirmDelete(this IOverlay self, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false)
    {
        return ShowMessageBox(DeleteResultType, message, subMessages, isXamlMessage, isXamlSubMessage, MessageBoxIconType.DELETE, self.GetWindowViewModel());
    }

    /// <summary>
    /// Save confirmation with YES/NO results and the SAVE icon by default. The caller may pass
    /// another icon.
    /// </summary>
    public static DialogReturnType? ConfirmSave(this IOverlay self, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, MessageBoxIconType iconType = MessageBoxIconType.SAVE)
    {
        return ShowMessageBox(SaveResultType, message, subMessages, isXamlMessage, isXamlSubMessage, iconType, self.GetWindowViewModel());
    }

    /// <summary>
    /// Uses the SAVE icon and returns OK or CANCEL.
    /// </summary>
    public static DialogReturnType? ConfirmSendInquiry(this IOverlay self, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false)
    {
        return ShowMessageBox(SendInquiryResultType, message, subMessages, isXamlMessage, isXamlSubMessage, MessageBoxIconType.SAVE, self.GetWindowViewModel());
    }

    /// <summary>
    /// Asks the fixed Res.common_SaveIsDirtyAsk question, so no message parameter is taken. The
    /// isXamlMessage flag applies to that resource text.
    /// </summary>
    public static DialogReturnType? ConfirmSaveIsDirty(this IOverlay self, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false)
    {
        return ShowMessageBox(SaveResultType, Res.common_SaveIsDirtyAsk, subMessages, isXamlMessage, isXamlSubMessage, MessageBoxIconType.SAVE, self.GetWindowViewModel());
    }

    /// <summary>
    /// Excel export confirmation with the EXCEL icon and OK/CANCEL results.
    /// </summary>
    public static DialogReturnType? ConfirmExcel(this IOverlay self, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false)
    {
        return ShowMessageBox(ExportExcelResultType, message, subMessages, isXamlMessage, isXamlSubMessage, MessageBoxIconType.EXCEL, self.GetWindowViewModel());
    }

    /// <summary>
    /// Shows the dialog under ownerVM, not under self's window view model, and uses the WARN icon.
    /// </summary>
    public static DialogReturnType? ConfirmUnregister(this IOverlay self, string message="해지하시겠습니까?", IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, WindowViewModel ownerVM = null)
    {
        return ShowMessageBox(UnregisterResultType, message, subMessages, isXamlMessage, isXamlSubMessage, MessageBoxIconType.WARN, ownerVM);
    }

    /// <summary>
    /// Single OK button with the ALERT icon, owned by self's window view model.
    /// </summary>
    public static DialogReturnType? Alert(this IOverlay self, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false)
    {
        return ShowMessageBox(OkResultType, message, subMessages, isXamlMessage, isXamlSubMessage, MessageBoxIconType.ALERT, self.GetWindowViewModel());
    }

    /// <summary>
    /// Static Alert taking the owner explicitly.
    /// </summary>
    public static DialogReturnType? Alert(string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, WindowViewModel ownerVM = null)
    {
        return ShowMessageBox(OkResultType, message, subMessages, isXamlMessage, isXamlSubMessage, MessageBoxIconType.ALERT, ownerVM);
    }

    /// <summary>
    /// Same single OK button as Alert but with no icon (MessageBoxIconType.NONE).
    /// </summary>
    public static DialogReturnType? DisplayMessage(this IOverlay self, string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false)
    {
        return ShowMessageBox(OkResultType, message, subMessages, isXamlMessage, isXamlSubMessage, MessageBoxIconType.NONE, self.GetWindowViewModel());
    }

    /// <summary>
    /// Static DisplayMessage taking the owner explicitly.
    /// </summary>
    public static DialogReturnType? DisplayMessage(string message, IEnumerable<string> subMessages = null, bool isXamlMessage = false, bool isXamlSubMessage = false, WindowViewModel ownerVM = null)
    {
        return ShowMessageBox(OkResultType, message, subMessages, isXamlMessage, isXamlSubMessage, MessageBoxIconType.NONE, ownerVM);
    }


}
