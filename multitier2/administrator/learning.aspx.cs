/*
 * Code-behind for the learning page; its load handler is empty, so no server logic runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace multitier2.administrator
{
    public partial class learning : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
