/*
 * Holds the contract shapes for an analytics dashboard: the stored view with its items and
 * filters, and two request bodies whose filter selections are keyed by Guid.
 */
namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsDashboardView(
    Guid Id, string Name, string NameAr, bool ShowNumbers,
    List<AnalyticsDashboardViewItem> Items, List<AnalyticsViewerFilter> Filters,
    DateTimeOffset CreatedAt, DateTimeOffset UpdatedAt
);

public sealed class AnalyticsChartDataRequest
{
    public Dictionary<Guid, AnalyticsDashboardFilterSelection> Filters { get; init; } = [];
    public List<string> DrillPath { get; init; } = [];
}

/// <summary>
/// DrillPath defaults to null here, unlike the request classes, whose collections start empty when
/// a caller does not set them.
/// </summary>
public sealed record AnalyticsDashboardPointFilter(
    Guid ItemId, string Value, List<string>? DrillPath = null);

public sealed class AnalyticsDashboardDataRequest
{
    public AnalyticsDashboardPointFilter? Selection { get; init; }
    public Dictionary<Guid, AnalyticsDashboardFilterSelection> Filters { get; init; } = [];
    public Dictionary<Guid, List<string>> DrillPaths { get; init; } = [];
}
