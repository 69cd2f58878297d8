// Stand-in for the game's update service and download host, on loopback.
// GET .../resversion?...&data={"<name>":ver,...} answers {"isSuccess": bool, "data": {"<name>": {"ver": N, "url": "<list URL>"}}}
// for each published list <name>.txt (header "version|rootVersion|baseUrl") whose version is above the one asked for;
// any other path is a file of the published folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public static class UpdateService
{
    public static HttpListener Start(int port, string folder)
    {
        folder = Path.GetFullPath(folder) + Path.DirectorySeparatorChar;
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Update service on http://127.0.0.1:" + port + "/ publishing " + folder);
        Task.Run(() => Serve(listener, port, folder));
        return listener;
    }

    static async Task Serve(HttpListener listener, int port, string folder)
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            try { Answer(context, port, folder); }
            catch (Exception e) { Console.WriteLine("Update service: " + e.Message); context.Response.StatusCode = 500; }
            context.Response.Close();
        }
    }

    static void Answer(HttpListenerContext context, int port, string folder)
    {
        string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
        byte[] body;
        if (path.EndsWith("resversion"))
        {
            var data = new Dictionary<string, object>();
            foreach (var asked in JsonDocument.Parse(context.Request.QueryString["data"]).RootElement.EnumerateObject())
            {
                string list = folder + asked.Name + ".txt";
                if (!File.Exists(list)) continue;
                int ver = int.Parse(File.ReadLines(list).First().Split('|')[0]);
                if (ver > asked.Value.GetInt32())
                    data[asked.Name] = new { ver, url = "http://127.0.0.1:" + port + "/" + asked.Name + ".txt" };
            }
            Console.WriteLine("resversion " + context.Request.QueryString["data"] + " -> " + (data.Count > 0 ? "update" : "no update"));
            body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { isSuccess = data.Count > 0, data }));
        }
        else
        {
            string file = Path.GetFullPath(folder + path.TrimStart('/'));
            if (!file.StartsWith(folder) || !File.Exists(file)) { context.Response.StatusCode = 404; return; }
            body = File.ReadAllBytes(file);
        }
        context.Response.OutputStream.Write(body, 0, body.Length);
    }
}
