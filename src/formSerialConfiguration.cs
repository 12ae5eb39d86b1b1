/*
 * A dialog where the user picks serial port settings, which callers read through getters after it
 * closes. The constructor fills the port list from the ports the system reports and preselects
 * 9600 baud, 8 data bits, no parity, one stop bit and no handshake. Every other list is fixed in
 * InitializeComponent. OK and Cancel close the dialog by setting DialogResult, and
 * IsConfigurationEnabled reads that result so a caller can check it before using the getters.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace SerialCommSample {
    public partial class formSerialConfiguration : Form {
        private Label labelPortName;
        private Label labelBaudRate;
        private Label labelDataBits;
        private Label labelParity;
        private Label labelStopBits;
        private Label labelHandShake;
        private ComboBox comboBoxPortName;
        private ComboBox comboBoxBaudRate;
        private ComboBox comboBoxDataBits;
        private ComboBox comboBoxParity;
        private ComboBox comboBoxStopBits;
        private ComboBox comboBoxHandShake;
        private Button buttonOK;
        private Button buttonCancel;

        private System.ComponentModel.IContainer components = null;

        public formSerialConfiguration() {
            InitializeComponent();

            // 使用できるポート名を取得して、最初のポートを選択します。
            comboBoxPortName.Items.AddRange( SerialPort.GetPortNames() );
            // With no ports reported the list stays empty, and the port name is whatever the user
            // types, possibly empty.
            if( comboBoxPortName.Items.Count > 0 ) {
                comboBoxPortName.SelectedIndex = 0;
            }
            // 既定値を選択します。
            comboBoxBaudRate.SelectedItem = 9600;
            // SelectedItem matches by equality against the boxed ints and enum values held in
            // Items. A default therefore has to be one of the listed entries, or the selection
            // stays unset.
            comboBoxDataBits.SelectedItem = 8;
            comboBoxParity.SelectedItem = Parity.None;
            comboBoxStopBits.SelectedItem = StopBits.One;
            comboBoxHandShake.SelectedItem = Handshake.None;
        }

        private void InitializeComponent() {
            this.labelPortName = new System.Windows.Forms.Label();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.labelDataBits = new System.Windows.Forms.Label();
            this.labelParity = new System.Windows.Forms.Label();
            this.labelStopBits = new System.Windows.Forms.Label();
            this.labelHandShake = new System.Windows.Forms.Label();
            this.comboBoxPortName = new System.Windows.Forms.ComboBox();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.comboBoxDataBits = new System.Windows.Forms.ComboBox();
            this.comboBoxParity = new System.Windows.Forms.ComboBox();
            this.comboBoxStopBits = new System.Windows.Forms.ComboBox();
            this.comboBoxHandShake = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPortName
            // 
            this.labelPortName.AutoSize = true;
            this.labelPortName.Location = new System.Drawing.Point(12, 15);
            this.labelPortName.Name = "labelPortName";
            this.labelPortName.Size = new System.Drawing.Size(59, 12);
            this.labelPortName.TabIndex = 0;
            this.labelPortName.Text = "ポート名：";
            // 
            // comboBoxPortName
            // 
            this.comboBoxPortName.FormattingEnabled = true;
            this.comboBoxPortName.Location = new System.Drawing.Point(110, 12);
            this.comboBoxPortName.Name = "comboBoxPortName";
            this.comboBoxPortName.Size = new System.Drawing.Size(140, 20);
            this.comboBoxPortName.TabIndex = 1;
            // 
            // labelBaudRate
            // 
            this.labelBaudRate.AutoSize = true;
            this.labelBaudRate.Location = new System.Drawing.Point(12, 41);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.Size = new System.Drawing.Size(71, 12);
            this.labelBaudRate.TabIndex = 2;
            this.labelBaudRate.Text = "ボーレート：";
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.Items.AddRange(new object[] {
            4800,
            9600,
            19200,
            38400,
            57600,
            115200});
            this.comboBoxBaudRate.Location = new System.Drawing.Point(110, 38);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new System.Drawing.Size(140, 20);
            this.comboBoxBaudRate.TabIndex = 3;
            // 
            // labelDataBits
            // 
            this.labelDataBits.AutoSize = true;
            this.labelDataBits.Location = new System.Drawing.Point(12, 67);
            this.labelDataBits.Name = "labelDataBits";
            this.labelDataBits.Size = new System.Drawing.Size(77, 12);
            this.labelDataBits.TabIndex = 4;
            this.labelDataBits.Text = "データビット：";
            // 
            // comboBoxDataBits
            // 
            this.comboBoxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataBits.FormattingEnabled = true;
            this.comboBoxDataBits.Items.AddRange(new object[] {
            7,
            8});
            this.comboBoxDataBits.Location = new System.Drawing.Point(110, 64);
            this.comboBoxDataBits.Name = "comboBoxDataBits";
            this.comboBoxDataBits.Size = new System.Drawing.Size(140, 20);
            this.comboBoxDataBits.TabIndex = 5;
            // 
            // labelParity
            // 
            this.labelParity.AutoSize = true;
            this.labelParity.Location = new System.Drawing.Point(12, 93);
            this.labelParity.Name = "labelParity";
            this.labelParity.Size = new System.Drawing.Size(53, 12);
            this.labelParity.TabIndex = 6;
            this.labelParity.Text = "パリティ：";
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.FormattingEnabled = true;
            this.comboBoxParity.Items.AddRange(new object[] {
            System.IO.Ports.Parity.None,
            System.IO.Ports.Parity.Odd,
            System.IO.Ports.Parity.Even,
            System.IO.Ports.Parity.Mark,
            System.IO.Ports.Parity.Space});
            this.comboBoxParity.Location = new System.Drawing.Point(110, 90);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Size = new System.Drawing.Size(140, 20);
            this.comboBoxParity.TabIndex = 7;
            // 
            // labelStopBits
            // 
            this.labelStopBits.AutoSize = true;
            this.labelStopBits.Location = new System.Drawing.Point(12, 119);
            this.labelStopBits.Name = "labelStopBits";
            this.labelStopBits.Size = new System.Drawing.Size(89, 12);
            this.labelStopBits.TabIndex = 8;
            this.labelStopBits.Text = "ストップビット：";
            // 
            // comboBoxStopBits
            // 
            this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStopBits.FormattingEnabled = true;
            this.comboBoxStopBits.Items.AddRange(new object[] {
            System.IO.Ports.StopBits.One,
            System.IO.Ports.StopBits.OnePointFive,
            System.IO.Ports.StopBits.Two});
            this.comboBoxStopBits.Location = new System.Drawing.Point(110, 116);
            this.comboBoxStopBits.Name = "comboBoxStopBits";
            this.comboBoxStopBits.Size = new System.Drawing.Size(140, 20);
            this.comboBoxStopBits.TabIndex = 9;
            // 
            // labelHandShake
            // 
            this.labelHandShake.AutoSize = true;
            this.labelHandShake.Location = new System.Drawing.Point(12, 145);
            this.labelHandShake.Name = "labelHandShake";
            this.labelHandShake.Size = new System.Drawing.Size(89, 12);
            this.labelHandShake.TabIndex = 10;
            this.labelHandShake.Text = "ハンドシェイク：";
            // 
            // comboBoxHandShake
            // 
            this.comboBoxHandShake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHandShake.FormattingEnabled = true;
            this.comboBoxHandShake.Items.AddRange(new object[] {
            System.IO.Ports.Handshake.None,
            System.IO.Ports.Handshake.XOnXOff,
            System.IO.Ports.Handshake.RequestToSend,
            System.IO.Ports.Handshake.RequestToSendXOnXOff});
            this.comboBoxHandShake.Location = new System.Drawing.Point(110, 142);
            this.comboBoxHandShake.Name = "comboBoxHandShake";
            this.comboBoxHandShake.Size = new System.Drawing.Size(140, 20);
            this.comboBoxHandShake.TabIndex = 11;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(94, 178);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(175, 178);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // formSerialConfiguration
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(262, 213);
            this.Controls.Add(this.labelPortName);
            this.Controls.Add(this.comboBoxPortName);
            this.Controls.Add(this.labelBaudRate);
            this.Controls.Add(this.comboBoxBaudRate);
            this.Controls.Add(this.labelDataBits);
            this.Controls.Add(this.comboBoxDataBits);
            this.Controls.Add(this.labelParity);
            this.Controls.Add(this.comboBoxParity);
            this.Controls.Add(this.labelStopBits);
            this.Controls.Add(this.comboBoxStopBits);
            this.Controls.Add(this.labelHandShake);
            this.Controls.Add(this.comboBoxHandShake);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSerialConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "シリアルポートの設定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// OKボタンでダイアログボックスが閉じられたときだけ true になります。
        /// キャンセルボタンやウィンドウを閉じた場合は false です。
        /// </summary>
        public bool IsConfigurationEnabled {
            get { return this.DialogResult == DialogResult.OK; }
        }

        // 選択された設定値を返します。

        public string GetSelectedPortName() {
            // The port list is an editable combo box, so this returns typed text too, including a
            // name that is not in the list.
            return comboBoxPortName.Text;
        }

        public int GetSelectedBaudRate() {
            // These casts rely on each drop-down list holding a selection of the matching type.
            // With nothing selected, SelectedItem is null and the unboxing throws.
            return (int)comboBoxBaudRate.SelectedItem;
        }

        public int GetSelectedDataBits() {
            return (int)comboBoxDataBits.SelectedItem;
        }

        public Parity GetSelectedParity() {
            return (Parity)comboBoxParity.SelectedItem;
        }

        public StopBits GetSelectedStopBits() {
            return (StopBits)comboBoxStopBits.SelectedItem;
        }

        public Handshake GetSelectedHandShake() {
            return (Handshake)comboBoxHandShake.SelectedItem;
        }

        protected override void Dispose(bool disposing) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
