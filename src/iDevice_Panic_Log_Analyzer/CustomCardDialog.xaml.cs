/*
 * A confirmation window whose button sets DialogResult to true and then closes, so ShowDialog
 * returns true. Its hyperlinks open through Process.Start, and launch errors are swallowed.
 */
using System;
using System.Windows;
using System.Windows.Navigation;
using System.Diagnostics;

public partial class ConfirmDialog : Window
{
    public ConfirmDialog()
    {
        this.InitializeComponent();
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        this.DialogResult = true;
        this.Close();
    }

    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
        try
        {
            Process.Start(e.Uri.AbsoluteUri);
            e.Handled = true;
        }
        catch { }
    }
}
