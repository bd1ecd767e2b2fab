using ScaAppClient.ServiceClients.ReportExporter.Enums;

using ScaResolver.CommandLineArgs;
using ScaResolver.CommandLineArgs.Reports;
using ScaResolver.Configuration;

namespace ScaResolver.Tests;

public class ReportsConfigurationTests
{
    [Theory]
    [InlineData(new[] { ReportType.Unspecified, ReportType.Risk }, new[] { ReportType.Risk })]
    [InlineData(new[] { ReportType.Unspecified }, new[] { ReportType.Unspecified })]
    public void UnspecifiedIsDroppedOnlyBesideAnotherType(ReportType[] given, ReportType[] expected)
    {
        var configuration = new ScaResolverConfiguration();

        new ScaResolverFlags { ReportType = given }
            .HandleReportsConfigurationFlags(configuration, SettingsFile.Load("ScanReportMaxRetries: 3\n"));

        Assert.Equal(expected, configuration.ReportType);
        Assert.Equal(3, configuration.ScanReportMaxRetries);
    }
}
