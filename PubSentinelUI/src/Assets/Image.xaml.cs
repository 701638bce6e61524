/*
 * Backs a WPF user control for one image output, holding its height, width, OutputFormatImageType,
 * path and selection flag as dependency properties that XAML and bindings can set and read. The
 * control does no work on these values itself. When Kill_MouseLeftButtonUp runs, it raises a
 * bubbling routed event that a container handles through DeleteOptionClicked.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace PubSentinelUI.Assets {

	using Pages;

	public partial class OutputImageWidget : UserControl {

		#region "Dependency Properties"

		/// <summary>
		/// Height and width are plain ints with no default, range check or coercion, so they start
		/// at 0 and accept any value, negative ones included.
		/// </summary>
		public static readonly DependencyProperty HeightImageProperty =
			DependencyProperty.Register("HeightImage", typeof(int), typeof(OutputImageWidget), new UIPropertyMetadata());

		public static readonly DependencyProperty WidthImageProperty =
			DependencyProperty.Register("WidthImage", typeof(int), typeof(OutputImageWidget), new UIPropertyMetadata());

		/// <summary>
		/// No default is given, so until set this reads as the enum's zero value; no callback
		/// reacts to changes.
		/// </summary>
		public static readonly DependencyProperty TypeImageProperty =
			DependencyProperty.Register("TypeImage", typeof(OutputFormatImageType), typeof(OutputImageWidget), new UIPropertyMetadata());

		public static readonly DependencyProperty PathImageProperty =
			DependencyProperty.Register("PathImage", typeof(string), typeof(OutputImageWidget), new UIPropertyMetadata());

		public static readonly DependencyProperty IsItemSelectedProperty =
			DependencyProperty.Register("IsItemSelected", typeof(bool), typeof(OutputImageWidget), new UIPropertyMetadata());

		#endregion

		public bool IsItemSelected
		{
			get { return (bool)GetValue(IsItemSelectedProperty); }
			set { SetValue(IsItemSelectedProperty, value); }
		}

		public int HeightImage
		{
			get { return (int)GetValue(HeightImageProperty); }
			set { SetValue(HeightImageProperty, value); }
		}

		public int WidthImage
		{
			get { return (int)GetValue(WidthImageProperty); }
			set { SetValue(WidthImageProperty, value); }
		}

		public OutputFormatImageType TypeImage
		{
			get { return (OutputFormatImageType)GetValue(TypeImageProperty); }
			set { SetValue(TypeImageProperty, value); }
		}

		public string PathImage
		{
			get { return (string)GetValue(PathImageProperty); }
			set { SetValue(PathImageProperty, value); }
		}

		public OutputImageWidget()
		{
			InitializeComponent();
		}

		#region "Deletion"

		/// <summary>
		/// Handlers go through AddHandler on the element, and because the event bubbles, an
		/// ancestor hosting several of these widgets can also catch it.
		/// </summary>
		public event RoutedEventHandler DeleteOptionClicked
		{
			add { AddHandler(DeleteOptionClickedEvent, value); }
			remove { RemoveHandler(DeleteOptionClickedEvent, value); }
		}

		private void Kill_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The event carries no payload, so a handler has to go by the event's source to know
			// which image entry was meant.
			RaiseEvent(new RoutedEventArgs(DeleteOptionClickedEvent));
		}

		/// <summary>
		/// The registered name matches the CLR event above.
		/// </summary>
		static readonly RoutedEvent DeleteOptionClickedEvent =
			EventManager.RegisterRoutedEvent("DeleteOptionClicked", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(OutputImageWidget));
		#endregion
	}
}
