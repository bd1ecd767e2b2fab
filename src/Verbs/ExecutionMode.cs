namespace ScaResolver.Verbs;

public enum ExecutionMode
{
}
