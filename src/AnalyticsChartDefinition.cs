/*
 * An immutable record of a saved chart, holding its identity, two names, kind, query, timestamps
 * and optional presentation settings.
 */
namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsChartDefinition(
    Guid Id,
    string Name,
    string NameAr,
    AnalyticsChartKind Kind,
    AnalyticsQuery Query,
    DateTimeOffset CreatedAt,
    DateTimeOffset UpdatedAt,
    AnalyticsChartPresentation? Presentation = null);
