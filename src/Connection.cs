/*
 * Sends fixed byte frames to a device over a serial port at 9600 baud, 8 data bits, no parity and
 * one stop bit. The constructor probes every port name the system reports and keeps the ones that
 * open, and setPort selects one but leaves it closed. The command methods fill the shared data
 * array with a frame, most of them starting with 0xE0 and the current id byte and all ending with
 * 0xEF, then call Write, which reopens the port and sends it. receiveData then reads an 11-byte
 * reply from the port Write left open, and results are shown in controls looked up by name on the
 * active form.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Collections;

using System.Text;
using System.Threading;
using System.Globalization;

namespace TeltaVia
{
    public class Connection
    {
        //定義參數
        SerialPort port;        //connection port
        /// <summary>
        /// Last frame built by a command method; Write sends it and getData shows it, and getData
        /// throws if no frame has been built yet.
        /// </summary>
        byte[] data;            //need to send byte
        /// <summary>
        /// Reply buffer, reallocated at 11 bytes on every receiveData call, so slots that were not
        /// read stay zero.
        /// </summary>
        byte[] data_receiver;   //receive byte
        string receiveString;
        /// <summary>
        /// Names of ports that opened during construction; setPort never adds to this list or
        /// removes from it.
        /// </summary>
        ArrayList COMPorts = new ArrayList();

        //紅外線的 ID
        string id = "00";

        //constructor
        public Connection()
        {
            string NewPort;
            //test COM port
            string[] ports = SerialPort.GetPortNames();
            for (int c = 0; c < ports.Length; c++)
            {

                NewPort = ports[c];
                port = new SerialPort(NewPort, 9600, Parity.None, 8, StopBits.One);
                // Each probe opens and closes the port with a 250 ms pause, so construction blocks
                // about a quarter second per port that opens; any exception, such as a port held
                // by another program, just leaves that name out.
                try
                {
                    port.Open();
                    Thread.Sleep(250);
                    port.Close();
                    COMPorts.Add(NewPort);
                }
                catch (Exception) { }
            }//end of for

            // The probe object is dropped so no port counts as selected until setPort succeeds,
            // and getCOMport returns an empty string meanwhile.
            port = null;
            // Default string order, so COM10 sorts before COM2.
            COMPorts.Sort();
        }


        //getter for outside
        public string[] getCOMports()
        {
            // The cast to string works because only port names are ever added to the list.
            return (string[])COMPorts.ToArray(typeof(string));
        }

        public string getCOMport()
        {
            if (port != null)
                return port.PortName;
            else
                return "";
        }
        
        public string getData()
        {
            // Formats the frame as dash-separated hex pairs, e.g. the bytes 0xE0, 0x00, 0xEF give
            // "E0-00-EF".
            return BitConverter.ToString(data);
        }


        public void setPort(string portName)
        {
            // The previous port is closed first, so a failed switch leaves nothing selected rather
            // than the old port.
            if (port != null)
                port.Close();

            // This literal name is a sentinel that deselects the port without any probe.
            if (portName.Equals("中斷"))
                port = null;
            else
            {
                try
                {
                    // The new port is only probed and closed again; Write opens it when a frame is
                    // sent.
                    port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
                    port.Open();
                    Thread.Sleep(250);
                    port.Close();
                }
                catch (Exception) 
                {
                    // On failure its name is removed from the combo box so it cannot be picked
                    // again, and no port stays selected. This runs before the message box, as
                    // Form.ActiveForm can still be null right after the box closes under Mono.
                    ((ComboBox)Form.ActiveForm.Controls.Find("cmb_COMPort", true)[0]).Items.Remove(port.PortName);
                    port = null;
                    MessageBox.Show("您切換的 port，目前被其他程序占用中，請選擇別的 COM port。");
                }


            }
        }

        public void startLearning(int status)
        {
            // Both branches send a 14-byte frame, and the two differ only in the byte at index 11:
            // 0x01 when status is 1 and 0x02 for any other value.
            if (status == 1)
            {
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("41", NumberStyles.AllowHexSpecifier), byte.Parse("55", NumberStyles.AllowHexSpecifier), byte.Parse("54", NumberStyles.AllowHexSpecifier), byte.Parse("4F", NumberStyles.AllowHexSpecifier), byte.Parse("4C", NumberStyles.AllowHexSpecifier), byte.Parse("45", NumberStyles.AllowHexSpecifier), byte.Parse("41", NumberStyles.AllowHexSpecifier), byte.Parse("52", NumberStyles.AllowHexSpecifier), byte.Parse("4E", NumberStyles.AllowHexSpecifier), byte.Parse("01", NumberStyles.AllowHexSpecifier), byte.Parse("01", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
            }
            else
            {
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("41", NumberStyles.AllowHexSpecifier), byte.Parse("55", NumberStyles.AllowHexSpecifier), byte.Parse("54", NumberStyles.AllowHexSpecifier), byte.Parse("4F", NumberStyles.AllowHexSpecifier), byte.Parse("4C", NumberStyles.AllowHexSpecifier), byte.Parse("45", NumberStyles.AllowHexSpecifier), byte.Parse("41", NumberStyles.AllowHexSpecifier), byte.Parse("52", NumberStyles.AllowHexSpecifier), byte.Parse("4E", NumberStyles.AllowHexSpecifier), byte.Parse("02", NumberStyles.AllowHexSpecifier), byte.Parse("01", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
            }
        }

        public void stopLearning() {
            // Same 14-byte layout as startLearning, with zero in the bytes at index 11 and 12.
            data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("41", NumberStyles.AllowHexSpecifier), byte.Parse("55", NumberStyles.AllowHexSpecifier), byte.Parse("54", NumberStyles.AllowHexSpecifier), byte.Parse("4F", NumberStyles.AllowHexSpecifier), byte.Parse("4C", NumberStyles.AllowHexSpecifier), byte.Parse("45", NumberStyles.AllowHexSpecifier), byte.Parse("41", NumberStyles.AllowHexSpecifier), byte.Parse("52", NumberStyles.AllowHexSpecifier), byte.Parse("4E", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
            Write();
        }
        
        public void singleLearning(int status, string bit7, string bit8, string bit9)
        {
            // Each digit argument gets a leading 3 and is parsed as hex, e.g. "5" gives 0x35; a
            // two-character value such as "12" gives 0x312, which overflows a byte, and a non-hex
            // character gives a FormatException, neither caught here.
            if (status == 1)
            {
                // With status 1 both frames go out in one write, joined by three 0xFF bytes: the
                // first carries the three digits, and the second is a fixed frame with 0xA0, 0xAA
                // and three 0x30 bytes.
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("01", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("3"+bit7, NumberStyles.AllowHexSpecifier), byte.Parse("3"+bit8, NumberStyles.AllowHexSpecifier), byte.Parse("3"+bit9, NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier), byte.Parse("FF", NumberStyles.AllowHexSpecifier), byte.Parse("FF", NumberStyles.AllowHexSpecifier), byte.Parse("FF", NumberStyles.AllowHexSpecifier), byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("A0", NumberStyles.AllowHexSpecifier), byte.Parse("AA", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
                // The text box receives the whole 23-byte frame as 68 characters of hex, since
                // data still holds what Write sent.
                Form.ActiveForm.Controls.Find("maskedTextBox1", true)[0].Text = getData();
            }
            else
            {
                // Otherwise the two 10-byte frames go out as separate writes, and the second Write
                // closes and reopens the still-open port with a 250 ms pause in between.
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("01", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit7, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit8, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit9, NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier)};
                Write();
                // Only the first frame reaches the text box, because data is replaced right after
                // this line.
                Form.ActiveForm.Controls.Find("maskedTextBox1", true)[0].Text = getData();
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("A0", NumberStyles.AllowHexSpecifier), byte.Parse("AA", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
            }
        }
        
        /// <summary>
        /// Builds and sends the same frames as singleLearning for the same status values.
        /// </summary>
        public void doubleLearning(int status, string bit7, string bit8, string bit9)
        {
            if (status == 1)
            {
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("01", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit7, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit8, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit9, NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier), byte.Parse("FF", NumberStyles.AllowHexSpecifier), byte.Parse("FF", NumberStyles.AllowHexSpecifier), byte.Parse("FF", NumberStyles.AllowHexSpecifier), byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("A0", NumberStyles.AllowHexSpecifier), byte.Parse("AA", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
                Form.ActiveForm.Controls.Find("maskedTextBox1", true)[0].Text = getData();
            }
            else
            {
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("01", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit7, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit8, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit9, NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
                Form.ActiveForm.Controls.Find("maskedTextBox1", true)[0].Text = getData();
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("A0", NumberStyles.AllowHexSpecifier), byte.Parse("AA", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
            }
        }
        
        public void Execution(int status, string bit5, string bit6, string bit7, string bit8, string bit9)
        {
            //跟隨著 bit5 和 bit6 的指令去實做

            //第一指令
            if (status == 1)
            {
                // bit5 and bit6 are parsed as whole hex bytes, so each must be one or two hex
                // digits, e.g. "A0" gives 0xA0, unlike bit7 to bit9, which get a leading 3.
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse(bit5, NumberStyles.AllowHexSpecifier), byte.Parse(bit6, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit7, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit8, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit9, NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier), byte.Parse("FF", NumberStyles.AllowHexSpecifier), byte.Parse("FF", NumberStyles.AllowHexSpecifier), byte.Parse("FF", NumberStyles.AllowHexSpecifier), byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("A0", NumberStyles.AllowHexSpecifier), byte.Parse("AA", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
                Form.ActiveForm.Controls.Find("maskedTextBox1", true)[0].Text = getData();
            }
            else if (status == 2)
            {
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse(bit5, NumberStyles.AllowHexSpecifier), byte.Parse(bit6, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit7, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit8, NumberStyles.AllowHexSpecifier), byte.Parse("3" + bit9, NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
                Form.ActiveForm.Controls.Find("maskedTextBox1", true)[0].Text = getData();
            }
            else
            {
                data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("43", NumberStyles.AllowHexSpecifier), byte.Parse("00", NumberStyles.AllowHexSpecifier), byte.Parse("A0", NumberStyles.AllowHexSpecifier), byte.Parse("AA", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("30", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
                Write();
                Form.ActiveForm.Controls.Find("maskedTextBox1", true)[0].Text = getData();
            }
        }

        public Boolean valueValidate(string v1, string v2, string v3)
        {
            // The three strings are joined and read as a decimal number, e.g. "0", "4", "2" gives
            // 42 and passes, while "2", "5", "7" gives 257 and fails; int.Parse throws on an empty
            // or non-numeric result instead of returning false.
            int outcome = int.Parse(v1 + v2 + v3);
            
            if (outcome <= 256 && outcome >= 1)
                return true;
            else
                return false;
        }

        public void setID()
        {
            // Only fills data with a 9-byte frame whose second byte is 0xAA instead of the current
            // id; nothing is sent until Write is called.
            data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse("AA", NumberStyles.AllowHexSpecifier), byte.Parse("49", NumberStyles.AllowHexSpecifier), byte.Parse("44", NumberStyles.AllowHexSpecifier), byte.Parse("52", NumberStyles.AllowHexSpecifier), byte.Parse("45", NumberStyles.AllowHexSpecifier),byte.Parse("41", NumberStyles.AllowHexSpecifier), byte.Parse("44", NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
        }
        
        public void setID(string _id)
        {
            // The frame is addressed with the current id and carries the new one before the end
            // byte, and id changes only after this line, so later frames use the new value; if _id
            // is not one hex byte, the parse throws and id stays unchanged, and nothing is sent
            // until Write runs.
            data = new byte[] { byte.Parse("E0", NumberStyles.AllowHexSpecifier), byte.Parse(id, NumberStyles.AllowHexSpecifier), byte.Parse("49", NumberStyles.AllowHexSpecifier), byte.Parse("44", NumberStyles.AllowHexSpecifier), byte.Parse("57", NumberStyles.AllowHexSpecifier), byte.Parse("52", NumberStyles.AllowHexSpecifier), byte.Parse("49", NumberStyles.AllowHexSpecifier), byte.Parse("54", NumberStyles.AllowHexSpecifier), byte.Parse("45", NumberStyles.AllowHexSpecifier), byte.Parse("2D", NumberStyles.AllowHexSpecifier), byte.Parse(_id, NumberStyles.AllowHexSpecifier), byte.Parse("EF", NumberStyles.AllowHexSpecifier) };
            id = _id;
        }

        public String getID()
        {
            return id;
        }

        public void Write()
        {
            // With no port selected only the status bar text changes and nothing is sent.
            if (port != null)
            {
                // A port left open, for example by an earlier Write, is closed and given 250 ms
                // before it is reopened.
                if (port.IsOpen == true)
                {
                    port.Close();
                    Thread.Sleep(250);
                }

                port.Encoding = Encoding.ASCII;

                // The 500 ms read timeout also bounds every ReadByte in receiveData, since the
                // port stays open after this method returns.
                port.ReadTimeout = port.WriteTimeout = 500;
                try
                {
                    port.Open();
                    port.Write(data, 0, data.Length);
                    // Assumes the active form has a control named statusStrip1 with at least two
                    // items, and the second item's text reports the result.
                    StatusStrip status = (StatusStrip)Form.ActiveForm.Controls.Find("statusStrip1", true)[0];
                    status.Items[1].Text = "寫入完成。";
                }
                catch (Exception ex)
                {
                    // Any failure, including a port taken by another program, is shown as the full
                    // exception text, and the status bar is left as it was.
                    MessageBox.Show(ex.ToString());
                }
            }
            else
            {
                StatusStrip status = (StatusStrip)Form.ActiveForm.Controls.Find("statusStrip1", true)[0];
                status.Items[1].Text = "如需執行請先選擇 Com port....";
            }
        }


        /// <summary>
        /// Reads the 11-byte reply. A timeout or error stops the loop, and a reply cut short that
        /// way counts as no reply.
        /// </summary>
        public string receiveData()
        {
            // Reading needs the port that Write left open; setPort alone leaves it closed, so a
            // call before any Write ends in the else branch.
            if (port != null && port.IsOpen == true)
            {
                data_receiver = new byte[11];
                int i;
                for (i = 0; i < data_receiver.Length; i++)
                {
                    try 
                    {
                        // Each ReadByte waits up to the 500 ms timeout set in Write; on a timeout
                        // the loop stops with i below 11.
                        data_receiver[i] = (byte)port.ReadByte();
                    }catch(Exception) 
                    {
                        break;
                    }
                }

                // The string is built even for a short reply, where unread slots show as 00, but
                // it is returned only when all 11 bytes arrived, giving 32 characters: 11 pairs
                // and 10 dashes.
                receiveString = BitConverter.ToString(data_receiver);
                if (i == data_receiver.Length)
                {
                    StatusStrip status = (StatusStrip)Form.ActiveForm.Controls.Find("statusStrip1", true)[0];
                    status.Items[1].Text = "回傳成功。";
                    return receiveString;
                }
                else
                {
                    MessageBox.Show("無回傳或回傳錯誤，請檢察硬體與 Com port 連接。");                    
                    // An empty string means no full reply, the same value returned when no port is
                    // open.
                    return "";
                }                
            }
            else
            {
                StatusStrip status = (StatusStrip)Form.ActiveForm.Controls.Find("statusStrip1", true)[0];
                status.Items[1].Text = "如需執行請先選擇 Com port....";
                return "";
            }
        }   
    }
}
