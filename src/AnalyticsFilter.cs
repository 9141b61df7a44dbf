/*
 * A condition on one column: an operator plus a single Value and an optional Values list, which
 * defaults to null.
 */
namespace Stingray.Analytics.Contracts;
public sealed record AnalyticsFilter(
    AnalyticsFieldRef Field,
    AnalyticsFilterOperator Operator,
    string? Value,
    List<string>? Values = null);
