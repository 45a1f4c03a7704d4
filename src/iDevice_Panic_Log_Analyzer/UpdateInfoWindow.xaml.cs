/*
 * A window whose hyperlinks are passed to Process.Start to open their targets, and any failure to
 * launch them is silently ignored.
 */
using System;
using System.Windows;
using System.Windows.Navigation;
using System.Diagnostics;

public partial class LinkWindow : Window
{
    public LinkWindow()
    {
        this.InitializeComponent();
    }

    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
        try
        {
            Process.Start(e.Uri.AbsoluteUri);
        }
        catch { }
    }
}
