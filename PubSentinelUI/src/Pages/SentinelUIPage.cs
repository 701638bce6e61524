/*
 * Base class for the sentinel pages. It links each page to the shared application object and loads
 * the two action-button styles. It also gives derived pages a dispatcher-driven refresh timer,
 * created by InitializeUpdates and controlled by PauseUpdates, StartUpdates and ResetUpdates, and
 * job and result reads through SentinelDBManager. Further services are help text shown on mouse
 * enter and leave, a static validation-error count shared by all pages and cleaned up on unload, a
 * ping to the sentinel Windows service, and XML serialization used to build a checksum of
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using pellenix.publisher.sentinel.system;
using System.Windows.Threading;
using PubSentinelUI.Helpers;
using pellenix.publisher.service;
using pellenix.publisher.system;
using PubSentinelUI.Properties;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Input;
using System.IO;
using System.Text;
using System.IO.Ports;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.ServiceProcess;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Base class for the Sentinel's user interface pages
    /// </summary>
    public class SentinelUIPage : Page
    {
        /// <summary>
        /// Static and shared by all pages. Validation_Error raises and lowers it, and
        /// RemoveValidationError lowers it for a page that is unloading; neither lets it go below
        /// zero.
        /// </summary>
        public static int ValidationErrorsOnScreen = 0;

        #region Enum ResultFilter
        /// <summary>
        /// None is -1 and reaches the default branch of ReadResults, which returns the same results
        /// as All.
        /// </summary>
        public enum ResultFilter
        {
            None = -1,
            All = 0,
            Succesful = 1,
            Failed = 2,
        } 
        #endregion   
        #region GUI Page Properties Definition

        // property used to identify sentinel ui page 
        // ordering is ascending from small to latest
        // used to stack navigation buttons on the navigation stack panel
        public int OrderIdx { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Chains to the main constructor with HelpControlSafeNull.Instance for pages built without
        /// a help control.
        /// </summary>
        public SentinelUIPage()
            : this(HelpControlSafeNull.Instance)
        {
        }

        public SentinelUIPage(IHelpControl helpControl)
        {
            m_helpControl = helpControl;
            // The cast uses as, so m_application is null when the running application is not App.
            // CurrentSentinelJob and QueueConnectionString dereference it, and so does
            // ReadSentinelJobs when jobs are found.
            m_application = App.Current as App;

            // load styles
            m_buttonPressedStyle = (Style)FindResource("SentinelButtonActionPressed");
            // FindResource throws when a key cannot be found, so both style keys must be reachable
            // from the page while it is being constructed.
            m_buttonNormaltyle = (Style)FindResource("SentinelButtonAction");
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Every get replaces m_sentinelJobs with a new dictionary read from the database. To look
        /// up many entries, read the property once and keep the reference.
        /// </summary>
        public ConcurrentDictionary<long, SentinelJobUI> AllSentinelJobs
        {
            get
            {
                ReadSentinelJobs();
                return m_sentinelJobs;
            }
        }

        /// <summary>
        /// Kept on the application object, so every page reads and changes the same current job.
        /// </summary>
        public SentinelJobUI CurrentSentinelJob
        {
            get { return m_application.CurrentSentinelJob;}
            set { m_application.CurrentSentinelJob = value; }
        }

        public string QueueConnectionString
        {
            get { return m_application.QueueConnectionString; }
        }

        #endregion

        #region Protected Properties

        protected TaskScheduler m_uiTaskScheduler;

        protected App m_application;

        protected IHelpControl m_helpControl;
        protected virtual IHelpControl HelpControl
        {
            get { return m_helpControl; }
        }


        /// <summary>
        /// Created by InitializeUpdates and set to null by ResetUpdates. PauseUpdates and
        /// StartUpdates use it without a null check, so InitializeUpdates must have run first.
        /// </summary>
        protected DispatcherTimer m_refreshTimer;
        protected ConcurrentDictionary<Int64, SentinelJobUI> m_sentinelJobs;

        protected int m_period;

        /// <summary>
        /// Set true by InitializeUpdates and StartUpdates and false by PauseUpdates. ResetUpdates
        /// stops the timer but leaves this flag as it is.
        /// </summary>
        protected bool m_running;
        public bool Running
        {
            get { return m_running; }
        }

        protected Style m_buttonPressedStyle;
        protected Style m_buttonNormaltyle;
        protected SentinelDBManager m_sentServiceManager = new SentinelDBManager();
        /// <summary>
        /// Both counters are refreshed by ReadResults on every call, for the sentinel id it was
        /// given.
        /// </summary>
        protected long m_failedResultCounter = 0;
        protected long m_successResultCounter = 0;
        #endregion

        #region Protected Methods

        protected void PauseUpdates()
        {
            m_refreshTimer.Stop();
            m_running = false;
        }

        protected void StartUpdates()
        {
            m_refreshTimer.Start();
            m_running = true;
        }

        /// <summary>
        /// Builds m_sentinelJobs from scratch on every call. When jobs are found and the
        /// application has no current job, the first job returned becomes current. With duplicate
        /// JobIds the first entry is kept. A null or empty result leaves the new dictionary empty.
        /// </summary>
        protected void ReadSentinelJobs()
        {
            m_sentinelJobs = new ConcurrentDictionary<Int64, SentinelJobUI>();
            if (m_sentServiceManager == null)
                return;
            List<SentinelJob> result = m_sentServiceManager.GetSentinelJobs();
            if (result != null && result.Count >0)
            {
                if (m_application.CurrentSentinelJob == null)
                        m_application.CurrentSentinelJob = new SentinelJobUI(result.First());

                foreach (SentinelJob job in result)
                {
                    if (!m_sentinelJobs.ContainsKey(job.JobId))
                    {
                        m_sentinelJobs.TryAdd(job.JobId, new SentinelJobUI(job));
                    }
                }
            }
            else
            {
                m_sentinelJobs.Clear();
            }
        }

        /// <summary>
        /// Unlike ReadSentinelJobs, this builds a new bindable collection, keeps duplicates, leaves
        /// the current job alone, and returns null when there is no manager.
        /// </summary>
        protected ObservableCollection<SentinelJobUI> GetSentinelJobs()
        {
            ObservableCollection<SentinelJobUI> results = new ObservableCollection<SentinelJobUI>();
            if (m_sentServiceManager == null)
                return null;
            List<SentinelJob> result = m_sentServiceManager.GetSentinelJobs();
            foreach (SentinelJob job in result)
            {
                results.Add(new SentinelJobUI(job));
            }
            return results;
        }

        /// <summary>
        /// Reads both counters first, whatever the filter, and then returns count results from
        /// start for the chosen filter. It uses its own SentinelDBManager instead of
        /// m_sentServiceManager, and passes sentinelId through unchanged.
        /// </summary>
        protected List<PublishedResult> ReadResults(ResultFilter filter, int start, int count, long sentinelId = -1)
        {
            SentinelDBManager manager = new SentinelDBManager();
            m_failedResultCounter = manager.GetFailedPublishedCount(sentinelId);
            m_successResultCounter = manager.GetSuccesfullPublishedCount(sentinelId);
            switch (filter)
            {
                case ResultFilter.Failed: return manager.GetFailedPublishedResults(start, count, sentinelId);
                case ResultFilter.Succesful: return manager.GetSuccesfullPublishedResults(start, count, sentinelId);
                case ResultFilter.All: return manager.GetPublishedResults(start, count, sentinelId);
                default: return manager.GetPublishedResults(start, count, sentinelId);
            }
        }

        /// <summary>
        /// The null check lets this run again after the timer is gone, as happens when more than
        /// one unload handler calls it.
        /// </summary>
        protected void ResetUpdates()
        {
            if(m_refreshTimer != null)
            {
                m_refreshTimer.Stop();
                m_refreshTimer = null;
            }
        }

        /// <summary>
        /// period is in milliseconds: 1500 gives TimeSpan.FromSeconds(1.5), because dividing by
        /// 1000.0 keeps the fraction where integer division would give 1. This DispatcherTimer
        /// constructor starts the timer, so ticks begin on the current thread's dispatcher without
        /// a Start call.
        /// </summary>
        protected void InitializeUpdates(int period, EventHandler uiUpdate)
        {
            m_period = period;
            m_refreshTimer = new DispatcherTimer(TimeSpan.FromSeconds(period / 1000.0), DispatcherPriority.Normal, uiUpdate,
                                                     Dispatcher.CurrentDispatcher);
            m_running = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Shows the help text attached to the element that raised the event. When the element has
        /// none, the text currently shown is left in place.
        /// </summary>
        public void Control_MouseEnter(object sender, MouseEventArgs e)
        {
            FrameworkElement el = e.Source as FrameworkElement;
            if (el != null)
            {
                String helpText = HelpProvider.GetHelpString(el);
                if (helpText != null)
                {
                    HelpControl.Show(helpText);
                }
            }
        }

        public void Control_MouseLeave(object sender, MouseEventArgs e)
        {
            // Clears the help text on every leave, even when no text was shown on enter.
            HelpControl.Show(string.Empty);
        }

        #endregion

        #region Sentinel Operations

        // ping the Sentinel Service to force immediate synchronization with the database.
        protected void PingService(bool checkService)
        {
            // The service is looked up by name. When checkService is true, a service that is not
            // running, or whose status cannot be read, is reported in a message box and no command
            // is sent.
            ServiceController serviceController = new ServiceController("CENTROSentinelService");

            if (checkService)
            {
                try
                {
                    if (serviceController.Status != ServiceControllerStatus.Running)
                    {
                        string sCaption = Properties.Resources.SentinelUIPage_Sentinel_Update_Error_caption;
                        string sMessage = string.Format("{0}{1}{2} \"{3}\"",
                                                        Properties.Resources.SentinelChecker_CheckSentinelservice_Sentinel_Service_is_not_started,
                                                        Environment.NewLine, Properties.Resources.SentinelUIPage_Service_Status_is,
                                                        serviceController.Status);
                        MessageBox.Show(sMessage, sCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                catch (Exception e)
                {
                    string sCaption = Properties.Resources.SentinelUIPage_Sentinel_Update_Error_caption;
                    string sMessage = string.Format("{0}{1}{2}:{1}{3}",
                                                    Properties.Resources.SentinelChecker_CheckSentinelservice_Sentinel_Service_is_not_started,
                                                    Environment.NewLine, Properties.Resources.Exception_occurs, e.Message);
                    MessageBox.Show(sMessage, sCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;

                }
            }
            try
            {
                // A failure to send this command is reported, with the current job id, only when
                // checkService is true; otherwise it is ignored without notice.
                serviceController.ExecuteCommand(128);
            }
            catch (Exception e)
            {
                if (checkService)
                {
                    string sCaption = Properties.Resources.SentinelUIPage_Sentinel_Update_Error_caption;
                    string sMessage = string.Format("{0} <{1}>.{2}{3}:{2}{4}",
                        Properties.Resources.SentinelUIPage_Could_not_update_Sentinel_with_ID, CurrentSentinelJob.JobId,
                        Environment.NewLine, Properties.Resources.Exception_occurs, e.Message);
                    MessageBox.Show(sMessage, sCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        #endregion

        #region Validation

        /// <summary>
        /// Any action other than Added counts as a removal, and a removal never takes the count
        /// below zero.
        /// </summary>
        protected void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
                ValidationErrorsOnScreen++;
            else if (ValidationErrorsOnScreen > 0)
                ValidationErrorsOnScreen--;
        }

        // should be called in page unloaded
        protected void SentinelUIPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // should be called first as open hall does not support resetting dependency object
            RemoveValidationError(sender as DependencyObject);
            // Only pages that called InitializeUpdates have a timer to reset.
            if (m_refreshTimer != null)
            {
                ResetUpdates();
            }
        }

        // removes validation error for the page that has been removed from the UI
        // the page is visually collapsed but not removed from the memory
        // since Open HALM sets visibility collapsed
        protected void RemoveValidationError(DependencyObject parent)
        {
            // Walks every locally set property of parent. For each data-bound property whose
            // binding has validation rules, it pushes the value back to the source to run the
            // rules again. When an error remains, one is subtracted from the shared count, so a
            // page leaving the screen stops adding to it. The method then recurses into the
            // children.
            LocalValueEnumerator locals = parent.GetLocalValueEnumerator();
            while (locals.MoveNext())
            {
                LocalValueEntry entry = locals.Current;
                if (BindingOperations.IsDataBound(parent, entry.Property))
                {
                    Binding binding = BindingOperations.GetBinding(parent, entry.Property);
                    if (binding != null)
                    {
                        if (binding.ValidationRules.Count > 0)
                        {
                            BindingExpression expression = BindingOperations.GetBindingExpression(parent, entry.Property);
                            if (null != expression)
                            {
                                // UpdateSource runs the validation rules, so HasError below
                                // reflects the current value.
                                expression.UpdateSource();
                                if (expression.HasError)
                                {
                                    if (ValidationErrorsOnScreen > 0)
                                    {
                                        ValidationErrorsOnScreen--;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Only the logical tree is followed, so elements that appear only in the visual tree
            // are not visited.
            var children = LogicalTreeHelper.GetChildren(parent);
            foreach (var child in children)
            {
                if (child is DependencyObject)
                {
                    DependencyObject depChild = (DependencyObject)child;
                    RemoveValidationError(depChild);
                }
            }
        } 
        #endregion  
  
        #region Protected Helper Methods

        /// <summary>
        /// Wraps passed object in System.MemoryStream class and serializes it.
        /// </summary>
        protected string SerializeObject(object settings)
        {
            // Null input and any serialization failure both return an empty string; a failure also
            // shows an error message box.
            if (settings != null)
            {
                try
                {
                    MemoryStream wStream = new MemoryStream();
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(settings.GetType());
                    System.Xml.XmlTextWriter xtWriter = new System.Xml.XmlTextWriter(wStream, System.Text.Encoding.UTF8);

                    serializer.Serialize(xtWriter, settings);

                    wStream = (MemoryStream)xtWriter.BaseStream;

                    return UTF8ByteArrayToString(wStream.ToArray());
                }
                catch (Exception ex)
                {
                    string sCaption = Properties.Resources.SentinelUIPage_Sentinel_Watcher_Failure;
                    string sMessage = string.Format("{0}{1}{2}:{1}{3}", Properties.Resources.JobEdit_Serialization_of_sentinel_object_fails, Environment.NewLine, Properties.Resources.Exception_occurs, ex.Message);
                    MessageBox.Show(sMessage, sCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A default UTF8Encoding puts replacement characters in place of invalid byte sequences
        /// instead of throwing.
        /// </summary>
        protected string UTF8ByteArrayToString(Byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(characters);
        }

        /// <summary>
        /// Hashes the object's XML text, so objects whose serialized settings are equal give the
        /// same value, and the int hash is widened to long. A null object and a failed
        /// serialization both hash the empty string.
        /// </summary>
        protected long  CalculateCheckSum(object objectToCheck)
        {
            string serializedSettings = SerializeObject(objectToCheck);
            return serializedSettings.GetHashCode();
        }

        #endregion
    }
}
