/*
 * Exercises the administration pages end to end. The tests add rows through a page's form, find
 * them in the grid with Browser.Row, click their Edit or Delete buttons and check both the HTML
 * and the uploaded files under Site.WebRoot. Each test uses names that no other test uses, because
 * rows from other tests in the shared database stay visible.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests
{
    /// <summary>
    /// ICollectionFixture makes xUnit create one Site for the whole collection and dispose of it
    /// after the collection's last test.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    [Collection("site")]
    public class AdministrationTests
    {
        private readonly Site site;

        public AdministrationTests(Site site) { this.site = site; }

        /// <summary>
        /// Paths in the pages start with ../ or ~/, so callers strip that prefix first to get a
        /// path under the web root.
        /// </summary>
        private static bool Saved(string path) => File.Exists(Path.Combine(Site.WebRoot, path));

        // The stored name of an upload: its name stamped with the date and time before the extension.
        private static string Stamped(string html, string prefix, string name) =>
            Regex.Match(html, Regex.Escape(prefix + name) + @"\d+(_\d+){6}\.jpg").Value;

        /// <summary>
        /// Finds the value of the drop-down option whose text is text, such as a category's id for
        /// its name; it returns an empty string when no option matches.
        /// </summary>
        private static string Option(Browser b, string text) => Regex.Match(b.Html, "<option value=\"(\\d+)\">" + text + "<").Groups[1].Value;

        private async Task<Browser> AddCategory(string name)
        {
            var b = new Browser(site);
            await b.Get("administrator/category2.aspx");
            await b.Post("btnregistery", ("txtcategoryneme", name), ("txtdescrption", "about " + name), ("fileimage", new Upload(name + ".jpg")));
            return b;
        }

        private async Task<Browser> AddCustomer(string firstName, string lastName, Upload picture)
        {
            var b = new Browser(site);
            await b.Get("customer.aspx");
            var fields = new List<(string, object)> { ("txtfirstname", firstName), ("txtlastname", lastName), ("txtemail", firstName + "@example.com"),
                ("txtmobole", "09123456789"), ("txtaddress", "Tehran"), ("active", "rdbdeactive"), ("txtbirthdate", "1990-05-17"),
                ("txtusername", firstName.ToLower()), ("txtpassword", "1234") };
            // A null picture leaves the file field empty, which the customer page rejects.
            if (picture != null) fields.Add(("fileImage", picture));
            await b.Post("btnregister", fields.ToArray());
            return b;
        }

        [Fact]
        public async Task LearningPageOpens()
        {
            Assert.Contains("<h1>learning</h1>", await new Browser(site).Get("administrator/learning.aspx"));
        }

        [Fact]
        public async Task CategoryIsAddedAndUpdated()
        {
            var b = await AddCategory("Books");
            // The grid shows the path relative to the page, for example ../Images/personel/Books
            // followed by the stamp digits and .jpg, so Substring(3) drops the ../ prefix.
            string picture = Stamped(b.Row("Books"), "../Images/personel/", "Books");
            Assert.True(Saved(picture.Substring(3)), picture);
            // RowButton gives the button's name, and Post sends it with no value, so the button's
            // own value from the page is posted.
            await b.Post(b.RowButton("Books", "Edit"));
            Assert.Contains("value=\"about Books\"", b.Html);
            // No new file is posted, so the update must keep the stored picture, which the row is
            // checked for next.
            await b.Post("btnupdate", ("txtcategoryneme", "Novels"), ("txtdescrption", "stories"));
            Assert.Contains("stories", b.Row("Novels"));
            Assert.Contains(picture, b.Row("Novels"));
            Assert.DoesNotContain("about Books", b.Html);
        }

        [Fact]
        public async Task CategoryAndOrderPicturesAreOptionalButOnlyImages()
        {
            await AddCustomer("Ali", "Moradi", new Upload("ali.jpg"));
            var b = new Browser(site);
            await b.Get("administrator/category2.aspx");
            // No fileimage field is given, so the form posts an empty file part, and the category
            // is still added.
            await b.Post("btnregistery", ("txtcategoryneme", "Games"));
            Assert.NotEmpty(b.Row("Games"));
            // A non-image file is refused and must not be written anywhere under the web root, as
            // the last check of the test confirms.
            await b.Post("btnregistery", ("txtcategoryneme", "Scripts"), ("fileimage", new Upload("shell.aspx")));
            Assert.Contains("You can choose only an image file", b.Html);
            Assert.Empty(b.Row("Scripts"));
            await b.Post(b.RowButton("Games", "Edit"));
            await b.Post("btnupdate", ("fileimage", new Upload("shell.aspx")));
            Assert.Contains("You can choose only an image file", b.Html);
            var o = new Browser(site);
            await o.Get("administrator/order.aspx");
            var fields = new List<(string, object)> { ("drpcustomer", Option(o, "Ali")), ("txtorderdate", "1402/08/01"), ("txttotalprice", "700") };
            await o.Post("btnregister", fields.Append(("fileImage", new Upload("shell.aspx"))).ToArray());
            Assert.Contains("You can choose only an image file", o.Html);
            Assert.Empty(o.Row("700"));
            // Without a picture the order is accepted, so an order picture is optional.
            await o.Post("btnregister", fields.ToArray());
            Assert.NotEmpty(o.Row("700"));
            Assert.Empty(Directory.GetFiles(Site.WebRoot, "shell*.aspx", SearchOption.AllDirectories));
        }

        [Fact]
        public async Task ProductIsAddedEditedAndDeleted()
        {
            await AddCategory("Tools");
            var b = new Browser(site);
            await b.Get("administrator/product.aspx");
            await b.Post("btnRegister", ("txtProductName", "Hammer"), ("drpCatgeory", Option(b, "Tools")), ("txtUnitPrice", "120"),
                ("txtDescription", "steel"), ("FileImage", new Upload("hammer.jpg")));
            // Product grids show the bare stored file name, so the prefix is empty and the file is
            // looked for under Images.
            string hammer = Stamped(b.Row("Hammer"), "", "hammer");
            Assert.True(Saved("Images/" + hammer), hammer);
            await b.Post(b.RowButton("Hammer", "Edit"));
            Assert.Matches("<option selected=\"selected\" value=\"\\d+\">Tools<", b.Html);
            Assert.Contains("Images/" + hammer + "\"", b.Html);
            await b.Post("btnUpdate", ("txtProductName", "Mallet"), ("txtUnitPrice", "90"));
            Assert.Contains("<td>" + hammer + "</td>", b.Row("Mallet"));
            Assert.DoesNotContain("Hammer", b.Html);
            await b.Post(b.RowButton("Mallet", "Edit"));
            // A png is refused here; the jpg on the next post replaces the picture with a new
            // stamped file.
            await b.Post("btnUpdate", ("FileImage", new Upload("mallet.png")));
            Assert.Contains("You can choose only  jpg file", b.Html);
            await b.Post("btnUpdate", ("FileImage", new Upload("mallet.jpg")));
            string mallet = Stamped(b.Row("Mallet"), "", "mallet");
            Assert.True(Saved("Images/" + mallet), mallet);
            await b.Post(b.RowButton("Mallet", "Delete"));
            Assert.DoesNotContain("Mallet", b.Html);
        }

        [Fact]
        public async Task ProductPictureMustBeAJpgOfAtMost2MB()
        {
            await AddCategory("Toys");
            var b = new Browser(site);
            await b.Get("administrator/product.aspx");
            var fields = new List<(string, object)> { ("txtProductName", "Ball"), ("drpCatgeory", Option(b, "Toys")), ("txtUnitPrice", "5") };
            await b.Post("btnRegister", fields.Append(("FileImage", new Upload("ball.png"))).ToArray());
            Assert.Contains("You can choose only  jpg file", b.Html);
            // 2000001 bytes is one byte over the 2000000 upper limit that the error message names.
            await b.Post("btnRegister", fields.Append(("FileImage", new Upload("ball.jpg", 2000001))).ToArray());
            Assert.Contains("the file size must be between 10000 & 2000000", b.Html);
            // With no file the product is refused, so a product picture is required; the check
            // after it shows that none of the three posts saved a ball file.
            await b.Post("btnRegister", fields.ToArray());
            Assert.Contains("Please Choos a File", b.Html);
            Assert.Empty(b.Row("Ball"));
            Assert.Empty(Directory.GetFiles(Path.Combine(Site.WebRoot, "Images"), "ball*"));
        }

        [Fact]
        public async Task OrderIsAddedWithStampedPictureUpdatedAndDeleted()
        {
            await AddCustomer("Sara", "Rahimi", new Upload("sara.jpg"));
            var b = new Browser(site);
            await b.Get("administrator/order.aspx");
            await b.Post("btnregister", ("drpcustomer", Option(b, "Sara")), ("txtorderdate", "1402/07/09"), ("txttotalprice", "4500"),
                ("fileImage", new Upload("receipt.jpg")));
            // Order pictures are stored under Images/order with the same stamp pattern as the
            // other uploads.
            string picture = Regex.Match(b.Row("4500"), @"\.\./Images/order/receipt\d+(_\d+){6}\.jpg").Value;
            Assert.True(Saved(picture.Substring(3)), picture);
            await b.Post(b.RowButton("4500", "Edit"));
            Assert.Contains("src=\"" + picture + "\"", b.Html);
            await b.Post("btnupdate", ("txttotalprice", "5200"));
            Assert.Contains(picture, b.Row("5200"));
            Assert.DoesNotContain("4500", b.Html);
            await b.Post(b.RowButton("5200", "Delete"));
            Assert.DoesNotContain("5200", b.Html);
        }

        [Fact]
        public async Task CustomerIsAddedUpdatedAndDeleted()
        {
            var b = await AddCustomer("Reza", "Ahmadi", new Upload("reza.jpg"));
            // Customer pictures are shown with a ~/ prefix, so Substring(2) gives the path under
            // the web root.
            string picture = Stamped(b.Row("Ahmadi"), "~/Images/personel/", "reza");
            Assert.True(Saved(picture.Substring(2)), picture);
            // The mobile 09123456789 comes back as 9123456789 without its leading zero, and the
            // password 1234 is shown in the grid.
            Assert.Contains("<td>9123456789</td><td>Tehran</td>", b.Row("Ahmadi"));
            Assert.Contains("<td>1234</td>", b.Row("Ahmadi"));
            // The form chose rdbdeactive, so the row's active box must not be checked.
            Assert.DoesNotContain("checked", b.Row("Ahmadi"));
            var n = await AddCustomer("Nima", "Nazari", null);
            Assert.Contains("Please Choos a File", n.Html);
            Assert.Empty(n.Row("Nazari"));
            await b.Post(b.RowButton("Ahmadi", "Edit"));
            Assert.Contains("value=\"Tehran\"", b.Html);
            // Only the last name changes; the other fields are posted as the edit form filled
            // them.
            await b.Post("btnupdate", ("txtlastname", "Karimi"));
            Assert.Contains("Reza", b.Row("Karimi"));
            Assert.DoesNotContain("Ahmadi", b.Html);
            await b.Post(b.RowButton("Karimi", "Delete"));
            Assert.DoesNotContain("Karimi", b.Html);
        }
    }
}
