using System.Net.Http;

using J5.Helpers;
using J5.Model.KJ;
using J5.Model.SQLEntities;
using J5.Services.LoadingStateService;

namespace J5.Model.Loader
{
    public class KjLoader: Loader
    {
        public KjLoader () {}
    }
}
