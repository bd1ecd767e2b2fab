// Stand-in for the ScaAppClient library, which no registry serves: the settings its client reads.
namespace ScaAppClient;

public interface IScaAppClientConfiguration
{
}
