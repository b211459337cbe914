/*
 * Builds the grid's standard context menu items (copy, cut, paste, add, edit and delete), each
 * pairing a localized caption from Resources with an ActionType. Each call returns a new item, and
 * each method is virtual so a subclass can replace single items.
 */
using System.Windows.Forms;
using Brarovo.Framework.Properties;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
	public class DefaultMenuItemsFactory
	{
		public virtual ToolStripMenuItem CreateCopyItem()
		{
			return new BrarovoGridToolStripMenuItem(Resources.Copy, ActionType.COPY);
		}


		public virtual ToolStripMenuItem CreateCutItem()
		{
			return new BrarovoGridToolStripMenuItem(Resources.Cut, ActionType.CUT);
		}


		public virtual ToolStripMenuItem CreatePasteItem()
		{
			return new BrarovoGridToolStripMenuItem(Resources.Paste, ActionType.PASTE);
		}


		public virtual ToolStripMenuItem CreateAddItem()
		{
			return new BrarovoGridToolStripMenuItem(Resources.Add, ActionType.ADD);
		}

		public virtual ToolStripMenuItem CreateEditItem()
		{
			return new BrarovoGridToolStripMenuItem(Resources.Edit, ActionType.EDIT);
		}

		public virtual ToolStripMenuItem CreateDeleteItem()
		{
			// The Delete caption is paired with ActionType.REMOVE.
			return new BrarovoGridToolStripMenuItem(Resources.Delete, ActionType.REMOVE);
		}
	}
}
