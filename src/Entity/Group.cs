/*
 * Group record from the groups endpoint; FirstStage matches IdGroup against a combo box index plus
 * one.
 */
namespace WpfApp3.Entity
{
    public class Group
    {
        public int IdGroup { get; set; }
        public string Title { get; set; }
    }
}
