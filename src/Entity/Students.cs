/*
 * Student record deserialized from the students endpoint. ipStudent links it to visits and Title
 * to a group title.
 */
namespace WpfApp3.Entity
{
    public class Students
    {
        /// <summary>
        /// In the shown code only deserialization creates instances. Json.NET can use this
        /// non-public constructor, and any property absent from the JSON keeps these defaults.
        /// </summary>
        private Students()
        {
           this.idStudent = 0;
            this.ipStudent = "";
            this.FullName = "";
            this.Title = string.Empty;
            this.Year = 0;
            this.Audience = 0;
            this.imgPath = string.Empty;
            this.AudienceTitle = "Текущая аудиторния";

        }
        public int idStudent { get; set; }
        public string ipStudent { get; set; }
        public string FullName { get; set; }
        public string Title { get; set; }
        public int Year { get; set; }
        public int Audience { get; set; }
        public string imgPath { get; set; }
        public string AudienceTitle { get; set; }
    }
}
