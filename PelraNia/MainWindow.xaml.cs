using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using TopSolid.Cad.Design.Automating;
using TopSolid.Kernel.Automating;

namespace PelraNia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Choose_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog();

            // Set filter for file extension and default file extension 
            dialog.DefaultExt = ".zip";
            dialog.Multiselect = false;
            dialog.Filter = "ZIP files(.zip)|*.zip";
            var res = dialog.ShowDialog();
            if (res.HasValue && res.Value) {
                filename.Text = dialog.FileName;
            }
        }

        private void Import2_Click(object sender, RoutedEventArgs e)
        {
            var imp = new ToolImporter();
            try
            {
                // The import runs on the UI thread, so the window stays unresponsive until every tool
                // is processed; an unchecked box counts as no forced update.
                var msg= imp.ImportFile(filename.Text, forceUpdate.IsChecked.GetValueOrDefault());
                // Messages is replaced only when the package reports errors, so an import without
                // errors leaves the previous text in place.
                if (!string.IsNullOrEmpty(msg))
                {
                    Messages.Text = msg;
                }
            }
            // No file chosen, or one that is missing or no readable ZIP: the reason is shown
            // instead of the window crashing.
            catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException || ex is NotSupportedException)
            {
                Messages.Text = ex.Message;
            }
        }
    }
}
