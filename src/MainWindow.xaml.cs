using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using EasyBrowser.Classes;
using System.Windows.Media;
using System.Windows.Input;

namespace EasyBrowser
{
    public partial class MainWindow
    {
        /// <summary>
        /// One worker serves every validation; ValidateURI_Click only starts it when it is idle, so
        /// a second click during a run is ignored rather than queued.
        /// </summary>
        private readonly BackgroundWorker _bw = new BackgroundWorker();

        /// <summary>
        /// A MainWindow that is loaded.
        /// </summary>
        public MainWindow()
        {
            // The splash screen is shown and closed before InitializeComponent, so the window
            // builds only after the 1.5 second sleep has passed on the UI thread.
            InitializeSplashScreen();
            InitializeComponent();
            InitializeStartups();
            InitializeBrowserInfo();
        }

        private static void InitializeSplashScreen()
        {
            // The path is a resource name inside the assembly, so the image must be built as a
            // SplashScreen or Resource item for this call to find it.
            var splashScreen = new SplashScreen("Splash_Icons/SplashScreen.png");
            splashScreen.Show(true);

            // This blocks the UI thread on purpose; nothing else runs during the sleep, so any
            // longer value directly delays the first paint of the window.
            Thread.Sleep(1500);
            // A 20 ms fade makes the close nearly instant once the sleep has ended.
            splashScreen.Close(TimeSpan.FromMilliseconds(20));            
        }

        /// <summary>
        /// Has to run after InitializeComponent, because it touches StatusOutput, which is null
        /// until the XAML has been loaded.
        /// </summary>
        private void InitializeStartups()
        {
            //when mainwindow loads format the statusoutput
            //and set it the the default text.

            //subscribe tohandle the 'Escape' keyDown
            PreviewKeyDown += HandleEsc;

            // ReportProgress throws InvalidOperationException unless this is set, and
            // DownloadDataFunc and ReadXmlFileFunc both call it.
            _bw.WorkerReportsProgress = true;
            // Nothing in this class calls CancelAsync, so the Cancelled branch in
            // bw_RunWorkerCompleted is reached only if a caller adds one.
            _bw.WorkerSupportsCancellation = true;
            _bw.DoWork += bw_DoWork;
            _bw.ProgressChanged += bw_ProgressChanged;
            _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            // The completed handler switches the foreground to WhiteSmoke on success, so the black
            // foreground has to be set here for the initial text.
            StatusOutput.Foreground = Brushes.Black;

            StatusOutput.Text = "Waiting for input";
        }

        /// <summary>
        /// Both branches of each conditional give the same label, so the process checks never
        /// change what the user sees.
        /// </summary>
        private void InitializeBrowserInfo()
        {
            // Checking if selected Browsers are currently running for later use.
            var operaRunning = Process.GetProcesses().Any(p => p.ProcessName.Contains("opera"));
            // ProcessName.Contains is case sensitive, so "opera" matches only lower case process
            // names; the Safari check further down searches for "Safari" with a capital letter.
            CheckBoxOpera.Content = operaRunning ? "Opera Internet Browser" : "Opera Internet Browser";

            // Each check calls Process.GetProcesses again, so the list is fetched five times while
            // the constructor runs.
            var internetExplorerRunning = Process.GetProcesses().Any(p => p.ProcessName.Contains("iexplore"));
            CheckBoxInternetExplorer.Content = internetExplorerRunning ? "Internet Explorer" : "Internet Explorer";

            var chromeRunning = Process.GetProcesses().Any(p => p.ProcessName.Contains("chrome"));
            CheckBoxChrome.Content = chromeRunning ? "Google Chrome" : "Google Chrome";

            var firefoxRunning = Process.GetProcesses().Any(p => p.ProcessName.Contains("firefox"));
            CheckBoxFirefox.Content = firefoxRunning ? "Mozilla Firefox" : "Mozilla Firefox";

            var safariRunning = Process.GetProcesses().Any(p => p.ProcessName.Contains("Safari"));
            CheckBoxSafari.Content = safariRunning ? "Apple Safari" : "Apple Safari";
        }

