/*
 * A window that counts down on its later button once a second and lets the user start the file at
 * a stored path. A one-second repeating timer increments CurrentSeconds. Its handler updates the
 * label on the UI thread and stops the timer once the count reaches the delay given to the
 * constructor.
 */
using System;
using System.Windows;
using System.Diagnostics;
using System.Timers;

public partial class CountdownDialog : Window
{
    private uint RelaunchDelay;
    private uint CurrentSeconds;
    private Timer _timer;
    private const string LaunchButtonPrefix = "Maybe Later";
    private string RelaunchFilePath;

    public CountdownDialog(string filePath, uint delay)
    {
        InitializeComponent();
        RelaunchFilePath = filePath;
        RelaunchDelay = delay;
        CurrentSeconds = 0;
        this.LaterButton.Content = String.Format("{0} ({1})", LaunchButtonPrefix, delay);
        this._timer = new System.Timers.Timer(1000);
        _timer.Elapsed += TimerTick;
        _timer.Enabled = true;
        _timer.AutoReset = true;
        _timer.Start();
    }

    void TimerTick(object sender, System.Timers.ElapsedEventArgs e)
    {
        this.CurrentSeconds++;
        // Elapsed fires on a thread-pool thread, so all changes to the button go through the
        // Dispatcher.
        this.Dispatcher.Invoke(delegate
        {
            // With a delay of 3, ticks 1 and 2 show 2 and 1. Tick 3 gives 0, which is below 1, so
            // the plain label is restored and the button is enabled.
            if((this.RelaunchDelay - this.CurrentSeconds) < 1)
            {
                this.LaterButton.Content = LaunchButtonPrefix;
                this.LaterButton.IsEnabled = true;
            }
            else
            {
                this.LaterButton.Content = String.Format("{0} ({1})", LaunchButtonPrefix, (RelaunchDelay - this.CurrentSeconds));
            }
        });
        // The check runs after the synchronous Dispatcher.Invoke, so the final label update has
        // already happened when the timer stops.
        if (this.CurrentSeconds == this.RelaunchDelay)
        {
            this._timer.Stop();
        }
    }

    private void LaunchUpdatedApp(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Starts the file path given to the constructor, and any failure to launch it is silently
    /// ignored.
    /// </summary>
    private void LaunchUpdatedApp_Trigger(object sender, RoutedEventArgs e)
    {
        try
        {
            Process.Start(this.RelaunchFilePath);
        }
        catch {}
    }
}
