// Stand-in for Ozeki.Common.MediaException of the Ozeki VoIP SIP SDK: the error of a media device or stream.
using System;

namespace Ozeki.Common
{
    public class MediaException : Exception
    {
        public MediaException(string message)
            : base(message)
        {
        }
    }
}
