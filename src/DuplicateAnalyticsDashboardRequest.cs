/*
 * Every member is nullable, and NameAr and ShowNumbers default to null when omitted.
 */
namespace Stingray.Analytics.Contracts;

public sealed record DuplicateAnalyticsDashboardRequest(
    string? Name,
    string? NameAr = null,
    bool? ShowNumbers = null);
