/*
 * Wraps a parsed crash report and a list of panic definitions in a user control, and exposes both
 * through get-only properties for its markup to read.
 */
using iDeviceLogAnalyzer.Classes;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

public partial class PanicLogView : UserControl
{
    private readonly CrashReport parsedLog;
    private readonly List<PanicDefinition> definitions;

    public CrashReport ParsedLog
    {
        get { return parsedLog; }
    }

    public List<PanicDefinition> Definitions
    {
        get { return definitions; }
    }

    public PanicLogView(CrashReport parsedLog, List<PanicDefinition> definitions)
    {
        this.parsedLog = parsedLog;
        this.definitions = definitions;

        // DataContext is set before InitializeComponent, so source-less bindings in the markup
        // resolve against this control's properties as soon as they are built.
        this.DataContext = this;
        this.InitializeComponent();
    }
}
