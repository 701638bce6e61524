using System.Windows;

// Themes/Generic.xaml of this assembly holds the default style of PlaceHolderTextBox.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
