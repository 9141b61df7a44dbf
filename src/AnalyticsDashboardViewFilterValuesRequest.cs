/*
 * Pairs a dashboard data state with a search string and skip/take paging, taking 50 by default.
 */
namespace Stingray.Analytics.Contracts;

public sealed class AnalyticsDashboardViewFilterValuesRequest
{
	public AnalyticsDashboardDataRequest State { get; init; } = new();
	public string? Search { get; init; }
	public int Skip { get; init; }
	public int Take { get; init; } = 50;
}
