/*
 * Sets up an Avalonia AppBuilder from instance options: optional Win32 platform options from a
 * factory, platform detection, two setup callbacks and the Inter font. Build runs these steps in a
 * fixed order inside a disposable CliApplication frame and returns the reconfigured builder. The
 * last options made by the factory are kept in a static field shared by all instances.
 */
using Avalonia;
using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

/// <summary>
/// AppBuilder扩展
/// </summary>
public class Win32AppConfig
{
    /// <summary>
    /// Static, so it holds the options from the most recent Build of any instance, and it is only
    /// updated when a factory is set.
    /// </summary>
    private static Win32PlatformOptions platformOptions;

    /// <summary>
    /// 使用Inter字体
    /// </summary>
    public bool UseInterFont { get; }

    /// <summary>
    /// 使用平台自动检测
    /// </summary>
    [JsonPropertyName("")]
    public bool UsePlatformDetect { get; set; } = true;

    /// <summary>
    /// Win32应用程序配置
    /// </summary>
    [JsonPropertyName("")]
    public Func<Win32PlatformOptions> PlatformOptionsFactory { get; set; }

    /// <summary>
    /// 最近一次应用的Win32应用程序配置
    /// </summary>
    public static Win32PlatformOptions PlatformOptions => platformOptions;

    /// <summary>
    /// 使用Avalonia运行引导器
    /// </summary>
    /// <param name="builder"></param>
    /// <param name="afterPlatformSet">AfterPlatformServicesSetup回调</param>
    /// <param name="afterSetup">AfterSetup回调</param>
    /// <returns>AppBuilder</returns>
    public AppBuilder Build(AppBuilder builder, Action<AppBuilder> afterPlatformSet = null, Action<AppBuilder> afterSetup = null)
    {
        // The frame from CliApplication.Frame is disposed when Build returns, so it spans all the
        // builder steps below.
        using var l__ = CliApplication.Frame("", "", null, null, true, default, default);

        if (PlatformOptionsFactory is not null)
        {
            // The factory's result is stored in the static field and passed to With in one
            // expression, so PlatformOptions matches what the builder received.
            builder = builder.With(platformOptions = PlatformOptionsFactory());
        }

        if (UsePlatformDetect)
        {
            builder = builder.UsePlatformDetect();
        }

        // Both callbacks are always registered, even when they are null.
        builder = builder.AfterPlatformServicesSetup(afterPlatformSet);
        builder = builder.AfterSetup(afterSetup);

        if (UseInterFont)
        {
            builder = ExecuteWithInterFont(builder);
        }

        return builder;
    }

    /// <summary>
    /// NoInlining keeps the WithInterFont call in its own method body instead of merging it into
    /// Build.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private AppBuilder ExecuteWithInterFont(AppBuilder builder)
    {
        return builder.WithInterFont();
    }
}
