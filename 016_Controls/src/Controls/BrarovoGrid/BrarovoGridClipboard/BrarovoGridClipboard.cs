/*
 * Runs copy, cut and paste for a DevExpress grid view through three swappable parts: a data former
 * that builds BrarovoClipboardData from the selected rows, a clipboard handler that stores and
 * reads it, and a data loader that puts pasted data into the grid. Each public operation needs a
 * non-null DataSource and raises a cancellable Before event. It then does its work between a begin
 * and end data update pair, and finally raises an After event with the affected indexes. The
 * internal methods raise the per-record cut and paste events and apply the paste validation
 * predicate.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using Brarovo.Framework.Common;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public class BrarovoGridClipboard
    {
        private GridView gridView;

        /// <summary>
        ///     Грид, которому необходима работа с буфером обменом
        /// </summary>
        public GridView GridView
        {
            get { return gridView; }
            set { gridView = value; }
        }

        private IBrarovoClipboard clipboardHandler;

        /// <summary>
        ///     Обработчик взаимодействия с буфером обменом
        /// </summary>
        public IBrarovoClipboard ClipboardHandler
        {
            get { return clipboardHandler; }
            set { clipboardHandler = value; }
        }

        private IBrarovoClipboardDataFormer cilpboardDataFormer;

        /// <summary>
        ///     Обработчик формирования данных для вставки
        /// </summary>
        public IBrarovoClipboardDataFormer CilpboardDataFormer
        {
            get { return cilpboardDataFormer; }
            set { cilpboardDataFormer = value; }
        }

        private IBrarovoClipboardDataLoader clipboardDataLoader;

        /// <summary>
        ///     Обработчик вставки данных из буфера обмена в грид
        /// </summary>
        public IBrarovoClipboardDataLoader ClipboardDataLoader
        {
            get { return clipboardDataLoader; }
            set { clipboardDataLoader = value; }
        }

        /// <summary>
        ///     Предикат для валидации cut&paste данных
        /// </summary>
        public Func<object, bool> IsValidPastedData { get; set; }


        #region Events

        //cut-copy

        /// <summary>
        ///     Генерируется после копирования/вырезания
        /// </summary>
        public event BrarovoClipboardDataOperationDelegate AfterCopyToClipBoard;

        /// <summary>
        ///     Генерируется перед копированием
        /// </summary>
        public event BrarovoClipboardOperationDelegate BeforeCopyToClipBoard;

        //paste

        /// <summary>
        ///     Генерируется перед вставкой
        /// </summary>
        public event BrarovoClipboardOperationDelegate BeforePasteFromClipBoard;

        /// <summary>
        ///     Генерируется после вставки
        /// </summary>
        public event BrarovoClipboardDataOperationDelegate AfterPasteFromClipBoard;

        /// <summary>
        ///     Генерируется при вставке записи
        /// </summary>
        public event BrarovoClipboardPasteRecordDelegate AfterPasteRecord;

        /// <summary>
        /// Raised by BeforePasteObject only after IsValidPastedData, when set, has accepted the
        /// item.
        /// </summary>
        public event Action<BrarovoClipboardOperationInfo> BeforePasteRecord;

        //cut

        public event Action<BrarovoClipboardOperationInfo> AfterCuttingRecord;

        /// <summary>
        /// The formers raise this once per record before the record is removed or cleared; setting
        /// Cancel keeps the record, but AfterCuttingRecord still fires.
        /// </summary>
        public event Action<BrarovoClipboardOperationInfo> BeforeCuttingRecord;

        #endregion

        /// <summary>
        /// Installs the default handler, former and loader; replace them through the properties to
        /// change behaviour. Every operation casts the view's GridControl to BrarovoGrid, so the
        /// view must belong to one.
        /// </summary>
        public BrarovoGridClipboard(GridView gridView)
        {
            this.gridView = gridView;
            this.ClipboardHandler = new BrarovoGridClipboardHandler();
            this.CilpboardDataFormer = new BrarovoGridClipboardDataFormer();
            this.ClipboardDataLoader = new BrarovoGridClipboardDataLoader();
        }

        /// <summary>
        ///     Копирует данные в буфер обменна
        /// </summary>
        public void CopyToClipboard()
        {
            this.CopyCutToClipBoard(BrarovoClipboardOperationType.Copy);
        }

        /// <summary>
        ///     Вырезает данные в буфер обменна
        /// </summary>
        public void CutToClipBoard()
        {
            this.CopyCutToClipBoard(BrarovoClipboardOperationType.Cut);
        }

        /// <summary>
        /// Shared body of copy and cut: the former gets the operation type and removes the data
        /// itself for Cut, so this method differs only in the type it passes on. It returns
        /// silently when there is no data source or a Before handler cancels.
        /// </summary>
        private void CopyCutToClipBoard(BrarovoClipboardOperationType operationType)
        {
            if (this.gridView.DataSource == null)
            {
                return;
            }
            // The info object is created only when there is a subscriber, so Cancel can only be
            // set by a handler.
            if (this.BeforeCopyToClipBoard != null)
            {

                BrarovoClipboardOperationInfo beforeCopyInfo = new BrarovoClipboardOperationInfo(operationType);
                this.BeforeCopyToClipBoard(beforeCopyInfo);

                if (beforeCopyInfo.Cancel)
                {
                    return;
                }
            }
            BrarovoClipboardData clipData;
            BrarovoGrid brarovoGrid = (BrarovoGrid)this.gridView.GridControl;

            // End is in finally so the view is released even when forming or storing the data
            // throws; with CacheVisualStateDuringUpdate set the view must be a BrarovoGridView,
            // whose caching variant is used.
            try
            {
                if (brarovoGrid.CacheVisualStateDuringUpdate)
                {
                    ((BrarovoGridView)this.gridView).BeginDataUpdateWithCaching();
                }
                else
                {
                    this.gridView.BeginDataUpdate();
                }
                clipData = this.CilpboardDataFormer.FormClipboardData(operationType, this, this.gridView);
                this.ClipboardHandler.CopyToClipboard(clipData);
            }
            finally
            {
                if (brarovoGrid.CacheVisualStateDuringUpdate)
                {
                    ((BrarovoGridView)this.gridView).EndDataUpdateWithCaching();
                }
                else
                {
                    this.gridView.EndDataUpdate();
                }
            }

            // Raised only when the update block finished without an exception; the indexes are
            // data source row indexes collected by the former, not grid row handles.
            if (this.AfterCopyToClipBoard != null)
            {
                BrarovoClipboardOperationDataInfo dataInfo =
                    new BrarovoClipboardOperationDataInfo(operationType, clipData.ClipboardDataIndexes);
                this.AfterCopyToClipBoard(dataInfo);
            }
        }

        /// <summary>
        ///     Осуществляет вставку данных из буфера обмена в грид
        /// </summary>
        public void PasteFromClipBoard()
        {
            if (this.gridView.DataSource == null)
            {
                return;
            }
            if (this.BeforePasteFromClipBoard != null)
            {
                BrarovoClipboardOperationInfo beforePasteInfo =
                    new BrarovoClipboardOperationInfo(BrarovoClipboardOperationType.Paste);
                this.BeforePasteFromClipBoard(beforePasteInfo);

                if (beforePasteInfo.Cancel)
                {
                    return;
                }
            }
            List<int> clipDataIndexes;
            BrarovoGrid brarovoGrid = (BrarovoGrid)this.gridView.GridControl;
            try
            {
                if (brarovoGrid.CacheVisualStateDuringUpdate)
                {
                    ((BrarovoGridView)this.gridView).BeginDataUpdateWithCaching();
                }
                else
                {
                    this.gridView.BeginDataUpdate();
                }
                // A null result ends the paste here: the finally block still runs, but neither the
                // loader nor AfterPasteFromClipBoard is called.
                BrarovoClipboardData clipData = this.ClipboardHandler.LoadFromClipboard();
                if (clipData == null)
                {
                    return;
                }
                // The indexes returned by the loader become the DataIndexes of the After event.
                clipDataIndexes = this.ClipboardDataLoader.LoadData(clipData, this, this.gridView);
            }
            finally
            {
                if (brarovoGrid.CacheVisualStateDuringUpdate)
                {
                    ((BrarovoGridView)this.gridView).EndDataUpdateWithCaching();
                }
                else
                {
                    this.gridView.EndDataUpdate();
                }
            }
            if (this.AfterPasteFromClipBoard != null)
            {
                BrarovoClipboardOperationDataInfo beforeCopyInfo =
                    new BrarovoClipboardOperationDataInfo(BrarovoClipboardOperationType.Paste, clipDataIndexes);
                this.AfterPasteFromClipBoard(beforeCopyInfo);
            }
        }

        /// <summary>
        /// Validation comes first: a rejected item gets Cancel set and BeforePasteRecord is not
        /// raised, so subscribers only see items that passed.
        /// </summary>
        internal void BeforePasteObject(BrarovoClipboardOperationInfo data)
        {
            if (this.IsValidPastedData != null &&
                this.IsValidPastedData(data.Item) == false)
            {
                data.Cancel = true;
                return;
            }

            if (this.BeforePasteRecord != null)
            {
                this.BeforePasteRecord(data);
            }
        }

        /// <summary>
        /// Hands the pasted object straight to AfterPasteRecord subscribers, with no info wrapper.
        /// </summary>
        internal void AfterPasteObject(object data)
        {
            if (this.AfterPasteRecord != null)
            {
                this.AfterPasteRecord(data);
            }
        }

        internal void BeforeCuttingObject(BrarovoClipboardOperationInfo data)
        {
            if (this.BeforeCuttingRecord != null)
            {
                this.BeforeCuttingRecord(data);
            }
        }

        internal void AfterCuttingObject(BrarovoClipboardOperationInfo data)
        {
            if (this.AfterCuttingRecord != null)
            {
                this.AfterCuttingRecord(data);
            }
        }
    }
}
