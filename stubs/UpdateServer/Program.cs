// The update server's stand-in for the tests (run with mono).
//
//   mono UpdateServer.exe <port> <latest_ver>
//     serves on http://127.0.0.1:<port>/ only:
//       GET /                                        200 (the program's connection check)
//       GET /appli_pc/RM2612APP/version.json         latest_ver from the second argument
//       GET /appli_pc/RM2612APP/RM2612APP_setup.exe  this assembly, as the setup file
//
//   mono UpdateServer.exe
//     (no arguments: how the program starts the downloaded setup) the setup's stand-in:
//     appends "setup started" to <temp>/xf074_setup.log and exits.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

namespace UpdateServer
{
    internal static class Program
    {
        private const string SetupName = "RM2612APP_setup.exe";
        private const string Root = "/appli_pc/RM2612APP/";

        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                File.AppendAllText(Path.Combine(Path.GetTempPath(), "xf074_setup.log"), "setup started" + Environment.NewLine);
                return 0;
            }
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: UpdateServer.exe <port> <latest_ver>   (no arguments: the setup's stand-in)");
                return 2;
            }

            string json = "{\"file_ver\":\"1\",\"latest_ver\":\"" + args[1] + "\","
                + "\"setup_list\":[{\"setup_name\":\"" + SetupName + "\",\"setup_lang\":\"en\"}]}";
            byte[] setup = File.ReadAllBytes(Assembly.GetExecutingAssembly().Location);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("listening");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
                HttpListenerResponse response = context.Response;
                byte[] body;
                if (context.Request.HttpMethod != "GET")
                {
                    response.StatusCode = 405;
                    body = new byte[0];
                }
                else if (path == "/")
                {
                    body = Encoding.UTF8.GetBytes("update server stand-in");
                    response.ContentType = "text/plain";
                }
                else if (path == Root + "version.json")
                {
                    body = Encoding.UTF8.GetBytes(json);
                    response.ContentType = "application/json";
                }
                else if (path == Root + SetupName)
                {
                    body = setup;
                    response.ContentType = "application/octet-stream";
                }
                else
                {
                    response.StatusCode = 404;
                    body = new byte[0];
                }
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }
        }
    }
}
