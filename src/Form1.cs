/*
 * Turns button presses on this window into calls on one shared Connection, created in the
 * constructor and kept for the form's lifetime. The constructor lists the ports from
 * conn.getCOMports() and adds "中斷" as the last entry, selects mode 1 and shows the current ID. The
 * learning and execution handlers check the three-digit number with numberValid first and pass the
 * mode (1 to 3) and digits on. Most send handlers then copy conn.getData() into maskedTextBox1, so
 * the last frame built stays visible.
 */
using System;
using System.Windows.Forms;

namespace TeltaVia
{
    public partial class Form1 : Form
    {
        Connection conn;

        public Form1()
        {
            InitializeComponent();
            conn = new Connection();
            cmb_COMPort.Items.AddRange(conn.getCOMports());
            cmb_COMPort.Items.Add("中斷");
            cmb_Mode.SelectedIndex = 0;
            lbl_ID.Text = conn.getID();
        }

        //模式 1、2、3
        int mode()
        {
            // Combo index 0, 1 or 2 becomes mode 1, 2 or 3; the constructor selects index 0, so
            // the mode is 1 until the user changes it.
            return cmb_Mode.SelectedIndex + 1;
        }

        //編號必須三位都有，且在 001 到 256 之間
        Boolean numberValid()
        {
            // Each digit box has mask "0", so MaskCompleted is false while it is empty and the
            // range check is never reached; for example "1", "", "7" fails at mtb_Bit8 and shows
            // the message.
            if (mtb_Bit7.MaskCompleted && mtb_Bit8.MaskCompleted && mtb_Bit9.MaskCompleted
                && conn.valueValidate(mtb_Bit7.Text, mtb_Bit8.Text, mtb_Bit9.Text))
                return true;
            MessageBox.Show("編號必須是 001 到 256。");
            return false;
        }

        private void cmb_COMPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared, with index -1 and a null
            // SelectedItem, so that case is ignored.
            if (cmb_COMPort.SelectedIndex == -1)
                return;
            conn.setPort(cmb_COMPort.SelectedItem.ToString());
            toolStripStatusLabel1.Text = conn.getCOMport();
        }

        private void btn_StartLearning_Click(object sender, EventArgs e)
        {
            conn.startLearning(mode());
            maskedTextBox1.Text = conn.getData();
        }

        private void btn_StopLearning_Click(object sender, EventArgs e)
        {
            conn.stopLearning();
            maskedTextBox1.Text = conn.getData();
        }

        private void btn_SingleLearning_Click(object sender, EventArgs e)
        {
            if (numberValid())
                conn.singleLearning(mode(), mtb_Bit7.Text, mtb_Bit8.Text, mtb_Bit9.Text);
        }

        private void btn_DoubleLearning_Click(object sender, EventArgs e)
        {
            if (numberValid())
                conn.doubleLearning(mode(), mtb_Bit7.Text, mtb_Bit8.Text, mtb_Bit9.Text);
        }

        private void btn_Execution_Click(object sender, EventArgs e)
        {
            if (!numberValid())
                return;
            // Only a FormatException is caught and shown, for example from txt_Bit5 "ZZ"; other
            // exceptions from conn.Execution still propagate.
            try
            {
                conn.Execution(mode(), txt_Bit5.Text, txt_Bit6.Text, mtb_Bit7.Text, mtb_Bit8.Text, mtb_Bit9.Text);
            }
            catch (FormatException)
            {
                MessageBox.Show("指令必須是兩位十六進位數字。");
            }
        }

        private void btn_ReadID_Click(object sender, EventArgs e)
        {
            // The frame is shown before Write, and receiveData runs after it, so txt_Receive holds
            // the reply to this request.
            conn.setID();
            maskedTextBox1.Text = conn.getData();
            conn.Write();
            txt_Receive.Text = conn.receiveData();
        }

        private void btn_WriteID_Click(object sender, EventArgs e)
        {
            // A bad ID returns before getData and Write, so the frame box and lbl_ID keep their
            // old text.
            try
            {
                conn.setID(txt_NewID.Text);
            }
            catch (FormatException)
            {
                MessageBox.Show("ID 必須是兩位十六進位數字。");
                return;
            }
            maskedTextBox1.Text = conn.getData();
            conn.Write();
            lbl_ID.Text = conn.getID();
        }
    }
}
