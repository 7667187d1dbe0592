/*
 * Builds a live I/O panel for one I-8K slot module and exposes it as a plugin. The constructor
 * sizes the panel from the module's DI and DO channel counts, creating one label per DI channel
 * and one check box per DO channel. Once the form loads, a 100 ms timer reads both ports from the
 * slot, repaints the indicators and refreshes `doBit`. Clicking a DO box toggles that channel in
 * `doBit` and writes the whole output word back to the slot. `Execute` shows the form modally and
 * disposes it afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LANNOTRA
{
    public partial class frm8KDIO : Form
    {
        /// <summary>
        /// Both fields are static, so every open `frm8KDIO` reads the slot and module of whichever
        /// `CIO` was passed to a constructor last.
        /// </summary>
        private static short slotIndex = 0;
        private static CIO gIO;
        public string ID { get { return gIO.module.ID; } }
        /// <summary>
        /// Initial i8KDIO Form
        /// </summary>
        public frm8KDIO(CIO io)
        {
            // `InitializeComponent` must run first, because `InitDI` moves and hides designer
            // labels and adds controls to the form.
            InitializeComponent();
            gIO = io;
            slotIndex = io.slotLocate;
            InitDI(gIO.module.diCh);
            InitDO(gIO.module.doCh);
        }

        private void InitDI(int diCh)
        {
            try
            {
                int width = 40; 	//設定每個元件的寬度為40
                int rightBorder = 15;	//設定元件之間的間隔寬度為15
                int height = 18;		//設定元件的高度為18
                int verticalBorder = 25;//設定每一列元件之間的垂直間隔為25
                // The array is allocated even for zero channels, so the timer loop simply runs no
                // iterations in that case.
                lbDI = new Label[diCh];
                int traceY = 220;
                if (diCh == 0)
                {
                    this.lbReadDI.Visible = false;
                    this.lbDIValue.Visible = false;
                }
                else
                {
                    // With no DO row to sit below, the DI grid starts at y=40 and its caption and
                    // value labels move to the top of the form.
                    if (gIO.module.doCh == 0)
                    {
                        traceY = 40;
                        this.lbReadDI.Location = new Point(7, 9);
                        this.lbDIValue.Location = new Point(79, 9);
                    }
                    for (int i = 0; i < diCh; i++)
                    {
                        lbDI[i] = new Label();            //建立該索引值對應的物件
                        lbDI[i].Width = width;            //設定該物件的寬度
                        lbDI[i].Height = height;          //設定該物件的高度
                        lbDI[i].Name = "DI" + i.ToString(); //設定該物件的名稱
                        lbDI[i].Text = "CH:" + i.ToString();       //設定該物件的文字                    
                        lbDI[i].ForeColor = Color.White;        // 設定狀態指示燈關的時候的字體顯示顏色
                        lbDI[i].BackColor = Color.DarkGreen;    // 設定狀態指示燈關的時候的背景顏色                                           
                        // Labels are laid out eight per row. For example, i=10 gives x = 20 +
                        // 2*(40+15) = 130 and y = traceY + 1*25, which is 245 when traceY is 220.
                        lbDI[i].Location = new System.Drawing.Point(20 + i % 8 * (lbDI[i].Width + rightBorder), traceY + i / 8 * verticalBorder);
                        this.Controls.Add(lbDI[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is reported rather than thrown, so the constructor still goes on to
                // `InitDO`.
                EventCenter.Raise(ex.Message, "InitDI failed ");
            }
        }

        private void InitDO(int doCh)
        {
            try
            {

                int width = 45; 	//設定每個元件的寬度為45
                int rightBorder = 15;	//設定元件之間的間隔寬度為15
                int height = 22;		//設定元件的高度為22
                int verticalBorder = 28;//設定每一列元件之間的垂直間隔為28

                doBit = new byte[doCh];
                btnDO = new CheckBox[doCh];
                if (doCh == 0)
                {
                    this.lbDOValue.Visible = false;
                    this.lbReadDO.Visible = false;
                }
                else
                {                    
                    for (int i = 0; i < doCh; i++)
                    {
                        btnDO[i] = new CheckBox();
                        btnDO[i].Width = width;
                        btnDO[i].Height = height;
                        // `DOButtonHandler` recovers the channel index from this name by skipping
                        // the "DO" prefix.
                        btnDO[i].Name = "DO" + i.ToString();
                        btnDO[i].Text = i.ToString();
                        btnDO[i].ForeColor = Color.Black;
                        // The layout is eight per row at a 60 px pitch. For example, i=9 gives the
                        // point (80, 68).
                        btnDO[i].Location = new Point(20 + i % 8 * (btnDO[i].Width + rightBorder), 40 + i / 8 * verticalBorder);
                        btnDO[i].Click += new EventHandler(DOButtonHandler);
                        this.Controls.Add(btnDO[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "InitDO failed ");
            }
        }

        private void DOButtonHandler(Object sender, EventArgs e)
        {
            uint dwDoValue;
            short ich = 0;
            ich = Convert.ToInt16(((CheckBox)sender).Name.Substring(2));
            // This flips the channel between 0 and 1. Because the timer replaces `doBit` with the
            // value read back from the slot, the toggle starts from the last polled state.
            doBit[ich] = (byte)(1 - doBit[ich]);
            dwDoValue = Utility.BitToLong(doBit, gIO.module.doCh);
            // The complete output word for all DO channels is written, not just the one channel
            // that was clicked.
            Platform.i8KWriteDO(slotIndex, gIO.module.doCh, dwDoValue);
        }

        private void frm8KDIO_Load(object sender, EventArgs e)
        {
            // Polling begins only once the form has loaded. The Closing handler stops it again.
            this.timer1.Enabled = true;
            this.timer1.Interval = 100;
            this.Text = "I-" + gIO.module.ID + " at slot " + slotIndex.ToString();
            // Passes the module ID and this window's handle to `EventCenter`.
            EventCenter.ActivatedEvent(ID, this.Handle);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            UInt32 dwDOValue;
            UInt32 dwDIValue;
            byte[] tempBit = new byte[gIO.module.doCh];
            byte[] diBit = new byte[gIO.module.diCh];

            if (gIO.module.doCh > 0)
            {
                dwDOValue = Platform.i8KReadDO(slotIndex);
                tempBit = Utility.ToBitArray(dwDOValue, gIO.module.doCh);
                // Keeps `doBit` in step with the hardware so that the next click toggles from the
                // current output state.
                doBit = tempBit;
                // The DO value is shown as eight hex digits with an "h" suffix. The DI value below
                // has no suffix.
                this.lbDOValue.Text = string.Format("{0:X8}h", dwDOValue);
                for (int i = 0; i < gIO.module.doCh; i++)
                {
                    // Each check box mirrors its read-back bit, so the boxes follow the hardware
                    // rather than only the user's clicks.
                    if (tempBit[i] == 1) btnDO[i].Checked = true;
                    else btnDO[i].Checked = false;
                }
            }

            if (gIO.module.diCh > 0)
            {
                dwDIValue = Platform.i8KDI(slotIndex, gIO.module.diCh);
                diBit = Utility.ToBitArray(dwDIValue, gIO.module.diCh);
                this.lbDIValue.Text = string.Format("{0:X8}", dwDIValue);
                for (int i = 0; i < gIO.module.diCh; i++)
                {
                    // An active input is shown as black text on light green, and an inactive one
                    // as white on black. The dark green set in `InitDI` remains until the first
                    // tick.
                    if (diBit[i] == 1)
                    {
                        this.lbDI[i].ForeColor = Color.Black;
                        this.lbDI[i].BackColor = Color.FromArgb(128, 255, 128);                        
                    }
                    else
                    {
                        this.lbDI[i].ForeColor = Color.White;
                        this.lbDI[i].BackColor = Color.Black;                        
                    }
                }
            }
        }

        private void frm8KDIO_Closing(object sender, CancelEventArgs e)
        {
            // Stops polling so that no tick reads the slot while the form is closing.
            timer1.Enabled = false;
        }

    }

    /// <summary>
    /// Plugin entry that opens the DIO panel for one module in a modal dialog.
    /// </summary>
    public class I8KDIO : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frm8KDIO form = new frm8KDIO(io);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    form.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                }
                // `Dispose` is required because a form shown with `ShowDialog` is not disposed
                // when it closes.
                form.Dispose();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(io.module.ID + " Load Form Failed", ex.Message);
            }
        }
    }

}
