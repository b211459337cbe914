using System;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    /// <summary>
    /// Флаги с параметрами сохранения
    /// </summary>
    [Flags]
    public enum SaveModes
    {
        /// <summary>
        /// Ничего не сохранять.
        /// </summary>
        None = 0,
        /// <summary>
        /// Cостояния свёрнутости/развёрнутости.
        /// </summary>
        Expanded = 1,
        /// <summary>
        /// Текущая позиция фокуса.
        /// </summary>
        Position = 2,
        /// <summary>
        /// Всё сохранить.
        /// </summary>
        All = 3
    }
}
