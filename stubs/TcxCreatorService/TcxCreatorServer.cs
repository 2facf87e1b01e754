// Stand-in for the product's upload service (TcxCreatorService) that TcxFeedUploader sends its
// data to: a WCF ServiceHost with the FeedDatabase contract on a basicHttpBinding address on
// 127.0.0.1. It keeps every feed it receives with its version and answers Answer: true, or false
// as a service that refuses the feed would.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using TcxCreatorService;

namespace TcxCreatorServiceHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class TcxCreatorServer : ITcxCreatorService, IDisposable
    {
        private readonly ServiceHost host;

        /// <summary>The feeds received so far, each with the version it was sent with.</summary>
        public readonly List<KeyValuePair<TcxData, Version>> Feeds = new List<KeyValuePair<TcxData, Version>>();

        /// <summary>What FeedDatabase answers.</summary>
        public bool Answer = true;

        /// <summary>Starts the service at the given address, e.g. http://127.0.0.1:8765/TcxCreatorService.</summary>
        public TcxCreatorServer(string address)
        {
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(ITcxCreatorService), new BasicHttpBinding(), address);
            host.Open();
        }

        public bool FeedDatabase(TcxData data, Version version)
        {
            lock (Feeds)
                Feeds.Add(new KeyValuePair<TcxData, Version>(data, version));
            return Answer;
        }

        public void Dispose()
        {
            host.Close();
        }
    }
}
