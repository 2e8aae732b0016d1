/*
 * Sends one fixed byte message over and over to a serial port the user picks, while a read-only
 * box shows the same message in one of three text forms. Start opens the port at 38400 baud and
 * turns on a timer. Each tick writes the whole message and toggles an indicator. Stop, Quit and
 * any write failure all go through CloseComport, which turns off the timer and resets the button,
 * flag and indicator before closing the port. The _transmitting flag decides whether the Start
 * button opens or closes the port.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

namespace MelneDor
{
    public partial class Form1 : Form
    {
        private bool _transmitting = false;
        /// <summary>
        /// Start replaces this instance each time. The first instance is never opened, but it lets
        /// CloseComport check IsOpen without a null test.
        /// </summary>
        private SerialPort _serialPort = new();
        private string _messageNormal = "ÿÿÿÿÿÀ|ID=SAE J2799|VN=01.10|TV=0180.0|RT=H70|FC=Dyna|MP=000.0|MT=020.0|–Á";
        private string _messageCode = "[FF][FF][FF][FF][FF][C0]|ID=SAE J2799|VN=01.10|TV=0180.0|RT=H70|FC=Dyna|MP=000.0|MT=020.0|[11][96][C1]";
        private string _messageBackslash = @"\FF\FF\FF\FF\FF\C0|ID=SAE J2799|VN=01.10|TV=0180.0|RT=H70|FC=Dyna|MP=000.0|MT=020.0|\11\96\C1";
        private string _messageHex = "FFFF FFFF FFC0 7C49 443D 5341 4520 4A32 3739 397C 564E 3D30 312E 3130 7C54 563D 3031 3830 2E30 7C52 543D 4837 307C 4643 3D44 796E 617C 4D50 3D30 3030 2E30 7C4D 543D 3032 302E 307C 1196 C1";
        /// <summary>
        /// This is built once in the constructor and sent unchanged on every tick. The display
        /// strings are not encoded to produce it, so a new message needs both updated.
        /// </summary>
        private byte[] _messageBytes;

        public Form1()
        {
            InitializeComponent();

            // Initialize the screen
            txtMessage.Text = _messageNormal;
            // The combo box is editable, so the saved name shows even though the item list stays
            // empty until the first drop-down.
            cboComport.Text = Settings1.Default.LastComport;
            // Moving the index from -1 to 0 raises SelectedIndexChanged, which writes the same
            // normal text again.
            cboDisplay.SelectedIndex = 0;

            // Create the message bytes
            List<byte> listBytes = new();
            listBytes.Add(0xFF);
            listBytes.Add(0xFF);
            listBytes.Add(0xFF);
            listBytes.Add(0xFF);
            listBytes.Add(0xFF);
            listBytes.Add(0xC0);
            // Encoding.ASCII replaces any non-ASCII character with '?', so this text must stay
            // 7-bit.
            listBytes.AddRange(Encoding.ASCII.GetBytes("|ID=SAE J2799|VN=01.10|TV=0180.0|RT=H70|FC=Dyna|MP=000.0|MT=020.0|"));
            listBytes.Add(0x11);
            listBytes.Add(0x96);
            listBytes.Add(0xC1);
            _messageBytes = listBytes.ToArray();
        }

        private void cboComport_DropDown(object sender, EventArgs e)
        {
            // The reset of the comport DropDown list is here because changing
            // comports while transmitting will cause errors.  Since the items
            // must be reset, this is the obvious placeholder for this function.
            ComboBox cb = (ComboBox)sender;
            cb.Items.Clear();
            // GetPortNames reflects the ports present right now, so an unplugged port drops out of
            // the list on the next drop-down.
            cb.Items.AddRange(SerialPort.GetPortNames());
        }

        private void tmrSendTimer_Tick(object sender, EventArgs e)
        {
            // Transmit the bytes
            try
            {
                _serialPort.Write(_messageBytes, 0, _messageBytes.Length);
            }
            catch (Exception)
            {
                // The transmitter was unplugged or the port failed: stop sending.
                CloseComport();
                MessageBox.Show("Unable to write to the comport.  Please ensure that the transmitter is connected.", "Error writing to comport", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The colour flips after each successful write, so one blink cycle takes two ticks.
            picBlink.BackColor = (picBlink.BackColor == Color.Green) ? SystemColors.Control : Color.Green;
        }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            if (!_transmitting)
            {
                try
                {
                    // Save the setting and update the control states
                    Settings1.Default.LastComport = cboComport.Text;
                    Settings1.Default.Save();

                    // Open the comport for outputing the IrDA message
                    _serialPort = new();
                    _serialPort.PortName = cboComport.Text;
                    _serialPort.BaudRate = 38400;
                    _serialPort.Open();
                    // The flag, button text and timer change only after Open succeeds, so a
                    // failure leaves the form stopped.
                    _transmitting = true;
                    cmdStart.Text = "Stop";
                    tmrSendTimer.Enabled = true;
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to open the comport.  Please ensure that the transmitter is connected and not used by another program.", "Error opening comport", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // This resets the controls. The new port never opened, so CloseComport skips
                    // Close.
                    CloseComport();
                }
            }
            else
            {
                CloseComport();
            }
        }

        private void CloseComport()
        {
            tmrSendTimer.Enabled = false;
            cmdStart.Text = "Start";
            _transmitting = false;
            picBlink.BackColor = SystemColors.Control;
            // The IsOpen guard lets this run from Quit or a failed Start when no port is open.
            if (_serialPort.IsOpen)
            {
                _serialPort.Close();
            }
        }

        private void cboDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The indices follow the order of the cboDisplay items: Normal, Backslash Codes,
            // Hexadecimal.
            switch (cboDisplay.SelectedIndex)
            {
                case 0:
                    txtMessage.Text = _messageNormal;
                    break;
                case 1:
                    txtMessage.Text = _messageBackslash;
                    break;
                case 2:
                    txtMessage.Text = _messageHex;
                    break;
            }
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            // The timer is stopped and the port released before the form closes.
            CloseComport();
            Close();
        }
    }
}
