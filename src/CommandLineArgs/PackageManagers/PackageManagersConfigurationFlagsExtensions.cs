/*
 * Copies the package-manager flags into the configuration being built. Each manager's extra
 * command-line parameters are collected into one dictionary keyed by dependency type. The Gradle
 * scope and module lists are copied from the flags, and the Python version from the flags or the
 * configuration file. The NuGet CLI path falls back from flag, to file, to a search of the scan
 * path. The Ivy report settings are copied as a pair. `ScanPath` must already be set on the target
 * before this runs, because the NuGet search reads it.
 */
using Peldera.Infra;
using Peldera.SourceResolver.Infrastructure;
using Peldera.SourceResolver.Infrastructure.ScanArgumentsConfiguration;

using ScaResolver.Configuration;
using ScaResolver.Utils;

namespace ScaResolver.CommandLineArgs.PackageManagers;

public static class PackageManagersConfigurationFlagsExtensions
{
    public static void HandlePackageManagersConfigurationFlags(this IPackageManagersConfigurationFlags flags,
        ScaResolverConfiguration configurationsToBePopulated, IScaResolverConfiguration configurationFile,IFileSystem fileSystem)
    {
        configurationsToBePopulated.PythonVersion = flags.PythonVersion.Or(configurationFile.PythonVersion).Or(null);
        // Must exist before the calls below, because `AdditionalPackageManagerParameters` adds to
        // it without a null check; each dependency type is added at most once here, so the
        // dictionary `Add` never meets a duplicate key.
        configurationsToBePopulated.AdditionalScanArguments = new Dictionary<DependencyType, string>();
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.BowerAdditionalParameters,
            DependencyType.Bowerrc);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.ComposerAdditionalParameters,
            DependencyType.Composer);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.GradleAdditionalParameters,
            DependencyType.Gradle);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.LernaAdditionalParameters,
            DependencyType.Lerna);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.MavenAdditionalParameters,
            DependencyType.Maven);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.NpmAdditionalParameters,
            DependencyType.Npm);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.NugetAdditionalParameters,
            DependencyType.Nuget);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.PipAdditionalParameters,
            DependencyType.Pip);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.SbtAdditionalParameters,
            DependencyType.Sbt);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.YarnAdditionalParameters,
            DependencyType.Yarn);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.IvyAdditionalParameters,
            DependencyType.Ivy);
        configurationsToBePopulated.AdditionalPackageManagerParameters(flags.CocoaPodsAdditionalParameters,
            DependencyType.CocoaPods);
        configurationsToBePopulated.GradleDevDependenciesScopes =
            flags.GradleDevDependenciesScopes.Trim().EmptyIfNull().ToList();
        configurationsToBePopulated.GradlePluginDependenciesScopes =
            flags.GradlePluginDependenciesScopes.Trim().EmptyIfNull().ToList();
        configurationsToBePopulated.GradleIncludeScopes = flags.GradleIncludeScopes.Trim().EmptyIfNull().ToList();
        configurationsToBePopulated.GradleExcludedScopes = flags.GradleExcludedScopes.Trim().EmptyIfNull().ToList();
        configurationsToBePopulated.GradleModulesToIgnore = flags.GradleModulesToIgnore.Trim().EmptyIfNull().ToList();
        configurationsToBePopulated.GradleModulesToInclude = flags.GradleModulesToInclude.Trim().EmptyIfNull().ToList();
        // `LookupNugetCli` is an argument, so it runs and scans the directory even when a flag or
        // file value is present; it therefore needs `ScanPath` set even when its result is
        // discarded.
        configurationsToBePopulated.NugetCliPath =
            flags.NugetCliPath.Or(configurationFile.NugetCliPath).Or(LookupNugetCli(configurationsToBePopulated.ScanPath, fileSystem));
        configurationsToBePopulated.PipDepTreeVersion = configurationFile.PipDepTreeVersion;
        SetupIvyFlags(flags, configurationsToBePopulated);
    }

    /// <summary>
    /// Ivy report settings are all-or-nothing: if either the target or the files directory is
    /// given, both go through `ThrowIfNull`, and if neither is given both properties stay
    /// untouched.
    /// </summary>
    private static void SetupIvyFlags(IPackageManagersConfigurationFlags flags,
        ScaResolverConfiguration configurationsToBePopulated)
    {
        if (!flags.IvyReportTarget.IsNullOrEmpty() || !flags.IvyReportFilesDir.IsNullOrEmpty())
        {
            configurationsToBePopulated.IvyReportTarget = flags.IvyReportTarget.ThrowIfNull(nameof(flags.IvyReportTarget));
            configurationsToBePopulated.IvyReportFilesDir = flags.IvyReportFilesDir.ThrowIfNull(nameof(flags.IvyReportFilesDir));
        }
    }

    /// <summary>
    /// Returns the first enumerated `.exe` whose file name equals `nuget.exe` ignoring case (so
    /// `C:\src\NuGet.EXE` matches), or an empty string when none matches; the scan path itself goes
    /// through `ThrowIfNull` first.
    /// </summary>
    private static string LookupNugetCli(string scanPath, IFileSystem fileSystem)
    {
        scanPath.ThrowIfNull(nameof(ScaResolverConfiguration.ScanPath));

        foreach (string file in fileSystem.EnumerateFiles(scanPath, "*.exe"))
        {
            if ((Path.GetFileName(file) ?? string.Empty).Equals("nuget.exe", StringComparison.InvariantCultureIgnoreCase))
            {
                return file;
            }
        }

        return string.Empty;
    }
}
