/*
 * Describes a dashboard filter and the items it reaches: each Target pairs a dashboard item id
 * with the field the filter applies to there. A separate selection record carries the chosen
 * value, values or range.
 */
namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsDashboardFilterTarget(Guid DashboardItemId, AnalyticsFieldRef Field);

public sealed record AnalyticsDashboardFilter(
    Guid Id,
    string Name,
    string NameAr,
    AnalyticsDashboardFilterMode Mode,
    string MatchColumn,
    AnalyticsFieldType FieldType,
    AnalyticsFilterOperator Operator,
    List<AnalyticsDashboardFilterTarget> Targets,
    AnalyticsTableRef? MatchTable = null,
    AnalyticsFilterControlKind ControlKind = AnalyticsFilterControlKind.Automatic,
    AnalyticsFilterPlacement Placement = AnalyticsFilterPlacement.Main);

/// <summary>
/// Every member is optional, and Enabled defaults to false, so a default-constructed selection
/// starts turned off.
/// </summary>
public sealed record AnalyticsDashboardFilterSelection(
    string? Value = null,
    List<string>? Values = null,
    string? From = null,
    string? To = null,
    string? DatePreset = null,
    bool Enabled = false);
