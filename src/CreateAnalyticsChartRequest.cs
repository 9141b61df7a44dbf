/*
 * Immutable chart creation input; Presentation may be omitted, leaving it null.
 */
namespace Stingray.Analytics.Contracts;

public sealed record CreateAnalyticsChartRequest(
    string Name,
    string NameAr,
    AnalyticsChartKind Kind,
    AnalyticsQuery Query,
    AnalyticsChartPresentation? Presentation = null);
