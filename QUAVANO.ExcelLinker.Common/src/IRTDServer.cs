/*
 * Duplex service contract in which clients register, unregister and send relay events one-way, and
 * receive values through IRTDClient callbacks.
 */
using System.ServiceModel;

namespace QUAVANO.ExcelLinker.Common
{
    [ServiceContract(CallbackContract = typeof(IRTDClient))]
    public interface IRTDServer
    {
        [OperationContract(IsOneWay = true)]
        void Register();

        [OperationContract(IsOneWay = true)]
        void UnRegister();

        [OperationContract(IsOneWay = true)]
        void TriggerRelay(ExcelRelayArgs excelRelayArgs);
    }
}
