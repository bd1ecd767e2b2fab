// Stand-in for the Peldera.SourceResolver.Infrastructure library, which no registry serves.
namespace Peldera.SourceResolver.Infrastructure;

public interface IMultiSourceConfiguration
{
}

public enum PythonVersion
{
    Python2,
    Python3,
}
