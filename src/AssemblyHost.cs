using System.Reflection;

/// <summary>The program's own assembly.</summary>
public static class AssemblyHost
{
    public static Assembly Assembly => typeof(AssemblyHost).Assembly;
}
