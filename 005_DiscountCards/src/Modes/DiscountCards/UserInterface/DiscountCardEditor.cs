/*
 * Edits a DiscountCardRecord in a dialog. The constructor copies the record's type, price
 * category, number and owner into the controls. On OK, CheckData validates the input and the
 * values are written back into the same record before the dialog closes with DialogResult.OK. Any
 * change to the card number re-checks whether it is a group card, which disables binding to a
 * customer, and may fill the owner from a customer whose stored card number matches. Validation
 * can also delete another card, rewrite a customer's card number or unlink a customer, each after
 * the user confirms.
 */
#region Using

using System;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using Brarovo.Common.DiscountCards;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.BrdCustomers;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Controls.Completion;
using Brarovo.UI.Common.Repository;
using Brarovo.Windows.Forms.Helper;

using DevExpress.XtraEditors.Controls;

#endregion

namespace Brarovo.UI.DiscountCards
{
    /// <summary>
    /// Represents a dialog window for discount card editing or creating.
    /// </summary>
    public partial class DiscountCardEditor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared by every handler. The public constructor stores the caller's record here and
        /// buttonOK_Click writes the edited values into it, so the caller sees the result through
        /// its own reference and through Card.
        /// </summary>
        private readonly DiscountCardRecord cardRecord = new DiscountCardRecord();

        private DiscountCardEditor( )
        {
            InitializeComponent( );
        }

        public DiscountCardEditor( DiscountCardRecord card )
            : this( )
        {
            this.cardRecord = card;
            // Type items are loaded before the price category is set, because a non-null category
            // clears and disables the type selection in completionPriceCategory_EditValueChanged.
            this.FillComboType( );

            this.completionPriceCategory.Properties.DataModel = PriceCategoryModel.CreatePriceCategoryModelWithAllOption( );
            this.completionPriceCategory.EditValue = card.PriceCategory;

            // Accepts one to 32 repetitions, each being a digit, '=', '*', '?' or a run of hex
            // letters, so templates containing wildcards can be typed as well as plain numbers.
            this.buttonEditCardNum.Properties.Mask.EditMask = "(\\d|=|\\*|\\?|[a-fA-F]+){1,32}";
            this.buttonEditCardNum.Text = card.Number;

            // The owner list has to be filled before UpdateOwnerNameIfRequired can select a
            // customer from it.
            this.UpdateComboBoxOwnerNameItems( );
            // When the number is a group card or no customer matches it, the owner is shown as the
            // record's free-text name and binding is switched off.
            if( !this.UpdateOwnerNameIfRequired( ) )
            {
                this.checkEditBindToCustomerBRD.Checked = false;
                this.comboBoxOwnerName.EditValue = card.OwnerName;
            }

            this.UpdateVisibilityComboBoxOwnerNameButtons( );
        }

        /// <summary>
        /// Lists the non-deleted card types sorted by NameLocal, then selects the record's current
        /// type.
        /// </summary>
        private void FillComboType()
        {
            comboType.Properties.Items.Clear();
            var resDcs = EntityManager.INSTANCE.GetAllNotDeleted<DiscountCardType>()
                .OrderBy(dct => dct.NameLocal)
                .ToList();
            comboType.Properties.Items.AddRange(resDcs);

            // A type that is missing from the non-deleted list, for example a deleted one, is
            // appended so that the card's existing type can still be shown and kept.
            if (cardRecord.CardType != null && !comboType.Properties.Items.Contains(cardRecord.CardType))
            {
                comboType.Properties.Items.Add(cardRecord.CardType);
            }

            comboType.SelectedItem = cardRecord.CardType;
        }

        public DiscountCard Card
        {
            get { return this.cardRecord.Card; }
        }

