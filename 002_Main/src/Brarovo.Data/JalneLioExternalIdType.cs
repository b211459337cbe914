/*
 * External identifier kinds, valued PHONE 0, MAGNET_CARD 1, BARCODE 2, ID 3.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    [DataClass("JalneLioExternalIdType")]
    public enum JalneLioExternalIdType
    {
        PHONE = 0,

        MAGNET_CARD,

        BARCODE,

        ID
    }
}
