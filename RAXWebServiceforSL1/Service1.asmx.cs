using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using Microsoft.Dynamics.Framework.Reports; 

namespace RAXWebServiceforSL1
{
    /// <summary>
    /// Summary description for Service1
    /// </summary>
    [WebService(Namespace = "http://microsoft.com/webservices/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Service1 : System.Web.Services.WebService
    {

        [WebMethod]
        public string AlrilioHelloWorld()
        {

            return "Alrilio Hello to World of dot NET using web services";
        }

        [WebMethod]
        public string RAxWebDataCalled1()
        {
            // THIS IS THE PART THAT SHOULD CALL AX. Ax should send back various key value pairs that should go as rows and columns
            // in a datatable.
            string str = "NOT INITIALISED";

            DataTable table = new DataTable();
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("Amount", typeof(double));

            AxaptaWrapper sess;
            AxaptaObjectWrapper ax;
            AxaptaContainerWrapper ac;

            sess = SessionManager.GetSession();
            ax = sess.CreateAxaptaObject("RBI_KPI");
            // The result of CalcLiabilities is read as a flat container of alternating description
            // and amount values.
            ac = sess.CreateAxaptaContainer(ax.Call("CalcLiabilities"));

            // all these little accomodations are what changes a .dll into a datatable to be sent back over the internet

            object[] axap = ac.ToArray();

            // Any failure while adding rows, such as an amount that will not convert to double, is
            // swallowed; rows added before it are kept.
            try
            {
                object[] row = new object[2];
                int i = 0;
                int j = 0;
                for (; j < axap.Length; j++)
                {
                    // two columns - one attrbute name - one attribute value
                    row[i++] = axap[j];
                    // A trailing unpaired element never reaches this point, so an odd-length
                    // container drops its last item.
                    if (i == 2)
                    {
                        // presuming that it is (name, value)
                        // this is the idea of rows and columns wherin columns are pre-defined at table creation and rows are about data
                        // The first complete pair replaces the marker.
                        str = (table.Rows.Count == 0 ? "" : str) + row[0] + " " + row[1] + " ";
                        table.Rows.Add(row);
                        // A fresh array is needed because the just-added row must not be
                        // overwritten by the next pair.
                        row = new object[2];
                        i = 0; // reset the clearance
                    }
                }
            }
            catch (Exception)
            {

            }

            // Returns the built-up text only; the table filled above is not sent back.
            return str;
        }

        // produces a dataset
        public DataSet RAxWebDataSet1()
        {
            DataSet dataSetTable = new DataSet();

            DataTable table = new DataTable();
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("Amount", typeof(double));

            AxaptaWrapper sess;
            AxaptaObjectWrapper ax;
            AxaptaContainerWrapper ac;

            sess = SessionManager.GetSession();
            ax = sess.CreateAxaptaObject("RBI_KPI");
            ac = sess.CreateAxaptaContainer(ax.Call("CalcLiabilities"));

            // all these little accomodations are what changes a .dll into a datatable to be sent back over the internet

            object[] axap = ac.ToArray();
            try
            {
                object[] row = new object[2];
                int i = 0;
                int j = 0;
                for (; j < axap.Length; j++)
                {
                    // two columns - one attrbute name - one attribute value
                    row[i++] = axap[j];
                    // Pairs are taken in order: even positions are descriptions, odd positions are
                    // amounts.
                    if (i == 2)
                    {
                        // presuming that it is (name, value)
                        // this is the idea of rows and columns wherin columns are pre-defined at table creation and rows are about data
                        table.Rows.Add(row);
                        row = new object[2];
                        i = 0; // reset the clearance
                    }
                }
            }
            catch (Exception)
            {

            }
            // The table is added even when empty or partly filled, so callers always get exactly
            // one table.
            dataSetTable.Tables.Add(table);
            return dataSetTable;
        }
    }
}
