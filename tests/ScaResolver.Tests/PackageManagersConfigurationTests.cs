using Peldera.Infra;
using Peldera.SourceResolver.Infrastructure;
using Peldera.SourceResolver.Infrastructure.ScanArgumentsConfiguration;

using ScaResolver.CommandLineArgs;
using ScaResolver.CommandLineArgs.PackageManagers;
using ScaResolver.Configuration;

namespace ScaResolver.Tests;

public sealed class PackageManagersConfigurationTests : IDisposable
{
    private readonly string _scanPath = Directory.CreateTempSubdirectory().FullName;

    public void Dispose()
    {
        Directory.Delete(_scanPath, true);
    }

    private static ScaResolverConfiguration Handle(ScaResolverFlags flags, string? scanPath)
    {
        var configuration = new ScaResolverConfiguration { ScanPath = scanPath };
        flags.HandlePackageManagersConfigurationFlags(configuration, SettingsFile.Load("PythonVersion: python3\n"),
            new FileSystem());
        return configuration;
    }

    [Fact]
    public void ParametersLandUnderTheirPackageManagerAndScopesAreTrimmed()
    {
        var flags = new ScaResolverFlags
        {
            NpmAdditionalParameters = "--legacy-peer-deps",
            PipAdditionalParameters = "",
            GradleIncludeScopes = [" compile ", "runtime"],
        };

        ScaResolverConfiguration configuration = Handle(flags, _scanPath);

        Assert.Equal(new Dictionary<DependencyType, string> { { DependencyType.Npm, "--legacy-peer-deps" } },
            configuration.AdditionalScanArguments);
        Assert.Equal(["compile", "runtime"], configuration.GradleIncludeScopes);
        Assert.Empty(configuration.GradleExcludedScopes!);
        Assert.Equal(PythonVersion.Python3, configuration.PythonVersion);
    }

    [Fact]
    public void NugetCliIsFoundUnderTheScanPathUnlessAFlagNamesIt()
    {
        string nugetCli = Path.Combine(Directory.CreateDirectory(Path.Combine(_scanPath, "tools")).FullName, "NuGet.EXE");
        File.WriteAllText(nugetCli, "");

        Assert.Equal(nugetCli, Handle(new ScaResolverFlags(), _scanPath).NugetCliPath);
        Assert.Equal("/opt/nuget.exe", Handle(new ScaResolverFlags { NugetCliPath = "/opt/nuget.exe" }, _scanPath).NugetCliPath);
    }

    [Fact]
    public void NullScanPathThrows()
    {
        var exception = Assert.Throws<ArgumentNullException>(() => Handle(new ScaResolverFlags(), null));

        Assert.Equal("ScanPath", exception.ParamName);
    }

    [Fact]
    public void OneIvyFlagWithoutTheOtherThrows()
    {
        var exception = Assert.Throws<ArgumentNullException>(() =>
            Handle(new ScaResolverFlags { IvyReportTarget = "report" }, _scanPath));

        Assert.Equal("IvyReportFilesDir", exception.ParamName);
    }
}
