using ScaAppClient.ServiceClients.ReportExporter.Enums;

namespace ScaResolver.CommandLineArgs.Reports;

public interface IReportsConfigurationFlags
{
    string? ReportPath { get; }
    IEnumerable<ReportType>? ReportType { get; }
    IEnumerable<ReportContent>? ReportContent { get; }
    IEnumerable<ReportExtension>? ReportExtension { get; }
}
