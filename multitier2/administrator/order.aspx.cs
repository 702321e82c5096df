/*
 * Manages orders. A grid lists them with edit and delete commands, a customer drop-down feeds the
 * form, and a submitted form inserts or updates an order with an optional image saved under
 * Images/order. The key of the order being edited is carried in ViewState under vs, and the
 * buttons toggle between insert mode and edit mode.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using Dataaccess;
using Framework;
using entity;


namespace mutitier2.administrator
{
    public partial class order : System.Web.UI.Page
    {
        #region general functions

        /// <summary>
        /// Both arguments come back changed: filename becomes the full server path and
        /// filenamemajazi the ../Images/order/ link, and the server path is also returned. For
        /// C:\pics\box.png and stamp S this gives ../Images/order/boxS.png and the application path
        /// plus Images/order/boxS.png.
        /// </summary>
        private string GetPhisycalPath(ref string filename, ref string filenamemajazi)
        {
            String stamp = DateManager.getpersiondate(DateTime.Now);
            string path = Request.PhysicalApplicationPath;
            FileInfo fileinfo = new FileInfo(filename);
            // FileInfo.Name drops any client-side folder. Replace removes every copy of the
            // extension text, so a.png.png loses both copies before the stamp and a single .png
            // are added.
            fileinfo = new FileInfo(path + "/Images/order/" + fileinfo.Name.Replace(fileinfo.Extension, "") + stamp + fileinfo.Extension);
            filenamemajazi = "../Images/order/" + fileinfo.Name;
            filename = fileinfo.Name;
            // Only the name taken from the FileInfo above is kept; the returned path is rebuilt
            // from the application path.
            filename = path + "Images/order/" + filename;
            return filename;
        }
        private bool isimage(string filename)
        {
            string extension = Path.GetExtension(filename).ToLower();
            if (extension == ".jpg" || extension == ".jpeg" || extension == ".png" || extension == ".gif") return true;
            Page.RegisterClientScriptBlock("x", "<script>alert('You can choose only an image file')</script>");
            return false;
        }
        private void BindGrid()
        {
            // SelectOrder is called on the orderdac type itself, without an instance.
            gvorder.DataSource = orderdac.SelectOrder();
            gvorder.DataBind();
        }
        private void gonaturalmode()
        {
            btnCancel.Visible = false;
            btnregister.Visible = true;
            btnupdate.Visible = false;
        }
        private void goeditmode()
        {
            btnregister.Visible = false;
            btnCancel.Visible = true;
            btnupdate.Visible = true;
        }
        private void clearform()
        {
            txtorderdate.Text = "";
            txttotalprice.Text = "";
            Img.ImageUrl = "";
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindGrid();
                CustomerDac dac = new CustomerDac();
                drpcustomer.DataSource = dac.SelectAllCustomer();
                // The list shows each customer's firstname and posts back customerid, which the
                // handlers read as the order's CustomerID.
                drpcustomer.DataTextField = "firstname";
                drpcustomer.DataValueField = "customerid";
                drpcustomer.DataBind();
                gonaturalmode();
            }
        }
        protected void gvorder_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ed")
            {
                orderdac dac = new orderdac();
                int key = Convert.ToInt32(e.CommandArgument);
                entity.order ord = dac.selectbypkorder(key);
                // If the stored customer id is not among the bound items, setting SelectedValue
                // throws.
                drpcustomer.SelectedValue = ord.CustomerID.ToString();
                txtorderdate.Text = ord.OrderrDate;
                txttotalprice.Text = ord.TotalPrice.ToString();
                Img.ImageUrl = ord.picture;
                ViewState["vs"] = key;
                goeditmode();
            }
            if (e.CommandName == "del")
            {
                int key = Convert.ToInt32(e.CommandArgument);
                orderdac dac = new orderdac();
                dac.delorder(key);
                gvorder.DataSource = orderdac.SelectOrder();
                gvorder.DataBind();
            }
        }
        /// <summary>
        /// Rebuilds the whole order from the form and the ViewState key. The picture stays as the
        /// URL shown in Img unless a new image is uploaded.
        /// </summary>
        protected void btnedit_Click(object sender, EventArgs e)
        {
            entity.order ord = new entity.order();
            ord.OrderID = Convert.ToInt32(ViewState["vs"]);
            // An empty or non-numeric price throws a FormatException here, before anything is
            // saved.
            ord.TotalPrice = Convert.ToInt32(txttotalprice.Text);
            ord.CustomerID = Convert.ToInt32(drpcustomer.SelectedValue);
            ord.OrderrDate = txtorderdate.Text;
            ord.picture = Img.ImageUrl;
            if (fileImage.PostedFile.FileName != "")
            {
                string filename = fileImage.PostedFile.FileName;
                string reletivefilename = "";
                if (!isimage(filename)) return;
                filename = GetPhisycalPath(ref filename, ref reletivefilename);
                fileImage.PostedFile.SaveAs(filename);
                ord.picture = reletivefilename;
            }
            orderdac dac = new orderdac();
            dac.updateorder(ord);
            BindGrid();
            clearform();
            gonaturalmode();
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            clearform();
            gonaturalmode();
        }
        protected void btnregister_Click1(object sender, EventArgs e)
        {
            entity.order ord=new entity.order();
            ord.TotalPrice = Convert.ToInt32(txttotalprice.Text);
            ord.CustomerID = Convert.ToInt32(drpcustomer.SelectedValue);
            ord.OrderrDate = txtorderdate.Text;
            string filename = fileImage.PostedFile.FileName;
            string reletivefilename = "";
            if (filename != "")
            {
                if (!isimage(filename)) return;
                filename = GetPhisycalPath(ref filename, ref reletivefilename);
                // The upload is copied by hand into a buffer sized to the whole stream, so a
                // 300000-byte image takes a 300000-byte array.
                FileStream sfile = new FileStream(filename, FileMode.Create);
                Stream inputstream = fileImage.PostedFile.InputStream;
                byte[] buffer = new byte[inputstream.Length];
                inputstream.Read(buffer, 0, buffer.Length);
                sfile.Write(buffer, 0, buffer.Length);
                inputstream.Close();
                sfile.Close();
            }
            // With no upload the relative name stays empty, so the order is stored with an empty
            // picture.
            ord.picture = reletivefilename;
            orderdac.InsOrder(ord);
            gvorder.DataSource = orderdac.SelectOrder();
            gvorder.DataBind();
            txtorderdate.Text = "";
            txttotalprice.Text = "";
            gonaturalmode();
        }
    }
}
