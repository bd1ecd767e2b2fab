// Stand-in for the Peldera.SourceResolver.Infrastructure library, which no registry serves: the
// package managers that take additional scan arguments.
namespace Peldera.SourceResolver.Infrastructure.ScanArgumentsConfiguration;

public enum DependencyType
{
    Bowerrc,
    Composer,
    Gradle,
    Lerna,
    Maven,
    Npm,
    Nuget,
    Pip,
    Sbt,
    Yarn,
    Ivy,
    CocoaPods,
}
