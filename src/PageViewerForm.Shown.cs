using System;

internal partial class PageViewerForm
{
    /// <summary>The window opens transparent: once shown, its pages and chart are loaded and it becomes visible.</summary>
    private void OnFormShown(object sender, EventArgs e)
    {
        this.LoadPages();
        this.BindViewModel();
        this.Opacity = 1.0;
    }
}
