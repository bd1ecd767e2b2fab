/*
 * Copies the general command-line flags into the configuration being built. Log level, project
 * name and bypass exit code come from the flag combined with the configuration-file value through
 * `Or`. Logs and container-image cache directories come only from the file. Project name and both
 * directories pass through `ThrowIfNull`. Proxies are parsed from the flags alone.
 */
using Peldera.SourceResolver.Infrastructure.HttpRequests;

using ScaResolver.Configuration;
using ScaResolver.Utils;

namespace ScaResolver.CommandLineArgs.GeneralConfigurations;

public static class CommonConfigurationExtensions
{
    public static void HandleCommonConfigurationFlags(this ICommonConfigurationFlags flags,
        ScaResolverConfiguration configurationsToBePopulated, IScaResolverConfiguration configurationFile)
    {
        configurationsToBePopulated.Quiet = flags.IsQuiet;
        configurationsToBePopulated.LogLevel = flags.LogLevel.Or(configurationFile.LogLevel);
        configurationsToBePopulated.ProjectName = flags.ProjectName.Or(configurationFile.ProjectName)
            .ThrowIfNull(nameof(configurationFile.ProjectName));
        configurationsToBePopulated.LogsDirectory =
            configurationFile.LogsDirectory.ThrowIfNull(nameof(configurationFile.LogsDirectory));
        configurationsToBePopulated.BypassExitCode = flags.BypassExitCode.Or(configurationFile.BypassExitCode);
        // Starts from an empty dictionary because `ProxiesParameters` returns early on null or
        // empty input, so with no proxy flags the result is an empty map rather than null.
        configurationsToBePopulated.Proxies = new Dictionary<ProxyType, Proxy>();
        configurationsToBePopulated.ProxiesParameters(flags.Proxies);
        configurationsToBePopulated.ContainersImagesCacheDirectory = configurationFile.ContainersImagesCacheDirectory
            .ThrowIfNull(nameof(configurationFile.ContainersImagesCacheDirectory));
    }
}
