// Start of the IDE stand-in: VisualPascalABC.exe [file.pas], run with mono (under Xvfb where no
// display is). The .NET 10 runtime folder (the language server) is runtime/ beside the exe and
// the dotnet launcher is dotnet-desktop/dotnet; PASCALABC_RUNTIME and PASCALABC_DOTNET override them.
using System;
using System.IO;
using System.Windows.Forms;

namespace VisualPascalABC
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var form = Create(AppDomain.CurrentDomain.BaseDirectory);
            foreach (var file in args)
                form.Open(Path.GetFullPath(file), File.ReadAllText(file), false);
            Application.Run(form);
        }

        public static WorkbenchForm Create(string directory)
        {
            string dotnet = Environment.GetEnvironmentVariable("PASCALABC_DOTNET") ?? Path.Combine(directory, "dotnet-desktop", "dotnet");
            string runtime = Environment.GetEnvironmentVariable("PASCALABC_RUNTIME") ?? Path.Combine(directory, "runtime");
            var form = new WorkbenchForm(dotnet, runtime);
            form.LoadPlugins(directory);
            return form;
        }
    }
}
