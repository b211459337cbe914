/*
 * A banded grid view with optional sorting by clicking a band header, flags for copy, paste and
 * cut, and band captions that can be filled with a currency name. It also plugs in its own print
 * info class. It raises FocusedDataRecordChanged by passing the focused row and the last recorded
 * record to CheckChangeFocusedDataRecord. That call gets two callbacks: one raises the event and
 * one stores the new record. The constructor wires the handlers to the view's own events, so this
 * behaviour needs no setup by the caller.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard;

using DevExpress.Data;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Printing;

using Brarovo.Framework.Common;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public class BrarovoBandedGridView : BandedGridView
    {
        public BrarovoBandedGridView()
        {
            // подписались на собственные события для реализации сортировки
            MouseDown += BrarovoBandedGridView_MouseDown;
            // After each grouping, grouped columns are detached from their bands.
            EndGrouping += BrarovoBandedGridView_EndGrouping;
            FocusedRowChanged += BrarovoGridView_FocusedRowChanged;
            ColumnFilterChanged += BrarovoGridView_ColumnFilterChanged;
        }

        #region Properties

        #region SupportSorting
        /// <summary>
        /// Off by default. While false, the MouseDown handler returns at once and band clicks do
        /// not sort.
        /// </summary>
        private bool _supportSorting;

        /// <summary>
        /// Реализация окошка-сортировки в полосках (RMS-3994)
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue(false)]
        [Description("Разрешена сортировка")]
        public bool SupportSorting
        {
            get { return _supportSorting; }
            set { _supportSorting = value; }
        }
        #endregion

        #region AllowCopy
        private bool _allowCopy;

        /// <summary>
        /// Метод записи данных из таблицы в буфер обмена
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue(false)]
        [Description("Разрешена встроеннная операция Copy")]
        public bool AllowCopy
        {
            get {return _allowCopy;}
            set { _allowCopy = value; }
        }
        #endregion

        #region AllowPaste
        private bool _allowPaste;

        /// <summary>
        /// Запись данных из буфера обмена в таблицу
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue(false)]
        [Description("Разрешена встроеннная операция Paste")]
        public bool AllowPaste
        {
            get { return _allowPaste; }
            set { _allowPaste = value; }
        }
        #endregion

        #region AllowCut
        private bool _allowCut;

        /// <summary>
        /// Удаление данных из таблицы и запись их в буфер обмена
        /// </summary>
        [Browsable(true)]
        [Category( "Contoso" )]
        [DefaultValue( false )]
        [Description( "Разрешена встроеннная операция Cut" )]
        public bool AllowCut
        {
            get { return _allowCut; }
            set { _allowCut = value; }
        }
        #endregion

        #endregion Properties

        /// <summary>
        /// True only for a valid handle that is also a data row, so group rows and invalid handles
        /// are rejected.
        /// </summary>
        public bool IsValidDataRow(int rowHandle) {
            return IsValidRowHandle(rowHandle) && IsDataRow(rowHandle);
        }

        public bool IsValidFocusedDataRow() {
            return IsValidDataRow(FocusedRowHandle);
        }

        #region Overrided Methods
        /// <summary>
        /// Создать коллекцию баэнд-колонок
        /// </summary>
        protected override GridColumnCollection CreateColumnCollection()
        {
            // Makes columns created for this view BrarovoBandedGridColumn instances.
            return new BrarovoBandedGridColumnCollection(this);
        }
        #endregion Overrided Methods

        #region Set Currency
        /// <summary>
        /// Поиск заголовков таблицы по шаблону
        /// </summary>
        private void SetCurrencyNameInternal(GridBandCollection bandCollection, string findPattern, string currencyName)
        {
            // Walks the whole band tree depth first, including nested child bands.
            foreach (GridBand band in bandCollection)
            {
                //если имя заголовка содержит найденный шаблон, то "замещаем" его на новое значение
                if (!string.IsNullOrEmpty(band.Caption) && band.Caption.Contains(findPattern))
                    band.Caption = string.Format(band.Caption, currencyName);

                //если у заголовка есть дочерние элементы
                if (band.Children != null && band.Children.Count != 0)
                    /*рекурсивно проверяем все дочерние ветви баэндов*/
                    SetCurrencyNameInternal(band.Children, findPattern, currencyName);
            }
        }

        /// <summary>
        /// Метод для поиск и замены у BandedGridView элементов с заголовкой, имеющеми
        /// определенный шаблон
        /// </summary>
        /// <param name="findPattern"></param>
        /// <param name="currencyName"></param>
        public void SetCurrencyName(string findPattern, string currencyName)
        {
            SetCurrencyNameInternal(Bands, findPattern, currencyName);
        }
        #endregion Set Currency

        #region Custom printing

        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            // Printing and export of this view go through the banded print info and its formatter.
            return new BrarovoBandedGridViewPrintInfo(args);
        }

        #endregion

        #region Event handling

                // ReSharper disable once StyleCop.SA1306
        private object currentFocusedDataRecord;

        public event EventHandler<FocusedDataRecordChangedEventArgs> FocusedDataRecordChanged;

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed at that
        /// moment cannot cause a null call.
        /// </summary>
        public void RaiseFocusedDataRecordChanged(FocusedDataRecordChangedEventArgs e) {
            EventHandler<FocusedDataRecordChangedEventArgs> handler = FocusedDataRecordChanged;
            if (handler != null) handler(this, e);
        }

        private void UpdateCurrentFocusedDataRecord(object record) {
            currentFocusedDataRecord = record;
        }

        #endregion

        #region Event listeners

        private void BrarovoBandedGridView_MouseDown(object sender, MouseEventArgs e)
        {
        	if (!SupportSorting) return;
			
            // Hit testing decides whether the press landed on a band header. Clicks elsewhere fall
            // through without changing the sort.
            var hitInfo = CalcHitInfo(e.Location);
            if(hitInfo.HitTest == BandedGridHitTest.Band && Columns != null &&
                hitInfo.Band != null && hitInfo.Band.Columns.Count > 0) 
            {
                // The band's first column sets the direction for the whole band. If it was None or
                // Descending, the band becomes Ascending; if it was Ascending, the band becomes
                // Descending.
                ColumnSortOrder order = hitInfo.Band.Columns[0].SortOrder;                
                /*сбрасываем сортировку со всех колонок в гриде */
                for (int i = 0; i < Columns.Count; i++) 
                { 
                    // All columns in the view are cleared first, so only the clicked band's
                    // columns stay sorted.
                    Columns[i].SortOrder = ColumnSortOrder.None; 
                } 
                ColumnSortOrder newSortOrder = order == ColumnSortOrder.Ascending 
                                                ? ColumnSortOrder.Descending 
                                                : ColumnSortOrder.Ascending; 
                /*Сортируем выбранный столбец */ 
                for (int i = 0; i < hitInfo.Band.Columns.Count; i++) 
                { 
                    hitInfo.Band.Columns[i].SortOrder = newSortOrder; 
                }

                // The empty BeginSort/EndSort pair makes the view apply the new sort orders at
                // once.
                BeginSort();
                EndSort();
            }
        }

        private void BrarovoBandedGridView_EndGrouping(object sender, EventArgs e)
        {
            foreach(BandedGridColumn col in GroupedColumns) {
                // A column with no owner band is no longer placed in any band, so grouped columns
                // appear only in the group panel.
                col.OwnerBand = null;
            }
        }

        private void BrarovoGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Passes the focused row object and the last recorded one, together with the new and
            // previous handles, so the helper can decide whether the event should be raised.
            this.CheckChangeFocusedDataRecord(GetFocusedRow(), currentFocusedDataRecord, e.FocusedRowHandle, e.PrevFocusedRowHandle, RaiseFocusedDataRecordChanged, UpdateCurrentFocusedDataRecord);
        }

        private void BrarovoGridView_ColumnFilterChanged(object sender, EventArgs eventArgs) {
            // Filtering can change the object under the focused handle without moving focus, so
            // the same handle is passed as both current and previous.
            this.CheckChangeFocusedDataRecord(GetFocusedRow(), currentFocusedDataRecord, FocusedRowHandle, FocusedRowHandle, RaiseFocusedDataRecordChanged, UpdateCurrentFocusedDataRecord);
        }

        #endregion
    }
}
