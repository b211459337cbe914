using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using BrarovoExport.Core;

namespace Brarovo.Examples
{
    /// <summary>
    /// Выгрузка документов в 1С (001), как её делает диалог выгрузки бэк-офиса:
    /// <c>Export1C FROM TO FOLDER MASK STORE [STORE...]</c> (даты гггг-мм-дд, склады - по названию).
    /// Подключает клиента к серверу (стенд-ин BackOfficeServer), загружает документы всех типов за период на этих
    /// складах, отмечает все, выгружает их в CSV-файлы папки FOLDER по маске имени MASK (например
    /// "[DocumentType]_[DepartmentName]_[Date:yyyyMMdd]") и печатает отчёт и журнал выгрузки папки.
    /// Склады без кода загрузчик не выгружает; пример сообщает о них. Ctrl+C прерывает загрузку и выгрузку.
    /// </summary>
    public static class Export1CExample
    {
        public static int Run(string[] args)
        {
            DateTime from, to;
            if (args.Length < 5 || !TryParseDate(args[0], out from) || !TryParseDate(args[1], out to))
            {
                Console.Error.WriteLine("usage: Export1C FROM TO FOLDER MASK STORE [STORE...]   (dates yyyy-MM-dd, stores by name)");
                return 2;
            }
            ServerConnection.Connect(new BackOfficeServer.Server());
            var known = EntityManager.INSTANCE.GetAll<Store>();
            var stores = new List<Store>();
            foreach (var name in args.Skip(4))
            {
                var store = known.FirstOrDefault(s => s.NameLocal == name);
                if (store == null)
                {
                    Console.Error.WriteLine("unknown store \"{0}\"; stores: {1}", name, string.Join(", ", known.Select(s => s.NameLocal)));
                    return 2;
                }
                stores.Add(store);
            }
            var state = new WorkerState();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                state.Cancel();
            };

            var interval = new DateInterval(from, to);
            var loader = new Csv1CLoader(true, interval, ExternalDocumentType.VALUES.ToList(), stores);
            foreach (var store in loader.StoresWithEmptyCodes)
            {
                Console.WriteLine("Склад без кода не выгружается: " + store.NameLocal);
            }
            var rows = loader.GetDocuments(true, state);

            // отметить все строки
            rows.ForEach(row => row.Export = true);
            ExportDocumentRecordWrapper.TotalCount = rows.Count;
            ExportDocumentRecordWrapper.ActiveCount = rows.Sum(row => row.IsActiveCount);
            foreach (var row in rows)
            {
                Console.WriteLine("{0} | {1} | {2:dd.MM.yyyy} | {3:F2} | {4} | {5}", row.DocumentType, row.Number, row.Date, row.SumWithNds, row.Departments, row.Comment);
            }
            Console.WriteLine("Отмечено документов: " + rows.FirstOrDefault()?.TotalInfo);

            var data = new List<Tuple<ExternalDocumentType, Csv1CData>>();
            foreach (var group in rows.Convert(row => row.Export))
            {
                var converter = Csv1CDictionary.DocTypeToConverter[group.Key];
                converter.Update(group.Value);
                data.Add(Tuple.Create(group.Key, converter.Csv1CData));
            }
            Directory.CreateDirectory(args[2]);
            var saver = new Csv1CDataSaver(args[2], args[3]);
            saver.ExportData(data, interval, state);
            Console.WriteLine(saver.ExportedFilesInfoLog);
            Console.WriteLine(saver.Log);
            Console.WriteLine("Журнал выгрузки папки " + args[2] + ":");
            Console.WriteLine(Csv1CDataSaver.GetLog(args[2]));
            return 0;
        }

        private static bool TryParseDate(string text, out DateTime date)
        {
            return DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        /// <summary>
        /// Фоновая работа, которую прерывает Ctrl+C
        /// </summary>
        private sealed class WorkerState : IWorkerState
        {
            private volatile bool cancelled;

            public bool CancellationPending
            {
                get { return cancelled; }
            }

            public void Cancel()
            {
                cancelled = true;
            }
        }
    }
}
