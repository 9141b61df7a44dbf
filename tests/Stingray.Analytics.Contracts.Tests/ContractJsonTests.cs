/*
 * Checks that the analytics contract types keep their shape through System.Text.Json with web
 * defaults. Round-trip tests build a value, write it, read it back and require the rewritten JSON
 * to match, then spot-check members on the copy. Default tests feed minimal JSON and assert which
 * members come back with defaults, which stay null and are left out when written, and which
 * missing members make reading throw JsonException. SampleQuery supplies one query with a join, a
 * per-selection filter, an In filter, a sort and a limit, reused by the chart, dashboard and
 * filter-value tests.
 */
using System.Text.Json;
using Stingray.Analytics.Contracts;

namespace Stingray.Analytics.Contracts.Tests;

/// <summary>
/// Each job goes through System.Text.Json with the web options that an API and its callers use.
/// </summary>
public class ContractJsonTests
{
    /// <summary>
    /// Every helper goes through this one instance, so all tests share the naming and case rules
    /// the API uses.
    /// </summary>
    private static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);
    /// <summary>
    /// A query holding only its required source; spliced into larger JSON strings as the "query"
    /// value, and read alone to show the other query parts defaulting.
    /// </summary>
    private const string SourceJson = """{"source":{"table":{"schema":"dbo","name":"T"},"alias":"t"}}""";

    private static string Serialize<T>(T value) => JsonSerializer.Serialize(value, Web);

    /// <summary>
    /// The ! assumes an object is given; required members that are missing throw rather than yield
    /// null, which the Throws assertions depend on.
    /// </summary>
    private static T Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json, Web)!;

    /// <summary>Writes, reads back and writes again: any member lost on the way changes the JSON.</summary>
    private static T RoundTrip<T>(T value)
    {
        var json = Serialize(value);
        var back = Deserialize<T>(json);
        // Compares the second write to the first: a member that is written but not read back, or
        // read into the wrong place, changes the string and fails here.
        Assert.Equal(json, Serialize(back));
        return back;
    }

    /// <summary>
    /// Gives the selections different shapes on purpose: the first has no Filters, so it stays
    /// null, while the second carries its own Equals filter.
    /// </summary>
    private static AnalyticsQuery SampleQuery() => new()
    {
        Source = new(new("sales", "Orders"), "o"),
        Joins = [new("o", "CustomerId", new(new("sales", "Customers"), "c"), "Id", AnalyticsJoinKind.Left)],
        Selections =
        [
            new(new("c", "Region"), AnalyticsCalculation.None, "Region"),
            new(new("o", "Id"), AnalyticsCalculation.Count, "Open orders")
            {
                Filters = [new(new("o", "Status"), AnalyticsFilterOperator.Equals, "Open")]
            }
        ],
        Filters = [new(new("o", "Year"), AnalyticsFilterOperator.In, null, ["2025", "2026"])],
        Sorts = [new("Open orders", true)],
        Limit = 25
    };

    [Fact]
    public void CatalogRoundTrips()
    {
        var orders = new AnalyticsTableRef("sales", "Orders");
        var status = new AnalyticsColumn("Status", "Status", AnalyticsFieldType.Text, "nvarchar", true, false)
        {
            ReferenceLabel = new AnalyticsReferenceLabel
            {
                SourceTable = orders,
                SourceColumn = "Status",
                Kind = AnalyticsReferenceLabelKind.Values,
                Scope = [new("Region", "North")],
                Values = [new("1", "Open", "Maftuh")]
            }
        };
        var catalog = new AnalyticsCatalog(
            [new(orders, "Orders", true, [status, new("Id", "Id", AnalyticsFieldType.Number, "int", false, true)])],
            [new(orders, "CustomerId", new("sales", "Customers"), "Id", "Orders_Customers")],
            true,
            5000) { ReferenceProviders = ["countries"] };

        // The catalog nests tables, columns and a reference label with scope and values, so this
        // one round trip covers each of those levels.
        var back = RoundTrip(catalog);

        var label = back.Tables[0].Columns[0].ReferenceLabel!;
        // Key joins schema and name with a dot: ("sales", "Orders") gives "sales.Orders".
        Assert.Equal("sales.Orders", label.SourceTable.Key);
        // Comparing against freshly built instances passes only because these types compare by
        // value.
        Assert.Equal(new AnalyticsReferenceScope("Region", "North"), label.Scope[0]);
        Assert.Equal(new AnalyticsReferenceValue("1", "Open", "Maftuh"), label.Values[0]);
    }

    [Fact]
    public void CatalogLeavesNullsOutAndRejectsLabelWithoutSource()
    {
        var column = new AnalyticsColumn("A", "A", AnalyticsFieldType.Number, "int", false, false);
        // No reference label and no providers are set here, so both stay null and serialization
        // must drop them.
        var json = Serialize(new AnalyticsCatalog([new(new("dbo", "T"), "T", false, [column])], [], false, 10));

        // Null members are left out of the JSON rather than written as null.
        Assert.DoesNotContain("referenceLabel", json);
        Assert.DoesNotContain("referenceProviders", json);
        Assert.Null(Deserialize<AnalyticsCatalog>(json).ReferenceProviders);
        // sourceTable and sourceColumn are both required: either one missing makes reading throw.
        Assert.Throws<JsonException>(() => Deserialize<AnalyticsReferenceLabel>("""{"sourceColumn":"A"}"""));
        Assert.Throws<JsonException>(() =>
            Deserialize<AnalyticsReferenceLabel>("""{"sourceTable":{"schema":"dbo","name":"T"}}"""));
    }

    [Fact]
    public void QueryRoundTrips()
    {
        var back = RoundTrip(SampleQuery());

        Assert.Equal("sales.Orders", back.Source.Table.Key);
        // A selection's own Filters stay null when unset, unlike the query-level lists, which
        // default to empty.
        Assert.Null(back.Selections[0].Filters);
        Assert.Equal("Open", back.Selections[1].Filters![0].Value);
        // An In filter carries its list in Values and passes null for the single Value.
        Assert.Equal(["2025", "2026"], back.Filters[0].Values!);
        Assert.Equal(25, back.Limit);
    }

    [Fact]
    public void QueryRequiresSourceAndDefaultsOmittedParts()
    {
        // Source is required, so a limit alone is rejected.
        Assert.Throws<JsonException>(() => Deserialize<AnalyticsQuery>("""{"limit":5}"""));

        var query = Deserialize<AnalyticsQuery>(SourceJson);
        Assert.Empty(query.Joins);
        Assert.Empty(query.Selections);
        Assert.Empty(query.Filters);
        Assert.Empty(query.Sorts);
        // An omitted limit reads back as 200.
        Assert.Equal(200, query.Limit);
        // A selection built with null filters writes no filters key at all.
        Assert.DoesNotContain("filters", Serialize(new AnalyticsSelection(new("t", "A"), AnalyticsCalculation.Sum, null)));
    }

    [Fact]
    public void ChartsRoundTrip()
    {
        var presentation = new AnalyticsChartPresentation
        {
            Colors = ["#112233"],
            EnableDrilldown = true,
            Drilldown = new() { Mode = AnalyticsDrilldownMode.Hierarchy, Levels = [new() { Field = new("c", "Region"), Name = "Region" }] },
            SecondaryYAxis = new() { Title = "Share", Scale = AnalyticsAxisScale.Logarithmic },
            Series = [new() { SelectionIndex = 1, Type = AnalyticsSeriesType.Line, YAxis = 1 }],
            ReferenceLines = [new() { Value = 10 }]
        };
        var id = Guid.NewGuid();
        var at = new DateTimeOffset(2026, 12, 1, 8, 30, 0, TimeSpan.FromHours(3));

        // The create request goes through with a presentation and the update without one, so both
        // the set and the null case round-trip.
        var create = RoundTrip(new CreateAnalyticsChartRequest("Orders", "OrdersAr", AnalyticsChartKind.ColumnLine, SampleQuery(), presentation));
        var update = RoundTrip(new UpdateAnalyticsChartRequest("Orders", "OrdersAr", AnalyticsChartKind.Pie, SampleQuery()));
        RoundTrip(new AnalyticsChartDefinition(id, "Orders", "OrdersAr", AnalyticsChartKind.Line, SampleQuery(), at, at, presentation));
        RoundTrip(new AnalyticsChartSummary(id, "Orders", "OrdersAr", AnalyticsChartKind.Line, at));

        Assert.Equal("Region", create.Presentation!.Drilldown.Levels[0].Field.Column);
        // An axis built with new() has Opposite false and keeps it; contrast the presentation read
        // from {} below, whose secondary axis defaults to true.
        Assert.False(create.Presentation.SecondaryYAxis.Opposite);
        Assert.Null(update.Presentation);
    }

    [Fact]
    public void ChartPresentationDefaultsAndDrillLevelRequiresField()
    {
        // With $$, only double braces interpolate, so single braces stay literal JSON; kind is
        // passed as a number, and the omitted presentation reads back as null.
        Assert.Null(Deserialize<CreateAnalyticsChartRequest>($$"""{"name":"A","nameAr":"B","kind":2,"query":{{SourceJson}}}""").Presentation);

        // With $$$, triple braces interpolate, which leaves the literal {} for the empty
        // presentation object intact.
        var presentation = Deserialize<UpdateAnalyticsChartRequest>(
            $$$"""{"name":"A","nameAr":"B","kind":2,"query":{{{SourceJson}}},"presentation":{}}""").Presentation!;
        Assert.Equal("transparent", presentation.BackgroundColor);
        Assert.True(presentation.ShowLegend);
        Assert.Equal(2, presentation.DecimalPlaces);
        Assert.Equal(58, presentation.DonutInnerSize);
        // Of the two default axes, only the secondary one sits on the opposite side.
        Assert.True(presentation.SecondaryYAxis.Opposite);
        Assert.False(presentation.XAxis.Opposite);
        Assert.Empty(presentation.Drilldown.Levels);

        // A drill level needs its field: a name alone throws.
        Assert.Throws<JsonException>(() =>
            Deserialize<AnalyticsChartPresentation>("""{"drilldown":{"levels":[{"name":"Region"}]}}"""));
    }

    [Fact]
    public void DashboardsRoundTrip()
    {
        var chartItem = Guid.NewGuid();
        var at = new DateTimeOffset(2026, 12, 1, 8, 30, 0, TimeSpan.Zero);
        // One item of each kind; a Layout of new(1, 12) relies on the constructor defaults for the
        // remaining positions, and the style arguments are named.
        List<AnalyticsDashboardItem> items =
        [
            new(chartItem, AnalyticsDashboardItemKind.Chart, "Orders", Guid.NewGuid(), AnalyticsChartKind.Bar, SampleQuery(),
                new(1, 12), new(Color: "#000000"), new AnalyticsChartPresentation { ShowLegend = false }),
            new(Guid.NewGuid(), AnalyticsDashboardItemKind.Label, "Notes", null, null, SampleQuery(), new(2), new(IsHidden: true)),
            new(Guid.NewGuid(), AnalyticsDashboardItemKind.Divider, "", null, null, SampleQuery(), new(3, 12, 1, 1), new())
        ];
        List<AnalyticsDashboardFilter> filters =
        [
            new(Guid.NewGuid(), "Region", "RegionAr", AnalyticsDashboardFilterMode.Advanced, "Region", AnalyticsFieldType.Text,
                AnalyticsFilterOperator.In, [new(chartItem, new("c", "Region"))], new("sales", "Customers"),
                AnalyticsFilterControlKind.Values, AnalyticsFilterPlacement.More)
        ];

        var update = RoundTrip(new UpdateAnalyticsDashboardRequest("Sales", "SalesAr", true, items, filters));
        // NameAr is null here, so the dashboard also covers a missing optional name.
        var dashboard = RoundTrip(new AnalyticsDashboard(Guid.NewGuid(), "Sales", null, true, items, filters, at, at));
        var create = RoundTrip(new CreateAnalyticsDashboardRequest("Sales", "SalesAr", true));
        var duplicate = RoundTrip(new DuplicateAnalyticsDashboardRequest("Copy", null, false));
        RoundTrip(new AnalyticsDashboardSummary(dashboard.Id, "Sales", null, 3, at));

        Assert.Equal([AnalyticsDashboardItemKind.Chart, AnalyticsDashboardItemKind.Label, AnalyticsDashboardItemKind.Divider],
            update.Items.Select(item => item.ItemKind));
        Assert.Equal(chartItem, update.Filters[0].Targets[0].DashboardItemId);
        // The label item was built without a presentation, and it comes back null rather than as
        // an empty object.
        Assert.Null(dashboard.Items[1].Presentation);
        // Record equality compares the whole request, so any field lost in transit fails this.
        Assert.Equal(new CreateAnalyticsDashboardRequest("Sales", "SalesAr", true), create);
        Assert.Equal(new DuplicateAnalyticsDashboardRequest("Copy", null, false), duplicate);
    }

    [Fact]
    public void DashboardDefaultsForOmittedValues()
    {
        // Each omitted JSON member must match the constructor's default for that parameter, or the
        // records differ.
        Assert.Equal(new CreateAnalyticsDashboardRequest("Sales"), Deserialize<CreateAnalyticsDashboardRequest>("""{"name":"Sales"}"""));
        Assert.Equal(new DuplicateAnalyticsDashboardRequest(null), Deserialize<DuplicateAnalyticsDashboardRequest>("{}"));

        var item = Deserialize<AnalyticsDashboardItem>(
            $$$"""{"id":"{{{Guid.Empty}}}","itemKind":1,"title":"Notes","query":{{{SourceJson}}},"layout":{},"titleStyle":{}}""");
        Assert.Equal(new AnalyticsDashboardLayout(0, 6, 0, 0), item.Layout);
        Assert.Equal(new AnalyticsDashboardTitleStyle("#35415a", 16, "600", "inherit", false), item.TitleStyle);

        // No id, controlKind, placement or matchTable is given, so each takes its default or null.
        var filter = Deserialize<AnalyticsDashboardFilter>(
            """{"name":"Region","nameAr":"R","mode":0,"matchColumn":"Region","fieldType":0,"operator":0,"targets":[]}""");
        Assert.Equal(AnalyticsFilterControlKind.Automatic, filter.ControlKind);
        Assert.Equal(AnalyticsFilterPlacement.Main, filter.Placement);
        Assert.Null(filter.MatchTable);
    }

    [Fact]
    public void FilterValuesRoundTrip()
    {
        // The positional arguments are search "No", skip 50 and take 25, as the tuple check below
        // confirms.
        var request = RoundTrip(new AnalyticsFilterValuesRequest(SampleQuery(), new("c", "Region"), "No", 50, 25) { SelectedValues = ["North"] });
        RoundTrip(new AnalyticsFilterValuesPage([new("N", "North"), new("S", "South")], true));
        // Filters = { [key] = value } adds to the dictionary the type already creates, so it
        // depends on Filters starting non-null.
        var chart = RoundTrip(new AnalyticsChartViewFilterValuesRequest
        {
            State = new() { Filters = { [Guid.NewGuid()] = new("North", Enabled: true) }, DrillPath = ["North"] },
            Search = "No",
            Skip = 10,
            Take = 5
        });
        var dashboard = RoundTrip(new AnalyticsDashboardViewFilterValuesRequest
        {
            State = new() { Selection = new(Guid.NewGuid(), "North") },
            Skip = 10,
            Take = 5
        });

        Assert.Equal(("No", 50, 25), (request.Search, request.Skip, request.Take));
        Assert.Equal(["North"], request.SelectedValues!);
        Assert.Equal("North", chart.State.Filters.Values.Single().Value);
        Assert.Equal("North", dashboard.State.Selection!.Value);
    }

    [Fact]
    public void FilterValuesDefaultsAndSelectedValuesOnTheWire()
    {
        // Only query and field are given, so take falls back to 50 and selectedValues stays null.
        var request = Deserialize<AnalyticsFilterValuesRequest>($$$"""{"query":{{{SourceJson}}},"field":{"tableAlias":"t","column":"A"}}""");
        Assert.Equal(50, request.Take);
        Assert.Null(request.SelectedValues);
        Assert.DoesNotContain("selectedValues", Serialize(request));
        // An empty list is written as [] while null is left out, so the two stay distinct on the
        // wire.
        Assert.Contains("\"selectedValues\":[]", Serialize(request with { SelectedValues = [] }));

        // Even an empty object yields a non-null State and the default take of 50.
        var chart = Deserialize<AnalyticsChartViewFilterValuesRequest>("{}");
        Assert.NotNull(chart.State);
        Assert.Equal(50, chart.Take);
        var dashboard = Deserialize<AnalyticsDashboardViewFilterValuesRequest>("{}");
        Assert.NotNull(dashboard.State);
        Assert.Equal(50, dashboard.Take);
    }

    [Fact]
    public void ResultDataRoundTrips()
    {
        // Row cells are read as nullable JsonElement: a JSON null becomes a null cell rather than
        // an element of kind Null.
        var frame = Deserialize<AnalyticsDataFrame>(
            """{"columns":[{"name":"Region","fieldType":0,"valueLabels":{"N":"North"}},{"name":"Total","fieldType":1}],"rows":[["N",12.5],[null,3]],"wasLimited":true}""");
        var chart = new AnalyticsChartData(Guid.NewGuid(), Guid.NewGuid(), "Orders", AnalyticsChartKind.Column,
            new AnalyticsChartPresentation(), frame, new(AnalyticsDrilldownMode.None, false, false, null, []));
        // The second item uses with to clear Name and attaches an error, so nulls and errors are
        // checked inside the nested data.
        var data = RoundTrip(new AnalyticsDashboardData(Guid.NewGuid(),
            [new(Guid.NewGuid(), chart), new(Guid.NewGuid(), chart with { Name = null }, new AnalyticsApiError("Timed out"))]));

        var back = data.Items[0].Chart.Data;
        Assert.Equal("N", back.Rows[0][0]!.Value.GetString());
        Assert.Equal(12.5, back.Rows[0][1]!.Value.GetDouble());
        Assert.Null(back.Rows[1][0]);
        // The cell 3 is integral JSON, so GetInt32 reads it even though the column's other cell
        // holds 12.5.
        Assert.Equal(3, back.Rows[1][1]!.Value.GetInt32());
        Assert.Equal("North", back.Columns[0].ValueLabels!["N"]);
        // The column given no valueLabels keeps null, and writing it again leaves the key out.
        Assert.Null(back.Columns[1].ValueLabels);
        Assert.DoesNotContain("valueLabels", Serialize(back.Columns[1]));
        Assert.Null(data.Items[0].Error);
        Assert.Equal("Timed out", data.Items[1].Error!.Message);
        Assert.Null(data.Items[1].Chart.Name);
    }

    [Fact]
    public void ViewerModelsAndRequestsRoundTrip()
    {
        var item = Guid.NewGuid();
        var at = new DateTimeOffset(2026, 12, 1, 8, 30, 0, TimeSpan.Zero);
        // The drilldown, filter list and item id are shared by the dashboard view, the chart view
        // and both data requests below.
        var drilldown = new AnalyticsViewerDrilldown(AnalyticsDrilldownMode.Hierarchy, true, true, "City", ["North"]);
        List<AnalyticsViewerFilter> filters =
        [
            new(Guid.NewGuid(), "Region", "RegionAr", "Region", AnalyticsFieldType.Text, AnalyticsFilterControlKind.Values,
                AnalyticsFilterOperator.In, AnalyticsFilterPlacement.Main, [item], new(Values: ["North"], Enabled: true)),
            new(Guid.NewGuid(), "Date", "DateAr", "OrderDate", AnalyticsFieldType.DateTime, AnalyticsFilterControlKind.DateRange,
                AnalyticsFilterOperator.GreaterThanOrEqual, AnalyticsFilterPlacement.More, [], null)
        ];

        var view = RoundTrip(new AnalyticsDashboardView(Guid.NewGuid(), "Sales", "SalesAr", true,
            [new(item, AnalyticsDashboardItemKind.Chart, "Orders", Guid.NewGuid(), AnalyticsChartKind.Bar, new(), new(), new(), drilldown)],
            filters, at, at));
        var chart = RoundTrip(new AnalyticsChartView(Guid.NewGuid(), "Orders", "OrdersAr", AnalyticsChartKind.Bar,
            new AnalyticsChartPresentation(), drilldown, filters, at));
        // Named arguments fill a date-range selection; a keyed selection and the drill path are
        // added to the collections the request creates.
        var chartRequest = RoundTrip(new AnalyticsChartDataRequest
        {
            Filters = { [filters[0].Id] = new(From: "2026-01-01", To: "2026-06-30", DatePreset: "half", Enabled: true) },
            DrillPath = ["North", "Riyadh"]
        });
        // Drill paths are keyed by dashboard item id, so each chart on the dashboard keeps its own
        // path.
        var dashboardRequest = RoundTrip(new AnalyticsDashboardDataRequest
        {
            Selection = new(item, "North", ["North"]),
            Filters = { [filters[0].Id] = new("North", Enabled: true) },
            DrillPaths = { [item] = ["North"] }
        });

        // The first filter carries a default selection and the second passes null, which must
        // survive as null.
        Assert.Equal(["North"], view.Filters[0].DefaultSelection!.Values!);
        Assert.Null(view.Filters[1].DefaultSelection);
        Assert.Equal("City", view.Items[0].Drilldown!.NextLevelName);
        Assert.Equal(["North"], chart.Drilldown!.Path);
        Assert.Equal("half", chartRequest.Filters[filters[0].Id].DatePreset);
        Assert.Equal(new AnalyticsDashboardFilterSelection("North", Enabled: true), dashboardRequest.Filters[filters[0].Id]);
        Assert.Equal(item, dashboardRequest.Selection!.ItemId);
    }

    [Fact]
    public void EmptyViewerRequestsGiveEmptyCollections()
    {
        // An empty object must still yield empty, non-null collections, since the initializer
        // tests above add to them directly.
        var chart = Deserialize<AnalyticsChartDataRequest>("{}");
        Assert.Empty(chart.Filters);
        Assert.Empty(chart.DrillPath);

        var dashboard = Deserialize<AnalyticsDashboardDataRequest>("{}");
        // Selection is the exception: with nothing sent it stays null.
        Assert.Null(dashboard.Selection);
        Assert.Empty(dashboard.Filters);
        Assert.Empty(dashboard.DrillPaths);
    }
}
