/*
 * Drives the Agent form through its own controls and through its Act method, with Prefs pointed at
 * the temporary settings folder that Run sets up. The first test edits the app list by filling
 * boxes and clicking buttons, then checks both the list view and what Prefs reads back from disk.
 * The second fills Prefs.Apps directly, calls Act with the current network state, and checks which
 * outside processes were started or killed.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NetLaunch.Tests
{
    public class AgentTests
    {
        public AgentTests()
        {
            // Run points Prefs at the temporary folder, so it is used before Prefs is.
            Directory.CreateDirectory(Run.Settings);
        }

        static string[] Names(Agent agent)
        {
            return agent.appList.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void AddEditAndRemoveThroughTheControls()
        {
            Prefs.loadprefs();
            // Clearing the in-memory list gives a known empty start, since the Agent constructor
            // fills the list view from Prefs.Apps.
            Prefs.Apps.Clear();
            using (var agent = new Agent())
            {
                // Showing the form creates its controls, so selecting a list item further down
                // raises appList_SelectedIndexChanged and fills the boxes.
                agent.Show();
                agent.pathBox.Text = "/bin/nameless";
                agent.saveButton.PerformClick();
                // The name box is still empty, so saveButton_Click returns before SetApp and
                // nothing is added.
                Assert.Empty(agent.appList.Items);

                agent.nameBox.Text = "editor";
                agent.pathBox.Text = "/usr/bin/editor";
                agent.argsBox.Text = "a.txt";
                // Entry 0 is Launch, since the drop-down entries are in WhatDo order; whenDownBox
                // keeps the DoNothing index set by the constructor.
                agent.whenUpBox.SelectedIndex = 0;
                agent.saveButton.PerformClick();
                agent.nameBox.Text = "sleeper";
                agent.pathBox.Text = "/bin/sleep";
                // The boxes are not reset after a save, so sleeper also gets Launch when up; entry
                // 1 is Kill.
                agent.whenDownBox.SelectedIndex = 1;
                agent.saveButton.PerformClick();
                Assert.Equal(new[] { "editor", "sleeper" }, Names(agent));

                agent.appList.Items[0].Selected = true;
                Assert.Equal("/usr/bin/editor", agent.pathBox.Text);
                Assert.Equal("Launch", agent.whenUpBox.Text);
                agent.whenDownBox.SelectedIndex = 2;
                agent.saveButton.PerformClick();
                // Saving under an existing name moves that app to the end, so editor now follows
                // sleeper; SubItems[4] is the fifth column, When Down.
                Assert.Equal(new[] { "sleeper", "editor" }, Names(agent));
                Assert.Equal("Quit", agent.appList.Items[1].SubItems[4].Text);
                // getAppList reads from the saved file, so this shows the edit was written out and
                // not only shown.
                Assert.Equal(WhatDo.Quit, Prefs.getAppList()[1].WhenDown);

                agent.appList.Items[0].Selected = true;
                agent.removeButton.PerformClick();
                Assert.Equal(new[] { "editor" }, Names(agent));
                Assert.Equal(new[] { "editor" }, Prefs.getAppList().Select(a => a.Name));
            }
        }

        /// <summary>
        /// Makes an app that does whenNow in the present state of the internet, and otherwise in the other.
        /// </summary>
        static App NewApp(string path, string args, WhatDo whenNow, WhatDo otherwise)
        {
            bool up = Testing.CheckInterfaces();
            // The path is passed as the first two constructor arguments. If the state is up,
            // whenNow becomes WhenUp; if down, it becomes WhenDown, so Act on the present state
            // always picks whenNow.
            return new App(path, path, args, up ? whenNow : otherwise, up ? otherwise : whenNow);
        }

        [Fact]
        public void ActDoesWhatEachAppIsSetToForTheNewState()
        {
            Prefs.loadprefs();
            string sleeper = Path.Combine(Run.Temp, "nlsleeper"), launched = Run.NewPath("launched"), untouched = Run.NewPath("untouched");
            // A copy under its own file name means Kill, which finds processes by the path's file
            // name without extension, stops only this process and no other sleep.
            File.Copy("/bin/sleep", sleeper, true);
            Process sleeping = Process.Start(sleeper, "30");
            Prefs.Apps.Clear();
            Prefs.Apps.Add(NewApp("/usr/bin/touch", launched, WhatDo.Launch, WhatDo.DoNothing));
            Prefs.Apps.Add(NewApp(sleeper, "", WhatDo.Kill, WhatDo.DoNothing));
            // Launches only in the other state, so its file must not appear.
            Prefs.Apps.Add(NewApp("/usr/bin/touch", untouched, WhatDo.DoNothing, WhatDo.Launch));
            using (var agent = new Agent())
                agent.Act(Testing.CheckInterfaces());
            // The sleep was given 30 seconds, so exiting within 5 shows Kill reached it.
            Assert.True(sleeping.WaitForExit(5000));
            Assert.True(Run.WaitFor(launched));
            // Launching does not wait for the child, so this pause lets a wrongly started touch
            // finish before the file is checked.
            Thread.Sleep(500);
            Assert.False(File.Exists(untouched));
        }
    }
}
