/*
 * Describes one output column: a field, the calculation applied to it and an optional name, plus
 * optional filters.
 */
using System.Text.Json.Serialization;

namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsSelection(
    AnalyticsFieldRef Field,
    AnalyticsCalculation Calculation,
    string? Name)
{
    /// <summary>
    /// A null Filters list is left out of written JSON instead of appearing as null.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<AnalyticsFilter>? Filters { get; init; }
}
