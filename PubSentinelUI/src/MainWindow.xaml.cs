/*
 * Shows pages in one frame and keeps the navigation bar in step with them. Every click handler and
 * command calls ShowPage with a section and a newly built page; ShowPage records the section,
 * restyles the four section entries and the two sub entries, then navigates the frame. m_section
 * is the only state shared between calls, and the sub entry handlers read it to pick a page. No
 * page instance is reused. On load the command bindings are copied to the host window, and the
 * home page is shown if the frame is empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PubSentinelUI.Assets;
using PubSentinelUI.Pages;

namespace PubSentinelUI
{
    /// <summary>
    /// Navigation host of the main window: the sections Home, Sentinels (job collection, job edit),
    /// Queues (global, per job) and Results (all, per job), shown in one frame. Pages move to
    /// another page through the four static routed commands.
    /// </summary>
    public partial class MainWindow : UserControl
    {
        /// <summary>
        /// Each handler builds its page with no arguments and ignores any command parameter, so a
        /// command does not pass which job a page shows.
        /// </summary>
        public static readonly RoutedUICommand GoJobEditCommand = new RoutedUICommand("Edit job", "GoJobEdit", typeof(MainWindow));
        public static readonly RoutedUICommand GoQueuePerJobCommand = new RoutedUICommand("Job queue", "GoQueuePerJob", typeof(MainWindow));
        public static readonly RoutedUICommand GoResultPerJobCommand = new RoutedUICommand("Job results", "GoResultPerJob", typeof(MainWindow));
        public static readonly RoutedUICommand GoJobCollectionCommand = new RoutedUICommand("Job collection", "GoJobCollection", typeof(MainWindow));

        private enum Section { Home, Sentinels, Queues, Results }

        /// <summary>
        /// Set only by ShowPage; it is Home, the enum's default, before the first page is shown.
        /// </summary>
        private Section m_section;

        public MainWindow()
        {
            InitializeComponent();

            // JobEdit and JobCollection both belong to Sentinels, so these two pages show the same
            // sub entries and differ only in which one is selected.
            CommandBindings.Add(new CommandBinding(GoJobEditCommand, (s, e) => ShowPage(Section.Sentinels, new JobEdit())));
            CommandBindings.Add(new CommandBinding(GoQueuePerJobCommand, (s, e) => ShowPage(Section.Queues, new JobQueue())));
            CommandBindings.Add(new CommandBinding(GoResultPerJobCommand, (s, e) => ShowPage(Section.Results, new JobResults())));
            CommandBindings.Add(new CommandBinding(GoJobCollectionCommand, (s, e) => ShowPage(Section.Sentinels, new JobCollection())));

            // The labels are looked up in the resources, so they follow the resource culture.
            m_homeNav.Content = Properties.Resources.MainWindow_Home;
            m_sentinelsNav.Content = Properties.Resources.MainWindow_Sentinels;
            m_queuesNav.Content = Properties.Resources.MainWindow_Queues;
            m_resultsNav.Content = Properties.Resources.MainWindow_Results;

            // Bindings on the window and the first page wait for Loaded, because before it the
            // control is not yet in a window.
            Loaded += MainWindow_Loaded;
        }

        /// <summary>
        /// The pages run the commands without a target, so they start at the focused element;
        /// the window gets the same bindings so a command is handled wherever the focus is.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            // Loaded can fire more than once, for instance when the control is removed and added
            // again; checking for the first binding stops the set from being added twice.
            if (window != null && !window.CommandBindings.Contains(CommandBindings[0]))
            {
                foreach (CommandBinding binding in CommandBindings)
                    window.CommandBindings.Add(binding);
            }
            // Only an empty frame gets the home page, so a repeated Loaded keeps the page in view.
            if (m_contentFrame.Content == null)
                ShowPage(Section.Home, new Home());
        }

        private void ShowPage(Section section, SentinelUIPage page)
        {
            // Recorded before UpdateNavigation, which reads it.
            m_section = section;
            UpdateNavigation(page);
            m_contentFrame.NavigateToAnimated(page);
        }

        private void UpdateNavigation(SentinelUIPage page)
        {
            // The current section is shown at full opacity; the other three are dimmed to 0.6.
            m_homeNav.Opacity = m_section == Section.Home ? 1.0 : 0.6;
            m_sentinelsNav.Opacity = m_section == Section.Sentinels ? 1.0 : 0.6;
            m_queuesNav.Opacity = m_section == Section.Queues ? 1.0 : 0.6;
            m_resultsNav.Opacity = m_section == Section.Results ? 1.0 : 0.6;

            string first = null, second = null;
            switch (m_section)
            {
                case Section.Home:
                    first = Properties.Resources.MainWindow_status_dashboard;
                    break;
                case Section.Sentinels:
                    first = Properties.Resources.MainWindow_collection;
                    second = Properties.Resources.MainWindow_edit;
                    break;
                case Section.Queues:
                    first = Properties.Resources.MainWindow_global;
                    second = Properties.Resources.MainWindow_job;
                    break;
                case Section.Results:
                    first = Properties.Resources.MainWindow_all;
                    second = Properties.Resources.MainWindow_job;
                    break;
            }
            m_firstSubNav.Content = first;
            m_secondSubNav.Content = second;
            // Collapsed rather than hidden, so Home's bar takes no room for the missing second
            // entry.
            m_secondSubNav.Visibility = second == null ? Visibility.Collapsed : Visibility.Visible;
            // The page's own entry (the second one for edit / per job pages) is shown selected.
            bool secondSelected = page is JobEdit || page is JobQueue || page is JobResults;
            m_firstSubNav.Opacity = secondSelected ? 0.6 : 1.0;
            m_secondSubNav.Opacity = secondSelected ? 1.0 : 0.6;
        }

        private void HomeNav_Click(object sender, MouseButtonEventArgs e)
        {
            ShowPage(Section.Home, new Home());
        }

        /// <summary>
        /// Each section entry opens its section's first page, the same page FirstSubNav_Click
        /// builds for that section.
        /// </summary>
        private void SentinelsNav_Click(object sender, MouseButtonEventArgs e)
        {
            ShowPage(Section.Sentinels, new JobCollection());
        }

        private void QueuesNav_Click(object sender, MouseButtonEventArgs e)
        {
            ShowPage(Section.Queues, new GlobalQueue());
        }

        private void ResultsNav_Click(object sender, MouseButtonEventArgs e)
        {
            ShowPage(Section.Results, new AllResults());
        }

        private void FirstSubNav_Click(object sender, MouseButtonEventArgs e)
        {
            switch (m_section)
            {
                // Home has only this entry, and clicking it builds a new Home page.
                case Section.Home: ShowPage(Section.Home, new Home()); break;
                case Section.Sentinels: ShowPage(Section.Sentinels, new JobCollection()); break;
                case Section.Queues: ShowPage(Section.Queues, new GlobalQueue()); break;
                case Section.Results: ShowPage(Section.Results, new AllResults()); break;
            }
        }

        private void SecondSubNav_Click(object sender, MouseButtonEventArgs e)
        {
            // Home has no case here; its second entry is collapsed, so in Home this handler does
            // nothing.
            switch (m_section)
            {
                case Section.Sentinels: ShowPage(Section.Sentinels, new JobEdit()); break;
                case Section.Queues: ShowPage(Section.Queues, new JobQueue()); break;
                case Section.Results: ShowPage(Section.Results, new JobResults()); break;
            }
        }
    }
}
