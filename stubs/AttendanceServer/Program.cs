// Stand-in for the attendance web server at http://attendance.example/, which cannot be had here.
// Each list is read, at each request, from its JSON file in the data folder (--data DIR), which
// stands in for the server's database; a list whose file is missing answers 404. It answers by
// path, so proxy-form requests (GET http://attendance.example/GetStudents.php) are served too.
var app = WebApplication.Create(args);
string data = app.Configuration["data"] ?? "data"; // dotnet run starts it in stubs/AttendanceServer

foreach (var (path, file) in new[] {
    ("/GetStudents.php", "students.json"), ("/GetGroups.php", "groups.json"),
    ("/GetVisits.php", "visits.json"), ("/GetRequests.php", "requests.json") })
{
    app.MapGet(path, () =>
    {
        string list = Path.GetFullPath(Path.Combine(data, file));
        return File.Exists(list) ? Results.File(list, "application/json") : Results.NotFound();
    });
}

app.Run();
