/*
 * Pairs a value with a display name, a description and a kind of value; OptionTypes lists the
 * kinds a value can be tagged with.
 */
namespace PubSentinelUI.Helpers
{
    public interface IDependencyPropertyInfo
    {
        OptionTypes PropertyType { get; }
        string DisplayName { get; }
        object Value { get; set; }
        string Description { get;}
    }

    public enum OptionTypes
    {
        STRING,
        BOOL,
        FLOAT,
        INT,
        ENUM,
        FILE,
        FOLDER
    }
}
