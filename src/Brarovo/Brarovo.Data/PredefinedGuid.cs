using System;

namespace Brarovo.Data
{
    /// <summary>
    /// Постоянный id сущности сервера
    /// </summary>
    public class PredefinedGuid
    {
        public PredefinedGuid(Guid id)
        {
            Id = id;
        }

        public Guid? Id { get; private set; }
    }
}
