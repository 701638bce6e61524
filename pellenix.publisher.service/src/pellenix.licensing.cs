// The licensing namespace PubCore.cs names in a using directive; none of its types is used.
namespace pellenix.licensing
{
}
