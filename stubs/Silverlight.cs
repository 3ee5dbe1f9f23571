// Stand-in for the Silverlight plug-in control (System.Web.UI.SilverlightControls), which can't be had here:
// a plain web control.
namespace System.Web.UI.SilverlightControls
{
    public class Silverlight : WebControls.WebControl { }
}
