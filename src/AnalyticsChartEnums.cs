/*
 * Enumerates chart kinds and aggregate calculations; members take implicit values from zero in
 * declaration order.
 */
namespace Stingray.Analytics.Contracts;

public enum AnalyticsChartKind
{
	/// <summary>
	/// As value zero, Table is what a defaulted chart kind holds.
	/// </summary>
	Table,
	KeyNumber,
	Column,
	Bar,
	Line,
	Area,
	Pie,
	Donut,
	StackedColumn,
	ColumnLine,
	Sankey,
	PackedBubble,
	GeoMap,
	GeoHeatmapSaudiArabia,
	GeoHeatmapMalaysia,
	BarRace,
	SemiCircleDonut,
	SpiderWeb,
	MasterDetail,
	Combo,
	GroupedTable,
	Bullet,
	Gauge,
	ForceDirected,
	Musical,
	DualAxes,
	AnimatedPie,
	ParallelPolar,
	LineWithLabels,
	ColumnWithLabels,
	LogarithmicLine,
	AdvancedPolar,
	Sparkline,
	FolioMap
}

public enum AnalyticsCalculation
{
	None,
	Count,
	CountDistinct,
	Sum,
	Average,
	Minimum,
	Maximum
}
