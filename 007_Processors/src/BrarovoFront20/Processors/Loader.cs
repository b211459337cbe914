/*
 * Builds the processor list for the front or back-office application by creating each type in a
 * fixed order. A type whose constructor throws is logged and left out, and the rest still load.
 * Processors are only created here; they are not configured or attached.
 */
using System;
using System.Collections.Generic;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors.Parsec;

namespace Brarovo.Input.Processors
{
	public class Loader
	{
		private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(Loader));

		private readonly List<Processor> loadedProcessors = new List<Processor>();

		/// <summary>
		/// Private, so instances exist only inside the two factory methods.
		/// </summary>
		private Loader() {}

		public static IEnumerable<Processor> GetFrontProcessors()
		{
			var loader = new Loader();

			return loader
					.TryLoad<ParsecProcessor>()
					.TryLoad<BarcodeProcessor>()
					.TryLoad<ComCardProcessor>()
					.TryLoad<JettonSmartCardProcessor>()
					.TryLoad<KeysProcessor>()
					.TryLoad<KodosRDProcessor>()
					.TryLoad<PCSCGeneralCardProcessor>()
					.TryLoad<POSProcessor>()
					.TryLoad<ProximusRDProcessor>()
					.TryLoad<ZReaderProcessor>()
					.loadedProcessors;
		}

		/// <summary>
		/// Same as the front list minus PCSCGeneralCardProcessor and ZReaderProcessor.
		/// </summary>
		public static IEnumerable<Processor> GetBackOfficeProcessors()
		{
			var loader = new Loader();

			return loader
					.TryLoad<ParsecProcessor>()
					.TryLoad<BarcodeProcessor>()
					.TryLoad<ComCardProcessor>()
					.TryLoad<JettonSmartCardProcessor>()
					.TryLoad<KeysProcessor>()
					.TryLoad<KodosRDProcessor>()
					.TryLoad<POSProcessor>()
					.TryLoad<ProximusRDProcessor>()
					.loadedProcessors;
		}

		private Loader TryLoad<T>() where T : Processor, new()
		{
			try
			{
				loadedProcessors.Add(new T());
			}
			catch (Exception ex)
			{
				LogWrapper.Log.Error(string.Format("Error loading processor {0}", typeof(T).Name), ex);
			}

			// Returns itself so the calls chain, and the final list is read from loadedProcessors.
			return this;
		}
	}
}
