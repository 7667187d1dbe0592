namespace LANNOTRA
{
    partial class frm8KDIO
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm8KDIO));
            this.lbReadDI = new System.Windows.Forms.Label();
            this.lbDIValue = new System.Windows.Forms.Label();
            this.lbDOValue = new System.Windows.Forms.Label();
            this.lbReadDO = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // lbReadDI
            // 
            this.lbReadDI.Location = new System.Drawing.Point(21, 210);
            this.lbReadDI.Name = "lbReadDI";
            this.lbReadDI.Size = new System.Drawing.Size(67, 20);
            this.lbReadDI.Text = "DI Value";
            
            // 
            // lbDIValue
            // 
            this.lbDIValue.BackColor = System.Drawing.Color.DimGray;
            this.lbDIValue.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDIValue.ForeColor = System.Drawing.Color.White;
            this.lbDIValue.Location = new System.Drawing.Point(94, 210);
            this.lbDIValue.Name = "lbDIValue";
            this.lbDIValue.Size = new System.Drawing.Size(112, 20);
            this.lbDIValue.Text = "0";
            this.lbDIValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbDOValue
            // 
            this.lbDOValue.BackColor = System.Drawing.Color.DimGray;
            this.lbDOValue.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDOValue.ForeColor = System.Drawing.Color.White;
            this.lbDOValue.Location = new System.Drawing.Point(94, 27);
            this.lbDOValue.Name = "lbDOValue";
            this.lbDOValue.Size = new System.Drawing.Size(112, 20);
            this.lbDOValue.Text = "0";
            this.lbDOValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbReadDO
            // 
            this.lbReadDO.Location = new System.Drawing.Point(22, 27);
            this.lbReadDO.Name = "lbReadDO";
            this.lbReadDO.Size = new System.Drawing.Size(72, 20);
            this.lbReadDO.Text = "DO Value";

            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frm8KDIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.lbReadDI);
            this.Controls.Add(this.lbDIValue);
            this.Controls.Add(this.lbDOValue);
            this.Controls.Add(this.lbReadDO);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frm8KDIO";
            this.Text = "frm8KDIO";
            this.Load += new System.EventHandler(this.frm8KDIO_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frm8KDIO_Closing);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lbReadDI;
        private System.Windows.Forms.Label lbDIValue;
        private System.Windows.Forms.Label lbDOValue;
        private System.Windows.Forms.Label lbReadDO;
        private System.Windows.Forms.Timer timer1;               
        private System.Windows.Forms.CheckBox[] btnDO;
        private System.Windows.Forms.Label[] lbDI;        
        private byte[] doBit;
                           
    }
}
