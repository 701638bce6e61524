/*
 * A dialog-like overlay that runs four pre-publish checks for a job in parallel background tasks:
 * settings validation, Windows service state, and source and destination folder access by that
 * service. Each check's status and messages are shown in a list. InitTasks must fill the task list
 * before ShowHandlerDialog, which fades the overlay in and keeps pumping the dispatcher until
 * Apply or Cancel sets the hide flag, then returns the result. When the fade finishes, StartCheck
 * launches one task per item. Its continuations run on the captured UI scheduler, advance the
 * progress bar, and enable Apply only once every item ends in Success or Warning. Re-run resets
 * the items and starts the checks again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

using pellenix.publisher.sentinel.system;
using PubSentinelUI.Pages;
using PubSentinelUI.Helpers;
using System.Collections.ObjectModel;
using System.ServiceProcess;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Assets
{
    /// <summary>
    /// Interaction logic for SentinelChecker.xaml
    /// </summary>
    public partial class SentinelChecker : UserControl
    {
        /// <summary>
        /// Default false. The CLR wrapper is named IsRestartRequired, which matches the registered
        /// name, not the field name.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsRestartRequired", typeof(Boolean), typeof(SentinelChecker), new UIPropertyMetadata(false));
        public Boolean IsRestartRequired
        {
            get { return (Boolean)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        #region PropertyChange

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Re-raises the change as this control's PropertyChanged, using sender.ToString() as the
        /// property name rather than the name carried in the incoming args.
        /// </summary>
        protected void OnPropertyChanged(Object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(sender.ToString()));
        }
        /// <summary>
        /// Collection changes, such as the Clear in CancelButton_Click, are forwarded in the same
        /// way, also named by sender.ToString().
        /// </summary>
        private void OnCollectionChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(sender.ToString()));
        }

        #endregion

        /// <summary>
        /// Shared by every path-access check, and used from background threads when the source and
        /// destination checks run at the same time.
        /// </summary>
        private SentinelDBManager sentineldb = new SentinelDBManager();
        
        ObservableCollection<TaskItem> m_taskList = new ObservableCollection<TaskItem>();      

        /// <summary>
        /// At this point m_taskList is still empty, so the loop subscribes nothing and the list box
        /// binds to an empty collection; InitTasks later replaces both.
        /// </summary>
        public SentinelChecker()
        {
            InitializeComponent();
            foreach (TaskItem currTask in m_taskList)
            {
                currTask.PropertyChanged += OnPropertyChanged;
            }
            m_taskList.CollectionChanged += OnCollectionChanged;            
            m_checkListBox.ItemsSource = m_taskList;
            this.Visibility = Visibility.Collapsed;
            // Captures the UI thread's scheduler, which requires construction on the UI thread.
            // StartCheck runs its continuations there, so they can touch controls and
            // m_currentCount without locking.
            m_UIScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        public void SetParent(UIElement parent)
        {
            m_parent = parent;
        }        
         
        /// <summary>
        /// Polled by the wait loop in ShowHandlerDialog; only HideHandlerDialog sets it to true.
        /// </summary>
        Boolean m_hideRequest = false;
        /// <summary>
        /// The value ShowHandlerDialog returns: true after Apply, false after Cancel or if never
        /// set.
        /// </summary>
        Boolean m_result = false;

        UIElement m_parent = null;
        TaskScheduler m_UIScheduler;

        /// <summary>
        /// Number of checks finished in the current run, used to compute the progress percentage.
        /// Only ReRunButton_Click resets it.
        /// </summary>
        int m_currentCount = 0;

        JobSettings m_jobSettings;

        /// <summary>
        /// Blocks the caller while still processing UI messages, so it acts like a modal dialog. It
        /// returns true on Apply, and false on Cancel or when the dispatcher shuts down first.
        /// </summary>
        public Boolean ShowHandlerDialog(JobSettings jobSetting)
        {
            // Starting at 0 makes the fade-in begin from invisible even if the overlay was shown
            // before.
            Opacity = 0;
            m_jobSettings = jobSetting;              
            // Rebinding is needed because InitTasks replaces m_taskList with a new collection
            // after the constructor bound the old one.
            m_checkListBox.ItemsSource = m_taskList;
            this.Visibility = Visibility.Visible;

            m_hideRequest = false;            

            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 0;
            animation.To = 1;
            animation.Duration = new Duration(TimeSpan.FromMilliseconds(300));

            // The checks start only once the fade-in ends, so results never appear on a
            // half-visible overlay.
            animation.Completed += (d, e) => StartCheck();

            this.BeginAnimation(OpacityProperty, animation);


            // Each pass runs an empty delegate at Background priority. Invoke returns only after
            // all higher-priority queued work has run, such as input, rendering and the check
            // continuations. The 20 ms sleep keeps the loop from spinning the CPU.
            while (!m_hideRequest)
            {
                // Without this break the loop would never end during shutdown, because no button
                // click can arrive to set m_hideRequest.
                if (Dispatcher.HasShutdownStarted || Dispatcher.HasShutdownFinished)
                {
                    break;
                }

                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));
                Thread.Sleep(20);
            }

            return m_result;
        } // ShowHandlerDialog            


        /// <summary>
        /// Animates from the bar's current displayed value to the new percentage over 500 ms with a
        /// quintic ease-out. Because each animation starts from m_progress.Value, a second update
        /// mid-animation continues from where the bar is.
        /// </summary>
        private void UpdateProgress(int percentage)
        {
            double beginningValue = m_progress.Value;
            double actualValue = Convert.ToDouble(percentage);

            var progressUpdateAnimation = new DoubleAnimation();
            progressUpdateAnimation.From = beginningValue;
            progressUpdateAnimation.To = actualValue;
            progressUpdateAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(500));
            progressUpdateAnimation.EasingFunction = new QuinticEase() { EasingMode = EasingMode.EaseOut };

            var progressstoryboard = new Storyboard();
            progressstoryboard.Children.Add(progressUpdateAnimation);

            Storyboard.SetTarget(progressUpdateAnimation, m_progress);
            Storyboard.SetTargetProperty(progressUpdateAnimation, new PropertyPath(RangeBase.ValueProperty));
            progressstoryboard.Begin(this);
        }

        private void StartCheck()
        {
            for (int i = 0; i < m_taskList.Count; i++)
            {
                // A fresh local per iteration, so each task and continuation captures its own item
                // instead of the loop index.
                TaskItem item = m_taskList[i];

                item.TaskStatus = CheckStatus.InProgress;
                item.ResultList = new ObservableCollection<ResultInfo>() { new ResultInfo() { Message = Properties.Resources.SentinelChecker_StartCheck_Starting, Details = Properties.Resources.SentinelChecker_StartCheck_Check_has_started } };
         
                Task.Factory.StartNew(() =>
                {
                    // Defaults to Failure, so a TaskType not listed in the switch reports Failure
                    // with an empty message list.
                    CheckStatus curStatus = CheckStatus.Failure;
                    ObservableCollection<ResultInfo> resMsg = new ObservableCollection<ResultInfo>();
                    switch (item.TaskType)
                    {
                        case CheckType.Integrity:
                            // These checks run on a pool thread, so they must not touch controls.
                            // They only read m_jobSettings and use sentineldb.
                            curStatus = CheckValidation(m_jobSettings, out resMsg);
                            break;
                        case CheckType.ServiceCheck:
                            curStatus = CheckSentinelservice(out resMsg);
                            break;
                        case CheckType.Source:
                            curStatus = CheckPathAccess(m_jobSettings.BasicSettings.InputFolder, out resMsg);
                            break;
                        case CheckType.Destination:
                            curStatus = CheckPathAccess(m_jobSettings.BasicSettings.OutputFolder, out resMsg);
                            break;
                    }

                    return new { Result = curStatus, ResultMsgList = resMsg };

                }).ContinueWith(t =>
                {
                    // Safe without locking because every continuation runs on the single UI
                    // thread.
                    m_currentCount++;
                    // The decimal cast avoids integer division. With 4 tasks, after 3 finish: 3/4
                    // = 0.75, times 100 = 75.
                    UpdateProgress(Convert.ToInt32((m_currentCount / (decimal)m_taskList.Count) * 100));
                    // Reading t.Result on a faulted task rethrows, so Result is read only when the
                    // task ran to completion.
                    switch (t.Status)
                    {
                        case TaskStatus.RanToCompletion:
                            item.ResultList = t.Result.ResultMsgList;
                            item.TaskStatus = t.Result.Result;
                            break;
                        default://faulted
                            item.ResultList = new ObservableCollection<ResultInfo>() { new ResultInfo() { Message = Properties.Resources.Exception_occurs, Details = t.Exception != null ? t.Exception.GetBaseException().Message : null } };
                            item.TaskStatus = CheckStatus.Failure;
                            break;
                    }

                    // Marks failed or warned items as checked, so they stand out in the list.
                    if (item.TaskStatus == CheckStatus.Failure || item.TaskStatus == CheckStatus.Warning)
                    {
                        item.IsChecked = true;
                    }
                    // True only when every item is Success or Warning. For example, Success,
                    // Warning, Success, InProgress gives false, and once the last item reports
                    // Success it gives true. An empty list gives true.
                    ApplyButton.IsEnabled = m_taskList.Aggregate(true, (current, task) => current & (task.TaskStatus == CheckStatus.Success || task.TaskStatus == CheckStatus.Warning));

                }, CancellationToken.None, TaskContinuationOptions.None, m_UIScheduler);
            }
        } // StartCheck

        /// <summary>
        /// Builds a fresh list of the four checks and subscribes to it. Call it before each
        /// ShowHandlerDialog, because Cancel empties the list and an empty list runs no checks.
        /// </summary>
        public void InitTasks()
        {
            m_taskList = new ObservableCollection<TaskItem>()
            {                
                new TaskItem() {TaskDescription=Properties.Resources.SentinelChecker_InitTasks_Settings_Validation,TaskType=CheckType.Integrity},
                new TaskItem() {TaskDescription=Properties.Resources.SentinelChecker_InitTasks_Services_Availability,TaskType=CheckType.ServiceCheck},                
                new TaskItem() {TaskDescription=Properties.Resources.SentinelChecker_InitTasks_Source_Folder_Accessibility,TaskType=CheckType.Source},
                new TaskItem() {TaskDescription=Properties.Resources.SentinelChecker_InitTasks_Destination_Folder_Accessibility,TaskType=CheckType.Destination},
            };

            foreach (TaskItem currTask in m_taskList)
            {
                currTask.PropertyChanged += OnPropertyChanged;
            }
            m_taskList.CollectionChanged += OnCollectionChanged;
        } // InitTasks                 

        /// <summary>
        /// Returns Failure when the settings are incomplete. Otherwise it returns Warning if any
        /// non-default custom output path contains the input folder, and Success if none does.
        /// </summary>
        private CheckStatus CheckValidation(JobSettings jobSetting, out ObservableCollection<ResultInfo> msg)
        {
            msg = new ObservableCollection<ResultInfo>();
            if (jobSetting.IsComplete == false)
            {
                msg.Add(new ResultInfo() { Message = Properties.Resources.SentinelChecker_CheckValidation_Settings_are_incorrect, Details = jobSetting.CheckResultMsg });
                return CheckStatus.Failure;
            }
            else
            {
                CheckStatus calculatedStatus = CheckStatus.Success;

                if ((jobSetting.ConvSettings != null) && (jobSetting.ConvSettings.IsApplied) && (jobSetting.ConvSettings.OutputOptions != null))
                {
                    foreach (CadOutputData currCadOutput in jobSetting.ConvSettings.OutputOptions.CustomCadOptionsList)
                    {
                        // A case-insensitive substring test. For example, input "C:\In" and output
                        // "c:\in\out" match, giving Warning. Each matching output adds its own
                        // message.
                        if (!currCadOutput.IsDefaultPath && currCadOutput.OutputPath.ToLower().Contains(jobSetting.BasicSettings.InputFolder.ToLower()))
                        {
                            calculatedStatus = CheckStatus.Warning;
                            msg.Add(new ResultInfo() { Message = string.Format(Properties.Resources.SentinelChecker_CheckValidation_Defined_output_is_located_within_the_source_folder, currCadOutput.OutputCadFormat.ToString(), currCadOutput.OutputPath, jobSetting.BasicSettings.InputFolder), Details = Properties.Resources.SentinelChecker_CheckValidation_Infinite_Loop });
                        }
                    }
                }

                // The "valid" message is added only when no warning was found, so a Warning result
                // lists just the offending outputs.
                if (calculatedStatus == CheckStatus.Success)
                {
                    msg.Add(new ResultInfo() { Message = Properties.Resources.SentinelChecker_CheckValidation_Sentinel_settings_are_valid });
                }
                return calculatedStatus;
            }
        } // CheckValidation        

        /// <summary>
        /// Any status other than Running, such as Stopped or StartPending, gives Failure with the
        /// status in the details.
        /// </summary>
        private CheckStatus CheckSentinelservice(out ObservableCollection<ResultInfo> resMsg)
        {
            resMsg = new ObservableCollection<ResultInfo>();

            try
            {
                ServiceController service = new ServiceController("CENTROSentinelService");

                ServiceControllerStatus status = service.Status;
                if (status != ServiceControllerStatus.Running)
                {
                    resMsg.Add(new ResultInfo() { Message = Properties.Resources.SentinelChecker_CheckSentinelservice_Sentinel_Service_is_not_started, Details = String.Format("{0} \"{1}\"", Properties.Resources.SentinelUIPage_Service_Status_is, service.Status) });
                    return CheckStatus.Failure;
                }
                else
                {
                    resMsg.Add(new ResultInfo() { Message = Properties.Resources.SentinelChecker_CheckSentinelservice_Sentinel_Service_is_running });
                    return CheckStatus.Success;
                }
            }
            catch(Exception exc)
            {
                resMsg.Add(new ResultInfo() { Message = Properties.Resources.SentinelChecker_CheckSentinelservice_Sentinel_Service_is_not_started, Details = String.Format("{0}: {1}", Properties.Resources.Exception_occurs, exc.Message) });
                return CheckStatus.Failure;
            }
        } // CheckSentinelservice            
              
        /// <summary>
        /// Records the path in the database, notifies the service, then polls the database until
        /// the service marks the path processed or responseTime seconds pass. Success needs fExist
        /// to be set to true by that polling. If the id is -1 or fWait is false, no polling happens
        /// and the result is Failure.
        /// </summary>
        private CheckStatus CheckPathAccess(String path, out ObservableCollection<ResultInfo> resMsg, int responseTime = 10, bool fWait = true)
        {
            resMsg = new ObservableCollection<ResultInfo>();

            if (String.IsNullOrEmpty(path))
            {
                resMsg.Add(new ResultInfo() { Message = Properties.Resources.SentinelChecker_Path_is_not_defined });
                return CheckStatus.Failure;
            }

            try
            {
                MappedDriveHelper mappedDriveHelper = new MappedDriveHelper();
                // The path is resolved with MappedDriveHelper.GetUniversalPath before it is
                // stored, so the service receives that form rather than the path as typed.
                Int32 id = sentineldb.AddChekedPath(mappedDriveHelper.GetUniversalPath(path));

                Boolean fExist = false;
                ChekedPathStatus status = ChekedPathStatus.CPS_NOT_PROCESSED;

                if (id != -1)
                {
                    ServiceController service = new ServiceController("CENTROSentinelService");
                    // Sends the custom command whose code is the sentinelSETTINGS value, which
                    // prompts the service to act on the stored path.
                    service.ExecuteCommand((int)SentinelExecuteNotificationEventType.sentinelSETTINGS);

                    if (fWait)
                    {
                        // With the default responseTime of 10, the budget is 10000 ms, which
                        // allows about 100 polls at 100 ms each.
                        int totalTime = responseTime * 1000;
                        int currTime = Environment.TickCount;
                        int wastedTime = 0;

                        while ((status == ChekedPathStatus.CPS_NOT_PROCESSED) && wastedTime < totalTime)
                        {
                            Thread.Sleep(100);
                            sentineldb.GetCheckedPathStatus(id, ref status, ref fExist);
                            // Elapsed time is measured as the TickCount difference from the start,
                            // not as a count of sleeps, so slow database reads also count against
                            // the budget.
                            wastedTime = Environment.TickCount - currTime;
                        }
                    }
                }

                resMsg.Add(new ResultInfo() { Message = String.Format(fExist ? Properties.Resources.SentinelChecker_CheckPathAccess_Folder_is_accessible_by_Sentinel_Service : Properties.Resources.SentinelChecker_CheckPathAccess_Folder_is_unaccessible_by_Sentinel_Service, String.IsNullOrEmpty(path) ? "<empty>" : path) });
                if (fExist)
                {
                    return CheckStatus.Success;
                }
            }
            catch (Exception ex)
            {
                resMsg.Add(new ResultInfo() { Message = String.Format(Properties.Resources.SentinelChecker_CheckPathAccess_Folder_is_unaccessible_by_Sentinel_Service, String.IsNullOrEmpty(path) ? "<empty>" : path), Details = String.Format("{0}: {1}", Properties.Resources.Exception_occurs, ex.Message) });
            }
            // Reached on timeout, on a missing path, when the id is -1, when no wait was done, or
            // after an exception.
            return CheckStatus.Failure;
        } // CheckPathAccess

        private void HideHandlerDialog()
        {
            // The wait loop in ShowHandlerDialog sees this on its next pass and returns m_result.
            m_hideRequest = true;
            Visibility = Visibility.Collapsed;
        }

        private void animationCompleteAction()
        {            
            StartCheck();
        }

        /// <summary>
        /// Clears any selection at once, so the list only shows results and cannot be used to pick
        /// an item.
        /// </summary>
        private void ListBoxSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (((ListBox)sender).SelectedItems.Count > 0)
                ((ListBox)sender).UnselectAll();
        }
        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            m_result = true;
            HideHandlerDialog();            
        }

        /// <summary>
        /// Resets every item and the counter, then quickly animates the bar to 0. The checks start
        /// only after that animation completes, so progress for the new run begins from 0.
        /// </summary>
        private void ReRunButton_Click(object sender, RoutedEventArgs e)
        {
            foreach(TaskItem item in m_taskList)
            {
                item.TaskStatus = CheckStatus.NotStarted;
                item.IsChecked = false;
                item.ResultList = new ObservableCollection<ResultInfo>() { new ResultInfo() { Message = "Waiting...", Details = "Settings Check is Waiting" } };
            }

            m_currentCount = 0;

            Duration duration = new Duration(TimeSpan.FromSeconds(0.01));

            DoubleAnimation doubleanimation = new DoubleAnimation(m_progress.Value, 0, duration);

            doubleanimation.Completed += (d, e2) => animationCompleteAction();
          
            m_progress.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Clearing fires CollectionChanged, so OnCollectionChanged forwards it. The empty list
            // means a later run shows no checks until InitTasks is called again.
            m_taskList.Clear();
            m_result = false;
            HideHandlerDialog();
        }
    }
}
