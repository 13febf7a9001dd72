/*
 * Shows the outcome of a publish, using the PublishResult, PublishMessage, PublishURL and
 * LayerFeatureCounts that were set before it loads. On success it lists the feature count of each
 * layer and offers a view button that opens PublishURL. On failure it shows only the message,
 * along with a publish button that closes the dialog with DialogResult set to true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows;

namespace Autodesk.Gis.UI.ArcGIS
{
    //The WPF window of publish result.
    public partial class PublishResultForm : Window
    {
        private IntPtr windowHandle;
        /// <summary>
        /// A PublishResult equal to this value counts as success; any other value is treated as
        /// failure.
        /// </summary>
        private const int PublishSucceeded = 1;
        public PublishResultForm()
        {
            InitializeComponent();
            this.SourceInitialized += new EventHandler(PublishResultForm_SourceInitialized);
        }
        public int PublishResult { get; set; }

        public string PublishMessage { get; set; }

        public string PublishURL { get; set; }

        /// <summary>
        /// Read only when PublishResult is success, and it must then be non-null, because the
        /// foreach in buildMessage would throw on null.
        /// </summary>
        public IDictionary<string, int> LayerFeatureCounts { get; set; }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// All four properties must be set before the window loads, because the text and the button
        /// visibility are fixed here.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            publishResultMessageText.Text = buildMessage();

            if (this.PublishResult == PublishSucceeded)
            {
                this.publishResultMessageLabel.Content = Properties.Resources.MsgPublishSucceeded;
                this.viewButton.Visibility = Visibility.Visible;
                this.publishButton.Visibility = Visibility.Hidden;
            }
            else
            {
                this.publishResultMessageLabel.Content = Properties.Resources.MsgPublishFailed;
                this.viewButton.Visibility = Visibility.Hidden;
                this.publishButton.Visibility = Visibility.Visible;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        private void viewButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // UseShellExecute hands the URL to the shell, which opens it in the default
                // handler.
                Process.Start(new ProcessStartInfo { UseShellExecute = true, FileName = this.PublishURL });
            }
            catch (SystemException ex)
            {
                // SystemException covers the failures Process.Start can raise, and these are shown
                // instead of being propagated. The window closes either way.
                MessageBox.Show(ex.Message, this.Title);
            }
            this.Close();
        }

        private void publishButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a modal dialog with a true result. Leaving through the
            // other buttons or the title bar returns false from ShowDialog.
            this.DialogResult = true;
            this.Close();
        }

        private void PublishResultForm_SourceInitialized(object sender, EventArgs e)
        {
            this.windowHandle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            WpfWindowHelper.DisableMinimizeButton(windowHandle);
            WpfWindowHelper.DisableMaximizeButton(windowHandle);
        }

        /// <summary>
        /// For a success with layers "Roads" holding 12 features and "Parcels" holding 3, this
        /// gives the message, a blank line, "Roads: 12" and "Parcels: 3". For a failure, only the
        /// message line is returned.
        /// </summary>
        private string buildMessage()
        {
            StringBuilder output = new StringBuilder();
            output.AppendLine(this.PublishMessage);
            if (this.PublishResult != PublishSucceeded)
            {
                return output.ToString();
            }
            output.AppendLine();
            foreach (var pair in this.LayerFeatureCounts)
            {
                output.AppendFormat("{0}: {1}\n", pair.Key, pair.Value);
            }
            return output.ToString();
        }
    }
}
