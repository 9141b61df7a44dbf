/*
 * Immutable title style record; defaults give size 16, weight "600", inherited family, visible
 * title.
 */
namespace Stingray.Analytics.Contracts;

public sealed record AnalyticsDashboardTitleStyle(
    string Color = "#35415a",
    int FontSize = 16,
    string FontWeight = "600",
    string FontFamily = "inherit",
    bool IsHidden = false);
