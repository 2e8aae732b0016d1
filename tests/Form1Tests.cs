/*
 * Tests drive a WinForms Form1 the way a user would: each test shows the form, pumps its message
 * loop, presses buttons by control name and reads back control text. Message boxes opened by a
 * press are caught and closed by a short timer, so their caption can be asserted without blocking
 * the test. For serial output, a socat pseudo-terminal stands in for the transmitter and copies
 * every byte it gets into a file, which tests compare against whole copies of Frame. Saved
 * settings are reloaded before a second form is opened, so only a value that was persisted can
 * appear there.
 */
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace MelneDor.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Expected bytes of one transmitted frame; display and received-byte checks are all built
        /// from this array.
        /// </summary>
        private static readonly byte[] Frame = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xC0 }
            .Concat(Encoding.ASCII.GetBytes("|ID=SAE J2799|VN=01.10|TV=0180.0|RT=H70|FC=Dyna|MP=000.0|MT=020.0|"))
            .Concat(new byte[] { 0x11, 0x96, 0xC1 }).ToArray();

        static Form1Tests()
        {
            // Once for the whole run, as Program.Main does before its window.
            ApplicationConfiguration.Initialize();
        }

        /// <summary>
        /// Show raises Load, and the single DoEvents handles pending messages before the caller
        /// asserts anything.
        /// </summary>
        private static Form1 Open()
        {
            Form1 form = new();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void Pump(int milliseconds)
        {
            // Runs the message loop for at least the given time, sleeping 10 ms between rounds, so
            // the form's timers and handlers run on the test thread; Pump(300) gives about 30
            // rounds.
            for (Stopwatch watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < milliseconds; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        // Clicks the button and closes the message box that it shows (under Mono one of
        // Application.OpenForms); returns that box's caption, or null.
        private static string Press(Form form, string button) => Closing(((Button)form.Controls[button]).PerformClick);

        /// <summary>
        /// The timer is started before the action, so a modal box the action opens still gets Tick
        /// from its own loop; ??= keeps the first caption seen, and null means no other form
        /// appeared.
        /// </summary>
        private static string Closing(Action action)
        {
            string caption = null;
            using System.Windows.Forms.Timer closer = new() { Interval = 100 };
            closer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open is not Form1);
                caption ??= box?.Text;
                box?.Close();
            };
            closer.Start();
            action();
            return caption;
        }

        // The far end of a stand-in port: socat makes a pseudo-terminal linked as Port and writes
        // what it receives to Port.received.
        private sealed class FarEnd : IDisposable
        {
            /// <summary>
            /// A fresh random name in the temp folder for each instance; socat creates it as a
            /// symlink to the pty.
            /// </summary>
            public readonly string Port = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            private readonly Process _socat;

            public FarEnd()
            {
                // -u copies one way only, from the pty into the .received file, which creat makes
                // if absent.
                _socat = Process.Start("socat", $"-u pty,raw,echo=0,link={Port} OPEN:{Port}.received,creat");
                // Waits up to 5 s for the link; the result is ignored, so a slow start shows up
                // later as a failed open.
                SpinWait.SpinUntil(() => File.Exists(Port), 5000);
            }

            public byte[] Received() => File.ReadAllBytes(Port + ".received");

            /// <summary>
            /// Killing socat removes the pty, which is what makes the form's writes fail in the
            /// lost-transmitter test.
            /// </summary>
            public void Dispose()
            {
                _socat.Kill();
                _socat.WaitForExit();
                File.Delete(Port);
                File.Delete(Port + ".received");
            }
        }

        [Fact]
        public void OpensShowingTheFrameInNormalForm()
        {
            using Form1 form = Open();
            Assert.Equal("Normal", form.Controls["cboDisplay"].Text);
            Assert.Equal("ÿÿÿÿÿÀ|ID=SAE J2799|VN=01.10|TV=0180.0|RT=H70|FC=Dyna|MP=000.0|MT=020.0|–Á", form.Controls["txtMessage"].Text);
        }

        [Fact]
        public void DataDisplayShowsTheSentBytesInEachForm()
        {
            using Form1 form = Open();
            ComboBox display = (ComboBox)form.Controls["cboDisplay"];
            Control message = form.Controls["txtMessage"];
            string normal = message.Text;

            display.SelectedIndex = 1;
            // Escaped form: printable ASCII 0x20–0x7E as itself, any other byte as a backslash and
            // two hex digits.
            Assert.Equal(string.Concat(Frame.Select(b => b >= 0x20 && b < 0x7F ? ((char)b).ToString() : "\\" + b.ToString("X2"))), message.Text);
            display.SelectedIndex = 2;
            // Hex form: uppercase pairs in groups of four digits with no trailing space, so FF FF
            // FF gives "FFFF FF".
            Assert.Equal(Regex.Replace(BitConverter.ToString(Frame).Replace("-", ""), "(.{4})(?!$)", "$1 "), message.Text);
            display.SelectedIndex = 0;
            Assert.Equal(normal, message.Text);
        }

        [Fact]
        public void DroppingDownComPortListsTheSerialPorts()
        {
            using Form1 form = Open();
            ComboBox comport = (ComboBox)form.Controls["cboComport"];
            // A bogus entry shows that dropping down replaces the list rather than adding to it.
            comport.Items.Add("COM99");

            comport.DroppedDown = true;
            Application.DoEvents();
            comport.DroppedDown = false;

            Assert.Equal(SerialPort.GetPortNames(), comport.Items.Cast<string>());
        }

        [Fact]
        public void StartSendsWholeFramesUntilStopAndTheNextWindowShowsThePort()
        {
            using FarEnd farEnd = new();
            using Form1 form = Open();
            form.Controls["cboComport"].Text = farEnd.Port;

            // Null means pressing Start opened no message box.
            Assert.Null(Press(form, "cmdStart"));
            Assert.Equal("Stop", form.Controls["cmdStart"].Text);
            Pump(1000);
            Press(form, "cmdStart");
            Assert.Equal("Start", form.Controls["cmdStart"].Text);
            Pump(300);
            byte[] received = farEnd.Received();
            Pump(300);

            // Two reads 300 ms apart must match in length, proving nothing more was sent after
            // Stop.
            Assert.Equal(received.Length, farEnd.Received().Length);
            Assert.InRange(received.Length / Frame.Length, 5, 15);
            // Any partial frame would make the floor division drop bytes and this comparison fail.
            Assert.Equal(Enumerable.Repeat(Frame, received.Length / Frame.Length).SelectMany(b => b), received);
            // Reload drops unsaved in-memory values, so the next form sees the port only if it was
            // saved.
            Settings1.Default.Reload();
            using Form1 next = Open();
            Assert.Equal(farEnd.Port, next.Controls["cboComport"].Text);
        }

        [Fact]
        public void LosingTheTransmitterWhileSendingStopsAndShowsTheError()
        {
            using Form1 form = Open();
            // Leaving this block kills socat while the form is still sending.
            using (FarEnd farEnd = new())
            {
                form.Controls["cboComport"].Text = farEnd.Port;
                Assert.Null(Press(form, "cmdStart"));
                Pump(300);
            }

            // The error box appears during later timer work, so the pump itself is wrapped to
            // catch it.
            Assert.Equal("Error writing to comport", Closing(() => Pump(1000)));
            Assert.Equal("Start", form.Controls["cmdStart"].Text);
        }

        [Fact]
        public void StartWithAnEmptyComPortShowsTheErrorAndSendsNothing()
        {
            using Form1 form = Open();
            form.Controls["cboComport"].Text = "";

            Assert.Equal("Error opening comport", Press(form, "cmdStart"));
            Pump(300);

            Assert.Equal("Start", form.Controls["cmdStart"].Text);
            // The blink box keeps its default colour, showing sending never began.
            Assert.Equal(SystemColors.Control, form.Controls["picBlink"].BackColor);
        }

        [Fact]
        public void QuitWhileSendingClosesThePortAndTheWindow()
        {
            using FarEnd farEnd = new();
            using Form1 form = Open();
            form.Controls["cboComport"].Text = farEnd.Port;
            Assert.Null(Press(form, "cmdStart"));
            Pump(300);
            // The private port field is read by reflection to check it is closed after Quit.
            SerialPort port = (SerialPort)typeof(Form1).GetField("_serialPort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.True(port.IsOpen);

            Press(form, "cmdQuit");

            Assert.False(port.IsOpen);
            Assert.True(form.IsDisposed);
        }
    }
}
