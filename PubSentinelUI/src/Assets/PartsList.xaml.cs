/*
 * Backs a WPF user control for one parts-list output, holding its OutputFormatType, its path and a
 * selection flag as dependency properties that XAML and bindings can set and read. When
 * Kill_MouseLeftButtonUp runs, the control raises a bubbling routed event that a container handles
 * through DeletePartsListOptionClicked.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace PubSentinelUI.Assets {

	using Pages;

	public partial class PartsListOutputWidget : UserControl {

		#region "Dependency Properties"

		/// <summary>
		/// Registered with no default and no change callback, so it reads as the enum's zero value
		/// until set.
		/// </summary>
		public static readonly DependencyProperty TypeOutputProperty =
			DependencyProperty.Register("TypeOutput", typeof(OutputFormatType), typeof(PartsListOutputWidget), new UIPropertyMetadata());

		public static readonly DependencyProperty PathOutputProperty =
			DependencyProperty.Register("PathOutput", typeof(string), typeof(PartsListOutputWidget), new UIPropertyMetadata());

		public static readonly DependencyProperty IsItemSelectedProperty =
			DependencyProperty.Register("IsItemSelected", typeof(bool), typeof(PartsListOutputWidget), new UIPropertyMetadata());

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

		public PartsListOutputWidget()
		{
			InitializeComponent();
		}

		#region "Deletion"

		/// <summary>
		/// Handlers go through AddHandler on the element, and because the event bubbles, ancestors
		/// can catch it as well.
		/// </summary>
		public event RoutedEventHandler DeletePartsListOptionClicked
		{
			add { AddHandler(DeleteOptionClickedEvent, value); }
			remove { RemoveHandler(DeleteOptionClickedEvent, value); }
		}

		private void Kill_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The event carries no payload, so a handler has to go by the event's source to know
			// which entry was meant.
			RaiseEvent(new RoutedEventArgs(DeleteOptionClickedEvent));
		}

		static readonly RoutedEvent DeleteOptionClickedEvent =
			EventManager.RegisterRoutedEvent("DeletePartsListOptionClicked", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(PartsListOutputWidget));
		#endregion
	}
}
