using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Фасовка продукта: сколько основных единиц в одной упаковке
    /// </summary>
    [DataClass("Container")]
    public class Container
    {
        private Guid id;

        private string name;

        private decimal count;

        protected Container()
        {
        }

        public Container(Guid id, string name, decimal count)
        {
            this.id = id;
            this.name = name;
            this.count = count;
        }

        public Guid Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>Основных единиц в упаковке</summary>
        public decimal Count
        {
            get { return count; }
        }

        /// <summary>Обратный пересчёт: количество считается по весу фасовки</summary>
        public bool BackwardRecalculation { get; set; }

        /// <summary>Вес тары</summary>
        public decimal ContainerWeight { get; set; }

        /// <summary>Вес фасовки с тарой</summary>
        public decimal FullContainerWeight { get; set; }

        /// <summary>Максимальный вес фасовки</summary>
        public decimal MaxContainerWeight { get; set; }

        /// <summary>Минимальный вес фасовки</summary>
        public decimal MinContainerWeight { get; set; }

        /// <summary>Использовать на кассе</summary>
        public bool UseInFront { get; set; }
    }
}
