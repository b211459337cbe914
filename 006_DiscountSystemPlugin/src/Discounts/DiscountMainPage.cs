/*
 * Runs the first page of a wizard that creates or edits a discount type: its name, short name,
 * kind, confirmation flag, optional time schedule and, for the "DiscountCard" kind only, a minimum
 * order sum. OnActivate fills the controls from the shared discountTypeWrp. Every edit calls
 * ValidateData, which turns the wizard's Next button on or off. When Next is pressed, BeforeNext
 * checks the schedule and then ApplySettings writes the controls back into discountTypeWrp.
 * ApplySettings also replaces the extra wizard pages that the chosen discount kind supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Container;
using static Brarovo.Plugin.DiscountSystem.DiscountManagmentEngine;
using Brarovo.Framework.Common;

namespace Brarovo.Plugin.DiscountSystem
{
	public sealed class DiscountMainPage : UI.Common.Controls.WizardControl.WizardPage
	{
		/// <summary>
		/// Pages this page has added to the wizard, so the next ApplySettings can remove them
		/// before adding the pages of the kind now chosen.
		/// </summary>
		private readonly List<UI.Common.Controls.WizardControl.WizardPage> savedPageList = new List<UI.Common.Controls.WizardControl.WizardPage>();

		private readonly DiscountTypeWrp discountTypeWrp;
		private readonly bool isNewDiscountType;

		/// <summary>
		/// discountTypeWrp is shared with the other wizard pages and is written to in place;
		/// isNewDiscountType picks between the create flow and the edit flow.
		/// </summary>
		public DiscountMainPage(DiscountTypeWrp discountTypeWrp, bool isNewDiscountType)
		{
			InitializeComponent();
			InitializeNotLocalizableControls();

			this.discountTypeWrp = discountTypeWrp;
			this.isNewDiscountType = isNewDiscountType;
		}

		/// <summary>
		/// Инициализирует контролы, с которыми необходимо работать не в конструкторе формы.
		/// </summary>
		private void InitializeNotLocalizableControls()
		{
			// Shows the explanation as an information icon next to the radio group, not as a
			// validation error, because the error type is set to Information just below.
			infoProvider.SetError(radioGroupMatchPeriodForEachDish, Properties.Resources.DiscountMainPageInfoMatchPeriodForEachDishMessage);
			infoProvider.SetErrorType(radioGroupMatchPeriodForEachDish, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information);
		}

		public override bool BeforeNext()
		{
			// The schedule is checked only while it is enabled; returning false keeps the wizard
			// on this page and leaves discountTypeWrp unchanged.
			if (periodsSchedule.Enabled && !periodsSchedule.CheckConsistencyAndShowErrorMessage(Properties.Resources.DiscountPeriodSchedule))
			{
				return false;
			}

			ApplySettings();
			return base.BeforeNext();
		}

		public override void OnActivate(bool byNextButton)
		{
			// When editing, the list is rebuilt on every activation. When creating, it is filled
			// only once, so going Back keeps the user's choice.
			bool fillTypes = !isNewDiscountType || listBoxTypes.Items.Count == 0;

			if (!isNewDiscountType)
			{
				listBoxTypes.Items.Clear();
			}

			foreach (var discountType in DiscountTypeFactory.StoredTypes)
			{
				// An existing discount type narrows the list to its own kind, so the kind cannot
				// be changed while editing; with no type yet, every stored kind is listed.
				if (fillTypes && (discountTypeWrp.DiscountType == null || discountTypeWrp.DiscountType.TypeName == discountType.TypeName))
				{
					listBoxTypes.Items.Add(new NamedValue(discountType.FriendlyName, discountType));
				}
			}

			// In the create flow the "DiscountCard" entry is preselected, if it is in the list.
			if (isNewDiscountType)
			{
				foreach (NamedValue value in listBoxTypes.Items)
				{
					DiscountTypeFactory defaultDiscountType = value.Value as DiscountTypeFactory;

					if (defaultDiscountType != null && defaultDiscountType.TypeName == "DiscountCard")
					{
						listBoxTypes.SelectedItem = value;
						break;
					}
				}
			}

			if (byNextButton && discountTypeWrp.DiscountType != null)
			{
				brarovoTextName.Text = discountTypeWrp.DiscountType.Name;
				brarovoTextName.SelectAll();
				brarovoTextName.Focus();

				brarovoTextShortName.Text = discountTypeWrp.DiscountType.ShortName;

				foreach (NamedValue value in listBoxTypes.Items)
				{
					if (((DiscountTypeFactory)value.Value).TypeName == discountTypeWrp.DiscountType.TypeName)
					{
						listBoxTypes.SelectedItem = value;
						break;
					}
				}

				checkIsConfReq.Checked = discountTypeWrp.DiscountType.IsConformationRequired;
				checkOnlyInPeriod.Checked = discountTypeWrp.DiscountType.ApplyOnlyInPeriod;
				radioGroupMatchPeriodForEachDish.EditValue = discountTypeWrp.DiscountType.MatchPeriodForEachDish;

				if (discountTypeWrp.DiscountType.DiscountPeriod != null)
				{
					var script = discountTypeWrp.DiscountType.DiscountPeriod;
					// A stored end time of zero is read as the end of the day, e.g. 22:00–00:00
					// loads into the schedule as 22:00–24:00.
					var intervals = script.Intervals
						.Select(nativeInterval => new { nativeInterval, beginTime = nativeInterval.Key.From })
						.Select(e => new { e, endTime = e.nativeInterval.Key.To == TimeSpan.Zero ? TimeSpan.FromDays(1) : e.nativeInterval.Key.To })
						.Select(e => Tuples.Pair(new Interval<TimeSpan>(e.e.beginTime, e.endTime), e.e.nativeInterval.Value));

					periodsSchedule.LoadData(intervals);
				}

				var discountCardType = discountTypeWrp.DiscountType as DiscountCardTypeNative;

				if (discountCardType != null)
				{
					// Checking or unchecking the box also enables or disables the sum editor, so
					// the sum can be edited only when a minimum is set.
					txtMinOrderSum.Enabled = chkMinOrderSum.Checked = discountCardType.MinOrderSum.HasValue;
					txtMinOrderSum.EditValue = discountCardType.MinOrderSum;
				}

				chkMinOrderSum.Enabled = discountCardType != null;
			}

			ValidateData();
		}

		private void ValidateData()
		{
			// The checks run in sequence and each failure overwrites mess, so only the last
			// failing check's message is shown. If both the name and the short name are empty, the
			// name message wins.
			bool valid = true;
			string mess = "";

			// Период скидки
			if (checkOnlyInPeriod.Checked && periodsSchedule.Records.Count == 0)
			{
				valid = false;
				mess = Properties.Resources.DiscountValidationErrorPeriodIsNotSpecified;
			}

			// Режим отработки периода скидки
			if (checkOnlyInPeriod.Checked && radioGroupMatchPeriodForEachDish.EditValue == null)
			{
				valid = false;
				mess = Properties.Resources.DiscountValidationErrorPeriodMatchingIsNotSpecified;
			}

			// Короткое имя
			if (brarovoTextShortName.Text.Trim() == "")
			{
				valid = false;
				mess = Properties.Resources.DiscountValidationErrorNameInPrechequeIsNotSpecified;
			}

			// Тип скидки
			if (listBoxTypes.SelectedItem == null)
			{
				valid = false;
				mess = Properties.Resources.DiscountValidationErrorTypeIsNotSpecified;
			}

			// Имя
			if (brarovoTextName.Text.Trim() == "")
			{
				valid = false;
				mess = Properties.Resources.DiscountValidationErrorNameIsNotSpecified;
			}

			labelValidateInfo.Text = mess;

			// The wizard cannot move forward until every check passes.
			Wizard.buttonNext.Enabled = valid;
		}

		private void ApplySettings()
		{
			// Assumes a kind is selected, which ValidateData requires before Next is enabled.
			DiscountTypeFactory factory = ((DiscountTypeFactory)((NamedValue)listBoxTypes.SelectedItem).Value);

			if (isNewDiscountType)
			{
				// In the create flow each press of Next builds a fresh discount type from the
				// factory, replacing the one built on any earlier pass.
				var discountType = factory.CreateDiscountType();
				discountType.Name = factory.FriendlyName;
				discountTypeWrp.DiscountType = discountType;
			}

			// Removing the previously added pages first stops them from piling up when the user
			// goes Back, changes the kind and presses Next again.
			foreach (var savedPage in savedPageList)
			{
				Wizard.RemovePage(savedPage);
			}
			savedPageList.Clear();

			var specialPages = factory.GetSpecialWizardPages(discountTypeWrp);

			foreach (var specialPage in specialPages)
			{
				Wizard.AddPage(specialPage);
				savedPageList.Add(specialPage);
			}

			discountTypeWrp.DiscountType.Name = brarovoTextName.Text.Trim();
			discountTypeWrp.DiscountType.ShortName = brarovoTextShortName.Text.Trim();
			discountTypeWrp.DiscountType.IsConformationRequired = checkIsConfReq.Checked;
			discountTypeWrp.DiscountType.ApplyOnlyInPeriod = checkOnlyInPeriod.Checked;
			// An unselected radio group (null) is stored as false.
			discountTypeWrp.DiscountType.MatchPeriodForEachDish = (bool?)radioGroupMatchPeriodForEachDish.EditValue == true;
			discountTypeWrp.DiscountType.DiscountPeriod = LoadOutDiscountPeriodBySchedule();

			var discountCardType = discountTypeWrp.DiscountType as DiscountCardTypeNative;
			if (discountCardType != null)
			{
				// An unchecked box clears the minimum to null, whatever value is still in the
				// editor.
				discountCardType.MinOrderSum = chkMinOrderSum.Checked ? (decimal?)txtMinOrderSum.EditValue : null;
			}
		}

		private void brarovoTextName_EditValueChanged(object sender, EventArgs e)
		{
			ValidateData();
		}

		private void checkOnlyInPeriod_CheckedChanged(object sender, EventArgs e)
		{
			bool enabled = checkOnlyInPeriod.Checked;

			periodsSchedule.Enabled = enabled;
			radioGroupMatchPeriodForEachDish.Enabled = enabled;

			buttonAddDiscountPeriod.Enabled = enabled;
			buttonDeleteDiscountPeriod.Enabled = enabled;

			ValidateData();
		}

		private void radioGroupMatchPeriodForEachDish_EditValueChanged(object sender, EventArgs e)
		{
			ValidateData();
		}

		private DiscountPeriodNative LoadOutDiscountPeriodBySchedule()
		{
			// Returns null only when there are no records and no stored period. An existing period
			// with no records is kept, but its intervals are set to an empty dictionary.
			if (periodsSchedule.Records.Count == 0 && discountTypeWrp.DiscountType.DiscountPeriod == null)
			{
				return null;
			}

			// ToDictionary throws if two records produce equal interval keys.
			var intervals = periodsSchedule.Records
				.ToDictionary(
					interval => new DateIntervalNative(interval.StartTime, interval.LegacyEndTime),
					interval => interval.SelectedDays.ToList());

			if (discountTypeWrp.DiscountType.DiscountPeriod == null)
			{
				// A new period is named after the count of existing periods plus one, e.g. three
				// existing periods give index 4.
				var index = DiscountManager.GetDiscountPeriodList().Count + 1;
				discountTypeWrp.DiscountType.DiscountPeriod = new DiscountPeriodNative(
					Guid.NewGuid(), string.Format(Properties.Resources.DiscountPeriodNameFormat, index), intervals);
			}

			// An existing period keeps its identity; only its intervals are replaced.
			discountTypeWrp.DiscountType.DiscountPeriod.Intervals = intervals;

			return discountTypeWrp.DiscountType.DiscountPeriod;
		}

		private void buttonAddDiscountPeriod_Click(object sender, EventArgs e)
		{
			periodsSchedule.Add();
			ValidateData();
		}

		private void buttonDeleteDiscountPeriod_Click(object sender, EventArgs e)
		{
			periodsSchedule.Delete();
			ValidateData();
		}

		private void chkMinOrderSum_CheckedChanged(object sender, EventArgs e)
		{
			txtMinOrderSum.Enabled = chkMinOrderSum.Checked;
		}

		/// <summary>
		/// Any kind other than "DiscountCard" disables the panel and unchecks the box. Through
		/// chkMinOrderSum_CheckedChanged this also disables the sum editor, so ApplySettings stores
		/// no minimum.
		/// </summary>
		private void listBoxTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			var item = (NamedValue)listBoxTypes.SelectedItem;
			if (item == null)
			{
				return;
			}
			var factory = (DiscountTypeFactory)item.Value;
			bool canSetMinOrderSum = factory.TypeName == "DiscountCard";
			pnlMinOrderSum.Enabled = canSetMinOrderSum;
			if (!canSetMinOrderSum)
			{
				chkMinOrderSum.Checked = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the tooltip controller and the info provider, which are created with
			// it in InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private Framework.UI.Common.BrarovoTextEdit brarovoTextName;
		private DevExpress.XtraEditors.LabelControl labelName;
		private Framework.UI.Common.BrarovoTextEdit brarovoTextShortName;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.CheckEdit checkIsConfReq;
		private DevExpress.XtraEditors.GroupControl groupRestriction;
		private DevExpress.XtraEditors.CheckEdit checkOnlyInPeriod;
		private DevExpress.XtraEditors.LabelControl labelValidateInfo;
		private DevExpress.XtraEditors.RadioGroup radioGroupMatchPeriodForEachDish;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider infoProvider;
		private DevExpress.Utils.ToolTipController toolTipController;
		private DevExpress.XtraEditors.ListBoxControl listBoxTypes;
		private DevExpress.XtraEditors.LabelControl labelType;
		private UI.Common.Controls.PeriodsScheduleCtrl periodsSchedule;
		private DevExpress.XtraEditors.SimpleButton buttonDeleteDiscountPeriod;
		private DevExpress.XtraEditors.SimpleButton buttonAddDiscountPeriod;
		private DevExpress.XtraEditors.PanelControl schedulePanelControl;
		private DevExpress.XtraEditors.PanelControl matchPeriodPanelControl;
		private DevExpress.XtraEditors.PanelControl pnlMinOrderSum;
		private DevExpress.XtraEditors.CheckEdit chkMinOrderSum;
		private Brarovo.Framework.UI.Common.BrarovoTextEdit txtMinOrderSum;

		/// <summary>
		/// Both name editors are wired to brarovoTextName_EditValueChanged, so changing either one
		/// revalidates the page.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscountMainPage));
			this.labelName = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.checkIsConfReq = new DevExpress.XtraEditors.CheckEdit();
			this.groupRestriction = new DevExpress.XtraEditors.GroupControl();
			this.buttonDeleteDiscountPeriod = new DevExpress.XtraEditors.SimpleButton();
			this.buttonAddDiscountPeriod = new DevExpress.XtraEditors.SimpleButton();
			this.pnlMinOrderSum = new DevExpress.XtraEditors.PanelControl();
			this.txtMinOrderSum = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
			this.chkMinOrderSum = new DevExpress.XtraEditors.CheckEdit();
			this.periodsSchedule = new Brarovo.UI.Common.Controls.PeriodsScheduleCtrl();
			this.radioGroupMatchPeriodForEachDish = new DevExpress.XtraEditors.RadioGroup();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.checkOnlyInPeriod = new DevExpress.XtraEditors.CheckEdit();
			this.brarovoTextShortName = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
			this.brarovoTextName = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
			this.labelValidateInfo = new DevExpress.XtraEditors.LabelControl();
			this.infoProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.listBoxTypes = new DevExpress.XtraEditors.ListBoxControl();
			this.labelType = new DevExpress.XtraEditors.LabelControl();
			this.matchPeriodPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.schedulePanelControl = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.checkIsConfReq.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupRestriction)).BeginInit();
			this.groupRestriction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlMinOrderSum)).BeginInit();
			this.pnlMinOrderSum.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtMinOrderSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMinOrderSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMatchPeriodForEachDish.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkOnlyInPeriod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.brarovoTextShortName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.brarovoTextName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listBoxTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.matchPeriodPanelControl)).BeginInit();
			this.matchPeriodPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.schedulePanelControl)).BeginInit();
			this.schedulePanelControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelName
			// 
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// checkIsConfReq
			// 
			resources.ApplyResources(this.checkIsConfReq, "checkIsConfReq");
			this.checkIsConfReq.Name = "checkIsConfReq";
			this.checkIsConfReq.Properties.Caption = resources.GetString("checkIsConfReq.Properties.Caption");
			// 
			// groupRestriction
			// 
			resources.ApplyResources(this.groupRestriction, "groupRestriction");
			this.groupRestriction.Controls.Add(this.pnlMinOrderSum);
			this.groupRestriction.Controls.Add(this.schedulePanelControl);
			this.groupRestriction.Controls.Add(this.matchPeriodPanelControl);
			this.groupRestriction.Name = "groupRestriction";
			// 
			// buttonDeleteDiscountPeriod
			// 
			resources.ApplyResources(this.buttonDeleteDiscountPeriod, "buttonDeleteDiscountPeriod");
			this.buttonDeleteDiscountPeriod.Name = "buttonDeleteDiscountPeriod";
			this.buttonDeleteDiscountPeriod.Click += new System.EventHandler(this.buttonDeleteDiscountPeriod_Click);
			// 
			// pnlMinOrderSum
			// 
			resources.ApplyResources(this.pnlMinOrderSum, "pnlMinOrderSum");
			this.pnlMinOrderSum.Controls.Add(this.txtMinOrderSum);
			this.pnlMinOrderSum.Controls.Add(this.chkMinOrderSum);
			this.pnlMinOrderSum.Name = "pnlMinOrderSum";
			// 
			// txtMinOrderSum
			// 
			this.txtMinOrderSum.AllowNegativNumber = false;
			this.txtMinOrderSum.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			resources.ApplyResources(this.txtMinOrderSum, "txtMinOrderSum");
			this.txtMinOrderSum.DataType = Brarovo.Framework.UI.Common.DataType.Decimal;
			this.txtMinOrderSum.MaxDecimalValue = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			this.txtMinOrderSum.MinDecimalValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.txtMinOrderSum.Name = "txtMinOrderSum";
			this.txtMinOrderSum.Properties.AllowNegativNumber = false;
			this.txtMinOrderSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.txtMinOrderSum.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtMinOrderSum.Properties.Appearance.BackColor")));
			this.txtMinOrderSum.Properties.Appearance.Options.UseBackColor = true;
			this.txtMinOrderSum.Properties.Appearance.Options.UseFont = true;
			this.txtMinOrderSum.Properties.ClearValueOnProprtiesChange = false;
			this.txtMinOrderSum.Properties.DataType = Brarovo.Framework.UI.Common.DataType.Decimal;
			this.txtMinOrderSum.Properties.DisplayFormat.FormatString = "n2";
			this.txtMinOrderSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtMinOrderSum.Properties.EditFormat.FormatString = "n2";
			this.txtMinOrderSum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtMinOrderSum.Properties.ErrorCaption = resources.GetString("txtMinOrderSum.Properties.ErrorCaption");
			this.txtMinOrderSum.Properties.ErrorMessage = resources.GetString("txtMinOrderSum.Properties.ErrorMessage");
			this.txtMinOrderSum.Properties.Mask.EditMask = resources.GetString("txtMinOrderSum.Properties.Mask.EditMask");
			this.txtMinOrderSum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtMinOrderSum.Properties.Mask.MaskType")));
			this.txtMinOrderSum.Properties.MaxDecimalValue = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			this.txtMinOrderSum.Properties.MaxLength = 100;
			this.txtMinOrderSum.Properties.MinDecimalValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.txtMinOrderSum.Properties.SelectAllOnEnter = true;
			this.txtMinOrderSum.SelectAllOnEnter = true;
			// 
			// chkMinOrderSum
			// 
			resources.ApplyResources(this.chkMinOrderSum, "chkMinOrderSum");
			this.chkMinOrderSum.Name = "chkMinOrderSum";
			this.chkMinOrderSum.Properties.Caption = resources.GetString("chkMinOrderSum.Properties.Caption");
			this.chkMinOrderSum.CheckedChanged += new System.EventHandler(this.chkMinOrderSum_CheckedChanged);
			// 
			// buttonAddDiscountPeriod
			// 
			resources.ApplyResources(this.buttonAddDiscountPeriod, "buttonAddDiscountPeriod");
			this.buttonAddDiscountPeriod.Name = "buttonAddDiscountPeriod";
			this.buttonAddDiscountPeriod.Click += new System.EventHandler(this.buttonAddDiscountPeriod_Click);
			// 
			// periodsSchedule
			// 
			resources.ApplyResources(this.periodsSchedule, "periodsSchedule");
			this.periodsSchedule.Name = "periodsSchedule";
			this.periodsSchedule.TreatNoRecordsAsError = true;
			// 
			// radioGroupMatchPeriodForEachDish
			// 
			resources.ApplyResources(this.radioGroupMatchPeriodForEachDish, "radioGroupMatchPeriodForEachDish");
			this.radioGroupMatchPeriodForEachDish.Name = "radioGroupMatchPeriodForEachDish";
			this.radioGroupMatchPeriodForEachDish.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupMatchPeriodForEachDish.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMatchPeriodForEachDish.Properties.Items"), resources.GetString("radioGroupMatchPeriodForEachDish.Properties.Items1")),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMatchPeriodForEachDish.Properties.Items2"), resources.GetString("radioGroupMatchPeriodForEachDish.Properties.Items3"))});
			this.radioGroupMatchPeriodForEachDish.ToolTipController = this.toolTipController;
			this.radioGroupMatchPeriodForEachDish.EditValueChanged += new System.EventHandler(this.radioGroupMatchPeriodForEachDish_EditValueChanged);
			// 
			// toolTipController
			// 
			this.toolTipController.AutoPopDelay = 60000;
			// 
			// checkOnlyInPeriod
			// 
			resources.ApplyResources(this.checkOnlyInPeriod, "checkOnlyInPeriod");
			this.checkOnlyInPeriod.Name = "checkOnlyInPeriod";
			this.checkOnlyInPeriod.Properties.Caption = resources.GetString("checkOnlyInPeriod.Properties.Caption");
			this.checkOnlyInPeriod.CheckedChanged += new System.EventHandler(this.checkOnlyInPeriod_CheckedChanged);
			// 
			// brarovoTextShortName
			// 
			this.brarovoTextShortName.AllowNegativNumber = true;
			this.brarovoTextShortName.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			resources.ApplyResources(this.brarovoTextShortName, "brarovoTextShortName");
			this.brarovoTextShortName.DataType = Brarovo.Framework.UI.Common.DataType.String;
			this.brarovoTextShortName.MaxDecimalValue = new decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.brarovoTextShortName.MinDecimalValue = new decimal(new int[] {
			100000000,
			0,
			0,
			-2147483648});
			this.brarovoTextShortName.Name = "brarovoTextShortName";
			this.brarovoTextShortName.Properties.AllowNegativNumber = true;
			this.brarovoTextShortName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.brarovoTextShortName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoTextShortName.Properties.Appearance.BackColor")));
			this.brarovoTextShortName.Properties.Appearance.Options.UseBackColor = true;
			this.brarovoTextShortName.Properties.ClearValueOnProprtiesChange = false;
			this.brarovoTextShortName.Properties.DataType = Brarovo.Framework.UI.Common.DataType.String;
			this.brarovoTextShortName.Properties.ErrorCaption = resources.GetString("brarovoTextShortName.Properties.ErrorCaption");
			this.brarovoTextShortName.Properties.ErrorMessage = resources.GetString("brarovoTextShortName.Properties.ErrorMessage");
			this.brarovoTextShortName.Properties.MaxDecimalValue = new decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.brarovoTextShortName.Properties.MaxLength = 40;
			this.brarovoTextShortName.Properties.MinDecimalValue = new decimal(new int[] {
			100000000,
			0,
			0,
			-2147483648});
			this.brarovoTextShortName.Properties.SelectAllOnEnter = true;
			this.brarovoTextShortName.SelectAllOnEnter = true;
			this.brarovoTextShortName.EditValueChanged += new System.EventHandler(this.brarovoTextName_EditValueChanged);
			// 
			// brarovoTextName
			// 
			this.brarovoTextName.AllowNegativNumber = true;
			this.brarovoTextName.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			resources.ApplyResources(this.brarovoTextName, "brarovoTextName");
			this.brarovoTextName.DataType = Brarovo.Framework.UI.Common.DataType.String;
			this.brarovoTextName.MaxDecimalValue = new decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.brarovoTextName.MinDecimalValue = new decimal(new int[] {
			100000000,
			0,
			0,
			-2147483648});
			this.brarovoTextName.Name = "brarovoTextName";
			this.brarovoTextName.Properties.AllowNegativNumber = true;
			this.brarovoTextName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.brarovoTextName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoTextName.Properties.Appearance.BackColor")));
			this.brarovoTextName.Properties.Appearance.Options.UseBackColor = true;
			this.brarovoTextName.Properties.ClearValueOnProprtiesChange = false;
			this.brarovoTextName.Properties.DataType = Brarovo.Framework.UI.Common.DataType.String;
			this.brarovoTextName.Properties.ErrorCaption = resources.GetString("brarovoTextName.Properties.ErrorCaption");
			this.brarovoTextName.Properties.ErrorMessage = resources.GetString("brarovoTextName.Properties.ErrorMessage");
			this.brarovoTextName.Properties.MaxDecimalValue = new decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.brarovoTextName.Properties.MaxLength = 100;
			this.brarovoTextName.Properties.MinDecimalValue = new decimal(new int[] {
			100000000,
			0,
			0,
			-2147483648});
			this.brarovoTextName.Properties.SelectAllOnEnter = true;
			this.brarovoTextName.SelectAllOnEnter = true;
			this.brarovoTextName.EditValueChanged += new System.EventHandler(this.brarovoTextName_EditValueChanged);
			// 
			// labelValidateInfo
			// 
			resources.ApplyResources(this.labelValidateInfo, "labelValidateInfo");
			this.labelValidateInfo.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelValidateInfo.Appearance.ForeColor")));
			this.labelValidateInfo.Name = "labelValidateInfo";
			// 
			// infoProvider
			// 
			this.infoProvider.ContainerControl = this;
			// 
			// listBoxTypes
			// 
			resources.ApplyResources(this.listBoxTypes, "listBoxTypes");
			this.listBoxTypes.Name = "listBoxTypes";
			this.listBoxTypes.SelectedIndexChanged += new System.EventHandler(this.listBoxTypes_SelectedIndexChanged);
			// 
			// labelType
			// 
			resources.ApplyResources(this.labelType, "labelType");
			this.labelType.Name = "labelType";
			// 
			// matchPeriodPanelControl
			// 
			resources.ApplyResources(this.matchPeriodPanelControl, "matchPeriodPanelControl");
			this.matchPeriodPanelControl.Controls.Add(this.radioGroupMatchPeriodForEachDish);
			this.matchPeriodPanelControl.Controls.Add(this.checkOnlyInPeriod);
			this.matchPeriodPanelControl.Name = "matchPeriodPanelControl";
			// 
			// schedulePanelControl
			// 
			resources.ApplyResources(this.schedulePanelControl, "schedulePanelControl");
			this.schedulePanelControl.Controls.Add(this.periodsSchedule);
			this.schedulePanelControl.Controls.Add(this.buttonAddDiscountPeriod);
			this.schedulePanelControl.Controls.Add(this.buttonDeleteDiscountPeriod);
			this.schedulePanelControl.Name = "schedulePanelControl";
			// 
			// DiscountMainPage
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DiscountMainPage.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelValidateInfo);
			this.Controls.Add(this.groupRestriction);
			this.Controls.Add(this.listBoxTypes);
			this.Controls.Add(this.checkIsConfReq);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.brarovoTextShortName);
			this.Controls.Add(this.brarovoTextName);
			this.Name = "DiscountMainPage";
			((System.ComponentModel.ISupportInitialize)(this.checkIsConfReq.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupRestriction)).EndInit();
			this.groupRestriction.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlMinOrderSum)).EndInit();
			this.pnlMinOrderSum.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtMinOrderSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMinOrderSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMatchPeriodForEachDish.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkOnlyInPeriod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.brarovoTextShortName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.brarovoTextName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listBoxTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.matchPeriodPanelControl)).EndInit();
			this.matchPeriodPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.schedulePanelControl)).EndInit();
			this.schedulePanelControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
