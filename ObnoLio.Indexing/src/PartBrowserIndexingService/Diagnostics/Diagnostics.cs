// The configuration code names this namespace in a using directive but uses none of its types.
namespace PartBrowserIndexingService.Diagnostics
{
}
