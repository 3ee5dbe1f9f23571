/*
 * Implements the service contract with two sample operations and two that read liability key
 * figures from Dynamics AX. Both AX operations get a session from SessionManager, create an
 * RBI_KPI object, call its CalcLiabilities method and flatten the returned container into an
 * object array. They then walk that array in consecutive pairs, treating each even-position
 * element as a label and the element after it as that label's value. One joins the pairs into a
 * single string, and the other returns them as AlrilioDAXWCFList entries. The data contract
 * classes at the end define the serialized shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Runtime.Serialization;
using System.ServiceModel;
using System.Data;
using Microsoft.Dynamics.Framework.Reports;

namespace BelleLin
{
    public class Service1 : IService1
    {
        #region IService1 Members

        public string GetData(int value)
        {
            return string.Format("You entered: {0}", value);
        }

        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            // A null composite throws here. With the default BoolValue of true, the returned
            // StringValue gets "Suffix" appended.
            if (composite.BoolValue)
            {
                composite.StringValue += "Suffix";
            }
            return composite;
        }

        #endregion

        /// <summary>
        /// This is an explicit implementation, so it can be called only through an IService1
        /// reference.
        /// </summary>
        string BelleLin.IService1.AlrilioWCFGetAXData()
        {
            string Alrilio = " N ";
            DataTable dt = new DataTable();
            dt.Columns.Add("Description", typeof(System.String));
            dt.Columns.Add("Amount", typeof(System.Double));
            AxaptaWrapper session = SessionManager.GetSession();
            AxaptaObjectWrapper rbi_kpi_class = session.CreateAxaptaObject("RBI_KPI");
            AxaptaContainerWrapper container = session.CreateAxaptaContainer(rbi_kpi_class.Call("CalcLiabilities"));
            object[] values = container.ToArray();
            // Only the pairing loop is guarded. Failures while creating the session, object or
            // container propagate to the caller, while an exception inside the loop returns the
            // text built so far.
            try
            {
                object[] strings = new object[2];
                int numStrings = 0;
                // A pair is emitted only when the second slot fills. For elements A, 10, B, 20, C
                // the result is " N A 10 B 20 ", and the unpaired C is dropped.
                for (int counter = 0; counter < values.Length; counter++)
                {
                    strings[numStrings] = values[counter];
                    numStrings++;
                    if (numStrings == 2)
                    {
                        Alrilio += strings[0] + " " + strings[1] + " ";
                        dt.Rows.Add(strings);
                        strings = new object[2];
                        numStrings = 0;
                    }
                }
            }
            catch (Exception)
            {
            }
            return Alrilio;
        }

        List<AlrilioDAXWCFList> BelleLin.IService1.GetAlrilioDAXWCFList()
        {
            List<AlrilioDAXWCFList> DAXList = new List<AlrilioDAXWCFList>();

            AxaptaWrapper AXsession = SessionManager.GetSession();
            AxaptaObjectWrapper AXrbi_kpi_class = AXsession.CreateAxaptaObject("RBI_KPI");
            AxaptaContainerWrapper AXcontainer = AXsession.CreateAxaptaContainer(AXrbi_kpi_class.Call("CalcLiabilities"));
            object[] values = AXcontainer.ToArray();
            string[] strings = new string[2];
            int numStrings = 0;
            for (int counter = 0; counter < values.Length; counter++)
            {
                // A null element throws here, and unlike the string variant, nothing catches the
                // exception.
                strings[numStrings] = values[counter].ToString();
                numStrings++;
                if (numStrings == 2)
                {
                    DAXList.Add(new AlrilioDAXWCFList { KPIMember = strings[0], KPIValue = strings[1] });
                    strings = new string[2];
                    numStrings = 0;

                }
            }
            return DAXList;
        }
    }

    // Use a data contract as illustrated in the sample below to add composite types to service operations
    [DataContract]
    public class CompositeType
    {
        bool boolValue = true;
        string stringValue = "Hello Alrilio WCF ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }

        
    }
    [DataContract]
    public class AlrilioWCFGetAXData
    {
        string RAXstringValue = " Alrilio WCF INTERFACE Hello to Silverlight from Dynamics AX";
        
        [DataMember]
        public string RAXStringValue
        { 
            get {return RAXstringValue;}
        }
    }
    [DataContract]
    public class AlrilioDAXWCFList
    {

        /// <summary>
        /// Public fields are serialized directly, and both hold the ToString text of the AX values.
        /// </summary>
        [DataMember]
        public string KPIMember;

        [DataMember]
        public string KPIValue;
    }
}
