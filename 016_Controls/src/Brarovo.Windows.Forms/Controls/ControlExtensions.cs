/*
 * Extension helpers for WinForms controls: a disposable scope that suspends layout, a recursive
 * search for child controls of a type, and creation of a layout save helper while layout is
 * suspended.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Windows.Forms;
using JetBrains.Annotations;
using Brarovo.Windows.Forms.Helper;

namespace Brarovo.Windows.Forms.Controls
{
	public static class ControlExtensions
	{
		/// <summary>
		/// Временно отключает Layout контрола. При dispose восстанавливает прежнее состояние контрола.
		/// </summary>
		[NotNull]
		public static IDisposable WithoutLayout([NotNull] this Control control)
		{
			control.SuspendLayout();
			// Disposing calls the parameterless ResumeLayout, which resumes layout and performs
			// any pending layout.
			return Disposable.Create(control.ResumeLayout);
		}

		public static IEnumerable<T> GetChildControls<T>(this Control parentControl) where T : Control
		{
			// Depth-first: each matching control is yielded before its own descendants, so nested
			// matches come after their ancestor.
			foreach( Control control in parentControl.Controls )
			{
				var button = control as T;
				if( button != null )
					yield return button;
				foreach( var child in control.GetChildControls<T>() )
					yield return child;
			}
		}

		[CanBeNull]
		public static BaseLayoutSaveHelper UpdateSettings(this Control control, [NotNull] string uniqueLayoutName)
		{
			// Layout resumes when the using block ends, also on the early return; without a
			// configured factory the result is null.
			using( control.WithoutLayout() )
			{
				if(LayoutSaveHelperBuilder.Factory != null)
					return LayoutSaveHelperBuilder.CreateLayoutSaveHelper(control, null, true, uniqueLayoutName);
			}
			return null;
		}
	}
}
