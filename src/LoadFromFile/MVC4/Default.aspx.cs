/*
 * Serves a stored report by id: GetReport maps the id query value to a .mrt file under Reports and
 * sends its raw bytes as the whole response, while Default does nothing.
 */
using System;
using System.Web.UI;

namespace Demo
{
    public class Default : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }

    public class GetReport : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            var id = Page.Request.QueryString["id"];
            if (!string.IsNullOrEmpty(id))
            {
                // The trailing separator keeps the prefix check from matching a sibling folder
                // such as ReportsOld.
                var reportsFolder = System.IO.Path.GetFullPath(Server.MapPath("Reports"))
                    .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                    + System.IO.Path.DirectorySeparatorChar;
                // GetFullPath resolves any .. in id, so an id like ../x lands outside Reports and
                // fails the check below.
                var filePath = System.IO.Path.GetFullPath(Server.MapPath(string.Format("Reports/{0}.mrt", id)));
                if (filePath.StartsWith(reportsFolder, StringComparison.OrdinalIgnoreCase) && System.IO.File.Exists(filePath))
                {
                    var bytes = System.IO.File.ReadAllBytes(filePath);
                    // Clearing first drops buffered output and headers, so only the file bytes are
                    // sent.
                    Response.ClearContent();
                    Response.ClearHeaders();
                    Response.ContentType = "application/json";
                    Response.ContentEncoding = System.Text.Encoding.UTF8;
                    Response.AddHeader("Content-Length", bytes.Length.ToString());
                    Response.BinaryWrite(bytes);
                    // End stops page processing once the bytes are written.
                    Response.End();
                }
            }
        }
    }
}
