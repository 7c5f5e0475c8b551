using System;
using System.IO;
using System.Linq;
using System.Net;
using WpfApp3.Entity;
using Xunit;

namespace WpfApp3.Tests
{
    /// <summary>
    /// xUnit builds one ServerFixture for the whole class, so all tests share one server and one
    /// data folder.
    /// </summary>
    public class MethodsTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public MethodsTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Overwrites a list in the shared folder, so the next request gets exactly this JSON.
        /// </summary>
        void Serve(string file, string json) => File.WriteAllText(Path.Combine(server.Data, file), json);

        [Fact]
        public void ReturnStudentsMapsEveryField()
        {
            Serve("students.json", """[{"idStudent": 7, "ipStudent": "192.168.0.17", "FullName": "Иванов Иван Иванович", "Title": "ИС-31", "Year": 2023, "Audience": 21, "imgPath": "7.png", "AudienceTitle": "21"}]""");
            Students s = Assert.Single(new Methods().ReturnStudents());
            Assert.Equal((7, "192.168.0.17", "Иванов Иван Иванович", "ИС-31", 2023, 21, "7.png", "21"),
                (s.idStudent, s.ipStudent, s.FullName, s.Title, s.Year, s.Audience, s.imgPath, s.AudienceTitle));
        }

        [Fact]
        public void StudentFieldsMissingFromJsonKeepConstructorDefaults()
        {
            Serve("students.json", """[{"FullName": "Петрова Анна Сергеевна"}]""");
            Students s = Assert.Single(new Methods().ReturnStudents());
            // Only FullName is served, so every other field is expected to keep the value the
            // Students constructor gives it.
            Assert.Equal((0, "", "", 0, 0, "", "Текущая аудиторния"),
                (s.idStudent, s.ipStudent, s.Title, s.Year, s.Audience, s.imgPath, s.AudienceTitle));
        }

        [Fact]
        public void ReturnGroupsKeepsServedOrder()
        {
            Serve("groups.json", """[{"IdGroup": 1, "Title": "ПР-31"}, {"IdGroup": 2, "Title": "ИС-32"}, {"IdGroup": 3, "Title": "ИС-31"}]""");
            // Joining id and title shows the list comes back in served order, not sorted by title:
            // ПР-31 stays ahead of ИС-32.
            Assert.Equal(new[] { "1 ПР-31", "2 ИС-32", "3 ИС-31" }, new Methods().ReturnGroups().Select(g => g.IdGroup + " " + g.Title));
        }

        [Fact]
        public void ReturnVisitsGivesDateAtMidnightAndTimeOfDay()
        {
            Serve("visits.json", """[{"IdVisit": 5, "IpUser": "192.168.0.17", "Time": "09:15:00", "Date": "2026-12-01", "Audience": 21, "EntryStatus": 1}]""");
            Visit v = Assert.Single(new Methods().ReturnVisits());
            // The served Date "2026-12-01" is expected as midnight of that day. Time "09:15:00" is
            // compared only through TimeOfDay, so the date part of Time is not checked.
            Assert.Equal((5, "192.168.0.17", new DateTime(2026, 12, 1), new TimeSpan(9, 15, 0), 21, 1),
                (v.IdVisit, v.IpUser, v.Date, v.Time.TimeOfDay, v.Audience, v.EntryStatus));
        }

        [Fact]
        public void ReturnRequestMapsNameAndGroup()
        {
            Serve("requests.json", """[{"Name": "Смирнов Алексей Петрович", "GroupStud": "ПР-31"}]""");
            Requests r = Assert.Single(new Methods().ReturnRequest());
            Assert.Equal(("Смирнов Алексей Петрович", "ПР-31"), (r.Name, r.GroupStud));
        }

        [Fact]
        public void ListMissingOnServerSurfacesAsWebException()
        {
            // With the file gone the server answers 404, and the test expects the WebException to
            // reach the caller instead of an empty list.
            File.Delete(Path.Combine(server.Data, "requests.json"));
            Assert.Throws<WebException>(() => new Methods().ReturnRequest());
        }
    }
}
