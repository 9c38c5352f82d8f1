/*
 * Plain holder pairing two public strings, both set by the constructor.
 */
namespace J5.Model.Loader
{
    public class KJToJData
    {
        public string KJ;
        public string J;

        /// <summary>
        /// Arguments come j first, then kj, which is the opposite of the field order.
        /// </summary>
        public KJToJData(string j, string kj)
        {
            this.KJ = kj;
            this.J = j;
        }
    }
}
