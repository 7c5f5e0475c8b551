using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Windows;
using Newtonsoft.Json.Linq;

namespace WpfApp3.Entity
{
    /// <summary>
    /// Each call makes a fresh synchronous download of the whole list, with no caching. Network
    /// errors surface as WebException, and a JSON "null" body yields a null list.
    /// </summary>
    public class Methods
    {
        //Риквесты
        public List<Requests> ReturnRequest()
        {
            //Выполнение веб запросов
            WebClient client = new WebClient();
            // Decodes the response as UTF-8 so Cyrillic names are not read with the system default
            // encoding.
            client.Encoding = Encoding.UTF8;
            client.Headers["User-Agent"] = "Mozilla/5.0";
            string json = client.DownloadString("http://attendance.example/GetRequests.php");
            List<Requests> data = (List<Requests>)JsonConvert.DeserializeObject(json, typeof(List<Requests>));
            return data;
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
            List<Visit> data = (List<Visit>)JsonConvert.DeserializeObject(json, typeof(List<Visit>));
            return data;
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
            List<Group> data = (List<Group>)JsonConvert.DeserializeObject(json, typeof(List<Group>));
            return data;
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
            List<Students> data = (List<Students>)JsonConvert.DeserializeObject(json, typeof(List<Students>));
            return data;
        }
    }
}
