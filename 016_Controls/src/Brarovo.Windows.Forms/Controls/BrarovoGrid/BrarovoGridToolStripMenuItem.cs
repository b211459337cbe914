using System.Windows.Forms;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
	/// <summary>
	/// Пункт контекстного меню грида с действием, которое он выполняет
	/// </summary>
	public class BrarovoGridToolStripMenuItem : ToolStripMenuItem
	{
		public BrarovoGridToolStripMenuItem(string text, ActionType action)
			: base(text)
		{
			Action = action;
			Name = action.ToString();
		}

		public ActionType Action { get; private set; }
	}
}