        /// <summary>
        /// Handling Event when we click on the 'About' Menu Item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EasyBrowserAbout_OnClick(object sender, RoutedEventArgs e)
        {
            // The "\n" sequences split the text across three lines of the message box.
            MessageBox.Show("EasyBrowser v1.0\nAlex Sample\nwww.author.example");
            
        }

        /// <summary>
        /// Getting Version info of Opera
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OmOperaClick(object sender, RoutedEventArgs e)
        {
            // The path is fixed to a 32-bit Program Files install. GetVersionInfo throws
            // FileNotFoundException when the file is absent, and the catch below tells the user.
            try
            {
                var myFileVersionInfo = FileVersionInfo.GetVersionInfo(@"C:\Program Files (x86)\Opera\opera.exe");
                var description = myFileVersionInfo.FileDescription;
                // FileBuildPart and ProductMajorPart are read from different version blocks, file and
                // product, so the two numbers need not belong to the same version string.
                var build = myFileVersionInfo.FileBuildPart;
                var version = myFileVersionInfo.ProductMajorPart;

                MessageBox.Show(description + "\nVersion: " + version + "\nBuild: " + build);
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Opera Internet Browser is not installed.");
            }
        }

        /// <summary>
        /// Allows users to close the program by pressing the escape key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            // Subscribed through PreviewKeyDown, so Escape closes the window even while a text box
            // has focus and would otherwise consume the key.
            if (e.Key == Key.Escape)
                Close();
        }

        /// <summary>
        /// DownloadDataFunc method that reports progress to the progressbar,
        /// it uses a URL parameter to get the string from the webclient.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string DownloadDataFunc(string url)
        {
            // This runs on the worker thread; ReportProgress marshals the text to
            // bw_ProgressChanged on the UI thread, which shows it in StatusOutput.
            _bw.ReportProgress(10, "Creating WebClient");

            //Creating a webclient
            var client = new WebClient();

            //The downloadstring using the URL to download a XML file from W3C
            var downloadString = "http://validator.w3.org/check?uri=" + System.Uri.EscapeDataString(url) + "&charset=utf-8&output=soap12";

            // Headers are set before DownloadData, since WebClient sends only the headers present
            // when the request starts.
            client.Headers["User-Agent"] = "EasyBrowser (www.author.example)";
            // This adds a header literally named "POST"; it does not change the method, so the
            // request is still the GET that DownloadData issues.
            client.Headers.Add("POST", "HTTP/1.1");

            // EscapeDataString encodes the whole entered URL, so "a b&c" goes out as "a%20b%26c"
            // and cannot break the query string; output=soap12 asks for the SOAP 1.2 XML reply
            // that ReadXmlFileFunc parses.
            _bw.ReportProgress(20, "Checking for errors");
            //Downloading the data from the website
            // The client is disposed as soon as the reply has been read.
            byte[] data;
            using (client)
            {
                data = client.DownloadData(downloadString);
            }

            //Encoding the XML string
            var xmlString = Encoding.UTF8.GetString(data);

            // Returning the encodedstring so it can be used in the ReadXmlFileFunc().
            return xmlString;
        }