        private void buttonOK_Click( object sender, EventArgs e )
        {
            if( this.CheckData( ) )
            {
                // A customer picked from the list gives the owner name as name plus surname.
                // Otherwise the typed text is stored as the owner name.
                var selectedCustomer = comboBoxOwnerName.SelectedItem as ValueWithDescription<Customer>;
                this.cardRecord.OwnerName = selectedCustomer != null
                ? NameSurnameFormatHelper.NameWithSurname(selectedCustomer.Value.Name, selectedCustomer.Value.Surname)
                : this.comboBoxOwnerName.Text;

                this.cardRecord.Number = this.buttonEditCardNum.Text.Trim( );
                this.cardRecord.CardType = (DiscountCardType)this.comboType.SelectedItem;
                // Becomes null whenever the edit value is not a ClientPriceCategory, so in that
                // case the card has no price category.
                this.cardRecord.PriceCategory = this.completionPriceCategory.EditValue as ClientPriceCategory;

                this.DialogResult = DialogResult.OK;
                this.Close( );
            }
        }

        private void buttonEditCardNum_EditValueChanged( object sender, EventArgs e )
        {
            // Only the number's own error is cleared here. Other errors stay until the next
            // CheckData call.
            this.errorProvider.SetError( this.buttonEditCardNum, String.Empty );

            // A group number cannot be bound to a single customer, so the checkbox is disabled and
            // unchecked before the buttons and the owner are refreshed.
            bool cardIsGroup = DiscountCardSearcher.IsCardGroup( this.buttonEditCardNum.Text );
            this.checkEditBindToCustomerBRD.Enabled = !cardIsGroup;
            if( cardIsGroup )
            {
                this.checkEditBindToCustomerBRD.Checked = false;
            }

            this.UpdateVisibilityComboBoxOwnerNameButtons( );
            this.UpdateOwnerNameIfRequired( );
        }

        private void comboType_EditValueChanged( object sender, EventArgs e )
        {
            this.errorProvider.SetError( this.comboType, String.Empty );
        }

        private void buttonEditCardNum_ButtonClick( object sender, ButtonPressedEventArgs e )
        {
            // Shown modally over the main form. Only an OK result copies the read number into the
            // field.
            var dialog = new UI.Common.CardProcessing.CardSlideDialog();
            var result = dialog.ShowDialog(MainFormInstance.MainForm);

            if (result == DialogResult.OK)
            {
                this.buttonEditCardNum.Text = dialog.cardNum;
            }
        }

        private void completionPriceCategory_EditValueChanged(object sender, EventArgs e)
        {
            // A price category and a card type exclude each other: once a category is chosen, the
            // type is cleared and locked. For example, choosing any category leaves comboType
            // empty and disabled, and CheckData then skips the type check.
            bool isNotPriceCategory = (this.completionPriceCategory.EditValue == null);
            this.comboType.Enabled = isNotPriceCategory;
            if (!isNotPriceCategory)
            {
                this.comboType.SelectedItem = null;
            }
        }

        private string GetCustomerInfo([NotNull] Customer customer)
        {
            if (customer == null) throw new ArgumentNullException("customer");

            // The resource format receives name, surname, the main or first phone, and the card
            // number, with "-" standing in for a missing phone or card number.
            return string.Format(Properties.Resources.CustomerInfo, customer.Name, customer.Surname,
                customer.MainOrFirstPhone != null ? customer.MainOrFirstPhone.ToString() : "-", customer.CardNumber ?? "-");
        }

        /// <summary>
        /// Checks data of whole dialog window. 
        /// </summary>
        private bool CheckData()
        {
            // Errors from an earlier attempt are cleared first, so that the final HasErrors check
            // reflects only this pass.
            errorProvider.ClearErrors();

            var cardType = (DiscountCardType)this.comboType.SelectedItem;

            // Checks run in order and stop at the first failure: empty number, number used by
            // another card, missing type, then customer binding. IsNullOrEmpty lets a number of
            // spaces pass this first check.
            if( IsEmptyCardNumber( this.buttonEditCardNum.Text ) )
            {
                this.errorProvider.SetError( this.buttonEditCardNum, Properties.Resources.CardNumberIsEmptyError );
                this.buttonEditCardNum.Focus( );
                return false;
            }
            else if( ExistCardNumber( this.buttonEditCardNum.Text, this.cardRecord.Id ) )
            {
                this.errorProvider.SetError( this.buttonEditCardNum, Properties.Resources.CardNumberExistError );
                this.buttonEditCardNum.Focus( );
                return false;
            }

            // A card type is required only when no price category is selected.
            if (this.completionPriceCategory.EditValue == null && !this.CheckCardType(cardType))
            {
                return false;
            }

            if( !CheckCustomerCard( ) )
            {
                return false;
            }

            return !this.errorProvider.HasErrors;
        }

