/*
 * Immutable layout record; omitted values default to order 0, width 6, zero margins.
 */
namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsDashboardLayout(
    int Order = 0,
    int Width = 6,
    int MarginBefore = 0,
    int MarginAfter = 0);