        /// <summary>
        /// Read the downloaded XML tags and return them in a ValidationsInfo.
        /// XMLDocument is used to seperate tag names to values.
        /// Linq to get do complex query and handling of namespaces.
        /// </summary>
        /// <param name="downloadedString"></param>
        /// <param name="e"></param>
        public void ReadXmlFileFunc(string downloadedString, DoWorkEventArgs e)
        {
            // LoadXml throws XmlException on malformed text; that happens outside the try below,
            // so it reaches bw_RunWorkerCompleted through e.Error.
            var xmlDocument = new XmlDocument();
            // A null resolver stops the parser from fetching any external DTD or entity named in
            // the downloaded reply.
            xmlDocument.XmlResolver = null;
            // load the string as a XML Document
            xmlDocument.LoadXml(downloadedString);

            // take all of the inner text
            var innerText = xmlDocument.InnerXml;


            // The document is serialised back through InnerXml and parsed again as an XElement, so
            // the text is parsed twice: once by XmlDocument, once by LINQ to XML.
            _bw.ReportProgress(50, "Parsing to XML Element");

            //Creating an XElement based on the innerText
            XElement src = XElement.Parse(innerText);

            // Namespace for soap12
            XNamespace soapNamespace = "http://www.w3.org/2003/05/soap-envelope";
            // Namespace for markup-validator
            XNamespace validatorNamespace = "http://www.w3.org/2005/10/markup-validator";

            // Called without a state object, so e.UserState is null and the status box is left
            // empty until the worker finishes.
            _bw.ReportProgress(100);
            //Estracting various of elements into the filteredDataResult ValidationInfoClass using Namespaces
            //Linq to combine the queries.
            //Wrapped in a try/catch in case something goes bad!
            try
            {
                // Each chain of Element calls throws NullReferenceException if any element is
                // missing from the reply. The catch then passes the fault on through e.Error.
                var filteredDataResult = new ValidationInfo
                {
                    CheckedUri = src.Element(soapNamespace + "Body").Element(validatorNamespace + "markupvalidationresponse").Element(validatorNamespace + "uri").Value,
                    Doctype = src.Element(soapNamespace + "Body").Element(validatorNamespace + "markupvalidationresponse").Element(validatorNamespace + "doctype").Value,
                    Charset = src.Element(soapNamespace + "Body").Element(validatorNamespace + "markupvalidationresponse").Element(validatorNamespace + "charset").Value,
                    Validity = src.Element(soapNamespace + "Body").Element(validatorNamespace + "markupvalidationresponse").Element(validatorNamespace + "validity").Value,
                    ErrorCount = src.Element(soapNamespace + "Body").Element(validatorNamespace + "markupvalidationresponse").Element(validatorNamespace + "errors").Element(validatorNamespace + "errorcount").Value,
                    WarningCount = src.Element(soapNamespace + "Body").Element(validatorNamespace + "markupvalidationresponse").Element(validatorNamespace + "warnings").Element(validatorNamespace + "warningcount").Value,
                    ErrorMessage = new List<string>(),
                    ErrorLine = new List<string>(),
                    WarningID = new List<string>(),
                };

                // Descendants searches the whole response, so errors and warnings both end up in
                // one list in document order; the index-based pairing in bw_RunWorkerCompleted
                // depends on that order.
                foreach (var element in src.Descendants(validatorNamespace + "message"))
                {
                    filteredDataResult.ErrorMessage.Add(element.Value);
                }
               
                // A message that has no line element leaves this list shorter than ErrorMessage,
                // and after that point the lines and messages no longer match by index.
                foreach (var element in src.Descendants(validatorNamespace + "line"))
                {
                    filteredDataResult.ErrorLine.Add("Line: " + element.Value);
                }

                foreach (var element in src.Descendants(validatorNamespace + "messageid"))
                {
                    // Every message id is gathered, including error ids, even though the field is
                    // named for warnings.
                    filteredDataResult.WarningID.Add("MessageID " + element.Value);
                }
                
                // The result is only set on success; on failure the exception below reaches the
                // completed handler as e.Error, so it never reads a null result.
                e.Result = filteredDataResult;
            }
            catch (Exception ex)
            {
                // Thrown on the worker thread; BackgroundWorker hands it to bw_RunWorkerCompleted,
                // which shows it in StatusOutput.
                throw new InvalidOperationException("0x000002: Something went wrong. Try again!", ex);
            }
        }

