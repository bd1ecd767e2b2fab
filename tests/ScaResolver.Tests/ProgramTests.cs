using System.Diagnostics;

namespace ScaResolver.Tests;

/// <summary>
/// Starts the built executable, which finds the default Configuration.yml and Configuration.ini
/// beside itself.
/// </summary>
public class ProgramTests
{
    private static (int ExitCode, string Output, string Error) Run(params string[] args)
    {
        var startInfo = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "ScaResolver"), args)
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using Process process = Process.Start(startInfo)!;
        string output = process.StandardOutput.ReadToEnd();
        string error = process.StandardError.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output, error);
    }

    [Fact]
    public void PrintsTheMergedConfiguration()
    {
        var (exitCode, output, error) = Run("--scan-path", AppContext.BaseDirectory, "--project-name", "demo");

        Assert.Equal(0, exitCode);
        Assert.Empty(error);
        Assert.Contains("ProjectName: demo", output);
        Assert.Contains("LogsDirectory: Logs", output);
        Assert.Contains("UsingDeprecatedConfigurationIni: false", output);
    }

    [Fact]
    public void MissingScanPathExitsWithItsMessage()
    {
        var (exitCode, _, error) = Run("--project-name", "demo");

        Assert.Equal(1, exitCode);
        Assert.Contains("ScanPath", error);
    }
}
