/*
 * Code-behind for a page that edits one PubActSettings object: email notification fields plus pre-
 * and post-publishing action lists with their options. The constructor makes the settings the page
 * DataContext, sets up the email validation rules and shows the email tab; the three tab handlers
 * set m_selectedPanel, and UpdateTabsStyles shows the matching panel. Text and checkbox handlers
 * copy input into EmailData and push bindings so the validation rules run again, while selecting
 * an action fills its option panel with data built by TypeHelper. m_isInitialize must stay true
 * for the whole constructor, because TextBox_TextChanged skips binding updates while it is set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PubSentinelUI.Helpers;
using PubSentinelUI.Properties;
using System.Windows.Forms;
using Binding = System.Windows.Data.Binding;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using ListBox = System.Windows.Controls.ListBox;
using TextBox = System.Windows.Controls.TextBox;

namespace PubSentinelUI.Pages
{
    public partial class JobPubAction
    {
        /// <summary>
        /// The settings being edited; it is the page DataContext, so both the bindings and the
        /// handlers below write into this same object.
        /// </summary>
        private PubActSettings m_pageSettings;
        private Style m_tabNormalStyle;
        private Style m_tabSelectedStyle;

        /// <summary>
        /// True only while the constructor runs; TextBox_TextChanged reads it to avoid pushing text
        /// that InitializeComponent sets back into the bindings.
        /// </summary>
        private bool m_isInitialize;
        /// <summary>
        /// Caret index in messageEmail saved when the box loses focus; MacroButton_Click inserts at
        /// this position because clicking a button takes focus away from the message box.
        /// </summary>
        private int m_currentMessagePos;

        /// <summary>
        /// Starts at EMail, the first enum member, so the email panel is the one shown when the
        /// page opens.
        /// </summary>
        private ActionPanelType m_selectedPanel;

        #region Properties
        /// <summary>
        /// Property allows to manipulate with PageSettings
        /// </summary>
        public PubActSettings PageSettings
        {
            get { return m_pageSettings; }
            set
            {
                // Only the field is replaced; the DataContext set in the constructor keeps
                // pointing at the object passed in there.
                m_pageSettings = value;
            }
        }

	    #endregion

        #region Constructor

        /// <summary>
        /// Main constructor for pubAction page.
        /// </summary>
        /// <param name="pubActSettings">Action Setting.</param>
        /// <param name="helpControl">Help Control.</param>
        public JobPubAction(PubActSettings pubActSettings, bool isUpdate, IHelpControl helpControl) : base(helpControl)
        {
            // Set before InitializeComponent so TextChanged events raised while the XAML loads
            // don't call UpdateSource.
            m_isInitialize = true;
            // A null argument gives a fresh default settings object; either way IsApplied is
            // forced to true.
            m_pageSettings = pubActSettings ?? new PubActSettings();
            m_pageSettings.IsApplied = true;
            InitializeComponent();

            //set pageSettings to datacontext for bindings
            DataContext = m_pageSettings;
            // Clears the inherited page DataContext on both option panels; they get the selected
            // ActionData in the selection handlers instead.
            m_actPostOptionPanel.DataContext = null;
            m_actPreOptionPanel.DataContext = null;
            // At construction the rules run only when editing an existing job; JobPubAction_Loaded
            // re-evaluates them with isUpdate true.
            InitValidationRules(isUpdate);
            m_tabNormalStyle = (Style)FindResource("Level4Navigation");
            m_tabSelectedStyle = (Style)FindResource("Level4NavigationSelected");
            UpdateTabsStyles();
            m_isInitialize = false;

        }

        private void InitValidationRules(bool isUpdate)
        {
            // Both rules share one condition: email must be enabled and the page must be in update
            // mode.
            emailFromValidationRule.IsEnabled = m_pageSettings.EmailData.IsEnabled && isUpdate;
            emailToValidationRule.IsEnabled = m_pageSettings.EmailData.IsEnabled && isUpdate;
        }

        private void JobPubAction_Loaded(object sender, RoutedEventArgs e)
        {
            // Passing true means that once the page is loaded, the rules depend only on
            // EmailData.IsEnabled, whatever flag the constructor got.
            InitValidationRules(true);
            UpdateOptionsHeight();
        }


        /// <summary>
        /// Updates buttons styles for chosen tab.
        /// </summary>
        private void UpdateTabsStyles()
        {
            // Every tab and panel is reset first, so after the switch exactly one tab has the
            // selected style and one panel is visible.
            m_emailTab.Style = m_tabNormalStyle;
            m_prePublishingTab.Style = m_tabNormalStyle;
            m_postPublishingTab.Style = m_tabNormalStyle;

            m_emailPanel.Visibility = Visibility.Collapsed;
            m_postActionPanel.Visibility = Visibility.Collapsed;
            m_preActionPanel.Visibility = Visibility.Collapsed;

            switch (m_selectedPanel)
            {
                case ActionPanelType.EMail:
                    m_emailTab.Style = m_tabSelectedStyle;
                    m_emailPanel.Visibility = Visibility.Visible;
                    break;
                case ActionPanelType.PrePublishing:
                    m_preActionPanel.Visibility = Visibility.Visible;
                    m_prePublishingTab.Style = m_tabSelectedStyle;
                    break;
                case ActionPanelType.PostPublishing:
                    m_postActionPanel.Visibility = Visibility.Visible;
                    m_postPublishingTab.Style = m_tabSelectedStyle;
                    break;
            }
        }


        /// <summary>
        /// Event handler for MouseDown on Email Tab. Changes panels and updates their style.
        /// </summary>
        /// <param name="sender">Object source.</param>
        /// <param name="e">Arguments of a MouseEvent.</param>
        private void EmailTab_Click(object sender, MouseButtonEventArgs e)
        {
            m_selectedPanel = ActionPanelType.EMail;
            UpdateTabsStyles();
        }

        /// <summary>
        /// Event handler for MouseDown on Pre-Action Tab. Changes panels and updates their style.
        /// </summary>
        /// <param name="sender">Object source.</param>
        /// <param name="e">Arguments of a MouseEvent.</param>
        private void PreActionTab_Click(object sender, MouseButtonEventArgs e)
        {
            m_selectedPanel = ActionPanelType.PrePublishing;
            UpdateTabsStyles();
        }

        /// <summary>
        /// Event handler for MouseDown on Post-Action Tab. Changes panels and updates their style.
        /// </summary>
        /// <param name="sender">Object source.</param>
        /// <param name="e">Arguments of a MouseEvent.</param>
        private void PostActionTab_Click(object sender, MouseButtonEventArgs e)
        {
            m_selectedPanel = ActionPanelType.PostPublishing;
            UpdateTabsStyles();
        }

        /// <summary>
        /// Email being switched on or off changes whether the rules apply, so validation is rerun.
        /// </summary>
        private void EmailSupportCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            CallEmailValidation();
        }

        private void EmailFromTextBox_OnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            // The model is updated before validation because CallEmailValidation reads From and To
            // from EmailData, not from the text boxes.
            m_pageSettings.EmailData.From = emailFromTextBox.Text;
            CallEmailValidation();
        }


        private void EmailToTextBox_OnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            m_pageSettings.EmailData.To = emailToTextBox.Text;
            CallEmailValidation();
        }

        /// <summary>
        /// A rule is enabled only when email is on and its field is non-empty, so an empty From or
        /// To is never flagged; UpdateSource then makes the bindings validate again with the new
        /// rule states.
        /// </summary>
        private void CallEmailValidation()
        {
            if (m_pageSettings.EmailData.IsEnabled)
            {
                emailFromValidationRule.IsEnabled = !string.IsNullOrEmpty(m_pageSettings.EmailData.From);
                emailToValidationRule.IsEnabled = !string.IsNullOrEmpty(m_pageSettings.EmailData.To);
            }
            else
            {
                emailFromValidationRule.IsEnabled = false;
                emailToValidationRule.IsEnabled = false;
            }
            emailFromTextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            emailToTextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// Inserts the clicked button's Tag text at the saved caret position. With text "Hello
        /// world", a saved position of 6 and a six-character tag, the result is "Hello " + tag +
        /// "world" and the caret moves to 12. When text is selected, SelectionLength characters are
        /// removed starting at the saved position, not at SelectionStart.
        /// </summary>
        private void MacroButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                messageEmail.Focus();

                bool isSelection = messageEmail.SelectionLength > 0;
                string event_text = isSelection
                    ? messageEmail.Text.Remove(m_currentMessagePos, messageEmail.SelectionLength)
                    : messageEmail.Text;

                messageEmail.Text = event_text.Insert(m_currentMessagePos, button.Tag.ToString());
                messageEmail.CaretIndex = m_currentMessagePos + button.Tag.ToString().Length;
                // Stores the new caret so repeated clicks append macros one after another.
                m_currentMessagePos = messageEmail.CaretIndex;
            }
        }

        /// <summary>
        /// Records the caret when focus moves away, which is the position MacroButton_Click will
        /// use next; marking the event handled stops it from bubbling further.
        /// </summary>
        private void messageEmail_LostFocus(object sender, RoutedEventArgs e)
        {
            m_currentMessagePos = messageEmail.CaretIndex;
            e.Handled = true;
        }

        private void messageEmail_TextChanged(object sender, TextChangedEventArgs e)
        {
            m_pageSettings.EmailData.Message = messageEmail.Text;
        }

        /// <summary>
        /// Any selection is cleared immediately, so the list that raises this event never keeps
        /// selected items.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (((ListBox)sender).SelectedItems.Count > 0)
            {
                ((ListBox)sender).UnselectAll();
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The selected ActionData becomes the option panel's DataContext, and its options list is
        /// rebuilt through TypeHelper from ActionOptionsList; with no selection, the panel is
        /// hidden and the empty-state text is shown instead.
        /// </summary>
        private void PreAction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listPreActions.SelectedValue != null)
            {
                m_actPreOptionPanel.DataContext = listPreActions.SelectedValue;
                m_actPreOptionPanel.Visibility = Visibility.Visible;
                listPreOptions.DataContext = TypeHelper.GetDependencyActionData(((ActionData)listPreActions.SelectedValue).ActionOptionsList);
                prePanelEmptyText.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_actPreOptionPanel.DataContext = null;
                m_actPreOptionPanel.Visibility = Visibility.Collapsed;
                prePanelEmptyText.Visibility = Visibility.Visible;
            }
        }

	    /// <summary>
	    /// Rebuilds the options list only when Reset returns true; assigning a new DataContext
	    /// makes the list show the reset values.
	    /// </summary>
	    private void Reset_Pre_Defaults(object sender, RoutedEventArgs e)
	    {
          if ((listPreActions.SelectedValue!=null) && ((ActionData)listPreActions.SelectedValue).Reset())
          {
              listPreOptions.DataContext = TypeHelper.GetDependencyActionData(((ActionData)listPreActions.SelectedValue).ActionOptionsList);
          } 
        }

		private void Reset_Post_Defaults(object sender, RoutedEventArgs e)
		{
			if ((listPostActions.SelectedValue != null) && ((ActionData)listPostActions.SelectedValue).Reset())
			{
				listPostOptions.DataContext = TypeHelper.GetDependencyActionData(((ActionData)listPostActions.SelectedValue).ActionOptionsList);
			}
		}

        /// <summary>
        /// Mirrors PreAction_SelectionChanged for the post-publishing list and its own panel and
        /// empty-state text.
        /// </summary>
        private void PostAction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listPostActions.SelectedValue != null)
            {
                m_actPostOptionPanel.DataContext = listPostActions.SelectedValue;
                m_actPostOptionPanel.Visibility = Visibility.Visible;
                listPostOptions.DataContext = TypeHelper.GetDependencyActionData(((ActionData)listPostActions.SelectedValue).ActionOptionsList);
                postPanelEmptyText.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_actPostOptionPanel.DataContext = null;
                m_actPostOptionPanel.Visibility = Visibility.Collapsed;
                postPanelEmptyText.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// With main window height H, availHeight is (H+300)/2, so each list gets (H-300)/2 and
        /// each options area 80 less. For H = 900 that gives 600, so the lists get 300 and the
        /// options areas 220. List heights are positive only above H = 300, and options heights
        /// only above H = 460.
        /// </summary>
        private void UpdateOptionsHeight()
        {
            var availHeight = (m_application.MainWindow.ActualHeight + 300) / 2;
            listPreActions.Height = m_application.MainWindow.ActualHeight - availHeight;
            preActionOptions.Height = m_application.MainWindow.ActualHeight - availHeight - 80;
            listPostActions.Height = m_application.MainWindow.ActualHeight - availHeight;
            postActionOptions.Height = m_application.MainWindow.ActualHeight - availHeight - 80;
        }

        /// <summary>
        /// Finds the TextBox named "inputEdit" inside the nearest parent Grid of the clicked
        /// button, so each browse button fills the text box that shares its grid. The dialog opens
        /// at the current text, and on OK the chosen path is written and the binding pushed
        /// explicitly.
        /// </summary>
        private void FolderBtnClick(object sender, RoutedEventArgs e)
        {
            
            var btn = sender as Button;

            if (btn == null)
            {
                return;
            }

            var btn_parentGrid = UIHelper.FindParent<Grid>(btn);
            var t_inputEdit = UIHelper.FindChild<TextBox>(btn_parentGrid, "inputEdit");

            var folderBrowserDialog = new FolderBrowserDialog
                                          {
              
	                                          RootFolder = Environment.SpecialFolder.Desktop, 
	                                          SelectedPath = t_inputEdit.Text, 
	                                          Description = Properties.Resources.JobPubAction_FolderBtnClick_Select_Folder, 
	                                          ShowNewFolderButton = true
                                          };

            DialogResult result = folderBrowserDialog.ShowDialog();
            if(result == DialogResult.OK)
            {
                t_inputEdit.Text = folderBrowserDialog.SelectedPath;
                t_inputEdit.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        /// <summary>
        /// Same lookup as FolderBtnClick; the text box's current text is used as the dialog's
        /// initial directory, and on OK the selected file name replaces it and is pushed to the
        /// source.
        /// </summary>
        private void FileBtnClick(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;

            if (btn == null)
            {
                return;
            }

            var btn_parentGrid = UIHelper.FindParent<Grid>(btn);
            var t_inputEdit = UIHelper.FindChild<TextBox>(btn_parentGrid, "inputEdit");

            var openFileDialog = new OpenFileDialog
                                 {
                                     InitialDirectory = t_inputEdit.Text,
                                     Title = Properties.Resources.JobPubAction_FileBtnClick_Select_File
                                 };

            DialogResult result = openFileDialog.ShowDialog();
            if(result == DialogResult.OK)
            {
                t_inputEdit.Text = openFileDialog.FileName;
                t_inputEdit.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        /// <summary>
        /// Pushes every edit to the bound source at once rather than waiting for focus loss; this
        /// is skipped during construction via m_isInitialize.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_isInitialize) return;

            var tBox = sender as TextBox;
            if (tBox != null) tBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        #endregion

        /// <summary>
        /// Types of panels on this page.
        /// </summary>
        private enum ActionPanelType
        {
            EMail,
            PrePublishing,
            PostPublishing
        }

        /// <summary>
        /// Recomputes the list and option heights whenever the page is resized, using the same
        /// formula as on load.
        /// </summary>
        private void SentinelUIPage_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateOptionsHeight();
        }
    }
}
