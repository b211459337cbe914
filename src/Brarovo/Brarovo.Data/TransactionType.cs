/*
 * Defines the fixed set of stock transaction kinds as ten static instances of a closed class. Each
 * instance carries a code and a display name, which go to the StaticValue base, plus a short
 * abbreviation kept here. The private constructor and sealed class mean no other instances can be
 * made, and VALUES gathers the ten in declaration order for enumeration.
 */
using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип проводки по складу. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    [DataClass("TransactionType")]
    public sealed class TransactionType : StaticValue<TransactionType>
    {
        /// <summary>Приход по накладной</summary>
        public static readonly TransactionType INVOICE = new TransactionType("INVOICE", "Приходная накладная", "ПН");

        /// <summary>Расход по накладной</summary>
        public static readonly TransactionType OUTGOING_INVOICE = new TransactionType("OUTGOING_INVOICE", "Расходная накладная", "РН");

        /// <summary>Возврат поставщику</summary>
        public static readonly TransactionType RETURNED_INVOICE = new TransactionType("RETURNED_INVOICE", "Возвратная накладная", "ВН");

        /// <summary>Реализация</summary>
        public static readonly TransactionType SALES = new TransactionType("SALES", "Реализация", "АР");

        /// <summary>Списание</summary>
        public static readonly TransactionType WRITEOFF = new TransactionType("WRITEOFF", "Списание", "АС");

        /// <summary>Внутреннее перемещение</summary>
        public static readonly TransactionType TRANSFER = new TransactionType("TRANSFER", "Внутреннее перемещение", "ВП");

        /// <summary>Приготовление</summary>
        public static readonly TransactionType PRODUCTION = new TransactionType("PRODUCTION", "Приготовление", "АП");

        /// <summary>Переработка</summary>
        public static readonly TransactionType TRANSFORMATION = new TransactionType("TRANSFORMATION", "Переработка", "АПр");

        /// <summary>Разбор</summary>
        public static readonly TransactionType DISASSEMBLE = new TransactionType("DISASSEMBLE", "Разбор", "АРз");

        /// <summary>Корректировка по инвентаризации</summary>
        public static readonly TransactionType INVENTORY_CORRECTION = new TransactionType("INVENTORY_CORRECTION", "Инвентаризация", "ИНВ");

        /// <summary>
        /// Must stay below the ten fields: static initializers run in textual order, so moving it
        /// above them would fill the array with nulls. Although it is typed as IEnumerable, it is
        /// an array, so callers get the ten values in the order listed.
        /// </summary>
        public static readonly IEnumerable<TransactionType> VALUES = new[] { INVOICE, OUTGOING_INVOICE, RETURNED_INVOICE, SALES, WRITEOFF, TRANSFER, PRODUCTION, TRANSFORMATION, DISASSEMBLE, INVENTORY_CORRECTION };

        /// <summary>
        /// Excluded from serialization, so the value comes from the constructor calls in the static
        /// initializers above, not from any serialized form.
        /// </summary>
        [NonSerialized]
        private readonly string localShortName;

        /// <summary>
        /// Private, so the ten fields are the only way to obtain a value.
        /// </summary>
        private TransactionType(string name, string localName, string localShortName)
            : base(name, localName)
        {
            this.localShortName = localShortName;
        }

        /// <summary>Краткое название на языке пользователя</summary>
        public string LocalShortName
        {
            get { return localShortName; }
        }
    }
}
