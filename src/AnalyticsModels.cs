/*
 * Defines the data contracts for an analytics catalog and its chart settings. Tables are
 * identified by schema and name and list typed columns, relationships link a column in one table
 * to a column in another, and a catalog bundles both with join and row-limit settings. Chart types
 * cover axes, series, reference lines, selected points and drill levels. Records give value
 * equality, and optional properties are left out of JSON when null.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsTableRef(string Schema, string Name)
{
    /// <summary>
    /// Joins schema and name with a dot, so "sales" and "Orders" give "sales.Orders"; being a
    /// record, two refs with the same schema and name are also equal.
    /// </summary>
    public string Key => $"{Schema}.{Name}";
}

public sealed record AnalyticsColumn(
    string Name,
    string DisplayName,
    AnalyticsFieldType FieldType,
    string DatabaseType,
    bool IsNullable,
    bool IsPrimaryKey)
{
    /// <summary>
    /// Left out of serialized JSON when null, so columns without a label carry no such property.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public AnalyticsReferenceLabel? ReferenceLabel { get; init; }
}

public sealed record AnalyticsTable(
    AnalyticsTableRef Id,
    string DisplayName,
    bool IsEfMapped,
    List<AnalyticsColumn> Columns);

public sealed record AnalyticsRelationship(
    AnalyticsTableRef FromTable,
    string FromColumn,
    AnalyticsTableRef ToTable,
    string ToColumn,
    string Name);

public sealed record AnalyticsCatalog(
    List<AnalyticsTable> Tables,
    List<AnalyticsRelationship> Relationships,
    bool ManualJoinsAllowed,
    int MaximumRows)
{
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<string>? ReferenceProviders { get; init; }
}

public sealed class AnalyticsAxisOptions
{
    public string? Title { get; set; }
    public AnalyticsAxisScale Scale { get; set; }
    public double? Minimum { get; set; }
    public double? Maximum { get; set; }
    public bool Opposite { get; set; }
    public bool Reversed { get; set; }
    /// <summary>
    /// Grid lines show unless a caller turns them off.
    /// </summary>
    public bool ShowGridLines { get; set; } = true;
    public string? LabelFormat { get; set; }
}

public sealed class AnalyticsSeriesOptions
{
    public int SelectionIndex { get; set; }
    public string? Name { get; set; }
    public AnalyticsSeriesType Type { get; set; }
    public int YAxis { get; set; }
    public bool Visible { get; set; } = true;
    public string? Color { get; set; }
    public bool ShowDataLabels { get; set; }
}

public sealed class AnalyticsReferenceLine
{
    public string Name { get; set; } = "Reference";
    public double Value { get; set; }
    public int YAxis { get; set; }
    public string Color { get; set; } = "#d7658b";
}

public sealed record AnalyticsChartPointSelection(
    string Category,
    string SeriesName,
    double Value,
    string FilterValue);

public sealed class AnalyticsDrillLevel
{
    /// <summary>
    /// Marked required, so every object initializer must set it, while Name falls back to an empty
    /// string.
    /// </summary>
    public required AnalyticsFieldRef Field { get; set; }
    public string Name { get; set; } = string.Empty;
}
