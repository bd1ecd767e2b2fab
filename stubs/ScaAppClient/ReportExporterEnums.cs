// Stand-in for the ScaAppClient library, which no registry serves: the kinds, contents and file
// extensions of the reports it exports.
namespace ScaAppClient.ServiceClients.ReportExporter.Enums;

public enum ReportType
{
    Unspecified,
    Risk,
    Scan,
}

public enum ReportContent
{
    All,
    Packages,
    Vulnerabilities,
    Licenses,
}

public enum ReportExtension
{
    Json,
    Xml,
    Pdf,
    Csv,
}
