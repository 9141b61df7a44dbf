/*
 * Immutable data shapes for analytics reference labels, viewer filters, chart views and dashboard
 * view items, with no behavior of their own; a chart view nests a list of viewer filters, and the
 * records refer to other shared contract types by value.
 */
using System;
using System.Collections.Generic;

namespace Stingray.Analytics.Contracts
{
    public sealed record AnalyticsReferenceScope(string Column, string Value);

    /// <summary>
    /// Uses init-only properties, and the required modifier makes the compiler reject any object
    /// initializer that omits SourceTable or SourceColumn.
    /// </summary>
    public sealed class AnalyticsReferenceLabel
    {
        public required AnalyticsTableRef SourceTable { get; init; }
        public required string SourceColumn { get; init; }
        public AnalyticsReferenceLabelKind Kind { get; init; }
        public string? DisplayName { get; init; }
        /// <summary>
        /// Scope and Values start as empty lists when not set, so callers can add to them directly.
        /// </summary>
        public List<AnalyticsReferenceScope> Scope { get; init; } = new();
        public AnalyticsTableRef? LookupTable { get; init; }
        public string? KeyColumn { get; init; }
        public string? LabelColumn { get; init; }
        public string? LabelColumnAr { get; init; }
        public string? ProviderKey { get; init; }
        public List<AnalyticsReferenceValue> Values { get; init; } = new();
    }

    /// <summary>
    /// Positional record with value equality, but its List member compares by reference, so two
    /// filters with equal contents in separate lists are unequal.
    /// </summary>
    public sealed record AnalyticsViewerFilter(
        Guid Id,
        string Name,
        string NameAr,
        string SourceName,
        AnalyticsFieldType FieldType,
        AnalyticsFilterControlKind ControlKind,
        AnalyticsFilterOperator Operator,
        AnalyticsFilterPlacement Placement,
        List<Guid> ItemIds,
        AnalyticsDashboardFilterSelection? DefaultSelection);

    public sealed record AnalyticsChartView(
        Guid Id,
        string Name,
        string NameAr,
        AnalyticsChartKind Kind,
        AnalyticsChartPresentation Presentation,
        AnalyticsViewerDrilldown? Drilldown,
        List<AnalyticsViewerFilter> Filters,
        DateTimeOffset UpdatedAt);

    /// <summary>
    /// Nullable members can all be left null.
    /// </summary>
    public sealed record AnalyticsDashboardViewItem(
        Guid Id,
        AnalyticsDashboardItemKind ItemKind,
        string? Title,
        Guid? ChartId,
        AnalyticsChartKind? ChartKind,
        AnalyticsDashboardLayout? Layout,
        AnalyticsDashboardTitleStyle? TitleStyle,
        AnalyticsChartPresentation? Presentation,
        AnalyticsViewerDrilldown? Drilldown);
}