        private bool CheckCardType( DiscountCardType cardType )
        {
            if( IsDiscountCardType( cardType ) )
            {
                return true;
            }

            this.errorProvider.SetError( this.comboType, Properties.Resources.CardTypeIsEmptyError );
            return false;
        }

        /// <summary>
        /// Returns true when the number and the customer binding agree, possibly after
        /// user-confirmed changes to the data. Group numbers always pass.
        /// </summary>
        private bool CheckCustomerCard()
        {
            if( DiscountCardSearcher.IsCardGroup(buttonEditCardNum.Text) )
            {
                return true;
            }

            if( checkEditBindToCustomerBRD.Checked )
            {
                // With binding on, a customer must be selected from the list, not merely typed as
                // text.
                var selectedCustomerWithDescription = comboBoxOwnerName.EditValue as ValueWithDescription<Customer>;
                if( selectedCustomerWithDescription == null )
                {
                    errorProvider.SetError(comboBoxOwnerName, Properties.Resources.OwnerNameIsEmptyInfo);
                    comboBoxOwnerName.Focus();
                    return false;
                }

                var selectedCustomer = selectedCustomerWithDescription.Value;
                // The customer already holds exactly this number, so nothing needs to change.
                if( selectedCustomer.CardNumber == buttonEditCardNum.Text )
                {
                    return true;
                }

                // Looks for another non-deleted card, not the one being edited, whose Track
                // resolves to the selected customer. That card would conflict once the customer
                // takes the new number.
                var duplicateNumberCustomerDiscountCardToDelete = EntityManager.INSTANCE.GetAllNotDeleted<DiscountCard>()
                    .Except(Card.AsSequence())
                    .Select(card => new {card, customer = GetCustomerByCardNumber(card.Track)})
                    .Where(c => c.customer != null && c.customer.Id == selectedCustomer.Id)
                    .Select(c => c.card)
                    .FirstOrDefault();

                if( duplicateNumberCustomerDiscountCardToDelete != null )
                {
                    // Declining the deletion aborts validation, and the dialog stays open.
                    if( GuiUtil.ShowOkCancelMessageBox( this, String.Format( 
                        Properties.Resources.DeleteDuplicateDiscountCardConfirmation,
                        duplicateNumberCustomerDiscountCardToDelete.Track, selectedCustomer.Name, buttonEditCardNum.Text ) )
                        == DialogResult.OK )
                    {
                        new AsyncCallHelper(this).Call(
                            Data.ServiceClientFactory.UsersService.DeleteDiscountCard(
                                duplicateNumberCustomerDiscountCardToDelete));
                    }
                    else
                    {
                        return false;
                    }
                }

                // A customer without a card number gets the new one silently. Otherwise the user
                // must confirm replacing the old number, and a cancel falls through to return
                // false.
                if( string.IsNullOrWhiteSpace( selectedCustomer.CardNumber ) || 
                    GuiUtil.ShowOkCancelMessageBox( this, String.Format( 
                    Properties.Resources.ReplaceCustomerCardNumberConfirmation, selectedCustomer.Name,
                    selectedCustomer.CardNumber, buttonEditCardNum.Text ) ) == DialogResult.OK  )
                {
                    selectedCustomer.CardNumber = buttonEditCardNum.Text;
                    BrdCustomersRepository.Instance.Save( selectedCustomer );
                    return true;
                }
            }
            else
            {
                // With binding off, a customer whose card number matches this one must be
                // unlinked, or validation fails.
                var customerWithExist = GetCustomerByCardNumber( buttonEditCardNum.Text );
                if (customerWithExist == null)
                {
                    return true;
                }
                if( GuiUtil.ShowOkCancelMessageBox( this, string.Format( 
                    Properties.Resources.CanUnlinkCustomerConfirmation, customerWithExist.Name ) )
                    == DialogResult.OK )
                {
                    // Clearing CardNumber and saving detaches the customer, so
                    // GetCustomerByCardNumber will no longer find the customer for this number.
                    customerWithExist.CardNumber = string.Empty;
                    BrdCustomersRepository.Instance.Save( customerWithExist );
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks that discount card number is empty or no.
        /// </summary>
        /// <param name="cardNumber">Discount card number.</param>
        private static bool IsEmptyCardNumber( string cardNumber )
        {
            // A null or zero-length number counts as empty. Whitespace does not.
            return string.IsNullOrEmpty( cardNumber );
        }

        /// <summary>
        /// Checks that discount card type is correct or no.
        /// </summary>
        /// <param name="cardType">Discount card type.</param>
        private static bool IsDiscountCardType( object cardType )
        {
            // Null, or any other type, fails the check.
            return cardType is DiscountCardType;
        }

        /// <summary>
        /// Checks that discount card number exists or no.
        /// </summary>
        /// <param name="cardNum">Discount card number.</param>
        /// <param name="cardId">Id of discount card.</param>
        private static bool ExistCardNumber( string cardNum, Guid cardId )
        {
            // The edited card's own Id is excluded, so saving an existing card with its number
            // unchanged is not reported as a duplicate.
            return EntityManager.INSTANCE.GetAllNotDeleted<DiscountCard>( card => card.Id != cardId && card.Track == cardNum ).Any();
        }

        /// <summary>
        /// Returns true only when the owner combo was set to a customer matching the current
        /// number.
        /// </summary>
        private bool UpdateOwnerNameIfRequired()
        {
            if( DiscountCardSearcher.IsCardGroup( buttonEditCardNum.Text ) )
            {
                return false;
            }

            var bonusHolder = GetCustomerByCardNumber(buttonEditCardNum.Text);
            if( bonusHolder == null )
            {
                return false;
            }

            // A new wrapper is built from the found customer, using the same description text as
            // the list items.
            comboBoxOwnerName.EditValue = new ValueWithDescription<Customer>(GetCustomerInfo(bonusHolder), bonusHolder);
            comboBoxOwnerName.Update(); // Приходится так, так как иначе значения в dropdown-е - старые, а новое значение не видно
            return true;
        }

        [CanBeNull]
        private static Customer GetCustomerByCardNumber([CanBeNull]string cardTemplate)
        {
            // Blank templates return null. Otherwise, deleted customers and customers without a
            // card number are skipped, and the first customer whose number equals the template, or
            // matches it through DiscountCardSearcher.IsMatch, is returned.
            return string.IsNullOrWhiteSpace(cardTemplate) ? null :
                BrdCustomersRepository.Instance.Data.Values.Where(c => !c.Deleted && !string.IsNullOrWhiteSpace(c.CardNumber))
                    .FirstOrDefault(c => cardTemplate.Equals(c.CardNumber) || DiscountCardSearcher.IsMatch(cardTemplate, c.CardNumber));
        }

        private void comboBoxOwnerName_ButtonClick( object sender, ButtonPressedEventArgs e )
        {
            Customer customer;
            // Ellipsis edits the selected customer, Plus creates a customer named after the typed
            // text, and any other button does nothing.
            switch( e.Button.Kind )
            {
                case ButtonPredefines.Ellipsis:
                    var selectedCustomer = (ValueWithDescription<Customer>)comboBoxOwnerName.SelectedItem;
                    if( !EditCustomer(selectedCustomer.Value) )
                    {
                        return;
                    }
                    // The list is rebuilt so that it reflects the edited customer's new details.
                    UpdateComboBoxOwnerNameItems();
                    customer = selectedCustomer.Value;
                    break;
                case ButtonPredefines.Plus:
                    var newCustomer = MakeNewCustomer(comboBoxOwnerName.Text);
                    // A null result means no customer was created, so the selection is left
                    // unchanged.
                    if( newCustomer == null )
                    {
                        return;
                    }
                    UpdateComboBoxOwnerNameItems();
                    customer = newCustomer;
                    break;

                default:
                    return;
            }

            comboBoxOwnerName.SelectedItem = null; // Это нужно, чтобы принудительно обновить отображаемое значение
            // Wraps the edited or created customer again so that its description text is current.
            comboBoxOwnerName.SelectedItem = new ValueWithDescription<Customer>(GetCustomerInfo(customer), customer);
        }

        private static Customer MakeNewCustomer(string ownerName)
        {
            var controller = new BrdCustomersController( BrdCustomersRepository.Instance, StreetsRepository.Instance );
            // Returns the created customer, or null, which comboBoxOwnerName_ButtonClick treats as
            // no change.
            return controller.AddCustomer( ownerName );
        }

        private static bool EditCustomer(Customer customer)
        {
            var controller = new BrdCustomersController(BrdCustomersRepository.Instance, StreetsRepository.Instance);
            // A false result makes the caller skip refreshing the list and the selection.
            return controller.EditRecord(customer.Id);
        }

        private void comboBoxOwnerName_EditValueChanged( object sender, EventArgs e )
        {
            UpdateVisibilityComboBoxOwnerNameButtons();
        }

        private void UpdateComboBoxOwnerNameItems()
        {
            // Refreshes the repository before reading it, so the list includes customers added or
            // changed elsewhere.
            BrdCustomersRepository.Instance.Update(false);
            var items = BrdCustomersRepository.Instance.Data.Values.Where(c => !c.Deleted)
                .Select(c => new ValueWithDescription<Customer>(GetCustomerInfo(c), c)).ToList();
            // Old items are removed before adding, so repeated calls do not duplicate entries.
            // Each call creates new wrapper objects.
            comboBoxOwnerName.Properties.Items.Clear();
            comboBoxOwnerName.Properties.Items.AddRange(items);
        }

        private void UpdateVisibilityComboBoxOwnerNameButtons()
        {
            // Опредляем, нужно ли показывать кнопки:
            bool customerShow = checkEditBindToCustomerBRD.Checked;
            // True only when the selected item wraps a customer that is still present and not
            // deleted in the repository. Typed free text leaves it false.
            bool needDeleteButton = false;
            if( customerShow )
            {
                var selectedCustomerWithDescription = comboBoxOwnerName.SelectedItem as ValueWithDescription<Customer>;
                needDeleteButton = ( selectedCustomerWithDescription != null && BrdCustomersRepository.Instance.Data.
                    Values.Any(c => !c.Deleted && c.Equals(selectedCustomerWithDescription.Value)));
            }

            // Button 0 follows the binding checkbox. Buttons 1 and 2 are never visible together.
            // For example, with binding on and a live customer selected, buttons 0 and 2 show;
            // with binding on and only typed text, buttons 0 and 1 show.
            comboBoxOwnerName.Properties.Buttons[0].Visible = customerShow;
            comboBoxOwnerName.Properties.Buttons[1].Visible = customerShow && !needDeleteButton;
            comboBoxOwnerName.Properties.Buttons[2].Visible = customerShow && needDeleteButton;
        }

        private void checkEditBindToCustomerBRD_CheckedChanged( object sender, EventArgs e )
        {
            // Turning binding on or off changes which owner buttons are visible.
            this.UpdateVisibilityComboBoxOwnerNameButtons();
        }
    }
}
