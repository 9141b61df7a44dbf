/*
 * Groups the enums that configure dashboard items, filters, joins and chart series; each takes
 * implicit zero-based values in declaration order, so its first member is its default.
 */
namespace Stingray.Analytics.Contracts;

public enum AnalyticsDashboardItemKind
{
	Chart,
	Label,
	Divider
}

public enum AnalyticsDrilldownMode
{
	None,
	DashboardFilter,
	Hierarchy,
	ReplaceChart
}

public enum AnalyticsFieldType
{
	Text,
	Number,
	DateTime,
	Boolean,
	Other
}

public enum AnalyticsFilterControlKind
{
	/// <summary>
	/// Automatic is zero, so an unset filter control kind reads as Automatic.
	/// </summary>
	Automatic,
	Values,
	DateRange,
	NumberRange,
	Condition
}

public enum AnalyticsFilterOperator
{
	Equals,
	NotEquals,
	Contains,
	StartsWith,
	GreaterThan,
	GreaterThanOrEqual,
	LessThan,
	LessThanOrEqual,
	IsEmpty,
	IsNotEmpty,
	/// <summary>
	/// In and NotIn carry values 10 and 11, so members added after them leave earlier values
	/// unchanged.
	/// </summary>
	In,
	NotIn
}

public enum AnalyticsFilterPlacement
{
	Automatic,
	Main,
	More
}

public enum AnalyticsJoinKind
{
	Inner,
	Left
}

public enum AnalyticsLegendPosition
{
	Bottom,
	Top,
	Left,
	Right
}

public enum AnalyticsDashboardFilterMode
{
	Easy,
	Advanced
}

public enum AnalyticsAxisScale
{
	Automatic,
	Linear,
	Logarithmic,
	DateTime,
	Category
}

public enum AnalyticsSeriesType
{
	Automatic,
	Column,
	Bar,
	Line,
	Spline,
	Area,
	AreaSpline,
	Scatter
}

public enum AnalyticsStackingMode
{
	/// <summary>
	/// None is zero, so a defaulted stacking mode is None.
	/// </summary>
	None,
	Normal,
	Percent
}

public enum AnalyticsReferenceLabelKind
{
	Table,
	Values,
	Provider
}
