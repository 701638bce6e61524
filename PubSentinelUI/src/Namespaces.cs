// Namespaces the sources name in using directives but hold no types of their own.
namespace PubSentinelUI.Wizards { }
namespace PubSentinelUI.ViewModels { }
namespace PubSentinelUI.Strings { }
namespace PubServiceQueue.PublishingPriorityQueue { }
