using System.Runtime.Serialization;
using System.ServiceModel;

// The client side of the product's upload service, as a service reference generates it, with
// only what TcxFeedUploader calls. The endpoint comes from the host program's configuration:
// <client><endpoint contract="TcxCreatorService.ITcxCreatorService" .../></client>.
namespace TcxCreatorService
{
    /// <summary>
    /// The TCX data sent to the service; its members are not known here.
    /// </summary>
    [DataContract(Name = "TcxData", Namespace = "http://schemas.datacontract.org/2004/07/TcxCreatorService")]
    public partial class TcxData
    {
    }

    [ServiceContract(ConfigurationName = "TcxCreatorService.ITcxCreatorService")]
    public interface ITcxCreatorService
    {
        [OperationContract]
        bool FeedDatabase(TcxData data, System.Version version);
    }
}

public partial class TcxCreatorServiceClient : ClientBase<TcxCreatorService.ITcxCreatorService>, TcxCreatorService.ITcxCreatorService
{
    public TcxCreatorServiceClient()
    {
    }

    public bool FeedDatabase(TcxCreatorService.TcxData data, System.Version version)
    {
        return base.Channel.FeedDatabase(data, version);
    }
}
