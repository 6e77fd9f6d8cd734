using System.CommandLine;
using System.Linq;

/// <summary>Finds symbols of a command line.</summary>
public static class CommandOptionFinder
{
    /// <summary>The option of <paramref name="command"/> (or of its subcommands) called <paramref name="name"/> by its name or an alias.</summary>
    public static Option FindOption(Command command, string name)
    {
        if (command == null || string.IsNullOrEmpty(name))
            return null;
        string bare = name.TrimStart('-', '/');
        return command.Options.FirstOrDefault(option => option.Name == bare || option.HasAlias(name) || option.HasAliasIgnoringPrefix(bare))
            ?? command.Subcommands.Select(subcommand => FindOption(subcommand, name)).FirstOrDefault(static option => option != null);
    }
}
