/*
 * Backs a WPF user control for one configured output: its OutputFormatType, its path and a
 * selection flag are dependency properties, so XAML and bindings can set and read them. When
 * Kill_MouseLeftButtonUp runs, the control raises a bubbling routed event that a container handles
 * through DeleteAssemblyOptionClicked.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace PubSentinelUI.Assets {

	using Pages;

	public partial class AssemblyOutputWidget : UserControl {

		#region "Dependency Properties"

		/// <summary>
		/// Registered with no default and no change callback, so it reads as the enum's zero value
		/// until something sets it, and changing it triggers nothing in this class.
		/// </summary>
		public static readonly DependencyProperty TypeOutputProperty =
			DependencyProperty.Register("TypeOutput", typeof(OutputFormatType), typeof(AssemblyOutputWidget), new UIPropertyMetadata());

		public static readonly DependencyProperty PathOutputProperty =
			DependencyProperty.Register("PathOutput", typeof(string), typeof(AssemblyOutputWidget), new UIPropertyMetadata());

		public static readonly DependencyProperty IsItemSelectedProperty =
			DependencyProperty.Register("IsItemSelected", typeof(bool), typeof(AssemblyOutputWidget), new UIPropertyMetadata());

		#endregion

		public bool IsItemSelected
		{
			get { return (bool)GetValue(IsItemSelectedProperty); }
			set { SetValue(IsItemSelectedProperty, value); }
		}

		public OutputFormatType TypeOutput
		{
			get { return (OutputFormatType)GetValue(TypeOutputProperty); }
			set { SetValue(TypeOutputProperty, value); }
		}

		public string PathOutput
		{
			get { return (string)GetValue(PathOutputProperty); }
			set { SetValue(PathOutputProperty, value); }
		}

		public AssemblyOutputWidget()
		{
			InitializeComponent();
		}

		#region "Deletion"

		/// <summary>
		/// Subscribers are stored through AddHandler on the element rather than in a delegate
		/// field, and because the event bubbles, ancestors can catch it too.
		/// </summary>
		public event RoutedEventHandler DeleteAssemblyOptionClicked
		{
			add { AddHandler(DeleteOptionClickedEvent, value); }
			remove { RemoveHandler(DeleteOptionClickedEvent, value); }
		}

		private void Kill_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// No data travels with the event, so a handler has to go by the event's source to know
			// which output was meant.
			RaiseEvent(new RoutedEventArgs(DeleteOptionClickedEvent));
		}

		static readonly RoutedEvent DeleteOptionClickedEvent =
			EventManager.RegisterRoutedEvent("DeleteAssemblyOptionClicked", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(AssemblyOutputWidget));
		#endregion
	}
}
