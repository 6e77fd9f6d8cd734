using System;
using System.IO;
using System.Linq;
using System.Reflection;

/// <summary>
/// The program's settings and folders as the rest of the code reaches them: the user's preferences, the data,
/// template, icon, report, cache, output and temporary folders, and the product's name.
/// </summary>
public static partial class AppSettings2
{
    private static readonly AppFolders folders = new AppFolders();

    /// <summary>The user's preferences of the running program.</summary>
    public static UserPreferences AppSettings => MainApp.Current.CreateSettings();

    public static AppFolders App => folders;

    public static AppFolders Instance => folders;

    public static AppFolders Locations => folders;

    public static AppFolders Folders => folders;

    public static AppFolders Current => folders;

    public static AppFolders Directories => folders;

    public static ProductText About { get; } = new ProductText();

    public static ProductText ProductInfo => About;

    public static ProductText Product => About;

    /// <summary>The folder the program is installed in.</summary>
    public static string AppFolder => AppContext.BaseDirectory;

    public static string UserName => Environment.UserName;

    /// <summary>The view host of the program, once registered.</summary>
    public static ViewHost Host { get; private set; }

    /// <summary>Registers the program's view host; from then on the views count as initialised.</summary>
    public static void Register(ViewHost host)
    {
        Host = host;
        ViewHost.IsInitialized = host != null;
    }

    /// <summary>The program's folders.</summary>
    public sealed partial class AppFolders
    {
        private static PhysicalDirectory Under(PhysicalDirectory root, string name)
            => new PhysicalDirectory(Path.Combine(FsPath.ToRawString(root.EntryValue), name), false);

        /// <summary>The user's data (the database and its images).</summary>
        public PhysicalDirectory DataFolder => Under(CliApplication.Current.ApplicationDataDirectory, "Data");

        /// <summary>The template data shipped with the program.</summary>
        public PhysicalDirectory TemplateDataFolder => new PhysicalDirectory(Path.Combine(AppContext.BaseDirectory, "Template"), false);

        /// <summary>Data of an older version may still be imported.</summary>
        public bool IsEnabled => !AppSettings.LegacyDataImported;

        public PhysicalDirectory IconsDirectory => Under(CliApplication.Current.ApplicationDataDirectory, "Icons");

        public PhysicalDirectory ReportTemplates => new PhysicalDirectory(Path.Combine(AppContext.BaseDirectory, "Reports"), false);

        public PhysicalDirectory Cache => Under(CliApplication.Current.LocalDataDirectory, "Cache");

        public PhysicalDirectory OutputFolder => new PhysicalDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), RuntimeInfo.ProductName), false);

        public PhysicalDirectory TempDirectory => new PhysicalDirectory(Path.Combine(Path.GetTempPath(), RuntimeInfo.ProductName), false);

        public PhysicalDirectory ResourceDirectory => new PhysicalDirectory(AppContext.BaseDirectory, false);

        /// <summary>The program's resources (icons, item styles, tips) beside it.</summary>
        public PhysicalDirectory ResourcesFolder => ResourceDirectory;

        /// <summary>The program's icon, shown by its prompts.</summary>
        public System.Drawing.Icon ProgramIcon => System.Drawing.Icon.ExtractAssociatedIcon(Environment.ProcessPath);
    }

    /// <summary>The product's name and texts.</summary>
    public sealed class ProductText
    {
        public string ProductName => RuntimeInfo.ProductName;

        public string Title => RuntimeInfo.ProductName;

        public string Summary => string.Concat(RuntimeInfo.ProductName, " ", AssemblyHost.Assembly.GetName().Version?.ToString(3));

        /// <summary>The product's web page, as the assembly's metadata names it ("HomepageUrl"); empty when it names none.</summary>
        public string HomepageUrl => AssemblyHost.Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
            .FirstOrDefault(static a => a.Key == "HomepageUrl")?.Value ?? "";
    }
}
