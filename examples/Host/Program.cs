// Example host. It stands in for the desktop CAD program that embeds the panel: that program
// creates beldeVan.Activator through COM, subscribes to its OperationEvents and shows it owned by
// its main window. Here one plain window stands for that main window, and the events are printed.
//
// Host.exe [endpoint] [user] [password] [pathToSave] [fileToUpload] [displayMessages]
using System;
using System.Windows.Forms;

namespace Host
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string endpoint = Arg(args, 0, "http://localhost/psteam");
            string user = Arg(args, 1, string.Empty);
            string password = Arg(args, 2, string.Empty);
            string pathToSave = Arg(args, 3, System.IO.Path.GetTempPath());
            string fileToUpload = Arg(args, 4, string.Empty);
            bool displayMessages = bool.Parse(Arg(args, 5, "false"));

            Application.EnableVisualStyles();
            Form hostWindow = new Form();
            hostWindow.Text = "Host";
            hostWindow.Size = new System.Drawing.Size(800, 600);

            // Form.Show under Mono needs an owner handle of a real window, so the panel is shown
            // once the host window exists.
            hostWindow.Shown += delegate
            {
                beldeVan.Activator activator = new beldeVan.Activator();
                beldeVan.IOperationEvents events = activator.OperationEvents;
                events.OnFileDownloaded += (path, readOnly) =>
                    Console.WriteLine("OnFileDownloaded: {0} (read-only: {1})", path, readOnly);
                events.OnPrepareFileUpload += () =>
                {
                    Console.WriteLine("OnPrepareFileUpload: {0}", fileToUpload);
                    return fileToUpload;
                };
                events.OnProcessDocumentItemSelected += (taskId, operation) =>
                {
                    Console.WriteLine("OnProcessDocumentItemSelected: {0} {1}", taskId, operation);
                    return true;
                };
                events.OnCancel += () => Console.WriteLine("OnCancel");
                events.OnClosed += () =>
                {
                    Console.WriteLine("OnClosed");
                    hostWindow.Close();
                };

                activator.Endpoint = endpoint;
                activator.User = user;
                activator.Password = password;
                activator.PathToSave = pathToSave;
                activator.DisplayMessages = displayMessages;
                activator.Show(hostWindow.Handle, true);
                Console.WriteLine("Connect returned {0}", activator.Connect(endpoint, user, password));
            };

            Application.Run(hostWindow);
        }

        static string Arg(string[] args, int index, string defaultValue)
        {
            return (args.Length > index) ? args[index] : defaultValue;
        }
    }
}
