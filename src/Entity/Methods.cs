/*
 * Loads the app's data from four HTTP endpoints. Each method creates a new WebClient with UTF-8
 * decoding and a browser User-Agent header. It downloads the response synchronously and
 * deserializes it as a JSON array into a list of the matching entity type. Nothing is cached, so
 * every call is a fresh request, and the pages call these methods again and again. A network
 * failure throws from DownloadString and a malformed body throws from JsonConvert. Neither is
 * caught here, so the caller receives the exception.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Windows;
using Newtonsoft.Json.Linq;

namespace WpfApp3.Entity
{
    public class Methods
    {
        //Риквесты
        public List<Requests> ReturnRequest()
        {
            //Выполнение веб запросов
            WebClient client = new WebClient();
            // Sets the encoding DownloadString uses when turning the response bytes into a string.
            client.Encoding = Encoding.UTF8;
            client.Headers["User-Agent"] = "Mozilla/5.0";
            string json = client.DownloadString("http://attendance.example/GetRequests.php");
            // Json.NET matches JSON property names to the Requests properties case-insensitively.
            return JsonConvert.DeserializeObject<List<Requests>>(json);
        }

        //Посещения
        public List<Visit> ReturnVisits()
        {
            //Выполнение веб запросов
            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            client.Headers["User-Agent"] = "Mozilla/5.0";
            string json = client.DownloadString("http://attendance.example/GetVisits.php");
            //Десериализация объектов Visit
            return JsonConvert.DeserializeObject<List<Visit>>(json);
        }

        //Группы
        public List<Group> ReturnGroups()
        {
            //Выполнение веб запросов
            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            client.Headers["User-Agent"] = "Mozilla/5.0";
            string json = client.DownloadString("http://attendance.example/GetGroups.php");
            //Десериализация объектов Group
            return JsonConvert.DeserializeObject<List<Group>>(json);
        }

        //Студенты
        public List<Students> ReturnStudents()
        {
            //Выполнение веб запросов
            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            client.Headers["User-Agent"] = "Mozilla/5.0";
            string json = client.DownloadString("http://attendance.example/GetStudents.php");
            //Десериализация объектов Students
            return JsonConvert.DeserializeObject<List<Students>>(json);
        }
    }
}
