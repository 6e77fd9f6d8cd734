using System.Drawing;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;

/// <summary>What a prompt asks: its text, the value it starts with, and whether what is typed stays hidden.</summary>
public sealed class PromptOptions
{
    public PromptOptions(string text, string value, bool isPassword)
    {
        Text = text;
        Value = value;
        IsPassword = isPassword;
    }

    public string Text { get; }

    public string Value { get; }

    public bool IsPassword { get; }
}

/// <summary>What the user answered to a prompt: the button chosen and the text entered.</summary>
public readonly struct PromptResult
{
    public PromptResult(MessageResult result, string text)
    {
        Result = result;
        Text = text;
    }

    /// <summary>The result of the button chosen (Cancel when the prompt was closed without one).</summary>
    public MessageResult Result { get; }

    /// <summary>The text in the box when the prompt closed.</summary>
    public string Text { get; }
}

/// <summary>Asks the user for a line of text in a small dialog.</summary>
public static class PromptService
{
    private static readonly (MessageButtons Flag, string Text, MessageResult Result)[] standard =
    {
        (MessageButtons.OkButtn, "OK", MessageResult.Ok),
        (MessageButtons.YesButtn, "Yes", MessageResult.Yes),
        (MessageButtons.NoButtn, "No", MessageResult.No),
        (MessageButtons.CnclButt, "Cancel", MessageResult.Cancel),
        (MessageButtons.CloseBtn, "Close", MessageResult.Close),
    };

    /// <summary>Shows the prompt and returns the button chosen with the text entered.</summary>
    public static PromptResult Show(string caption, PromptOptions options, MessageButtons buttons, Icon icon, IWin32Window owner)
    {
        MessageResult chosen = MessageResult.Cancel;
        using var form = new Form
        {
            Text = caption ?? "",
            Icon = icon,
            ShowIcon = icon != null,
            FormBorderStyle = FormBorderStyle.FixedDialog,
            MinimizeBox = false,
            MaximizeBox = false,
            ShowInTaskbar = false,
            StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            Padding = new Padding(10),
        };
        var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Dock = DockStyle.Fill };
        var label = new Label { Text = options?.Text ?? "", AutoSize = true, MaximumSize = new Size(360, 0) };
        var box = new TextBox { Text = options?.Value ?? "", UseSystemPasswordChar = options?.IsPassword == true, Width = 360 };
        var bar = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };

        if ((buttons & (MessageButtons.OkButtn | MessageButtons.YesButtn | MessageButtons.NoButtn | MessageButtons.CnclButt | MessageButtons.CloseBtn)) == 0)
            buttons = MessageButtons.OkButtn;
        foreach (var (flag, text, result) in standard)
        {
            if ((buttons & flag) == 0)
                continue;
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (_, _) => { chosen = result; form.Close(); };
            bar.Controls.Add(button);
            if (result is MessageResult.Ok or MessageResult.Yes)
                form.AcceptButton ??= button;
            else
                form.CancelButton ??= button;
        }

        layout.Controls.Add(label);
        layout.Controls.Add(box);
        layout.Controls.Add(bar);
        form.Controls.Add(layout);
        if (owner != null)
            form.ShowDialog(owner);
        else
            form.ShowDialog();
        return new PromptResult(chosen, box.Text);
    }
}
