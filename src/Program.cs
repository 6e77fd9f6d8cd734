/// <summary>
/// Entry point: hands the command-line arguments to MainApp.Launch on an STA thread.
/// </summary>
internal static class Program
{
    [System.STAThread]
    private static void Main(string[] args) => MainApp.Launch(args);
}
