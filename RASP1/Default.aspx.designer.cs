namespace RASP1
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.DataVisualization.Charting.Chart AlrilioAXChart1;

        protected global::System.Web.UI.DataVisualization.Charting.Chart AlrilioChart82;

        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart1;

        protected global::System.Web.UI.DataVisualization.Charting.Chart AlrilioChart81;

        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart2;

        protected global::System.Web.UI.SilverlightControls.Silverlight AlrilioXaml1;
    }
}
