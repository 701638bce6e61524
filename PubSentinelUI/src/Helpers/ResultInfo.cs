/*
 * Holds one message and its details text for display, raising PropertyChanged with the property's
 * name on every set, even when the value is unchanged.
 */
using System.ComponentModel;
using PubSentinelUI.Properties;

namespace PubSentinelUI.Helpers
{
    /// <summary>
    /// Simple class for wrapping the results of a check
    /// </summary>
    public class ResultInfo : INotifyPropertyChanged
    {
        private string m_message = string.Empty;
        public string Message { get { return m_message; } set { m_message = value; OnPropertyChanged("Message"); } }

        private string m_details = string.Empty;
        public string Details
        {
            // A null or empty stored value reads back as the no-details resource text instead.
            get { return string.IsNullOrEmpty(m_details) ? Resources.ResultInfo_Details_No_Details_Available : m_details; } 
            set { m_details = value; OnPropertyChanged("Details"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this,new PropertyChangedEventArgs(name));
            }
        }

    }
}
