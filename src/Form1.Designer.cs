namespace TeltaVia
{
    partial class Form1
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cmb_COMPort = new System.Windows.Forms.ComboBox();
            this.cmb_Mode = new System.Windows.Forms.ComboBox();
            this.mtb_Bit7 = new System.Windows.Forms.MaskedTextBox();
            this.mtb_Bit8 = new System.Windows.Forms.MaskedTextBox();
            this.mtb_Bit9 = new System.Windows.Forms.MaskedTextBox();
            this.txt_Bit5 = new System.Windows.Forms.TextBox();
            this.txt_Bit6 = new System.Windows.Forms.TextBox();
            this.btn_StartLearning = new System.Windows.Forms.Button();
            this.btn_StopLearning = new System.Windows.Forms.Button();
            this.btn_SingleLearning = new System.Windows.Forms.Button();
            this.btn_DoubleLearning = new System.Windows.Forms.Button();
            this.btn_Execution = new System.Windows.Forms.Button();
            this.txt_NewID = new System.Windows.Forms.TextBox();
            this.btn_WriteID = new System.Windows.Forms.Button();
            this.btn_ReadID = new System.Windows.Forms.Button();
            this.lbl_ID = new System.Windows.Forms.Label();
            this.txt_Receive = new System.Windows.Forms.TextBox();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmb_COMPort
            // 
            this.cmb_COMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_COMPort.Location = new System.Drawing.Point(12, 12);
            this.cmb_COMPort.Name = "cmb_COMPort";
            this.cmb_COMPort.Size = new System.Drawing.Size(150, 20);
            this.cmb_COMPort.SelectedIndexChanged += new System.EventHandler(this.cmb_COMPort_SelectedIndexChanged);
            // 
            // cmb_Mode
            // 
            this.cmb_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Mode.Items.AddRange(new object[] {
            "模式 1",
            "模式 2",
            "模式 3"});
            this.cmb_Mode.Location = new System.Drawing.Point(170, 12);
            this.cmb_Mode.Name = "cmb_Mode";
            this.cmb_Mode.Size = new System.Drawing.Size(80, 20);
            // 
            // mtb_Bit7
            // 
            this.mtb_Bit7.Location = new System.Drawing.Point(12, 45);
            this.mtb_Bit7.Name = "mtb_Bit7";
            this.mtb_Bit7.Mask = "0";
            this.mtb_Bit7.Size = new System.Drawing.Size(20, 22);
            // 
            // mtb_Bit8
            // 
            this.mtb_Bit8.Location = new System.Drawing.Point(36, 45);
            this.mtb_Bit8.Name = "mtb_Bit8";
            this.mtb_Bit8.Mask = "0";
            this.mtb_Bit8.Size = new System.Drawing.Size(20, 22);
            // 
            // mtb_Bit9
            // 
            this.mtb_Bit9.Location = new System.Drawing.Point(60, 45);
            this.mtb_Bit9.Name = "mtb_Bit9";
            this.mtb_Bit9.Mask = "0";
            this.mtb_Bit9.Size = new System.Drawing.Size(20, 22);
            // 
            // txt_Bit5
            // 
            this.txt_Bit5.Location = new System.Drawing.Point(100, 45);
            this.txt_Bit5.Name = "txt_Bit5";
            this.txt_Bit5.MaxLength = 2;
            this.txt_Bit5.Size = new System.Drawing.Size(30, 22);
            // 
            // txt_Bit6
            // 
            this.txt_Bit6.Location = new System.Drawing.Point(134, 45);
            this.txt_Bit6.Name = "txt_Bit6";
            this.txt_Bit6.MaxLength = 2;
            this.txt_Bit6.Size = new System.Drawing.Size(30, 22);
            // 
            // btn_StartLearning
            // 
            this.btn_StartLearning.Location = new System.Drawing.Point(12, 80);
            this.btn_StartLearning.Name = "btn_StartLearning";
            this.btn_StartLearning.Size = new System.Drawing.Size(130, 28);
            this.btn_StartLearning.Text = "開始自動學習";
            this.btn_StartLearning.Click += new System.EventHandler(this.btn_StartLearning_Click);
            // 
            // btn_StopLearning
            // 
            this.btn_StopLearning.Location = new System.Drawing.Point(148, 80);
            this.btn_StopLearning.Name = "btn_StopLearning";
            this.btn_StopLearning.Size = new System.Drawing.Size(130, 28);
            this.btn_StopLearning.Text = "停止自動學習";
            this.btn_StopLearning.Click += new System.EventHandler(this.btn_StopLearning_Click);
            // 
            // btn_SingleLearning
            // 
            this.btn_SingleLearning.Location = new System.Drawing.Point(284, 80);
            this.btn_SingleLearning.Name = "btn_SingleLearning";
            this.btn_SingleLearning.Size = new System.Drawing.Size(130, 28);
            this.btn_SingleLearning.Text = "單一學習";
            this.btn_SingleLearning.Click += new System.EventHandler(this.btn_SingleLearning_Click);
            // 
            // btn_DoubleLearning
            // 
            this.btn_DoubleLearning.Location = new System.Drawing.Point(12, 114);
            this.btn_DoubleLearning.Name = "btn_DoubleLearning";
            this.btn_DoubleLearning.Size = new System.Drawing.Size(130, 28);
            this.btn_DoubleLearning.Text = "雙重學習";
            this.btn_DoubleLearning.Click += new System.EventHandler(this.btn_DoubleLearning_Click);
            // 
            // btn_Execution
            // 
            this.btn_Execution.Location = new System.Drawing.Point(148, 114);
            this.btn_Execution.Name = "btn_Execution";
            this.btn_Execution.Size = new System.Drawing.Size(130, 28);
            this.btn_Execution.Text = "執行";
            this.btn_Execution.Click += new System.EventHandler(this.btn_Execution_Click);
            // 
            // txt_NewID
            // 
            this.txt_NewID.Location = new System.Drawing.Point(12, 152);
            this.txt_NewID.Name = "txt_NewID";
            this.txt_NewID.MaxLength = 2;
            this.txt_NewID.Size = new System.Drawing.Size(30, 22);
            // 
            // btn_WriteID
            // 
            this.btn_WriteID.Location = new System.Drawing.Point(148, 148);
            this.btn_WriteID.Name = "btn_WriteID";
            this.btn_WriteID.Size = new System.Drawing.Size(130, 28);
            this.btn_WriteID.Text = "寫入 ID";
            this.btn_WriteID.Click += new System.EventHandler(this.btn_WriteID_Click);
            // 
            // btn_ReadID
            // 
            this.btn_ReadID.Location = new System.Drawing.Point(284, 148);
            this.btn_ReadID.Name = "btn_ReadID";
            this.btn_ReadID.Size = new System.Drawing.Size(130, 28);
            this.btn_ReadID.Text = "讀取 ID";
            this.btn_ReadID.Click += new System.EventHandler(this.btn_ReadID_Click);
            // 
            // lbl_ID
            // 
            this.lbl_ID.AutoSize = true;
            this.lbl_ID.Location = new System.Drawing.Point(12, 189);
            this.lbl_ID.Name = "lbl_ID";
            // 
            // txt_Receive
            // 
            this.txt_Receive.Location = new System.Drawing.Point(148, 186);
            this.txt_Receive.Name = "txt_Receive";
            this.txt_Receive.ReadOnly = true;
            this.txt_Receive.Size = new System.Drawing.Size(266, 22);
            // 
            // maskedTextBox1
            // 
            this.maskedTextBox1.Location = new System.Drawing.Point(12, 218);
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.ReadOnly = true;
            this.maskedTextBox1.Size = new System.Drawing.Size(402, 22);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 248);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(426, 22);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(426, 270);
            this.Controls.Add(this.cmb_COMPort);
            this.Controls.Add(this.cmb_Mode);
            this.Controls.Add(this.mtb_Bit7);
            this.Controls.Add(this.mtb_Bit8);
            this.Controls.Add(this.mtb_Bit9);
            this.Controls.Add(this.txt_Bit5);
            this.Controls.Add(this.txt_Bit6);
            this.Controls.Add(this.btn_StartLearning);
            this.Controls.Add(this.btn_StopLearning);
            this.Controls.Add(this.btn_SingleLearning);
            this.Controls.Add(this.btn_DoubleLearning);
            this.Controls.Add(this.btn_Execution);
            this.Controls.Add(this.txt_NewID);
            this.Controls.Add(this.btn_WriteID);
            this.Controls.Add(this.btn_ReadID);
            this.Controls.Add(this.lbl_ID);
            this.Controls.Add(this.txt_Receive);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Form1";
            this.Text = "TeltaVia";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmb_COMPort;
        private System.Windows.Forms.ComboBox cmb_Mode;
        private System.Windows.Forms.MaskedTextBox mtb_Bit7;
        private System.Windows.Forms.MaskedTextBox mtb_Bit8;
        private System.Windows.Forms.MaskedTextBox mtb_Bit9;
        private System.Windows.Forms.TextBox txt_Bit5;
        private System.Windows.Forms.TextBox txt_Bit6;
        private System.Windows.Forms.Button btn_StartLearning;
        private System.Windows.Forms.Button btn_StopLearning;
        private System.Windows.Forms.Button btn_SingleLearning;
        private System.Windows.Forms.Button btn_DoubleLearning;
        private System.Windows.Forms.Button btn_Execution;
        private System.Windows.Forms.TextBox txt_NewID;
        private System.Windows.Forms.Button btn_WriteID;
        private System.Windows.Forms.Button btn_ReadID;
        private System.Windows.Forms.Label lbl_ID;
        private System.Windows.Forms.TextBox txt_Receive;
        private System.Windows.Forms.MaskedTextBox maskedTextBox1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
    }
}
