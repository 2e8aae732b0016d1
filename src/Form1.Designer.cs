namespace MelneDor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            cboComport = new ComboBox();
            cboDisplay = new ComboBox();
            txtMessage = new TextBox();
            cmdStart = new Button();
            cmdQuit = new Button();
            tmrSendTimer = new System.Windows.Forms.Timer(components);
            label1 = new Label();
            label2 = new Label();
            picBlink = new PictureBox();
            pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)picBlink).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // cboComport
            // 
            cboComport.FormattingEnabled = true;
            cboComport.Location = new Point(58, 30);
            cboComport.Name = "cboComport";
            cboComport.Size = new Size(115, 23);
            cboComport.TabIndex = 0;
            cboComport.DropDown += cboComport_DropDown;
            // 
            // cboDisplay
            // 
            cboDisplay.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDisplay.FormattingEnabled = true;
            cboDisplay.Items.AddRange(new object[] { "Normal", "Backslash Codes", "Hexadecimal" });
            cboDisplay.Location = new Point(221, 30);
            cboDisplay.Name = "cboDisplay";
            cboDisplay.Size = new Size(115, 23);
            cboDisplay.TabIndex = 1;
            cboDisplay.SelectedIndexChanged += cboDisplay_SelectedIndexChanged;
            // 
            // txtMessage
            // 
            txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtMessage.Location = new Point(58, 83);
            txtMessage.Name = "txtMessage";
            txtMessage.ReadOnly = true;
            txtMessage.Size = new Size(582, 23);
            txtMessage.TabIndex = 2;
            // 
            // cmdStart
            // 
            cmdStart.Location = new Point(58, 127);
            cmdStart.Name = "cmdStart";
            cmdStart.Size = new Size(115, 39);
            cmdStart.TabIndex = 3;
            cmdStart.Text = "Start";
            cmdStart.UseVisualStyleBackColor = true;
            cmdStart.Click += cmdStart_Click;
            // 
            // cmdQuit
            // 
            cmdQuit.Location = new Point(221, 127);
            cmdQuit.Name = "cmdQuit";
            cmdQuit.Size = new Size(115, 39);
            cmdQuit.TabIndex = 4;
            cmdQuit.Text = "Quit";
            cmdQuit.UseVisualStyleBackColor = true;
            cmdQuit.Click += cmdQuit_Click;
            // 
            // tmrSendTimer
            // 
            tmrSendTimer.Tick += tmrSendTimer_Tick;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(58, 10);
            label1.Name = "label1";
            label1.Size = new Size(60, 15);
            label1.TabIndex = 5;
            label1.Text = "COM Port";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(221, 10);
            label2.Name = "label2";
            label2.Size = new Size(72, 15);
            label2.TabIndex = 6;
            label2.Text = "Data Display";
            // 
            // picBlink
            // 
            picBlink.BorderStyle = BorderStyle.Fixed3D;
            picBlink.Location = new Point(16, 83);
            picBlink.Name = "picBlink";
            picBlink.Size = new Size(22, 25);
            picBlink.TabIndex = 7;
            picBlink.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.InitialImage = Properties.Resources.TORNENOR_logo_2024;
            pictureBox1.Location = new Point(534, 10);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(109, 67);
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(654, 171);
            Controls.Add(pictureBox1);
            Controls.Add(picBlink);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(cmdQuit);
            Controls.Add(cmdStart);
            Controls.Add(txtMessage);
            Controls.Add(cboDisplay);
            Controls.Add(cboComport);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximumSize = new Size(5000, 2000);
            MinimumSize = new Size(560, 210);
            Name = "Form1";
            Text = "200676_R03 - TORNENOR Test TX Free Software";
            ((System.ComponentModel.ISupportInitialize)picBlink).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private ComboBox cboComport;
        private ComboBox cboDisplay;
        private TextBox txtMessage;
        private Button cmdStart;
        private Button cmdQuit;
        private System.Windows.Forms.Timer tmrSendTimer;
        private Label label1;
        private Label label2;
        private PictureBox picBlink;
        private PictureBox pictureBox1;
    }
}
