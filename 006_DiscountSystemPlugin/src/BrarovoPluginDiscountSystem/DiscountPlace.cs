/*
 * Describes one node of a place tree for discount settings: an id, a display name, a
 * meaningful-entity flag, an optional parent id and a three-state inclusion mark. All members are
 * plain get/set wrappers over these fields.
 */
using System;
using System.Windows.Forms;

namespace Brarovo.Plugin.DiscountSystem
{
    public class DiscountPlace
    {
        private Guid placeId;
        private String placeName;
        private Boolean isMeaningfulEntity;
        private Guid? parentId;
        private CheckState included;

        /// <summary>
        /// For derived types; fields keep their defaults, so Included starts as Unchecked.
        /// </summary>
        protected DiscountPlace()
        {
        }

        public DiscountPlace(Guid placeId, string placeName, bool isMeaningfulEntity, Guid? parentId, CheckState included)
        {
            this.placeId = placeId;
            this.placeName = placeName;
            this.isMeaningfulEntity = isMeaningfulEntity;
            this.parentId = parentId;
            this.included = included;
        }

        /// <summary>
        /// Without an explicit mark the place counts as included, Checked.
        /// </summary>
        public DiscountPlace(Guid placeId, string placeName, bool isMeaningfulEntity, Guid? parentId)
            : this(placeId, placeName, isMeaningfulEntity, parentId, CheckState.Checked)
        {
        }

        public Guid PlaceId
        {
            get { return placeId; }
            set { placeId = value; }
        }

        public String PlaceName
        {
            get { return placeName; }
            set { placeName = value; }
        }

        public bool IsMeaningfulEntity
        {
            get { return isMeaningfulEntity; }
            set { isMeaningfulEntity = value; }
        }

        public Guid? ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }

        /// <summary>
        /// As a CheckState it can also hold Indeterminate, not only on or off.
        /// </summary>
        public CheckState Included
        {
            get { return included; }
            set { included = value; }
        }
    }
}
