// Reads a CreateAnalyticsChartRequest as JSON from standard input, as a web API would, and prints what it holds.
using System.Text.Json;
using Stingray.Analytics.Contracts;

// The web defaults read camelCase keys case-insensitively, so JSON sent by a browser client binds
// to the PascalCase properties.
var options = new JsonSerializerOptions(JsonSerializerDefaults.Web);
CreateAnalyticsChartRequest request;
try
{
    // A JSON literal null makes Deserialize return null, so the throw sends that case down the
    // same error path as malformed input.
    request = JsonSerializer.Deserialize<CreateAnalyticsChartRequest>(Console.In.ReadToEnd(), options)
        ?? throw new JsonException("No chart request given.");
}
catch (JsonException e)
{
    Console.Error.WriteLine(e.Message);
    // Exit code 1 marks unreadable input; a request that parses ends with 0.
    return 1;
}

Console.WriteLine($"Chart: {request.Name} ({request.Kind})");
Console.WriteLine($"Source: {request.Query.Source.Table.Key} as {request.Query.Source.Alias}, limit {request.Query.Limit}");
foreach (var selection in request.Query.Selections)
{
    Console.WriteLine($"Selection: {selection.Name} = {selection.Field.TableAlias}.{selection.Field.Column} ({selection.Calculation})");
}
Console.WriteLine($"Presentation given: {request.Presentation is not null}");
// Written with the same options, so members left out of the input show the values deserialization
// gave them.
Console.WriteLine(JsonSerializer.Serialize(request, options));
return 0;
