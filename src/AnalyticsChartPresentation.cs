/*
 * Holds mutable display settings for a chart. Property initializers give every setting a default,
 * so a newly constructed instance can be used as is. Nested option objects and lists start as
 * fresh, empty instances rather than null.
 */
namespace Stingray.Analytics.Contracts;

/// <summary>
/// Groups the drill-down settings, which a presentation reaches through its Drilldown property;
/// Levels starts as an empty list, not null.
/// </summary>
public sealed class AnalyticsDrilldownOptions
{
    public AnalyticsDrilldownMode Mode { get; set; }
    public Guid? ReplacementChartId { get; set; }
    public AnalyticsFieldRef? ReplacementFilterField { get; set; }
    public List<AnalyticsDrillLevel> Levels { get; set; } = [];
}

public sealed class AnalyticsChartPresentation
{
    public string? Subtitle { get; set; }
    public string BackgroundColor { get; set; } = "transparent";
    public List<string> Colors { get; set; } = [];
    public AnalyticsLegendPosition LegendPosition { get; set; }
    /// <summary>
    /// Legend, tooltip, export, animation, markers and point selection default to on; data labels,
    /// drill-down, sonification, gradient and compact mode default to off.
    /// </summary>
    public bool ShowLegend { get; set; } = true;
    public bool ShowTooltip { get; set; } = true;
    public bool SharedTooltip { get; set; } = true;
    public bool ShowDataLabels { get; set; }
    public bool ShowExport { get; set; } = true;
    public bool Animate { get; set; } = true;
    public bool ShowMarkers { get; set; } = true;
    public bool EnablePointSelection { get; set; } = true;
    public bool EnableDrilldown { get; set; }
    public bool EnableSonification { get; set; }
    public AnalyticsStackingMode Stacking { get; set; }
    public string? ValuePrefix { get; set; }
    public string? ValueSuffix { get; set; }
    public double? GaugeMinimum { get; set; }
    public double? GaugeMaximum { get; set; }
    public bool UseGradient { get; set; }
    public bool Compact { get; set; }
    /// <summary>
    /// Starts as a new instance, so callers can set drill-down fields without a null check unless
    /// something assigns over it.
    /// </summary>
    public AnalyticsDrilldownOptions Drilldown { get; set; } = new();
    public int DecimalPlaces { get; set; } = 2;
    public int LineWidth { get; set; } = 2;
    public int DonutInnerSize { get; set; } = 58;
    public AnalyticsAxisOptions XAxis { get; set; } = new();
    public AnalyticsAxisOptions YAxis { get; set; } = new();
    /// <summary>
    /// Unlike XAxis and YAxis, the secondary Y axis starts with Opposite set to true, while its
    /// other options keep their class defaults.
    /// </summary>
    public AnalyticsAxisOptions SecondaryYAxis { get; set; } = new() { Opposite = true };
    public List<AnalyticsSeriesOptions> Series { get; set; } = [];
    public List<AnalyticsReferenceLine> ReferenceLines { get; set; } = [];
}
