/*
 * Runs the app's main WPF window. On load it prepares a data folder beside the executable, loads
 * or resets the user preferences, and asks once for the disclaimer; declining shuts the app down.
 * It then starts an update check in the background and subscribes to device events. Each event is
 * queued onto the UI thread. When a phone is added, the one shared DeviceSession opens it, waits
 * for "ping" from its service, and fills a header from lockdown and MobileGestalt values. It then
 * turns each listed panic log into a card. Cards use that same session to delete their file, and
 * removing the phone closes it and clears the view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows;
using iDeviceLogAnalyzer.Classes;
using iMobileDevice.iDevice;
using iMobileDevice.Service;
using Newtonsoft.Json;

public partial class MainWindow : Window
{
    /// <summary>
    /// Holds UserPreferences.xml and any installer that the update check downloads.
    /// </summary>
    private readonly string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppStrings.DataFolder);
    private DeviceSession session;

    public MainWindow()
    {
        InitializeComponent();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        Directory.CreateDirectory(dataFolder);
        string preferencesFile = Path.Combine(dataFolder, "UserPreferences.xml");
        // A missing or invalid file gives default preferences. Saving at once rewrites such a file
        // before the disclaimer is checked.
        UserPreferences preferences = UserPreferences.ValidatePreferencesFile(preferencesFile) ? UserPreferences.LoadFromFile(preferencesFile) : new UserPreferences();
        UserPreferences.SaveToFile(preferencesFile, preferences);
        if (!preferences.AcceptDisclaimer)
        {
            // ShowDialog returns a bool?, so cancelling or closing the dialog gives false or null.
            // Either one shuts the app down, and the return stops the update check and the
            // subscription from starting.
            if (new ConfirmDialog { Owner = this }.ShowDialog() != true)
            {
                Application.Current.Shutdown();
                return;
            }
            preferences.AcceptDisclaimer = true;
            UserPreferences.SaveToFile(preferencesFile, preferences);
        }

        // This call is async void and is not awaited, so device subscription goes ahead while the
        // download runs.
        CheckForUpdate();
        try
        {
            session = new DeviceSession();
            // The callback is set before subscribing, so the first events already have a handler.
            session.EventCallback = DeviceEvent;
            session.SubscribeEvents();
        }
        catch (Exception ex)
        {
            ErrorText.Text = ex.Message;
        }
    }

    /// <summary>The update file's first line is the newest version, its second the installer's file name.</summary>
    private async void CheckForUpdate()
    {
        // Any exception here ends the check with no message, for example a network error, an
        // unparsable first line, or a file with only one line.
        try
        {
            using WebClient client = new();
            // Trim strips the '\r' of CRLF lines: "2.1.0\r\nSetup.exe" gives ["2.1.0",
            // "Setup.exe"].
            string[] lines = (await client.DownloadStringTaskAsync(AppStrings.UpdatesFileUrl)).Split('\n').Select(line => line.Trim()).ToArray();
            if (new Version(lines[0]) <= Assembly.GetExecutingAssembly().GetName().Version)
            {
                return;
            }
            string installer = Path.Combine(dataFolder, lines[1]);
            try
            {
                // If the download fails, a LinkWindow is shown instead of the countdown.
                await client.DownloadFileTaskAsync(AppStrings.UpdatesUrl + "/" + lines[1], installer);
            }
            catch
            {
                new LinkWindow { Owner = this }.Show();
                return;
            }
            new CountdownDialog(installer, 10) { Owner = this }.Show();
        }
        catch
        {
        }
    }

    private void DeviceEvent(ref iDeviceEvent e, IntPtr userData)
    {
        // A ref parameter can't be captured by a lambda, so the event is copied into a local
        // first.
        iDeviceEvent deviceEvent = e;
        Dispatcher.BeginInvoke(new Action(() =>
        {
            // Any event type other than DeviceAdd is handled as a removal.
            if (deviceEvent.EventType == iDeviceEventType.DeviceAdd)
            {
                PhoneAdded(deviceEvent.Udid);
            }
            else
            {
                PhoneRemoved();
            }
        }));
    }

    private void PhoneAdded(string udid)
    {
        // An exception on any step or file stops the rest of the list. Cards added so far stay,
        // and the message is shown.
        try
        {
            session.OpenDevice(udid);
            session.StartService();
            // The loop stops at the first result that isn't Success, or at data that reads "ping".
            // A failed receive does not throw, so the code goes on to the next step anyway.
            while (session.ReceiveServiceData(out byte[] received, 1000) == ServiceError.Success && Encoding.ASCII.GetString(received) != "ping")
            {
            }
            session.CloseService();

            // The keys say which values to read, and ReadLockdownValues replaces their empty
            // values. The header then reads like "DeviceName: X   ProductType: iPhone12,1".
            Dictionary<string, string> lockdown = new() { { "DeviceName", "" }, { "ProductType", "" }, { "ProductVersion", "" } };
            session.ReadLockdownValues(ref lockdown);
            Dictionary<string, string> gestalt = new() { { "SerialNumber", "" }, { "RegionInfo", "" } };
            session.ReadDiagnosticsInfo(ref gestalt);
            DeviceText.Text = string.Join("   ", lockdown.Concat(gestalt).Select(value => value.Key + ": " + value.Value));

            foreach (string path in session.ListDirectory())
            {
                ReadOnlyCollection<string> info = session.GetFileInfo(path);
                // File info is a flat list of names each followed by its value. So ["st_size",
                // "2048"] gives 2048. Without "st_size", IndexOf gives -1 and info[0] is parsed
                // instead.
                byte[] bytes = session.ReadFile(path, uint.Parse(info[info.IndexOf("st_size") + 1]));
                string text = Encoding.UTF8.GetString(bytes);
                // The log's first line is a header and the JSON body follows it. With no newline,
                // IndexOf gives -1 and the whole text is parsed.
                CrashReport report = JsonConvert.DeserializeObject<CrashReport>(text.Substring(text.IndexOf('\n') + 1));
                // A definition is kept only if its decoded needle occurs in the panic string and
                // its machine id is empty or equals the report's product. Only the first match's
                // text goes on the card.
                List<PanicDefinition> matches = PanicDefinitionDecryptor.DecryptPanicDefinitions(PanicDefinitionQuery.QueryPanicDefinitions(report.PanicString))
                    .Where(definition => report.PanicString.Contains(Encoding.UTF8.GetString(definition.Needle))
                        && (string.IsNullOrEmpty(definition.MachineId) || definition.MachineId == report.Product))
                    .ToList();

                // Message keeps the device path, which DeleteLog later passes to RemovePath.
                StatusControl card = new() { Message = path, Data = bytes, Timestamp = DateTime.Now };
                card.SetTitle(path + "   " + report.Date);
                card.SetDetail(matches.Count > 0 ? Encoding.UTF8.GetString(matches[0].Definition) : "No known panic matches this log.");
                card.Pressed += (sender, e) => ShowLog(card, report, matches);
                card.ActionInvoked += (sender, e) => DeleteLog(card);
                CardsPanel.Children.Add(card);
            }
        }
        catch (Exception ex)
        {
            ErrorText.Text = ex.Message;
        }
    }

    private void ShowLog(StatusControl card, CrashReport report, List<PanicDefinition> matches)
    {
        // Resetting every card first leaves exactly one card highlighted with its button shown.
        foreach (StatusControl other in CardsPanel.Children)
        {
            other.SetWhiteBackground();
            other.HideButton();
        }
        card.SetGrayBackground();
        card.ShowButton();
        DetailArea.Content = new PanicLogView(report, matches);
    }

    private void DeleteLog(StatusControl card)
    {
        try
        {
            // The file is removed on the phone first. If that throws, the card and the detail view
            // stay as they were.
            session.RemovePath(card.Message);
            CardsPanel.Children.Remove(card);
            DetailArea.Content = null;
        }
        catch (Exception ex)
        {
            ErrorText.Text = ex.Message;
        }
    }

    private void PhoneRemoved()
    {
        // AFC is closed first, then lockdown, then the device.
        session.CloseAfc();
        session.CloseLockdown();
        session.CloseDevice();
        CardsPanel.Children.Clear();
        DetailArea.Content = null;
        DeviceText.Text = "Connect an iPhone.";
    }
}
