/*
 * Immutable update input shaped like the create request; omitted Presentation stays null.
 */
namespace Stingray.Analytics.Contracts;

public sealed record UpdateAnalyticsChartRequest(
    string Name,
    string NameAr,
    AnalyticsChartKind Kind,
    AnalyticsQuery Query,
    AnalyticsChartPresentation? Presentation = null);
