/*
 * Writes an update descriptor named Netlaunch.dcupdate into the current working directory,
 * embedding the running product version, then starts dcuhelper.exe with the product name when that
 * helper is present.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.Net.NetworkInformation;
using System.IO;
using System.Windows.Forms;

namespace NetLaunch {
    class ExtraFunct {
        public static void Update() {
            File.WriteAllText("Netlaunch.dcupdate", "<Local>\n       <Label>Netlaunch</Label>\n       <IconFile>Netlaunch.exe</IconFile>\n       \n       <Version>" + Application.ProductVersion + "</Version>\n       <VersionFileRemote>https://updates.example/updates/beta/versioninfo.xml</VersionFileRemote>\n      <WebPage>https://updates.example/updates/beta/</WebPage>\n\n       <UpdateMethod>unzip</UpdateMethod>\n      <CloseForUpdate>Netlaunch.exe</CloseForUpdate>\n\t   <UpdateFile>https://updates.example/updates/beta/NetLaunch.zip</UpdateFile>\n</Local>\n");
            // The relative name resolves against the working directory, so without a helper there,
            // Update only leaves the descriptor file behind.
            if (File.Exists("dcuhelper.exe")) Process.Start("dcuhelper.exe", "-ri \"" + Application.ProductName + "\" \".\" \"Updater\"");
        }
    }
}
