namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    // Тип действия
    public enum ActionType
    {
        ADD, // Добавлено.
        EDIT, // Изменено.
        REMOVE, // Удалено.
        COPY, // Скопировано.
        CUT, // Вырезано.
        PASTE // Вставлено.
    }
}
