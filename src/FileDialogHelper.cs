using System;
using WinForms = System.Windows.Forms;

/// <summary>
/// Shows the program's WinForms file dialogs with a filter, a start folder and a default extension.
/// </summary>
public static class FileDialogHelper
{
    /// <summary>Shows <paramref name="dialog"/>; an empty filter or extension leaves the dialog's own, a start folder is used when the dialog has none.</summary>
    private static bool Show(WinForms.FileDialog dialog, bool multiSelect, string filter, Environment.SpecialFolder? folder, WinForms.IWin32Window owner, string defaultExt)
    {
        if (!string.IsNullOrEmpty(filter))
            dialog.Filter = filter;
        if (!string.IsNullOrEmpty(defaultExt))
        {
            dialog.DefaultExt = defaultExt;
            dialog.AddExtension = true;
        }
        if (folder is { } special && string.IsNullOrEmpty(dialog.InitialDirectory))
            dialog.InitialDirectory = Environment.GetFolderPath(special);
        if (dialog is WinForms.OpenFileDialog open)
            open.Multiselect = multiSelect;
        return dialog.ShowDialog(owner) == WinForms.DialogResult.OK && !string.IsNullOrEmpty(dialog.FileName);
    }

    /// <summary>The file chosen to save to, or null when the dialog was cancelled.</summary>
    public static FileEntry ShowSaveDialog(WinForms.FileDialog dialog, string filter, Environment.SpecialFolder? folder, WinForms.IWin32Window owner, string defaultExt)
        => Show(dialog, false, filter, folder, owner, defaultExt) ? new FileEntry(dialog.FileName) : null;

    /// <summary>The (first) file chosen, or null when the dialog was cancelled.</summary>
    public static FileEntry ShowFileDialog(WinForms.FileDialog dialog, bool multiSelect, string filter, Environment.SpecialFolder? folder, WinForms.IWin32Window owner, string defaultExt)
        => Show(dialog, multiSelect, filter, folder, owner, defaultExt) ? new FileEntry(dialog.FileName) : null;

    public static FileEntry ShowOpen(WinForms.FileDialog dialog, bool multiSelect, string filter, Environment.SpecialFolder? folder, WinForms.IWin32Window owner, string defaultExt)
        => ShowFileDialog(dialog, multiSelect, filter, folder, owner, defaultExt);

    public static FileEntry ShowOpenFile(WinForms.FileDialog dialog, bool multiSelect, string filter, Environment.SpecialFolder? folder, WinForms.IWin32Window owner, string defaultExt)
        => ShowFileDialog(dialog, multiSelect, filter, folder, owner, defaultExt);

    public static FileEntry ShowOpenFileDialog(WinForms.FileDialog dialog, bool multiSelect, string filter, Environment.SpecialFolder? folder, WinForms.IWin32Window owner, string defaultExt)
        => ShowFileDialog(dialog, multiSelect, filter, folder, owner, defaultExt);

    /// <summary>All files chosen (several allowed), or null when the dialog was cancelled.</summary>
    public static string[] ShowOpenDialog(WinForms.FileDialog dialog, string filter, Environment.SpecialFolder? folder, WinForms.IWin32Window owner, string defaultExt)
        => Show(dialog, true, filter, folder, owner, defaultExt) ? dialog.FileNames : null;
}
