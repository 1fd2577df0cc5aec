// Stand-in for QUAVANO.RestLib, the terminal's REST server library: a rest server listens on the
// URL it is given (System.Net.HttpListener) and raises OnRestDataReceived with each request body.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace QUAVANO.RestLib
{
    public delegate void OnRestDataReceived(string data);

    /// <summary>The JSON settings the rest data is read with.</summary>
    public static class QUAVANOJsonSerializerSettings
    {
        public static Newtonsoft.Json.JsonSerializerSettings Instance { get; } = new Newtonsoft.Json.JsonSerializerSettings();
    }

    public interface IPlugInRestServer
    {
        event OnRestDataReceived OnRestDataReceived;
        bool StartRestServer(out string errorString);
    }

    public class RestServerManager
    {
        public IPlugInRestServer CreateRestServer(string groupName, string url)
        {
            return new RestServer(url);
        }

        private class RestServer : IPlugInRestServer
        {
            private readonly HttpListener _listener = new HttpListener();
            public event OnRestDataReceived OnRestDataReceived;

            public RestServer(string url) { _listener.Prefixes.Add(url); }

            public bool StartRestServer(out string errorString)
            {
                errorString = string.Empty;
                try { _listener.Start(); }
                catch (Exception ex) { errorString = ex.Message; return false; }
                new Thread(Listen) { IsBackground = true }.Start();
                return true;
            }

            private void Listen()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream)) body = reader.ReadToEnd();
                    context.Response.StatusCode = 200;
                    context.Response.Close();
                    OnRestDataReceived?.Invoke(body);
                }
            }
        }
    }
}
