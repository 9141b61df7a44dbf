/*
 * Points at one column through the alias its table has in a query.
 */
namespace Stingray.Analytics.Contracts;
public sealed record AnalyticsFieldRef(
    string TableAlias,
    string Column);
