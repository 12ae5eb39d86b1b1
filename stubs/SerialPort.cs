// Stand-in for System.IO.Ports.SerialPort with an electronic load on its far end, compiled into
// the program only off Windows (see src/SerialCommSample.csproj). Mono's own SerialPort never
// raises DataReceived and cannot open a pseudo-terminal, and these machines have no serial
// device, so this class takes its place. It holds only the members the program calls.
// One plain load hangs on COM1: it keeps the setpoints, mode and input state it is sent and
// answers queries of them; on Windows the real class and the real load are used.
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;

namespace System.IO.Ports {
    public class SerialPort : Component {
        private const string LoadPortName = "COM1";
        private static readonly string[] Setpoints = { "VOLT", "CURR", "RES", "POW" };

        private readonly object sync = new object();
        private readonly Queue<char> reply = new Queue<char>();
        private readonly StringBuilder arrived = new StringBuilder();
        private readonly Dictionary<string, string> load = new Dictionary<string, string> {
            { "VOLT", "0" }, { "CURR", "0" }, { "RES", "0" }, { "POW", "0" }, { "MODE", "CCL" }, { "INP", "OFF" } };
        private Thread worker;

        public SerialPort( IContainer container ) {
            container.Add( this );
        }

        public event SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        public Handshake Handshake { get; set; }

        public bool IsOpen {
            get { lock( sync ) { return worker != null; } }
        }

        public static string[] GetPortNames() {
            return new[] { LoadPortName };
        }

        public void Open() {
            lock( sync ) {
                if( worker != null ) {
                    throw new InvalidOperationException( "The port is already open." );
                }
                if( string.IsNullOrEmpty( PortName ) ) {
                    throw new ArgumentException( "The port name is empty.", "PortName" );
                }
                if( PortName != LoadPortName ) {
                    throw new IOException( "The port '" + PortName + "' does not exist." );
                }
                worker = new Thread( Deliver ) { IsBackground = true };
                worker.Start();
            }
        }

        // Does not wait for the worker: it ends by itself once it sees the port closed.
        public void Close() {
            lock( sync ) {
                worker = null;
                reply.Clear();
                arrived.Clear();
                Monitor.PulseAll( sync );
            }
        }

        public void Write( string text ) {
            lock( sync ) {
                if( worker == null ) {
                    throw new InvalidOperationException( "The port is closed." );
                }
                foreach( string command in text.Split( new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries ) ) {
                    string answer = Answer( command );
                    if( answer != null ) {
                        foreach( char c in answer + "\n" ) { reply.Enqueue( c ); }
                    }
                }
                Monitor.PulseAll( sync );
            }
        }

        public string ReadExisting() {
            lock( sync ) {
                string text = arrived.ToString();
                arrived.Clear();
                return text;
            }
        }

        protected override void Dispose( bool disposing ) {
            if( disposing ) { Close(); }
            base.Dispose( disposing );
        }

        // The load: "NAME value" stores a setting, "NAME?" answers it, and "MEAS:NAME?" answers a
        // setpoint while the input is ON and 0 while it is OFF. Anything else gets no answer.
        private string Answer( string command ) {
            if( command == "*IDN?" ) {
                return "Stand-in electronic load (no real device),0,0";
            }
            string[] words = command.Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
            if( words.Length == 2 && load.ContainsKey( words[0] )
                && ( words[0] != "INP" || words[1] == "ON" || words[1] == "OFF" ) ) {
                load[words[0]] = words[1];
                return null;
            }
            if( words.Length != 1 || !command.EndsWith( "?" ) ) {
                return null;
            }
            string name = command.TrimEnd( '?' );
            if( load.ContainsKey( name ) ) {
                return load[name];
            }
            if( name.StartsWith( "MEAS:" ) && Array.IndexOf( Setpoints, name.Substring( 5 ) ) >= 0 ) {
                return load["INP"] == "ON" ? load[name.Substring( 5 )] : "0";
            }
            return null;
        }

        // Hands the reply on one character per DataReceived event, raised on this worker thread,
        // the next one only after the handler has returned. Ends when the port is closed.
        private void Deliver() {
            Thread self = Thread.CurrentThread;
            while( true ) {
                lock( sync ) {
                    while( worker == self && reply.Count == 0 ) { Monitor.Wait( sync ); }
                    if( worker != self ) { return; }
                    arrived.Append( reply.Dequeue() );
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                // SerialDataReceivedEventArgs has no public constructor; the program's handler
                // does not read it.
                if( handler != null ) { handler( this, null ); }
            }
        }
    }
}
