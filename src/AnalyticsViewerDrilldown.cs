/*
 * Describes chart results sent to a viewer: each chart carries its data frame and drilldown state,
 * and each dashboard item wraps one chart plus an optional error.
 */
namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsViewerDrilldown(
    AnalyticsDrilldownMode Mode, bool CanSelect, bool CanGoBack,
    string? NextLevelName, List<string> Path
);

public sealed record AnalyticsChartData(
    Guid Id, Guid ChartId, string? Name, AnalyticsChartKind Kind,
    AnalyticsChartPresentation Presentation, AnalyticsDataFrame Data,
    AnalyticsViewerDrilldown Drilldown
);

public sealed record AnalyticsDashboardItemData(
    Guid ItemId, AnalyticsChartData Chart, AnalyticsApiError? Error = null);
