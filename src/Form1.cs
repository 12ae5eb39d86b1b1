/*
 * Opens a serial port with settings picked in a dialog, sends typed command lines, and shows
 * replies in a text box and a timestamped history list. The shortcut buttons only fill the
 * transmit box with fixed command text, sometimes with the value box appended, and the send button
 * is what writes it out with "\r\n". Incoming bytes are read on the port's worker thread and
 * collected in a buffer field. When a read returns just a terminator, the buffered text is passed
 * to the UI thread with BeginInvoke, where it is displayed and added at the top of the history.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace SerialCommSample {
    public partial class Form1 : Form {
        private Label label1;
        private Button button1;
        private TextBox textTransmit;
        private Label label2;
        private Button buttonConnect;
        private Button buttonDisconnect;
        private Label label3;
        private Label labelConnectionStatus;
        private TextBox textRecieved;
        /// <summary>
        /// The port is created with the components container, so disposing the container in Dispose
        /// also disposes the port.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort;

        private System.ComponentModel.IContainer components;
        private Button btnRead_Volt;
        private Button btnRead_Current;
        private Button btnRead_Ohm;
        private Button btnRead_Watt;
        private Button btnRead_Mode;
        private GroupBox groupBox1;
        private Button btnRead_Input;
        private Button button2;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TextBox txtWrite_Value;
        private GroupBox groupBox4;
        private Button btnWrite_SetVolt;
        private Button btnWrite_SetCurrent;
        private Button btnWrite_SetWatt;
        private Button btnWrite_SetOhm;
        private Button btnWrite_CPV;
        private Button btnWrite_CPC;
        private Button btnWrite_CV;
        private Button btnWrite_CRH;
        private Button btnWrite_CRM;
        private Button btnWrite_CRL;
        private Button btnWrite_CCH;
        private Button btnWrite_CCL;
        private GroupBox groupBox5;
        private Button btnWrite_InputON;
        private Button btnWrite_InputOFF;
        private ListBox List1;
        private Label label4;
        /// <summary>
        /// Collects ReadExisting chunks between terminator reads and is only touched on the serial
        /// worker thread. It starts as null, which C# string concatenation treats as empty, and it
        /// is reset to "" after each hand-off.
        /// </summary>
        private string COMRevieveBuffer;
        private GroupBox groupBox6;
        private Label label5;

        /// <summary>
        /// If InitializeComponent throws, the form is disposed through the base implementation
        /// before the exception propagates, so the caller never gets a half-built form.
        /// </summary>
        public Form1() {
            bool initialized = false;
            try {
                InitializeComponent();
                initialized = true;
            } finally {
                if( !initialized ) {
                    base.Dispose( true );
                }
            }
            
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textTransmit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.labelConnectionStatus = new System.Windows.Forms.Label();
            this.textRecieved = new System.Windows.Forms.TextBox();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.btnRead_Volt = new System.Windows.Forms.Button();
            this.btnRead_Current = new System.Windows.Forms.Button();
            this.btnRead_Ohm = new System.Windows.Forms.Button();
            this.btnRead_Watt = new System.Windows.Forms.Button();
            this.btnRead_Mode = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.btnRead_Input = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnWrite_InputON = new System.Windows.Forms.Button();
            this.btnWrite_InputOFF = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnWrite_SetVolt = new System.Windows.Forms.Button();
            this.btnWrite_SetCurrent = new System.Windows.Forms.Button();
            this.txtWrite_Value = new System.Windows.Forms.TextBox();
            this.btnWrite_SetWatt = new System.Windows.Forms.Button();
            this.btnWrite_SetOhm = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnWrite_CPV = new System.Windows.Forms.Button();
            this.btnWrite_CPC = new System.Windows.Forms.Button();
            this.btnWrite_CV = new System.Windows.Forms.Button();
            this.btnWrite_CRH = new System.Windows.Forms.Button();
            this.btnWrite_CRM = new System.Windows.Forms.Button();
            this.btnWrite_CRL = new System.Windows.Forms.Button();
            this.btnWrite_CCH = new System.Windows.Forms.Button();
            this.btnWrite_CCL = new System.Windows.Forms.Button();
            this.List1 = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 173);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "受信文字列：";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button1.Location = new System.Drawing.Point(253, 115);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 34);
            this.button1.TabIndex = 4;
            this.button1.Text = "送信";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textTransmit
            // 
            this.textTransmit.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textTransmit.Location = new System.Drawing.Point(12, 83);
            this.textTransmit.Name = "textTransmit";
            this.textTransmit.Size = new System.Drawing.Size(341, 22);
            this.textTransmit.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "送信文字列：";
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(12, 12);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.TabIndex = 1;
            this.buttonConnect.Text = "接続";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.Location = new System.Drawing.Point(93, 12);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(75, 23);
            this.buttonDisconnect.TabIndex = 2;
            this.buttonDisconnect.Text = "切断";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "接続ステータス：";
            // 
            // labelConnectionStatus
            // 
            this.labelConnectionStatus.AutoSize = true;
            this.labelConnectionStatus.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelConnectionStatus.Location = new System.Drawing.Point(271, 11);
            this.labelConnectionStatus.Name = "labelConnectionStatus";
            this.labelConnectionStatus.Size = new System.Drawing.Size(82, 24);
            this.labelConnectionStatus.TabIndex = 8;
            this.labelConnectionStatus.Text = "切断中";
            // 
            // textRecieved
            // 
            this.textRecieved.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textRecieved.Location = new System.Drawing.Point(8, 191);
            this.textRecieved.Name = "textRecieved";
            this.textRecieved.Size = new System.Drawing.Size(345, 22);
            this.textRecieved.TabIndex = 5;
            // 
            // serialPort
            // 
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // btnRead_Volt
            // 
            this.btnRead_Volt.Location = new System.Drawing.Point(6, 18);
            this.btnRead_Volt.Name = "btnRead_Volt";
            this.btnRead_Volt.Size = new System.Drawing.Size(75, 23);
            this.btnRead_Volt.TabIndex = 9;
            this.btnRead_Volt.Text = "V";
            this.btnRead_Volt.UseVisualStyleBackColor = true;
            this.btnRead_Volt.Click += new System.EventHandler(this.btnRead_Volt_Click);
            // 
            // btnRead_Current
            // 
            this.btnRead_Current.Location = new System.Drawing.Point(87, 18);
            this.btnRead_Current.Name = "btnRead_Current";
            this.btnRead_Current.Size = new System.Drawing.Size(75, 23);
            this.btnRead_Current.TabIndex = 10;
            this.btnRead_Current.Text = "A";
            this.btnRead_Current.UseVisualStyleBackColor = true;
            this.btnRead_Current.Click += new System.EventHandler(this.btnRead_Current_Click);
            // 
            // btnRead_Ohm
            // 
            this.btnRead_Ohm.Location = new System.Drawing.Point(168, 18);
            this.btnRead_Ohm.Name = "btnRead_Ohm";
            this.btnRead_Ohm.Size = new System.Drawing.Size(75, 23);
            this.btnRead_Ohm.TabIndex = 11;
            this.btnRead_Ohm.Text = "Ohm";
            this.btnRead_Ohm.UseVisualStyleBackColor = true;
            this.btnRead_Ohm.Click += new System.EventHandler(this.btnRead_Ohm_Click);
            // 
            // btnRead_Watt
            // 
            this.btnRead_Watt.Location = new System.Drawing.Point(249, 18);
            this.btnRead_Watt.Name = "btnRead_Watt";
            this.btnRead_Watt.Size = new System.Drawing.Size(75, 23);
            this.btnRead_Watt.TabIndex = 12;
            this.btnRead_Watt.Text = "W";
            this.btnRead_Watt.UseVisualStyleBackColor = true;
            this.btnRead_Watt.Click += new System.EventHandler(this.btnRead_Watt_Click);
            // 
            // btnRead_Mode
            // 
            this.btnRead_Mode.Location = new System.Drawing.Point(6, 47);
            this.btnRead_Mode.Name = "btnRead_Mode";
            this.btnRead_Mode.Size = new System.Drawing.Size(75, 23);
            this.btnRead_Mode.TabIndex = 13;
            this.btnRead_Mode.Text = "Mode";
            this.btnRead_Mode.UseVisualStyleBackColor = true;
            this.btnRead_Mode.Click += new System.EventHandler(this.btnRead_Mode_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.btnRead_Input);
            this.groupBox1.Controls.Add(this.btnRead_Volt);
            this.groupBox1.Controls.Add(this.btnRead_Mode);
            this.groupBox1.Controls.Add(this.btnRead_Current);
            this.groupBox1.Controls.Add(this.btnRead_Watt);
            this.groupBox1.Controls.Add(this.btnRead_Ohm);
            this.groupBox1.Location = new System.Drawing.Point(11, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 109);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Read Command";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(6, 76);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 15;
            this.button2.Text = "Unit Info";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnRead_Input
            // 
            this.btnRead_Input.Location = new System.Drawing.Point(87, 47);
            this.btnRead_Input.Name = "btnRead_Input";
            this.btnRead_Input.Size = new System.Drawing.Size(75, 23);
            this.btnRead_Input.TabIndex = 14;
            this.btnRead_Input.Text = "Input";
            this.btnRead_Input.UseVisualStyleBackColor = true;
            this.btnRead_Input.Click += new System.EventHandler(this.btnRead_Input_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Location = new System.Drawing.Point(11, 131);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(360, 310);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Write Command";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnWrite_InputON);
            this.groupBox5.Controls.Add(this.btnWrite_InputOFF);
            this.groupBox5.Location = new System.Drawing.Point(6, 243);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(348, 50);
            this.groupBox5.TabIndex = 39;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Input";
            // 
            // btnWrite_InputON
            // 
            this.btnWrite_InputON.Location = new System.Drawing.Point(80, 18);
            this.btnWrite_InputON.Name = "btnWrite_InputON";
            this.btnWrite_InputON.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_InputON.TabIndex = 32;
            this.btnWrite_InputON.Text = "ON";
            this.btnWrite_InputON.UseVisualStyleBackColor = true;
            this.btnWrite_InputON.Click += new System.EventHandler(this.btnWrite_InputON_Click);
            // 
            // btnWrite_InputOFF
            // 
            this.btnWrite_InputOFF.Location = new System.Drawing.Point(24, 18);
            this.btnWrite_InputOFF.Name = "btnWrite_InputOFF";
            this.btnWrite_InputOFF.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_InputOFF.TabIndex = 20;
            this.btnWrite_InputOFF.Text = "OFF";
            this.btnWrite_InputOFF.UseVisualStyleBackColor = true;
            this.btnWrite_InputOFF.Click += new System.EventHandler(this.btnWrite_InputOFF_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnWrite_SetVolt);
            this.groupBox4.Controls.Add(this.btnWrite_SetCurrent);
            this.groupBox4.Controls.Add(this.txtWrite_Value);
            this.groupBox4.Controls.Add(this.btnWrite_SetWatt);
            this.groupBox4.Controls.Add(this.btnWrite_SetOhm);
            this.groupBox4.Location = new System.Drawing.Point(6, 35);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(348, 50);
            this.groupBox4.TabIndex = 24;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "SetValue";
            // 
            // btnWrite_SetVolt
            // 
            this.btnWrite_SetVolt.Location = new System.Drawing.Point(124, 18);
            this.btnWrite_SetVolt.Name = "btnWrite_SetVolt";
            this.btnWrite_SetVolt.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_SetVolt.TabIndex = 16;
            this.btnWrite_SetVolt.Text = "V";
            this.btnWrite_SetVolt.UseVisualStyleBackColor = true;
            this.btnWrite_SetVolt.Click += new System.EventHandler(this.btnWrite_SetVolt_Click);
            // 
            // btnWrite_SetCurrent
            // 
            this.btnWrite_SetCurrent.Location = new System.Drawing.Point(180, 18);
            this.btnWrite_SetCurrent.Name = "btnWrite_SetCurrent";
            this.btnWrite_SetCurrent.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_SetCurrent.TabIndex = 17;
            this.btnWrite_SetCurrent.Text = "A";
            this.btnWrite_SetCurrent.UseVisualStyleBackColor = true;
            this.btnWrite_SetCurrent.Click += new System.EventHandler(this.btnWrite_SetCurrent_Click);
            // 
            // txtWrite_Value
            // 
            this.txtWrite_Value.Location = new System.Drawing.Point(24, 20);
            this.txtWrite_Value.Name = "txtWrite_Value";
            this.txtWrite_Value.Size = new System.Drawing.Size(82, 19);
            this.txtWrite_Value.TabIndex = 17;
            this.txtWrite_Value.Text = "0";
            this.txtWrite_Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnWrite_SetWatt
            // 
            this.btnWrite_SetWatt.Location = new System.Drawing.Point(292, 18);
            this.btnWrite_SetWatt.Name = "btnWrite_SetWatt";
            this.btnWrite_SetWatt.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_SetWatt.TabIndex = 19;
            this.btnWrite_SetWatt.Text = "W";
            this.btnWrite_SetWatt.UseVisualStyleBackColor = true;
            this.btnWrite_SetWatt.Click += new System.EventHandler(this.btnWrite_SetWatt_Click);
            // 
            // btnWrite_SetOhm
            // 
            this.btnWrite_SetOhm.Location = new System.Drawing.Point(236, 18);
            this.btnWrite_SetOhm.Name = "btnWrite_SetOhm";
            this.btnWrite_SetOhm.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_SetOhm.TabIndex = 18;
            this.btnWrite_SetOhm.Text = "Ohm";
            this.btnWrite_SetOhm.UseVisualStyleBackColor = true;
            this.btnWrite_SetOhm.Click += new System.EventHandler(this.btnWrite_SetOhm_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnWrite_CPV);
            this.groupBox3.Controls.Add(this.btnWrite_CPC);
            this.groupBox3.Controls.Add(this.btnWrite_CV);
            this.groupBox3.Controls.Add(this.btnWrite_CRH);
            this.groupBox3.Controls.Add(this.btnWrite_CRM);
            this.groupBox3.Controls.Add(this.btnWrite_CRL);
            this.groupBox3.Controls.Add(this.btnWrite_CCH);
            this.groupBox3.Controls.Add(this.btnWrite_CCL);
            this.groupBox3.Location = new System.Drawing.Point(6, 92);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(348, 145);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Mode";
            // 
            // btnWrite_CPV
            // 
            this.btnWrite_CPV.Location = new System.Drawing.Point(81, 104);
            this.btnWrite_CPV.Name = "btnWrite_CPV";
            this.btnWrite_CPV.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_CPV.TabIndex = 38;
            this.btnWrite_CPV.Text = "CPV";
            this.btnWrite_CPV.UseVisualStyleBackColor = true;
            this.btnWrite_CPV.Click += new System.EventHandler(this.btnWrite_CPV_Click);
            // 
            // btnWrite_CPC
            // 
            this.btnWrite_CPC.Location = new System.Drawing.Point(25, 104);
            this.btnWrite_CPC.Name = "btnWrite_CPC";
            this.btnWrite_CPC.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_CPC.TabIndex = 37;
            this.btnWrite_CPC.Text = "CPC";
            this.btnWrite_CPC.UseVisualStyleBackColor = true;
            this.btnWrite_CPC.Click += new System.EventHandler(this.btnWrite_CPC_Click);
            // 
            // btnWrite_CV
            // 
            this.btnWrite_CV.Location = new System.Drawing.Point(24, 75);
            this.btnWrite_CV.Name = "btnWrite_CV";
            this.btnWrite_CV.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_CV.TabIndex = 36;
            this.btnWrite_CV.Text = "CV";
            this.btnWrite_CV.UseVisualStyleBackColor = true;
            this.btnWrite_CV.Click += new System.EventHandler(this.btnWrite_CV_Click);
            // 
            // btnWrite_CRH
            // 
            this.btnWrite_CRH.Location = new System.Drawing.Point(137, 47);
            this.btnWrite_CRH.Name = "btnWrite_CRH";
            this.btnWrite_CRH.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_CRH.TabIndex = 35;
            this.btnWrite_CRH.Text = "CRH";
            this.btnWrite_CRH.UseVisualStyleBackColor = true;
            this.btnWrite_CRH.Click += new System.EventHandler(this.btnWrite_CRH_Click);
            // 
            // btnWrite_CRM
            // 
            this.btnWrite_CRM.Location = new System.Drawing.Point(81, 47);
            this.btnWrite_CRM.Name = "btnWrite_CRM";
            this.btnWrite_CRM.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_CRM.TabIndex = 34;
            this.btnWrite_CRM.Text = "CRM";
            this.btnWrite_CRM.UseVisualStyleBackColor = true;
            this.btnWrite_CRM.Click += new System.EventHandler(this.btnWrite_CRM_Click);
            // 
            // btnWrite_CRL
            // 
            this.btnWrite_CRL.Location = new System.Drawing.Point(25, 47);
            this.btnWrite_CRL.Name = "btnWrite_CRL";
            this.btnWrite_CRL.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_CRL.TabIndex = 33;
            this.btnWrite_CRL.Text = "CRL";
            this.btnWrite_CRL.UseVisualStyleBackColor = true;
            this.btnWrite_CRL.Click += new System.EventHandler(this.btnWrite_CRL_Click);
            // 
            // btnWrite_CCH
            // 
            this.btnWrite_CCH.Location = new System.Drawing.Point(80, 18);
            this.btnWrite_CCH.Name = "btnWrite_CCH";
            this.btnWrite_CCH.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_CCH.TabIndex = 32;
            this.btnWrite_CCH.Text = "CCH";
            this.btnWrite_CCH.UseVisualStyleBackColor = true;
            this.btnWrite_CCH.Click += new System.EventHandler(this.btnWrite_CCH_Click);
            // 
            // btnWrite_CCL
            // 
            this.btnWrite_CCL.Location = new System.Drawing.Point(24, 18);
            this.btnWrite_CCL.Name = "btnWrite_CCL";
            this.btnWrite_CCL.Size = new System.Drawing.Size(50, 23);
            this.btnWrite_CCL.TabIndex = 20;
            this.btnWrite_CCL.Text = "CCL";
            this.btnWrite_CCL.UseVisualStyleBackColor = true;
            this.btnWrite_CCL.Click += new System.EventHandler(this.btnWrite_CCL_Click);
            // 
            // List1
            // 
            this.List1.FormattingEnabled = true;
            this.List1.ItemHeight = 12;
            this.List1.Location = new System.Drawing.Point(8, 265);
            this.List1.Name = "List1";
            this.List1.Size = new System.Drawing.Size(345, 232);
            this.List1.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 249);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "通信履歴：";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox1);
            this.groupBox6.Controls.Add(this.groupBox2);
            this.groupBox6.Location = new System.Drawing.Point(416, 46);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(383, 451);
            this.groupBox6.TabIndex = 19;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "ショートカット";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(370, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 19);
            this.label5.TabIndex = 20;
            this.label5.Text = "←";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 508);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.List1);
            this.Controls.Add(this.textRecieved);
            this.Controls.Add(this.labelConnectionStatus);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonDisconnect);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textTransmit);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox6);
            this.Name = "Form1";
            this.Text = "SCPI Command Checker for ARRAY 372XA";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        //接続ボタン
        private void buttonConnect_Click(object sender, EventArgs e) {
            // フォームのインスタンスを作成します。
            formSerialConfiguration serialConfiguration = null;

            // 変数を初期化します。
            System.Exception exception = null;

            // フォームを作成します。
            serialConfiguration = new formSerialConfiguration();

            // シリアルポートを開きます。
            if( serialPort.IsOpen == false ) {
                // フォーム（ダイアログボックス）を表示します。
                serialConfiguration.ShowDialog();
                // When the dialog does not report an enabled configuration, the port is left
                // closed and untouched.
                if( serialConfiguration.IsConfigurationEnabled ) {
                    // フォーム（ダイアログボックス）で入力された設定をSerialPortの
                    // プロパティに設定します。
                    try {
                        // Every setting is applied before Open. If any setter or Open throws, the
                        // rest of the block is skipped and only the message box appears.
                        serialPort.PortName = serialConfiguration.GetSelectedPortName();
                        serialPort.BaudRate = serialConfiguration.GetSelectedBaudRate();
                        serialPort.DataBits = serialConfiguration.GetSelectedDataBits();
                        serialPort.Parity = serialConfiguration.GetSelectedParity();
                        serialPort.StopBits = serialConfiguration.GetSelectedStopBits();
                        serialPort.Handshake = serialConfiguration.GetSelectedHandShake();
                        serialPort.Open();
                    }
                    catch( System.Exception error_orig ) {
                        // エラーを保持します。
                        exception = error_orig;
                        // エラーメッセージを表示します。
                        System.Windows.Forms.MessageBox.Show( exception.Message );
                    }
                    // The actual port state is checked rather than whether an exception was
                    // caught, so after a failure the status label keeps its earlier text.
                    if( serialPort.IsOpen ) {
                        labelConnectionStatus.Text = "接続中";
                    } //if
                } // if
            } // if

            // フォームを破棄します。
            serialConfiguration.Dispose();
        }

        //切断ボタン
        private void buttonDisconnect_Click(object sender, EventArgs e) {
            // A port that is already closed is not closed again. The label is updated only when
            // the port reports that it is closed.
            // シリアルポートが開いていたら閉じます。
            if( serialPort.IsOpen ) { serialPort.Close(); }

            // ラベルのテキストを変更します。
            if( serialPort.IsOpen == false ) { labelConnectionStatus.Text = "切断中"; }
        }

        //現在日時を文字列で取得（通信履歴用）
        private string getDateToString() {
            // Uses a 24-hour clock with zero-padded fields. In .NET custom formats "/" is replaced
            // by the current culture's date separator.
            return DateTime.Now.ToString( "yyyy/MM/dd HH:mm:ss" );
        }

        //受信時イベント
        delegate void SerialDataRecievedDelegate( string recvData );
        /// <summary>
        /// This runs on the UI thread by way of BeginInvoke. It shows the whole reply in the receive
        /// box and puts it at the top of the history, so the newest entry is always first.
        /// </summary>
        private void SerialDataRecieved( string recvData ) {
            //変数宣言
            string dateToString = null;

            // 受け取った文字列をテキストボックスに表示
            textRecieved.Text = recvData;

            // The timestamp is taken when the UI thread runs this method, which can be slightly
            // after the bytes arrived.
            dateToString = getDateToString();

            //リストビュー１番上に受信文字列を表示
            this.List1.Items.Insert( 0, dateToString + "  : 受信 : " + recvData );
            
        }

        /// <summary>
        /// This runs on a serial port worker thread, not the UI thread. Form controls must only be
        /// touched through BeginInvoke. It does not wait for the UI thread, so Close on the UI
        /// thread cannot deadlock with this handler.
        /// </summary>
        private void serialPort_DataReceived( object sender, System.IO.Ports.SerialDataReceivedEventArgs e ) {
            // 変数を宣言します。
            string recieveData = null;
            // A new delegate is created on every event. It is only used when a terminator read
            // occurs.
            SerialDataRecievedDelegate SerialDataRecieved_Delegate = null;

            // 変数を初期化します。
            recieveData = null;
            // The delegate wraps SerialDataRecieved so BeginInvoke can marshal the finished reply
            // onto the UI thread.
            SerialDataRecieved_Delegate = new SerialDataRecievedDelegate( SerialDataRecieved );

            // データを受信します。
            recieveData = serialPort.ReadExisting();

            // シリアルポートが開いていたらフォームを制御します。
            if( serialPort.IsOpen ) {
                // The chunk is appended before the terminator checks, so the terminator is already
                // in the buffer. For example, reads of "1.5" and then "\r" leave "1.5\r", and
                // adding "\n" sends "1.5\r\n". A chunk that mixes a terminator with other
                // characters, such as "1.5\r", matches neither test and stays buffered until a
                // later lone terminator read. If the port has closed by now, the chunk is
                // discarded.
                this.COMRevieveBuffer += recieveData;
                // BeginInvoke gets the current string object. Reassigning the field to ""
                // afterwards does not change what the UI receives, because strings are immutable.
                if( recieveData == "\r" ) {
                    //"\r"→"\r\n"に置換
                    this.COMRevieveBuffer += "\n";
                    // スレッド間コミュニケーションの問題を回避するため、
                    // デリゲートを作成して、BeginInvokeメソッドを使用して
                    // メソッドを呼び出します。
                    this.BeginInvoke( SerialDataRecieved_Delegate, new object[] { this.COMRevieveBuffer } );

                    //受信文字列を空に
                    this.COMRevieveBuffer = "";
                } //if
                //改行で受信時
                if( recieveData == "\n" ) {
                    //"\n"→"\n\n"に置換
                    this.COMRevieveBuffer += "\n";

                    // スレッド間コミュニケーションの問題を回避するため、
                    // デリゲートを作成して、BeginInvokeメソッドを使用して
                    // メソッドを呼び出します。
                    this.BeginInvoke( SerialDataRecieved_Delegate, new object[] { this.COMRevieveBuffer } );

                    //受信文字列を空に
                    this.COMRevieveBuffer = "";
                }//if

            } //if

            
        }

        //送信ボタン
        private void button1_Click(object sender, EventArgs e) {
            //変数宣言
            // The text box content is sent as typed. It is not checked, and "\r\n" is appended as
            // the line terminator.
            string tb = null;
            // Nothing is sent or logged while the port is closed, and clicking does nothing
            // visible.
            string dateToString = null;

            //COMが接続中なら送信
            if( serialPort.IsOpen ) {
                //代入＋改行コード挿入
                tb = textTransmit.Text + "\r\n";

                //SCPIコマンド送信
                serialPort.Write( tb );

                //リストビューの１番上に表示
                dateToString = getDateToString();
                // The logged text includes the appended "\r\n". Inserting at index 0 keeps the
                // newest entry first, in the same order as received entries.
                this.List1.Items.Insert( 0, dateToString + "  : 送信 : " + tb );
            }

        }

        // よく使うコマンド実行のためのボタン処理

        private void btnRead_Volt_Click(object sender, EventArgs e) {
            // This and the following shortcut handlers only replace the transmit box text. Nothing
            // reaches the port until the send button is clicked, so the user can still edit the
            // command.
            textTransmit.Text = "MEAS:VOLT?";
        }

        /// <summary>
        /// Same pattern as the other read shortcuts: fills the transmit box only.
        /// </summary>
        private void btnRead_Current_Click(object sender, EventArgs e) {
            textTransmit.Text = "MEAS:CURR?";
        }

        private void btnRead_Ohm_Click(object sender, EventArgs e) {
            textTransmit.Text = "MEAS:RES?";
        }

        private void btnRead_Watt_Click(object sender, EventArgs e) {
            textTransmit.Text = "MEAS:POW?";
        }

        private void btnRead_Mode_Click(object sender, EventArgs e) {
            textTransmit.Text = "MODE?";
        }

        private void btnRead_Input_Click(object sender, EventArgs e) {
            textTransmit.Text = "INP?";
        }

        /// <summary>
        /// Fills the transmit box with the standard identification query.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            textTransmit.Text = "*IDN?";
        }

        /// <summary>
        /// The value box text is appended as typed, with no number check. The default "0" gives
        /// "VOLT 0", and an empty box gives "VOLT " with a trailing space.
        /// </summary>
        private void btnWrite_SetVolt_Click(object sender, EventArgs e) {
            textTransmit.Text = "VOLT " + txtWrite_Value.Text;
        }

        /// <summary>
        /// Same value handling as the voltage setter, with a different keyword.
        /// </summary>
        private void btnWrite_SetCurrent_Click(object sender, EventArgs e) {
            textTransmit.Text = "CURR " + txtWrite_Value.Text;
        }

        private void btnWrite_SetOhm_Click(object sender, EventArgs e) {
            textTransmit.Text = "RES " + txtWrite_Value.Text;
        }

        private void btnWrite_SetWatt_Click(object sender, EventArgs e) {
            textTransmit.Text = "POW " + txtWrite_Value.Text;
        }

        /// <summary>
        /// The mode handlers put "MODE" and the button's mode name into the transmit box, without
        /// using the value box.
        /// </summary>
        private void btnWrite_CCL_Click(object sender, EventArgs e) {
            textTransmit.Text = "MODE CCL";
        }

        private void btnWrite_CCH_Click(object sender, EventArgs e) {
            textTransmit.Text = "MODE CCH";
        }

        private void btnWrite_CRL_Click(object sender, EventArgs e) {
            textTransmit.Text = "MODE CRL";
        }

        private void btnWrite_CRM_Click(object sender, EventArgs e) {
            textTransmit.Text = "MODE CRM";
        }

        private void btnWrite_CRH_Click(object sender, EventArgs e) {
            textTransmit.Text = "MODE CRH";
        }

        private void btnWrite_CV_Click(object sender, EventArgs e) {
            textTransmit.Text = "MODE CV";
        }

        private void btnWrite_CPC_Click(object sender, EventArgs e) {
            textTransmit.Text = "MODE CPC";
        }

        private void btnWrite_CPV_Click(object sender, EventArgs e) {
            textTransmit.Text = "MODE CPV";
        }

        /// <summary>
        /// The two input handlers fill "INP OFF" or "INP ON", to be sent by the send button.
        /// </summary>
        private void btnWrite_InputOFF_Click(object sender, EventArgs e) {
            textTransmit.Text = "INP OFF";
        }

        private void btnWrite_InputON_Click(object sender, EventArgs e) {
            textTransmit.Text = "INP ON";
        }

        /// <summary>
        /// When disposing is true, the container and the serial port registered in it are released
        /// before the base form. The finalizer path only calls the base.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    if (components != null)
                        components.Dispose();
                } finally {
                    // The finally block runs the base disposal even if disposing a component
                    // throws.
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }
    }
}
