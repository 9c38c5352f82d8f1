/*
 * Plain data holder pairing a Kj string with a ReadingCord.
 */
namespace J5.Model.Data
{
    public class Reading
    {
        public string Kj { get; set; }
        public ReadingCord Cord { get; set; }
    }
}
