/*
 * Code-behind for a 12-hour time entry control made of an hours box, a minutes box and an AM/PM
 * box. Typed input is limited to whole numbers and clamped to 12 hours and 59 minutes, and every
 * text change raises the bubbling ValueChanged event. Up/down buttons, arrow keys and the mouse
 * wheel all go through IncreaseValue or DecreaseValue. Those act on the box that last got focus,
 * which is recorded by name in m_currentField. DateTimeValue and TimeSpanValue read and write the
 * three boxes as one time by formatting and parsing text in the current culture.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Assets
{
    /// <summary>
    /// Interaction logic for TimePicker.xaml
    /// </summary>
    public partial class TimePicker
    {
        #region Constants and Statics

        private const int m_maxMinute = 59;
        private const int m_maxHour = 12;
        private const int m_minimum = 0;

        public event RoutedEventHandler ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>
        /// Bubble routing lets any ancestor element handle ValueChanged, not only the control
        /// itself.
        /// </summary>
        private static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", 
            RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (TimePicker));

        public DateTime? DateTimeValue
        {
            get
            {
                var hours = txtHours.Text;
                var mins = txtMinutes.Text;
                var ap = txtAmPm.Text;

                if (!String.IsNullOrWhiteSpace(hours) && !String.IsNullOrWhiteSpace(mins) && !String.IsNullOrWhiteSpace(ap))
                {
                    // Joins the boxes as hours:minutes AM/PM. For example "7", "05" and "PM" give
                    // "7:05 PM", which TryParse reads in the current culture as 19:05 on today's
                    // date. A blank box or an unparsable string yields null.
                    var combinedDateTime = String.Format("{0}:{1} {2}", txtHours.Text, txtMinutes.Text, txtAmPm.Text);

                    DateTime dateValue;
                    if (DateTime.TryParse(combinedDateTime, out dateValue))
                    {
                        return dateValue;
                    }
                }
                return null;
            }

            set
            {
                if (value != null)
                {
                    // ToShortTimeString follows the current culture. Only a three-part result such
                    // as "7:05 PM" fills the boxes; a 24-hour form like "19:05" splits into two
                    // parts and leaves them unchanged. A null value is ignored.
                    var parts = value.Value.ToShortTimeString().Split(':', ' ');
                    if (parts.Length == 3)
                    {
                        txtHours.Text = parts[0];
                        txtMinutes.Text = parts[1];
                        txtAmPm.Text = parts[2];
                    }   
                }
            }
        }

        public TimeSpan? TimeSpanValue
        {
            get
            {
                var dateValues = DateTimeValue;
                // Only the time of day is kept; the date that the parse supplies is dropped.
                return dateValues == null ? (TimeSpan?)null : new TimeSpan(dateValues.Value.TimeOfDay.Ticks);
            }
            
            set
            {
                // The ticks become a time on 1 January of year 1, and the DateTimeValue setter
                // keeps only its time of day. A null value leaves the boxes as they are.
                if (value != null) 
                    DateTimeValue = new DateTime(value.Value.Ticks);
            }
        }

        /// <summary>
        /// Minute increment used by ChangeMinutes. The metadata default is 0, and the constructor
        /// sets it to 1.
        /// </summary>
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register("Step", typeof(int), typeof(TimePicker), new UIPropertyMetadata(0));
        public int Step { get { return (int)GetValue(StepProperty); } set { SetValue(StepProperty, value); }}

        #endregion
        
        private readonly Regex m_numMatch = new Regex("^-?\\d+$");
        private string m_currentField = string.Empty;

        #region Constructors
        public TimePicker()
        {
            InitializeComponent();
            // Up/down input acts on the hours box until another box gets focus.
            m_currentField = txtHours.Name;
            TimeSpanValue = DateTime.Now.TimeOfDay;
            Step = 1;
        }

        #endregion

        #region UIEvents
        #region LocationEvents

        /// <summary>
        /// Checks the text as it would be after inserting the typed characters at the caret. For
        /// example "1" plus a typed "a" gives "1a", which fails the integer pattern, so the input
        /// is swallowed.
        /// </summary>
        private void value_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textBox = (TextBox)sender;
            string fullText = textBox.Text.Insert(textBox.CaretIndex, e.Text);
            e.Handled = !m_numMatch.IsMatch(fullText);
        }

        private void value_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textbox = (TextBox)sender;

            // Text that is not a whole number, such as the empty string left after deleting
            // everything, is replaced: hours with "1" and minutes with "0".
            if (!m_numMatch.IsMatch(textbox.Text))
                ResetText(textbox);

            int value;
            Int32.TryParse(textbox.Text, out value);

            // Values above the limit are clamped, so typing "15" in hours becomes "12". That
            // assignment raises TextChanged again, and the second pass finds the value in range.
            // The null checks skip a box that is not yet assigned.
            if (txtHours != null && txtHours.Name.Equals(textbox.Name) && value > m_maxHour)
            {
                txtHours.Text = m_maxHour.ToString();
            }

            if (txtMinutes != null && txtMinutes.Name.Equals(textbox.Name) && value > m_maxMinute)
            {
                txtMinutes.Text = m_maxMinute.ToString();
            }

            // Also raised for the nested changes that resetting or clamping causes.
            RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            DecreaseValue();
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            IncreaseValue();
        }

        private void txtAmPm_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the input handled keeps the typed character out of the box, so any key just
            // flips between AM and PM.
            e.Handled = true;
            ToggleAmPm();
        }

        private void txt_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                    IncreaseValue();
                    break;
                case Key.Down:
                    DecreaseValue();
                    break;
            }
        }

        private void txt_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A zero delta counts as downward.
            if (e.Delta > 0)
            {
                IncreaseValue();
            }
            else
            {
                DecreaseValue();
            }
        }
        #endregion

        #endregion
        
        private void ChangeHours(bool isUp)
        {
            //update hours - 1-12
            int hours;

            // Hours wrap 12→1 going up and 1→12 going down, and AM/PM toggles when passing
            // between 11 and 12; an empty field counts as 0, so Up gives 1.
            if (!Int32.TryParse(txtHours.Text, out hours)) hours = 0;

            if (isUp)
            {
                hours++;
                // Starting at 11, Up gives 12 and toggles AM/PM. Starting at 12, Up gives 13,
                // which wraps to 1 without a toggle.
                if (hours == m_maxHour) ToggleAmPm();
                if (hours == 13)
                {
                    hours = 1;
                }
            }
            else
            {
                hours--;
                if (hours == m_maxHour - 1) ToggleAmPm();
                if (hours == 0)
                {
                    hours = m_maxHour;
                }
            }

            txtHours.Text = Convert.ToString(hours);
        }

        private void ChangeMinutes(bool isUp)
        {
            //update minutes - 0-59
            int minutes;
            if (!Int32.TryParse(txtMinutes.Text, out minutes)) minutes = 0;

            // j is how far the value sits above the previous multiple of Step, so steps snap to
            // that grid. With Step 5 and minutes 7, j is 2: Up gives 10 and Down gives 5. From 10,
            // j is 0 and Down gives 5.
            var j = (minutes % Step);

            if (isUp)
            {
                minutes = (minutes - j) + Step;

                // Wrapping changes only the minutes: 55 Up with Step 5 gives 0 and leaves hours
                // alone. Likewise 0 Down with Step 5 gives 55.
                if (minutes >= 60)
                {
                    minutes = 0;
                }
            }
            else
            {
                if (j > 0)
                    minutes -= j;
                else minutes -= Step;

                if (minutes < 0)
                {
                    minutes = (60 - Step);
                }
            }

            string newMinutes = Convert.ToString(minutes);

            // Pads to two digits, so 5 shows as "05".
            if (minutes < 10)
            {
                newMinutes = "0" + Convert.ToString(minutes);
            }

            txtMinutes.Text = newMinutes;
        }

        /// <summary>
        /// Any text other than the AM resource string, including an empty box, becomes AM.
        /// </summary>
        private void ToggleAmPm()
        {
            //toggle the Ap/Pm
            txtAmPm.Text = txtAmPm.Text.Equals(Properties.Resources.TimePicker_AM) ? Properties.Resources.TimePicker_PM : Properties.Resources.TimePicker_AM;
        }

        private void timeField_GotFocus(object sender, RoutedEventArgs e) 
        {
            //selects text so that it's easier to keep clicking up/down for the
            //text without clicking it
            var box = sender as TextBox;

            if (box != null)
            {
                // Remembering the focused box by name is what lets the buttons, arrow keys and
                // wheel act on it.
                m_currentField = box.Name;
                box.SelectAll();
            }
        }

        private void ResetText(TextBox textbox)
        {
            // The AM/PM box, or any other box, is left unchanged.
            if (txtHours.Name.Equals(textbox.Name)) textbox.Text = "1";
            else if (txtMinutes.Name.Equals(textbox.Name)) textbox.Text = m_minimum.ToString();
        }

        /// <summary>
        /// Dispatches on m_currentField; for the AM/PM box, both directions toggle.
        /// </summary>
        private void IncreaseValue()
        {
            if (txtHours.Name.Equals(m_currentField))
            {
                ChangeHours(true);
            }
            else if (txtMinutes.Name.Equals(m_currentField))
            {
                ChangeMinutes(true);
            }
            else if (txtAmPm.Name.Equals(m_currentField))
            {
                ToggleAmPm();
            }
        }
        private void DecreaseValue()
        {
            if (txtHours.Name.Equals(m_currentField))
            {
                ChangeHours(false);
            }
            else if (txtMinutes.Name.Equals(m_currentField))
            {
                ChangeMinutes(false);
            }
            else if (txtAmPm.Name.Equals(m_currentField))
            {
                ToggleAmPm();
            }
        }
    }
}
