using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.Input.Processors
{
	/// <summary>
	/// Считыватель Z-Reader. В настройках считывателей (ICardReaderConfig) для него нет ни одного параметра:
	/// ни порта, ни имени устройства, поэтому он не включается и подключать ему нечего.
	/// </summary>
	public sealed class ZReaderProcessor : Processor
	{
		public override bool CheckIsActive(ICardReaderConfig config)
		{
			return false;
		}

		public override void Attach()
		{
		}

		public override void Detach()
		{
		}
	}
}
