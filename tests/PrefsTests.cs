/*
 * Checks Prefs against files written straight into the temporary settings folder: typed values
 * from Settings.xml, apps saved and read back through Apps.xml, and the IsInternetAdapter filter
 * fed with fake interfaces whose name and hardware address the test chooses.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Xunit;

namespace NetLaunch.Tests
{
    public class PrefsTests
    {
        public PrefsTests()
        {
            // Run points Prefs at the temporary folder, so it is used before Prefs is.
            Directory.CreateDirectory(Run.Settings);
        }

        [Fact]
        public void TypedValuesReadFromSettingsXml()
        {
            File.WriteAllText(Path.Combine(Run.Settings, "Settings.xml"), "<?xml version=\"1.0\"?><Settings><boolValue name=\"on\">true</boolValue>" +
                "<boolValue name=\"capital\">True</boolValue><intValue name=\"five\">5</intValue></Settings>");
            Prefs.loadprefs();
            // A present key gives its stored 5; a missing one gives the default 7.
            Assert.Equal(5, Prefs.GetInt("five", 7));
            Assert.Equal(7, Prefs.GetInt("absent", 7));
            Assert.True(Prefs.GetBool("on"));
            // Only lowercase true reads as true, so True is false.
            Assert.False(Prefs.GetBool("capital"));
            Assert.False(Prefs.GetBool("absent"));
        }

        [Fact]
        public void SetAppMapsDoNothingMovesAnEditToTheEndAndIsReadBack()
        {
            Prefs.loadprefs();
            // A damaged Apps.xml reads as no apps, and the next change replaces it.
            File.WriteAllText(Path.Combine(Run.Settings, "Apps.xml"), "damaged");
            Assert.Empty(Prefs.getAppList());
            Prefs.Apps.Clear();
            Prefs.SetApp("one", "/bin/one", "", "Launch", "Do Nothing");
            Prefs.SetApp("two", "/bin/two", "-x", "Kill", "Quit");
            // Setting "one" again replaces the old entry and moves it after "two"; the drop-down
            // texts, such as "Do Nothing", become WhatDo values.
            Prefs.SetApp("one", "/bin/uno", "", "Do Nothing", "Launch");
            List<App> read = Prefs.getAppList();
            Assert.Equal(new[] { "two", "one" }, read.Select(a => a.Name));
            Assert.Equal("/bin/uno", read[1].Path);
            Assert.Equal(WhatDo.DoNothing, read[1].WhenUp);
            Assert.Equal(WhatDo.Launch, read[1].WhenDown);
            Assert.Equal(WhatDo.Quit, read[0].WhenDown);
        }

        /// <summary>
        /// A network interface with a name and hardware address set by the test.
        /// </summary>
        class Adapter : NetworkInterface
        {
            readonly string name, address;

            public Adapter(string name, string address)
            {
                this.name = name;
                this.address = address;
            }

            public override string Name { get { return name; } }

            /// <summary>
            /// Parse takes the address as 12 hex digits with no separators.
            /// </summary>
            public override PhysicalAddress GetPhysicalAddress() { return PhysicalAddress.Parse(address); }
        }

        [Fact]
        public void IsInternetAdapterIsFalseOnlyForVirtualMachinesBluetoothAndLoopback()
        {
            foreach (string prefix in new[] { "00000000", "000569", "000C29", "005056", "001C42", "0003FF", "000F4B", "00163E", "080027", "0023C3", "00FF15", "0250F2" })
                Assert.False(Prefs.IsInternetAdapter(new Adapter("eth0", (prefix + "123456").Substring(0, 12))), prefix);
            Assert.False(Prefs.IsInternetAdapter(new Adapter("Bluetooth Network", "A1B2C3D4E5F6")));
            Assert.False(Prefs.IsInternetAdapter(new Adapter("Loopback", "A1B2C3D4E5F6")));
            Assert.True(Prefs.IsInternetAdapter(new Adapter("eth0", "A1B2C3D4E5F6")));
            // The name match is case-sensitive: "Loopback" is rejected but "loopback" is kept.
            Assert.True(Prefs.IsInternetAdapter(new Adapter("loopback", "A1B2C3D4E5F6")));
        }
    }
}