        // Background worker to handle the DownloadsDataFunks and the Xml Parsing
        // because it allows you to let it do work in the background not effecting the GUI
        // giving the user the chance to do stuff in the GUI while checking for errors at the same time.
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception thrown here, for example a WebException from DownloadData, is caught
            // by BackgroundWorker and delivered in RunWorkerCompletedEventArgs.Error.
            ReadXmlFileFunc(DownloadDataFunc(e.Argument.ToString()), e);
        }

        // The progress to show while validation check.
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Preventing user to press ValidationAdress to open Source File.
            ValidationAdress.Cursor = Cursors.Wait;
            // Both the tooltip made invisible and the wait cursor tell the user the address label
            // is not ready; bw_RunWorkerCompleted puts back the hand cursor and a text tooltip.
            var tip = new ToolTip();
            tip.Opacity = 0;
            ValidationAdress.ToolTip = tip;

            StatusOutput.Foreground = Brushes.Black;
            // The as cast gives null for the bare ReportProgress(100) call, so that report clears
            // the status text.
            StatusOutput.Text = e.UserState as string;
        }

        //On click showing progress and validating the XML.
        private void ValidateURI_Click(object sender, RoutedEventArgs e)
        {
            //Disabling the ValidateButton while making the validation.
            ValidateUri.IsEnabled = false;

            //Clear all old Outputs upon next validation.
            StatusOutput.Clear();
            // This replaces the green or red brush left from the last result; StatusOutput.Clear
            // has already emptied the text.
            StatusOutput.Background = Brushes.WhiteSmoke;
            ValidationErrors.Clear();
            // The empty address label is what ValidationAdress_OnMouseDoubleClick checks to refuse
            // opening a page until a result arrives.
            ValidationResult.Content = "";
            ValidationAdress.Content = "";
            ValidationEncoding.Content = "";
            ValidationDoctype.Content = "";


            //Calling the backgroundworker so the progressbar will work normally.
            if (!_bw.IsBusy)
            {
                // The raw text goes to the worker as entered, so the "Enter URL" placeholder can
                // be sent too.
                _bw.RunWorkerAsync(Uri.Text);
            }
        }

        //Gets fired when the Runworker completes.
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Sets the mouse cursor back to normal.
            ValidationAdress.Cursor = Cursors.Hand;

            //Shows how to open the validated address.
            ValidationAdress.ToolTip = "DoubleClick to open website.";

            //Enable ValidateButton again.
            ValidateUri.IsEnabled = true;

            // The try covers any fault while the result is shown; the catch shows a message box.
            try
            {
                // Error is checked before Result, because reading Result when Error is set throws
                // TargetInvocationException.
                if (e.Cancelled)
                    StatusOutput.Text = "Stopped!";
                else if (e.Error != null)
                    StatusOutput.Text = "Error: " + e.Error.Message;
                else
                {
                    // The white foreground is chosen to stand out against the green or red
                    // background set below; if Validity is neither "true" nor "false", it stays on
                    // the WhiteSmoke background.
                    StatusOutput.Foreground = Brushes.WhiteSmoke;

                    // Validity is compared as text, so only the exact strings "true" and "false"
                    // choose a branch.
                    var filteredData = e.Result as ValidationInfo;
                    StatusOutput.Text = "Done!";

                    //Setting the Result Labels and various description levels    

                    string errorString;
                    // Both labels need a value on every path that reads them; each branch below
                    // assigns them before they are used.
                    string warningString;

                    //Heading Labels coded.
                    if (filteredData.Validity == "true")
                    {
                        //Mapping Doctype to Naming!
                        switch (filteredData.Doctype)
                        {
                            //Normal Doctype's
                            case "-//W3C//DTD XHTML 1.0 Transitional//EN":
                                // A doctype that matches no case leaves DoctypeSended unset and
                                // the doctype label empty, so the status line ends with whatever
                                // the field holds by default.
                                filteredData.DoctypeSended = "XHTML 1.0 Transitional";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case  "-//W3C//DTD XHTML 1.0 Strict//EN":
                                filteredData.DoctypeSended = "XHTML 1.0 Strict";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML 1.0 Frameset//EN":
                                filteredData.DoctypeSended = "XHTML 1.0 Frameset";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML+RDFa 1.0//EN":
                                filteredData.DoctypeSended = "XHTML+RDFa 1.0";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML 1.1//EN":
                                filteredData.DoctypeSended = "XHTML 1.1";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML Basic 1.1//EN":
                                filteredData.DoctypeSended = "XHTML Basic 1.1";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD HTML 4.01//EN":
                                filteredData.DoctypeSended = "HTML 4.01";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD HTML 4.01 Transitional//EN":
                                filteredData.DoctypeSended = "HTML 4.01 Transitional";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD HTML 4.01 Frameset//EN":
                                filteredData.DoctypeSended = "HTML 4.01 Frameset";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "HTML5":
                                filteredData.DoctypeSended = "HTML 5";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML 1.1 plus MathML 2.0 plus SVG 1.1//EN":
                                filteredData.DoctypeSended = "XHTML 1.1 plus MathML 2.0 plus SVG 1.1";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            //SpecialSVG Doctypes and HTML Strict
                            case "-//W3C//DTD SVG 1.1//EN":
                                filteredData.DoctypeSended = "SVG 1.1 Full";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD SVG 1.0//EN":
                                filteredData.DoctypeSended = "SVG 1.1";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD SVG 1.1 Basic//EN":
                                filteredData.DoctypeSended = "SVG 1.1 Basic";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD SVG 1.1 Tiny//EN":
                                filteredData.DoctypeSended = "SVG 1.1 Tiny";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            //No Doctype found
                            case "":
                                // "???" goes into the status sentence, while the label shows its
                                // own text; the two parts are set separately on purpose.
                                filteredData.DoctypeSended = "???";
                                ValidationDoctype.Content = "No Doctype found!";
                                break;
                        }

                        // This replaces the "Done!" text set a few steps earlier, so "Done!" is
                        // never shown on this path.
                        StatusOutput.Text = "This document was successfully checked as " + filteredData.DoctypeSended;

                        // Counts arrive as strings; only an exact "1" takes the singular, so "0"
                        // gives "0 errors".
                        if (filteredData.ErrorCount == "1")
                            errorString = "error";
                        else
                            errorString = "errors";

                        if (filteredData.WarningCount == "1")
                            warningString = "warning";
                        else
                            warningString = "warnings";

                        // Example: ErrorCount "0" and WarningCount "1" give "0 errors, and 1
                        // warning".
                        ValidationResult.Content = filteredData.ErrorCount + " " + errorString + ", and " + filteredData.WarningCount + " " + warningString;
                        ValidationEncoding.Content = filteredData.Charset;
                        ValidationAdress.Content = filteredData.CheckedUri;

                        //MessageID and Error Description added in the order they appear.
                        for (int i = 0; i < filteredData.WarningID.Count; i++)
                        {
                            // Indexes ErrorMessage with the WarningID position. That works only
                            // while each message has exactly one message id, since both lists come
                            // from the same Descendants pass.
                            var getWarning = filteredData.WarningID[i];
                            ValidationErrors.AppendText(getWarning + ": " + "\n");

                            var getMessage = filteredData.ErrorMessage[i];

                            ValidationErrors.AppendText(getMessage + "\n" + "\n");
                        }

                        //Green Color
                        var brushConverter = new BrushConverter();

                        // BrushConverter returns an object, so the as cast yields null for an
                        // unparsable string; the null check keeps the old background in that case.
                        var bgColorGreen = brushConverter.ConvertFrom("#06B025") as Brush;

                        //Preventing to be changed, because it is frozen.
                        if (bgColorGreen != null)
                        {
                            // Freezing makes the brush read-only; this brush is made fresh on each
                            // completion and shared by Background and BorderBrush.
                            bgColorGreen.Freeze();
                            StatusOutput.Background = bgColorGreen;
                            StatusOutput.BorderBrush = bgColorGreen;
                        }
                    }
                    else if (filteredData.Validity == "false")
                    {
                        //Mapping Doctype to Naming!
                        switch (filteredData.Doctype)
                        {
                            //Normal Doctype's
                            case "-//W3C//DTD XHTML 1.0 Transitional//EN":
                                filteredData.DoctypeSended = "XHTML 1.0 Transitional";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML 1.0 Strict//EN":
                                filteredData.DoctypeSended = "XHTML 1.0 Strict";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML 1.0 Frameset//EN":
                                filteredData.DoctypeSended = "XHTML 1.0 Frameset";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML+RDFa 1.0//EN":
                                filteredData.DoctypeSended = "XHTML+RDFa 1.0";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML 1.1//EN":
                                filteredData.DoctypeSended = "XHTML 1.1";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML Basic 1.1//EN":
                                filteredData.DoctypeSended = "XHTML Basic 1.1";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD HTML 4.01//EN":
                                filteredData.DoctypeSended = "HTML 4.01";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD HTML 4.01 Transitional//EN":
                                filteredData.DoctypeSended = "HTML 4.01 Transitional";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD HTML 4.01 Frameset//EN":
                                filteredData.DoctypeSended = "HTML 4.01 Frameset";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "HTML5":
                                filteredData.DoctypeSended = "HTML 5";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD XHTML 1.1 plus MathML 2.0 plus SVG 1.1//EN":
                                filteredData.DoctypeSended = "XHTML 1.1 plus MathML 2.0 plus SVG 1.1";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;

                            //SpecialSVG Doctypes and HTML Strict + Historic
                            case "-//W3C//DTD SVG 1.1//EN":
                                filteredData.DoctypeSended = "SVG 1.1 Full";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD SVG 1.0//EN":
                                filteredData.DoctypeSended = "SVG 1.1";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD SVG 1.1 Basic//EN":
                                filteredData.DoctypeSended = "SVG 1.1 Basic";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            case "-//W3C//DTD SVG 1.1 Tiny//EN":
                                filteredData.DoctypeSended = "SVG 1.1 Tiny";
                                ValidationDoctype.Content = filteredData.DoctypeSended;
                                break;
                            
                            // "-//IETF//DTD HTML 2.0//EN" & "-//W3C//DTD HTML 3.2 Final//EN" & "-//W3C//DTD XHTML Basic 1.0//EN" have been Deprecated since HTML 4!
                            case "-//IETF//DTD HTML 2.0//EN":
                                filteredData.DoctypeSended = "HTML 2.0";
                                // Only this branch has the three historic doctypes, so a valid
                                // document with one of them falls through the switch in the
                                // success branch.
                                ValidationDoctype.Content = filteredData.DoctypeSended + "- Historical Doctype (outdated)";
                                break;
                            case "-//W3C//DTD HTML 3.2 Final//EN":
                                filteredData.DoctypeSended = "HTML 3.2 Final";
                                ValidationDoctype.Content = filteredData.DoctypeSended + "- Historical Doctype (outdated)";
                                break;
                            case "-//W3C//DTD XHTML Basic 1.0//EN":
                                filteredData.DoctypeSended = "XHTML Basic 1.0";
                                ValidationDoctype.Content = filteredData.DoctypeSended + "- Historical Doctype (outdated)";
                                break;
                            //No Doctype or Error
                            case "":
                                filteredData.DoctypeSended = "???";
                                ValidationDoctype.Content = "No Doctype found!";
                                break;
                        }

                        // This replaces "Done!" just as the success branch does.
                        StatusOutput.Text = "Errors found while checking this document as " + filteredData.DoctypeSended;

                        //Heading Labels coded.
                        if (filteredData.ErrorCount == "1")
                            errorString = "error";
                        else
                            errorString = "errors";

                        if (filteredData.WarningCount == "1")
                            warningString = "warning";
                        else
                            warningString = "warnings";

                        ValidationResult.Content = filteredData.ErrorCount + " " + errorString + ", and " + filteredData.WarningCount + " " + warningString;
                        ValidationEncoding.Content = filteredData.Charset;
                        ValidationAdress.Content = filteredData.CheckedUri;

                        //ErrorLine and Error Description added in the order they appear.
                        for (int i = 0; i < filteredData.ErrorLine.Count; i++)
                        {
                            // ErrorLine[i] is paired with ErrorMessage[i]. If any message lacks a
                            // line element, every later pair is shifted, and the loop stops at
                            // ErrorLine.Count.
                            var getLine = filteredData.ErrorLine[i];
                            ValidationErrors.AppendText(getLine + ": " + "\n");

                            var getMessage = filteredData.ErrorMessage[i];

                            ValidationErrors.AppendText(getMessage + "\n" + "\n");
                        }

                        //Setting the Result Labels and various description levels
                        //Red Color
                        var brushConverter = new BrushConverter();

                        // The red brush follows the same parse, null check and freeze steps as the
                        // green one.
                        var bgColorRed = brushConverter.ConvertFrom("#D23D24") as Brush;

                        //Preventing to be changed, because it is frozen.
                        if (bgColorRed != null)
                        {
                            bgColorRed.Freeze();
                            StatusOutput.Background = bgColorRed;
                            StatusOutput.BorderBrush = bgColorRed;
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("0x000001: Something went wrong. Try Again!");
            }
        }

        /// <summary>
        /// Clears only the exact placeholder, so text the user has typed stays when the box gets
        /// focus again.
        /// </summary>
        private void Uri_OnGotFocus(object sender, RoutedEventArgs e)
        {
            //When Focused, Clear if it is default text "Enter URL" and gets Focued - if it's anything but that it will not clear the selected text inside the textbox.
            if (Uri.Text == "Enter URL")
            {
                // An empty box is not caught by the "Enter URL" check in RunBrowsers_Click, so
                // that check blocks only the untouched placeholder.
                Uri.Clear();
            }
        }

        private void RunBrowsers_Click(object sender, RoutedEventArgs e)
        {
            //Run All selected Browsers At Once.
            if (CheckBoxAll.IsChecked == true)
            {
                // Opens the user input URL in all installed Browsers needed.
                try
                {
                    Process.Start("Firefox.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Mozilla Firefox is not installed. Please uncheck this browser.");
                }
                // Each browser has its own try, so one missing browser does not stop the others.
                try
                {
                    Process.Start("Opera.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Opera Internet Browser is not installed. Please uncheck this browser.");
                }
                try
                {
                    Process.Start("Chrome.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Google Chrome is not installed. Please uncheck this browser.");
                }
                try
                {
                    Process.Start("Safari.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Apple Safari is not installed. Please uncheck this browser.");
                }
                // Names without a path are resolved by the shell through App Paths registration,
                // not the working folder, so a browser missing from the registry throws
                // Win32Exception.
                try
                {
                    Process.Start("IExplore.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Internet Explorer is not installed. Please uncheck this browser.");
                }
            }
            else
            {
                //Message if no check box is check
                if (CheckBoxInternetExplorer.IsChecked != true && CheckBoxOpera.IsChecked != true && CheckBoxSafari.IsChecked != true && CheckBoxChrome.IsChecked != true && CheckBoxFirefox.IsChecked != true)
                {
                    // Ticking "All" and then unticking one box leaves "All" checked, so the
                    // earlier branch still starts every browser.
                    MessageBox.Show("Please Choose an Internet Browser.");
                }
                else if (Uri.Text == "Enter URL")
                {
                    MessageBox.Show("Please enter an URL.");
                }
                else
                {
                    //This way we can run any of the browsers, being selected with the preffered url.
                    //Fixes has been made to let the user still launch the web page even if it doesnt have http:// in it already.
                    if (CheckBoxInternetExplorer.IsChecked == true)
                    {
                        // Each browser has its own try, so one missing browser does not stop the
                        // others that are ticked.
                        try
                        {
                            if (Uri.Text.Contains("://"))
                            {
                                Process.Start("IExplore.exe", Uri.Text);
                            }
                            else
                            {
                                Process.Start("IExplore.exe", "http://" + Uri.Text);
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Internet Explorer is not installed. Please uncheck this browser.");
                        }
                    }

                    // Browsers are started in this order: Internet Explorer, Opera, Safari,
                    // Chrome, Firefox. The checkboxes are laid out in a different order.
                    if (CheckBoxOpera.IsChecked == true)
                    {
                        try
                        {
                            if (Uri.Text.Contains("://"))
                            {
                                Process.Start("Opera.exe", Uri.Text);
                            }
                            else
                            {
                                Process.Start("Opera.exe", "http://" + Uri.Text);
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Opera Internet Browser is not installed. Please uncheck this browser.");
                        }
                    }

                    if (CheckBoxSafari.IsChecked == true)
                    {
                        try
                        {
                            if (Uri.Text.Contains("://"))
                            {
                                Process.Start("Safari.exe", Uri.Text);
                            }
                            else
                            {
                                Process.Start("Safari.exe", "http://" + Uri.Text);
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Apple Safari is not installed. Please uncheck this browser.");
                        }
                    }

                    if (CheckBoxChrome.IsChecked == true)
                    {
                        try
                        {
                            if (Uri.Text.Contains("://"))
                            {
                                Process.Start("Chrome.exe", Uri.Text);
                            }
                            else
                            {
                                Process.Start("Chrome.exe", "http://" + Uri.Text);
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Google Chrome is not installed. Please uncheck this browser.");
                        }
                    }

                    if (CheckBoxFirefox.IsChecked == true)
                    {
                        try
                        {
                            if (Uri.Text.Contains("://"))
                            {
                                Process.Start("Firefox.exe", Uri.Text);
                            }
                            else
                            {
                                Process.Start("Firefox.exe", "http://" + Uri.Text);
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Mozilla Firefox is not installed. Please uncheck this browser.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The label shows the URI that the validator reported, not the text box, so what opens is
        /// the address that was actually checked.
        /// </summary>
        private void ValidationAdress_OnMouseDoubleClick(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var address = ValidationAdress.Content as string;
            // Content is empty during and before a run, because ValidateURI_Click clears it and
            // only a completed success or failure branch fills it.
            if (string.IsNullOrEmpty(address))
            {
                MessageBox.Show("Wait for the validation to finish.");
            }
            else
            {
                //Opens the URL shown in the Validation Adress Label.
                System.Uri target;
                // Only absolute http and https addresses are opened; any other scheme is quietly
                // ignored, so Process.Start cannot be handed a file path or command.
                if (System.Uri.TryCreate(address, UriKind.Absolute, out target) &&
                    (target.Scheme == System.Uri.UriSchemeHttp || target.Scheme == System.Uri.UriSchemeHttps))
                {
                    // Handing a URL to Process.Start opens it in the default browser through the
                    // shell, not in the browsers ticked above.
                    Process.Start(target.AbsoluteUri);
                }
            }
        }

        /// <summary>
        /// Wired to Click, not Checked, so only a user click runs it; setting IsChecked from code
        /// would not fire it again.
        /// </summary>
        private void CheckBoxAll_Checked(object sender, RoutedEventArgs e)
        {
            //Quick Fix.
            //Allows to choose all, but will deselect all checkboxes if unchecked och only this one.
            if (CheckBoxAll.IsChecked == true)
            {
                // Turning on every box does not lock them; each can still be cleared by hand while
                // "All" stays ticked.
                CheckBoxOpera.IsChecked = true;
                CheckBoxChrome.IsChecked = true;
                CheckBoxFirefox.IsChecked = true;
                CheckBoxSafari.IsChecked = true;
                CheckBoxInternetExplorer.IsChecked = true;

            }
            else if (CheckBoxAll.IsChecked == false)
            {
                // Null is never reached, because the XAML does not make this a three-state
                // checkbox, so a click gives only true or false.
                CheckBoxOpera.IsChecked = false;
                CheckBoxChrome.IsChecked = false;
                CheckBoxFirefox.IsChecked = false;
                CheckBoxSafari.IsChecked = false;
                CheckBoxInternetExplorer.IsChecked = false;
            }
        }
    }
}
