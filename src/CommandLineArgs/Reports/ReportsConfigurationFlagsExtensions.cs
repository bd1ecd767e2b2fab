/*
 * Copies the report flags into the configuration being built. The report path, types, contents and
 * extensions come from the flags. The retry count and finish-wait delay come only from the
 * configuration file. `Unspecified` is dropped from the report types whenever a concrete type is
 * also given.
 */
using Peldera.Infra;
using ScaAppClient.ServiceClients.ReportExporter.Enums;

using ScaResolver.Configuration;
using ScaResolver.Utils;

namespace ScaResolver.CommandLineArgs.Reports;

public static class ReportsConfigurationFlagsExtensions
{
    public static void HandleReportsConfigurationFlags(this IReportsConfigurationFlags flags,
        ScaResolverConfiguration configurationsToBePopulated, IScaResolverConfiguration configurationFile)
    {
        configurationsToBePopulated.ReportPath = flags.ReportPath;
        List<ReportType> reportTypes = flags.ReportType.EmptyIfNull().ToList();
        // `Unspecified` is removed only when other types accompany it: `[Unspecified, X]` becomes
        // `[X]`, while a lone `[Unspecified]` or an empty list is kept as is.
        if (reportTypes.Count > 1)
        {
            if (reportTypes.Any(x => x == ReportType.Unspecified))
            {
                reportTypes.RemoveAll(x => x == ReportType.Unspecified);
            }
        }

        configurationsToBePopulated.ReportType = reportTypes;
        configurationsToBePopulated.ReportContent = flags.ReportContent.EmptyIfNull().ToList();
        configurationsToBePopulated.ReportExtension = flags.ReportExtension.EmptyIfNull().ToList();
        configurationsToBePopulated.ScanReportMaxRetries = configurationFile.ScanReportMaxRetries;
        configurationsToBePopulated.ScanReportWaitForFinishDelayInSeconds =
            configurationFile.ScanReportWaitForFinishDelayInSeconds;
    }
}
