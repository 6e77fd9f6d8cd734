/*
 * Hosts a DotNetBar task dialog over an owner window and turns the button the user picks into a
 * TaskResult. Each command is created on first read and kept in a backing field, except
 * DefaultCommand, and all of them send execution to OnCommandExecuted. ShowTaskDialog stores the
 * owner and tag and sets _isShowing for the length of the blocking Show call, then clears all
 * three. The IsShowing setter opens or closes the dialog from that flag, and several interface
 * members report the same flag.
 */
using System;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TaskDialog = DevComponents.DotNetBar.TaskDialog;

#pragma warning disable 1591

public abstract partial class TaskDialogHost : IActivatable, IEnabledFlag, IRefreshable, IInteractive, IToggleable2, IDialogItem
{
	#region Commands

	/// <summary>
	/// There is no backing field here, so every read builds a new Command and two reads never
	/// return the same instance; the text follows the registration state at the moment of the read.
	/// </summary>
	protected Command DefaultCommand => new Command(OnCommandExecuted) { Image = AlertStyle.DefaultIcon, Name = Strings.Lookup(""), Text = ActiveEdition.Current.IsRegistered ? Strings.Lookup("") : Strings.Lookup("") };

	/// <summary>
	/// The ??= keeps the first instance, so text built from the product name is fixed at first
	/// access and later changes to that name do not show.
	/// </summary>
	protected Command PrimaryCommand => _primaryCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.PrimaryIcon, Name = Strings.Lookup(""), Text = string.Concat(Strings.Lookup(""), ActiveEdition.ProductName, Strings.Lookup("")) };

	protected Command SecondaryCommand => _secondaryCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.SecondaryIcon, Name = Strings.Lookup(""), Text = string.Concat(Strings.Lookup(""), ActiveEdition.Current.DisplayName, Strings.Lookup("")) };

	/// <summary>
	/// The support contact is placed into the text twice, between three looked-up fragments.
	/// </summary>
	protected Command DetailsCommand => _detailsCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.DetailsIcon, Name = Strings.Lookup(""), Text = $"{Strings.Lookup("")}{AppContext2.Config.Support.Contact}{Strings.Lookup("")}{AppContext2.Config.Support.Contact}{Strings.Lookup("")}" };

	protected Command SummaryCommand => _summaryCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.SecondaryIcon, Name = Strings.Lookup(""), Text = $"{Strings.Lookup("")}{AppContext2.Main.AppName}{Strings.Lookup("")}{AppContext2.Config.Support.Contact}{Strings.Lookup("")}" };

	protected Command ExtraCommand => _extraCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.ExtraIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command HelpCommand => _helpCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.ExtraIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command ReportCommand => _reportCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.ReportIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command CopyCommand => _copyCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.CopyIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command PasteCommand => _pasteCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.PasteIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command SaveCommand => _saveCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.SaveIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command PrintCommand => _printCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.PrintIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command RetryCommand => _retryCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.RetryIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command IgnoreCommand => _ignoreCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.IgnoreIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command ViewCommand => _viewCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.ViewIcon, Name = Strings.Lookup(""), Text = string.Concat(Strings.Lookup(""), AppContext2.Main.AppName, Strings.Lookup("")) };

	protected Command ExportCommand => _exportCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.ExportIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	protected Command ClearCommand => _clearCommand ??= new Command(OnCommandExecuted) { Image = AlertStyle.ClearIcon, Name = Strings.Lookup(""), Text = Strings.Lookup("") };

	#endregion

	#region Callbacks

	public Action CloseCallback => _closeCallback;

	[JsonPropertyName("")]
	public Action ResultCallback
	{
		get => _resultCallback;
		init => _resultCallback = value;
	}

	public Action CancelCallback => _cancelCallback;

	#endregion

	#region Show

	protected TaskResult<object> ShowTaskDialog
	(
		TaskDialogInfo info,
		IWin32Window owner = null,
		string tag = null
	)
	{
		// Set before the modal call so that IsShowing, IToggleable2.IsEnabled and
		// IFocusState.IsFocused all read true while the dialog is open.
		_isShowing = true;
		// A null owner falls back to the application's main window.
		_owner = owner ?? AppContext2.Main.MainWindow;
		_tag = tag;
		info.DialogColor = AppContext2.Main.UseDarkTheme ? eTaskDialogBackgroundColor.DarkBlue : eTaskDialogBackgroundColor.Default;
		// Only a Form owner can be topmost; for any other IWin32Window the cast gives null and the
		// flag stays false, so nothing is toggled.
		bool wasTopMost = (_owner as Form)?.TopMost ?? false;
		try
		{
			// TopMost is cleared for the duration of the dialog and restored afterwards; any
			// exception from setting it is swallowed, so the dialog is still shown.
			if (wasTopMost)
			{
				((Form)_owner).TopMost = false;
			}
		}
		catch
		{
		}
		// Blocks until the dialog closes, including by CloseTaskDialog or by IsShowing being set
		// to false.
		eTaskDialogResult result = TaskDialog.Show(_owner, info);
		try
		{
			if (wasTopMost)
			{
				((Form)_owner).TopMost = true;
			}
		}
		catch
		{
		}
		HttpStatus? status = ResultConverter.ToStatus(result);
		// When the converter yields a status, the result carries that status with
		// MessageResult.Handled; otherwise the mapper turns the dialog result into a value, given
		// Accepted and None as arguments, and no data is attached.
		TaskResult<object> taskResult = status.HasValue
			? new TaskResult<object>(status.Value, MessageResult.Handled)
			: new TaskResult<object>(ResultMapper.MapDialogResult(result, MessageResult.Accepted, MessageResult.None), null);
		_tag = null;
		_owner = null;
		_isShowing = false;
		return taskResult;
	}

	public void CloseTaskDialog()
	{
		// Static close with result None, so it acts on the dialog that TaskDialog has open, not on
		// anything stored in this instance.
		TaskDialog.Close(eTaskDialogResult.None);
	}

	#endregion

	#region Interfaces

	void IRefreshable.Refresh()
	{
	}

	bool IInteractive.CanInteract => false;

	bool IInteractive.IsInteracting => false;

	bool IToggleable2.IsEnabled
	{
		get => _isShowing;
		// Assignments are ignored; the value always follows the showing state.
		set { }
	}

	bool IFocusState.IsFocused => _isShowing;

	#endregion

	[JsonPropertyName("")]
	public bool IsShowing
	{
		get => _isShowing;
		// Opens only on a false-to-true change and closes only on a true-to-false change; setting
		// the current value again does nothing.
		set
		{
			if (value && !_isShowing)
			{
				OpenDialog();
				return;
			}
			if (!value && _isShowing)
			{
				TaskDialog.Close(eTaskDialogResult.None);
			}
		}
	}

	protected TaskDialogHost()
	{
	}
}
#pragma warning restore 1591
