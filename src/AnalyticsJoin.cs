/*
 * Attaches a right table, with its own alias, to a left table alias, matching LeftColumn against
 * RightColumn.
 */
namespace Stingray.Analytics.Contracts;
public sealed record AnalyticsJoin(
    string LeftTableAlias,
    string LeftColumn,
    AnalyticsQueryTable RightTable,
    string RightColumn,
    AnalyticsJoinKind Kind);
