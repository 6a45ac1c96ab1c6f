<%@ Page Inherits="Demo.Default" %>
<form action="GetReport.aspx">
    Report: <input name="id"> <input type="submit" value="Load">
</form>
