/*
 * Declares the WCF service contract, with two sample operations and two that return Dynamics AX
 * liability key figures, as one string or as name/value pairs.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace BelleLin
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        string GetData(int value);

        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);

        // Dynamics AX key figures
        [OperationContract]
        string AlrilioWCFGetAXData();

        [OperationContract]
        List<AlrilioDAXWCFList> GetAlrilioDAXWCFList();
    }

    
}
