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
}
