/*
 * Runs setTab in a real browser: a three-tab control is rendered through a server page, saved to a
 * temporary file with a call selecting index 2, and loaded by headless Chromium. Chromium's dumped
 * DOM must show the third cell highlighted, only the third body displayed and the hidden field
 * holding 2. The test needs a program named chromium that Process.Start can start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Web.UI;
using Melmemex.RalviRex.FrameWork.WebControls.TabWebControl;
using Xunit;

namespace TabWebControl.Tests
{
    /// <summary>
    /// The client-side switch: setTab run by headless Chromium on the rendered control.
    /// </summary>
    public class ClientScriptTests
    {
        [Fact]
        public void SetTabSwitchesCellPanelAndHiddenField()
        {
            string html = TabControlWebControlTests.Render(new Page(),
                TabControlWebControlTests.ThreeTabs("Tabs", TabPageEnum.TabPagClientEvent.onclick));
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "page.html");
            // The call follows the whole rendered page, so setTab, emitted by the form as a
            // startup script, is defined before it runs.
            File.WriteAllText(file, "<html><body>" + html + "<script>setTab('Tabs',2);</script></body></html>");

            ProcessStartInfo start = new ProcessStartInfo("chromium",
                "--headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking"
                + " --disable-component-update --disable-sync --user-data-dir=" + Path.Combine(folder, "profile")
                + " --dump-dom file://" + file);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            string dom;
            using (Process chromium = Process.Start(start))
            {
                // Standard error is drained asynchronously so a full error pipe cannot stall
                // Chromium while standard output is read to its end.
                chromium.BeginErrorReadLine();
                dom = chromium.StandardOutput.ReadToEnd();
                Assert.True(chromium.WaitForExit(60000));
            }
            Directory.Delete(folder, true);

            string[] cells = TabControlWebControlTests.MenuCells(dom, "Tabs");
            Assert.Equal(3, cells.Length);
            for (int i = 0; i < cells.Length; i++)
            {
                Assert.Equal(i == 2, cells[i].Contains("class=\"hover\""));
            }
            Assert.Equal(new[] { "<tbody style=\"display: none;\">", "<tbody style=\"display: none;\">",
                "<tbody style=\"display: block;\">" },
                TabControlWebControlTests.Matches(TabControlWebControlTests.Table(dom, "Tabs_Content"), "<tbody[^>]*>"));
            // The dumped DOM uses double quotes, unlike the single quotes the server writes.
            Assert.Matches("id=\"Tabs_SelectIndex\"[^>]*value=\"2\"", dom);
        }
    }
}
