using System;
using System.Reflection;
using Microsoft.Extensions.Logging;

/// <summary>
/// Start settings of a windowed application: process model, DPI mode, splash, services and logging sections.
/// </summary>
public class AppSettingsBase
{
    /// <summary>Service options: whether services start, which parts (bit mask), whether they start in the background, and the assemblies they come from.</summary>
    public readonly ServiceSection Services = new ServiceSection();

    /// <summary>Settings storage section handed to <see cref="AppConfig.Second"/>.</summary>
    public SectionTwoOptions Storage = new SectionTwoOptions();

    /// <summary>Logging section.</summary>
    public readonly SectionFourOptions Log = new SectionFourOptions();

    protected System.Windows.Forms.HighDpiMode highDpiMode = System.Windows.Forms.HighDpiMode.SystemAware;

    /// <summary>Visual styles on.</summary>
    protected bool enableVisualStyles;

    /// <summary>One running instance only.</summary>
    protected bool singleInstance;

    /// <summary>Settings are saved when the program closes.</summary>
    protected bool saveSettingsOnExit;

    public bool EnableVisualStyles { get => enableVisualStyles; set => enableVisualStyles = value; }

    public bool SingleInstance { get => singleInstance; set => singleInstance = value; }

    public bool SaveSettingsOnExit { get => saveSettingsOnExit; set => saveSettingsOnExit = value; }

    public SelectionMode SelectionMode { get; set; }

    public System.Windows.Forms.HighDpiMode HighDpiMode { get => highDpiMode; set => highDpiMode = value; }

    public SplashSettings Splash { get; } = new SplashSettings();

    public sealed class SplashSettings
    {
        /// <summary>Asked at start whether the splash screen shows.</summary>
        public Func<bool> IsEnabled { get; set; } = static () => true;
    }

    public sealed class ServiceSection
    {
        /// <summary>Services start with the application.</summary>
        public bool Enabled;

        /// <summary>Which service parts start.</summary>
        public BitMask Parts;

        /// <summary>Services start on a background thread.</summary>
        public bool StartInBackground;

        /// <summary>Assemblies whose services are registered.</summary>
        public Assembly[] Assemblies = Array.Empty<Assembly>();
    }
}
