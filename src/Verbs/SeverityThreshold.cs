namespace ScaResolver.Verbs;

public enum SeverityThreshold
{
}
