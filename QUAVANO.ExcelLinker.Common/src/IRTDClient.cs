/*
 * Callback the server uses to push strings to clients one-way.
 */
using System.ServiceModel;

namespace QUAVANO.ExcelLinker.Common
{
    [ServiceContract]
    public interface IRTDClient
    {
        [OperationContract(IsOneWay = true)]
        void SendValue(string x);
    }
}
