/*
 * Positional record pairing a dashboard Guid with its list of item data.
 */
using System;
using System.Collections.Generic;

namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsDashboardData(
    Guid Id,
    List<AnalyticsDashboardItemData> Items);
