/*
 * Server session whose context is always ServerContext.DefaultContext, taken once in the
 * constructor; the base class rejects a null or empty userUri.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Models
{
    public class SingleServerSession : ServerSession
    {
        private IServerContext _context;

        public SingleServerSession(string userUri, string environmentId) : base(userUri)
        {
            _context = ServerContext.DefaultContext;
        }

        public override IServerContext Context => _context;
    }
}
