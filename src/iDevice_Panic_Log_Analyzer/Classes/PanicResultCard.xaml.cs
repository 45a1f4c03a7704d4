/*
 * A clickable result card that shows a title and a detail line, has a switchable gray or white
 * highlight, and has an action button that can be shown or hidden. A click on the card border
 * raises Pressed, and a click on the button raises ActionInvoked. Each passes the control as
 * sender, so one handler can serve many cards. The control itself never reads Message, Code,
 * Timestamp or Data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

public partial class StatusControl : UserControl
{
    public EventHandler Pressed;
    public EventHandler ActionInvoked;

    public string Message { get; set; }
    public uint Code { get; set; }
    public DateTime Timestamp { get; set; }
    public byte[] Data { get; set; }

    public StatusControl()
    {
        InitializeComponent();
    }

    public void SetTitle(string titleText)
    {
        this.TitleLabel.Content = titleText;
    }
    public void SetDetail(string descriptionShortText)
    {
        this.DetailLabel.Content = descriptionShortText;
    }
    private void ResultBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        Pressed?.Invoke(this, e);
    }
    public void SetGrayBackground()
    {
        this.HighlightBorder.Background = Brushes.Gainsboro;
    }

    public void SetWhiteBackground()
    {
        this.HighlightBorder.Background = Brushes.White;
    }
    public void ShowButton()
    {
        this.ActionButton.Visibility = Visibility.Visible;
    }

    public void HideButton()
    {
        // Hidden keeps the button's layout space, unlike Collapsed, so the card does not change
        // size when the button is hidden.
        this.ActionButton.Visibility = Visibility.Hidden;
    }

    private void ActionButton_Click(object sender, RoutedEventArgs e)
    {
        ActionInvoked?.Invoke(this, e);
    }
}
