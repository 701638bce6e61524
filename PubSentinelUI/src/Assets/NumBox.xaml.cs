/*
 * Backs a WPF integer spin box: a text box restricted to an optional minus sign followed by
 * digits, plus increase and decrease buttons and the Up and Down keys. Typed text flows through
 * value_TextChanged, which parses it into Value and clamps it to Minimum and Maximum. The buttons
 * and keys snap Value to multiples of Step and rely on that same text handler to clamp the result.
 * Value and the text box are kept in step both by the CLR setter and by a property callback.
 */
using System.Windows;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Windows.Automation;
using System.Windows.Controls;

namespace PubSentinelUI.Assets {
	public partial class NumBox : UserControl {

		/// <summary>
		/// Holds the pattern ^-?\d+$, which accepts "-12" and "0" but rejects "", "-" and "1.5".
		/// </summary>
		private readonly Regex m_numMatch;

		#region "Dependency Properties"

		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(int), typeof(NumBox), new PropertyMetadata(0, OnSomeValuePropertyChanged));

		public static readonly DependencyProperty MinimumProperty =
			DependencyProperty.Register("Minimum", typeof(int), typeof(NumBox), new UIPropertyMetadata(0));

		public static readonly DependencyProperty MaximumProperty =
			DependencyProperty.Register("Maximum", typeof(int), typeof(NumBox), new UIPropertyMetadata(100));

		/// <summary>
		/// With the defaults, Step (200) exceeds the whole 0..100 range, so one press jumps
		/// straight to a bound unless Step is set.
		/// </summary>
		public static readonly DependencyProperty StepProperty =
			DependencyProperty.Register("Step", typeof(int), typeof(NumBox), new UIPropertyMetadata(200));

		public static readonly DependencyProperty IncreaseAutomationIdProperty =
			DependencyProperty.Register("IncreaseAutomationId", typeof(string), typeof(NumBox), new UIPropertyMetadata("IncreaseButtonId"));

		public static readonly DependencyProperty DecreaseAutomationIdProperty =
			DependencyProperty.Register("DecreaseAutomationId", typeof(string), typeof(NumBox), new UIPropertyMetadata("DecreaseButtonId"));

		#endregion

		public event RoutedEventHandler IncreaseClicked
		{
			add { AddHandler(IncreaseClickedEvent, value); }
			remove { RemoveHandler(IncreaseClickedEvent, value); }
		}

		public event RoutedEventHandler DecreaseClicked
		{
			add { AddHandler(DecreaseClickedEvent, value); }
			remove { RemoveHandler(DecreaseClickedEvent, value); }
		}

		public event RoutedEventHandler ValueChanged
		{
			add { AddHandler(ValueChangedEvent, value); }
			remove { RemoveHandler(ValueChangedEvent, value); }
		}

		/// <summary>
		/// Bindings and styles call SetValue directly and bypass the Value setter, so this callback
		/// is what copies such values into the text box.
		/// </summary>
		private static void OnSomeValuePropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
		{
			var uc = target as NumBox;
			uc.TextBoxValue.Text = e.NewValue.ToString();
		}

		public int Value
		{
			get { return (int)GetValue(ValueProperty); }
			set
			{
				// Writing the text raises TextChanged, which re-parses and clamps; this is how
				// out-of-range results from the buttons get clamped.
				TextBoxValue.Text = value.ToString();
				SetValue(ValueProperty, value);
			}
		}

