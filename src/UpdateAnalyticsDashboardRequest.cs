/*
 * Carries a dashboard's whole state: both names, the ShowNumbers flag, its items and its filters,
 * all required by the constructor.
 */
namespace Stingray.Analytics.Contracts;

public sealed record UpdateAnalyticsDashboardRequest(
    string Name,
    string NameAr,
    bool ShowNumbers,
    List<AnalyticsDashboardItem> Items,
    List<AnalyticsDashboardFilter> Filters);
