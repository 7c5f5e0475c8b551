/*
 * Name and group text pair deserialized from the requests endpoint.
 */
namespace WpfApp3.Entity
{
    public class Requests
    {
        public string Name { get; set; }
        public string GroupStud { get; set; }
    }
}
