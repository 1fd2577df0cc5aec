/*
 * Acts as the WCF duplex service that keeps a list of connected clients' callback channels and
 * broadcasts strings to them. Register adds the calling client's channel unless an entry with the
 * same session already exists, UnRegister removes it, and SendData pushes one string to each
 * entry. One lock on the list covers all three, because sessions and the sending code run on
 * different threads.
 */
namespace QUAVANO.ExcelLinker
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System;
    using QUAVANO.Enums;
    using QUAVANO.Common.Lib;

    /// <summary>
    /// InstanceContextMode.Single means one ELServer object serves every session, so all clients
    /// share _clients.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ELServer : IRTDServer
    {
        private List<IRTDClient> _clients;
        private ILogger _logger;

        public ELServer(ILogger logger)
        {            
            _logger = logger;

            _clients= new List<IRTDClient>();
        }

        /// <summary>
        /// The index advances only after a successful send, because a failing client is removed and
        /// the next one shifts into its slot: with [A, B, C] and B failing, the list becomes [A, C]
        /// and i stays at 1, so C is sent next. Unregister takes the same lock again, which works
        /// because C# locks are reentrant.
        /// </summary>
        public void SendData(string x)
        {            
            int i = 0;
            // Clients register and unregister on the service's threads while the terminal sends.
            lock (_clients)
            {
                while (i < _clients.Count)
                {
                    IRTDClient client = _clients[i];
                    try
                    {
                        client.SendValue(x);
                        i++;
                    }
                    catch (Exception e)
                    {
                        Unregister(client);
                        _logger.WriteLine(LogType.Fatal, new MessageFetcher(() => { return "Error in SendData() of ELServer Class. Error: " + e.Message; }));
                    }
                }
            }
        }

        public void Register()
        {
            try {
                // OperationContext.Current belongs to the incoming call, so this returns the
                // callback channel of the client that called Register.
                IRTDClient callback = OperationContext.Current.GetCallbackChannel<IRTDClient>();
                lock (_clients) {
                    // The duplicate check keeps a client that registers twice from receiving every
                    // value twice.
                    if (!_clients.Exists(c => SameClient(c, callback))) {
                        _clients.Add(callback);                    
                    }
                }
            }
            catch (Exception e) {
                _logger.WriteLine(LogType.Fatal, new MessageFetcher(() => { return "Error in Register() of ELServer class. Error: " + e.Message; }));
                _logger.WriteLine(e);
            }
        }

        public void UnRegister()
        {
            IRTDClient callback = OperationContext.Current.GetCallbackChannel<IRTDClient>();
            Unregister(callback);
        }

        private void Unregister(IRTDClient callback)
        {            
            // RemoveAll drops every entry that SameClient matches, not just the first one.
            lock (_clients) _clients.RemoveAll(c => SameClient(c, callback));
        }

        /// <summary>
        /// One client is one session. Mono's WCF hands out a new callback proxy on each call, so the
        /// proxies are compared by their session, not by reference.
        /// </summary>
        private static bool SameClient(IRTDClient a, IRTDClient b)
        {
            return ReferenceEquals(a, b) || (a is IContextChannel ca && b is IContextChannel cb && ca.SessionId == cb.SessionId);
        }

    }
}
