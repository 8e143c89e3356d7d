/*
 * Starts the application only when no other process with the same name is running; otherwise it
 * shows a notice and returns. Before the main form runs, it hooks assembly resolution so that
 * referenced DLLs can be loaded from resources embedded in the executable.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace GMB编辑工具
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);

            bool running = false;
            // The current process is in this list too, so its own Id is excluded; any other match
            // counts as a copy that is already running.
            foreach (System.Diagnostics.Process p in myProcesses)
            {
                //根据进程名称和Id来判断是否已经运行
                if (p.ProcessName == currentProcess.ProcessName && p.Id != currentProcess.Id)
                {
                    running = true;
                }
            }


            if (running)
            {
                MessageBox.Show("工具已经打开!");
                Application.Exit();
                return;
            }
            else
            {
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve; Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Application.Run(new Form1());
            }
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Looks up the simple assembly name under the embedded libs folder. For example, a
            // request for "Foo, Version=…" looks for "GMB编辑工具.libs.Foo.dll". Returning null leaves
            // the load failure to the runtime.
            string dllName = "GMB编辑工具.libs." + (new AssemblyName(args.Name)).Name + ".dll";
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(dllName))
            {
                if (stream == null)
                    return null;
                byte[] data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
                return System.Reflection.Assembly.Load(data);
            }
        }
    }
}
