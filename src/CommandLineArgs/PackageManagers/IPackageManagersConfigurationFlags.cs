using Peldera.SourceResolver.Infrastructure;

namespace ScaResolver.CommandLineArgs.PackageManagers;

public interface IPackageManagersConfigurationFlags
{
    PythonVersion? PythonVersion { get; }
    string? BowerAdditionalParameters { get; }
    string? ComposerAdditionalParameters { get; }
    string? GradleAdditionalParameters { get; }
    string? LernaAdditionalParameters { get; }
    string? MavenAdditionalParameters { get; }
    string? NpmAdditionalParameters { get; }
    string? NugetAdditionalParameters { get; }
    string? PipAdditionalParameters { get; }
    string? SbtAdditionalParameters { get; }
    string? YarnAdditionalParameters { get; }
    string? IvyAdditionalParameters { get; }
    string? CocoaPodsAdditionalParameters { get; }
    IEnumerable<string>? GradleDevDependenciesScopes { get; }
    IEnumerable<string>? GradlePluginDependenciesScopes { get; }
    IEnumerable<string>? GradleIncludeScopes { get; }
    IEnumerable<string>? GradleExcludedScopes { get; }
    IEnumerable<string>? GradleModulesToIgnore { get; }
    IEnumerable<string>? GradleModulesToInclude { get; }
    string? NugetCliPath { get; }
    string? IvyReportTarget { get; }
    string? IvyReportFilesDir { get; }
}
