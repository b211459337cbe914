/*
 * Exposes an ExternalOrdersDocument as an export document record. The constructor works out the
 * comment, the department and the two totals over the order items once, and the overridden
 * properties return either those cached values or fields read straight from the wrapped document.
 * Members not overridden here come from EmptyExportDocumentRecord.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;
using BrarovoExport.Core.Properties;

namespace BrarovoExport.Core
{
  /// <summary>
  /// Документ заказов сессии
  /// </summary>
  internal class SessionOrdersDocumentRecord : EmptyExportDocumentRecord
  {
    #region Поля

    /// <summary>
    /// Внешний документ
    /// </summary>
    private readonly ExternalOrdersDocument externalOrdersDocument;
    /// <summary>
    /// Комментарий
    /// </summary>
    private readonly string comment;
    /// <summary>
    /// Departments
    /// </summary>
    private readonly string departments;

    /// <summary>
    /// Итоговая сумма
    /// </summary>
    private decimal sumWithNds;
    /// <summary>
    /// Размер НДС по всему документу
    /// </summary>
    private decimal ndsSum;

    #endregion Поля

    #region Конструктор

    /// <summary>
    /// Инициализация элемента документа
    /// </summary>
    /// <param name="item">Документ заказов сессии</param>
    public SessionOrdersDocumentRecord([NotNull] ExternalOrdersDocument item) : base()
    {
      externalOrdersDocument = item;
      // The resource mask receives the session number, register number, session fiscal number and
      // register serial number as arguments 0 to 3, in that order.
      comment = string.Format(Resources.SessionOrdersDocumentRecordCommentMask, externalOrdersDocument.SessionNumber, externalOrdersDocument.CashRegisterNumber, externalOrdersDocument.SessionFiscalNumber, externalOrdersDocument.CashRegisterSerialNumber);
      departments = externalOrdersDocument.DepartmentName;
      // Every item must be an ExternalOrderDocumentItem for this cast to succeed, and a null
      // DishSumAfterDiscount counts as 0; for example, items of 100 and null give 100.
      sumWithNds = externalOrdersDocument.Items.Sum(i => ((ExternalOrderDocumentItem)i).DishSumAfterDiscount ?? 0);
      // An item whose NdsSum is null adds 0.
      ndsSum = externalOrdersDocument.Items.Sum(i => ((ExternalOrderDocumentItem)i).NdsSum ?? 0);
    }

    #endregion Конструктор

    #region Свойства

    public override ExternalDocument ExternalDocument { get { return externalOrdersDocument; } }

    /// <summary>
    /// DateCreated and Date both come from the same document Date.
    /// </summary>
    public override DateTime? DateCreated { get { return new DateTime?(externalOrdersDocument.Date.GetValueOrFakeDefault()); } }

    public override decimal? SumWithNds { get { return new decimal?(sumWithNds); } }

    /// <summary>
    /// Derived on each read rather than stored, so sumWithNds 118 and ndsSum 18 give 100.
    /// </summary>
    public override decimal? SumWithoutNds { get { return new decimal?(sumWithNds - ndsSum); } }

    public override decimal? NdsSum { get { return new decimal?(ndsSum); } }

    public override string Comment { get { return comment; } }

    public override string Number { get { return externalOrdersDocument.Number; } }

    public override DateTime? Date { get { return new DateTime?(externalOrdersDocument.Date.GetValueOrFakeDefault()); } }

    /// <summary>
    /// The type name is always that of SESSION_ORDERS, whatever the wrapped document holds.
    /// </summary>
    public override string DocumentType { get { return ExternalDocumentType.SESSION_ORDERS.GetLocalName(); } }

    public override int? CashRegNumber { get { return new int?(externalOrdersDocument.CashRegisterNumber); } }

    public override int? SessionNumber { get { return new int?(externalOrdersDocument.SessionNumber); } }

    public override bool Processed { get { return externalOrdersDocument.Proccessed.GetValueOrFakeDefault(); } }

    public override string Departments { get { return departments; } }

    #endregion Свойства
  }
}
