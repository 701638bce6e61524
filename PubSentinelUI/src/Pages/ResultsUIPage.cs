/*
 * Base page that keeps a WPF panel filled with the most recent published results and lets the user
 * publish the selected one. InitializeResultInfrastructure wires up the panel, a "get more"
 * button, the UI task scheduler and the queue, and hands readMostRecentResults to
 * InitializeUpdates as its handler. Each read runs ReadResults on a background task, then passes
 * the list to updateResultsPanel on the UI scheduler. That method rebuilds the widgets only when
 * the top result changed or m_forceDataRefresh is set. Filter, job, button and publish actions
 * mostly just set m_forceDataRefresh and leave the rebuild to the next read, and subclasses react
 * through the virtual On* hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using pellenix.publisher.sentinel.system;
using System.Windows.Controls;
using PubSentinelUI.Pages;
using System.Windows;
using pellenix.publisher.service;
using System.IO;

namespace PubSentinelUI.Pages
{
   public class ResultsUIPage : SentinelUIPage
    {
       /// <summary>
       /// Queue that PublishSelected submits publishing requests to; it is created in
       /// InitializeResultInfrastructure, so PublishSelected must not run before that call.
       /// </summary>
       protected QueueManager m_queue;
       protected Style m_level3SelectedStyle;
       protected Style m_level3NormalStyle;
       /// <summary>
       /// Currently selected widget. PublishSelected removes it from the panel but leaves this
       /// field pointing at it.
       /// </summary>
       protected PublishingResultWidget m_previousSelectedItem;
       /// <summary>
       /// Last read task; readMostRecentResults checks its status so that reads never overlap.
       /// </summary>
       protected Task m_updateDataTask = null;
       /// <summary>
       /// Cached list from the last accepted read. updateResultsPanel compares its first entry with
       /// each new read to decide whether to rebuild.
       /// </summary>
       protected List<PublishedResult> m_mostRecentResultToDisplay;
       /// <summary>
       /// Set when the cache is replaced and cleared after the widgets are rebuilt, so an unchanged
       /// read does not redraw the panel.
       /// </summary>
       protected bool m_newDataAvailable;
       protected StackPanel m_resultTarget;
       protected bool m_animateFirstEntry;
       /// <summary>
       /// Starts true so that the first read always rebuilds the panel. It is reset to false once a
       /// new list has been accepted into the cache.
       /// </summary>
       protected bool m_forceDataRefresh = true;
       /// <summary>
       /// Upper bound passed to ReadResults and on the number of widgets shown. Each "more" click
       /// adds 10, so 20 becomes 30.
       /// </summary>
       protected int m_resultCount = 20;

       protected Button m_moreDataBt = new Button();
       protected ResultFilter m_resultFilter = ResultFilter.None;
       protected long m_sentinelJobId = -1;

       public ResultsUIPage()
        {
            OrderIdx = 30;
        }

      /// <summary>
      /// Must run on the UI thread: TaskScheduler.FromCurrentSynchronizationContext captures the
      /// calling thread's context, and every continuation later uses it to touch the panel.
      /// </summary>
      protected void InitializeResultInfrastructure(StackPanel resultTarget)
      {
         m_resultTarget = resultTarget;

         m_moreDataBt.Content = Properties.Resources.ResultsUIPage_Get_more_result;
         m_moreDataBt.Width = 150;
         m_moreDataBt.Margin = new Thickness(20);
         m_moreDataBt.Click += m_moreDataBt_Click;

         m_level3SelectedStyle = FindResource("Level3NavigationSelected") as Style;
         m_level3NormalStyle = FindResource("Level3Navigation") as Style;

         m_uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

         m_queue = new QueueManager(QueueConnectionString);


         // The handler ignores its arguments and just triggers a read; overlapping triggers are
         // dropped inside readMostRecentResults.
         InitializeUpdates(m_application.ResultInterval, (d, e) =>
            {
               readMostRecentResults();
            });
      }

       /// <summary>
       /// Does not read data itself. It raises the limit and forces the next scheduled read to
       /// rebuild even if the top result is unchanged. The button stays disabled until a rebuild
       /// re-enables it.
       /// </summary>
       protected void m_moreDataBt_Click(object sender, RoutedEventArgs e)
       {
           m_resultCount += 10;
           m_moreDataBt.IsEnabled = false;
           m_forceDataRefresh = true;
           m_animateFirstEntry = false;

       }

       protected void readMostRecentResults()
       {
           // A read that is still queued or running makes this call a no-op, so slow reads are
           // skipped rather than stacked up.
           if (m_updateDataTask != null)
           {
               if (m_updateDataTask.Status == TaskStatus.Running ||
                  m_updateDataTask.Status == TaskStatus.WaitingForChildrenToComplete ||
                  m_updateDataTask.Status == TaskStatus.WaitingToRun ||
                  m_updateDataTask.Status == TaskStatus.WaitingForActivation)
               {
                   return;
               }
           }

           try
           {
               m_updateDataTask = Task.Factory.StartNew(() =>
               {
                   var results = ReadResults(m_resultFilter, 0, m_resultCount, m_sentinelJobId);
                   return new { Results = results };

               }).ContinueWith((t) =>
                   {
                       
                       // Runs on the UI scheduler captured in m_uiTaskScheduler, because updateResultsPanel
                       // touches WPF children; t.Result rethrows here if ReadResults failed, and
                       // the exception is not caught by the try around StartNew.
                       updateResultsPanel(t.Result.Results);

                   }, m_uiTaskScheduler);
           }
           catch (System.Exception)
           {
               // do not update the results panel if we had an error, keep the local copy.
           }
       }


        /// <summary>
        /// Runs on the UI thread. It merges the new read into the cache and rebuilds the widgets
        /// when the cache changed. Any exception is swallowed, so the panel keeps its previous
        /// content.
        /// </summary>
        protected void updateResultsPanel(List<PublishedResult> dbData)
        {
            try
            {
                if (m_mostRecentResultToDisplay == null && dbData == null)
                {
                    return;
                }

                // An empty or missing cache takes any non-null read, even an empty one, and marks
                // it as new.
                if (m_mostRecentResultToDisplay == null || m_mostRecentResultToDisplay.Count == 0)
                {
                    if (dbData != null)
                    {
                        m_mostRecentResultToDisplay = dbData;
                       
                        m_newDataAvailable = true;
                        m_forceDataRefresh = false;
                    }
                }
                
                // Only non-empty lists are compared, and only by the first PUBLISHEDRESULT_ID. A
                // change further down the list is picked up only when a refresh is forced.
                if (m_mostRecentResultToDisplay != null && dbData != null &&
                    m_mostRecentResultToDisplay.Count > 0 && dbData.Count > 0)
                {
                    var first = m_mostRecentResultToDisplay.FirstOrDefault();
                    var newFirst = dbData.FirstOrDefault();

                    if ((first != null && newFirst != null &&
                        first.PUBLISHEDRESULT_ID != newFirst.PUBLISHEDRESULT_ID) ||  m_forceDataRefresh)
                    {
                        m_mostRecentResultToDisplay = dbData;
                       
                        m_newDataAvailable = true;
                        m_forceDataRefresh = false;
                    }
                }

                int counter = 0;
                if (m_resultTarget == null)
                {
                    return;
                }

                OnUpdatePreview();
                // An empty read with nothing newly cached clears the panel and reports zero items;
                // the cached list itself stays as it was.
                if (dbData == null || dbData.Count == 0)
                {
                    if (!m_newDataAvailable)
                    {
                        m_resultTarget.Children.Clear();
                        OnClearResult();
                        OnUpdateResultComplete(counter);
                        return;
                    }
                }

                if (m_mostRecentResultToDisplay == null || !m_newDataAvailable)
                {
                    return;
                }
                // we have new data (ie the top entry is not the same as one we already have)
                m_resultTarget.Children.Clear();

                // Invalid widgets are skipped and not counted, so up to m_resultCount valid
                // entries are shown even if some results are rejected.
                foreach (PublishedResult pr in m_mostRecentResultToDisplay)
                {
                    PublishingResultWidget prWidget = new PublishingResultWidget(pr);
                    if (prWidget.IsValid)
                    {
                        prWidget.ItemSelected += prWidget_ItemSelected;

                        m_resultTarget.Children.Add(prWidget);

                        counter++;

                        if (counter >= m_resultCount)
                        {
                            break;
                        }
                    }
                }

                // The rebuild is complete, so unchanged reads after this point leave the panel
                // alone.
                m_newDataAvailable = false;
                
                OnUpdateResultComplete(counter);

                // now animate the first entry in we have content
                if( counter > 0)
                {
                   // The first child is the first valid widget, because the panel was cleared
                   // before the loop. With animation on, selection waits until the entrance
                   // animation finishes.
                   PublishingResultWidget firstItem = m_resultTarget.Children[0] as PublishingResultWidget;
                   if (m_animateFirstEntry)
                    {
                        if (firstItem != null)
                        {
                            firstItem.AnimateEntrance(() =>
                            {    
                                SelectItem(firstItem);
                            });
                        }
                    }
                   else
                   { 
                        SelectItem(firstItem);
                   }

                   // The "more" button is added back as the last child after every rebuild that
                   // shows at least one result.
                   m_moreDataBt.IsEnabled = true;
                   m_resultTarget.Children.Add(m_moreDataBt);
                }

                // Later rebuilds animate their first entry unless a filter change or a "more"
                // click sets this back to false.
                m_animateFirstEntry = true;

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Replaces all results with a single TextBlock styled "UpdateDataTextBlock".
        /// </summary>
        protected void ClearResultsPanel()
        {
            if (m_resultTarget == null)
            {
                return;
            }
            m_resultTarget.Children.Clear();
            TextBlock statusText = new TextBlock();
            statusText.Style = FindResource("UpdateDataTextBlock") as Style;
            m_resultTarget.Children.Add(statusText);

            OnClearResult();
        }

        /// <summary>
        /// The database call runs off the UI thread, and the continuation runs on the UI scheduler
        /// whether or not that call succeeded. The continuation then clears the panel and forces
        /// the next read to rebuild.
        /// </summary>
        public void ClearResults(long jobId)
        { 
            Task.Factory.StartNew(() =>
            {
                // Update database
                m_sentServiceManager.ClearResults(jobId);
            }).ContinueWith((t) =>
                {
                    // cleanup the view layer
                    ClearResultsPanel();

                    // make sure the data is refreshed
                    m_forceDataRefresh = true;

                }, m_uiTaskScheduler);
        }

      /// <summary>
      /// Checks the selected result's source file, removes its widget, then in the background
      /// builds the publishing job, queues it and updates the job counters in the database.
      /// Afterwards it forces a refresh on the UI thread.
      /// </summary>
      public void PublishSelected()
      {
            if( m_previousSelectedItem == null)
            {
               return;
            }

            // error checking
            if (string.IsNullOrWhiteSpace(m_previousSelectedItem.Result.Source))
            {
               MessageBox.Show(string.Format("{0}: {1}.",
                  Properties.Resources.Error,
                  Properties.Resources.ResultsUIPage_source_file_is_not_defined),
                  Properties.Resources.ResultsUIPage_Could_not_complete_this_operation,
                  MessageBoxButton.OK,
                  MessageBoxImage.Hand);
                  return;
            }
            if (!File.Exists(m_previousSelectedItem.Result.Source))
            {
               MessageBox.Show(string.Format("{0}: {1}{2}", Properties.Resources.Error,
                  Properties.Resources.ResultsUIPage_source_file_does_not_exist_or_is_not_accessible,
                  m_previousSelectedItem.Result.Source),
                  Properties.Resources.ResultsUIPage_Could_not_complete_this_operation,
                  MessageBoxButton.OK,
                  MessageBoxImage.Hand);
               return;
            }
         
            // These values are copied before the task starts, so the background code never reads
            // the WPF widget.
            long jobId = m_previousSelectedItem.ParentSentinelJobID;
             string source = m_previousSelectedItem.Result.Source;

             if (m_previousSelectedItem != null && m_resultTarget.Children.Contains(m_previousSelectedItem))
             {
                 m_resultTarget.Children.Remove(m_previousSelectedItem);
             }

         try
         {
            Task.Factory.StartNew(() =>
            {
               // 1. Get the publishing job for the item selected
               SentinelJob job = m_sentServiceManager.GetSentinelJobById(jobId);


               // A null publishing job submits nothing and changes no counters, but the
               // continuation still refreshes the panel.
               SentinelPubJobRequest publishingJob = job.GetPublishingJob(source, false);
               if (publishingJob != null)
               {
                  // 2. Submit the job to the queue
                  long queueId = m_queue.AddJob(publishingJob.XML, "Sentinel", jobId);

                  // The format string puts the message before the bracketed queue id; the
                  // arguments are listed in a different order from how they appear.
                  Console.Out.WriteLine("{0} - {2} [{1}]", DateTime.Now.ToLongTimeString(), queueId, Properties.Resources.ResultsUIPage_Submit_publishing_request_to_queue);

                  // 3. reflect the publishing in the database
                  m_sentServiceManager.IncrementLastPubCountInDb(jobId);
                  m_sentServiceManager.IncrementPendingPubCountInDb(jobId);
                  m_sentServiceManager.IncrementNthCurrentPubJobInDb(jobId);
                  // Submitted is recorded when AddJob returned an id, Failed when it returned -1.
                  m_sentServiceManager.ReflectPublishJobInDb(queueId, jobId,
                      publishingJob.PublishingElementId,
                      (short)(queueId != -1 ? RequestStatus.Submitted : RequestStatus.Failed));
               }

            }).ContinueWith((t) =>
               {
                  // Failures in any background step, including queue submission or database
                  // updates, are shown here. The outer catch only sees exceptions raised while
                  // starting the task.
                  if (t.IsFaulted)
                  {
                     MessageBox.Show(string.Format("{0} {2}{1}{3}",
                        Properties.Resources.ResultsUIPage_Error_while_changing_Last_Access,
                        Environment.NewLine, source, t.Exception.GetBaseException().Message),
                        Properties.Resources.ResultsUIPage_Could_not_complete_this_operation,
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                  }

                  //  Update the ui. Make sure the screen displays at least one result.
                  m_forceDataRefresh = true;

                  // The read is started right away instead of waiting for the next scheduled
                  // update.
                  readMostRecentResults();
               }, m_uiTaskScheduler);

         }
         catch (Exception ex)
         {
            MessageBox.Show(string.Format("{0} {2}{1}{3}",
               Properties.Resources.ResultsUIPage_Error_while_changing_Last_Access,
               Environment.NewLine, source, ex.Message),
               Properties.Resources.ResultsUIPage_Could_not_complete_this_operation,
               MessageBoxButton.OK,
               MessageBoxImage.Hand);
         }
      }

        /// <summary>
        /// The job id is passed to every ReadResults call, starting at -1. The panel is emptied at
        /// once and refilled on the next read.
        /// </summary>
        protected void SetSentinelJob(long jobId)
        {
            m_sentinelJobId = jobId;
            if (m_resultTarget != null)
            {
                m_resultTarget.Children.Clear();
            }
            m_forceDataRefresh = true;
        }

        /// <summary>
        /// Setting the same filter again does nothing. A new filter shows the placeholder, forces a
        /// rebuild and turns off the entrance animation for that rebuild.
        /// </summary>
        protected void SetResultFilter(ResultFilter filter)
        {
            if (filter != m_resultFilter)
            {
                ClearResultsPanel();
                m_resultFilter = filter;
                m_forceDataRefresh = true;
                m_animateFirstEntry = false;
            }
        }

        /// <summary>
        /// Only one widget is selected at a time: the previous one is deselected before the
        /// subclass hook runs. A null widget is ignored.
        /// </summary>
        protected void SelectItem(PublishingResultWidget resultWidget)
        {
            if (resultWidget == null)
            {
                return;
            }

            if (m_previousSelectedItem != null)
            {
                m_previousSelectedItem.IsSelected = false;
            }

            m_previousSelectedItem = resultWidget;
            m_previousSelectedItem.IsSelected = true;

            OnItemSelected(m_previousSelectedItem);
        }

        
        private void prWidget_ItemSelected(object sender, EventArgs e)
        {
            SelectItem(sender as PublishingResultWidget);
        }

        /// <summary>
        /// Hook called after a widget becomes selected, whether by the user or automatically after
        /// a rebuild.
        /// </summary>
        protected virtual void OnItemSelected(PublishingResultWidget selectedItem)
        {
        }

        /// <summary>
        /// Receives the number of widgets added by the rebuild, which is 0 when the panel was
        /// cleared.
        /// </summary>
        protected virtual void OnUpdateResultComplete(int counter)
        {

        }

        protected virtual void OnClearResult()
        {
        }

        /// <summary>
        /// Called at the start of every panel update once a target panel exists, whether or not the
        /// panel is rebuilt.
        /// </summary>
        protected virtual void OnUpdatePreview()
        {
        }

        /// <summary>
        /// Detaches the button handler. ResetUpdates is called here, balancing InitializeUpdates
        /// from the setup method.
        /// </summary>
        protected void Page_Unloaded(object sender, RoutedEventArgs e)
        {
           m_moreDataBt.Click -= m_moreDataBt_Click;
           ResetUpdates();
        }
    }
}
