namespace commComponents
{
    /// <summary>
    /// The page of a user's access report: {0} plant, {1} place, {3} user, {4} password, {5} group,
    /// {6} QR code (PNG, Base64), {7} date, {8} server serial, {9} year.
    /// </summary>
    internal static class UserData
    {
        internal const string report_template =
@"<!DOCTYPE html>
<html>
<head><meta charset=""utf-8""><title>{0} - {3}</title></head>
<body style=""font-family: Arial, sans-serif"">
<h1>{0}</h1>
<p>{1}</p>
<table>
<tr><td>User</td><td>{3}</td></tr>
<tr><td>Password</td><td>{4}</td></tr>
<tr><td>Group</td><td>{5}</td></tr>
<tr><td>Server</td><td>{8}</td></tr>
</table>
<p><img alt=""QR code"" src=""data:image/png;base64,{6}"" width=""200"" height=""200""></p>
<p>{7}</p>
<p>&copy; {9}</p>
</body>
</html>";
    }
}
