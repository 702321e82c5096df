/*
 * Administers categories. A grid lists them, and a form inserts a new category or edits the one
 * picked from the grid, with an optional image upload saved under Images/personel with a stamped
 * name. The id chosen for editing is kept in ViewState between postbacks, and the buttons switch
 * between insert mode and edit mode.
 */
using Dataaccess;
using entity;
using Framework;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mutitier2.administrator
{
    public partial class category2 : System.Web.UI.Page
    {
        /// <summary>
        /// Shows the text as a browser alert by registering a script block under the key xxx; a
        /// second registration with that key in the same request adds nothing.
        /// </summary>
        private void messag(string message)
        {
            string msg = string.Format("<script>alert('{0}')</script>", message);
            Page.RegisterClientScriptBlock("xxx", msg);
        }
        /// <summary>
        /// Returns the server path for an upload and passes the link form back through the ref
        /// argument. For cat.png and stamp S the link is ../Images/personel/catS.png, and the file
        /// goes to the mapped application root plus /Images/personel/catS.png.
        /// </summary>
        private string GetPhisicalPath(string filename, ref string reletivefilename)
        {
            String stamp = DateManager.getpersiondate(DateTime.Now);
            filename = System.IO.Path.GetFileNameWithoutExtension(filename) + stamp + System.IO.Path.GetExtension(filename);
            reletivefilename = "../Images/personel/" + filename;
            filename = Server.MapPath(Request.ApplicationPath) + @"/Images/personel/" + filename;
            return filename;
        }
        private bool isimage(string filename)
        {
            // Only the extension is checked, and case does not matter, so Photo.JPG passes; on a
            // rejection the alert is raised here and callers just return.
            string extension = System.IO.Path.GetExtension(filename).ToLower();
            if (extension == ".jpg" || extension == ".jpeg" || extension == ".png" || extension == ".gif") return true;
            messag("You can choose only an image file");
            return false;
        }
        private void gonaturalmode()
        {
            btnCancel.Visible = false;
            btnregistery.Visible = true;
            btnupdate.Visible = false;
        }
        private void goeditmode()
        {
            btnregistery.Visible = false;
            btnCancel.Visible = true;
            btnupdate.Visible = true;
        }
        /// <summary>
        /// Rebinding also resets the buttons to insert mode, so every caller ends with edit mode
        /// cleared.
        /// </summary>
        private void bindgvcategory()
        {
            CategoryDac dac = new CategoryDac();
            gvcategory.DataSource = dac.SelectallCategory();
            gvcategory.DataBind();
            gonaturalmode();
        }
        public void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bindgvcategory();
            }
        }
        private void clearform()
        {
            txtdescrption.Text = "";
            txtcategoryneme.Text = "";
            Img.ImageUrl = "";
        }
        protected void btnregistery_Click(object sender, EventArgs e)
        {
            Category ctg = new Category();
            ctg.CategoryName = txtcategoryneme.Text;
            ctg.Description = txtdescrption.Text;
            string filename = fileimage.PostedFile.FileName;
            string reletivefilename = "";
            if (filename != "")
            {
                // A non-image upload stops the insert before anything is saved; an empty file name
                // skips the image and leaves picture unset.
                if (!isimage(filename)) return;
                filename = GetPhisicalPath(filename, ref reletivefilename);
                ctg.picture = reletivefilename;
                fileimage.PostedFile.SaveAs(filename);
            }
            CategoryDac dac = new CategoryDac();
            dac.InsCatagory(ctg);
            bindgvcategory();
            clearform();
            gonaturalmode();
        }
        protected void gvcategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName=="ed")
            {
                CategoryDac dac = new CategoryDac();
                int id = Convert.ToInt32(e.CommandArgument);
                // The id is kept in ViewState so btnupdate_Click knows which row to overwrite on a
                // later postback.
                ViewState["id"] = id;
                Category ctg = dac.SelectbyPkcategory(id);
                txtcategoryneme.Text = ctg.CategoryName;
                txtdescrption.Text = ctg.Description;
                Img.ImageUrl = ctg.picture;
                goeditmode();
            }
        }
        protected void btnupdate_Click(object sender, EventArgs e)
        {
            CategoryDac dac = new CategoryDac();
            Category ctg = new Category();
            ctg.CategoryID=Convert.ToInt32(ViewState["id"]);
            ctg.CategoryName = txtcategoryneme.Text;
            ctg.Description = txtdescrption.Text;
            string reletivefilename = "";
            // The path is built even when nothing was uploaded. The stamped name is used only when
            // a file was chosen, and isimage still sees the original extension in the built path.
            string filename = GetPhisicalPath(fileimage.PostedFile.FileName, ref reletivefilename);
            // Without a new file, the picture keeps the URL that the edit step put into Img.
            ctg.picture = Img.ImageUrl;
            if (fileimage.PostedFile.FileName != "")
            {
                if (!isimage(filename)) return;
                fileimage.PostedFile.SaveAs(filename);
                ctg.picture = reletivefilename;
            }
            dac.UpdateCategory(ctg);
            bindgvcategory();
            clearform();
            gonaturalmode();
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            clearform();
            gonaturalmode();
        }
    }
}
