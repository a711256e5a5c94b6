/*
 * Starts a program depending on whether any internet adapter is up: ifup runs it only when one is,
 * and ifdown only when none is. Both read the shared static mode, which must stay 0, since any
 * other value makes them throw NotSupportedException.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.Net.NetworkInformation;

namespace NetLaunch {
    class Testing {
        public static int mode=0;
        internal static string ifup(string path, string args) {
            if (mode == 0) {
                if (CheckInterfaces()) Process.Start(path, args);
            } else {
                throw new NotSupportedException();
            }
            // Returns an empty string whether or not a process was started.
            return "";
        }
        internal static string ifup(string path) {
            return ifup(path, "");
        }
        internal static string ifdown(string path, string args) {
            if (mode == 0) {
                if (CheckInterfaces()==false) Process.Start(path, args);
            } else {
                throw new NotSupportedException();
            }
            return "";
        }
        internal static string ifdown(string path) {
            return ifdown(path, "");
        }
        /// <summary>
        /// Checks whether an adapter that counts as an internet connection is up
        /// </summary>
        /// <returns>A boolean value indicating whether such an adapter is up</returns>
        public static bool CheckInterfaces() {
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface networkInterface in networkInterfaces)
            {
                // Both conditions must hold, so an internet adapter that is down, or an up adapter
                // that Prefs rejects, is skipped.
                if (Prefs.IsInternetAdapter(networkInterface) && networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    return true;
                }
            }
            // Also reached when the machine reports no adapters at all.
            return false;
        }

    }

}
