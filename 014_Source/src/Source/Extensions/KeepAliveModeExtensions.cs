/*
 * Translates the stored keep-alive setting into the library KeepAliveMode through a fixed
 * three-entry table.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Ozeki.VoIP;
using MDKeepAliveMode = Brarovo.Data.KeepAliveMode;

namespace Brarovo.Softphone.Extensions
{
    static class KeepAliveModeExtensions
    {
        static readonly Dictionary<MDKeepAliveMode, KeepAliveMode> KeepAliveModesMapping = new Dictionary<MDKeepAliveMode, KeepAliveMode>
        {
            { MDKeepAliveMode.NONE, KeepAliveMode.NoKeepAlive },
            { MDKeepAliveMode.REGISTER, KeepAliveMode.KeepAliveRegister },
            { MDKeepAliveMode.OPTIONS,KeepAliveMode.KeepAliveOptions }
        };

        public static KeepAliveMode ToOzeki(
            [NotNull] this MDKeepAliveMode keepAliveMode)
        {
            // A value other than NONE, REGISTER or OPTIONS throws KeyNotFoundException from the
            // indexer instead of falling back to a default.
            return KeepAliveModesMapping[keepAliveMode];
        }
    }
}
