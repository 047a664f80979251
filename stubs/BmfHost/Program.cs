// Stand-in for Benchmark Factory (a host program that can't be had here): it creates Mouse's COM class,
// calls Init with its app-data folders, calls the member named on the command line and prints what it returns.
// "Options" opens the Options dialog the way the host does. No logic of its own.
using System;
using System.IO;
using System.Reflection;
using System.Security;
using Mouse;
using MouseCom;

namespace BmfHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: BmfHost <IMouseCOM member> [arguments...] | BmfHost Options");
                return 1;
            }
            string appData = Environment.GetEnvironmentVariable("BMF_APPDATA")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BMF");
            Directory.CreateDirectory(appData);
            MouseCOM mouse = new MouseCOM();
            mouse.Init(string.Format("<Options><LocalUserAppDataPath>{0}</LocalUserAppDataPath><CommonAppDataPath>{0}</CommonAppDataPath></Options>", SecurityElement.Escape(appData)));
            if (args[0] == "Options")
            {
                Config config = new Config();
                config.LoadOptions();
                FormOptions form = new FormOptions();
                form.ConfigParams = config;
                form.FromConfigToGUI();
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    form.FromGUIToConfig();
                    config.SaveOptions();
                }
                return 0;
            }
            MethodInfo member = typeof(IMouseCOM).GetMethod(args[0]);
            if (member == null)
            {
                Console.WriteLine("IMouseCOM has no member " + args[0]);
                return 1;
            }
            object[] parameters = new object[member.GetParameters().Length];
            for (int i = 0; i < parameters.Length; i++)
                parameters[i] = i + 1 < args.Length ? args[i + 1] : string.Empty;
            object result = member.Invoke(mouse, parameters);
            if (result != null)
                Console.WriteLine(result);
            return 0;
        }
    }
}
