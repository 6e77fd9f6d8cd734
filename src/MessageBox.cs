/*
 * Turns MessageOptions into a TaskDialogPage. Each flag set in Buttons adds its standard button in
 * table order, a custom button follows them, and OK is added when there is none. The pressed
 * button is mapped back through a per-call dictionary to a MessageResult. When ResultText is set,
 * that result is turned back into a flag and logged. The WinForms overload skips all of this and
 * calls the framework box.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;

/// <summary>The program's message boxes (shown as task dialogs), and plain ones for callers that pass WinForms arguments.</summary>
public static class MessageBox
{
    /// <summary>
    /// Table order is both the order the buttons appear in the dialog and the order an answer is
    /// matched back to its flag.
    /// </summary>
    private static readonly (MessageButtons Flag, TaskDialogButton Button, MessageResult Result)[] standard =
    {
        (MessageButtons.OkButtn, TaskDialogButton.OK, MessageResult.Ok),
        (MessageButtons.YesButtn, TaskDialogButton.Yes, MessageResult.Yes),
        (MessageButtons.NoButtn, TaskDialogButton.No, MessageResult.No),
        (MessageButtons.CnclButt, TaskDialogButton.Cancel, MessageResult.Cancel),
        (MessageButtons.CloseBtn, TaskDialogButton.Close, MessageResult.Close),
        (MessageButtons.TryagBtn, TaskDialogButton.Retry, MessageResult.Abort),
        (MessageButtons.ContButt, TaskDialogButton.Continue, MessageResult.Continue),
    };

    /// <summary>Shows the message and returns the result of the button the user chose (Cancel when closed without one).</summary>
    public static MessageResult Show(IWin32Window owner, MessageOptions options, DialogButtonInfo button, MessageFlags flags)
    {
        var page = new TaskDialogPage
        {
            Caption = options.Caption ?? "",
            Text = options.Text ?? "",
            Icon = options.Icon switch
            {
                MessageIcon.Information => TaskDialogIcon.Information,
                MessageIcon.Warning => TaskDialogIcon.Warning,
                MessageIcon.Error => TaskDialogIcon.Error,
                MessageIcon.Question => TaskDialogIcon.ShieldBlueBar,
                _ => TaskDialogIcon.None,
            },
            AllowCancel = true,
        };
        if (!string.IsNullOrEmpty(options.Details))
            page.Expander = new TaskDialogExpander(options.Details);

        var results = new Dictionary<TaskDialogButton, MessageResult>();
        foreach (var (flag, standardButton, result) in standard)
        {
            if ((options.Buttons & flag) == 0)
                continue;
            page.Buttons.Add(standardButton);
            results[standardButton] = result;
            // A default is picked only among standard buttons and only when the caller's button is
            // not custom; with a custom button none is set here.
            if (!button.IsCustom && button.Result == result)
                page.DefaultButton = standardButton;
        }
        if (button.IsCustom)
        {
            var custom = new TaskDialogButton(button.Text);
            page.Buttons.Add(custom);
            results[custom] = button.Result;
        }
        // With no buttons the dialog offers no answer; for example, Buttons None with a non-custom
        // DialogButtonInfo yields a lone OK that returns Ok.
        if (page.Buttons.Count == 0)
        {
            page.Buttons.Add(TaskDialogButton.OK);
            results[TaskDialogButton.OK] = MessageResult.Ok;
        }

        TaskDialogStartupLocation location = (flags & MessageFlags.Modal) != 0 && owner != null ? TaskDialogStartupLocation.CenterOwner : TaskDialogStartupLocation.CenterScreen;
        TaskDialogButton chosen = owner != null ? TaskDialog.ShowDialog(owner, page, location) : TaskDialog.ShowDialog(page, location);
        // A button missing from the dictionary, or none at all, counts as Cancel.
        MessageResult answer = chosen != null && results.TryGetValue(chosen, out MessageResult found) ? found : MessageResult.Cancel;
        if (options.ResultText != null)
        {
            // Cancel's flag stays when no table row has this result, as with a custom button's
            // result outside the table.
            MessageButtons answered = MessageButtons.CnclButt;
            foreach (var (flag, _, result) in standard)
                if (result == answer) { answered = flag; break; }
            // Logs only when the current application object is itself a logger with Information
            // enabled; the formatter returns the text unchanged.
            if (CliApplication.Current is ILogger logger && logger.IsEnabled(LogLevel.Information))
                logger.Log(LogLevel.Information, default, options.ResultText(answered) ?? "", null, static (state, _) => state);
        }
        return answer;
    }

    public static MessageResult ShowMessage(IWin32Window owner, MessageOptions options, DialogButtonInfo button, MessageFlags flags) => Show(owner, options, button, flags);

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        => System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
}