		public int Maximum
		{
			get { return (int)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		public int Minimum
		{
			get { return (int)GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}

		public int Step
		{
			get { return (int)GetValue(StepProperty); }
			set { SetValue(StepProperty, value); }
		}

		public string IncreaseAutomationId
		{
			get { return GetValue(IncreaseAutomationIdProperty).ToString(); }
			set { SetValue(IncreaseAutomationIdProperty, value); }
		}

		public string DecreaseAutomationId
		{
			get { return GetValue(DecreaseAutomationIdProperty).ToString(); }
			set { SetValue(DecreaseAutomationIdProperty, value); }
		}

		public NumBox()
		{
			InitializeComponent();
			m_numMatch = new Regex(@"^-?\d+$");
		}

		private void ResetText(TextBox textbox)
		{
			// A positive Minimum is used as the fallback; otherwise the fallback is 0. For
			// example, Minimum -5 resets to "0" and Minimum 3 resets to "3".
			textbox.Text = (0 < Minimum) ? Minimum.ToString() : "0";
			// Selecting the text lets the next keystroke replace the fallback rather than append
			// to it.
			textbox.SelectAll();
		}
		private void value_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			var t = (TextBox)sender;
			// The check runs on the text as it would look after insertion at the caret; for "12"
			// with the caret at 1, typing "a" gives "1a2", which is blocked.
			var proposedText = t.Text.Insert(t.CaretIndex, e.Text);
			e.Handled = !m_numMatch.IsMatch(proposedText);
		}

		private void value_TextChanged(object sender, TextChangedEventArgs e)
		{
			var t = (TextBox)sender;
			// Catches text that never went through PreviewTextInput, such as pasted text or a box
			// emptied by Backspace; resetting the text raises this handler again with a valid
			// number.
			if (!m_numMatch.IsMatch(t.Text))
			{
				ResetText(t);
				return;
			}
			int val = 0;
			// The regex allows digit strings of any length, so an overflowing entry like
			// "99999999999" fails TryParse here and is reset.
			if (int.TryParse(t.Text, out val))
			{
				Value = val;

			}
			else
			{
				ResetText(t);
				return;
			}
			// Setting a clamped Value rewrites the text, which runs this handler again on the
			// in-range number before the event below is raised.
			if (Value < Minimum)
			{
				Value = Minimum;
			}
			if (Value > Maximum)
			{
				Value = Maximum;
			}
			RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
		}

		private void Increase_Click(object sender, RoutedEventArgs e)
		{
			if (Value < Maximum)
			{
				// Rounds up to the next multiple of Step: Value 130 with Step 50 gives rem 30, so
				// 130 - 30 + 50 = 180. Value 30 with Step 200 gives 200, which the text handler
				// clamps to a Maximum of 100. A Step of 0 makes % throw DivideByZeroException.
				int rem = Value % Step;
				Value = Value - rem + Step;
				RaiseEvent(new RoutedEventArgs(IncreaseClickedEvent));
			}
		}

		private void Decrease_Click(object sender, RoutedEventArgs e)
		{
			if (Value > Minimum)
			{
				int rem = Value % Step;
				// An off-grid value drops to the multiple below it (130 with Step 50 becomes 100),
				// and an on-grid value drops a full step (100 becomes 50). For negative values
				// C#'s % yields rem ≤ 0, so -30 with Step 50 becomes -80, and the text handler
				// then clamps that up to Minimum.
				if (rem > 0)
				{
					Value = Value - rem;
				}
				else
				{
					Value = Value - Step;
				}
				RaiseEvent(new RoutedEventArgs(DecreaseClickedEvent));
			}
		}

		private void value_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// The arrow keys repeat the button logic, so both paths round, clamp and raise the
			// same events.
			if (e.IsDown && e.Key == Key.Up)
			{
				if (Value < Maximum)
				{
					int rem = Value % Step;
					Value = Value - rem + Step;
					RaiseEvent(new RoutedEventArgs(IncreaseClickedEvent));
				}
			}
			else if (e.IsDown && e.Key == Key.Down)
			{
				if (Value > Minimum)
				{
					int rem = Value % Step;
					if (rem > 0)
					{
						Value = Value - rem;
					}
					else
					{
						Value = Value - Step;
					}
					RaiseEvent(new RoutedEventArgs(DecreaseClickedEvent));
				}
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Runs on Loaded so that ids set in XAML have already been applied before they are
			// copied onto the two buttons for UI automation.
			Increase.SetValue(AutomationProperties.AutomationIdProperty, IncreaseAutomationId);
			Decrease.SetValue(AutomationProperties.AutomationIdProperty, DecreaseAutomationId);
		}

		#region "Events Declarations"
		static readonly RoutedEvent ValueChangedEvent =
			EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(NumBox));

		static readonly RoutedEvent IncreaseClickedEvent =
			EventManager.RegisterRoutedEvent("IncreaseClicked", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(NumBox));

		static readonly RoutedEvent DecreaseClickedEvent =
			EventManager.RegisterRoutedEvent("DecreaseClicked", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(NumBox));
		#endregion
	}
}
