/*
 * Entry point that shows help, runs commands from the command line, or opens the Agent form when
 * started with no arguments. Help is handled before Prefs.loadprefs, so it needs no settings;
 * every other path loads settings first. ProcessArgs walks the arguments left to right, so several
 * commands can be given in one call, and a -mode value is already set when later commands run.
 */
using System;
using System.Windows.Forms;

namespace NetLaunch
{
    static class Program
    {
        private static void PrintHelp()
        {
            Console.WriteLine("Netlaunch");
            Console.WriteLine();
            Console.WriteLine("Arguments:");
            Console.WriteLine();
            Console.WriteLine(" -u <application>");
            Console.WriteLine("     Launches <application> if the internet is up");
            Console.WriteLine();
            Console.WriteLine(" -d <application>");
            Console.WriteLine("     Launches <application> if the internet is down");
            Console.WriteLine();
            Console.WriteLine("--update");
            Console.WriteLine("     Updates Netlaunch.  It's really quite self explanitory.");
            Console.WriteLine();
            Console.WriteLine("Note: By adding square brackets after a program path, you can add command line arguments\nie: NetLaunch.exe -u Notepad.exe [Filename.txt]");
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
		  [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 0)
            {
                // Only the first argument is checked for help, so a help flag later in the list is
                // reported as an invalid argument by ProcessArgs.
                if (args[0] == "-?" || args[0] == "/?" || args[0] == "-help")
                {
                    PrintHelp();
                    return;
                }
            }

            Prefs.loadprefs();

            if (args.Length > 0)
            {
                ProcessArgs(args);
            }
            else
            {
                Application.Run(new Agent());
            }
        }

        private static void ProcessArgs(string[] args)
        {
            // x is also advanced inside the loop body, so each option consumes its own value
            // tokens and the loop resumes at the token after them.
            for (int x = 0; x < args.Length; x++)
            {
                string args_str = args[x];
                if (args_str == "-u") //start app only if the internet is up
                {
                    // An option with no following value prints help and stops processing all
                    // remaining arguments.
                    if (++x == args.Length) { PrintHelp(); return; }
                    string applaunch = args[x];
                    string arguments = "";
                    // Program arguments follow the path as bracketed tokens, joined with spaces
                    // until a token ends with ] or the arguments run out. Example: -u Notepad.exe
                    // [a b.txt] arrives as the tokens [a and b.txt], builds "[a b.txt] ", and the
                    // trims leave "a b.txt".
                    if (x + 1 < args.Length && args[x + 1].StartsWith("[")) //if contains command line arguments
                    {
                        do
                        {
                            x++;
                            arguments += args[x] + " ";
                        } 
                        while (args[x].EndsWith("]") == false && x + 1 < args.Length);
                        // Trim runs first so the trailing space added by the loop does not stop
                        // the closing bracket from being removed.
                        arguments = arguments.Trim().Trim('[').Trim(']');
                    }
                    Testing.ifup(applaunch, arguments);
                }
                else if (args_str == "-d") //start app only if the internet is down
                {
                    if (++x == args.Length) { PrintHelp(); return; }
                    string applaunch = args[x];
                    string arguments = "";
                    if (x + 1 < args.Length && args[x + 1].StartsWith("[")) 
                    {
                        do
                        {
                            x++;
                            arguments += args[x] + " ";
                        }
                        while (args[x].EndsWith("]") == false && x + 1 < args.Length);
                        arguments = arguments.Trim().Trim('[').Trim(']');
                    }
                    Testing.ifdown(applaunch, arguments);
                }
                else if (args_str == "-mode")
                {
                    // A missing or non-numeric mode value prints help and stops processing.
                    if (++x == args.Length || !int.TryParse(args[x], out Testing.mode)) { PrintHelp(); return; }
                }
                else if(args_str == "--update")
                {
                    ExtraFunct.Update();
                }
                else if (args_str == "--agent")
                {
                    // Application.Run blocks until the form closes, after which any remaining
                    // arguments are processed.
                    Application.Run(new Agent());
                }
                else
                {
                    // Unknown arguments are reported and skipped, and processing continues with
                    // the next one.
                    Console.WriteLine("'" + args_str + "' not a valid argument.");
                }
            }
            
        }
    }
}
