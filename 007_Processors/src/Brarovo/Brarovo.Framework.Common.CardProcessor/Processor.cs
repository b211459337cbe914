using System;

namespace Brarovo.Framework.Common.CardProcessor
{
    /// <summary>
    /// Обработчик устройства ввода карт и штрих-кодов. Порядок работы с ним:
    /// CheckIsActive → Configurate → Attach → Claim; события считывания; Release → Detach.
    /// </summary>
    public abstract class Processor
    {
        /// <summary>Карта (штрих-код) считана</summary>
        public event EventHandler<EventArgs<MagnetTrackData>> CardRollSucceeded;

        /// <summary>Ошибка считывания; значение - описание ошибки</summary>
        public event EventHandler<EventArgs<object>> CardRollFailed;

        /// <summary>Началось считывание карты</summary>
        public event EventHandler<EventArgs> CardRollStarted;

        /// <summary>Считывание карты закончено</summary>
        public event EventHandler<EventArgs> CardRollCompleted;

        /// <summary>
        /// Обработчик принимает ввод (устанавливается в Claim, снимается в Release)
        /// </summary>
        public virtual bool Enabled { get; set; }

        /// <summary>
        /// Нужен ли обработчик при этих настройках
        /// </summary>
        public abstract bool CheckIsActive(ICardReaderConfig config);

        /// <summary>
        /// Применить настройки (до Attach)
        /// </summary>
        public virtual void Configurate(ICardReaderConfig config)
        {
        }

        /// <summary>
        /// Подключиться к устройству
        /// </summary>
        public abstract void Attach();

        /// <summary>
        /// Отключиться от устройства
        /// </summary>
        public abstract void Detach();

        /// <summary>
        /// Начать приём ввода (после Attach)
        /// </summary>
        public virtual void Claim()
        {
            Enabled = true;
        }

        /// <summary>
        /// Прекратить приём ввода (до Detach)
        /// </summary>
        public virtual void Release()
        {
            Enabled = false;
        }

        protected void OnCardRollSucceeded(object sender, EventArgs<MagnetTrackData> e)
        {
            var handler = CardRollSucceeded;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnCardRollFailed(object sender, EventArgs<object> e)
        {
            var handler = CardRollFailed;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnCardRollStarted(object sender, EventArgs e)
        {
            var handler = CardRollStarted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnCardRollCompleted(object sender, EventArgs e)
        {
            var handler = CardRollCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
