/*
 * Plain data holder for two strings, Cords and Rels, with no behavior.
 */
namespace J5.Model.Data
{
    public class ReadingCord
    {
        public string Cords { get; set; }
        public string Rels { get; set; }
    }
}
