using System;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;

public static partial class AppSettings2
{
    /// <summary>Errors shown to the user.</summary>
    public static AppFolders Messages => folders;

    /// <summary>Errors reported (logged and shown).</summary>
    public static AppFolders Logger => folders;

    public sealed partial class AppFolders
    {
        /// <summary>Shows a message; the result of the button chosen.</summary>
        public MessageResult ShowMessage(MessageOptions options, IWin32Window owner, DialogButtonInfo button, MessageFlags flags)
            => MessageBox.Show(owner ?? Form.ActiveForm, options, button, flags);

        /// <summary>Shows a message with OK (and Cancel when asked) and an extra button.</summary>
        public MessageResult ShowMessage(string text, string caption, DialogButtonInfo button, bool withCancel, string details, IWin32Window owner, MessageFlags flags, MessageIcon icon)
            => MessageBox.Show(owner ?? Form.ActiveForm, new MessageOptions(text, icon, withCancel ? MessageButtons.OK | MessageButtons.CnclButt : MessageButtons.OK, caption, details), button, flags);

        /// <summary>Asks the user; the result of the button chosen.</summary>
        public MessageResult Confirm(MessageOptions options, IWin32Window owner, DialogButtonInfo button, MessageFlags flags)
            => ShowMessage(options, owner, button, flags);

        /// <summary>Logs the error and shows it, with the exception's message as details.</summary>
        public void ShowError(string text, string caption, Exception exception, IWin32Window owner, MessageFlags flags)
        {
            ReportToLog(text, exception);
            MessageBox.Show(owner ?? Form.ActiveForm, new MessageOptions(string.IsNullOrEmpty(text) ? exception?.Message : text, MessageIcon.Error, MessageButtons.OK, caption, exception?.Message), default, flags);
        }

        public void ReportError(string text, string caption, Exception exception, IWin32Window owner, MessageFlags flags)
            => ShowError(text, caption, exception, owner, flags);

        private static void ReportToLog(string text, Exception exception)
        {
            if (CliApplication.Current is ILogger logger && logger.IsEnabled(LogLevel.Error))
                logger.Log(LogLevel.Error, default, text ?? "", exception, static (state, error) => string.IsNullOrEmpty(state) ? error?.Message ?? "" : state);
        }
    }
}
