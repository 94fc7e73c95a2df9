/*
 * Runs Form1 through its real constructor and drives it by control name, with serial port paths
 * read from IR_PORT and IR_SILENT_PORT. The Ui helper shows the window and uses a timer to close
 * every other window that becomes active, counting each as a message box, so handlers that call
 * MessageBox.Show do not block the test. Tests then compare the frame box, status labels and
 * receive box with exact dash-separated hex strings. WrittenIdIsReadBackAndUsed writes ID 00 back
 * at its end, because other tests expect lbl_ID to start at "00".
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeltaVia.Tests
{
    /// <summary>
    /// Drives Form1 as Program starts it, with the stand-in module that stubs/run serves on IR_PORT
    /// and the port with nothing behind it on IR_SILENT_PORT.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Used when the environment variable is not set.
        /// </summary>
        static readonly string irPort = Environment.GetEnvironmentVariable("IR_PORT") ?? "/dev/ttyUSB9";
        static readonly string silentPort = Environment.GetEnvironmentVariable("IR_SILENT_PORT") ?? "/dev/ttyUSB8";
        /// <summary>
        /// Tests expect this frame after FF-FF-FF in mode 1 and as the whole frame box for a mode 3
        /// execution.
        /// </summary>
        const string closing = "E0-00-43-00-A0-AA-30-30-30-EF";

        /// <summary>A shown Form1; a timer closes each message box and counts it.</summary>
        sealed class Ui : IDisposable
        {
            readonly Form1 window = new Form1();
            /// <summary>
            /// A Forms timer ticks on the UI thread, which keeps running inside MessageBox's modal
            /// loop, so the tick can close the box and let PerformClick return.
            /// </summary>
            readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            public int MessageBoxes;

            public Ui()
            {
                window.Show();
                WaitActive();
                closer.Tick += (s, e) =>
                {
                    // While a box is shown it is the active form; the window itself is skipped so
                    // it is never closed or counted.
                    Form box = Form.ActiveForm;
                    if (box != null && box != window)
                    {
                        MessageBoxes++;
                        box.Close();
                    }
                };
                closer.Start();
            }

            public void Dispose()
            {
                closer.Dispose();
                window.Dispose();
            }

            /// <summary>Waits until the window is active again, as it is when a user presses a button.</summary>
            void WaitActive()
            {
                // Tries for at most 500 rounds of 10 ms, about 5 seconds; DoEvents pumps messages
                // so activation and box closing can happen.
                for (int i = 0; i < 500 && Form.ActiveForm != window; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.Same(window, Form.ActiveForm);
            }

            /// <summary>
            /// Searches nested controls too; indexing [0] throws if no control has that name.
            /// </summary>
            public T Get<T>(string name) where T : Control => (T)window.Controls.Find(name, true)[0];
            public string Status(int item) => Get<StatusStrip>("statusStrip1").Items[item].Text;
            public string Frame => Get<MaskedTextBox>("maskedTextBox1").Text;
            /// <summary>
            /// Text on a MaskedTextBox passes through its mask, so "" leaves the mask incomplete.
            /// </summary>
            public void Type(string name, string text) => Get<Control>(name).Text = text;
            public void Press(string name)
            {
                WaitActive();
                Get<Button>(name).PerformClick();
            }

            public void Mode(int mode) => Get<ComboBox>("cmb_Mode").SelectedIndex = mode - 1;

            public void Number(string d1, string d2, string d3)
            {
                Type("mtb_Bit7", d1);
                Type("mtb_Bit8", d2);
                Type("mtb_Bit9", d3);
            }

            /// <summary>
            /// Paths not returned by getCOMports are added first; setting SelectedItem raises
            /// SelectedIndexChanged, which passes the name to conn.setPort.
            /// </summary>
            public void Pick(string port)
            {
                ComboBox list = Get<ComboBox>("cmb_COMPort");
                if (!list.Items.Contains(port))
                    list.Items.Add(port);
                list.SelectedItem = port;
            }
        }

        [Fact]
        public void StartListsProbedPortsThenDisconnect()
        {
            using (var ui = new Ui())
            {
                var items = ui.Get<ComboBox>("cmb_COMPort").Items.Cast<string>().ToList();
                Assert.Contains(irPort, items);
                // "中斷" must come after every probed port.
                Assert.Equal("中斷", items.Last());
            }
        }

        [Fact]
        public void SendingWithoutAPortAsksForOne()
        {
            using (var ui = new Ui())
            {
                // No port is selected yet, so status label 1 asks for one.
                ui.Press("btn_StartLearning");
                Assert.Equal("如需執行請先選擇 Com port....", ui.Status(1));

                ui.Pick(irPort);
                Assert.Equal(irPort, ui.Status(0));
                ui.Press("btn_StartLearning");
                Assert.Equal("寫入完成。", ui.Status(1));

                ui.Pick("中斷");
                Assert.Equal("", ui.Status(0));
                ui.Press("btn_StartLearning");
                Assert.Equal("如需執行請先選擇 Com port....", ui.Status(1));
            }
        }

        [Fact]
        public void RejectedInputSendsNothing()
        {
            using (var ui = new Ui())
            {
                // Four rejections follow: 257 is above 256, an empty middle digit, "ZZ" as a
                // command and "G1" as an ID, each giving one box and leaving frame, status and ID
                // untouched.
                ui.Number("2", "5", "7");
                ui.Press("btn_SingleLearning");
                ui.Number("1", "", "7");
                ui.Press("btn_DoubleLearning");
                ui.Number("0", "0", "1");
                ui.Type("txt_Bit5", "ZZ");
                ui.Press("btn_Execution");
                ui.Type("txt_NewID", "G1");
                ui.Press("btn_WriteID");
                Assert.Equal(4, ui.MessageBoxes);
                Assert.Equal("", ui.Frame);
                Assert.Equal("", ui.Status(1));
                Assert.Equal("00", ui.Get<Label>("lbl_ID").Text);
            }
        }

        [Fact]
        public void AutoLearningStartsAndStops()
        {
            using (var ui = new Ui())
            {
                ui.Pick(irPort);
                ui.Press("btn_StartLearning");
                Assert.Equal("E0-00-41-55-54-4F-4C-45-41-52-4E-01-01-EF", ui.Frame);
                Assert.Equal("寫入完成。", ui.Status(1));
                ui.Press("btn_StopLearning");
                Assert.Equal("E0-00-41-55-54-4F-4C-45-41-52-4E-00-00-EF", ui.Frame);
            }
        }

        [Fact]
        public void SingleLearningSendsTheNumber()
        {
            using (var ui = new Ui())
            {
                ui.Pick(irPort);
                ui.Number("2", "5", "6");
                ui.Press("btn_SingleLearning");
                // Mode 1 shows the number frame, FF-FF-FF and the closing frame as one string.
                Assert.Equal("E0-00-43-00-01-00-32-35-36-EF-FF-FF-FF-" + closing, ui.Frame);
                Assert.Equal("寫入完成。", ui.Status(1));

                // Mode 2 writes the two frames apart, so the box keeps only the first.
                ui.Mode(2);
                ui.Number("0", "0", "1");
                ui.Press("btn_SingleLearning");
                Assert.Equal("E0-00-43-00-01-00-30-30-31-EF", ui.Frame);
            }
        }

        [Fact]
        public void DoubleLearningSendsTheNumber()
        {
            using (var ui = new Ui())
            {
                ui.Pick(irPort);
                ui.Mode(3);
                ui.Number("0", "4", "2");
                ui.Press("btn_DoubleLearning");
                Assert.Equal("E0-00-43-00-01-00-30-34-32-EF", ui.Frame);
                Assert.Equal("寫入完成。", ui.Status(1));
            }
        }

        [Fact]
        public void ExecutionSendsByMode()
        {
            using (var ui = new Ui())
            {
                ui.Pick(irPort);
                ui.Number("1", "2", "8");
                ui.Type("txt_Bit5", "A1");
                ui.Type("txt_Bit6", "0b");
                ui.Press("btn_Execution");
                // "0b" is sent as byte 0B.
                Assert.Equal("E0-00-43-00-A1-0B-31-32-38-EF-FF-FF-FF-" + closing, ui.Frame);
                ui.Mode(2);
                ui.Press("btn_Execution");
                Assert.Equal("E0-00-43-00-A1-0B-31-32-38-EF", ui.Frame);
                ui.Mode(3);
                ui.Press("btn_Execution");
                // Mode 3 shows only the closing frame, without the number frame.
                Assert.Equal(closing, ui.Frame);
                Assert.Equal("寫入完成。", ui.Status(1));
            }
        }

        [Fact]
        public void WrittenIdIsReadBackAndUsed()
        {
            using (var ui = new Ui())
            {
                ui.Pick(irPort);
                ui.Type("txt_NewID", "07");
                ui.Press("btn_WriteID");
                // 07 appears as the byte before the final EF.
                Assert.Equal("E0-00-49-44-57-52-49-54-45-2D-07-EF", ui.Frame);
                Assert.Equal("07", ui.Get<Label>("lbl_ID").Text);

                ui.Press("btn_ReadID");
                Assert.Equal("E0-AA-49-44-52-45-41-44-EF", ui.Frame);
                // The reply carries the ID 07 as its second byte and again before EF.
                Assert.Equal("E0-07-49-44-52-45-41-44-2D-07-EF", ui.Get<TextBox>("txt_Receive").Text);
                Assert.Equal("回傳成功。", ui.Status(1));

                ui.Press("btn_StopLearning");
                // Frames built after the read start with the new ID 07 as their second byte.
                Assert.StartsWith("E0-07-41-", ui.Frame);

                // Hands the module back the id that a new Form1 starts from.
                ui.Type("txt_NewID", "00");
                ui.Press("btn_WriteID");
            }
        }

        [Fact]
        public void ReadIdWithNoModuleGetsNoReply()
        {
            using (var ui = new Ui())
            {
                // Nothing answers on this port, so one box is expected and txt_Receive stays
                // empty.
                ui.Pick(silentPort);
                ui.Press("btn_ReadID");
                Assert.Equal(1, ui.MessageBoxes);
                Assert.Equal("", ui.Get<TextBox>("txt_Receive").Text);
                Assert.NotEqual("回傳成功。", ui.Status(1));
            }
        }

        [Fact]
        public void PortGoneWhenSendingIsNotWritten()
        {
            string link = Path.Combine(Path.GetTempPath(), "teltavia-gone");
            File.Delete(link);
            // A symbolic link to the silent port, removed after it is picked, so the pick succeeds
            // but the later send finds the port gone.
            Process.Start("ln", "-s " + silentPort + " " + link).WaitForExit();
            using (var ui = new Ui())
            {
                ui.Pick(link);
                File.Delete(link);
                ui.Press("btn_StartLearning");
                Assert.Equal(1, ui.MessageBoxes);
                Assert.NotEqual("寫入完成。", ui.Status(1));
            }
        }

        [Fact]
        public void PortThatCannotOpenIsDropped()
        {
            // Nothing exists at this path, so picking it shows one box, removes it from the list
            // and leaves status label 0 empty.
            string name = Path.Combine(Path.GetTempPath(), "teltavia-no-port");
            using (var ui = new Ui())
            {
                ui.Pick(name);
                Assert.Equal(1, ui.MessageBoxes);
                Assert.DoesNotContain(name, ui.Get<ComboBox>("cmb_COMPort").Items.Cast<string>());
                Assert.Equal("", ui.Status(0));
                ui.Press("btn_StartLearning");
                Assert.Equal("如需執行請先選擇 Com port....", ui.Status(1));
            }
        }
    }
}
