using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Продукт (блюдо, товар, модификатор)
    /// </summary>
    [DataClass("Product")]
    public class Product : CachedEntity
    {
        private LocalizableValue name;

        private decimal price;

        private string num;

        private MeasureUnit mainUnit;

        private List<Container> containers = new List<Container>();

        protected Product()
        {
        }

        public Product(Guid id, string name, decimal price)
            : base(id)
        {
            this.name = new LocalizableValue(name);
            this.price = price;
        }

        /// <summary>Название</summary>
        public LocalizableValue Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
            set { name = new LocalizableValue(value); }
        }

        /// <summary>Цена</summary>
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>Артикул</summary>
        public string Num
        {
            get { return num; }
            set { num = value; }
        }

        /// <summary>Основная единица измерения</summary>
        public MeasureUnit MainUnit
        {
            get { return mainUnit; }
            set { mainUnit = value; }
        }

        /// <summary>Фасовки продукта</summary>
        public List<Container> Containers
        {
            get { return containers; }
        }

        /// <summary>
        /// Фасовка по id; основная единица измерения (одна единица в упаковке), если такой фасовки у продукта нет
        /// </summary>
        public Container GetContainerById(Guid id)
        {
            return containers.FirstOrDefault(c => c.Id == id) ?? new Container(Guid.Empty, mainUnit == null ? null : mainUnit.NameLocal, 1m);
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
