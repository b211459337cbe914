using System.Collections.Generic;

namespace Brarovo.Data
{
    /// <summary>
    /// Права на применение скидки: роли, которым оно разрешено, и подтверждение
    /// </summary>
    public class DiscountRights
    {
        private List<Role> allowedRoles = new List<Role>();

        private bool mustBeConfirmed;

        private Role confirmedBy;

        private bool forSecondSlidingOnly;

        /// <summary>Роли, которым разрешено применять скидку</summary>
        public ICollection<Role> AllowedRoles
        {
            get { return allowedRoles; }
        }

        /// <summary>Применение нужно подтвердить</summary>
        public bool MustBeConfirmed
        {
            get { return mustBeConfirmed; }
            set { mustBeConfirmed = value; }
        }

        /// <summary>Роль, которая подтверждает</summary>
        public Role ConfirmedBy
        {
            get { return confirmedBy; }
            set { confirmedBy = value; }
        }

        /// <summary>Подтверждение только при повторном прокатывании карты</summary>
        public bool ForSecondSlidingOnly
        {
            get { return forSecondSlidingOnly; }
            set { forSecondSlidingOnly = value; }
        }
    }
}
