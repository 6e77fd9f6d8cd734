/*
 * Reports an operation's result to the user, either as a tray balloon or as a task dialog with
 * action buttons. ShowNotice hands RunWithResult a step that shows a balloon and a callback that
 * passes the result to ShowResultDialog. Both display methods move onto the UI thread first when
 * called from another thread, by calling themselves again with the same arguments. Each dialog
 * button carries an action name in its Command, which OnDialogCommand executes before closing the
 * dialog.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Command = DevComponents.DotNetBar.Command;
using TaskDialog = DevComponents.DotNetBar.TaskDialog;

#nullable disable

public sealed class TrayNotifier : BaseController
{
    public void ShowNotice(Form form, NotifyIcon icon)
    {
        NotifyIcon trayIcon = icon;
        Form owner = form;
        RunWithResult(() =>
        {
            ShowBalloon(trayIcon);
        }, result =>
        {
            ShowResultDialog(result, owner, trayIcon);
        }, true);
    }

    public void ShowBalloon(NotifyIcon icon)
    {
        NotifyIcon trayIcon = icon;
        if (trayIcon == null)
            return;
        // Off the dispatcher thread the same method is run again through the dispatcher, and this
        // call shows nothing itself.
        if (ThemePresets.Dispatcher.InvokeRequired)
        {
            ((IDeferredRunner)ThemePresets.Dispatcher).Invoke(new Action(() =>
            {
                ShowBalloon(trayIcon);
            }), null, default(CancellationToken));
            return;
        }

        // The icon is made visible if needed and left visible; the tip is requested with a 5000 ms
        // timeout.
        if (!trayIcon.Visible)
        {
            trayIcon.Visible = true;
        }
        trayIcon.ShowBalloonTip(5000, Strings.Lookup(""), Strings.Lookup(""), ToolTipIcon.Info);
    }

    public void ShowResultDialog(ResultInfo result, Form owner, NotifyIcon icon)
    {
        if (owner.InvokeRequired)
        {
            owner.Invoke(new Action<ResultInfo, Form, NotifyIcon>(ShowResultDialog), result, owner, icon);
            return;
        }
        // The Default lane with an icon gives only a balloon, the Default lane without an icon
        // shows nothing, and every other lane builds a task dialog.
        if (result.Lane == Lane.Default && icon != null)
        {
            if (!icon.Visible)
            {
                icon.Visible = true;
            }
            icon.ShowBalloonTip(5000, Strings.Lookup(""), Strings.Lookup(""), ToolTipIcon.Info);
        }
        else if (result.Lane != Lane.Default)
        {
            Command primaryCommand, secondaryCommand;
            string header, text, primaryText, secondaryText;
            List<Command> commands;
            TaskDialogInfo info;

            (string, string) GetMessage()
            {
                // Header and body are chosen per lane; the Errors and fallback branches list
                // formatted errors or warnings when present, otherwise a prefixed message, or just
                // "!" when HideDetails is set.
                switch (result.Lane)
                {
                    case Lane.Missing:
                        return (Strings.Lookup(""), result.Message);
                    case Lane.Denied:
                        return (Strings.Lookup(""), StringExtensions.FirstNonEmpty(result.Message, Strings.Lookup("") + AppBase.Instance.ProductName + "!"));
                    case Lane.Errors:
                        return (Strings.Lookup(""), result.HasErrors ? Strings.Lookup("") + TextFormatter.FormatErrors(result.Errors, Symbol.Bullet, 5, 150, true) + "\r\n" : Strings.Lookup("") + (result.HideDetails ? "!" : StringExtensions.FirstNonEmpty(StringExtensions.PrependString(result.Message, Strings.Lookup("")), "!")));
                    default:
                        return (Strings.Lookup(""), result.HasWarnings ? Strings.Lookup("") + TextFormatter.FormatWarnings(result.Errors, Symbol.Dash, 5, 150, true) + "\r\n" : Strings.Lookup("") + (result.HideDetails ? "!" : StringExtensions.FirstNonEmpty(StringExtensions.PrependString(result.Message, Strings.Lookup("")), "!")));
                }
            }

            (string headerText, string bodyText) = GetMessage();
            header = headerText;
            text = bodyText;
            (string, string) buttonTexts;
            // Missing and Denied share one pair of button texts; all other lanes use the second
            // pair.
            switch (result.Lane)
            {
                case Lane.Missing:
                case Lane.Denied:
                    buttonTexts = (Strings.Lookup(""), Strings.Lookup(""));
                    break;
                default:
                    buttonTexts = (Strings.Lookup(""), Strings.Lookup(""));
                    break;
            }
            (string firstText, string secondText) = buttonTexts;
            primaryText = firstText;
            secondaryText = secondText;
            commands = new List<Command>();
            // A button exists only for a non-empty action name, and that name becomes Command.Name
            // for OnDialogCommand. For Missing the secondary button takes the alternate image.
            if (StringExtensions.HasValue(result.PrimaryAction))
            {
                primaryCommand = new Command
                {
                    Name = result.PrimaryAction,
                    Text = primaryText,
                    Image = AlertStyle.PrimaryImage
                };
                primaryCommand.Executed += OnDialogCommand;
                commands.Add(primaryCommand);
            }
            if (StringExtensions.HasValue(result.SecondaryAction))
            {
                secondaryCommand = new Command
                {
                    Name = result.SecondaryAction,
                    Text = secondaryText,
                    Image = result.Lane == Lane.Missing ? AlertStyle.AlternateImage : AlertStyle.SecondaryImage
                };
                secondaryCommand.Executed += OnDialogCommand;
                commands.Add(secondaryCommand);
            }
            info = new TaskDialogInfo
            {
                Title = AppBase.Instance.ProductName,
                DialogButtons = eTaskDialogButton.Close,
                TaskDialogIcon = (eTaskDialogIcon)4,
                Header = header,
                Text = text,
                FooterText = Strings.Lookup(""),
                Buttons = commands.ToArray()
            };
            // With no action buttons the dialog is not shown, so such a result produces no visible
            // output.
            if (commands.Count > 0)
            {
                // A topmost owner has TopMost cleared while the modal dialog is open and set again
                // afterwards; errors from either assignment are ignored.
                bool wasTopMost = owner?.TopMost ?? false;
                try
                {
                    if (wasTopMost) owner.TopMost = false;
                }
                catch
                {
                }

                TaskDialog.Show(owner, info);
                try
                {
                    if (wasTopMost) owner.TopMost = true;
                }
                catch
                {
                }

                // Once Show returns, the commands are unhooked and disposed; each call builds new
                // ones.
                foreach (Command command in commands)
                {
                    command.Executed -= OnDialogCommand;
                    command.Dispose();
                }
            }
        }
    }

    internal static void OnDialogCommand(object sender, EventArgs e)
    {
        // Only a ButtonItem with a Command runs its action, by name with AccessMask.All; the
        // dialog is closed in every case.
        if (sender is ButtonItem button && button.Command != null)
        {
            BrandingText.Execute(button.Command.Name, AccessMask.All, null, Strings.Lookup(""));
        }
        TaskDialog.Close();
    }
}
