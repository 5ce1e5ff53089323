/*
 * Edits a shared Options instance in a modal dialog. The text boxes are filled from it, and OK
 * writes them back and sets DialogResult to close with true, but only after the patterns pass a
 * test. A failed test shows the error and keeps the dialog open with nothing changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace TabsStudioITransform
{
	/// <summary>
	/// Interaction logic for OptionsDialog.xaml
	/// </summary>
	public partial class OptionsDialog : Window
	{
		Options options;

		public OptionsDialog(Options options_)
		{
			options = options_;

			InitializeComponent();

			textBoxInterface.Text = options.interfaceRegex;
			textBoxReplacement.Text = options.replacementRegex;
			textBoxRename.Text = options.renameRegex;
		}

		void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				VerifyRegex();
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Regex error", MessageBoxButton.OK, MessageBoxImage.Hand);

				return;
			}

			options.interfaceRegex = textBoxInterface.Text;
			options.replacementRegex = textBoxReplacement.Text;
			options.renameRegex = textBoxRename.Text;

			DialogResult = true;
		}

		void VerifyRegex()
		{
			// Generate exceptions if there's a problem with the regex.
			new Regex(textBoxInterface.Text);
			// Runs the replacement pattern against a sample file name, so errors that
			// Regex.Replace raises appear here before anything is saved.
			Regex.Replace("test.cs", textBoxInterface.Text, textBoxReplacement.Text);
		}
	}
}
