/*
 * Immutable record contracts for analytics dashboards: a full dashboard with its items and
 * filters, a creation request and a lighter summary.
 */
using System;
using System.Collections.Generic;

namespace Stingray.Analytics.Contracts;

/// <summary>
/// ChartId, ChartKind and Presentation are nullable, and Presentation defaults to null when
/// omitted.
/// </summary>
public sealed record AnalyticsDashboardItem(
    Guid Id,
    AnalyticsDashboardItemKind ItemKind,
    string Title,
    Guid? ChartId,
    AnalyticsChartKind? ChartKind,
    AnalyticsQuery Query,
    AnalyticsDashboardLayout Layout,
    AnalyticsDashboardTitleStyle TitleStyle,
    AnalyticsChartPresentation? Presentation = null);

public sealed record AnalyticsDashboard(
    Guid Id,
    string Name,
    string? NameAr,
    bool ShowNumbers,
    List<AnalyticsDashboardItem> Items,
    List<AnalyticsDashboardFilter> Filters,
    DateTimeOffset CreatedAt,
    DateTimeOffset UpdatedAt);

/// <summary>
/// Only Name is required; NameAr defaults to null and ShowNumbers to false.
/// </summary>
public sealed record CreateAnalyticsDashboardRequest(
    string Name,
    string? NameAr = null,
    bool ShowNumbers = false);

public sealed record AnalyticsDashboardSummary(
    Guid Id,
    string Name,
    string? NameAr,
    int ItemCount,
    DateTimeOffset UpdatedAt);
