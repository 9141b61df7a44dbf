/*
 * Binds a table reference to the alias it carries within a query.
 */
namespace Stingray.Analytics.Contracts;
public sealed record AnalyticsQueryTable(
    AnalyticsTableRef Table,
    string Alias);
