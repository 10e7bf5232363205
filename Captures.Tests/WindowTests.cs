using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Captures.Tests
{
    /// <summary>
    /// Under Xvfb with the user32 stand-in: a plain X window of known size and place, and the
    /// pointer driven with xdotool.
    /// </summary>
    public class WindowTests : IDisposable
    {
        static readonly Point InClock = new Point(250, 200);
        readonly Process clock = Process.Start("xclock", "-geometry 300x200+100+100");

        public WindowTests()
        {
            WaitFor(() => GetOneWindow.WindowFromPoint(InClock) != IntPtr.Zero);
        }

        public void Dispose()
        {
            clock.Kill();
            clock.WaitForExit();
        }

        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            Thread.Sleep(500);
        }

        /// <summary>
        /// Once the overlay shows, runs the xdotool commands one after another.
        /// </summary>
        static Task WhenOverlayShows(params string[] commands)
        {
            return Task.Run(() =>
            {
                WaitFor(() => Application.OpenForms.OfType<GetOneWindow>().Any(f => f.Visible));
                foreach (string command in commands)
                {
                    Process.Start("xdotool", command).WaitForExit();
                    Thread.Sleep(300);
                }
            });
        }

        [Fact]
        public void ClickCropsTheWindowUnderThePointer()
        {
            // A second dialog picks the same window again.
            for (int dialog = 0; dialog < 2; dialog++)
            {
                // Esc after the click ends the dialog even when the click was lost, so the test fails.
                Task pointer = WhenOverlayShows("mousemove 150 150", "mousemove 200 200", "click 1", "key Escape");
                using (Image image = GetOneWindow.GetWindowImage())
                {
                    // xclock's window with its one-pixel border.
                    Assert.Equal(new Size(302, 202), image.Size);
                }
                Assert.Equal(new Point(100, 100), GlobalVariables.FormLocation);
                pointer.Wait();
            }
        }

        [Fact]
        public void EscCancels()
        {
            WhenOverlayShows("mousemove 200 200", "key Escape");
            Assert.Null(GetOneWindow.GetWindowImage());
        }

        static int RedPixels()
        {
            using (Bitmap shot = new Bitmap(300, 200))
            {
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(100, 100, 0, 0, shot.Size);
                }
                int red = 0;
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                    {
                        Color c = shot.GetPixel(x, y);
                        if (c.R > 200 && c.G < 80 && c.B < 80)
                            red++;
                    }
                return red;
            }
        }

        [Fact]
        public void HighlightDrawsRedAndRefreshErasesIt()
        {
            IntPtr clockFace = GetOneWindow.WindowFromPoint(InClock);
            WindowHighlighter.Highlight(clockFace);
            Thread.Sleep(300);
            Assert.True(RedPixels() > 500);

            WindowHighlighter.Refresh(clockFace);
            Thread.Sleep(500);
            Assert.Equal(0, RedPixels());
        }
    }
}
