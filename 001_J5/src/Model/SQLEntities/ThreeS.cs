/*
 * Pairs a ThreeGR value with a NineS value as two integer properties.
 */
namespace J5.Model.SQLEntities
{
    public class ThreeS
    {
        public int ThreeGR { get; set; }
        public int NineS { get; set; }
    }
}
