/*
 * Fills the page's charts on each load: two series get ten random values each, a fixed eight-point
 * column series is built in code, and the result of calling CalcLiabilities on an RBI_KPI object
 * is read as alternating description and amount values, which become chart points and rows of a
 * two-column table.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Dynamics.Framework.Reports;

namespace RASP1
{
    public partial class _Default : System.Web.UI.Page
    {
		[DataMethod, AxSessionPermission(System.Security.Permissions.SecurityAction.Assert)]
        protected void Page_Load(object sender, EventArgs e)
        {
			Random random = new Random();

			AlrilioAXChart1.Series["AlrilioAXSeries1"]["DrawingStyle"] = "Cylinder";
			AlrilioAXChart1.Series["AlrilioAXSeries1"].IsValueShownAsLabel = true;
			for (int i = 0; i < 10; i++)
			{
				// The upper bound of Next is exclusive, so each value is between 45 and 94.
				AlrilioChart82.Series["AlrilioSeries82"].Points.AddY(random.Next(45, 95));
			}
			for (int i = 0; i < 10; i++)
			{
				AlrilioChart82.Series["AlrilioSeries821"].Points.AddY(random.Next(45, 95));
			}

			AlrilioChart82.Series["AlrilioSeries82"]["DrawingStyle"] = "Cylinder";
			AlrilioChart82.Series["AlrilioSeries821"]["DrawingStyle"] = "Emboss";

			Chart1.Series["Series1"].IsValueShownAsLabel = true;

			// This series is built in code with its eight Y values, then appended to
			// AlrilioChart81.
			var columnSeries = new Series("Column");
			columnSeries.ChartType = SeriesChartType.Column;
			columnSeries.BorderWidth = 1000;
			columnSeries.Points.AddY(267);
			columnSeries.Points.AddY(537);
			columnSeries.Points.AddY(845);
			columnSeries.Points.AddY(23);
			columnSeries.Points.AddY(705);
			columnSeries.Points.AddY(620);
			columnSeries.Points.AddY(190);
			columnSeries.Points.AddY(200);
			AlrilioChart81.Series.Add(columnSeries);

			DataTable table = new DataTable();
			table.Columns.Add("Description", typeof(string));
			table.Columns.Add("Amount", typeof(double));


			AxaptaWrapper session = SessionManager.GetSession();
			var obj = session.CreateAxaptaObject("RBI_KPI");
			var cont = session.CreateAxaptaContainer(obj.Call("CalcLiabilities"));
			var res = cont.ToArray();
			try
			{
				var thisRow = new object[2];

				int j = 0;
				// Values are taken two at a time: {"Rent", 120.0, "Tax", 40.0} yields two points
				// and two rows, and a trailing unpaired value is never added.
				for (int i = 0; i < res.Length; i++)
				{
					thisRow[j] = res[i];
					j++;

					if (j == 2)
					{
						AlrilioAXChart1.Series["AlrilioAXSeries1"].Points.AddXY(thisRow[0], thisRow[1]);
						table.Rows.Add(thisRow);
						thisRow = new object[2];
						j = 0;
					}
				}
			}
			catch (Exception)
			{
			}
        }
    }
}
