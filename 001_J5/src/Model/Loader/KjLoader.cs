/*
 * A Loader subclass with only an empty constructor, so all its behaviour comes from Loader.
 */
using System.Net.Http;

using J5.Helpers;
using J5.Model.SQLEntities;

namespace J5.Model.Loader
{
    public class KjLoader: Loader
    {
        public KjLoader () {}
    }
}
