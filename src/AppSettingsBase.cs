using System;
using System.Reflection;
using Microsoft.Extensions.Logging;

/// <summary>
/// Start settings of a windowed application: process model, DPI mode, splash, services and logging sections.
/// </summary>
public class AppSettingsBase
{
    /// <summary>Service options: whether services start, which parts (bit mask), whether they start in the background, and the assemblies they come from.</summary>
    public readonly ServiceSection ajpa = new ServiceSection();

    /// <summary>Settings storage section handed to <see cref="AppConfig.Second"/>.</summary>
    public SectionTwoOptions ajpb = new SectionTwoOptions();

    /// <summary>Logging section.</summary>
    public readonly SectionFourOptions ajpd = new SectionFourOptions();

    protected System.Windows.Forms.HighDpiMode ancx = System.Windows.Forms.HighDpiMode.SystemAware;

    /// <summary>Visual styles on.</summary>
    protected bool amnm;

    /// <summary>One running instance only.</summary>
    protected bool amni;

    /// <summary>Settings are saved when the program closes.</summary>
    protected bool ajpg;

    public bool EnableVisualStyles { get => amnm; set => amnm = value; }

    public bool SingleInstance { get => amni; set => amni = value; }

    public bool SaveSettingsOnExit { get => ajpg; set => ajpg = value; }

    public SelectionMode SelectionMode { get; set; }

    public System.Windows.Forms.HighDpiMode HighDpiMode { get => ancx; set => ancx = value; }

    public SplashSettings Splash { get; } = new SplashSettings();

    public sealed class SplashSettings
    {
        /// <summary>Asked at start whether the splash screen shows.</summary>
        public Func<bool> IsEnabled { get; set; } = static () => true;
    }

    public sealed class ServiceSection
    {
        /// <summary>Services start with the application.</summary>
        public bool ajpp;

        /// <summary>Which service parts start.</summary>
        public BitMask ajpo;

        /// <summary>Services start on a background thread.</summary>
        public bool ajps;

        /// <summary>Assemblies whose services are registered.</summary>
        public Assembly[] ajpw = Array.Empty<Assembly>();
    }
}
