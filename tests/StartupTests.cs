using System;
using System.IO;
using Xunit;

public class StartupTests
{
    // Switches read before the command line is parsed: a bare switch is on, "switch=false" is off,
    // and empty names (hidden ones that are not set) never match an argument.
    [Fact]
    public void EarlySwitchesAreReadFromTheArguments()
    {
        string[] args = { "--silent", "--interactive=false" };
        Assert.True(ConfigResolver.Argument(args, false, new[] { "", "--silent" }));
        Assert.False(ConfigResolver.Argument(args, true, new[] { "--interactive" }));
        Assert.False(ConfigResolver.Argument(args, false, new[] { "", "", "" }));
        Assert.True(ConfigResolver.Argument(args, true, new[] { "--other" }));
    }

    // The program's start with --help: the command line is built from MainApp's [Config] properties and only
    // the help is printed; the program does not go on to start.
    [Fact]
    public void HelpListsTheConfigOptionsWithoutStarting()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            MainApp.Launch(new[] { "--help" });
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("--UserDataFolder", output.ToString());
        Assert.Contains("--LogFolder", output.ToString());
        Assert.Equal(0, Environment.ExitCode);
        Assert.Null(LegacyDataImporter.Connection);
    }
}
