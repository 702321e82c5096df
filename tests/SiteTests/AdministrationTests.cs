using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests
{
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    [Collection("site")]
    public class AdministrationTests
    {
        private readonly Site site;

        public AdministrationTests(Site site) { this.site = site; }

        private static bool Saved(string path) => File.Exists(Path.Combine(Site.WebRoot, path));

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
            await b.Post("btnregister", ("txtfirstname", firstName), ("txtlastname", lastName), ("txtemail", firstName + "@example.com"),
                ("txtmobole", "9123456"), ("txtaddress", "Tehran"), ("active", "rdbdeactive"), ("txtbirthdate", "1990-05-17"),
                ("txtusername", firstName.ToLower()), ("fileImage", picture));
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
            Assert.Contains("../Images/personel/Books.jpg", b.Row("Books"));
            Assert.True(Saved("Images/personel/Books.jpg"));
            await b.Post(b.RowButton("Books", "Edit"));
            Assert.Contains("value=\"about Books\"", b.Html);
            await b.Post("btnupdate", ("txtcategoryneme", "Novels"), ("txtdescrption", "stories"));
            Assert.Contains("stories", b.Row("Novels"));
            Assert.Contains("../Images/personel/Books.jpg", b.Row("Novels"));
            Assert.DoesNotContain("about Books", b.Html);
        }

        [Fact]
        public async Task ProductIsAddedEditedAndDeleted()
        {
            await AddCategory("Tools");
            var b = new Browser(site);
            await b.Get("administrator/product.aspx");
            await b.Post("btnRegister", ("txtProductName", "Hammer"), ("drpCatgeory", Option(b, "Tools")), ("txtUnitPrice", "120"),
                ("txtDescription", "steel"), ("FileImage", new Upload("hammer.jpg")));
            Assert.Contains("<td>hammer.jpg</td>", b.Row("Hammer"));
            Assert.True(Saved("Images/hammer.jpg"));
            await b.Post(b.RowButton("Hammer", "Edit"));
            Assert.Matches("<option selected=\"selected\" value=\"\\d+\">Tools<", b.Html);
            Assert.Contains("Images/hammer.jpg\"", b.Html);
            await b.Post("btnUpdate", ("txtProductName", "Mallet"), ("txtUnitPrice", "90"));
            Assert.Contains("<td>hammer.jpg</td>", b.Row("Mallet"));
            Assert.DoesNotContain("Hammer", b.Html);
            await b.Post(b.RowButton("Mallet", "Edit"));
            await b.Post("btnUpdate", ("FileImage", new Upload("mallet.jpg")));
            Assert.Contains("<td>mallet.jpg</td>", b.Row("Mallet"));
            Assert.True(Saved("Images/mallet.jpg"));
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
            await b.Post("btnRegister", fields.Append(("FileImage", new Upload("ball.jpg", 2000001))).ToArray());
            Assert.Contains("the file size must be between 10000 & 2000000", b.Html);
            await b.Post("btnRegister", fields.ToArray());
            Assert.Contains("Please Choos a File", b.Html);
            Assert.False(Saved("Images/ball.png") || Saved("Images/ball.jpg"));
        }

        [Fact]
        public async Task OrderIsAddedWithStampedPictureUpdatedAndDeleted()
        {
            await AddCustomer("Sara", "Rahimi", new Upload("sara.jpg"));
            var b = new Browser(site);
            await b.Get("administrator/order.aspx");
            await b.Post("btnregister", ("drpcustomer", Option(b, "Sara")), ("txtorderdate", "1402/07/09"), ("txttotalprice", "4500"),
                ("fileImage", new Upload("receipt.jpg")));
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
            Assert.Contains("~/Images/personel/reza.jpg", b.Row("Ahmadi"));
            Assert.DoesNotContain("checked", b.Row("Ahmadi"));
            Assert.True(Saved("Images/personel/reza.jpg"));
            await b.Post(b.RowButton("Ahmadi", "Edit"));
            Assert.Contains("value=\"Tehran\"", b.Html);
            await b.Post("btnupdate", ("txtlastname", "Karimi"));
            Assert.Contains("Reza", b.Row("Karimi"));
            Assert.DoesNotContain("Ahmadi", b.Html);
            await b.Post(b.RowButton("Karimi", "Delete"));
            Assert.DoesNotContain("Karimi", b.Html);
        }
    }
}
