/*
 * Immutable chart summary holding identifier, Name, NameAr, kind and last-update timestamp.
 */
using System;

namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsChartSummary(
    Guid Id,
    string Name,
    string NameAr,
    AnalyticsChartKind Kind,
    DateTimeOffset UpdatedAt);
