/*
 * Display model for one check: its type, description, status, checked flag and a list of
 * ResultInfo entries, which starts with a single waiting entry. Changes are reported through one
 * PropertyChanged event whose property name is sender.ToString(). The setters pass the property
 * name as the sender string, while events forwarded from results or from the collection carry
 * those objects' ToString text. FormattedResults hands out fresh copies of the results each time
 * it is read.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using PubSentinelUI.Assets;
using PubSentinelUI.Properties;
using CheckStatus = PubSentinelUI.Assets.CheckStatus;
using CheckType = PubSentinelUI.Assets.CheckType;

namespace PubSentinelUI.Helpers
{
    /// <summary>
    /// Class for handling how the processes are displayed
    /// </summary>
    public class TaskItem : INotifyPropertyChanged
    {
        #region Getter/Setter

        private CheckStatus m_status;
        private string m_taskDescription;
        private CheckType m_taskType;
        private bool m_isChecked;

        public CheckType TaskType { get { return m_taskType; } set { m_taskType = value; } }

        public string TaskDescription { get { return m_taskDescription; } set { m_taskDescription = value; } }

        public CheckStatus TaskStatus { get { return m_status; } set { m_status = value; OnPropertyChanged("TaskStatus", null); } }

        public bool IsBusy { get { return TaskStatus == CheckStatus.Success; } }

        public bool IsChecked { get { return m_isChecked; } set { m_isChecked = value; OnPropertyChanged("IsChecked", null); } }

        public List<ResultInfo> FormattedResults
        {
            get 
            {
                // Each copy is built through the Details setter, so a result with empty details
                // gives a copy that stores the no-details resource text itself.
                var resultInfo = new List<ResultInfo>();
                foreach (ResultInfo result in ResultList)
                {
                    resultInfo.Add(new ResultInfo
                        {
                            Details = result.Details,
                            Message = result.Message
                        });
                }
                return resultInfo;
            }
        }

        private ObservableCollection<ResultInfo> m_resultList = new ObservableCollection<ResultInfo>();
        /// <summary>
        /// Replacing the list announces "ResultInfo" and "FormattedResults". The handlers
        /// subscribed in the constructor stay on the list that was current at that time.
        /// </summary>
        public ObservableCollection<ResultInfo> ResultList { get { return m_resultList; } set { m_resultList = value; OnCollectionChanged("ResultInfo", null); OnPropertyChanged("FormattedResults", null); } }

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the initial waiting result through the ResultList setter, which raises nothing
        /// because no handler can be attached yet. It then wires that result and the collection to
        /// the forwarding handlers.
        /// </summary>
        public TaskItem()
        {
            //initialize the results list
            ResultList = new ObservableCollection<ResultInfo>{
                    new ResultInfo
                    {
                        Message = Resources.TaskItem_TaskItem_Waiting,
                        Details = Resources.TaskItem_TaskItem_Settings_Check_is_Waiting
                    }
                };

            //set defaults
            m_status = CheckStatus.NotStarted;
            TaskType = CheckType.Unknown;

            //associate the properties changed to the lists properties
            foreach (ResultInfo info in m_resultList)
            {
                // A change to the waiting ResultInfo is forwarded under its ToString text, which
                // is its type name because ResultInfo does not override ToString.
                info.PropertyChanged += OnPropertyChanged;
            }

            // Additions or removals on the list are forwarded the same way, named by the
            // collection's ToString text.
            m_resultList.CollectionChanged += OnCollectionChanged;
        } 
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        #region Event Functions

        protected void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (PropertyChanged != null)
            {
                // For example, OnPropertyChanged("IsChecked", null) announces IsChecked.
                PropertyChanged(this, new PropertyChangedEventArgs(sender.ToString()));
            }
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(sender.ToString()));
            }
        }

        #endregion

    }
}
