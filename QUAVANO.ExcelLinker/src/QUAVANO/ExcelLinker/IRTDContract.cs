/*
 * Defines the duplex contract in which clients call one-way Register and UnRegister, and the
 * server pushes strings back through one-way SendValue.
 */
using System.ServiceModel;

namespace QUAVANO.ExcelLinker
{
    [ServiceContract(CallbackContract = typeof(IRTDClient))]
    public interface IRTDServer
    {
        [OperationContract(IsOneWay = true)]
        void Register();

        [OperationContract(IsOneWay = true)]
        void UnRegister();
    }

    [ServiceContract]
    public interface IRTDClient
    {
        [OperationContract(IsOneWay = true)]
        void SendValue(string x);
    }
}
