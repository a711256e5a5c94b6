using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace NetLaunch
{
    /// <summary>
    /// The main window. It lists the programs in Prefs.Apps, edits them, and acts on each of them
    /// when the internet goes up or down.
    /// </summary>
    public partial class Agent : Form
    {
        bool lastState;

        public Agent()
        {
            InitializeComponent();
            // A new app does nothing until it is set otherwise.
            whenUpBox.SelectedIndex = whenDownBox.SelectedIndex = (int)WhatDo.DoNothing;
            // The state at opening is only remembered, so nothing is done until it changes.
            lastState = Testing.CheckInterfaces();
            RefreshList();
        }

        void RefreshList()
        {
            appList.Items.Clear();
            foreach (App app in Prefs.Apps)
                appList.Items.Add(app.CachedItem);
        }

        void appList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (appList.SelectedIndices.Count == 0)
                return;
            App app = Prefs.Apps[appList.SelectedIndices[0]];
            nameBox.Text = app.Name;
            pathBox.Text = app.Path;
            argsBox.Text = app.Args;
            // The drop-down entries are in WhatDo order.
            whenUpBox.SelectedIndex = (int)app.WhenUp;
            whenDownBox.SelectedIndex = (int)app.WhenDown;
        }

        void saveButton_Click(object sender, EventArgs e)
        {
            // Apps are found by name, so one without a name is not saved.
            if (nameBox.Text == "")
                return;
            Prefs.SetApp(nameBox.Text, pathBox.Text, argsBox.Text, whenUpBox.Text, whenDownBox.Text);
            RefreshList();
        }

        void removeButton_Click(object sender, EventArgs e)
        {
            if (appList.SelectedIndices.Count == 0)
                return;
            Prefs.Apps.RemoveAt(appList.SelectedIndices[0]);
            Prefs.setAppList(Prefs.Apps);
            RefreshList();
        }

        void watchTimer_Tick(object sender, EventArgs e)
        {
            bool state = Testing.CheckInterfaces();
            if (state != lastState)
                Act(state);
            lastState = state;
        }

        /// <summary>
        /// Does for every app what it is set to do when the internet has gone up (or down).
        /// </summary>
        internal void Act(bool up)
        {
            foreach (App app in Prefs.Apps)
            {
                WhatDo whatDo = up ? app.WhenUp : app.WhenDown;
                if (whatDo == WhatDo.Launch)
                {
                    if (up) Testing.ifup(app.Path, app.Args);
                    else Testing.ifdown(app.Path, app.Args);
                }
                else if (whatDo == WhatDo.Kill || whatDo == WhatDo.Quit)
                {
                    foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(app.Path)))
                    {
                        if (whatDo == WhatDo.Kill) process.Kill();
                        else process.CloseMainWindow();
                    }
                }
            }
        }
    }
}
