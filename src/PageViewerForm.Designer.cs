using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Image = System.Drawing.Image;

internal partial class PageViewerForm : Form
{
	private int startIndex;

	private Form ownerForm;

	private DateTime referenceDate;

	private int[] cycleIds;

	private Point startLocation;

	private string[] pages;

	private int pageIndex;

	private bool stateFlag;

	private void OnFormKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			this.CloseAndShowMain();
		}
	}

	internal void BindViewModel()
	{
		DateRangeChart dataContext = new DateRangeChart(this.chartEntry, this.referenceDate, DateTimeRange.FromPoint(this.referenceDate), new ItemList<Cycle2>(Cycle2.Registry.GetItems(this.cycleIds), true), new ItemList<Activity>(), this.chartHost.TypedContent.CartesianChartEx1, LocaleEntry.Current, null, Slot.Third, false, true, false);
		this.chartHost.DataContext = dataContext;
	}

	private void OnDismissClick(object sender, EventArgs e)
	{
		this.CloseAndShowMain();
	}

	private void CloseAndShowMain()
	{
		base.Close();
		MainForm.Instance.Show();
	}

	private void OnDismissMouseEnter(object sender, EventArgs e)
	{
		this.DismissButton.Image = Image.FromFile(FsPath.ToRawString(FsPath.JoinStringPart(AppSettings2.Directories.ResourcesFolder.EntryValue, BitmapLoader.StateSuffix(true))));
	}

	private void OnDismissMouseLeave(object sender, EventArgs e)
	{
		this.DismissButton.Image = Image.FromFile(FsPath.ToRawString(FsPath.JoinStringPart(AppSettings2.Directories.ResourcesFolder.EntryValue, BitmapLoader.StateSuffix(false))));
	}

	private void OnNextPageClick(object sender, EventArgs e)
	{
		if (this.pageIndex != this.pages.Length - 1)
		{
			this.PageTextLabel.Text = this.pages[this.pageIndex + 1];
			this.pageIndex++;
		}
		this.UpdatePageButtons();
	}

	private void OnPreviousPageClick(object sender, EventArgs e)
	{
		if (this.pageIndex != 0)
		{
			this.PageTextLabel.Text = this.pages[this.pageIndex - 1];
			this.pageIndex--;
		}
		this.UpdatePageButtons();
	}

	private void UpdatePageButtons()
	{
		this.PreviousPageButton.Enabled = (this.pageIndex > 0);
		this.NextPageButton.Enabled = (this.pageIndex < this.pages.Length - 1);
	}

	private void LoadPages()
	{
		FileEntry fileEntry = FileEntry.FromPathValue(FsPath.JoinStringPart(AppSettings2.Directories.ResourcesFolder.EntryValue, Strings.Lookup("MhAeVQ8+GCJ1eAx1N2iKFQ==")));
		if (!fileEntry.Exists)
		{
			return;
		}
		this.pages = fileEntry.ReadAllLines(default(TextEncoding), default(Tier));
		EnumerableHelpers.Shuffle<string>(this.pages, default(IndexRange<int>), null);
		this.UpdatePageButtons();
		if (this.pages.Length > 0)
		{
			this.PageTextLabel.Text = this.pages[0];
			this.pageIndex = 0;
		}
	}

	private void OnMenuButtonSixClick(object sender, EventArgs e)
	{
		this.CloseAndShowMain();
		DateTimeHelper.ShowIndexedDialog(-1);
	}

	private void OnMenuButtonSevenClick(object sender, EventArgs e)
	{
		this.CloseAndShowMain();
		DateTimeHelper.OpenHelpForForm(this);
	}

	private void OnMenuButtonFiveClick(object sender, EventArgs e)
	{
		this.CloseAndShowMain();
		BrandingText.obt(HttpStatus.BadRequest, "", "", null, "", null, AccessMask.ReadWriteExecute);
	}

	private void OnMenuButtonTwoClick(object sender, EventArgs e)
	{
		this.CloseAndShowMain();
		BrandingText.obt(HttpStatus.LengthRequired, "", "", null, "", null, AccessMask.ReadWriteExecute);
	}

	private void OnMenuButtonFourClick(object sender, EventArgs e)
	{
		this.CloseAndShowMain();
		BrandingText.obs("", "", null, "", null, AccessMask.ReadWriteExecute);
	}

	private void OnMenuButtonOneClick(object sender, EventArgs e)
	{
		this.CloseAndShowMain();
		BrandingText.obt(HttpStatus.ResetContent, "", Strings.Lookup(""), null, "", null, AccessMask.ReadWriteExecute);
	}

	private void OnMenuButtonEightClick(object sender, EventArgs e)
	{
		this.CloseAndShowMain();
		DateTimeHelper.ShowItemDialog(-1);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}
