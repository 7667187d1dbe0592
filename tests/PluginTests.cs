using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Utility;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The plug-in's jobs, run as the host runs them: through I8KDIO.Execute, one step a timer tick.
    /// One class, so that no two windows share the form's static slot and module at once.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// The ID "8055" is what the caption check ("I-8055") and the ActivatedEvent check expect.
        /// </summary>
        private static CIO Module(int diCh, int doCh, short slot)
        {
            return new CIO { module = new CModule { ID = "8055", diCh = diCh, doCh = doCh }, slotLocate = slot };
        }

        /// <summary>
        /// Opens the window for io, runs each step on a tick of the given interval, closes the
        /// window on the tick after the last, and returns what the host was told.
        /// </summary>
        private static string Show(CIO io, int interval, params Action<frm8KDIO>[] steps)
        {
            TextWriter console = Console.Out;
            StringWriter told = new StringWriter();
            Exception failure = null;
            int step = 0;
            Timer timer = new Timer { Interval = interval };
            timer.Tick += (sender, e) =>
            {
                // Single throws unless exactly one frm8KDIO is open.
                frm8KDIO form = Application.OpenForms.OfType<frm8KDIO>().Single();
                try
                {
                    // With no steps, the first tick goes straight to closing the window without
                    // waiting for a poll.
                    if (step < steps.Length)
                    {
                        // The first step waits for the window's first poll.
                        if (form.Controls["lbDOValue"].Text == "0" && form.Controls["lbDIValue"].Text == "0") return;
                        // The index advances before the step runs. A step that throws is therefore
                        // not retried: it is recorded, and the window closes.
                        steps[step++](form);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                timer.Stop();
                form.Close();
            };
            // Redirected before Execute, so the window's ActivatedEvent and any Raise lines land
            // in told.
            Console.SetOut(told);
            try
            {
                timer.Start();
                new I8KDIO().Execute(io, false);
            }
            finally
            {
                // The timer is disposed and the console restored even if Execute throws.
                timer.Dispose();
                Console.SetOut(console);
            }
            // Rethrown only after the window is closed, so the step's assertion is reported as the
            // inner exception.
            if (failure != null) throw new Exception("a step failed", failure);
            return told.ToString();
        }

        private static void Click(Control box)
        {
            // OnClick is protected, so it is called through reflection to raise Click as a user
            // click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        private static bool Checked(frm8KDIO form, int channel)
        {
            return ((CheckBox)form.Controls["DO" + channel]).Checked;
        }

        [Fact]
        public void OpensTheModulesWindowAndReleasesItOnClose()
        {
            frm8KDIO shown = null;
            Control doValue = null;
            IntPtr handle = IntPtr.Zero;
            string told = Show(Module(8, 8, 1), 200, form =>
            {
                shown = form;
                handle = form.Handle;
                doValue = form.Controls["lbDOValue"];
                Assert.Equal("I-8055 at slot 1", form.Text);
                Assert.IsType<CheckBox>(form.Controls["DO7"]);
                Assert.IsType<Label>(form.Controls["DI7"]);
                Assert.Null(form.Controls["DO8"]);
                Assert.Null(form.Controls["DI8"]);
                Assert.Equal(new Point(20, 220), form.Controls["DI0"].Location);
            });
            // The handle read inside the step must be the one reported to the host.
            Assert.Contains("ActivatedEvent: 8055 window " + handle, told);
            Assert.True(shown.IsDisposed);
            // After the window closes, the card's outputs change and messages are pumped for 300
            // ms. The old label must not show "000000FFh", so a closed window no longer refreshes
            // it.
            Platform.i8KWriteDO(1, 8, 0xFF);
            for (DateTime until = DateTime.Now.AddMilliseconds(300); DateTime.Now < until;) Application.DoEvents();
            Assert.NotEqual("000000FFh", doValue.Text);
        }

        [Fact]
        public void ShowsTheCardsOutputsAndInputs()
        {
            // Written before the window opens, so the first poll reads 5. The stub wires inputs to
            // outputs, so DI also reads 5, shown without the "h".
            Platform.i8KWriteDO(2, 8, 0x05);
            Show(Module(8, 8, 2), 200, form =>
            {
                Assert.Equal("00000005h", form.Controls["lbDOValue"].Text);
                Assert.Equal("00000005", form.Controls["lbDIValue"].Text);
                Assert.True(Checked(form, 0) && !Checked(form, 1) && Checked(form, 2));
                // Channel 2 is set in 0x05 and shows green on black text. Channel 1 is clear and
                // shows white on black.
                Assert.Equal(Color.FromArgb(128, 255, 128), form.Controls["DI2"].BackColor);
                Assert.Equal(Color.Black, form.Controls["DI2"].ForeColor);
                Assert.Equal(Color.Black, form.Controls["DI1"].BackColor);
                Assert.Equal(Color.White, form.Controls["DI1"].ForeColor);
            });
        }

        [Fact]
        public void ClickFlipsTheChannelAgainstThePatternLastRead()
        {
            Show(Module(32, 32, 3), 200,
                form =>
                {
                    Click(form.Controls["DO0"]);
                    Click(form.Controls["DO31"]);
                    // From an empty slot, flipping channels 0 and 31 gives 0x80000001.
                    Assert.Equal(0x80000001u, Platform.i8KReadDO(3));
                    // The card is changed behind the window's back.
                    Platform.i8KWriteDO(3, 32, 0x10);
                },
                form =>
                {
                    Assert.Equal("00000010h", form.Controls["lbDOValue"].Text);
                    Click(form.Controls["DO0"]);
                    // The window wrote 0x80000001 but last read 0x10. Flipping channel 0 gives
                    // 0x11, so the click works on the pattern last read.
                    Assert.Equal(0x11u, Platform.i8KReadDO(3));
                },
                form =>
                {
                    Assert.Equal("00000011h", form.Controls["lbDOValue"].Text);
                    Assert.Equal("00000011", form.Controls["lbDIValue"].Text);
                    Assert.True(Checked(form, 4) && !Checked(form, 31));
                });
        }

        [Fact]
        public void LayoutFailuresGoToTheHost()
        {
            // Negative counts make both layouts fail. Interval 1 and no steps close the window on
            // the first tick.
            string told = Show(Module(-1, -1, 4), 1);
            Assert.Contains("| InitDI failed", told);
            Assert.Contains("| InitDO failed", told);
        }

        [Fact]
        public void CaptionsFollowTheChannelCounts()
        {
            Show(Module(10, 0, 5), 200, form =>
            {
                Assert.False(form.Controls["lbReadDO"].Visible || form.Controls["lbDOValue"].Visible);
                // With no outputs, the output captions are hidden and the input caption takes the
                // top row.
                Assert.Equal(new Point(7, 9), form.Controls["lbReadDI"].Location);
                Assert.Equal(new Point(79, 9), form.Controls["lbDIValue"].Location);
                Assert.Equal(new Point(75, 65), form.Controls["DI9"].Location);
            });
            Show(Module(0, 10, 6), 200, form =>
            {
                Assert.False(form.Controls["lbReadDI"].Visible || form.Controls["lbDIValue"].Visible);
                Assert.True(form.Controls["lbReadDO"].Visible);
                Assert.Equal(new Point(80, 68), form.Controls["DO9"].Location);
            });
        }

        [Fact]
        public void ChannelNIsBitN()
        {
            // 0x80000005 sets bits 0, 2 and 31.
            byte[] bits = Utility.ToBitArray(0x80000005, 32);
            Assert.Equal(new byte[] { 1, 0, 1, 0 }, bits.Take(4));
            Assert.Equal(1, bits[31]);
            Assert.Equal(0x80000005u, Utility.BitToLong(bits, 32));
            // 0xFD is 11111101, and only the low three bits, 1, 0, 1, are kept.
            Assert.Equal(new byte[] { 1, 0, 1 }, Utility.ToBitArray(0xFD, 3));
            // Only the first three bytes count, so bit 31 is ignored and the result is 5.
            Assert.Equal(5u, Utility.BitToLong(bits, 3));
        }
    }
}
