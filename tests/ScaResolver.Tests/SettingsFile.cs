using ScaResolver.CommandLineArgs;
using ScaResolver.Configuration;

namespace ScaResolver.Tests;

/// <summary>
/// Loads settings text as the program loads the file that --config-path names.
/// </summary>
internal static class SettingsFile
{
    public const string Required = "LogsDirectory: Logs\nContainersImagesCacheDirectory: Cache\n";

    public static IScaResolverConfiguration Load(string content, string extension = ".yml")
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        File.WriteAllText(path, content);
        try
        {
            return new ConfigurationLoader().LoadCustomConfiguration(new ScaResolverFlags { ConfigFileLocation = path })!;
        }
        finally
        {
            File.Delete(path);
        }
    }
}
