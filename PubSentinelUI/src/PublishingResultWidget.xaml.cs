/*
 * Displays one publishing result as a selectable item. The constructor parses the result XML into
 * a PublishingResult and fills the item's image, name, timing, size and compression fields, or
 * switches to an error layout when the XML cannot be parsed, yields no result, or reports a failed
 * job. A full report is built lazily as a FlowDocument the first time ResultDocument is read:
 * computeResultText, AddEventInfo, ConcatSubValues and AddResultInfoToParagraph append labelled
 * lines into one shared paragraph. The selection styles and the two fallback images are static, so
 * the first instance loads them and later instances reuse them. AnimateEntrance prepares a
 * storyboard that starts only when the item border is loaded, and clicking the item toggles its
 * selection and raises ItemSelected.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using pellenix.system;
using pellenix.publisher.sentinel.system;
using pellenix.publisher.system;
using System.Diagnostics;
using System.IO;

namespace PubSentinelUI
{
    /// <summary>
    /// Interaction logic for PublishingResultWidget.xaml
    /// </summary>
    public partial class PublishingResultWidget : UserControl
    {
        /// <summary>
        /// Callback type for AnimateEntrance. It is invoked once the cloned entrance storyboard
        /// raises Completed.
        /// </summary>
        public delegate void AnimationComplete();

        /// <summary>
        /// Raised on every click of the item border, whether the click selected or deselected it,
        /// with null event args. Handlers must read IsSelected to learn the new state.
        /// </summary>
        public event EventHandler ItemSelected;

        public long ParentSentinelJobID { get { return m_sentitelJobID; } }
        /// <summary>
        /// True for both successful and failed publish results. It stays false only when the XML
        /// could not be parsed or no PublishingResult was produced, because those two paths return
        /// before the final assignment in the constructor.
        /// </summary>
        public bool IsValid { get { return m_isValid; } }
        public bool IsSelected 
        { 
            get { return m_selected; }
            // Besides storing the flag, the setter swaps the border style between the two static
            // styles that the first constructed instance loaded.
            set
            {
                m_selected = value;
                if (m_selected)
                    m_itemBorder.Style = PublishingResultWidget.m_itemSelected;
                else
                    m_itemBorder.Style = PublishingResultWidget.m_itemNormal;
            }
        }
        public string ResultRawXml
        {
            // Returns an empty string when parsing failed and m_resultXml was never set. Otherwise
            // it returns XDocument.ToString(), which omits the XML declaration.
            get
            {
                if (m_resultXml == null) return String.Empty;
                else return m_resultXml.ToString();
            }
        }

        public FlowDocument ResultDocument
        {
            // Built on first access and cached in m_resultText. If m_pubResult is null,
            // computeResultText leaves the field null, so this returns null and retries on every
            // access.
            get 
            {
                if (m_resultText == null) computeResultText();
                return m_resultText; 
            }
        }

        public PublishingResult Result 
        {
            get
            {
                return m_pubResult;
            }
        }

        /// <summary>
        /// Holds the parse-failure message shown in m_errorText. It is only written when
        /// XDocument.Parse or the PublishingResult constructor throws.
        /// </summary>
        protected string m_lastErrorMsg = String.Empty;

        /// <summary>
        /// Starts at -1 but is assigned from the result at the top of the constructor, before any
        /// parsing that could fail.
        /// </summary>
        protected long m_sentitelJobID = -1;
        /// <summary>
        /// Selection styles are static and are resolved from resources by the first instance's
        /// constructor.
        /// </summary>
        private static Style m_itemSelected;
        private static Style m_itemNormal;

        /// <summary>
        /// Shared fallback bitmaps loaded once from application pack resources. m_errorImage is
        /// used for failed or unparseable results and for image load errors; m_noImage is used when
        /// a successful result names no existing image file.
        /// </summary>
        protected static BitmapImage m_errorImage;
        protected static BitmapImage m_noImage;

        protected bool m_isValid = false;
        protected bool m_selected = false;
        protected XDocument m_resultXml = null;
        protected FlowDocument m_resultText = null;
        /// <summary>
        /// Set only at the very end of a successful constructor run. It is read by
        /// computeResultText for the header and info paragraphs.
        /// </summary>
        protected FontFamily m_resultFontFamily = null;
        private PublishingResult m_pubResult = null;
        /// <summary>
        /// Every element lookup in this class (image, startTime, completeTime, username, warning)
        /// is qualified with this namespace. Elements in any other namespace are not found.
        /// </summary>
        protected XNamespace m_pc = "http://www.pellenix.com/namespaces/pubcore";

        /// <summary>
        /// A per-instance clone of the shared storyboard resource, created by AnimateEntrance. It
        /// stays null unless that method is called, in which case m_itemBorder_Loaded skips the
        /// animation.
        /// </summary>
        private Storyboard m_entranceAnimation;

        public PublishingResultWidget(PublishedResult result)
        {
            InitializeComponent();

            // Lazy static initialisation: only the first instance calls FindResource, and every
            // later widget reuses these Style objects.
            if (m_itemSelected == null) m_itemSelected = (Style)this.FindResource("PublishedResultSelected");
            if (m_itemNormal == null) m_itemNormal = (Style)this.FindResource("PublishedResultNormal");

            if (m_errorImage == null)
            {
                // BeginInit/EndInit bracket the UriSource assignment so the bitmap loads once,
                // after its source is set.
                m_errorImage = new BitmapImage();
                m_errorImage.BeginInit();
                m_errorImage.UriSource = new Uri(@"pack://application:,,,/Resources/PublishError.png");
                m_errorImage.EndInit();
            }

            if (m_noImage == null)
            {
                m_noImage = new BitmapImage();
                m_noImage.BeginInit();
                m_noImage.UriSource = new Uri(@"pack://application:,,,/Resources/NoImage.png");
                m_noImage.EndInit();
            }

            // Copied before parsing so that ParentSentinelJobID and the colour strip are valid
            // even when the XML is bad.
            m_sentitelJobID = result.SENTINELJOB_ID;

            m_sentinelColor.Background = SentinelJob.computeColor(result.SENTINELJOB_ID);

            // Parse the XML and generate the UI
            try
            {
                // Both the parse and the PublishingResult construction sit in one try, so an
                // exception from either lands in the error layout below.
                m_resultXml = XDocument.Parse(result.RESULT_XML);
                m_pubResult = new PublishingResult(m_resultXml);
            }
            catch (Exception parseException)
            {
                // Builds a message of the form: parse-failure text, newline, exception label,
                // newline, exception message.
                m_lastErrorMsg = String.Format("{0}{1}{2}{1}{3}",
                    PubSentinelUI.Properties.Resources.PublishingResultWidget_Could_not_parse_Result_XML,
                    Environment.NewLine,
                    PubSentinelUI.Properties.Resources.PublishingResultWidget_Exception,
                    parseException.Message);
                m_image.Source = m_errorImage;
                m_name.Text = PubSentinelUI.Properties.Resources.PublishingResultWidget_PublishingResultWidget_N_A;

                m_moreInfo.Visibility = Visibility.Hidden;
                m_errorInfo.Visibility = Visibility.Visible;
                m_submittedWhen.Text = PubSentinelUI.Properties.Resources.PublishingResultWidget_PublishingResultWidget_N_A;
                m_errorText.Text = m_lastErrorMsg;

                m_isValid = false;
                return;
            }

            // Covers the case where no exception was thrown but no result object exists. The error
            // layout matches the parse-failure one, except that the error text is also N/A.
            if (m_pubResult == null)
            {
                m_image.Source = m_errorImage;
                m_name.Text = PubSentinelUI.Properties.Resources.PublishingResultWidget_PublishingResultWidget_N_A;

                m_moreInfo.Visibility = Visibility.Hidden;
                m_errorInfo.Visibility = Visibility.Visible;
                m_submittedWhen.Text = PubSentinelUI.Properties.Resources.PublishingResultWidget_PublishingResultWidget_N_A;
                m_errorText.Text = PubSentinelUI.Properties.Resources.PublishingResultWidget_PublishingResultWidget_N_A;

                m_isValid = false;
                return;
            }

            // A failed publish still counts as a valid widget. It falls through to the font lookup
            // and to m_isValid = true.
            if (!m_pubResult.Result)
            {// Failed Result
                m_image.Source = m_errorImage;

                try
                {
                    // Path.GetFileName returns null for a null name, and the Trim then throws, so
                    // a missing source name ends in the catch and shows N/A. Names over 40
                    // characters keep their first and last 20 characters around an ellipsis; a
                    // 50-character name is shown as 41 characters.
                    String fileName = Path.GetFileName(result.Elements.SOURCE_FILE_NAME).Trim();
                    if (fileName.Length > 40)
                        m_name.Text = String.Format("{0}…{1}", fileName.Substring(0, 20), fileName.Substring(fileName.Length - 20, 20));
                    else
                        m_name.Text = fileName;
                }
                catch
                {
                    m_name.Text = PubSentinelUI.Properties.Resources.PublishingResultWidget_PublishingResultWidget_N_A;
                }

                m_moreInfo.Visibility = Visibility.Hidden;
                m_errorInfo.Visibility = Visibility.Visible;
                m_errorText.Text = m_pubResult.ErrorDescription;

                // The submitted time is only filled when a start time exists. Otherwise the field
                // keeps its XAML default.
                if (result.PUBLISH_START_TIME != null)
                {
                    m_submittedWhen.Text = ApplicationInfo.ToRelativeTimeString((DateTime)result.PUBLISH_START_TIME);
                }
            }
            else
            {// Successful Result

                // load image
                try
                {
                    // Uses the first pc:image element anywhere in the document. Its text must be a
                    // path to an existing local file, or the placeholder image is shown.
                    XElement image = m_resultXml.Descendants(m_pc + "image").FirstOrDefault();
                    if ((image == null) || (image.IsEmpty) || (!System.IO.File.Exists(image.Value)))
                    {
                        m_image.Source = m_noImage;
                    }
                    else
                    {
                        // Passing the path to Uri here only works for absolute paths. A relative
                        // path throws and shows the error image through the catch.
                        BitmapImage iconBitmap = new BitmapImage(new Uri(image.Value));
                        m_image.Source = iconBitmap;
                    }
                }
                catch
                {// unable to load image
                    m_image.Source = m_errorImage;
                }

                try
                {
                    String fileName = Path.GetFileName(result.Elements.SOURCE_FILE_NAME).Trim();
                    if (fileName.Length > 40)
                        m_name.Text = String.Format("{0}…{1}", fileName.Substring(0, 20), fileName.Substring(fileName.Length - 20, 20));
                    else
                        m_name.Text = fileName;
                }
                catch { m_name.Text = PubSentinelUI.Properties.Resources.PublishingResultWidget_PublishingResultWidget_N_A; }

                // time info
                try
                {
                    // new DateTime() equals DateTime.MinValue, and TryParse also writes MinValue
                    // on failure. MinValue therefore marks "not parsed" for both times in the
                    // check below.
                    DateTime startTime = new DateTime();
                    DateTime completeTime = new DateTime();
                    XElement startTimeElement = m_resultXml.Root.Descendants(m_pc + "startTime").FirstOrDefault();
                    // The literal value "unknown", compared case-insensitively, is skipped rather
                    // than parsed.
                    if ((startTimeElement != null) && string.Compare(startTimeElement.Value.ToLowerInvariant(), "unknown") != 0)
                        DateTime.TryParse(startTimeElement.Value, out startTime);
                    XElement comletedTimeElement = m_resultXml.Root.Descendants(m_pc + "completeTime").FirstOrDefault();
                    if ((comletedTimeElement != null) && string.Compare(comletedTimeElement.Value.ToLowerInvariant(), "unknown") != 0)
                        DateTime.TryParse(comletedTimeElement.Value, out completeTime);
                    // The duration is shown only when both times were parsed.
                    if ((completeTime != DateTime.MinValue) && (startTime != DateTime.MinValue))
                    {
                        // Uses the Hours, Minutes and Seconds components of the span. For example,
                        // 0:02:05 gives an empty hours part, "2" plus the minutes suffix, and "5"
                        // plus the seconds suffix, joined by the format's spaces.
                        TimeSpan publishTime = completeTime - startTime;

                        m_publishedTime.Text = String.Format("{0} {1} {2}",
                            (publishTime.Hours > 0 ? String.Format("{0}{1} ", publishTime.Hours, PubSentinelUI.Properties.Resources.PublishingResultWidget_hours_short) : String.Empty),
                            (publishTime.Minutes > 0 ? String.Format("{0}{1} ", publishTime.Minutes, PubSentinelUI.Properties.Resources.PublishingResultWidget_minutes_short) : String.Empty),
                            String.Format("{0}{1}", publishTime.Seconds, PubSentinelUI.Properties.Resources.PublishingResultWidget_seconds_short));

                        m_publishedWhen.Text = ApplicationInfo.ToRelativeTimeString(completeTime);
                    }


                    // Sizes from the result are scaled by 1024×1024 before formatting. For
                    // example, 1.5 becomes 1572864.
                    Int64 originalFileSize = (Int64)(m_pubResult.SourceSize * 1024.0 * 1024.0);
                    Int64? compressedFileSize = (Int64)(m_pubResult.DestinationSize * 1024.0 * 1024.0);

                    m_publishedOriginalSize.Text = UIHelper.FormatFileSize(originalFileSize);

                    // The check on originalFileSize > 0 keeps the ratio below from dividing by
                    // zero when the source size is zero.
                    if (compressedFileSize != null && originalFileSize > 0)
                    {
                        m_publishedlSize.Text = UIHelper.FormatFileSize((Int64)compressedFileSize);

                        //// Controls
                        double rate = (double)compressedFileSize / (double)originalFileSize;
                        // The percentage is truncated, not rounded. With 30 and 100 the rate is
                        // 0.3 and the text shows 30; with a rate of 0.337 it shows 33.
                        m_compressInfo.Text = String.Format("{0}% {1}", (int)(rate * 100), PubSentinelUI.Properties.Resources.PublishingResultWidget_of_the_original);

                        // The integer part of the rate counts whole multiples of the original
                        // size. The bar shows only the fractional part, scaled to 300. For
                        // example, a rate of 0.3 gives a width of 90 and hides the extra marker,
                        // while 1.25 gives a width of 75 and shows it.
                        int levelDown = (int)rate;
                        //// Histogram graph
                        m_fileHistogram.Width = Math.Abs(rate - levelDown) * 300;
                        m_fileLevelExtra.Visibility = levelDown <= 0 ? Visibility.Hidden : Visibility.Visible;
                    }
                }
                catch { }
            }

            // Throws if the resource is missing, which would abort construction before m_isValid
            // is set.
            m_resultFontFamily = (FontFamily)this.FindResource("ContentFontFamily");

            m_isValid = true;
        }

        /// <summary>
        /// Must be called before the control's border raises Loaded, because the storyboard is only
        /// started from m_itemBorder_Loaded. If it is called later, the opacity is set to 0 here
        /// and nothing runs the animation.
        /// </summary>
        public void AnimateEntrance(AnimationComplete animationCompleteAction = null)
        {
            // The resource is cloned so that each widget gets its own storyboard and its own
            // Completed handler, instead of adding handlers to the shared resource instance.
            m_entranceAnimation = ((Storyboard)this.FindResource("PublishingResultAnimation")).Clone();
            m_entranceAnimation.Completed += new EventHandler(delegate(Object sender, EventArgs e)
            {
                if (animationCompleteAction != null)
                    animationCompleteAction();
            });

            m_itemShell.Opacity = 0;
        }

        /// <summary>
        /// Builds the report in this order: the header paragraph; then the info paragraph with
        /// source details, failure or success details, user and times, event info and warnings.
        /// Inline content keeps being appended to the same Paragraph object after it has been added
        /// to the document.
        /// </summary>
        protected void computeResultText()
        {
            if (m_pubResult == null) return;

            m_resultText = new FlowDocument();
            // A fixed page width of 1000 and IsEnabled false are set on the document itself,
            // regardless of the viewer that shows it.
            m_resultText.PageWidth = 1000;
            m_resultText.IsEnabled = false;

            // success/failure info
            String headerString;
            Paragraph resultHeaderParagraph = new Paragraph();
            Paragraph resultInfoParagraph = new Paragraph();
            resultHeaderParagraph.FontWeight = FontWeights.Bold;
            resultHeaderParagraph.FontSize = 22;
            resultHeaderParagraph.FontFamily = m_resultFontFamily;

            resultInfoParagraph.FontSize = 14;
            resultInfoParagraph.FontWeight = FontWeights.Normal;
            resultInfoParagraph.LineHeight = 22;
            resultInfoParagraph.FontFamily = m_resultFontFamily;

            if (!m_pubResult.Result)
            {
                headerString = PubSentinelUI.Properties.Resources.PublishingResultWidget_Publishing_Failed;
                // The header turns red only on failure. A successful header keeps the default
                // foreground.
                resultHeaderParagraph.Foreground = new SolidColorBrush(Color.FromRgb((byte)0xff, (byte)0x20, (byte)0x20));
            }
            else
                headerString = PubSentinelUI.Properties.Resources.PublishingResultWidget_Publishing_Succeed;
            Run resultHeader = new Run(headerString);

            resultHeaderParagraph.Inlines.Add(resultHeader);

            m_resultText.Blocks.Add(resultHeaderParagraph);

            //original attributes
            if (!String.IsNullOrWhiteSpace(m_pubResult.Source) && File.Exists(m_pubResult.Source))
            {
                try
                {
                    AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Original_File, Path.GetFileName(m_pubResult.Source), false, false, ref resultInfoParagraph);
                    AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Location, Path.GetDirectoryName(m_pubResult.Source), false, false, ref resultInfoParagraph);
                    AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Original_File_Size, UIHelper.FormatFileSize((Int64)(m_pubResult.SourceSize * 1024.0 * 1024.0)), false, false, ref resultInfoParagraph);
                }
                catch (Exception destBasicInfoException)
                {
                    // On failure the label becomes "Path … processing error" and the exception
                    // message is the value. Both strings are non-empty, so the line is added.
                    AddResultInfoToParagraph(String.Format("Path {0} processing error", m_pubResult.Source), destBasicInfoException.Message, false, false, ref resultInfoParagraph);
                }
                resultInfoParagraph.Inlines.Add(new LineBreak());
            }

            // attributes
            XDocument xdoc = m_pubResult.XML;
            // The failure branch adds the info paragraph to the document right away. Later appends
            // still appear because the same Paragraph instance is modified in place.
            if (!m_pubResult.Result)
            {// failed information
                if (!String.IsNullOrEmpty(m_pubResult.ErrorDescription))
                {
                    Run errorRun = new Run(m_pubResult.ErrorDescription);
                    errorRun.FontWeight = FontWeights.DemiBold;
                    errorRun.Foreground = new SolidColorBrush(Color.FromRgb((byte)0xff, (byte)0x20, (byte)0x20));

                    // Error and Details each use the localized label on its own line, followed by
                    // the red demi-bold text and a line break. Each part is added only when its
                    // text is non-empty.
                    resultInfoParagraph.Inlines.Add(new Run(PubSentinelUI.Properties.Resources.PublishingResultWidget_Error));
                    resultInfoParagraph.Inlines.Add(new LineBreak());
                    resultInfoParagraph.Inlines.Add(errorRun);
                    resultInfoParagraph.Inlines.Add(new LineBreak());
                }

                if (!String.IsNullOrEmpty(m_pubResult.ErrorDetails))
                {
                    Run detailsRun = new Run(m_pubResult.ErrorDetails);
                    detailsRun.FontWeight = FontWeights.DemiBold;
                    detailsRun.Foreground = new SolidColorBrush(Color.FromRgb((byte)0xff, (byte)0x20, (byte)0x20));

                    resultInfoParagraph.Inlines.Add(new Run(PubSentinelUI.Properties.Resources.PublishingResultWidget_Details));
                    resultInfoParagraph.Inlines.Add(new LineBreak());
                    resultInfoParagraph.Inlines.Add(detailsRun);
                    resultInfoParagraph.Inlines.Add(new LineBreak());
                }

                resultInfoParagraph.Inlines.Add(new LineBreak());
                m_resultText.Blocks.Add(resultInfoParagraph);
            }
            else
            {// successful information
                //basic attributes
                if (!String.IsNullOrWhiteSpace(m_pubResult.Destination) && File.Exists(m_pubResult.Destination))
                {
                    try
                    {
                        resultInfoParagraph.Inlines.Add(new LineBreak());
                        AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Published_File, Path.GetFileName(m_pubResult.Destination), true, false, ref resultInfoParagraph);
                        AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Location, Path.GetDirectoryName(m_pubResult.Destination), true, false, ref resultInfoParagraph);
                        AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Published_File_Size, UIHelper.FormatFileSize((Int64)(m_pubResult.DestinationSize * 1024.0 * 1024.0)), true, false, ref resultInfoParagraph);
                    }
                    catch (Exception destBasicInfoException)
                    {
                        AddResultInfoToParagraph(String.Format("Path {0} processing error", m_pubResult.Destination), destBasicInfoException.Message, false, false, ref resultInfoParagraph);
                    }
                }

                double rate;
                // Parsing uses the current culture. For example, "42" is shown as "42.0%" and
                // "42.55" as "42.6%", while non-numeric text is shown raw; a null or empty value
                // is dropped by AddResultInfoToParagraph.
                if (Double.TryParse(m_pubResult.ComressionValue, out rate))
                {
                    AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Compression_Ratio, string.Format("{0:0.0}%", rate), true, false, ref resultInfoParagraph);
                }
                else
                {
                    AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Compression_Ratio, m_pubResult.ComressionValue, true, false, ref resultInfoParagraph);
                }
                resultInfoParagraph.Inlines.Add(new LineBreak());
            }

            // other attributes
            try
            {
                // Any exception in this block, including one from AddEventInfo or warning
                // handling, adds an error header and message as separate blocks. It does not abort
                // the document.
                if (xdoc.Root != null)
                {
                    if (xdoc.Descendants(m_pc + "username").FirstOrDefault() != null)
                    {
                        // Uses the first pc:username element anywhere in the document.
                        AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Sentinel_User, xdoc.Descendants(m_pc + "username").FirstOrDefault().Value, false, false, ref resultInfoParagraph);
                    }

                    DateTime startTime;
                    if (xdoc.Descendants(m_pc + "startTime").FirstOrDefault() != null && DateTime.TryParse(xdoc.Descendants(m_pc + "startTime").FirstOrDefault().Value, out startTime))
                    {
                        // ToLocalTime treats a parsed value of Unspecified kind as UTC. A time
                        // written without an offset is therefore shifted by the local UTC offset.
                        AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Start_DateTime, startTime.ToLocalTime().ToString(), false, false, ref resultInfoParagraph);
                    }

                    DateTime completeTime;
                    if (xdoc.Descendants(m_pc + "completeTime").FirstOrDefault() != null && DateTime.TryParse(xdoc.Descendants(m_pc + "completeTime").FirstOrDefault().Value, out completeTime))
                    {
                        AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Complete_Time, completeTime.ToLocalTime().ToString(), false, false, ref resultInfoParagraph);
                    }

                    resultInfoParagraph.Inlines.Add(new LineBreak());

                    AddEventInfo(ref resultInfoParagraph);

                    //Warnings
                    var warnNodes = xdoc.Descendants(m_pc + "warning");
                    // The title shows the total count, e.g. a warnings label followed by "(3)" for
                    // three pc:warning elements anywhere in the document.
                    if (warnNodes.Count() > 0)
                    {
                        var warningTitle = new Run(String.Format("{0} ({1})", PubSentinelUI.Properties.Resources.PublishingResultWidget_warnings, warnNodes.Count()));
                        warningTitle.FontWeight = FontWeights.Bold;
                        warningTitle.FontSize = 18;

                        resultInfoParagraph.Inlines.Add(warningTitle);
                        resultInfoParagraph.Inlines.Add(new LineBreak());
                        resultInfoParagraph.Inlines.Add(new LineBreak());

                        foreach (var warningNode in warnNodes)
                        {
                            // Each warning gets a Source line only if it has a source attribute,
                            // then a Details line from its flattened text. The Details line is
                            // skipped if the flattened text is empty.
                            if (warningNode.Attribute("source") != null)
                                AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Source, warningNode.Attribute("source").Value, false, false, ref resultInfoParagraph);
                            AddResultInfoToParagraph(PubSentinelUI.Properties.Resources.PublishingResultWidget_Details, ConcatSubValues(warningNode), false, false, ref resultInfoParagraph);
                            resultInfoParagraph.Inlines.Add(new LineBreak());
                        }
                    }
                }
            }
            catch (Exception infoException)
            {
                String errorMsg = PubSentinelUI.Properties.Resources.PublishingResultWidget_Error_while_displaying_result_information;

                Paragraph errorHeaderParagraph = new Paragraph();
                errorHeaderParagraph.FontWeight = FontWeights.Bold;
                errorHeaderParagraph.FontSize = 18;

                Run errorHeader = new Run(errorMsg);
                errorHeaderParagraph.Inlines.Add(errorHeader);

                m_resultText.Blocks.Add(errorHeaderParagraph);

                Paragraph errorInfoParagraph = new Paragraph();
                Run errorInfo = new Run(infoException.Message);
                errorInfoParagraph.Inlines.Add(errorInfo);
                m_resultText.Blocks.Add(errorInfoParagraph);
            }

            // In the success path, and whenever the failure path was not taken, the info paragraph
            // is added here. It therefore comes after any error blocks added by the catch. The
            // Parent check avoids adding it twice in the failure path, since a block can belong to
            // only one collection.
            if (resultInfoParagraph.Parent == null)
                m_resultText.Blocks.Add(resultInfoParagraph);
        }

        /// <summary>
        /// Flattens a warning element into one line. Leaf children contribute their text plus a
        /// space, nested children recurse, and whitespace-only leaves are skipped. For example, a
        /// warning with children code "12" and msg "Bad" gives "12 Bad ". An element with no
        /// children returns its whole text value.
        /// </summary>
        private string ConcatSubValues(XElement warningNode)
        {
            StringBuilder ret = new StringBuilder();
            if (warningNode.HasElements)
            {
                foreach (var childNote in warningNode.Elements())
                {
                    if (childNote.HasElements)
                    {
                        // A nested child's text already ends in a space, so this append can leave
                        // two spaces.
                        ret.Append(ConcatSubValues(childNote) + " ");
                    }
                    else if (!String.IsNullOrWhiteSpace(childNote.Value))
                    {
                        ret.Append(childNote.Value + " ");
                    }
                }
            }
            else
            {
                ret.Append(warningNode.Value);
            }

            return ret.ToString();
        }

        /// <summary>
        /// Walks the direct children of each element in m_pubResult.EventInfos and matches them on
        /// local name only, ignoring namespace. Each recognised child becomes one labelled line,
        /// and unknown names are skipped.
        /// </summary>
        private void AddEventInfo(ref Paragraph infoParagraph)
        {
            // event info
            String resultInfoLabel, resultValue;
            foreach (XElement eventInfo in m_pubResult.EventInfos)
            {
                foreach (XElement eventElement in eventInfo.Elements())
                {
                    // Reset on each child so that a value cannot carry over from the previous
                    // element.
                    resultInfoLabel = String.Empty;
                    resultValue = String.Empty;
                    switch (eventElement.Name.LocalName)
                    {
                        case "culture":
                            resultInfoLabel = PubSentinelUI.Properties.Resources.PublishingResultWidget_System_Culture;
                            resultValue = eventElement.Value;
                            break;
                        case "image":
                            if (eventElement.Attribute("width") == null
                                || eventElement.Attribute("height") == null)
                                continue;

                            resultInfoLabel = PubSentinelUI.Properties.Resources.PublishingResultWidget_Output_image;
                            // For example, width 640, height 480 and text "a.png" give "[640x480]:
                            // a.png".
                            resultValue = String.Format("[{0}x{1}]: {2}",
                                eventElement.Attribute("width").Value,
                                eventElement.Attribute("height").Value,
                                eventElement.Value);
                            break;
                        case "importer":
                            if (eventElement.Attribute("name") == null
                                || eventElement.Attribute("build") == null)
                                continue;

                            resultInfoLabel = PubSentinelUI.Properties.Resources.PublishingResultWidget_AddEventInfo_Importer_used;
                            // Arguments are placed as name, localized build word, build number.
                            // For example, name "X" with build "7" shows "X", the build word, then
                            // "7".
                            resultValue = String.Format("{0} {2} {1}",
                                eventElement.Attribute("name").Value,
                                eventElement.Attribute("build").Value,
                            PubSentinelUI.Properties.Resources.PublishingResultWidget_build);
                            break;
                        case "option":
                            if (eventElement.Attribute("name") == null
                                || eventElement.Attribute("value") == null)
                                continue;

                            // Options use a bullet as their label. A blank value is shown as "Not
                            // Defined" rather than being dropped by the empty check.
                            resultInfoLabel = " ● ";
                            resultValue = String.Format("{0}={1}",
                                eventElement.Attribute("name").Value,
                                (String.IsNullOrWhiteSpace(eventElement.Attribute("value").Value)) ? "Not Defined" : eventElement.Attribute("value").Value);
                            break;
                        case "peakMemoryUsage":
                            resultInfoLabel = PubSentinelUI.Properties.Resources.PublishingResultWidget_Peak_memory_used;
                            resultValue = eventElement.Value;
                            break;
                        case "completeTime":
                            resultInfoLabel = PubSentinelUI.Properties.Resources.PublishingResultWidget_Publishing_completed_time;
                            resultValue = eventElement.Value;
                            break;
                        default:
                            continue;
                    }
                    AddResultInfoToParagraph(resultInfoLabel, resultValue, false, false, ref infoParagraph);
                }
            }
            // One extra blank line follows the event block even when no event element matched.
            infoParagraph.Inlines.Add(new LineBreak());
        }

        /// <summary>
        /// Appends label, value and a line break. Nothing is added if either the label or the value
        /// is null or empty. The value run follows the label directly, with no separator added
        /// here; bold vs demi-bold is set by applyHeavy, and both runs turn red when isError is
        /// true.
        /// </summary>
        private void AddResultInfoToParagraph(String resultInfoLabel, String resultValue, bool applyHeavy, bool isError, ref Paragraph infoParagraph)
        {
            if (String.IsNullOrEmpty(resultValue) || String.IsNullOrEmpty(resultInfoLabel))
                return;

            Run resultInfoRun = new Run(resultInfoLabel);
            Run value = new Run(resultValue);

            value.FontWeight = applyHeavy ? FontWeights.Bold : FontWeights.DemiBold;
            if (isError)
            {
                resultInfoRun.Foreground = new SolidColorBrush(Color.FromRgb((byte)0xff, (byte)0x20, (byte)0x20));
                value.Foreground = new SolidColorBrush(Color.FromRgb((byte)0xff, (byte)0x20, (byte)0x20));
            }

            infoParagraph.Inlines.Add(resultInfoRun);
            infoParagraph.Inlines.Add(value);
            infoParagraph.Inlines.Add(new LineBreak());
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Toggles through the property, so the style swap in its setter runs on every click.
            if (IsSelected)
                IsSelected = false;
            else
                IsSelected = true;

            if (ItemSelected != null)
                ItemSelected(this, null);
        }

        /// <summary>
        /// Resets the shell to its start state, zero vertical scale and transparent, then starts
        /// the storyboard on it. The cast requires the shell's LayoutTransform to be a
        /// ScaleTransform, or it throws.
        /// </summary>
        private void m_itemBorder_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_entranceAnimation != null)
            {
                ((ScaleTransform)(m_itemShell.LayoutTransform)).ScaleY = 0;
                m_itemShell.Opacity = 0;
                m_entranceAnimation.Begin(m_itemShell);
            }
        }

        /// <summary>
        /// Acts only for successful results. It opens the destination path through the shell, so
        /// the application associated with that file type handles it; any failure, such as a
        /// missing file or no association, is silently ignored.
        /// </summary>
        private void OpenResult3D(object sender, MouseButtonEventArgs e)
        {
            if (m_pubResult == null || !m_pubResult.Result)
                return;
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = m_pubResult.Destination;
                p.StartInfo.UseShellExecute = true;
                p.Start();
            }
            catch
            { }
            
        }
    }
}
