/*
 * Holds one kanji string with its Grade and Jlpt numbers, all set by the constructor.
 */
namespace J5.Model.Revamp
{
    public class Kanji
    {
        public string KJ;
        public int Grade;
        public int Jlpt;

        public Kanji(string kj, int grade, int jlpt){
            KJ = kj;
            Grade = grade;
            Jlpt = jlpt;
        }
    }
}
