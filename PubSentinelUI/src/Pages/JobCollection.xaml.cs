/*
 * Shows the sentinel jobs of a background service as a sortable list, with a details pane that
 * shows the selected job either as a field grid or as its settings text. On load and then on each
 * interval tick, RefreshList fetches the jobs on a worker task and merges them into the page's
 * observable collection on the UI thread. Selection is mirrored into the application's
 * CurrentSentinelJob, which the edit, queue, results, delete, restart and status actions read.
 * Sorting keeps one current column header and its adorner in sync with the view's single sort
 * description.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using pellenix.publisher.sentinel.system;
using PubSentinelUI.Assets;
using PubSentinelUI.Helpers;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Pages {
	/// <summary>
	/// Interaction logic for JobCollection.xaml
	/// </summary>
	public partial class JobCollection {
		#region Properties
		/// <summary>
		/// Kept for the life of the page instance, so jobs merged in earlier loads are still
		/// present when the page is loaded again; it is the list view's ItemsSource.
		/// </summary>
		private readonly ObservableCollection<SentinelJobUI> m_sentinelCollection = new ObservableCollection<SentinelJobUI>();

		/// <summary>
		/// Holds the continuation task, not the fetch task, so it stays unfinished until the merge
		/// has run on the UI thread.
		/// </summary>
		protected Task m_updateTask;

		private GridViewColumnHeader m_curSortCol; //Determines what Column is currently being sorted.

		private SortAdorner m_curAdorner;

		private readonly Style m_level3SelectedStyle; // Style for selected items
		private readonly Style m_level3NormalStyle;   // Style for non selected items

		protected bool m_detailsInXml;
		#endregion

		#region Constructors

		public JobCollection() {
			InitializeComponent();

			m_level3SelectedStyle = (Style) FindResource("Level3NavigationSelected");
			m_level3NormalStyle = (Style) FindResource("Level3Navigation");

			m_sortName.Style = m_level3SelectedStyle;

			m_detailsXMLTextBox.Effect = null;

			// Must be captured here on the UI thread: RefreshList runs its merge continuation on
			// this scheduler so that it can touch controls and the bound collection.
			m_uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
			OrderIdx = 10;

		}

		#endregion

		#region Methods
		#region Private
		/// <summary>
		/// Retrieves the jobs from the service.
		/// </summary>
		private void RefreshList() {
			// Skips a new fetch while the previous fetch or merge is unfinished, so interval ticks
			// that come faster than the service answers don't stack up.
			if(m_updateTask != null) {
				//Testing if task is already running
				if(m_updateTask.Status == TaskStatus.Running
					|| m_updateTask.Status == TaskStatus.WaitingForChildrenToComplete
					|| m_updateTask.Status == TaskStatus.WaitingToRun
					|| m_updateTask.Status == TaskStatus.WaitingForActivation) {
					return;
				}
			}
            
			// The fetch runs on a pool thread and the merge runs on the UI scheduler. Example: the
			// service returns ids 1, 2 and 3 while the collection holds 1 and 2. Jobs 1 and 2 are
			// updated in place only if their details differ, and job 3 is appended. Jobs that the
			// service no longer returns stay in the list.
			m_updateTask = Task.Factory.StartNew(() => {
				ObservableCollection<SentinelJobUI> sentineljobs = GetSentinelJobs();
				return new {Results = sentineljobs};
			}).ContinueWith((t) => {
				if(m_updateText.IsVisible) m_updateText.Visibility = Visibility.Collapsed;
                
				// A null result leaves the list and the counter as they are.
				if(t.Result.Results == null) {
					return;
				}

				bool fJobFound;
				foreach(SentinelJobUI job in t.Result.Results) {
					fJobFound = false;
					foreach(SentinelJobUI existJob in m_sentinelCollection) {
						if(job.JobId == existJob.JobId) {
							//Only change the details if there has been an change this will stop high CPU usage.
							if(!job.CompareDetails(existJob)) existJob.SetData(job);
							fJobFound = true;
							break;
						}
					}
                    
					// Updating matched jobs in place rather than replacing them keeps the list
					// view's selection and bindings attached to the same objects.
					if(!fJobFound) m_sentinelCollection.Add(job);
				}

				UpdateSentinelCounter();
			}, CancellationToken.None, TaskContinuationOptions.None, m_uiTaskScheduler);
		}

		/// <summary>
		/// Reselects the item whose JobId matches the application's current job. Only items already
		/// in the collection can match, because the first fetch may not have merged yet.
		/// </summary>
		private void RestoreSelect() {
			foreach(SentinelJobUI sentJob in m_sentinelCollection) {
				if(sentJob.JobId == CurrentSentinelJob.JobId) m_jobListView.SelectedItem = sentJob;
			}
			UpdateDetails();
		}

		private void UpdateStatus() {
			// Shows the selected job's status and settings text, or blanks both when nothing is
			// selected.
			var job = (SentinelJobUI) m_jobListView.SelectedItem;
			if(job != null) {
				statusTextBlock.Text = job.JobStatus.ToString();
				m_detailsXMLTextBox.Text = job.SettingsString;
			}
			else {
				statusTextBlock.Text = String.Empty;
				m_detailsXMLTextBox.Text = String.Empty;
			}
		}

		private void UpdateDetails() {
			if(m_jobListView.SelectedItem != null) {
				var job = (SentinelJobUI) m_jobListView.SelectedItem;
				// Copies the shared current job's data onto the selected list item before binding
				// it, so both show the same values.
				if((m_application.CurrentSentinelJob != null)) {
					job.SetData(m_application.CurrentSentinelJob);
				}
				m_detailsXMLTextBox.Text = job.SettingsString;


				m_detailsGrid.DataContext = job;

				UpdateStatus();

				// m_detailsInXml picks which of the two panes is visible; with no selection both
				// are collapsed.
				if(m_detailsInXml) {
					m_detailsGrid.Visibility = Visibility.Collapsed;
					m_detailsXMLTextBox.Visibility = Visibility.Visible;
				}
				else {
					m_detailsGrid.Visibility = Visibility.Visible;
					m_detailsXMLTextBox.Visibility = Visibility.Collapsed;
				}
			}
			else {
				m_detailsXMLTextBox.Text = String.Empty;
				m_detailsXMLTextBox.Visibility = Visibility.Collapsed;
				m_detailsGrid.Visibility = Visibility.Collapsed;
			}
		}

		private void UpdateSentinelCounter() {
			// Argument order is count, "Sentinel" label, plural suffix, "by" label, then the
			// current sort column's header. The suffix is left out only when the list view holds
			// exactly one item.
			m_sortCriteriaJobs.Text = String.Format("{0} {1}{3} {4} {2}", m_sentinelCollection.Count,
			                                        Properties.Resources.JobCollection_applySort_Sentinel,
			                                        m_curSortCol.Content,
			                                        m_jobListView.Items.Count != 1 ? Properties.Resources.JobCollection_applySort_s : String.Empty, Properties.Resources.JobCollection_applySort_by
				);
		}
		#endregion
		#region Events
		private void SentinelUIPage_Loaded(object sender, RoutedEventArgs e) {

			if(m_curAdorner != null) {
				AdornerLayer oldLayer = AdornerLayer.GetAdornerLayer(m_curAdorner.AdornedElement);
				if(oldLayer != null) oldLayer.Remove(m_curAdorner);
			}
			// Seeding the adorner as Descending on the name column makes the following ApplySort
			// call flip it, so the page always opens sorted by name ascending.
			m_curSortCol = nameColumn;
			m_curAdorner = new SortAdorner(m_curSortCol, ListSortDirection.Descending);
			ApplySort(m_curSortCol);

			// The fetch is started before the collection is bound; its merge fills the bound
			// collection later on the UI thread.
			RefreshList();

			m_jobListView.ItemsSource = m_sentinelCollection;
			RestoreSelect();
			m_detailsXML.Style = m_level3NormalStyle;
			m_detailsList.Style = m_level3SelectedStyle;
			m_detailsInXml = false;

			// Each tick of the update timer calls RefreshList, which ignores the tick if a refresh
			// is still in progress.
			InitializeUpdates(m_application.SentinelInterval, (d, p) => {
				RefreshList();
			});
		}

		private void AddBtn_Click(object sender, RoutedEventArgs e) {
			// Clearing the current job before going to the edit page lets that page start a new
			// job instead of editing the selected one.
			m_application.CurrentSentinelJob = null;
			MainWindow.GoJobEditCommand.Execute(null, null);
		}


		private void DetailsXML_MouseUp(object sender, MouseButtonEventArgs e) {
			m_detailsXML.Style = m_level3SelectedStyle;
			m_detailsList.Style = m_level3NormalStyle;
			m_detailsInXml = true;
			UpdateDetails();
		}

		private void DetailsList_MouseUp(object sender, MouseButtonEventArgs e) {
			m_detailsXML.Style = m_level3NormalStyle;
			m_detailsList.Style = m_level3SelectedStyle;
			m_detailsInXml = false;
			UpdateDetails();
		}

		private void JobList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if(m_jobListView.SelectedItem == null) {
				m_application.CurrentSentinelJob = null;
			}
			else {
				var job = (SentinelJobUI) m_jobListView.SelectedItem;
				m_application.CurrentSentinelJob = job;
			}
			UpdateDetails();
		}

		private void JobCollection_OnUnloaded(object sender, RoutedEventArgs e) {
			// Stops the refresh timer while the page is not shown; SentinelUIPage_Loaded sets up
			// the updates again.
			RemoveValidationError(sender as DependencyObject);

			if(m_refreshTimer != null) {
				ResetUpdates();
			}
		}

		private void UpdatesBtn_Click(object sender, RoutedEventArgs e) {
			// The button text always names the action that the next click will take.
			if(Running) {
				PauseUpdates();
				m_updatesBtn.Content = Properties.Resources.Start_Updates;
			}
			else {
				StartUpdates();
				m_updatesBtn.Content = Properties.Resources.Pause_Updates;
			}
		}

		private void ItemDoubleClick(object sender, MouseButtonEventArgs mouseButtonEventArgs) {
			MainWindow.GoJobEditCommand.Execute(null, null);
		}

		private void Delete_Click(object sender, RoutedEventArgs e) {
			confirmControl.HasCheckBox = false;
			confirmControl.TitleMsg = "Delete";
			// The job name and the id come from the shared current job, which
			// JobList_SelectionChanged keeps equal to the selected item.
			confirmControl.Message = String.Format("{0} <{1}>?", Properties.Resources.JobCollection_delete_Click_Are_you_sure_to_delete_the_Sentinel,
			                                       m_application.CurrentSentinelJob.JobName);
			bool p = confirmControl.ShowHandlerDialog();
			if(!p) return;

			m_sentServiceManager.DeleteSentinelJob(m_application.CurrentSentinelJob.JobId);
			PingService(false);
			// Removing the item locally updates the list and counter at once, without waiting for
			// the next refresh.
			m_sentinelCollection.Remove((SentinelJobUI) m_jobListView.SelectedItem);
			UpdateSentinelCounter();
		}

		private void Edit_Click(object sender, RoutedEventArgs e) {
			MainWindow.GoJobEditCommand.Execute(null, null);
		}

		private void Queue_Click(object sender, RoutedEventArgs e) {
			MainWindow.GoQueuePerJobCommand.Execute(null, null);
		}

		private void Results_Click(object sender, RoutedEventArgs e) {
			MainWindow.GoResultPerJobCommand.Execute(null, null);
		}

		private void Restart_Click(object sender, RoutedEventArgs e) {
			confirmControl.HasCheckBox = true;
			// The check box starts checked, and its final state is passed to the service as the
			// second argument of RestartSentinelJob.
			confirmControl.IsChecked = true;
			confirmControl.TitleMsg = "Restart";
			confirmControl.CheckBoxLabel = "Queue Processed Files";
			confirmControl.Message = String.Format("{0} <{1}>?", Properties.Resources.JobCollection_Are_you_sure_to_restart_the_Sentinel,
			                                       m_application.CurrentSentinelJob.JobName);
			bool p = confirmControl.ShowHandlerDialog();
			if(!p) return;

			var sj = m_jobListView.SelectedItem as SentinelJobUI;
			if(sj == null) return;
			bool result = m_sentServiceManager.RestartSentinelJob(((SentinelJobUI) m_jobListView.SelectedItem).JobId, confirmControl.IsChecked);

			if(!result) {
				// The message is laid out as the failure text, a new line, the exception label and
				// a colon, then another new line and the manager's LastError.
				MessageBox.Show(String.Format("{1}{0}{2}:{0}{3}", Environment.NewLine, Properties.Resources.JobCollection_Sentinel_restart_failure,
				                              Properties.Resources.Exception_occurs, m_sentServiceManager.LastError),
				                Properties.Resources.JobEdit_Sentinel_Failure_caption, MessageBoxButton.OK, MessageBoxImage.Error);
			}
			else {
				// Both the list item and the shared current job are set to Waiting at once, so the
				// status shows the restart before the refresh below brings back the service's
				// value.
				sj.JobStatus = SentinelJobStatus.Waiting;
				m_application.CurrentSentinelJob.JobStatus = SentinelJobStatus.Waiting;
				// make available, for service to update
				UpdateStatus();
				PingService(false);
				RefreshList();
			}
		}

		private void StatusCheckBox_Click(object sender, RoutedEventArgs e) {
			var cb = sender as CheckBox;
			if(cb == null) return;
			var sj = (SentinelJobUI) m_jobListView.SelectedItem;
			if(sj == null) return;
			// update database, tell service to stop/start
			m_sentServiceManager.ChangeSentinelJobStatus(sj.JobId, sj.JobStatus);
			// now update UI
			sj.Settings.JobIsActive = sj.JobStatus == SentinelJobStatus.Undefined ||
			                          m_application.CurrentSentinelJob.JobStatus == SentinelJobStatus.Waiting ||
			                          m_application.CurrentSentinelJob.JobStatus == SentinelJobStatus.Processing;

			//Update inside MRU 
			m_sentServiceManager.UpdateSentinelJob(sj);
			m_application.CurrentSentinelJob = sj; // main window, since curjob is shared
			PingService(false);
			UpdateStatus();
		}
		#endregion
		#endregion
		#region Sorting

		/// <summary>
		/// Clicking the column that is already sorted flips its direction, and any other column
		/// starts ascending. Example: name ascending, then name again gives descending, then source
		/// gives ascending. The column's Tag is used as the property name of the only sort
		/// description.
		/// </summary>
		private void ApplySort(GridViewColumnHeader columnHeader) {
			//Must always call this method to ensure that adorner buttons always appear, even for initial configuration

			if(m_curSortCol != null) {
				AdornerLayer.GetAdornerLayer(m_curSortCol).Remove(m_curAdorner);

				m_jobListView.Items.SortDescriptions.Clear();
			}

			ListSortDirection newDir = ListSortDirection.Ascending;
			// Direction is compared against the current adorner, which carries the previous
			// direction.
			if(m_curSortCol == columnHeader && m_curAdorner.Direction == newDir)
				newDir = ListSortDirection.Descending;

			m_curSortCol = columnHeader;
			m_curAdorner = new SortAdorner(m_curSortCol, newDir);
			AdornerLayer.GetAdornerLayer(m_curSortCol).Add(m_curAdorner);

			m_jobListView.Items.SortDescriptions.Add(new SortDescription(m_curSortCol.Tag.ToString(), newDir));

			if(newDir == ListSortDirection.Ascending) {
				m_sortingOrderJobs.Content = Properties.Resources.JobCollection_applySort_A_Z;
			}
			else {
				m_sortingOrderJobs.Content = Properties.Resources.JobCollection_applySort_Z_A;
			}
			UpdateSentinelCounter();
		}

		/// <summary>
		/// Each of the four sort labels highlights itself, resets the other three and sorts by its
		/// column. Clicking the same label twice reverses the order.
		/// </summary>
		private void SortDestination_OnMouseUp(object sender, MouseButtonEventArgs e) {
			m_sortName.Style = m_level3NormalStyle;
			m_sortSource.Style = m_level3NormalStyle;
			m_sortDestination.Style = m_level3SelectedStyle;
			m_sortStatus.Style = m_level3NormalStyle;
			ApplySort(destinationColumn);
		}

		private void SortName_OnMousUp(object sender, MouseButtonEventArgs e) {
			m_sortName.Style = m_level3SelectedStyle;
			m_sortSource.Style = m_level3NormalStyle;
			m_sortDestination.Style = m_level3NormalStyle;
			m_sortStatus.Style = m_level3NormalStyle;
			ApplySort(nameColumn);
		}

		private void SortStatus_OnMouseUp(object sender, MouseButtonEventArgs e) {
			m_sortName.Style = m_level3NormalStyle;
			m_sortSource.Style = m_level3NormalStyle;
			m_sortDestination.Style = m_level3NormalStyle;
			m_sortStatus.Style = m_level3SelectedStyle;
			ApplySort(statusColumn);
		}

		private void SortSource_OnMouseUp(object sender, MouseButtonEventArgs e) {
			m_sortName.Style = m_level3NormalStyle;
			m_sortSource.Style = m_level3SelectedStyle;
			m_sortDestination.Style = m_level3NormalStyle;
			m_sortStatus.Style = m_level3NormalStyle;
			ApplySort(sourceColumn);
		}

		/// <summary>
		/// Reapplying the current column only flips its direction, because the column stays the
		/// same.
		/// </summary>
		private void SortOrder_OnMouseUp(object sender, MouseButtonEventArgs e) {
			ApplySort(m_curSortCol);
		}
		#endregion
	}
}
