using System.Text.Json;
using System.Text.Json.Serialization;

namespace Stingray.Analytics.Contracts;

/// <summary>
/// One option shown in a filter's value dropdown. <see cref="Value"/> is what the
/// filter stores; <see cref="Label"/> is what's shown.
/// </summary>
public sealed record AnalyticsFilterValueOption(string Value, string Label);

/// <summary>A request for a page of distinct values of a field.</summary>
/// <param name="Search">Optional text to narrow the values by.</param>
/// <param name="SelectedValues">
/// The selection the picker opens with. Omitted from the wire when null.
/// </param>
public sealed record AnalyticsFilterValuesRequest(
    AnalyticsQuery Query,
    AnalyticsFieldRef Field,
    string? Search = null,
    int Skip = 0,
    int Take = 50)
{
    /// <summary>
    /// Null leaves the property out of the JSON entirely, but an empty list is still written as [],
    /// so the two stay distinguishable on the wire. It is set through an initializer, not the
    /// constructor.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<string>? SelectedValues { get; init; }
}

public sealed record AnalyticsFilterValuesPage(
    List<AnalyticsFilterValueOption> Items,
    bool HasMore);

/// <summary>Orders the result by a selection's name.</summary>
public sealed record AnalyticsSort(string SelectionName, bool Descending);

/// <summary>
/// A query built from metadata rather than free-form query text: a source plus
/// joins, selections, filters, sorts and a row limit.
/// </summary>
public sealed class AnalyticsQuery
{
    /// <summary>
    /// System.Text.Json rejects JSON that lacks Source, and code must set it in the initializer.
    /// </summary>
    public required AnalyticsQueryTable Source { get; init; }

    /// <summary>
    /// Collections start empty, so omitting them in JSON yields empty lists rather than null.
    /// </summary>
    public List<AnalyticsJoin> Joins { get; init; } = [];

    public List<AnalyticsSelection> Selections { get; init; } = [];

    public List<AnalyticsFilter> Filters { get; init; } = [];

    /// <summary>Custom ordering. Empty means the default order.</summary>
    public List<AnalyticsSort> Sorts { get; init; } = [];

    /// <summary>
    /// Applies when the JSON leaves Limit out.
    /// </summary>
    public int Limit { get; init; } = 200;
}

/// <summary>
/// One column of a result. <see cref="ValueLabels"/>, when set, is a raw→display map
/// for the column's values.
/// </summary>
/// <param name="Name">The column's exact name.</param>
public sealed record AnalyticsResultColumn(
    string Name,
    AnalyticsFieldType FieldType)
{
    /// <summary>
    /// Only null is omitted from the JSON; an empty map is still written as {}.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public Dictionary<string, string>? ValueLabels { get; init; }
}

/// <summary>
/// A tabular result: each entry of every <see cref="Rows"/> inner list positionally
/// matches <see cref="Columns"/>' order.
/// </summary>
public sealed record AnalyticsDataFrame(
    List<AnalyticsResultColumn> Columns,
    List<List<JsonElement?>> Rows,
    bool WasLimited);

public sealed record AnalyticsApiError(string Message);

/// <summary>One selectable reference value with its display labels.</summary>
/// <param name="Value">The raw value.</param>
/// <param name="Label">English display label.</param>
/// <param name="LabelAr">Optional Arabic label.</param>
public sealed record AnalyticsReferenceValue(string Value, string Label, string? LabelAr = null);
