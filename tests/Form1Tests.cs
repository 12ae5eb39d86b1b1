/*
 * Drives the main form through its real controls. Each test shows a fresh Form1, finds controls by
 * name and presses buttons with PerformClick. Clicking connect blocks until the settings dialog
 * and any message box close. Connect therefore answers those windows from a timer that ticks
 * inside their message loops. WaitFor pumps messages until received data reaches the history list.
 * The tests check the command text the shortcut buttons build, the connection status label, and
 * the sent and received history entries.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SerialCommSample;
using Xunit;

public class Form1Tests : IDisposable {
    /// <summary>
    /// xUnit creates a new instance for each test method, so every test gets its own form, which is
    /// disposed afterwards.
    /// </summary>
    readonly Form1 form = new Form1();

    public Form1Tests() {
        form.Show();
    }

    public void Dispose() {
        form.Dispose();
    }

    T Find<T>( Control parent, string name ) where T : Control {
        // Single throws unless exactly one control in the whole tree has this name, so a renamed
        // or duplicated control fails the test at once.
        return (T)parent.Controls.Find( name, true ).Single();
    }

    void Click( string name ) {
        Find<Button>( form, name ).PerformClick();
    }

    string Status {
        get { return Find<Label>( form, "labelConnectionStatus" ).Text; }
    }

    ListBox.ObjectCollection History {
        get { return Find<ListBox>( form, "List1" ).Items; }
    }

    // 接続を押し、開いた設定ダイアログでポート名を入れて OK（またはキャンセル）を押します。
    // 続いてメッセージボックスが出たら閉じて true を返します。
    bool Connect( string portName, bool ok ) {
        bool messageShown = false;
        // A Windows Forms timer ticks on this thread from whichever message loop is running,
        // including the modal dialog's. That is how the handler acts while Click below has not yet
        // returned.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += delegate {
            foreach( Form open in Application.OpenForms.Cast<Form>().ToList() ) {
                var dialog = open as formSerialConfiguration;
                if( dialog != null && dialog.Visible ) {
                    Find<ComboBox>( dialog, "comboBoxPortName" ).Text = portName;
                    Find<Button>( dialog, ok ? "buttonOK" : "buttonCancel" ).PerformClick();
                } else if( open != form && dialog == null ) {
                    messageShown = true;
                    open.Close();
                }
            }
        };
        timer.Start();
        Click( "buttonConnect" );
        // Once Click returns, the dialog and any message box are closed, and disposing the timer
        // stops further ticks.
        timer.Dispose();
        return messageShown;
    }

    static void WaitFor( Func<bool> done ) {
        // 200 rounds of 25 ms allow about five seconds. DoEvents lets messages posted to the form
        // run between checks.
        for( int i = 0; i < 200 && !done(); i++ ) {
            Application.DoEvents();
            Thread.Sleep( 25 );
        }
        Assert.True( done() );
    }

    [Fact]
    public void ShortcutButtonsPutTheirCommandIntoTheTransmitBox() {
        var value = Find<TextBox>( form, "txtWrite_Value" );
        value.Text = "12.5";
        var expected = new[] {
            Tuple.Create( "btnRead_Volt", "MEAS:VOLT?" ), Tuple.Create( "btnRead_Current", "MEAS:CURR?" ),
            Tuple.Create( "btnRead_Ohm", "MEAS:RES?" ), Tuple.Create( "btnRead_Watt", "MEAS:POW?" ),
            Tuple.Create( "btnRead_Mode", "MODE?" ), Tuple.Create( "btnRead_Input", "INP?" ),
            Tuple.Create( "button2", "*IDN?" ),
            Tuple.Create( "btnWrite_CCL", "MODE CCL" ), Tuple.Create( "btnWrite_CCH", "MODE CCH" ),
            Tuple.Create( "btnWrite_CRL", "MODE CRL" ), Tuple.Create( "btnWrite_CRM", "MODE CRM" ),
            Tuple.Create( "btnWrite_CRH", "MODE CRH" ), Tuple.Create( "btnWrite_CV", "MODE CV" ),
            Tuple.Create( "btnWrite_CPC", "MODE CPC" ), Tuple.Create( "btnWrite_CPV", "MODE CPV" ),
            Tuple.Create( "btnWrite_InputON", "INP ON" ), Tuple.Create( "btnWrite_InputOFF", "INP OFF" ),
            Tuple.Create( "btnWrite_SetVolt", "VOLT 12.5" ), Tuple.Create( "btnWrite_SetCurrent", "CURR 12.5" ),
            Tuple.Create( "btnWrite_SetOhm", "RES 12.5" ), Tuple.Create( "btnWrite_SetWatt", "POW 12.5" ),
        };
        var transmit = Find<TextBox>( form, "textTransmit" );
        foreach( var pair in expected ) {
            Click( pair.Item1 );
            Assert.Equal( pair.Item2, transmit.Text );
        }
        // An empty value box leaves the setpoint command with only its trailing space.
        value.Text = "";
        Click( "btnWrite_SetVolt" );
        Assert.Equal( "VOLT ", transmit.Text );
    }

    [Fact]
    public void CancelInTheSettingsDialogLeavesThePortClosed() {
        Connect( "COM1", false );

        Assert.Equal( "切断中", Status );
        // Sending while disconnected must add nothing to the history.
        Click( "button1" );
        Assert.Empty( History );
    }

    [Fact]
    public void ConnectToAPortThatIsNotThereShowsTheErrorAndStaysDisconnected() {
        Assert.True( Connect( "COM9", true ) );
        Assert.Equal( "切断中", Status );
    }

    [Fact]
    public void ConnectSendReceiveAndDisconnect() {
        var transmit = Find<TextBox>( form, "textTransmit" );
        Assert.False( Connect( "COM1", true ) );
        Assert.Equal( "接続中", Status );

        foreach( string command in new[] { "VOLT 12.5", "INP ON", "MEAS:VOLT?" } ) {
            transmit.Text = command;
            Click( "button1" );
        }
        // Only the query gets a reply, so three sent lines plus one received line make four
        // entries.
        WaitFor( () => History.Count == 4 );
        // The first command sits at index 3, so new entries are added at the top of the list. The
        // sent text keeps its CRLF terminator.
        Assert.Matches( @"^\d{4}\D\d\d\D\d\d \d\d:\d\d:\d\d  : 送信 : VOLT 12\.5\r\n$", (string)History[3] );
        Assert.Contains( " : 受信 : 12.5", (string)History[0] );
        // Trim removes the line terminator that comes with the reply.
        Assert.Equal( "12.5", Find<TextBox>( form, "textRecieved" ).Text.Trim() );

        Click( "buttonDisconnect" );
        Assert.Equal( "切断中", Status );
        Click( "button1" );
        // After disconnecting, pressing send adds no entry.
        Assert.Equal( 4, History.Count );
    }
}
