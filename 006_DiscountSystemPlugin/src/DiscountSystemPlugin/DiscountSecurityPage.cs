/*
 * Wizard page that edits a discount type's rights: which roles may apply it, whether it needs
 * confirmation, which role confirms, and whether confirmation covers only the second swipe. On
 * Load it fetches the role list from the adapter and fills the checked list and the combo box in
 * the same order. OnActivate copies the existing rights into those controls, and BeforeNext builds
 * a new rights object from them. Both steps match a list position to a role by that shared order.
 * ValidateData keeps the wizard's Next button disabled while confirmation is required but no
 * confirming role is chosen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarovo.UI.Common.Controls.WizardControl;
using Brarovo.Plugin.DiscountSystem.Properties;

namespace Brarovo.Plugin.DiscountSystem
{
    public partial class DiscountSecurityPage : WizardPage
    {
        /// <summary>
        /// Wrapper around the discount type being edited; its DiscountType.Rights is read in
        /// OnActivate and replaced in ApplySettings.
        /// </summary>
        private readonly DiscountTypeWrp discountTypeWrp;

        /// <summary>
        /// Roles from the adapter, in the same order as the items of checkedListRights, so an item
        /// index is also an index into this list.
        /// </summary>
        private System.Collections.IList systemRoles;

        /// <summary>
        /// Leaves discountTypeWrp null, and OnActivate and ApplySettings dereference it, so a
        /// working page must be built with the other constructor.
        /// </summary>
        public DiscountSecurityPage()
        {
            InitializeComponent();
        }
        
        public DiscountSecurityPage(DiscountTypeWrp discountTypeWrp) : this()
        {
            this.discountTypeWrp = discountTypeWrp;
        }

        public override Boolean BeforeNext()
        {
            // Rights are written back before the base class decides whether the wizard may move
            // on.
            ApplySettings();
            return base.BeforeNext();
        }

        public override void OnActivate(Boolean byNextButton)
        {
            // Existing rights are loaded only when the page is reached with Next and the discount
            // already has rights; otherwise the defaults set in Load stay.
            if (byNextButton && discountTypeWrp.DiscountType != null && discountTypeWrp.DiscountType.Rights != null)
            {
                for (Int32 i = 0; i < systemRoles.Count; i++)
                {
                    // Each item starts unchecked, so this also clears the administrator check set
                    // in Load. With roles [Admin, Cashier] and allowed roles {Cashier}, Admin ends
                    // unchecked and Cashier checked.
                    checkedListRights.Items[i].CheckState = CheckState.Unchecked;
                    foreach (RoleIdentifier roleFromRights in discountTypeWrp.DiscountType.Rights.AllowedRoles)
                    {
                        // Не используем Equals намеренно
                        // ReSharper disable once PossibleUnintendedReferenceComparison
                        if (roleFromRights.Id == ((RoleIdentifier)systemRoles[i]).Id)
                        {
                            checkedListRights.Items[i].CheckState = CheckState.Checked;
                        }
                    }
                }
                checkEditConfirm.Checked = discountTypeWrp.DiscountType.Rights.MustBeConfirmed;
                checkEditSecondTime.Checked = discountTypeWrp.DiscountType.Rights.ForSecondSlidingOnly;
                // With no confirming role stored, the combo box keeps whatever selection it
                // already had.
                if (discountTypeWrp.DiscountType.Rights.ConfirmedBy != null)
                {
                    foreach (RoleIdentifier roleFromConfirm in comboBoxConfirm.Properties.Items)
                    {
                        // Не используем Equals намеренно
                        // ReSharper disable once PossibleUnintendedReferenceComparison
                        if (roleFromConfirm.Id == discountTypeWrp.DiscountType.Rights.ConfirmedBy.Id)
                        {
                            comboBoxConfirm.SelectedItem = roleFromConfirm;
                            break;
                        }
                    }
                }
            }

            // Runs on every activation, including Back, so the Next button state always matches
            // the current controls.
            ValidateData();
        }

        private void ValidateData()
        {
            Boolean allow = true;
            String message = "";

            // A confirming role is required only while confirmation is switched on; an empty
            // message clears any earlier warning.
            if (checkEditConfirm.Checked && comboBoxConfirm.SelectedItem == null)
            {
                allow = false;
                message = Resources.DiscountSecurityPageValidateInfo;
            }

            Wizard.buttonNext.Enabled = allow;
            labelValidateInfo.Text = message;
        }

        private void ApplySettings()
        {
            // Creates a new rights object each time instead of changing the old one, so roles
            // unchecked since the last visit are dropped.
            DiscountRightsNative discountRights = new DiscountRightsNative {AllowedRoles = new HashSet<RoleIdentifier>()};
            foreach (Int32 index in checkedListRights.CheckedIndices)
            {
                // CheckedIndices are positions in checkedListRights, which line up with
                // systemRoles.
                discountRights.AllowedRoles.Add((RoleIdentifier)systemRoles[index]);
            }
            if (checkEditConfirm.Checked)
            {
                discountRights.MustBeConfirmed = true;
                discountRights.ConfirmedBy = (RoleIdentifier)comboBoxConfirm.SelectedItem;
                discountRights.ForSecondSlidingOnly = checkEditSecondTime.Checked;
            }
            else
            {
                // With confirmation off, the confirming role and the second-swipe flag are cleared
                // whatever the disabled controls still show.
                discountRights.MustBeConfirmed = false;
                discountRights.ConfirmedBy = null;
                discountRights.ForSecondSlidingOnly = false;
            }
            discountTypeWrp.DiscountType.Rights = discountRights;
        }

        private void checkEditConfirm_CheckedChanged(object sender, EventArgs e)
        {
            // The combo box and the second-swipe option only matter when confirmation is on, so
            // they are enabled together with it.
            comboBoxConfirm.Enabled = checkEditConfirm.Checked;
            checkEditSecondTime.Enabled = checkEditConfirm.Checked;
            ValidateData();
        }

        private void DiscountSecurityPage_Load(object sender, EventArgs e)
        {
            systemRoles = DiscountManagmentEngine.DiscountManager.GetReference(DiscountReferenceType.Roles);
            // Removes the designer's placeholder item so that list positions match systemRoles.
            checkedListRights.Items.Clear();
            foreach (RoleIdentifier role in systemRoles)
            {
                // Administrator roles start checked; OnActivate may override this when the
                // discount already has rights.
                checkedListRights.Items.Add(role, role.IsAdministrator ? CheckState.Checked : CheckState.Unchecked);
            }
            comboBoxConfirm.Properties.Items.AddRange(systemRoles);
        }

        private void comboBoxConfirm_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateData();
        }
    }
}
